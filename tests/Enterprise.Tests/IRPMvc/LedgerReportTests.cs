using System;
using System.Linq;
using System.Text;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 019's ledger report (REPORTS card, LEDGER REPORT) of the supplements paid in a date range: a supplement
    /// billed and paid in cash at 004's cart (PaymentTests' steps), then the daily ledger of today's payments shown as a PDF.
    /// The transmittal of the supplements paid in a period (BATCH PROCESS, TRANSMITTAL), its reports viewed from the page.
    /// The summary ledger of the day's payments; the stale-dated supplements (BATCH PROCESS, STALE DATED SUPPLEMENTS).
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

        [Fact]
        public void The_summary_ledger_of_todays_payments_totals_the_paid_supplements_fees_for_the_office_and_clerk()
        {
            const int can = 523892;
            VehicleTests.Customer(program, can, "SUMMARY LINES");
            IrpSite.User user = PaymentTests.PaidInCash(program, out int invoice, can, "SUMMARY LINES", "1XKAD49X0CJ" + can);
            user.Menu("LEDGER REPORT");
            user.Press("PrintReport", ("ReportType", "S"), ("ServiceLocation", "HQ"), ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today), ("ElecDelType", "D"));
            Assert.Contains("[I] The Summary Ledger is shown.", user.Messages());
            string report = PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));

            // HQ's and ADMIN's totals of the day: each paid tractor's base jurisdiction fee 1020.00 and administration fee 11.00
            // (CAD row), its 488.00 of the other US jurisdictions (USD row, the base left out), for every supplement this site paid today.
            int paid = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_INVOICE WHERE INVOICE_STATUS = 'P'"));
            string day = "HQ" + IrpSite.Today + IrpSite.Today + "ADMIN";
            Assert.Contains(day + "CA" + (1020 * paid).ToString("0.00") + "0" + (11 * paid).ToString("0.00"), report);
            Assert.Contains(day + "US" + (488 * paid).ToString("0.00"), report);
        }

        [Fact]
        public void The_stale_dated_supplements_batch_reports_the_open_supplement_of_an_expired_fleet_and_019_goes_on()
        {
            const int can = 523893;
            VehicleTests.Customer(program, can, "STALE LINES");
            IrpSite.User user = program.SignIn();
            DateTime expiry = new DateTime(DateTime.Today.Year - 1, DateTime.Today.Month, 1).AddDays(-1);   // the fleet page takes a fleet that expired a year ago
            program.AccountWithFleet(user, can, null, "FOR", ("FltEffDate", expiry.AddDays(1).AddYears(-1).ToString("MM/dd/yyyy")), ("FltExpDate", expiry.ToString("MM/dd/yyyy")));
            Assert.Equal("O", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can));   // its new account supplement, left open

            user.Menu("BATCH PROCESS");
            user.Press("Proceed", ("BatchProcess", "STALE_DATED_SUPPLEMENTS"));
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'STALE_DATED_SUPPLEMENTS' AND STATUS <> 'P'")) == 0; i++) System.Threading.Thread.Sleep(200);
            Assert.Equal("C", program.Scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'STALE_DATED_SUPPLEMENTS'"));

            // The run's report (View Report, as the transmittal's), 019 answering after the run: the fleet, its expiry, the supplement.
            // The grid lists the newest file first (its name's time is on a 12-hour clock, so the names don't sort by time).
            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "STALE_DATED_SUPPLEMENTS"));
            user.Press("ViewReport");
            string path = System.Text.Json.JsonDocument.Parse(user.Grid("/IRP/BatchProcesses/fillGridViewJquery", ("BatchProcess", "STALE_DATED_SUPPLEMENTS"), ("OperationCode", ""),
                ("btnClick", "VIEWREPORT"), ("pageFrom", "BATCH PROCESS"))).RootElement.GetProperty("aaData").EnumerateArray().First()[2].GetString();
            user.Get("/IRP/BatchProcesses/ReportDisplayGridSelect?reportPath=" + Uri.UnescapeDataString(path));
            string report = PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("0010" + expiry.ToString("dd/MM/yyyy") + "AAC" + can + "AAO", report);   // fleet 001, supplement 0, its type, account, account and fleet A, supplement O
        }

        [Fact]
        public void The_transmittal_of_todays_payments_reports_the_paid_supplement_to_each_jurisdiction_and_lists_it_to_be_remitted()
        {
            const int can = 523811;
            VehicleTests.Customer(program, can, "TRANSMIT LINES");
            IrpSite.User user = PaymentTests.PaidInCash(program, out int invoice, can, "TRANSMIT LINES", "1XKAD49X0CJ" + can);

            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "TRANSMITTAL"));
            Assert.Contains("4 - ALL", user.Text);   // its operations (TRANSOP)
            user.Press("Proceed", ("OperationCode", "4"), ("FrmDate", IrpSite.Today), ("ToDate", IrpSite.Today));
            Assert.Contains("[I] The batch process has been started.", user.Messages());
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'TRANSMITTAL' AND STATUS <> 'P'")) == 0; i++) System.Threading.Thread.Sleep(200);
            Assert.Equal("C", program.Scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'TRANSMITTAL'"));

            // The run's files listed by View Report (the page's grid call), each shown as its link shows it.
            byte[] report(string prefix)
            {
                user.Menu("BATCH PROCESS");
                user.Press("SelectChanged", ("BatchProcess", "TRANSMITTAL"));
                user.Press("ViewReport");
                string path = System.Text.Json.JsonDocument.Parse(user.Grid("/IRP/BatchProcesses/fillGridViewJquery", ("BatchProcess", "TRANSMITTAL"), ("OperationCode", "4"),
                    ("btnClick", "VIEWREPORT"), ("pageFrom", "BATCH PROCESS"))).RootElement.GetProperty("aaData").EnumerateArray()
                    .Where(r => r[1].GetString().StartsWith(prefix)).OrderByDescending(r => r[1].GetString()).First()[2].GetString();
                user.Get("/IRP/BatchProcesses/ReportDisplayGridSelect?reportPath=" + Uri.UnescapeDataString(path));
                return user.Download("/IRP/General/ProcessRequest/FileReportDownload" + (prefix.StartsWith("Records") ? "?getFile=Y" : ""));
            }
            string period = DateTime.Today.ToString("ddMMyy") + "_" + DateTime.Today.ToString("ddMMyy") + "_";
            string notice = PdfText(report("Uniform_Notice_Report_" + period));
            Assert.Contains(can + "4ELMST", notice);             // the account at its physical address
            Assert.Contains("$1,020.00", notice);                // paid to OH (and 488.00 to IN) for the tractor
            Assert.Contains("$488.00", notice);
            string remitted = Encoding.ASCII.GetString(report("RecordsToBeRemitted_" + DateTime.Today.ToString("dd.MM.yyyy")));
            Assert.Contains(can.ToString("000000000") + "0001", remitted);
            Assert.Contains("AAC" + invoice.ToString("000000000"), remitted);
        }
    }
}
