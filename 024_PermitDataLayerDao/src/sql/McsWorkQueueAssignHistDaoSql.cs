/*
 * Reads, inserts and deletes rows of coo.MCS_WORK_QUEUE_ASSIGN_HIST, whose rows are addressed here
 * by QUEUE_ID, ASSIGN_ID and HIST_UID. Each public method opens its own connection through the
 * base class, builds a parameterised command with CreateDBCommand, CreateDBParameter and
 * PopulateDBParameter, runs it, and closes the connection in a finally block, so no connection or
 * command is shared between calls. GetMaxHistUId gives a candidate HIST_UID that can be put in the
 * DTO before insertinMcsWorkQueueAssignHist, which writes whatever key the DTO holds and generates
 * none itself. Failures are logged together with the input values and then rethrown wrapped.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data access for the assignment history table, built on the connection, command and parameter
    /// helpers of BasicDaoSql.
    /// </summary>
    public class McsWorkQueueAssignHistDaoSql : BasicDaoSql , McsWorkQueueAssignHistDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignHistDaoSql));

        /// <summary>
        /// Yields one more than the largest stored HIST_UID, or NULL when the table has no rows,
        /// because MAX over no rows is NULL.
        /// </summary>
        private string SQL_MAX_HIST_UID = "SELECT MAX(HIST_UID)+1 FROM coo.MCS_WORK_QUEUE_ASSIGN_HIST";
        /// <summary>
        /// The fourteen @ placeholders must keep the names that setStatement gives its parameters,
        /// since values are bound by name and not by position.
        /// </summary>
        private static String SQL_INSERT_WORK_QUEUE_ASSIGN_HIST = " INSERT INTO coo.MCS_WORK_QUEUE_ASSIGN_HIST " +
             "(QUEUE_ID,ASSIGN_ID,HIST_UID,ASSIGN_TO_USER,ASSIGN_TO_GROUP,SRVC_LOC_ID,STATUS,COMMENT_NBR,APPROVAL_ORDER," +
              "LAST_UPD_TS,LAST_UPD_USERID,CREATE_USERID,CREATE_TS,OFFICE_ID) " +
             "VALUES (@QUEUE_ID,@ASSIGN_ID,@HIST_UID,@ASSIGN_TO_USER,@ASSIGN_TO_GROUP,@SRVC_LOC_ID,@STATUS,@COMMENT_NBR,@APPROVAL_ORDER," +
              "@LAST_UPD_TS,@LAST_UPD_USERID,@CREATE_USERID,@CREATE_TS,@OFFICE_ID)";

        public McsWorkQueueAssignHistDaoSql()
            : base()
        {
        }
        #region "Public methods"

        /// <summary>
        /// Returns the next HIST_UID: 1 when the table is empty, otherwise the stored maximum plus
        /// one (a largest key of 41 gives 42). The value is only read and reserves nothing, so two
        /// callers that run before either inserts receive the same number.
        /// </summary>
        public int GetMaxHistUId()
        {
            logger.debug("Entering in McsWorkQueueAssignHistDaoSql.GetMaxHistUID()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            int histUId = 0;

            try
            {
                conn = getDatabaseConnection();
                cStmt = conn.CreateCommand();
                cStmt.CommandText = SQL_MAX_HIST_UID;
                cStmt.CommandType = CommandType.Text;
                // An empty table makes ExecuteScalar return DBNull, which is mapped to 1 here
                // because Convert.ToInt32 would throw on it.
                histUId = cStmt.ExecuteScalar() == DBNull.Value ? 1 : Convert.ToInt32(cStmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in McsWorkQueueAssignHistDaoSql.GetMaxHistUID()-" + e.Message, e);
                // The original exception is kept as the inner exception, so the provider's error
                // is still there for callers that catch DaoException.
                throw new DaoException("Exception in McsWorkQueueAssignHistDaoSql.GetMaxHistUID()-" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting from McsWorkQueueAssignHistDaoSql.GetMaxHistUID()");
            return histUId;
        }


        /// <summary>
        /// Inserts one history row built from the DTO, including the HIST_UID the DTO already
        /// carries. A key that is already stored fails in the database, and that failure reaches
        /// the caller as a DaoException.
        /// </summary>
        public void insertinMcsWorkQueueAssignHist(McsWorkQueueAssignHistDto mcsWorkQueueAssignDto)
        {
            logger.debug("entering McsWorkQueueAssignHistDaoSql.insertWorkQueueAssign()");
            DbConnection conn = null;
            DbCommand cStmt = null;
            
            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_INSERT_WORK_QUEUE_ASSIGN_HIST);
                // A null method name selects the branch of setStatement that binds all fourteen
                // insert columns.
                setStatement(null, cStmt, mcsWorkQueueAssignDto);
                cStmt.ExecuteNonQuery();
            }

            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignHistDaoSql.insertWorkQueueAssign()-Data[" + StringUtil.InvokeMethods(mcsWorkQueueAssignDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignHistDaoSql.insertWorkQueueAssign() : " + e.Message, e);
            }
            finally
            {
                // Cancel runs before Close so that the command is stopped before its connection is
                // released.
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }
            logger.debug("exiting McsWorkQueueAssignHistDaoSql.insertWorkQueueAssign()");
        }

       
        /// <summary>
        /// Binds the DTO's fourteen fields, in the column order of the insert, only when methodName
        /// is null. Any other value leaves the command without parameters, so running it would fail
        /// on the unbound placeholders.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt, McsWorkQueueAssignHistDto mcsWorkQueueAssignDto)
        {
            DbParameter[] cmdParams = CreateDBParameter(cStmt, 14);
            if (methodName == null)
            {
                PopulateDBParameter(cmdParams[0], "QUEUE_ID", mcsWorkQueueAssignDto.getQueueId());
                PopulateDBParameter(cmdParams[1], "ASSIGN_ID", mcsWorkQueueAssignDto.getAssignId());
                PopulateDBParameter(cmdParams[2], "HIST_UID", mcsWorkQueueAssignDto.getHistUid());
                PopulateDBParameter(cmdParams[3], "ASSIGN_TO_USER", mcsWorkQueueAssignDto.getAssigntoUser());
                PopulateDBParameter(cmdParams[4], "ASSIGN_TO_GROUP", mcsWorkQueueAssignDto.getAssigntoGroup());
                PopulateDBParameter(cmdParams[5], "SRVC_LOC_ID", mcsWorkQueueAssignDto.getSrvcLocId());
                PopulateDBParameter(cmdParams[6], "STATUS", mcsWorkQueueAssignDto.getStatus());
                PopulateDBParameter(cmdParams[7], "COMMENT_NBR", mcsWorkQueueAssignDto.getCommentNbr());
                PopulateDBParameter(cmdParams[8], "APPROVAL_ORDER", mcsWorkQueueAssignDto.getApprovalOrder());
                PopulateDBParameter(cmdParams[9], "LAST_UPD_TS", mcsWorkQueueAssignDto.getLastUpdTs());
                PopulateDBParameter(cmdParams[10], "LAST_UPD_USERID", mcsWorkQueueAssignDto.getLastUpdUserId());
                PopulateDBParameter(cmdParams[11], "CREATE_USERID", mcsWorkQueueAssignDto.getCreateUserId());
                PopulateDBParameter(cmdParams[12], "CREATE_TS", mcsWorkQueueAssignDto.getCreateTS());
                PopulateDBParameter(cmdParams[13], "OFFICE_ID", mcsWorkQueueAssignDto.getOfficeId());
                // Parameters are added in one batch only after all of them are filled, so a getter
                // that throws leaves the command with none.
                cStmt.Parameters.AddRange(cmdParams);
            }
        }

        /// <summary>
        /// Returns one LAST_UPD_USERID per history row of the queue, so a user who updated several
        /// rows appears several times.
        /// </summary>
        private static string SQL_UsersInQueue_HISTORY_RECORD = @"SELECT LAST_UPD_USERID 
        FROM coo.MCS_WORK_QUEUE_ASSIGN_HIST  WHERE 
        QUEUE_ID=@QUEUE_ID ";

        private static string SQL_DELETE_HISTORY_RECORD = @"DELETE 
        FROM coo.MCS_WORK_QUEUE_ASSIGN_HIST  WHERE 
        QUEUE_ID=@QUEUE_ID AND ASSIGN_ID=@ASSIGN_ID AND HIST_UID=@HIST_UID";


        /// <summary>
        /// Counts history rows for a queue, narrowed to one assignment when assignId is positive.
        /// The WHERE text and the parameter array are built in two passes that test the same
        /// conditions in the same order, so the array length and each filled slot line up with the
        /// placeholders.
        /// </summary>
        public int getWorkQueueDtosCountForInquiry( int queueId, int assignId)
        {

            int recordCount = 0;
            logger.debug("Entering in McsWorkQueueAssignHistDaoSql.getWorkQueueDtosCountForInquiry()");
            SessionContext sessionContext = ODOWSettings.SessionContext;
            Dictionary<string, object> paraHas = new Dictionary<string, object>();
            paraHas.Add("queueId", queueId);

            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;

             string sqlBuild = @"SELECT COUNT (*) AS RecordCount FROM coo.MCS_WORK_QUEUE_ASSIGN_HIST 
                 WHERE ";

            string sql = "";

            try
            {

                conn = getDatabaseConnection();

                int paraCount = 0;

                // Example: queueId 7 and assignId 3 give "WHERE QUEUE_ID = @QUEUE_ID AND ASSIGN_ID
                // = @ASSIGN_ID" and paraCount 2, while queueId 7 and assignId 0 keep only the
                // queue condition and paraCount 1.
                if (queueId > 0)
                {
                    sqlBuild += " QUEUE_ID = @QUEUE_ID ";
                    paraCount += 1;
                }

                if (assignId > 0)
                {
                    sqlBuild += " AND ASSIGN_ID = @ASSIGN_ID ";
                    paraCount += 1;
                }

                sql = sqlBuild;

                cStmt = CreateDBCommand(conn, sql);

                // The array is sized from paraCount, so each PopulateDBParameter call below fills
                // a slot that exists.
                DbParameter[] cmdParams = CreateDBParameter(cStmt, paraCount);

                int parameterCount = 0;
                if (queueId > 0)
                {
                    PopulateDBParameter(cmdParams[parameterCount], "QUEUE_ID", queueId);
                    parameterCount += 1;
                }

                if (assignId > 0)
                {
                    PopulateDBParameter(cmdParams[parameterCount], "ASSIGN_ID", assignId);
                    parameterCount += 1;
                }

                cStmt.Parameters.AddRange(cmdParams);

                rs = cStmt.ExecuteReader();
                // COUNT(*) returns a single row, so the loop runs once and recordCount takes that
                // value.
                while (rs.Read())
                {
                    recordCount = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);                    
                }
            }
            catch (DbException e)
            {
                // Both catch blocks log the queue id and rethrow as DaoException with the same
                // message, so callers see database and other failures in the same form.
                logger.fatal("Exception in McsWorkQueueAssignHistDaoSql.getWorkQueueDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(paraHas) +
                            "] Exception : " + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignHistDaoSql.getWorkQueueDtosCountForInquiry() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsWorkQueueAssignHistDaoSql.getWorkQueueDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(paraHas) +
                            "] Exception : " + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignHistDaoSql.getWorkQueueDtosCountForInquiry() : " + e.Message, e);
            }
            finally
            {
                // The state check avoids a second Close on a connection that is already closed.
                if ((conn != null) && (conn.State != ConnectionState.Closed)) conn.Close();
            }
            return recordCount;
        }

        /// <summary>
        /// Gives one entry per history row of the queue in the order the reader returns them, or an
        /// empty list when the queue has none. A NULL user id becomes an empty string, because
        /// DBNull.ToString returns String.Empty.
        /// </summary>
        public List<string> getUsersInQueue(int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignHistDaoSql.getUsersInQueue()");
            List<string> user = new List<string>();
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;

            Dictionary<string, object> paraHas = new Dictionary<string, object>();
            paraHas.Add("queueId", queueId);
            
            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_UsersInQueue_HISTORY_RECORD);

                DbParameter[] cmdParams = CreateDBParameter(cStmt, 1);
                PopulateDBParameter(cmdParams[0], "QUEUE_ID", queueId);
              
                cStmt.Parameters.AddRange(cmdParams);
                rs = cStmt.ExecuteReader();

                while (rs.Read())
                {
                    user.Add(rs[0].ToString());
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignHistDaoSql.getUsersInQueue()-Data[" + StringUtil.GiveStringOfParas(paraHas) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignHistDaoSql.getUsersInQueue() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignHistDaoSql.getUsersInQueue()");
            return user;
        }

        /// <summary>
        /// Deletes the history rows whose queue, assignment and HIST_UID all equal the arguments.
        /// When no row matches, nothing is removed and no error is raised.
        /// </summary>
        public void deleteWorkQueueAssignHistDtoByHistryUid(int queueId, int assignId, int histryUId)
        {
            logger.debug("Entering ODWorkQueueHistDaoSql.deleteWorkQueueAssignHistDtoByHistryUid()");
            DbConnection conn = null;
            
            DbCommand cStmt = null;
            int parameterCount = 0;
            Dictionary<string, object> paraHas = new Dictionary<string, object>();
            paraHas.Add("QUEUE_ID", queueId);
            paraHas.Add("ASSIGN_ID", assignId);
            // These keys only label values in the log message and are never bound to the command.
            paraHas.Add("HISTORY_UID", histryUId);

            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_DELETE_HISTORY_RECORD);

                DbParameter[] cmdParams = CreateDBParameter(cStmt, 3);
                // The post-increments fill slots 0, 1 and 2 in turn, and the names must match the
                // placeholders of SQL_DELETE_HISTORY_RECORD.
                PopulateDBParameter(cmdParams[parameterCount++], "QUEUE_ID", queueId);
                PopulateDBParameter(cmdParams[parameterCount++], "ASSIGN_ID", assignId);
                PopulateDBParameter(cmdParams[parameterCount++], "HIST_UID", histryUId);

                cStmt.Parameters.AddRange(cmdParams);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueHistDaoSql.deleteWorkQueueAssignHistDtoByHistryUid()-Data[" + StringUtil.GiveStringOfParas(paraHas) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueHistDaoSql.deleteWorkQueueAssignHistDtoByHistryUid() : " + e.Message, e);
            }
            finally
            {
                if (cStmt != null)
                    cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting ODWorkQueueHistDaoSql.deleteWorkQueueHistDtoByHistryUid()");
        }
        #region "Service Center View Work queue"

        /// <summary>
        /// Fills a DataSet with one page of a queue's history rows, each with the LOC_NAME of its
        /// service location. The inner join leaves out any history row whose SRVC_LOC_ID has no
        /// match in CD_LOCATION.
        /// </summary>
        public DataSet GetMscWorkQueueAssignHistoryDs(int pageindex,
                                                  int pagesize,
                                                  string sortexpression,
                                                  SortDirection direction,
                                                  ref int totalCount,int queueid)
        {
            logger.debug("Entering McsWorkQueueAssignHistDaoSql.GetMscWorkQueueAssignHistoryDs()");
            DataSet userWQDs = new DataSet();
            DbConnection adaptionConnection = null;
            try
            {
                // The command is used only to create parameter objects, which are passed with the
                // select text to the base paging helpers.
                DbCommand paramCmd = null;
              
                adaptionConnection = getDatabaseConnection();

                DbProviderFactory factory = DbProviderFactories.GetFactory(getProviderName());
                // Any direction other than Ascending sorts descending.
                var sortDirection = (direction == SortDirection.Ascending) ? "ASC" : "DESC";
                DbDataAdapter adapter = factory.CreateDataAdapter();

                int numParams = 1;
                var selectString = @"SELECT qah.*,l.LOC_NAME FROM coo.MCS_WORK_QUEUE_ASSIGN_HIST as qah  INNER JOIN dbo.CD_LOCATION l
                                on qah.SRVC_LOC_ID = l.LOC_ID
                               WHERE QUEUE_ID=@QUEUE_ID";

                paramCmd = CreateDBCommand(adaptionConnection, selectString);
                DbParameter[] cmdParams = CreateDBParameter(paramCmd, numParams);
                int paramCount = 0;              
                PopulateDBParameter(cmdParams[paramCount++], "QUEUE_ID", queueid);
                // The total is counted only when the caller passes zero or less, so a caller can
                // hand back the count from an earlier page and skip that query.
                if (totalCount <= 0)
                    totalCount = givePagedCount(adaptionConnection, cmdParams, selectString);
                adapter.SelectCommand = givePaged(adaptionConnection, cmdParams, selectString, pageindex, sortexpression, sortDirection, pagesize);
              
                adapter.Fill(userWQDs);
              
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsWorkQueueAssignHistDaoSql.GetMscWorkQueueAssignHistoryDs():" + e);
                // This wraps the failure in a plain Exception, not DaoException, so a handler that
                // catches only DaoException does not receive it.
                throw new Exception("Exception in McsWorkQueueAssignHistDaoSql.GetMscWorkQueueAssignHistoryDs():" + e.Message, e);
            }
            finally
            {
                if (adaptionConnection != null) adaptionConnection.Close();
            }
            logger.debug("Exiting McsWorkQueueAssignHistDaoSql.GetMscWorkQueueAssignHistoryDs()");
            return userWQDs;
        }
        #endregion
        #endregion
    }
}
