using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The daily receipts / cancelled payment fee code report (AdminReport CancelPaymentFeecodeDistributionReport,
    /// view AdminDailyRecieptReportView): asked for from the menu for today, all application types, shown as a PDF of the
    /// dates asked for. Only 019's IRP payment cancel writes MV_INVOICE_PAY_CANCEL, so with none the page says no data found.
    /// </summary>
    public class CancelPaymentFeeCodeReportTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public CancelPaymentFeeCodeReportTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_cancelled_payment_fee_code_report_of_today_is_a_pdf()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("CANCEL_PAYMENT_FEE_CODE_DISTRIBUTION");
            cashier.Press("FeeCodeCancelPaymentReportSearchProceedBtn", ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("SupplementType", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] No data found for the given criteria.", cashier.Messages());
            Assert.Contains("General/ProcessRequest/FileReportDownload", cashier.Page);
            using var pdf = new PdfReader(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
            Assert.Contains(CashierProgram.Today + CashierProgram.Today, text);   // ReportInfo's FromDate and ToDate
            Assert.Contains("CancelPaymentFeesInfo", text);
        }
    }
}
