/*
 * Writes and reads rows of dbo.MCS_EXCEPTION_LOGS using the connection, command, parameter and
 * column helpers inherited from BasicDaoSql. Each public method opens its own connection, runs one
 * parameterized statement, and then disposes the command and closes any reader and the connection
 * in a finally block. The insert does not generate LOG_ID itself; a caller can draw a number from
 * getMaxLogId, which reads the table's sequence, and set it on the DTO first. The two lookups
 * return the row with the highest LOG_ID for a session, optionally narrowed to a user, mapped by
 * rsToDto, or null when nothing matches. Database errors are logged as fatal and rethrown wrapped
 * around the original exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenDataLayer.Dao.Sql;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao.sql 
{
    public class ExceptionLogsDaoSql : BasicDaoSql, ExceptionLogsDao 
    {
        /// <summary>
        /// A single static logger is shared by all instances and used only for entry, exit and
        /// failure messages.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ExceptionLogsDaoSql));

        private static String SQL_INSERT_MCS_EXCEPTION_LOGS =
            @"Insert into dbo.MCS_EXCEPTION_LOGS
            (APP_TYPE,
             LAST_PAGE_URL,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOG_DETAIL,
             LOG_ID,
             LOG_SESSION_ID,
             LOG_USERID,
             WORKSTATION_ID)
            values
            (@APP_TYPE,
             @LAST_PAGE_URL,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LOG_DETAIL,
             @LOG_ID,
             @LOG_SESSION_ID,
             @LOG_USERID,
             @WORKSTATION_ID)";

        /// <summary>
        /// This draws the next value from the sequence rather than reading an existing maximum.
        /// Each call advances the sequence, so a number fetched but never inserted leaves a gap in
        /// LOG_ID.
        /// </summary>
        private static String SQL_GET_LOG_ID = "SELECT NEXT VALUE FOR dbo.SEQ_MCS_EXCEPTION_LOGS__LOG_ID AS seq";

        /// <summary>
        /// The subquery finds the highest LOG_ID for this user and session, and the outer query
        /// returns the row or rows with that LOG_ID. If no row matches, MAX yields NULL, the
        /// equality is never true, and no row comes back.
        /// </summary>
        private static String SQL_GET_EXCEPTION_LOGS = @" select * FROM dbo.MCS_EXCEPTION_LOGS
                           where LOG_ID = (Select MAX(LOG_ID) FROM dbo. MCS_EXCEPTION_LOGS where LOG_USERID = @LOG_USERID
                                                                                         and LOG_SESSION_ID =@LOG_SESSION_ID)";

        /// <summary>
        /// This is the same latest-row lookup but keyed on the session alone, so it can return a
        /// row logged under any user.
        /// </summary>
        private static String SQL_GET_EXCEPTION_LOGS_BY_SESSION_ID = @" select * FROM dbo.MCS_EXCEPTION_LOGS
                           where LOG_ID = (Select MAX(LOG_ID) FROM dbo. MCS_EXCEPTION_LOGS where LOG_SESSION_ID =@LOG_SESSION_ID)";


        /// <summary>
        /// Inserts one row from the DTO, with LogId supplied by the caller, and returns nothing. A
        /// null DTO fails when its properties are read, before any command runs.
        /// </summary>
        public void insertExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto)
        {
            logger.debug("Entering ExceptionLogsDaoSql.insertExceptionLogsDto()");

            DbConnection objConn = null;
            DbCommand objCmd = null;

            try
            {
                objConn = this.getDatabaseConnection();
                objCmd = this.CreateDBCommand(objConn, SQL_INSERT_MCS_EXCEPTION_LOGS);
                // The array size of 9 must equal the number of PopulateDBParameter calls below. A
                // larger size leaves unfilled slots to be added to the command; a smaller one
                // makes parms[pIndex++] go out of range.
                DbParameter[] parms = this.CreateDBParameter(objCmd, 9);

                Int32 pIndex = 0;
                PopulateDBParameter(parms[pIndex++], "APP_TYPE", ExceptionLogsDto.AppType);
                PopulateDBParameter(parms[pIndex++], "LAST_PAGE_URL", ExceptionLogsDto.LastPageUrl);
                PopulateDBParameter(parms[pIndex++], "LAST_UPD_TS", ExceptionLogsDto.LastUpdTs);
                PopulateDBParameter(parms[pIndex++], "LAST_UPD_USERID", ExceptionLogsDto.LastUpdUserid);
                // LOG_DETAIL is the only value passed through PopulateDBParameterNoCase, unlike
                // the other columns.
                PopulateDBParameterNoCase(parms[pIndex++], "LOG_DETAIL", ExceptionLogsDto.LogDetail);
                PopulateDBParameter(parms[pIndex++], "LOG_ID", ExceptionLogsDto.LogId);
                PopulateDBParameter(parms[pIndex++], "LOG_SESSION_ID", ExceptionLogsDto.LogSessionId);
                PopulateDBParameter(parms[pIndex++], "LOG_USERID", ExceptionLogsDto.LogUserid);
                PopulateDBParameter(parms[pIndex++], "WORKSTATION_ID", ExceptionLogsDto.WorkStationId);

                // Parameters are attached only after all nine are filled, and ExecuteNonQuery then
                // runs the single INSERT.
                objCmd.Parameters.AddRange(parms);
                objCmd.ExecuteNonQuery();

            }
            catch (DbException ex)
            {
                // Only DbException is caught here. The DTO's contents go into the fatal log
                // message for diagnosis, and the error is rethrown as a DaoException that keeps
                // the original as its inner exception.
                logger.fatal("Exception in ExceptionLogsDaoSql.insertExceptionLogsDto()-Data[" +StringUtil.InvokeMethods(ExceptionLogsDto)+"]:"+ ex.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.insertExceptionLogsDto():" + ex.Message, ex);
            }
            finally
            {
                // This runs on success and failure alike, and each resource is released only if it
                // was actually created before a failure.
                if (objCmd != null)
                {
                    objCmd.Dispose();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }

            logger.debug("Exiting McsExceptionLogsDaoSql.insertExceptionLogsDto()");
        }

        /// <summary>
        /// Returns the next sequence value, or 0 if the query produced no row. For example, if the
        /// sequence yields 42, getIntValue reads 42 from the "seq" column and that is returned.
        /// </summary>
        public int getMaxLogId() 
        {
            logger.debug("Entering ExceptionLogsDaoSql.getMaxLogId()");

            DbConnection objConn = null;
            DbCommand objCmd = null;
            DbDataReader objRSet = null;

            int logId = 0;

            try
            {
                objConn = this.getDatabaseConnection();
                objCmd = this.CreateDBCommand(objConn, SQL_GET_LOG_ID);

                objRSet = objCmd.ExecuteReader();
                if (objRSet.Read())
                {
                    logId = this.getIntValue(objRSet, "seq");
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ExceptionLogsDaoSql.getMaxLogId():" + ex.Message);
                // Unlike the other methods, this one wraps the error in a plain Exception, so a
                // caller that catches only DaoException will not catch it.
                throw new Exception("Exception in ExceptionLogsDaoSql.getMaxLogId():" + ex.Message, ex);
            }
            finally
            {
                if (objCmd != null)
                {
                    objCmd.Dispose();
                }
                if (objRSet != null) 
                {
                    objRSet.Close();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }

            logger.debug("Exiting ExceptionLogsDaoSql.getMaxLogId()");

            return logId;
        }

        /// <summary>
        /// Looks up the latest exception row for this user and session, or returns null when none
        /// exists.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(String userId, String sessionId) 
        {
            logger.debug("Entering ExceptionLogsDaoSql.getExceptionLogsDto()");

            // The dictionary is used only to put the lookup keys into the fatal log message if the
            // query fails.
            Dictionary<String, Object> dataException = new Dictionary<String, Object>();
            dataException.Add("userId", userId);
            dataException.Add("sessionId", sessionId);

            ExceptionLogsDto ExceptionLogsDto = null;

            DbConnection objConn = null;
            DbCommand objCmd = null;
            DbDataReader objRSet = null;

            try
            {
                objConn = this.getDatabaseConnection();
                objCmd = this.CreateDBCommand(objConn, SQL_GET_EXCEPTION_LOGS);
                DbParameter[] parms = this.CreateDBParameter(objCmd, 2);

                int pIndex = 0;
                PopulateDBParameter(parms[pIndex++], "LOG_USERID", userId);
                PopulateDBParameter(parms[pIndex++], "LOG_SESSION_ID", sessionId);

                objCmd.Parameters.AddRange(parms);
                objRSet = objCmd.ExecuteReader();
                // Only the first row is read. If several rows share the maximum LOG_ID, the rest
                // are ignored.
                if (objRSet.Read())
                {
                    ExceptionLogsDto = rsToDto(objRSet);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ExceptionLogsDaoSql.getExceptionLogsDto()-Data[" + StringUtil.GiveStringOfParas(dataException) +  "]:" + ex.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.getExceptionLogsDto():" + ex.Message, ex);
            }
            finally
            {
                if (objCmd != null)
                {
                    objCmd.Dispose();
                }
                if (objRSet != null)
                {
                    objRSet.Close();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }

            logger.debug("Exiting McsExceptionLogsDaoSql.getExceptionLogsDto()");

            return ExceptionLogsDto;

        }


        /// <summary>
        /// This overload ignores the user and returns the newest row for the session, using the
        /// same mapping and error handling as the two-key version.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(String sessionId)
        {
            logger.debug("Entering ExceptionLogsDaoSql.getExceptionLogsDto()");

            Dictionary<String, Object> dataException = new Dictionary<String, Object>();
           
            dataException.Add("sessionId", sessionId);

            ExceptionLogsDto ExceptionLogsDto = null;

            DbConnection objConn = null;
            DbCommand objCmd = null;
            DbDataReader objRSet = null;

            try
            {
                objConn = this.getDatabaseConnection();
                objCmd = this.CreateDBCommand(objConn, SQL_GET_EXCEPTION_LOGS_BY_SESSION_ID);
                DbParameter[] parms = this.CreateDBParameter(objCmd, 1);
                Int32 pIndex = 0;
              
                PopulateDBParameter(parms[pIndex++], "LOG_SESSION_ID", sessionId);

                objCmd.Parameters.AddRange(parms);
                objRSet = objCmd.ExecuteReader();
                if (objRSet.Read())
                {
                    ExceptionLogsDto = rsToDto(objRSet);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in ExceptionLogsDaoSql.getExceptionLogsDto()-Data[" + StringUtil.GiveStringOfParas(dataException) + "]:" + ex.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.getExceptionLogsDto():" + ex.Message, ex);
            }
            finally
            {
                if (objCmd != null)
                {
                    objCmd.Dispose();
                }
                if (objRSet != null)
                {
                    objRSet.Close();
                }
                if (objConn != null)
                {
                    objConn.Close();
                }
            }

            logger.debug("Exiting McsExceptionLogsDaoSql.getExceptionLogsDto()");

            return ExceptionLogsDto;

        }


        /// <summary>
        /// Copies the reader's current row into a new DTO, so callers must have already called
        /// Read() successfully. WORKSTATION_ID is not read, so WorkStationId keeps whatever value a
        /// new ExceptionLogsDto starts with.
        /// </summary>
        private ExceptionLogsDto rsToDto(DbDataReader dr)
        {
            ExceptionLogsDto dto = null;

            // A null reader gives a null result instead of throwing.
            if (dr != null)
            {
                dto = new ExceptionLogsDto();
                dto.AppType = this.getStringValue(dr, "APP_TYPE");
                dto.LastPageUrl = this.getStringValue(dr, "LAST_PAGE_URL");
                dto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                dto.LogDetail = this.getStringValue(dr, "LOG_DETAIL");
                dto.LogId = this.getIntValue(dr, "LOG_ID");
                dto.LogSessionId = this.getStringValue(dr, "LOG_SESSION_ID");
                dto.LogUserid = this.getStringValue(dr, "LOG_USERID");
            }

            return dto;
        }


    }


}
