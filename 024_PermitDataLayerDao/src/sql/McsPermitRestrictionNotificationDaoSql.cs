/*
 * Reads and writes rows of the coo.MCS_PERMIT_RESTRICTION_NOTIFICATION table, where a row is
 * identified by NOTIFICATION_ID together with JOB_ID, and fetches a new job id from a database
 * procedure. Each public method opens its own connection through the base class, builds a command
 * from one of the SQL constants at the bottom, binds named parameters, executes, and then disposes
 * the command and closes the connection in a finally block, so no connection or command is kept
 * between calls. Database errors are wrapped in DaoException, with the input data logged first in
 * every method except the list insert. The job-id method instead wraps any exception in a plain
 * Exception. rsToDto turns the current reader row back into a DTO for the single-row lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Connection, command, parameter and column-reading helpers all come from BasicDaoSql; this
    /// class only supplies the SQL text and the mapping between DTO properties and column names.
    /// </summary>
    public class McsPermitRestrictionNotificationDaoSql : BasicDaoSql, McsPermitRestrictionNotificationDao
    {
        /// <summary>
        /// Static, so one logger serves every instance; the class itself holds no other
        /// per-instance state.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitRestrictionNotificationDaoSql));

        /// <summary>
        /// Nothing to set up, because every method obtains a fresh connection when it runs.
        /// </summary>
        public McsPermitRestrictionNotificationDaoSql()
        {
        }

        /// <summary>
        /// Inserts one DTO as one row, binding all sixteen columns straight from the DTO's
        /// properties.
        /// </summary>
        public void insertMcsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto)
        {
            logger.debug("Entering McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto()");

            DbConnection connection = null;
            DbCommand command = null;
            
            try
            {
                connection = getDatabaseConnection();

                command = CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_RESTRICTION_NOTIFICATION);
                // The array size must equal the number of PopulateDBParameter calls below: one
                // call too many indexes past the end, and one too few leaves an unpopulated
                // parameter on the command.
                DbParameter[] parameters = CreateDBParameter(command, 16);
                int i = 0;

                // Each parameter is named after the column it fills, matching the @-placeholders
                // in the insert text. The index i only walks the array, so adding a column means
                // adding a call here, a placeholder in the SQL, and raising the count above.
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", mcsPermitRestrictionNotificationDto.AccountNbr);
                PopulateDBParameter(parameters[i++], "APPLICATION_NBR", mcsPermitRestrictionNotificationDto.ApplicationNbr);
                PopulateDBParameter(parameters[i++], "JOB_ID", mcsPermitRestrictionNotificationDto.JobId);
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsPermitRestrictionNotificationDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsPermitRestrictionNotificationDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "NOTIFICATION_ID", mcsPermitRestrictionNotificationDto.NotificationId);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", mcsPermitRestrictionNotificationDto.OfficeId);
                PopulateDBParameter(parameters[i++], "PERMIT_CCYY", mcsPermitRestrictionNotificationDto.PermitCcyy);
                PopulateDBParameter(parameters[i++], "PERMIT_CD", mcsPermitRestrictionNotificationDto.PermitCd);
                PopulateDBParameter(parameters[i++], "PERMIT_MM", mcsPermitRestrictionNotificationDto.PermitMm);
                PopulateDBParameter(parameters[i++], "PERMIT_NBR", mcsPermitRestrictionNotificationDto.PermitNbr);
                PopulateDBParameter(parameters[i++], "RESTRICTIONS", mcsPermitRestrictionNotificationDto.Restrictions);
                PopulateDBParameter(parameters[i++], "RUN_DATE", mcsPermitRestrictionNotificationDto.RunDate);
                PopulateDBParameter(parameters[i++], "SEQ_NBR", mcsPermitRestrictionNotificationDto.SeqNbr);
                PopulateDBParameter(parameters[i++], "SUP_NBR", mcsPermitRestrictionNotificationDto.SupNbr);
                PopulateDBParameter(parameters[i++], "WARNINGS", mcsPermitRestrictionNotificationDto.Warnings);
             
                // Parameters are attached only after all sixteen are populated, so the command
                // never runs with a partial set.
                command.Parameters.AddRange(parameters);

                command.ExecuteNonQuery();

            }
            catch (DbException dbe)
            {
                // The whole DTO is rendered into the log through StringUtil.InvokeMethods so the
                // failing row can be identified. The original DbException is then kept as the
                // inner exception of the DaoException.
                logger.fatal("Exception in McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto()-" + "Data[" + StringUtil.InvokeMethods(mcsPermitRestrictionNotificationDto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto():" +
                    dbe.Message, dbe);
            }
            finally
            {
                // The null checks cover a failure inside getDatabaseConnection or CreateDBCommand,
                // where the variable was never assigned. The finally block runs on success and on
                // any exception, including ones that are not DbException and so escape the catch
                // unwrapped.
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto()");
        }

        /// <summary>
        /// Inserts many DTOs over one connection and one command. The parameters are created once
        /// and only their values are changed for each row.
        /// </summary>
        public void insertMcsPermitRestrictionNotificationDto(List<McsPermitRestrictionNotificationDto> mcsPermitRestrictionNotificationDtos)
        {
            logger.debug("Entering McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto()");

            DbConnection connection = null;
            DbCommand command = null;
            
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_RESTRICTION_NOTIFICATION);
                
                DbParameter[] preparedDbParameters = CreateDBParameter(command, 16);
                
                int i = 0;
                // These values are placeholders. They fix each parameter's name and the kind of
                // value it holds (number, timestamp or text) before the loop overwrites them, so
                // the loop can address parameters by name.
                PopulateDBParameter(preparedDbParameters[i++], "ACCOUNT_NBR", 0);
                PopulateDBParameter(preparedDbParameters[i++], "APPLICATION_NBR", 0);
                PopulateDBParameter(preparedDbParameters[i++], "JOB_ID", 0);
                PopulateDBParameter(preparedDbParameters[i++], "LAST_UPD_TS", DateTime.Now);
                PopulateDBParameter(preparedDbParameters[i++], "LAST_UPD_USERID", string.Empty);
                PopulateDBParameter(preparedDbParameters[i++], "NOTIFICATION_ID", 0);
                PopulateDBParameter(preparedDbParameters[i++], "OFFICE_ID", string.Empty);
                PopulateDBParameter(preparedDbParameters[i++], "PERMIT_CCYY", 0);
                PopulateDBParameter(preparedDbParameters[i++], "PERMIT_CD", string.Empty);
                PopulateDBParameter(preparedDbParameters[i++], "PERMIT_MM", 0);
                PopulateDBParameter(preparedDbParameters[i++], "PERMIT_NBR", string.Empty);
                PopulateDBParameter(preparedDbParameters[i++], "RESTRICTIONS", string.Empty);
                PopulateDBParameter(preparedDbParameters[i++], "RUN_DATE", DateTime.Now);
                PopulateDBParameter(preparedDbParameters[i++], "SEQ_NBR", 0);
                PopulateDBParameter(preparedDbParameters[i++], "SUP_NBR", 0);
                PopulateDBParameter(preparedDbParameters[i++], "WARNINGS", string.Empty);

                // Attached once; from here on only Value is reassigned, which keeps the command
                // and its parameter objects reused for every row.
                command.Parameters.AddRange(preparedDbParameters);

                // Each DTO triggers its own ExecuteNonQuery, and no transaction is opened here. If
                // row 3 of 5 fails, rows 1 and 2 are already written when the DaoException is
                // thrown. An empty list opens and closes the connection without executing
                // anything. A null list throws NullReferenceException, which the DbException catch
                // does not wrap.
                foreach(var mcsPermitRestrictionNotificationDto in mcsPermitRestrictionNotificationDtos)
                {
                    // The lookup keys carry the @ prefix used in the SQL text. The names given to
                    // PopulateDBParameter above must resolve to these keys, or the indexer fails.
                    command.Parameters["@ACCOUNT_NBR"].Value = mcsPermitRestrictionNotificationDto.AccountNbr;
                    command.Parameters["@APPLICATION_NBR"].Value = mcsPermitRestrictionNotificationDto.ApplicationNbr;
                    command.Parameters["@JOB_ID"].Value = mcsPermitRestrictionNotificationDto.JobId;
                    command.Parameters["@LAST_UPD_TS"].Value = mcsPermitRestrictionNotificationDto.LastUpdTs;
                    // A parameter whose Value is null is not sent as SQL NULL in ADO.NET, so null
                    // strings are swapped for DBNull.Value. The numeric and date properties are
                    // assigned directly without that substitution.
                    command.Parameters["@LAST_UPD_USERID"].Value = mcsPermitRestrictionNotificationDto.LastUpdUserid ?? (object)DBNull.Value;
                    command.Parameters["@NOTIFICATION_ID"].Value = mcsPermitRestrictionNotificationDto.NotificationId;
                    command.Parameters["@OFFICE_ID"].Value = mcsPermitRestrictionNotificationDto.OfficeId ?? (object)DBNull.Value;
                    command.Parameters["@PERMIT_CCYY"].Value = mcsPermitRestrictionNotificationDto.PermitCcyy;
                    command.Parameters["@PERMIT_CD"].Value = mcsPermitRestrictionNotificationDto.PermitCd ?? (object)DBNull.Value;
                    command.Parameters["@PERMIT_MM"].Value = mcsPermitRestrictionNotificationDto.PermitMm;
                    command.Parameters["@PERMIT_NBR"].Value = mcsPermitRestrictionNotificationDto.PermitNbr ?? (object)DBNull.Value;
                    command.Parameters["@RESTRICTIONS"].Value = mcsPermitRestrictionNotificationDto.Restrictions ?? (object)DBNull.Value;
                    command.Parameters["@RUN_DATE"].Value = mcsPermitRestrictionNotificationDto.RunDate;
                    command.Parameters["@SEQ_NBR"].Value = mcsPermitRestrictionNotificationDto.SeqNbr;
                    command.Parameters["@SUP_NBR"].Value = mcsPermitRestrictionNotificationDto.SupNbr;
                    command.Parameters["@WARNINGS"].Value = mcsPermitRestrictionNotificationDto.Warnings ?? (object)DBNull.Value;

                    // Runs once per DTO with the values just assigned; the command text and
                    // parameter set stay the same.
                    command.ExecuteNonQuery();
                }
            }
            catch (DbException dbe)
            {
                // Unlike the single-row insert, this path wraps the error without logging which
                // DTO was being written.
                throw new DaoException("Exception in McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto():" +
                    dbe.Message, dbe);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRestrictionNotificationDaoSql.insertMcsPermitRestrictionNotificationDto()");
        }

        /// <summary>
        /// Looks up one row by notification id and job id and returns it as a DTO, or null when no
        /// row matches.
        /// </summary>
        public McsPermitRestrictionNotificationDto getMcsPermitRestrictionNotificationDto(int notificationId, int jobid)
        {
            logger.debug("Entering McsPermitRestrictionNotificationDaoSql.getMcsPermitRestrictionNotificationDto()");

            // This dictionary is used only for the error log and holds just notificationId; the
            // SQL itself receives both ids through parms.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("notificationId", notificationId);
            
            McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_RESTRICTION_NOTIFICATION);
                // Two parameters, matching the two placeholders in the select's where clause.
                DbParameter[] parms = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(parms[i++], "NOTIFICATION_ID", notificationId);
                PopulateDBParameter(parms[i++], "JOB_ID", jobid);
                command.Parameters.AddRange(parms);
                // The reader stays open on this connection until the finally block, so rsToDto
                // must be called before the reader is closed.
                reader = command.ExecuteReader();

                // Only the first row is read; any further rows matching the same pair of ids are
                // ignored. When Read returns false the method returns the initial null.
                if (reader.Read())
                {
                    // The reader is not null here, so the null branch inside rsToDto is not taken
                    // on this path.
                    mcsPermitRestrictionNotificationDto = this.rsToDto(reader);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRestrictionNotificationDaoSql.getMcsPermitRestrictionNotificationDto()-" + 
                    "Data[" + StringUtil.GiveStringOfParas(parameters) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsPermitRestrictionNotificationDaoSql.getMcsPermitRestrictionNotificationDto():" + dbe.Message, dbe);
            }
            finally
            {
                // Cleanup releases the command, then the reader, then the connection, each only if
                // it was created before a failure.
                if (command != null)
                {
                    command.Dispose();
                }

                if (reader != null)
                {
                    reader.Close();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRestrictionNotificationDaoSql.getMcsPermitRestrictionNotificationDto()");
            return mcsPermitRestrictionNotificationDto;
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose NOTIFICATION_ID and JOB_ID match the
        /// DTO.
        /// </summary>
        public void updateMcsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto)
        {
            logger.debug("Entering McsPermitRestrictionNotificationDaoSql.updateMcsPermitRestrictionNotificationDto()");

            DbConnection connection = null;
            DbCommand command = null;
            
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_UPDATE_MCS_PERMIT_RESTRICTION_NOTIFICATION);
                // Sixteen again: fourteen set-clause values plus the two key values used in the
                // where clause.
                DbParameter[] parameters = CreateDBParameter(command, 16);

                int i = 0;

                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", mcsPermitRestrictionNotificationDto.AccountNbr);
                PopulateDBParameter(parameters[i++], "APPLICATION_NBR", mcsPermitRestrictionNotificationDto.ApplicationNbr);
                // JOB_ID is bound here but the update text uses it only in the where clause, so an
                // update can never move a row to another job.
                PopulateDBParameter(parameters[i++], "JOB_ID", mcsPermitRestrictionNotificationDto.JobId);
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsPermitRestrictionNotificationDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsPermitRestrictionNotificationDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", mcsPermitRestrictionNotificationDto.OfficeId);
                PopulateDBParameter(parameters[i++], "PERMIT_CCYY", mcsPermitRestrictionNotificationDto.PermitCcyy);
                PopulateDBParameter(parameters[i++], "PERMIT_CD", mcsPermitRestrictionNotificationDto.PermitCd);
                PopulateDBParameter(parameters[i++], "PERMIT_MM", mcsPermitRestrictionNotificationDto.PermitMm);
                PopulateDBParameter(parameters[i++], "PERMIT_NBR", mcsPermitRestrictionNotificationDto.PermitNbr);
                PopulateDBParameter(parameters[i++], "RESTRICTIONS", mcsPermitRestrictionNotificationDto.Restrictions);
                PopulateDBParameter(parameters[i++], "RUN_DATE", mcsPermitRestrictionNotificationDto.RunDate);
                PopulateDBParameter(parameters[i++], "SEQ_NBR", mcsPermitRestrictionNotificationDto.SeqNbr);
                PopulateDBParameter(parameters[i++], "SUP_NBR", mcsPermitRestrictionNotificationDto.SupNbr);
                PopulateDBParameter(parameters[i++], "WARNINGS", mcsPermitRestrictionNotificationDto.Warnings);
                // NOTIFICATION_ID is placed last, but only the name ties it to its placeholder.
                // Like JOB_ID it appears only in the where clause, so the key columns are never
                // changed.
                PopulateDBParameter(parameters[i++], "NOTIFICATION_ID", mcsPermitRestrictionNotificationDto.NotificationId);
                command.Parameters.AddRange(parameters);

                // The affected-row count is discarded. An update that matches no row returns
                // silently, with no exception.
                command.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRestrictionNotificationDaoSql.updateMcsPermitRestrictionNotificationDto()-" + "Data[" + StringUtil.InvokeMethods(mcsPermitRestrictionNotificationDto) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsPermitRestrictionNotificationDaoSql.updateMcsPermitRestrictionNotificationDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRestrictionNotificationDaoSql.updateMcsPermitRestrictionNotificationDto()");
        }

        /// <summary>
        /// Removes the row identified by the notification id and job id. A pair that matches
        /// nothing is not reported as an error.
        /// </summary>
        public void deleteMcsPermitRestrictionNotificationDto(int notificationId, int jobid)
        {
            logger.debug("Entering McsPermitRestrictionNotificationDaoSql.deleteMcsPermitRestrictionNotificationDto()");

            // Logging-only dictionary; like the lookup it records notificationId but not jobid.
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("notificationId", notificationId);
            
            DbConnection connection = null;
            DbCommand command = null;
            
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_RESTRICTION_NOTIFICATION);
                DbParameter[] cmdParameters = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(cmdParameters[i++], "NOTIFICATION_ID", notificationId);
                PopulateDBParameter(cmdParameters[i++], "JOB_ID", jobid);
                command.Parameters.AddRange(cmdParameters);

                // The number of deleted rows is discarded.
                command.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitRestrictionNotificationDaoSql.deleteMcsPermitRestrictionNotificationDto()-" + 
                    "Data[" + StringUtil.GiveStringOfParas(parameters) + "]:" + dbe.Message);
                throw new DaoException("Exception in McsPermitRestrictionNotificationDaoSql.deleteMcsPermitRestrictionNotificationDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRestrictionNotificationDaoSql.deleteMcsPermitRestrictionNotificationDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name. It returns null only when
        /// handed a null reader.
        /// </summary>
        private McsPermitRestrictionNotificationDto rsToDto(DbDataReader dr)
        {
            McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto = null;

            if (dr != null)
            {
                mcsPermitRestrictionNotificationDto = new McsPermitRestrictionNotificationDto();

                // Columns are read by name through base-class helpers, so the select's column
                // order does not matter.
                mcsPermitRestrictionNotificationDto.AccountNbr = this.getIntValue(dr, "ACCOUNT_NBR");
                mcsPermitRestrictionNotificationDto.ApplicationNbr = this.getIntValue(dr, "APPLICATION_NBR");
                mcsPermitRestrictionNotificationDto.JobId = this.getIntValue(dr, "JOB_ID");
                mcsPermitRestrictionNotificationDto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitRestrictionNotificationDto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitRestrictionNotificationDto.NotificationId = this.getIntValue(dr, "NOTIFICATION_ID");
                mcsPermitRestrictionNotificationDto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
                // PERMIT_CCYY, PERMIT_MM and SUP_NBR are read as short values. The other numeric
                // columns are read as int.
                mcsPermitRestrictionNotificationDto.PermitCcyy = this.getShortValue(dr, "PERMIT_CCYY");
                mcsPermitRestrictionNotificationDto.PermitCd = this.getStringValue(dr, "PERMIT_CD");
                mcsPermitRestrictionNotificationDto.PermitMm = this.getShortValue(dr, "PERMIT_MM");
                mcsPermitRestrictionNotificationDto.PermitNbr = this.getStringValue(dr, "PERMIT_NBR");
                mcsPermitRestrictionNotificationDto.Restrictions = this.getStringValue(dr, "RESTRICTIONS");
                mcsPermitRestrictionNotificationDto.RunDate = this.getDateTimeValue(dr, "RUN_DATE");
                mcsPermitRestrictionNotificationDto.SeqNbr = this.getIntValue(dr, "SEQ_NBR");
                mcsPermitRestrictionNotificationDto.SupNbr = this.getShortValue(dr, "SUP_NBR");
                mcsPermitRestrictionNotificationDto.Warnings = this.getStringValue(dr, "WARNINGS");

            }

            return mcsPermitRestrictionNotificationDto;
        }

        /// <summary>
        /// Column list and value placeholders are in the same alphabetical order, one placeholder
        /// per parameter name bound in both insert methods.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_RESTRICTION_NOTIFICATION =
            @"Insert into coo.MCS_PERMIT_RESTRICTION_NOTIFICATION
            (ACCOUNT_NBR,
             APPLICATION_NBR,
             JOB_ID,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             NOTIFICATION_ID,
             OFFICE_ID,
             PERMIT_CCYY,
             PERMIT_CD,
             PERMIT_MM,
             PERMIT_NBR,
             RESTRICTIONS,
             RUN_DATE,
             SEQ_NBR,
             SUP_NBR,
             WARNINGS)
            values
            (@ACCOUNT_NBR,
             @APPLICATION_NBR,
             @JOB_ID,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @NOTIFICATION_ID,
             @OFFICE_ID,
             @PERMIT_CCYY,
             @PERMIT_CD,
             @PERMIT_MM,
             @PERMIT_NBR,
             @RESTRICTIONS,
             @RUN_DATE,
             @SEQ_NBR,
             @SUP_NBR,
             @WARNINGS)";

        /// <summary>
        /// Selects every column. rsToDto picks out the sixteen it knows by name, so any other
        /// column in the table is ignored.
        /// </summary>
        private const string SQL_GET_MCS_PERMIT_RESTRICTION_NOTIFICATION = @"Select * from coo.MCS_PERMIT_RESTRICTION_NOTIFICATION
            where NOTIFICATION_ID = @NOTIFICATION_ID and JOB_ID = @JOB_ID";

        /// <summary>
        /// JOB_ID and NOTIFICATION_ID appear only in the where clause, which keeps the key fixed
        /// while all other columns are replaced.
        /// </summary>
        private const string SQL_UPDATE_MCS_PERMIT_RESTRICTION_NOTIFICATION = @"Update coo.MCS_PERMIT_RESTRICTION_NOTIFICATION
            set ACCOUNT_NBR = @ACCOUNT_NBR,
                APPLICATION_NBR = @APPLICATION_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                PERMIT_CCYY = @PERMIT_CCYY,
                PERMIT_CD = @PERMIT_CD,
                PERMIT_MM = @PERMIT_MM,
                PERMIT_NBR = @PERMIT_NBR,
                RESTRICTIONS = @RESTRICTIONS,
                RUN_DATE = @RUN_DATE,
                SEQ_NBR = @SEQ_NBR,
                SUP_NBR = @SUP_NBR,
                WARNINGS = @WARNINGS
            where NOTIFICATION_ID = @NOTIFICATION_ID and JOB_ID = @JOB_ID";

        /// <summary>
        /// Both ids must match for the delete to take effect.
        /// </summary>
        private const string SQL_DELETE_MCS_PERMIT_RESTRICTION_NOTIFICATION = @"Delete from coo.MCS_PERMIT_RESTRICTION_NOTIFICATION
            where NOTIFICATION_ID = @NOTIFICATION_ID and JOB_ID  = @JOB_ID";

        /// <summary>
        /// This constant names a stored procedure rather than holding SQL text. It is only valid
        /// because the method below switches the command type.
        /// </summary>
        private const string QUERY_GET_RESTRICTION_NOTIFICATION_JOB_ID = "coo.RESTRICTION_NOTIFICATION_JOB_ID_SEQUENCE";
        /// <summary>
        /// Returns the integer the procedure hands back as the first value of its result, used as a
        /// new job id.
        /// </summary>
        public int getRestrictionNotificationJobId()
        {
            logger.debug("Entering McsPermitRestrictionNotificationDaoSql.getRestrictionNotificationJobId()");

            int notificationJobId;
            DbCommand command = null;
            DbConnection connection = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, QUERY_GET_RESTRICTION_NOTIFICATION_JOB_ID);
                // Without this the procedure name would be sent as plain command text.
                command.CommandType = CommandType.StoredProcedure;
                // ExecuteScalar reads the first column of the first row. Convert.ToInt32 turns a
                // null result into 0 and throws InvalidCastException on DBNull, which the catch
                // below then wraps.
                notificationJobId = Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRestrictionNotificationDaoSql.getRestrictionNotificationJobId():" + e);
                throw new Exception("Exception in McsPermitRestrictionNotificationDaoSql.getRestrictionNotificationJobId():" +
                                    e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitRestrictionNotificationDaoSql.getRestrictionNotificationJobId()");
            // Only reached when the scalar call and conversion succeeded, so notificationJobId is
            // always assigned here.
            return notificationJobId;
        }
    }
}
