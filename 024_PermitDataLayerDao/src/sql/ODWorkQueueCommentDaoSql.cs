/*
 * Inserts work-queue comment rows into coo.MCS_QUEUE_COMMENT and offers a query for the next
 * comment number. GetMaxCommentNo and insertWorkQueueComment each obtain, use and close their own
 * connection, and they share no state apart from the static logger and the SQL strings. The insert
 * takes QUEUE_COMMENT_NO from the DTO as given and does not call GetMaxCommentNo itself. Parameter
 * binding is done by setStatement, which insertWorkQueueComment calls with a null method name.
 */
using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements ODWorkQueueCommentDao on BasicDaoSql, using its inherited connection, command and
    /// parameter helpers.
    /// </summary>
    public class ODWorkQueueCommentDaoSql : BasicDaoSql, ODWorkQueueCommentDao
    {
        /// <summary>
        /// Instance of logger
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODWorkQueueCommentDaoSql));

        /// <summary>
        /// The eleven placeholders here must match, by name, the eleven parameters that
        /// setStatement creates.
        /// </summary>
        private static string SQL_INSERT_WORK_QUEUE_COMMENT = " INSERT INTO coo.MCS_QUEUE_COMMENT " +
            "(QUEUE_COMMENT_NO,COMMENT_TYPE,TEXT,ALT_INDEX_TYPE,ALTERNATIVE_INDEX,WORKSTATION_ID,CREATE_USERID, " +
            "CREATE_TS,LAST_UPD_TS,LAST_UPD_USERID,QUEUE_ID) " +
            "VALUES (@QUEUE_COMMENT_NO,@COMMENT_TYPE,@TEXT,@ALT_INDEX_TYPE,@ALTERNATIVE_INDEX,@WORKSTATION_ID," +
            "@CREATE_USERID,@CREATE_TS,@LAST_UPD_TS ,@LAST_UPD_USERID,@QUEUE_ID)";

        /// <summary>
        /// Returns the current maximum comment number plus one. For example, if the maximum is 41,
        /// this yields 42. On an empty table MAX gives NULL, and NULL + 1 is also NULL.
        /// </summary>
        private string getMaxCommentNo = " SELECT MAX(QUEUE_COMMENT_NO)+ 1 AS QUEUE_COMMENT_NO FROM coo.MCS_QUEUE_COMMENT";

        public ODWorkQueueCommentDaoSql()
        {
        }

        /// <summary>
        /// Returns the number the next comment should use. It opens its own connection, so the
        /// value is not tied to any later insert.
        /// </summary>
        public int GetMaxCommentNo()
        {
            logger.debug("Entering in ODWorkQueueCommentDaoDb2sp.GetMaxCommentNo()");
            int maxCommentNoIdentity = 0;
            DbConnection connection = null;
            DbCommand command = null;

            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, getMaxCommentNo);
                // A NULL result (an empty table) maps to 1, which starts numbering at 1. Any other
                // result is converted to an int, so 42 comes back as 42.
                maxCommentNoIdentity = command.ExecuteScalar() == DBNull.Value ? 1 : Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception exp)
            {
                logger.fatal("Excepton in ODWorkQueueCommentDaoDb2sp.GetMaxCommentNo()-" + exp.Message, exp);
                throw new DaoException("Exception in ODWorkQueueCommentDaoDb2sp.GetMaxCommentNo()-" + exp.Message, exp);
            }
            finally
            {
                // The command is disposed and the connection is closed here. No reader is opened, since ExecuteScalar
                // returns a single value.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting from ODWorkQueueCommentDaoDb2sp.GetMaxCommentNo()");
            return maxCommentNoIdentity;
        }

        // METHOD TO INSERT QUEUE COMMENT IN MCS_QUEUE_COMMENT TABLE
        public void insertWorkQueueComment(ODQueueCommentDto queueCommentDto)
        {
            logger.debug("entering ODWorkQueueCommentDaoDb2sp.insertWorkQueueComment()");
            DbConnection connection = null;
            DbCommand cStmt = null;

            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_INSERT_WORK_QUEUE_COMMENT);
                // The null method name is what makes setStatement bind all eleven parameters; any
                // other value would leave the command with no parameters.
                setStatement(null, cStmt, queueCommentDto);
                cStmt.ExecuteNonQuery();

            }
            catch (Exception exp)
            {
                logger.fatal("Excepton ODWorkQueueCommentDaoDb2sp.insertWorkQueueComment()-Data[" + GenUtil.Util.StringUtil.InvokeMethods(queueCommentDto) + "] Exception :" + exp.Message, exp);
                throw new DaoException("Exception : ODWorkQueueCommentDaoDb2sp.insertWorkQueueComment() : " + exp.Message, exp);
            }
            finally
            {
                if (cStmt != null)
                {
                    // The command is cancelled and disposed once the insert has finished
                    // or failed, and then the connection is closed.
                    cStmt.Cancel();
                    cStmt.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("exiting ODWorkQueueCommentDaoDb2sp.insertWorkQueueComment()");
        }

        //
        //  method to set input parameters of insertWorkQueueComment
        //
        public void setStatement(string methodName, DbCommand cStmt, ODQueueCommentDto queueCommentDto)
        {
            // Creates eleven parameter slots, one for each column in
            // SQL_INSERT_WORK_QUEUE_COMMENT, in the same order as the column list.
            DbParameter[] param = CreateDBParameter(cStmt, 11);

            // Parameters are populated and attached only when methodName is null. For any other
            // value the slots are created but never added to the command.
            if (methodName == null)
            {
                PopulateDBParameter(param[0], "QUEUE_COMMENT_NO", queueCommentDto.getQueueCommentNo());
                PopulateDBParameter(param[1], "COMMENT_TYPE", queueCommentDto.getCommentType());
                PopulateDBParameter(param[2], "TEXT", queueCommentDto.getText());
                PopulateDBParameter(param[3], "ALT_INDEX_TYPE", queueCommentDto.getAltIndexType());
                PopulateDBParameter(param[4], "ALTERNATIVE_INDEX", queueCommentDto.getAlternativeIndex());
                PopulateDBParameter(param[5], "WORKSTATION_ID", queueCommentDto.getWorkStationId());
                PopulateDBParameter(param[6], "CREATE_USERID", queueCommentDto.getCreateUserId());
                PopulateDBParameter(param[7], "CREATE_TS", queueCommentDto.getCreateTS());
                PopulateDBParameter(param[8], "LAST_UPD_TS", queueCommentDto.getLastUpdTs());
                // LAST_UPD_USERID is the only value bound through PopulateDBParameterToUpper
                // rather than PopulateDBParameter.
                PopulateDBParameterToUpper(param[9], "LAST_UPD_USERID", queueCommentDto.getLastUpdUserId());
                PopulateDBParameter(param[10], "QUEUE_ID", queueCommentDto.getQueueID());

                cStmt.Parameters.AddRange(param);
            }
        }

    }
}
