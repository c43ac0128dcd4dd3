/*
 * Reads and writes rows of coo.MCS_QUEUE_NOTIFICATION and maps them to and from
 * ODQueueNotificationDto. GetMaxNotificationId supplies a candidate id one above the largest
 * stored. insertQueueNotification writes whatever NOTIFICATION_ID the DTO already carries, and
 * binds its fourteen values through setStatement. Reads take either the highest-numbered
 * notification for a queue or the row matching both a queue id and a notification id, and rsToDto
 * turns the reader's current row into a DTO. Each public method opens its own connection from the
 * base class, runs one statement, logs any exception and rethrows it as DaoException, and closes
 * the connection in finally.
 */
using System;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class ODQueueNotificationDaoSql : BasicDaoSql, ODQueueNotificationDao
    {
        private static AppLogger logger = new AppLogger(typeof(ODQueueNotificationDaoSql));
        /// <summary>
        /// The fourteen placeholders here are the names setStatement gives its parameters, so a
        /// column added to this statement needs a matching parameter there and a larger array size.
        /// </summary>
        private static String SQL_INSERT_WORK_QUEUE = " INSERT INTO coo.MCS_QUEUE_NOTIFICATION \r\n" +
                                                      "             (NOTIFICATION_ID,QUEUE_UID,USER_ID,USER_NAME,NOTIFICATION_TYPE,NOTIFICATION_DATE,ALERT_NOTIFICATION_RECEIPT,EMAIL_ID,\r\n" +
                                                      "             WORKSTATION_ID,CREATE_USERID,CREATE_TS,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID) \r\n" +
                                                      "             VALUES (@NOTIFICATION_ID,@QUEUE_UID,@USER_ID,@USER_NAME,@NOTIFICATION_TYPE,@NOTIFICATION_DATE,@ALERT_NOTIFICATION_RECEIPT,@EMAIL_ID,\r\n" +
                                                      "             @WORKSTATION_ID,@CREATE_USERID,@CREATE_TS,@LAST_UPD_TS ,@LAST_UPD_USERID,@OFFICE_ID)";
        /// <summary>
        /// On an empty table MAX yields NULL and NULL + 1 stays NULL, so the scalar comes back as
        /// DBNull rather than a number.
        /// </summary>
        string getMaxNotificationId = " SELECT MAX(NOTIFICATION_ID)+ 1 AS NOTIFICATION_ID FROM coo.MCS_QUEUE_NOTIFICATION";
        public ODQueueNotificationDaoSql() : base()
        { }
        /// <summary>
        /// Returns the next notification id. With stored ids 5, 17 and 41 the query yields 42. With
        /// no rows it yields DBNull, which becomes 1. Nothing is reserved or written.
        /// </summary>
        public int GetMaxNotificationId()
        {
            logger.debug("Entering in ODWorkQueueDaoDb2sp.GetMaxNotificationId()");
            int notificationId = 0;
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, getMaxNotificationId);

                // The DBNull test is what turns the empty-table case into 1, because
                // Convert.ToInt32 throws on DBNull.
                notificationId = cmd.ExecuteScalar() == System.DBNull.Value ? 1 : Convert.ToInt32(cmd.ExecuteScalar());

            }
            catch (Exception e)
            {
                logger.fatal("Excepton in ODWorkQueueDaoDb2sp.GetMaxNotificationId()-" + e.Message, e);
                // The original exception is kept as the inner exception, so callers catching
                // DaoException can still reach the database error.
                throw new DaoException("Exception in ODWorkQueueDaoDb2sp.GetMaxNotificationId()-" + e.Message, e);
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                // Runs on success and on failure alike, so the connection opened in the try block
                // is always released before the method returns or throws.
                if (conn != null) { conn.Close(); }
            }
            logger.debug("Exiting from ODWorkQueueDaoDb2sp.GetMaxNotificationId()");
            return notificationId;
        }
        /// <summary>
        /// Writes one notification row using the DTO's NOTIFICATION_ID exactly as given. No id is
        /// generated or checked here, so any rejection by the database surfaces as DaoException.
        /// </summary>
        public void insertQueueNotification(ODQueueNotificationDto queueNotifDto)
        {
            logger.debug("Entering in ODWorkQueueDaoDb2sp.insertQueueNotification()");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_WORK_QUEUE);
                // Passing null as the method name is what makes setStatement attach the
                // parameters; any other value would leave the command with none.
                setStatement(null, cmd, queueNotifDto);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The failure log includes every getter value of the DTO, produced by
                // StringUtil.InvokeMethods, so the rejected row can be reconstructed from the log.
                logger.fatal("Excepton ODWorkQueueDaoDb2sp.insertQueueNotification()-Data[" + StringUtil.InvokeMethods(queueNotifDto) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODWorkQueueDaoDb2sp.insertQueueNotification() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of ODWorkQueueDaoDb2sp.insertQueueNotification()");
        }
        /// <summary>
        /// Builds the fourteen parameters for the insert from the DTO's getters and attaches them
        /// to the command. Parameters are added only when methodName is null. For any other value
        /// the array is created but never added to cStmt.Parameters.
        /// </summary>
        public void setStatement(String methodName, DbCommand cStmt, ODQueueNotificationDto queueNotifDto)
        {
            DbParameter[] parameter = CreateDBParameter(cStmt, 14);
            if (methodName == null)
            {
                // The array order differs from the column order of the INSERT. Each value reaches
                // its placeholder through the name passed here, not through its position.
                PopulateDBParameter(parameter[0], "QUEUE_UID", queueNotifDto.getQueueId());
                PopulateDBParameter(parameter[1], "NOTIFICATION_ID", queueNotifDto.getNotificationId());
                PopulateDBParameter(parameter[2], "USER_ID", queueNotifDto.getUserId());
                PopulateDBParameter(parameter[3], "USER_NAME", queueNotifDto.getUserName());
                PopulateDBParameter(parameter[4], "NOTIFICATION_TYPE", queueNotifDto.getNotificationType());
                PopulateDBParameter(parameter[5], "NOTIFICATION_DATE", queueNotifDto.getNotificationDate());
                PopulateDBParameter(parameter[6], "ALERT_NOTIFICATION_RECEIPT", queueNotifDto.getAlertNotificationRec());
                PopulateDBParameter(parameter[7], "EMAIL_ID", queueNotifDto.getEmailID());
                PopulateDBParameter(parameter[8], "WORKSTATION_ID", queueNotifDto.getWorkStationId());
                PopulateDBParameter(parameter[9], "CREATE_USERID", queueNotifDto.getCreateUserId());
                PopulateDBParameter(parameter[10], "CREATE_TS", queueNotifDto.getCreateTS());
                PopulateDBParameter(parameter[11], "LAST_UPD_TS", queueNotifDto.getLastUpdTs());
                // Only these two columns go through the ToUpper variant on insert.
                // updateQueueNotificationDto binds the same two columns with plain
                // PopulateDBParameter.
                PopulateDBParameterToUpper(parameter[12], "LAST_UPD_USERID", queueNotifDto.getLastUpdUserId());
                PopulateDBParameterToUpper(parameter[13], "OFFICE_ID", queueNotifDto.getOfficeId());

                cStmt.Parameters.AddRange(parameter);
            }
        }

        /// <summary>
        /// The subquery picks the largest NOTIFICATION_ID for the queue. For queue 7 with ids 3, 9
        /// and 12 it picks 12. The outer query then filters on NOTIFICATION_ID alone, not on the
        /// queue. If the queue has no rows the subquery is NULL and nothing matches.
        /// </summary>
        private static String SQL_GET_QUEUE_NOTIFICATION_DTO = "SELECT * FROM coo.MCS_QUEUE_NOTIFICATION WHERE\r\n        NOTIFICATION_ID=(SELECT MAX(NOTIFICATION_ID) FROM coo.MCS_QUEUE_NOTIFICATION WHERE QUEUE_UID=@QUEUE_UID)";

        /// <summary>
        /// Returns null when the query yields no rows. Otherwise it returns the DTO built from the
        /// last row read.
        /// </summary>
        public ODQueueNotificationDto getQueueNotificationDto(int queueId)
        {
            logger.debug("Entering in ODQueueNotificationDaoDb2sp.getQueueNotificationDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            ODQueueNotificationDto queueNotificationDto = null;
            // The dictionary is only for the failure log message; it plays no part in the query.
            Dictionary<String, object> inputValues = new Dictionary<String, object>();
            inputValues.Add("queueId", queueId);
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_QUEUE_NOTIFICATION_DTO);
                DbParameter[] parameters = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parameters[0], "QUEUE_UID", queueId);

                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();
                // Each row read replaces the previous DTO. If several rows share the selected
                // NOTIFICATION_ID, from any queue, the last one read is the one returned.
                while (dr.Read())
                {
                    queueNotificationDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODQueueNotificationDaoDb2sp.getQueueNotificationDto()-Data[" + StringUtil.GiveStringOfParas(inputValues) + "]" + e.Message, e);
                throw new DaoException("Exception : ODQueueNotificationDaoDb2sp.getQueueNotificationDto() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of ODQueueNotificationDaoDb2sp.getQueueNotificationDto()");
            return queueNotificationDto;
        }
        /// <summary>
        /// Maps the reader's current row to a new DTO, so the caller must already have called
        /// Read() and got true. A null reader gives null. Every column name read here must be
        /// present in the SELECT * result.
        /// </summary>
        private ODQueueNotificationDto rsToDto(DbDataReader rs)
        {
            ODQueueNotificationDto queueNotificationDto = null;
            if (rs != null)
            {
                queueNotificationDto = new ODQueueNotificationDto();
                queueNotificationDto.setNotificationId(getIntValue(rs, "NOTIFICATION_ID"));
                queueNotificationDto.setQueueId(getIntValue(rs, "QUEUE_UID"));
                queueNotificationDto.setUserId(getStringValue(rs, "USER_ID"));
                queueNotificationDto.setUserName(getStringValue(rs, "USER_NAME"));
                queueNotificationDto.setNotificationType(getStringValue(rs, "NOTIFICATION_TYPE"));
                queueNotificationDto.setAlertNotificationRec(getStringValue(rs, "ALERT_NOTIFICATION_RECEIPT"));
                queueNotificationDto.setEmailID(getStringValue(rs, "EMAIL_ID"));
                queueNotificationDto.setNotificationDate(getDateTimeValue(rs, "NOTIFICATION_DATE"));
                queueNotificationDto.setWorkStationId(getStringValue(rs, "WORKSTATION_ID"));
                queueNotificationDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
                queueNotificationDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                queueNotificationDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                queueNotificationDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                queueNotificationDto.OfficeId = getStringValue(rs, "OFFICE_ID");
            }
            return queueNotificationDto;
        }
        private static String SQL_GET_QUEUE_NOTIFICATION_DTO_BY_QUEUE_UID_NOTIFICATION_ID = "SELECT * FROM coo.MCS_QUEUE_NOTIFICATION WHERE QUEUE_UID=@QUEUE_UID AND NOTIFICATION_ID=@NOTIFICATION_ID";
        /// <summary>
        /// Returns the notification matched on both the queue id and the notification id, or null
        /// when no such row exists.
        /// </summary>
        public ODQueueNotificationDto getQueueNotificationDtoByQueueIdNotificationId(int queueId, int notificationId)
        {
            logger.debug("Entering in ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            ODQueueNotificationDto queueNotificationDto = null;
            // The index advances with each populate call, so the parameter slots fill in call
            // order and the array size passed to CreateDBParameter must equal the number of calls.
            int i = 0;
            Dictionary<String, object> inputValues = new Dictionary<String, object>();
            inputValues.Add("QueueId", queueId);
            inputValues.Add("NotificationId", notificationId);
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_QUEUE_NOTIFICATION_DTO_BY_QUEUE_UID_NOTIFICATION_ID);
                DbParameter[] parameters = CreateDBParameter(cmd, 2);
                PopulateDBParameter(parameters[i++], "QUEUE_UID", queueId);
                PopulateDBParameter(parameters[i++], "NOTIFICATION_ID", notificationId);
                cmd.Parameters.AddRange(parameters);
                dr = cmd.ExecuteReader();
                // Reads at most one row. If the pair matched several rows, only the first returned
                // is mapped.
                if (dr.Read())
                {
                    queueNotificationDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId()-Data[" + StringUtil.GiveStringOfParas(inputValues) + "]" + e.Message, e);
                throw new DaoException("Exception : ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId()");
            return queueNotificationDto;
        }
        private static String SQL_DELETE_QUEUE_NOTIFICATION_DTO_BY_QUEUE_UID_NOTIFICATION_ID = "DELETE FROM coo.MCS_QUEUE_NOTIFICATION WHERE QUEUE_UID=@QUEUE_UID AND NOTIFICATION_ID=@NOTIFICATION_ID";
        /// <summary>
        /// Deletes every row matching both ids. The affected-row count from ExecuteNonQuery is
        /// discarded, so matching zero rows is not an error. The returned value is the null the
        /// local starts with.
        /// </summary>
        public ODQueueNotificationDto deleteQueueNotificationDto(int queueId, int notificationId)
        {
            logger.debug("Entering in ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId()");
            DbConnection conn = null;
            DbCommand cmd = null;
            ODQueueNotificationDto queueNotificationDto = null;
            int i = 0;
            Dictionary<String, object> inputValues = new Dictionary<String, object>();
            inputValues.Add("QueueId", queueId);
            inputValues.Add("NotificationId", notificationId);
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_QUEUE_NOTIFICATION_DTO_BY_QUEUE_UID_NOTIFICATION_ID);
                DbParameter[] parameters = CreateDBParameter(cmd, 2);
                PopulateDBParameter(parameters[i++], "QUEUE_UID", queueId);
                PopulateDBParameter(parameters[i++], "NOTIFICATION_ID", notificationId);
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId()-Data[" + StringUtil.GiveStringOfParas(inputValues) + "]" + e.Message, e);
                throw new DaoException("Exception : ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of ODQueueNotificationDaoSql.getQueueNotificationDtoByQueueIdNotificationId()");
            return queueNotificationDto;
        }

        /// <summary>
        /// The WHERE clause reuses the same two parameters that SET assigns to NOTIFICATION_ID and
        /// QUEUE_UID. Those key columns are therefore rewritten with the values they already hold,
        /// and this statement cannot move a row to another queue or id.
        /// </summary>
        private static String SQL_UPDATE_QUEUE_NOTIFICATION_DTO = "UPDATE coo.MCS_QUEUE_NOTIFICATION\r\n                        SET  NOTIFICATION_ID = @NOTIFICATION_ID\r\n                            ,QUEUE_UID= @QUEUE_UID\r\n                            ,USER_ID= @USER_ID\r\n                            ,USER_NAME= @USER_NAME\r\n                            ,NOTIFICATION_TYPE= @NOTIFICATION_TYPE\r\n                            ,NOTIFICATION_DATE = @NOTIFICATION_DATE\r\n                            ,ALERT_NOTIFICATION_RECEIPT = @ALERT_NOTIFICATION_RECEIPT\r\n                            ,EMAIL_ID= @EMAIL_ID\r\n                            ,WORKSTATION_ID = @WORKSTATION_ID\r\n                            ,CREATE_TS = @CREATE_TS\r\n                            ,CREATE_USERID= @CREATE_USERID\r\n                            ,LAST_UPD_TS = @LAST_UPD_TS\r\n                            ,LAST_UPD_USERID = @LAST_UPD_USERID\r\n                            ,OFFICE_ID = @OFFICE_ID\r\n                       WHERE NOTIFICATION_ID=@NOTIFICATION_ID\r\n                                      AND\r\n                            QUEUE_UID=@QUEUE_UID ";

        /// <summary>
        /// Overwrites all fourteen columns of the row keyed by the DTO's queue id and notification
        /// id, reading the values through properties. If no row matches, nothing changes and no
        /// error is raised.
        /// </summary>
        public void updateQueueNotificationDto(ODQueueNotificationDto workQueueNotificationDto)
        {
            logger.debug("Entering in ODQueueNotificationDaoSql.updateQueueNotificationDto()");
            DbConnection conn = null;
            DbCommand cmd = null;
            int i = 0;
            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_QUEUE_NOTIFICATION_DTO);
                DbParameter[] parameter = CreateDBParameter(cmd, 14);
                PopulateDBParameter(parameter[i++], "QUEUE_UID", workQueueNotificationDto.QueueId);
                PopulateDBParameter(parameter[i++], "NOTIFICATION_ID", workQueueNotificationDto.NotificationId);
                PopulateDBParameter(parameter[i++], "USER_ID", workQueueNotificationDto.UserId);
                PopulateDBParameter(parameter[i++], "USER_NAME", workQueueNotificationDto.UserName);
                PopulateDBParameter(parameter[i++], "NOTIFICATION_TYPE", workQueueNotificationDto.NotificationType);
                PopulateDBParameter(parameter[i++], "NOTIFICATION_DATE", workQueueNotificationDto.NotificationDate);
                PopulateDBParameter(parameter[i++], "ALERT_NOTIFICATION_RECEIPT", workQueueNotificationDto.AlertNotificationRec);
                PopulateDBParameter(parameter[i++], "EMAIL_ID", workQueueNotificationDto.EmailID);
                PopulateDBParameter(parameter[i++], "WORKSTATION_ID", workQueueNotificationDto.WorkStationId);
                PopulateDBParameter(parameter[i++], "CREATE_USERID", workQueueNotificationDto.CreateUserId);
                PopulateDBParameter(parameter[i++], "CREATE_TS", workQueueNotificationDto.CreateTS);
                PopulateDBParameter(parameter[i++], "LAST_UPD_TS", workQueueNotificationDto.LastUpdTs);
                PopulateDBParameter(parameter[i++], "LAST_UPD_USERID", workQueueNotificationDto.LastUpdUserId);
                PopulateDBParameter(parameter[i++], "OFFICE_ID", workQueueNotificationDto.OfficeId);
                cmd.Parameters.AddRange(parameter);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Unlike the other methods, this failure log carries no DTO data, only the
                // exception message.
                logger.fatal("Excepton ODQueueNotificationDaoSql.updateQueueNotificationDto()-Data[" + "" + "]" + e.Message, e);
                throw new DaoException("Exception : ODQueueNotificationDaoSql.updateQueueNotificationDto()() : " + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting of ODQueueNotificationDaoSql.updateQueueNotificationDto()");
        }
    }
}
