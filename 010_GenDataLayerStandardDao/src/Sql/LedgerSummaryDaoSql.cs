/*
 * Builds and runs three SQL Server ledger report queries and turns each result row into a
 * LedgerSummaryDtoVO. Each method starts from a fixed SELECT that ends in a WHERE clause and
 * appends AND filters for whichever dates, office and user were supplied, counting parameters as
 * it goes. It then asks the injected IDao for a connection, a command and a parameter array of
 * that size, and fills the slots in the same order as the clauses. The two invoice-ledger methods
 * also offer a deposit-date mode, where string.Format fills a {0} placeholder with an office
 * filter or a blank. Failures are logged with the arguments and rethrown wrapped, and the finally
 * blocks close the connection and reader.
 */
#region Namespace
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using System.Data;
#endregion

namespace GenDataLayer.Standard.Dao.Sql
{
    public class LedgerSummaryDaoSql : BasicDao, LedgerSummaryDao
    {

        /// <summary>
        /// Base query for paid ('P') invoice payments in the IFTA program area, joining each
        /// payment to its invoice payments, cart amounts and invoice. INV_AMT is the cart's USD
        /// amount per invoice. The text ends inside the WHERE clause, so every filter appended by
        /// the methods must begin with AND.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_LEDGER =
            "SELECT F.FIN_PAY_DT      AS PAYMENT_DATE," +
            "       F.OFFICE_ID       AS OFFICE_IDL," +
            "       F.LAST_UPD_USERID AS USERID," +
            "       F.FINANCIAL_TRANS AS FIN_TRANS," +
            "       I.INV_ID          AS INV_ID," +
            "       IPAY.CART_PAY_AMT_USD AS INV_AMT" +
            "        FROM   " + SCHEMA_TRANS + ".MV_FIN_PAY F              " +
            "               INNER JOIN " + SCHEMA_TRANS + ".MV_INVOICE_PAY I" +
            "                       ON F.PAY_REF_ID = I.PAY_REF_ID" +
            "                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS" +
            " INNER JOIN " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY IPAY on (I.CART_ID=IPAY.CART_ID AND IPAY.INV_ID=I.INV_ID )" +
            "                INNER JOIN " + SCHEMA_TRANS + ".MCS_INVOICE IV" +
            "                          ON I.INV_ID=IV.INVOICE_NBR" +
            "                          AND IV.PROGRAM_AREA IN ('IFTA')" +
            "        WHERE  I.INV_PAY_STAT = 'P' ";

		
		/// <summary>
		/// Same shape as SQL_GET_SUPP_FOR_LEDGER but limited to the FTAX program area, and an
		/// invoice is kept only when at least one fuel tax return row carries its number. Appended
		/// filters must also begin with AND.
		/// </summary>
		private static string SQL_GET_SUPP_FOR_LEDGER_FOR_FUEL_TAX =
           "SELECT F.FIN_PAY_DT      AS PAYMENT_DATE," +
           "       F.OFFICE_ID       AS OFFICE_IDL," +
           "       F.LAST_UPD_USERID AS USERID," +
           "       F.FINANCIAL_TRANS AS FIN_TRANS," +
           "       I.INV_ID          AS INV_ID," +
           "       IPAY.CART_PAY_AMT_USD AS INV_AMT" +
           "        FROM   " + SCHEMA_TRANS + ".MV_FIN_PAY F              " +
           "               INNER JOIN " + SCHEMA_TRANS + ".MV_INVOICE_PAY I" +
           "                       ON F.PAY_REF_ID = I.PAY_REF_ID" +
           "                          AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS" +
           " INNER JOIN " + SCHEMA_TRANS + ".MV_CART_INVOICE_PAY IPAY on (I.CART_ID=IPAY.CART_ID AND IPAY.INV_ID=I.INV_ID )" +
           "                INNER JOIN " + SCHEMA_TRANS + ".MCS_INVOICE IV" +
           "                          ON I.INV_ID=IV.INVOICE_NBR" +
           "                          AND IV.PROGRAM_AREA IN ('FTAX')" +
           "        WHERE  I.INV_PAY_STAT = 'P' AND EXISTS(SELECT TOP 1 INVOICE_NBR" +
           "                  FROM   " + FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN" +
           "                  WHERE  INVOICE_NBR = IV.INVOICE_NBR)";


