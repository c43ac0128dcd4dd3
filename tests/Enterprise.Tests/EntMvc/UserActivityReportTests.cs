/*
 * Drives the user activity report page and the version info page through a signed-in cashier from
 * the shared CashierProgram fixture, and reads each downloaded report back as text. A report test
 * signs in and opens the USER ACTIVITY menu. It then presses PROCEED with a report type and its
 * dates, checks the page's messages and fetches the PDF from the file download route. Text
 * flattens that PDF into one string with no spaces, so expected values such as ADMINHQ-HEADOFFICE
 * are written run together.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The user activity reports (AdminReport ReportsFTAFuelTaxReports, menu USER ACTIVITY, page _AdminFleetReport)
    /// on today's MCS_USER_ACTIVITY, which signing in and opening the business day wrote: the daily summary and the details
    /// of a user, each as a PDF; an unknown user refused.
    /// </summary>
    [Collection("Cashier program")]
    public class UserActivityReportTests : IClassFixture<CashierProgram>
    {
        /// <summary>
        /// The one CashierProgram that xUnit builds for this class and passes to every test, so
        /// what one test does to it can still hold for the next. Most tests call OpenDayAndDrawer
        /// themselves rather than count on running order.
        /// </summary>
        private readonly CashierProgram program;

        public UserActivityReportTests(CashierProgram program) { this.program = program; }

        /// <summary>
        /// Reads each page's raw content with iTextSharp, pages numbered from 1, and decodes it as
        /// ASCII. It keeps every run between parentheses, the PDF string operands that carry drawn
        /// text, joins them and drops all spaces. Example: operands (ADMIN) and (HQ - HEAD OFFICE)
        /// yield ADMINHQ-HEADOFFICE. A literal holding an escaped closing parenthesis ends its
        /// match early.
        /// </summary>
        private static string Text(byte[] file)
        {
            using var pdf = new PdfReader(file);
            return string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
        }

        [Fact]
        public void The_daily_summary_lists_todays_activity_of_the_user_who_opened_the_day()
        {
            // The day is opened first because the daily summary reads today's activity rows, and
            // opening the day is what writes them.
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("USER ACTIVITY");
            // DLS picks the daily summary, ALL for location and supplement type keeps every row,
            // and D shows the report so the page links to its download.
            cashier.Press("PROCEED", ("ReportType", "DLS"), ("Date", CashierProgram.Today), ("ServiceLocation", "ALL"), ("SupplementType", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", cashier.Page);
            string text = Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            // Date, user and office appear run together because Text removes the spaces between
            // the report's cells.
            Assert.Contains(CashierProgram.Today + "ADMINHQ-HEADOFFICE", text);
            Assert.Contains("HQ-HEADOFFICEHOME", text);   // the enterprise rows' application, plain (was <STRONG>HOME</STRONG>, AppResources lblDefaultTitleEnterprise)
        }

        [Fact]
        public void The_details_by_customer_list_the_accounts_fee_and_an_unknown_account_is_refused()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            // No day is opened here, so the fee invoice supplies the activity this report lists.
            program.InvoiceFee(cashier);                                          // logged under account 500001
            cashier.Menu("USER ACTIVITY");
            // An account with no customer is tried first, so the refusal is checked on the same
            // page before the good request.
            cashier.Press("PROCEED", ("ReportType", "DBC"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("AccountNO", "560009"), ("ElecDevType", "D"));
            Assert.Contains("No customer has this account number.", cashier.Messages());
            cashier.Press("PROCEED", ("ReportType", "DBC"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("AccountNO", CashierProgram.Account.ToString()), ("ElecDevType", "D"));
            Assert.Contains("[I] The Detail By Customer Report is shown.", cashier.Messages());
            Assert.Contains("MISCELLANEOUSFEE", Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));
        }

        /// <summary>A summary for a user with no user id lists the users active in the period (the page's grid call, its
        /// dates as the page shows them); the one picked gets his report.</summary>
        [Fact]
        public void With_no_user_id_the_users_of_the_period_are_listed_and_the_one_picked_is_reported()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("USER ACTIVITY");
            // The same report fields are posted twice, first with PROCEED to reach the user grid
            // and then with the chosen row's key, so they are kept in one array.
            var report = new[] { ("ReportType", "SIN"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "ALL"), ("SupplementType", "ALL"), ("ElecDevType", "D") };
            cashier.Press("PROCEED", report);
            // The grid's data call is posted as the page's script posts it. Its dates are read
            // back from the page's fields rather than reused from the press, so they go in the
            // page's own format.
            string grid = cashier.Post("/AdminReport/BindUserGridForReport", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"), ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"),
                ("ReportType", "SIN"), ("FromDate", cashier.Field("FromDate")), ("ToDate", cashier.Field("ToDate")), ("UserId", ""), ("AppType", "ALL"), ("LocationId", "ALL"));
            // Takes the last quoted cell of ADMIN's row. If no row matches, the result is an empty
            // string and the press below posts an empty argument.
            string user = Regex.Match(grid, "\\[\"ADMIN\",\"AGENCY ADMINISTRATOR\",[^\\]]*\"([^\"]+)\"\\]").Groups[1].Value;     // the row's key, its last cell
            cashier.Menu("USER ACTIVITY");
            // The key comes URL-encoded inside the JSON, so it is decoded before it is posted as
            // grid_argument. The menu is reopened first so the press starts from a fresh page.
            cashier.Press("btnUserGrid", report.Append(("grid_argument", System.Net.WebUtility.UrlDecode(user))).ToArray());
            Assert.Contains("[I] The Summary for Individual User Report is shown.", cashier.Messages());
            Assert.Contains("ADMIN", Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));
        }

        [Fact]
        public void The_details_of_a_user_list_the_business_day_opening_and_an_unknown_user_is_refused()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("USER ACTIVITY");
            cashier.Press("PROCEED", ("ReportType", "DTL"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("UserId", "NOSUCH930"), ("ElecDevType", "D"));
            Assert.Contains("No such user.", cashier.Messages());
            cashier.Press("PROCEED", ("ReportType", "DTL"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("UserId", "ADMIN"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Detail User Activity Report is shown.", cashier.Messages());
            Assert.Contains("BUSINESSDAY", Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));
        }

        /// <summary>
        /// VERSION_INFO: the page's grid, as its script asks its data call (VersionInfo/SelectRecord, the server-side
        /// grid's columns and the page's blank filters), lists the changes that made the data file (DATABASECHANGELOG), one a script.
        /// </summary>
        [Fact]
        public void Version_info_lists_the_scripts_that_made_the_data_file()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("VERSION_INFO");
            Assert.Contains("VersionInfoGrid", cashier.Page);
            // Posts every parameter the server-side grid reads, blank filters included, asking for
            // 25 rows from the first, sorted ascending on the first column.
            string rows = cashier.Grid("/VersionInfo/SelectRecord", ("sEcho", "1"), ("iColumns", "8"), ("sColumns", "RELEASE_ID,DATE_APPLIED,APPLICATION_CD,VERSION_NBR,SCRIPT_NAME,RELEASE_NOTES,LAST_UPD_TS,LAST_UPD_USERID"),
                ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("iSortingCols", "1"), ("ReleaseId", ""), ("ApplicationCd", ""), ("VersionNbr", ""),
                ("ScriptName", ""), ("DateApplied", ""), ("Comment", ""), ("LastUpdTs", ""), ("LastUpdUserid", ""), ("DatabaseType", ""));
            // aaData holds one string array per row, with cells in sColumns order: 0 release id, 2
            // application code, 4 script name, 7 last update user.
            string[][] changes = Newtonsoft.Json.Linq.JObject.Parse(rows)["aaData"].ToObject<string[][]>();
            // Exactly 19 changes are expected, so a script added to the data file changes this
            // count. The page size of 25 keeps all of them in one response.
            Assert.Equal(19, changes.Length);
            Assert.Equal(new[] { "1", "ENT", "01_start.sql" }, new[] { changes[0][0], changes[0][2], changes[0][4] });
            Assert.Contains(changes, c => c[4] == "85_admin.sql" && c[7] == "SYSTEM");
        }
    }
}
