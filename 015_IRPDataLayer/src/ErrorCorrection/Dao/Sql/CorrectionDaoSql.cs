/*
 * Reads and writes correction rows in the MCS_IR_CORRECTION table, keyed by account number, fleet
 * number, fleet expiration year, fleet expiration month and COR_UID. Every public method follows
 * the same steps: get a connection and a command from the injected IDao helper, fill named
 * parameters, execute, map any rows through rsToDto, and in finally close the reader, dispose the
 * command and close the connection. insert binds all 31 columns through setStatement, while update
 * binds its own 31 values and substitutes defaults for some nulls. The two search methods add a
 * filter only for inputs that are non-negative or not DateTime.MinValue, and size the parameter
 * array from those same tests. Failures are logged together with the inputs and rethrown, wrapped
 * with the method name in the message.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements CorrectionDao on top of BasicDao. SCHEMA_TRANS, _daoImpl, logger and
    /// _isInitialized are used here but not declared in this class. Every SQL string below prefixes
    /// its table names with SCHEMA_TRANS, so the schema is fixed when these static strings are
    /// built.
    /// </summary>
    public class CorrectionDaoSql : BasicDao, CorrectionDao
    {
        /// <summary>
        /// The IDao passed in is the only route to the database. It opens connections, creates
        /// commands and parameters, and reads typed column values, so every method here calls
        /// through it.
        /// </summary>
        public CorrectionDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Names 31 columns and 31 placeholders in the same order. The last ten placeholders, from
        /// OFFICE_ID onward, have no _IN suffix, so setStatement must pass exactly those names for
        /// the values to bind.
        /// </summary>
        private static string SQL_IN_COR_SUP = " INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_CORRECTION " +
            @"                    (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM, 
                    COR_UID, COR_PERSON,MCS_COMMENT,RECOMMEND_REFUND_F, 
                    FULL_FEE_F,SUP_NBR,COR_SUP_NBR,COR_TYPE_IND, 
                    COR_DT,COR_RESULT_ENTRY_DT,MLG_FROM_DT,MLG_TO_DT, 
                    CREATE_TS,CREATE_USERID,LAST_UPD_TS,LAST_UPD_USERID,
                    OPERATION_TYPE,OFFICE_ID,AUDIT_REFUND_F,AUD_FEE_F,
                    CASE_NBR,AUDITOR_PHONE_NBR,AUDITOR_PHONE_EXT,
                    WORKSTATION_ID, AUDIT_APPROVAL_DT,
                    AUDIT_APPROVAL_F,ADMIN_APPROVAL_DT) 
                    VALUES( @ACCOUNT_NBR_IN, @FL_NBR_IN, @FL_EXP_CCYY_IN, @FL_EXP_MM_IN,
				@COR_UID_IN, @COR_PERSON_IN, @MCS_COMMENT_IN, @RECOMMEND_REFUND_F_IN,
				@FULL_FEE_F_IN, @SUP_NBR_IN, @COR_SUP_NBR_IN, @COR_TYPE_IND_IN,
				@COR_DT_IN, @COR_RESULT_ENTRY_DT_IN, @MLG_FROM_DT_IN, @MLG_TO_DT_IN,
				@CREATE_TS_IN, @CREATE_USERID_IN, @LAST_UPD_TS_IN, @LAST_UPD_USERID_IN,
				@OPERATION_TYPE_IN, @OFFICE_ID, @AUDIT_REFUND_F, @AUD_FEE_F,
				@CASE_NBR, @AUDITOR_PHONE_NBR, @AUDITOR_PHONE_EXT,
				@WORKSTATION_ID, @AUDIT_APPROVAL_DT,
				@AUDIT_APPROVAL_F,@ADMIN_APPROVAL_DT) ";

        /// <summary>
        /// Sets every column except the five key columns, and that includes CREATE_TS and
        /// CREATE_USERID. The DTO must therefore carry the stored creation values, or update
        /// replaces them with whatever the DTO holds. The placeholder suffixes are mixed:
        /// AUDIT_REFUND_F_IN here, but AUD_FEE_F and the later ones without _IN.
        /// </summary>
        private static string SQL_UP_COR = " UPDATE " + SCHEMA_TRANS + ".MCS_IR_CORRECTION SET " +
            @"                         COR_PERSON = @COR_PERSON_IN, 
                         MCS_COMMENT = @MCS_COMMENT_IN, 
                         RECOMMEND_REFUND_F = @RECOMMEND_REFUND_F_IN, 
                         FULL_FEE_F = @FULL_FEE_F_IN, 
                         SUP_NBR = @SUP_NBR_IN, 
                         COR_SUP_NBR = @COR_SUP_NBR_IN, 
                         COR_TYPE_IND = @COR_TYPE_IND_IN, 
                         COR_DT = @COR_DT_IN, 
                         COR_RESULT_ENTRY_DT = @COR_RESULT_ENTRY_DT_IN, 
                         MLG_FROM_DT = @MLG_FROM_DT_IN, 
                         MLG_TO_DT = @MLG_TO_DT_IN, 
                         CREATE_TS = @CREATE_TS_IN, 
                         CREATE_USERID = @CREATE_USERID_IN ,
                         LAST_UPD_TS = @LAST_UPD_TS_IN, 
                         LAST_UPD_USERID = @LAST_UPD_USERID_IN, 
                         OPERATION_TYPE = @OPERATION_TYPE_IN, 
                         AUDIT_REFUND_F = @AUDIT_REFUND_F_IN, 
                         AUD_FEE_F = @AUD_FEE_F,
                         OFFICE_ID = @OFFICE_ID,
                         CASE_NBR = @CASE_NBR,
                         AUDITOR_PHONE_NBR = @AUDITOR_PHONE_NBR,
                         AUDITOR_PHONE_EXT = @AUDITOR_PHONE_EXT,                         
                         WORKSTATION_ID= @WORKSTATION_ID,
                         AUDIT_APPROVAL_DT = @AUDIT_APPROVAL_DT,
                         AUDIT_APPROVAL_F = @AUDIT_APPROVAL_F,
                         ADMIN_APPROVAL_DT =@ADMIN_APPROVAL_DT
                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                               AND FL_NBR = @FL_NBR_IN 
                               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                               AND FL_EXP_MM = @FL_EXP_MM_IN 
                               AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Deletes on the same five-column key used by update and get.
        /// </summary>
        private static string SQL_DEL_COR = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION " +
            @" WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                 AND FL_EXP_MM = @FL_EXP_MM_IN 
                 AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Looks up one correction by its full five-part key. SELECT * returns every column that
        /// rsToDto reads by name.
        /// </summary>
        private static string SQL_GET_COR = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION " +
            @" WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                 AND FL_EXP_MM = @FL_EXP_MM_IN 
                 AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Draws the next value from a database sequence. Each execution consumes a value even when
        /// the caller never inserts a row with it, so stored COR_UIDs can have gaps.
        /// </summary>
        private static string SQL_GET_COR_UID = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_CORRECTION__COR_UID AS seq";

        /// <summary>
        /// Filters on COR_UID alone, without the account and fleet columns. It is used by
        /// getCorDetails.
        /// </summary>
        private static string SQL_GET_COR_DETAIL = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION " +
            @" WHERE COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Binds all 31 insert values from the DTO in the placeholder order of SQL_IN_COR_SUP, then
        /// attaches them to the command with AddRange. Only a null methodName does any work; any
        /// other value leaves the command with no parameters, and insert passes null. Unlike
        /// update, no defaults are substituted, so every DTO value goes through as it stands.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt,
            CorrectionDto correctionDto)
        {

            if (methodName == null)
            {
                // The array length of 31 must equal the number of Populate calls below. If a
                // column is added without raising it, i++ runs past the end and throws
                // IndexOutOfRangeException.
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(pStmt, 31);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "ACCOUNT_NBR_IN", correctionDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FL_NBR_IN", correctionDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FL_EXP_CCYY_IN", correctionDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FL_EXP_MM_IN", correctionDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_UID_IN", correctionDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_PERSON_IN", correctionDto.getCorPerson());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "MCS_COMMENT_IN", correctionDto.getComment());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "RECOMMEND_REFUND_F_IN", correctionDto.getRecommendRefundF());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FULL_FEE_F_IN", correctionDto.getFullFeeF());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "SUP_NBR_IN", correctionDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_SUP_NBR_IN", correctionDto.getCorSuppNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_TYPE_IND_IN", correctionDto.getCorTypeInd());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_DT_IN", correctionDto.getCorDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_RESULT_ENTRY_DT_IN", correctionDto.getCorResultEntryDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "MLG_FROM_DT_IN", correctionDto.getMlgFromDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "MLG_TO_DT_IN", correctionDto.getMlgToDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "CREATE_TS_IN", correctionDto.getCreateTS());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "CREATE_USERID_IN", correctionDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "LAST_UPD_TS_IN", correctionDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "LAST_UPD_USERID_IN", correctionDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "OPERATION_TYPE_IN", correctionDto.getOperationType());
                // From OFFICE_ID onward the names have no _IN suffix, matching the last ten
                // placeholders of the insert text.
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "OFFICE_ID", correctionDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDIT_REFUND_F", correctionDto.getAuditRefundF());
                // AUD_FEE_F is filled from getSimpleAuditF. update and rsToDto use the same
                // pairing, so this column and the DTO's SimpleAuditF value are one field.
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUD_FEE_F", correctionDto.getSimpleAuditF());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "CASE_NBR", correctionDto.getCaseNbr());

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDITOR_PHONE_NBR", correctionDto.getAuditorPhnNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDITOR_PHONE_EXT", correctionDto.getAuditorPhnExt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "WORKSTATION_ID", correctionDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDIT_APPROVAL_DT", correctionDto.AuditApprovalDt);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDIT_APPROVAL_F", correctionDto.AuditApprovalF);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "ADMIN_APPROVAL_DT", correctionDto.AuditAdminApprovalDt);
                _daoImpl.AddRange(pStmt, pIDbDataParameters);
            }

        }

        /// <summary>
        /// Writes one new correction row. COR_UID comes from the DTO and is never generated here,
        /// so the caller must set it before calling; getCorUid is one source for it.
        /// </summary>
        public void insert(CorrectionDto correctionDto)
        {
            logger.debug("Entering CorrectionDaoSql.insert()");

            IDbConnection rConnection = null;
            IDbCommand insertStmt = null;
            IDataReader rs = null;

            try
            {
                rConnection = _daoImpl.getDatabaseConnection();
                insertStmt = _daoImpl.CreateIDbCommand(rConnection, SQL_IN_COR_SUP);
                // Passing null selects the branch of setStatement that binds all 31 values.
                // Without this call the command would run with no parameters.
                setStatement(null, insertStmt, correctionDto);
                insertStmt.ExecuteNonQuery();

            }
            catch (System.Exception ex)
            {
                // The DTO is serialized through SerializationUtil.InvokeMethods for the log. The
                // rethrown System.Exception keeps the original as InnerException, and its message
                // starts with the method name.
                logger.fatal("Exception in  CorrectionDaoSql.insert() " +
                        "-Data[" + SerializationUtil.InvokeMethods(correctionDto) + "] " + "Exception @ " + ex);
                throw new System.Exception("SQLException @ CorrectionDaoSql.insert() @ "
                        + ex.Message, ex);
            }
            finally
            {
                // Cleanup runs in reverse order of creation: reader, then command, then
                // connection. An exception raised during cleanup is rethrown from finally, which
                // replaces any exception already leaving the try block.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (insertStmt != null)
                        insertStmt.Dispose();
                    if (rConnection != null)
                        rConnection.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionDaoSql.insert()");
        }

        /// <summary>
        /// Rewrites every non-key column of the row matched by the five key values. A null
        /// CorPerson, RecommendRefundF, FullFeeF or CorTypeInd becomes an empty string. A null
        /// AuditRefundF or SimpleAuditF becomes "N". For example, a DTO with getFullFeeF() and
        /// getAuditRefundF() both null writes FULL_FEE_F = '' and AUDIT_REFUND_F = 'N'; the other
        /// values are sent as the DTO holds them.
        /// </summary>
        public void update(CorrectionDto correctionDto)
        {

            logger.debug("Entering CorrectionDaoSql.update()");

            
            IDbConnection rConnection = null;
            IDbCommand updateStmt = null;
            IDataReader rs = null;


            try
            {

                rConnection = _daoImpl.getDatabaseConnection();
                updateStmt = _daoImpl.CreateIDbCommand(rConnection, SQL_UP_COR);
                // Values are filled in a different order from the one in which their placeholders
                // appear in SQL_UP_COR: SET values first, then key values, then the rest. Each
                // name must therefore match its placeholder exactly, and the total must stay 31.
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(updateStmt, 31);
                int i = 0;
                // Defaulting to "" means a missing person is stored as an empty string rather than
                // passed as null. The same pattern follows for the refund, full-fee and type
                // flags.
                string corper = "";
                if (correctionDto.getCorPerson() != null)
                {
                    corper = correctionDto.getCorPerson();
                }

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_PERSON_IN", corper);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "MCS_COMMENT_IN", correctionDto.getComment());
                string refund = "";
                if (correctionDto.getRecommendRefundF() != null)
                {
                    refund = correctionDto.getRecommendRefundF();
                }

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "RECOMMEND_REFUND_F_IN", refund);
                string full = "";
                if (correctionDto.getFullFeeF() != null)
                {
                    full = correctionDto.getFullFeeF();
                }

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FULL_FEE_F_IN", full);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "SUP_NBR_IN", correctionDto.getSuppNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_SUP_NBR_IN", correctionDto.getCorSuppNbr());
                string cortyp = "";
                if (correctionDto.getCorTypeInd() != null)
                {
                    cortyp = correctionDto.getCorTypeInd();
                }
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_TYPE_IND_IN", cortyp);

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_DT_IN", correctionDto.getCorDt());

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_RESULT_ENTRY_DT_IN", correctionDto.getCorResultEntryDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "MLG_FROM_DT_IN", correctionDto.getMlgFromDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "MLG_TO_DT_IN", correctionDto.getMlgToDt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "CREATE_TS_IN", correctionDto.getCreateTS());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "CREATE_USERID_IN", correctionDto.getCreateUserId());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "LAST_UPD_TS_IN", correctionDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "LAST_UPD_USERID_IN", correctionDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "OPERATION_TYPE_IN", correctionDto.getOperationType());
                // The name AUDIT_REFUND_F_IN matches SQL_UP_COR, whereas insert uses
                // AUDIT_REFUND_F for the same column. Each statement needs its own spelling.
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDIT_REFUND_F_IN", correctionDto.getAuditRefundF() == null ? "N" : correctionDto.getAuditRefundF());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUD_FEE_F", correctionDto.getSimpleAuditF() == null ? "N" : correctionDto.getSimpleAuditF());
                // The five key values bound from here feed only the WHERE clause. Changing a key
                // field in the DTO points the update at a different row; it does not rename this
                // one.
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "ACCOUNT_NBR_IN", correctionDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FL_NBR_IN", correctionDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FL_EXP_CCYY_IN", correctionDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "FL_EXP_MM_IN", correctionDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "COR_UID_IN", correctionDto.getCorUid());
                // OFFICE_ID is in the SET list, not in WHERE, so it is overwritten like any other
                // field.
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "OFFICE_ID", correctionDto.OfficeId);

                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "CASE_NBR", correctionDto.getCaseNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDITOR_PHONE_NBR", correctionDto.getAuditorPhnNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDITOR_PHONE_EXT", correctionDto.getAuditorPhnExt());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "WORKSTATION_ID", correctionDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDIT_APPROVAL_DT", correctionDto.AuditApprovalDt);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "AUDIT_APPROVAL_F", correctionDto.AuditApprovalF);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[i++], "ADMIN_APPROVAL_DT", correctionDto.AuditAdminApprovalDt);
                _daoImpl.AddRange(updateStmt, pIDbDataParameters);
                updateStmt.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.update()" + "-Data["
                        + SerializationUtil.InvokeMethods(correctionDto) + "]" + ex.Message);
                throw new System.Exception("Exception @ CorrectionDaoSql.update()@"
                        + ex.Message, ex);

            }
            finally
            {

                if (rs != null)
                    rs.Close();
                if (updateStmt != null)
                    updateStmt.Dispose();
                if (rConnection != null)
                    rConnection.Close();
            }
            logger.debug("Exiting CorrectionDaoSql.update()");
        }

        /// <summary>
        /// Removes the rows matching all five key values. If no row matches, nothing is deleted and
        /// the method returns normally, because the count returned by ExecuteNonQuery is not
        /// checked.
        /// </summary>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionDaoSql.delete()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;

            // The paras dictionary feeds only the log message written on failure; it plays no part
            // in the query.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR);
                // Five slots, filled by fixed index in the same order as the placeholders in
                // SQL_DEL_COR.
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                stmt.ExecuteNonQuery();

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.delete()" + "-Data["
                        + SerializationUtil.GiveStringOfParas(paras) + "]"
                        + ex.Message);
                throw new System.Exception("Exception :CorrectionDaoSql.delete()@"
                        + ex.Message, ex);

            }
            finally
            {

                if (results != null)
                    results.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionDaoSql.delete()");

        }

        /// <summary>
        /// Returns the correction for the full key, mapped by rsToDto, or null when no row matches.
        /// Only the first row read is used.
        /// </summary>
        public CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {

            logger.debug("Entering CorrectionDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;
            CorrectionDto correctionDto = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR);
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                results = stmt.ExecuteReader();
                // A single Read() means any further rows with the same key are ignored.
                if (results.Read())
                {
                    correctionDto = rsToDto(results);
                }

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.get()" + "-Data["
                        + SerializationUtil.GiveStringOfParas(paras) + "]"
                        + ex.Message);
                throw new System.Exception("Exception @ CorrectionDaoSql.get()@"
                        + ex.Message, ex);

            }
            finally
            {

                if (results != null)
                    results.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionDaoSql.get()");
            return correctionDto;
        }

        /// <summary>
        /// Returns the next COR_UID sequence value, or 0 if the query returns no row. No parameters
        /// are bound because the statement has none.
        /// </summary>
        public int getCorUid()
        {
            logger.debug("entering CorrectionDaoSql.getCorUid()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;

            int corUid = 0;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_UID);
                results = stmt.ExecuteReader();
                if (results.Read())
                {
                    // The value is read by position because the only column is the seq alias.
                    // Convert.ToInt32 accepts the provider's numeric type, for example a long 42
                    // becomes int 42, and throws OverflowException for a value beyond int range.
                    corUid = System.Convert.ToInt32(results[0]);
                }

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception occured in CorrectionDaoSql.getCorUid() "
                        + ex);
                throw new System.Exception(
                        "Exception @ CorrectionDaoSql.getCorUid() @ " + ex.Message,
                        ex);
            }
            finally
            {
                try
                {
                    if (results != null)
                        results.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("exiting CorrectionDaoSql.getCorUid()");
            return corUid;
        }


        /* It searches the errorcorrections based on search critira provided for Error Correction Inquiry */

        public DataSet searchErrorCorrectionInquiry(int accountNbr, short fltNbr,
            short fltExpCcYy, short flExpMM, System.DateTime paymentDtFrm, System.DateTime paymentDtTo, int corUID,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            // Returns one page of search results as a DataSet, joining corrections (A),
            // supplements (B) and correction fleets (F). A negative number or DateTime.MinValue
            // switches that filter off. totalCount is a ref value that is computed only when it
            // arrives as -1, so a caller can pass back the count from an earlier page to skip the
            // count query. givePaged receives the paging inputs and the ASC/DESC string.
            logger.debug("Entering at CorrectionDaoSql.searchErrorCorrectionInquiry()");

            DataSet ds = new DataSet();
            IDbDataAdapter da = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            // Any value other than SortDirection.ASCENDING yields "DESC".
            string sortDirection = SortDirection == SortDirection.ASCENDING ? "ASC" : "DESC";

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("sortExpression", sortExpression);
            paras.Add("sortDirection", SortDirection);
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("flExpMM", flExpMM);
            paras.Add("paymentDtFrm", paymentDtFrm);
            paras.Add("paymentDtTo", paymentDtTo);
            paras.Add("corUID", corUID);
            try
            {

                da = _daoImpl.CreateIDbDataAdapter();
                // The CASE labels F.CMV_FL_TYPE as 'IRP' or 'CMV' when it equals the IRP or
                // RESTRICTED constant. The CASE has no ELSE, so any other type, including
                // INTRASTATE, comes back as NULL in CMV_FL_TYPE.
                string SQL_SEARCH = "select A.ACCOUNT_NBR,\r\n                                            A.fl_nbr, \r\n                                            A.fl_exp_ccyy,\r\n                                            A.FL_EXP_MM,\r\n                                            A.cor_sup_nbr,\r\n                                            A.operation_type,\r\n                                            A.cor_uid,\r\n                                            A.COR_TYPE_IND,\r\nA.SUP_NBR,\r\n                                            B.sup_type_ind,B.SUP_STAT_IND,\r\nB.PAYMENT_DT ,F.FL_CARRIER_TYPE_IND,\r\n                                            CASE  F.CMV_FL_TYPE  WHEN '" + Constants.CMV_FLEET_TYPES.IRP + "' THEN 'IRP' WHEN '"+Constants.CMV_FLEET_TYPES.RESTRICTED+"' THEN  'CMV'  END AS CMV_FL_TYPE  ";

                // Joins on the four fleet key columns plus A.COR_UID = B.UID1 = F.COR_UID. A
                // correction therefore appears only when both a supplement row and a
                // correction-fleet row exist for it, giving one result row per matching B and F
                // pair.
                string from = " FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION A ," + SCHEMA_TRANS + ".MCS_IR_SUP B ," + SCHEMA_TRANS + ".MCS_IR_COR_FL F \r\n                            WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n                            AND A.FL_NBR = B.FL_NBR \r\n                            AND A.FL_EXP_CCYY  = B.FL_EXP_CCYY \r\n                            AND A.FL_EXP_MM = B.FL_EXP_MM \r\n                            AND A.COR_UID = B.UID1 \r\n                             AND B.ACCOUNT_NBR = F.ACCOUNT_NBR\r\n                             AND B.FL_NBR = F.FL_NBR \r\n                             AND B.FL_EXP_CCYY = F.FL_EXP_CCYY \r\n                              AND B.FL_EXP_MM = F.FL_EXP_MM \r\n                              AND B.UID1 = F.COR_UID ";
                // A base jurisdiction of "ID", compared ignoring case, widens the allowed fleet
                // types to IRP and INTRASTATE. Every other setting allows IRP only.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    from += " AND F.CMV_FL_TYPE in ('" + Constants.CMV_FLEET_TYPES.IRP + "','" + Constants.CMV_FLEET_TYPES.INTRASTATE + "')";
                }
                else
                {
                    from += " AND F.CMV_FL_TYPE in ('" + Constants.CMV_FLEET_TYPES.IRP + "')";
                }

                // where collects the optional clauses through ConcateSqlQueryUtil, and parameters
                // counts them so the parameter array gets one slot per placeholder. For example,
                // accountNbr 1200 with paymentDtFrm set, and every other filter -1 or MinValue,
                // gives two clauses and parameters = 2.
                string where = " ";
                int index = 0;
                int parameters = 0;

                if (accountNbr >= 0)
                {

                    where = ConcateSqlQueryUtil.concateSqlQuery(where, " A.ACCOUNT_NBR = @ACCOUNT_NBR_IN ");
                    parameters++;
                }

                if (fltNbr >= 0)
                {

                    where = ConcateSqlQueryUtil.concateSqlQuery(where, " A.FL_NBR = @FL_NBR_IN ");
                    parameters++;

                }

                if (fltExpCcYy >= 0)
                {
                    where = ConcateSqlQueryUtil.concateSqlQuery(where, "  A.FL_EXP_CCYY = @FL_EXP_CCYY_IN ");
                    parameters++;
                }

                if (flExpMM >= 0)
                {
                    where = ConcateSqlQueryUtil.concateSqlQuery(where, " A.FL_EXP_MM = @FL_EXP_MM ");
                    parameters++;
                }

                // The payment range is half-open: the from date is inclusive (>=) and the to date
                // exclusive (<). To include all of one day, pass the following day's midnight as
                // paymentDtTo.
                if (paymentDtFrm != System.DateTime.MinValue)
                {
                    where = ConcateSqlQueryUtil.concateSqlQuery(where, " B.PAYMENT_DT >= @PAYMENT_DT_FRM ");
                    parameters++;
                }

                if (paymentDtTo != System.DateTime.MinValue)
                {
                    where = ConcateSqlQueryUtil.concateSqlQuery(where, " B.PAYMENT_DT < @PAYMENT_DT_TO ");
                    parameters++;
                }

                if (corUID >= 0)
                {
                    where = ConcateSqlQueryUtil.concateSqlQuery(where, " A.COR_UID = @COR_UID_IN ");
                    parameters++;
                }

                // sortExpression is placed into the SQL text rather than bound as a parameter, so
                // it is checked first. Only letters, digits, underscore, whitespace, dot, comma
                // and square brackets pass. "A.COR_UID, B.PAYMENT_DT" passes. Anything containing
                // a quote, semicolon or dash throws ArgumentException, which the catch below logs
                // and wraps. A null value skips the check.
                if (sortExpression != null && !Regex.IsMatch(sortExpression, @"^[\w\s\.,\[\]]*$"))
                {
                    throw new System.ArgumentException("Invalid sort expression");
                }

                // The sort expression goes straight after ORDER BY, which is why it had to pass
                // the pattern above.
                string strSql = SQL_SEARCH + from + where + "ORDER BY " + sortExpression;

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, strSql);
                // Each fill test below mirrors a clause test above, so the number of filled slots
                // equals parameters. The fill order puts FL_EXP_MM after the two payment dates,
                // unlike the clause order, so the names must match their placeholders exactly.
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, parameters);
                if (accountNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "ACCOUNT_NBR_IN", accountNbr);
                }

                if (fltNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "FL_NBR_IN", fltNbr);
                }

                if (fltExpCcYy >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "FL_EXP_CCYY_IN", fltExpCcYy);
                }

                if (paymentDtFrm != System.DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "PAYMENT_DT_FRM", paymentDtFrm);
                }

                if (paymentDtTo != System.DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "PAYMENT_DT_TO", paymentDtTo);
                }

                if (flExpMM >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "FL_EXP_MM", flExpMM);
                }

                if (corUID >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "COR_UID_IN", corUID);
                }

                // -1 is the only value that triggers the count. Any other value, including 0, is
                // passed through unchanged to givePaged.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, pIDbDataParameters, strSql);
                }

                // givePaged takes the connection, SQL text, parameter array and paging values and
                // returns the command that Fill then runs.
                da.SelectCommand = _daoImpl.givePaged(conn, pIDbDataParameters, strSql, currentindex, count, sortExpression, sortDirection, totalCount);
                da.Fill(ds);

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception occured in CorrectionDaoSql.searchErrorCorrectionInquiry()" + "-Data[" +
                    SerializationUtil.GiveStringOfParas(paras) + "]" + "@ " + ex);
                throw new System.Exception("Exception @ CorrectionDaoSql.searchErrorCorrectionInquiry() @ " +
                    ex.Message, ex);
            }
            finally
            {
                // The DataSet has already been filled and holds its own copy of the rows, so
                // closing the connection here leaves the returned data intact.
                if (stmt != null)
                {
                    stmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting from CorrectionDaoSql.searchErrorCorrectionInquiry()");
            return ds;
        }


        /// <summary>
        /// Returns all correction rows joined to their supplement row, filtered by whichever of the
        /// five key values are non-negative. Each DTO carries the supplement's SUP_TYPE_IND. With
        /// all five inputs -1 every joined row is returned. When nothing matches, the result is an
        /// empty array, never null.
        /// </summary>
        public CorrectionDto[] searchErrorCorrection(int accountNbr, short fltNbr,
            short fltExpCcYy, short fltExpMm, int corUid)
        {

            logger.debug("Entering at CorrectionDaoSql.searchErrorCorrection()");

            IDataReader rs = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IList<CorrectionDto> correctionList = new List<CorrectionDto>();
            // index first counts the optional clauses to size the parameter array. It is then
            // reset to 0 and reused as the slot cursor while filling.
            int index = 0;
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("corUid", corUid);
            try
            {
                // Every filter is appended with AND after the join conditions, so the join stays
                // in force whichever filters are on. For example, corUid 55 with all other inputs
                // -1 appends only "AND a.COR_UID = @COR_UID_IN" and needs one slot.
                string SQL_SEARCH = " SELECT a.* ,b.SUP_TYPE_IND \r\n                 FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION a ," + SCHEMA_TRANS + ".MCS_IR_SUP b \r\n                 WHERE a.ACCOUNT_NBR = b.ACCOUNT_NBR \r\n                 AND a.FL_NBR = b.FL_NBR \r\n                 AND a.FL_EXP_CCYY  = b.FL_EXP_CCYY \r\n                 AND a.FL_EXP_MM = b.FL_EXP_MM \r\n                 AND a.COR_UID = b.UID ";

                if (accountNbr >= 0)
                {
                    SQL_SEARCH = SQL_SEARCH + " AND a.ACCOUNT_NBR = @ACCOUNT_NBR_IN ";
                    index++;
                }

                if (fltNbr >= 0)
                {
                    SQL_SEARCH = SQL_SEARCH + " AND a.FL_NBR = @FL_NBR_IN ";
                    index++;
                }

                if (fltExpCcYy >= 0)
                {
                    SQL_SEARCH = SQL_SEARCH + " AND a.FL_EXP_CCYY = @FL_EXP_CCYY_IN ";
                    index++;
                }

                if (fltExpMm >= 0)
                {
                    SQL_SEARCH = SQL_SEARCH + " AND a.FL_EXP_MM = @FL_EXP_MM_IN ";
                    index++;
                }

                if (corUid >= 0)
                {
                    SQL_SEARCH = SQL_SEARCH + " AND a.COR_UID = @COR_UID_IN ";
                    index++;
                }
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_SEARCH);
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, index);
                index = 0;
                if (accountNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "ACCOUNT_NBR_IN", accountNbr);
                }

                if (fltNbr >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "FL_NBR_IN", fltNbr);
                }

                if (fltExpCcYy >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "FL_EXP_CCYY_IN", fltExpCcYy);
                }

                if (fltExpMm >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "FL_EXP_MM_IN", fltExpMm);
                }

                if (corUid >= 0)
                {
                    _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "COR_UID_IN", corUid);
                }
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    CorrectionDto correctionDto = rsToDto(rs);
                    // SUP_TYPE_IND belongs to the joined supplement table, not to
                    // MCS_IR_CORRECTION, so rsToDto does not read it. It is trimmed and set here
                    // instead.
                    correctionDto.setSuppTypeInd((_daoImpl.getStringValue(rs, "SUP_TYPE_IND").Trim()));
                    correctionList.Add(correctionDto);
                }


            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception occured at CorrectionDaoSql.searchErrorCorrection()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]" + ex.Message);

                throw new System.Exception("SQLException @ CorrectionDaoSql.searchErrorCorrection()@"
                        + ex.Message
                        , ex);
            }
            finally
            {

                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from CorrectionDaoSql.searchErrorCorrection()");
            return correctionList.ToArray();
        }


        /// <summary>
        /// Builds a CorrectionDto from the reader's current row by column name. Any query feeding
        /// it must return every column read here, and extra columns such as SUP_TYPE_IND or UID1
        /// are ignored. The caller must already have called Read() and got true. How database nulls
        /// turn into values is left to the IDao getters.
        /// </summary>
        private CorrectionDto rsToDto(IDataReader rs)
        {
            CorrectionDto correctionDto = new CorrectionDto();
            int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            correctionDto.setAccountNbr(accountNbr);
           
            short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
            correctionDto.setFltNbr(fltNbr);

            short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            correctionDto.setFltExpCcYy(fltExpCcYy);

            short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            correctionDto.setFltExpMm(fltExpMm);

            // The key and numeric columns come through getIntValue and getShortValue, so the DTO
            // holds them as int and short, the same types the public lookup methods take as
            // arguments.
            correctionDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
            correctionDto.setCorPerson(_daoImpl.getStringValue(rs, "COR_PERSON"));
            correctionDto.setCorTypeInd(_daoImpl.getStringValue(rs, "COR_TYPE_IND"));
            correctionDto.setComment(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
            correctionDto.setRecommendRefundF(_daoImpl.getStringValue(rs, "RECOMMEND_REFUND_F"));
            correctionDto.setFullFeeF(_daoImpl.getStringValue(rs, "FULL_FEE_F"));
            short suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
            correctionDto.setSuppNbr(suppNbr);

            short corSuppNbr = _daoImpl.getShortValue(rs, "COR_SUP_NBR");
            correctionDto.setCorSuppNbr(corSuppNbr);

            correctionDto.setCorDt(_daoImpl.getDateTimeValue(rs, "COR_DT"));
            correctionDto.setCorResultEntryDt(_daoImpl.getDateTimeValue(rs, "COR_RESULT_ENTRY_DT"));
            correctionDto.setMlgFromDt(_daoImpl.getDateTimeValue(rs, "MLG_FROM_DT"));
            correctionDto.setMlgToDt(_daoImpl.getDateTimeValue(rs, "MLG_TO_DT"));
            correctionDto.setCreateTS(_daoImpl.getDateTimeValue(rs, "CREATE_TS"));
            correctionDto.setCreateUserId(_daoImpl.getStringValue(rs, "CREATE_USERID"));
            correctionDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
            correctionDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
            // From here several string columns are trimmed. The earlier string columns, and
            // WORKSTATION_ID and AUDIT_APPROVAL_F below, are stored exactly as read, so trailing
            // spaces survive in those.
            correctionDto.setOperationType(_daoImpl.getStringValue(rs, "OPERATION_TYPE").Trim());
            correctionDto.setAuditRefundF(_daoImpl.getStringValue(rs, "AUDIT_REFUND_F").Trim());
            correctionDto.setSimpleAuditF(_daoImpl.getStringValue(rs, "AUD_FEE_F").Trim());
            correctionDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID").Trim();
            correctionDto.setCaseNbr(_daoImpl.getStringValue(rs, "CASE_NBR").Trim());
            correctionDto.setAuditorPhnNbr(_daoImpl.getStringValue(rs, "AUDITOR_PHONE_NBR").Trim());
            correctionDto.setAuditorPhnExt(_daoImpl.getStringValue(rs, "AUDITOR_PHONE_EXT").Trim());
            correctionDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            correctionDto.AuditApprovalDt = _daoImpl.getDateTimeValue(rs, "AUDIT_APPROVAL_DT");
            correctionDto.AuditApprovalF = _daoImpl.getStringValue(rs, "AUDIT_APPROVAL_F");
            correctionDto.AuditAdminApprovalDt = _daoImpl.getDateTimeValue(rs, "ADMIN_APPROVAL_DT");
       

            return correctionDto;
        }

        /// <summary>
        /// Fetches a correction by COR_UID alone. It returns null when no row matches and the first
        /// row read when several do.
        /// </summary>
        public CorrectionDto getCorDetails(int corUid)
        {
            logger.debug("Entering CorrectionDaoSql.getCorDetails()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;
            CorrectionDto correctionDto = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_DETAIL);
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 1);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                results = stmt.ExecuteReader();
                if (results.Read())
                {
                    correctionDto = rsToDto(results);
                }

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.getCorDetails()" + "-Data["
                        + SerializationUtil.GiveStringOfParas(paras) + "]"
                        + ex.Message);
                throw new System.Exception("Exception @ CorrectionDaoSql.getCorDetails()@"
                        + ex.Message, ex);

            }
            finally
            {

                if (results != null)
                    results.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionDaoSql.getCorDetails()");
            return correctionDto;
        }

        /// <summary>
        /// Selects corrections whose supplement has SUP_STAT_IND 'I', for one account and fleet,
        /// with an expiration year strictly below the given one; the month is not filtered. A year
        /// N returns years N-1 and earlier but not N itself. Its placeholders have no _IN suffix.
        /// </summary>
        private static string searchQueryStr = " SELECT a.* \r\n" +
        "                                           FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION a ," + SCHEMA_TRANS + ".MCS_IR_SUP b \r\n" +
        "                                           WHERE a.ACCOUNT_NBR = b.ACCOUNT_NBR \r\n" +
        "                                           AND a.FL_NBR = b.FL_NBR \r\n" +
        "                                           AND a.FL_EXP_CCYY  = b.FL_EXP_CCYY \r\n" +
        "                                           AND a.FL_EXP_MM = b.FL_EXP_MM \r\n" +
        "                                           AND a.COR_UID = b.UID1 \r\n" +
        "                                           AND B.SUP_STAT_IND ='I' \r\n" +
        "                                           AND A.ACCOUNT_NBR = @ACCOUNT_NBR  \r\n" +
        "                                           AND A.FL_NBR = @FL_NBR \r\n" +
        "                                           AND A.FL_EXP_CCYY  < @FL_EXP_CCYY ";
        /// <summary>
        /// Runs searchQueryStr with three parameters and maps every returned row through rsToDto.
        /// When nothing matches, the result is an empty array, never null.
        /// </summary>
        public CorrectionDto[] getForMultipleInvoice(int accountNbr,
            short fltNbr, short fltExpCcYy)
        {

            logger.debug("Entering at CorrectionDaoSql.getForMultipleInvoice()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            IList<CorrectionDto> correctionVect = new List<CorrectionDto>();
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, searchQueryStr);
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 3);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[2], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                results = stmt.ExecuteReader();
                while (results.Read())
                {
                    CorrectionDto correctionDto = rsToDto(results);
                    correctionVect.Add(correctionDto);
                }

            }
            catch (System.Exception e)
            {
                // This log call passes the exception object as a separate argument, and the
                // rethrow message is built from GetBaseException() rather than Message.
                logger.fatal("Exception occured at CorrectionDaoSql.getForMultipleInvoice("
                        + SerializationUtil.GiveStringOfParas(paras) + ") - "
                        + e.Message, e);
                throw new System.Exception(
                        "SQLException @ CorrectionDaoSql.getForMultipleInvoice() @ " + e.GetBaseException(),
                        e);

            }
            finally
            {

                if (results != null)
                    results.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from CorrectionDaoSql.getForMultipleInvoice()");
            return correctionVect.ToArray();
        }

        /// <summary>
        /// Changes only AUDIT_REFUND_F on the row matching the DTO's five key values and leaves
        /// every other column as it is. The new value is bound unchanged, without the "N" default
        /// that update applies. The statement runs through ExecuteReader, and that reader is closed
        /// in finally.
        /// </summary>
        public void updateRefund(CorrectionDto correctionDto)
        {

            logger.debug("Entering CorrectionDaoSql.updateRefund()");

          
            IDbConnection rConnection = null;
            IDbCommand updateStmt = null;
            IDataReader rs = null;
      
            try
            {
                rConnection = _daoImpl.getDatabaseConnection();
                // SQL_UP_FOR_REFUND is a static field declared further down. Static initializers
                // run before any instance method can run, so its position in the file does not
                // matter.
                updateStmt = _daoImpl.CreateIDbCommand(rConnection, SQL_UP_FOR_REFUND);
                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(updateStmt, 6);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "AUDIT_REFUND_F", correctionDto.getAuditRefundF());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[1], "ACCOUNT_NBR", correctionDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[2], "FL_NBR", correctionDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[3], "FL_EXP_CCYY", correctionDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[4], "FL_EXP_MM", correctionDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[5], "COR_UID", correctionDto.getCorUid());
                _daoImpl.AddRange(updateStmt, pIDbDataParameters);
                rs = updateStmt.ExecuteReader();

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.updateRefund() " +
                        "-Data[" + SerializationUtil.InvokeMethods(correctionDto) + "] " + "Exception @ " + ex);
                // Concatenating GetBaseException() inserts the innermost exception's full ToString
                // text, which includes more than the Message that most other methods here use.
                throw new System.Exception("Exception @ CorrectionDaoSql.updateRefund() @ "
                        + ex.GetBaseException(), ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (updateStmt != null)
                    updateStmt.Dispose();
                if (rConnection != null)
                    rConnection.Close();
            }
            logger.debug("Exiting CorrectionDaoSql.updateRefund()");
        }

        /// <summary>
        /// Returns the correction with the highest COR_UID for the account, fleet, expiration year
        /// and expiration month, or null when there is none. For example, stored COR_UIDs 5, 9 and
        /// 12 return the row with 12.
        /// </summary>
        public CorrectionDto getCorrectionDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm)
        {
            logger.debug("Entering CorrectionDaoSql.getCorrectionDetails()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;
            CorrectionDto correctionDto = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_CORRECTION);

                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 4);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                results = stmt.ExecuteReader();
                if (results.Read())
                {
                    correctionDto = rsToDto(results);
                }


            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.getCorrectionDetails()" + "-Data["
                        + SerializationUtil.GiveStringOfParas(paras) + "]"
                        + ex.Message);
                throw new System.Exception("Exception @ CorrectionDaoSql.getCorrectionDetails()@"
                        + ex.Message, ex);

            }
            finally
            {
                if (results != null)
                    results.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CorrectionDaoSql.getCorrectionDetails()");
            return correctionDto;
        }

        /// <summary>
        /// The subquery repeats the four key placeholders. Each of the four names appears twice in
        /// the text but is bound once in getCorrectionDetails.
        /// </summary>
        private static string SQL_GET_CORRECTION = " SELECT * FROM " +SCHEMA_TRANS + ".MCS_IR_CORRECTION \r\n" +
