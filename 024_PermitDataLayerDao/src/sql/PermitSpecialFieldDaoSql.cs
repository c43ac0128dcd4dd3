/*
 * Reads and writes rows of the coo.MCS_PERMIT_SPL_FIELD table, which holds special field
 * definitions for a permit, keyed by jurisdiction, permit code, sequence number, screen, user
 * control and special field id. Each public method takes a connection from getDatabaseConnection
 * and builds a DbCommand from one of the SQL strings below, some of which get optional filters
 * appended. It fills a parameter array created with an exact count, runs the command and closes
 * the connection in finally. Read methods map each row through one of two rsToDto overloads: one
 * builds a new PermitSpecialFieldDto, the other fills a SpecialFieldBusinessRuleVo the caller
 * created. Apart from the static logger and the SQL strings, no state is kept between calls, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

using GenUtil.Util;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements PermitSpecialFieldDao on top of the command, parameter and column-reading helpers
    /// (CreateDBCommand, CreateDBParameter, the PopulateDBParameter variants, getStringValue,
    /// getIntValue, getDateTimeValue) that it inherits through BasicDaoSql.
    /// </summary>
    public class PermitSpecialFieldDaoSql: BasicDaoSql, PermitSpecialFieldDao
    {

       /// <summary>
       /// One logger shared by every instance. The messages passed to it use method names such as
       /// McsPermitSpecialFieldDaoDb2sp.insertMcsPermitSpecialFieldDto, so search the logs by
       /// method name rather than by this class name.
       /// </summary>
       private static AppLogger logger = new AppLogger(typeof(PermitSpecialFieldDaoSql));

        /// <summary>
        /// Inserts one complete row: 27 columns paired one to one with 27 named placeholders, which
        /// is why insertMcsPermitSpecialFieldDto asks for exactly 27 parameters. To add a column,
        /// change the column list, the values list, the count and the populate calls together.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_SPECIAL_FIELD=
              "INSERT INTO coo.MCS_PERMIT_SPL_FIELD\r\n"
            + "            (BASE_JUR,PERMIT_CD,PERMIT_SEQ_NBR,SCREEN_ID,USERCONTROL_ID,SP_F_ID,FIELD_NAME,FIELD_NAME_F,\r\n"
            + "             FIELD_STAT_IND,FIELD_DESC,FIELD_DESC_F,FIELD_TYPE,FIELD_VALD,FIELD_OPTIONS,LAST_UPD_TS,\r\n"
            + "             LAST_UPD_USERID,\r\n"
            + "             ENABLED_RULESETID,ENABLED_RULESET_VERSION, VISIBLE_RULESETID,VISIBLE_RULESET_VERSION, REQUIRE_RULESETID,REQUIRE_RULESET_VERSION, DEFAULT_VALUE, ROW_ID, COLUMN_ID, TABLE_ID,OFFICE_ID)\r\n"
            + "            values\r\n"
            + "            (@BASE_JUR,@PERMIT_CD,@PERMIT_SEQ_NBR,@SCREEN_ID,@USERCONTROL_ID,@SP_F_ID,@FIELD_NAME,@FIELD_NAME_F,\r\n"
            + "             @FIELD_STAT_IND,@FIELD_DESC,@FIELD_DESC_F,@FIELD_TYPE,@FIELD_VALD,@FIELD_OPTIONS,@LAST_UPD_TS,@LAST_UPD_USERID,\r\n"
            + "             @ENABLED_RULESETID,@ENABLED_RULESET_VERSION, @VISIBLE_RULESETID,@VISIBLE_RULESET_VERSION, @REQUIRE_RULESETID,@REQUIRE_RULESET_VERSION, @DEFAULT_VALUE, @ROW_ID, \r\n"
            + "             @COLUMN_ID, @TABLE_ID,@OFFICE_ID)";

        /// <summary>
        /// Rewrites the descriptive columns of the one row located by its six key columns, BASE_JUR
        /// through SP_F_ID. The three ruleset id/version pairs, DEFAULT_VALUE, ROW_ID, COLUMN_ID
        /// and TABLE_ID are not in the SET list, so this statement leaves them as they were. Eleven
        /// SET placeholders plus six WHERE placeholders give the count of 17 used by the update
        /// method.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_SPECIAL_FIELD=  
              "UPDATE coo.MCS_PERMIT_SPL_FIELD\r\n"
            + "            SET FIELD_NAME = @FIELD_NAME,\r\n"
            + "                FIELD_NAME_F =@FIELD_NAME_F,\r\n"
            + "                FIELD_STAT_IND = @FIELD_STAT_IND,\r\n"
            + "                FIELD_DESC = @FIELD_DESC,\r\n"
            + "                FIELD_DESC_F = @FIELD_DESC_F,\r\n"
            + "                FIELD_TYPE = @FIELD_TYPE,\r\n"
            + "                FIELD_VALD = @FIELD_VALD,\r\n"
            + "                FIELD_OPTIONS = @FIELD_OPTIONS,\r\n"
            + "                LAST_UPD_TS = @LAST_UPD_TS,\r\n"
            + "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n"
            + "                OFFICE_ID=@OFFICE_ID\r\n"
            + "            WHERE BASE_JUR = @BASE_JUR AND\r\n"
            + "                  PERMIT_CD = @PERMIT_CD AND\r\n"
            + "                  PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND\r\n"
            + "                  SCREEN_ID = @SCREEN_ID AND\r\n"
            + "                  USERCONTROL_ID = @USERCONTROL_ID AND\r\n"
            + "                  SP_F_ID = @SP_F_ID";

        /// <summary>
        /// Base query for the active fields of a permit code. It returns only rows whose
        /// FIELD_STAT_IND is 'A', for any sequence number. getPermitSpecialFieldsDtos can append
        /// further AND clauses because the text ends inside the WHERE clause.
        /// </summary>
        private static string SQL_GET_PERMIT_SPECIAL_FIELDS=  
              "SELECT * FROM coo.MCS_PERMIT_SPL_FIELD WHERE\r\n"    
            + "    PERMIT_CD=@PERMIT_CD AND FIELD_STAT_IND IN('A') ";

        /// <summary>
        /// Base query for every field of one permit code and sequence number, with no status filter
        /// of its own. The six-argument getPermitSpecialFieldsDtosBySequenceNo appends the screen,
        /// user control, jurisdiction and status clauses to it.
        /// </summary>
        private static string SQL_GET_PERMIT_SF_BY_SEQUENCENBR=  
             "SELECT * FROM coo.MCS_PERMIT_SPL_FIELD WHERE\r\n"    
            + "    PERMIT_CD=@PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR ";

        /// <summary>
        /// Fixed query by permit code, sequence number and jurisdiction with three placeholders.
        /// The three-argument overload uses it unchanged.
        /// </summary>
        private static string SQL_GET_PERMIT_SF_BY_SEQUENCENBR2=  
               "SELECT * FROM coo.MCS_PERMIT_SPL_FIELD WHERE\r\n"   
             + "    PERMIT_CD=@PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND BASE_JUR=@BASE_JUR";

        /// <summary>
        /// Gets the highest special field id within one jurisdiction, permit, sequence number,
        /// screen and user control, the same scope as the update key without SP_F_ID.
        /// getMaxSpecialFieldID reads the result back under the alias SP_FIELD_ID, so the alias and
        /// that read must stay in step.
        /// </summary>
        private static string GET_MAX_SP_F_ID=          
                "SELECT MAX(SP_F_ID) AS SP_FIELD_ID FROM coo.MCS_PERMIT_SPL_FIELD \r\n"
              + "              WHERE BASE_JUR = @BASE_JUR AND\r\n"
              + "                    PERMIT_CD = @PERMIT_CD AND\r\n"
              + "                    PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND\r\n"
              + "                    SCREEN_ID = @SCREEN_ID AND\r\n"
              + "                    USERCONTROL_ID = @USERCONTROL_ID";

        /// <summary>
        /// Selects all fields of one permit instance. getPermitSpecialFieldDtoList may append a
        /// status filter and then always appends the ORDER BY.
        /// </summary>
        private static string GET_MCS_PERMIT_SPL_FIELD=  
                  "SELECT *\r\n"
               + "                  FROM coo.MCS_PERMIT_SPL_FIELD\r\n"
               + "                  WHERE BASE_JUR = @BASE_JUR AND\r\n"
               + "                        PERMIT_CD = @PERMIT_CD AND\r\n"
               + "                        PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// Selects the fields of one permit instance whose TABLE_ID is 0, as read by
        /// GetPermitSfForbusinessRule; rows with any other TABLE_ID are left out.
        /// </summary>
        private const string SQL_PERMIT_SF_BUSINESS_RULE =  
                 "SELECT *\r\n"
               + "    FROM coo.MCS_PERMIT_SPL_FIELD\r\n"
               + "    where BASE_JUR = @BASE_JUR AND\r\n"
               + "    PERMIT_CD=@PERMIT_CD AND\r\n"
               + "    PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR AND\r\n"
               + "    TABLE_ID = 0";

        private const string SQL_PERMIT_SF_BUSINESS_RULE_BY_PERMIT =  
                  "SELECT *\r\n"
                + "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n"
                + "              where BASE_JUR=@BASE_JUR\r\n"
                + "              and PERMIT_CD=@PERMIT_CD\r\n"
                + "              and PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR\r\n"
                + "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0)\r\n"
                + "            and  ((ENABLED_RULESETID=@RULESETID and ENABLED_RULESET_VERSION =@RULESET_VERSION) \r\n"
                + "            OR (VISIBLE_RULESETID=@RULESETID and VISIBLE_RULESET_VERSION =@RULESET_VERSION) \r\n"
                + "            OR (REQUIRE_RULESETID=@RULESETID and REQUIRE_RULESET_VERSION =@RULESET_VERSION))";

        /// <summary>
        /// Collects every distinct ruleset id/version pair used in any of the three slots by fields
        /// of one permit instance that have at least one nonzero id; UNION also removes duplicates
        /// across the three branches. Example: a single row with ENABLED 5/1, VISIBLE 0/0 and
        /// REQUIRE 5/1 yields (5,1) and (0,0), because the zero slot of a qualifying row is still
        /// selected.
        /// </summary>
        private const string SQL_DISTINCT_GROUP = 
                 "SELECT distinct ENABLED_RULESETID as RULESETID,ENABLED_RULESET_VERSION as RULESET_VERSION\r\n"
               + "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n"
               + "              where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n"
               + "              and PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR\r\n"
               + "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0)\r\n"
               + "  \r\n"
               + "              union \r\n"
               + " \r\n"
               + "              SELECT distinct VISIBLE_RULESETID as RULESETID,VISIBLE_RULESET_VERSION as RULESET_VERSION\r\n"
               + "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n"
               + "              where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n"
               + "              and PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR\r\n"
               + "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0)\r\n"
               + "  \r\n"
               + "              union \r\n"
               + "  \r\n"
               + "              SELECT distinct REQUIRE_RULESETID as RULESETID,REQUIRE_RULESET_VERSION as RULESET_VERSION\r\n"
               + "              FROM coo.[MCS_PERMIT_SPL_FIELD]\r\n"
               + "              where BASE_JUR=@BASE_JUR and PERMIT_CD=@PERMIT_CD\r\n"
               + "              and PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR\r\n"
               + "              and (ENABLED_RULESETID<>0 or VISIBLE_RULESETID<>0 or REQUIRE_RULESETID<>0)";

        /// <summary>
        /// Inserts the DTO as a new row. The caller supplies every key value, including SP_F_ID,
        /// since nothing here generates one. Database errors are logged with the DTO as rendered by
        /// StringUtil.InvokeMethods and rethrown as DaoException. Any other exception propagates
        /// unwrapped after the finally block runs.
        /// </summary>
        public void insertMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto)
        {
            logger.debug("Entering McsPermitSpecialFieldDaoDb2sp.insertMcsPermitSpecialFieldDto()");

            DbConnection myConnection = null;
            DbCommand myCommand = null;

            try
            {
                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, SQL_INSERT_MCS_PERMIT_SPECIAL_FIELD);
                // The count must equal the number of populate calls that follow. i walks the
                // array, so an extra call would index past its end.
                DbParameter[] myParameter = CreateDBParameter(myCommand,
                    27);

                int i = 0;

                // Each name passed here pairs with the placeholder of the same name in
                // SQL_INSERT_MCS_PERMIT_SPECIAL_FIELD, so renaming a column means changing both.
                PopulateDBParameter(myParameter[i++], "BASE_JUR", mcsPermitSpecialFieldDto.getBaseJur());
                PopulateDBParameter(myParameter[i++], "PERMIT_CD", mcsPermitSpecialFieldDto.getPermitCd());
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", mcsPermitSpecialFieldDto.getPermitSeqNbr());
                PopulateDBParameter(myParameter[i++], "SCREEN_ID", mcsPermitSpecialFieldDto.getScreenId());
                PopulateDBParameter(myParameter[i++], "USERCONTROL_ID", mcsPermitSpecialFieldDto.getUserControlId());
                PopulateDBParameter(myParameter[i++], "SP_F_ID", mcsPermitSpecialFieldDto.getSpecialFieldId());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_NAME", mcsPermitSpecialFieldDto.getFieldName());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_NAME_F", mcsPermitSpecialFieldDto.FieldNameF);
                PopulateDBParameter(myParameter[i++], "FIELD_STAT_IND", mcsPermitSpecialFieldDto.getFieldStatInd());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_DESC", mcsPermitSpecialFieldDto.getFieldDesc());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_DESC_F", mcsPermitSpecialFieldDto.FieldDescF);
                PopulateDBParameter(myParameter[i++], "FIELD_TYPE", mcsPermitSpecialFieldDto.getFieldType());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_VALD", mcsPermitSpecialFieldDto.getFieldValidations());
                PopulateDBParameter(myParameter[i++], "FIELD_OPTIONS", mcsPermitSpecialFieldDto.getFieldOptions());
                PopulateDBParameter(myParameter[i++], "LAST_UPD_TS", mcsPermitSpecialFieldDto.getLastUpdTs());
                PopulateDBParameter(myParameter[i++], "LAST_UPD_USERID", mcsPermitSpecialFieldDto.LastUpdUserid);
                PopulateDBParameter(myParameter[i++], "ENABLED_RULESETID", mcsPermitSpecialFieldDto.EnabledRulesetID);
                PopulateDBParameter(myParameter[i++], "ENABLED_RULESET_VERSION", mcsPermitSpecialFieldDto.EnabledRulesetVersion);
                PopulateDBParameter(myParameter[i++], "VISIBLE_RULESETID", mcsPermitSpecialFieldDto.VisibleRulesetID);
                PopulateDBParameter(myParameter[i++], "VISIBLE_RULESET_VERSION", mcsPermitSpecialFieldDto.VisibleRulesetVersion);
                PopulateDBParameter(myParameter[i++], "REQUIRE_RULESETID", mcsPermitSpecialFieldDto.RequireRulesetId);
                PopulateDBParameter(myParameter[i++], "REQUIRE_RULESET_VERSION", mcsPermitSpecialFieldDto.RequireRulesetVersion);
                PopulateDBParameter(myParameter[i++], "DEFAULT_VALUE", mcsPermitSpecialFieldDto.DefaultValue);
                PopulateDBParameter(myParameter[i++], "ROW_ID", mcsPermitSpecialFieldDto.RowID);
                PopulateDBParameter(myParameter[i++], "COLUMN_ID", mcsPermitSpecialFieldDto.ColumnID);
                PopulateDBParameter(myParameter[i++], "TABLE_ID", mcsPermitSpecialFieldDto.TableID);
                PopulateDBParameterToUpper(myParameter[i++], "OFFICE_ID", mcsPermitSpecialFieldDto.getOffice_id());

                // All 27 parameters are attached in one call. The affected-row count from
                // ExecuteNonQuery is discarded.
                myCommand.Parameters.AddRange(myParameter);
                myCommand.ExecuteNonQuery();

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSpecialFieldDaoDb2sp.insertMcsPermitSpecialFieldDto()-Data[" + StringUtil.InvokeMethods(mcsPermitSpecialFieldDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsPermitSpecialFieldDaoDb2sp.insertMcsPermitSpecialFieldDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover failures before assignment: if getDatabaseConnection
                // throws, both references are still null and nothing is disposed or closed. The
                // command is disposed before its connection is closed.
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitSpecialFieldDaoDb2sp.insertMcsPermitSpecialFieldDto()");
        }
        /// <summary>
        /// Updates the descriptive columns of the row that matches the DTO's six key values. If no
        /// row matches, ExecuteNonQuery affects zero rows and the method returns normally, so
        /// callers cannot tell an update from a miss. Error handling is the same as in the insert.
        /// </summary>
        public void updateMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto)
        {
            logger.debug("Entering McsPermitSpecialFieldDaoDb2sp.updateMcsPermitSpecialFieldDto()");

            DbConnection myConnection = null;
            DbCommand myCommand = null;

            try
            {
                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, SQL_UPDATE_MCS_PERMIT_SPECIAL_FIELD);
                // 17 is the six key parameters plus the eleven SET parameters of
                // SQL_UPDATE_MCS_PERMIT_SPECIAL_FIELD.
                DbParameter[] myParameter = CreateDBParameter(myCommand,
                    17);

                int i = 0;

                PopulateDBParameter(myParameter[i++], "BASE_JUR", mcsPermitSpecialFieldDto.getBaseJur());
                PopulateDBParameter(myParameter[i++], "PERMIT_CD", mcsPermitSpecialFieldDto.getPermitCd());
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", mcsPermitSpecialFieldDto.getPermitSeqNbr());
                PopulateDBParameter(myParameter[i++], "SCREEN_ID", mcsPermitSpecialFieldDto.getScreenId());
                PopulateDBParameter(myParameter[i++], "USERCONTROL_ID", mcsPermitSpecialFieldDto.getUserControlId());
                PopulateDBParameter(myParameter[i++], "SP_F_ID", mcsPermitSpecialFieldDto.getSpecialFieldId());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_NAME", mcsPermitSpecialFieldDto.getFieldName());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_NAME_F", mcsPermitSpecialFieldDto.FieldNameF);
                PopulateDBParameter(myParameter[i++], "FIELD_STAT_IND", mcsPermitSpecialFieldDto.getFieldStatInd());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_DESC", mcsPermitSpecialFieldDto.getFieldDesc());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_DESC_F", mcsPermitSpecialFieldDto.FieldDescF);
                PopulateDBParameter(myParameter[i++], "FIELD_TYPE", mcsPermitSpecialFieldDto.getFieldType());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_VALD", mcsPermitSpecialFieldDto.getFieldValidations());
                PopulateDBParameterNoCase(myParameter[i++], "FIELD_OPTIONS", mcsPermitSpecialFieldDto.getFieldOptions());
                PopulateDBParameter(myParameter[i++], "LAST_UPD_TS", mcsPermitSpecialFieldDto.getLastUpdTs());
                PopulateDBParameter(myParameter[i++], "LAST_UPD_USERID", mcsPermitSpecialFieldDto.getLastUpdUserid());
                PopulateDBParameter(myParameter[i++], "OFFICE_ID", mcsPermitSpecialFieldDto.getOffice_id());

                myCommand.Parameters.AddRange(myParameter);
                myCommand.ExecuteNonQuery();

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitSpecialFieldDaoDb2sp.updateMcsPermitSpecialFieldDto()-Data[" + StringUtil.InvokeMethods(mcsPermitSpecialFieldDto) + "]" + e.Message, e);
                throw new DaoException("Exception in McsPermitSpecialFieldDaoDb2sp.updateMcsPermitSpecialFieldDto():" + e.Message, e);
            }
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitSpecialFieldDaoDb2sp.updateMcsPermitSpecialFieldDto()");

        }

        /// <summary>
        /// On the row named by the VO's six key values, sets only the ruleset id/version pairs
        /// whose flag (Enabled, Visible or Required) is true and leaves the other pairs untouched.
        /// The SET list and the parameter list are built side by side, and if no flag is set
        /// nothing is executed. Every exception is caught and rethrown as a plain Exception, not a
        /// DaoException.
        /// </summary>
        public void updateMcsPermitSFBusinessRule(SpecialFieldBusinessRuleVo SpecialFieldBusinessRuleVo)
        {
            logger.debug("Entering PermitSpecialFieldDaoSql.updateMcsPermitSFBusinessRule()");

            DbConnection myConnection = null;
            DbCommand myCommand = null;

            try
            {

                myConnection = getDatabaseConnection();
                // The command text starts empty and is assigned only once the SET list is known.
                myCommand = CreateDBCommand(myConnection, string.Empty);

                // 12 is the most that can be needed: three pairs (6) plus the six key parameters.
                // Fewer slots are used when some flags are false.
                DbParameter[] myParameter = CreateDBParameter(myCommand,
                    12);
                // j is the next free slot in myParameter and i counts the slots filled. Both
                // advance by the same amounts, so i always ends equal to j.
                int i = 0;

                int j = 0;

                StringBuilder SQL = new StringBuilder();
                if (SpecialFieldBusinessRuleVo.Enabled)
                {
                    PopulateDBParameter(myParameter[j++], "ENABLED_RULESETID", SpecialFieldBusinessRuleVo.EnabledRulesetID);
                    PopulateDBParameter(myParameter[j++], "ENABLED_RULESET_VERSION", SpecialFieldBusinessRuleVo.EnabledRulesetVersion);
                    i += 2;
                    SQL.Append("ENABLED_RULESETID = @ENABLED_RULESETID,ENABLED_RULESET_VERSION = @ENABLED_RULESET_VERSION");

                }
                if (SpecialFieldBusinessRuleVo.Visible)
                {
                    PopulateDBParameter(myParameter[j++], "VISIBLE_RULESETID", SpecialFieldBusinessRuleVo.VisibleRulesetID);
                    PopulateDBParameter(myParameter[j++], "VISIBLE_RULESET_VERSION", SpecialFieldBusinessRuleVo.VisibleRulesetVersion);

                    // A comma is added only when the builder already holds an assignment, so the
                    // SET list has no leading or doubled commas whatever mix of flags is set.
                    if (SQL.Length != 0)
                    {
                        SQL.Append(",");
                    }
                    i += 2;
                    SQL.Append("VISIBLE_RULESETID = @VISIBLE_RULESETID,VISIBLE_RULESET_VERSION = @VISIBLE_RULESET_VERSION");

                }
                if (SpecialFieldBusinessRuleVo.Required)
                {
                    PopulateDBParameter(myParameter[j++], "REQUIRE_RULESETID", SpecialFieldBusinessRuleVo.RequireRulesetId);
                    PopulateDBParameter(myParameter[j++], "REQUIRE_RULESET_VERSION", SpecialFieldBusinessRuleVo.RequireRulesetVersion);
                    i += 2;

                    if (SQL.Length != 0)
                    {
                        SQL.Append(",");
                    }
                    SQL.Append(" REQUIRE_RULESETID = @REQUIRE_RULESETID,REQUIRE_RULESET_VERSION = @REQUIRE_RULESET_VERSION ");
                }

                // Example: Enabled false, Visible true and Required true build "VISIBLE_RULESETID
                // = ...,VISIBLE_RULESET_VERSION = ..., REQUIRE_RULESETID = ..." and i = 2 + 2 + 6
                // = 10. When all three flags are false the builder is empty, this test fails and
                // the method returns without touching the database.
                if (SQL.ToString().Trim() != string.Empty)
                {
                    // The key parameters are filled after the rule pairs, so they land in the
                    // slots just behind whichever pairs were set.
                    PopulateDBParameter(myParameter[j++], "BASE_JUR", SpecialFieldBusinessRuleVo.BaseJur);
                    PopulateDBParameter(myParameter[j++], "PERMIT_CD", SpecialFieldBusinessRuleVo.PermitCd);
                    PopulateDBParameter(myParameter[j++], "PERMIT_SEQ_NBR", SpecialFieldBusinessRuleVo.PermitSeqNbr);
                    PopulateDBParameter(myParameter[j++], "SCREEN_ID", SpecialFieldBusinessRuleVo.ScreenId);
                    PopulateDBParameter(myParameter[j++], "USERCONTROL_ID", SpecialFieldBusinessRuleVo.UserControlId);
                    PopulateDBParameter(myParameter[j++], "SP_F_ID", SpecialFieldBusinessRuleVo.SpecialFieldId);
                    i += 6;

                    // Only the first i slots were populated, so just those are copied into an
                    // array of the right size and passed to AddRange; the trailing unused slots of
                    // the 12 are not attached.
                    DbParameter[] newDbParameter = new DbParameter[i];
                    Array.Copy(myParameter, newDbParameter, i);
                    myCommand.Parameters.AddRange(newDbParameter);

                    // The SET list concatenated here holds only the fixed column assignments built
                    // above and never caller data. All values travel as parameters.
                    myCommand.CommandText =
                        "UPDATE coo.MCS_PERMIT_SPL_FIELD\r\n"
                        + "            SET " + SQL + "\r\n"
                        + "                \r\n"
                        + "            WHERE BASE_JUR = @BASE_JUR AND\r\n"
                        + "                  PERMIT_CD = @PERMIT_CD AND\r\n"
                        + "                  PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND\r\n"
                        + "                  SCREEN_ID = @SCREEN_ID AND\r\n"
                        + "                  USERCONTROL_ID = @USERCONTROL_ID AND\r\n"
                        + "                  SP_F_ID = @SP_F_ID";


                    myCommand.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldDaoSql.updateMcsPermitSFBusinessRule():" + e);
                throw new Exception("Exception in PermitSpecialFieldDaoSql.updateMcsPermitSFBusinessRule():" + e.Message, e);
            }
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting PermitSpecialFieldDaoSql.updateMcsPermitSFBusinessRule()");
        }

        /// <summary>
        /// Builds a new PermitSpecialFieldDto from the reader's current row and returns null only
        /// when the reader itself is null. It reads columns by name, so it suits any SELECT * over
        /// this table. The reader must already be positioned on a row, that is, after Read returned
        /// true.
        /// </summary>
        private PermitSpecialFieldDto rsToDto(DbDataReader dr)
        {
            PermitSpecialFieldDto mcsPermitSpecialFieldDto = null;


            if (dr != null)
            {
                mcsPermitSpecialFieldDto = new PermitSpecialFieldDto();
                mcsPermitSpecialFieldDto.setBaseJur(getStringValue(dr, "BASE_JUR"));
                mcsPermitSpecialFieldDto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                mcsPermitSpecialFieldDto.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
                mcsPermitSpecialFieldDto.setScreenId(getIntValue(dr, "SCREEN_ID"));
                mcsPermitSpecialFieldDto.setUserControlId(getIntValue(dr, "USERCONTROL_ID"));
                mcsPermitSpecialFieldDto.setSpecialFieldId(getIntValue(dr, "SP_F_ID"));
                mcsPermitSpecialFieldDto.setFieldName(getStringValue(dr, "FIELD_NAME"));
                mcsPermitSpecialFieldDto.FieldNameF = getStringValue(dr, "FIELD_NAME_F");
                mcsPermitSpecialFieldDto.setFieldStatInd(getStringValue(dr, "FIELD_STAT_IND"));
                mcsPermitSpecialFieldDto.setFieldDesc(getStringValue(dr, "FIELD_DESC"));
                mcsPermitSpecialFieldDto.FieldDescF = getStringValue(dr, "FIELD_DESC_F");
                mcsPermitSpecialFieldDto.setFieldType(getStringValue(dr, "FIELD_TYPE"));
                mcsPermitSpecialFieldDto.setFieldValidations(getStringValue(dr, "FIELD_VALD"));
                mcsPermitSpecialFieldDto.setFieldOptions(getStringValue(dr, "FIELD_OPTIONS"));
                mcsPermitSpecialFieldDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsPermitSpecialFieldDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                mcsPermitSpecialFieldDto.setOffice_id(getStringValue(dr, "OFFICE_ID"));
                mcsPermitSpecialFieldDto.EnabledRulesetID = getIntValue(dr, "ENABLED_RULESETID");
                mcsPermitSpecialFieldDto.EnabledRulesetVersion = getIntValue(dr, "ENABLED_RULESET_VERSION");
                mcsPermitSpecialFieldDto.VisibleRulesetID = getIntValue(dr, "VISIBLE_RULESETID");
                mcsPermitSpecialFieldDto.VisibleRulesetVersion = getIntValue(dr, "VISIBLE_RULESET_VERSION");
                mcsPermitSpecialFieldDto.RequireRulesetId = getIntValue(dr, "REQUIRE_RULESETID");
                mcsPermitSpecialFieldDto.RequireRulesetVersion = getIntValue(dr, "REQUIRE_RULESET_VERSION");
                mcsPermitSpecialFieldDto.DefaultValue = getStringValue(dr, "DEFAULT_VALUE");

                mcsPermitSpecialFieldDto.RowID = getIntValue(dr, "ROW_ID");
                mcsPermitSpecialFieldDto.ColumnID = getIntValue(dr, "COLUMN_ID");
                mcsPermitSpecialFieldDto.TableID = getIntValue(dr, "TABLE_ID");

            }


            return mcsPermitSpecialFieldDto;

        }


        /// <summary>
        /// Uses the same column mapping as the other overload but writes into an object the caller
        /// created. This lets the business-rule readers fill SpecialFieldBusinessRuleVo instances
        /// passed in as PermitSpecialFieldDto. With a null reader the target is left unchanged. A
        /// column added to the mapping must be added to both overloads.
        /// </summary>
        private void rsToDto(DbDataReader dr, PermitSpecialFieldDto mcsPermitSpecialFieldDto)
        {
            if (dr != null)
            {
                mcsPermitSpecialFieldDto.setBaseJur(getStringValue(dr, "BASE_JUR"));
                mcsPermitSpecialFieldDto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                mcsPermitSpecialFieldDto.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
                mcsPermitSpecialFieldDto.setScreenId(getIntValue(dr, "SCREEN_ID"));
                mcsPermitSpecialFieldDto.setUserControlId(getIntValue(dr, "USERCONTROL_ID"));
                mcsPermitSpecialFieldDto.setSpecialFieldId(getIntValue(dr, "SP_F_ID"));
                mcsPermitSpecialFieldDto.setFieldName(getStringValue(dr, "FIELD_NAME"));
                mcsPermitSpecialFieldDto.FieldNameF = getStringValue(dr, "FIELD_NAME_F");
                mcsPermitSpecialFieldDto.setFieldStatInd(getStringValue(dr, "FIELD_STAT_IND"));
                mcsPermitSpecialFieldDto.setFieldDesc(getStringValue(dr, "FIELD_DESC"));
                mcsPermitSpecialFieldDto.FieldDescF = getStringValue(dr, "FIELD_DESC_F");
                mcsPermitSpecialFieldDto.setFieldType(getStringValue(dr, "FIELD_TYPE"));
                mcsPermitSpecialFieldDto.setFieldValidations(getStringValue(dr, "FIELD_VALD"));
                mcsPermitSpecialFieldDto.setFieldOptions(getStringValue(dr, "FIELD_OPTIONS"));
                mcsPermitSpecialFieldDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsPermitSpecialFieldDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                mcsPermitSpecialFieldDto.setOffice_id(getStringValue(dr, "OFFICE_ID"));
                mcsPermitSpecialFieldDto.EnabledRulesetID = getIntValue(dr, "ENABLED_RULESETID");
                mcsPermitSpecialFieldDto.EnabledRulesetVersion = getIntValue(dr, "ENABLED_RULESET_VERSION");
                mcsPermitSpecialFieldDto.VisibleRulesetID = getIntValue(dr, "VISIBLE_RULESETID");
                mcsPermitSpecialFieldDto.VisibleRulesetVersion = getIntValue(dr, "VISIBLE_RULESET_VERSION");
                mcsPermitSpecialFieldDto.RequireRulesetId = getIntValue(dr, "REQUIRE_RULESETID");
                mcsPermitSpecialFieldDto.RequireRulesetVersion = getIntValue(dr, "REQUIRE_RULESET_VERSION");
                mcsPermitSpecialFieldDto.DefaultValue = getStringValue(dr, "DEFAULT_VALUE");
                mcsPermitSpecialFieldDto.RowID = getIntValue(dr, "ROW_ID");
                mcsPermitSpecialFieldDto.ColumnID = getIntValue(dr, "COLUMN_ID");
                mcsPermitSpecialFieldDto.TableID = getIntValue(dr, "TABLE_ID");

            }
        }

        /// <summary>
        /// Returns active ('A') fields of a permit code. It narrows by screen and user control only
        /// when those ids are greater than zero, and by jurisdiction only when baseJur is not
        /// blank. baseJur must not be null, because Trim is called on it. paramValues is used only
        /// to describe the arguments in the error log.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldsDtos(string permitCD, int screentId, int UserControlId, string baseJur)
        {
            logger.debug("Entering McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()");

            Dictionary<string, object> paramValues = new Dictionary<string, object>();
            paramValues.Add("PERMITCD", permitCD);
            paramValues.Add("SCREENID", screentId);
            paramValues.Add("USERCONTROLID", UserControlId);
            paramValues.Add("BASEJUR", baseJur);
            List<PermitSpecialFieldDto> mcsPermitSpecialFieldDtos = new List<PermitSpecialFieldDto>();

            PermitSpecialFieldDto mcsPermitSpecialFieldDto = null;


            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            try
            {

                string sqlCommand = SQL_GET_PERMIT_SPECIAL_FIELDS;
                // paranum starts at 1 for PERMIT_CD and grows by one for each optional clause.
                // Example: screentId 3, UserControlId 0 and a blank baseJur give paranum 2 and
                // append only " AND SCREEN_ID=@SCREEN_ID".
                int paranum = 1;

                myConnection = getDatabaseConnection();

                if (screentId > 0)
                {
                    sqlCommand += " AND SCREEN_ID=@SCREEN_ID";

                    paranum = paranum + 1;
                }
                if (UserControlId > 0)
                {
                    sqlCommand += " AND USERCONTROL_ID=@USERCONTROL_ID";
                    paranum = paranum + 1;
                }
                // After Trim, a baseJur of only spaces counts as blank and drops the jurisdiction
                // filter.
                if (baseJur.Trim() != string.Empty)
                {
                    sqlCommand += " AND BASE_JUR=@BASE_JUR";
                    paranum = paranum + 1;
                }

                myCommand = CreateDBCommand(myConnection, sqlCommand);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                int i = 0;

                PopulateDBParameter(myParameter[i++], "PERMIT_CD", permitCD);

                // These conditions repeat the ones that built the SQL, in the same order, so each
                // filled parameter has a placeholder and the array is filled exactly up to
                // paranum.
                if (screentId > 0)
                {
                    PopulateDBParameter(myParameter[i++], "SCREEN_ID", screentId);

                }
                if (UserControlId > 0)
                {
                    PopulateDBParameter(myParameter[i++], "USERCONTROL_ID", UserControlId);
                }
                if (baseJur.Trim() != string.Empty)
                {
                    PopulateDBParameter(myParameter[i++], "BASE_JUR", baseJur);
                }

                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                // Each Read moves to the next row. An empty result gives an empty list, not null.
                while (dr.Read())
                {
                    mcsPermitSpecialFieldDto = new PermitSpecialFieldDto();
                    mcsPermitSpecialFieldDto = rsToDto(dr);

                    mcsPermitSpecialFieldDtos.Add(mcsPermitSpecialFieldDto);
                }

            }
            catch (DbException e)
            {
                logger.fatal("Excepton McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()-Data[" + StringUtil.GiveStringOfParas(paramValues) + "]" + e.Message, e);
                throw new DaoException("Exception : McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos() : " + e.Message, e);
            }
            finally
            {
                // Disposes the command, then closes the reader, then closes the connection. Each
                // step is skipped when its object was never created.
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }


            logger.debug("Exiting McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()");
            return mcsPermitSpecialFieldDtos;
        }


        /// <summary>
        /// Works like getPermitSpecialFieldsDtos but for one sequence number, and without the fixed
        /// 'A' filter. A status filter is added only when specialFeeStatus is not the empty string.
        /// A null specialFeeStatus does not equal "", so it adds the FIELD_STAT_IND clause and
        /// passes null to PopulateDBParameter. baseJur must not be null.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, int screentId, int UserControlId, string baseJur, string specialFeeStatus)
        {
            logger.debug("Entering McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()");
            List<PermitSpecialFieldDto> mcsPermitSpecialFieldDtos = new List<PermitSpecialFieldDto>();
            PermitSpecialFieldDto mcsPermitSpecialFieldDto = null;

            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            try
            {
                string sqlCommand = SQL_GET_PERMIT_SF_BY_SEQUENCENBR;
                // 2 covers PERMIT_CD and PERMIT_SEQ_NBR, which are always bound. Example: a
                // positive screen id, a positive user control id, a non-blank baseJur and a
                // non-empty status together give paranum 6.
                int paranum = 2;

                myConnection = getDatabaseConnection();

                if (screentId > 0)
                {
                    sqlCommand += " AND SCREEN_ID=@SCREEN_ID";
                    paranum = paranum + 1;

                }
                if (UserControlId > 0)
                {
                    sqlCommand += " AND USERCONTROL_ID=@USERCONTROL_ID";
                    paranum = paranum + 1;

                }
                if (baseJur.Trim() != string.Empty)
                {
                    sqlCommand += " AND BASE_JUR=@BASE_JUR";
                    paranum = paranum + 1;
                }
                if (specialFeeStatus != "")
                {
                    sqlCommand += " AND FIELD_STAT_IND = @FIELD_STAT_IND";
                    paranum = paranum + 1;
                }

                myCommand = CreateDBCommand(myConnection, sqlCommand);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                int i = 0;

                // The two mandatory parameters come first, then the optional ones in the same
                // order as the clauses appended above.
                PopulateDBParameter(myParameter[i++], "PERMIT_CD", permitCD);
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", permitSeqNbr);

                if (screentId > 0)
                {
                    PopulateDBParameter(myParameter[i++], "SCREEN_ID", screentId);

                }
                if (UserControlId > 0)
                {
                    PopulateDBParameter(myParameter[i++], "USERCONTROL_ID", UserControlId);
                }
                if (baseJur.Trim() != string.Empty)
                {
                    PopulateDBParameter(myParameter[i++], "BASE_JUR", baseJur);
                }
                if (specialFeeStatus != "")
                {
                    PopulateDBParameter(myParameter[i++], "FIELD_STAT_IND", specialFeeStatus);
                }
                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    mcsPermitSpecialFieldDto = rsToDto(dr);
                    mcsPermitSpecialFieldDtos.Add(mcsPermitSpecialFieldDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()" + e.Message, e);
                throw new DaoException("Exception : McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos() : " + e.Message, e);
            }
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()");
            return mcsPermitSpecialFieldDtos;
        }


        /// <summary>
        /// Fetches every field of one permit instance for a jurisdiction, with no status, screen or
        /// user control filter. All three arguments are always bound, and rows are returned in
        /// whatever order the database gives.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, string baseJur)
        {
            logger.debug("Entering McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()");
            List<PermitSpecialFieldDto> mcsPermitSpecialFieldDtos = new List<PermitSpecialFieldDto>();
            PermitSpecialFieldDto mcsPermitSpecialFieldDto = null;

            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            try
            {
                string sqlCommand = SQL_GET_PERMIT_SF_BY_SEQUENCENBR2;
                int paranum = 3;

                myConnection = getDatabaseConnection();

                myCommand = CreateDBCommand(myConnection, sqlCommand);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                int i = 0;

                PopulateDBParameter(myParameter[i++], "PERMIT_CD", permitCD);
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(myParameter[i++], "BASE_JUR", baseJur);

                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    mcsPermitSpecialFieldDto = rsToDto(dr);
                    mcsPermitSpecialFieldDtos.Add(mcsPermitSpecialFieldDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Excepton McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()" + e.Message, e);
                throw new DaoException("Exception : McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos() : " + e.Message, e);
            }
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting McsPermitSpecialFieldDaoDb2sp.getPermitSpecialFieldsDtos()");
            return mcsPermitSpecialFieldDtos;
        }


        /// <summary>
        /// Returns MAX(SP_F_ID) for the given scope, or 0 if the reader yields no row. MAX over no
        /// matching rows still returns one row whose value is NULL, so for an empty scope the
        /// result is whatever getIntValue gives for NULL. Any exception, not only a database one,
        /// is logged with the arguments and wrapped in DaoException.
        /// </summary>
        public int getMaxSpecialFieldID(string baseJuris, string permitCode, int permitSeqNbr, int screenId, int userControlId)
        {
            logger.debug("Entering in PermitSpecialFieldDaoDb2sp.getMaxSpecialFieldID()");

            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;
            int specialFieldID = 0;

            Dictionary<string, object> paramValues = new Dictionary<string, object>();
            paramValues.Add("baseJuris", baseJuris);
            paramValues.Add("permitCode", permitCode);
            paramValues.Add("permitSeqNbr", permitSeqNbr);
            paramValues.Add("screenId", screenId);
            paramValues.Add("userControlId", userControlId);

            try
            {
                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, GET_MAX_SP_F_ID);

                DbParameter[] myParameter = CreateDBParameter(myCommand,
                    5);

                PopulateDBParameter(myParameter[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(myParameter[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(myParameter[2], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(myParameter[3], "SCREEN_ID", screenId);
                PopulateDBParameter(myParameter[4], "USERCONTROL_ID", userControlId);

                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                // A single if is enough because the aggregate query returns one row.
                if (dr.Read())
                {
                    specialFieldID = getIntValue(dr, "SP_FIELD_ID");
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldDaoDb2sp.getMaxSpecialFieldID()-Data[" + StringUtil.GiveStringOfParas(paramValues) + "] " + e);
                throw new DaoException("Exception in PermitSpecialFieldDaoDb2sp.getMaxSpecialFieldID(): " + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Ending of PermitSpecialFieldDaoDb2sp.getMaxSpecialFieldID()");

            return specialFieldID;
        }


        /// <summary>
        /// Returns the fields of one permit instance ordered by ROW_ID, then COLUMN_ID. When
        /// specialFeeStatus is not "", only rows with that FIELD_STAT_IND are returned. Any
        /// exception is logged with the arguments and rethrown as DaoException.
        /// </summary>
        public List<PermitSpecialFieldDto> getPermitSpecialFieldDtoList(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus)
        {
            logger.debug("Entering in PermitSpecialFieldDaoDb2sp.getPermitSpecialFieldDtoList()");

            List<PermitSpecialFieldDto> specialFieldDtos = new List<PermitSpecialFieldDto>();

            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            Dictionary<string, object> paramValues = new Dictionary<string, object>();
            paramValues.Add("baseJuris", baseJuris);
            paramValues.Add("permitCode", permitCode);
            paramValues.Add("permitSeqNbr", permitSeqNbr);
            paramValues.Add("specialFeeStatus", specialFeeStatus);

            int paranum = 3;

            string sqlCommand = GET_MCS_PERMIT_SPL_FIELD;
            if (specialFeeStatus != "")
            {
                sqlCommand += " AND FIELD_STAT_IND = @FIELD_STAT_IND";
                paranum = paranum + 1;
            }


            // ORDER BY has to follow every WHERE condition, so it is kept apart and appended after
            // the optional status clause.
            string sqlappend = " order by ROW_ID,COLUMN_ID";



            try
            {
                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, sqlCommand + sqlappend);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                // Slots 0 to 2 are fixed. Slot 3 exists only when paranum was raised to 4 for the
                // status filter.
                PopulateDBParameter(myParameter[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(myParameter[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(myParameter[2], "PERMIT_SEQ_NBR", permitSeqNbr);

                if (specialFeeStatus != "")
                {
                    PopulateDBParameter(myParameter[3], "FIELD_STAT_IND", specialFeeStatus);
                }
                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    specialFieldDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldDaoDb2sp.getPermitSpecialFieldDtoList()-Data[" + StringUtil.GiveStringOfParas(paramValues) + "] " + e.Message, e);
                throw new DaoException("Exception in PermitSpecialFieldDaoDb2sp.getPermitSpecialFieldDtoList()" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Ending of CdPermitDefinitionDaoBb2sp.getPermitSpecialFieldDtoList()");
            return specialFieldDtos;
        }



        /// <summary>
        /// Returns VOs for the fields of one permit instance with TABLE_ID 0, optionally filtered
        /// by status. Each row is mapped onto a fresh SpecialFieldBusinessRuleVo. Errors are
        /// rethrown as plain Exception rather than DaoException, so callers that catch only
        /// DaoException will not catch them.
        /// </summary>
        public List<SpecialFieldBusinessRuleVo> GetPermitSfForbusinessRule(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus)
        {
            logger.debug("Entering PermitSpecialFieldDaoSql.GetPermitSfForbusinessRule()");

            List<SpecialFieldBusinessRuleVo> SpecialFieldBusinessRuleVos = new List<SpecialFieldBusinessRuleVo>();


            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            try
            {

                string sqlCommand = SQL_PERMIT_SF_BUSINESS_RULE;
                // 3 covers BASE_JUR, PERMIT_CD and PERMIT_SEQ_NBR. The status filter raises it to
                // 4.
                int paranum = 3;
                int i = 0;

                if (specialFeeStatus != "")
                {
                    sqlCommand += " AND FIELD_STAT_IND = @FIELD_STAT_IND";
                    paranum = paranum + 1;
                }

                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, sqlCommand);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                PopulateDBParameter(myParameter[i++], "BASE_JUR", baseJuris);
                PopulateDBParameter(myParameter[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", permitSeqNbr);

                if (specialFeeStatus != "")
                {
                    PopulateDBParameter(myParameter[i++], "FIELD_STAT_IND", specialFeeStatus);
                }

                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    SpecialFieldBusinessRuleVo SpecialFieldBusinessRuleVo = new SpecialFieldBusinessRuleVo();
                    // The VO is passed where a PermitSpecialFieldDto is expected, so every mapped
                    // column, the ruleset pairs included, is copied onto it.
                    rsToDto(dr, SpecialFieldBusinessRuleVo);

                    SpecialFieldBusinessRuleVos.Add(SpecialFieldBusinessRuleVo);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldDaoSql.GetPermitSfForbusinessRule():" + e);
                throw new Exception("Exception in PermitSpecialFieldDaoSql.GetPermitSfForbusinessRule():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting PermitSpecialFieldDaoSql.GetPermitSfForbusinessRule()");
            return SpecialFieldBusinessRuleVos;
        }


        public List<SpecialFieldBusinessRuleVo> GetPermitSfBusinessByPermit(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus,int rulesetid, int rulesetversin)
        {
            logger.debug("Entering PermitSpecialFieldDaoSql.GetPermitSfBusinessByPermit()");

            List<SpecialFieldBusinessRuleVo> SpecialFieldBusinessRuleVos = new List<SpecialFieldBusinessRuleVo>();


            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            try
            {

                string sqlCommand = SQL_PERMIT_SF_BUSINESS_RULE_BY_PERMIT;
                // 5 is the three key parameters plus RULESETID and RULESET_VERSION. Each of those
                // two placeholders appears three times in the SQL but is supplied as one
                // parameter.
                int paranum = 5;
                int i = 0;

                if (specialFeeStatus != "")
                {
                    sqlCommand += " AND FIELD_STAT_IND = @FIELD_STAT_IND";
                    paranum = paranum + 1;
                }

                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, sqlCommand);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                PopulateDBParameter(myParameter[i++], "BASE_JUR", baseJuris);
                PopulateDBParameter(myParameter[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(myParameter[i++], "RULESETID", rulesetid);
                PopulateDBParameter(myParameter[i++], "RULESET_VERSION", rulesetversin);

                if (specialFeeStatus != "")
                {
                    PopulateDBParameter(myParameter[i++], "FIELD_STAT_IND", specialFeeStatus);
                }

                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    SpecialFieldBusinessRuleVo SpecialFieldBusinessRuleVo = new SpecialFieldBusinessRuleVo();
                    rsToDto(dr, SpecialFieldBusinessRuleVo);

                    SpecialFieldBusinessRuleVos.Add(SpecialFieldBusinessRuleVo);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldDaoSql.GetPermitSfBusinessByPermit():" + e);
                throw new Exception("Exception in PermitSpecialFieldDaoSql.GetPermitSfBusinessByPermit():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting PermitSpecialFieldDaoSql.GetPermitSfBusinessByPermit()");
            return SpecialFieldBusinessRuleVos;
        }



        /// <summary>
        /// Returns the distinct ruleset pairs referenced by one permit instance, with Item1 as
        /// RULESETID and Item2 as RULESET_VERSION. The list can include pairs with id 0 from unused
        /// slots of rows that use another slot, so callers that want only real rulesets must skip
        /// those. The pairs come in whatever order the UNION returns, since no ORDER BY is applied.
        /// </summary>
        public List<Tuple<int, int>> GetDistinctRuleSetIdVersin(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus)
        {
            logger.debug("Entering PermitSpecialFieldServiceImpl.GetDistinctRuleSetIdVersin()");

            List<Tuple<int, int>> Rulesets = new List<Tuple<int, int>>();


            DbConnection myConnection = null;
            DbCommand myCommand = null;
            DbDataReader dr = null;

            try
            {

                string sqlCommand = SQL_DISTINCT_GROUP;
                // 3 covers BASE_JUR, PERMIT_CD and PERMIT_SEQ_NBR. Each of them appears in all
                // three UNION branches but is supplied once.
                int paranum = 3;
                int i = 0;

                if (specialFeeStatus != "")
                {
                    sqlCommand += " AND FIELD_STAT_IND = @FIELD_STAT_IND";
                    paranum = paranum + 1;
                }

                myConnection = getDatabaseConnection();
                myCommand = CreateDBCommand(myConnection, sqlCommand);

                DbParameter[] myParameter = CreateDBParameter(myCommand, paranum);

                PopulateDBParameter(myParameter[i++], "BASE_JUR", baseJuris);
                PopulateDBParameter(myParameter[i++], "PERMIT_CD", permitCode);
                PopulateDBParameter(myParameter[i++], "PERMIT_SEQ_NBR", permitSeqNbr);


                if (specialFeeStatus != "")
                {
                    PopulateDBParameter(myParameter[i++], "FIELD_STAT_IND", specialFeeStatus);
                }

                myCommand.Parameters.AddRange(myParameter);
                dr = myCommand.ExecuteReader();

                while (dr.Read())
                {
                    // The columns are read by the aliases RULESETID and RULESET_VERSION. A UNION
                    // takes its column names from its first branch, so renaming them must start in
                    // the first SELECT of SQL_DISTINCT_GROUP.
                    Rulesets.Add(new Tuple<int, int>(getIntValue(dr, "RULESETID"), getIntValue(dr, "RULESET_VERSION")));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitSpecialFieldServiceImpl.GetDistinctRuleSetIdVersin():" + e);
                throw new Exception("Exception in PermitSpecialFieldServiceImpl.GetDistinctRuleSetIdVersin():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }

                if (myConnection != null)
                {
                    myConnection.Close();
                }
            }

            logger.debug("Exiting PermitSpecialFieldServiceImpl.GetDistinctRuleSetIdVersin()");
            return Rulesets;
        }

    }
}
