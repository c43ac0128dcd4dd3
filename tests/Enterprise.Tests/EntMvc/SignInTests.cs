/*
 * Tests that run 004 or 019 in this process against a TDS server whose database is built from the
 * repository's Database scripts, and drive them over HTTP with one client that keeps cookies and
 * follows redirects only through get. Each test gets its own temp folder, database server and
 * connection string; start builds a host on a free port, and get, signIn and scalar reach it
 * through that port or that connection. The hand-on tests stop 004 and start 019 in one test,
 * keeping the cookies and database, so 019 reads the token row 004 wrote. ShellTests drives the
 * shell through EntSite instead.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.AspNetCore.Hosting;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's start and sign-in, and the hand-on into 019, as a user meets them: the SQL Server stand-in on the shipped
    /// Database scripts, the apps started by their own Program from their output folders, requests over HTTP with the
    /// browser's cookies and referrer.
    /// </summary>
    [Collection("EntMvc host")] // one host at a time: the settings services are published to static members
    public class SignInTests : IDisposable
    {
        /// <summary>
        /// Captured by the field initializer, before the constructor or any start runs; Dispose
        /// assigns these back, so whatever a started host puts into the static Constants members
        /// does not outlast this test.
        /// </summary>
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);
        /// <summary>
        /// One folder per test instance, holding data.db, the written config file and the keys
        /// folder given to both apps.
        /// </summary>
        private readonly string root = Directory.CreateTempSubdirectory("signin").FullName;
        /// <summary>
        /// Built with port 0 so the operating system picks the port; the connection string reads it
        /// back from sql.Port.
        /// </summary>
        private readonly SqlServer.Tds.TdsServer sql;
        private readonly string connection;
        /// <summary>
        /// The host now running; start disposes it before building the next, so at most one app
        /// runs at a time in a test.
        /// </summary>
        private IDisposable app;
        /// <summary>
        /// Set by each start; url reads it on every call, so paths built after a restart reach the
        /// new app.
        /// </summary>
        private int appPort;
        private readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// AllowAutoRedirect is off so tests can assert a 302 and its Location; the client and its
        /// cookie container are kept across restarts of the app.
        /// </summary>
        private readonly HttpClient browser;

        public SignInTests()
        {
            // The database file is opened with the scripts found under Repository/Database; the
            // TDS server takes port 0 and the user and password that the connection string
            // repeats.
            sql = new SqlServer.Tds.TdsServer(SqlServer.Database.Open(Path.Combine(root, "data.db"), SqlServer.Program.Scripts(Path.Combine(Repository, "Database"))), 0, "enterprise", "Enterprise1");
            // Both apps get this string for all three of their connections, and scalar uses it
            // too, so the test reads and writes the same rows the apps see.
            connection = "Server=127.0.0.1," + sql.Port + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false;TrustServerCertificate=true";
            browser = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false });
        }

        /// <summary>
        /// The client goes first and the app before the database server it connects to; the static
        /// settings are restored last.
        /// </summary>
        public void Dispose()
        {
            browser.Dispose();
            app?.Dispose();
            sql.Dispose();
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;
        }

        /// <summary>
        /// Walks up from the test's output folder to the first folder containing Database; with
        /// none found, GetDirectoryName ends at null and Path.Combine throws ArgumentNullException.
        /// </summary>
        private static string Repository
        {
            get
            {
                string dir = AppContext.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "Database"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>Starts 004 (or 019) as its Program does, from its output folder, on the stand-in.</summary>
        private void start(bool irp)
        {
            // Lets one test move from 004 to 019: the old host is stopped before the new one takes
            // a port.
            app?.Dispose();
            // Binding to port 0 and reading back the port the system chose gives a free port; the
            // listener is stopped at once so the host can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            appPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // ent.xml or irp.xml in the test folder, written below and named to the app through
            // EnvConfig.
            string config = Path.Combine(root, irp ? "irp.xml" : "ent.xml");
            // contentRoot points at the app's build output, so it runs with its own views and
            // files; every connection string is the test database, and both apps get one key
            // folder under root.
            string[] args =
            {
                "--contentRoot=" + Path.Combine(Repository, irp ? "019_IRPMvc" : "004_EntMvc", "bin", "Debug", "net10.0"),
                "--urls=http://127.0.0.1:" + appPort,
                "--ConnectionStrings:MainDatabase=" + connection,
                "--ConnectionStrings:CviewDatabase1=" + connection,
                "--ConnectionStrings:CviewDatabase2=" + connection,
                "--AppSettings:mcs:commonKeys:MachineKeyPathEntIRP=" + Path.Combine(root, "keys"),
                CashierProgram.EnvConfig(Path.Combine(Repository, irp ? "019_IRPMvc" : "004_EntMvc", "bin", "Debug", "net10.0"), config),
            };
            File.WriteAllText(config, CashierProgram.SingleHostConfig(Path.Combine(Repository, irp ? "019_IRPMvc" : "004_EntMvc", "bin", "Debug", "net10.0")));
            // The Unity container, with interception added, is handed to the app's
            // CreateHostBuilder or CreateWebHostBuilder.
            var container = new UnityContainer();
            container.AddNewExtension<Unity.Interception.Interception>();
            if (irp)
            {
                // 019 builds a generic host, started through the
                // HostingAbstractionsHostExtensions.Start extension; Start blocks until the server
                // listens, so requests may follow at once.
                var host = global::IRPMvc.Core.Program.CreateHostBuilder(args, container).Build();
                app = host;
                Microsoft.Extensions.Hosting.HostingAbstractionsHostExtensions.Start(host);
            }
            else
            {
                // 004 builds a web host, whose own Start also returns once it is listening.
                var host = global::EntMvc.Core.Program.CreateWebHostBuilder(args, container).Build();
                app = host;
                host.Start();
            }
        }

        private string url(string path) => "http://127.0.0.1:" + appPort + path;

        /// <summary>A browser's GET: the referrer of the page before (the apps refuse a copied address), redirects followed.</summary>
        private (HttpResponseMessage response, string body) get(string path, int hops = 10)
        {
            // A Location from an earlier hop may already be absolute; anything else is taken as a
            // path on the running app.
            string address = path.StartsWith("http") ? path : url(path);
            while (true)
            {
                var request = new HttpRequestMessage(HttpMethod.Get, address);
                // Every hop sends /Enterprise/ as the referrer, whichever app it goes to.
                request.Headers.Referrer = new Uri(url("/Enterprise/"));
                HttpResponseMessage response = browser.SendAsync(request).Result;
                // Stops at the first answer that is not 3xx; hops counts down only on redirects,
                // so with the default of 10, ten redirects are followed and an eleventh 3xx is
                // returned as it is. The response's RequestMessage is the last request sent, which
                // tests read to see where the chain ended.
                if ((int)response.StatusCode / 100 != 3 || hops-- == 0) return (response, response.Content.ReadAsStringAsync().Result);
                // The apps build absolute addresses from the host they are reached at (one host serves /Enterprise and
                // /IRP in production); here the app running answers for both.
                address = url(new Uri(new Uri(address), response.Headers.Location).PathAndQuery);
            }
        }

        /// <summary>The sign-in form filled and its Login button pressed.</summary>
        private HttpResponseMessage signIn(string user, string password)
        {
            // Opening the form first also stores the antiforgery cookie that pairs with the token
            // scraped next.
            string page = get("/Enterprise/").body;
            // Takes the hidden field's value up to the next quote; if the markup writes the
            // attributes in another order, the index [1] throws.
            string token = page.Split("name=\"__RequestVerificationToken\" type=\"hidden\" value=\"")[1].Split('"')[0];
            var request = new HttpRequestMessage(HttpMethod.Post, url("/Enterprise/Login/ProcessRequest/LOGIN_PAGE"))
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["UserName"] = user, ["Password"] = password, ["form_button_Name"] = "Login", ["__RequestVerificationToken"] = token,
                }),
            };
            request.Headers.Referrer = new Uri(url("/Enterprise/"));
            // Not followed: a success is a 302 whose Location callers follow with get, a refusal a
            // 200 with the form and its messages.
            return browser.SendAsync(request).Result;
        }

        /// <summary>
        /// A new connection per call; ExecuteScalar gives the first column of the first row, or
        /// null for an UPDATE or INSERT, which tests also run through this method.
        /// </summary>
        private object scalar(string sql)
        {
            using var db = new SqlConnection(connection);
            db.Open();
            using var command = new SqlCommand(sql, db);
            return command.ExecuteScalar();
        }

        [Fact]
        public void The_start_reads_the_jurisdictions_and_ends_on_the_sign_in_form()
        {
            start(irp: false);

            // StringUtil is read directly because the host runs in this process; the checks come
            // after start and before any request.
            Assert.True(StringUtil.IsUSJur("TX"));
            Assert.True(StringUtil.IsCanadianJur("ON"));
            Assert.False(StringUtil.IsUSJur("ON"));
            // No one is signed in, and the entry page answers with the sign-in form.
            var (response, body) = get("/Enterprise/");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("name=\"UserName\"", body);
            Assert.Contains("name=\"Password\"", body);
        }

        [Fact]
        public void A_user_of_the_table_signs_in_and_lands_on_the_home_page_with_his_menu()
        {
            start(irp: false);

            // ADMIN with this password must exist in the database the scripts build.
            HttpResponseMessage signedIn = signIn("ADMIN", "Admin#2000");
            Assert.Equal(HttpStatusCode.Redirect, signedIn.StatusCode);
            // get follows the Location and any further redirects, so home is the last page of the
            // chain.
            var (home, body) = get(signedIn.Headers.Location.ToString());

            Assert.Equal(HttpStatusCode.OK, home.StatusCode);
            Assert.EndsWith("/Enterprise/General/ProcessRequest/Default", home.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("AGENCY ADMINISTRATOR", body);             // the header
            Assert.Contains("SERVICES / ENTERPRISE", body);            // the page header of the current tab
            Assert.Contains(">IRP FUNCTIONS DASHBOARD<", body);        // the role's card on the home page
            Assert.Contains(">CHANGE LOCATION<", body);                // the role's side bar
        }

        [Fact]
        public void A_wrong_password_is_refused_and_counted()
        {
            start(irp: false);

            HttpResponseMessage refused = signIn("ADMIN", "wrong");
            string body = refused.Content.ReadAsStringAsync().Result;

            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            // Assert.Single: the message must appear exactly once in the page.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(body, "Invalid User Id or Password."));
            // With one failure counted and two attempts left, the messages agree with a lock at
            // the third failure.
            Assert.Contains("2 attempt(s) left before the user is locked.", body);
            Assert.Equal(1, Convert.ToInt32(scalar("SELECT LOGIN_ATTEMPT_COUNT FROM dbo.MV_USER WHERE USER_ID = 'ADMIN'")));
        }

        [Fact]
        public void A_CMVS_post_without_the_agency_s_token_stays_on_the_sign_in_form()
        {
            start(irp: false);
            // Each field is the Base64 of its UTF-8 text, for example "HQ" becomes "SFE="; the
            // post has no password and no antiforgery token.
            string encoded(string text) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
            var request = new HttpRequestMessage(HttpMethod.Post, url("/Enterprise/Login/ProcessRequest/LOGIN_PAGE"))
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["callingAppType"] = encoded("CMVS"), ["userId"] = encoded("ADMIN"), ["locationId"] = encoded("HQ"),
                }),
            };
            request.Headers.Referrer = new Uri(url("/Enterprise/"));
            // Sent without signing in first.
            HttpResponseMessage posted = browser.SendAsync(request).Result;

            Assert.Equal(HttpStatusCode.OK, posted.StatusCode);
            Assert.Contains("name=\"Password\"", posted.Content.ReadAsStringAsync().Result);   // the sign-in form, no one signed in
        }

        [Fact]
        public void An_inactive_user_and_an_empty_field_are_refused_with_their_messages()
        {
            start(irp: false);
            // scalar runs the UPDATE and its null result is dropped; AGENT must exist in the
            // scripted data.
            scalar("UPDATE dbo.MV_USER SET USER_STATUS_IND = 'I' WHERE USER_ID = 'AGENT'");

            Assert.Contains("The user is inactive.", signIn("AGENT", "Agent#2000").Content.ReadAsStringAsync().Result);
            // Both refusals come from one running app, one after the other.
            Assert.Contains("Password is required.", signIn("ADMIN", "").Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void The_IRP_functions_dashboard_opens_from_the_menu()
        {
            start(irp: false);
            get(signIn("ADMIN", "Admin#2000").Headers.Location.ToString());

            // Asked for after sign-in, so the session cookie is sent; the redirects end on the
            // dashboard page.
            var (dashboard, body) = get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP_FUNCTIONS_DASHBOARD&tabId=11");

            Assert.Equal(HttpStatusCode.OK, dashboard.StatusCode);
            Assert.EndsWith("/Enterprise/Dashboard/ProcessRequest/DASHBOARD", dashboard.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("name=\"ACTION_SAVE_WIDGET_CONFIGURATION\"", body);
        }

        [Fact]
        public void The_menu_hands_the_signed_in_user_on_to_019_with_a_one_time_token()
        {
            start(irp: false);
            get(signIn("ADMIN", "Admin#2000").Headers.Location.ToString());

            // The referrer here is the home page rather than /Enterprise/.
            var pick = new HttpRequestMessage(HttpMethod.Get, url("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12"));
            pick.Headers.Referrer = new Uri(url("/Enterprise/General/ProcessRequest/Default"));
            HttpResponseMessage handOn = browser.SendAsync(pick).Result;
            Assert.Equal(HttpStatusCode.Redirect, handOn.StatusCode);
            // The Location is relative, so its PathAndQuery is replayed on whichever app runs
            // next.
            Uri to019 = handOn.Headers.Location;
            Assert.StartsWith("/IRP/General/ProcessRequest/IRPDASHBOARD", to019.PathAndQuery);
            Assert.Contains("MCSToken=", to019.Query);
            // Exactly one row exists after the pick.
            Assert.Equal(1, Convert.ToInt32(scalar("SELECT COUNT(*) FROM dbo.MCS_SESSION_SERIALIZE")));

            // Stops 004 and starts 019 on a new port with the same database, cookies and key
            // folder.
            start(irp: true);
            // get puts the path on 019's port.
            var (landing, body) = get(to019.PathAndQuery);

            Assert.Equal(HttpStatusCode.OK, landing.StatusCode);
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", landing.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("<span>ADMIN</span>", body);                // 019's header: the same user
            Assert.Contains("SERVICES##IRP", body);                     // on the IRP tab of his side bar
            Assert.Equal(0, Convert.ToInt32(scalar("SELECT COUNT(*) FROM dbo.MCS_SESSION_SERIALIZE"))); // used once
        }

        /// <summary>The IRP pick of 004's menu: 019's address with the one-time token.</summary>
        private string pickIrp()
        {
            // The same pick as the hand-on test; the Location is returned without checking the
            // status.
            var pick = new HttpRequestMessage(HttpMethod.Get, url("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12"));
            pick.Headers.Referrer = new Uri(url("/Enterprise/General/ProcessRequest/Default"));
            return browser.SendAsync(pick).Result.Headers.Location.PathAndQuery;
        }

        [Fact]
        public void A_one_time_token_used_again_or_past_its_window_is_refused()
        {
            start(irp: false);
            get(signIn("ADMIN", "Admin#2000").Headers.Location.ToString());
            // The first token, whose window is closed below.
            string stale = pickIrp();
            // Read while only the first pick's row exists, so the UPDATE below with no WHERE
            // changes that row alone.
            string session = (string)scalar("SELECT SESSION FROM dbo.MCS_SESSION_SERIALIZE");   // its window closed: valid to = valid from
            // Group 1 keeps the surrounding quotes, so it can be written back as a JSON string
            // value.
            string from = System.Text.RegularExpressions.Regex.Match(session, "\"tokenValidfromTime\":(\"[^\"]*\")").Groups[1].Value;
            using (var db = new SqlConnection(connection))
            {
                db.Open();
                using var command = new SqlCommand("UPDATE dbo.MCS_SESSION_SERIALIZE SET SESSION = @session", db);
                // For example "tokenValidfromTime":"A" with "tokenValidToTime":"B" becomes
                // "tokenValidToTime":"A", so the token is valid only to the instant it became
                // valid.
                command.Parameters.AddWithValue("@session", System.Text.RegularExpressions.Regex.Replace(session, "(\"tokenValidToTime\":)\"[^\"]*\"", "${1}" + from));
                command.ExecuteNonQuery();
            }
            // A second pick writes a fresh row with an open window.
            string used = pickIrp();

            start(irp: true);
            // The fresh token is used once through the signed-in browser and lands on 019's home
            // page.
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", get(used).response.RequestMessage.RequestUri.AbsolutePath);
            // A handler of its own gives this client an empty cookie jar.
            using var other = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });   // the address again, from another browser
            // Both the spent and the closed token must send the client to 004's public home.
            foreach (string token in new[] { used, stale })
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url(token));
                request.Headers.Referrer = new Uri(url("/Enterprise/"));
                HttpResponseMessage refused = other.SendAsync(request).Result;
                Assert.Equal(HttpStatusCode.Redirect, refused.StatusCode);       // was a 500: the refused token's null session loaded
                Assert.EndsWith("/Enterprise/GeneralPublic/ProcessRequest/HOME?IsPopUpPage=false", refused.Headers.Location.ToString());
            }
        }

        [Fact]
        public void A_page_script_call_of_the_signed_in_user_is_answered()
        {
            start(irp: false);
            get(signIn("ADMIN", "Admin#2000").Headers.Location.ToString());
            // Hand-on as in the tests above, so the browser holds 019's session before the call.
            string handOn = pickIrp();
            start(irp: true);
            get(handOn);

            // The call carries no MCSToken, only the cookies; X-Requested-With marks it as a
            // script request.
            var call = new HttpRequestMessage(HttpMethod.Get, url("/IRP/General/ProcessRequest/Default"));   // as jQuery sends it
            call.Headers.Referrer = new Uri(url("/IRP/General/ProcessRequest/Default"));
            call.Headers.Add("X-Requested-With", "XMLHttpRequest");
            HttpResponseMessage answer = browser.SendAsync(call).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);                   // was a 500: a call carries no token to validate
            // The same user is found from the session alone.
            Assert.Contains("<span>ADMIN</span>", answer.Content.ReadAsStringAsync().Result);
        }
    }
}

namespace Enterprise.Tests.EntMvc
{
    /// <summary>The shell's own steps as a signed-in user takes them (EntSite: the stand-in and the app's own start).</summary>
    [Collection("EntMvc host")]
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class once per test, so each test gets a new EntSite, disposed after
        /// it.
        /// </summary>
        private readonly EntSite site = new EntSite();

        public void Dispose() => site.Dispose();

        [Fact]
        public void A_user_of_two_offices_changes_his_location_from_the_side_bar()
        {
            // A second role for ADMIN at WEB gives the user two offices to choose from.
            site.scalar("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT) VALUES ('ADMIN', 1, 'WEB', '2000-01-01')");
            site.signIn("ADMIN", "Admin#2000");

            site.menu("CHANGE_LOCATION");
            Assert.Contains("name=\"SrvcLocation\"", site.Page);
            site.post("UserManagement/ProcessRequest/DisplayPage307", ("form_button_Name", "CHANGE_LOCATION_PROCEED"), ("SrvcLocation", "WEB"));

            Assert.Contains("The location is changed.", site.Text);
            Assert.Contains("ADMINISTRATOR WEB", site.Text);             // the header: the office now worked at
        }

        [Fact]
        public void A_user_sets_his_permit_issue_location()
        {
            site.signIn("ADMIN", "Admin#2000");

            site.menu("PERMIT_LOCATION");
            Assert.Contains("<option value=\"PIO\">PIO-PERMIT ISSUE OFFICE", site.Page);   // the permit offices an internal user may take
            // An empty LocationId must be refused before any confirmation.
            site.post("Location/ProcessRequest/PERMIT_LOCATION_MAIN", ("form_button_Name", "NEXT"), ("LocationId", ""));
            Assert.Contains("Permit Issuance is required.", site.Text);  // none picked: no confirmation
            // The menu is opened again before the second try.
            site.menu("PERMIT_LOCATION");
            site.post("Location/ProcessRequest/PERMIT_LOCATION_MAIN", ("form_button_Name", "NEXT"), ("LocationId", "PIO"));
            Assert.Contains("PIO-PERMIT ISSUE OFFICE", site.Text);       // the confirmation
            // The confirmation page's NEXT saves the choice, read back from MV_USER below.
            site.post("Location/ProcessRequest/PERMIT_LOCATION_CONFIRM", ("form_button_Name", "NEXT"));

            Assert.Contains("PIO-PERMIT ISSUE OFFICE is set for user ADMIN.", site.Text);
            Assert.Equal("PIO", site.scalar("SELECT PERM_ISSUE_LOC_ID FROM dbo.MV_USER WHERE USER_ID = 'ADMIN'"));
        }

        [Fact]
        public void The_menu_finder_finds_the_user_s_items_by_their_words()
        {
            site.signIn("ADMIN", "Admin#2000");

            // "create user" is escaped to create%20user; CREATE USER must be found, and UPDATE
            // USER, which has only one of the two words, must not.
            site.get("General/GetMenuFinderSearchResult?searchRequest=" + Uri.EscapeDataString("create user"));
            Assert.Contains("\"SiteMapPath\":\"SERVICES / ENTERPRISE / USER MANAGEMENT / CREATE USER\"", site.Page);
            Assert.DoesNotContain("UPDATE USER", site.Page);
            // A single word also finds items by their group.
            site.get("General/GetMenuFinderSearchResult?searchRequest=customer");
            Assert.Contains("CARRIER SEARCH", site.Page);                // an item of the CUSTOMER group
        }

        [Fact]
        public void Sign_off_ends_on_the_sign_in_page_and_the_menu_is_then_refused()
        {
            site.signIn("ADMIN", "Admin#2000");

            // SIGN OFF is a menu item like any other; its space is escaped as %20.
            site.get("PVMenu/ProcessRequest/PROCESS_REQUEST?item=SIGN%20OFF&tabId=32");
            Assert.StartsWith("/Enterprise/General/ProcessRequest/DASHBOARD?MCSToken=", site.Location);   // the hand-on's one-time token
            Assert.Equal(HttpStatusCode.OK, site.Status);
            Assert.Contains("name=\"UserName\"", site.Page);              // the sign-in page

            // After sign-off the same menu request is answered with a redirect to the public home.
            site.menu("CHANGE_LOCATION");
            Assert.Equal("/Enterprise/GeneralPublic/ProcessRequest/HOME?IsPopUpPage=false", site.Location);   // signed out
        }

        [Fact]
        public void An_office_is_added_and_an_office_id_taken_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            (string, string)[] office(string id) => new[]
            {
                ("form_button_Name", "NEXT"), ("LocationId", id), ("LocationName", "NORTH OFFICE"), ("OfficeType", "H"), ("EffectiveDate", DateTime.Today.AddDays(1).ToString("MM/dd/yyyy")),
                ("BusinessdayStartTime", "08:00:00"), ("BusinessdayCloseTime", "17:00:00"), ("WeekDays", "YYYYYNN"),
                ("Addressess[0].AddrLine1", "1 KING ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
            };

            // office builds the whole form with only the id changing; the effective date is
            // tomorrow in MM/dd/yyyy and WeekDays has seven letters.
            site.menu("ADD_LOCATION");
            // HQ already exists in the scripted data, so the form with that id is refused.
            site.post("Location/ProcessRequest/LOCATION", office("HQ"));
            Assert.Contains("Location HQ already exists.", site.Text);

            // With a new id the form passes to the view page, whose NEXT adds the office.
            site.post("Location/ProcessRequest/LOCATION", office("NTH"));
            site.post("Location/ProcessRequest/LOCATION_VIEW", ("form_button_Name", "NEXT"));

            Assert.Contains("Location NORTH OFFICE is added.", site.Text);
            // The address row's city is stored on CD_LOCATION.
            Assert.Equal("COLUMBUS", site.scalar("SELECT CITY FROM dbo.CD_LOCATION WHERE LOC_ID = 'NTH'"));
        }

        [Fact]
        public void An_office_with_week_days_of_eight_letters_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADD_LOCATION");
            // The form of the test above with an eighth WeekDays letter, YYYYYNNY.
            site.post("Location/ProcessRequest/LOCATION", ("form_button_Name", "NEXT"), ("LocationId", "NTH"), ("LocationName", "NORTH OFFICE"), ("OfficeType", "H"),
                ("EffectiveDate", DateTime.Today.AddDays(1).ToString("MM/dd/yyyy")), ("BusinessdayStartTime", "08:00:00"), ("BusinessdayCloseTime", "17:00:00"), ("WeekDays", "YYYYYNNY"),
                ("Addressess[0].AddrLine1", "1 KING ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"));

            Assert.Contains("Week Days must be seven letters Y or N.", site.Text);
        }
    }
}
