/*
 * Stores and retrieves JSON text records in coo.MCS_PRMT_JSON_DATA, each keyed by an integer UID1.
 * GetMaxJsonDataId draws key values from the database sequence SEQ_MCS_PRMT_JSON_DATA__UID1.
 * insertMcsPrmtJsonDataDto writes whatever Uid1 the DTO already carries, so the key must be set
 * before the insert, and the sequence call is this class's only way to obtain one. The insert
 * binds its parameters through setStatement, while get, update and delete fill their own, and
 * reads map rows through rsToDto. Each method opens and closes its own connection and rethrows
 * caught failures as DaoException.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Inherits its connection, command and column-reading helpers from BasicDaoSql and implements
    /// McsPrmtJSonDataDao.
    /// </summary>
    public class McsPrmtJSonDataDaoSql : BasicDaoSql, 
                                                              McsPrmtJSonDataDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsPrmtJSonDataDaoSql));

        /// <summary>
        /// Despite the method name that runs it, this asks for the next sequence value. Each
        /// execution advances the sequence, even if the value is never inserted.
        /// </summary>
        private static string getMaxJsonDataId = @"SELECT NEXT VALUE FOR coo.SEQ_MCS_PRMT_JSON_DATA__UID1 AS seq";

        /// <summary>
        /// Writes all nine columns. UID1 is bound from the DTO, like every other column.
        /// </summary>
        private static String SQL_INSERT_MCS_PRMT_JSON_DATA = @"Insert into coo.MCS_PRMT_JSON_DATA
            (UID1,
             JSON_DATA,
             MODULE,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             WORKSTATION_ID,
             OFFICE_ID)
            values
            (@UID1,
             @JSON_DATA,
             @MODULE,
             @CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @WORKSTATION_ID,
             @OFFICE_ID)";

        /// <summary>
        /// Selects by UID1 alone. getMcsPrmtJsonDataDto keeps the last row if more than one comes
        /// back.
        /// </summary>
        private static String SQL_GET_MCS_PRMT_JSON_DATA = @"Select * from coo.MCS_PRMT_JSON_DATA
            where UID1 = @UID1";


        private static String SQL_DELETE_ANALYSIS_DTLS = @"DELETE FROM coo.MCS_PRMT_JSON_DATA WHERE  UID1 = @UID1";

        /// <summary>
        /// Changes only the workstation, office and last-update columns. JSON_DATA, MODULE and the
        /// create columns keep their inserted values.
        /// </summary>
        private static String SQL_UPDATE_ANALYSIS_DTLS = @"UPDATE coo.MCS_PRMT_JSON_DATA
                                                                SET    WORKSTATION_ID = @WORKSTATION_ID,
                                                                       LAST_UPD_TS = @LAST_UPD_TS,
                                                                       LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                       OFFICE_ID = @OFFICE_ID
                                                                WHERE  UID1 = @UID1";

        public McsPrmtJSonDataDaoSql() : base()
        {
        }

        /// <summary>
        /// Returns the next sequence value as an int. Convert.ToInt32 maps a null scalar to 0,
        /// while a DBNull or a non-numeric value throws. Any failure in the try block is logged and
        /// wrapped in a DaoException.
        /// </summary>
        public int GetMaxJsonDataId()
        {
            logger.debug("Entering in McsPrmtJSonDataDaoSql.GetMaxJsonDataId()");
            int max = 0;
            DbConnection dbConn = null;
            try
            {
                dbConn = getDatabaseConnection();


                DbCommand dbCmd = dbConn.CreateCommand();
                dbCmd.CommandText = getMaxJsonDataId;
                dbCmd.CommandType = System.Data.CommandType.Text;
                // ExecuteScalar returns the first column of the first row, here the column aliased
                // seq.
                max = Convert.ToInt32(dbCmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in McsPrmtJSonDataDaoSql.GetMaxJsonDataId()-" + e.Message, e);
                throw new DaoException("Exception in McsPrmtJSonDataDaoSql.GetMaxJsonDataId()-" + e.Message, e);
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting from McsPrmtJSonDataDaoSql.GetMaxJsonDataId()");
            return max;
        }

        /// <summary>
        /// Inserts one record using the DTO's Uid1 as its key, so Uid1 must be set first, for
        /// example from GetMaxJsonDataId. Any exception, including a null DTO, is logged with the
        /// DTO's values and rethrown as a DaoException.
        /// </summary>
        public void insertMcsPrmtJsonDataDto(McsPrmtJsonDataDto jSonDataDto)
        {
            logger.debug("entering McsPrmtJSonDataDaoSql.insertMcsPrmtJsonDataDto()");
            DbConnection dbConn = null;
            DbCommand cStmt = null;


            try
            {
                dbConn = getDatabaseConnection();

                cStmt = CreateDBCommand(dbConn, SQL_INSERT_MCS_PRMT_JSON_DATA);

                // Passing null as methodName selects the branch of setStatement that binds all
                // nine insert parameters to cStmt.
                setStatement(null, cStmt, jSonDataDto);

                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsPrmtJSonDataDaoSql.insertMcsPrmtJsonDataDto()-Data[" + AppUtil.InvokeMethods(jSonDataDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : McsPrmtJSonDataDaoSql.insertMcsPrmtJsonDataDto() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("exiting McsPrmtJSonDataDaoSql.insertMcsPrmtJsonDataDto()");
        }

        /// <summary>
        /// Returns the record whose UID1 equals uid1, or null when no row matches. The loop
        /// overwrites jsonDataDto on every row read, so if several rows matched, the last one is
        /// returned.
        /// </summary>
        public McsPrmtJsonDataDto getMcsPrmtJsonDataDto(int uid1)
        {
            logger.debug("Entering McsPrmtMcsPrmtJSonDataDaoSql.getMcsPrmtJsonDataDto()");
            McsPrmtJsonDataDto jsonDataDto = null;
            DbConnection dbConn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            try
            {
                dbConn = getDatabaseConnection();


                cStmt = CreateDBCommand(dbConn, SQL_GET_MCS_PRMT_JSON_DATA);
                DbParameter[] dbParams = CreateDBParameter(cStmt, 1);

                PopulateDBParameter(dbParams[0], "UID1", uid1);
                cStmt.Parameters.AddRange(dbParams);


                rs = cStmt.ExecuteReader();


                while (rs.Read())
                {
                    jsonDataDto = rsToDto(rs);
                }
            }
            catch (DbException dbe)
            {
                // The argument is collected into a dictionary only so the log line can print it.
                Dictionary<String, Object> mthArgs = new Dictionary<String, Object>();
                mthArgs.Add("uid1", uid1);

                logger.fatal("Exception in McsPrmtMcsPrmtJSonDataDaoSql.getMcsPrmtJsonDataDto()-Data[" + AppUtil.InvokeMethods(mthArgs) + "]:" + dbe.Message);
                // Only DbException is caught here; any other exception type leaves the method
                // unwrapped.
                throw new DaoException("Exception in McsPrmtMcsPrmtJSonDataDaoSql.getMcsPrmtJsonDataDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Cancel();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPrmtMcsPrmtJSonDataDaoSql.getMcsPrmtJsonDataDto()");

            return jsonDataDto;
        }

        /// <summary>
        /// Copies every column of the current row into a new DTO and returns null only when the
        /// reader is null.
        /// </summary>
        private McsPrmtJsonDataDto rsToDto(DbDataReader dr)
        {
            McsPrmtJsonDataDto mcsPrmtJsonDataDto = null;
            if (dr != null)
            {
                mcsPrmtJsonDataDto = new McsPrmtJsonDataDto();

                mcsPrmtJsonDataDto.Uid1 = getIntValue(dr, "UID1");
                mcsPrmtJsonDataDto.Module = getStringValue(dr, "MODULE");
                mcsPrmtJsonDataDto.JsonData = getStringValue(dr, "JSON_DATA");
                mcsPrmtJsonDataDto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                mcsPrmtJsonDataDto.CreateUserId = getStringValue(dr, "CREATE_USERID");
                mcsPrmtJsonDataDto.LastUpdUserId = getStringValue(dr, "LAST_UPD_USERID");
                mcsPrmtJsonDataDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPrmtJsonDataDto.WorkStationId = getStringValue(dr, "WORKSTATION_ID");
                mcsPrmtJsonDataDto.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return mcsPrmtJsonDataDto;
        }

        /// <summary>
        /// Creates nine parameter slots on the command. When methodName is null it fills them in
        /// insert column order and attaches them. For any other methodName no parameters are
        /// attached.
        /// </summary>
        public void setStatement(String methodName, DbCommand cStmt, McsPrmtJsonDataDto jSonDataDto)
        {
            DbParameter[] dbParams = CreateDBParameter(cStmt, 9);

            if (methodName == null)
            {
                int i = 0;

                PopulateDBParameter(dbParams[i++], "UID1", jSonDataDto.Uid1);

                PopulateDBParameter(dbParams[i++], "MODULE", jSonDataDto.Module);
                // JSON_DATA goes through PopulateDBParameterNoCase, while every other column uses
                // PopulateDBParameter.
                PopulateDBParameterNoCase(dbParams[i++], "JSON_DATA", jSonDataDto.JsonData);
                PopulateDBParameter(dbParams[i++], "CREATE_TS", jSonDataDto.CreateTs);
                PopulateDBParameter(dbParams[i++], "CREATE_USERID", jSonDataDto.CreateUserId);

                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", jSonDataDto.LastUpdTs);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", jSonDataDto.LastUpdUserId);

                PopulateDBParameter(dbParams[i++], "OFFICE_ID", jSonDataDto.OfficeId);
                PopulateDBParameter(dbParams[i++], "WORKSTATION_ID", jSonDataDto.WorkStationId);
               
                cStmt.Parameters.AddRange(dbParams);
            }
        }

        /// <summary>
        /// Deletes the record with the given UID1. A UID with no row affects nothing and the method
        /// returns normally. Any exception is logged with the argument and wrapped in a
        /// DaoException.
        /// </summary>
        public void deleteMcsPrmtJsonDataDto(int UID)
        {
            logger.debug("Entering McsPrmtJSonDataDaoSql.deleteMcsPrmtJsonDataDto()");

            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                dbConn = getDatabaseConnection();

                cmd = CreateDBCommand(dbConn, SQL_DELETE_ANALYSIS_DTLS);
                DbParameter[] dbParams = CreateDBParameter(cmd, 1);
                int i = 0;

                PopulateDBParameter(dbParams[i++], "UID1", UID);

                cmd.Parameters.AddRange(dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Dictionary<String, Object> mthArgs = new Dictionary<string, object>();
                mthArgs.Add("UID", UID);

                logger.fatal("Exception occured in McsPrmtJSonDataDaoSql.deleteMcsPrmtJsonDataDto()-Data[" + AppUtil.GiveStringOfParas(mthArgs) + "] :" + e.Message, e);
                throw new DaoException("Exception : McsPrmtJSonDataDaoSql.deleteMcsPrmtJsonDataDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting McsPrmtJSonDataDaoSql.deleteMcsPrmtJsonDataDto()");
        }

        /// <summary>
        /// Updates the audit fields of the record whose UID1 the DTO carries. Zero matching rows is
        /// not treated as an error, and any exception is logged with the DTO's values and wrapped.
        /// </summary>
        public void updateMcsPrmtJsonDataDto(McsPrmtJsonDataDto mcsPrmtJsonDataDto)
        {
            logger.debug("entering McsPrmtJSonDataDaoSql.updateMcsPrmtJsonDataDto()");
            DbConnection dbConn = null;

            DbCommand cStmt = null;

            try
            {
                dbConn = getDatabaseConnection();

                cStmt = CreateDBCommand(dbConn,SQL_UPDATE_ANALYSIS_DTLS);
                // Five slots: UID1 for the WHERE clause and four values for SET, matching the five
                // placeholders in SQL_UPDATE_ANALYSIS_DTLS.
                DbParameter[] dbParams = CreateDBParameter(cStmt,5);
                int i = 0;

                PopulateDBParameter(dbParams[i++], "UID1", mcsPrmtJsonDataDto.Uid1);
                PopulateDBParameter(dbParams[i++], "WORKSTATION_ID", mcsPrmtJsonDataDto.WorkStationId);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_TS", mcsPrmtJsonDataDto.LastUpdTs);
                PopulateDBParameter(dbParams[i++], "LAST_UPD_USERID", mcsPrmtJsonDataDto.LastUpdUserId);
                PopulateDBParameter(dbParams[i++], "OFFICE_ID", mcsPrmtJsonDataDto.OfficeId);
              
             
                cStmt.Parameters.AddRange(dbParams);
                cStmt.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception McsPrmtJSonDataDaoSql.updateMcsPrmtJsonDataDto()-Data[" + AppUtil.InvokeMethods(mcsPrmtJsonDataDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : McsPrmtJSonDataDaoSql.updateMcsPrmtJsonDataDto() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                {
                    cStmt.Dispose();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            logger.debug("Exiting of McsPrmtJSonDataDaoSql.updateMcsPrmtJsonDataDto()");
        }
    }
}