"               WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
"               AND FL_NBR = @FL_NBR_IN \r\n" +
"               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
"               AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
"               AND COR_UID IN( SELECT MAX(COR_UID) FROM " + SCHEMA_TRANS + ".MCS_IR_CORRECTION \r\n" +
"               WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
"               AND FL_NBR = @FL_NBR_IN \r\n" +
"               AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
"               AND FL_EXP_MM = @FL_EXP_MM_IN )";

        /// <summary>
        /// Placeholder names have no _IN suffix, matching the names updateRefund binds.
        /// </summary>
        private static string SQL_UP_FOR_REFUND = " UPDATE " + SCHEMA_TRANS + ".MCS_IR_CORRECTION SET \r\n" +
        "                 AUDIT_REFUND_F = @AUDIT_REFUND_F \r\n" +
        "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
        "                 AND FL_NBR = @FL_NBR \r\n" +
        "                 AND FL_EXP_CCYY = @FL_EXP_CCYY \r\n" +
        "                 AND FL_EXP_MM = @FL_EXP_MM \r\n" +
        "                 AND COR_UID = @COR_UID ";

        
        /// <summary>
        /// Among DISTANCE corrections for the fleet key, finds the smallest COR_SUP_NBR at or above
        /// the given one and returns the rows with that number. For example, with stored numbers 2,
        /// 4 and 7, input 3 selects 4, input 4 also selects 4, and input 8 selects nothing.
        /// </summary>
        private static string SQL_GET_CORRECTION_FOR_TRANSMITTAL ="SELECT *\r\n" +
            "                FROM   " +SCHEMA_TRANS + ".MCS_IR_CORRECTION\r\n" +
            "                WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                       AND FL_NBR = @FL_NBR_IN\r\n" +
            "                       AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                       AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                       AND OPERATION_TYPE='DISTANCE'\r\n" +
            "                       AND COR_SUP_NBR IN(SELECT MIN(COR_SUP_NBR)\r\n" +
            "                                          FROM   " + SCHEMA_TRANS + ".MCS_IR_CORRECTION\r\n" +
            "                                          WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
            "                                                 AND FL_NBR = @FL_NBR_IN\r\n" +
            "                                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
            "                                                 AND FL_EXP_MM = @FL_EXP_MM_IN\r\n" +
            "                                                 AND COR_SUP_NBR >= @COR_SUP_NBR_IN\r\n" +
            "                                                 AND OPERATION_TYPE='DISTANCE')";

        /// <summary>
        /// Returns the first row of SQL_GET_CORRECTION_FOR_TRANSMITTAL, or null when there is none.
        /// If several rows share the chosen COR_SUP_NBR, only the first one read is used. Failures
        /// are rethrown as DaoException, not System.Exception, so a caller catching DaoException
        /// sees this method's failures but not those of the other methods here.
        /// </summary>
        public CorrectionDto getCorrectionDetailsForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short corSupNbr)
        {
            logger.debug("Entering CorrectionDaoSql.getCorrectionDetailsForTransmittal()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader results = null;
            CorrectionDto correctionDto = null;

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("fltNbr", fltNbr);
            paras.Add("fltExpCcYy", fltExpCcYy);
            paras.Add("fltExpMm", fltExpMm);
            paras.Add("corSupNbr", corSupNbr);
          
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_CORRECTION_FOR_TRANSMITTAL);

                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[4], "COR_SUP_NBR_IN", corSupNbr);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                results = stmt.ExecuteReader();
                if (results.Read())
                {
                    correctionDto = rsToDto(results);
                }


            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  CorrectionDaoSql.getCorrectionDetailsForTransmittal()" + "-Data["
                        + SerializationUtil.GiveStringOfParas(paras) + "]"
                        + ex.Message);
                throw new IRPDataLayer.Standard.Dao.DaoException("Exception @ CorrectionDaoSql.getCorrectionDetailsForTransmittal()@"
                        + ex.Message, ex);

            }
            finally
            {
                if (results != null)
                    results.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting CorrectionDaoSql.getCorrectionDetailsForTransmittal()");
            return correctionDto;
        }

        /// <summary>
        /// Joins supplements to corrections on Sup.UID1 = Corr.COR_UID for one invoice number. The
        /// extra UID1 column is ignored by rsToDto.
        /// </summary>
        private static readonly string SQL_FETCH_AUDIT__DETAILS = "Select Sup.UID1, Corr.* from " + SCHEMA_TRANS + ".MCS_IR_SUP Sup," + SCHEMA_TRANS + ".MCS_IR_CORRECTION Corr\r\n" +
