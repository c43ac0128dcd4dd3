/*
 * Reads and writes rows of the MCS_EXCEPTION_LOGS table under the SCHEMA_TRANS schema: insert,
 * read, update and delete by LOG_ID, drawing a number from a sequence, finding the newest row for
 * a session (with or without a user), and a filtered, sorted, paged search into a DataSet. Each
 * public method opens its own connection through the injected IDao, builds a command from a static
 * SQL string, fills an array of named parameters, runs it and closes the connection in finally.
 * Rows read back go through rsToDto, which maps columns by name. Failures are logged as fatal with
 * the input data and rethrown wrapped, as DaoException in all but getMaxLogId. Insert writes
 * whatever LogId the dto holds; within this class new numbers come only from getMaxLogId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql {
    /// <summary>
    /// Holds no state of its own; _daoImpl, logger and _isInitialized are not declared here and are
    /// only assigned in the constructor.
    /// </summary>
    public class ExceptionLogsDaoSql : BasicDao, ExceptionLogsDao {

        /// <summary>
        /// The column list and the values list must stay in the same order, and their nine
        /// placeholders match the nine parameters created in insertExceptionLogsDto.
        /// </summary>
        private static String SQL_INSERT_MCS_EXCEPTION_LOGS = "Insert into " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS" +
            @"
            (APP_TYPE,
             LAST_PAGE_URL,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOG_DETAIL,
             LOG_ID,
             LOG_SESSION_ID,
             LOG_USERID,WORKSTATION_ID)
            values
            (@APP_TYPE,@LAST_PAGE_URL,@LAST_UPD_TS,@LAST_UPD_USERID,@LOG_DETAIL,@LOG_ID,@LOG_SESSION_ID,@LOG_USERID,@WORKSTATION_ID)";

        /// <summary>
        /// SELECT * is read back by column name in rsToDto, so column order does not matter but the
        /// column names do.
        /// </summary>
        private static String SQL_GET_MCS_EXCEPTION_LOGS = "Select * from " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS" + @"
            where LOG_ID =@LOG_ID";

        /// <summary>
        /// All eight non-key columns are set from the dto on every update; LOG_ID only picks the
        /// row.
        /// </summary>
        private static String SQL_UPDATE_MCS_EXCEPTION_LOGS = "Update " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS" +
            @"
            set APP_TYPE =@APP_TYPE,
                LAST_PAGE_URL =@LAST_PAGE_URL,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                LOG_DETAIL =@LOG_DETAIL,
                LOG_SESSION_ID =@LOG_SESSION_ID,
                LOG_USERID =@LOG_USERID,WORKSTATION_ID=@WORKSTATION_ID
            where LOG_ID =@LOG_ID
";

        /// <summary>
        /// Zero matching rows is not an error, because the caller ignores the affected-row count.
        /// </summary>
        private static String SQL_DELETE_MCS_EXCEPTION_LOGS = "Delete from " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS" +
            @"
            where LOG_ID =@LOG_ID";

        /// <summary>
        /// NEXT VALUE FOR advances the sequence on each execution, so every call yields a new
        /// number whether or not a row is ever inserted with it; no MAX is taken.
        /// </summary>
        private static String SQL_GET_MAX_LOG_ID = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_EXCEPTION_LOGS__LOG_ID AS seq";

        /// <summary>
        /// The subquery finds the highest LOG_ID for the given user and session, and the outer
        /// query returns that one row, or no row when nothing matches.
        /// </summary>
        private static String SQL_GET_EXCEPTION_LOGS = @" select * FROM " + SCHEMA_TRANS + @".MCS_EXCEPTION_LOGS
                           where LOG_ID = (Select MAX(LOG_ID) FROM " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS where LOG_USERID =@LOG_USERID" + @"
                                                                                         and LOG_SESSION_ID =@LOG_SESSION_ID)";

        /// <summary>
        /// Same as the query above but filtered on the session alone, so it can return a row logged
        /// under any user.
        /// </summary>
        private static String SQL_GET_EXCEPTION_LOGS_BY_SESSION_ID = @" select * FROM " + SCHEMA_TRANS + @".MCS_EXCEPTION_LOGS
                           where LOG_ID = (Select MAX(LOG_ID) FROM " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS where LOG_SESSION_ID =@LOG_SESSION_ID)";

        /// <summary>
        /// The IDao passed in supplies every connection, command, parameter and column read used
        /// below.
        /// </summary>
        public ExceptionLogsDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(ExceptionLogsDaoSql));
            _isInitialized = true;
        }

        public void insertExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto) {
            logger.debug("Entering ExceptionLogsDaoSql.insertExceptionLogsDto()");

            IDbConnection con = null;
            IDbCommand command = null;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_EXCEPTION_LOGS);
                // The count of 9 must equal the number of populate calls below; adding a column
                // means changing this number, those calls and the SQL together.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, 9);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "APP_TYPE", ExceptionLogsDto.AppType);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_PAGE_URL", ExceptionLogsDto.LastPageUrl);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_TS", ExceptionLogsDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_USERID", ExceptionLogsDto.LastUpdUserid);
                // Detail text longer than 65536 characters is cut to its first 65536, e.g. a
                // 70000-character trace is stored as its first 65536 characters; null and shorter
                // text pass unchanged. This parameter goes through PopulateDBParameterNoCase, not
                // the helper used for the others.
                _daoImpl.PopulateDBParameterNoCase(commandParameters[paraIndex++], "LOG_DETAIL", ExceptionLogsDto.LogDetail != null && ExceptionLogsDto.LogDetail.Length > 65536 ? ExceptionLogsDto.LogDetail.Substring(0, 65536) : ExceptionLogsDto.LogDetail);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_ID", ExceptionLogsDto.LogId);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_SESSION_ID", ExceptionLogsDto.LogSessionId);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_USERID", ExceptionLogsDto.LogUserid);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "WORKSTATION_ID", ExceptionLogsDto.WorkStationId);
                _daoImpl.AddRange(command, commandParameters);
                // The affected-row count is discarded, so the method gives no sign beyond an
                // exception of whether a row was written.
                command.ExecuteNonQuery();
            } catch (Exception e) {
                // The whole dto is serialized into the fatal log entry, so the failing data is
                // recorded before the exception is rethrown as DaoException with the original as
                // inner exception.
                logger.fatal("Exception in ExceptionLogsDaoSql.insertExceptionLogsDto()-Data[" + SerializationUtil.InvokeMethods(ExceptionLogsDto) + "]:" + e.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.insertExceptionLogsDto():" + e.Message, e);
            } finally {
                // Runs on success and failure alike; the connection is closed here even when the
                // command could not be built.
                if (command != null) command.Dispose();
                if (con != null) con.Close();
            }

            logger.debug("Exiting McsExceptionLogsDaoSql.insertExceptionLogsDto()");
        }

        /// <summary>
        /// Returns null when no row has the given LOG_ID.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(int logId) {
            logger.debug("Entering ExceptionLogsDaoSql.getExceptionLogsDto()");

            // This dictionary is used only to describe the input in the failure log; the query's
            // parameter is built separately below.
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("logId", logId);
            ExceptionLogsDto returnValue = null;
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand command = null;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_EXCEPTION_LOGS);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_ID", logId);
                _daoImpl.AddRange(command, commandParameters);

                dr = command.ExecuteReader();
                // Only the first row is read, so null stays the result when the reader is empty.
                if (dr.Read()) {
                    returnValue = rsToDto(dr);
                }
            } catch (Exception e) {
                logger.fatal("Exception in ExceptionLogsDaoSql.getExceptionLogsDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.getExceptionLogsDto():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsExceptionLogsDaoSql.getExceptionLogsDto()");

            return returnValue;
        }

        /// <summary>
        /// No row matching the dto's LogId is not an error; nothing is updated and no exception is
        /// raised.
        /// </summary>
        public void updateExceptionLogsDto(ExceptionLogsDto ExceptionLogsDto) {
            logger.debug("Entering ExceptionLogsDaoSql.updateExceptionLogsDto()");

            IDbConnection con = null;
            IDbCommand command = null;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_EXCEPTION_LOGS);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, 9);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "APP_TYPE", ExceptionLogsDto.AppType);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_PAGE_URL", ExceptionLogsDto.LastPageUrl);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_TS", ExceptionLogsDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_USERID", ExceptionLogsDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_DETAIL", ExceptionLogsDto.LogDetail);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_SESSION_ID", ExceptionLogsDto.LogSessionId);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_USERID", ExceptionLogsDto.LogUserid);
                // LOG_ID is filled here from the dto and used only in the WHERE clause of the
                // update.
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_ID", ExceptionLogsDto.LogId);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "WORKSTATION_ID", ExceptionLogsDto.WorkStationId);
                _daoImpl.AddRange(command, commandParameters);
                // The affected-row count is discarded, as in insert.
                command.ExecuteNonQuery();
            } catch (Exception e) {
                logger.fatal("Exception in ExceptionLogsDaoSql.updateExceptionLogsDto()-Data[" + SerializationUtil.InvokeMethods(ExceptionLogsDto) + "]:" + e.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.updateExceptionLogsDto():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (con != null) con.Close();
            }

            logger.debug("Exiting ExceptionLogsDaoSql.updateExceptionLogsDto()");
        }

        /// <summary>
        /// Deleting an id that does not exist completes silently.
        /// </summary>
        public void deleteExceptionLogsDto(int logId) {
            logger.debug("Entering ExceptionLogsDaoSql.deleteExceptionLogsDto()");

            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("logId", logId);
            IDbConnection con = null;
            IDbCommand command = null;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_EXCEPTION_LOGS);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_ID", logId);

                _daoImpl.AddRange(command, commandParameters);
                command.ExecuteNonQuery();
            } catch (Exception e) {
                logger.fatal("Exception in ExceptionLogsDaoSql.deleteExceptionLogsDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.deleteExceptionLogsDto():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (con != null) con.Close();
            }

            logger.debug("Exiting ExceptionLogsDaoSql.deleteExceptionLogsDto()");
        }

        /// <summary>
        /// Returns the next value of the sequence, not a maximum; 0 is returned only if the query
        /// yields no row.
        /// </summary>
        public int getMaxLogId() {

            logger.debug("Entering ExceptionLogsDaoSql.getMaxLogId()");
            IDbConnection con = null;
            IDbCommand command = null;
            IDataReader dr = null;
            int iRetValue = 0;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_GET_MAX_LOG_ID);
                dr = command.ExecuteReader();
                // The loop keeps the value of the last row read; NEXT VALUE FOR as written returns
                // one row.
                while (dr.Read()) {
                    // Convert.ToInt32 throws OverflowException if the sequence value is outside
                    // the int range; that is caught below and wrapped.
                    iRetValue = Convert.ToInt32(dr["seq"]);
                }
            } catch (Exception e) {

                logger.fatal("Exception in ExceptionLogsDaoSql.getMaxLogId():" + e.Message);
                // Wrapped in a plain Exception, not DaoException, so callers that catch only
                // DaoException do not catch a failure here.
                throw new Exception("Exception in ExceptionLogsDaoSql.getMaxLogId():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }

            logger.debug("Exiting ExceptionLogsDaoSql.getMaxLogId()");
            return iRetValue;
        }

        /// <summary>
        /// Returns the row with the highest LOG_ID for this user and session, or null when there is
        /// none.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(String userId, String sessionId) {
            logger.debug("Entering ExceptionLogsDaoSql.getExceptionLogsDto()");

            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("userId", userId);
            parameters.Add("sessionId", sessionId);
            ExceptionLogsDto returnValue = null;
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand command = null;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_GET_EXCEPTION_LOGS);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, 2);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_USERID", userId);
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_SESSION_ID", sessionId);
                _daoImpl.AddRange(command, commandParameters);

                dr = command.ExecuteReader();
                // At most one row comes back from the MAX subquery, so a single Read is enough.
                if (dr.Read()) {
                    returnValue = rsToDto(dr);
                }
            } catch (Exception e) {
                logger.fatal("Exception in ExceptionLogsDaoSql.getExceptionLogsDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.getExceptionLogsDto():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsExceptionLogsDaoSql.getExceptionLogsDto()");

            return returnValue;
        }

        /// <summary>
        /// Looks up by session only; the newest row for the session is returned whatever its
        /// LOG_USERID.
        /// </summary>
        public ExceptionLogsDto getExceptionLogsDto(String sessionId) {
            logger.debug("Entering ExceptionLogsDaoSql.getExceptionLogsDto()");

            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("sessionId", sessionId);
            ExceptionLogsDto returnValue = null;
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand command = null;
            try {

                con = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(con, SQL_GET_EXCEPTION_LOGS_BY_SESSION_ID);
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, 1);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_SESSION_ID", sessionId);
                _daoImpl.AddRange(command, commandParameters);

                dr = command.ExecuteReader();
                if (dr.Read()) {
                    returnValue = rsToDto(dr);
                }
            } catch (Exception e) {
                logger.fatal("Exception in ExceptionLogsDaoSql.getExceptionLogsDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new DaoException("Exception in ExceptionLogsDaoSql.getExceptionLogsDto():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsExceptionLogsDaoSql.getExceptionLogsDto()");

            return returnValue;
        }


        /// <summary>
        /// Returns null only when the reader itself is null; the caller must already have advanced
        /// it with Read, since the values come from the current row.
        /// </summary>
        private ExceptionLogsDto rsToDto(IDataReader dr) {
            ExceptionLogsDto returnValue = null;
            if (dr != null) {
                returnValue = new ExceptionLogsDto();
                returnValue.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                returnValue.LastPageUrl = _daoImpl.getStringValue(dr, "LAST_PAGE_URL");
                returnValue.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                returnValue.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                returnValue.LogDetail = _daoImpl.getStringValue(dr, "LOG_DETAIL");
                returnValue.LogId = _daoImpl.getIntValue(dr, "LOG_ID");
                returnValue.LogSessionId = _daoImpl.getStringValue(dr, "LOG_SESSION_ID");
                returnValue.LogUserid = _daoImpl.getStringValue(dr, "LOG_USERID");
                returnValue.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return returnValue;
        }

        /// <summary>
        /// Has no WHERE clause of its own; getExceptionLogDto appends the filter conditions and
        /// ORDER BY to it.
        /// </summary>
        private static String SQL_GET_MCS_EXCEPTION_DS = "Select * from " + SCHEMA_TRANS + ".MCS_EXCEPTION_LOGS";

        /// <summary>
        /// Accepts null, or text made only of letters, digits, underscores and dots: "LAST_UPD_TS"
        /// and "dbo.LOG_ID" pass, while "LOG_ID DESC" fails on the space and "LOG_ID;" fails on the
        /// semicolon.
        /// </summary>
        private static bool isSafeSortExpression(String value) {
            return value == null || Regex.IsMatch(value, @"^[A-Za-z0-9_\.]+$");
        }

        /// <summary>
        /// Searches logs with optional filters, sorting and paging, and fills a DataSet. A blank
        /// logId, a DateTime.MinValue date, or a user of blank or "ALL" (any case) leaves that
        /// filter out. A Totalcount of -1 is filled with the filtered total.
        /// </summary>
        public System.Data.DataSet getExceptionLogDto(String logId, DateTime startdate, DateTime enddate, String loguserid, int currentindex, String sortExpression, SortDirection sortdirection, int count, ref int Totalcount) {

            logger.debug("Entering McsClientSupportDaoSql.getMcsClientSupportDto()");

            // These keys serve only the failure log and differ from the SQL parameter names;
            // fromDate and toDate stand for LAST_UPD_TS1 and LAST_UPD_TS2.
            Dictionary<string, object> parameters = new Dictionary<String, Object>();
            parameters.Add("LOG_ID", logId);
            parameters.Add("fromDate", startdate);
            parameters.Add("toDate", enddate);
            parameters.Add("LAST_UPD_USERID", loguserid);

            String selectPart = SQL_GET_MCS_EXCEPTION_DS;

            DataSet ds = new DataSet();
            IDbConnection con = null;
            IDbCommand command = null;
            IDbDataAdapter da = null;
            // Any value other than SortDirection.Ascending gives DESC.
            String sortingdirection = sortdirection.Equals(SortDirection.Ascending) ? "ASC" : "DESC";

            try {
                da = _daoImpl.CreateIDbDataAdapter();
                con = _daoImpl.getDatabaseConnection();
                String whereConditionPart = "";
                // parameterCount counts the conditions appended below; the populate block further
                // down must repeat the same four tests in the same order so the array is sized and
                // filled alike.
                int parameterCount = 0;

                if (StringUtil.isNotBlank(logId)) {
                    whereConditionPart = ConcateSqlQueryUtil.concateSqlQuery(whereConditionPart, " LOG_ID = @LOG_ID ");
                    parameterCount++;
                }
                // DateTime.MinValue marks an unset date, so that bound is left out.
                if (startdate != DateTime.MinValue) {
                    whereConditionPart = ConcateSqlQueryUtil.concateSqlQuery(whereConditionPart, "LAST_UPD_TS >= @LAST_UPD_TS1");
                    parameterCount++;

                }
                if (enddate != DateTime.MinValue) {
                    // The bound is strict because the value bound to it is enddate plus one day;
                    // an end date at midnight of day D gives LAST_UPD_TS before midnight of D+1,
                    // so all of day D is included.
                    whereConditionPart = ConcateSqlQueryUtil.concateSqlQuery(whereConditionPart, "LAST_UPD_TS < @LAST_UPD_TS2");
                    parameterCount++;

                }
                // A user of "ALL", "all" or any other casing applies no user filter, the same as a
                // blank user.
                if (StringUtil.isNotBlank(loguserid) && !(StringUtil.equalsIgnoreCase(loguserid, "ALL"))) {
                    whereConditionPart = ConcateSqlQueryUtil.concateSqlQuery(whereConditionPart, "LAST_UPD_USERID = @LAST_UPD_USERID");
                    parameterCount++;

                }

                // A sort expression that fails the check is dropped, so the query runs unsorted
                // instead of failing; e.g. "LOG_ID DESC" is dropped, while "LOG_ID" with
                // Descending gives " ORDER BY LOG_ID DESC".
                if (sortExpression != "" && !isSafeSortExpression(sortExpression)) {
                    sortExpression = "";
                }
                // Null and empty both leave no ORDER BY clause.
                sortExpression = !String.IsNullOrEmpty(sortExpression) ? (" ORDER BY " + sortExpression + " " + sortingdirection) : "";
                String sql = selectPart + whereConditionPart + sortExpression;

                command = _daoImpl.CreateIDbCommand(con, sql);
                // Sized by the count of conditions actually added; with no filters the array is
                // empty.
                IDbDataParameter[] commandParameters = _daoImpl.CreateIDbDataParameter(command, parameterCount);
                int paraIndex = 0;

                if (StringUtil.isNotBlank(logId)) {
                    // Convert.ToInt32 throws FormatException for a non-numeric id; that is not a
                    // DbException, so it passes the catch below unlogged and unwrapped.
                    _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LOG_ID", Convert.ToInt32(logId));
                }
                if (startdate != DateTime.MinValue) {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_TS1", startdate);
                }
                if (enddate != DateTime.MinValue) {
                    // One day is added here to match the strict less-than condition built above.
                    _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_TS2", enddate.AddDays(1));
                }
                if (StringUtil.isNotBlank(loguserid) && !(StringUtil.equalsIgnoreCase(loguserid, "ALL"))) {
                    _daoImpl.PopulateIDbDataParameter(commandParameters[paraIndex++], "LAST_UPD_USERID", loguserid);
                }
                // A Totalcount of -1 asks for the total row count of the filtered query first; it is
                // written back through the ref parameter. A count of -1 then takes that total as
                // the page size in the paged call.
                if (Totalcount == -1) {
                    Totalcount = _daoImpl.givePagedCount(con, commandParameters, command.CommandText);
                }
                if (count == -1) {
                    count = Totalcount;
                }
                // The page's row numbers follow the ORDER BY built above, passed whole with no
                // separate direction; with none, the rows are numbered as they come.
                da.SelectCommand = _daoImpl.givePaged(con, commandParameters, command.CommandText, currentindex, count, sortExpression, "", Totalcount);

                // Fills the DataSet from the paged command; the DataSet is returned even when no
                // row matches.
                da.Fill(ds);
            } catch (DbException e) {
                logger.fatal("Exception in McsClientSupportDaoSql.getMcsClientSupportDto()-Data[" + SerializationUtil.GiveStringOfParas(parameters) + "]:" + e.Message);
                throw new DaoException("Exception in McsClientSupportDaoSql.getMcsClientSupportDto():" + e.Message, e);
            } finally {
                if (command != null) command.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsClientSupportDaoSql.getMcsClientSupportDto()");

            return ds;
        }

    }
}
