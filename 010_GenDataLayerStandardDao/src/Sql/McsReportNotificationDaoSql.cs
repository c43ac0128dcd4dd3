/*
 * Reads and writes rows of the MCS_REPORT_NOTIFICATION table in the SCHEMA_TRANS schema through
 * the IDao given to the constructor, which supplies connections, commands, parameters and typed
 * column readers. Every public method follows the same path: it opens a connection, builds a
 * command from one of the static SQL strings, creates a parameter array sized to that statement,
 * fills it by column name, attaches it, executes it, and closes everything in finally. Any
 * exception is logged as fatal with the input data and rethrown wrapped in a DaoException. Single
 * rows are keyed by REPORTNAME, TEMPLATE_TYPE and UID1, and the two mapping helpers differ only in
 * whether the DTO's Uid comes from UID1 or UID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements McsReportNotificationDao on top of BasicDao; it keeps no state beyond what the
    /// constructor assigns, and each call opens and closes its own connection.
    /// </summary>
    public class McsReportNotificationDaoSql : BasicDao, McsReportNotificationDao
    {
        // sql strings
        static string SQL_INSERT_MCS_REPORT_NOTIFICATION = "Insert into " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION"
                                                           + @"
            (APPLICATION,
             CREATE_TS,
             CREATE_USERID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             REPORT_DESC,
             REPORT_OWNER,
             REPORT_RECIPIENT_EMAIL,
             REPORT_SENDER_EMAIL,
             REPORTNAME,
             TEMPLATE_ID,
             TEMPLATE_TYPE,
             TEMPLATE_VERSION,
             UID1,WORKSTATION_ID,UID)
            values
            (@APPLICATION,@CREATE_TS,@CREATE_USERID,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@REPORT_DESC,@REPORT_OWNER,@REPORT_RECIPIENT_EMAIL,@REPORT_SENDER_EMAIL,@REPORTNAME,@TEMPLATE_ID,@TEMPLATE_TYPE,@TEMPLATE_VERSION,@UID1,@WORKSTATION_ID,@UID)";

        /// <summary>
        /// Looks up by the three key columns; because of SELECT *, rsToDto reads the columns by
        /// name, so their order in the table does not matter.
        /// </summary>
        static string SQL_GET_MCS_REPORT_NOTIFICATION = "Select * from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION"
                                                        + @"
            where REPORTNAME =@REPORTNAME
              and TEMPLATE_TYPE =@TEMPLATE_TYPE
              and UID1 =@UID1";

        /// <summary>
        /// Rewrites every non-key column from the DTO, including CREATE_TS and CREATE_USERID; the
        /// UID column is not in the SET list, so an update leaves it as it was inserted. The WHERE
        /// clause uses the same three-column key as the select and delete.
        /// </summary>
        static string SQL_UPDATE_MCS_REPORT_NOTIFICATION = "Update " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION"
                                                           + @"
            set APPLICATION =@APPLICATION,
                CREATE_TS =@CREATE_TS,
                CREATE_USERID =@CREATE_USERID,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                REPORT_DESC =@REPORT_DESC,
                REPORT_OWNER =@REPORT_OWNER,
                REPORT_RECIPIENT_EMAIL =@REPORT_RECIPIENT_EMAIL,
                REPORT_SENDER_EMAIL =@REPORT_SENDER_EMAIL,
                TEMPLATE_ID =@TEMPLATE_ID,
                TEMPLATE_VERSION =@TEMPLATE_VERSION,WORKSTATION_ID=@WORKSTATION_ID
            where REPORTNAME =@REPORTNAME
              and TEMPLATE_TYPE =@TEMPLATE_TYPE
              and UID1 =@UID1
";

        /// <summary>
        /// Removes every row that matches the three-column key; when nothing matches, the statement
        /// simply affects zero rows.
        /// </summary>
        static string SQL_DELETE_MCS_REPORT_NOTIFICATION = "Delete from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION"
                                                           + @"
            where REPORTNAME =@REPORTNAME
              and TEMPLATE_TYPE =@TEMPLATE_TYPE
              and UID1 =@UID1";
        /// <summary>
        /// Always returns one row whose single column is NULL when no row has this TEMPLATE_ID,
        /// which getmaxUid turns into 0.
        /// </summary>
        static string SQL_GET_MAX_UID = "Select max(UID)  from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION"
                                        + @"
           WHERE TEMPLATE_ID=@TEMPLATE_ID";

        /// <summary>
        /// For one REPORTNAME and APPLICATION pair, picks the row whose UID is the highest among
        /// rows with that pair; each named parameter is bound once but used in both the outer query
        /// and the subquery. If several rows share that top UID, all of them are returned and the
        /// caller reads only the first.
        /// </summary>
        static string SQL_SQL1 = "select *from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION where REPORTNAME=@REPORTNAME and\r\n           APPLICATION=@APPLICATION and UID=(select MAX(UID) from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION where REPORTNAME=@REPORTNAME and APPLICATION=@APPLICATION)";

        /// <summary>
        /// Same pattern as SQL_SQL1, but keyed on TEMPLATE_ID alone and ranked by UID1 rather than
        /// UID.
        /// </summary>
        static string SQL_TO_FETCH_DATA = "select *from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION where TEMPLATE_ID=@TEMPLATE_ID \r\n                       and UID1=(select MAX(UID1) from " + SCHEMA_TRANS + ".MCS_REPORT_NOTIFICATION where TEMPLATE_ID=@TEMPLATE_ID)";


        /// <summary>
        /// Stores the IDao that every method uses for connections and parameter handling, creates
        /// the logger and flags the instance as initialized; these inherited fields are the only
        /// state the methods share.
        /// </summary>
        public McsReportNotificationDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsReportNotificationDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one new row from the DTO. Both email addresses are lowercased before binding, so
        /// a null email throws inside the try and surfaces as a DaoException; all other values are
        /// passed through unchanged.
        /// </summary>
        public void insertMcsReportNotificationDto(McsReportNotificationDto mcsReportNotificationDto)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql.insertMcsReportNotificationDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                // Each call gets a fresh connection from the IDao and closes it in finally, so no
                // connection is held between calls.
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MCS_REPORT_NOTIFICATION);
                // The size must equal the number of parameters filled below; the seventeen slots
                // are indexed with i++, so adding a column means changing this count as well as
                // the SQL.
                IDbDataParameter[] dbParams =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 17);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "APPLICATION", mcsReportNotificationDto.Application);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "CREATE_TS", mcsReportNotificationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "CREATE_USERID", mcsReportNotificationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "LAST_UPD_TS", mcsReportNotificationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "LAST_UPD_USERID",
                    mcsReportNotificationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "OFFICE_ID", mcsReportNotificationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORT_DESC",
                    mcsReportNotificationDto.ReportDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORT_OWNER",
                    mcsReportNotificationDto.ReportOwner);
                // Emails are bound through PopulateDBParameterNoCase after ToLower, so they are
                // stored in lowercase; for example, a value "ABC" is stored as "abc".
                _daoImpl.PopulateDBParameterNoCase(dbParams[i++],
                    "REPORT_RECIPIENT_EMAIL",
                    mcsReportNotificationDto.ReportRecipientEmail.ToLower());
                _daoImpl.PopulateDBParameterNoCase(dbParams[i++],
                    "REPORT_SENDER_EMAIL",
                    mcsReportNotificationDto.ReportSenderEmail.ToLower());
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORTNAME",
                    mcsReportNotificationDto.Reportname);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_ID", mcsReportNotificationDto.TemplateId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_TYPE",
                    mcsReportNotificationDto.TemplateType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_VERSION",
                    mcsReportNotificationDto.TemplateVersion);
                // UID1 here and UID below both take the DTO's Uid, so a freshly inserted row holds
                // the same number in both columns.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "UID1", mcsReportNotificationDto.Uid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "WORKSTATION_ID",
                    mcsReportNotificationDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "UID", mcsReportNotificationDto.Uid);
                // Parameters are attached only after all of them are filled, and the affected-row
                // count from ExecuteNonQuery is not used.
                _daoImpl.AddRange(dbCmd, dbParams);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the log entry so the failing values can be
                // seen, and the original exception is kept as the inner exception of the
                // DaoException.
                logger.fatal("Exception in " +
                             "McsReportNotificationDaoSql.insertMcsReportNotificationDto()" +
                             "-Data[" +
                             SerializationUtil.InvokeMethods(
                                 mcsReportNotificationDto) +
                             "]:" + e.Message);

                throw new DaoException("Exception in " +
                                       "McsReportNotificationDaoSql.insertMcsReportNotificationDto():" +
                                       e.Message, e);
            }
            finally
            {
                // The null-conditional calls cover a failure that happens before the command or
                // connection was created.
                dbCmd?.Dispose();
                dbConn?.Close();
            }

            logger.debug(
                "Exiting " +
                "McsReportNotificationDaoSql.insertMcsReportNotificationDto()");
        }


        /// <summary>
        /// Returns the row with this report name, template type and UID1 value, mapped by rsToDto,
        /// or null when no row matches; only the first row is read.
        /// </summary>
        public McsReportNotificationDto getMcsReportNotificationDto(string
            reportname, string templateType, int uid)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql.getMcsReportNotificationDto()");
            // This map exists only to describe the inputs in the fatal log entry; its keys take no
            // part in the query.
            Dictionary<string, object> parasMap =
                new Dictionary<string, object>();
            parasMap.Add("reportname", reportname);
            parasMap.Add("templateType", templateType);
            parasMap.Add("uid", uid);
            McsReportNotificationDto mcsReportNotificationDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MCS_REPORT_NOTIFICATION);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "REPORTNAME", reportname);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "TEMPLATE_TYPE", templateType);
                // The uid argument binds to UID1, not to the UID column.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++], "UID1", uid);
                _daoImpl.AddRange(dbCmd, dbParams);
                dr = dbCmd.ExecuteReader();
                // A false Read means no matching row, which leaves the result null instead of
                // raising an error.
                if (dr.Read())
                {
                    mcsReportNotificationDto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in " +
                             "McsReportNotificationDaoSql.getMcsReportNotificationDto()" +
                             "-Data[" +
                             SerializationUtil.GiveStringOfParas(parasMap) +
                             "]:" + e.Message);

                throw new DaoException("Exception in " +
                                       "McsReportNotificationDaoSql.getMcsReportNotificationDto():" +
                                       e.Message, e);
            }
            finally
            {
                dbCmd?.Dispose();
                // The reader, command and connection are released in finally whether or not a row
                // was read.
                dr?.Close();
                dbConn?.Close();
            }

            logger.debug(
                "Exiting " +
                "McsReportNotificationDaoSql.getMcsReportNotificationDto()");
            return mcsReportNotificationDto;
        }

        /// <summary>
        /// Overwrites the non-key columns of the row that matches the DTO's Reportname,
        /// TemplateType and Uid (as UID1). Unlike the insert, the email values are bound without
        /// lowercasing, and when no row matches nothing is changed and no error is raised, because
        /// the affected count is not checked.
        /// </summary>
        public void updateMcsReportNotificationDto(McsReportNotificationDto
            mcsReportNotificationDto)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql.updateMcsReportNotificationDto()");
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MCS_REPORT_NOTIFICATION);
                // Sixteen slots: the insert's list minus UID, which this statement does not touch.
                IDbDataParameter[] dbParams =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 16);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "APPLICATION", mcsReportNotificationDto.Application);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "CREATE_TS", mcsReportNotificationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "CREATE_USERID", mcsReportNotificationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "LAST_UPD_TS", mcsReportNotificationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "LAST_UPD_USERID",
                    mcsReportNotificationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "OFFICE_ID", mcsReportNotificationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORT_DESC",
                    mcsReportNotificationDto.ReportDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORT_OWNER",
                    mcsReportNotificationDto.ReportOwner);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORT_RECIPIENT_EMAIL",
                    mcsReportNotificationDto.ReportRecipientEmail);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORT_SENDER_EMAIL",
                    mcsReportNotificationDto.ReportSenderEmail);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_ID", mcsReportNotificationDto.TemplateId);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_VERSION",
                    mcsReportNotificationDto.TemplateVersion);
                // These last key values feed only the WHERE clause, so changing Reportname,
                // TemplateType or Uid on the DTO targets a different row rather than renaming the
                // current one.
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORTNAME",
                    mcsReportNotificationDto.Reportname);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_TYPE",
                    mcsReportNotificationDto.TemplateType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "UID1", mcsReportNotificationDto.Uid);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "WORKSTATION_ID",
                    mcsReportNotificationDto.WorkStationId);
                _daoImpl.AddRange(dbCmd, dbParams);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in " +
                             "McsReportNotificationDaoSql.updateMcsReportNotificationDto()" +
                             "-Data[" +
                             SerializationUtil.InvokeMethods(
                                 mcsReportNotificationDto) +
                             "]:" + e.Message);
                throw new DaoException("Exception in " +
                                       "McsReportNotificationDaoSql.updateMcsReportNotificationDto():" +
                                       e.Message, e);
            }
            finally
            {
                dbCmd?.Dispose();
                dbConn?.Close();
            }

            logger.debug(
                "Exiting " +
                "McsReportNotificationDaoSql.updateMcsReportNotificationDto()");
        }

        /// <summary>
        /// Deletes by the same key as getMcsReportNotificationDto, with uid matched against UID1.
        /// Any failure is logged together with the three inputs and rethrown as a DaoException.
        /// </summary>
        public void deleteMcsReportNotificationDto(string reportname, string
            templateType, int uid)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql.deleteMcsReportNotificationDto()");
            Dictionary<string, object> parasMap =
                new Dictionary<string, object>();
            parasMap.Add("reportname", reportname);
            parasMap.Add("templateType", templateType);
            parasMap.Add("uid", uid);
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MCS_REPORT_NOTIFICATION);
                IDbDataParameter[] dbParams =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "REPORTNAME", reportname);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_TYPE", templateType);
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "UID1", uid);
                _daoImpl.AddRange(dbCmd, dbParams);
                dbCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in " +
                             "McsReportNotificationDaoSql.deleteMcsReportNotificationDto()" +
                             "-Data[" +
                             SerializationUtil.GiveStringOfParas(parasMap) +
                             "]:" + e.Message);
                throw new DaoException("Exception in " +
                                       "McsReportNotificationDaoSql.deleteMcsReportNotificationDto():" +
                                       e.Message, e);
            }
            finally
            {
                dbCmd?.Dispose();
                dbConn?.Close();
            }

            logger.debug(
                "Exiting " +
                "McsReportNotificationDaoSql.deleteMcsReportNotificationDto()");
        }

        /// <summary>
        /// Maps the current reader row to a new DTO, taking Uid from UID1, and returns null only
        /// when given a null reader. The caller must already have called Read successfully, since
        /// the getters read the current row by column name.
        /// </summary>
        private McsReportNotificationDto rsToDto(IDataReader dr)
        {
            McsReportNotificationDto mcsReportNotificationDto = null;
            if (dr != null)
            {
                mcsReportNotificationDto =
                    new McsReportNotificationDto();

                mcsReportNotificationDto.Application =
                    _daoImpl.getStringValue(dr, "APPLICATION");
                mcsReportNotificationDto.CreateTs =
                    _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsReportNotificationDto.CreateUserid =
                    _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsReportNotificationDto.LastUpdTs =
                    _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsReportNotificationDto.LastUpdUserid =
                    _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsReportNotificationDto.OfficeId =
                    _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsReportNotificationDto.ReportDesc =
                    _daoImpl.getStringValue(dr, "REPORT_DESC");
                mcsReportNotificationDto.ReportOwner =
                    _daoImpl.getStringValue(dr, "REPORT_OWNER");
                mcsReportNotificationDto.ReportRecipientEmail =
                    _daoImpl.getStringValue(dr, "REPORT_RECIPIENT_EMAIL");
                mcsReportNotificationDto.ReportSenderEmail =
                    _daoImpl.getStringValue(dr, "REPORT_SENDER_EMAIL");
                mcsReportNotificationDto.Reportname =
                    _daoImpl.getStringValue(dr, "REPORTNAME");
                mcsReportNotificationDto.TemplateId =
                    _daoImpl.getStringValue(dr, "TEMPLATE_ID");
                mcsReportNotificationDto.TemplateType =
                    _daoImpl.getStringValue(dr, "TEMPLATE_TYPE");
                // TEMPLATE_VERSION and UID1 are read as integers, the two timestamps as DateTime
                // values and every other column as a string.
                mcsReportNotificationDto.TemplateVersion =
                    _daoImpl.getIntValue(dr, "TEMPLATE_VERSION");
                mcsReportNotificationDto.Uid =
                    _daoImpl.getIntValue(dr, "UID1");
                mcsReportNotificationDto.WorkStationId =
                    _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                   
            }

            return mcsReportNotificationDto;
        }

        /// <summary>
        /// Returns the largest UID among rows with the given TEMPLATE_ID, or 0 when there are none;
        /// for example, rows with UID 3 and 7 give 7, and an unknown template gives 0.
        /// </summary>
        public int getmaxUid(string templateId)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql().getmaxUid()");
            int dr = 0;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;
            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MAX_UID);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[i++],
                    "TEMPLATE_ID", templateId);
                _daoImpl.AddRange(dbCmd, dbParams);
                reader = dbCmd.ExecuteReader();
                if (reader.Read())
                {
                    // MAX over no rows yields one NULL value rather than no row, so this DBNull
                    // check is what turns an unknown template into 0; Convert.ToInt32 accepts
                    // whatever numeric type the provider returns for the column.
                    dr = reader[0] == DBNull.Value
                        ? 0
                        : Convert.ToInt32(reader[0]);
                }
            }
            catch (Exception e)
            {
                // Here the whole exception, not only its message, is written to the log, and the
                // template id is not included.
                logger.fatal(
                    "Exception in McsReportNotificationDaoSql().getmaxUid():" +
                    e);
                throw new DaoException(
                    "Exception in McsReportNotificationDaoSql().getmaxUid():" +
                    e.Message, e);
            }
            finally
            {
                dbCmd?.Dispose();
                reader?.Close();
                dbConn?.Close();
            }

            logger.debug("Exiting McsReportNotificationDaoSql().getmaxUid()");
            return dr;
        }

        /// <summary>
        /// Same mapping as rsToDto except that Uid is read from the UID column instead of UID1; it
        /// serves getMcsReportNotificationDtobyAppTypandReporname, whose query ranks rows by UID.
        /// </summary>
        private McsReportNotificationDto rsToDtoForEmail(IDataReader dr)
        {
            McsReportNotificationDto mcsReportNotificationDto = null;
            if (dr != null)
            {
                mcsReportNotificationDto =
                    new McsReportNotificationDto();
                mcsReportNotificationDto.Application =
                    _daoImpl.getStringValue(dr, "APPLICATION");
                mcsReportNotificationDto.CreateTs =
                    _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsReportNotificationDto.CreateUserid =
                    _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsReportNotificationDto.LastUpdTs =
                    _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsReportNotificationDto.LastUpdUserid =
                    _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsReportNotificationDto.OfficeId =
                    _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsReportNotificationDto.ReportDesc =
                    _daoImpl.getStringValue(dr, "REPORT_DESC");
                mcsReportNotificationDto.ReportOwner =
                    _daoImpl.getStringValue(dr, "REPORT_OWNER");
                mcsReportNotificationDto.ReportRecipientEmail =
                    _daoImpl.getStringValue(dr, "REPORT_RECIPIENT_EMAIL");
                mcsReportNotificationDto.ReportSenderEmail =
                    _daoImpl.getStringValue(dr, "REPORT_SENDER_EMAIL");
                mcsReportNotificationDto.Reportname =
                    _daoImpl.getStringValue(dr, "REPORTNAME");
                mcsReportNotificationDto.TemplateId =
                    _daoImpl.getStringValue(dr, "TEMPLATE_ID");
                mcsReportNotificationDto.TemplateType =
                    _daoImpl.getStringValue(dr, "TEMPLATE_TYPE");
                mcsReportNotificationDto.TemplateVersion =
                    _daoImpl.getIntValue(dr, "TEMPLATE_VERSION");
                mcsReportNotificationDto.Uid =
                    _daoImpl.getIntValue(dr, "UID");
                mcsReportNotificationDto.WorkStationId =
                    _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            return mcsReportNotificationDto;
        }

        /// <summary>
        /// Returns the row with the highest UID for the given application and report name, or null
        /// when none match; appType is bound to the APPLICATION column.
        /// </summary>
        public McsReportNotificationDto
            getMcsReportNotificationDtobyAppTypandReporname(string appType,
                string reportName)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql().getMcsReportNotificationDtobyAppTypandReporname()");
            McsReportNotificationDto mcsReportNotificationDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_SQL1);
                IDbDataParameter[] dbparam =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "APPLICATION",
                    appType);
                _daoImpl.PopulateIDbDataParameter(dbparam[i++], "REPORTNAME",
                    reportName);
                _daoImpl.AddRange(dbCmd, dbparam);
                dataReader = dbCmd.ExecuteReader();
                // Only the first row is mapped, so a tie on the top UID resolves to whichever row
                // the database returns first.
                if (dataReader.Read())
                {
                    mcsReportNotificationDto = rsToDtoForEmail(dataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in McsReportNotificationDaoSql().getMcsReportNotificationDtobyAppTypandReporname():" +
                    e);
                throw new DaoException(
                    "Exception in McsReportNotificationDaoSql().getMcsReportNotificationDtobyAppTypandReporname():" +
                    e.Message, e);
            }
            finally
            {
                // Here the reader is closed before the command is disposed, and the connection is
                // closed last.
                dataReader?.Close();
                dbCmd?.Dispose();
                dbConn?.Close();
            }

            logger.debug(
                "Exiting McsReportNotificationDaoSql().getMcsReportNotificationDtobyAppTypandReporname()");
            return mcsReportNotificationDto;
        }

        /// <summary>
        /// Returns the row with the highest UID1 for the given template id, mapped by rsToDto, or
        /// null when the template has no rows; this ranks by UID1, while getmaxUid ranks by UID.
        /// </summary>
        public McsReportNotificationDto
            getMaxUidMcsReportNotificationDtobyTemplateId(string templateId)
        {
            logger.debug(
                "Entering McsReportNotificationDaoSql().getMaxUidMcsReportNotificationDtobyTemplateId()");
            McsReportNotificationDto mcsReportNotificationDto = null;
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader dataReader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_TO_FETCH_DATA);
                IDbDataParameter[] dbparams =
                    _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbparams[i++],
                    "TEMPLATE_ID", templateId);
                _daoImpl.AddRange(dbCmd, dbparams);
                dataReader = dbCmd.ExecuteReader();
                // The DTO's Uid comes from UID1 here, matching the column the query ranks by.
                if (dataReader.Read())
                {
                    mcsReportNotificationDto = rsToDto(dataReader);
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in McsReportNotificationDaoSql().getMaxUidMcsReportNotificationDtobyTemplateId():" +
                    e);
                throw new DaoException(
                    "Exception in McsReportNotificationDaoSql().getMaxUidMcsReportNotificationDtobyTemplateId():" +
                    e.Message, e);
            }
            finally
            {
                dataReader?.Close();
                dbCmd?.Dispose();
                dbConn?.Close();
            }

            logger.debug(
                "Exiting McsReportNotificationDaoSql().getMaxUidMcsReportNotificationDtobyTemplateId()");
            return mcsReportNotificationDto;
        }
    }
}
