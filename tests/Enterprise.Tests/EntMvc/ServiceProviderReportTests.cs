using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The admin report family's service provider account list (AdminReport ServiceProviderAccountListReport):
    /// a service provider (client type S) reporting for an IRP fleet, the report asked for from the menu by the fleets'
    /// expiry year, its PDF fetched through the page's download and opened; asked for with no criterion, refused.
    /// </summary>
    public class ServiceProviderReportTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public ServiceProviderReportTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_service_provider_report_of_a_year_lists_the_fleets_a_provider_reports_for()
        {
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600001, 1, 'F', 600600600, 'A', 'S', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600001, 1, 'ROADSIDE PERMITS', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_STATUS_IND, REGISTRANT_NAME, FL_DBA_NAME, SRVC_PRVDR_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(500001, 1, 2027, 12, 'A', 'ACME TRUCKING', 'ACME', 600001, '2026-01-01', 'TEST'), (500001, 2, 2027, 12, 'A', 'ACME TRUCKING', 'ACME WEST', NULL, '2026-01-01', 'TEST')");
            CashierProgram.Cashier clerk = program.SignIn();
            clerk.Menu("SERVICE_PROVIDER_ACCOUNT_LIST");
            clerk.Press("PROCEED", ("FleetExpYear", "2027"), ("ElecDevType", "D"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", clerk.Page);
            using var pdf = new PdfReader(clerk.Download("/General/ProcessRequest/FileReportDownload"));
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
            Assert.Contains("600001", text);
            Assert.Contains("ROADSIDEPERMITS", text);
            Assert.Contains("ACME", text);
            Assert.DoesNotContain("ACMEWEST", text);                         // the fleet no provider reports for

            clerk.Menu("SERVICE_PROVIDER_ACCOUNT_LIST");
            clerk.Press("PROCEED", ("ElecDevType", "D"));
            Assert.Contains("Enter at least one search criterion.", clerk.Messages());
        }
    }
}
