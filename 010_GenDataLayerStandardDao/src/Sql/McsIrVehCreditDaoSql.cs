/*
 * Reads and writes rows of the MCS_IR_VEH_CREDIT table in the transaction schema through an
 * injected IDao, which supplies connections, commands, parameters and typed column readers. Each
 * public method follows the same path: take a connection, build a command from one of the static
 * SQL strings at the end of the class, fill a parameter array sized to the placeholders in that
 * SQL, execute, and map rows through rsToDto or an inline mapping. Several lookups append extra
 * AND clauses at run time, and both the parameter count and the fill order follow those same
 * conditions. Failures are logged with the inputs and rethrown wrapped, and commands and
 * connections are released in finally blocks.
 */
using System;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System.Collections.Generic;
using System.Data;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// This is McsIrVehCreditDao SQL DAO class.
    /// </summary>
    public class McsIrVehCreditDaoSql : BasicDao, McsIrVehCreditDao
    {
        /// <summary>
        /// Takes the IDao that every method in the class relies on; no connection is opened here,
        /// so building the object has no database cost.
        /// </summary>
        public McsIrVehCreditDaoSql(IDao daoImpl)
        {
            // _daoImpl is the only route to the database below: it opens connections, creates
            // commands and parameters, and reads typed column values by name.
            this._daoImpl = daoImpl;
            // The logger is tied to this type, so the Entering and Exiting debug lines and the
            // fatal error lines of each method are attributed to this class.
            logger = new AppLogger(typeof(McsIrVehCreditDaoSql));
            // Marks the object ready once both the IDao and the logger are assigned, so the flag
            // is only set after the fields it depends on.
            this._isInitialized = true;
        }

        /// <summary>
        /// Insert a record to MCS_IR_VEH_CREDIT
        /// </summary>
        public void insertMcsIrVehCreditDto(McsIrVehCreditDto mcsIrVehCreditDto)
        {
            // Every method logs on entry and on normal exit; on failure the exit line is never
            // written because the catch block rethrows.
            logger.debug("Entering McsIrVehCreditDaoSql.insertMcsIrVehCreditDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // A fresh connection is taken per call and closed in the finally block, so no
                // connection stays open between calls.
                conn = _daoImpl.getDatabaseConnection();
                // The command text is the fixed insert statement, with one named placeholder per
                // column and no clauses added at run time.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_VEH_CREDIT);
                // Twenty-six slots, one for each column in SQL_INSERT_MCS_IR_VEH_CREDIT; adding a
                // column means raising this count and adding a populate call together, or the
                // array indexing throws IndexOutOfRangeException.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 26);
                // i moves one slot forward with each populate call, so after the last call it
                // equals the slot count created above.
                int i = 0;
                // Each call pairs a placeholder name from the SQL with the DTO value for that
                // column; the names must match the @ names in the insert text exactly.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", mcsIrVehCreditDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_CRDT_M", mcsIrVehCreditDto.getConCrdtM());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_DT", mcsIrVehCreditDto.getConDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_INVOICE_NBR", mcsIrVehCreditDto.getConInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_SUP_NBR", mcsIrVehCreditDto.getConSupNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_VEH_ID", mcsIrVehCreditDto.getConVehId());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_END_DT", mcsIrVehCreditDto.getCrdtEndDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_START_DT", mcsIrVehCreditDto.getCrdtStartDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", mcsIrVehCreditDto.getCrdtStatusInd());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", mcsIrVehCreditDto.getCrdtTypeInd());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", mcsIrVehCreditDto.getFlExpCcyy());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", mcsIrVehCreditDto.getFlExpMm());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", mcsIrVehCreditDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "JUR", mcsIrVehCreditDto.getJur());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "LAST_UPD_TS", mcsIrVehCreditDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "LAST_UPD_USERID", mcsIrVehCreditDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "OFFICE_ID", mcsIrVehCreditDto.getOfficeId());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORI_FEE_M", mcsIrVehCreditDto.getOriFeeM());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORI_VEH_ADD_DT", mcsIrVehCreditDto.getOriVehAddDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_CRDT_M", mcsIrVehCreditDto.getOrigCrdtM());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_INVOICE_NBR", mcsIrVehCreditDto.getOrigInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "REFUND_TRANS_ID", mcsIrVehCreditDto.getRefundTransId());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", mcsIrVehCreditDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", mcsIrVehCreditDto.getVehId());
                // WorkStationId and Uid are read as properties rather than through getters; UID1
                // is not generated by this insert and takes whatever value the DTO carries.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "WORKSTATION_ID", mcsIrVehCreditDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "UID1", mcsIrVehCreditDto.Uid);
                // Attaches the whole filled array to the command in one step; nothing is sent to
                // the database until ExecuteNonQuery.
                _daoImpl.AddRange(cmd, arm);
                // The affected row count is not examined, so the method returns normally whenever
                // the database accepts the statement.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the fatal log line, so the failing row's values
                // can be recovered from the log.
                logger.fatal("Exception in McsIrVehCreditDaoSql.insertMcsIrVehCreditDto()-Data["
                        + SerializationUtil.InvokeMethods(mcsIrVehCreditDto)
                        + "]:" + e.Message);
                // The original exception is kept as the inner exception of the DaoException, so
                // callers can still reach the provider's error details.
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.insertMcsIrVehCreditDto():"
                                + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure; the null checks cover a failure before the
                // command or connection was created.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                // Closing returns the connection whether the insert succeeded or threw.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // Reached only on success, since the catch block always rethrows.
            logger.debug("Exiting McsIrVehCreditDaoSql.insertMcsIrVehCreditDto()");
        }

        /// <summary>
        /// Get a record from MCS_IR_VEH_CREDIT by primary key
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDto(int accountNbr, String crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, String jur, short supNbr, int vehId, String crdtStatInd, int UID1)
        {
            // Looks up one row by its eight key columns, optionally narrowed by credit status and
            // UID1, and returns null when nothing matches.
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDto()");
            // This dictionary exists only for the error log; the query itself is parameterized
            // through the array filled below.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtTypeInd", crdtTypeInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("jur", jur);
            parameters.Add("supNbr", supNbr);
            parameters.Add("vehId", vehId);
            parameters.Add("CreditStatusInd", crdtStatInd);
            parameters.Add("UID1", UID1);
            McsIrVehCreditDto objGet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Starts at eight for the fixed key placeholders in SQL_GET_MCS_IR_VEH_CREDIT;
                // each optional clause added below raises it by one.
                int paramnext = 8;
                string proc = SQL_GET_MCS_IR_VEH_CREDIT;
                // A blank status means no status filter; for example crdtStatInd "PEN" with UID1 0
                // appends only the status clause and gives nine parameters.
                if (StringUtil.isNotBlank(crdtStatInd))
                {
                    // The appended clause begins with a space because the base SQL ends directly
                    // after its last placeholder.
                    proc = proc + " and CRDT_STATUS_IND=@CRDT_STATUS_IND";
                    paramnext++;
                }
                // UID1 of zero or less leaves UID1 out of the filter, so any row matching the
                // other keys can come back.
                if (UID1 > 0)
                {
                    proc = proc + " and UID1=@UID1";
                    paramnext++;
                }
                // The command is created only after the SQL text is final, because every optional
                // clause must be in the text before execution.
                cmd = _daoImpl.CreateIDbCommand(conn, proc);

                // The array size equals the placeholder count worked out above, so every slot is
                // filled by the calls that follow.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, paramnext);
                int i = 0;
                // The eight key values are always bound, matching the eight fixed placeholders in
                // the base query.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", crdtTypeInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", vehId);
                // These checks repeat the conditions that built the SQL, in the same order, so
                // each optional placeholder gets exactly one value and i ends equal to paramnext.
                if (StringUtil.isNotBlank(crdtStatInd))
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", crdtStatInd);
                if (UID1 > 0)
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "UID1", UID1);
                _daoImpl.AddRange(cmd, arm);
                // The query selects every column, which rsToDto needs because it reads each column
                // by name.
                dr = cmd.ExecuteReader();
                // Only the first row is mapped; if several rows match, the rest are ignored, and
                // with no rows the method returns null.
                if (dr.Read())
                {
                    objGet = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDto()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDto():" + e.Message,
                        e);
            }
            finally
            {
                // The command is disposed before the reader is closed; both, and then the
                // connection, are released whether the read succeeded or threw.
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDto()");
            // Null signals that no row matched the given keys and filters.
            return objGet;
        }

        /// <summary>
        /// Update a record to MCS_IR_VEH_CREDIT
        /// </summary>
        public void updateMcsIrVehCreditDto(McsIrVehCreditDto mcsIrVehCreditDto)
        {
            // Rewrites the non-key columns of one row identified by the eight key columns plus
            // UID1, taking every value from the DTO.
            logger.debug("Entering McsIrVehCreditDaoSql.updateMcsIrVehCreditDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The update text is fixed; unlike the lookups, it adds no conditions at run time.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_VEH_CREDIT);
                // Twenty-six slots: seventeen SET placeholders and nine WHERE placeholders in
                // SQL_UPDATE_MCS_IR_VEH_CREDIT.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 26);
                int i = 0;
                // The values for the SET clause are bound first; the key columns themselves are
                // never changed by this statement.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_CRDT_M", mcsIrVehCreditDto.getConCrdtM());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_DT", mcsIrVehCreditDto.getConDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_INVOICE_NBR", mcsIrVehCreditDto.getConInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_SUP_NBR", mcsIrVehCreditDto.getConSupNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_VEH_ID", mcsIrVehCreditDto.getConVehId());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_END_DT", mcsIrVehCreditDto.getCrdtEndDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_START_DT", mcsIrVehCreditDto.getCrdtStartDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", mcsIrVehCreditDto.getCrdtStatusInd());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "LAST_UPD_TS", mcsIrVehCreditDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "LAST_UPD_USERID", mcsIrVehCreditDto.getLastUpdUserid());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "OFFICE_ID", mcsIrVehCreditDto.getOfficeId());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORI_FEE_M", mcsIrVehCreditDto.getOriFeeM());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORI_VEH_ADD_DT", mcsIrVehCreditDto.getOriVehAddDt());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_CRDT_M", mcsIrVehCreditDto.getOrigCrdtM());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_INVOICE_NBR", mcsIrVehCreditDto.getOrigInvoiceNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "REFUND_TRANS_ID", mcsIrVehCreditDto.getRefundTransId());
                // From here the values feed the WHERE clause, so they must hold the row's current
                // key, not new key values.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", mcsIrVehCreditDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", mcsIrVehCreditDto.getCrdtTypeInd());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", mcsIrVehCreditDto.getFlExpCcyy());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", mcsIrVehCreditDto.getFlExpMm());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", mcsIrVehCreditDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "JUR", mcsIrVehCreditDto.getJur());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", mcsIrVehCreditDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", mcsIrVehCreditDto.getVehId());
                // WORKSTATION_ID is bound here but appears in the SET clause, so it is overwritten
                // with the DTO value.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "WORKSTATION_ID", mcsIrVehCreditDto.WorkStationId);
                // Binding UID1 limits the update to the single row with that UID1 among rows
                // sharing the same key.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "UID1", mcsIrVehCreditDto.Uid);
                _daoImpl.AddRange(cmd, arm);
                // If no row matches the key and UID1, nothing is updated and no error is raised,
                // since the affected count is not checked.
                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // As in the insert, the whole DTO goes into the fatal log line before the
                // exception is wrapped.
                logger.fatal("Exception in McsIrVehCreditDaoSql.updateMcsIrVehCreditDto()-Data["
                        + SerializationUtil.InvokeMethods(mcsIrVehCreditDto)
                        + "]:" + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.updateMcsIrVehCreditDto():"
                                + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.updateMcsIrVehCreditDto()");
        }

        /// <summary>
        /// Delete a record from MCS_IR_VEH_CREDIT by primary key
        /// </summary>
        public void deleteMcsIrVehCreditDto(int accountNbr, String crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, String jur, short supNbr, int vehId, int UID1)
        {
            // Removes the one row matching the eight key columns and UID1; arguments are copied
            // into a dictionary only for error logging.
            logger.debug("Entering McsIrVehCreditDaoSql.deleteMcsIrVehCreditDto()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtTypeInd", crdtTypeInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("jur", jur);
            parameters.Add("supNbr", supNbr);
            parameters.Add("vehId", vehId);
            parameters.Add("UID1", UID1);
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The delete text is fixed and requires every key column plus UID1, so it cannot
                // remove more than the rows sharing that exact key and UID1.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_VEH_CREDIT);
                // Nine slots: eight key placeholders and UID1.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", crdtTypeInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", vehId);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "UID1", UID1);
                _daoImpl.AddRange(cmd, arm);
                // Deleting a row that no longer exists returns normally, because the affected
                // count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The logged data comes from the dictionary built above, giving the key values
                // that were used.
                logger.fatal("Exception in McsIrVehCreditDaoSql.deleteMcsIrVehCreditDto()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.deleteMcsIrVehCreditDto():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.deleteMcsIrVehCreditDto()");
        }


        /// <summary>
        /// Returns every row for an account, credit type, fleet expiry and status, filtered either
        /// to rows with a positive original credit amount or to one consolidated supplement number.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, String crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, String CrdtStatusInd, int con_supnbr)
        {
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtTypeInd", crdtTypeInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("CrdtStatusInd", CrdtStatusInd);
            parameters.Add("con_supnbr", con_supnbr);
            // The list is created before the query, so the method returns an empty list, not null,
            // when nothing matches.
            List<McsIrVehCreditDto> mcsIrVehCreditDtos = new List<McsIrVehCreditDto>();
            McsIrVehCreditDto objGet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                // The base query binds six placeholders and ends in whitespace, so the clause
                // appended next stays separate from its last condition.
                string proc = SQL_GET_MCS_IR_VEH_CREDIT_INT_CRDIT;
                // Six matches the fixed placeholders of SQL_GET_MCS_IR_VEH_CREDIT_INT_CRDIT; only
                // the CON_SUP_NBR branch adds one more.
                int paramnext = 6;
                // -1 selects the amount filter: con_supnbr -1 appends ORIG_CRDT_M > 0 with no new
                // parameter, while con_supnbr 2 appends the CON_SUP_NBR clause and makes seven
                // parameters.
                if (con_supnbr.Equals(-1))
                {
                    // This clause has no placeholder, which is why paramnext is left at six in
                    // this branch.
                    proc = proc + "and ORIG_CRDT_M > 0 ";
                }
                else
                {
                    proc = proc + "and CON_SUP_NBR =@CON_SUP_NBR";
                    paramnext++;
                }
                // Unlike the key lookup, the SQL text is finished before the connection is opened,
                // so no connection is held while the text is built.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, proc);
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, paramnext);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", crdtTypeInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", CrdtStatusInd);
                // Mirrors the branch above so that a seventh value is bound only when the SQL
                // contains @CON_SUP_NBR.
                if (!con_supnbr.Equals(-1))
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_SUP_NBR", con_supnbr);
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                // Every row is mapped and kept in the order the database returns it; the query
                // gives no ORDER BY.
                while (dr.Read())
                {
                    // objGet is reused for each row, but each call to rsToDto makes a new DTO, so
                    // the list holds separate objects.
                    objGet = rsToDto(dr);
                    mcsIrVehCreditDtos.Add(objGet);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit()");
            // An empty list means no rows matched; exceptions are the only other outcome.
            return mcsIrVehCreditDtos;
        }

        /// <summary>
        /// Searches non-deleted credits of an account and credit type, where every other argument
        /// adds a filter only when it holds a usable value: above -1 for the two supplement
        /// numbers, above 0 for the rest, and non-blank for the status.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtosForGVWCredit(int accountNbr, String crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, String CrdtStatusInd, int con_supnbr, int con_InvoiceNbr, int con_VehID, int crd_SupNbr, int crd_InvoiceNbr, int crd_VehId)
        {
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit()");
            // Only the first seven arguments go into this log dictionary, so the invoice and
            // vehicle filters do not appear in the error log.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtTypeInd", crdtTypeInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("CrdtStatusInd", CrdtStatusInd);
            parameters.Add("con_supnbr", con_supnbr);
            // Starts empty and is returned as is when no rows match.
            List<McsIrVehCreditDto> mcsIrVehCreditDtos = new List<McsIrVehCreditDto>();
            McsIrVehCreditDto objGet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                // The base query already excludes rows whose status equals
                // Constants.paymentStatusInd.Deleted, so a status argument can only narrow
                // further.
                string proc = SQL_GET_MCS_IR_VEH_CREDIT_GVW_CRDIT;
                // Two for the always-present account and credit type placeholders; each condition
                // below that adds a clause raises the count by one.
                int paramnext = 2;
                // The test is above -1, so supplement number 0 is a real filter value; only a
                // negative value turns the filter off.
                if (con_supnbr > -1)
                {
                    proc = proc + " and CON_SUP_NBR =@CON_SUP_NBR";
                    paramnext++;
                }
                // Invoice and vehicle ids are filtered only when positive, so 0 means no filter on
                // that column.
                if (con_InvoiceNbr > 0)
                {
                    proc = proc + " and CON_INVOICE_NBR =@CON_INVOICE_NBR";
                    paramnext++;
                }
                if (con_VehID > 0)
                {
                    proc = proc + " and CON_VEH_ID =@CON_VEH_ID";
                    paramnext++;
                }
                // Like con_supnbr, crd_SupNbr 0 still filters on SUP_NBR, while -1 leaves it out.
                if (crd_SupNbr > -1)
                {
                    proc = proc + " and SUP_NBR =@SUP_NBR";
                    paramnext++;
                }
                if (crd_InvoiceNbr > 0)
                {
                    proc = proc + " and ORIG_INVOICE_NBR =@ORIG_INVOICE_NBR";
                    paramnext++;
                }
                if (crd_VehId > 0)
                {
                    proc = proc + " and VEH_ID =@VEH_ID";
                    paramnext++;
                }
                // For example CrdtStatusInd "PEN", flNbr 3, con_supnbr 0 and everything else 0 or
                // -1 gives the two base placeholders plus three clauses, so paramnext is 5.
                if (StringUtil.isNotBlank(CrdtStatusInd))
                {
                    proc = proc + " and CRDT_STATUS_IND =@CRDT_STATUS_IND";
                    paramnext++;
                }
                // Fleet number, expiry month and expiry year are optional here, unlike the other
                // overload, so a zero value widens the search to all of them.
                if (flNbr > 0)
                {
                    proc = proc + " and FL_NBR =@FL_NBR";
                    paramnext++;
                }
                if (flExpMm > 0)
                {
                    proc = proc + " and FL_EXP_MM =@FL_EXP_MM";
                    paramnext++;
                }
                if (flExpCcyy > 0)
                {
                    proc = proc + " and FL_EXP_CCYY =@FL_EXP_CCYY";
                    paramnext++;
                }
                // The connection is opened only once the SQL and the parameter count are final.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, proc);
                // The array size is the count worked out above; each bound value below must have a
                // matching clause or the indexing overruns.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, paramnext);
                int i = 0;
                // The two mandatory values always take the first two slots.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", crdtTypeInd);
                // Each block repeats a condition from the SQL building above, in the same order,
                // so the values fill the array exactly and i ends at paramnext.
                if (con_supnbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_SUP_NBR", con_supnbr);
                }
                if (con_InvoiceNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_INVOICE_NBR", con_InvoiceNbr);
                }
                if (con_VehID > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "CON_VEH_ID", con_VehID);
                }
                if (crd_SupNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", crd_SupNbr);
                }
                if (crd_InvoiceNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_INVOICE_NBR", crd_InvoiceNbr);
                }
                if (crd_VehId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", crd_VehId);
                }
                if (StringUtil.isNotBlank(CrdtStatusInd))
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", CrdtStatusInd);
                }
                if (flNbr > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                }
                if (flExpMm > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                }
                if (flExpCcyy > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                }
                // All populated slots, and only those, are added because the array was sized to
                // the number of clauses appended.
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                // Every matching row is mapped through rsToDto and added in read order.
                while (dr.Read())
                {
                    objGet = rsToDto(dr);
                    mcsIrVehCreditDtos.Add(objGet);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForGVWCredit()");
            return mcsIrVehCreditDtos;
        }

        /// <summary>
        /// Get getMcsIrVehCreditDto by MaxUid
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUid(int accountNbr, String crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, String CrdtStatusInd, int supNbr, int invoiceNbr, int VehID)
        {
            // Returns the row holding the highest UID1 among credits matching the account, fleet,
            // expiry, supplement, type, status and original invoice number, or null if none match.
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUid()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtTypeInd", crdtTypeInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("CrdtStatusInd", CrdtStatusInd);
            parameters.Add("supNbr", supNbr);
            parameters.Add("invoiceNbr", invoiceNbr);
            parameters.Add("VehID", VehID);

            McsIrVehCreditDto objGet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The subquery picks the largest UID1 and the outer query fetches the full row or
                // rows carrying that UID1.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_VEH_CREDIT_BY_MAX_UID);
                // Nine slots are created and filled, one per value bound below.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", crdtTypeInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                // The SQL names @SUP_NBR twice in its subquery; the single parameter bound here
                // serves both references.
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", CrdtStatusInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_INVOICE_NBR", invoiceNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", VehID);
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                // The loop keeps overwriting objGet, so if more than one row carries the maximum
                // UID1 the last one read is returned.
                while (dr.Read())
                {
                    objGet = rsToDto(dr);

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUid()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUid():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUid()");
            // Null when the subquery finds no matching rows, because Max then yields no UID1 for
            // the outer query to match.
            return objGet;
        }

        /// <summary>
        /// Builds a full DTO from the reader's current row, reading every column of
        /// MCS_IR_VEH_CREDIT by name, so it only suits queries that select all those columns.
        /// </summary>
        private McsIrVehCreditDto rsToDto(IDataReader dr)
        {
            McsIrVehCreditDto objGet = null;
            // Returns null only for a null reader; callers pass a reader already positioned by
            // Read, so a new DTO is always built for them.
            if (dr != null)
            {
                objGet = new McsIrVehCreditDto();
                // Each value goes through a typed IDao reader matched to the DTO setter's type,
                // for example short for FL_EXP_CCYY and decimal for CON_CRDT_M.
                objGet.setAccountNbr(_daoImpl.getIntValue(dr, "ACCOUNT_NBR"));
                objGet.setConCrdtM(_daoImpl.getDecimalValue(dr, "CON_CRDT_M"));
                objGet.setConDt(_daoImpl.getDateTimeValue(dr, "CON_DT"));
                objGet.setConInvoiceNbr(_daoImpl.getIntValue(dr, "CON_INVOICE_NBR"));
                objGet.setConSupNbr(_daoImpl.getIntValue(dr, "CON_SUP_NBR"));
                objGet.setConVehId(_daoImpl.getIntValue(dr, "CON_VEH_ID"));
                objGet.setCrdtEndDt(_daoImpl.getDateTimeValue(dr, "CRDT_END_DT"));
                objGet.setCrdtStartDt(_daoImpl.getDateTimeValue(dr, "CRDT_START_DT"));
                objGet.setCrdtStatusInd(_daoImpl.getStringValue(dr, "CRDT_STATUS_IND"));
                objGet.setCrdtTypeInd(_daoImpl.getStringValue(dr, "CRDT_TYPE_IND"));
                objGet.setFlExpCcyy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
                objGet.setFlExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
                objGet.setFlNbr(_daoImpl.getShortValue(dr, "FL_NBR"));
                objGet.setJur(_daoImpl.getStringValue(dr, "JUR"));
                objGet.setLastUpdTs(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                objGet.setLastUpdUserid(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                objGet.setOfficeId(_daoImpl.getStringValue(dr, "OFFICE_ID"));
                objGet.setOriFeeM(_daoImpl.getDecimalValue(dr, "ORI_FEE_M"));
                objGet.setOriVehAddDt(_daoImpl.getDateTimeValue(dr, "ORI_VEH_ADD_DT"));
                objGet.setOrigCrdtM(_daoImpl.getDecimalValue(dr, "ORIG_CRDT_M"));
                objGet.setOrigInvoiceNbr(_daoImpl.getIntValue(dr, "ORIG_INVOICE_NBR"));
                objGet.setRefundTransId(_daoImpl.getIntValue(dr, "REFUND_TRANS_ID"));
                // SUP_NBR is read as a short here, matching the short supNbr parameters of the key
                // lookups.
                objGet.setSupNbr(_daoImpl.getShortValue(dr, "SUP_NBR"));
                objGet.setVehId(_daoImpl.getIntValue(dr, "VEH_ID"));
                // WorkStationId and Uid are assigned as properties, mirroring how the insert and
                // update read them.
                objGet.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                objGet.Uid = _daoImpl.getIntValue(dr, "UID1");
            }
            return objGet;
        }

        /// <summary>
        /// Get a record from MCS_IR_VEH_CREDIT by refund trans id
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDtoByRefundTransId(int refundTransId)
        {
            // Finds the credit linked to one refund transaction id; only the first matching row is
            // returned, and null when there is none.
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByRefundTransId()");

            McsIrVehCreditDto objGet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The query filters on REFUND_TRANS_ID alone, so one parameter is enough.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_VEH_CREDIT);
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "REFUND_TRANS_ID", refundTransId);
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                // A single Read means any further rows sharing the refund transaction id are
                // ignored.
                if (dr.Read())
                {
                    objGet = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                // This method logs the whole exception text rather than its inputs, since it has
                // only the one argument.
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByRefundTransId():"
                        + e);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByRefundTransId():"
                                + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByRefundTransId()");
            return objGet;
        }

        /// <summary>
        /// Lists all credits for an account, fleet number, expiry year, status and supplement
        /// number, without narrowing by expiry month or credit type.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtosForcancelpayment(int accountNbr,
                                                                                  int fleetNbr,
                                                                                  int fltExpYr, String status,
                                                                                  int supnbr) {
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForcancelpayment()");
           
            List<McsIrVehCreditDto> mcsIrVehCreditDtos = new List<McsIrVehCreditDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                conn = _daoImpl.getDatabaseConnection();
                // The SQL compares FL_EXP_CCYY with an int value here, while other methods pass a
                // short for the same column.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_VEH_CREDIT_FOR_EXT_RENEWAL);

                // Five slots, one per placeholder in SQL_GET_MCS_VEH_CREDIT_FOR_EXT_RENEWAL.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", status);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", supnbr);
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                // Every row is mapped and added; an empty list is returned when nothing matches.
                while (dr.Read()) {
                    mcsIrVehCreditDtos.Add(rsToDto(dr));
                }


            }
            catch (Exception e) {
                // The log line carries the exception text but not the arguments, since no
                // parameter dictionary is built here.
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForcancelpayment():"
                        + e);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForcancelpayment():"
                                + e.Message, e);
            } finally {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForcancelpayment()");
            return mcsIrVehCreditDtos;
        }
        /// <summary>
        /// Returns the summed original credit amount of EXT-type credits for an account, fleet
        /// number, expiry year and status, counting only vehicles whose supplement row has a
        /// service type other than DEV.
        /// </summary>
        public decimal getMcsIrVehCreditDtosForExtCreditAMT(int accountNbr,
                                                                                  int fleetNbr,
                                                                                  int fltExpYr, String status) {
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForExtCreditAMT()");
           
            // Starts at zero, which is also the result when the query returns no row.
            decimal extTotCreditAmount = 0m;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                conn = _daoImpl.getDatabaseConnection();
                // The query joins each credit to its vehicle supplement row on account, fleet,
                // expiry, supplement number and vehicle, and groups by expiry year, which is
                // already fixed by a parameter, so at most one row comes back.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_VEH_CREDIT_FOR_EXT_CRD_AMT);

                // Four slots: account, fleet number, expiry year and status; the EXT type and the
                // DEV exclusion are written into the SQL text.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", status);
               
                _daoImpl.AddRange(cmd, arm);
                // ExecuteScalar returns the first column of the first row, here the EXT_CREDIT
                // sum, or null when the query yields no rows.
                object res = cmd.ExecuteScalar();
                if (res != null) {
                    // The value is turned into text and parsed back, so a sum of 125.50 becomes
                    // the string "125.50" and then the decimal 125.50.
                    extTotCreditAmount = decimal.Parse(res + string.Empty);
                }
            }
            catch (Exception e) {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForExtCreditAMT():"
                        + e);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForExtCreditAMT():"
                                + e.Message, e);
            } finally {
                if (cmd != null)
                    cmd.Dispose();
                // No reader is opened in this method, so dr stays null and this branch does
                // nothing.
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtosForExtCreditAMT()");
            // Zero when no EXT credits match, otherwise the parsed sum.
            return extTotCreditAmount;
        }


        /// <summary>
        /// Lists pending credits of an account for the account inquiry screen, each with the VIN of
        /// its vehicle, ordered by fleet number, expiry year and supplement number.
        /// </summary>
        public List<McsIrVehCreditDto> getMcsIrVehCreditDtoForAccountInquiry(int accountNbr)
        {
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtoForAccountInquiry()");
            // The dictionary carries the single account number into the error log.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            List<McsIrVehCreditDto> mcsIrVehCreditDtos = new List<McsIrVehCreditDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The query returns only a subset of columns, so rsToDto cannot be used and the
                // rows are mapped inline below.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_VEH_CREDIT_4_ACCT_INQUIRY);
                // One slot, since the account number is the only placeholder; status and date
                // rules are written into the SQL.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Only the fields below are set; the others keep the DTO's default values for
                    // this listing.
                    McsIrVehCreditDto objGet = new McsIrVehCreditDto();
                    objGet.setCrdtEndDt(_daoImpl.getDateTimeValue(dr, "CRDT_END_DT"));
                    objGet.setCrdtStartDt(_daoImpl.getDateTimeValue(dr, "CRDT_START_DT"));
                    // CRDT_TYPE_IND arrives already translated by the SQL to INTERNAL or EXTERNAL,
                    // so it is not the raw code stored in the table.
                    objGet.setCrdtTypeInd(_daoImpl.getStringValue(dr, "CRDT_TYPE_IND"));
                    objGet.setFlExpCcyy(_daoImpl.getShortValue(dr, "FL_EXP_CCYY"));
                    objGet.setFlExpMm(_daoImpl.getShortValue(dr, "FL_EXP_MM"));
                    objGet.setFlNbr(_daoImpl.getShortValue(dr, "FL_NBR"));
                    objGet.setOrigCrdtM(_daoImpl.getDecimalValue(dr, "ORIG_CRDT_M"));
                    objGet.setOrigInvoiceNbr(_daoImpl.getIntValue(dr, "ORIG_INVOICE_NBR"));
                    objGet.setSupNbr(_daoImpl.getShortValue(dr, "SUP_NBR"));
                    // VIN_ID comes from the joined MCS_IR_VEH row with the highest SEQ_NBR for the
                    // vehicle.
                    objGet.setVinId(_daoImpl.getStringValue(dr, "VIN_ID"));
                    mcsIrVehCreditDtos.Add(objGet);
                  }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoForAccountInquiry()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoForAccountInquiry():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtoForAccountInquiry()");
            // Empty when the account has no pending credits that pass the date rule.
            return mcsIrVehCreditDtos;
        }

        /// <summary>
        /// Fetches the next value of a database sequence for MCS_IR_VEH_CREDIT and returns it, or 0
        /// if the reader yields no row.
        /// </summary>
        public int getMcsIrVehCreditUid()
        {
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditUid()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int Uid = 0;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The sequence query takes no parameters, so none are created or added.
                cmd = _daoImpl.CreateIDbCommand(conn, GET_MCS_IR_VEH_CREDIT_UID1_SEQUENCE);
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // The column is aliased seq in the SQL and read here as SEQ; Convert.ToInt32
                    // turns the provider's numeric value into an int.
                    Uid = Convert.ToInt32(dr["SEQ"]);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the whole exception is passed to the logger as a
                // separate argument as well as in the message.
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditUid(): " + ex.Message, ex);
                // This wraps the failure in a plain Exception rather than a DaoException, so
                // callers catching only DaoException will not catch it.
                throw new Exception("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditUid(): " + ex.Message, ex);
            }
            finally
            {
                // Here the reader is closed before the command is disposed, the reverse of the
                // order used in the lookups above.
                if (dr != null)
                {
                    dr.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditUid()");
            return Uid;
        }
        /// <summary>
        /// Delete records from MCS_IR_VEH_CREDIT by account, fleet, supplement and status
        /// </summary>
        public void deleteMcsIrVehCreditDtos(int accountNbr, String crdtstatInd, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            // Removes every credit row matching the account, status, fleet expiry and supplement
            // number in one statement, whatever its type, jurisdiction, vehicle or UID1.
            logger.debug("Entering McsIrVehCreditDaoSql.deleteMcsIrVehCreditDtos()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtstatInd", crdtstatInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("supNbr", supNbr);
            
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Because the WHERE clause leaves out credit type, jurisdiction, vehicle and UID1,
                // one call can remove many rows.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_VEH_CREDIT_DTOS);
                // Six slots, one per placeholder in SQL_DELETE_MCS_IR_VEH_CREDIT_DTOS.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", crdtstatInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", supNbr);
               
                _daoImpl.AddRange(cmd, arm);
                // Matching no rows is not an error; the method returns normally.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.deleteMcsIrVehCreditDtos()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.deleteMcsIrVehCreditDtos():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.deleteMcsIrVehCreditDtos()");
        }

        /// <summary>
        /// Get getMcsIrVehCreditDto by MaxUid and vehicle id
        /// </summary>
        public McsIrVehCreditDto getMcsIrVehCreditDtoByMaxUidVehId(int accountNbr, String crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, String CrdtStatusInd, int supNbr, int invoiceNbr, int VehID)
        {
            // Works like getMcsIrVehCreditDtoByMaxUid but also restricts the maximum-UID1 search
            // to one vehicle id.
            logger.debug("Entering McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUidVehId()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("accountNbr", accountNbr);
            parameters.Add("crdtTypeInd", crdtTypeInd);
            parameters.Add("flExpCcyy", flExpCcyy);
            parameters.Add("flExpMm", flExpMm);
            parameters.Add("flNbr", flNbr);
            parameters.Add("CrdtStatusInd", CrdtStatusInd);
            parameters.Add("supNbr", supNbr);
            parameters.Add("invoiceNbr", invoiceNbr);
            parameters.Add("VehID", VehID);

            McsIrVehCreditDto objGet = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // This SQL's subquery includes VEH_ID, so the highest UID1 is picked among that
                // vehicle's credits only.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_VEH_CREDIT_BY_MAX_UID_VEH_ID);
                // Nine slots for the nine distinct placeholder names, with @SUP_NBR again
                // referenced twice in the subquery.
                IDbDataParameter[] arm = _daoImpl.CreateIDbDataParameter(cmd, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_TYPE_IND", crdtTypeInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "CRDT_STATUS_IND", CrdtStatusInd);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "ORIG_INVOICE_NBR", invoiceNbr);
                _daoImpl.PopulateIDbDataParameter(arm[i++], "VEH_ID", VehID);
                _daoImpl.AddRange(cmd, arm);
                dr = cmd.ExecuteReader();
                // As in the other maximum-UID1 lookup, the last row read wins if more than one row
                // carries the maximum UID1.
                while (dr.Read())
                {
                    objGet = rsToDto(dr);

                }
               
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUidVehId()-Data["
                        + SerializationUtil.GiveStringOfParas(parameters) + "]:"
                        + e.Message);
                throw new DaoException(
                        "Exception in McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUidVehId():" + e.Message,
                        e);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting McsIrVehCreditDaoSql.getMcsIrVehCreditDtoByMaxUidVehId()");
            // Null when no row for that vehicle matches the other filters.
            return objGet;
        }

        /// <summary>
        /// Lists all twenty-six columns of the table in the same set as the placeholders, which is
        /// what the twenty-six slot array in the insert method is sized for.
        /// </summary>
        private static String SQL_INSERT_MCS_IR_VEH_CREDIT = "Insert into " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            (ACCOUNT_NBR,
             CON_CRDT_M,
             CON_DT,
             CON_INVOICE_NBR,
             CON_SUP_NBR,
             CON_VEH_ID,
             CRDT_END_DT,
             CRDT_START_DT,
             CRDT_STATUS_IND,
             CRDT_TYPE_IND,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             ORI_FEE_M,
             ORI_VEH_ADD_DT,
             ORIG_CRDT_M,
             ORIG_INVOICE_NBR,
             REFUND_TRANS_ID,
             SUP_NBR,
             UID1,
             VEH_ID,WORKSTATION_ID)
            values
            (@ACCOUNT_NBR
            ,@CON_CRDT_M
            ,@CON_DT
            ,@CON_INVOICE_NBR
            ,@CON_SUP_NBR
            ,@CON_VEH_ID
            ,@CRDT_END_DT
            ,@CRDT_START_DT
            ,@CRDT_STATUS_IND
            ,@CRDT_TYPE_IND
            ,@FL_EXP_CCYY
            ,@FL_EXP_MM
            ,@FL_NBR,@JUR
            ,@LAST_UPD_TS
            ,@LAST_UPD_USERID
            ,@OFFICE_ID
            ,@ORI_FEE_M
            ,@ORI_VEH_ADD_DT
            ,@ORIG_CRDT_M
            ,@ORIG_INVOICE_NBR
            ,@REFUND_TRANS_ID
            ,@SUP_NBR
            ,@UID1
            ,@VEH_ID
            ,@WORKSTATION_ID)";

        /// <summary>
        /// The eight key conditions end without trailing whitespace, which is why the optional
        /// clauses appended to this text start with a space.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_CREDIT = "Select * from " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and CRDT_TYPE_IND =@CRDT_TYPE_IND
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and JUR =@JUR
              and SUP_NBR =@SUP_NBR
              and VEH_ID =@VEH_ID";

        /// <summary>
        /// Seventeen columns are set and nine conditions identify the row, including UID1, matching
        /// the twenty-six parameters bound by the update method.
        /// </summary>
        private static String SQL_UPDATE_MCS_IR_VEH_CREDIT = "Update " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            set CON_CRDT_M =@CON_CRDT_M,
                CON_DT =@CON_DT,
                CON_INVOICE_NBR =@CON_INVOICE_NBR,
                CON_SUP_NBR =@CON_SUP_NBR,
                CON_VEH_ID =@CON_VEH_ID,
                CRDT_END_DT =@CRDT_END_DT,
                CRDT_START_DT =@CRDT_START_DT,
                CRDT_STATUS_IND =@CRDT_STATUS_IND,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                OFFICE_ID =@OFFICE_ID,
                ORI_FEE_M =@ORI_FEE_M,
                ORI_VEH_ADD_DT =@ORI_VEH_ADD_DT,
                ORIG_CRDT_M =@ORIG_CRDT_M,
                ORIG_INVOICE_NBR =@ORIG_INVOICE_NBR,
                REFUND_TRANS_ID =@REFUND_TRANS_ID,WORKSTATION_ID=@WORKSTATION_ID
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and CRDT_TYPE_IND =@CRDT_TYPE_IND
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and JUR =@JUR
              and SUP_NBR =@SUP_NBR
              and VEH_ID =@VEH_ID
              and UID1 =@UID1
";

        /// <summary>
        /// Requires all eight key columns plus UID1, so at most the rows sharing that exact key and
        /// UID1 are removed.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_VEH_CREDIT = "Delete from " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and CRDT_TYPE_IND =@CRDT_TYPE_IND
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and JUR =@JUR
              and SUP_NBR =@SUP_NBR
              and VEH_ID =@VEH_ID
              and UID1=@UID1";
        /// <summary>
        /// The trailing blank line and spaces keep a clause appended without a leading space, such
        /// as "and ORIG_CRDT_M &gt; 0", separate from the status condition.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_CREDIT_INT_CRDIT = "Select * from " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and CRDT_TYPE_IND =@CRDT_TYPE_IND
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and CRDT_STATUS_IND =@CRDT_STATUS_IND
              
            ";

        /// <summary>
        /// The Deleted status value is concatenated into the SQL text as a quoted literal rather
        /// than bound as a parameter, and the text ends with a space before the optional clauses.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_CREDIT_GVW_CRDIT = "Select * from "
            + SCHEMA_TRANS
            + @".MCS_IR_VEH_CREDIT
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and CRDT_TYPE_IND =@CRDT_TYPE_IND
              and CRDT_STATUS_IND !='" + Constants.paymentStatusInd.Deleted + "' ";


        /// <summary>
        /// The outer query matches on UID1 only, so it returns every row carrying the maximum UID1
        /// found by the subquery, whatever its other columns hold.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_CREDIT_BY_MAX_UID = @"SELECT *
                                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
                                WHERE  [UID1] IN (SELECT Max(UID1)
                                                    FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
                                                    WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                        AND FL_NBR = @FL_NBR
                                                        AND FL_EXP_MM = @FL_EXP_MM
                                                        AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                        AND SUP_NBR = @SUP_NBR
                                                        AND CRDT_TYPE_IND = @CRDT_TYPE_IND
                                                        AND CRDT_STATUS_IND = @CRDT_STATUS_IND                                                        
                                                        and SUP_NBR=@SUP_NBR
                                                        and ORIG_INVOICE_NBR=@ORIG_INVOICE_NBR) ";

        /// <summary>
        /// Filters on the refund transaction id alone.
        /// </summary>
        private static String SQL_GET_MCS_VEH_CREDIT = "Select * from " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            where REFUND_TRANS_ID =@REFUND_TRANS_ID";

        /// <summary>
        /// Filters on status, supplement, account, fleet number and expiry year, leaving expiry
        /// month and credit type open.
        /// </summary>
        private static String SQL_GET_MCS_VEH_CREDIT_FOR_EXT_RENEWAL = "select *from " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
                where CRDT_STATUS_IND=@CRDT_STATUS_IND  and SUP_NBR =@SUP_NBR  
                AND ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY";
       
        /// <summary>
        /// The inner join to MCS_IR_VEH_SUP drops credits without a matching supplement vehicle
        /// row, and the NOT IN ('DEV') test drops those whose service type is DEV.
        /// </summary>
        private static String SQL_GET_MCS_VEH_CREDIT_FOR_EXT_CRD_AMT = "select  SUM(ORIG_CRDT_M) AS EXT_CREDIT from "+ SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT VC, "+ SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS where VC.ACCOUNT_NBR=VS.ACCOUNT_NBR
        AND VC.FL_NBR=VS.FL_NBR AND VC.FL_EXP_CCYY=VS.FL_EXP_CCYY AND VC.FL_EXP_MM=VS.FL_EXP_MM AND VC.SUP_NBR=VS.SUP_NBR AND VC.VEH_ID=VS.VEH_ID AND  VC.CRDT_TYPE_IND='EXT' AND VC.CRDT_STATUS_IND=@CRDT_STATUS_IND 
        AND VC.ACCOUNT_NBR=@ACCOUNT_NBR AND VC.FL_NBR=@FL_NBR AND VC.FL_EXP_CCYY=@FL_EXP_CCYY AND VS.SRVC_TYPE_IND NOT IN ('DEV')  group by VC.FL_EXP_CCYY";

        /// <summary>
        /// Keeps only PEN credits; INT credits are kept when the fleet expiry year is after the
        /// current year, or is the current year with expiry month at or after the current month,
        /// while EXT credits are kept regardless of date.
        /// </summary>
        static String SQL_GET_MCS_IR_VEH_CREDIT_4_ACCT_INQUIRY = @"SELECT CRDT.FL_NBR,
                                                                               CRDT.FL_EXP_CCYY,
                                                                               CRDT.FL_EXP_MM,
                                                                               CRDT.SUP_NBR,
                                                                               ( CASE CRDT.CRDT_TYPE_IND
                                                                                   WHEN 'INT' THEN 'INTERNAL'
                                                                                   WHEN 'EXT' THEN 'EXTERNAL'
                                                                                 END ) AS CRDT_TYPE_IND,
                                                                               VEH.VIN_ID,
                                                                               CRDT.ORIG_CRDT_M,
                                                                               CRDT.ORIG_INVOICE_NBR,
                                                                               CRDT.CRDT_START_DT,
                                                                               CRDT.CRDT_END_DT
                                                                        FROM  " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT CRDT,
                                                                               " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH VEH
                                                                        WHERE  CRDT.CRDT_STATUS_IND = 'PEN'
                                                                               AND VEH.VEH_ID = CRDT.VEH_ID
                                                                               AND VEH.SEQ_NBR = (SELECT Max(SEQ_NBR)
                                                                                                  FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH
                                                                                                  WHERE  VEH_ID = VEH.VEH_ID)
                                                                               AND CRDT.ACCOUNT_NBR=@ACCOUNT_NBR
                                                                               AND ((CRDT.CRDT_TYPE_IND='INT' AND ((CRDT.FL_EXP_CCYY > YEAR(GETDATE()))
                                                                               OR (CRDT.FL_EXP_CCYY =YEAR(GETDATE()) AND CRDT.FL_EXP_MM >= MONTH(GETDATE())))) OR (CRDT.CRDT_TYPE_IND='EXT'))  
                                                                        ORDER  BY FL_NBR,
                                                                                  FL_EXP_CCYY,
                                                                                  SUP_NBR ";
        /// <summary>
        /// Returns the sequence value under the alias seq, which getMcsIrVehCreditUid reads by
        /// column name.
        /// </summary>
        static String GET_MCS_IR_VEH_CREDIT_UID1_SEQUENCE = @"SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_IR_VEH_CREDIT__UID1 AS seq";

        /// <summary>
        /// Six conditions and no credit type, jurisdiction, vehicle or UID1 condition, which is why
        /// this statement can remove many rows at once.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_VEH_CREDIT_DTOS = "Delete from " + SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
            where ACCOUNT_NBR =@ACCOUNT_NBR
              and CRDT_STATUS_IND =@CRDT_STATUS_IND
              and FL_EXP_CCYY =@FL_EXP_CCYY
              and FL_EXP_MM =@FL_EXP_MM
              and FL_NBR =@FL_NBR
              and SUP_NBR =@SUP_NBR";

        /// <summary>
        /// Same shape as SQL_GET_MCS_IR_VEH_CREDIT_BY_MAX_UID with an extra VEH_ID condition inside
        /// the subquery, so the maximum is taken per vehicle.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_CREDIT_BY_MAX_UID_VEH_ID = @"SELECT *
                                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
                                WHERE  [UID1] IN (SELECT Max(UID1)
                                                    FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_CREDIT
                                                    WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                        AND FL_NBR = @FL_NBR
                                                        AND FL_EXP_MM = @FL_EXP_MM
                                                        AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                        AND SUP_NBR = @SUP_NBR
                                                        AND CRDT_TYPE_IND = @CRDT_TYPE_IND
                                                        AND CRDT_STATUS_IND = @CRDT_STATUS_IND                                                        
                                                        and SUP_NBR=@SUP_NBR
                                                        and ORIG_INVOICE_NBR=@ORIG_INVOICE_NBR
                                                        and VEH_ID = @VEH_ID) ";
    } // end of class
}
