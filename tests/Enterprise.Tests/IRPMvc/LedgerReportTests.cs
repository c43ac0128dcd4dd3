using System;
using System.Linq;
using System.Text;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Issue 37: 019's ledger report (REPORTS card, LEDGER REPORT) of the supplements paid in a date range: a supplement
    /// billed and paid in cash at 004's cart (PaymentTests' steps), then the daily ledger of today's payments shown as a PDF.
    /// </summary>
    [Collection("IRP site")]
    public class LedgerReportTests : IClassFixture<LedgerReportTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public LedgerReportTests(Counter counter) { program = counter.Site; }

        internal static string PdfText(byte[] file)
        {
            using var pdf = new iTextSharp.text.pdf.PdfReader(file);
            return string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => System.Text.RegularExpressions.Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
        }

        [Fact]
        public void The_daily_ledger_of_todays_payments_lists_the_paid_supplement_with_its_fees()
        {
            IrpSite.User user = PaymentTests.PaidInCash(program, out int invoice);
            user.Menu("LEDGER REPORT");
            user.Press("PrintReport", ("ReportType", "D"), ("ServiceLocation", "HQ"), ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today), ("ElecDelType", "D"));
            Assert.Contains("IRP/General/ProcessRequest/FileReportDownload", user.Page);
            string report = PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));

            // The supplement's row: account 500001, fleet 001, paid by ADMIN at HQ; its fees as paid (the tractor's 1508.00 of US
            // jurisdictions, 1020.00 of them the base jurisdiction's, and the administration fee 11.00).
            Assert.True(report.Contains("HQ") && report.Contains("ADMIN500001001"), report);
            Assert.Contains("1020.00", report);
            Assert.Contains("11.00", report);
            Assert.Contains("1508.00", report);
        }
    }
}
