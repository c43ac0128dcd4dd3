/*
 * Stores and reads rows of coo.MCS_PERMIT_RULESET, each keyed by a ruleset id together with a
 * ruleset version, using inherited helpers to open connections, build commands, fill parameters
 * and read columns. Every public method opens its own connection, builds one parameterized
 * command, runs it and releases command and connection in a finally block, so no connection or
 * reader is shared between calls. Database failures are logged with the input data and rethrown
 * wrapped in a plain Exception. Two further methods supply a fresh ruleset id from a stored
 * procedure and the highest version stored for an id, the two parts a row's key is made of.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitRulesetDaoSql : BasicDaoSql, McsPermitRulesetDao
    {
        #region Private variables
        /// <summary>
        /// One static logger is shared by every instance and every call of this class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitRulesetDaoSql));
        #endregion

        #region Static constants
        /// <summary>
        /// Seven placeholders; the insert method must fill exactly these seven names, and the count
        /// passed to CreateDBParameter has to equal the number of columns listed here.
        /// </summary>
        private static String SQL_INSERT_MCS_PERMIT_RULESET =
            @"Insert into coo.MCS_PERMIT_RULESET
            (LAST_UPD_TS,
             LAST_UPD_USERID,
             RULESET_DESC,
             RULESET_ID,
             RULESET_VERSION,
             STATUS,OFFICE_ID)
            values
            (@LAST_UPD_TS,
             @LAST_UPD_USERID,
             @RULESET_DESC,
             @RULESET_ID,
             @RULESET_VERSION,
             @STATUS,@OFFICE_ID)";


        /// <summary>
        /// Matches on the full two-part key; select * relies on rsToDto reading columns by name, so
        /// extra columns in the table are simply ignored.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_RULESET =
            @"Select * from coo.MCS_PERMIT_RULESET
            where RULESET_ID = @RULESET_ID
              and RULESET_VERSION = @RULESET_VERSION";

        /// <summary>
        /// RULESET_ID and RULESET_VERSION appear only in the where clause, so an update can never
        /// move a row to another key; a key with no row makes the update affect zero rows without
        /// any error.
        /// </summary>
        private static String SQL_UPDATE_MCS_PERMIT_RULESET =
            @"Update coo.MCS_PERMIT_RULESET
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                RULESET_DESC = @RULESET_DESC,
                STATUS = @STATUS,OFFICE_ID=@OFFICE_ID
            where RULESET_ID = @RULESET_ID
              and RULESET_VERSION = @RULESET_VERSION
";

        /// <summary>
        /// Deletes by the full key; removing every version of one ruleset id would need one call
        /// per version.
        /// </summary>
        private static String SQL_DELETE_MCS_PERMIT_RULESET =
            @"Delete from coo.MCS_PERMIT_RULESET
            where RULESET_ID = @RULESET_ID
              and RULESET_VERSION = @RULESET_VERSION";

        #endregion

        #region Method Implementations
        public void insertMcsPermitRulesetDto(McsPermitRulesetDto mcsPermitRulesetDto)
        {
            logger.debug("Entering McsPermitRulesetDaoSql.insertMcsPermitRulesetDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_RULESET);
                // The array holds exactly seven slots for the seven assignments below; adding a
                // column without raising this count makes parameters[i++] run past the end of the
                // array.
                DbParameter[] parameters = CreateDBParameter(command, 7);
                int i = 0;
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsPermitRulesetDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsPermitRulesetDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "RULESET_DESC", mcsPermitRulesetDto.RulesetDesc);
                PopulateDBParameter(parameters[i++], "RULESET_ID", mcsPermitRulesetDto.RulesetId);
                PopulateDBParameter(parameters[i++], "RULESET_VERSION", mcsPermitRulesetDto.RulesetVersion);
                PopulateDBParameter(parameters[i++], "STATUS", mcsPermitRulesetDto.Status);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", mcsPermitRulesetDto.OfficeId);
                command.Parameters.AddRange(parameters);
                // Inserting a key pair that already exists fails here only if the table enforces
                // uniqueness; the returned row count is not checked.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // StringUtil.InvokeMethods renders the dto's contents so the log shows which row
                // failed.
                logger.fatal("Exception in McsPermitRulesetDaoSql.insertMcsPermitRulesetDto()-Data[" + StringUtil.InvokeMethods(mcsPermitRulesetDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRulesetDaoSql.insertMcsPermitRulesetDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsPermitRulesetDaoSql.insertMcsPermitRulesetDto()");
        }

        /// <summary>
        /// Returns null when no row matches the key, so callers must check the result before use.
        /// </summary>
        public McsPermitRulesetDto getMcsPermitRulesetDto(int rulesetId, int rulesetVersion)
        {
            logger.debug("Entering McsPermitRulesetDaoSql.getMcsPermitRulesetDto()");

            // This dictionary only feeds the failure log message; it plays no part in the query.
            Dictionary<String, Object> inputparams = new Dictionary<String, Object>();
            inputparams.Add("rulesetId", rulesetId);
            inputparams.Add("rulesetVersion", rulesetVersion);
            McsPermitRulesetDto mcsPermitRulesetDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_RULESET);
                DbParameter[] parameters = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(parameters[i++], "RULESET_ID", rulesetId);
                PopulateDBParameter(parameters[i++], "RULESET_VERSION", rulesetVersion);
                command.Parameters.AddRange(parameters);
                reader = command.ExecuteReader();
                // Only the first row is mapped; if the key matched several rows the rest are
                // ignored, and no row leaves the result null.
                if (reader.Read())
                {
                    mcsPermitRulesetDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRulesetDaoSql.getMcsPermitRulesetDto()-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRulesetDaoSql.getMcsPermitRulesetDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the reader is closed; both run even if
                // ExecuteReader or mapping threw.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsPermitRulesetDaoSql.getMcsPermitRulesetDto()");
            return mcsPermitRulesetDto;
        }

        public void updateMcsPermitRulesetDto(McsPermitRulesetDto mcsPermitRulesetDto)
        {
            logger.debug("Entering McsPermitRulesetDaoSql.updateMcsPermitRulesetDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_UPDATE_MCS_PERMIT_RULESET);
                // Seven parameters again; the order here differs from the SQL text, with STATUS
                // before the keys and OFFICE_ID last, but each name still matches one placeholder
                // in the statement.
                DbParameter[] parameters = CreateDBParameter(command, 7);
                int i = 0;
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", mcsPermitRulesetDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", mcsPermitRulesetDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "RULESET_DESC", mcsPermitRulesetDto.RulesetDesc);
                PopulateDBParameter(parameters[i++], "STATUS", mcsPermitRulesetDto.Status);
                PopulateDBParameter(parameters[i++], "RULESET_ID", mcsPermitRulesetDto.RulesetId);
                PopulateDBParameter(parameters[i++], "RULESET_VERSION", mcsPermitRulesetDto.RulesetVersion);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", mcsPermitRulesetDto.OfficeId);
                command.Parameters.AddRange(parameters);
                // The affected row count is discarded, so updating a missing key passes silently.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRulesetDaoSql.updateMcsPermitRulesetDto()-Data[" + StringUtil.InvokeMethods(mcsPermitRulesetDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRulesetDaoSql.updateMcsPermitRulesetDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsPermitRulesetDaoSql.updateMcsPermitRulesetDto()");
        }

        /// <summary>
        /// Deleting a key that does not exist affects zero rows and raises no error.
        /// </summary>
        public void deleteMcsPermitRulesetDto(int rulesetId, int rulesetVersion)
        {
            logger.debug("Entering McsPermitRulesetDaoSql.deleteMcsPermitRulesetDto()");
            Dictionary<String, Object> inputparams = new Dictionary<String, Object>();
            inputparams.Add("rulesetId", rulesetId);
            inputparams.Add("rulesetVersion", rulesetVersion);
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_RULESET);
                DbParameter[] parameters = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(parameters[i++], "RULESET_ID", rulesetId);
                PopulateDBParameter(parameters[i++], "RULESET_VERSION", rulesetVersion);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRulesetDaoSql.deleteMcsPermitRulesetDto()-Data[" + StringUtil.GiveStringOfParas(inputparams) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRulesetDaoSql.deleteMcsPermitRulesetDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsPermitRulesetDaoSql.deleteMcsPermitRulesetDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new dto, so the caller must already have called Read
        /// and got true; a null reader yields null rather than throwing.
        /// </summary>
        private McsPermitRulesetDto rsToDto(DbDataReader dr)
        {
            McsPermitRulesetDto mcsPermitRulesetDto = null;
            if (dr != null)
            {
                mcsPermitRulesetDto = new McsPermitRulesetDto();
                // Each getter looks up the column by name, so the select must return columns with
                // exactly these names.
                mcsPermitRulesetDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitRulesetDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitRulesetDto.RulesetDesc = getStringValue(dr, "RULESET_DESC");
                mcsPermitRulesetDto.RulesetId = getIntValue(dr, "RULESET_ID");
                mcsPermitRulesetDto.RulesetVersion = getIntValue(dr, "RULESET_VERSION");
                mcsPermitRulesetDto.Status = getStringValue(dr, "STATUS");
                mcsPermitRulesetDto.OfficeId = getStringValue(dr, "OFFICE_ID");
            }
            return mcsPermitRulesetDto;
        }
        #region Ruleset Processor Methods

        /// <summary>
        /// Name of a stored procedure, not SQL text; it is run with CommandType.StoredProcedure.
        /// </summary>
        private static String PERMIT_RULESET_ID_SEQUENCE = "coo.PERMIT_RULESET_ID_SEQUENCE";
        /// <summary>
        /// MAX with no GROUP BY always yields one row, holding NULL when the id has no rows, so the
        /// reader in getMaxVersion always has a row to read.
        /// </summary>
        private static String SQL_MAX_RULESET_VERSION = @"SELECT MAX([RULESET_VERSION]) as RULESET_VERSION
                                                        FROM coo.[MCS_PERMIT_RULESET]
                                                       WHERE RULESET_ID=@RULESET_ID";
        /// <summary>
        /// Asks the stored procedure for a new ruleset id and returns the first column of the first
        /// row it produces.
        /// </summary>
        public int getPERMIT_RULESET_ID_SEQUENCE()
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getPERMIT_RULESET_ID_SEQUENCE()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dataReader = null;
            int ruleSetID = 0;
            try
            {
                connection = getDatabaseConnection();
                command = connection.CreateCommand();
                command.CommandText = PERMIT_RULESET_ID_SEQUENCE;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // Convert.ToInt32 turns a null scalar, meaning no result set, into 0, but a DBNull
                // value makes it throw InvalidCastException, which the catch below wraps.
                ruleSetID = Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getPERMIT_RULESET_ID_SEQUENCE():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.getPERMIT_RULESET_ID_SEQUENCE():" + e.Message, e);
            }
            finally
            {
                // dataReader is never assigned in this method, so this branch does not run here.
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsPermitConditionsDaoSql.getPERMIT_RULESET_ID_SEQUENCE()");
            return ruleSetID;
        }
        /// <summary>
        /// Returns the highest RULESET_VERSION stored for the given id; for example, rows with
        /// versions 1, 2 and 4 give 4. When the id has no rows the column is NULL, and the value
        /// then returned is whatever getIntValue gives for NULL, otherwise the initial 0.
        /// </summary>
        public int getMaxVersion(int rulesetid)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getMaxVersion()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dataReader = null;
            int maxVersion = 0;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_MAX_RULESET_VERSION);
                DbParameter[] parameters = CreateDBParameter(command, 1);
                int i = 0;
                PopulateDBParameter(parameters[i++], "RULESET_ID", rulesetid);
                command.Parameters.AddRange(parameters);
                dataReader = command.ExecuteReader();
                // Read always succeeds because the aggregate returns exactly one row; the branch
                // only guards the column read.
                if (dataReader.Read())
                {
                    maxVersion = getIntValue(dataReader, "RULESET_VERSION");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getMaxVersion():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.getMaxVersion():" + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command is cancelled and the connection closed,
                // whether or not the query threw.
                if (dataReader != null)
                    dataReader.Close();
                if (command != null)
                    command.Cancel();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting McsPermitConditionsDaoSql.getMaxVersion()");
            return maxVersion;
        }
        #endregion
        #endregion
    }
}
