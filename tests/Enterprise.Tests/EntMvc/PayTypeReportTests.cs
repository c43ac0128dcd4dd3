/*
 * Checks how certified funds (UICEF) and cheque (UICHQ) payments appear in the cashier reports.
 * Tests share one CashierProgram through the class fixture. Deposited builds the day's drawer once
 * under a lock: two 10.00 payments over a 150.00 float, held, reconciled, closed and deposited.
 * Later calls find the closed drawer and return it. Each report test downloads a file and searches
 * its text. The bad check test stands apart: it sets the client's bad check date and clears it
 * again in finally.
 */
using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// A program of its own: a fee paid in certified funds (UICEF, described 'Certified Funds' as the deposit
    /// reports compare it) and one by cheque (UICHQ, 'Cheque') into ADMIN's drawer (float 150.00), held, reconciled and
    /// deposited; the drawer's check details and the deposit statement list them and the bank deposit control sums them with
    /// the cash.
    /// </summary>
    public class PayTypeReportTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;
        /// <summary>
        /// A static lock shared by every instance, so only one caller at a time can check for or
        /// build the deposited drawer.
        /// </summary>
        private static readonly object depositLock = new object();

        public PayTypeReportTests(CashierProgram program) { this.program = program; }

        /// <summary>
        /// Finds the row index of a pay type in a posted list. For example, a field
        /// "MvCdReconPayTypeVMList[2].PayType" with value "UICHQ" yields
        /// "MvCdReconPayTypeVMList[2]", and callers append ".Total" or ".UserTotal". This lets the
        /// test fill rows without knowing their order on the page. First throws if the page has no
        /// row for that pay type.
        /// </summary>
        private string Index(CashierProgram.Cashier cashier, string list, string payType) =>
            cashier.Form().Item2.First(f => f.Item1.StartsWith(list + "[") && f.Item1.EndsWith("].PayType") && f.Item2 == payType).Item1.Replace(".PayType", "");

        /// <summary>
        /// Invoices a fee and pays exactly 10.00 of it with the given pay type and document number.
        /// Confirming is left to the caller, so the bad check test can read the refusal instead.
        /// </summary>
        private void Pay(CashierProgram.Cashier cashier, string payType, string number)
        {
            program.ToPaymentCollection(cashier, program.InvoiceFee(cashier));
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", payType), ("paymentVos[0].PaymentNo", number), ("paymentVos[0].PaymentAmount", "10.00"),
                ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
        }

        /// <summary>The day's drawer with its certified funds and cheque payments, deposited once for the class; the drawer's id.</summary>
        private string Deposited(CashierProgram.Cashier cashier)
        {
            lock (depositLock)
            {
                // The pattern matches only when a boxed int comes back. When no drawer is closed
                // the scalar is not an int, so the drawer is built. Otherwise the existing closed
                // drawer is reused.
                if (program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'C'") is int closed) return closed.ToString();
                program.OpenDayAndDrawer();
                Pay(cashier, "UICEF", "CF58001");
                cashier.Press("PAYMENT_CONFIRM");
                Pay(cashier, "UICHQ", "CQ54001");
                cashier.Press("PAYMENT_CONFIRM");
                string drawer = program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'O'").ToString();
                cashier.Menu("CASH_DRAWER_HOLD");
                // Declared hold totals: cash 150.00 (the float), certified funds 10.00 and cheque
                // 10.00. These match what the drawer took.
                cashier.Press("Btn_Proceed", (Index(cashier, "MvCdReconPayTypeVMList", "UICSH") + ".Total", "150.00"), (Index(cashier, "MvCdReconPayTypeVMList", "UICEF") + ".Total", "10.00"),
                    (Index(cashier, "MvCdReconPayTypeVMList", "UICHQ") + ".Total", "10.00"));
                cashier.Press("Btn_Proceed");
                cashier.Menu("RECONCILE");
                // The reconcile grid takes "drawer#recon", using the latest reconciliation of this
                // drawer.
                cashier.Press("btnSelect", ("grid_argument", drawer + "#" + program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer)));
                string cash = Index(cashier, "ReconcileCashDrVoList", "UICSH"), funds = Index(cashier, "ReconcileCashDrVoList", "UICEF"), cheque = Index(cashier, "ReconcileCashDrVoList", "UICHQ");
                cashier.Press("Btn_Proceed", (cash + ".UserTotal", "150.00"), (funds + ".UserTotal", "10.00"), (cheque + ".UserTotal", "10.00"), ("CloseCashDrawerFlag", "true"), ("ClosingFloat", "150.00"));
                cashier.Press("Btn_Proceed");
                cashier.Menu("CASH_DR_DEPOSIT");
                cashier.Press("Btn_Proceed");
                cashier.Press("Btn_Proceed");
                Assert.Contains("[I] The deposit is saved.", cashier.Messages());
                return drawer;
            }
        }

        [Fact]
        public void The_drawers_check_details_list_the_certified_funds_and_cheque_payments()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            string drawer = Deposited(cashier);
            cashier.Menu("CASH_DR_INQUIRY");
            cashier.Press("Btn_Search", ("CashDrawerUserId", "ADMIN"), ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today));
            cashier.Press("btnSelect", ("grid_argument", drawer));
            // The drawer's detail grid is keyed by its latest reconciliation id.
            cashier.Press("btnSelect", ("grid_argument", program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer).ToString()));
            cashier.Press("btnCheckDetails");
            Assert.DoesNotContain("[I] No data found for the given criteria.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            // The expected text runs the report's fields together with no spaces, for both the
            // certified funds row and the cheque row.
            Assert.Contains("CertifiedFundsACMETRUCKING10.00" + CashierProgram.Today + "USDChequeDetailsCF58001", text);
            Assert.Contains("ChequeACMETRUCKING10.00" + CashierProgram.Today + "USDChequeDetailsCQ54001", text);
        }

        [Fact]
        public void The_deposit_statement_lists_the_deposited_cheque()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            Deposited(cashier);
            // DEP_ID > 0 keeps only deposited reconciliations, and MAX takes the latest one.
            string deposit = program.Scalar("SELECT MAX(DEP_ID) FROM dbo.MV_CD_RECON WHERE DEP_ID > 0").ToString();
            // The literal is decimal, so this holds only if the scalar returns a decimal 10.00.
            Assert.Equal(10.00m, program.Scalar("SELECT TOTAL_DEPOSIT_AMT_USD FROM dbo.MV_DEPOSIT_PAY_TYPE WHERE PAY_TYPE = 'UICHQ' AND DEP_ID = " + deposit));
            cashier.Menu("REPRINT_DEPOSIT_STATEMENT");
            cashier.Press("ReprintDepositStatement_Proceed", ("BusinessDate", CashierProgram.Today), ("ElecDelType", "D"));
            // The statement grid argument is "deposit#from#to#office", with today for both dates
            // and HQ as the office.
            cashier.Press("grid_select", ("grid_argument", deposit + "#" + CashierProgram.Today + "#" + CashierProgram.Today + "#HQ"));
            Assert.Contains("[I] The Deposit Statement is shown.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("ChequeACMETRUCKING10.00" + CashierProgram.Today + "USDChequeDetailsCQ54001", text);
        }

        [Fact]
        public void The_closed_payment_batch_of_the_deposit_lists_its_drawer_with_the_cash_and_cheques()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            Deposited(cashier);
            cashier.Menu("CLOSED_PAYMENT_BATCH");
            cashier.Press("Proceed", ("DepositDate", CashierProgram.Today), ("ReportType", "S"), ("ElecDevType", "D"));
            // Posts paging and sorting parameters straight to the deposit list. The sixth column
            // (index 5) of the first row holds the row's grid argument, URL-encoded.
            string deposits = cashier.Post("/AdminReport/getDepositListFromDepositDate", ("DepositDate", CashierProgram.Today), ("sColumns", "DEP_ID"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"));
            string argument = System.Net.WebUtility.UrlDecode(System.Text.Json.JsonDocument.Parse(deposits).RootElement.GetProperty("aaData")[0][5].GetString());
            // The page is opened again after the direct post before the row is selected on it.
            cashier.Menu("CLOSED_PAYMENT_BATCH");
            cashier.Press("Proceed", ("DepositDate", CashierProgram.Today), ("ReportType", "S"), ("ElecDevType", "D"));
            cashier.Press("Select", ("grid_argument", argument));
            Assert.Contains("[I] The Payment Batch Report is shown.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            // 170.00 is 150.00 cash plus 10.00 certified funds plus 10.00 cheque.
            Assert.Matches("ADMIN[^A-Z]*170\\.00", text);   // the drawer's row: its total of the cash (150.00), certified funds and cheque (10.00 each)
        }

        [Fact]
        public void A_check_of_a_customer_with_a_bad_check_to_come_is_refused_and_the_cheque_offered()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            // A bad check date seven days ahead is in force on the day of payment.
            program.Execute("UPDATE dbo.MCS_CLIENT SET BAD_CHECK_LAST_DT = '" + DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "' WHERE CAN = " + CashierProgram.Account);
            try
            {
                Pay(cashier, "UICHK", "CK54002");
                // Exactly one message must give the bad check date in MM/dd/yyyy form and name the
                // pay types still offered.
                string refused = Assert.Single(cashier.Messages(), m => m.StartsWith("The customer has a bad check until " + DateTime.Today.AddDays(7).ToString("MM/dd/yyyy") + ": pay the USD amount by "));
                Assert.Contains(",Cheque,", refused);       // UICHQ is not among the refused types, UICHK ('Check') is
                // "Check," must not appear, so UICHK itself is not among the types offered.
                Assert.DoesNotContain("Check,", refused);
            }
            finally
            {
                // Clearing the date in finally keeps the bad check from affecting other tests on
                // the same account.
                program.Execute("UPDATE dbo.MCS_CLIENT SET BAD_CHECK_LAST_DT = NULL WHERE CAN = " + CashierProgram.Account);
            }
        }

        [Fact]
        public void The_bank_deposit_control_sums_the_days_cash_and_its_certified_funds_and_cheque()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            Deposited(cashier);
            cashier.Menu("Bank Deposit Control");
            // The month and year come from today, so the report covers the deposit made by
            // Deposited.
            cashier.Press("PROCEED", ("Month", DateTime.Today.Month.ToString()), ("Year", DateTime.Today.Year.ToString()), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Bank Deposit Control is shown.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            // 150.00 is the day's USD cash, and 20.00 is the two 10.00 certified funds and cheque
            // payments together.
            Assert.Contains("HQ,HEADOFFICE0.000.000.000.00150.0020.00", text);   // the day's USD cash and cheques/drafts
        }
    }
}
