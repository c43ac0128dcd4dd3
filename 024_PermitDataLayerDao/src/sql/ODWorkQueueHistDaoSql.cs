/*
 * Reads and writes rows of the coo.MCS_WORK_QUEUE_HISTORY table through parameterized SQL, turning
 * reader rows into ODWorkQueueHistDto objects or filling DataSets for grid-style inquiry. Each
 * public method opens its own connection with the inherited getDatabaseConnection, builds a
 * command and parameter array with the inherited CreateDBCommand, CreateDBParameter and
 * PopulateDBParameter helpers, runs it, and closes the connection in a finally block. Apart from
 * the static logger and the SQL text held in fields, nothing carries over from one call to the
 * next. History ids are not produced by the insert itself: GetMaxHistoryId computes the next id,
 * and insertWorkQueueHist writes whatever id is already set on the DTO. Failures are logged and
 * rethrown as DaoException with the original exception kept as the inner one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements ODWorkQueueHistDao on top of the BasicDaoSql helpers; it keeps no per-call state
    /// in fields, so every method builds its command and parameters from scratch.
    /// </summary>
    public class ODWorkQueueHistDaoSql : BasicDaoSql, ODWorkQueueHistDao
    {
        private static AppLogger logger = new AppLogger(typeof(ODWorkQueueHistDaoSql));
        /// <summary>
        /// The column list and the VALUES list both have 28 entries in the same order, and
        /// setStatement creates exactly 28 parameters whose names match these placeholders, so
        /// adding a column means changing this text, the array size and the index list in
        /// setStatement together.
        /// </summary>
        private static string SQL_INSERT_WORK_QUEUE_HIST = " INSERT INTO coo.MCS_WORK_QUEUE_HISTORY \r\n             (HISTORY_UID,QUEUE_UID,HISTORY_TS,ACCOUNT_NBR,QUEUE_TYPE,STATUS,ALT_INDEX_TYPE,ALTERNATIVE_INDEX,QUEUE_AGENT,\r\n             QUEUE_PRIORITY,DUE_DATE,QUEUE_RECEIPT_ACK,WORKSTATION_ID,CREATE_USERID,CREATE_TS,\r\n             LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,APPLICATION_NBR,PERMIT_NBR,VCE_FILE_NBR,SRVC_LOC_ID,FINAL_DISPOSITION_TS,FR_INTERNAL_USER_F,QUEUE_HOLD_DAYS, QUEUE_CYCLE, MCS_PRMT_JSON_UID, IS_MODIFIED) \r\n             VALUES (@HISTORY_UID,@QUEUE_UID,@HISTORY_TS,@ACCOUNT_NBR,@QUEUE_TYPE,@STATUS,@ALT_INDEX_TYPE,@ALTERNATIVE_INDEX,@QUEUE_AGENT,\r\n             @QUEUE_PRIORITY, @DUE_DATE, @QUEUE_RECEIPT_ACK, @WORKSTATION_ID,@CREATE_USERID,@CREATE_TS,@LAST_UPD_TS ,@LAST_UPD_USERID,\r\n             @OFFICE_ID,@APPLICATION_NBR,@PERMIT_NBR,@VCE_FILE_NBR,@SRVC_LOC_ID,@FINAL_DISPOSITION_TS,@FR_INTERNAL_USER_F,@QUEUE_HOLD_DAYS,@QUEUE_CYCLE, @MCS_PRMT_JSON_UID, @IS_MODIFIED)";
        /// <summary>
        /// Returns every column so rsToDtoforHist can read each field by name; rows with STATUS
        /// 'IA' are left out, and the ascending QUEUE_CYCLE order puts the lowest cycle first.
        /// </summary>
        private static string SQL_SELECT_HISTORY_RECORD = "SELECT * FROM coo.MCS_WORK_QUEUE_HISTORY \r\n        WHERE QUEUE_UID=@QUEUE_UID  AND STATUS <> 'IA' ORDER BY QUEUE_CYCLE ";
        /// <summary>
        /// There is no STATUS filter and no DISTINCT here, so a user id appears once for each
        /// history row of the queue, 'IA' rows included.
        /// </summary>
        private static string SQL_UsersInQueue_HISTORY_RECORD = "SELECT H.LAST_UPD_USERID \r\n        FROM coo.MCS_WORK_QUEUE_HISTORY H WHERE \r\n        H.QUEUE_UID=@QUEUE_UID ";
        /// <summary>
        /// Despite GET in its name this text is a DELETE of the single history row keyed by
        /// HISTORY_UID; deleteWorkQueueHistDtoByHistryUid runs it.
        /// </summary>
        private static string SQL_GET_QUEUE_HISTORY = "DELETE FROM coo.MCS_WORK_QUEUE_HISTORY \r\n               WHERE HISTORY_UID=@HISTORY_UID ";
        /// <summary>
        /// Per queue cycle of one application it returns PERMIT_NBR, QUEUE_CYCLE, LAST_UPD_TS and
        /// APPLICATION_NBR: the live row from coo.MCS_WORK_QUEUE, plus for every other cycle only
        /// the history row with the largest HISTORY_UID in that cycle, newest cycle first. Example:
        /// live cycle 3 with history for cycles 1, 2 and 3 gives the live cycle 3, then the latest
        /// history rows of cycles 2 and 1. Each "-- AND STATUS" text is an SQL comment ended by its
        /// line break, so it disables only its own clause. With no live row the != test meets NULL
        /// and no history rows qualify.
        /// </summary>
        private static string SQL_GET_QUEUE_LAST_UPDATED_DT = "SELECT * FROM (\r\n        SELECT PERMIT_NBR, QUEUE_CYCLE, LAST_UPD_TS, APPLICATION_NBR\r\n                FROM coo.MCS_WORK_QUEUE \r\n                     WHERE APPLICATION_NBR = @APPLICATION_NBR -- AND STATUS <> 'IA'\r\n           UNION\r\n        SELECT PERMIT_NBR, QUEUE_CYCLE, LAST_UPD_TS, APPLICATION_NBR\r\n                FROM coo.MCS_WORK_QUEUE_HISTORY qh\r\n                    WHERE APPLICATION_NBR = @APPLICATION_NBR -- AND STATUS <> 'IA'\r\n\t\t            AND QUEUE_CYCLE != (\r\n                                        SELECT QUEUE_CYCLE\r\n                                            FROM coo.MCS_WORK_QUEUE\r\n                                            WHERE APPLICATION_NBR = @APPLICATION_NBR -- AND STATUS <> 'IA'\r\n                                        )\r\n\t\t            AND HISTORY_UID = (\r\n                                        SELECT MAX (HISTORY_UID) FROM coo.MCS_WORK_QUEUE_HISTORY  \r\n                                            WHERE APPLICATION_NBR = @APPLICATION_NBR -- AND STATUS <> 'IA' \r\n                                                AND QUEUE_CYCLE = qh.QUEUE_CYCLE\r\n\t\t                               )\r\n        ) R ORDER BY R.QUEUE_CYCLE DESC";
        /// <summary>
        /// MAX plus one yields NULL when the table has no rows, a case GetMaxHistoryId turns into
        /// 1.
        /// </summary>
        private string getMaxHistoryId = " SELECT MAX(HISTORY_UID)+ 1 AS HISTORY_UID FROM coo.MCS_WORK_QUEUE_HISTORY";

        public ODWorkQueueHistDaoSql()
        {
        }

        /// <summary>
        /// Get The Maximum Id From Queue History.
        /// </summary>
        /// <returns>int</returns>
        public int GetMaxHistoryId()
        {
            logger.debug("Entering in ODWorkQueueHistDaoDb2sp.GetMaxHistoryId()");
            int maxHistoryId = 0;
            DbConnection conn = null;
            DbCommand prepStmt = null;

            try
            {
                conn = getDatabaseConnection();
                prepStmt = this.CreateDBCommand(conn, getMaxHistoryId);
                // ExecuteScalar runs once for the DBNull test and again for the conversion. On an
                // empty table the first result is DBNull and 1 is returned; with a current maximum
                // of 41 the SQL has already added one, so 42 is returned. Nothing is inserted or
                // locked here, and the row carrying this id is written by a later
                // insertWorkQueueHist call.
                maxHistoryId = (prepStmt.ExecuteScalar() == System.DBNull.Value) ? 1 : Convert.ToInt32(prepStmt.ExecuteScalar());
            }
            catch (Exception e)
            {
                // Logs at fatal level and wraps the error in DaoException with the original as
                // inner exception, the pattern every public method in this class follows.
                logger.fatal("Excepton in ODWorkQueueHistDaoDb2sp.GetMaxHistoryId()-" + e.Message, e);
                throw new DaoException("Exception in ODWorkQueueHistDaoDb2sp.GetMaxHistoryId()-" + e.Message, e);
            }
            finally
            {
                // Runs whether or not the query threw; the null checks cover a failure that
                // happens before the connection or the command was created.
                if (prepStmt != null)
                    prepStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from ODWorkQueueHistDaoDb2sp.GetMaxHistoryId()");
            return maxHistoryId;
        }

        /// <summary>
        /// This method Insert Work History.
        /// </summary>
        /// <param name="workQueueHistDto">WorkqueueHist</param>
        public void insertWorkQueueHist(ODWorkQueueHistDto workQueueHistDto)
        {
            logger.debug("entering ODWorkQueueHistDaoDb2sp.insertWorkQueueHist()");
            DbConnection conn = null;
            DbCommand prepStmt = null;
            try
            {
                conn = getDatabaseConnection();

                // The command text holds 28 named placeholders that setStatement fills in the next
                // step.
                prepStmt = this.CreateDBCommand(conn, SQL_INSERT_WORK_QUEUE_HIST);

                // A null method name is passed because that is the only branch of setStatement
                // that fills and attaches the parameters; any other value would leave the insert
                // with none.
                setStatement(null, prepStmt, workQueueHistDto);
                // The affected-row count is not checked; any database error, such as a key or
                // constraint violation, surfaces as an exception and is wrapped below.
                prepStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO is handed to StringUtil.InvokeMethods to build the Data[...] part of the
                // log text, so the failing values appear in the log.
                logger.fatal("Excepton ODWorkQueueHistDaoDb2sp.insertWorkQueueHist()-Data[" + StringUtil.InvokeMethods(workQueueHistDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueHistDaoDb2sp.insertWorkQueueHist() : " + e.Message, e);
            }
            finally
            {
                // Like the other single-command methods except GetMaxHistoryId and
                // getQueueLastUpdatedDT, this calls Cancel rather than Dispose on the command
                // before closing the connection.
                if (prepStmt != null)
                    prepStmt.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ODWorkQueueHistDaoDb2sp.insertWorkQueueHist()");
        }

        /// <summary>
        /// This will set all the work queue hist attributes.
        /// </summary>
        /// <param name="methodName">This string is for the methodname</param>
        /// <param name="cStmt">command that receives the parameters</param>
        /// <param name="workQueueHistDto">WorkqueueHist</param>
        public void setStatement(string methodName, DbCommand cStmt, ODWorkQueueHistDto workQueueHistDto)
        {
            // Creates 28 parameter objects up front, one per placeholder in
            // SQL_INSERT_WORK_QUEUE_HIST; they are filled by index and attached in one AddRange.
            DbParameter[] param = CreateDBParameter(cStmt, 28);
            // Only a null methodName fills and attaches the parameters; for any other value the
            // array is created and then discarded, and cStmt is left as it was.
            if (methodName == null)
            {
                // The array order here does not follow the insert's column order (HISTORY_TS sits
                // before QUEUE_UID), so each value reaches its placeholder through the name passed
                // in, not through its slot.
                PopulateDBParameter(param[0], "HISTORY_UID", (object)workQueueHistDto.getHistoryId());
                PopulateDBParameter(param[1], "HISTORY_TS", (object)workQueueHistDto.getHistoryTS());
                PopulateDBParameter(param[2], "QUEUE_UID", (object)workQueueHistDto.getQueueId());
                PopulateDBParameter(param[3], "ACCOUNT_NBR", (object)workQueueHistDto.getAccountNbr());
                PopulateDBParameter(param[4], "QUEUE_TYPE", workQueueHistDto.getQueueType());
                PopulateDBParameter(param[5], "STATUS", workQueueHistDto.getStatus());
                PopulateDBParameter(param[6], "ALT_INDEX_TYPE", workQueueHistDto.getAltIndexType());
                PopulateDBParameter(param[7], "ALTERNATIVE_INDEX", workQueueHistDto.getAlternativeIndex());
                PopulateDBParameter(param[8], "QUEUE_AGENT", workQueueHistDto.getQueueAgent());
                PopulateDBParameter(param[9], "QUEUE_PRIORITY", (object)workQueueHistDto.getQueuePriority());
                PopulateDBParameter(param[10], "DUE_DATE", (object)workQueueHistDto.getDueDate());
                PopulateDBParameter(param[11], "QUEUE_RECEIPT_ACK", workQueueHistDto.getQueueRecipientAck());
                PopulateDBParameter(param[12], "WORKSTATION_ID", workQueueHistDto.getWorkStationId());
                PopulateDBParameter(param[13], "CREATE_USERID", workQueueHistDto.getCreateUserId());
                PopulateDBParameter(param[14], "CREATE_TS", (object)workQueueHistDto.getCreateTS());
                PopulateDBParameter(param[15], "LAST_UPD_TS", (object)workQueueHistDto.getLastUpdTs());
                // LAST_UPD_USERID, OFFICE_ID, PERMIT_NBR and VCE_FILE_NBR go through
                // PopulateDBParameterToUpper while every other value goes through
                // PopulateDBParameter; keep that split when adding or moving fields.
                PopulateDBParameterToUpper(param[16], "LAST_UPD_USERID", workQueueHistDto.getLastUpdUserId());
                PopulateDBParameterToUpper(param[17], "OFFICE_ID", workQueueHistDto.getOfficeId());
                PopulateDBParameter(param[18], "APPLICATION_NBR", (object)workQueueHistDto.getApplicationNo());
                PopulateDBParameterToUpper(param[19], "PERMIT_NBR", workQueueHistDto.getPermitNo());
                PopulateDBParameterToUpper(param[20], "VCE_FILE_NBR", workQueueHistDto.getVceFileNo());
                PopulateDBParameter(param[21], "SRVC_LOC_ID", workQueueHistDto.getServiceLocationId());
                PopulateDBParameter(param[22], "FINAL_DISPOSITION_TS", (object)workQueueHistDto.getFinalDispositionTime());
                PopulateDBParameter(param[23], "FR_INTERNAL_USER_F", workQueueHistDto.getFrInternalUserF());
                // The last four values are read from DTO properties rather than getter methods,
                // and they match the last four columns of the insert.
                PopulateDBParameter(param[24], "QUEUE_HOLD_DAYS", (object)workQueueHistDto.QueueHoldDays);
                PopulateDBParameter(param[25], "QUEUE_CYCLE", (object)workQueueHistDto.QueueCycle);
                PopulateDBParameter(param[26], "MCS_PRMT_JSON_UID", (object)workQueueHistDto.JSonDataUid);
                PopulateDBParameter(param[27], "IS_MODIFIED", workQueueHistDto.IsModified);

                cStmt.Parameters.AddRange(param);
            }
        }

        ///<summary>
        /// This method returns Work Queue History List.
        /// <param name="queueId"></param>
        /// </summary>
        /// <returns>WorkQueueHistoryDto List</returns>
        public List<ODWorkQueueHistDto> getWorkQueueHistDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueDaoDb2sp.getWorkQueueHistDto()");
            List<ODWorkQueueHistDto> workQueueHist = new List<ODWorkQueueHistDto>();
            DbConnection conn = null;
            DbCommand prepStmt = null;
            DbDataReader dbReader = null;
            ODWorkQueueHistDto workQueueHistDto = null;

            // dbParamValue only feeds the log message in the catch block and plays no part in the
            // query.
            Dictionary<string, object> dbParamValue = new Dictionary<string, object>();
            dbParamValue.Add("queueId", (object)queueId);

            try
            {
                conn = getDatabaseConnection();
                prepStmt = this.CreateDBCommand(conn, SQL_SELECT_HISTORY_RECORD);
                // One parameter is enough because @QUEUE_UID is the only placeholder in
                // SQL_SELECT_HISTORY_RECORD.
                DbParameter[] prepStmt_parameters = CreateDBParameter(prepStmt, 1);
                PopulateDBParameter(prepStmt_parameters[0], "QUEUE_UID", (object)queueId);
                prepStmt.Parameters.AddRange(prepStmt_parameters);
                dbReader = prepStmt.ExecuteReader();

                // Each row becomes a new DTO through rsToDtoforHist. When the queue has no history
                // outside 'IA' the loop never runs and an empty list, not null, is returned.
                while (dbReader.Read())
                {
                    workQueueHistDto = rsToDtoforHist(dbReader);
                    workQueueHist.Add(workQueueHistDto);
                }                
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoDb2sp.getWorkQueueHistDto()-Data[" + StringUtil.GiveStringOfParas(dbParamValue) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoDb2sp.getWorkQueueHistDto() : " + e.Message, e);
            }
            finally
            {
                if (prepStmt != null)
                    prepStmt.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODWorkQueueDaoDb2sp.getWorkQueueHistDto()");
            return workQueueHist;
        }

        ///<summary>
        /// This method returns the users who updated the queue.
        /// <param name="queueId"></param>
        /// </summary>
        /// <returns>User id List</returns>
        public List<string> getUsersInQueue(int queueId)
        {
            logger.debug("Entering ODWorkQueueDaoDb2sp.getUsersInQueue()");
            List<string> users = new List<string>();
            DbConnection conn = null;
            DbCommand prepStmt = null;
            DbDataReader dbReader = null;
            Dictionary<string, object> dbParamValue = new Dictionary<string, object>();
            dbParamValue.Add("queueId", (object)queueId);

            try
            {
                conn = getDatabaseConnection();
                // Same single-parameter pattern as getWorkQueueHistDto, but against the user-id
                // query.
                prepStmt = this.CreateDBCommand(conn, SQL_UsersInQueue_HISTORY_RECORD);
                DbParameter[] prepStmt_parameters = CreateDBParameter(prepStmt, 1);
                PopulateDBParameter(prepStmt_parameters[0], "QUEUE_UID", (object)queueId);
                prepStmt.Parameters.AddRange(prepStmt_parameters);
                dbReader = prepStmt.ExecuteReader();

                while (dbReader.Read())
                {
                    // Reads the first column by position, which is LAST_UPD_USERID in
                    // SQL_UsersInQueue_HISTORY_RECORD; the query has no ORDER BY, so the list
                    // keeps whatever row order the database returns.
                    users.Add(dbReader[0].ToString());
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueDaoDb2sp.getUsersInQueue()-Data[" + StringUtil.GiveStringOfParas(dbParamValue) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoDb2sp.getUsersInQueue() : " + e.Message, e);
            }
            finally
            {
                if (prepStmt != null)
                    prepStmt.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODWorkQueueDaoDb2sp.getUsersInQueue()");
            return users;
        }

        /// <summary>
        /// This private method converts a record in the result set to a Data Transfer Object (DTO).
        /// </summary>
        /// <param name="rs">result set</param>
        /// <returns>ODWorkQueueHistDto</returns>
        private ODWorkQueueHistDto rsToDto(DbDataReader rs)
        {
            // Returns null only when the reader itself is null; otherwise it maps the reader's
            // current row, so the caller must already have called Read and the result set must
            // carry every column named below.
            ODWorkQueueHistDto workQueueHistDto = null;
            if (rs != null)
            {
                workQueueHistDto = new ODWorkQueueHistDto();
                workQueueHistDto.setHistoryId(getIntValue(rs, "HISTORY_UID"));
                workQueueHistDto.setHistoryTS(getDateTimeValue(rs, "HISTORY_TS"));
                workQueueHistDto.setQueueId(getIntValue(rs, "QUEUE_UID"));
                workQueueHistDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                workQueueHistDto.setQueueType(getStringValue(rs, "QUEUE_TYPE"));
                workQueueHistDto.setStatus(getStringValue(rs, "STATUS"));
                workQueueHistDto.setAltIndexType(getStringValue(rs, "ALT_INDEX_TYPE"));
                workQueueHistDto.setAlternativeIndex(getStringValue(rs, "ALTERNATIVE_INDEX"));
                workQueueHistDto.setQueueAgent(getStringValue(rs, "QUEUE_AGENT"));
                workQueueHistDto.setQueuePriority(getIntValue(rs, "QUEUE_PRIORITY"));
                workQueueHistDto.setDueDate(getDateTimeValue(rs, "DUE_DATE"));
                workQueueHistDto.setQueueRecipientAck(getStringValue(rs, "QUEUE_RECEIPT_ACK"));
                workQueueHistDto.setWorkStationId(getStringValue(rs, "WORKSTATION_ID"));
                workQueueHistDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                workQueueHistDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                workQueueHistDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                workQueueHistDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                workQueueHistDto.setOfficeId(getStringValue(rs, "OFFICE_ID"));
                workQueueHistDto.setApplicationNo(getIntValue(rs, "APPLICATION_NBR"));
                workQueueHistDto.setPermitNo(getStringValue(rs, "PERMIT_NBR"));
                workQueueHistDto.setVceFileNo(getStringValue(rs, "VCE_FILE_NBR"));
                workQueueHistDto.setServiceLocationId(getStringValue(rs, "SRVC_LOC_ID"));
                workQueueHistDto.setFinalDispositionTime(getDateTimeValue(rs, "FINAL_DISPOSITION_TS"));
                workQueueHistDto.setFrInternalUserF(getStringValue(rs, "FR_INTERNAL_USER_F"));
                workQueueHistDto.QueueHoldDays = getIntValue(rs, "QUEUE_HOLD_DAYS");
                workQueueHistDto.QueueCycle = getIntValue(rs, "QUEUE_CYCLE");
                workQueueHistDto.JSonDataUid = getIntValue(rs, "MCS_PRMT_JSON_UID");
                workQueueHistDto.IsModified = getStringValue(rs, "IS_MODIFIED");
            }
            return workQueueHistDto;
        }

        /// <summary>
        /// This private method converts a record in the result set to a Data Transfer Object (DTO).
        /// </summary>
        /// <param name="rs">result set</param>
        /// <returns>ODWorkQueueHistDto</returns>
        private ODWorkQueueHistDto rsToDtoforHist(DbDataReader rs)
        {
            // Same field-by-field mapping as rsToDto and the mapper that getWorkQueueHistDto
            // calls; a new table column needs a line in both mappers and in setStatement.
            ODWorkQueueHistDto workQueueHistDto = null;
            if (rs != null)
            {
                workQueueHistDto = new ODWorkQueueHistDto();
                workQueueHistDto.setHistoryId(getIntValue(rs, "HISTORY_UID"));
                workQueueHistDto.setHistoryTS(getDateTimeValue(rs, "HISTORY_TS"));
                workQueueHistDto.setQueueId(getIntValue(rs, "QUEUE_UID"));
                workQueueHistDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                workQueueHistDto.setQueueType(getStringValue(rs, "QUEUE_TYPE"));
                workQueueHistDto.setStatus(getStringValue(rs, "STATUS"));
                workQueueHistDto.setAltIndexType(getStringValue(rs, "ALT_INDEX_TYPE"));
                workQueueHistDto.setAlternativeIndex(getStringValue(rs, "ALTERNATIVE_INDEX"));
                workQueueHistDto.setQueueAgent(getStringValue(rs, "QUEUE_AGENT"));
                workQueueHistDto.setQueuePriority(getIntValue(rs, "QUEUE_PRIORITY"));
                workQueueHistDto.setDueDate(getDateTimeValue(rs, "DUE_DATE"));
                workQueueHistDto.setQueueRecipientAck(getStringValue(rs, "QUEUE_RECEIPT_ACK"));
                workQueueHistDto.setWorkStationId(getStringValue(rs, "WORKSTATION_ID"));
                workQueueHistDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                workQueueHistDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                workQueueHistDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                workQueueHistDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                workQueueHistDto.setOfficeId(getStringValue(rs, "OFFICE_ID"));
                workQueueHistDto.setApplicationNo(getIntValue(rs, "APPLICATION_NBR"));
                workQueueHistDto.setPermitNo(getStringValue(rs, "PERMIT_NBR"));
                workQueueHistDto.setVceFileNo(getStringValue(rs, "VCE_FILE_NBR"));
                workQueueHistDto.setServiceLocationId(getStringValue(rs, "SRVC_LOC_ID"));
                workQueueHistDto.setFinalDispositionTime(getDateTimeValue(rs, "FINAL_DISPOSITION_TS"));
                workQueueHistDto.setFrInternalUserF(getStringValue(rs, "FR_INTERNAL_USER_F"));
                workQueueHistDto.QueueHoldDays = getIntValue(rs, "QUEUE_HOLD_DAYS");
                workQueueHistDto.QueueCycle = getIntValue(rs, "QUEUE_CYCLE");
                workQueueHistDto.JSonDataUid = getIntValue(rs, "MCS_PRMT_JSON_UID");
                workQueueHistDto.IsModified = getStringValue(rs, "IS_MODIFIED");
            }
            return workQueueHistDto;
        }



        /// <summary>
        /// This method returns Work Queue Hist List.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getDsWorkQueueHistForInquiry(int pageindex, int pagesize,
             string sortexpression, SortDirection direction, ref int totalCount, int queueid)
        {
            logger.debug("Entering in ODWorkQueueDaoDb2sp.getDsWorkQueueHistForInquiry()");
            DbConnection conn = null;
            DbCommand prepStmt = null;
            DataSet dsWorkQueueInquiry = new DataSet();

            Dictionary<string, object> dbParamValue = new Dictionary<string, object>();
            dbParamValue.Add("pageindex", (object)pageindex);
            dbParamValue.Add("pagesize", (object)pagesize);
            dbParamValue.Add("sortexpression", (object)sortexpression);
            dbParamValue.Add("direction", (object)direction);
            dbParamValue.Add("queueid", (object)queueid);

            // Any direction other than Ascending sorts descending, so the sort keyword handed on
            // is always ASC or DESC.
            string sort = direction == SortDirection.Ascending ? "ASC" : "DESC";

            // This starting text is replaced before use by the select list joined to the FROM
            // clause.
            string SQL_WORK_QUEUES_INQUIRY = "Select H.";

            // Returns ten display columns rather than the whole row, with the agent and both user
            // id columns upper-cased in the result.
            string SQL_SELECT_DETAILS = @"SELECT H.HISTORY_TS, H.ACCOUNT_NBR, H.QUEUE_TYPE,H.STATUS, UPPER(H.QUEUE_AGENT) AS QUEUE_AGENT
        ,H.QUEUE_PRIORITY,H.DUE_DATE,UPPER(H.CREATE_USERID) AS CREATE_USERID,H.LAST_UPD_TS,UPPER(H.LAST_UPD_USERID) AS LAST_UPD_USERID  ";

            string SQL_FROM = " FROM coo.MCS_WORK_QUEUE_HISTORY H \r\nWHERE H.QUEUE_UID = @QUEUE_UID";
            try
            {
                conn = getDatabaseConnection();
                // The data adapter comes from the provider factory named by getProviderName(),
                // whereas getQueueLastUpdatedDT uses BasicDaoSql.ProviderName.
                DbDataAdapter da = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                int w_cnt = 1;

                SQL_WORK_QUEUES_INQUIRY = SQL_SELECT_DETAILS + SQL_FROM;
                prepStmt = this.CreateDBCommand(conn, SQL_WORK_QUEUES_INQUIRY);
                // w_cnt is 1 because @QUEUE_UID is the only placeholder in the query, and psCtr
                // steps past it after it is filled.
                DbParameter[] prepStmt_parameters = CreateDBParameter(prepStmt, w_cnt);
                int psCtr = 0;
                PopulateDBParameter(prepStmt_parameters[psCtr++], "QUEUE_UID", (object)queueid);

                // totalCount is passed by ref: a positive value from the caller is kept as it is,
                // and only zero or a negative value triggers the count query, so later pages can
                // reuse the first page's total.
                if (totalCount <= 0)
                    totalCount = givePagedCount(conn, prepStmt_parameters, SQL_WORK_QUEUES_INQUIRY);

                // The same parameter array and base query go to givePaged with the page index,
                // sort expression, ASC or DESC, and page size; prepStmt itself is never executed,
                // and the adapter runs the command givePaged returns.
                da.SelectCommand = givePaged(conn, prepStmt_parameters, SQL_WORK_QUEUES_INQUIRY, pageindex, sortexpression, sort, pagesize);
                da.Fill(dsWorkQueueInquiry);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in ODWorkQueueDaoDb2sp.getDsWorkQueueHistForInquiry()-Data[" + StringUtil.GiveStringOfParas(dbParamValue) + "] : " + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoDb2sp.getDsWorkQueueHistForInquiry() : " + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here, and the State check skips one that is
                // already closed.
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending in ODWorkQueueDaoDb2sp.getDsWorkQueueHistForInquiry() ");
            return dsWorkQueueInquiry;
        }



        /// <summary>
        /// This method returns the count of WorkQueueHist tables.
        /// </summary>
        /// <returns>int</returns>
        public int getWorkQueueHistDtosCountForInquiry(int can,
            int permitno, string permitStatus, int usdot, string plateNo, string permitDate, string clerkName, string issuedTo)
        {
            logger.debug("Entering in ODWorkQueueDaoDb2sp.getWorkQueueHistDtosCountForInquiry()");
            DbConnection conn = null;
            DbCommand prepStmt = null;
            DbDataReader dbReader = null;
            int recCount = 0;

            Dictionary<string, object> dbParamValue = new Dictionary<string, object>();
            dbParamValue.Add("can", (object)can);
            dbParamValue.Add("permitno", (object)permitno);
            dbParamValue.Add("permitStatus", (object)permitStatus);
            dbParamValue.Add("usdot", (object)usdot);
            dbParamValue.Add("plateNo", (object)plateNo);
            dbParamValue.Add("permitDate", (object)permitDate);
            dbParamValue.Add("clerkName", (object)clerkName);
            dbParamValue.Add("issuedTo", (object)issuedTo);

            // Counts every history row of one queue, 'IA' rows included, unlike
            // SQL_SELECT_HISTORY_RECORD.
            string SQL_WORK_QUEUES_INQUIRY_COUNT = @"SELECT COUNT (*) AS RecordCount FROM coo.MCS_WORK_QUEUE_HISTORY H
           WHERE H.QUEUE_UID=@QUEUE_UID ";

            string whereClause = "";

            try
            {
                conn = getDatabaseConnection();
                // Only can reaches the SQL; permitno and the other arguments are recorded in
                // dbParamValue for the log text alone.
                int w_cnt = 1;

                whereClause = SQL_WORK_QUEUES_INQUIRY_COUNT;

                prepStmt = this.CreateDBCommand(conn, whereClause);
                DbParameter[] prepStmt_parameters = CreateDBParameter(prepStmt, w_cnt);
                int psCtr = 0;

                // The can argument is bound as the queue id, and the parameter is always filled.
                PopulateDBParameter(prepStmt_parameters[psCtr], "QUEUE_UID", (object)can);
                psCtr++;


                prepStmt.Parameters.AddRange(prepStmt_parameters);
                dbReader = prepStmt.ExecuteReader();
                // COUNT(*) returns exactly one row, so the loop runs once, and the DBNull check
                // falls back to 0.
                while (dbReader.Read())
                {
                    recCount = (dbReader["RecordCount"] == System.DBNull.Value) ? 0 : Convert.ToInt32(dbReader["RecordCount"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODWorkQueueDaoDb2sp.getWorkQueueHistDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(dbParamValue) + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoDb2sp.getWorkQueueHistDtosCountForInquiry() : " + e.Message, e);
            }
            finally
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return recCount;
        }

        /// <summary>
        /// This creates an empty work queue Hist object for the current record.
        /// </summary>
        /// <param name="rs">resuset</param>
        /// <returns>ODWorkQueueHistDto</returns>
        private ODWorkQueueHistDto rsToDtoforHistUsers(DbDataReader rs)
        {
            // Reads nothing from rs and does not advance it; the result is a blank DTO, or null
            // when rs is null.
            ODWorkQueueHistDto workQueueHistDto = null;
            if (rs != null)
            {
                workQueueHistDto = new ODWorkQueueHistDto();
            }
            return workQueueHistDto;
        }

        /// <summary>
        /// This method deletes a Work History record.
        /// <param name="histryUId"></param>
        /// </summary>
        public void deleteWorkQueueHistDtoByHistryUid(int histryUId)
        {
            logger.debug("Entering ODWorkQueueHistDaoSql.deleteWorkQueueHistDtoByHistryUid()");
            DbConnection conn = null;
            DbCommand prepStmt = null;
            int k = 0;
            Dictionary<string, object> dbParamValue = new Dictionary<string, object>();
            dbParamValue.Add("HISTORY_UID", (object)histryUId);

            try
            {
                conn = getDatabaseConnection();
                prepStmt = this.CreateDBCommand(conn, SQL_GET_QUEUE_HISTORY);
                DbParameter[] prepStmt_parameters = CreateDBParameter(prepStmt, 1);
                // The single HISTORY_UID parameter fills the one placeholder in the DELETE text,
                // and k is advanced past it.
                PopulateDBParameter(prepStmt_parameters[k++], "HISTORY_UID", (object)histryUId);
                prepStmt.Parameters.AddRange(prepStmt_parameters);
                // The row count from ExecuteNonQuery is ignored, so a HISTORY_UID that matches no
                // row finishes without error.
                prepStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODWorkQueueHistDaoSql.deleteWorkQueueHistDtoByHistryUid()-Data[" + StringUtil.GiveStringOfParas(dbParamValue) + "]" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueHistDaoSql.deleteWorkQueueHistDtoByHistryUid() : " + e.Message, e);
            }
            finally
            {
                if (prepStmt != null)
                    prepStmt.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODWorkQueueHistDaoSql.deleteWorkQueueHistDtoByHistryUid()");
        }

        /// <summary>
        /// This method returns the last update date of each queue cycle of an application.
        /// </summary>
        /// <param name="applicationNo">int</param>
        /// <returns>DataSet.</returns>
        public DataSet getQueueLastUpdatedDT(int applicationNo)
        {
            logger.debug("Entering ODPermitDaoSql.getQueueLastUpdatedDT()");
            DbConnection conn = null;
            DbCommand prepStmt = null;
            DataSet ds = new DataSet();

            Dictionary<string, object> dbParamValue = new Dictionary<string, object>();
            dbParamValue.Add("APPLICATION_NBR", (object)applicationNo);

            int j = 0;

            try
            {
                conn = getDatabaseConnection();

                DbDataAdapter da = DbProviderFactories.GetFactory(BasicDaoSql.ProviderName).CreateDataAdapter();

                // @APPLICATION_NBR appears four times in the query text but is bound through a
                // single named parameter.
                prepStmt = this.CreateDBCommand(conn, SQL_GET_QUEUE_LAST_UPDATED_DT);
                DbParameter[] prepStmt_parameters = CreateDBParameter(prepStmt, 1);
                PopulateDBParameter(prepStmt_parameters[j++], "APPLICATION_NBR", (object)applicationNo);
                prepStmt.Parameters.AddRange(prepStmt_parameters);
                // The adapter runs prepStmt, and Fill puts the result rows, newest cycle first,
                // into a table of ds.
                da.SelectCommand = prepStmt;

                da.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODPermitDaoSql.getQueueLastUpdatedDT()-Data[" + StringUtil.GiveStringOfParas(dbParamValue) + "]" + e.Message, e);
                throw new DaoException("Exception : ODPermitDaoSql.getQueueLastUpdatedDT() : " + e.Message, e);
            }
            finally
            {
                // This method disposes the command instead of cancelling it, as GetMaxHistoryId
                // does, and then closes the connection.
                if (prepStmt != null)
                    prepStmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting ODPermitDaoSql.getQueueLastUpdatedDT()");
            return ds;
        }
    }
}
