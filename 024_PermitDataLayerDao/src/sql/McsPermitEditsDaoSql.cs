/*
 * Stores and reads rows of the coo.MCS_PERMIT_EDITS table, where a row is selected by the pair
 * EDIT_ID and EDIT_VERSION and is tied to a permit through PERMIT_CD and PERMIT_SEQ_NBR. Every
 * public method opens its own connection through the base class, binds named parameters, runs one
 * statement and closes the connection in a finally block. New edit IDs come from a stored
 * procedure, and the highest stored version of an ID can be read back. The permit lookup also
 * calls the conditions DAO for each row to attach a serialized, encoded copy of its rule group.
 * Two queries report whether a permit parameter is referenced by edits, one through rule tables
 * and one through the stored edit logic parameters text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Util;
using GenUtil.Dto.OO;
using System.Data.Common;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitEditsDao on top of BasicDaoSql, which supplies the connection, command
    /// and parameter helpers and the typed column readers used throughout. The only fields are the
    /// logger and the SQL texts, so no call depends on state left by another.
    /// </summary>
    public class McsPermitEditsDaoSql : BasicDaoSql, McsPermitEditsDao
    {
        /// <summary>
        /// Shared by all instances; each public method logs entry and exit at debug level and
        /// failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitEditsDaoSql));
        /// <summary>
        /// Lists all sixteen columns, and each value placeholder carries its column's name.
        /// insertMcsPermitEditsDto binds exactly these sixteen names, so adding a column means
        /// changing the column list, the values list, the bindings and the parameter count of 16
        /// together.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_EDITS =
            @"Insert into coo.MCS_PERMIT_EDITS
            (EDIT_ID,EDIT_STATUS,EDIT_TYPE,EDIT_VERSION,LAST_UPD_TS,LAST_UPD_USERID,PERMIT_CD,
             PERMIT_SEQ_NBR,
             RULESET_ID,
             RULESET_VERSION,
             MESSAGE_E,
             MESSAGE_F,
             OFFICE_ID,
             SCREEN_ID,
             EDIT_LOGIC,
             EDIT_LOGIC_PARAMS)
            values
            (@EDIT_ID,
             @EDIT_STATUS,
             @EDIT_TYPE,
             @EDIT_VERSION,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @PERMIT_CD,
             @PERMIT_SEQ_NBR,
             @RULESET_ID,
             @RULESET_VERSION,
             @MESSAGE_E,
             @MESSAGE_F,
             @OFFICE_ID,
             @SCREEN_ID,
             @EDIT_LOGIC,
             @EDIT_LOGIC_PARAMS)";

        /// <summary>
        /// Reads a single version of one edit, since EDIT_ID and EDIT_VERSION together select the
        /// row; Select * lets rsToDto read every column by name.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_EDITS =
            @"Select * from coo.MCS_PERMIT_EDITS
            where EDIT_ID = @EDIT_ID
              and EDIT_VERSION = @EDIT_VERSION";

        /// <summary>
        /// EDIT_ID and EDIT_VERSION appear only in the WHERE clause, so an update changes every
        /// other column of one version but can never move a row to another ID or version. A pair
        /// that matches no row updates nothing, and the caller is not told, because the row count
        /// from ExecuteNonQuery is ignored.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_EDITS =
            @"Update coo.MCS_PERMIT_EDITS
            set EDIT_STATUS = @EDIT_STATUS,
                EDIT_TYPE = @EDIT_TYPE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                PERMIT_CD = @PERMIT_CD,
                PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR,
                RULESET_ID = @RULESET_ID,
                RULESET_VERSION = @RULESET_VERSION,
                MESSAGE_E=@MESSAGE_E,
                MESSAGE_F=@MESSAGE_F,
                OFFICE_ID=@OFFICE_ID,
                SCREEN_ID = @SCREEN_ID,
                EDIT_LOGIC = @EDIT_LOGIC,
                EDIT_LOGIC_PARAMS = @EDIT_LOGIC_PARAMS
                 where EDIT_ID = @EDIT_ID
              and EDIT_VERSION = @EDIT_VERSION";

        /// <summary>
        /// Removes exactly one version of one edit; other versions of the same EDIT_ID are left in
        /// place.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_EDITS =
            @"Delete from coo.MCS_PERMIT_EDITS
            where EDIT_ID = @EDIT_ID
              and EDIT_VERSION = @EDIT_VERSION";

        /// <summary>
        /// Removes every edit, and every version of each edit, attached to one permit sequence.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_EDITS_BY_PERMIT =
            @"Delete from coo.MCS_PERMIT_EDITS
            where PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// Base query for GetMcsPermitEditsDtoByPermit. It ends right after the PERMIT_SEQ_NBR
        /// condition so that optional filters beginning with " AND" can be appended as plain text.
        /// </summary>
        private const string SQL_GET_MCS_PERMIT_EDITS_BY_PERMIT =
            "SELECT *\r\n          FROM coo.[MCS_PERMIT_EDITS] \r\n          where PERMIT_CD=@PERMIT_CD\r\n          and PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR";

        /// <summary>
        /// Holds the name of a stored procedure, not SQL text; GetPermitEditIdSequence runs it with
        /// CommandType.StoredProcedure and reads the scalar it returns as the new edit ID.
        /// </summary>
        private string SQL_PERMIT_EDIT_ID_SEQUENCE = "coo.PERMIT_EDIT_ID_SEQUENCE";

        /// <summary>
        /// MAX without GROUP BY always yields exactly one row, holding NULL when the edit ID has no
        /// rows. The alias lets getMaxVersion read it under the table's own column name.
        /// </summary>
        private static string SQL_MAX_EDIT_VERSION = @"SELECT MAX(EDIT_VERSION) as EDIT_VERSION
                                                        FROM coo.[MCS_PERMIT_EDITS]
                                                       WHERE EDIT_ID=@EDIT_ID";

        /// <summary>
        /// Counts edits of the permit whose ruleset, matched on both ID and version, contains a
        /// rule whose parameter has the given name. The join also requires the parameter row to
        /// carry the edit's PERMIT_CD, so a parameter with the same name under another permit code
        /// is not counted.
        /// </summary>
        private static string SQL_PARAMETER_USED_IN_RULE = @"select COUNT(*) as totalCount from   coo.MCS_PERMIT_EDITS a inner join coo.MCS_PERMIT_RULE b on a.RULESET_ID = b.RULESET_ID and
            a.RULESET_VERSION = b.RULESET_VERSION inner join coo.MCS_PERMIT_RULEPARAM C on b.PARAM_ID = C.PARAM_ID
and C.PERMIT_CD = a.PERMIT_CD where a.PERMIT_CD=@PERMIT_CD and a.PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR and C.PARAM_NAME = @PARAM_NAME ";

        /// <summary>
        /// Base query for the advanced check; isParameterisUsedinEditsofAdvancedOption appends a
        /// LIKE condition on EDIT_LOGIC_PARAMS, and the trailing space keeps the two pieces apart.
        /// </summary>
        private static string SQL_PARAMETER_USED_IN_ADVANCED_RULE = @"select * from coo.MCS_PERMIT_EDITS a where a.PERMIT_CD=@PERMIT_CD and a.PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR ";

        /// <summary>
        /// Writes one new row from the DTO, taking EDIT_ID and EDIT_VERSION from it as given, so
        /// the caller must fill both before calling.
        /// </summary>
        public void insertMcsPermitEditsDto(McsPermitEditsDto mcsPermitEditsDto)
        {
            logger.debug("Entering McsPermitEditsDaoSql.insertMcsPermitEditsDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_EDITS);
                // The array size must equal the number of values bound below: sixteen columns,
                // sixteen parameters.
                DbParameter[] parameter = CreateDBParameter(command, 16);
                int i = 0;
                PopulateDBParameter(parameter[i++], "EDIT_ID", mcsPermitEditsDto.EditId);
                PopulateDBParameter(parameter[i++], "EDIT_STATUS", mcsPermitEditsDto.EditStatus);
                PopulateDBParameter(parameter[i++], "EDIT_TYPE", mcsPermitEditsDto.EditType);
                PopulateDBParameter(parameter[i++], "EDIT_VERSION", mcsPermitEditsDto.EditVersion);
                PopulateDBParameter(parameter[i++], "LAST_UPD_TS", mcsPermitEditsDto.LastUpdTs);
                PopulateDBParameter(parameter[i++], "LAST_UPD_USERID", mcsPermitEditsDto.LastUpdUserid);
                PopulateDBParameter(parameter[i++], "PERMIT_CD", mcsPermitEditsDto.PermitCd);
                PopulateDBParameter(parameter[i++], "PERMIT_SEQ_NBR", mcsPermitEditsDto.PermitSeqNbr);
                PopulateDBParameter(parameter[i++], "RULESET_ID", mcsPermitEditsDto.RulesetId);
                PopulateDBParameter(parameter[i++], "RULESET_VERSION", mcsPermitEditsDto.RulesetVersion);
                // The two message columns and the two edit logic columns go through
                // PopulateDBParameterNoCase, while every other value uses PopulateDBParameter.
                PopulateDBParameterNoCase(parameter[i++], "MESSAGE_E", mcsPermitEditsDto.MessageE);
                PopulateDBParameterNoCase(parameter[i++], "MESSAGE_F", mcsPermitEditsDto.MessageF);
                PopulateDBParameter(parameter[i++], "OFFICE_ID", mcsPermitEditsDto.OfficeId);
                PopulateDBParameter(parameter[i++], "SCREEN_ID", mcsPermitEditsDto.ScreenId);
                PopulateDBParameterNoCase(parameter[i++], "EDIT_LOGIC", mcsPermitEditsDto.DynamicCode);
                PopulateDBParameterNoCase(parameter[i++], "EDIT_LOGIC_PARAMS", mcsPermitEditsDto.DynamicCodeParams);
                command.Parameters.AddRange(parameter);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException reaches this handler, where it is logged together with the
                // whole DTO and wrapped. Any other exception, such as one from a null DTO, leaves
                // the method neither logged nor wrapped.
                logger.fatal("Exception in McsPermitEditsDaoSql.insertMcsPermitEditsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitEditsDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitEditsDaoSql.insertMcsPermitEditsDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the command and connection are released even
                // when the insert throws.
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.insertMcsPermitEditsDto()");
        }

        /// <summary>
        /// Returns the DTO for the given ID and version, or null when no row matches. Only the
        /// first row is read, which suffices because the pair selects one row.
        /// </summary>
        public McsPermitEditsDto getMcsPermitEditsDto(int editId, int editVersion)
        {
            logger.debug("Entering McsPermitEditsDaoSql.getMcsPermitEditsDto()");
            // These two entries are used only to write the requested ID and version into the log
            // message if the query fails.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("editId", editId);
            dictionary.Add("editVersion", editVersion);
            McsPermitEditsDto mcsPermitEditsDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_EDITS);
                DbParameter[] parameter = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(parameter[i++], "EDIT_ID", editId);
                PopulateDBParameter(parameter[i++], "EDIT_VERSION", editVersion);
                command.Parameters.AddRange(parameter);
                reader = command.ExecuteReader();
                // Read moves the reader onto the first row; rsToDto expects to be called on a
                // positioned reader and maps its current row.
                if (reader.Read())
                {
                    mcsPermitEditsDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.getMcsPermitEditsDto()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitEditsDaoSql.getMcsPermitEditsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (reader != null) reader.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.getMcsPermitEditsDto()");
            return mcsPermitEditsDto;
        }

        /// <summary>
        /// Overwrites the row whose ID and version match the DTO with all other DTO fields. A
        /// partly filled DTO therefore replaces the stored values with whatever its unset fields
        /// hold.
        /// </summary>
        public void updateMcsPermitEditsDto(McsPermitEditsDto mcsPermitEditsDto)
        {
            logger.debug("Entering McsPermitEditsDaoSql.updateMcsPermitEditsDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_UPDATE_MCS_PERMIT_EDITS);
                // Sixteen parameters: the fourteen SET columns, plus EDIT_ID and EDIT_VERSION for
                // the WHERE clause.
                DbParameter[] parameter = CreateDBParameter(command, 16);
                int i = 0;
                PopulateDBParameter(parameter[i++], "EDIT_STATUS", mcsPermitEditsDto.EditStatus);
                PopulateDBParameter(parameter[i++], "EDIT_TYPE", mcsPermitEditsDto.EditType);
                PopulateDBParameter(parameter[i++], "LAST_UPD_TS", mcsPermitEditsDto.LastUpdTs);
                PopulateDBParameter(parameter[i++], "LAST_UPD_USERID", mcsPermitEditsDto.LastUpdUserid);
                PopulateDBParameter(parameter[i++], "PERMIT_CD", mcsPermitEditsDto.PermitCd);
                PopulateDBParameter(parameter[i++], "PERMIT_SEQ_NBR", mcsPermitEditsDto.PermitSeqNbr);
                PopulateDBParameter(parameter[i++], "RULESET_ID", mcsPermitEditsDto.RulesetId);
                PopulateDBParameter(parameter[i++], "RULESET_VERSION", mcsPermitEditsDto.RulesetVersion);
                // The binding order here differs from the order of the placeholders in the SQL;
                // every value carries the name of its placeholder.
                PopulateDBParameter(parameter[i++], "EDIT_ID", mcsPermitEditsDto.EditId);
                PopulateDBParameter(parameter[i++], "EDIT_VERSION", mcsPermitEditsDto.EditVersion);
                PopulateDBParameterNoCase(parameter[i++], "MESSAGE_E", mcsPermitEditsDto.MessageE);
                PopulateDBParameterNoCase(parameter[i++], "MESSAGE_F", mcsPermitEditsDto.MessageF);
                PopulateDBParameter(parameter[i++], "OFFICE_ID", mcsPermitEditsDto.OfficeId);
                PopulateDBParameter(parameter[i++], "SCREEN_ID", mcsPermitEditsDto.ScreenId);
                PopulateDBParameterNoCase(parameter[i++], "EDIT_LOGIC", mcsPermitEditsDto.DynamicCode);
                PopulateDBParameterNoCase(parameter[i++], "EDIT_LOGIC_PARAMS", mcsPermitEditsDto.DynamicCodeParams);
                command.Parameters.AddRange(parameter);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.updateMcsPermitEditsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitEditsDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitEditsDaoSql.updateMcsPermitEditsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.updateMcsPermitEditsDto()");
        }

        /// <summary>
        /// Deletes one version of one edit. A pair with no row deletes nothing, and no error is
        /// raised.
        /// </summary>
        public void deleteMcsPermitEditsDto(int editId, int editVersion)
        {
            logger.debug("Entering McsPermitEditsDaoSql.deleteMcsPermitEditsDto()");
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("editId", editId);
            dictionary.Add("editVersion", editVersion);
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_EDITS);
                DbParameter[] parameter = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(parameter[i++], "EDIT_ID", editId);
                PopulateDBParameter(parameter[i++], "EDIT_VERSION", editVersion);
                command.Parameters.AddRange(parameter);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.deleteMcsPermitEditsDto()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitEditsDaoSql.deleteMcsPermitEditsDto():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.deleteMcsPermitEditsDto()");
        }

        /// <summary>
        /// Removes all edits of one permit sequence in one statement. Unlike the single-row
        /// methods, this one catches every exception, logs its full text and wraps it.
        /// </summary>
        public void DeleteMcsPermitEditsByPermit(string PermitCode, int PermitSequenceNo)
        {
            logger.debug("Entering McsPermitEditsDaoSql.DeleteMcsPermitEditsByPermit()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_EDITS_BY_PERMIT);
                DbParameter[] parameter = CreateDBParameter(command, 2);
                int i = 0;
                PopulateDBParameter(parameter[i++], "PERMIT_CD", PermitCode);
                PopulateDBParameter(parameter[i++], "PERMIT_SEQ_NBR", PermitSequenceNo);
                command.Parameters.AddRange(parameter);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // ToString puts the exception type, message and stack trace in the log, not just
                // the message.
                logger.fatal("Exception in McsPermitEditsDaoSql.DeleteMcsPermitEditsByPermit():" + e?.ToString());
                throw new Exception("Exception in McsPermitEditsDaoSql.DeleteMcsPermitEditsByPermit():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.DeleteMcsPermitEditsByPermit()");
        }

        /// <summary>
        /// Maps the reader's current row to a McsPermitEditsDto column by column; the caller must
        /// already have called Read, and a null reader gives null. EDIT_LOGIC and EDIT_LOGIC_PARAMS
        /// land in DynamicCode and DynamicCodeParams, the same properties the insert and update
        /// write back to those columns.
        /// </summary>
        private McsPermitEditsDto rsToDto(DbDataReader dr)
        {
            McsPermitEditsDto mcsPermitEditsDto = null;
            if (dr != null)
            {
                mcsPermitEditsDto = new McsPermitEditsDto();
                mcsPermitEditsDto.EditId = getIntValue(dr, "EDIT_ID");
                mcsPermitEditsDto.EditStatus = getStringValue(dr, "EDIT_STATUS");
                mcsPermitEditsDto.EditType = getStringValue(dr, "EDIT_TYPE");
                mcsPermitEditsDto.EditVersion = getIntValue(dr, "EDIT_VERSION");
                mcsPermitEditsDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitEditsDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitEditsDto.PermitCd = getStringValue(dr, "PERMIT_CD");
                mcsPermitEditsDto.PermitSeqNbr = getIntValue(dr, "PERMIT_SEQ_NBR");
                mcsPermitEditsDto.RulesetId = getIntValue(dr, "RULESET_ID");
                mcsPermitEditsDto.RulesetVersion = getIntValue(dr, "RULESET_VERSION");
                mcsPermitEditsDto.MessageE = getStringValue(dr, "MESSAGE_E");
                mcsPermitEditsDto.MessageF = getStringValue(dr, "MESSAGE_F");
                mcsPermitEditsDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitEditsDto.ScreenId = getIntValue(dr, "SCREEN_ID");
                mcsPermitEditsDto.DynamicCode = getStringValue(dr, "EDIT_LOGIC");
                mcsPermitEditsDto.DynamicCodeParams = getStringValue(dr, "EDIT_LOGIC_PARAMS");
            }
            return mcsPermitEditsDto;
        }

        /// <summary>
        /// Same mapping as rsToDto, but into PermitEditsDtoVo, the type returned by the list
        /// queries; a change to the column mapping must be made in both methods.
        /// SerializePermitRuleGroupVo is not set here, and only GetMcsPermitEditsDtoByPermit fills
        /// it afterwards.
        /// </summary>
        private PermitEditsDtoVo rsToPermitEditsDtoVo(DbDataReader dr)
        {
            PermitEditsDtoVo mcsPermitEditsDto = null;
            if (dr != null)
            {
                mcsPermitEditsDto = new PermitEditsDtoVo();
                mcsPermitEditsDto.EditId = getIntValue(dr, "EDIT_ID");
                mcsPermitEditsDto.EditStatus = getStringValue(dr, "EDIT_STATUS");
                mcsPermitEditsDto.EditType = getStringValue(dr, "EDIT_TYPE");
                mcsPermitEditsDto.EditVersion = getIntValue(dr, "EDIT_VERSION");
                mcsPermitEditsDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitEditsDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitEditsDto.PermitCd = getStringValue(dr, "PERMIT_CD");
                mcsPermitEditsDto.PermitSeqNbr = getIntValue(dr, "PERMIT_SEQ_NBR");
                mcsPermitEditsDto.RulesetId = getIntValue(dr, "RULESET_ID");
                mcsPermitEditsDto.RulesetVersion = getIntValue(dr, "RULESET_VERSION");
                mcsPermitEditsDto.MessageE = getStringValue(dr, "MESSAGE_E");
                mcsPermitEditsDto.MessageF = getStringValue(dr, "MESSAGE_F");
                mcsPermitEditsDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitEditsDto.ScreenId = getIntValue(dr, "SCREEN_ID");
                mcsPermitEditsDto.DynamicCode = getStringValue(dr, "EDIT_LOGIC");
                mcsPermitEditsDto.DynamicCodeParams = getStringValue(dr, "EDIT_LOGIC_PARAMS");
            }
            return mcsPermitEditsDto;
        }

        /// <summary>
        /// Obtains a new edit ID by running the stored procedure named in
        /// SQL_PERMIT_EDIT_ID_SEQUENCE, passing no parameters.
        /// </summary>
        public int GetPermitEditIdSequence()
        {
            logger.debug("Entering McsPermitEditsDaoSql.GetPermitEditIdSequence()");
            DbConnection connection = null;
            DbCommand command = null;
            int Id = 0;
            try
            {
                connection = getDatabaseConnection();
                // Built straight from the connection, and CommandType is set to StoredProcedure so
                // that CommandText is taken as a procedure name.
                command = connection.CreateCommand();
                command.CommandText = SQL_PERMIT_EDIT_ID_SEQUENCE;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // ExecuteScalar returns the first column of the first row. If the procedure
                // returns no rows, it gives null, which Convert.ToInt32 turns into 0. A database
                // NULL value in that column makes the conversion throw, and the catch below wraps
                // that exception.
                Id = Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.GetPermitEditIdSequence():" + e?.ToString());
                throw new Exception("Exception in McsPermitEditsDaoSql.GetPermitEditIdSequence():" + e.Message, e);
            }
            finally
            {
                if (command != null) command.Cancel();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.GetPermitEditIdSequence()");
            return Id;
        }

        /// <summary>
        /// Returns the highest EDIT_VERSION stored for the edit ID, for example 3 when versions 1,
        /// 2 and 3 exist. When the ID has no rows, the single aggregate row holds NULL, and the
        /// result is whatever getIntValue yields for a NULL column.
        /// </summary>
        public int getMaxVersion(int editid)
        {
            logger.debug("Entering McsPermitEditsDaoSql.getMaxVersion()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            int maxVersion = 0;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_MAX_EDIT_VERSION);
                DbParameter[] parameter = CreateDBParameter(command, 1);
                int i = 0;
                PopulateDBParameter(parameter[i++], "EDIT_ID", editid);
                command.Parameters.AddRange(parameter);
                reader = command.ExecuteReader();
                // The aggregate always returns one row, so this branch runs whenever the query
                // succeeds, and the initial 0 is kept only if no row comes back.
                if (reader.Read())
                {
                    maxVersion = getIntValue(reader, "EDIT_VERSION");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.getMaxVersion():" + e?.ToString());
                throw new Exception("Exception in McsPermitEditsDaoSql.getMaxVersion():" + e.Message, e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Cancel();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.getMaxVersion()");
            return maxVersion;
        }
        /// <summary>
        /// Lists every edit of one permit sequence, optionally narrowed to a set of edit types and
        /// to one screen, and attaches each edit's rule group in encoded form.
        /// </summary>
        public List<PermitEditsDtoVo> GetMcsPermitEditsDtoByPermit(string permitCode, int permitSeqNbr, string[] edittype, int screenid)
        {
            logger.debug("Entering McsPermitEditsDaoSql.GetMcsPermitEditsDtoByPermit()");
            List<PermitEditsDtoVo> list = new List<PermitEditsDtoVo>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;

            try
            {
                // The filter text is built by the two blocks below. parametersCounter starts at 2
                // for PERMIT_CD and PERMIT_SEQ_NBR and grows by one for each placeholder added.
                String filer = string.Empty;
                int parametersCounter = 2;

                // A null or empty array adds no EDIT_TYPE condition, so edits of every type are
                // returned. Otherwise one numbered placeholder is generated per entry, so the
                // values are bound rather than written into the SQL. For {"A","B"}, the filter
                // becomes " AND EDIT_TYPE in(@EDIT_TYPE0,@EDIT_TYPE1)" and the counter reaches 4.
                if (edittype != null && edittype.Length > 0)
                {
                    string[] editTypeParams = new string[edittype.Length];
                    for (int j = 0; j < edittype.Length; j++)
                    {
                        editTypeParams[j] = "@EDIT_TYPE" + j;
                    }
                    filer = " AND EDIT_TYPE in(" + string.Join(",", editTypeParams) + ")";
                    parametersCounter += edittype.Length;
                }
                // Zero or a negative screenid adds no screen filter. With {"A","B"} and screenid
                // 5, the filter gains " AND SCREEN_ID =@SCREEN_ID " and the counter ends at 5.
                if (screenid > 0)
                {
                    filer += " AND SCREEN_ID =@SCREEN_ID ";
                    parametersCounter++;
                }
                  
                connection = getDatabaseConnection();
                // The caller's values never enter this text; only the number of edit types changes
                // it, by adding placeholders.
                command = CreateDBCommand(connection, SQL_GET_MCS_PERMIT_EDITS_BY_PERMIT + filer);
                // The count must match the values bound below, which follow the same conditions in
                // the same order as the filter was built.
                DbParameter[] parameter = CreateDBParameter(command, parametersCounter);
                int i = 0;
                PopulateDBParameter(parameter[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameter[i++], "PERMIT_SEQ_NBR", permitSeqNbr);
                if (edittype != null && edittype.Length > 0)
                {
                    for (int j = 0; j < edittype.Length; j++)
                    {
                        // Names are built with the same index j as the placeholders above, so
                        // EDIT_TYPE0 pairs with @EDIT_TYPE0, and the two loops must stay in step.
                        PopulateDBParameter(parameter[i++], "EDIT_TYPE" + j, edittype[j]);
                    }
                }
                if (screenid > 0)
                {
                    PopulateDBParameter(parameter[i++], "SCREEN_ID", screenid);
                }
                command.Parameters.AddRange(parameter);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    list.Add(rsToPermitEditsDtoVo(reader));
                }
                // All rows are already in the list, so the connection is closed before the
                // per-edit lookups below, which go through the conditions DAO.
                if (connection != null) connection.Close();

                foreach (PermitEditsDtoVo dto in list)
                {
                    Base64Encoder encoder = new Base64Encoder();
                    // Runs one lookup per edit, keyed by its ruleset ID and version. A failure in
                    // any lookup ends the whole method through the catch below, and no partial
                    // list is returned.
                    TempSerializablePermitRuleGroupVo tempVo =
                        odowDaoFactory.GetMcsPermitConditionsDao().
                            GetRuleTempSerializablePermitRuleGroupVo(dto.RulesetId, dto.RulesetVersion);

                    // An edit whose ruleset yields no rule groups gets an empty string. Otherwise,
                    // the whole temporary VO is serialized with AppUtil.SerializeObject, and the
                    // encoder's output is stored in SerializePermitRuleGroupVo.
                    if (tempVo.PermitRuleGroupVos.Count > 0)
                    {
                        dto.SerializePermitRuleGroupVo = encoder.getEncoded(AppUtil.SerializeObject(tempVo));
                    }
                    else
                    {
                        dto.SerializePermitRuleGroupVo = string.Empty;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.GetMcsPermitEditsDtoByPermit():" + e?.ToString());
                throw new Exception("Exception in McsPermitEditsDaoSql.GetMcsPermitEditsDtoByPermit():" + e.Message, e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Cancel();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.GetMcsPermitEditsDtoByPermit()");
            return list;
        }
        /// <summary>
        /// Returns true when at least one edit of the permit sequence uses a ruleset containing a
        /// rule tied to the named parameter, by running the COUNT query and comparing the count
        /// with zero. The permit code is the last argument of this method, although it is bound
        /// first.
        /// </summary>
        public bool isParameterisUsedinEdits(string parameterName, int permitDefSeqNbr, string permitCode)
        {
            logger.debug("Entering McsPermitEditsDaoSql.isParameterisUsedinEdits()");
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;
            bool IsUsed = false;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_PARAMETER_USED_IN_RULE);
                DbParameter[] parameter = CreateDBParameter(command, 3);
                int i = 0;
                PopulateDBParameter(parameter[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(parameter[i++], "PERMIT_SEQ_NBR", permitDefSeqNbr);
                PopulateDBParameter(parameter[i++], "PARAM_NAME", parameterName);
                command.Parameters.AddRange(parameter);
                reader = command.ExecuteReader();
                // COUNT always yields one row, so the result depends only on whether that count is
                // above zero.
                if (reader.Read())
                {

                    if ( (getIntValue(reader,"totalCount")) > 0){
                        IsUsed = true;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.isParameterisUsedinEdits():" + e?.ToString());
                throw new Exception("Exception in McsPermitEditsDaoSql.isParameterisUsedinEdits():" + e.Message, e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Cancel();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.isParameterisUsedinEdits()");
            return IsUsed;
        }


        /// <summary>
        /// Returns the matching edits, not a boolean: every edit of the permit sequence whose
        /// EDIT_LOGIC_PARAMS text contains the parameter name followed by ODOWConstants.Seperator.
        /// An empty list means the parameter is not referenced this way.
        /// </summary>
        public List<PermitEditsDtoVo> isParameterisUsedinEditsofAdvancedOption(string parameterName, int permitDefSeqNbr, string permitCode)
        {
            logger.debug("Entering McsPermitEditsDaoSql.isParameterisUsedinEditsofAdvancedOption()");
            List<PermitEditsDtoVo> list = new List<PermitEditsDtoVo>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader reader = null;

            try
            {
                // The LIKE pattern wraps the name and the separator constant in wildcards.
                // The name must therefore be followed directly by the separator inside
                // EDIT_LOGIC_PARAMS to match, and a name that only shares a prefix with another
                // does not match. Wildcard characters inside parameterName are not escaped and
                // still act as wildcards.
                string query = SQL_PARAMETER_USED_IN_ADVANCED_RULE + " and a.EDIT_LOGIC_PARAMS like @PARAM_PATTERN";
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, query);
                DbParameter[] parameter = CreateDBParameter(command, 3);
                int i = 0;
                PopulateDBParameter(parameter[i++], "PERMIT_CD",permitCode);
                PopulateDBParameter(parameter[i++], "PERMIT_SEQ_NBR", permitDefSeqNbr);
                // The pattern is assembled in code and bound as one parameter value, so the query
                // text itself stays fixed whatever the name contains.
                PopulateDBParameterNoCase(parameter[i++], "PARAM_PATTERN", "%" + parameterName + GenUtil.Util.OO.ODOWConstants.Seperator + "%");
                command.Parameters.AddRange(parameter);
                reader = command.ExecuteReader();
                // Each matching row is mapped with rsToPermitEditsDtoVo, so
                // SerializePermitRuleGroupVo stays unset in these results.
                while (reader.Read())
                {
                    list.Add(rsToPermitEditsDtoVo(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitEditsDaoSql.isParameterisUsedinEditsofAdvancedOption():" + e?.ToString());
                throw new Exception("Exception in McsPermitEditsDaoSql.isParameterisUsedinEditsofAdvancedOption():" + e.Message, e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (command != null) command.Cancel();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting McsPermitEditsDaoSql.isParameterisUsedinEditsofAdvancedOption()");
            return list;
        }
    }
}