        private static string SQL_GET_SUPP_FOR_WEB_LEDGER =
            "SELECT F.FIN_PAY_DT AS PAYMENT_DATE," +
            "       F.OFFICE_ID       AS OFFICE_IDL," +
            "       F.LAST_UPD_USERID AS USERID," +
            "       I.INV_ID          AS INV_ID," +
            "       W.*" +
            "        FROM   " + SCHEMA_TRANS + ".MV_FIN_PAY F," +
            "               " + SCHEMA_TRANS + ".MV_INVOICE_PAY I," +
            "               " + SCHEMA_TRANS + ".MV_WEB_PAY W" +
            "        WHERE  F.PAY_REF_ID = I.PAY_REF_ID" +
            "               AND F.PAY_REF_ID = W.PAY_REF_ID" +
            "               AND F.FINANCIAL_TRANS = I.FINANCIAL_TRANS AND W.PAY_STAT_IND = 'P'           " +
            "        ";

        /// <summary>
        /// All database work in this class goes through daoImpl: connections, commands, parameter
        /// arrays and typed reads from the reader.
        /// </summary>
        public LedgerSummaryDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            // The logger is tagged with this class's type and used for entry/exit debug lines and
            // for fatal failure messages.
            logger = new AppLogger(typeof(LedgerSummaryDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns IFTA invoice payments filtered either by payment date (ledgerReportOption
        /// "PAYMENT_DATE") or by deposit date, in which case any other value, null included, is
        /// treated as deposit date. Optional office and user filters apply in both modes.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, Boolean isSuperRole,Boolean isSummary,String ledgerReportOption)
        {

            logger.debug("Entering LedgerSummaryDaoSql.getAllsupplementforLedgerReport()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
           
            LedgerSummaryDtoVO ledgerSummaryDtoVO = null;
            List<LedgerSummaryDtoVO> ledgerSummaryDtoVOList = new List<LedgerSummaryDtoVO>();

            // Used only for the failure log. It is filled before the paymentDate override below,
            // so it records the dates exactly as the caller passed them.
            Dictionary<String, Object> paramToPrint = new Dictionary<string, object>();
            paramToPrint.Add("FIN_PAY_DT", paymentDate);
            paramToPrint.Add("FROM_DATE", fromDate);
            paramToPrint.Add("TO_DATE", toDate);
            paramToPrint.Add("OFFICE_ID", officeID);

            try
            {

                // A set paymentDate replaces the range with that single day. For example, a
                // paymentDate at midnight of day D makes both bounds D, and because TO_DATE is
                // bound as toDate plus one day, the query covers D up to the start of D+1.
                if (paymentDate!=DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }
                // parameterCount must end equal to the number of PopulateIDbDataParameter calls
                // below. Each condition that appends a clause is repeated word for word when the
                // slots are filled, and the two must stay in step.
                int parameterCount = 0;
                String sql = "";

                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    // DateTime.MinValue means no bound, so the clause and its parameter are both
                    // left out.
                    if (!fromDate.Equals(DateTime.MinValue))
                    {

                        sql = sql + " AND F.FIN_PAY_DT >=@FROM_DATE";
                        parameterCount++;
                    }

                    // The upper bound is exclusive and is later bound as toDate.AddDays(1), so the
                    // whole of toDate's day is included.
                    if (!toDate.Equals(DateTime.MinValue))
                    {

                        sql = sql + " AND F.FIN_PAY_DT < @TO_DATE";
                        parameterCount++;
                    }
                }
                else
                {
                    // Deposit-date branch. The {0} placeholder appears twice and is always filled
                    // by one string.Format call below, either with an office filter or a blank.
                    // A date left at MinValue has its clause removed below, so only the dates
                    // that are set are referenced.
                    sql = sql + "AND ( EXISTS(SELECT *"+
                        "                    FROM   "+ IftaSCHEMA_TRANS + ".MCS_IF_SUP S"+
                        "                    WHERE  I.INV_ID = S.INVOICE_NBR"+
                        "                           AND S.FINANCIAL_TRANS = I.FINANCIAL_TRANS"+
                        "                           AND S.CASH_DR_ID IN (SELECT CASH_DR_ID"+
                        "                                                FROM   "+ SCHEMA_TRANS + ".MV_CD_RECON"+
                        "                                                WHERE  DEP_ID IN (SELECT DEP_ID"+
                        "                                                                  FROM   "+ SCHEMA_TRANS + ".MV_DEPOSIT"+
                        "                                                                  WHERE  DEP_STAT_IND = 'C'" +
                        "                                                                 AND DEPOSIT_DT >= @FROM_DATE" +
                        "                                                                 AND DEPOSIT_DT < @TO_DATE" +
                        "                                                                AND DEP_ID > 0 {0}" +
                        "                                                                 )))" +
                        "              OR " +
                        "             ( EXISTS(SELECT TOP 1 *"+
                        "                      FROM   "+ IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN S"+
                        "                      WHERE  I.INV_ID = S.INVOICE_NBR"+
                        "                             )"+
                        "               AND EXISTS(SELECT TOP 1 *"+
                        "                          FROM  "+ SCHEMA_TRANS + ".MV_CD_RECON"+
                        "                          WHERE  F.RECON_ID = RECON_ID"+
                        "                                 AND DEP_ID IN (SELECT DEP_ID"+
                        "                                                FROM   " + SCHEMA_TRANS + ".MV_DEPOSIT" +
                        "                                                WHERE  DEP_STAT_IND = 'C'" +
                        "                                               AND DEPOSIT_DT >= @FROM_DATE" +
                        "                                               AND DEPOSIT_DT < @TO_DATE" +
                        "                                                AND DEP_ID > 0 {0}" +
                        "                                               )) ) )";
                    // Counts FROM_DATE and TO_DATE for the deposit branch. A date left at
                    // MinValue has its clause removed and is not counted, matching the slots
                    // filled further down.
                    parameterCount += 2;
                    // Replace matches the exact clause text and removes it from both EXISTS
                    // subqueries at once, so the two copies of the clause above must keep
                    // identical wording and spacing.
                    if (fromDate.Equals(DateTime.MinValue))
                    {
                        sql = sql.Replace("AND DEPOSIT_DT >= @FROM_DATE", "");
                        parameterCount--;
                    }
                    if (toDate.Equals(DateTime.MinValue))
                    {
                        sql = sql.Replace("AND DEPOSIT_DT < @TO_DATE", "");
                        parameterCount--;
                    }
                }
                // A blank office ID or "O" means no office filter. officeID must not be null,
                // because Trim would throw and the catch below would wrap the error. The same test
                // is repeated when the slots are filled.
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        sql = sql + " AND F.OFFICE_ID =@OFFICE_ID";
                    }
                    else
                    {
                        // Fills both {0} placeholders with the LOC_ID filter. One named @OFFICE_ID
                        // parameter serves both occurrences, which is why only one slot is
                        // counted. The same reuse applies to @FROM_DATE and @TO_DATE, which also
                        // appear twice.
                        sql = string.Format(sql, " and LOC_ID = @OFFICE_ID ");
                    }
                    parameterCount++;
                }
                else
                {
                    // In deposit mode this blanks the {0} placeholders. In payment-date mode the
                    // text has none and comes back unchanged. Any literal brace added to sql
                    // before this point would have to be doubled, or string.Format would throw.
                    sql = string.Format(sql, " ");
                }

                // A null or empty UserID skips the user filter. A whitespace-only value still
                // counts as a user.
                if (UserID !=null && !UserID.Equals(string.Empty))
                {

                    sql = sql + " AND F.LAST_UPD_USERID =@LAST_UPD_USERID";
                    parameterCount++;
                }

                
                // The appended filters attach to the base query's trailing WHERE condition.
                string cmdSupplementForLedgerGECF = SQL_GET_SUPP_FOR_LEDGER + sql;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, cmdSupplementForLedgerGECF);
                // The array is sized from parameterCount. Because it is a post-increment, the
                // value passed is the count before the extra increment.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, parameterCount++);

                // i advances once per populated slot, in the same order the clauses were counted:
                // from date, to date, office, user.
                int i = 0;

                if (!fromDate.Equals(DateTime.MinValue))
                {

                    _daoImpl.PopulateIDbDataParameter(prm[i++], "FROM_DATE", fromDate);
                }

                if (!toDate.Equals(DateTime.MinValue))
                {

                    // Adding one day turns an inclusive end date into the exclusive bound used by
                    // the "<" clauses. A toDate of midnight on day D becomes midnight on D+1.
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "TO_DATE", toDate.AddDays(1));
                }

                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "OFFICE_ID", officeID);
                }

