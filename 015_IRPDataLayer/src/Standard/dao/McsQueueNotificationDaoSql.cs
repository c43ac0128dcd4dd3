/*
 * Provides insert, read, update and delete of MCS_QUEUE_NOTIFICATION rows keyed by
 * NOTIFICATION_ID, plus getMaxUid, which runs the stored procedure named by SQL_MAX_UID and
 * returns the first column of its first row. Each method opens its own connection through the
 * injected IDao, binds named parameters, runs one statement and releases everything in finally, so
 * no connection or transaction spans two calls. Insert and update send all nine columns from the
 * DTO, and reads map the columns back through rsToDto. Database errors in the CRUD methods are
 * logged with the input data and rethrown as DaoException, while getMaxUid wraps every exception
 * type in a plain Exception.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard;


namespace IRPDataLayer.Standard.Dao
{
    public class McsQueueNotificationDaoSql : BasicDao, McsQueueNotificationDao
    {
        /// <summary>
        /// Stores the IDao used for every connection, command, parameter and column read, and sets
        /// the logger and _isInitialized fields inherited from BasicDao.
        /// </summary>
        public McsQueueNotificationDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsQueueNotificationDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one row using the caller's NotificationId; nothing here generates the key or
        /// checks for an existing row with it. The nine values map one to one onto the column list
        /// of SQL_INSERT_MCS_QUEUE_NOTIFICATION.
        /// </summary>
        public void insertMcsQueueNotificationDto(McsQueueNotificationDto mcsQueueNotificationDto)
        {
            logger.debug("Entering McsQueueNotificationDaoSql.insertMcsQueueNotificationDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_QUEUE_NOTIFICATION);
                // The count of 9 must match the number of PopulateIDbDataParameter calls below,
                // which fill the slots in order through seq++; adding a column means raising the
                // count and adding both a call and a SQL placeholder. An index past the array end
                // throws IndexOutOfRangeException, which the DbException handler does not catch.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int seq = 0;
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "CREATE_TS", mcsQueueNotificationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "CREATE_USERID", mcsQueueNotificationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "EMAIL_ID", mcsQueueNotificationDto.EmailId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_DATE", mcsQueueNotificationDto.NotificationDate);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_ID", mcsQueueNotificationDto.NotificationId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_TYPE", mcsQueueNotificationDto.NotificationType);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "OFFICE_ID", mcsQueueNotificationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "QUEUE_ID", mcsQueueNotificationDto.QueueId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "WORKSTATION_ID", mcsQueueNotificationDto.WorkstationId);
                _daoImpl.AddRange(cmd, prm);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log line includes the DTO's data from SerializationUtil.InvokeMethods, and
                // the DbException is then wrapped in DaoException with the original as inner
                // exception; other exception types, such as a NullReferenceException from a null
                // DTO, pass through unlogged and unwrapped.
                logger.fatal("Exception in McsQueueNotificationDaoSql.insertMcsQueueNotificationDto()-Data[" + SerializationUtil.InvokeMethods(mcsQueueNotificationDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsQueueNotificationDaoSql.insertMcsQueueNotificationDto():" + e.Message, e);
            }
            finally
            {
                // Runs whether or not the statement succeeded; the null checks cover a failure
                // before the command or connection was created.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsQueueNotificationDaoSql.insertMcsQueueNotificationDto()");
        }

        /// <summary>
        /// Returns the first row matching notificationId, or null when none matches; the paras
        /// dictionary exists only to put the id into the error log.
        /// </summary>
        public McsQueueNotificationDto getMcsQueueNotificationDto(int notificationId)
        {
            logger.debug("Entering McsQueueNotificationDaoSql.getMcsQueueNotificationDto()");
            Dictionary<string, Object> paras = new Dictionary<string, Object>();
            paras.Add("notificationId", notificationId);

            McsQueueNotificationDto dto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_QUEUE_NOTIFICATION);

                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int seq = 0;
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_ID", notificationId);
                _daoImpl.AddRange(cmd, prm);
                dr = cmd.ExecuteReader();
                // Only one row is read, because NOTIFICATION_ID is the filter key; any further
                // matching rows are ignored.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsQueueNotificationDaoSql.getMcsQueueNotificationDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new DaoException("Exception in McsQueueNotificationDaoSql.getMcsQueueNotificationDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsQueueNotificationDaoSql.getMcsQueueNotificationDto()");
            return dto;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose NOTIFICATION_ID equals the DTO's, so
        /// fields the caller left unset are written with whatever values the DTO holds rather than
        /// skipped. If no row has that id, nothing changes, and the affected-row count from
        /// ExecuteNonQuery is discarded, so the caller gets no signal.
        /// </summary>
        public void updateMcsQueueNotificationDto(McsQueueNotificationDto mcsQueueNotificationDto)
        {
            logger.debug("Entering McsQueueNotificationDaoSql.updateMcsQueueNotificationDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_QUEUE_NOTIFICATION);
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int seq = 0;
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "CREATE_TS", mcsQueueNotificationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "CREATE_USERID", mcsQueueNotificationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "EMAIL_ID", mcsQueueNotificationDto.EmailId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_DATE", mcsQueueNotificationDto.NotificationDate);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_TYPE", mcsQueueNotificationDto.NotificationType);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "OFFICE_ID", mcsQueueNotificationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "QUEUE_ID", mcsQueueNotificationDto.QueueId);
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "WORKSTATION_ID", mcsQueueNotificationDto.WorkstationId);
                // NOTIFICATION_ID appears only in the WHERE clause; it selects the row and is
                // never changed by this update.
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_ID", mcsQueueNotificationDto.NotificationId);
                _daoImpl.AddRange(cmd, prm);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsQueueNotificationDaoSql.updateMcsQueueNotificationDto()-Data[" + SerializationUtil.InvokeMethods(mcsQueueNotificationDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsQueueNotificationDaoSql.updateMcsQueueNotificationDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsQueueNotificationDaoSql.updateMcsQueueNotificationDto()");
        }

        /// <summary>
        /// Deletes the row with this id; a missing id deletes nothing and raises no error, since
        /// the affected-row count is ignored.
        /// </summary>
        public void deleteMcsQueueNotificationDto(int notificationId)
        {
            logger.debug("Entering McsQueueNotificationDaoSql.deleteMcsQueueNotificationDto()");
            Dictionary<string, Object> paras = new Dictionary<string, Object>();
            paras.Add("notificationId", notificationId);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_QUEUE_NOTIFICATION);
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int seq = 0;
                _daoImpl.PopulateIDbDataParameter(prm[seq++], "NOTIFICATION_ID", notificationId);
                _daoImpl.AddRange(cmd, prm);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsQueueNotificationDaoSql.deleteMcsQueueNotificationDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new DaoException("Exception in McsQueueNotificationDaoSql.deleteMcsQueueNotificationDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsQueueNotificationDaoSql.deleteMcsQueueNotificationDto()");
        }


        /// <summary>
        /// Maps a row from the SELECT * query by column name, so these names must match the table's
        /// columns; it returns null only for a null reader.
        /// </summary>
        private McsQueueNotificationDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");
            McsQueueNotificationDto dto = null;
            if (dr != null)
            {
                dto = new McsQueueNotificationDto();
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.EmailId = _daoImpl.getStringValue(dr, "EMAIL_ID");
                dto.NotificationDate = _daoImpl.getDateTimeValue(dr, "NOTIFICATION_DATE");
                dto.NotificationId = _daoImpl.getIntValue(dr, "NOTIFICATION_ID");
                dto.NotificationType = _daoImpl.getStringValue(dr, "NOTIFICATION_TYPE");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.QueueId = _daoImpl.getIntValue(dr, "QUEUE_ID");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return dto;
        }

        /// <summary>
        /// Runs the stored procedure named by SQL_MAX_UID and returns the first column of its first
        /// row converted to int; if the procedure returns no row, the initial value 1 is returned.
        /// A DBNull in that column makes Convert.ToInt32 throw InvalidCastException, which is
        /// wrapped like any other failure.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering McsQueueNotificationDaoSql.getMaxUid()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dataReader = null;
            int nextId = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, SQL_MAX_UID);
                // The command text is a procedure name, not a SQL statement, so CommandType must
                // be StoredProcedure for it to run.
                cmd.CommandType = CommandType.StoredProcedure;
                dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    nextId = Convert.ToInt32(dataReader.GetValue(0));
                }

            }
            catch (Exception e)
            {
                // Unlike the other methods, every exception type is caught here and rethrown as a
                // plain Exception with the original as inner exception.
                logger.fatal("Exception in  McsQueueNotificationDaoSql.getMaxUid() - Exception @ " + e);
                throw new Exception("Exception @ McsQueueNotificationDaoSql.getMaxUid() @ " + e.Message, e);
            }
            finally
            {
                // Each object is released only if it was created, since any step in the try may
                // have thrown first.
                if (conn != null)
                    conn.Close();
                if (dataReader != null)
                    dataReader.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting McsQueueNotificationDaoSql.getMaxUid()");
            return nextId;
        }
        /// <summary>
        /// The column list and placeholders follow the same order as the parameters bound in
        /// insertMcsQueueNotificationDto.
        /// </summary>
        private static string SQL_INSERT_MCS_QUEUE_NOTIFICATION = @"Insert into " + BasicDao.SCHEMA_TRANS + @".MCS_QUEUE_NOTIFICATION
            (CREATE_TS,
             CREATE_USERID,
             EMAIL_ID,
             NOTIFICATION_DATE,
             NOTIFICATION_ID,
             NOTIFICATION_TYPE,
             OFFICE_ID,
             QUEUE_ID,
             WORKSTATION_ID)
            values
            ( @CREATE_TS,
				@CREATE_USERID,
				@EMAIL_ID,
				@NOTIFICATION_DATE,
				@NOTIFICATION_ID,
				@NOTIFICATION_TYPE,
				@OFFICE_ID,
				@QUEUE_ID,
				@WORKSTATION_ID)";

        /// <summary>
        /// SELECT * returns every column; rsToDto picks the nine it needs by name.
        /// </summary>
        private static string SQL_GET_MCS_QUEUE_NOTIFICATION = @"Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_QUEUE_NOTIFICATION
            where NOTIFICATION_ID = @NOTIFICATION_ID";

        private static string SQL_UPDATE_MCS_QUEUE_NOTIFICATION = @"Update " + BasicDao.SCHEMA_TRANS + @".MCS_QUEUE_NOTIFICATION
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                EMAIL_ID = @EMAIL_ID,
                NOTIFICATION_DATE = @NOTIFICATION_DATE,
                NOTIFICATION_TYPE = @NOTIFICATION_TYPE,
                OFFICE_ID = @OFFICE_ID,
                QUEUE_ID = @QUEUE_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where NOTIFICATION_ID = @NOTIFICATION_ID";

        private static string SQL_DELETE_MCS_QUEUE_NOTIFICATION = @"Delete from " + BasicDao.SCHEMA_TRANS + @".MCS_QUEUE_NOTIFICATION
            where NOTIFICATION_ID = @NOTIFICATION_ID";
        /// <summary>
        /// Prefixed with the SCHEMA constant rather than SCHEMA_TRANS, and holds only a procedure
        /// name, which getMaxUid executes as a stored procedure.
        /// </summary>
        private static string SQL_MAX_UID = SCHEMA + ".SEQUENCE_Q_NOTIFICATION_ID";

    }
}
