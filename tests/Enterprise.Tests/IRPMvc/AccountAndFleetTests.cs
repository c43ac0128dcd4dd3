/*
 * Runs the IRP web site end to end through the IrpSite fixture, which is shared by every test in
 * the "IRP site" collection, so those tests run one after another on one database. A test signs in
 * to get an IrpSite.User, which keeps the last page, text and address. It gives the user accounts
 * with AccountWithFleet, moves by menu names and button ids, and posts the grid data calls in
 * DataTables' legacy sEcho/iDisplayStart form. Results are checked in the pages and straight in
 * the database with Scalar and Execute. Because rows persist between tests, the setup that inserts
 * a user checks first whether it already exists.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>IRP accounts and fleets, from 004's sign-in and 019's menu (IrpSite).</summary>
    [Collection("IRP site")]
    public class AccountAndFleetTests : IClassFixture<IrpSite>
    {
        /// <summary>
        /// The fixture is built once by xUnit and handed to the constructor of every test in the
        /// class.
        /// </summary>
        private readonly IrpSite program;

        public AccountAndFleetTests(IrpSite program) { this.program = program; }

        [Fact]
        public void Each_customer_is_made_an_account_and_its_first_fleet_is_registered_under_a_new_fleet_RIN()
        {
            IrpSite.User user = program.SignIn();
            // Each customer goes through the same account-and-first-fleet flow before any is
            // checked.
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(user, can);

            foreach (int can in IrpSite.Customers)
            {
                Assert.Equal("A", program.Scalar("SELECT AC_STAT_IND FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = " + can));
                Assert.Equal("FOR", program.Scalar("SELECT FL_CARRIER_TYPE_IND FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can + " AND FL_NBR = 1"));
                Assert.Equal("A", program.Scalar("SELECT FL_STATUS_IND FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can + " AND FL_NBR = 1"));   // the new fleet page's status
            }
            // The count covers the whole table, not just these accounts, so another fleet given a
            // RIN in the shared database would change it.
            Assert.Equal(2, Convert.ToInt32(program.Scalar("SELECT COUNT(DISTINCT FL_RIN) FROM dbo.MCS_IR_FL WHERE FL_RIN > 0")));
        }

        [Fact]
        public void A_customer_without_a_parent_RIN_is_refused_an_account()
        {
            // Customer 500003 gets a client row and a business row but nothing that gives it a
            // parent RIN, which is the case under test.
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500003, 1, 'F', 111222333, 'A', 'B', 'ENT', 'B', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500003, 1, 'NO RIN FREIGHT', '2026-01-01', 'TEST');");
            IrpSite.User user = program.SignIn();
            user.Menu("NEW ACCOUNT");
            Assert.Matches("id=\"TBL_FOOT_SEARCH\"[^>]*value=\"Search\"", user.Page);   // the button's text, AppResources btnTBL_FOOT_SEARCH (was its name)
            // The second element of each pair is posted as the named form field with the button.
            user.Press("TBL_FOOT_SEARCH", ("AccountNo", "500003"));

            Assert.Contains("This account cannot be processed for IRP: the customer has no parent RIN.", user.Text);
            Assert.Contains("Licensing system transaction E5 enquiry: The registrant is not found.", user.Text);   // the licensing stand-in's REG0001 (was the bare "E5")
            // The refusal leaves the user on the account search page, and no IRP client row is
            // written.
            Assert.EndsWith("/IRPAccount/ProcessRequest/IRPAccountSearch", user.Address);
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 500003")));
        }

        [Fact]
        public void Account_inquiry_lists_the_account_and_its_view_shows_it()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500002);
            user.Menu("ACCOUNTINQUIRY");
            user.Press("BTN_NX_NEXT", ("AccountNo", "500002"));
            // iSortCol_0 "1" indexes sColumns ",CAN", whose empty first entry makes column 1 CAN,
            // sorted descending; start 0 and length 10 ask for the first page of ten.
            string grid = user.Post("/IRP/IRPAccount/getAcctListForEnq", ("AccountNo", "500002"), ("sEcho", "1"), ("sColumns", ",CAN"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"), ("iDisplayStart", "0"), ("iDisplayLength", "10"));

            Assert.Contains("\"500002\",\"987654321\",\"000005002\",\"ZENITH HAULING\",\"ZENITH\",", grid);
            // The cell just after "A - ACTIVE" in the row is the id that AccountView takes.
            user.Get("/IRP/IRPAccount/ProcessRequest/AccountView?id=" + Regex.Match(grid, "\"A - ACTIVE\",\"([^\"]+)\"").Groups[1].Value);
            Assert.Contains("name=\"LegalName\" type=\"hidden\" value=\"ZENITH HAULING\"", user.Page);
            Assert.Contains("name=\"USDOTNo\" type=\"hidden\" value=\"001500002\"", user.Page);
        }

        [Fact]
        public void Account_inquiry_shows_the_found_accounts_tree_and_each_rows_tree()
        {
            IrpSite.User user = program.SignIn();
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(user, can);
            user.Menu("ACCOUNTINQUIRY");
            user.Press("BTN_NX_NEXT", ("AccountNo", "500001"));
            foreach (int can in IrpSite.Customers)
            {
                // The grid's JSON carries both the page-level tree key, ValueForTree, and the
                // rows, aaData, whose ninth cell is the row's tree link.
                var found = System.Text.Json.JsonDocument.Parse(user.Grid("/IRP/IRPAccount/getAcctListForEnq", ("AccountNo", can.ToString()), ("sEcho", "1"), ("sColumns", ",CAN"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"), ("iDisplayStart", "0"), ("iDisplayLength", "10"))).RootElement;
                // one row: the page's script asks its tree; the row's tree button (a javascript: link, its key percent-decoded) asks its key,
                // MainMenu and the account (it answered 500: read as a fleet's key)
                foreach (string args in new[] { found.GetProperty("ValueForTree").GetString(), Uri.UnescapeDataString(found.GetProperty("aaData")[0][8].GetString()) })
                {
                    // The tree answer is a JSON string wrapping HTML, so it is parsed and
                    // unwrapped before the text checks.
                    string tree = System.Text.Json.JsonDocument.Parse(user.Post("/IRP/PVTreeView/getTreeView", ("args", args))).RootElement.GetString();
                    Assert.Contains(">Account No - " + can + "</a>", tree);
                    // The fleet's expiry year is read from the database, so the check does not
                    // depend on what AccountWithFleet chose.
                    Assert.Contains("Year-" + program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can), tree);   // its fleet's year
                }
            }
        }

        [Fact]
        public void An_internet_users_tree_pages_list_his_own_accounts_supplements_and_not_another_accounts()
        {
            IrpSite.User admin = program.SignIn();
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(admin, can);
            // A carrier's internet user (role INTERNETUSER) of account 500002, made as 02_security.sql makes WEBUSER, with the web user's menu.
            if (Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MV_USER WHERE USER_ID = 'NETUSER'")) == 0)
                program.Execute("INSERT INTO dbo.MV_ROLE (ROLE_ID, ROLE_NAME, ROLE_DESC, ROLE_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (90, 'INTERNETUSER', 'INTERNETUSER', 'N', '2000-01-01', 'SYSTEM');"
                    + "INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) SELECT 90, TAB_ID, '2000-01-01', 'SYSTEM' FROM dbo.MV_ROLE_TAB WHERE ROLE_ID = 2;"
                    + "INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) SELECT 90, FUNCTION_ID, '2000-01-01', 'SYSTEM' FROM dbo.MV_ROLE_FUNCTION WHERE ROLE_ID = 2;"
                    + "INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                    + "('NETUSER', 'ZENITH WEB USER', 'W', 'A', '2000-01-01', 'E', 0, 'N', 500002, 'WEB', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');"
                    + "INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, USER_SECRET_QUESTION, USER_SECRET_ANSWER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                    + "('NETUSER', '2000-01-01', 'Net#2000', 'N', 'OFFICE', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');"
                    + "INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES ('NETUSER', 90, 'WEB', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');");
            // A user made directly is not signed in, so it goes through the Login and Agree pages
            // itself.
            var user = new IrpSite.User(program);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "NETUSER"), ("Password", "Net#2000"));
            user.Press("Agree");
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            // Landing on the IRP default page shows the internet user's sign-in was carried over
            // to the IRP site.
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", user.Address);

            // The tree's Next>> link under a fleet's supplements (its key in plain text: account, year, fleet, month, the first row).
            string Supplements(int can) => System.Text.Json.JsonDocument.Parse(user.Post("/IRP/PVTreeView/insertNodes", ("args", string.Join("\u0080", "SupplementExpand", can, "year",
                program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can), "Fleet", 1, "Month", program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can),
                "Supp", 0, "StartIndex", 1, "Tot", 0)))).RootElement.GetProperty("one").GetString();
            Assert.Contains("Supplement/ProcessRequest/SupplementInquiry?id=", Supplements(500002));
            // The same call for another carrier's account answers an empty string, so the check is
            // per account and not per page.
            Assert.Equal("", Supplements(500001));   // another carrier's account: nothing (was its supplements)
        }

        [Fact]
        public void Update_account_saves_the_account_page_as_changed()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500001);
            user.Menu("UPDATE ACCOUNT");
            user.Press("BTN_NX_NEXT", ("AccountNo", "500001"));
            // Ticking NoSuspention must be saved as NO_SUSP_F "Y".
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("NoSuspention", "true"));
            user.Press("BUTTON_PROCEED");

            Assert.Contains("Account 500001 has been updated.", user.Text);
            Assert.Equal("Y", program.Scalar("SELECT NO_SUSP_F FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 500001"));
        }

        [Fact]
        public void Update_account_keeps_the_certified_cheque_date_the_first_fleet_set()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500002);
            // The date is read before the update so that the save can be shown to leave it
            // unchanged.
            DateTime date = Convert.ToDateTime(program.Scalar("SELECT BAD_CHECK_LAST_DT FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 500002"));   // the fleet's expiry
            user.Menu("UPDATE ACCOUNT");
            user.Press("BTN_NX_NEXT", ("AccountNo", "500002"));
            Assert.Contains("value=\"" + date.ToString("MM/dd/yyyy") + "\"", user.Page);   // the application's date format
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED");
            // Proceeding must raise no validation message, since the date is passed back as the
            // page showed it.
            Assert.Empty(user.Messages());
            user.Press("BUTTON_PROCEED");

            Assert.Contains("Account 500002 has been updated.", user.Text);
            Assert.Equal(date, Convert.ToDateTime(program.Scalar("SELECT BAD_CHECK_LAST_DT FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 500002")));
        }

        [Fact]
        public void Fleet_inquiry_lists_the_fleet_and_its_view_shows_it()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500001);
            user.Menu("FLEETINQUIRY");
            user.Press("Proceed", ("AccountNo", "500001"));
            Assert.Contains("Fleet/getFleetListForEnq", user.Page);          // the page draws the fleets found, each with its link to the fleet
            Assert.Contains("Fleet/ProcessRequest/FleetView?id=", user.Page);
            // The leading comma leaves column 0 empty, so iSortCol_0 "1" sorts on ACCOUNT_NBR,
            // ascending.
            string grid = user.Grid("/IRP/Fleet/getFleetListForEnq", ("AccountNo", "500001"), ("sEcho", "1"), ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,NAME,FL_DBA_NAME,FL_CARRIER_TYPE_IND,TIN,FL_CVOR"),
                ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("iDisplayStart", "0"), ("iDisplayLength", "10"));

            Assert.Contains("\"500001\",\"001\"", grid);
            Assert.Contains("\"ACME TRUCKING\",\"ACME\",\"FOR\"", grid);
            // The regex needs a quoted value of at least twenty characters right before "]]",
            // which is the last cell of the last row.
            user.Get("/IRP/Fleet/ProcessRequest/FleetView?id=" + Regex.Match(grid, "\"([^\"]{20,})\"\\]\\]").Groups[1].Value);   // the row's link: its last cell
            Assert.Contains("JOHN SMITH", user.Page);
            Assert.Contains("OH123456789", user.Page);
        }

        /// <summary>A 004 grid's data call as the page's script posts it (its criteria, DataTables' paging), the rows.</summary>
        static System.Text.Json.JsonElement Rows(IrpSite.User user, string call, params (string, string)[] criteria) =>
            System.Text.Json.JsonDocument.Parse(user.Post("/Enterprise/" + call, criteria.Concat(new[] { ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"),
                ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc") }).ToArray())).RootElement.GetProperty("aaData");

        [Fact]
        public void The_customer_page_lists_the_account_s_fleet_and_its_permit_lists_answer()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500001);
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=CLIENTINQUIRY&tabId=11");
            // Every criterion but the account number is blank, and history is off.
            var found = Rows(user, "Customer/getCustListForEnq", ("AccountNo", "500001"), ("USDOT", ""), ("BN", ""), ("ParentRin", ""), ("NscNumber", ""), ("LegalName", ""), ("ClientType", ""), ("DbaName", ""), ("HistCheck", "False"));
            // The row's last cell is the id that CustomerNewUpdate takes.
            user.Get("/Enterprise/Customer/ProcessRequest/CustomerNewUpdate?id=" + found[0][found[0].GetArrayLength() - 1].GetString());   // the row's link

            Assert.Contains("Customer/getFleetDetails", user.Page);
            Assert.StartsWith("[\"001\",\"Active\",", Rows(user, "Customer/getFleetDetails", ("AccountNo", "500001"))[0].GetRawText());
            // An account with no permits must answer an empty row array from both permit calls.
            Assert.Equal(0, Rows(user, "Customer/GetPermitVehicleDets", ("AccountNo", "500001")).GetArrayLength());   // no permit account: none, and no invalid column
            Assert.Equal(0, Rows(user, "Customer/GetActivePermits", ("AccountNo", "500001")).GetArrayLength());
        }

        [Fact]
        public void The_new_fleet_s_supplement_is_a_pending_transaction_that_the_dashboard_resumes_and_the_customer_360_lists_the_fleet()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500002);
            // Single throws unless exactly one pending row has account 500002 in cell 2; cell 3
            // holds the name and cell 7 the Select argument.
            var pending = Rows(user, "Dashboard/GetPendingTransactions").EnumerateArray().Single(r => r[2].GetString() == "500002");
            Assert.Equal("ZENITH HAULING", pending[3].GetString());
            // The config's three address keys are rewritten with regexes to point at the local
            // machine and the fixture's two ports, since the resume step calls the IRP site's own
            // API.
            string shipped = System.IO.File.ReadAllText(program.IrpConfig);   // WIP asks 019's own API: README's addresses, as AuditTests puts them
            System.IO.File.WriteAllText(program.IrpConfig, Regex.Replace(Regex.Replace(Regex.Replace(shipped, "key=\"InternalUrlForRestApi\" value=\"[^\"]*\"", "key=\"InternalUrlForRestApi\" value=\"http://localhost\""),
                "key=\"IRPPath\" value=\"[^\"]*\"", "key=\"IRPPath\" value=\":" + program.IrpPort + "/IRP\""), "key=\"EntPath\" value=\"[^\"]*\"", "key=\"EntPath\" value=\":" + program.WebPort + "/Enterprise\""));
            // The finally puts back the shipped file even if a press fails, so later tests see the
            // config as shipped.
            try
            {
                user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP_FUNCTIONS_DASHBOARD&tabId=11");
                user.Press("ACTION_PROOFOFCHARGE", ("grid_target", "PendingTransactionsGrid"), ("grid_argument", pending[7].GetString()));   // the row's Select
            }
            finally { System.IO.File.WriteAllText(program.IrpConfig, shipped); }

            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);   // the supplement resumed at its distance
            Assert.Contains("value=\"500002\"", user.Page);

            // In the summary row, cell 0 is the fleet number and cell 6 the argument its Select
            // posts.
            var fleet = Rows(user, "Dashboard/GetIRPSummaryWidgetDets", ("AccountNo", "500002"))[0];
            Assert.Equal("001", fleet[0].GetString());
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=CUST_DASHBOARD&tabId=11");
            user.Press("ACTION_CONTINUE", ("Can", "500002"));
            user.Press("ACTION_PROOFOFCHARGE", ("grid_target", "IRPSummaryGrid"), ("grid_argument", fleet[6].GetString()));
            Assert.Contains("Account No [500002], Fleet No. [001]", user.Text);                // on 019, the fleet picked
        }

        [Fact]
        public void A_menu_item_given_to_the_role_shows_on_the_landing_page_once_the_app_caches_are_refreshed()
        {
            // Signing in caches the role's menus, under its role name, before the new item exists.
            program.SignIn();   // the role's menus cached (under its role name)
            // Function, tab and both role links for role 1 all use id 950, under tab parent 3900.
            program.Execute("INSERT INTO dbo.CD_FUNCTION (FUNCTION_ID, FUNCTION_TXT, FUNCTION_URL, FUNCTION_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (950, 'IRPADM CACHED ITEM', 'BatchProcesses;displayPage=BatchProcessInquiry', 'N', '2000-01-01', 'TEST');"
                + "INSERT INTO dbo.CD_TAB (TAB_ID, TAB_NAME, TAB_LEVEL, TAB_PARENT, TAB_SEQ_NBR, FUNCTION_ID, APPLICATION_TYPE, TAB_DISABLED_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (950, 'IRPADM CACHED ITEM', 4, 3900, 9, 950, 'IRP', 'N', '2000-01-01', 'TEST');"
                + "INSERT INTO dbo.MV_ROLE_TAB (ROLE_ID, TAB_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 950, '2000-01-01', 'TEST');"
                + "INSERT INTO dbo.MV_ROLE_FUNCTION (ROLE_ID, FUNCTION_ID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 950, '2000-01-01', 'TEST');");
            // The cached menu is still used, so the new item is missing until the cache is
            // cleared.
            Assert.DoesNotContain("IRPADM CACHED ITEM", program.SignIn().Page);

            // The DELETE names the MenuPattern cache and its ADMINISTRATOR key, and carries a
            // Referer of the IRP site's own root; .Result waits for the call synchronously.
            var refresh = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Delete, "http://localhost:" + program.IrpPort + "/IRP/api/refreshAppCaches/delete?referenceName=MenuPattern&key1Desc=ADMINISTRATOR");
            refresh.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");
            Assert.True(new System.Net.Http.HttpClient().SendAsync(refresh).Result.IsSuccessStatusCode);
            Assert.Contains("IRPADM CACHED ITEM", program.SignIn().Page);
        }

        [Fact]
        public void The_health_page_reports_the_database_reachable()
        {
            // The health page is read without signing in; Get returns the body and also keeps it
            // as Page.
            var user = new IrpSite.User(program);
            Assert.Contains("\"label\":\"DB check fine\"", user.Get("/IRP/api/HealthInfo/getApplicationHealthInfo"));
            Assert.Contains("\"applicationName\":\"IRP Service\"", user.Page);
        }
    }

    /// <summary>
    /// Only names the collection, so classes marked with it share one test collection and are not
    /// run in parallel with each other.
    /// </summary>
    [CollectionDefinition("IRP site")]
    public class IrpSiteCollection { }
}
