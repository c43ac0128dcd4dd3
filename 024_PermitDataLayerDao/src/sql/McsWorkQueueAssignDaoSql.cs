/*
 * Reads and writes rows of the coo.MCS_WORK_QUEUE_ASSIGN table through connection, command and
 * parameter helpers inherited from BasicDaoSql, with each public method opening and closing its
 * own connection. A method builds a command from one of the static SQL strings or from SQL
 * assembled in place, binds named @ parameters, runs it, and maps any rows to
 * McsWorkQueueAssignDto through rsToDto. Rows leave the filtered reads in two ways: a status
 * update, after which queries that exclude STATUS 'DL' skip the row, or a physical DELETE by queue
 * and assignment id. The paged DataSet methods pass their unpaged SQL to the inherited paging
 * helpers. Each query method logs a failure as fatal and rethrows it wrapped in DaoException.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsWorkQueueAssignDao and keeps no per-call state between calls: every method
    /// acquires its connection, uses it, and closes it in its own finally block.
    /// </summary>
    public class McsWorkQueueAssignDaoSql : BasicDaoSql, McsWorkQueueAssignDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignDaoSql));
        /// <summary>
        /// The column list and the VALUES list are in the same order, and all 13 placeholders must
        /// be bound; setStatement supplies them for the insert.
        /// </summary>
        private static string SQL_INSERT_WORK_QUEUE_ASSIGN = " INSERT INTO coo.MCS_WORK_QUEUE_ASSIGN " +
             "(QUEUE_ID,ASSIGN_ID,ASSIGN_TO_USER,ASSIGN_TO_GROUP,SRVC_LOC_ID,STATUS,COMMENT_NBR,APPROVAL_ORDER," +
              "LAST_UPD_TS,LAST_UPD_USERID,CREATE_USERID,CREATE_TS,OFFICE_ID) " +
             "VALUES (@QUEUE_ID,@ASSIGN_ID,@ASSIGN_TO_USER,@ASSIGN_TO_GROUP,@SRVC_LOC_ID,@STATUS,@COMMENT_NBR,@APPROVAL_ORDER," +
              "@LAST_UPD_TS,@LAST_UPD_USERID,@CREATE_USERID,@CREATE_TS,@OFFICE_ID)";

        /// <summary>
        /// Matches APPROVAL_ORDER 1 exactly, so rows with higher approval orders are not returned
        /// here, and rows whose status is 'DL' are excluded.
        /// </summary>
        private static string SQL_GET_WORK_QUEUE_ASSIGN_DTOS = "SELECT * FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE" +
        " QUEUE_ID=@QUEUE_ID AND APPROVAL_ORDER = 1 and STATUS <> 'DL'";

        /// <summary>
        /// Approval order 0 selects the queue's primary assignment; the dashboard queries select on
        /// the same value.
        /// </summary>
        private static string SQL_GET_PRIMARY_WORK_QUEUE_ASSIGN_DTO = "SELECT * FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE" +
        " QUEUE_ID=@QUEUE_ID AND APPROVAL_ORDER = 0 and STATUS <> 'DL'";

        /// <summary>
        /// Every non-'DL' row of one queue, whatever its approval order.
        /// </summary>
        private static string SQL_GET_WORK_QUEUE_ASSIGN_DTO = "SELECT * FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE" +
        " QUEUE_ID=@QUEUE_ID and STATUS <> 'DL'";

        /// <summary>
        /// Works across the whole table rather than per queue, so the result is one above the
        /// largest ASSIGN_ID in any queue. On an empty table MAX yields NULL and NULL + 1 stays
        /// NULL, which getMaxAssignId turns into 1.
        /// </summary>
        private string SQLgetMaxAssignId = " SELECT MAX(ASSIGN_ID)+ 1 AS ASSIGN_ID FROM coo.MCS_WORK_QUEUE_ASSIGN";

        /// <summary>
        /// Overwrites every non-key column, including CREATE_USERID and CREATE_TS, so the DTO
        /// passed in must still carry the row's original create values or they are replaced.
        /// </summary>
        private static string SQL_UPDATE_WORK_QUEUE_ASSIGN = " UPDATE coo.MCS_WORK_QUEUE_ASSIGN " +
            "SET" +
                " ASSIGN_TO_USER=@ASSIGN_TO_USER," +
                " ASSIGN_TO_GROUP=@ASSIGN_TO_GROUP," +
                " SRVC_LOC_ID=@SRVC_LOC_ID," +
                " STATUS=@STATUS," +
                " COMMENT_NBR=@COMMENT_NBR," +
                " APPROVAL_ORDER=@APPROVAL_ORDER," +
                " LAST_UPD_TS=@LAST_UPD_TS," +
                " LAST_UPD_USERID=@LAST_UPD_USERID," +
                " CREATE_USERID=@CREATE_USERID," +
                " CREATE_TS=@CREATE_TS," +
                " OFFICE_ID=@OFFICE_ID" +
             " WHERE" +
                " QUEUE_ID = @QUEUE_ID AND" +
                " ASSIGN_ID = @ASSIGN_ID";

        private static string SQL_DELETE_WORK_QUEUE_ASSIGN = " Delete from coo.MCS_WORK_QUEUE_ASSIGN " +
             "WHERE ASSIGN_ID = @ASSIGN_ID";

        private static string SQL_DELETE_ASSIGNID_IN_HIST = " Select count(ASSIGN_ID) from coo.MCS_WORK_QUEUE_ASSIGN " +
             "WHERE ASSIGN_ID = @ASSIGN_ID";

        /// <summary>
        /// Changes only status, the last-update audit pair and the office; assignee, location,
        /// comment and approval order keep their stored values.
        /// </summary>
        private static string SQL_UPD_DELETE_WORK_QUEUE_ASSIGN = " UPDATE coo.MCS_WORK_QUEUE_ASSIGN " +
            "SET" +
                " STATUS=@STATUS," +
                " LAST_UPD_TS=@LAST_UPD_TS," +
                " LAST_UPD_USERID=@LAST_UPD_USERID," +
                " OFFICE_ID=@OFFICE_ID" +
             " WHERE" +
                " QUEUE_ID = @QUEUE_ID AND" +
                " ASSIGN_ID = @ASSIGN_ID";

        /// <summary>
        /// One result row per non-deleted assignment, so a user who last updated several rows
        /// appears once for each of them.
        /// </summary>
        private static string SQL_UsersInQueue_RECORD = "SELECT LAST_UPD_USERID " +
        "FROM coo.MCS_WORK_QUEUE_ASSIGN  WHERE QUEUE_ID=@QUEUE_ID and STATUS <> 'DL'";

        /// <summary>
        /// No status filter, so a row already marked 'DL' is still found by the full key.
        /// </summary>
        private static string SQL_GET_WORK_QUEUE_ASSIGN_DTO_BY_QUEUE_ASSIGN_ID = "SELECT * FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE" +
        " QUEUE_ID=@QUEUE_ID AND ASSIGN_ID = @ASSIGN_ID";

        /// <summary>
        /// Physical removal keyed on both ids; contrast with the status-only update used for
        /// logical deletion.
        /// </summary>
        private static string SQL_DELETE_WORK_QUEUE_ASSIGN_DTO_BY_QUEUE_ASSIGN_ID = "DELETE FROM coo.MCS_WORK_QUEUE_ASSIGN WHERE" +
         " QUEUE_ID=@QUEUE_ID AND ASSIGN_ID = @ASSIGN_ID";

        public McsWorkQueueAssignDaoSql()
            : base()
        {
        }

        /// <summary>
        /// Returns the ASSIGN_ID to use for a new row: with a stored maximum of 41 the query yields
        /// 42, and with an empty table it yields 1. The command is created directly on the
        /// connection and carries no parameters.
        /// </summary>
        public int getMaxAssignId()
        {
            logger.debug("Entering in McsWorkQueueAssignDaoSql.GetMaxAssignId()");
            int maxAssignId = 0;
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = conn.CreateCommand();
                cmd.CommandText = SQLgetMaxAssignId;
                cmd.CommandType = CommandType.Text;
                // When the first ExecuteScalar result is DBNull the answer is 1; otherwise
                // ExecuteScalar is run a second time and that second result is converted to int.
                maxAssignId = cmd.ExecuteScalar() == DBNull.Value ? 1 : Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in McsWorkQueueAssignDaoSql.GetMaxAssignId()-" + e.Message, e);
                // Wraps any failure, including a conversion error, in DaoException with the
                // original exception kept as the inner exception.
                throw new DaoException("Exception in McsWorkQueueAssignDaoSql.GetMaxAssignId()-" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting from McsWorkQueueAssignDaoSql.GetMaxAssignId()");
            return maxAssignId;
        }

        #region insertWorkQueueAssign
        /// <summary>
        /// Inserts one row with every column taken from the DTO; ASSIGN_ID is not generated here,
        /// so the DTO must already carry it.
        /// </summary>
        public void insertWorkQueueAssign(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            logger.debug("Entering McsWorkQueueAssignDao.insertWorkQueueAssign()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_WORK_QUEUE_ASSIGN);
                // Passing null as methodName is what makes setStatement fill and attach the
                // parameters; any other value would leave the insert without bound parameters.
                setStatement(null, cmd, mcsWorkQueueAssignDto);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // StringUtil.InvokeMethods renders the DTO's values into the log entry so the
                // failing row's data is recorded alongside the error.
                logger.fatal("Excepton McsWorkQueueAssignDao.insertWorkQueueAssign()-Data[" + StringUtil.InvokeMethods(mcsWorkQueueAssignDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDao.insertWorkQueueAssign() : " + e.Message, e);
            }
            finally
            {
                // Runs on every exit path, success or failure; each step is guarded because an
                // exception from getDatabaseConnection or CreateDBCommand leaves the later
                // variables null.
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsWorkQueueAssignDao.insertWorkQueueAssign()");
        }
        #endregion

        #region getWorkAdditionalQueueAssignDtos
        /// <summary>
        /// Returns the queue's approval-order-1 rows in reader order, one new DTO per row; when
        /// nothing matches the result is an empty list rather than null.
        /// </summary>
        public List<McsWorkQueueAssignDto> getWorkAdditionalQueueAssignDtos(int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignDaoSql.getWorkAdditionalQueueAssignDtos()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            List<McsWorkQueueAssignDto> workQueueAssignDtoList = new List<McsWorkQueueAssignDto>();
            // This initial DTO is replaced on each row before being added, so it never reaches the
            // returned list by itself.
            McsWorkQueueAssignDto McsWorkQueueAssignDto = new McsWorkQueueAssignDto();

            // The dictionary only feeds the error log through StringUtil.GiveStringOfParas; it
            // plays no part in the query.
            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("queueId", queueId);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_WORK_QUEUE_ASSIGN_DTOS);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 1);
                // Binds the queueId argument to the @QUEUE_ID placeholder of the approval-order-1
                // query.
                PopulateDBParameter(cmdParams[0], "QUEUE_ID", queueId);
                cmd.Parameters.AddRange(cmdParams);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // rsToDto builds a fresh object each time, so list entries never share an
                    // instance.
                    McsWorkQueueAssignDto = rsToDto(rs);
                    workQueueAssignDtoList.Add(McsWorkQueueAssignDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDaoSql.getWorkAdditionalQueueAssignDtos()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getWorkAdditionalQueueAssignDtos() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignDaoSql.getWorkAdditionalQueueAssignDtos()");
            return workQueueAssignDtoList;
        }
        #endregion getWorkAdditionalQueueAssignDtos

        #region getPrimaryWorkQueueAssignDtos
        /// <summary>
        /// Returns the DTO for the queue's approval-order-0 row. The loop overwrites on each row,
        /// so if several such rows exist the last one read is returned; if none exists the caller
        /// gets the blank DTO created at the top, never null.
        /// </summary>
        public McsWorkQueueAssignDto getPrimaryWorkQueueAssignDto(int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignDaoSql.getPrimaryWorkQueueAssignDto()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            McsWorkQueueAssignDto McsWorkQueueAssignDto = new McsWorkQueueAssignDto();

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("queueId", queueId);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_PRIMARY_WORK_QUEUE_ASSIGN_DTO);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 1);
                PopulateDBParameter(cmdParams[0], "QUEUE_ID", queueId);
                cmd.Parameters.AddRange(cmdParams);
                rs = cmd.ExecuteReader();

                // The reader is not closed explicitly; the finally block cancels the command and
                // closes the connection.
                while (rs.Read())
                {
                    McsWorkQueueAssignDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDaoSql.getPrimaryWorkQueueAssignDto()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getPrimaryWorkQueueAssignDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignDaoSql.getPrimaryWorkQueueAssignDto()");
            return McsWorkQueueAssignDto;
        }
        #endregion getPrimaryWorkQueueAssignDtos        

        #region getWorkQueueAssignDtos
        /// <summary>
        /// Returns every non-'DL' row of the queue as a list, regardless of approval order; an
        /// empty list when none match.
        /// </summary>
        public List<McsWorkQueueAssignDto> getWorkQueueAssignDto(int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignDaoSql.getWorkQueueAssignDto()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            List<McsWorkQueueAssignDto> workQueueAssignDtoList = new List<McsWorkQueueAssignDto>();

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("queueId", queueId);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_WORK_QUEUE_ASSIGN_DTO);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 1);
                PopulateDBParameter(cmdParams[0], "QUEUE_ID", queueId);
                cmd.Parameters.AddRange(cmdParams);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped and appended directly, keeping the database's row order.
                    workQueueAssignDtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDaoSql.getWorkQueueAssignDto()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getWorkQueueAssignDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignDaoSql.getWorkQueueAssignDto()");
            return workQueueAssignDtoList;
        }
        #endregion getWorkQueueAssignDtos

        #region rsToDto
        /// <summary>
        /// Maps the reader's current row to a new DTO column by column with the inherited
        /// getIntValue, getStringValue and getDateTimeValue helpers. The caller must already have
        /// advanced the reader with Read. The result is null only when the reader itself is null.
        /// </summary>
        private McsWorkQueueAssignDto rsToDto(DbDataReader rs)
        {
            McsWorkQueueAssignDto McsWorkQueueAssignDto = null;
            if (rs != null)
            {
                McsWorkQueueAssignDto = new McsWorkQueueAssignDto();
                // Column names must match the table's column names exactly, as the SELECT *
                // queries return them.
                McsWorkQueueAssignDto.setQueueId(getIntValue(rs, "QUEUE_ID"));
                McsWorkQueueAssignDto.setAssignId(getIntValue(rs, "ASSIGN_ID"));
                McsWorkQueueAssignDto.setAssigntoGroup(getStringValue(rs, "ASSIGN_TO_GROUP"));
                McsWorkQueueAssignDto.setAssigntoUser(getStringValue(rs, "ASSIGN_TO_USER"));
                McsWorkQueueAssignDto.setSrvcLocId(getStringValue(rs, "SRVC_LOC_ID"));
                McsWorkQueueAssignDto.setStatus(getStringValue(rs, "STATUS"));
                McsWorkQueueAssignDto.setCommentNbr(getIntValue(rs, "COMMENT_NBR"));
                McsWorkQueueAssignDto.setApprovalOrder(getIntValue(rs, "APPROVAL_ORDER"));
                McsWorkQueueAssignDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                McsWorkQueueAssignDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                McsWorkQueueAssignDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                McsWorkQueueAssignDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                McsWorkQueueAssignDto.setOfficeId(getStringValue(rs, "OFFICE_ID"));
            }
            return McsWorkQueueAssignDto;
        }
        #endregion

        #region setStatement
        /// <summary>
        /// Creates 13 parameters and, only when methodName is null, fills them from the DTO and
        /// attaches them to the command; for any non-null methodName they are created but never
        /// added. Two of the 13 go through the upper-casing variant; the other eleven are bound as
        /// the DTO holds them.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt, McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            // The array must hold at least 13 slots because indexes 0 through 12 are filled below.
            DbParameter[] colParams = CreateDBParameter(cStmt, 13);
            if (methodName == null)
            {
                PopulateDBParameter(colParams[0], "QUEUE_ID", mcsWorkQueueAssignDto.getQueueId());
                PopulateDBParameter(colParams[1], "ASSIGN_ID", mcsWorkQueueAssignDto.getAssignId());
                PopulateDBParameter(colParams[2], "ASSIGN_TO_USER", mcsWorkQueueAssignDto.getAssigntoUser());
                PopulateDBParameter(colParams[3], "ASSIGN_TO_GROUP", mcsWorkQueueAssignDto.getAssigntoGroup());
                PopulateDBParameter(colParams[4], "SRVC_LOC_ID", mcsWorkQueueAssignDto.getSrvcLocId());
                PopulateDBParameter(colParams[5], "STATUS", mcsWorkQueueAssignDto.getStatus());
                PopulateDBParameter(colParams[6], "COMMENT_NBR", mcsWorkQueueAssignDto.getCommentNbr());
                PopulateDBParameter(colParams[7], "APPROVAL_ORDER", mcsWorkQueueAssignDto.getApprovalOrder());
                PopulateDBParameter(colParams[8], "LAST_UPD_TS", mcsWorkQueueAssignDto.getLastUpdTs());
                PopulateDBParameterToUpper(colParams[9], "LAST_UPD_USERID", mcsWorkQueueAssignDto.getLastUpdUserId()); //Upper Case
                PopulateDBParameter(colParams[10], "CREATE_USERID", mcsWorkQueueAssignDto.getCreateUserId());
                PopulateDBParameter(colParams[11], "CREATE_TS", mcsWorkQueueAssignDto.getCreateTS());
                PopulateDBParameterToUpper(colParams[12], "OFFICE_ID", mcsWorkQueueAssignDto.getOfficeId()); //Upper Case
                // Attaching the whole array at once means the command receives either all 13
                // parameters or, on the non-null branch, none.
                cStmt.Parameters.AddRange(colParams);
            }
        }
        #endregion

        #region  updateWorkQueueAssign
        /// <summary>
        /// Overwrites the row matched by QUEUE_ID and ASSIGN_ID with the DTO's values. Create,
        /// last-update and office values come from the DTO's public members rather than the getters
        /// used on insert, and none of them is upper-cased here. If no row matches, nothing changes
        /// and no error is raised.
        /// </summary>
        public void updateWorkQueueAssign(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            logger.debug("entering McsWorkQueueAssignDao.updateWorkQueueAssign()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_WORK_QUEUE_ASSIGN);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 13);
                // parmCnt steps through the 13 slots in the order written here, which differs from
                // the SET clause; binding therefore depends on the names passed to
                // PopulateDBParameter, not on position.
                int parmCnt = 0;

                PopulateDBParameter(cmdParams[parmCnt++], "ASSIGN_TO_USER", mcsWorkQueueAssignDto.getAssigntoUser());
                PopulateDBParameter(cmdParams[parmCnt++], "ASSIGN_TO_GROUP", mcsWorkQueueAssignDto.getAssigntoGroup());
                PopulateDBParameter(cmdParams[parmCnt++], "SRVC_LOC_ID", mcsWorkQueueAssignDto.getSrvcLocId());
                PopulateDBParameter(cmdParams[parmCnt++], "STATUS", mcsWorkQueueAssignDto.getStatus());
                PopulateDBParameter(cmdParams[parmCnt++], "COMMENT_NBR", mcsWorkQueueAssignDto.getCommentNbr());
                PopulateDBParameter(cmdParams[parmCnt++], "APPROVAL_ORDER", mcsWorkQueueAssignDto.getApprovalOrder());

                PopulateDBParameter(cmdParams[parmCnt++], "CREATE_TS", mcsWorkQueueAssignDto.CREATE_TS);
                PopulateDBParameter(cmdParams[parmCnt++], "CREATE_USERID", mcsWorkQueueAssignDto.CREATE_USERID);
                PopulateDBParameter(cmdParams[parmCnt++], "LAST_UPD_TS", mcsWorkQueueAssignDto.LAST_UPD_TS);
                PopulateDBParameter(cmdParams[parmCnt++], "LAST_UPD_USERID", mcsWorkQueueAssignDto.LAST_UPD_USERID);

                PopulateDBParameter(cmdParams[parmCnt++], "OFFICE_ID", mcsWorkQueueAssignDto.OFFICE_ID);
                // The two key values come last and feed only the WHERE clause; the key columns
                // themselves are never changed by this update.
                PopulateDBParameter(cmdParams[parmCnt++], "QUEUE_ID", mcsWorkQueueAssignDto.getQueueId());
                PopulateDBParameter(cmdParams[parmCnt++], "ASSIGN_ID", mcsWorkQueueAssignDto.getAssignId());
                cmd.Parameters.AddRange(cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is written into the log so the values of the failed update can be
                // inspected.
                logger.fatal("Excepton McsWorkQueueAssignDao.updateWorkQueueAssign()-Data[" + StringUtil.InvokeMethods(mcsWorkQueueAssignDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDao.updateWorkQueueAssign() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting McsWorkQueueAssignDao.updateWorkQueueAssign()");
        }
        #endregion        

        #region deleteWorkQueueAssignLogically
        /// <summary>
        /// Writes the DTO's status, last-update pair and office to the single row matched by queue
        /// and assignment id. The status is whatever the caller set: once it is 'DL', the filtered
        /// reads in this class stop returning the row, while the lookup by both ids still finds it.
        /// </summary>
        public void deleteWorkQueueAssignLogically(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            logger.debug("Entering McsWorkQueueAssignDao.deleteWorkQueueAssign()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPD_DELETE_WORK_QUEUE_ASSIGN);
                // Six slots, one per placeholder in the status update; the last two feed the WHERE
                // clause.
                DbParameter[] cmdParams = CreateDBParameter(cmd, 6);
                int parmCnt = 0;
                PopulateDBParameter(cmdParams[parmCnt++], "STATUS", mcsWorkQueueAssignDto.getStatus());
                PopulateDBParameter(cmdParams[parmCnt++], "LAST_UPD_TS", mcsWorkQueueAssignDto.LAST_UPD_TS);
                PopulateDBParameter(cmdParams[parmCnt++], "LAST_UPD_USERID", mcsWorkQueueAssignDto.LAST_UPD_USERID);
                PopulateDBParameter(cmdParams[parmCnt++], "OFFICE_ID", mcsWorkQueueAssignDto.OFFICE_ID);
                PopulateDBParameter(cmdParams[parmCnt++], "QUEUE_ID", mcsWorkQueueAssignDto.getQueueId());
                PopulateDBParameter(cmdParams[parmCnt++], "ASSIGN_ID", mcsWorkQueueAssignDto.getAssignId());
                cmd.Parameters.AddRange(cmdParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDao.deleteWorkQueueAssign()-Data[" + StringUtil.InvokeMethods(mcsWorkQueueAssignDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDao.deleteWorkQueueAssign() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsWorkQueueAssignDao.deleteWorkQueueAssign()");
        }
        #endregion

        #region getWorkQueueDtosCountForInquiry
        /// <summary>
        /// Counts non-'DL' rows, restricted to one queue only when queueId is positive. For queueId
        /// 7 the SQL gains the QUEUE_ID filter and one parameter; for 0 or a negative id the
        /// parameter array is empty and the count covers the whole table.
        /// </summary>
        public int getWorkQueueDtosCountForInquiry(int queueId)
        {
            int resultCount = 0;
            logger.debug("Entering in McsWorkQueueAssignDaoSql.getWorkQueueDtosCountForInquiry()");
            var context = ODOWSettings.SessionContext;

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("queueId", queueId);

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            string strSqlCount = "SELECT COUNT (*) AS RecordCount FROM coo.MCS_WORK_QUEUE_ASSIGN " +
                 "WHERE  STATUS <> 'DL'";

            string strSql = "";
            try
            {
                conn = getDatabaseConnection();
                int parmCnt = 0;
                // The same queueId > 0 test appears twice, once to extend the SQL and size the
                // array and once to fill it; both must stay in step or the placeholder and
                // parameters disagree.
                if (queueId > 0)
                {
                    strSqlCount += "and QUEUE_ID = @QUEUE_ID ";
                    parmCnt++;
                }

                strSql = strSqlCount;

                cmd = CreateDBCommand(conn, strSql);
                DbParameter[] cmdParams = CreateDBParameter(cmd, parmCnt);
                int id = 0;

                if (queueId > 0)
                {
                    PopulateDBParameter(cmdParams[id], "QUEUE_ID", queueId);
                    id++;
                }
                cmd.Parameters.AddRange(cmdParams);

                rs = cmd.ExecuteReader();
                // COUNT returns a single row; the loop reads its value, with 0 if the column is
                // NULL.
                while (rs.Read())
                {
                    resultCount = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsWorkQueueAssignDaoSql.getWorkQueueDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary)
                    + "] Exception : " + de.Message, de);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getWorkQueueDtosCountForInquiry() : " + de.Message, de);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsWorkQueueAssignDaoSql.getWorkQueueDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary)
                    + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getWorkQueueDtosCountForInquiry() : " + e.Message, e);
            }
            finally
            {
                // ConnectionState.Closed is 0, so Close is called only for a connection that is
                // not already closed.
                if (conn != null && conn.State != 0)
                    conn.Close();
            }
            return resultCount;
        }
        #endregion

        #region getWorkQueueAssignDtos
        /// <summary>
        /// Returns one page of assignment rows joined to their location name as a DataSet. The
        /// inner join drops assignments whose SRVC_LOC_ID has no CD_LOCATION entry, and approval
        /// order 0 and 'DL' rows are excluded. totalCount is both input and output, and queueId
        /// filters only when positive.
        /// </summary>
        public System.Data.DataSet getWorkQueueAssignDtos(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, ref int totalCount, int queueId)
        {
            System.Data.DataSet dataSet = new System.Data.DataSet();
            logger.debug("Entering in McsWorkQueueAssignDaoSql.getWorkQueueAssignDtos()");
            var context = ODOWSettings.SessionContext;

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("pageindex", pageindex);
            dataValuesDictionary.Add("pagesize", pagesize);
            dataValuesDictionary.Add("sortexpression", sortexpression);
            dataValuesDictionary.Add("direction", direction);
            dataValuesDictionary.Add("queueId", queueId);

            DbConnection conn = null;
            DbCommand cmd = null;
            // SortDirection has two values, so Ascending gives ASC and Descending gives DESC.
            string sortDirStr = direction == System.Web.UI.WebControls.SortDirection.Ascending ? "ASC" : "DESC";

            string strSql = "";
            string retrieveQuery = "SELECT O.*,C.LOC_NAME";
            string tableNameQuery = " FROM coo.MCS_WORK_QUEUE_ASSIGN O,dbo.CD_LOCATION C WHERE " +
                                 "O.SRVC_LOC_ID = C.LOC_ID AND O.APPROVAL_ORDER != 0 and O.STATUS <> 'DL'";

            try
            {
                conn = getDatabaseConnection();
                // The data adapter is created from the provider factory named by getProviderName,
                // the same provider name the base class uses.
                DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                int parmCnt = 0;

                if (queueId > 0)
                {
                    // Appended after the base WHERE conditions, so the filter combines with them
                    // through AND.
                    tableNameQuery += " AND O.QUEUE_ID = @QUEUE_ID ";
                    parmCnt++;
                }

                strSql = retrieveQuery + tableNameQuery;

                cmd = CreateDBCommand(conn, strSql);
                // The command created here only serves to create the parameters; the paging
                // helpers receive the SQL text and the parameter array.
                DbParameter[] cmdParams = CreateDBParameter(cmd, parmCnt);
                int id = 0;

                if (queueId > 0)
                {
                    PopulateDBParameter(cmdParams[id++], "QUEUE_ID", queueId);
                }

                // The total is recomputed only when the caller passes -1 or 0; any other value is
                // returned unchanged, so a caller moving between pages can pass back the previous
                // total and skip the count query. A result that is truly empty returns 0 and is
                // therefore counted again on the next call.
                if ((totalCount == -1) || (totalCount == 0))
                {
                    totalCount = givePagedCount(conn, cmdParams, strSql);
                }

                // givePaged receives the unpaged SQL with page index, page size and sort settings
                // and returns the select command the adapter fills from.
                dataAdapter.SelectCommand = givePaged(conn, cmdParams, strSql, pageindex, sortexpression, sortDirStr, pagesize);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in McsWorkQueueAssignDaoSql.getWorkQueueAssignDtos()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "] : " + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getWorkQueueAssignDtos() : " + e.Message, e);
            }
            finally
            {
                if (conn != null && conn.State != 0)
                    conn.Close();
            }
            logger.debug("Ending in McsWorkQueueAssignDaoSql.getWorkQueueAssignDtos() ");
            return dataSet;
        }
        #endregion

        #region getDashBoardAssignDtos
        /// <summary>
        /// Returns one page of counts of primary assignments (approval order 0) whose status is 'P'
        /// or 'S', joined to coo.MCS_WORK_QUEUE by QUEUE_ID. There is one row per location, queue
        /// type and assigned group; three pending rows sharing all three values give one row with
        /// PENDING_APPROVAL_COUNT 3. totalCount follows the same -1 or 0 rule as the paged
        /// assignment query.
        /// </summary>
        public DataSet getDashBoardAssignDtos(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, ref int totalCount)
        {
            DataSet dataSet = new DataSet();
            logger.debug("Entering in McsWorkQueueAssignDaoSql.getDashBoardAssignDtos()");
            var context = ODOWSettings.SessionContext;

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("sortexpression", sortexpression);
            dataValuesDictionary.Add("direction", direction);
            dataValuesDictionary.Add("pageindex", pageindex);
            dataValuesDictionary.Add("pagesize", pagesize);

            DbConnection conn = null;
            DbCommand cmd = null;
            string sortDirStr = direction == System.Web.UI.WebControls.SortDirection.Ascending ? "ASC" : "DESC";

            string strSqlReport = "SELECT  A.SRVC_LOC_ID, COUNT(*) AS PENDING_APPROVAL_COUNT,Q.QUEUE_TYPE, A.ASSIGN_TO_GROUP " +
                    "FROM coo.MCS_WORK_QUEUE_ASSIGN A, coo.MCS_WORK_QUEUE Q " +
                   "WHERE (A.STATUS='P' or A.STATUS='S' ) AND A.APPROVAL_ORDER=0 and Q.QUEUE_ID = A.QUEUE_ID" +
                  " GROUP BY A.SRVC_LOC_ID, Q.QUEUE_TYPE, A.ASSIGN_TO_GROUP";

            string strSql = "";
            try
            {
                conn = getDatabaseConnection();
                DbDataAdapter dataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                int parmCnt = 0;
                strSql = strSqlReport;

                cmd = CreateDBCommand(conn, strSql);
                // No parameters are needed, so a zero-length array is created and passed to the
                // paging helpers.
                DbParameter[] cmdParams = CreateDBParameter(cmd, parmCnt);

                if ((totalCount == -1) || (totalCount == 0))
                {
                    totalCount = givePagedCount(conn, cmdParams, strSql);
                }
                dataAdapter.SelectCommand = givePaged(conn, cmdParams, strSql, pageindex, sortexpression, sortDirStr, pagesize);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in McsWorkQueueAssignDaoSql.getDashBoardAssignDtos()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "] : " + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getDashBoardAssignDtos() : " + e.Message, e);
            }
            finally
            {
                if (conn != null && conn.State != 0)
                    conn.Close();
            }
            logger.debug("Ending in McsWorkQueueAssignDaoSql.getDashBoardAssignDtos() ");
            return dataSet;
        }
        #endregion

        #region getDashBoardCount
        /// <summary>
        /// Counts groups, not rows: the CTE groups primary assignments in status 'P' by office and
        /// queue type, and the outer COUNT returns how many groups exist. Five pending rows spread
        /// over two offices of one queue type give 2. Its grouping and status set differ from the
        /// paged dashboard query, which groups by location, queue type and group and also includes
        /// 'S'.
        /// </summary>
        public int getDashBoardCount()
        {
            logger.debug("Entering in McsWorkQueueAssignDaoSql.getDashBoardCount()");
            var context = ODOWSettings.SessionContext;
            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int resultCount = 0;
            string strSqlCount = @"WITH TempEntries AS
                            (SELECT  A.OFFICE_ID, COUNT(*) AS PERMIT_APPROVAL_COUNT,
                              Q.QUEUE_TYPE FROM coo.MCS_WORK_QUEUE_ASSIGN A, coo.MCS_WORK_QUEUE Q 
                             WHERE A.STATUS='P' AND A.APPROVAL_ORDER=0 and Q.QUEUE_ID = A.QUEUE_ID GROUP BY A.OFFICE_ID, 
                            Q.QUEUE_TYPE ) SELECT COUNT(*) as RecordCount FROM TempEntries";
            try
            {
                conn = getDatabaseConnection();
                int parmCnt = 0;
                cmd = CreateDBCommand(conn, strSqlCount);
                // With parmCnt 0 the array is empty and the AddRange below adds nothing.
                DbParameter[] cmdParams = CreateDBParameter(cmd, parmCnt);

                cmd.Parameters.AddRange(cmdParams);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // The CTE count yields one row; NULL maps to 0.
                    resultCount = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (DbException de)
            {
                logger.fatal("Exception in McsWorkQueueAssignDaoSql.getDashBoardCount() -Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary)
                    + "] Exception : " + de.Message, de);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getDashBoardCount() : " + de.Message, de);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsWorkQueueAssignDaoSql.getDashBoardCount() -Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary)
                    + "] Exception : " + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getDashBoardCount() : " + e.Message, e);
            }
            finally
            {
                if (conn != null && conn.State != 0)
                    conn.Close();
            }
            return resultCount;
        }
        #endregion        

        #region getUsersInQueue
        /// <summary>
        /// Returns LAST_UPD_USERID for each non-'DL' row of the queue in reader order, duplicates
        /// kept; an empty list when the queue has no such rows.
        /// </summary>
        public List<string> getUsersInQueue(int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignDaoSql.getUsersInQueue()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            List<string> UsersList = new List<string>();

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("queueId", queueId);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UsersInQueue_RECORD);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 1);
                PopulateDBParameter(cmdParams[0], "QUEUE_ID", queueId);

                cmd.Parameters.AddRange(cmdParams);
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // Reads the first column by position; a NULL value becomes an empty string
                    // through DBNull's ToString.
                    UsersList.Add(rs[0].ToString());
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDaoSql.getUsersInQueue()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getUsersInQueue() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignDaoSql.getUsersInQueue()");
            return UsersList;
        }
        #endregion getUsersInQueue

        #region getWorkQueueAssignDto
        /// <summary>
        /// Looks up one row by the full key, including rows marked 'DL'. Only the first row is
        /// read; if none matches, the blank DTO created at the top is returned, so absence cannot
        /// be detected by a null check.
        /// </summary>
        public McsWorkQueueAssignDto getWorkQueueAssignDto(int queueId, int assignId)
        {
            logger.debug("Entering McsWorkQueueAssignDaoSql.getWorkQueueAssignDto()");

            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            int id = 0;
            McsWorkQueueAssignDto McsWorkQueueAssignDto = new McsWorkQueueAssignDto();

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("QueueId", queueId);
            dataValuesDictionary.Add("AssignId", assignId);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_WORK_QUEUE_ASSIGN_DTO_BY_QUEUE_ASSIGN_ID);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 2);
                // id advances after each use, placing QUEUE_ID in slot 0 and ASSIGN_ID in slot 1.
                PopulateDBParameter(cmdParams[id++], "QUEUE_ID", queueId);
                PopulateDBParameter(cmdParams[id++], "ASSIGN_ID", assignId);
                cmd.Parameters.AddRange(cmdParams);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    McsWorkQueueAssignDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDaoSql.getWorkQueueAssignDto()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.getWorkQueueAssignDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignDaoSql.getWorkQueueAssignDto().");
            return McsWorkQueueAssignDto;
        }
        #endregion

        #region deleteWorkQueueAssignDto
        /// <summary>
        /// Physically removes the row matching both ids, whatever its status; when no row matches,
        /// ExecuteNonQuery affects nothing and no error is raised.
        /// </summary>
        public void deleteWorkQueueAssignDto(int queueId, int assignId)
        {
            logger.debug("Entering McsWorkQueueAssignDaoSql.deleteWorkQueueAssignDto()");

            DbConnection conn = null;
            DbCommand cmd = null;
            int id = 0;
            McsWorkQueueAssignDto mcsWorkQueueAssignDto = new McsWorkQueueAssignDto();

            Dictionary<string, Object> dataValuesDictionary = new Dictionary<string, Object>();
            dataValuesDictionary.Add("QueueId", queueId);
            dataValuesDictionary.Add("AssignId", assignId);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_WORK_QUEUE_ASSIGN_DTO_BY_QUEUE_ASSIGN_ID);
                DbParameter[] cmdParams = CreateDBParameter(cmd, 2);
                PopulateDBParameter(cmdParams[id++], "QUEUE_ID", queueId);
                PopulateDBParameter(cmdParams[id++], "ASSIGN_ID", assignId);
                cmd.Parameters.AddRange(cmdParams);
                // The affected-row count from ExecuteNonQuery is not returned, so callers cannot
                // tell whether a row was removed.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton McsWorkQueueAssignDaoSql.deleteWorkQueueAssignDto()-Data[" + StringUtil.GiveStringOfParas(dataValuesDictionary) + "]" + e.Message, e);
                throw new DaoException("Exception : McsWorkQueueAssignDaoSql.deleteWorkQueueAssignDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsWorkQueueAssignDaoSql.deleteWorkQueueAssignDto().");
        }
        #endregion
    }
}
