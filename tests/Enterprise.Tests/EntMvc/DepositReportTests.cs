/*
 * Tests the deposit financial summary and bank deposit control reports by driving the cashier
 * pages through a CashierProgram and reading the downloaded PDFs as text. The first two tests
 * share the class fixture, so the day's deposit is made once by Deposited and reused, whichever
 * test runs first. Each report is first posted with bad input to see it refused, then with valid
 * input, and its PDF is flattened by Text for substring checks. The last test builds its own
 * program so that its cash and cheque deposit is totalled apart from the shared one.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The deposit reports (AdminReport ReportsFTAFuelTaxReports, menu DEPOSIT FINANCIAL SUMMARY and Bank Deposit
    /// Control, page _AdminFleetReport) on the day's deposit of ADMIN's drawer (float 150.00 and a 10.00 fee in cash), as the
    /// cash drawer jobs make it; each as a PDF; a period with one date only and a year to come refused.
    /// </summary>
    [Collection("Cashier program")]
    public class DepositReportTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public DepositReportTests(CashierProgram program) { this.program = program; }

        /// <summary>
        /// Reads each page's content stream as ASCII, takes every parenthesised string operand,
        /// joins them over all pages and removes spaces, so assertions compare run-together text
        /// such as "HQHEADOFFICE".
        /// </summary>
        internal static string Text(byte[] file)
        {
            using var pdf = new PdfReader(file);
            // PDF pages are numbered from 1 to NumberOfPages.
            return string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
        }

        private CashierProgram.Cashier Deposited()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            // With no recon row yet holding a positive DEP_ID the maximum is not an int, so the
            // drawer is reconciled and deposited here; otherwise the existing deposit is used.
            if (!(program.Scalar("SELECT MAX(DEP_ID) FROM dbo.MV_CD_RECON WHERE DEP_ID > 0") is int))
            {
                new CashDrawerCloseTests(program).Reconcile(cashier);
                cashier.Menu("CASH_DR_DEPOSIT");
                cashier.Press("Btn_Proceed");
                cashier.Press("Btn_Proceed");
            }
            return cashier;
        }

        [Fact]
        public void The_deposit_financial_summary_totals_the_days_deposit_and_a_period_of_one_date_is_refused()
        {
            CashierProgram.Cashier cashier = Deposited();
            cashier.Menu("DEPOSIT FINANCIAL SUMMARY");
            // A From Date with no To Date is refused before any report is built.
            cashier.Press("PROCEED", ("FromDate", CashierProgram.Today), ("ToDate", ""), ("ElecDevType", "D"));
            Assert.Contains("Enter both the From Date and the To Date, or neither.", cashier.Messages());
            cashier.Press("PROCEED", ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Deposit Financial is shown.", cashier.Messages());
            string text = Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            // The 160.00 is the 150.00 float plus the 10.00 cash fee.
            Assert.Contains("$0.00$160.00$0.00$0.00$0.00$160.00", text);                 // reconciled 160.00 USD, none due, 160.00 deposited
            Assert.Contains("HQHEADOFFICE", text);
        }

        [Fact]
        public void The_bank_deposit_control_of_the_month_lists_the_offices_deposit_and_a_year_to_come_is_refused()
        {
            CashierProgram.Cashier cashier = Deposited();
            cashier.Menu("Bank Deposit Control");
            // Next year is refused with no month given.
            cashier.Press("PROCEED", ("Year", (DateTime.Today.Year + 1).ToString()), ("ElecDevType", "D"));
            Assert.Contains("The year cannot be later than the current year.", cashier.Messages());
            cashier.Press("PROCEED", ("Month", DateTime.Today.Month.ToString()), ("Year", DateTime.Today.Year.ToString()), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Bank Deposit Control is shown.", cashier.Messages());
            // Here the office code and name come out separated by a comma.
            Assert.Contains("HQ,HEADOFFICE", Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));
        }

        /// <summary>
        /// A drawer that took cash and a cheque, held, reconciled and deposited at the totals the system has; BANK
        /// DEPOSIT CONTROL's totals hold both (saved reconciled as deposited, no correction takes the cash back out).
        /// </summary>
        [Fact]
        public void The_bank_deposit_control_totals_a_deposits_cash_and_cheque()
        {
            // A separate program keeps this drawer's cheque out of the shared fixture's deposit.
            using var own = new CashierProgram();
            CashierProgram.Cashier cashier = own.SignIn();
            own.OpenDayAndDrawer();
            // Two 10.00 fees: one in cash with no payment number, one by cheque numbered 555.
            foreach (var pay in new[] { ("UICSH", ""), ("UICHQ", "555") })
            {
                own.ToPaymentCollection(cashier, own.InvoiceFee(cashier));
                cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", pay.Item1), ("paymentVos[0].PaymentNo", pay.Item2), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
                cashier.Press("PAYMENT_CONFIRM");
            }
            // The newest drawer is the one just used.
            string drawer = own.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR").ToString();
            (string, string)[] counted(string list, string total, decimal cash) => cashier.Form().Item2.Where(f => Regex.IsMatch(f.Item1, "^" + list + "\\[\\d+\\]\\.SystemTotal$"))
                .Select(f => (f.Item1.Replace("SystemTotal", total), (decimal.Parse(f.Item2) + (f.Item1.Contains("[0]") ? cash : 0m)).ToString("0.00"))).ToArray();
            cashier.Menu("CASH_DRAWER_HOLD");
            // The hold is counted at the system totals plus the 150.00 float.
            cashier.Press("Btn_Proceed", counted("MvCdReconPayTypeVMList", "Total", 150m));
            cashier.Press("Btn_Proceed");
            cashier.Menu("RECONCILE");
            // The drawer is picked by its id and its newest recon id, joined by "#".
            cashier.Press("btnSelect", ("grid_argument", drawer + "#" + own.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer)));
            // Reconciled at the system totals, closing the drawer with the same 150.00 float.
            cashier.Press("Btn_Proceed", counted("ReconcileCashDrVoList", "UserTotal", 0m).Append(("CloseCashDrawerFlag", "true")).Append(("ClosingFloat", "150.00")).ToArray());
            cashier.Press("Btn_Proceed");
            cashier.Menu("CASH_DR_DEPOSIT");
            cashier.Press("Btn_Proceed");
            cashier.Press("Btn_Proceed");
            cashier.Menu("Bank Deposit Control");
            cashier.Press("PROCEED", ("Month", DateTime.Today.Month.ToString()), ("Year", DateTime.Today.Year.ToString()), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("230.000.000.00160.0010.00170.00", Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));   // report 23: no CAD; USD cash 160.00, cheque 10.00, net 170.00
        }
    }
}