"            where Sup.INVOICE_NBR=@INVOICE_NBR and Sup.UID1=Corr.Cor_Uid";

        /// <summary>
        /// Returns the correction linked to the first supplement row carrying the invoice number.
        /// When there is no such row, the result is a fresh empty CorrectionDto rather than null,
        /// so callers cannot test for null to detect absence.
        /// </summary>
        public CorrectionDto fetchAuditDetailsWithInvoice
            (int invoiceNbr)
        {

            logger.debug("Exiting CorrectionDaoSql().fetchAuditDetailsWithInvoice()");
            CorrectionDto adto = new CorrectionDto();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_AUDIT__DETAILS);

                IDbDataParameter[] pIDbDataParameters = _daoImpl.CreateIDbDataParameter(stmt, 1);

                int index = 0;
                _daoImpl.PopulateIDbDataParameter(pIDbDataParameters[index++], "INVOICE_NBR", invoiceNbr);
                _daoImpl.AddRange(stmt, pIDbDataParameters);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // Replaces the empty DTO created at the start only when a row was read.
                    adto = rsToDto(rs);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in CorrectionDaoSql().fetchAuditDetailsWithInvoice():" + ex);
                throw new System.Exception("Exception in CorrectionDaoSql().fetchAuditDetailsWithInvoice():"
                        + ex.Message, ex);
            }
            finally
            {
                // Cleanup here disposes the command before closing the reader, the reverse of the
                // order used by the other methods.
                if (stmt != null)
                    stmt.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionDaoSql().fetchAuditDetailsWithInvoice()");
            return adto;
        }
    }
}
