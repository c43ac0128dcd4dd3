/*
 * Stores and reads permit conditions in coo.MCS_PERMIT_CONDITIONS, where each row is identified by
 * the pair COND_ID and COND_VERSION. Rows map to McsPermitConditionsDto, or to
 * PermitConditionsDtoVo when they come with link-definition columns. Every method that touches the
 * database opens its own connection through the inherited getDatabaseConnection, runs one command
 * and closes the reader, command and connection in a finally block, so no connection outlives a
 * call. The by-permit query also loads each linked rule set through another DAO, groups its rules
 * and attaches them Base64-encoded to the result row. Caught errors are logged and rethrown as a
 * plain Exception that wraps the original.
 */
#region

using GenUtil.Dto.OO;

#endregion

namespace PermitDataLayer.Dao.sql
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using GenUtil.Dto.OO.Vo;
    using GenUtil.Util;

    #endregion

    /// <summary>
    /// Implements McsPermitConditionsDao on BasicDaoSql. It has no per-instance fields: the SQL
    /// text and the logger are static, and each method builds its command, parameters and reader as
    /// locals.
    /// </summary>
    public class McsPermitConditionsDaoSql : BasicDaoSql, McsPermitConditionsDao
    {
        #region Class Variables

        /// <summary>
        /// One logger shared by all instances. It writes entry and exit debug lines and a fatal
        /// line, carrying the message and often the input data, before each rethrow.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitConditionsDaoSql));

        /// <summary>
        /// Fifteen columns and fifteen @ placeholders. COND_ID and COND_VERSION come from the DTO
        /// and are not generated here, so the caller must set both before calling
        /// insertMcsPermitConditionsDto.
        /// </summary>
        private static String SQL_INSERT_MCS_PERMIT_CONDITIONS = @"Insert into coo.MCS_PERMIT_CONDITIONS
            (COND_ID,
             COND_VERSION,
             EN_TEXT,
             FR_TEXT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MANUAL_EDIT,
             NOTES,
             STATUS,OFFICE_ID,
            CATEGORY,
            VARIABLE_F,
            REFER_COND_F,PRISM_COND_ID,CND_CATEGORY
             )
            values
            (@COND_ID,
             @COND_VERSION,
             @EN_TEXT,
             @FR_TEXT,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @MANUAL_EDIT,
             @NOTES,
             @STATUS,@OFFICE_ID,
             @CATEGORY,
             @VARIABLE_F,
             @REFER_COND_F,@PRISM_COND_ID,@CND_CATEGORY)";

        /// <summary>
        /// Looks up a single version of a condition by the full key. A different version of the
        /// same COND_ID is never returned.
        /// </summary>
        private static String SQL_GET_MCS_PERMIT_CONDITIONS = @"Select * from coo.MCS_PERMIT_CONDITIONS
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION";

        /// <summary>
        /// Overwrites every non-key column from the DTO, so a field left unset on the DTO is
        /// written as whatever the DTO holds, not kept from the old row. COND_ID and COND_VERSION
        /// only select the row and are never changed.
        /// </summary>
        private static String SQL_UPDATE_MCS_PERMIT_CONDITIONS = @"Update coo.MCS_PERMIT_CONDITIONS
            set EN_TEXT = @EN_TEXT,
                FR_TEXT = @FR_TEXT,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                MANUAL_EDIT = @MANUAL_EDIT,
                NOTES = @NOTES,
                STATUS = @STATUS,
                OFFICE_ID=@OFFICE_ID,
                CATEGORY=@CATEGORY,
                VARIABLE_F=@VARIABLE_F,
                REFER_COND_F=@REFER_COND_F,
                PRISM_COND_ID = @PRISM_COND_ID,
                CND_CATEGORY = @CND_CATEGORY

                where COND_ID = @COND_ID
                And COND_VERSION = @COND_VERSION";

        /// <summary>
        /// Removes just the one version named by the key. Other versions of the same COND_ID
        /// remain.
        /// </summary>
        private static String SQL_DELETE_MCS_PERMIT_CONDITIONS = @"Delete from coo.MCS_PERMIT_CONDITIONS
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION";

        /// <summary>
        /// Name of a stored procedure, not SQL text. getPERMIT_CONDITIONS_ID_SEQUENCE runs it with
        /// CommandType.StoredProcedure and reads its scalar result as the new id.
        /// </summary>
        private static string PERMIT_CONDITIONS_ID_SEQUENCE = "coo.PERMIT_CONDITIONS_ID_SEQUENCE";

        /// <summary>
        /// Joins each condition version to its link definitions on both key columns, so a condition
        /// appears once per link row. The trailing "where 1=1" lets
        /// GetMcsPermitConditionsDtosByPermit append every optional filter as " AND ..." without
        /// tracking whether it is the first.
        /// </summary>
        private const string SQL_MCS_PERMIT_CONDITIONS_BY_PERMIT = @"select pc.*,pcl.ALWAYS_INC,pcl.RULESET_ID,pcl.RULESET_VERSION,pcl.STATUS as LinkStatus, pcl.ORDER_NBR ,pcl.COND_LOGIC, pcl.COND_LOGIC_PARAMS from coo.MCS_PERMIT_CONDITIONS  pc
inner join coo.MCS_PERMIT_COND_LNK_DEF pcl
on pc.COND_ID=pcl.COND_ID and pc.COND_VERSION=pcl.COND_VERSION
where 1=1 ";

        /// <summary>
        /// Returns only the highest COND_VERSION of each COND_ID. For example, versions 1, 2 and 3
        /// of COND_ID 7 yield only version 3. The literal columns use the same aliases as the
        /// by-permit join, so rsToPermitConditionsDtoVo can map both result sets. RULESET_ID is
        /// '-1', so these rows never trigger a rule-set lookup.
        /// </summary>
        private const string SQL_MCS_PERMIT_CONDITIONS_FOR_LOAD = @"select pc.* ,'Y' as ALWAYS_INC,'-1' as RULESET_ID,'-1' as RULESET_VERSION,pc.STATUS as LinkStatus,'' as ORDER_NBR,'' as  COND_LOGIC,'' as COND_LOGIC_PARAMS
from coo.MCS_PERMIT_CONDITIONS as pc
where COND_VERSION=(select max(COND_VERSION) from coo.MCS_PERMIT_CONDITIONS where COND_ID=pc.COND_ID)";

        /// <summary>
        /// MAX over the versions of one id. With no matching rows the aggregate still returns one
        /// row, holding NULL.
        /// </summary>
        private static String SQL_MAX_COND_VERSION = @"SELECT MAX([COND_VERSION]) as COND_VERSION
                                                        FROM coo.[MCS_PERMIT_CONDITIONS]
                                                       WHERE COND_ID=@COND_ID";

        /// <summary>
        /// Searches only the latest version of each condition for an exact EN_TEXT match. If
        /// version 1 of an id has the text but version 2 was reworded, the id is not found.
        /// </summary>
        private const string QRM_PERMIT_CONDITION_BY_TEXT = @"SELECT *   FROM coo.[MCS_PERMIT_CONDITIONS] as a
                                where a.COND_VERSION = (SELECT Max(b.COND_VERSION)
                                     FROM   coo.MCS_PERMIT_CONDITIONS b
                                     WHERE  b.COND_ID = a.COND_ID) 
                                    and a.EN_TEXT=@EN_TEXT ";

        #endregion

        #region insertMcsPermitConditionsDto

        /// <summary>
        /// Inserts one new row from the DTO. An existing key makes the database raise an error,
        /// which is rethrown wrapped.
        /// </summary>
        public void insertMcsPermitConditionsDto(McsPermitConditionsDto mcsPermitConditionsDto)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.insertMcsPermitConditionsDto()");
            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_CONDITIONS);
                // The array size, 15, must equal the number of Populate calls below. Each call
                // advances parametersCnt by one into the next slot.
                DbParameter[] parameters = CreateDBParameter(stmt, 15);

                int parametersCnt = 0;

                PopulateDBParameter(parameters[parametersCnt++], "COND_ID", mcsPermitConditionsDto.CondId);
                PopulateDBParameter(parameters[parametersCnt++], "COND_VERSION", mcsPermitConditionsDto.CondVersion);
                // Free-text columns (EN_TEXT, FR_TEXT, NOTES) go through
                // PopulateDBParameterNoCase. The other columns use PopulateDBParameter.
                PopulateDBParameterNoCase(parameters[parametersCnt++], "EN_TEXT", mcsPermitConditionsDto.EnText);
                PopulateDBParameterNoCase(parameters[parametersCnt++], "FR_TEXT", mcsPermitConditionsDto.FrText);
                PopulateDBParameter(parameters[parametersCnt++], "LAST_UPD_TS", mcsPermitConditionsDto.LastUpdTs);
                PopulateDBParameter(parameters[parametersCnt++], "LAST_UPD_USERID", mcsPermitConditionsDto.LastUpdUserid);
                PopulateDBParameter(parameters[parametersCnt++], "MANUAL_EDIT", mcsPermitConditionsDto.ManualEdit);
                PopulateDBParameterNoCase(parameters[parametersCnt++], "NOTES", mcsPermitConditionsDto.Notes);
                PopulateDBParameter(parameters[parametersCnt++], "STATUS", mcsPermitConditionsDto.Status);
                PopulateDBParameter(parameters[parametersCnt++], "OFFICE_ID", mcsPermitConditionsDto.OfficeId);
                PopulateDBParameter(parameters[parametersCnt++], "CATEGORY", mcsPermitConditionsDto.Category);
                PopulateDBParameter(parameters[parametersCnt++], "VARIABLE_F", mcsPermitConditionsDto.VariableFlag);
                PopulateDBParameter(parameters[parametersCnt++], "REFER_COND_F", mcsPermitConditionsDto.ReferenceConditioFlag);
                PopulateDBParameter(parameters[parametersCnt++], "PRISM_COND_ID", mcsPermitConditionsDto.PrismCondID);
                PopulateDBParameter(parameters[parametersCnt++], "CND_CATEGORY", mcsPermitConditionsDto.CondCategory);
                // Parameters are attached only after all slots are filled, and the command runs
                // right after.
                stmt.Parameters.AddRange(parameters); //Bug Id 5232
                stmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught here. The log line dumps the DTO through
                // StringUtil.InvokeMethods so the failing values can be seen. Other exception
                // types pass up unlogged.
                logger.fatal("Exception in McsPermitConditionsDaoSql.insertMcsPermitConditionsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitConditionsDto)
                             + "]:" + e.Message);
                throw new Exception("Exception in McsPermitConditionsDaoSql.insertMcsPermitConditionsDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed and the connection closed whether the insert succeeded
                // or threw.
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.insertMcsPermitConditionsDto()");
        }

        #endregion

        #region getMcsPermitConditionsDto

        /// <summary>
        /// Returns the condition for this exact id and version, or null when no row matches.
        /// </summary>
        public McsPermitConditionsDto getMcsPermitConditionsDto(int condId, int condVersion)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getMcsPermitConditionsDto()");
            // The map is used only to print the arguments in the fatal log line. It is not bound
            // to the query.
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("condId", condId);
            paramsMap.Add("condVersion", condVersion);

            McsPermitConditionsDto mcsPermitConditionsDto = null;
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_CONDITIONS);
                DbParameter[] parameters = CreateDBParameter(stmt, 2);
                int parametersCnt = 0;

                PopulateDBParameter(parameters[parametersCnt++], "COND_ID", condId);
                PopulateDBParameter(parameters[parametersCnt++], "COND_VERSION", condVersion);

                stmt.Parameters.AddRange(parameters); //Bug Id 5232
                rs = stmt.ExecuteReader();

                // Only the first row is read and mapped. The reader is not advanced further.
                if (rs.Read())
                {
                    mcsPermitConditionsDto = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getMcsPermitConditionsDto()-Data[" + StringUtil.GiveStringOfParas(paramsMap)
                             + "]:" + e.Message);
                throw new Exception("Exception in McsPermitConditionsDaoSql.getMcsPermitConditionsDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.getMcsPermitConditionsDto()");
            return mcsPermitConditionsDto;
        }

        #endregion

        #region updateMcsPermitConditionsDto

        /// <summary>
        /// Rewrites the row whose COND_ID and COND_VERSION match the DTO. When no row matches,
        /// ExecuteNonQuery affects nothing, and since its count is not checked, the call returns
        /// normally.
        /// </summary>
        public void updateMcsPermitConditionsDto(McsPermitConditionsDto mcsPermitConditionsDto)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.updateMcsPermitConditionsDto()");
            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_CONDITIONS);
                // Fifteen slots again: thirteen SET columns plus the two key columns.
                DbParameter[] parameters = CreateDBParameter(stmt, 15);

                int parametersCnt = 0;

                PopulateDBParameterNoCase(parameters[parametersCnt++], "EN_TEXT", mcsPermitConditionsDto.EnText);
                PopulateDBParameterNoCase(parameters[parametersCnt++], "FR_TEXT", mcsPermitConditionsDto.FrText);
                PopulateDBParameter(parameters[parametersCnt++], "LAST_UPD_TS", mcsPermitConditionsDto.LastUpdTs);
                PopulateDBParameter(parameters[parametersCnt++], "LAST_UPD_USERID", mcsPermitConditionsDto.LastUpdUserid);
                PopulateDBParameter(parameters[parametersCnt++], "MANUAL_EDIT", mcsPermitConditionsDto.ManualEdit);
                PopulateDBParameterNoCase(parameters[parametersCnt++], "NOTES", mcsPermitConditionsDto.Notes);
                PopulateDBParameter(parameters[parametersCnt++], "STATUS", mcsPermitConditionsDto.Status);
                // The key parameters are filled between the SET values, in a different order from
                // the SQL text. The names passed here must match the @ placeholders exactly.
                PopulateDBParameter(parameters[parametersCnt++], "COND_ID", mcsPermitConditionsDto.CondId);
                PopulateDBParameter(parameters[parametersCnt++], "COND_VERSION", mcsPermitConditionsDto.CondVersion);
                PopulateDBParameter(parameters[parametersCnt++], "OFFICE_ID", mcsPermitConditionsDto.OfficeId);
                PopulateDBParameter(parameters[parametersCnt++], "CATEGORY", mcsPermitConditionsDto.Category);
                PopulateDBParameter(parameters[parametersCnt++], "VARIABLE_F", mcsPermitConditionsDto.VariableFlag);
                PopulateDBParameter(parameters[parametersCnt++], "REFER_COND_F", mcsPermitConditionsDto.ReferenceConditioFlag);
                PopulateDBParameter(parameters[parametersCnt++], "PRISM_COND_ID", mcsPermitConditionsDto.PrismCondID);
                PopulateDBParameter(parameters[parametersCnt++], "CND_CATEGORY", mcsPermitConditionsDto.CondCategory);

                stmt.Parameters.AddRange(parameters); //Bug Id 5232
                stmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.updateMcsPermitConditionsDto()-Data[" + StringUtil.InvokeMethods(mcsPermitConditionsDto)
                             + "]:" + e.Message);
                throw new Exception("Exception in McsPermitConditionsDaoSql.updateMcsPermitConditionsDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.updateMcsPermitConditionsDto()");
        }

        #endregion

        #region deleteMcsPermitConditionsDto

        /// <summary>
        /// Deletes one version by key. A key that matches nothing deletes nothing and raises no
        /// error, because the affected count is ignored.
        /// </summary>
        public void deleteMcsPermitConditionsDto(int condId, int condVersion)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.deleteMcsPermitConditionsDto()");
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("condId", condId);
            paramsMap.Add("condVersion", condVersion);

            DbConnection conn = null;
            DbCommand stmt = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_CONDITIONS);
                // Two slots, filled with COND_ID and then COND_VERSION.
                DbParameter[] parameters = CreateDBParameter(stmt, 2);
                int parametersCnt = 0;

                PopulateDBParameter(parameters[parametersCnt++], "COND_ID", condId);
                PopulateDBParameter(parameters[parametersCnt++], "COND_VERSION", condVersion);

                stmt.Parameters.AddRange(parameters); //Bug Id 5232
                stmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.deleteMcsPermitConditionsDto()-Data[" + StringUtil.GiveStringOfParas(paramsMap)
                             + "]:" + e.Message);
                throw new Exception("Exception in McsPermitConditionsDaoSql.deleteMcsPermitConditionsDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.deleteMcsPermitConditionsDto()");
        }

        #endregion

        #region rsToPermitTypeDto

        /// <summary>
        /// Copies the reader's current row into a new DTO, column by column. The caller must
        /// already have called Read. A null reader gives null.
        /// </summary>
        private McsPermitConditionsDto rsToDto(DbDataReader dr)
        {
            McsPermitConditionsDto mcsPermitConditionsDto = null;

            if (dr != null)
            {
                mcsPermitConditionsDto = new McsPermitConditionsDto();

                mcsPermitConditionsDto.CondId = getIntValue(dr, "COND_ID");
                mcsPermitConditionsDto.CondVersion = getIntValue(dr, "COND_VERSION");
                mcsPermitConditionsDto.EnText = getStringValue(dr, "EN_TEXT");
                mcsPermitConditionsDto.FrText = getStringValue(dr, "FR_TEXT");
                mcsPermitConditionsDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitConditionsDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitConditionsDto.ManualEdit = getStringValue(dr, "MANUAL_EDIT");
                mcsPermitConditionsDto.Notes = getStringValue(dr, "NOTES");
                mcsPermitConditionsDto.Status = getStringValue(dr, "STATUS");
                mcsPermitConditionsDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitConditionsDto.Category = getStringValue(dr, "CATEGORY");
                mcsPermitConditionsDto.VariableFlag = getStringValue(dr, "VARIABLE_F");
                mcsPermitConditionsDto.ReferenceConditioFlag = getStringValue(dr, "REFER_COND_F");
                mcsPermitConditionsDto.PrismCondID = getStringValue(dr, "PRISM_COND_ID");
                mcsPermitConditionsDto.CondCategory = getStringValue(dr, "CND_CATEGORY");
            }

            return mcsPermitConditionsDto;
        }

        /// <summary>
        /// Lists the conditions linked to a permit, each with its link fields and, when it has a
        /// rule set, its serialized rule groups. Each filter is optional: a blank permitCode, a
        /// permitSeqNbr of zero or less, or a blank category leaves that filter out. With all three
        /// blank, every linked condition is returned.
        /// </summary>
        public List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosByPermit(string permitCode, int permitSeqNbr, string cndCategory)
        {
            logger.debug("Entering McsPermitCondLnkDefDaoSql.GetMcsPermitConditionsDtosByPermit()");

            List<PermitConditionsDtoVo> mcsPermitConditionsList = new List<PermitConditionsDtoVo>();
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            string strQuerry = "";
            int counter = 0;
            // The query starts from the joined select, and filters are appended as each argument
            // passes its test.
            strQuerry += SQL_MCS_PERMIT_CONDITIONS_BY_PERMIT;

            try
            {
                conn = getDatabaseConnection();
                if (!StringUtil.isBlank(permitCode) && permitCode != null)
                {
                    strQuerry += " AND pcl.PERMIT_CD=@PERMIT_CD";
                    counter++;
                }
                // Zero and negative sequence numbers mean "no filter", so the query cannot select
                // PERMIT_SEQ_NBR 0.
                if (permitSeqNbr > 0)
                {
                    strQuerry += " AND pcl.PERMIT_SEQ_NBR =@PERMIT_SEQ_NBR ";
                    counter++;
                }
                // cndCategory is trimmed before the blank test, so it must not be null. The
                // untrimmed string is what gets bound below.
                if (!StringUtil.isBlank(cndCategory.Trim()))
                {
                    strQuerry += " AND pc.CND_CATEGORY = @CND_CATEGORY  ";
                    counter++;
                }

                // The text always contains the base select at this point, so ORDER BY
                // pcl.ORDER_NBR is always appended.
                if (!StringUtil.isBlank(strQuerry) && strQuerry != "")
                {
                    strQuerry += " ORDER BY pcl.ORDER_NBR";
                }

                stmt = CreateDBCommand(conn, strQuerry);
                // counter sizes the parameter array to the number of filters added. For example,
                // permitCode "ABC", permitSeqNbr 0 and category "X" give counter 2 and bind
                // PERMIT_CD and CND_CATEGORY.
                DbParameter[] parameters = CreateDBParameter(stmt, counter);
                int parametersCnt = 0;

                // These tests must mirror the ones above in the same order. A mismatch would leave
                // an empty slot or overrun the array sized by counter.
                if (!StringUtil.isBlank(permitCode) && permitCode != null)
                {
                    PopulateDBParameter(parameters[parametersCnt++], "PERMIT_CD", permitCode);
                }
                if (permitSeqNbr > 0)
                {
                    PopulateDBParameter(parameters[parametersCnt++], "PERMIT_SEQ_NBR", permitSeqNbr);
                }
                if (!StringUtil.isBlank(cndCategory.Trim()))
                {
                    PopulateDBParameter(parameters[parametersCnt++], "CND_CATEGORY", cndCategory);
                }

                stmt.Parameters.AddRange(parameters); //Bug Id 5232
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    // Each joined row becomes a PermitConditionsDtoVo. Rule sets are not fetched
                    // while the reader is open.
                    mcsPermitConditionsList.Add(rsToPermitConditionsDtoVo(rs));
                }
                // Closes the connection once all rows are read. The rule-set lookups below then go
                // through another DAO instead of this connection, and the finally block still
                // closes it at the end.
                if (conn != null)
                    conn.Close();
                foreach (var mcsPermitConditionsDtoVo in mcsPermitConditionsList)
                {

                    // Only rows with a positive RULESET_ID get rule groups. Rows whose
                    // SerializePermitRuleGroupVo is not assigned here keep whatever value the Vo
                    // starts with.
                    if (mcsPermitConditionsDtoVo.RulesetID > 0)
                    {
                        Base64Encoder coder = new Base64Encoder();
                        // Builds the grouped rules for this row's rule set and version.
                        TempSerializablePermitRuleGroupVo permitRuleGroupVos = GetRuleTempSerializablePermitRuleGroupVo(mcsPermitConditionsDtoVo.RulesetID, mcsPermitConditionsDtoVo.RulsetVersion);
                        // When groups exist, the wrapper object is serialized by
                        // AppUtil.SerializeObject and Base64-encoded into one string. An empty
                        // group list stores string.Empty.
                        if (permitRuleGroupVos.PermitRuleGroupVos.Count > 0)
                            mcsPermitConditionsDtoVo.SerializePermitRuleGroupVo =
                                coder.getEncoded(AppUtil.SerializeObject(permitRuleGroupVos));
                        else
                            mcsPermitConditionsDtoVo.SerializePermitRuleGroupVo = string.Empty;
                    }
                }
            }
            catch (Exception e)
            {
                // Catches every exception type, including a failure inside the rule grouping, such
                // as a non-numeric ParamJoin, and rethrows it with the original as inner
                // exception.
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.GetMcsPermitConditionsDtosByPermit():" + e);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.GetMcsPermitConditionsDtosByPermit():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitCondLnkDefDaoSql.GetMcsPermitConditionsDtosByPermit()");
            return mcsPermitConditionsList;
        }

        /// <summary>
        /// Returns the latest version of every condition, unlinked, with fixed placeholder link
        /// fields. The SQL has no ORDER BY, so row order is whatever the database returns.
        /// </summary>
        public List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad()
        {
            logger.debug("Entering McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosForLoad()");

            List<PermitConditionsDtoVo> mcsPermitConditionsList = new List<PermitConditionsDtoVo>();
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnection();
                // The query has no placeholders, so no parameters are created.
                stmt = CreateDBCommand(conn, SQL_MCS_PERMIT_CONDITIONS_FOR_LOAD);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    mcsPermitConditionsList.Add(rsToPermitConditionsDtoVo(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosForLoad():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosForLoad():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosForLoad()");
            return mcsPermitConditionsList;
        }

        /// <summary>
        /// Returns the latest-version condition whose English text equals EnText, or null if none
        /// does.
        /// </summary>
        public McsPermitConditionsDto GetMcsPermitConditionsDtosByText(string EnText, string FrText, string Category, string Notes, string condCategory)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosByText()");
            McsPermitConditionsDto mcsPermitConditionsDto = null;
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnection();

                stmt = CreateDBCommand(conn, QRM_PERMIT_CONDITION_BY_TEXT);

                DbParameter[] parameters = CreateDBParameter(stmt, 1);
                int parametersCnt = 0;
                // One slot, bound to the @EN_TEXT placeholder, which is the query's only
                // parameter.
                PopulateDBParameter(parameters[parametersCnt++], "EN_TEXT", EnText);

                stmt.Parameters.AddRange(parameters);
                rs = stmt.ExecuteReader();

                // When several condition ids have the same current text, one row is taken. The
                // query has no ORDER BY, so which one is not fixed.
                if (rs.Read())
                {
                    mcsPermitConditionsDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosByText():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosByText():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsPermitConditionsDaoSql.GetMcsPermitConditionsDtosByText()");
            return mcsPermitConditionsDto;
        }

        /// <summary>
        /// Turns the rules of one rule set version into groups. Each distinct GroupId becomes a
        /// PermitRuleGroupVo holding its rules sorted by RuleSeq, with the group's operator taken
        /// from those rules. No connection is opened here: the rules come from the McsPermitRuleDao
        /// returned by the factory.
        /// </summary>
        public TempSerializablePermitRuleGroupVo GetRuleTempSerializablePermitRuleGroupVo(int RulesetID, int RulsetVersion)
        {
            var permitRuleDtos = odowDaoFactory.GetMcsPermitRuleDao().GetPermitRuleByRuleSet(RulesetID, RulsetVersion);
            List<PermitRuleDtoVO> permitRuleDtosVO = new List<PermitRuleDtoVO>();
            foreach (McsPermitRuleDto permitRuleDto in permitRuleDtos)
            {
                // Each base rule DTO is converted to the derived Vo type that the groups hold.
                permitRuleDtosVO.Add(AppUtil.BaseToDerived<McsPermitRuleDto, PermitRuleDtoVO>(permitRuleDto));
            }
            //Find Group By.
            var groupIds = permitRuleDtos.Select(a => a.GroupId).Distinct();
            // One group object per distinct GroupId. Each group is filled by filtering the
            // converted list on that id.
            List<PermitRuleGroupVo> permitRuleGroupVos = new List<PermitRuleGroupVo>();
            foreach (var groupId in groupIds)
            {
                PermitRuleGroupVo permitRuleGroupVo = new PermitRuleGroupVo();
                permitRuleGroupVo.GroupId = groupId;
                // Rules inside a group are ordered by RuleSeq, so First and Last below mean lowest
                // and highest sequence.
                permitRuleGroupVo.PermitRuleDtoVOList = permitRuleDtosVO.Where(a => a.GroupId == groupId).OrderBy(a => a.RuleSeq).ToList();
                if (permitRuleGroupVo.PermitRuleDtoVOList.Count > 0)
                {
                    // The group operator is the lowest-sequence rule's ParamJoin parsed as an int.
                    // For example, rules with sequence 1 and ParamJoin "2" and sequence 2 and
                    // ParamJoin "1" give ParamOper 2. Non-numeric text makes int.Parse throw.
                    permitRuleGroupVo.ParamOper =
                        int.Parse(permitRuleGroupVo.PermitRuleDtoVOList.First().ParamJoin);
                    // The group's own ParamJoin comes from the highest-sequence rule, "1" in the
                    // example above. It must be read before the rewrite below changes each rule's
                    // ParamJoin.
                    permitRuleGroupVo.ParamJoin = permitRuleGroupVo.PermitRuleDtoVOList.Last().ParamJoin;
                }
                else
                {
                    // Default for a group with no rules: operator 1 and join "1".
                    permitRuleGroupVo.ParamOper = Convert.ToInt32("1");
                    permitRuleGroupVo.ParamJoin = "1";
                }
                // Every rule in the group has its ParamJoin replaced by the group operator as
                // text. In the example, both rules end up with ParamJoin "2". This step has to
                // come after the group values are read above.
                permitRuleGroupVo.PermitRuleDtoVOList = permitRuleGroupVo.PermitRuleDtoVOList.Select
                    (
                    a =>
                    {
                        a.ParamJoin = permitRuleGroupVo.ParamOper.ToString();
                        return a;
                    }
                ).ToList();

                permitRuleGroupVos.Add(permitRuleGroupVo);
            }
            // Wraps the group list in the object that GetMcsPermitConditionsDtosByPermit
            // serializes.
            TempSerializablePermitRuleGroupVo permitRuleGroupVo1 = new TempSerializablePermitRuleGroupVo()
            {
                PermitRuleGroupVos = permitRuleGroupVos
            };
            return permitRuleGroupVo1;
        }

        /// <summary>
        /// Maps a row from the joined query or from the for-load query, which share column aliases,
        /// into a PermitConditionsDtoVo. A null reader gives null.
        /// </summary>
        private PermitConditionsDtoVo rsToPermitConditionsDtoVo(DbDataReader dr)
        {
            PermitConditionsDtoVo mcsPermitConditionsDtoVo = null;
            if (dr != null)
            {
                mcsPermitConditionsDtoVo = new PermitConditionsDtoVo();

                mcsPermitConditionsDtoVo.CondId = getIntValue(dr, "COND_ID");
                mcsPermitConditionsDtoVo.CondVersion = getIntValue(dr, "COND_VERSION");
                mcsPermitConditionsDtoVo.EnText = getStringValue(dr, "EN_TEXT");
                mcsPermitConditionsDtoVo.FrText = getStringValue(dr, "FR_TEXT");
                mcsPermitConditionsDtoVo.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitConditionsDtoVo.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitConditionsDtoVo.ManualEdit = getStringValue(dr, "MANUAL_EDIT");
                mcsPermitConditionsDtoVo.Notes = getStringValue(dr, "NOTES");
                mcsPermitConditionsDtoVo.Status = getStringValue(dr, "STATUS");
                mcsPermitConditionsDtoVo.RulesetID = getIntValue(dr, "RULESET_ID");
                mcsPermitConditionsDtoVo.RulsetVersion = getIntValue(dr, "RULESET_VERSION");
                mcsPermitConditionsDtoVo.LinkStatus = getStringValue(dr, "LinkStatus");
                // Only the exact string "Y" counts as always-include. Any other value, including
                // empty, gives false.
                mcsPermitConditionsDtoVo.AllwaysInclude = getStringValue(dr, "ALWAYS_INC") == "Y" ? true : false;
                mcsPermitConditionsDtoVo.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitConditionsDtoVo.Category = getStringValue(dr, "CATEGORY ");
                mcsPermitConditionsDtoVo.OrderNo = getStringValue(dr, "ORDER_NBR ");
                mcsPermitConditionsDtoVo.VariableFlag = getStringValue(dr, "VARIABLE_F");
                mcsPermitConditionsDtoVo.ReferenceConditioFlag = getStringValue(dr, "REFER_COND_F");
                mcsPermitConditionsDtoVo.PrismCondID = getStringValue(dr, "PRISM_COND_ID");
                mcsPermitConditionsDtoVo.CondCategory = getStringValue(dr, "CND_CATEGORY");
                // COND_LOGIC and its parameters fill DynamicCode and DynamicCodeParams. The
                // for-load query supplies empty strings for both.
                mcsPermitConditionsDtoVo.DynamicCode = getStringValue(dr, "COND_LOGIC");
                mcsPermitConditionsDtoVo.DynamicCodeParams = getStringValue(dr, "COND_LOGIC_PARAMS");
            }

            return mcsPermitConditionsDtoVo;
        }
        #endregion

        #region Get Permit_Conditions ID From DB Sequence

        /// <summary>
        /// Asks the database for a new condition id by running the stored procedure named in
        /// PERMIT_CONDITIONS_ID_SEQUENCE.
        /// </summary>
        public int getPERMIT_CONDITIONS_ID_SEQUENCE()
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getPERMIT_CONDITIONS_ID_SEQUENCE()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int id = 0;
            try
            {
                conn = getDatabaseConnection();
                stmt = conn.CreateCommand();

                // The text is a procedure name, so CommandType must be StoredProcedure, not Text,
                // for it to run as a call.
                stmt.CommandText = PERMIT_CONDITIONS_ID_SEQUENCE;

                stmt.CommandType = CommandType.StoredProcedure;

                // ExecuteScalar returns the first column of the first row. If the procedure
                // returns no rows the result is null, and Convert.ToInt32 turns null into 0.
                id = Convert.ToInt32(stmt.ExecuteScalar());

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getPERMIT_CONDITIONS_ID_SEQUENCE():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.getPERMIT_CONDITIONS_ID_SEQUENCE():" + e.Message, e);
            }
            finally
            {

                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.getPERMIT_CONDITIONS_ID_SEQUENCE()");
            return id;
        }
        #endregion
        #region Get max version for the given id
        /// <summary>
        /// Returns the highest COND_VERSION stored for the given condition id.
        /// </summary>
        public int getMaxVersion(int conditionid)
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getMaxVersion()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int id = 0;
            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_MAX_COND_VERSION);
                var parameters = CreateDBParameter(stmt, 1);
                int parametersCnt = 0;

                PopulateDBParameter(parameters[parametersCnt++], "COND_ID", conditionid);
                stmt.Parameters.AddRange(parameters);//Bug Id 5232
                rs = stmt.ExecuteReader();
                // The aggregate always produces one row, so Read succeeds even for an unknown id.
                // The value returned then depends on how getIntValue treats a NULL column.
                if (rs.Read())
                {
                    id = getIntValue(rs, "COND_VERSION");
                }


            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getMaxVersion():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.getMaxVersion():" + e.Message, e);
            }
            finally
            {

                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Cancel();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.getMaxVersion()");
            return id;
        }
        #endregion
        #region getcondiIdForSingleTrip
        /// <summary>
        /// Finds conditions by their PRISM_COND_ID string rather than by COND_ID.
        /// </summary>
        private static String SQL_GET_COND_FOR_SINGLE_TRIP = @"Select * from coo.MCS_PERMIT_CONDITIONS
            where PRISM_COND_ID=@PRISM_COND_ID";

        /// <summary>
        /// Returns the first column of the first row whose PRISM_COND_ID equals prismcondId, as an
        /// int. It returns 0 when nothing matches or that column is NULL.
        /// </summary>
        public int getcondiIdForSingleTrip(string prismcondId)
        {
            logger.debug("Entering McsPermitCondLnkDefDaoSql.getcondiIdForSingleTrip()");
            Dictionary<string, object> paramsMap = new Dictionary<string, object>();
            paramsMap.Add("prismcondId", prismcondId);

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            int intsaveConNo = 0;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_GET_COND_FOR_SINGLE_TRIP);
                DbParameter[] parameters = CreateDBParameter(stmt, 1);
                int parametersCnt = 0;

                PopulateDBParameter(parameters[parametersCnt++], "PRISM_COND_ID", prismcondId);

                stmt.Parameters.AddRange(parameters);//Bug Id 5232
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // Read by position, not by name. With Select * this is the table's first
                    // column, so a change to the column order changes the result. Extra matching
                    // rows are ignored.
                    intsaveConNo = (rs[0] == DBNull.Value ? 0 : Convert.ToInt32(rs[0]));
                }

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.getcondiIdForSingleTrip()-Data[" + StringUtil.GiveStringOfParas(paramsMap) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.getcondiIdForSingleTrip():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.getcondiIdForSingleTrip()");

            return intsaveConNo;
        }

        #endregion

        #region Get Permit_Condition ID From DB

        /// <summary>
        /// Takes the four characters after the "CND" prefix of every matching PRISM_COND_ID, takes
        /// their maximum and adds one. For example, with "CND0041" and "CND0042" present, MAX gives
        /// "0042", which is converted for the addition, giving 43. With no CND rows the result is
        /// NULL.
        /// </summary>
        private static String SQL_GET_PRISM_COND_ID = @"SELECT MAX(SUBSTRING(PRISM_COND_ID,4,4))+1 AS SEQ_NBR FROM coo.MCS_PERMIT_CONDITIONS WHERE PRISM_COND_ID LIKE 'CND%'";
        /// <summary>
        /// Builds the next PRISM condition id as "CND" followed by the next number padded to four
        /// digits.
        /// </summary>
        public string getNewPrismCondId()
        {
            logger.debug("Entering McsPermitCondLnkDefDaoSql.getNewPrismCondId()");

            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;
            int intsaveConNo = 0;
            string id = "CND";
            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_GET_PRISM_COND_ID);

                rs = stmt.ExecuteReader();

                if (rs.Read())
                {
                    // A NULL result, from no CND rows, becomes 0 here, so the first id produced is
                    // "CND0000".
                    intsaveConNo = (rs[0] == DBNull.Value ? 0 : Convert.ToInt32(rs[0]));
                }
                // The "0000" format pads with leading zeros. For example, 43 becomes "CND0043".
                id += intsaveConNo.ToString("0000");
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.getNewPrismCondId()-Data[]:" + e.Message);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.getNewPrismCondId():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.getNewPrismCondId()");

            return id;
        }

        #endregion

        #region getConditionCategory
        /// <summary>
        /// Every distinct category value in the table, including NULL and empty if present.
        /// </summary>
        private static String SQL_GET_CONDITION_CATEGORY = @"Select distinct CND_CATEGORY from coo.MCS_PERMIT_CONDITIONS";

        /// <summary>
        /// Returns the distinct condition categories, leaving out empty ones. The SQL has no ORDER
        /// BY, so list order follows the database.
        /// </summary>
        public List<string> getConditionCategory()
        {
            logger.debug("Entering McsPermitConditionsDaoSql.getConditionCategory()");

            List<string> listCategory = new List<string>();
            DbConnection conn = null;
            DbCommand stmt = null;
            DbDataReader rs = null;

            try
            {
                conn = getDatabaseConnection();
                stmt = CreateDBCommand(conn, SQL_GET_CONDITION_CATEGORY);

                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // Convert.ToString turns DBNull into an empty string, so NULL categories are
                    // dropped by the same empty-string test as blank ones.
                    string categoty = Convert.ToString(rs[0]);
                    if (categoty != "")
                    {
                        listCategory.Add(categoty);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitConditionsDaoSql.getConditionCategory():" + e);
                throw new Exception("Exception in McsPermitConditionsDaoSql.getConditionCategory():" + e.Message, e);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsPermitConditionsDaoSql.getConditionCategory()");
            return listCategory;
        }
        #endregion
    }
}
