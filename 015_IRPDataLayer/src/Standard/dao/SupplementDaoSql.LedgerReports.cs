/*
 * Reads supplement records for ledger reports, stale-dated checks, audit lookups and payment-date
 * batches, and turns each result row into a DTO or VO. The three ledger methods follow one
 * pattern. They build a WHERE suffix from optional date, office and user filters and count each
 * placeholder they add. They then create a parameter array of that size and fill it in the same
 * order the placeholders were added, so the two sequences must stay in step. Every method opens
 * its own connection through _daoImpl and reads one result set; on failure it logs the error as
 * fatal and rethrows a plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Returns one LedgerSummaryDtoVO per row of either the permit ledger query or the hunter
        /// ledger query, chosen by the base jurisdiction setting. When ledgerReportOption is
        /// "PAYMENT_DATE", rows are filtered on the financial payment date. Any other value filters
        /// through the cash-drawer reconciliation table on deposits with status 'C' and their
        /// deposit dates. A null officeID throws at Trim, and the error comes back wrapped. A null
        /// or empty UserID adds no user filter.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllHuntersupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, string officeID, bool isSuperRole, bool isSummary, string ledgerReportOption)
        {
            logger.debug("Entering SupplementDaoSql.getAllHuntersupplementforLedgerReport()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            LedgerSummaryDtoVO vo = null;
            List<LedgerSummaryDtoVO> results = new List<LedgerSummaryDtoVO>();
            // The inputs map captures the arguments before paymentDate can overwrite the range, so
            // an error log shows the values the caller actually passed; the user ID is not among
            // them.
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("FIN_PAY_DT", paymentDate);
            inputs.Add("FROM_DATE", fromDate);
            inputs.Add("TO_DATE", toDate);
            inputs.Add("OFFICE_ID", officeID);
            try
            {
                // A set paymentDate replaces both bounds and narrows the report to that one day.
                // For example, a payment day D makes fromDate and toDate both D, so FROM_DATE
                // binds D and TO_DATE later binds D+1.
                if (paymentDate != DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }

                // paramCount must end equal to the number of placeholders in the finished
                // condition, because it sizes the parameter array that is filled below.
                int paramCount = 0;
                string dateCondition = "";
                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    // A bound left at DateTime.MinValue means that side of the range is open, so
                    // neither its clause nor its parameter is added.
                    if (!fromDate.Equals(DateTime.MinValue))
                    {
                        dateCondition = dateCondition + " AND F.FIN_PAY_DT >= @FROM_DATE";
                        paramCount++;
                    }
                    if (!toDate.Equals(DateTime.MinValue))
                    {

                        // The strict less-than pairs with the AddDays(1) binding below. A toDate
                        // of day D binds D+1, so every time on day D is included when toDate
                        // carries no time part.
                        dateCondition = dateCondition + " AND F.FIN_PAY_DT < @TO_DATE";
                        paramCount++;
                    }
                }
                else
                {
                    // In deposit mode the date limits sit inside the nested subquery on the
                    // deposit table rather than on F. The {0} marks where string.Format below
                    // inserts either the office clause or a blank, so this text must keep exactly
                    // one such slot and no other braces.
                    dateCondition = dateCondition + " AND F.CASH_DR_ID IN (SELECT CASH_DR_ID FROM " + SCHEMA_TRANS + ".MV_CD_RECON WHERE DEP_ID IN (SELECT DEP_ID FROM " + SCHEMA_TRANS + ".MV_DEPOSIT WHERE  DEP_STAT_IND = 'C'" + (fromDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT >= @FROM_DATE") + (toDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT < @TO_DATE") + " and DEP_ID > 0  {0}))";
                    // This adds one for each date bound that is set, which matches the optional
                    // clauses just built into the subquery.
                    paramCount += (fromDate.Equals(DateTime.MinValue) ? 0 : 1) + (toDate.Equals(DateTime.MinValue) ? 0 : 1);
                }

                // An officeID that is empty or blank after trimming, or that equals "O", means no
                // office filter and no OFFICE_ID parameter.
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        dateCondition = dateCondition + " AND F.OFFICE_ID = @OFFICE_ID";
                    }
                    else
                    {
                        // In deposit mode the office check goes into the subquery as LOC_ID by
                        // filling the {0} slot, not onto the outer F alias.
                        dateCondition = string.Format(dateCondition, " and LOC_ID = @OFFICE_ID ");
                    }
                    paramCount++;
                }
                else
                {
                    // Without an office filter the {0} slot must still be replaced. In
                    // payment-date mode the text contains no braces, so Format returns it
                    // unchanged.
                    dateCondition = string.Format(dateCondition, " ");
                }
                // The user filter is always applied at the outer level on F, in both report modes,
                // after any office handling.
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    dateCondition = dateCondition + " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
                    paramCount++;
                }
                String sql = string.Empty;

                // If the base jurisdiction setting matches "ID", the permit ledger statement is
                // used as the base; otherwise the hunter statement is used. The condition starts
                // with " AND", so either base must end where another AND clause can follow.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID" }))
                {
                    sql = SQL_GET_SUPP_FOR_LEDGER_PERMIT + dateCondition;
                }
                else
                {
                    sql = SQL_GET_SUPP_FOR_LEDGER_HUNTER + dateCondition;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The post-increment passes the current count, so the array holds exactly
                // paramCount parameters; the increment after it affects nothing.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramCount++);
                //Set parameters.
                int i = 0;

                // Parameters are filled in the same FROM, TO, OFFICE, USER order and under the
                // same tests used to add the clauses, so i ends equal to the array length. For
                // example, with fromDate set, toDate unset, office "12" and no user, paramCount is
                // 2: parameters[0] is FROM_DATE and parameters[1] is OFFICE_ID.
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    // The day after toDate is bound to match the strict less-than in the
                    // condition.
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TO_DATE", toDate.AddDays(1));
                }
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", officeID);
                }
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", UserID);
                }
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // Each row becomes a new VO. The column names read here must match the aliases the
                // chosen base statement selects, including OFFICE_IDL and USERID.
                while (rs.Read())
                {
                    vo = new LedgerSummaryDtoVO();
                    vo.PaymentD = _daoImpl.getDateTimeValue(rs, "PAYMENT_DATE");
                    vo.InvoiceNbr = _daoImpl.getIntValue(rs, "INV_ID");
                    vo.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_IDL");
                    vo.LastUpdUserid = _daoImpl.getStringValue(rs, "USERID");
                    vo.FinTrans = _daoImpl.getIntValue(rs, "FIN_TRANS");
                    vo.permittype = _daoImpl.getStringValue(rs, "PERMIT_TYPE");
                    vo.SupType = _daoImpl.getStringValue(rs, "TRANSACTION_TYPE");
                    vo.Permitno = _daoImpl.getStringValue(rs, "PERMIT_NBR");
                    vo.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    vo.SessionNbr = _daoImpl.getIntValue(rs, "SESSION_NBR");
                    results.Add(vo);

                }
            }
            catch (Exception e)
            {
                // The log entry serializes the captured arguments, so a failure can be traced back
                // to the filter values that caused it.
                logger.fatal("Exception occured in SupplementDaoSql.getAllHuntersupplementforLedgerReport()-Data["+SerializationUtil.GiveStringOfParas(inputs)+"] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getAllHuntersupplementforLedgerReport() @ " + e.Message, e);
            }
            finally
            {
                // Both objects are null-checked because the failure may occur before either is
                // assigned. The connection is closed before the reader.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
            }
            logger.debug("exiting SupplementDaoSql.getAllHuntersupplementforLedgerReport()");
            return results;
        }

        /// <summary>
        /// This uses the same filter building and parameter binding as the hunter ledger method but
        /// always runs the miscellaneous supplement statement, with no jurisdiction switch. It maps
        /// fewer columns and leaves the permit type, transaction type and permit number unset. The
        /// same rules hold for null officeID, the "O" office value and MinValue bounds.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllMiscellaneoussupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, string officeID, bool isSuperRole, bool isSummary, string ledgerReportOption)
        {
            logger.debug("Entering SupplementDaoSql.getAllMiscellaneoussupplementforLedgerReport()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            LedgerSummaryDtoVO vo = null;
            List<LedgerSummaryDtoVO> results = new List<LedgerSummaryDtoVO>();
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("FIN_PAY_DT", paymentDate);
            inputs.Add("FROM_DATE", fromDate);
            inputs.Add("TO_DATE", toDate);
            inputs.Add("OFFICE_ID", officeID);
            try
            {
                // A set paymentDate narrows both bounds to that single day, as in the hunter
                // method.
                if (paymentDate != DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }

                int paramCount = 0;
                string dateCondition = "";
                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    if (!fromDate.Equals(DateTime.MinValue))
                    {
                        dateCondition = dateCondition + " AND F.FIN_PAY_DT >= @FROM_DATE";
                        paramCount++;
                    }
                    if (!toDate.Equals(DateTime.MinValue))
                    {

                        dateCondition = dateCondition + " AND F.FIN_PAY_DT < @TO_DATE";
                        paramCount++;
                    }
                }
                else
                {
                    // Deposit mode matches F.CASH_DR_ID through the reconciliation and deposit
                    // subqueries, with the {0} slot reserved for the office clause.
                    dateCondition = dateCondition + " AND F.CASH_DR_ID IN (SELECT CASH_DR_ID FROM " + SCHEMA_TRANS + ".MV_CD_RECON WHERE DEP_ID IN (SELECT DEP_ID FROM " + SCHEMA_TRANS + ".MV_DEPOSIT WHERE  DEP_STAT_IND = 'C'" + (fromDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT >= @FROM_DATE") + (toDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT < @TO_DATE") + " and DEP_ID > 0  {0}))";
                    paramCount += (fromDate.Equals(DateTime.MinValue) ? 0 : 1) + (toDate.Equals(DateTime.MinValue) ? 0 : 1);
                }

                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        dateCondition = dateCondition + " AND F.OFFICE_ID = @OFFICE_ID";
                    }
                    else
                    {
                        dateCondition = string.Format(dateCondition, " and LOC_ID = @OFFICE_ID ");
                    }
                    paramCount++;
                }
                else
                {
                    dateCondition = string.Format(dateCondition, " ");
                }
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    dateCondition = dateCondition + " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
                    paramCount++;
                }
                // The filter suffix is appended straight to the miscellaneous statement, so that
                // statement must accept trailing AND clauses.
                String sql = SQL_GET_MISCELLANEOUS_SUPP_FOR_LEDGER + dateCondition;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramCount++);
                //Set parameters.
                int i = 0;

                // The binding order FROM, TO, OFFICE, USER mirrors the order in which the clauses
                // were appended.
                if (!fromDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TO_DATE", toDate.AddDays(1));
                }
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", officeID);
                }
                if (UserID != null && !UserID.Equals(string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", UserID);
                }
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                // Only payment date, invoice, office, user, financial transaction, session and
                // account are copied for miscellaneous rows.
                while (rs.Read())
                {
                    vo = new LedgerSummaryDtoVO();
                    vo.PaymentD = _daoImpl.getDateTimeValue(rs, "PAYMENT_DATE");
                    vo.InvoiceNbr = _daoImpl.getIntValue(rs, "INV_ID");
                    vo.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_IDL");
                    vo.LastUpdUserid = _daoImpl.getStringValue(rs, "USERID");
                    vo.FinTrans = _daoImpl.getIntValue(rs, "FIN_TRANS");
                    vo.SessionNbr = _daoImpl.getIntValue(rs, "SESSION_NBR");
                    vo.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    results.Add(vo);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.getAllMiscellaneoussupplementforLedgerReport()-Data["+SerializationUtil.GiveStringOfParas(inputs)+"] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getAllMiscellaneoussupplementforLedgerReport() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
            }
            logger.debug("exiting SupplementDaoSql.getAllMiscellaneoussupplementforLedgerReport()");
            return results;
        }

        /// <summary>
        /// Runs SQL_SQL1 with its single "date" parameter bound and returns one StaleDatedVo per
        /// row. The list is empty when nothing matches.
        /// </summary>
        public List<StaleDatedVo> getInfoforStaledDate(DateTime date)
        {
            logger.debug("Entering SupplementDaoSql().getInfoforStaledDate()");
            List<StaleDatedVo> StaleDatedVoLst = new List<StaleDatedVo>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int i = 0;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, SQL_SQL1);

                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(cmd, 1);
                i = 0;
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "date", date);
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // rsToVo reads the row the reader is positioned on; Read has just advanced it.
                    StaleDatedVoLst.Add(this.rsToVo(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql().getInfoforStaledDate():" + e);
                throw new Exception("Exception in SupplementDaoSql().getInfoforStaledDate():" + e.Message, e);
            }
            finally
            {
                // The command is disposed, then the reader and connection are closed, each only if
                // it was created before any failure.
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getInfoforStaledDate()");

            return StaleDatedVoLst;
        }

        /// <summary>
        /// Copies the reader's current row into a new StaleDatedVo without calling Read, so the
        /// caller must already have positioned the reader on a row. It returns null only when rs is
        /// null. The account number is read as an int. The fleet number, fleet expiry year, month
        /// and day, and the supplement number are read as shorts.
        /// </summary>
        public StaleDatedVo rsToVo(IDataReader rs)
        {
            logger.debug("entering SupplementDaoSql().rsToVo()");
            StaleDatedVo StaleDatedVordat = null;
            if (rs != null)
            {
                StaleDatedVordat = new StaleDatedVo();

                StaleDatedVordat.AccountNo  = this._daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                StaleDatedVordat.Acc_stat_Ind = this._daoImpl.getStringValue(rs, "AC_STAT_IND");
                StaleDatedVordat.Fl_Exp_CcYy = this._daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                StaleDatedVordat.Fl_Exp_month = this._daoImpl.getShortValue(rs, "FL_EXP_MM");
                StaleDatedVordat.Fl_Exp_Day = this._daoImpl.getShortValue(rs, "FL_EXP_DAY");
                StaleDatedVordat.Fl_Nbr = this._daoImpl.getShortValue(rs, "FL_NBR");
                StaleDatedVordat.Fl_Stat_Ind = this._daoImpl.getStringValue(rs, "FL_STATUS_IND");
                StaleDatedVordat.Sup_Nbr = this._daoImpl.getShortValue(rs, "SUP_NBR");
                StaleDatedVordat.Sup_Stat_Ind = this._daoImpl.getStringValue(rs, "SUP_STAT_IND");
                StaleDatedVordat.Sup_Type = this._daoImpl.getStringValue(rs, "SUP_TYPE_IND");
            }
            logger.debug("Exiting SupplementDaoSql().rsToVo()");

            return StaleDatedVordat;
        }

        /// <summary>
        /// Builds a permit ledger list with the same date, office and user filter rules as the
        /// other ledger methods, but runs SQL_GET_SUPP_FOR_PERMIT_LEDGER. Note that officeID comes
        /// before userID in this signature, unlike the other two ledger methods. A null officeID
        /// throws at Trim, and the error comes back wrapped.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllsupplementforPermitLedger(DateTime fromDate, DateTime toDate, DateTime paymentDate, string officeID, string userID, string ledgerReportOption)
        {
            logger.debug("Entering SupplementDaoSql.getAllsupplementforPermitLedger()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            LedgerSummaryDtoVO vo = null;
            List<LedgerSummaryDtoVO> results = new List<LedgerSummaryDtoVO>();
            Dictionary<string, object> inputs = new Dictionary<string, object>();
            inputs.Add("FIN_PAY_DT", paymentDate);
            inputs.Add("FROM_DATE", fromDate);
            inputs.Add("TO_DATE", toDate);
            inputs.Add("OFFICE_ID", officeID);
            try
            {
                if (paymentDate != DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }

                int paramCount = 0;
                string dateCondition = "";
                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    if (!fromDate.Equals(DateTime.MinValue))
                    {
                        dateCondition = dateCondition + " AND F.FIN_PAY_DT >= @FROM_DATE";
                        paramCount++;
                    }
                    if (!toDate.Equals(DateTime.MinValue))
                    {

                        dateCondition = dateCondition + " AND F.FIN_PAY_DT < @TO_DATE";
                        paramCount++;
                    }
                }
                else
                {
                    // In deposit mode this method matches S.CASH_DR_ID, so the permit ledger
                    // statement must expose an S alias as well as the F alias used by the
                    // payment-date and user clauses.
                    dateCondition = dateCondition + " AND S.CASH_DR_ID IN (SELECT CASH_DR_ID FROM " + SCHEMA_TRANS + ".MV_CD_RECON WHERE DEP_ID IN (SELECT DEP_ID FROM " + SCHEMA_TRANS + ".MV_DEPOSIT WHERE  DEP_STAT_IND = 'C'" + (fromDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT >= @FROM_DATE") + (toDate.Equals(DateTime.MinValue) ? "" : " AND DEPOSIT_DT < @TO_DATE") + " and DEP_ID > 0  {0}))";
                    paramCount += (fromDate.Equals(DateTime.MinValue) ? 0 : 1) + (toDate.Equals(DateTime.MinValue) ? 0 : 1);
                }

                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        dateCondition = dateCondition + " AND F.OFFICE_ID = @OFFICE_ID";
                    }
                    else
                    {
                        dateCondition = string.Format(dateCondition, " and LOC_ID = @OFFICE_ID ");
                    }
                    paramCount++;
                }
                else
                {
                    dateCondition = string.Format(dateCondition, " ");
                }
                if (userID != null && !userID.Equals(string.Empty))
                {
                    dateCondition = dateCondition + " AND F.LAST_UPD_USERID = @LAST_UPD_USERID";
                    paramCount++;
                }
                // No jurisdiction switch applies here; the permit ledger statement is always the
                // base.
                String sql = SQL_GET_SUPP_FOR_PERMIT_LEDGER + dateCondition;

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, paramCount++);
                //Set parameters.
                int i = 0;

                if (!fromDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "FROM_DATE", fromDate);
                }
                if (!toDate.Equals(DateTime.MinValue))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "TO_DATE", toDate.AddDays(1));
                }
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", officeID);
                }
                if (userID != null && !userID.Equals(string.Empty))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", userID);
                }
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    vo = new LedgerSummaryDtoVO();
                    // The account number comes from the CAN column. The fleet number, expiry year
                    // and supplement number are read as shorts into the fleet and supplement
                    // fields.
                    int testInt = _daoImpl.getIntValue(rs, "CAN");
                    vo.AccountNbr = testInt;
                    short Tshort = _daoImpl.getShortValue(rs, "FL_NBR");
                    vo.FltNbr = Tshort;
                    Tshort = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                    vo.FltExpCcyy = Tshort;
                    Tshort = _daoImpl.getShortValue(rs, "SUP_NBR");
                    vo.SuppNbr = Tshort;
                    vo.PaymentD = _daoImpl.getDateTimeValue(rs, "PAYMENT_DATE");
                    vo.InvoiceNbr = _daoImpl.getIntValue(rs, "INV_ID");
                    vo.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_IDL");
                    vo.LastUpdUserid = _daoImpl.getStringValue(rs, "USERID");
                    // The PERMIT_TYPE column is stored in SupType, whereas the hunter method
                    // stores it in permittype.
                    vo.SupType = _daoImpl.getStringValue(rs, "PERMIT_TYPE");
                    results.Add(vo);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in SupplementDaoSql.getAllsupplementforPermitLedger()-Data["+SerializationUtil.GiveStringOfParas(inputs)+"] " + e);
                throw new Exception("Exception @ SupplementDaoSql.getAllsupplementforPermitLedger() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
            }
            logger.debug("exiting SupplementDaoSql.getAllsupplementforPermitLedger()");
            return results;
        }

        /// <summary>
        /// Looks up a supplement by account number, fleet number, fleet expiry year and month, and
        /// maps only the first returned row through rsToDto. When no row comes back, it returns the
        /// empty SupplementDto created at the start rather than null, so callers cannot test for
        /// null to detect that nothing was found.
        /// </summary>
        public SupplementDto getSupplementDtoforAudit(int account_Nbr, int fleet_Nbr, int fleet_Exp_CcYy, int fleet_Exp_Mm)
        {
            logger.debug("Entering SupplementDaoSql().getSupplementDtoforAudit()");

            SupplementDto sdtoret = new SupplementDto();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, SQL_GET_SUPPDTO_BY_ACO_FLNO_EXPYR_MNTH);

                // The four parameters are placed at fixed indexes, and each name must match a
                // placeholder in the statement.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(cmd, 4);
                this._daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", account_Nbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleet_Nbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                this._daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.AddRange(cmd, parameters);
               rs = cmd.ExecuteReader();
               if (rs.Read())
               {
                   sdtoret = rsToDto(rs);
               }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql().getSupplementDtoforAudit():" + e);
                throw new Exception("Exception in SupplementDaoSql().getSupplementDtoforAudit():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if(conn != null)
                    conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getSupplementDtoforAudit()");

            return sdtoret;
        }

        /// <summary>
        /// Returns the first column of SQL_GET_MAX_SUPP_NBR for an account, fleet number and fleet
        /// expiry year, limited to the given supplement types. It returns 0 when the query yields
        /// no row or a NULL in that column.
        /// </summary>
        public short getMaxSuppNo(int account_Nbr, int fleet_Nbr, int fleet_Exp_CcYy, string[] suppTypes)
        {
            logger.debug("Entering SupplementDaoSql().getMaxSuppNo()");
            short ret = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            String strSql = SQL_GET_MAX_SUPP_NBR;
            try
            {
                // The type restriction is appended to the text before the command is created,
                // because the command text is fixed when the command is built. The type list is
                // not bound as parameters.
                strSql += _daoImpl.addQueryArray(" AND SUP_TYPE_IND", suppTypes, true);
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, strSql);
                int i = 0;
                // Only the three key values are bound here; the type values reach the query
                // through the text added above.
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(cmd,3);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", account_Nbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", fleet_Nbr);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fleet_Exp_CcYy);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Convert.ToInt16 throws an OverflowException for a value outside the short
                    // range, and the catch below wraps it like any other failure.
                    ret = rs[0] == DBNull.Value ? (short)0 : Convert.ToInt16(rs[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql().getMaxSuppNo():" + e);
                throw new Exception("Exception in SupplementDaoSql().getMaxSuppNo():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if(conn != null)
                    conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getMaxSuppNo()");

            return ret;
        }

        /// <summary>
        /// Returns one SupplementDto per row whose payment date falls from startDate through the
        /// whole of endDate. The query can optionally be limited to the headquarters offices plus
        /// the web office. It can also be limited to the standard batch case.
        /// </summary>
        public List<SupplementDto> getSupplementDtoBtweenPaymentDate(DateTime startDate, DateTime endDate, bool isHqWOFCLocationOnly, string batchProcess)
        {
            logger.debug("Entering SupplementDaoSql().getSupplementDtoBtweenPaymentDate()");
            List<SupplementDto> resultList = new List<SupplementDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                string sqlStmt = string.Empty;
                sqlStmt = SQL_GET_SUPPDTO_BTW_PAYMENTDATE;
                // This condition is always built but appended only when isHqWOFCLocationOnly is
                // true. Its list is the headquarters office locations followed by the quoted web
                // office ID.
                string addtionalCondition = " AND OFFICE_ID in (" + StringUtil.getCommaSeparatedStringFromArray(Constants.HQOfficeLocation) + ",'" + Constants.WEB_OFFICEID + "') ";
                if (isHqWOFCLocationOnly) sqlStmt = sqlStmt + addtionalCondition;
                // Only a batchProcess of "STD", after trimming, adds a filter. Null, blank or
                // other values leave the statement unchanged.
                if (batchProcess != null && batchProcess.Trim() != string.Empty)
                {
                    if (batchProcess.Trim() == "STD")
                    {
                        // The standard batch selects only supplements whose SALES_SMART_DT is
                        // still null.
                        sqlStmt = sqlStmt + 
                           ( " AND SALES_SMART_DT is null"); 
                    }
                }

                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, sqlStmt);
                int i = 0;
                IDbDataParameter[] parameters = this._daoImpl.CreateIDbDataParameter(cmd,2);
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "PAYMENT_DT_ST", startDate);
                // The end bound is the day after endDate, so rows on endDate itself are included
                // when the statement uses a strict less-than on PAYMENT_DT_END.
                this._daoImpl.PopulateIDbDataParameter(parameters[i++], "PAYMENT_DT_END", endDate.AddDays(1));
                _daoImpl.AddRange(cmd,parameters);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Each row is mapped through rsToDto and added in the order the reader returns
                    // it.
                    resultList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementDaoSql().getSupplementDtoBtweenPaymentDate():" + e);
                throw new Exception("Exception in SupplementDaoSql().getSupplementDtoBtweenPaymentDate():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql().getSupplementDtoBtweenPaymentDate()");
            return resultList;
        }
    }
}
