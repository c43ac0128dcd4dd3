/*
 * Reads and writes rows of dbo.MCS_TRANS_LOG with parameterized SQL text, and maps each row read
 * into a PermitTransLogDto. Each method gets its own connection from the base class, builds a
 * command from one of the static SQL strings, and binds named parameters. A finally block then
 * releases the reader, command and connection, except in openCursor, which hands its open reader
 * to the caller. Most reads keep to one session by matching SRVC_TRANS_ID against
 * dbo.MCS_SRVC_TRANS, and they hide rows whose CONTROL_RECORD_F is 'B', the flag that
 * updateTransLog sets. Streaming works by calling openCursor, then fetchCursor until it returns
 * null; database and other failures are logged with the inputs and rethrown as DaoException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Keeps no per-call state in instance fields: each method works only on its own local
    /// connection, command and reader, plus the static SQL strings and logger below.
    /// </summary>
    public class PermitTransLogDaoSql : BasicDaoSql,PermitTransLogDao
    {
        /// <summary>
        /// Shared by all instances. Every method logs a debug line on entry and exit, and a fatal
        /// line with its inputs just before it rethrows a failure.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitTransLogDaoSql));
        /// <summary>
        /// Returns the rows of one transaction, but only if that transaction is listed under the
        /// given session in MCS_SRVC_TRANS; a transaction id from another session yields no rows. A
        /// NULL CONTROL_RECORD_F is also left out, because NULL != 'B' is not true in SQL. Both
        /// fetchTransLog(long, long) and openCursor use this text.
        /// </summary>
        private static string SQL_FETCH_TRANSLOG_TRANSID = " SELECT *  FROM dbo.MCS_TRANS_LOG  WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID  AND CONTROL_RECORD_F !='B'  AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM dbo.MCS_SRVC_TRANS  WHERE SESSION_NBR = @SESSION_NBR)  ORDER BY LOG_SRVC_TS DESC";
        /// <summary>
        /// Same session scoping and 'B' exclusion as above, but it filters on the program group
        /// instead of the transaction, so it can return rows of several transactions of the
        /// session, newest first.
        /// </summary>
        private static string SQL_FETCH_TRANSLOG_PROGRAMID = " SELECT * FROM dbo.MCS_TRANS_LOG  WHERE PROGRAM_GROUP_IND=@PROGRAM_GROUP_IND  AND CONTROL_RECORD_F !='B'  AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM dbo.MCS_SRVC_TRANS  WHERE SESSION_NBR = @SESSION_NBR)  ORDER BY LOG_SRVC_TS DESC";
        /// <summary>
        /// Applies all three filters at once: program group, transaction id and session. It
        /// therefore returns at most the entries of a single transaction.
        /// </summary>
        private static string SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID = " SELECT * FROM dbo.MCS_TRANS_LOG  WHERE PROGRAM_GROUP_IND=@PROGRAM_GROUP_IND  AND CONTROL_RECORD_F !='B'  AND SRVC_TRANS_ID = @SRVC_TRANS_ID AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM dbo.MCS_SRVC_TRANS  WHERE SESSION_NBR = @SESSION_NBR)  ORDER BY LOG_SRVC_TS DESC";
        /// <summary>
        /// Returns every non-'B' entry of every transaction in the session. It uses &lt;&gt; where
        /// the other strings use !=; both compare the same way in SQL Server.
        /// </summary>
        private static string SQL_FETCH_TRANSLOG_SESSIONNBR = " SELECT * FROM dbo.MCS_TRANS_LOG  WHERE SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM dbo.MCS_SRVC_TRANS  WHERE SESSION_NBR = @SESSION_NBR)  AND CONTROL_RECORD_F <> 'B'  ORDER BY LOG_SRVC_TS DESC";
        /// <summary>
        /// Has no column list, so the ten values bind to the table's columns in the order the table
        /// defines them; the parameter list in insertTransLog has to follow that order and count.
        /// </summary>
        private static string SQL_INSERT_TRANSLOG = " INSERT INTO dbo.MCS_TRANS_LOG  VALUES(@SRVC_TRANS_ID,@LOG_SRVC_TS,@DB2_TABLE_NAME,@CONTROL_RECORD_F,@ROW_IMAGE_TXT,@TABLE_ACTION_IND,@ROW_IMAGE_TYPE_IND,@PROGRAM_GROUP_IND,@LAST_UPD_TS,@LAST_UPD_USERID)";
        /// <summary>
        /// Picks the IRP_FLEET entry with the greatest LOG_SRVC_TS for the transaction within the
        /// session. Unlike the other reads, this one does not exclude 'B' rows. The outer filter
        /// and the MAX subquery take the same values under separate parameter names.
        /// </summary>
        private static string SQL_FETCH_FlEET_TRANSLOG = " SELECT *  FROM dbo.MCS_TRANS_LOG  WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID  AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM dbo.MCS_SRVC_TRANS  WHERE SESSION_NBR = @SESSION_NBR)  AND DB2_TABLE_NAME='IRP_FLEET'  AND LOG_SRVC_TS IN( SELECT MAX(LOG_SRVC_TS)  FROM dbo.MCS_TRANS_LOG  WHERE SRVC_TRANS_ID=@MAX_SRVC_TRANS_ID  AND SRVC_TRANS_ID IN ( SELECT SRVC_TRANS_ID  FROM dbo.MCS_SRVC_TRANS  WHERE SESSION_NBR =@MAX_SESSION_NBR)  AND DB2_TABLE_NAME='IRP_FLEET')";
        /// <summary>
        /// Marks the single entry keyed by transaction id and log timestamp with 'B', so the reads
        /// that exclude 'B' stop returning it. updateTransLog checks that exactly one row was
        /// changed.
        /// </summary>
        private static string SQL_UPD_TRANSLOG = " UPDATE dbo.MCS_TRANS_LOG  SET CONTROL_RECORD_F='B',LAST_UPD_USERID = @LAST_UPDATED_USERID,LAST_UPD_TS= @LAST_UPDATED_TS  WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID  and LOG_SRVC_TS=@LOG_SRVC_TS";
        /// <summary>
        /// Matching entries are returned newest first. ROW_IMAGE_TXT is compared with LIKE, so the
        /// caller's value is used as a pattern.
        /// </summary>
        private static string SQL_GET_SRVC_TRANS_ID = " SELECT SRVC_TRANS_ID  FROM dbo.MCS_TRANS_LOG  WHERE DB2_TABLE_NAME = @DB2_TABLE_NAME  AND CONTROL_RECORD_F <> @CONTROL_RECORD_F  AND ROW_IMAGE_TYPE_IND = @ROW_IMAGE_TYPE_IND  AND ROW_IMAGE_TXT LIKE @ROW_IMAGE_TXT  ORDER BY LOG_SRVC_TS DESC";
        /// <summary>
        /// Finds update before-images (TABLE_ACTION_IND 'U', ROW_IMAGE_TYPE_IND 'B') of one
        /// transaction that are strictly older than the given timestamp. Sorting newest first puts
        /// the closest earlier entry on top. The ROW_IMAGE_TYPE_IND 'B' test is on a different
        /// column from the CONTROL_RECORD_F 'B' exclusion. This read is not limited to a session.
        /// </summary>
        private static string SQL_FETCH_BEFORE_IMAGE = " SELECT *   FROM  dbo.MCS_TRANS_LOG  WHERE CONTROL_RECORD_F <> 'B'  AND DB2_TABLE_NAME LIKE @DB2_TABLE_NAME  AND TABLE_ACTION_IND='U'  AND ROW_IMAGE_TYPE_IND='B'  AND SRVC_TRANS_ID=@SRVC_TRANS_ID  AND LOG_SRVC_TS < @LOG_SRVC_TS  ORDER BY LOG_SRVC_TS desc";
        
        /// <summary>
        /// Does nothing; every method asks the base class for its connection at call time.
        /// </summary>
        public PermitTransLogDaoSql()
        { 
        }

        /// <summary>
        /// Returns every non-'B' entry of every transaction in the session, newest LOG_SRVC_TS
        /// first. A session with no entries gives an empty array, not null.
        /// </summary>
        public PermitTransLogDto[] fetchTransLog(long sessionNbr)
        {
            logger.debug("Entering in  TransLogDaoDb2sp.fetchTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            // Untyped list; the typed array is built from it at the return.
            ArrayList transLogDtoLst = new ArrayList();
            // Holds the arguments only so the fatal log line can show what the call was made with.
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("sessionNbr", sessionNbr);
            try
            {
                // Opens a fresh connection for this call; the finally block closes it whether or
                // not the read succeeds.
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_TRANSLOG_SESSIONNBR;
                stmt.CommandType = CommandType.Text;
                 

                // The name comes from base.getParameterString and has to match the @SESSION_NBR
                // placeholder in the SQL text, or the command fails when it runs.
                DbParameter[] paramArr = new DbParameter[1];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("SESSION_NBR");
                paramArr[0].Value = sessionNbr;
                stmt.Parameters.AddRange(paramArr);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    PermitTransLogDto transLogDto = new PermitTransLogDto();

                    // GetInt32 expects the column to be stored as a 32-bit integer. With the
                    // SqlClient provider, a NULL in any mapped column makes its Get call throw,
                    // which ends the read with a DaoException.
                    Int32 srvcTransId = rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
                    transLogDto.setServiceTransID(srvcTransId);

                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    transLogDto.setLogServiceTs(logSrvcTs);

                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    transLogDto.setTableActionInd(tableActionInd);

                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    transLogDto.setControlRecordF(controlRecordF);

                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    transLogDto.setRowImageTyeInd(rowImageTypeInd);

                    String programGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    transLogDto.setProgramGroupInd(programGroupInd);

                    String db2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
                    transLogDto.setdb2TableName(db2TableName);

                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    transLogDto.setRowImageText(rowImageTxt);

                    // The entry goes into the list before its last two fields are set. The list
                    // holds a reference to the same object, so the later setters still show in the
                    // returned array.
                    transLogDtoLst.Add(transLogDto);

                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    transLogDto.setlastUpdTs(lastUpdTs);

                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    transLogDto.setlastUpdUser(lastUpdUserid);
                }
            }
            catch (DbException ex)
            {
                // Database errors are logged with the inputs and wrapped, so callers only ever see
                // DaoException, with the original kept as the inner exception.
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchTransLog(long) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                // Any other failure, such as a bad cast or a NULL column, is wrapped the same way,
                // but with an "Exception :" prefix in place of "SQLException :".
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchTransLog(long) : " + ex2.Message, ex2);
            }
            finally
            {
                // Runs on success and on failure. Each null check covers a failure that happened
                // before that object was created, for example when the connection could not be
                // opened. The reader is closed before the connection.
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending TransLogDaoDb2sp.fetchTransLog()");
            transLogDtoLst.TrimToSize();
            // ToArray with the element type builds a PermitTransLogDto[], and the cast holds
            // because every entry added is a PermitTransLogDto.
            return (PermitTransLogDto[])transLogDtoLst.ToArray(typeof(PermitTransLogDto));
        }

        /// <summary>
        /// Returns the most recent update before-image of the transaction logged before
        /// logServiceTs for the named table, or null if there is none. Example: with before-images
        /// at 09:30 and 10:00 and logServiceTs 10:05, the 10:00 entry is returned; with
        /// logServiceTs 10:00, the 09:30 one is.
        /// </summary>
        public PermitTransLogDto fetchBeforeImage(long serviceTransId, String db2TableName, DateTime logServiceTs)
        {
            logger.debug("Entering in TransLogDaoDb2sp.fetchBeforeImage()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            PermitTransLogDto permitTransLogDto = null;
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("serviceTransId", serviceTransId);
            inputs.Add("db2TableName", db2TableName);
            inputs.Add("logServiceTs", logServiceTs);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_BEFORE_IMAGE;
                stmt.CommandType = CommandType.Text;
                

                DbParameter[] paramArr = new DbParameter[3];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("DB2_TABLE_NAME");
                // The trailing % turns the name into a prefix match, so "IRP_FLEET" also matches
                // any longer name that starts with it. Under LIKE, an underscore in the name
                // matches any single character. A null name concatenates to "%" alone, which
                // matches every table.
                paramArr[0].Value = db2TableName + "%";
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                paramArr[1].Value =serviceTransId;
                paramArr[2] = stmt.CreateParameter();
                paramArr[2].ParameterName = base.getParameterString("LOG_SRVC_TS");
                paramArr[2].Value =logServiceTs;
                stmt.Parameters.AddRange(paramArr);

                rs = stmt.ExecuteReader();
                // Only the first row is read; the descending sort makes it the entry just before
                // logServiceTs.
                if (rs.Read())
                {
                    permitTransLogDto = new PermitTransLogDto();
                    // Convert.ToInt64 on GetValue takes any numeric column type, unlike the
                    // GetInt32 reads in the other methods.
                    permitTransLogDto.setServiceTransID(Convert.ToInt64(rs.GetValue(rs.GetOrdinal("SRVC_TRANS_ID"))));
                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    permitTransLogDto.setLogServiceTs(logSrvcTs);
                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    permitTransLogDto.setTableActionInd(tableActionInd);
                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    permitTransLogDto.setControlRecordF(controlRecordF);
                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    permitTransLogDto.setRowImageTyeInd(rowImageTypeInd);
                    String programGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    permitTransLogDto.setProgramGroupInd(programGroupInd);
                    // Holds the table name stored in the row, which under the prefix match can be
                    // longer than the db2TableName argument.
                    String rowDb2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
                    permitTransLogDto.setdb2TableName(rowDb2TableName);
                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    permitTransLogDto.setRowImageText(rowImageTxt);
                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    permitTransLogDto.setlastUpdTs(lastUpdTs);
                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    permitTransLogDto.setlastUpdUser(lastUpdUserid);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchBeforeImage()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchBeforeImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchBeforeImage()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchBeforeImage(long serviceTransId,String db2TableName,Timestamp logServiceTs) : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending TransLogDaoDb2sp.fetchBeforeImage()");
            // Null here means no earlier before-image was found. A failure throws instead, so null
            // never stands for an error.
            return permitTransLogDto;
        }

        /// <summary>
        /// Returns the non-'B' entries of one transaction, newest first, provided the transaction
        /// belongs to the session; otherwise it returns an empty array.
        /// </summary>
        public PermitTransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId)
        {
            logger.debug("Entering in TransLogDaoDb2sp.fetchTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            ArrayList transLogDtoLst = new ArrayList();
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("sessionNbr", sessionNbr);
            inputs.Add("serviceTransId", serviceTransId);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_TRANSLOG_TRANSID;
                stmt.CommandType = CommandType.Text;
                

                // Both parameters are bound by name, matching @SRVC_TRANS_ID and @SESSION_NBR in
                // SQL_FETCH_TRANSLOG_TRANSID.
                DbParameter[] paramArr = new DbParameter[2];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                paramArr[0].Value =serviceTransId;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("SESSION_NBR");
                paramArr[1].Value = sessionNbr;
                stmt.Parameters.AddRange(paramArr);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    PermitTransLogDto transLogDto = new PermitTransLogDto();
                    // Maps the same columns as the other list reads; any NULL in a mapped column
                    // throws and ends the whole call.
                    Int32 srvcTransId = rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
                    transLogDto.setServiceTransID(srvcTransId);
                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    transLogDto.setLogServiceTs(logSrvcTs);
                    String db2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
                    transLogDto.setdb2TableName(db2TableName);
                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    transLogDto.setTableActionInd(tableActionInd);
                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    transLogDto.setControlRecordF(controlRecordF);
                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    transLogDto.setRowImageTyeInd(rowImageTypeInd);
                    String programGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    transLogDto.setProgramGroupInd(programGroupInd);
                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    transLogDto.setRowImageText(rowImageTxt);
                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    transLogDto.setlastUpdTs(lastUpdTs);
                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    transLogDto.setlastUpdUser(lastUpdUserid);
                    // Unlike the session-only overload, each entry is added only after all its
                    // fields are set.
                    transLogDtoLst.Add(transLogDto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchTransLog(long sessionNbr,long serviceTransId) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchTransLog(long sessionNbr,long serviceTransId) : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting TransLogDaoDb2sp.fetchTransLog(long sessionNbr,long serviceTransId)");
            transLogDtoLst.TrimToSize();
            // An empty array is returned when nothing matched.
            return (PermitTransLogDto[])transLogDtoLst.ToArray(typeof(PermitTransLogDto));
        }

        /// <summary>
        /// Returns the non-'B' entries of one program group across all transactions of the session.
        /// The comparison is an exact =, and insertTransLog stores PROGRAM_GROUP_IND upper-cased,
        /// so a lower-case argument finds rows only under a case-insensitive collation.
        /// </summary>
        public PermitTransLogDto[] fetchTransLog(long sessionNbr, String programGroupInd)
        {
            logger.debug("Entering in TransLogDaoDb2sp.fetchTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            ArrayList transLogDtoLst = new ArrayList();
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("sessionNbr", sessionNbr);
            inputs.Add("programGroupInd", programGroupInd);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_TRANSLOG_PROGRAMID;
                stmt.CommandType = CommandType.Text;
                

                DbParameter[] paramArr = new DbParameter[2];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("PROGRAM_GROUP_IND");
                // The value is bound as given, with no trimming or upper-casing.
                paramArr[0].Value = programGroupInd;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("SESSION_NBR");
                paramArr[1].Value =sessionNbr;
                stmt.Parameters.AddRange(paramArr);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    PermitTransLogDto transLogDto = new PermitTransLogDto();
                    Int32 srvcTransId = rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
                    transLogDto.setServiceTransID(srvcTransId);
                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    transLogDto.setLogServiceTs(logSrvcTs);
                    String db2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
                    transLogDto.setdb2TableName(db2TableName);
                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    transLogDto.setTableActionInd(tableActionInd);
                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    transLogDto.setControlRecordF(controlRecordF);
                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    transLogDto.setRowImageTyeInd(rowImageTypeInd);
                    // Uses a name of its own so the stored group indicator does not shadow the
                    // programGroupInd argument.
                    String rowProgramGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    transLogDto.setProgramGroupInd(rowProgramGroupInd);
                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    transLogDto.setRowImageText(rowImageTxt);
                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    transLogDto.setlastUpdTs(lastUpdTs);
                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    transLogDto.setlastUpdUser(lastUpdUserid);
                    transLogDtoLst.Add(transLogDto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // An empty array is returned when no entry of the group exists in the session.
            transLogDtoLst.TrimToSize();
            logger.debug("Exiting TransLogDaoDb2sp.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");
            return (PermitTransLogDto[])transLogDtoLst.ToArray(typeof(PermitTransLogDto));
        }

        /// <summary>
        /// Narrows the program-group read to one transaction id. It returns the non-'B' entries
        /// that pass all three filters, newest first, or an empty array.
        /// </summary>
        public PermitTransLogDto[] fetchTransLog(long sessionNbr, long transId, String programGroupInd)
        {
            logger.debug("Entering in TransLogDaoDb2sp.fetchTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            ArrayList transLogDtoLst = new ArrayList();
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("sessionNbr", sessionNbr);
            inputs.Add("transId", transId);
            inputs.Add("programGroupInd", programGroupInd);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID;
                stmt.CommandType = CommandType.Text;
                

                // There are three bindings, one for each placeholder in
                // SQL_FETCH_TRANSLOG_PROGRAMID_TRANSID.
                DbParameter[] paramArr = new DbParameter[3];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("PROGRAM_GROUP_IND");
                paramArr[0].Value =programGroupInd;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("SESSION_NBR");
                paramArr[1].Value =sessionNbr;
                paramArr[2] = stmt.CreateParameter();
                paramArr[2].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                paramArr[2].Value = transId;
                stmt.Parameters.AddRange(paramArr);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    PermitTransLogDto transLogDto = new PermitTransLogDto();
                    // Maps the same columns as the other list reads; the stored group indicator
                    // goes into its own local so the argument stays unchanged.
                    Int32 srvcTransId = rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
                    transLogDto.setServiceTransID(srvcTransId);
                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    transLogDto.setLogServiceTs(logSrvcTs);
                    String db2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
                    transLogDto.setdb2TableName(db2TableName);
                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    transLogDto.setTableActionInd(tableActionInd);
                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    transLogDto.setControlRecordF(controlRecordF);
                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    transLogDto.setRowImageTyeInd(rowImageTypeInd);
                    String rowProgramGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    transLogDto.setProgramGroupInd(rowProgramGroupInd);
                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    transLogDto.setRowImageText(rowImageTxt);
                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    transLogDto.setlastUpdTs(lastUpdTs);
                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    transLogDto.setlastUpdUser(lastUpdUserid);
                    transLogDtoLst.Add(transLogDto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchTransLog() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // The list is converted to a typed array the same way as in the other overloads.
            transLogDtoLst.TrimToSize();
            logger.debug("Exiting TransLogDaoDb2sp.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");
            return (PermitTransLogDto[])transLogDtoLst.ToArray(typeof(PermitTransLogDto));
        }

        /// <summary>
        /// Returns one DTO, never null, filled from the newest IRP_FLEET entry of the transaction
        /// within the session. With no such entry, the DTO is returned without any setter having
        /// been called on it.
        /// </summary>
        public PermitTransLogDto fetchFleetTransLog(long sessionNbr, long serviceTransID)
        {
            logger.debug("Entering in TransLogDaoDb2sp.fetchFleetTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            // Created before the query, so the same object is returned whether zero, one or
            // several rows come back.
            PermitTransLogDto transLogDto = new PermitTransLogDto();
            ArrayList transLogDtoLst = new ArrayList();
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("sessionNbr", sessionNbr);
            inputs.Add("serviceTransID", serviceTransID);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_FlEET_TRANSLOG;
                stmt.CommandType = CommandType.Text;
                

                // Binds four parameters because the outer filter and the MAX subquery name the
                // same two values separately.
                DbParameter[] paramArr = new DbParameter[4];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                paramArr[0].Value = serviceTransID;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("SESSION_NBR");
                paramArr[1].Value = sessionNbr;
                paramArr[2] = stmt.CreateParameter();
                paramArr[2].ParameterName = base.getParameterString("MAX_SRVC_TRANS_ID");
                paramArr[2].Value = serviceTransID;
                paramArr[3] = stmt.CreateParameter();
                paramArr[3].ParameterName = base.getParameterString("MAX_SESSION_NBR");
                paramArr[3].Value = sessionNbr;
                stmt.Parameters.AddRange(paramArr);
                rs = stmt.ExecuteReader();
                // Every row is written into the same DTO. If several IRP_FLEET rows share the
                // maximum timestamp, the last one read wins, and with no ORDER BY the SQL does not
                // fix which one that is.
                while (rs.Read())
                {
                    Int32 srvcTransId = rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
                    transLogDto.setServiceTransID(srvcTransId);
                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    transLogDto.setLogServiceTs(logSrvcTs);
                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    transLogDto.setTableActionInd(tableActionInd);
                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    transLogDto.setControlRecordF(controlRecordF);
                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    transLogDto.setRowImageTyeInd(rowImageTypeInd);
                    String programGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    transLogDto.setProgramGroupInd(programGroupInd);
                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    transLogDto.setRowImageText(rowImageTxt);
                    transLogDtoLst.Add(transLogDto);
                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    transLogDto.setlastUpdTs(lastUpdTs);
                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    // Normalizes the user id. An empty value becomes "-". A value longer than 14
                    // characters after trimming is cut to its first 14 trimmed characters, so "
                    // ABCDEFGHIJKLMNOP " becomes "ABCDEFGHIJKLMN". A value of 14 or fewer trimmed
                    // characters is kept exactly as read, surrounding spaces included.
                    if (lastUpdUserid != null && !lastUpdUserid.Equals(""))
                    {
                        if (lastUpdUserid.Trim().Length > 14)
                        {
                            lastUpdUserid = lastUpdUserid.Trim().Substring(0, 14);
                        }
                    }
                    else
                    {
                        lastUpdUserid = "-";
                    }
                    transLogDto.setlastUpdUser(lastUpdUserid);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchFleetTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchFleetTransLog() : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().fetchFleetTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchFleetTransLog() : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting TransLogDaoDb2sp.fetchFleetTransLog() ");
            // Returns the DTO filled from the last row read, or the untouched one when there were
            // no rows.
            return transLogDto;
        }

        /// <summary>
        /// Writes one log entry from the DTO. The table name, action indicator, image type, program
        /// group and user id are upper-cased first, so a null in any of them throws
        /// NullReferenceException, which is wrapped in a DaoException before anything is inserted.
        /// </summary>
        public void insertTransLog(PermitTransLogDto transLog)
        {
            logger.debug("Entering in TransLogDaoDb2sp.insertTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_INSERT_TRANSLOG;
                stmt.CommandType = CommandType.Text;
                

                DbParameter[] paramArr = new DbParameter[10];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                // Transaction id and log timestamp are bound as given. Together they are the pair
                // that updateTransLog later uses to find this exact row.
                paramArr[0].Value = transLog.getServiceTransID();
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("LOG_SRVC_TS");
                paramArr[1].Value = transLog.getLogServiceTs();
                paramArr[2] = stmt.CreateParameter();
                paramArr[2].ParameterName = base.getParameterString("DB2_TABLE_NAME");
                // ToUpper uses the current culture, so the stored text follows that culture's
                // casing rules.
                paramArr[2].Value = transLog.getdb2TableName().ToUpper();
                paramArr[3] = stmt.CreateParameter();
                paramArr[3].ParameterName = base.getParameterString("CONTROL_RECORD_F");
                // The control flag is always written empty, whatever the DTO holds. An empty flag
                // is not 'B', so the new row passes the 'B' exclusion in the reads above.
                paramArr[3].Value = "";
                paramArr[4] = stmt.CreateParameter();
                paramArr[4].ParameterName = base.getParameterString("ROW_IMAGE_TXT");
                // The row image text is stored as given, without upper-casing, so LIKE patterns in
                // getSrvcTransId must match its original case unless the collation ignores case.
                paramArr[4].Value = transLog.getRowImageText();
                paramArr[5] = stmt.CreateParameter();
                paramArr[5].ParameterName = base.getParameterString("TABLE_ACTION_IND");
                paramArr[5].Value = transLog.getTableActionInd().ToUpper();
                paramArr[6] = stmt.CreateParameter();
                paramArr[6].ParameterName = base.getParameterString("ROW_IMAGE_TYPE_IND");
                paramArr[6].Value = transLog.getRowImageTyeInd().ToUpper();
                paramArr[7] = stmt.CreateParameter();
                paramArr[7].ParameterName = base.getParameterString("PROGRAM_GROUP_IND");
                paramArr[7].Value = transLog.getProgramGroupInd().ToUpper();
                paramArr[8] = stmt.CreateParameter();
                paramArr[8].ParameterName = base.getParameterString("LAST_UPD_TS");
                // Both timestamps come from the DTO. Unlike updateTransLog, this method does not
                // stamp the current time itself.
                paramArr[8].Value =  transLog.getlastUpdTs();
                paramArr[9] = stmt.CreateParameter();
                paramArr[9].ParameterName = base.getParameterString("LAST_UPD_USERID");
                paramArr[9].Value = transLog.getlastUpdUser().ToUpper();

                stmt.Parameters.AddRange(paramArr);

                // The affected-row count is not checked here; a constraint or type error from the
                // database surfaces as a DbException and is wrapped below.
                stmt.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // The log text is built from the DTO itself by StringUtil.InvokeMethods, because
                // this method has no inputs dictionary.
                logger.fatal("Exception in fetching TransLogDaoDb2sp().insertTransLog() -Data[" + StringUtil.InvokeMethods(transLog) + "]" + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.insertTransLog() : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().insertTransLog()-Data[" + StringUtil.InvokeMethods(transLog) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.insertTransLog() : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting TransLogDao.insertTransLog()");
        }

        /// <summary>
        /// Marks one entry with 'B' so that the filtered reads no longer return it, and records who
        /// changed it and when. Exactly one row must match the transaction id and log timestamp.
        /// </summary>
        public void updateTransLog(long serviceTransID, DateTime logServiceTs, String Userid)
        {
            logger.debug("Entering in TransLogDaoDb2sp.updateTransLog()");
            DbConnection conn = null;
            DbCommand stmt = null;
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("serviceTransID", serviceTransID);
            inputs.Add("logServiceTs", logServiceTs);
            inputs.Add("Userid", Userid);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_UPD_TRANSLOG;
                stmt.CommandType = CommandType.Text;
                

                // Four bindings: the two keys from the arguments, the user id, and the time
                // stamped at the moment of the call.
                DbParameter[] paramArr = new DbParameter[4];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                paramArr[0].Value = serviceTransID;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("LOG_SRVC_TS");
                paramArr[1].Value = logServiceTs;
                paramArr[2] = stmt.CreateParameter();
                paramArr[2].ParameterName = base.getParameterString("LAST_UPDATED_USERID");
                // The user id is trimmed and upper-cased; a null Userid throws here and is wrapped
                // in a DaoException before the update runs.
                paramArr[2].Value = Userid.Trim().ToUpper();
                paramArr[3] = stmt.CreateParameter();
                paramArr[3].ParameterName = base.getParameterString("LAST_UPDATED_TS");
                // Uses the local clock at the moment of the call, not a value supplied by the
                // caller.
                paramArr[3].Value = DateTime.Now;
                stmt.Parameters.AddRange(paramArr);

                int r = stmt.ExecuteNonQuery();
                // Zero rows (no entry with that exact pair) and more than one row both fail. The
                // DaoException thrown here is caught by a catch below and rethrown wrapped in a
                // further DaoException. Nothing in this method rolls back, so with more than one
                // match the rows have already been marked.
                if (r != 1)
                {
                    throw new DaoException("Translog not updated for : Service Trans Id -(" + serviceTransID.ToString() + ") and Service Trans Ts -(" + logServiceTs.ToString() + ")");
                }
            }
            catch (DbException ex)
            {
                // Database errors are logged with the three inputs and wrapped the same way as in
                // the reads.
                logger.fatal("Exception in fetching TransLogDaoDb2sp().updateTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.updateTransLog() : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().updateTransLog()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.updateTransLog() : " + ex2.Message, ex2);
            }
            finally
            {
                // This method opens no reader, so only the command and connection need releasing.
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Entering in TransLogDaoDb2sp.updateTransLog()");
        }

        /// <summary>
        /// Looks up the service transaction id of the newest entry that matches the table name,
        /// image type and row text pattern, and whose control flag differs from controlRecordF.
        /// Only SRVC_TRANS_ID is set on the returned DTO.
        /// </summary>
        public PermitTransLogDto getSrvcTransId(String db2TableName, String controlRecordF, String rowImageTypeInd, String rowImageText)
        {
            logger.debug("Entering in TransLogDaoDb2sp.getSrvcTransId()");
            // Created up front, so a DTO is returned even when nothing matches; no setter has been
            // called on it in that case.
            PermitTransLogDto transLogDto = new PermitTransLogDto();
            DbDataReader rs = null;
            DbConnection conn = null;
            DbCommand stmt = null;
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("db2TableName", db2TableName);
            inputs.Add("controlRecordF", controlRecordF);
            inputs.Add("rowImageTypeInd", rowImageTypeInd);
            inputs.Add("rowImageText", rowImageText);
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_GET_SRVC_TRANS_ID;
                stmt.CommandType = CommandType.Text;
                

                DbParameter[] paramArr = new DbParameter[4];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("DB2_TABLE_NAME");
                paramArr[0].Value = db2TableName;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("CONTROL_RECORD_F");
                // Matched with <>, so the argument names the flag to skip; passing "B", for
                // example, skips marked rows. Rows whose flag is NULL fail <> in SQL and are
                // skipped too.
                paramArr[1].Value = controlRecordF;
                paramArr[2] = stmt.CreateParameter();
                paramArr[2].ParameterName = base.getParameterString("ROW_IMAGE_TYPE_IND");
                paramArr[2].Value = rowImageTypeInd;
                paramArr[3] = stmt.CreateParameter();
                paramArr[3].ParameterName = base.getParameterString("ROW_IMAGE_TXT");
                // The text is a LIKE pattern, so the caller supplies any wildcards. "%ABC%" finds
                // ABC anywhere in the row image, while "ABC" without wildcards needs an exact
                // match.
                paramArr[3].Value = rowImageText;
                stmt.Parameters.AddRange(paramArr);

                rs = stmt.ExecuteReader();
                // Only the first row, the newest match, is read.
                if (rs.Read())
                {
                    // Reads SRVC_TRANS_ID through GetValue and Convert.ToInt64, which accepts any
                    // numeric column type.
                    transLogDto.setServiceTransID(Convert.ToInt64(rs.GetValue(rs.GetOrdinal("SRVC_TRANS_ID"))));
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().getSrvcTransId()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.getSrvcTransId() : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp().getSrvcTransId()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.getSrvcTransId() : " + ex2.Message, ex2);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (stmt != null)
                {
                    stmt.Cancel();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending TransLogDaoDb2sp.getSrvcTransId()");
            return transLogDto;
        }

        /// <summary>
        /// Runs the same query as fetchTransLog(long, long) but returns the open reader instead of
        /// an array. From then on the caller owns the reader and its connection, and steps through
        /// it with fetchCursor.
        /// </summary>
        public DbDataReader openCursor(long sessionNbr, long serviceTransId)
        {
            logger.debug("Entering in TransLogDaoDb2sp.openCursor()");
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            // Tells the finally block whether the reader was handed over; only while this is false
            // does the block clean up.
            bool opened = false;
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("sessionNbr", sessionNbr);
            inputs.Add("serviceTransId", serviceTransId);
            
            try
            {
                conn = base.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_FETCH_TRANSLOG_TRANSID;
                

                stmt.CommandType = CommandType.Text;
                DbParameter[] paramArr = new DbParameter[2];
                paramArr[0] = stmt.CreateParameter();
                paramArr[0].ParameterName = base.getParameterString("SRVC_TRANS_ID");
                paramArr[0].Value = serviceTransId;
                paramArr[1] = stmt.CreateParameter();
                paramArr[1].ParameterName = base.getParameterString("SESSION_NBR");
                paramArr[1].Value =sessionNbr;
                stmt.Parameters.AddRange(paramArr);
                // With CloseConnection, closing the returned reader also closes its connection, so
                // the caller needs no reference to the connection to release it.
                rs = stmt.ExecuteReader(CommandBehavior.CloseConnection);
                // Set only after ExecuteReader returns, so any failure before this point leaves
                // the flag false and triggers the cleanup.
                opened = true;
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp.openCursor() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.openCursor(long sessionNbr,long serviceTransId) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp.openCursor() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.openCursor(long sessionNbr,long serviceTransId) : " + ex2.Message, ex2);
            }
            finally
            {
                // On failure, releases whatever was created. On success nothing is released,
                // because the reader still needs the command and connection it came from.
                if (!opened)
                {
                    if (stmt != null)
                    {
                        stmt.Cancel();
                    }
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            logger.debug("Ending TransLogDaoDb2sp.openCursor()");
            // Returns the open reader; closing it, whether through fetchCursor or colseCursor,
            // also closes the connection.
            return rs;
        }

        /// <summary>
        /// Reads the next row from a reader returned by openCursor. It returns a filled DTO, or
        /// null when the reader is null or has no more rows. Example: with two rows, three calls
        /// return a DTO, a DTO, then null.
        /// </summary>
        public PermitTransLogDto fetchCursor(DbDataReader rs)
        {
            logger.debug("Entering in TransLogDaoDb2sp.fetchCursor()");
            PermitTransLogDto permitTransLogDto = null;
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            // Holds the reader only so it can appear in the fatal log line.
            inputs.Add("rs", rs);
            try
            {
                // Returning here, inside the try, skips the exit debug log below.
                if (rs == null)
                {
                    return null;
                }
                if (rs.Read())
                {
                    permitTransLogDto = new PermitTransLogDto();
                    // Maps the same columns, in the same way, as fetchTransLog(long, long).
                    Int32 srvcTransId = rs.GetInt32(rs.GetOrdinal("SRVC_TRANS_ID"));
                    permitTransLogDto.setServiceTransID(srvcTransId);
                    DateTime logSrvcTs = rs.GetDateTime(rs.GetOrdinal("LOG_SRVC_TS"));
                    permitTransLogDto.setLogServiceTs(logSrvcTs);
                    String db2TableName = rs.GetString(rs.GetOrdinal("DB2_TABLE_NAME"));
                    permitTransLogDto.setdb2TableName(db2TableName);
                    String tableActionInd = rs.GetString(rs.GetOrdinal("TABLE_ACTION_IND"));
                    permitTransLogDto.setTableActionInd(tableActionInd);
                    String controlRecordF = rs.GetString(rs.GetOrdinal("CONTROL_RECORD_F"));
                    permitTransLogDto.setControlRecordF(controlRecordF);
                    String rowImageTypeInd = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TYPE_IND"));
                    permitTransLogDto.setRowImageTyeInd(rowImageTypeInd);
                    String programGroupInd = rs.GetString(rs.GetOrdinal("PROGRAM_GROUP_IND"));
                    permitTransLogDto.setProgramGroupInd(programGroupInd);
                    String rowImageTxt = rs.GetString(rs.GetOrdinal("ROW_IMAGE_TXT"));
                    permitTransLogDto.setRowImageText(rowImageTxt);
                    DateTime lastUpdTs = rs.GetDateTime(rs.GetOrdinal("LAST_UPD_TS"));
                    permitTransLogDto.setlastUpdTs(lastUpdTs);
                    String lastUpdUserid = rs.GetString(rs.GetOrdinal("LAST_UPD_USERID"));
                    permitTransLogDto.setlastUpdUser(lastUpdUserid);
                }
                else
                {
                    // Closes the reader once it has no more rows, so a caller who reads to the end
                    // releases it without calling colseCursor. With a reader from openCursor, this
                    // also closes the connection.
                    rs.Close();
                }
            }
            catch (DbException ex)
            {
                // A failure while reading is wrapped in a DaoException. The reader is not closed
                // on this path, so the caller still has to close it.
                logger.fatal("Exception in fetching TransLogDaoDb2sp.fetchCursor()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.fetchCursor(long sessionNbr,long serviceTransId) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp.fetchCursor()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.fetchCursor(ResultSet rs) : " + ex2.Message, ex2);
            }
            logger.debug("Ending in TransLogDaoDb2sp.fetchCursor()");
            // Null means the rows are used up or there was no reader; a failure throws instead of
            // returning null.
            return permitTransLogDto;
        }

        /// <summary>
        /// Closes a reader that the caller stops reading before fetchCursor has returned null. A
        /// null reader is ignored. With a reader from openCursor, closing it also closes its
        /// connection.
        /// </summary>
        public void colseCursor(DbDataReader rs)
        {
            logger.debug("Entering in TransLogDaoDb2sp.colseCursor()");
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("rs", rs);
            try
            {
                // A null reader, for example one never opened, is skipped without error.
                if (rs == null)
                {
                    return;
                }
                // Close errors are wrapped in a DaoException like every other failure in this
                // class.
                rs.Close();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp.colseCursor()-Data[" + StringUtil.GiveStringOfParas(inputs) + "] " + ex.Message, ex);
                throw new DaoException("SQLException : TransLogDaoDb2sp.colseCursor(ResultSet rs) : " + ex.Message, ex);
            }
            catch (Exception ex2)
            {
                logger.fatal("Exception in fetching TransLogDaoDb2sp.colseCursor() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex2.Message, ex2);
                throw new DaoException("Exception : TransLogDaoDb2sp.colseCursor(ResultSet rs) : " + ex2.Message, ex2);
            }
            logger.debug("Ending in TransLogDaoDb2sp.colseCursor()");
        }
    }
}
