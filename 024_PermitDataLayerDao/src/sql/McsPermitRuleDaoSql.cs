/*
 * Reads and writes rows of the coo.MCS_PERMIT_RULE table and maps each row to and from
 * McsPermitRuleDto. Each row holds one parameter test (parameter id, operator, join word and
 * value) that belongs to a rule-set id and version. Every public method follows the same path: it
 * gets a connection from the base class, builds a command from one of the SQL constants, and fills
 * a fixed-size array of named parameters with a running counter. It then executes the command and
 * closes the command, reader and connection in finally. Read methods turn rows into DTOs through
 * rsToDto, and failures are logged through the shared static logger and rethrown wrapped in a
 * plain Exception that keeps the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Util;




namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitRuleDao on top of BasicDaoSql, whose helpers supply connections,
    /// commands, parameters and typed column reads. It holds no instance state because the SQL
    /// texts and the logger are static, so any instance behaves the same as another.
    /// </summary>
    public class McsPermitRuleDaoSql : BasicDaoSql, McsPermitRuleDao
    {
        /// <summary>
        /// One logger shared by all instances; each method logs entry and exit at debug level and
        /// failures at fatal level.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(McsPermitRuleDaoSql));

        /// <summary>
        /// Twelve columns and twelve placeholders; RULE_ID is taken from the DTO, so the caller
        /// must set it before inserting, since the statement does not generate it.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_RULE =
            "Insert into coo.MCS_PERMIT_RULE\r\n" +
            "            (GROUP_ID,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             PARAM_ID,\r\n" +
            "             PARAM_JOIN,\r\n" +
            "             PARAM_OPER,\r\n" +
            "             PARAM_VALUE,\r\n" +
            "             RULE_ID,\r\n" +
            "             RULE_SEQ,\r\n" +
            "             RULESET_ID,\r\n" +
            "             RULESET_VERSION,OFFICE_ID)\r\n" +
            "            values\r\n" +
            "            (@GROUP_ID,\r\n" +
            "             @LAST_UPD_TS,\r\n" +
            "             @LAST_UPD_USERID,\r\n" +
            "             @PARAM_ID,\r\n" +
            "             @PARAM_JOIN,\r\n" +
            "             @PARAM_OPER,\r\n" +
            "             @PARAM_VALUE,\r\n" +
            "             @RULE_ID,\r\n" +
            "             @RULE_SEQ,\r\n" +
            "             @RULESET_ID,\r\n" +
            "             @RULESET_VERSION,@OFFICE_ID)";

        /// <summary>
        /// rsToDto reads the columns of this SELECT * by name, so the names it uses must match this
        /// table's columns.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_RULE =
            "Select * from coo.MCS_PERMIT_RULE\r\n" +
            "            where RULE_ID = @RULE_ID";

        /// <summary>
        /// RULE_ID is only the key here and is never changed; every other column is written from
        /// the DTO, so a partly filled DTO replaces the stored values with whatever those
        /// properties hold.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_RULE =
            "Update coo.MCS_PERMIT_RULE\r\n" +
            "            set GROUP_ID = @GROUP_ID,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                PARAM_ID = @PARAM_ID,\r\n" +
            "                PARAM_JOIN = @PARAM_JOIN,\r\n" +
            "                PARAM_OPER = @PARAM_OPER,\r\n" +
            "                PARAM_VALUE = @PARAM_VALUE,\r\n" +
            "                RULE_SEQ = @RULE_SEQ,\r\n" +
            "                RULESET_ID = @RULESET_ID,\r\n" +
            "                RULESET_VERSION = @RULESET_VERSION,OFFICE_ID=@OFFICE_ID\r\n" +
            "            where RULE_ID = @RULE_ID\r\n";

        private static string SQL_DELETE_MCS_PERMIT_RULE =
            "Delete from coo.MCS_PERMIT_RULE\r\n" +
            "            where RULE_ID = @RULE_ID";

        /// <summary>
        /// Rules of one rule-set version come back ordered by RULE_SEQ, so callers receive them in
        /// sequence order.
        /// </summary>
        private const string SQL_PERMIT_RULE_BY_RULESET = "Select * from coo.MCS_PERMIT_RULE\r\n" +
            "            where RULESET_ID = @RULESET_ID AND RULESET_VERSION = @RULESET_VERSION\r\n" +
            "ORDER BY RULE_SEQ";

       

        /// <summary>
        /// Inserts one rule row from the DTO. The post-incremented counter ends at 12, matching the
        /// size given to CreateDBParameter, so adding a column means raising that count and
        /// extending the SQL together. Only DbException is caught and wrapped; a null DTO raises a
        /// NullReferenceException that leaves unwrapped and unlogged, though finally still closes
        /// the connection.
        /// </summary>
        public void insertMcsPermitRuleDto(McsPermitRuleDto mcsPermitRuleDto)
        {
            logger.debug("Entering McsPermitRuleDaoSql.insertMcsPermitRuleDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                // Each call takes its own connection and closes it in finally, so no connection is
                // held between calls.
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_RULE);
                DbParameter[] param = CreateDBParameter(cmd, 12);
                int pCount = 0;

                PopulateDBParameter(param[pCount++], "GROUP_ID", mcsPermitRuleDto.GroupId);
                PopulateDBParameter(param[pCount++], "LAST_UPD_TS", mcsPermitRuleDto.LastUpdTs);
                PopulateDBParameter(param[pCount++], "LAST_UPD_USERID", mcsPermitRuleDto.LastUpdUserid);
                PopulateDBParameter(param[pCount++], "PARAM_ID", mcsPermitRuleDto.ParamId);
                PopulateDBParameter(param[pCount++], "PARAM_JOIN", mcsPermitRuleDto.ParamJoin);
                PopulateDBParameter(param[pCount++], "PARAM_OPER", mcsPermitRuleDto.ParamOper);
                // PARAM_VALUE alone is bound with PopulateDBParameterNoCase, unlike the other
                // eleven fields; insert and update both do this, so keep them alike when changing
                // either.
                PopulateDBParameterNoCase(param[pCount++], "PARAM_VALUE", mcsPermitRuleDto.ParamValue);
                PopulateDBParameter(param[pCount++], "RULE_ID", mcsPermitRuleDto.RuleId);
                PopulateDBParameter(param[pCount++], "RULE_SEQ", mcsPermitRuleDto.RuleSeq);
                PopulateDBParameter(param[pCount++], "RULESET_ID", mcsPermitRuleDto.RulesetId);
                PopulateDBParameter(param[pCount++], "RULESET_VERSION", mcsPermitRuleDto.RulesetVersion);
                PopulateDBParameter(param[pCount++], "OFFICE_ID", mcsPermitRuleDto.OfficeId);
                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // StringUtil.InvokeMethods writes the DTO's values into the log text so the
                // failing row can be identified.
                logger.fatal("Exception in McsPermitRuleDaoSql.insertMcsPermitRuleDto()-Data[" + StringUtil.InvokeMethods(mcsPermitRuleDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleDaoSql.insertMcsPermitRuleDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure in getDatabaseConnection or CreateDBCommand
                // before the variables were assigned.
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.insertMcsPermitRuleDto()");
        }

        /// <summary>
        /// Returns the rule with the given RULE_ID, or null when no row matches; only the first row
        /// read is mapped.
        /// </summary>
        public McsPermitRuleDto getMcsPermitRuleDto(int ruleId)
        {
            logger.debug("Entering McsPermitRuleDaoSql.getMcsPermitRuleDto()");

            // Used only to format the inputs into the fatal log message if the query fails.
            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("ruleId", ruleId);

            McsPermitRuleDto  mcsPermitRuleDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_RULE);
                DbParameter[] param = CreateDBParameter(cmd, 1);
                int pCount = 0;

                PopulateDBParameter(param[pCount++], "RULE_ID", ruleId);
                cmd.Parameters.AddRange(param);
                reader = cmd.ExecuteReader();

                // Read must return true before rsToDto is called, because rsToDto reads the
                // reader's current row.
                if (reader.Read())
                {
                    mcsPermitRuleDto = rsToDto(reader);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRuleDaoSql.getMcsPermitRuleDto()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleDaoSql.getMcsPermitRuleDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.getMcsPermitRuleDto()");

            return mcsPermitRuleDto;
        }

        /// <summary>
        /// Overwrites the row whose RULE_ID equals the DTO's RuleId. Parameters are filled in a
        /// different order from the insert, with RULE_ID tenth for the WHERE clause, and the count
        /// of twelve still matches the array. If no row has that id nothing changes and no error
        /// arises, because the affected-row count is ignored.
        /// </summary>
        public void updateMcsPermitRuleDto(McsPermitRuleDto mcsPermitRuleDto)
        {
            logger.debug("Entering McsPermitRuleDaoSql.updateMcsPermitRuleDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_RULE);
                DbParameter[] param = CreateDBParameter(cmd, 12);
                int pCount = 0;

                PopulateDBParameter(param[pCount++], "GROUP_ID", mcsPermitRuleDto.GroupId);
                PopulateDBParameter(param[pCount++], "LAST_UPD_TS", mcsPermitRuleDto.LastUpdTs);
                PopulateDBParameter(param[pCount++], "LAST_UPD_USERID", mcsPermitRuleDto.LastUpdUserid);
                PopulateDBParameter(param[pCount++], "PARAM_ID", mcsPermitRuleDto.ParamId);
                PopulateDBParameter(param[pCount++], "PARAM_JOIN", mcsPermitRuleDto.ParamJoin);
                PopulateDBParameter(param[pCount++], "PARAM_OPER", mcsPermitRuleDto.ParamOper);
                PopulateDBParameterNoCase(param[pCount++], "PARAM_VALUE", mcsPermitRuleDto.ParamValue);
                PopulateDBParameter(param[pCount++], "RULE_SEQ", mcsPermitRuleDto.RuleSeq);
                PopulateDBParameter(param[pCount++], "RULESET_ID", mcsPermitRuleDto.RulesetId);
                PopulateDBParameter(param[pCount++], "RULESET_VERSION", mcsPermitRuleDto.RulesetVersion);
                PopulateDBParameter(param[pCount++], "RULE_ID", mcsPermitRuleDto.RuleId);
                PopulateDBParameter(param[pCount++], "OFFICE_ID", mcsPermitRuleDto.OfficeId);
                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRuleDaoSql.updateMcsPermitRuleDto()-Data[" + StringUtil.InvokeMethods(mcsPermitRuleDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleDaoSql.updateMcsPermitRuleDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.updateMcsPermitRuleDto()");
        }

        /// <summary>
        /// Removes the rule with the given RULE_ID; zero affected rows passes silently because
        /// ExecuteNonQuery's result is not checked.
        /// </summary>
        public void deleteMcsPermitRuleDto(int ruleId)
        {
            logger.debug("Entering McsPermitRuleDaoSql.deleteMcsPermitRuleDto()");

            Dictionary<String, Object> inputs = new Dictionary<String, Object>();
            inputs.Add("ruleId", ruleId);

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_RULE);
                DbParameter[] param = CreateDBParameter(cmd, 1);
                int pCount = 0;

                PopulateDBParameter(param[pCount++], "RULE_ID", ruleId);
                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitRuleDaoSql.deleteMcsPermitRuleDto()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitRuleDaoSql.deleteMcsPermitRuleDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.deleteMcsPermitRuleDto()");
        }

        /// <summary>
        /// Maps the reader's current row to a new DTO by column name through the base class
        /// getters, and returns null only when the reader itself is null. Each call builds a fresh
        /// object, so the list-building loops get one DTO per row.
        /// </summary>
        private McsPermitRuleDto rsToDto(DbDataReader dr)
        {
            McsPermitRuleDto dto = null;

            if (dr != null)
            {
                dto = new McsPermitRuleDto();
                // OFFICE_ID, PARAM_JOIN, PARAM_VALUE and LAST_UPD_USERID are read as strings,
                // PARAM_OPER and the id and sequence columns as integers, LAST_UPD_TS as a date
                // and time.
                dto.GroupId = getIntValue(dr, "GROUP_ID");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.ParamId = getIntValue(dr, "PARAM_ID");
                dto.ParamJoin = getStringValue(dr, "PARAM_JOIN");
                dto.ParamOper = getIntValue(dr, "PARAM_OPER");
                dto.ParamValue = getStringValue(dr, "PARAM_VALUE");
                dto.RuleId = getIntValue(dr, "RULE_ID");
                dto.RuleSeq = getIntValue(dr, "RULE_SEQ");
                dto.RulesetId = getIntValue(dr, "RULESET_ID");
                dto.RulesetVersion = getIntValue(dr, "RULESET_VERSION");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
            }

            return dto;
        }

        /// <summary>
        /// Returns every rule of one rule-set id and version in RULE_SEQ order, or an empty list
        /// when none exist. Unlike the single-row methods it catches every Exception, so mapping
        /// errors are logged and wrapped too.
        /// </summary>
        public List<McsPermitRuleDto> GetPermitRuleByRuleSet(int rulesetId, int rulesetVersion)
        {
            logger.debug("Entering PermitRuleDaoSql.GetPermitRuleByRuleSet()");

            List<McsPermitRuleDto> mcsPermitRuleDtos = new List<McsPermitRuleDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_PERMIT_RULE_BY_RULESET);
                DbParameter[] param = CreateDBParameter(cmd, 2);
                int pCount = 0;

                PopulateDBParameter(param[pCount++], "RULESET_ID", rulesetId);
                PopulateDBParameter(param[pCount++], "RULESET_VERSION", rulesetVersion);
                cmd.Parameters.AddRange(param);
                reader = cmd.ExecuteReader();

                // No rows leaves the list empty rather than null.
                while (reader.Read())
                {
                    mcsPermitRuleDtos.Add(rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                // e?.ToString() logs the full exception with its stack trace, not only its
                // message.
                logger.fatal("Exception in PermitRuleDaoSql.GetPermitRuleByRuleSet():" + e?.ToString());
                throw new Exception("Exception in PermitRuleDaoSql.GetPermitRuleByRuleSet():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting PermitRuleDaoSql.GetPermitRuleByRuleSet()");

            return mcsPermitRuleDtos;
        }

        /// <summary>
        /// Name of a stored procedure, not a table; getPermitRuleIdSequence runs it with
        /// CommandType.StoredProcedure.
        /// </summary>
        private static string PERMIT_RULE_ID_SEQUENCE = "coo.PERMIT_RULE_ID_SEQUENCE";
        /// <summary>
        /// Returns the first column of the first row the stored procedure yields, through
        /// ExecuteScalar. A null scalar converts to 0 through Convert.ToInt32, while a value that
        /// cannot be converted throws and is logged and wrapped.
        /// </summary>
        public int getPermitRuleIdSequence()
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getPermitRuleIdSequence()");
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;
            int sequenceNo = 0;

            try
            {
                conn = getDatabaseConnection();
                // The command is built straight from the connection with no parameters, so the
                // procedure is called with none.
                cmd = conn.CreateCommand();
                cmd.CommandText = PERMIT_RULE_ID_SEQUENCE;
                cmd.CommandType = CommandType.StoredProcedure;
                sequenceNo = Convert.ToInt32((cmd.ExecuteScalar()));
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getPermitRuleIdSequence():" + e?.ToString());
                throw new Exception("Exception in McsPermitConditionsDaoSql.getPermitRuleIdSequence():" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.getPermitRuleIdSequence()");
            return sequenceNo;
        }


        /// <summary>
        /// Selects rules whose rule-set id and version appear on MCS_PERMIT_EDITS rows for a permit
        /// code and sequence number. The text ends after the closing parenthesis of EXISTS, so the
        /// PARAM_ID filter the caller appends applies to the outer rule rows, not to the subquery.
        /// </summary>
        private const string SQL_Deletable_RULES_For_Edits =
             "select  * from coo.MCS_PERMIT_RULE r " +
            "\r\n" +
            "\r\n" +
            "where exists(\r\n" +
            "select * from coo.MCS_PERMIT_EDITS e\r\n" +
            "where e.PERMIT_CD=@PERMIT_CD and PERMIT_SEQ_NBR=@PERMIT_OLD_SEQ_NBR\r\n" +
            "and RULESET_ID=r.RULESET_ID and RULESET_VERSION=r.RULESET_VERSION\r\n" +
            ")\r\n";

        /// <summary>
        /// Returns rules tied by rule set to the edits of the given permit code and old sequence
        /// number, limited to the given parameter ids. An empty id array skips the query and
        /// returns an empty list without opening a connection; a null array throws inside try, so
        /// it is logged and wrapped.
        /// </summary>
        public List<McsPermitRuleDto> getDeleteablePermitRulesForEdits(int[] paramids,
            string baseJurisdiction, string permitcode, int permitoldsequence)
        {
            logger.debug("Entering McsPermitRuleDaoSql.getDeleteablePermitRules()");

            List<McsPermitRuleDto> mcsPermitRuleDtos = new List<McsPermitRuleDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                if (paramids.Length > 0)
                {
                    string sql = SQL_Deletable_RULES_For_Edits;

                    // The ids are written into the SQL text rather than bound, so the IN list is
                    // rebuilt on each call; for ids {3, 7}, a helper result of 3,7 gives and
                    // PARAM_ID in (3,7).
                    sql += "and PARAM_ID in (";

                    sql += StringUtil.getCommaSeparatedStringFromArray(paramids) + ")";

                    conn = getDatabaseConnection();
                    cmd = CreateDBCommand(conn, sql);

                    // Only the two placeholders of the fixed text are bound; the appended IN list
                    // needs none.
                    DbParameter[] param = CreateDBParameter(cmd, 2);
                    int pCount = 0;

                    PopulateDBParameter(param[pCount++], "PERMIT_CD", permitcode);
                    PopulateDBParameter(param[pCount++], "PERMIT_OLD_SEQ_NBR", permitoldsequence);

                    cmd.Parameters.AddRange(param);
                    reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        mcsPermitRuleDtos.Add(rsToDto(reader));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleDaoSql.getDeleteablePermitRules():" + e?.ToString());
                throw new Exception("Exception in McsPermitRuleDaoSql.getDeleteablePermitRules():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.getDeleteablePermitRules()");

            return mcsPermitRuleDtos;
        }



        /// <summary>
        /// Same shape as the edits query, but rule sets are linked through MCS_PERMIT_COND_LNK_DEF
        /// rows for the permit code and sequence number; the outer query again takes the appended
        /// PARAM_ID filter.
        /// </summary>
        private const string SQL_Deletable_RULES_For_Conditions =
             "select  * from coo.MCS_PERMIT_RULE r " +
            "\r\n" +
            "\r\n" +
            "where exists(\r\n" +
            "select * from coo.MCS_PERMIT_COND_LNK_DEF e\r\n" +
            "where e.PERMIT_CD=@PERMIT_CD and PERMIT_SEQ_NBR=@PERMIT_OLD_SEQ_NBR\r\n" +
            "and RULESET_ID=r.RULESET_ID and RULESET_VERSION=r.RULESET_VERSION\r\n" +
            ")\r\n";

        /// <summary>
        /// Condition counterpart of getDeleteablePermitRulesForEdits, with the same flow, the same
        /// empty-array shortcut and the same two bound parameters.
        /// </summary>
        public List<McsPermitRuleDto> getDeleteablePermitRulesForCondition(int[] paramids, string baseJurisdiction, string permitcode, int permitoldsequence)
        {
            logger.debug("Entering McsPermitRuleDaoSql.getDeleteablePermitRulesForCondition()");

            List<McsPermitRuleDto> mcsPermitRuleDtos = new List<McsPermitRuleDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                if (paramids.Length > 0)
                {
                    string sql = SQL_Deletable_RULES_For_Conditions;

                    sql += "and PARAM_ID in (";

                    sql += StringUtil.getCommaSeparatedStringFromArray(paramids) + ")";

                    conn = getDatabaseConnection();
                    cmd = CreateDBCommand(conn, sql);

                    DbParameter[] param = CreateDBParameter(cmd, 2);
                    int pCount = 0;

                    PopulateDBParameter(param[pCount++], "PERMIT_CD", permitcode);
                    PopulateDBParameter(param[pCount++], "PERMIT_OLD_SEQ_NBR", permitoldsequence);

                    cmd.Parameters.AddRange(param);
                    reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        mcsPermitRuleDtos.Add(rsToDto(reader));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleDaoSql.getDeleteablePermitRulesForCondition():" + e?.ToString());
                throw new Exception("Exception in McsPermitRuleDaoSql.getDeleteablePermitRulesForCondition():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.getDeleteablePermitRulesForCondition()");

            return mcsPermitRuleDtos;
        }


        /// <summary>
        /// Gathers rule-set id and version pairs from three column pairs of MCS_PERMIT_SPL_FIELD
        /// (enabled, visible and required) for one base jurisdiction, permit code and sequence
        /// number, keeping rows where at least one of the three ids is non-zero. UNION merges the
        /// three lists and drops duplicate pairs, and a rule matches when its RULESET_ID and
        /// RULESET_VERSION equal any pair. The trailing text lets the caller's PARAM_ID filter
        /// attach to the outer rule query.
        /// </summary>
        private const string SQL_Deletable_RULES_For_SFBussinessRule =
             "select  * from coo.MCS_PERMIT_RULE r \r\n" +
             "\r\n" +
             "where exists(\r\n" +
            "\t\t\t  select RULESETID,RULESET_VERSION\r\n" +
            "\t\t\t  from(\r\n" +
            "\t\t\t  SELECT distinct ENABLED_RULESETID as RULESETID,ENABLED_RULESET_VERSION as RULESET_VERSION\r\n" +
        "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n" +
        "              where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n" +
        "              and PERMIT_SEQ_NBR=@PERMIT_OLD_SEQ_NBR\r\n" +
        "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0)\r\n" +
        "  \r\n" +
        "              union \r\n" +
        " \r\n" +
        "              SELECT distinct VISIBLE_RULESETID as RULESETID,VISIBLE_RULESET_VERSION as RULESET_VERSION\r\n" +
        "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n" +
        "              where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n" +
        "              and PERMIT_SEQ_NBR=@PERMIT_OLD_SEQ_NBR\r\n" +
        "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0)\r\n" +
        "  \r\n" +
        "              union \r\n" +
        "  \r\n" +
        "              SELECT distinct REQUIRE_RULESETID as RULESETID,REQUIRE_RULESET_VERSION as RULESET_VERSION\r\n" +
        "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n" +
        "              where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n" +
        "              and PERMIT_SEQ_NBR=@PERMIT_OLD_SEQ_NBR\r\n" +
        "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0))as t\r\n" +
        "              where t.RULESETID=r.RULESET_ID and t.RULESET_VERSION=r.RULESET_VERSION\r\n" +
        "              )\r\n" +
        "              \r\n";

        /// <summary>
        /// Returns rules whose rule set is named by a special-field row of the permit, narrowed to
        /// the given parameter ids. Each parameter name occurs in all three union branches, and one
        /// bound value serves every occurrence.
        /// </summary>
        public List<McsPermitRuleDto> getDeleteablePermitRulesForSFBussinessRule(int[] paramids, string baseJurisdiction, string permitcode, int permitoldsequence)
        {
            logger.debug("Entering McsPermitRuleDaoSql.getDeleteablePermitRulesForSFBussinessRule()");

            List<McsPermitRuleDto> mcsPermitRuleDtos = new List<McsPermitRuleDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                if (paramids.Length > 0)
                {
                    string sql = SQL_Deletable_RULES_For_SFBussinessRule;

                    sql += "and PARAM_ID in ( ";

                    sql += StringUtil.getCommaSeparatedStringFromArray(paramids) + ")";

                    conn = getDatabaseConnection();
                    cmd = CreateDBCommand(conn, sql);

                    // Three parameters here, one more than the other two queries, for BASE_JUR.
                    DbParameter[] param = CreateDBParameter(cmd, 3);
                    int pCount = 0;

                    PopulateDBParameter(param[pCount++], "BASE_JUR", baseJurisdiction);
                    PopulateDBParameter(param[pCount++], "PERMIT_CD", permitcode);
                    PopulateDBParameter(param[pCount++], "PERMIT_OLD_SEQ_NBR", permitoldsequence);
                    cmd.Parameters.AddRange(param);
                    reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        mcsPermitRuleDtos.Add(rsToDto(reader));
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRuleDaoSql.getDeleteablePermitRulesForSFBussinessRule():" + e?.ToString());
                throw new Exception("Exception in McsPermitRuleDaoSql.getDeleteablePermitRulesForSFBussinessRule():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (reader != null)
                    reader.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitRuleDaoSql.getDeleteablePermitRulesForSFBussinessRule()");

            return mcsPermitRuleDtos;
        }
    }
}