                if (UserID != null && !UserID.Equals(string.Empty))
                {

                    _daoImpl.PopulateIDbDataParameter(prm[i++], "LAST_UPD_USERID", UserID);
                }

                // The parameters are attached only after all slots are filled. If the counting
                // above and the filling here diverge, the array will not match the placeholders in
                // the SQL.
                _daoImpl.AddRange(cmd, prm);

                reader = cmd.ExecuteReader();

                // Every row becomes one DTO, and no rows leaves the list empty. The column aliases
                // read here must match those in SQL_GET_SUPP_FOR_LEDGER.
                while (reader.Read())
                {

                    ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
                    ledgerSummaryDtoVO.PaymentD = _daoImpl.getDateTimeValue(reader, "PAYMENT_DATE");
                    ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(reader, "INV_ID");
                    ledgerSummaryDtoVO.OfficeId= _daoImpl.getStringValue(reader, "OFFICE_IDL");
                    ledgerSummaryDtoVO.LastUpdUserid = _daoImpl.getStringValue(reader, "USERID");
                    ledgerSummaryDtoVO.FinTrans = _daoImpl.getIntValue(reader, "FIN_TRANS");
                    ledgerSummaryDtoVO.PayAmount = _daoImpl.getDecimalValue(reader, "INV_AMT");
                    

                    ledgerSummaryDtoVOList.Add(ledgerSummaryDtoVO);
                }


            }

            catch (Exception e )
            {

                // The log shows the raw arguments. The exception thrown next keeps the original as
                // its inner exception, and the finally block still runs.
                logger.fatal("Exception occured in LedgerSummaryDaoSql.getAllsupplementforLedgerReport()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paramToPrint) + "] " + e);

                throw new Exception("Exception @ LedgerSummaryDaoSql.getAllsupplementforLedgerReport() @ " + e.Message, e);
            }

            finally
            {

                // Runs on success and failure alike. Each object is closed only if it was created
                // before any error.
                if (conn != null) conn.Close();
                if (reader != null) reader.Close();
            }

            logger.debug("exiting LedgerSummaryDaoSql.getAllsupplementforLedgerReport()");

            return ledgerSummaryDtoVOList;

        }

        /// <summary>
        /// Fuel tax counterpart of getAllsupplementforLedgerReport, built on
        /// SQL_GET_SUPP_FOR_LEDGER_FOR_FUEL_TAX. There is no single payment-date override here, and
        /// in deposit mode only the recon-to-deposit link is checked.
        /// </summary>
        public List<LedgerSummaryDtoVO> getAllTransactionforLedgerReportForFuelTax(DateTime fromDate, DateTime toDate, String UserID, String officeID, String ledgerReportOption)
        {

            logger.debug("Entering LedgerSummaryDaoSql.getAllTransactionforLedgerReportForFuelTax()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            LedgerSummaryDtoVO ledgerSummaryDtoVO = null;
            List<LedgerSummaryDtoVO> ledgerSummaryDtoVOList = new List<LedgerSummaryDtoVO>();

            // Records the arguments only for the failure log message.
            Dictionary<String, Object> paramToPrint = new Dictionary<string, object>();
            paramToPrint.Add("FROM_DATE", fromDate);
            paramToPrint.Add("TO_DATE", toDate);
            paramToPrint.Add("OFFICE_ID", officeID);

            try
            {

                
                int parameterCount = 0;
                String sql = "";

                // Any option other than "PAYMENT_DATE", including null, selects deposit-date
                // filtering.
                if (ledgerReportOption == "PAYMENT_DATE")
                {
                    if (!fromDate.Equals(DateTime.MinValue))
                    {

                        sql = sql + " AND F.FIN_PAY_DT >=@FROM_DATE";
                        parameterCount++;
                    }

                    if (!toDate.Equals(DateTime.MinValue))
                    {

                        // This bound is exclusive and is later bound as toDate plus one day, so
                        // the whole end day is included.
                        sql = sql + " AND F.FIN_PAY_DT < @TO_DATE";
                        parameterCount++;
                    }
                }
                else
                {
                    // The {0} placeholder receives the LOC_ID office filter or a blank through the
                    // string.Format below; a date left at MinValue has its clause removed.
                    sql = sql + "  AND  EXISTS(SELECT TOP 1 *" +
                        "                          FROM  " + SCHEMA_TRANS + ".MV_CD_RECON" +
                        "                          WHERE  F.RECON_ID = RECON_ID" +
                        "                                 AND DEP_ID IN (SELECT DEP_ID" +
                        "                                                FROM   " + SCHEMA_TRANS + ".MV_DEPOSIT" +
                        "                                                WHERE  DEP_STAT_IND = 'C'" +
                        "                                               AND DEPOSIT_DT >= @FROM_DATE" +
                        "                                               AND DEPOSIT_DT < @TO_DATE" +
                        "                                                AND DEP_ID > 0 {0}" +
                        "                                               ))  ";
                    // Counts FROM_DATE and TO_DATE. Each one that is MinValue has its clause
                    // stripped below and is uncounted again.
                    parameterCount += 2;
                    if (fromDate.Equals(DateTime.MinValue))
                    {
                        // The replaced text must match the clause exactly, or the clause would
                        // keep a @FROM_DATE reference that has no slot.
                        sql = sql.Replace("AND DEPOSIT_DT >= @FROM_DATE", "");
                        parameterCount--;
                    }
                    if (toDate.Equals(DateTime.MinValue))
                    {
                        sql = sql.Replace("AND DEPOSIT_DT < @TO_DATE", "");
                        parameterCount--;
                    }
                }
                // A blank office ID or "O" means all offices. A null officeID throws here, and the
                // catch wraps the error.
                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    if (ledgerReportOption == "PAYMENT_DATE")
                    {
                        sql = sql + " AND F.OFFICE_ID =@OFFICE_ID";
                    }
                    else
                    {
                        // Both the LOC_ID and the F.OFFICE_ID forms use the single @OFFICE_ID
                        // parameter counted next.
                        sql = string.Format(sql, " and LOC_ID = @OFFICE_ID ");
                    }
                    parameterCount++;
                }
                else
                {
                    // Blanks the deposit placeholder. Payment-date text has no placeholder and is
                    // left unchanged.
                    sql = string.Format(sql, " ");
                }

                if (UserID != null && !UserID.Equals(string.Empty))
                {

                    sql = sql + " AND F.LAST_UPD_USERID =@LAST_UPD_USERID";
                    parameterCount++;
                }


                string cmdSupplementForLedgerGECF = SQL_GET_SUPP_FOR_LEDGER_FOR_FUEL_TAX + sql;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, cmdSupplementForLedgerGECF);
                // Sized from the count built above. The post-increment does not change the size
                // passed.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, parameterCount++);

                int i = 0;

                if (!fromDate.Equals(DateTime.MinValue))
                {

                    _daoImpl.PopulateIDbDataParameter(prm[i++], "FROM_DATE", fromDate);
                }

                if (!toDate.Equals(DateTime.MinValue))
                {

                    // The end date is pushed one day forward to match the exclusive "<"
                    // comparison.
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "TO_DATE", toDate.AddDays(1));
                }

                if (!officeID.Trim().Equals(string.Empty) && !officeID.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "OFFICE_ID", officeID);
                }

                if (UserID != null && !UserID.Equals(string.Empty))
                {

                    _daoImpl.PopulateIDbDataParameter(prm[i++], "LAST_UPD_USERID", UserID);
                }

                _daoImpl.AddRange(cmd, prm);

                reader = cmd.ExecuteReader();

                // The column aliases read here come from SQL_GET_SUPP_FOR_LEDGER_FOR_FUEL_TAX. No
                // rows yields an empty list.
                while (reader.Read())
                {

                    ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
                    ledgerSummaryDtoVO.PaymentD = _daoImpl.getDateTimeValue(reader, "PAYMENT_DATE");
                    ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(reader, "INV_ID");
                    ledgerSummaryDtoVO.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_IDL");
                    ledgerSummaryDtoVO.LastUpdUserid = _daoImpl.getStringValue(reader, "USERID");
                    ledgerSummaryDtoVO.FinTrans = _daoImpl.getIntValue(reader, "FIN_TRANS");
                    ledgerSummaryDtoVO.PayAmount = _daoImpl.getDecimalValue(reader, "INV_AMT");


                    ledgerSummaryDtoVOList.Add(ledgerSummaryDtoVO);
                }


            }

            catch (Exception e)
            {

                // Logs the caller's arguments, then rethrows with the original exception as the
                // inner exception.
                logger.fatal("Exception occured in LedgerSummaryDaoSql.getAllTransactionforLedgerReportForFuelTax()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paramToPrint) + "] " + e);

                throw new Exception("Exception @ LedgerSummaryDaoSql.getAllTransactionforLedgerReportForFuelTax() @ " + e.Message, e);
            }

            finally
            {

                // Always reached, including after the rethrow above.
                if (conn != null) conn.Close();
                if (reader != null) reader.Close();
            }

            logger.debug("exiting LedgerSummaryDaoSql.getAllTransactionforLedgerReportForFuelTax()");

            return ledgerSummaryDtoVOList;

        }


        // for webSummaryLedgerlist
        public List<LedgerSummaryDtoVO> getAllsuppForLedgerWebSummary(DateTime fromDate, DateTime toDate, String officeId, String userId, DateTime paymentDate,String webReportType)
        {

            // Web payment ledger: every supplied filter is ANDed together, so fromDate, toDate and
            // paymentDate can all apply at once.
            logger.debug("Entering LedgerSummaryDaoSql.getAllsuppForLedgerWebSummary()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;

            LedgerSummaryDtoVO ledgerSummaryDtoVO = null;
            List<LedgerSummaryDtoVO> ledgerSummaryDtoVOList = new List<LedgerSummaryDtoVO>();

            Dictionary<String, Object> paramToPrint = new Dictionary<string, object>();
            paramToPrint.Add("FROM_DATE", fromDate);
            paramToPrint.Add("TO_DATE", toDate);
            paramToPrint.Add("OFFICE_ID", officeId);
            paramToPrint.Add("PAYMENT_DATE", paymentDate);


            try
            {

                int parameterCount = 0;
                String sql = "";

                if (!fromDate.Equals(DateTime.MinValue))
                {

                    // Lower bound is inclusive. MinValue leaves it out.
                    sql = sql + " AND F.FIN_PAY_DT >=@FROM_DATE";
                    parameterCount++;
                }

                if (!toDate.Equals(DateTime.MinValue))
                {

                    // Exclusive bound, later bound as toDate plus one day, so the whole end day is
                    // included.
                    sql = sql + " AND F.FIN_PAY_DT < @TO_DATE";
                    parameterCount++;
                }

                if (!paymentDate.Equals(DateTime.MinValue))
                {

                    // Style 101 renders both sides as mm/dd/yyyy, so only the calendar day is
                    // compared and times of day are ignored. Unlike the invoice ledger method,
                    // paymentDate is added to any range rather than replacing it.
                    sql = sql + " AND CONVERT(varchar(10),F.FIN_PAY_DT,101) = CONVERT(VARCHAR(10),@FIN_PAY_DT, 101)";
                    parameterCount++;
                }

                // A blank office ID or "O" means all offices. officeId must not be null, because
                // Trim would throw.
                if ((!officeId.Trim().Equals(string.Empty)) && !officeId.Trim().Equals("O"))
                {
                    sql = sql + " AND F.OFFICE_ID =@OFFICE_ID";
                    parameterCount++;
                }

                // A null or empty userId means any user.
                if ((userId != null) && !userId.Equals(string.Empty))
                {

                    sql = sql + " AND F.LAST_UPD_USERID =@LAST_UPD_USERID";
                    parameterCount++;
                }
                string cmdSupplementForLedgerWeb = SQL_GET_SUPP_FOR_WEB_LEDGER + sql;

                if(webReportType== Constants.WebSummaryLedgerReportCodes.PAID_WEBSUMMARY)
                cmdSupplementForLedgerWeb =string.Format(cmdSupplementForLedgerWeb, "IN ( 'P' )");

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, cmdSupplementForLedgerWeb);
                // The array is sized from parameterCount, so the slots filled below must follow
                // the same conditions and order.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, parameterCount++);

                int i = 0;

                if (!fromDate.Equals(DateTime.MinValue))
                {

                    _daoImpl.PopulateIDbDataParameter(prm[i++], "FROM_DATE", fromDate);
                }

                if (!toDate.Equals(DateTime.MinValue))
                {

                    // The end date is bound one day later to match the "<" comparison.
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "TO_DATE", toDate.AddDays(1));
                }


                if (!paymentDate.Equals(DateTime.MinValue))
                {

                    // Bound without adjustment. The CONVERT in the SQL drops its time part.
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "FIN_PAY_DT", paymentDate);
                }

                if (!officeId.Trim().Equals(string.Empty) && !officeId.Trim().Equals("O"))
                {
                    _daoImpl.PopulateIDbDataParameter(prm[i++], "OFFICE_ID", officeId);
                }


                if (userId != null && !userId.Equals(string.Empty))
                {

                    _daoImpl.PopulateIDbDataParameter(prm[i++], "LAST_UPD_USERID", userId);
                }
                _daoImpl.AddRange(cmd, prm);

                reader = cmd.ExecuteReader();

                // Besides the payment and invoice fields, the web fields here are read from W.*
                // columns of MV_WEB_PAY. PayAmount comes from PAY_AMT rather than an invoice
                // amount.
                while (reader.Read())
                {

                    ledgerSummaryDtoVO = new LedgerSummaryDtoVO();
                    ledgerSummaryDtoVO.PaymentD = _daoImpl.getDateTimeValue(reader, "PAYMENT_DATE");
                    ledgerSummaryDtoVO.InvoiceNbr = _daoImpl.getIntValue(reader, "INV_ID");
                    ledgerSummaryDtoVO.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_IDL");
                    ledgerSummaryDtoVO.LastUpdUserid = _daoImpl.getStringValue(reader, "USERID");
                    ledgerSummaryDtoVO.PayType = _daoImpl.getStringValue(reader, "PAY_TYPE");
                    ledgerSummaryDtoVO.PayStatInd = _daoImpl.getStringValue(reader, "PAY_STAT_IND");
                    ledgerSummaryDtoVO.AuthCode = _daoImpl.getStringValue(reader, "AUTH_CD");
                    ledgerSummaryDtoVO.PayAmount = _daoImpl.getDecimalValue(reader, "PAY_AMT");
                    ledgerSummaryDtoVO.BuCode = _daoImpl.getStringValue(reader, "BU_CODE");
                    ledgerSummaryDtoVO.CarrierName = _daoImpl.getStringValue(reader, "CARRIER_NAME");


                    ledgerSummaryDtoVOList.Add(ledgerSummaryDtoVO);
                }


            }

            catch (Exception e)
            {

                // Logs the arguments including paymentDate, then rethrows wrapped with the
                // original as the inner exception.
                logger.fatal("Exception occured in LedgerSummaryDaoSql.getAllsuppForLedgerWebSummary()" +
                    "-Data[" + SerializationUtil.GiveStringOfParas(paramToPrint) + "] " + e);

                throw new Exception("Exception @ LedgerSummaryDaoSql.getAllsuppForLedgerWebSummary() @ " + e.Message, e);
            }

            finally
            {

                // Closes whatever was opened, whether the query succeeded or failed.
                if (conn != null) conn.Close();
                if (reader != null) reader.Close();
            }

            logger.debug("exiting LedgerSummaryDaoSql.getAllsuppForLedgerWebSummary()");

            // Empty when no web payment matched the filters.
            return ledgerSummaryDtoVOList;

        }
    }
}
