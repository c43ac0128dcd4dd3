/*
 * Reads and writes rows of coo.MCS_PERMIT_COND_LNK_DEF, where each row ties a condition (id and
 * version) to a permit (code and sequence number) under a ruleset (id and version), together with
 * status, office, order number and condition logic text. Each public method opens its own
 * connection through the inherited getDatabaseConnection and builds a command from one of the SQL
 * strings above. It then fills a fixed-size parameter array by name, executes, and closes the
 * command and connection in finally. Reads turn each row into a McsPermitCondLnkDefDto through
 * rsToDto. A DbException is logged at fatal level with the input values and rethrown as a plain
 * Exception that wraps it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitCondLnkDefDao with the BasicDaoSql helpers, which supply the connection,
    /// command, parameters and typed column reads. This class adds no instance fields, so one
    /// instance can serve any number of calls.
    /// </summary>
    public class McsPermitCondLnkDefDaoSql : BasicDaoSql, McsPermitCondLnkDefDao
    {
        /// <summary>
        /// One logger is shared by every instance; it takes the entry and exit traces at debug
        /// level and the failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof (McsPermitCondLnkDefDaoSql));

        /*------------------------------------------- Sql -------------------------------------*/

        // Insert
        private static string SQL_INSERT_MCS_PERMIT_COND_LNK_DEF =
        @"Insert into coo.MCS_PERMIT_COND_LNK_DEF
            (ALWAYS_INC,
             COND_ID,
             COND_VERSION,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PERMIT_CD,
             PERMIT_SEQ_NBR,
             RULESET_ID,
             RULESET_VERSION,
             STATUS,OFFICE_ID,
             ORDER_NBR,
             COND_LOGIC,
             COND_LOGIC_PARAMS)
            values
            (@ALWAYS_INC,
             @COND_ID,
             @COND_VERSION,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @PERMIT_CD,
             @PERMIT_SEQ_NBR,
             @RULESET_ID,
             @RULESET_VERSION,
             @STATUS,@OFFICE_ID,
             @ORDER_NBR,
             @COND_LOGIC,
             @COND_LOGIC_PARAMS)";

        // Get 
        private static string SQL_GET_MCS_PERMIT_COND_LNK_DEF =
        @"Select * from coo.MCS_PERMIT_COND_LNK_DEF
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR
              and RULESET_ID = @RULESET_ID
              and RULESET_VERSION = @RULESET_VERSION";

        // Get By permit Code
        private static string SQL_GET_MCS_PERMIT_COND_LNK_DEF_BY_PERMIT_CODE =
        @"Select * from coo.MCS_PERMIT_COND_LNK_DEF
            where PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        // Update
        private static string SQL_UPDATE_MCS_PERMIT_COND_LNK_DEF =
        @"Update coo.MCS_PERMIT_COND_LNK_DEF
            set ALWAYS_INC = @ALWAYS_INC,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                STATUS = @STATUS,OFFICE_ID=@OFFICE_ID,
                ORDER_NBR=@ORDER_NBR,
                COND_LOGIC=@COND_LOGIC,
                COND_LOGIC_PARAMS = @COND_LOGIC_PARAMS
              where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR
              and RULESET_ID = @RULESET_ID
              and RULESET_VERSION = @RULESET_VERSION";

        // Delete
        private static string SQL_DELETE_MCS_PERMIT_COND_LNK_DEF =
        @"Delete from coo.MCS_PERMIT_COND_LNK_DEF
            where COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR
              and RULESET_ID = @RULESET_ID
              and RULESET_VERSION = @RULESET_VERSION";

        // Delete by permit
        private const string SQL_DELETE_MCS_PERMIT_COND_LNK_DEF_By_PERMIT =
        @"Delete from coo.MCS_PERMIT_COND_LNK_DEF
            where PERMIT_CD = @PERMIT_CD 
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /*---------------------------------------- Methods ----------------------------------------*/
        public void insertMcsPermitCondLnkDefDto(McsPermitCondLnkDefDto mcsPermitCondLnkDefDto)
        {
            // Inserts one link row with all fourteen columns taken from the DTO. LAST_UPD_TS and
            // LAST_UPD_USERID come from the caller, since nothing here stamps them. A null DTO
            // throws NullReferenceException at the first property read; that is not a DbException,
            // so it leaves the method unlogged and unwrapped after finally has run.
            logger.debug("Entering McsPermitCondLnkDefDaoSql.insertMcsPermitCondLnkDefDto()");

            // Both start as null outside the try so that finally can tell which of them was
            // actually created; if getDatabaseConnection throws, both stay null and neither is
            // touched.
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_INSERT_MCS_PERMIT_COND_LNK_DEF);
                // The count must equal the number of populate calls below. With fewer slots,
                // dbParameters[arg++] throws IndexOutOfRangeException, so adding a fifteenth
                // column means raising 14 to 15 and adding its placeholder to the insert SQL.
                DbParameter[] dbParameters = this.CreateDBParameter(command, 14);

                // arg advances by one per call, so the array position follows the order of the
                // calls here, while the name string ties each value to its @ placeholder.
                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "ALWAYS_INC", mcsPermitCondLnkDefDto.AlwaysInc);
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", mcsPermitCondLnkDefDto.CondId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", mcsPermitCondLnkDefDto.CondVersion);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_TS", mcsPermitCondLnkDefDto.LastUpdTs);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_USERID", mcsPermitCondLnkDefDto.LastUpdUserid);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_CD", mcsPermitCondLnkDefDto.PermitCd);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_SEQ_NBR", mcsPermitCondLnkDefDto.PermitSeqNbr);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_ID", mcsPermitCondLnkDefDto.RulesetId);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_VERSION", mcsPermitCondLnkDefDto.RulesetVersion);
                this.PopulateDBParameter(dbParameters[arg++], "STATUS", mcsPermitCondLnkDefDto.Status);
                this.PopulateDBParameter(dbParameters[arg++], "OFFICE_ID", mcsPermitCondLnkDefDto.OfficeId);
                this.PopulateDBParameter(dbParameters[arg++], "ORDER_NBR", mcsPermitCondLnkDefDto.OrderNo);
                // The two condition logic columns go through PopulateDBParameterNoCase instead of
                // PopulateDBParameter. The update method uses the same helper for them, so both
                // paths write these columns the same way.
                this.PopulateDBParameterNoCase(dbParameters[arg++], "COND_LOGIC", mcsPermitCondLnkDefDto.CondLogic);
                this.PopulateDBParameterNoCase(dbParameters[arg++], "COND_LOGIC_PARAMS", mcsPermitCondLnkDefDto.CondLogicParams);

                command.Parameters.AddRange(dbParameters);

                // The affected row count is not checked; a constraint violation reported by the
                // database comes back from this call as a DbException.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // StringUtil.InvokeMethods renders the DTO so the log shows the values that
                // failed. Only e.Message goes into the log line, while the full exception travels
                // on as the InnerException of the rethrown one.
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.insertMcsPermitCondLnkDefDto()-Data[" +
                            StringUtil.InvokeMethods(mcsPermitCondLnkDefDto) + "]:" + e.Message);
                // Callers receive System.Exception rather than DbException, so a caller catching
                // DbException will not see it; the original exception is kept as the inner
                // exception.
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.insertMcsPermitCondLnkDefDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed. Both null checks cover
                // a failure in getDatabaseConnection or CreateDBCommand that leaves either one
                // unassigned.
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            // This is reached only on success, because the catch always rethrows.
            logger.debug("Exiting McsPermitCondLnkDefDaoSql.insertMcsPermitCondLnkDefDto()");
        }

        // Get one
        public McsPermitCondLnkDefDto getMcsPermitCondLnkDefDto(int condId, int condVersion, string permitCd,
            int permitSeqNbr, int rulesetId, int rulesetVersion)
        {
            // Fetches the link identified by all six key values and returns null when no row
            // matches. If several rows match, only the first one read is mapped.
            logger.debug("Entering McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto()");
            // This dictionary only feeds the fatal log line through StringUtil.GiveStringOfParas
            // and plays no part in the query itself.
            Dictionary<string, dynamic> dtoParameters = new Dictionary<string, dynamic>();
            dtoParameters.Add("condId", condId);
            dtoParameters.Add("condVersion", condVersion);
            dtoParameters.Add("permitCd", permitCd);
            dtoParameters.Add("permitSeqNbr", permitSeqNbr);
            dtoParameters.Add("rulesetId", rulesetId);
            dtoParameters.Add("rulesetVersion", rulesetVersion);

            McsPermitCondLnkDefDto mcsPermitCondLnkDefDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_GET_MCS_PERMIT_COND_LNK_DEF);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 6);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", condId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", condVersion);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_CD", permitCd);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_SEQ_NBR", permitSeqNbr);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_ID", rulesetId);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_VERSION", rulesetVersion);

                command.Parameters.AddRange(dbParameters);

                dr = command.ExecuteReader();
                // Read is called once, so at most one row is mapped.
                if (dr.Read())
                {
                    // rsToDto reads the reader's current row, so it may run only after Read has
                    // returned true.
                    mcsPermitCondLnkDefDto = this.rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto()-Data[" +
                            StringUtil.GiveStringOfParas(dtoParameters) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto():" + e.Message, e);
            }
            finally
            {
                // Release order is command, then reader, then connection. Each is checked for null
                // because an exception can come before it is assigned; for example, a failing
                // ExecuteReader leaves dr null.
                if (command != null)
                {
                    command.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto()");
            // Null here means no matching row, not a failure, because failures always throw.
            return mcsPermitCondLnkDefDto;
        }

        public List<McsPermitCondLnkDefDto> getMcsPermitCondLnkDefDto(string permitCd, int permitSeqNbr)
        {
            // This overload of the six-key read matches on permit code and sequence number only.
            // It returns every link for that permit across all conditions and rulesets, in
            // whatever order the database yields, since the SQL has no ORDER BY.
            logger.debug("Entering McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto()");
            Dictionary<string, dynamic> dtoParameters = new Dictionary<string, dynamic>();
            dtoParameters.Add("permitCd", permitCd);
            dtoParameters.Add("permitSeqNbr", permitSeqNbr);
            // The list is created before the query, so a permit with no links returns an empty
            // list rather than null.
            List<McsPermitCondLnkDefDto> lst = new List<McsPermitCondLnkDefDto>();

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader dr = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_GET_MCS_PERMIT_COND_LNK_DEF_BY_PERMIT_CODE);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 2);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_CD", permitCd);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_SEQ_NBR", permitSeqNbr);

                command.Parameters.AddRange(dbParameters);

                dr = command.ExecuteReader();
                // Each Read advances to the next row and rsToDto builds a new DTO for it, so the
                // list entries are separate objects.
                while (dr.Read())
                {
                    lst.Add(this.rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                // Only the two lookup values are logged, and the rethrown Exception carries just
                // the method name and the database message.
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto()-Data[" +
                            StringUtil.GiveStringOfParas(dtoParameters) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.getMcsPermitCondLnkDefDto()");
            return lst;
        }

        // Update
        public void updateMcsPermitCondLnkDefDto(McsPermitCondLnkDefDto mcsPermitCondLnkDefDto)
        {
            // Overwrites the eight non-key columns of the row whose six key columns equal those in
            // the DTO; the key columns themselves cannot be changed through this method. If no row
            // matches, ExecuteNonQuery affects zero rows and nothing signals it.
            logger.debug("Entering McsPermitCondLnkDefDaoSql.updateMcsPermitCondLnkDefDto()");

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_UPDATE_MCS_PERMIT_COND_LNK_DEF);
                // There are fourteen slots: eight for the SET columns plus six for the key columns
                // in the WHERE clause.
                DbParameter[] dbParameters = this.CreateDBParameter(command, 14);

                // This array's order differs from the order of the placeholders in the SQL text,
                // so each value is paired with its placeholder by the name passed here. A new
                // column needs its own named entry and a higher count above.
                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "ALWAYS_INC", mcsPermitCondLnkDefDto.AlwaysInc);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_TS", mcsPermitCondLnkDefDto.LastUpdTs);
                this.PopulateDBParameter(dbParameters[arg++], "LAST_UPD_USERID", mcsPermitCondLnkDefDto.LastUpdUserid);
                this.PopulateDBParameter(dbParameters[arg++], "STATUS", mcsPermitCondLnkDefDto.Status);
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", mcsPermitCondLnkDefDto.CondId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", mcsPermitCondLnkDefDto.CondVersion);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_CD", mcsPermitCondLnkDefDto.PermitCd);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_SEQ_NBR", mcsPermitCondLnkDefDto.PermitSeqNbr);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_ID", mcsPermitCondLnkDefDto.RulesetId);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_VERSION", mcsPermitCondLnkDefDto.RulesetVersion);
                this.PopulateDBParameter(dbParameters[arg++], "OFFICE_ID", mcsPermitCondLnkDefDto.OfficeId);
                this.PopulateDBParameter(dbParameters[arg++], "ORDER_NBR", mcsPermitCondLnkDefDto.OrderNo);
                this.PopulateDBParameterNoCase(dbParameters[arg++], "COND_LOGIC", mcsPermitCondLnkDefDto.CondLogic);
                this.PopulateDBParameterNoCase(dbParameters[arg++], "COND_LOGIC_PARAMS", mcsPermitCondLnkDefDto.CondLogicParams);

                command.Parameters.AddRange(dbParameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.updateMcsPermitCondLnkDefDto()-Data[" +
                            StringUtil.InvokeMethods(mcsPermitCondLnkDefDto) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.updateMcsPermitCondLnkDefDto():" + e.Message, e);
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

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.updateMcsPermitCondLnkDefDto()");
        }

        // Delete
        public void deleteMcsPermitCondLnkDefDto(int condId, int condVersion, string permitCd, int permitSeqNbr,
            int rulesetId, int rulesetVersion)
        {
            // Removes the row matching all six key values. Deleting a row that does not exist
            // affects zero rows and raises nothing.
            logger.debug("Entering McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefDto()");

            // This dictionary is kept only for the fatal log message, as in the read methods.
            Dictionary<string, dynamic> dtoParameters = new Dictionary<string, dynamic>();
            dtoParameters.Add("condId", condId);
            dtoParameters.Add("condVersion", condVersion);
            dtoParameters.Add("permitCd", permitCd);
            dtoParameters.Add("permitSeqNbr", permitSeqNbr);
            dtoParameters.Add("rulesetId", rulesetId);
            dtoParameters.Add("rulesetVersion", rulesetVersion);

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_COND_LNK_DEF);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 6);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "COND_ID", condId);
                this.PopulateDBParameter(dbParameters[arg++], "COND_VERSION", condVersion);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_CD", permitCd);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_SEQ_NBR", permitSeqNbr);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_ID", rulesetId);
                this.PopulateDBParameter(dbParameters[arg++], "RULESET_VERSION", rulesetVersion);

                command.Parameters.AddRange(dbParameters);

                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefDto()-Data[" +
                            StringUtil.GiveStringOfParas(dtoParameters) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefDto():" + e.Message,
                    e);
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

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefDto()");
        }

        // Delete by permit
        public void deleteMcsPermitCondLnkDefByPermit(string permitCd, int permitSeqNbr)
        {
            // Removes every link row for the permit code and sequence number, whatever the
            // condition or ruleset; a permit with no links is a no-op.
            logger.debug("Entering McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefByPermit()");

            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = this.getDatabaseConnection();
                command = this.CreateDBCommand(connection, SQL_DELETE_MCS_PERMIT_COND_LNK_DEF_By_PERMIT);
                DbParameter[] dbParameters = this.CreateDBParameter(command, 2);

                int arg = 0;
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_CD", permitCd);
                this.PopulateDBParameter(dbParameters[arg++], "PERMIT_SEQ_NBR", permitSeqNbr);

                command.Parameters.AddRange(dbParameters);

                // ExecuteNonQuery returns the number of rows deleted, which is ignored here.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Unlike the other methods, this catch takes every exception type, so a failure
                // that is not from the database is also logged and wrapped. The log line holds the
                // whole exception text rather than just the message, and no input values are
                // logged.
                logger.fatal("Exception in McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefByPermit():" + e);
                throw new Exception(
                    "Exception in McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefByPermit():" + e.Message, e);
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

            logger.debug("Exiting McsPermitCondLnkDefDaoSql.deleteMcsPermitCondLnkDefByPermit()");
        }

        /*---------------------------------------- Utility ----------------------------------------*/
        private McsPermitCondLnkDefDto rsToDto(DbDataReader dr)
        {
            // Maps the reader's current row to a new DTO, reading each column by name through the
            // base class getters, and returns null only when dr is null. Every column named here
            // must be present in the result; the Select * queries return the same columns the
            // insert writes.
            McsPermitCondLnkDefDto mcsPermitCondLnkDefDto = null;
            if (dr != null)
            {
                mcsPermitCondLnkDefDto = new McsPermitCondLnkDefDto();
                // ALWAYS_INC, STATUS, OFFICE_ID and the two logic columns use the string getter,
                // and ORDER_NBR uses the int getter, which mirrors the DTO properties bound on
                // insert and update.
                mcsPermitCondLnkDefDto.AlwaysInc = this.getStringValue(dr, "ALWAYS_INC");
                mcsPermitCondLnkDefDto.CondId = this.getIntValue(dr, "COND_ID");
                mcsPermitCondLnkDefDto.CondVersion = this.getIntValue(dr, "COND_VERSION");
                mcsPermitCondLnkDefDto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitCondLnkDefDto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitCondLnkDefDto.PermitCd = this.getStringValue(dr, "PERMIT_CD");
                mcsPermitCondLnkDefDto.PermitSeqNbr = this.getIntValue(dr, "PERMIT_SEQ_NBR");
                mcsPermitCondLnkDefDto.RulesetId = this.getIntValue(dr, "RULESET_ID");
                mcsPermitCondLnkDefDto.RulesetVersion = this.getIntValue(dr, "RULESET_VERSION");
                mcsPermitCondLnkDefDto.Status = this.getStringValue(dr, "STATUS");
                mcsPermitCondLnkDefDto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
                mcsPermitCondLnkDefDto.OrderNo = this.getIntValue(dr, "ORDER_NBR");
                mcsPermitCondLnkDefDto.CondLogic = this.getStringValue(dr, "COND_LOGIC");
                mcsPermitCondLnkDefDto.CondLogicParams = this.getStringValue(dr, "COND_LOGIC_PARAMS");
            }
            return mcsPermitCondLnkDefDto;
        }
    }
}
