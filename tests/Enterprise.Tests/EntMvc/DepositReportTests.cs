using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Issue 30, the deposit reports (AdminReport ReportsFTAFuelTaxReports, menu DEPOSIT FINANCIAL SUMMARY and Bank Deposit
    /// Control, page _AdminFleetReport) on the day's deposit of ADMIN's drawer (float 150.00 and a 10.00 fee in cash), as the
    /// cash drawer jobs make it; each as a PDF; a period with one date only and a year to come refused.
    /// </summary>
    [Collection("Cashier program")]
    public class DepositReportTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public DepositReportTests(CashierProgram program) { this.program = program; }

        internal static string Text(byte[] file)
        {
            using var pdf = new PdfReader(file);
            return string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
        }

        private CashierProgram.Cashier Deposited()
        {
            CashierProgram.Cashier cashier = program.SignIn();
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
            cashier.Press("PROCEED", ("FromDate", CashierProgram.Today), ("ToDate", ""), ("ElecDevType", "D"));
            Assert.Contains("Enter both the From Date and the To Date, or neither.", cashier.Messages());
            cashier.Press("PROCEED", ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Deposit Financial is shown.", cashier.Messages());
            string text = Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("$0.00$160.00$0.00$0.00$0.00$160.00", text);                 // reconciled 160.00 USD, none due, 160.00 deposited
            Assert.Contains("HQHEADOFFICE", text);
        }

        [Fact]
        public void The_bank_deposit_control_of_the_month_lists_the_offices_deposit_and_a_year_to_come_is_refused()
        {
            CashierProgram.Cashier cashier = Deposited();
            cashier.Menu("Bank Deposit Control");
            cashier.Press("PROCEED", ("Year", (DateTime.Today.Year + 1).ToString()), ("ElecDevType", "D"));
            Assert.Contains("The year cannot be later than the current year.", cashier.Messages());
            cashier.Press("PROCEED", ("Month", DateTime.Today.Month.ToString()), ("Year", DateTime.Today.Year.ToString()), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Bank Deposit Control is shown.", cashier.Messages());
            Assert.Contains("HQ,HEADOFFICE", Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));
        }
    }
}
