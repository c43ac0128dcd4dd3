/*
 * Stores, reads, updates and deletes rows of the MV_SRVC_TRANS table in the SCHEMA_TRANS schema,
 * mapping each row to and from an MvSrvcTransDto. It also finds the lowest and highest transaction
 * ID in a session and lists a session's rows. Every public method follows the same sequence: get a
 * connection from the injected IDao, build a command, fill a parameter array by name, execute,
 * then dispose the command and close the connection in a finally block. Any failure is logged as
 * fatal with the input data and rethrown wrapped in a new Exception. No connection or command
 * outlives a single call.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;

using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class MvSrvcTransDaoSql : BasicDao, MvSrvcTransDao
    {
        /// <summary>
        /// Keeps the supplied IDao, which provides every connection, command, parameter and column
        /// read below, and sets _isInitialized to true; no database work happens here.
        /// </summary>
        public MvSrvcTransDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger   = new AppLogger(typeof(MvSrvcTransDaoSql));
            this._isInitialized = true;
        }
        
        /// <summary>
        /// SCHEMA_TRANS is joined into the table name once, when the type is initialized. The
        /// thirteen @ placeholders pair one to one with the column list, and SRVC_TRANS_ID is one
        /// of them, so the caller supplies the key rather than the database.
        /// </summary>
        private static string
            SQL_INSERT_MV_SRVC_TRANS = "Insert into " + SCHEMA_TRANS + " .MV_SRVC_TRANS\r\n"
        + @"            (CAN,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             SESSN_ID,
             SRVC_TRANS_DT,
             SRVC_TRANS_FEE_TYPE,
             SRVC_TRANS_ID,
             SRVC_TRANS_NAME,
             SRVC_TRANS_STAT_IND,
             SRVC_TRANS_TYPE,
             WORKSTATION_ID)
            values
            ( @CAN,
                    @CREATE_TS,
                    @CREATE_USERID,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @SESSN_ID,
                    @SRVC_TRANS_DT,
                    @SRVC_TRANS_FEE_TYPE,
                    @SRVC_TRANS_ID,
                    @SRVC_TRANS_NAME,
                    @SRVC_TRANS_STAT_IND,
                    @SRVC_TRANS_TYPE,
                    @WORKSTATION_ID)";

        /// <summary>
        /// Looks up by SRVC_TRANS_ID alone; getMvSrvcTransDto maps only the first row returned.
        /// </summary>
        private static string SQL_GET_MV_SRVC_TRANS = "Select * from " + SCHEMA_TRANS + " .MV_SRVC_TRANS\r\n"
        + @"            where SRVC_TRANS_ID = @SRVC_TRANS_ID";

        /// <summary>
        /// Every column except SRVC_TRANS_ID is overwritten, including CREATE_TS and CREATE_USERID,
        /// so the DTO passed in must carry the original creation values or they are replaced.
        /// </summary>
        private static string SQL_UPDATE_MV_SRVC_TRANS = "Update " + SCHEMA_TRANS + " .MV_SRVC_TRANS\r\n"
        + @"            set CAN = @CAN,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                SESSN_ID = @SESSN_ID,
                SRVC_TRANS_DT = @SRVC_TRANS_DT,
                SRVC_TRANS_FEE_TYPE = @SRVC_TRANS_FEE_TYPE,
                SRVC_TRANS_NAME = @SRVC_TRANS_NAME,
                SRVC_TRANS_STAT_IND = @SRVC_TRANS_STAT_IND,
                SRVC_TRANS_TYPE = @SRVC_TRANS_TYPE,
                WORKSTATION_ID = @WORKSTATION_ID
            where SRVC_TRANS_ID = @SRVC_TRANS_ID
";

        private static string SQL_DELETE_MV_SRVC_TRANS = "Delete from " + SCHEMA_TRANS + " .MV_SRVC_TRANS\r\n"
        + @"            where SRVC_TRANS_ID = @SRVC_TRANS_ID";
        /// <summary>
        /// Rows whose SRVC_TRANS_STAT_IND is 'B' are left out of the aggregate. Under SQL
        /// comparison rules, rows with a NULL status also fail the != test and are left out.
        /// </summary>
        private static string FETCH_MAX_TRANS_ID       = " SELECT MAX(SRVC_TRANS_ID) as SRVC_TRANS_ID FROM " + SCHEMA_TRANS + " .MV_SRVC_TRANS "
                                                       + "WHERE SESSN_ID = @SESSN_ID "
                                                       + " AND SRVC_TRANS_STAT_IND != 'B'";
        
        private static string FETCH_MIN_TRANS_ID       = " SELECT MIN(SRVC_TRANS_ID) as SRVC_TRANS_ID FROM " + SCHEMA_TRANS + " .MV_SRVC_TRANS "
                                                       + "WHERE SESSN_ID = @SESSN_ID "
                                                       + " AND SRVC_TRANS_STAT_IND != 'B'";
        /// <summary>
        /// Unlike the MIN and MAX queries, this one keeps 'B' rows and returns the session's rows
        /// with the highest SRVC_TRANS_ID first.
        /// </summary>
        private static string GET_BY_SESSIONID         = " SELECT * " +
                                                         " FROM " + SCHEMA_TRANS + " .MV_SRVC_TRANS " +
                                                         " WHERE  SESSN_ID = @SESSN_ID ORDER BY SRVC_TRANS_ID DESC";
        /// <summary>
        /// Writes one new MV_SRVC_TRANS row from the DTO; a null DTO fails on the first property
        /// read and takes the wrapped-exception path.
        /// </summary>
        public void insertMvSrvcTransDto(MvSrvcTransDto mvSrvcTransDto)
        {
            logger.debug("Entering MvSrvcTransDaoSql.insertMvSrvcTransDto()");

            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_SRVC_TRANS);

                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // below. Adding a fourteenth call without raising it would run past the array.
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 13);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CAN",
                    mvSrvcTransDto.Can);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CREATE_TS",
                    mvSrvcTransDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CREATE_USERID",
                    mvSrvcTransDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "LAST_UPD_TS",
                    mvSrvcTransDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "LAST_UPD_USERID",
                    mvSrvcTransDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SESSN_ID",
                    mvSrvcTransDto.SessnId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_DT",
                    mvSrvcTransDto.SrvcTransDt);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_FEE_TYPE",
                    mvSrvcTransDto.SrvcTransFeeType);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_ID",
                    mvSrvcTransDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_NAME",
                    mvSrvcTransDto.SrvcTransName);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_STAT_IND",
                    mvSrvcTransDto.SrvcTransStatInd);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_TYPE",
                    mvSrvcTransDto.SrvcTransType);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "WORKSTATION_ID",
                    mvSrvcTransDto.WorkstationId);

                // Parameters are attached only after all thirteen are filled, so the command never
                // holds a partial set.
                _daoImpl.AddRange(command, dataParameter);

                // The affected-row count is ignored; an error from the database, such as a
                // duplicate key, surfaces through the catch block.
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                // The log line includes the DTO's contents through SerializationUtil. The rethrown
                // exception keeps the original as its inner exception, so callers see one
                // Exception type with the cause attached.
                logger.fatal("Exception in MvSrvcTransDaoSql.insertMvSrvcTransDto()-Data[" + SerializationUtil.InvokeMethods(mvSrvcTransDto) + "]:" + exception.Message);
                throw new Exception("Exception in MvSrvcTransDaoSql.insertMvSrvcTransDto():" + exception.Message, exception);
            }
            finally
            {
                // This runs on success and failure alike, so the connection from
                // getDatabaseConnection is always closed before the method returns or throws.
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }

            // Reached only when no exception was thrown, so a missing exit line in the log marks a
            // failed call.
            logger.debug("Exiting MvSrvcTransDaoSql.insertMvSrvcTransDto()");
        }


        /// <summary>
        /// Returns the row whose SRVC_TRANS_ID equals srvcTransId, or null when none matches.
        /// </summary>
        public MvSrvcTransDto getMvSrvcTransDto(int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransDaoSql.getMvSrvcTransDto()");

            // Collects the arguments only so that the fatal log entry can show what was asked for.
            var querySig = new Dictionary<string, object>();
    		querySig.Add("srvcTransId", srvcTransId);
    		
            MvSrvcTransDto mvSrvcTransDto = null;

            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_SRVC_TRANS);

                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 1);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_ID",
                     srvcTransId);


                _daoImpl.AddRange(command, dataParameter);


                dataReader = command.ExecuteReader();

                // Only one Read is made, so if the key matched several rows, all but the first
                // would be ignored.
                if (dataReader.Read())
                {
                    // rsToDto reads the reader's current row, so it must be called after Read has
                    // returned true.
                    mvSrvcTransDto = rsToDto(dataReader);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvSrvcTransDaoSql.getMvSrvcTransDto()-Data[" + SerializationUtil.GiveStringOfParas(querySig) + "]:" + exception.Message);
                throw new Exception("Exception in MvSrvcTransDaoSql.getMvSrvcTransDto():" + exception.Message, exception);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (dataReader != null) dataReader.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvSrvcTransDaoSql.getMvSrvcTransDto()");

            return mvSrvcTransDto;
        }


        /// <summary>
        /// Rewrites the row identified by the DTO's SrvcTransId with every other field from the
        /// DTO.
        /// </summary>
        public void updateMvSrvcTransDto(MvSrvcTransDto mvSrvcTransDto)
        {
            logger.debug("Entering MvSrvcTransDaoSql.updateMvSrvcTransDto()");

            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_SRVC_TRANS);

                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 13);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CAN",
                    mvSrvcTransDto.Can);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CREATE_TS",
                    mvSrvcTransDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "CREATE_USERID",
                    mvSrvcTransDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "LAST_UPD_TS",
                    mvSrvcTransDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "LAST_UPD_USERID",
                    mvSrvcTransDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SESSN_ID",
                    mvSrvcTransDto.SessnId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_DT",
                    mvSrvcTransDto.SrvcTransDt);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_FEE_TYPE",
                    mvSrvcTransDto.SrvcTransFeeType);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_NAME",
                    mvSrvcTransDto.SrvcTransName);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_STAT_IND",
                    mvSrvcTransDto.SrvcTransStatInd);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_TYPE",
                    mvSrvcTransDto.SrvcTransType);
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "WORKSTATION_ID",
                    mvSrvcTransDto.WorkstationId);
                // SRVC_TRANS_ID is filled last to follow the statement, where its placeholder sits
                // in the WHERE clause after the twelve SET placeholders.
                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_ID",
                    mvSrvcTransDto.SrvcTransId);

                _daoImpl.AddRange(command, dataParameter);

                // If no row has that SRVC_TRANS_ID, nothing changes and no error is raised,
                // because the affected-row count is not checked.
                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvSrvcTransDaoSql.updateMvSrvcTransDto()-Data[" + SerializationUtil.InvokeMethods(mvSrvcTransDto) + "]:" + exception.Message);
                throw new Exception("Exception in MvSrvcTransDaoSql.updateMvSrvcTransDto():" + exception.Message, exception);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvSrvcTransDaoSql.updateMvSrvcTransDto()");


        }


        /// <summary>
        /// Deletes the row with the given SRVC_TRANS_ID; an ID that matches nothing completes
        /// silently.
        /// </summary>
        public void deleteMvSrvcTransDto(int srvcTransId)
        {
            logger.debug("Entering MvSrvcTransDaoSql.deleteMvSrvcTransDto()");

            var querySig = new Dictionary<string, object>();
    		querySig.Add("srvcTransId", srvcTransId);
    		
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_SRVC_TRANS);

                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 1);

                int index = 0;

                _daoImpl.PopulateIDbDataParameter(dataParameter[index++], "SRVC_TRANS_ID",
                     srvcTransId);


                _daoImpl.AddRange(command, dataParameter);

                command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvSrvcTransDaoSql.deleteMvSrvcTransDto()-Data[" + SerializationUtil.GiveStringOfParas(querySig) + "]:" + exception.Message);
                throw new Exception("Exception in MvSrvcTransDaoSql.deleteMvSrvcTransDto():" + exception.Message, exception);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting MvSrvcTransDaoSql.deleteMvSrvcTransDto()");
        }


        /// <summary>
        /// Copies the reader's current row into a new DTO, reading columns by name. It does not
        /// advance the reader, and it returns null only when the reader itself is null.
        /// </summary>
        private MvSrvcTransDto rsToDto(IDataReader dr)
        {
            MvSrvcTransDto mvSrvcTransDto = null;

            if (dr != null)
            {
                mvSrvcTransDto = new MvSrvcTransDto();

                mvSrvcTransDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mvSrvcTransDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvSrvcTransDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvSrvcTransDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvSrvcTransDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvSrvcTransDto.SessnId = _daoImpl.getIntValue(dr, "SESSN_ID");
                mvSrvcTransDto.SrvcTransDt = _daoImpl.getDateTimeValue(dr, "SRVC_TRANS_DT");
                mvSrvcTransDto.SrvcTransFeeType = _daoImpl.getStringValue(dr, "SRVC_TRANS_FEE_TYPE");
                mvSrvcTransDto.SrvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
                mvSrvcTransDto.SrvcTransName = _daoImpl.getStringValue(dr, "SRVC_TRANS_NAME");
                mvSrvcTransDto.SrvcTransStatInd = _daoImpl.getStringValue(dr, "SRVC_TRANS_STAT_IND");
                mvSrvcTransDto.SrvcTransType = _daoImpl.getStringValue(dr, "SRVC_TRANS_TYPE");
                mvSrvcTransDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            return mvSrvcTransDto;
        }
        /// <summary>
        /// Returns the highest SRVC_TRANS_ID in the session, ignoring 'B' rows. For example, if
        /// session 7 holds IDs 10, 11 and 12 and row 12 is marked 'B', the result is 11.
        /// </summary>
        public int getMaxTransId(int sessionId)
        {
            logger.debug("Entering ClassName().getMaxTransId()");
            // Stays 0 only if the reader yields no row at all.
            int srvcTransId = 0;
            IDbConnection conn = null;
            IDbCommand comm    = null;
            IDataReader dr     = null;
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, FETCH_MAX_TRANS_ID);
                IDbDataParameter[] params1 = _daoImpl.CreateIDbDataParameter(comm, 1); int index = 0;
                _daoImpl.PopulateIDbDataParameter(params1[index++], "SESSN_ID", sessionId);
                
                _daoImpl.AddRange(comm, params1);
                dr = comm.ExecuteReader();
                // An aggregate without GROUP BY returns one row even when nothing matches. Its
                // value is then NULL, and the integer produced for that case is left to
                // getIntValue.
                if (dr.Read())
                {
                    srvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
                }
            }
            catch (Exception exception)
            {
                // Concatenating the exception itself logs its full ToString text, including the
                // stack trace, rather than only its Message.
                logger.fatal("Exception in MvSrvcTransDaoSql().getMaxTransId():" + exception);
                throw new Exception("Exception in MvSrvcTransDaoSql().getMaxTransId():" + exception.Message, exception);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvSrvcTransDaoSql().getMaxTransId()");
            return srvcTransId;
        }
        /// <summary>
        /// Mirrors getMaxTransId with MIN; in the session 7 example (IDs 10, 11, 12 with 12 marked
        /// 'B') it returns 10.
        /// </summary>
        public int getMinTransId(int sessionId)
        {
            logger.debug("Entering ClassName().getMinTransId()");
            int srvcTransId = 0;
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, FETCH_MIN_TRANS_ID);
                IDbDataParameter[] params1 = _daoImpl.CreateIDbDataParameter(comm, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(params1[index++], "SESSN_ID", sessionId);
                _daoImpl.AddRange(comm, params1);
                dr = comm.ExecuteReader();
                if (dr.Read())
                {
                    srvcTransId = _daoImpl.getIntValue(dr, "SRVC_TRANS_ID");
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvSrvcTransDaoSql().getMinTransId():" + exception);
                throw new Exception("Exception in MvSrvcTransDaoSql().getMinTransId():" + exception.Message, exception);
            
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvSrvcTransDaoSql().getMinTransId()");
            return srvcTransId;
        }

        /// <summary>
        /// Returns every row of the session, including 'B' rows, ordered by descending
        /// SRVC_TRANS_ID. The list is created up front, so a session with no rows yields an empty
        /// list rather than null.
        /// </summary>
        public List<MvSrvcTransDto> getBySessionID(int sessionId)
        {
            logger.debug("Entering MvSrvcTransDaoSql().getBySessionID()");
            var mvSrvcTransDtoList = new List<MvSrvcTransDto>();
            
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader dr = null;
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                comm = _daoImpl.CreateIDbCommand(conn, GET_BY_SESSIONID);
                IDbDataParameter[] params1 = _daoImpl.CreateIDbDataParameter(comm, 1);
                int index = 0;
                
                _daoImpl.PopulateIDbDataParameter(params1[index++], "SESSN_ID", sessionId);
                _daoImpl.AddRange(comm, params1);
                dr = comm.ExecuteReader();
                
                // Each Read moves to the next row before rsToDto copies it, giving one new DTO per
                // row in the query's order.
                while (dr.Read())
                {
                   mvSrvcTransDtoList.Add(rsToDto(dr));
                }
                
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in MvSrvcTransDaoSql().getBySessionID():" + exception);
                throw new Exception("Exception in MvSrvcTransDaoSql().getBySessionID():" + exception.Message, exception);
            }
            finally
            {
                if (comm != null) comm.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting MvSrvcTransDaoSql().getBySessionID()");
            return mvSrvcTransDtoList;
        }
    }
}
