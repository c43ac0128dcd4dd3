using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using Enterprise.Tests.EntMvc;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 019 as its users meet it (README's start): the SQL Server stand-in on the shipped Database scripts, two customers of
    /// the agency (as 004's customer pages leave them: parent RIN, TIN, USDOT, physical and mailing address in OH), the
    /// licensing connector's stand-in (stubs/VELLENO) on that database, 019 and 004 each from its output folder on a free
    /// port, each given the other's address (InternalUrlForRestApi). A user signs in to 004 and picks IRP.
    /// </summary>
    public sealed class IrpSite : IDisposable
    {
        public readonly int WebPort = CashierProgram.FreePort(), IrpPort = CashierProgram.FreePort(), VellenoPort = CashierProgram.FreePort(), DmsPort = CashierProgram.FreePort();
        /// <summary>The port 004's and 019's MailPort name (a free one; a test starts the mail server stand-in on it).</summary>
        public readonly int MailPort = CashierProgram.FreePort();
        private readonly string root = Directory.CreateTempSubdirectory("irpprogram").FullName;
        private readonly SqlServer.Tds.TdsServer sql;
        private readonly List<Process> processes = new List<Process>();
        public static readonly int[] Customers = { 500001, 500002 };
        public static string Today => DateTime.Today.ToString("MM/dd/yyyy");

        public IrpSite() : this(false) { }

        /// <param name="permitService">026's WCF services too (stubs/WcfHost under Mono, as EntSite starts them), 004 pointed at them: the cart's payment asks them each invoice's program area.</param>
        /// <param name="irpSettings">019's settings added for this site only (its &lt;add&gt; lines, read at its start).</param>
        /// <param name="gatewayPort">The card gateway's stand-in (stubs/MIWebPayment) the test hosts, 004 pointed at it.</param>
        /// <param name="entSettings">004's settings added for this site only (its &lt;add&gt; lines).</param>
        internal IrpSite(bool permitService, string irpSettings = "", int gatewayPort = 0, string entSettings = "")
        {
            string repository = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repository, "Enterprise.sln"))) repository = Path.GetDirectoryName(repository);
            sql = new SqlServer.Tds.TdsServer(SqlServer.Database.Open(Path.Combine(root, "data.db"), SqlServer.Program.Scripts(Path.Combine(repository, "Database"))), 0, "enterprise", "Enterprise1");
            Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, PARENT_RIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(500001, 1, 'F', 123456789, 1500001, 5001, 'A', 'B', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST'), (500002, 1, 'F', 987654321, 1500002, 5002, 'A', 'B', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'ACME TRUCKING', 'ACME', '2026-01-01', 'TEST'), (500002, 1, 'ZENITH HAULING', 'ZENITH', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(500001, 1, 'P', '1 MAIN ST', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST'), (500001, 2, 'M', 'PO BOX 10', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST'),"
                + "(500002, 3, 'P', '9 OAK AVE', 'CLEVELAND', 'OH', '44101', 'US', '2026-01-01', 'TEST'), (500002, 4, 'M', 'PO BOX 20', 'CLEVELAND', 'OH', '44101', 'US', '2026-01-01', 'TEST');");

            string database = " \"--ConnectionStrings:MainDatabase=" + ConnectionString + "\" \"--ConnectionStrings:CviewDatabase1=" + ConnectionString + "\" \"--ConnectionStrings:CviewDatabase2=" + ConnectionString + "\"";
            string ent = Path.Combine(repository, "004_EntMvc/bin/Debug/net10.0"), irp = Path.Combine(repository, "019_IRPMvc/bin/Debug/net10.0");
            processes.Add(CashierProgram.Start(Path.Combine(repository, "stubs/VELLENO/bin/Debug/net10.0"), "VELLENO.dll --port " + VellenoPort + " --connection \"" + ConnectionString + "\""));
            processes.Add(CashierProgram.Start(Path.Combine(repository, "stubs/Dms/bin/Debug/net10.0"), "Dms.dll --port " + DmsPort + " --store \"" + Path.Combine(root, "dms") + "\" --app-url http://localhost:" + WebPort + "/Enterprise/"));
            string dms = " --EndpointAddresses:DocumentScanQueueUpdate=" + DmsUrl + "DocumentScanQueueUpdate --EndpointAddresses:DMSScanQueue=" + DmsUrl + "DMSScanQueue --EndpointAddresses:DMSFileDonwloadService=" + DmsUrl + "DMSFileDonwloadService";
            processes.Add(CashierProgram.Start(irp, "IRPMvc.Core.dll --urls http://localhost:" + IrpPort + database + dms + " --EndpointAddresses:VELLENOProxyURL=http://localhost:" + VellenoPort + "/" + PcLookup
                + " \"" + CashierProgram.EnvConfig(irp, Config(irp, "http://localhost:5000/", "http://localhost:" + WebPort + "/", irpSettings)) + "\""));
            string permit = "";
            if (permitService)
            {
                int permitPort = CashierProgram.FreePort();
                string source = Path.Combine(repository, "026_PermitUICservice", "src"), site = Path.Combine(root, "permit");
                Process.Start("cp", "-rs \"" + source + "\" \"" + site + "\"").WaitForExit();
                File.Delete(Path.Combine(site, "web.config"));
                File.WriteAllText(Path.Combine(site, "web.config"), File.ReadAllText(Path.Combine(source, "web.config")).Replace("localhost,1433;", "127.0.0.1," + sql.Port + ";"));
                var wcf = Process.Start(new ProcessStartInfo("mono", Path.Combine(repository, "stubs", "WcfHost", "bin", "Debug", "net48", "WcfHost.exe") + " " + site + " " + permitPort) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                wcf.BeginOutputReadLine();
                wcf.BeginErrorReadLine();
                processes.Add(wcf);
                permit = " --EndpointAddresses:PermitPostPaymentProxy=http://localhost:" + permitPort + "/WebServices/PostPaymentActivity.svc/ws --EndpointAddresses:PermitService=http://localhost:" + permitPort + "/WCF/OOService.svc/ws";
                CashierProgram.Wait(permitPort);
            }
            processes.Add(CashierProgram.Start(ent, "EntMvc.Core.dll --urls http://localhost:" + WebPort + database + permit + PcLookup + (permitService ? " --EndpointAddresses:VELLENOProxyURL=http://localhost:" + VellenoPort + "/" : "")
                + (gatewayPort != 0 ? " --EndpointAddresses:MIWebPayment=http://localhost:" + gatewayPort + "/" : "")
                + " \"" + CashierProgram.EnvConfig(ent, Config(ent, "http://localhost:5001/", "http://localhost:" + IrpPort + "/", entSettings)) + "\""));
            CashierProgram.Wait(VellenoPort);
            CashierProgram.Wait(DmsPort);
            CashierProgram.Wait(IrpPort);
            CashierProgram.Wait(WebPort);
        }

        /// <summary>The postal-code look-up the address suggestion dialog and the address check call: the VELLENO stand-in's.</summary>
        private string PcLookup => " --EndpointAddresses:PCLookupProxyURL=http://localhost:" + VellenoPort + "/PCLookup";

        /// <summary>The document management system's stand-in (stubs/Dms) started here: its services and pages.</summary>
        public string DmsUrl => "http://localhost:" + DmsPort + "/";

        /// <summary>The app's Config.xml with the other app's address (and the DMS's) where README starts it replaced by the one started here.</summary>
        private string Config(string app, string shipped, string here, string settings = "")
        {
            string file = Path.Combine(root, Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(app)))) + ".xml");
            File.WriteAllText(file, CashierProgram.SingleHostConfig(app).Replace(shipped, here).Replace("http://localhost:5592/", DmsUrl).Replace("key=\"MailPort\" value=\"2525\"", "key=\"MailPort\" value=\"" + MailPort + "\"")
                .Replace("</config>", settings + "</config>"));
            return file;
        }

        /// <summary>019's settings file as started here (read over its Config.xml, key by key, and read again when written).</summary>
        internal string IrpConfig => Path.Combine(root, "019_IRPMvc.xml");

        public string ConnectionString => "Server=127.0.0.1," + sql.Port + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false;TrustServerCertificate=true";

        public object Scalar(string query)
        {
            using var connection = new System.Data.SqlClient.SqlConnection(ConnectionString);
            connection.Open();
            using var command = new System.Data.SqlClient.SqlCommand(query, connection);
            return command.ExecuteScalar();
        }

        public void Execute(string batch) => Scalar(batch);

        /// <summary>ADMIN signed in to 004, IRP picked from the menu: on 019's landing page.</summary>
        public User SignIn()
        {
            var user = new User(this);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", user.Address);
            return user;
        }

        private readonly object accounts = new object();

        /// <summary>
        /// The customer made an IRP account (New Account: searched by its CAN, the account page proceeded with today's status
        /// date, the confirmation proceeded) and given its first fleet (the fleet page filled, checked and saved), once.
        /// </summary>
        /// <param name="status">The fleet's status as the clerk types it on the fleet page (the page's own, A for a new fleet, unless given).</param>
        /// <param name="fleetType">The fleet type picked on the fleet page.</param>
        /// <param name="fleet">Other fields of the fleet page as the clerk types them (its effective and expiration dates).</param>
        public void AccountWithFleet(User user, int can, string status = null, string fleetType = "FOR", params (string, string)[] fleet)
        {
            lock (accounts)
            {
                if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can)) > 0) return;
                user.Menu("NEW ACCOUNT");
                user.Press("TBL_FOOT_SEARCH", ("AccountNo", can.ToString()));
                user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", Today));
                user.Press("BUTTON_PROCEED");
                Assert.EndsWith("/IRP/Fleet/ProcessRequest/IRP112_FLEET", user.Address);
                user.Press("Proceed", new[] { ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", fleetType), ("CommodityClass", "A"),
                    ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"), ("FltStatus", status ?? Regex.Match(user.Page, "name=\"FltStatus\"[^>]*value=\"([^\"]*)\"").Groups[1].Value) }.Concat(fleet).ToArray());
                Assert.Empty(user.Messages());
                user.Press("Button_Proceed");
            }
        }

        /// <summary>The licensing system goes down (its stand-in, started first, stopped): its calls then fail.</summary>
        internal void StopLicensing() { processes[0].Kill(true); processes[0].WaitForExit(); }

        public void Dispose()
        {
            foreach (Process process in Enumerable.Reverse(processes))
            {
                try { if (!process.HasExited) { process.Kill(true); process.WaitForExit(10000); } } catch (InvalidOperationException) { }
            }
            sql.Dispose();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>A browser on the one host the apps share in production (/Enterprise on 004's port, /IRP on 019's).</summary>
        public sealed class User
        {
            private readonly IrpSite program;
            private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(3) };
            private string referrer;
            public string Page { get; private set; } = "";
            /// <summary>Set, the next answers' redirects are not followed (a browser closed before the page it is sent on to).</summary>
            public bool StayOnRedirect { get; set; }
            public string Address { get; private set; } = "";

            public User(IrpSite program) { this.program = program; }

            private string Url(string path) => "http://localhost:" + (path.StartsWith("/IRP") ? program.IrpPort : program.WebPort) + path;

            public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, Url(path)));

            /// <summary>A menu item of 019's side bar (PVMenu, as its links do).</summary>
            public string Menu(string item) => Get("/IRP/PVMenu/ProcessRequest/HANDLE_ENT_MENU_ITEM?item=" + Uri.EscapeDataString(item));

            public string Post(string path, params (string, string)[] fields) =>
                Send(new HttpRequestMessage(HttpMethod.Post, Url(path)) { Content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))) });

            /// <summary>A grid's rows as the page's script asks its data call (these fields); the page stays, for its buttons.</summary>
            public string Grid(string path, params (string, string)[] fields)
            {
                (string page, string address, string from) = (Page, Address, referrer);
                string rows = Post(path, fields);
                (Page, Address, referrer) = (page, address, from);
                return rows;
            }

            /// <summary>A JSON body posted as the page's script posts it.</summary>
            public string PostJson(string path, string json) =>
                Send(new HttpRequestMessage(HttpMethod.Post, Url(path)) { Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json") });

            /// <summary>A file sent as the page's upload control sends it (multipart: the file and the page's fields).</summary>
            public string Upload(string path, string fileField, string fileName, byte[] content, params (string, string)[] fields)
            {
                var form = new MultipartFormDataContent();
                foreach ((string name, string value) in fields) form.Add(new StringContent(value), name);
                form.Add(new ByteArrayContent(content), fileField, fileName);
                return Send(new HttpRequestMessage(HttpMethod.Post, Url(path)) { Content = form });
            }

            /// <summary>The page's form posted as its button would post it (to the button's formaction if it has one): its fields (a disabled one left out, as a browser leaves it), these changed, and the button's name.</summary>
            public string Press(string button, params (string, string)[] changed)
            {
                Match form = Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"[^>]*>(.*?)</form>", RegexOptions.Singleline);
                Match own = Regex.Match(Page, "<input[^>]*formaction=\"([^\"]*)\"[^>]*id=\"" + button + "\"");
                var fields = new List<(string, string)>();
                foreach (Match m in Regex.Matches(form.Groups[2].Value, "<input\\b([^>]*)>|<select\\b([^>]*)>(.*?)</select>|<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
                {
                    string attributes = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[4].Value;
                    Match name = Regex.Match(attributes, "\\bname=\"([^\"]*)\"");
                    if (!name.Success || Regex.IsMatch(attributes, "\\sdisabled(=|\\s|/|$)")) continue;   // a browser posts no disabled field
                    string value;
                    if (m.Groups[1].Success)
                    {
                        string type = Regex.Match(attributes, "\\btype=\"([^\"]*)\"").Groups[1].Value;
                        if (type is "submit" or "button" or "image" or "reset") continue;
                        if ((type is "checkbox" or "radio") && !attributes.Contains("checked")) continue;
                        value = Regex.Match(attributes, "\\bvalue=\"([^\"]*)\"").Groups[1].Value;
                    }
                    else if (m.Groups[2].Success)
                    {
                        MatchCollection options = Regex.Matches(m.Groups[3].Value, "<option([^>]*)>");
                        Match option = options.Cast<Match>().FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.Cast<Match>().FirstOrDefault();
                        value = option == null ? "" : Regex.Match(option.Groups[1].Value, "value=\"([^\"]*)\"").Groups[1].Value;
                    }
                    else value = m.Groups[5].Value;
                    fields.Add((WebUtility.HtmlDecode(name.Groups[1].Value), WebUtility.HtmlDecode(value)));
                }
                foreach ((string name, string value) in changed) { fields.RemoveAll(f => f.Item1 == name); fields.Add((name, value)); }
                fields.RemoveAll(f => f.Item1 == "form_button_Name");
                fields.Add(("form_button_Name", button));
                string action = WebUtility.HtmlDecode(own.Success ? own.Groups[1].Value : form.Groups[1].Value);
                return Send(new HttpRequestMessage(HttpMethod.Post, Url(new Uri(new Uri(Url(Address)), action).PathAndQuery))
                { Content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))) });
            }

            /// <summary>A file the page offers (its pop-up's address), as bytes.</summary>
            public byte[] Download(string path)
            {
                var request = new HttpRequestMessage(HttpMethod.Get, Url(path));
                if (referrer != null) request.Headers.Referrer = new Uri(referrer);
                return client.SendAsync(request).Result.Content.ReadAsByteArrayAsync().Result;
            }

            /// <summary>The messages the page lists (its validation summary).</summary>
            public List<string> Messages()
            {
                // Html.ValidationSummary's list, or the first commit's cValidationSummary's (one list per kind of message).
                string lists = string.Concat(Regex.Matches(Page, "validation-summary-errors[^>]*>\\s*<ul>(.*?)</ul>|<ul class=\"errorMessage\">(.*?)</ul>", RegexOptions.Singleline)
                    .Select(l => l.Groups[1].Value + l.Groups[2].Value));
                return Regex.Matches(lists, "<li[^>]*>(.*?)</li>", RegexOptions.Singleline)
                    .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim()).Where(m => m.Length > 0).ToList();
            }

            /// <summary>The page's text, its tags removed.</summary>
            public string Text => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Page, "<script.*?</script>|<[^>]+>", " ", RegexOptions.Singleline), "\\s+", " "));

            private string Send(HttpRequestMessage request)
            {
                for (int hop = 0; ; hop++)
                {
                    if (referrer != null) request.Headers.Referrer = new Uri(referrer);
                    HttpResponseMessage response = client.SendAsync(request).Result;
                    referrer = request.RequestUri.ToString();
                    Address = request.RequestUri.AbsolutePath;                 // the page's path (either app's)
                    if ((int)response.StatusCode / 100 != 3 || hop > 10 || StayOnRedirect)
                    {
                        Page = response.Content.ReadAsStringAsync().Result;
                        Assert.True((int)response.StatusCode < 500, request.RequestUri + " answered " + (int)response.StatusCode + ": " + Text);
                        return Page;
                    }
                    Uri location = response.Headers.Location;
                    request = new HttpRequestMessage(HttpMethod.Get, Url((location.IsAbsoluteUri ? location : new Uri(request.RequestUri, location)).PathAndQuery));
                }
            }
        }
    }
}
