/*
 * Maintains rows of MV_USER_WIDGET, keyed by USER_ID and optionally WIDGET_TYPE, and reads the
 * CD_WIDGET table, using the IDao object passed to the constructor. Each public method gets its
 * own connection, creates a command from one of the static SQL strings, binds named parameters and
 * runs it. In a finally block it then disposes the reader and command and closes the connection.
 * Reads map each row by column name, through rsToDto for MvUserWidgetDto or rsToDtoCD for
 * CdWidgetDto. Any exception is logged as fatal and rethrown as a new Exception whose message
 * names the method and whose inner exception is the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This class is the implementation class of MvUserWidgetDao.
    /// It implements all the public business methods related to MvUserWidgetDto
    /// </summary>
    public class MvUserWidgetDaoSql : BasicDao, MvUserWidgetDao
    {

        /// <summary>
        /// Inserts one widget row. insertUserWidgetDto's eleven parameter names must match these
        /// eleven @ placeholders. The string is built once at class initialization from
        /// BasicDao.SCHEMA_CD.
        /// </summary>
        private static readonly string SQL_INSERT_USER_WIDGETS_FOR_USER =
            "INSERT INTO "+BasicDao.SCHEMA_CD+".MV_USER_WIDGET" +
            @"
            (USER_ID,
             WIDGET_TYPE,
             WORKSTATION_ID,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOC_ID,
             VIS_F,
             POS_ORDER,
             OFFICE_ID)
            values
            (@USER_ID,@WIDGET_TYPE,@WORKSTATION_ID,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@LOC_ID,@VIS_F,@POS_ORDER,@OFFICE_ID)";

       

        /// <summary>
        /// Removes all widget rows for a user, whatever their WIDGET_TYPE.
        /// </summary>
        private static readonly string SQL_DELETE_USER_WIDGET_GIVEN_USER =
                "Delete from "+BasicDao.SCHEMA_CD+".MV_USER_WIDGET" +
                @"
            where USER_ID =@USER_ID";

        /// <summary>
        /// This statement uses BasicDao.SCHEMA_CD and the table MV_USER_WIDGET, like the other widget
        /// statements.
        /// </summary>
        private static  String SQL_UPDATE_USER_WIDGET =
            "Update "+BasicDao.SCHEMA_CD+".MV_USER_WIDGET"       +
            @"
            set  WIDGET_TYPE =@WIDGET_TYPE,
                WORKSTATION_ID =@WORKSTATION_ID,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID=@CREATE_USERID,
                LAST_UPD_TS=@LAST_UPD_TS,
                LAST_UPD_USERID=@LAST_UPD_USERID,
               LOC_ID=@LOC_ID, 
               VIS_F=@VIS_F,
               POS_ORDER=@POS_ORDER,
            OFFICE_ID=@OFFICE_ID
            where USER_ID =@USER_ID AND WIDGET_TYPE=@WIDGET_TYPE";

       
        /// <summary>
        /// Reads every row of CD_WIDGET, a different table from the others here. There is no filter
        /// or ORDER BY, so rows come back in whatever order the database returns them.
        /// </summary>
        private static readonly string SQL_GET_DTO = "Select * From "+BasicDao.SCHEMA_CD+".CD_WIDGET";


        /// <summary>
        /// The \r\n and spaces inside the literal are only whitespace in the SQL. Both keys must
        /// match, and the caller reads only the first matching row.
        /// </summary>
        private static readonly string SQL_GET_MV_USER_WIDGET_DTO = "Select * From "+BasicDao.SCHEMA_CD+".MV_USER_WIDGET\r\n                 WHERE USER_ID=@USER_ID AND WIDGET_TYPE=@WIDGET_TYPE";

        /// <summary>
        /// Same filter as the statement above but without WIDGET_TYPE, so it returns all of a
        /// user's widget rows.
        /// </summary>
        private static readonly string SQL_GET_MV_USER_WIDGET_LIST_BY_USER = "Select * From "+BasicDao.SCHEMA_CD+".MV_USER_WIDGET\r\n                 WHERE USER_ID=@USER_ID";

        /// <summary>
        /// Deletes only one user and widget type pair, unlike SQL_DELETE_USER_WIDGET_GIVEN_USER,
        /// which clears all of the user's rows.
        /// </summary>
        private static readonly string SQL_DELETE_USER_WIDGET_GIVEN_USER_AND_WIDGET =
                "Delete from "+BasicDao.SCHEMA_CD+".MV_USER_WIDGET" +
                @"
            where USER_ID =@USER_ID AND WIDGET_TYPE=@WIDGET_TYPE";

        /// <summary>
        /// Create MvUserWidgetDaoSql object with specified dao implementation
        /// </summary>
        /// <param name="daoImpl">the database object to be used for data aceess</param>
        public MvUserWidgetDaoSql(IDao daoImpl)
        {
            // Every method relies on these inherited fields. With a null daoImpl, construction
            // succeeds and the first call fails inside its try block, so the failure arrives
            // wrapped in the method's Exception.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvUserWidgetDaoSql));
            _isInitialized = true;
        }




        /// <summary>
        /// Insert a MvUserWidgetDto object to the database
        /// </summary>
        /// <param name="mvUserWidgetDto">the MvUserWidgetDto to be inserted</param>
        public void  insertUserWidgetDto(MvUserWidgetDto mvUserWidgetDto)
        {
            logger.debug("Entering MvUserWidgetDaoSql.insertUserWidgetDto()");

            // Both start as null so the finally block releases only what was created before a
            // failure.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
               
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_USER_WIDGETS_FOR_USER);
                    // Eleven entries for eleven PopulateIDbDataParameter calls, with i running
                    // from 0 to 10. The calls follow a different order from the SQL column list,
                    // and each parameter carries the name of its @ placeholder. A size smaller
                    // than the call count would throw IndexOutOfRangeException, which the catch
                    // below would then wrap.
                    IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 11);
                    int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", mvUserWidgetDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_USERID", mvUserWidgetDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mvUserWidgetDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID", mvUserWidgetDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LOC_ID", mvUserWidgetDto.LocId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WIDGET_TYPE", mvUserWidgetDto.WidgetType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mvUserWidgetDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", mvUserWidgetDto.UserId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "POS_ORDER", mvUserWidgetDto.PosOrder);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VIS_F", mvUserWidgetDto.Visf);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mvUserWidgetDto.OfficeId);

                    _daoImpl.AddRange(cmd, param);
                    // The affected row count is not checked.
                    cmd.ExecuteNonQuery();
                }

                catch (System.Exception ex)
                {
                    // The original message is logged and repeated in the new message, and the
                    // original exception becomes InnerException. Callers receive a plain Exception
                    // and must look at InnerException for the provider's own exception type.
                    logger.fatal("Exception in MvUserWidgetDaoSql.insertUserWidgetDto():" + ex.Message);
                    throw new Exception("Exception in MvUserWidgetDaoSql.insertUserWidgetDto():" + ex.Message, ex);
                }
            
            finally
            {
                // This block runs after the catch rethrows as well as after success.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            // This line is reached only when no exception occurred.
            logger.debug("Exiting MvUserWidgetDaoSql.insertUserWidgetDto()");
        }

        /// <summary>
        /// Delete a UserWidgetDto object in the database
        /// </summary>
        /// <param name="userid">id of the object to be deleted</param>
        public void deleteUserWidgetDto(String userid)
        {
            logger.debug("Entering MvUserWidgetDaoSql.deleteUserWidgetDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
               
                    

                // Uses only USER_ID, so all of the user's widgets are removed. A user with no rows
                // leaves the table unchanged, and the call returns normally.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_USER_WIDGET_GIVEN_USER);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", userid);

                _daoImpl.AddRange(cmd, param);
                cmd.ExecuteNonQuery();
            }

            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserWidgetDaoSql.deleteUserWidgetDto():" + ex.Message);
                throw new Exception("Exception in MvUserWidgetDaoSql.deleteUserWidgetDto():" + ex.Message, ex);
            }
           
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserWidgetDaoSql.deleteUserWidgetDto()");
        }

        /// <summary>
        /// Update a MvUserWidgetDto object in the database
        /// </summary>
        /// <param name="mvUserWidgetDto">the MvUserWidgetDto object to be updated</param>
        public void updateUserWidgetDto(MvUserWidgetDto mvUserWidgetDto)
        {
            logger.debug("Entering MvUserWidgetDaoSql.updateUserWidgetDto()");

            // Both start as null so the finally block can tell what was created.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
              
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_USER_WIDGET);
                // Eleven values are bound. USER_ID appears only in WHERE, while WIDGET_TYPE
                // appears in both SET and WHERE. For user U1 and type W, the statement finds row
                // (U1, W) and writes W back. This method therefore cannot change a widget's type,
                // only the other nine SET columns.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 11);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", mvUserWidgetDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_USERID", mvUserWidgetDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_TS", mvUserWidgetDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LAST_UPD_USERID", mvUserWidgetDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", mvUserWidgetDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "LOC_ID", mvUserWidgetDto.LocId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WIDGET_TYPE", mvUserWidgetDto.WidgetType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", mvUserWidgetDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "POS_ORDER", mvUserWidgetDto.PosOrder);
                _daoImpl.PopulateIDbDataParameter(param[i++], "VIS_F", mvUserWidgetDto.Visf);
                 _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", mvUserWidgetDto.UserId);
               
                 _daoImpl.AddRange(cmd, param);
                // If no row matches the pair, nothing is updated and no error is raised. This call
                // does not create a missing widget.
                cmd.ExecuteNonQuery();
            }

            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserWidgetDaoSql.updateUserWidgetDto():" + ex.Message);
                throw new Exception("Exception in MvUserWidgetDaoSql.updateUserWidgetDto():" + ex.Message, ex);
            }
           
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserWidgetDaoSql.updateUserWidgetDto()");
        }

        /// <summary>
        /// Maps the reader's current row by column name, with LocId and PosOrder read as integers
        /// and the rest as strings or date-times. The caller must have advanced the reader with
        /// Read. Both the single-row read and the list read use this method.
        /// </summary>
        private MvUserWidgetDto rsToDto(IDataReader dr)
        {
            MvUserWidgetDto dto = null;
            if (dr != null)
            {
                dto = new MvUserWidgetDto();
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.LocId = _daoImpl.getIntValue(dr, "LOC_ID");
                dto.WidgetType = _daoImpl.getStringValue(dr, "WIDGET_TYPE");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.OfficeId = _daoImpl.getStringValue(dr,  "OFFICE_ID");
                dto.Visf = _daoImpl.getStringValue(dr, "VIS_F");
                dto.PosOrder =_daoImpl.getIntValue(dr, "POS_ORDER");
                dto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
               

            }

            return dto;
        }


        /// <summary>
        /// Uses the same by-name mapping for CD_WIDGET rows, and the REF_INTERVAL column goes into
        /// RefInvterval.
        /// </summary>
        private CdWidgetDto rsToDtoCD(IDataReader dr)
        {
            CdWidgetDto dto = null;
            if (dr != null)
            {
                dto = new CdWidgetDto();
                dto.WidgetType = _daoImpl.getStringValue(dr, "WIDGET_TYPE");
                dto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
                dto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
                dto.CdDesc = _daoImpl.getStringValue(dr, "CD_DESC");
                dto.VwLoc = _daoImpl.getStringValue(dr, "VW_LOC");
                dto.RefInvterval = _daoImpl.getIntValue(dr, "REF_INTERVAL");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid= _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");


            }

            return dto;
        }



        /// <summary>
        /// Returns all CD_WIDGET rows in a new list. An empty table gives an empty list rather than
        /// null, because the list exists before the query runs.
        /// </summary>
        public List<CdWidgetDto> getCdWidgetDto()
        {
            logger.debug("Entering MvUserWidgetDaoSql.getCdWidgetDto()");
            List<CdWidgetDto> MvcdWidgetDto = new List<CdWidgetDto>();


            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                

                  conn = _daoImpl.getDatabaseConnection();
                // No parameters are created because SQL_GET_DTO has no placeholders.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DTO);
               
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // rsToDtoCD cannot return null here because the reader is not null, so the
                    // list holds exactly one DTO per row read.
                    MvcdWidgetDto.Add(rsToDtoCD(reader));

                }

            }

            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserWidgetDaoSql.getCdWidgetDto():" + ex.Message);
                throw new Exception("Exception in MvUserWidgetDaoSql.getCdWidgetDto():" + ex.Message, ex);
            }
            
            finally
            {
                // The reader, the command and the connection are all released here.
                if (reader != null) reader.Dispose();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserWidgetDaoSql.getCdWidgetDto()");
            return MvcdWidgetDto;
        }


      

        /// <summary>
        /// Looks up one widget row by user and widget type. It returns null when Read finds
        /// nothing, and only the first row if more than one matches.
        /// </summary>
        public MvUserWidgetDto getuserWidgetDto(string userId, string widgetType)
        {
            logger.debug("Entering MvUserWidgetDaoSql.getuserWidgetDto()");
            MvUserWidgetDto wDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_USER_WIDGET_DTO);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WIDGET_TYPE", widgetType);
                _daoImpl.AddRange(cmd, param);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    wDto = rsToDto(reader);

                }

            }

            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserWidgetDaoSql.getuserWidgetDto():" + ex.Message);
                throw new Exception("Exception in MvUserWidgetDaoSql.getuserWidgetDto():" + ex.Message, ex);
            }
  
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection.
                if (reader != null) reader.Dispose();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserWidgetDaoSql.getuserWidgetDto()");
            return wDto;
        }




        /// <summary>
        /// Returns every widget row for the user in a new list, which is empty when the user has
        /// none. Elements follow the reader's row order, since the SQL has no ORDER BY.
        /// </summary>
        public List<MvUserWidgetDto> getuserWidgetDtoListByUser(string userId)
        {
            logger.debug("Entering MvUserWidgetDaoSql.getuserWidgetDtoListByUser()");
            List<MvUserWidgetDto> wDtoList = new List<MvUserWidgetDto>(); 

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_USER_WIDGET_LIST_BY_USER);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", userId);
               
                _daoImpl.AddRange(cmd, param);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    wDtoList.Add(rsToDto(reader));

                }

            }

            catch (System.Exception ex)
            {
                // This follows the same wrapping pattern as the other methods, so no partial list
                // reaches the caller on failure.
                logger.fatal("Exception in MvUserWidgetDaoSql.getuserWidgetDtoListByUser():" + ex.Message);
                throw new Exception("Exception in MvUserWidgetDaoSql.getuserWidgetDtoListByUser():" + ex.Message, ex);
            }
         
            finally
            {
                if (reader != null) reader.Dispose();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserWidgetDaoSql.getuserWidgetDtoListByUser()");
            return wDtoList;
        }

        /// <summary>
        /// Removes only the given widget type for the user and leaves the user's other widget rows
        /// in place. The two parameters fill param[0] and param[1].
        /// </summary>
        public void deleteUserWidgetDtoByWidgetType(string userid, string widgetType)
        {
            logger.debug("Entering MvUserWidgetDaoSql.deleteUserWidgetDtoByWidgetType()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_USER_WIDGET_GIVEN_USER_AND_WIDGET);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "USER_ID", userid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WIDGET_TYPE", widgetType);

                _daoImpl.AddRange(cmd, param);
                // A pair with no row deletes nothing, and the call returns normally because the
                // count is not checked.
                cmd.ExecuteNonQuery();
            }

            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvUserWidgetDaoSql.deleteUserWidgetDtoByWidgetType():" + ex.Message);
                throw new Exception("Exception in MvUserWidgetDaoSql.deleteUserWidgetDtoByWidgetType():" + ex.Message, ex);
            }
           
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvUserWidgetDaoSql.deleteUserWidgetDtoByWidgetType()");
        }



    }
}
