/*
 * Stores per-office notification settings in dbo.MCS_WEB_NOTIFICATION, where the get and update
 * statements identify rows by OFFICE_ID. Insert writes all six columns from a
 * McsWebNotificationDto, and get maps the first row for an office back into a DTO or returns null.
 * Update changes only NOTIFY_F and the last-update pair, so CREATE_TS and CREATE_USERID keep the
 * values first inserted. Each call opens its own connection, fills a parameter array by running
 * index, executes, and closes everything in finally. DbException is logged with the input and
 * rethrown as DaoException.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util;
using System.Data.Common;
using GenUtil.Dto;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Declares no instance fields of its own; each method gets and closes its own connection.
    /// </summary>
    public class McsWebNotificationDaoSql : BasicDaoSql, McsWebNotificationDao
    {
        private static AppLogger logger = new AppLogger(typeof(McsWebNotificationDaoSql));

        //==========================================================================
        // SQLs for operations on MCS_WEB_NOTIFICATION
        //==========================================================================
        private static string SQL_INSERT_MCS_WEB_NOTIFICATION =
            @"Insert into dbo.MCS_WEB_NOTIFICATION
            (CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             NOTIFY_F,
             OFFICE_ID)
            values
            (@CREATE_TS,
             @CREATE_USERID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @NOTIFY_F,
             @OFFICE_ID)";

        /// <summary>
        /// Matches on OFFICE_ID alone. The get method maps only the first row returned, so any
        /// further rows for the same office are not seen.
        /// </summary>
        private static string SQL_GET_MCS_WEB_NOTIFICATION =
            @"Select * from dbo.MCS_WEB_NOTIFICATION
            where OFFICE_ID = @OFFICE_ID";

        /// <summary>
        /// Updates every row for the office, but only NOTIFY_F and the two last-update columns. The
        /// creation columns and OFFICE_ID are never changed here.
        /// </summary>
        private static string SQL_UPDATE_MCS_WEB_NOTIFICATION =
            @"Update dbo.MCS_WEB_NOTIFICATION
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                NOTIFY_F = @NOTIFY_F
            where OFFICE_ID = @OFFICE_ID
";

        //==================================================================
        // Insert a MCS_WEB_NOTIFICATION record
        //==================================================================
        public void insertMcsWebNotificationDto(McsWebNotificationDto mcsWebNotificationDto)
        {
            logger.debug("Entering McsWebNotificationDaoSql.insertMcsWebNotificationDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_WEB_NOTIFICATION);
                // The 6 matches the six calls below and the six placeholders in the insert
                // statement.
                DbParameter[] colParams = CreateDBParameter(cmd, 6);

                int i = 0;
                // Both timestamps and user ids come straight from the DTO, and this class sets
                // none of them, so the caller must fill them before calling.
                PopulateDBParameter(colParams[i++], "CREATE_TS", mcsWebNotificationDto.CreateTs);
                PopulateDBParameter(colParams[i++], "CREATE_USERID", mcsWebNotificationDto.CreateUserid);
                PopulateDBParameter(colParams[i++], "LAST_UPD_TS", mcsWebNotificationDto.LastUpdTs);
                PopulateDBParameter(colParams[i++], "LAST_UPD_USERID", mcsWebNotificationDto.LastUpdUserid);
                // NotifyF is written as given, and rsToDto reads NOTIFY_F back as a string.
                PopulateDBParameter(colParams[i++], "NOTIFY_F", mcsWebNotificationDto.NotifyF);
                PopulateDBParameter(colParams[i++], "OFFICE_ID", mcsWebNotificationDto.OfficeId);

                cmd.Parameters.AddRange(colParams);
                // The affected row count is discarded. A rejection by the database arrives only as
                // a DbException in the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsWebNotificationDaoSql.insertMcsWebNotificationDto()-Data[" + StringUtil.InvokeMethods(mcsWebNotificationDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsWebNotificationDaoSql.insertMcsWebNotificationDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsWebNotificationDaoSql.insertMcsWebNotificationDto()");

        } // insertMcsWebNotificationDto()

        //==================================================================
        // Get a MCS_WEB_NOTIFICATION record
        //==================================================================
        public McsWebNotificationDto getMcsWebNotificationDto(string officeId)
        {
            logger.debug("Entering McsWebNotificationDaoSql.getMcsWebNotificationDto()");

            // only for exceptions handling
            Dictionary<string, object> colMap = new Dictionary<string, object>();
            // Used only to describe the lookup key in the failure log.
            colMap.Add("officeId", officeId);

            McsWebNotificationDto mcsWebNotificationDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_WEB_NOTIFICATION);
                DbParameter[] colParams = CreateDBParameter(cmd, 1);

                int i = 0;
                // The office id is the only filter, and it is passed exactly as the caller
                // supplied it.
                PopulateDBParameter(colParams[i++], "OFFICE_ID", officeId);
                cmd.Parameters.AddRange(colParams);

                reader = cmd.ExecuteReader();
                // One Read only. Without a row for the office, the DTO stays null and null is
                // returned.
                if (reader.Read())
                {
                    mcsWebNotificationDto = rsToDto(reader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsWebNotificationDaoSql.getMcsWebNotificationDto()-Data[" + StringUtil.GiveStringOfParas(colMap) + "]:" + ex.Message);
                throw new DaoException("Exception in McsWebNotificationDaoSql.getMcsWebNotificationDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(reader != null) { reader.Close(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsWebNotificationDaoSql.getMcsWebNotificationDto()");
            // Null means the office has no notification row. Callers would insert rather than
            // update in that case, since an update on a missing office changes nothing.
            return mcsWebNotificationDto;

        } // getMcsWebNotificationDto()

        //==================================================================
        // Update a MCS_WEB_NOTIFICATION record
        //==================================================================
        public void updateMcsWebNotificationDto(McsWebNotificationDto mcsWebNotificationDto)
        {
            logger.debug("Entering McsWebNotificationDaoSql.updateMcsWebNotificationDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_WEB_NOTIFICATION);
                // Four placeholders: three set values plus the OFFICE_ID used in the where clause.
                DbParameter[] colParams = CreateDBParameter(cmd, 4);

                int i = 0;
                PopulateDBParameter(colParams[i++], "LAST_UPD_TS", mcsWebNotificationDto.LastUpdTs);
                PopulateDBParameter(colParams[i++], "LAST_UPD_USERID", mcsWebNotificationDto.LastUpdUserid);
                PopulateDBParameter(colParams[i++], "NOTIFY_F", mcsWebNotificationDto.NotifyF);
                // The row is chosen by the DTO's own OfficeId. An id with no row updates nothing
                // and raises no error.
                PopulateDBParameter(colParams[i++], "OFFICE_ID", mcsWebNotificationDto.OfficeId);

                cmd.Parameters.AddRange(colParams);
                // The number of updated rows is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsWebNotificationDaoSql.updateMcsWebNotificationDto()-Data[" + StringUtil.InvokeMethods(mcsWebNotificationDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsWebNotificationDaoSql.updateMcsWebNotificationDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure. The command is disposed first, then the
                // connection is closed.
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsWebNotificationDaoSql.updateMcsWebNotificationDto()");

        } // updateMcsWebNotificationDto()

        //==================================================================
        // Convert from ResultSet to Dto object
        //==================================================================
        private McsWebNotificationDto rsToDto(DbDataReader dr)
        {
            McsWebNotificationDto dto = null;
            // A null reader gives a null DTO. The only caller passes a reader already positioned
            // on a row.
            if(dr != null)
            {
                dto = new McsWebNotificationDto();
                // Both timestamp columns are read as DateTime, and the user id and flag columns as
                // strings.
                dto.CreateTs = getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.NotifyF = getStringValue(dr, "NOTIFY_F");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return dto;

        } // rsToDto()

    } // class
} // namespace
