/*
 * Reads, appends and flags rows of dbo.MCS_TRANS_LOG, the log kept for service transactions listed
 * in dbo.MCS_SRVC_TRANS. Both fetchTransLog overloads limit rows to one session through a subquery
 * on dbo.MCS_SRVC_TRANS, leave out rows whose CONTROL_RECORD_F is 'B', and copy each row into a
 * TransLogDto with the highest TRANS_LOG_UID first. insertTransLog writes whatever TransLogUid the
 * DTO carries, and getTransLogUid hands out values for that column from a database sequence.
 * updateTransLog sets the flag to 'B', which hides the row from both fetches from then on. Every
 * method opens its own connection, closes it in finally, and logs any failure before rethrowing it
 * wrapped with the method name and the original as inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace GenDataLayer.Dao.Sql
{
    public class TransLogDaoSql : BasicDaoSql, TransLogDao
    {
        /// <summary>
        /// One static logger is shared by every instance of this DAO.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(TransLogDaoSql));

        /// <summary>
        /// Returns the rows of one service transaction, but only if that transaction belongs to the
        /// given session. A SRVC_TRANS_ID from another session therefore returns no rows at all.
        /// Rows flagged 'B' are skipped.
        /// </summary>
        private static string SQL_FETCH_TRANSLOG_TRANSID = @"SELECT *                        
                FROM                                             
                dbo.MCS_TRANS_LOG                     
                 WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID              
                     AND CONTROL_RECORD_F !='B'                  
                     AND SRVC_TRANS_ID IN                        
                                ( SELECT SRVC_TRANS_ID           
                                 FROM dbo.MCS_SRVC_TRANS 
                                 WHERE SESSION_NBR = @SESSION_NBR) 
                                      ORDER BY TRANS_LOG_UID DESC";

        /// <summary>
        /// This is the base text for the session-wide fetch. It has no ORDER BY so that
        /// fetchTransLog(long, string) can append an optional PROGRAM_GROUP_IND condition before it
        /// adds the sort.
        /// </summary>
        private static string SQL_FETCH_TRANSLOG_PROGRAMID = @"SELECT *                         
                FROM                                              
                dbo.MCS_TRANS_LOG                      
                 WHERE CONTROL_RECORD_F !='B' 
                     AND SRVC_TRANS_ID IN 
                                 ( SELECT SRVC_TRANS_ID 
                                   FROM dbo.MCS_SRVC_TRANS 
                                   WHERE SESSION_NBR = @SESSION_NBR) ";



        /// <summary>
        /// Has twelve columns and twelve placeholders. insertTransLog builds exactly twelve
        /// parameters, one per placeholder, so adding a column also means raising numParams there
        /// and adding one more PopulateDBParameter call.
        /// </summary>
        private static string SQL_INSERT_TRANSLOG = @"INSERT INTO dbo.MCS_TRANS_LOG      
                              (SRVC_TRANS_ID,                        
                               TRANS_LOG_UID,                          
                               DB2_TABLE_NAME,                             
                               CONTROL_RECORD_F,                         
                               ROW_IMAGE_TXT,                             
                               TABLE_ACTION_IND,                       
                               ROW_IMAGE_TYPE_IND,                           
                               PROGRAM_GROUP_IND,                      
                               LAST_UPD_TS,                           
                               LAST_UPD_USERID,OFFICE_ID,LOG_SRVC_TS)                        
                        VALUES                                          
                              (@SRVC_TRANS_ID,                        
                               @TRANS_LOG_UID,                          
                               @DB2_TABLE_NAME,                             
                               @CONTROL_RECORD_F,                         
                               @ROW_IMAGE_TXT,                             
                               @TABLE_ACTION_IND,                       
                               @ROW_IMAGE_TYPE_IND,                           
                               @PROGRAM_GROUP_IND,                      
                               @LAST_UPD_TS,                           
                               @LAST_UPD_USERID,@OFFICE_ID,@LOG_SRVC_TS)";

        /// <summary>
        /// Removes a row softly: the row stays in the table, but 'B' in CONTROL_RECORD_F keeps it
        /// out of both fetch queries. The WHERE clause does not test the flag, so a row already
        /// marked 'B' still matches and is stamped again.
        /// </summary>
        private static string SQL_UPD_TRANSLOG = @" UPDATE dbo.MCS_TRANS_LOG 
                 SET CONTROL_RECORD_F='B',LAST_UPD_USERID = @LAST_UPDATED_USERID,LAST_UPD_TS= @LAST_UPDATED_TS 
                 WHERE SRVC_TRANS_ID=@SRVC_TRANS_ID 
                 and TRANS_LOG_UID=@TRANS_LOG_UID";

        /// <summary>
        /// Each execution uses up one sequence value, whether or not the caller ever inserts it.
        /// </summary>
        private static string SQL_GET_TRANS_LOG_UID = @"SELECT NEXT VALUE FOR dbo.SEQ_MCS_TRANS_LOG__TRANS_LOG_UID AS seq";

        public TransLogDaoSql()
            : base()
        {
        }

        /// <summary>
        /// Returns the log rows of serviceTransId within sessionNbr that are not flagged 'B', with
        /// the highest TRANS_LOG_UID first. If nothing matches, it returns an empty array rather
        /// than null.
        /// </summary>
        public TransLogDto[] fetchTransLog(long sessionNbr,
                                           long serviceTransId)
        {
            logger.debug("Entering in TransLogDaoSql.fetchTransLog()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            ArrayList al = new ArrayList();

            // These copies of the arguments are used only to describe the call in the failure log
            // entry.
            var inputParameters = new Dictionary<string, object>();

            inputParameters.Add("sessionNbr", sessionNbr);
            inputParameters.Add("serviceTransId", serviceTransId);

            try
            {
                conn = getDatabaseConnection();

                stmt = CreateDBCommand(conn, SQL_FETCH_TRANSLOG_TRANSID);

                // Builds one parameter for each of the two placeholders in
                // SQL_FETCH_TRANSLOG_TRANSID. Parameters are bound by name, not spliced into the
                // SQL text.
                DbParameter[] dbparam = new DbParameter[2];

                dbparam[0] = stmt.CreateParameter();

                PopulateDBParameter(dbparam[0], "SRVC_TRANS_ID", serviceTransId);

                dbparam[1] = stmt.CreateParameter();

                PopulateDBParameter(dbparam[1], "SESSION_NBR", sessionNbr);

                stmt.Parameters.AddRange(dbparam);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    TransLogDto transLogTable = new TransLogDto();
                    int tempIntValue;
                    long srvcTransId;
                    string strValue;

                    // Both key columns are read through getIntValue and then widened to long for
                    // the DTO setters.
                    tempIntValue = getIntValue(rs, "SRVC_TRANS_ID");

                    srvcTransId = tempIntValue;
                    transLogTable.setServiceTransID(srvcTransId);

                    tempIntValue = getIntValue(rs, "TRANS_LOG_UID");

                    long trnasLogUid = tempIntValue;
                    transLogTable.setTransLogUid(trnasLogUid);

                    strValue = getStringValue(rs, "DB2_TABLE_NAME");
                    transLogTable.setdb2TableName(strValue);

                    strValue = getStringValue(rs, "TABLE_ACTION_IND");
                    transLogTable.setTableActionInd(strValue);

                    strValue = getStringValue(rs, "CONTROL_RECORD_F");
                    transLogTable.setControlRecordF(strValue);

                    strValue = getStringValue(rs, "ROW_IMAGE_TYPE_IND");
                    transLogTable.setRowImageTyeInd(strValue);

                    strValue = getStringValue(rs, "PROGRAM_GROUP_IND");
                    transLogTable.setProgramGroupInd(strValue);

                    strValue = getStringValue(rs, "ROW_IMAGE_TXT");
                    transLogTable.setRowImageText(strValue);

                    DateTime lastUpdTs;

                    lastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS");

                    transLogTable.setlastUpdTs(lastUpdTs);

                    strValue = getStringValue(rs, "LAST_UPD_USERID");
                    transLogTable.setlastUpdUser(strValue);

                    transLogTable.OfficeId = getStringValue(rs, "OFFICE_ID");

                    // Rows are added in reader order, so the returned array keeps the query's
                    // descending TRANS_LOG_UID order.
                    al.Add(transLogTable);
                }
            }
            catch (Exception e)
            {
                // The log line records the argument values. The rethrown exception keeps e as its
                // inner exception, so the database error can still be inspected.
                logger.fatal("Exception in fetching TransLogDaoSql().fetchTransLog()" +
                    "-Data[" + AppUtil.GiveStringOfParas(inputParameters) + "] " +
                    e.Message, e);

                throw new Exception("SQLException @ " +
                    "TransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId) @ " +
                    e.Message, e);
            }
            finally
            {
                // Runs on success and on failure. It closes the reader first, then cancels the
                // command and closes the connection. Any object still null because an earlier step
                // threw is skipped.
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

            logger.debug("Exiting TransLogDaoSql.fetchTransLog(long sessionNbr,long serviceTransId)");

            al.TrimToSize();
            // ToArray with typeof(TransLogDto) turns the untyped ArrayList into a typed array.
            // TrimToSize only releases spare capacity and does not change the result.
            return ((TransLogDto[])al.ToArray(typeof(TransLogDto)));
        }

        /// <summary>
        /// Session-wide variant: returns every non-'B' log row of the session's service
        /// transactions, with the highest TRANS_LOG_UID first. When StringUtil.isNotBlank accepts
        /// programGroupInd, only rows whose trimmed PROGRAM_GROUP_IND starts with it are kept.
        /// Otherwise no program-group condition is applied.
        /// </summary>
        public TransLogDto[] fetchTransLog(long sessionNbr, string programGroupInd)
        {
            logger.debug("Entering in TransLogDaoSql.fetchTransLog()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            ArrayList al = new ArrayList();

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();

            inputParameters.Add("sessionNbr", sessionNbr);
            inputParameters.Add("programGroupInd", programGroupInd);

            try
            {
                conn = getDatabaseConnection();

                string SQLSTR = SQL_FETCH_TRANSLOG_PROGRAMID;

                // Counts the placeholders: SESSION_NBR is always present, and PROGRAM_GROUP_IND is
                // added with the filter. For example, programGroupInd "AB" gives 2 and a blank
                // value gives 1. CreateDBParameter is asked for this many slots.
                int paramCounter = 1;

                if (StringUtil.isNotBlank(programGroupInd))
                {
                    // LTRIM/RTRIM let stored values padded with spaces still match. The value
                    // itself is still bound as a parameter.
                    SQLSTR = SQLSTR + @" AND LTRIM(RTRIM(PROGRAM_GROUP_IND)) like @PROGRAM_GROUP_IND ";
                    paramCounter = paramCounter + 1;
                }

                // The sort is appended last because ORDER BY has to come after every WHERE
                // condition, including the optional one.
                SQLSTR = SQLSTR + " ORDER BY TRANS_LOG_UID DESC";

                stmt = CreateDBCommand(conn, SQLSTR);

                DbParameter[] dbparam = CreateDBParameter(stmt, paramCounter);

                // This separate running index fills the slots in turn. It repeats the same
                // isNotBlank test used above, so the number of slots filled always equals
                // paramCounter.
                int paramCounter2 = 0;

                PopulateDBParameter(dbparam[paramCounter2++], "SESSION_NBR", sessionNbr);

                if (StringUtil.isNotBlank(programGroupInd))
                {
                    // Appending % turns LIKE into a prefix match: "AB" becomes "AB%", which
                    // matches "AB" and "ABC" but not "XAB". Any % or _ already inside
                    // programGroupInd also acts as a wildcard.
                    PopulateDBParameter(dbparam[paramCounter2++], "PROGRAM_GROUP_IND", programGroupInd + "%");
                }

                stmt.Parameters.AddRange(dbparam);

                rs = stmt.ExecuteReader();
                // Uses the same column-to-DTO mapping as the transaction-id overload. A change to
                // one mapping has to be made in both places to keep the two results alike.
                while (rs.Read())
                {
                    TransLogDto transLogTable = new TransLogDto();
                    int tempIntValue;
                    long srvcTransId;
                    string strValue;

                    tempIntValue = getIntValue(rs, "SRVC_TRANS_ID");

                    srvcTransId = tempIntValue;
                    transLogTable.setServiceTransID(srvcTransId);

                    tempIntValue = getIntValue(rs, "TRANS_LOG_UID");

                    long trnasLogUid = tempIntValue;
                    transLogTable.setTransLogUid(trnasLogUid);

                    strValue = getStringValue(rs, "DB2_TABLE_NAME");
                    transLogTable.setdb2TableName(strValue);

                    strValue = getStringValue(rs, "TABLE_ACTION_IND");
                    transLogTable.setTableActionInd(strValue);

                    strValue = getStringValue(rs, "CONTROL_RECORD_F");
                    transLogTable.setControlRecordF(strValue);

                    strValue = getStringValue(rs, "ROW_IMAGE_TYPE_IND");
                    transLogTable.setRowImageTyeInd(strValue);

                    strValue = getStringValue(rs, "PROGRAM_GROUP_IND");
                    transLogTable.setProgramGroupInd(strValue);

                    strValue = getStringValue(rs, "ROW_IMAGE_TXT");
                    transLogTable.setRowImageText(strValue);

                    DateTime lastUpdTs;

                    lastUpdTs = getDateTimeValue(rs, "LAST_UPD_TS");

                    transLogTable.setlastUpdTs(lastUpdTs);

                    strValue = getStringValue(rs, "LAST_UPD_USERID");
                    transLogTable.setlastUpdUser(strValue);

                    transLogTable.OfficeId = getStringValue(rs, "OFFICE_ID");

                    al.Add(transLogTable);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogDaoSql().fetchTransLog()" +
                    "-Data[" + AppUtil.GiveStringOfParas(inputParameters) + "] " +
                    e.Message, e);

                throw new Exception("SQLException @ " +
                    "TransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd) @ " +
                    e.Message, e);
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

            al.TrimToSize();

            logger.debug("Exiting TransLogDaoSql.fetchTransLog(long sessionNbr, long serviceTransId, String programGroupInd)");

            return ((TransLogDto[])al.ToArray(typeof(TransLogDto)));
        }

        /// <summary>
        /// Writes one log row from transLog. TRANS_LOG_UID is taken from the DTO unchanged, and
        /// CONTROL_RECORD_F is always written as a single space. The new row is therefore visible
        /// to both fetches until updateTransLog marks it 'B'.
        /// </summary>
        public void insertTransLog(TransLogDto transLog)
        {
            logger.debug("Entering in TransLogDaoSql.insertTransLog()");

            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();

                stmt = CreateDBCommand(conn, SQL_INSERT_TRANSLOG);

                const int numParams = 12;
                DbParameter[] dbparam = CreateDBParameter(stmt, numParams);

                // Only TRANS_LOG_UID, OFFICE_ID and LOG_SRVC_TS are read through properties; the
                // other values come from getter methods.
                PopulateDBParameter(dbparam[0], "SRVC_TRANS_ID", transLog.getServiceTransID());
                PopulateDBParameter(dbparam[1], "TRANS_LOG_UID", transLog.TransLogUid);
                // Table name, action, image type, program group and user id are upper-cased before
                // writing. A null from any of those getters makes ToUpper throw, and the catch
                // below wraps that exception. ROW_IMAGE_TXT and OFFICE_ID are written as given.
                PopulateDBParameter(dbparam[2], "DB2_TABLE_NAME", transLog.getdb2TableName().ToUpper());
                PopulateDBParameter(dbparam[3], "CONTROL_RECORD_F", " ");
                PopulateDBParameter(dbparam[4], "ROW_IMAGE_TXT", transLog.getRowImageText());
                PopulateDBParameter(dbparam[5], "TABLE_ACTION_IND",
                    transLog.getTableActionInd().ToUpper());
                PopulateDBParameter(dbparam[6], "ROW_IMAGE_TYPE_IND", transLog.getRowImageTyeInd().ToUpper());
                PopulateDBParameter(dbparam[7], "PROGRAM_GROUP_IND", transLog.getProgramGroupInd().ToUpper());
                PopulateDBParameter(dbparam[8], "LAST_UPD_TS", transLog.getlastUpdTs());
                PopulateDBParameter(dbparam[9], "LAST_UPD_USERID", transLog.getlastUpdUser().ToUpper());
                PopulateDBParameter(dbparam[10], "OFFICE_ID", transLog.OfficeId);
                PopulateDBParameter(dbparam[11], "LOG_SRVC_TS", transLog.LogSrvcTs);


                stmt.Parameters.AddRange(dbparam);

                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO, rendered through AppUtil.InvokeMethods, is included in the log line
                // next to the error message.
                logger.fatal("Exception in fetching TransLogDaoSql().insertTransLog() " +
                    "-Data[" + AppUtil.InvokeMethods(transLog) + "]" + e.Message, e);

                throw new Exception("SQLException @ " +
                    "TransLogDaoSql.insertTransLog() @ " +
                    e.Message, e);
            }
            finally
            {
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
        /// Marks the one row identified by serviceTransID and transLogUid with 'B'. It stamps the
        /// row with the trimmed, upper-cased Userid and the local DateTime.Now. Userid must not be
        /// null, because Trim is called on it.
        /// </summary>
        public void updateTransLog(long serviceTransID, long transLogUid, string Userid)
        {
            logger.debug("Entering in TransLogDaoSql.updateTransLog()");

            DbConnection conn = null;
            DbCommand stmt = null;

            Dictionary<string, object> inputParameters = new Dictionary<string, object>();

            inputParameters.Add("serviceTransID", serviceTransID);
            // The key logServiceTs holds transLogUid; it appears only in the failure log text.
            inputParameters.Add("logServiceTs", transLogUid);
            inputParameters.Add("Userid", Userid);

            try
            {
                conn = getDatabaseConnection();

                stmt = CreateDBCommand(conn, SQL_UPD_TRANSLOG);

                DbParameter[] dbparam = new DbParameter[4];
                dbparam[0] = stmt.CreateParameter();

                PopulateDBParameter(dbparam[0], "SRVC_TRANS_ID", serviceTransID);

                dbparam[1] = stmt.CreateParameter();

                PopulateDBParameter(dbparam[1], "TRANS_LOG_UID", transLogUid);

                dbparam[2] = stmt.CreateParameter();

                PopulateDBParameter(dbparam[2], "LAST_UPDATED_USERID", Userid.Trim().ToUpper());

                dbparam[3] = stmt.CreateParameter();

                // The timestamp comes from the application's clock at the moment of the call, not
                // from any DTO.
                PopulateDBParameter(dbparam[3], "LAST_UPDATED_TS", DateTime.Now);

                stmt.Parameters.AddRange(dbparam);

                // nror is the number of rows affected. Any result other than exactly 1 counts as a
                // failure, for example 0 when no row has that SRVC_TRANS_ID and TRANS_LOG_UID
                // pair.
                int nror = stmt.ExecuteNonQuery();

                if (nror != 1)
                {
                    // This exception is caught by the catch below and wrapped a second time, so
                    // callers receive it as the inner exception.
                    throw new Exception("Translog not updated for @ Service Trans Id -(" +
                        serviceTransID.ToString() + ") and Service Trans Ts -(" + transLogUid.ToString() + ")");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogDaoSql().updateTransLog()" +
                    "-Data[" + AppUtil.GiveStringOfParas(inputParameters) + "] " +
                    e.Message, e);

                throw new Exception("SQLException @ " +
                    "TransLogDaoSql.updateTransLog() @ " +
                    e.Message, e);
            }
            finally
            {

                if (stmt != null)
                {
                    stmt.Cancel();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Entering in TransLogDaoSql.updateTransLog()");
        }

        /// <summary>
        /// Returns the next value of dbo.SEQ_MCS_TRANS_LOG__TRANS_LOG_UID. If the reader yields no
        /// row, it returns 0.
        /// </summary>
        public long getTransLogUid()
        {
            logger.debug("Entering TransLogDaoSql.getTransLogUid()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            long TransLogUid = 0;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_GET_TRANS_LOG_UID);
                rs = stmt.ExecuteReader();

                if (rs.Read())
                {
                    // The seq column is converted with Convert.ToInt32 and then widened to the
                    // long result.
                    TransLogUid = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  TransLogDaoSql.getTransLogUid() - Exception:" +
                    e?.ToString());

                // Unlike the other methods, this one wraps failures in DaoException and logs
                // e.ToString(), which includes the stack trace.
                throw new DaoException("Exception: TransLogDaoSql.getTransLogUid():" +
                    e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }

                if (rs != null)
                {
                    rs.Close();
                }

                if (stmt != null)
                {
                    stmt.Cancel();
                }
            }

            logger.debug("Exiting TransLogDaoSql.getTransLogUid()");

            return TransLogUid;
        }
    }
}
