using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The escrow reports (AdminReport AdminReportsEscrowActivityReport) on an escrow the escrow deposit job
    /// wrote: the report asked for from the menu for today, its PDF fetched through the page's download and opened.
    /// </summary>
    public class EscrowReportTests
    {
        /// <summary>The escrow detail report of today for the account, its PDF's text as drawn (spaces left out).</summary>
        private static string detailReport(CashierProgram.Cashier clerk)
        {
            clerk.Menu("ESCROW_REPORTS");
            clerk.Press("FORM_BUTTON_ESCROW_PAYMENTS_ESCROW_REPORT_SLB_PROCEED", ("ReportType", "DTR"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today),
                ("AccountNO", "500001"), ("SupplementType", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", clerk.Page);
            using var pdf = new PdfReader(clerk.Download("/General/ProcessRequest/FileReportDownload"));
            return string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
        }

        [Fact]
        public void The_escrow_detail_report_lists_the_days_escrow_deposit_and_then_its_refund()
        {
            using var program = new CashierProgram(permitService: true);
            CashierProgram.Cashier clerk = EscrowRefundTests.escrow(program);
            string deposit = detailReport(clerk);
            Assert.Contains("500001", deposit);
            Assert.Contains("250.00", deposit);
            Assert.DoesNotContain("PRE-PAIDTOREFUND", deposit);

            EscrowRefundTests.refund(clerk, "100.00");
            string refund = detailReport(clerk);
            Assert.Contains("PRE-PAIDTOREFUND", refund);
            Assert.Contains("100.00", refund);
        }
    }
}
