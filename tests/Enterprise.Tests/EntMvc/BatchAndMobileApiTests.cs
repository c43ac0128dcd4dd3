/*
 * EntMvcProgram starts two dotnet processes from the build output, each on a port found free. The
 * SqlServer.dll process is loaded from the Database scripts into a temporary data file. The web
 * app is then started and given the connection string to it. The constructor waits until each port
 * accepts TCP, and Dispose kills both processes and deletes the temporary files. Test classes in
 * the "EntMvc program" collection share one instance per class through IClassFixture. They call
 * JSON endpoints through Http, read the database through Scalar, and use Browser for signed-in
 * pages. CustomerRestApiTests uses an EntSite per test instead.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004 as the README starts it: the SQL Server stand-in on a file of its own with Database/, and EntMvc.Core.dll from its
    /// output folder, each on a free port (the connection string given on the command line).
    /// </summary>
    public sealed class EntMvcProgram : IDisposable
    {
        /// <summary>
        /// Each port is picked by FreePort while the fixture is being constructed, before either
        /// process starts.
        /// </summary>
        public readonly int SqlPort = FreePort(), WebPort = FreePort();
        private readonly Process sql, web;
        /// <summary>
        /// A GUID in the name keeps each fixture's data file apart. The configuration file is
        /// written beside it as the same path plus ".xml", and Dispose deletes both.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "entmvc-test-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// This client is shared by every fixture user that calls the API without signing in. Each
        /// call blocks for up to two minutes.
        /// </summary>
        public readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromMinutes(2) };

        public EntMvcProgram()
        {
            // The search starts at the test output folder and climbs parent folders until one
            // holds Enterprise.sln. If none does, GetDirectoryName eventually yields null and
            // Path.Combine throws.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
            // The database process starts first: it must accept connections before the web app is
            // given its connection string.
            sql = Start(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port " + SqlPort + " --data " + data + " --scripts " + Path.Combine(root, "Database"));
            Wait(SqlPort);
            string ent = Path.Combine(root, "004_EntMvc/bin/Debug/net10.0");
            // The configuration text from CashierProgram.SingleHostConfig is written to the file,
            // whose path goes to CashierProgram.EnvConfig for the web app's last argument.
            File.WriteAllText(data + ".xml", CashierProgram.SingleHostConfig(ent));
            // The connection string is quoted because "User ID" contains a space.
            web = Start(ent, "EntMvc.Core.dll --urls http://localhost:" + WebPort
                + " \"--ConnectionStrings:MainDatabase=" + ConnectionString + "\" \"" + CashierProgram.EnvConfig(ent, data + ".xml") + "\"");
            Wait(WebPort);
        }

        /// <summary>
        /// Scalar uses this same connection string, so tests read the web app's own database.
        /// </summary>
        public string ConnectionString => "Server=localhost," + SqlPort + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false";

        public string Url(string path) => "http://localhost:" + WebPort + "/Enterprise" + path;

        /// <summary>
        /// Each call opens a new connection. ExecuteScalar returns the first column of the first
        /// row, or null when nothing is selected. Tests also send multi-statement INSERT batches
        /// through it and ignore the result.
        /// </summary>
        public object Scalar(string query)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandText = query;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Blocks on the request, and parses the body as JSON. GetStringAsync throws on a
        /// non-success status.
        /// </summary>
        public JsonElement Get(string path) => JsonDocument.Parse(Http.GetStringAsync(Url(path)).Result).RootElement;

        /// <summary>
        /// Unlike Get, this ignores the status code and parses whatever body comes back.
        /// </summary>
        public JsonElement Post(string path, string json) =>
            JsonDocument.Parse(Http.PostAsync(Url(path), new StringContent(json, Encoding.UTF8, "application/json")).Result
                .Content.ReadAsStringAsync().Result).RootElement;

        /// <summary>A browser signed in as the given user: cookies kept, redirects followed with the referrer the pages check.</summary>
        public Browser SignIn(string user, string password)
        {
            var browser = new Browser(this);
            // The login page supplies the anti-forgery token, which must be posted back with the
            // credentials.
            string login = browser.Get("/Login/ProcessRequest/LOGIN");
            string token = System.Text.RegularExpressions.Regex.Match(login, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            // The sign-in response is discarded; the Browser keeps the session through its cookie
            // container.
            browser.Post("/Login/ProcessRequest/LOGIN_PAGE", ("UserName", user), ("Password", password), ("__RequestVerificationToken", token), ("form_button_Name", "Login"));
            return browser;
        }

        public sealed class Browser
        {
            private readonly EntMvcProgram program;
            /// <summary>
            /// Automatic redirects are off, so Send follows them itself and can set the Referer
            /// header on every hop.
            /// </summary>
            private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(2) };
            /// <summary>
            /// Holds the URL last requested by this Browser, across calls, and becomes the next
            /// request's Referer.
            /// </summary>
            private string referrer;

            public Browser(EntMvcProgram program) { this.program = program; }

            public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, program.Url(path)));

            public string Post(string path, params (string, string)[] fields)
            {
                var form = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
                // The fields are kept in the order given, and repeated names are all sent.
                foreach (var (name, value) in fields) form.Add(new System.Collections.Generic.KeyValuePair<string, string>(name, value));
                return Send(new HttpRequestMessage(HttpMethod.Post, program.Url(path)) { Content = new FormUrlEncodedContent(form) });
            }

            private string Send(HttpRequestMessage request)
            {
                for (int hop = 0; ; hop++)
                {
                    // A Browser's very first request goes out with no Referer.
                    if (referrer != null) request.Headers.Referrer = new Uri(referrer);
                    HttpResponseMessage response = client.SendAsync(request).Result;
                    referrer = request.RequestUri.ToString();
                    // Returns the body of the first response that is not 3xx. Hops 0 to 11 allow
                    // at most 12 requests; after that, the redirect's own body is returned.
                    if ((int)response.StatusCode / 100 != 3 || hop > 10) return response.Content.ReadAsStringAsync().Result;
                    // Each redirect becomes a GET to the Location header, resolved against the
                    // current URL, so a redirected POST loses its form body.
                    request = new HttpRequestMessage(HttpMethod.Get, new Uri(request.RequestUri, response.Headers.Location));
                }
            }
        }

        /// <summary>
        /// Runs "dotnet" with the given arguments in the given folder, and throws if the folder
        /// does not exist.
        /// </summary>
        private static Process Start(string folder, string arguments)
        {
            string workingDirectory = folder;
            if (!Directory.Exists(folder)) throw new DirectoryNotFoundException(folder);
            var info = new ProcessStartInfo("dotnet", arguments) { WorkingDirectory = workingDirectory, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            Process process = Process.Start(info);
            // Both redirected streams are read and discarded, so a chatty child process cannot
            // block on a full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static void Wait(int port)
        {
            // 600 tries, 200 ms apart, wait about two minutes before giving up with the port in
            // the message.
            for (int i = 0; i < 600; i++)
            {
                // The first successful connection ends the wait, and the probe connection is
                // closed at once.
                try { using (var client = new TcpClient("localhost", port)) return; }
                catch (SocketException) { Thread.Sleep(200); }
            }
            throw new TimeoutException("port " + port);
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free loopback port. The listener is stopped again so
            // the child process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The web app is stopped before the database. Kill(true) also ends the child's own
            // processes, and each process gets up to ten seconds to exit.
            foreach (Process process in new[] { web, sql })
            {
                // InvalidOperationException, raised when the process is already gone or was never
                // started, is ignored.
                try { if (process != null && !process.HasExited) { process.Kill(true); process.WaitForExit(10000); } } catch (InvalidOperationException) { }
            }
            // An IOException from a file still held open is ignored, leaving that file behind.
            try { File.Delete(data); File.Delete(data + ".xml"); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The batch process API (API/ENTBatchProcess) and the mobile services (v1/v2) as a client calls them.
    /// </summary>
    [Collection("EntMvc program")]
    public class BatchAndMobileApiTests : IClassFixture<EntMvcProgram>
    {
        /// <summary>
        /// One program per class, so database rows from earlier tests remain; queries therefore
        /// take MAX values to find the newest run.
        /// </summary>
        private readonly EntMvcProgram program;

        public BatchAndMobileApiTests(EntMvcProgram program) { this.program = program; }

        [Fact]
        public void Cart_clean_up_batch_runs_and_records_its_run_completed()
        {
            // The run date and office go in the query string, with an empty error value.
            JsonElement response = program.Get("/API/ENTBatchProcess/executeCartCleanUpBatch?date=2025-01-15&officeId=O&error=");

            Assert.True(response.GetProperty("SuccessFlag").GetBoolean());
            // Status C is checked with MAX over all recorded runs of this batch code.
            Assert.Equal("C", program.Scalar("SELECT MAX(STATUS) FROM MCS_BATCH_PROCESS WHERE BATCH_CD = 'CART_CLEANUP_PREVIOUS_DT'"));
            // The newest detail row overall must be the END step of this run.
            Assert.Equal("END", program.Scalar("SELECT ACTIVITY FROM MCS_BATCH_PROCESS_DETAIL WHERE UID1 = (SELECT MAX(UID1) FROM MCS_BATCH_PROCESS_DETAIL)"));
        }

        [Fact]
        public void A_batch_run_is_found_by_the_inquiry_and_viewed_with_its_steps()
        {
            // Runs the batch first, so today's inquiry has at least one cart clean-up run to find.
            program.Get("/API/ENTBatchProcess/executeCartCleanUpBatch?date=2025-01-15&officeId=HQ&error=");
            EntMvcProgram.Browser browser = program.SignIn("ADMIN", "Admin#2000");
            // The menu item is opened first, so the inquiry post arrives from the menu.
            browser.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=BATCH%20INQUIRY&tabId=11");
            // Both ends of the date range are today, in the MM/dd/yyyy form the inquiry fields
            // take.
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            Assert.Contains("BatchProcesses/ProcessRequest/BatchProcessView?id=", browser.Post("/BatchProcesses/ProcessRequest/InqBatchProcess", ("form_button_Name", "Save"),
                ("RunFrmDate", today), ("RunToDate", today)));                                    // the runs' grid, each row linking its run

            // The grid data call takes the paging and sort fields the page's script sends. Each
            // aaData row is an array: column 0 is the run id, 2 the batch label and 3 the status
            // label.
            JsonElement runs = JsonDocument.Parse(browser.Post("/BatchProcesses/fillInquiryGridView", ("BatchCode", ""), ("Status", ""), ("FromDate", today), ("ToDate", today),
                ("IPAddress", ""), ("UserID", ""), ("sColumns", "LINK"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"))).RootElement;
            // Rows are sorted by column 0, and any cart clean-up run from this fixture gives the
            // same labels.
            JsonElement run = runs.GetProperty("aaData")[0];
            Assert.Equal("CART_CLEANUP_PREVIOUS_DT - CART CLEAN UP", run[2].GetString());
            Assert.Equal("C - COMPLETED", run[3].GetString());

            // The view lists the run's step activities, ending with END.
            string view = browser.Get("/BatchProcesses/ProcessRequest/BatchProcessView?id=" + run[0].GetString());
            Assert.Contains("ENTERING DELETEALLCARTSBEFORERUNDATE()", view);
            Assert.Contains(">END<", view);

            // Its log by View Log (the file grid of the batch and dates), ticked and deleted (the pair BatchProcessInquiry_Delete reads).
            (string, string)[] search = { ("BatchCode", "CART_CLEANUP_PREVIOUS_DT"), ("RunFrmDate", today), ("RunToDate", today) };
            // The spread `.. search` joins the button field with the shared search fields. The Log
            // button's page draws the file grid.
            Assert.Contains("/BatchProcesses/fillGridViewJquery", browser.Post("/BatchProcesses/ProcessRequest/InqBatchProcess", [("form_button_Name", "Log"), .. search]));
            // Reads the log file grid afresh on each call, so it can be compared before and after
            // the delete.
            Func<JsonElement> logs = () => JsonDocument.Parse(browser.Post("/BatchProcesses/fillGridViewJquery", ("BatchCode", "CART_CLEANUP_PREVIOUS_DT"), ("FromDate", today), ("ToDate", today),
                ("btnClick", "Log"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"))).RootElement.GetProperty("aaData");
            // In a log row, column 1 is the file name and column 2 the full path that the delete
            // posts.
            JsonElement log = logs()[0];
            // The ticked file is posted as list entry 0, together with its full path and the
            // button that drew the grid.
            Assert.Contains("1 file(s) deleted.", browser.Post("/BatchProcesses/ProcessRequest/InqBatchProcess", [("form_button_Name", "DeleteFile"), ("PrevButton", "Log"), .. search,
                ("BatchFileList[0].isGridSelect", "true"), ("BatchFileList[0].FullNameGrid", log[2].GetString())]));
            // No remaining row carries the deleted file's name.
            Assert.DoesNotContain(logs().EnumerateArray(), l => l[1].GetString() == log[1].GetString());
        }

        [Fact]
        public void Batch_for_an_unknown_office_is_refused_with_its_message()
        {
            // The office "ZZ" is unknown, so the run fails with a message naming the office id.
            JsonElement response = program.Get("/API/ENTBatchProcess/executeCartCleanUpBatch?date=2025-01-15&officeId=ZZ&error=");

            Assert.False(response.GetProperty("SuccessFlag").GetBoolean());
            Assert.Contains("Office Id", response.GetProperty("MessageToUser").GetString());
        }

        [Fact]
        public void Mobile_sign_in_issues_a_token_and_a_wrong_password_is_refused()
        {
            // Sign-in works on both service versions: v1 with the right password, v2 with a wrong
            // one.
            JsonElement user = program.Post("/v1/UserAuthJSONService", "{\"UserId\":\"ADMIN\",\"Password\":\"Admin#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}");
            JsonElement refused = program.Post("/v2/UserAuthJSONService", "{\"UserId\":\"ADMIN\",\"Password\":\"wrong\",\"CORE_APP_VRSN\":\"1.0.1\"}");

            Assert.True(user.GetProperty("IsAuthenticated").GetBoolean());
            // The data layer stores strings upper-cased.
            Assert.Equal(user.GetProperty("TokenID").GetString().ToUpperInvariant(), program.Scalar("SELECT MAX(TOKEN_ID) FROM MCS_MD_TOKEN WHERE USER_ID = 'ADMIN'"));
            Assert.False(refused.GetProperty("IsAuthenticated").GetBoolean());
        }

        [Fact]
        public void Mobile_sign_in_with_spaces_around_the_user_id_is_accepted()
        {
            // The user id is sent with spaces on both sides and is still accepted.
            Assert.True(program.Post("/v1/UserAuthJSONService", "{\"UserId\":\" WEBUSER \",\"Password\":\"Web#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}").GetProperty("IsAuthenticated").GetBoolean());
        }

        [Fact]
        public void A_mobile_user_who_forgot_his_password_is_known_by_his_secret_answer()
        {
            // Builds the password-recovery body for one answer; only the answer changes between
            // the two calls.
            string request(string answer) => "{\"CORE_APP_VRSN\":\"1.0.0\",\"UserId\":\"WEBUSER\",\"ForgotPasswordStep\":\"FPASSVER\",\"SecretQuestion\":\"OFFICE\",\"SecretAnwer\":\"" + answer + "\",\"Jur\":\"OH\"}";

            Assert.True(program.Post("/v1/ExecuteForgotPassword", request("WEB")).GetProperty("IsValidUser").GetBoolean());
            Assert.False(program.Post("/v1/ExecuteForgotPassword", request("NOPE")).GetProperty("IsValidUser").GetBoolean());
        }

        [Fact]
        public void A_mobile_user_gets_an_accounts_web_paid_supplements_and_another_account_none()
        {
            // Account 500210's new-fleet supplement, invoiced 150.00 and paid on the web (fleet, supplement, invoice, payment).
            program.Scalar("INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, CMV_FL_TYPE) VALUES (500210, 1, 2027, 6, 'IRP');"
                + "INSERT INTO dbo.MCS_IR_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, INVOICE_NBR) VALUES (500210, 1, 2027, 6, 0, 'AFL', 'I', 95010);"
                + "INSERT INTO dbo.MCS_INVOICE (INVOICE_NBR, INVOICE_AMT_DUE_USD) VALUES (95010, 150.00);"
                + "INSERT INTO dbo.MV_FIN_PAY (FINANCIAL_TRANS, PAY_REF_ID) VALUES (95010, 95011);"
                + "INSERT INTO dbo.MV_INVOICE_PAY (FINANCIAL_TRANS, PAY_REF_ID, INV_ID, INV_PAY_STAT) VALUES (95010, 95011, 95010, 'P');"
                + "INSERT INTO dbo.MV_WEB_PAY (PAY_REF_ID, PAY_STAT_IND, BU_CODE, AUTH_CD, RECEIVE_TS) VALUES (95011, 'P', 'Y', 'A95011', '2026-06-01')");
            // A v2 sign-in for ADMIN supplies the token that the history calls must carry.
            string token = program.Post("/v2/UserAuthJSONService", "{\"UserId\":\"ADMIN\",\"Password\":\"Admin#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}").GetProperty("TokenID").GetString();
            // Posts the account number as a string and returns the PaymentHistoryDtos array.
            JsonElement history(int can) => program.Post("/v2/GetPaymentHistory", "{\"CORE_APP_VRSN\":\"1.0.0\",\"USER_ID\":\"ADMIN\",\"TOKEN_ID\":\"" + token + "\",\"can\":\"" + can + "\"}").GetProperty("PaymentHistoryDtos");

            // The seeded chain gives one record. FL_NBR 1 is shown as "001", the amount comes from
            // the invoice, and the authorisation code comes from the web payment.
            JsonElement paid = history(500210)[0];
            Assert.Equal("001", paid.GetProperty("FleetNbr").GetString());
            Assert.Equal(150.00m, paid.GetProperty("PaymentAmt").GetDecimal());
            Assert.Equal("A95011", paid.GetProperty("AuthCd").GetString());
            // An account with no seeded payments returns an empty array.
            Assert.Equal(0, history(500211).GetArrayLength());
        }

        [Fact]
        public void A_mobile_web_user_gets_his_own_accounts_payment_history_and_not_anothers()
        {
            // WEBUSER's token, used for both history calls.
            string token = program.Post("/v1/UserAuthJSONService", "{\"UserId\":\"WEBUSER\",\"Password\":\"Web#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}").GetProperty("TokenID").GetString();
            // Only the PassFailFlag from ProblemDtos is read, as an integer.
            int flag(int can) => program.Post("/v1/GetPaymentHistory", "{\"CORE_APP_VRSN\":\"1.0.0\",\"USER_ID\":\"WEBUSER\",\"TOKEN_ID\":\"" + token + "\",\"can\":\"" + can + "\"}").GetProperty("ProblemDtos").GetProperty("PassFailFlag").GetInt32();

            Assert.Equal(0, flag(1000001));   // his account
            // The same flag value, 4, is returned for an unknown token in the later tests.
            Assert.Equal(4, flag(1000002));   // AGENT's
        }

        [Fact]
        public void Weigh_locations_are_found_with_a_token_and_refused_without()
        {
            // The seeded scale sits at 43.5, -80.25; the search point is 0.05 of a degree of
            // longitude away from it.
            program.Scalar("INSERT INTO CD_WEIGHT_LOCATION (WLOC_ID, OFFICE_NAME, PHYSICAL_ADD, LATITUDE, LONGITUDE) VALUES ('W1', 'NORTH SCALE', '12 HWY 7', 43.5, -80.25)");
            string token = program.Post("/v1/UserAuthJSONService", "{\"UserId\":\"AGENT\",\"Password\":\"Agent#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}").GetProperty("TokenID").GetString();

            // The same position is asked for twice: once with the real token and once with an
            // unknown one.
            JsonElement found = program.Post("/v1/GetWeightLocation", "{\"CORE_APP_VRSN\":\"1.0.0\",\"USER_ID\":\"AGENT\",\"TOKEN_ID\":\"" + token + "\",\"Latitude\":43.5,\"Longitude\":-80.2}");
            JsonElement refused = program.Post("/v1/GetWeightLocation", "{\"CORE_APP_VRSN\":\"1.0.0\",\"USER_ID\":\"AGENT\",\"TOKEN_ID\":\"NO-SUCH-TOKEN\",\"Latitude\":43.5,\"Longitude\":-80.2}");

            JsonElement location = found.GetProperty("MCdLocationDtoList")[0];
            Assert.Equal("NORTH SCALE", location.GetProperty("Office_Name").GetString());
            Assert.Equal(-80.25m, location.GetProperty("Longitude").GetDecimal());
            // With a bad token, the list is null rather than empty, and the flag is 4.
            Assert.Equal(JsonValueKind.Null, refused.GetProperty("MCdLocationDtoList").ValueKind);
            Assert.Equal(4, refused.GetProperty("ProblemDtos").GetProperty("PassFailFlag").GetInt32());
        }

        [Fact]
        public void A_driver_registered_by_the_app_finds_and_changes_his_alerts_and_a_bad_token_gets_none()
        {
            // A driver an agency clerk entered (pending, his e-mail on file, the DRIVER role) and the alert catalogue the alert page keeps.
            program.Scalar("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_EMAIL, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID)"
                + " VALUES ('DRIVER1', 'JOHN DRIVER', 'D', 'P', 'john@example.com', '2000-01-01', 'E', 0, 'N', 0, 'WEB', 'WEB', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');"
                + "INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES ('DRIVER1', '2000-01-01', 'Drive#2000', 'N', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM');"
                + "INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) SELECT 'DRIVER1', ROLE_ID, 'WEB', '2000-01-01', '2000-01-01', 'SYSTEM', '2000-01-01', 'SYSTEM' FROM dbo.MV_ROLE WHERE ROLE_NAME = 'DRIVER';"
                + "INSERT INTO MCS_MBL_ALERT (TYPE, NAME, APPLICATION, ALLOW, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID) VALUES ('PERMIT_EXPIRY', 'PERMIT EXPIRY', 'ENT', 'Y', '2026-01-01', 'ADMIN', '2026-01-01', 'ADMIN', 'HQ')");
            // Builds the registration body for the security-question step. Only the e-mail varies.
            string register(string email) => "{\"CORE_APP_VRSN\":\"1.0.0\",\"Userid\":\"DRIVER1\",\"EmailId\":\"" + email + "\",\"RegistrationStep\":\"SECQUEANS\",\"SecurityQuestion\":\"OFFICE\",\"SecurityAnswer\":\"WEB\"}";

            // An e-mail that differs from the one on file is refused, and the user stays pending.
            Assert.False(program.Post("/v1/ExecuteRegistration", register("other@example.com")).GetProperty("IsValidUser").GetBoolean());
            JsonElement registered = program.Post("/v1/ExecuteRegistration", register("john@example.com"));
            Assert.True(registered.GetProperty("IsValidUser").GetBoolean());
            // A successful registration turns the pending user active.
            Assert.Equal("A", program.Scalar("SELECT USER_STATUS_IND FROM dbo.MV_USER WHERE USER_ID = 'DRIVER1'"));

            string token = program.Post("/v1/UserAuthJSONService", "{\"UserId\":\"DRIVER1\",\"Password\":\"Drive#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}").GetProperty("TokenID").GetString();
            // An empty change list reads the alerts. One entry sets a single alert's value.
            string alerts(string tokenId, string change) => "{\"CORE_APP_VRSN\":\"1.0.0\",\"USER_ID\":\"DRIVER1\",\"TOKEN_ID\":\"" + tokenId + "\",\"Office_ID\":\"WEB\",\"Workstation_ID\":\"127.0.0.1\",\"mAlertStatusDtoList\":[" + change + "]}";
            JsonElement found = program.Post("/v1/GetAlertsStatus", alerts(token, ""));
            // The seeded catalogue entry starts out switched on for the driver.
            Assert.Contains("{\"STATUS_NAME\":\"PERMIT_EXPIRY\",\"STATUS_VALUE\":true}", found.GetProperty("mAlertStatusDtoList").GetRawText());
            Assert.True(program.Post("/v1/AlertsStatusProcess", alerts(token, "{\"STATUS_NAME\":\"PERMIT_EXPIRY\",\"STATUS_VALUE\":false}")).GetProperty("isUpdated").GetBoolean());
            // Reading back through v2 shows the change made through v1.
            Assert.Contains("{\"STATUS_NAME\":\"PERMIT_EXPIRY\",\"STATUS_VALUE\":false}", program.Post("/v2/GetAlertsStatus", alerts(token, "")).GetProperty("mAlertStatusDtoList").GetRawText());

            JsonElement refused = program.Post("/v1/GetAlertsStatus", alerts("NO-SUCH-TOKEN", ""));
            // This response names its problem object ProblemDto, and returns an empty list rather
            // than null.
            Assert.Equal(4, refused.GetProperty("ProblemDto").GetProperty("PassFailFlag").GetInt32());
            Assert.Equal(0, refused.GetProperty("mAlertStatusDtoList").GetArrayLength());
        }
    }

    /// <summary>The sign-in API (API/Auth) another application asks for a user and his roles and menus.</summary>
    [Collection("EntMvc program")]
    public class AuthApiTests : IClassFixture<EntMvcProgram>
    {
        private readonly EntMvcProgram program;

        public AuthApiTests(EntMvcProgram program) { this.program = program; }

        /// <summary>
        /// Sends a GET on the shared client with the Referer set to the app root, and parses the
        /// JSON body.
        /// </summary>
        private JsonElement Get(string path)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, program.Url(path));
            request.Headers.Referrer = new Uri(program.Url("/"));
            return JsonDocument.Parse(program.Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result).RootElement;
        }

        [Fact]
        public void A_user_is_authenticated_with_his_roles_and_a_wrong_password_is_refused()
        {
            // %23 encodes "#", so the password sent is the one used elsewhere.
            JsonElement user = Get("/API/Auth/authenticateUser?userId=ADMIN&password=Admin%232000&skipPasswordChecking=false");
            JsonElement refused = Get("/API/Auth/authenticateUser?userId=ADMIN&password=wrong&skipPasswordChecking=false");
            // Menus are asked for by role id and application type.
            JsonElement menus = Get("/API/Auth/getMenus?roleId=1&appType=ENT");

            Assert.True(user.GetProperty("IsSuccess").GetBoolean());
            // The first role entry's location is HQ.
            Assert.Equal("HQ", user.GetProperty("UserRoleList")[0].GetProperty("LocationId").GetString());
            Assert.False(refused.GetProperty("IsSuccess").GetBoolean());
            // The refusal message reports the sign-in attempts left.
            Assert.Contains("attempt(s) left", refused.GetProperty("ErrorMessage").GetString());
            Assert.Contains("\"FunctionName\":\"IRP_FUNCTIONS_DASHBOARD\"", menus.GetRawText());
        }

        [Fact]
        public void The_identity_check_knows_a_user_of_the_database()
        {
            // Each request carries the root Referer. The body is the bare word true or false.
            var request = new HttpRequestMessage(HttpMethod.Get, program.Url("/Identity/CheckUserExist?_UserId=ADMIN"));
            request.Headers.Referrer = new Uri(program.Url("/"));
            var unknown = new HttpRequestMessage(HttpMethod.Get, program.Url("/Identity/CheckUserExist?_UserId=NOBODY"));
            unknown.Headers.Referrer = new Uri(program.Url("/"));

            Assert.Equal("true", program.Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal("false", program.Http.SendAsync(unknown).Result.Content.ReadAsStringAsync().Result);
        }
    }

    /// <summary>
    /// The customer REST API (API/CustomerRest) as a client asks it for a customer's status, the customer entered by a
    /// clerk through the pages first (EntSite: the stand-in and the app's own start).
    /// </summary>
    [Collection("EntMvc host")]
    public class CustomerRestApiTests : IDisposable
    {
        /// <summary>
        /// EntSite, not the shared program, so this class gets a new site for each test.
        /// </summary>
        private readonly EntSite site = new EntSite();

        public void Dispose() => site.Dispose();

        [Fact]
        public void A_customer_status_is_answered_by_number_and_an_unknown_number_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("New Client");
            // The client search is posted first; proceeding from it opens the details page.
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", "123456789"), ("LegalName", "ACME TRUCKING"), ("ChkExempCode", "true"));
            // The details page posts two addresses; only the second carries a country.
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("TIN", "123456789"), ("BN", "123456789"), ("LegalName", "ACME TRUCKING"),
                ("EmailID", "acme@example.com"), ("CredLangPref", "E"), ("McsStatusID", "A"), ("PrimaryContactName", "JOHN DOE"), ("BusinessPhone", "6145551234"),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 9"), ("Addressess[1].City", "COLUMBUS"), ("Addressess[1].Jur", "OH"), ("Addressess[1].Zip", "43216"), ("Addressess[1].Country", "US"));
            Assert.Contains("id=\"Proceed\"", site.Page);                // the confirmation (the details page refuses a mailing address without country)
            // Confirming on the view page saves the new client.
            site.post("Customer/ProcessRequest/CustomerView", ("form_button_Name", "Proceed"));

            // Account 1 is looked up, and its status must match the CLIENT_STATUS stored for CAN
            // 1.
            site.get("API/CustomerRest/CreateCustomer?can=1");
            JsonElement known = JsonDocument.Parse(site.Page).RootElement;
            site.get("API/CustomerRest/CreateCustomer?can=2");
            JsonElement unknown = JsonDocument.Parse(site.Page).RootElement;

            Assert.Equal("0", known.GetProperty("ErrorCode").GetString());
            Assert.Equal(site.scalar("SELECT CLIENT_STATUS FROM dbo.MCS_CLIENT WHERE CAN = 1"), known.GetProperty("CustomerStatus").GetString());
            // Error codes come back as strings: "0" for the known account and "3" for account 2.
            Assert.Equal("3", unknown.GetProperty("ErrorCode").GetString());
        }
    }

    /// <summary>
    /// Announcements as the administrator enters, finds and picks them to update (AdministrativeFunction), signed in through the pages.
    /// </summary>
    [Collection("EntMvc program")]
    public class AnnouncementTests : IClassFixture<EntMvcProgram>
    {
        private readonly EntMvcProgram program;

        public AnnouncementTests(EntMvcProgram program) { this.program = program; }

        /// <summary>
        /// Posts the search with empty dates and the given text, plus the paging fields the grid
        /// script sends. Returns the raw JSON text.
        /// </summary>
        private static string Grid(EntMvcProgram.Browser browser, string description) =>
            browser.Post("/AdministrativeFunction/getAnnouncementListForUpdate", ("FromDate", ""), ("ToDate", ""), ("Description", description),
                ("sColumns", "LINK"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"));

        [Fact]
        public void An_announcement_entered_is_saved_and_found_by_its_text()
        {
            EntMvcProgram.Browser browser = program.SignIn("ADMIN", "Admin#2000");
            browser.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=ANNOUNCEMENT&tabId=11");
            // PROCEED opens the confirmation view. The same fields are then posted again from that
            // view to save the announcement.
            string view = browser.Post("/AdministrativeFunction/ProcessRequest/Announcement", ("form_button_Name", "PROCEED"), ("AnncFor", "A"),
                ("AnncEffDt", "2026-01-01T08:00"), ("AnncExpDt", "2099-12-31T17:00"), ("Description", "Offices closed on the holiday"));
            Assert.Contains("AnnouncementView", view);
            string home = browser.Post("/AdministrativeFunction/ProcessRequest/AnnouncementView", ("form_button_Name", "PROCEED"), ("AnncFor", "A"),
                ("AnncEffDt", "2026-01-01T08:00"), ("AnncExpDt", "2099-12-31T17:00"), ("Description", "Offices closed on the holiday"));

            Assert.Contains("saved", home);
            browser.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=UPDATE_ANNOUNCEMENT&tabId=11");
            Assert.Contains("AdministrativeFunction/getAnnouncementListForUpdate", browser.Post("/AdministrativeFunction/ProcessRequest/AnnouncementSearch", ("form_button_Name", "BTN"), ("Description", "holiday")));   // the page draws the ones found
            // For the entered text there is exactly one row: column 0 holds its id and column 1
            // its text.
            JsonElement found = JsonDocument.Parse(Grid(browser, "holiday")).RootElement.GetProperty("aaData");
            Assert.Equal(1, found.GetArrayLength());
            Assert.Equal("Offices closed on the holiday", found[0][1].GetString());
            string id = found[0][0].GetString();
            // Select posts the row's id, along with the search text that found it.
            string picked = browser.Post("/AdministrativeFunction/ProcessRequest/AnnouncementSearch", ("form_button_Name", "SELECT"), ("grid_argument", id), ("Description", "holiday"));   // the row's Select
            Assert.Contains("name=\"ID\" type=\"text\" value=\"" + id + "\"", picked);   // the announcement's page, to update it
            Assert.Contains("Offices closed on the holiday</textarea>", picked);
            // Text matching no announcement returns a total of 0.
            Assert.Contains("\"iTotalRecords\":0", Grid(browser, "storm"));
        }

        [Fact]
        public void A_search_with_no_dates_and_no_text_is_refused()
        {
            EntMvcProgram.Browser browser = program.SignIn("ADMIN", "Admin#2000");
            browser.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=UPDATE_ANNOUNCEMENT&tabId=11");
            // No dates and empty text are refused before any grid is drawn.
            string page = browser.Post("/AdministrativeFunction/ProcessRequest/AnnouncementSearch", ("form_button_Name", "BTN"), ("Description", ""));

            Assert.Contains("Enter at least one search value.", page);
            Assert.DoesNotContain("getAnnouncementListForUpdate", page);
        }
    }
}
