/*
 * End-to-end tests of the cashier web application that run its real processes and drive them over
 * HTTP the way a browser would, then check the outcome with SQL against the same database.
 * CashierProgram picks free ports, starts the database server, the IRP application, the card
 * gateway and, on request, the WCF host under Mono, writes an overriding configuration file for
 * EntMvc, starts EntMvc last, and blocks until every port accepts connections. Its nested Cashier
 * keeps one session's cookies, follows redirects itself, scrapes the current page's first form and
 * posts it back with changed fields and a button name. Each test class gets one CashierProgram
 * through IClassFixture, so database rows pile up across a class's tests, which is why lookups
 * take the newest row with MAX. Tests that pay call OpenDayAndDrawer first, and the day-end and
 * drawer-close classes get programs of their own because they close what the payment tests pay
 * into.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The cashier's programs as the README starts them: the SQL Server stand-in (Database/, and one customer, account 500001),
    /// 019 (004's miscellaneous fee looks the account up there, and a payment asks it for the invoices' supplements), the card
    /// gateway stand-in (stubs/MIWebPayment: every card declined) and 004, each from its output folder on a free port. 004
    /// reads a copy of its Config.xml over it with the keys these jobs need (CollectionRoles, max_allowed_payment_type,
    /// TimeOutForGenerateReport, ProductionLiveDate, InternalUrlForRestApi, the inventory's MinYear, MaxYear, ADD_MAX_INV_ITEMS), the status edit matrix and the gateway's address
    /// given on its command line.
    /// </summary>
    public sealed class CashierProgram : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so all four ports exist before any
        /// process starts; FreePort's shared set keeps them distinct from each other and from every
        /// other fixture's ports in this test run. IrpPort is both the address the IRP application
        /// listens on and the InternalUrlForRestApi value written into EntMvc's configuration.
        /// </summary>
        public readonly int SqlPort = FreePort(), WebPort = FreePort(), IrpPort = FreePort(), GatewayPort = FreePort();
        /// <summary>
        /// Each started process in start order; Dispose walks the list backwards so EntMvc stops
        /// before the services it calls and the database stops last.
        /// </summary>
        private readonly List<Process> processes = new List<Process>();
        /// <summary>
        /// A fresh database data file for each instance, so two fixtures never share rows; its path
        /// is also the prefix of the permit site folder, which Dispose removes.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "cashier-test-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// EntMvc's overriding configuration; the IRP application's copy is written beside it as
        /// config + ".irp", and Configure rewrites this file while EntMvc runs.
        /// </summary>
        private readonly string config = Path.Combine(Path.GetTempPath(), "cashier-config-" + Guid.NewGuid().ToString("N") + ".xml");
        public const int Account = 500001;
        public static string Today => DateTime.Today.ToString("MM/dd/yyyy");

        /// <param name="permitService">026's WCF services too (stubs/WcfHost under Mono), 004 pointed at them: the payment of an
        /// IRP invoice (an IRP escrow deposit) asks them the invoice's program area.</param>
        public CashierProgram() : this(false) { }

        /// <summary>
        /// The order of steps matters: the database must be listening before the seed rows go in
        /// and before any application connects, and the permit services must be listening before
        /// EntMvc is told their addresses.
        /// </summary>
        internal CashierProgram(bool permitService)
        {
            // Walks up from the test output folder until the folder holding Enterprise.sln; every
            // other path is built from that root, and if no ancestor holds it, GetDirectoryName
            // ends at null and Path.Combine throws.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
            // The database server gets its port, its data file and the Database folder of scripts;
            // Wait blocks until it accepts connections, because the seed on the next statement
            // needs it.
            processes.Add(Start(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port " + SqlPort + " --data " + data + " --scripts " + Path.Combine(root, "Database")));
            Wait(SqlPort);
            // One batch seeds customer account 500001 as a client, a business client and a
            // physical address, each row keyed by the same CAN and UID1; the miscellaneous fee and
            // the payment pages look this account up.
            Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'F', 123456789, 'A', 'B', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'ACME TRUCKING', 'ACME', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'P', '1 MAIN ST', 'SPRINGFIELD', 'IL', '62701', 'US', '2026-01-01', 'TEST');");

            string ent = Path.Combine(root, "004_EntMvc/bin/Debug/net10.0");
            // Each line is an <add> element that is later placed right after the opening <config>
            // tag; InternalUrlForRestApi points EntMvc at the IRP application's port chosen above.
            string keys = "    <add key=\"InternalUrlForRestApi\" value=\"http://localhost:" + IrpPort + "/\" />\n"
                + "    <add key=\"CollectionRoles\" value=\"ADMINISTRATOR\" />\n    <add key=\"max_allowed_payment_type\" value=\"3\" />\n"
                + "    <add key=\"TimeOutForGenerateReport\" value=\"5\" />\n    <add key=\"ProductionLiveDate\" value=\"01/01/2000\" />\n"
                + "    <add key=\"MinYear\" value=\"2000\" />\n    <add key=\"MaxYear\" value=\"2099\" />\n    <add key=\"ADD_MAX_INV_ITEMS\" value=\"500\" />\n";
            string xml = SingleHostConfig(ent);
            // For each key in the block, every existing <add> of that key (with its leading
            // whitespace) is removed from the shipped file, so after the insertion below each key
            // appears once, carrying the test's value.
            foreach (Match key in Regex.Matches(keys, "key=\"([^\"]+)\"")) xml = Regex.Replace(xml, "\\s*<add key=\"" + key.Groups[1].Value + "\"[^>]*/>", "");
            // config0 is the index just after the '>' that closes the first tag beginning with
            // "<config"; for example a tag starting at index 10 as "<config>" gives config0 = 18.
            // With no such tag, IndexOf returns -1 and the outer IndexOf throws.
            int config0 = xml.IndexOf(">", xml.IndexOf("<config", StringComparison.Ordinal), StringComparison.Ordinal) + 1;
            // The key block goes in at config0, ahead of the shipped <add> elements that are left.
            File.WriteAllText(config, xml.Substring(0, config0) + "\n" + keys + xml.Substring(config0));

            // The same connection string under three names; each argument is quoted because the
            // connection string holds a space ("User ID"), which would otherwise split it into two
            // arguments.
            string database = " \"--ConnectionStrings:MainDatabase=" + ConnectionString + "\" \"--ConnectionStrings:CviewDatabase1=" + ConnectionString + "\" \"--ConnectionStrings:CviewDatabase2=" + ConnectionString + "\"";
            string irp = Path.Combine(root, "019_IRPMvc/bin/Debug/net10.0");
            // The IRP application reads its own shipped configuration with only SingleHostConfig's
            // path rewrite, and no test keys are added to it.
            File.WriteAllText(config + ".irp", SingleHostConfig(irp));
            // EnvConfig's path is relative to the IRP output folder, so the override file is found
            // from that application's content root.
            processes.Add(Start(irp, "IRPMvc.Core.dll --urls http://localhost:" + IrpPort + database + " \"" + EnvConfig(irp, config + ".irp") + "\""));
            processes.Add(Start(Path.Combine(root, "stubs/MIWebPayment/bin/Debug/net10.0"), "MIWebPayment.dll --port " + GatewayPort));
            string permit = "";
            // Only the internal constructor with permitService set reaches this branch; the public
            // constructor passes false.
            if (permitService)
            {
                int permitPort = FreePort();
                string source = Path.Combine(root, "026_PermitUICservice", "src"), site = data + ".permit";
                // cp -rs copies the source tree as symbolic links to the original files, so the
                // site costs little disk space; the web.config link is deleted next and replaced
                // by a real file, so editing it does not alter the source.
                Process.Start("cp", "-rs \"" + source + "\" \"" + site + "\"").WaitForExit();
                File.Delete(Path.Combine(site, "web.config"));
                File.WriteAllText(Path.Combine(site, "web.config"), File.ReadAllText(Path.Combine(source, "web.config")).Replace("localhost,1433;", "127.0.0.1," + SqlPort + ";"));
                // Started with mono rather than Start, which always runs dotnet; its arguments are
                // the site folder and the port, and its output is read asynchronously so a full
                // pipe cannot stall the host.
                Process wcf = Process.Start(new ProcessStartInfo("mono", Path.Combine(root, "stubs/WcfHost/bin/Debug/net48/WcfHost.exe") + " " + site + " " + permitPort) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                wcf.BeginOutputReadLine();
                wcf.BeginErrorReadLine();
                processes.Add(wcf);
                // Both endpoint overrides point at the same permit port; they are appended to
                // EntMvc's command line only in this branch, since permit stays empty otherwise.
                permit = " --EndpointAddresses:PermitPostPaymentProxy=http://localhost:" + permitPort + "/WebServices/PostPaymentActivity.svc/ws"
                    + " --EndpointAddresses:PermitService=http://localhost:" + permitPort + "/WCF/OOService.svc/ws";
                Wait(permitPort);
            }
            // EntMvc starts last with the database names, the optional permit endpoints, the
            // configuration override, the status check matrix path and both gateway endpoints on
            // GatewayPort.
            processes.Add(Start(ent, "EntMvc.Core.dll --urls http://localhost:" + WebPort + database + permit
                + " \"" + EnvConfig(ent, config) + "\" --AppSettings:mcs:commonKeys:StatusCheck=~/Xml/StatusCheck.xml"
                + " --EndpointAddresses:MIWebPayment=http://localhost:" + GatewayPort + "/ --EndpointAddresses:WebUserCardPaymentServiceProxy=http://localhost:" + GatewayPort + "/PaymentService"));
            // Each Wait tries up to 900 times, 200 ms apart, about three minutes per port before a
            // TimeoutException; an accepted connection shows the port is listening, not that the
            // application has finished starting.
            Wait(IrpPort);
            Wait(GatewayPort);
            Wait(WebPort);
        }

        /// <summary>
        /// The tests' own connection string, passed to the applications on their command lines as
        /// well, so tests and applications see the same rows.
        /// </summary>
        public string ConnectionString => "Server=localhost," + SqlPort + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false";

        public string Url(string path) => "http://localhost:" + WebPort + "/Enterprise" + path;

        /// <summary>
        /// Opens a connection per call and returns the first column of the first row: null when the
        /// query returns no rows, DBNull.Value when that value is SQL NULL (as MAX over no rows
        /// gives), which is why callers test with is int or Assert.Null.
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
        /// The batch may hold several statements separated by semicolons, as the seed rows and the
        /// second customer are inserted in one call.
        /// </summary>
        public void Execute(string batch)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandText = batch;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>ADMIN (role ADMINISTRATOR, office HQ) signed in.</summary>
        public Cashier SignIn()
        {
            // Each Cashier has its own cookie container and so its own session; the GET of the
            // root loads the login page, so Press has that form's action and fields to post.
            var cashier = new Cashier(this);
            cashier.Get("/");
            cashier.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            return cashier;
        }

        /// <summary>
        /// Guards the check-then-open in OpenDayAndDrawer for this instance, so two callers on the
        /// same fixture cannot both find no open drawer and each initialize one.
        /// </summary>
        private readonly object dayLock = new object();

        /// <summary>Today's business day open at HQ and a cash drawer initialized for ADMIN, once for the tests that take payments.</summary>
        public void OpenDayAndDrawer()
        {
            lock (dayLock)
            {
                // Any open drawer, whoever's, ends the call, so after the first call each further
                // call costs one query.
                if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'O'")) > 0) return;
                Cashier cashier = SignIn();
                // The business day is opened only when the table has no day; when the day exists
                // but its drawer was closed (as CashDrawerCloseTests' Reconcile does), only a new
                // drawer is initialized, on the same day.
                if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM dbo.MV_BUSINESS_DAY")) == 0)
                {
                    cashier.Menu("OPEN_BUSINESS_DAY");
                    // The first press posts the day's date and float and shows a confirmation
                    // page; the Proceed that follows confirms it.
                    cashier.Press("Update", ("BusDt", Today), ("UsBusFlAmt", "200.00"));
                    cashier.Press("Proceed");
                }
                cashier.Menu("CASH_DRAWER_INITIALIZE");
                // Entry then confirmation, as for the business day; the drawer starts with a float
                // of 150.00, which the inquiry and count tests rely on (150.00 plus a 10.00 fee
                // gives 160.00).
                cashier.Press("Btn_Proceed", ("Cash", "150.00"));
                cashier.Press("Btn_Proceed");
            }
        }

        /// <summary>A miscellaneous fee (two duplicate receipts at 10.00) invoiced to the account (500001), its view's <paramref name="button"/> pressed; its invoice number.</summary>
        public int InvoiceFee(Cashier cashier, int account = Account, string button = "proceed")
        {
            // Menu, then the account number, then the fee's details, then the chosen button; each
            // Press posts the form of the page the previous step returned.
            cashier.Menu("MISCELLANEOUS_FEE");
            cashier.Press("proceed", ("CustomerNbr", account.ToString()));
            cashier.Press("proceed", ("SelectedElectronicDelieveryType", "D"), ("invoicedate", Today), ("receiptdate", Today),
                ("FeeDetailRows[0].Quntity", "2"), ("FeeDetailRows[0].Adjustment", "0.00"), ("FeeDetailRows[0].FeeAmount", "99.00"));   // the amount is the fee type's (2 x 5.00), not one typed
            // "proceed" goes on through the cart to the payment collection page
            // (ToPaymentCollection checks this), while "payorderhold" and "payLater" are the other
            // buttons the tests pass.
            cashier.Press(button);
            // The newest invoice number is taken to be this fee's; that holds because a class's
            // tests run one after another on its fixture.
            return Convert.ToInt32(Scalar("SELECT MAX(INVOICE_NBR) FROM dbo.MCS_INVOICE"));
        }

        /// <summary>
        /// The fee's Proceed (InvoiceFee) put its invoice in a cart, and the cart page, paying it directly, opened the payment
        /// collection page; that page, which lists the invoice.
        /// </summary>
        public string ToPaymentCollection(Cashier cashier, int invoice)
        {
            // Precondition: the last response must have landed, after redirects, on the payment
            // collection page, with the fee's invoice in the first row; either assertion failing
            // stops the test here.
            Assert.EndsWith("/PaymentCollection/ProcessRequest/Payment_Collection", cashier.Address);
            Assert.Equal(invoice.ToString(), cashier.Field("invoiceVOs[0].InvId"));
            return cashier.Page;
        }

        public sealed class Cashier
        {
            private readonly CashierProgram program;
            /// <summary>
            /// Cookies carry the signed-in session across requests; automatic redirects are off so
            /// Send can follow each hop itself and record its address and Referer.
            /// </summary>
            private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(3) };
            /// <summary>
            /// The last URL requested, sent as the Referer of the next request, including the hops
            /// of a redirect.
            /// </summary>
            private string referrer;
            public string Page { get; private set; } = "";
            public string Address { get; private set; } = "";

            public Cashier(CashierProgram program) { this.program = program; }

            /// <summary>
            /// Absolute URLs, such as a form action already resolved by Press, pass through;
            /// relative paths go through Url.
            /// </summary>
            public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path.StartsWith("http") ? path : program.Url(path)));

            /// <summary>
            /// Fields are posted form-encoded in the order given; a name given twice is sent twice.
            /// </summary>
            public string Post(string path, params (string, string)[] fields) =>
                Send(new HttpRequestMessage(HttpMethod.Post, path.StartsWith("http") ? path : program.Url(path))
                { Content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2))) });

            /// <summary>
            /// Menu items are reached by GET with the item escaped, for example "NEW INVENTORY"
            /// becomes NEW%20INVENTORY; tabId is always 11.
            /// </summary>
            public string Menu(string item) => Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + Uri.EscapeDataString(item) + "&tabId=11");

            /// <summary>A grid's rows as the page's script asks its data call (these fields); the page stays, for its buttons.</summary>
            public string Grid(string path, params (string, string)[] fields)
            {
                (string page, string address, string from) = (Page, Address, referrer);
                // Page, Address and referrer are saved before the data call and restored after it,
                // so a later Press still posts the page's form and the page stays the Referer;
                // Post alone would leave the grid's JSON as Page.
                string rows = Post(path, fields);
                (Page, Address, referrer) = (page, address, from);
                return rows;
            }

            /// <summary>The page's form posted as its button would post it: its fields, these changed, and the button's name.</summary>
            public string Press(string button, params (string, string)[] changed)
            {
                (string action, List<(string, string)> fields) = Form();
                // Each changed field replaces every field of that name and goes to the end of the
                // list; a name the form lacks is simply added, as the comment fields of the fee's
                // panel are.
                foreach ((string name, string value) in changed) { fields.RemoveAll(f => f.Item1 == name); fields.Add((name, value)); }
                // The button's name travels in form_button_Name, replacing any copy of that field
                // the form already carried, since Form skips the submit controls themselves.
                fields.RemoveAll(f => f.Item1 == "form_button_Name");
                fields.Add(("form_button_Name", button));
                // The action is resolved against the current address; an empty action posts back
                // to the current page's URL, and a rooted one such as "/Enterprise/X/Y" keeps the
                // host and port.
                return Post(new Uri(new Uri(Address), action).ToString(), fields.ToArray());
            }

            public (string, List<(string, string)>) Form()
            {
                // Only the first form, matched non-greedily up to its first </form>; a page with
                // no form gives an empty action and no fields, so Press then posts to the current
                // address with the changed fields alone.
                Match form = Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"[^>]*>(.*?)</form>", RegexOptions.Singleline);
                var fields = new List<(string, string)>();
                // Groups: 1 an input's attributes, 2 and 3 a select's attributes and body, 4 and 5
                // a textarea's attributes and body; the Success checks below pick the alternative
                // that matched.
                foreach (Match m in Regex.Matches(form.Groups[2].Value, "<input\\b([^>]*)>|<select\\b([^>]*)>(.*?)</select>|<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
                {
                    string attributes = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[4].Value;
                    Match name = Regex.Match(attributes, "\\bname=\"([^\"]*)\"");
                    // Controls without a name attribute are not posted.
                    if (!name.Success) continue;
                    string value;
                    if (m.Groups[1].Success)
                    {
                        string type = Regex.Match(attributes, "\\btype=\"([^\"]*)\"").Groups[1].Value;
                        // Buttons are left out as a browser leaves out the ones not pressed; Press
                        // adds the pressed button's name itself.
                        if (type is "submit" or "button" or "image" or "reset") continue;
                        // An unchecked checkbox or radio is not posted; "checked" is tested as a
                        // substring of the attributes.
                        if ((type is "checkbox" or "radio") && !attributes.Contains("checked")) continue;
                        // An input without a value attribute posts an empty string, the value of a
                        // failed group.
                        value = Regex.Match(attributes, "\\bvalue=\"([^\"]*)\"").Groups[1].Value;
                    }
                    else if (m.Groups[2].Success)
                    {
                        MatchCollection options = Regex.Matches(m.Groups[3].Value, "<option([^>]*)>");
                        // The option marked selected, else the first; a select without options
                        // posts an empty string.
                        Match option = options.Cast<Match>().FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.Cast<Match>().FirstOrDefault();
                        value = option == null ? "" : Regex.Match(option.Groups[1].Value, "value=\"([^\"]*)\"").Groups[1].Value;
                    }
                    else value = m.Groups[5].Value;
                    // Names and values are HTML-decoded, for example "a&amp;b" is posted as "a&b",
                    // as the browser would send them.
                    fields.Add((WebUtility.HtmlDecode(name.Groups[1].Value), WebUtility.HtmlDecode(value)));
                }
                return (WebUtility.HtmlDecode(form.Groups[1].Value), fields);
            }

            /// <summary>A file the page hands on (a report's download), as its bytes.</summary>
            public byte[] Download(string path)
            {
                // Unlike Send, this neither follows redirects nor updates Page, Address or
                // referrer, nor checks the status code; it sends the page's address as Referer and
                // returns the body's bytes.
                var request = new HttpRequestMessage(HttpMethod.Get, program.Url(path));
                if (referrer != null) request.Headers.Referrer = new Uri(referrer);
                return client.SendAsync(request).Result.Content.ReadAsByteArrayAsync().Result;
            }

            /// <summary>
            /// The first field of that name in the current page's form; null when the form has
            /// none, since the default tuple's Item2 is null.
            /// </summary>
            public string Field(string name) => Form().Item2.FirstOrDefault(f => f.Item1 == name).Item2;

            /// <summary>The messages the page lists (validation summary).</summary>
            public List<string> Messages()
            {
                // Only the first errorMessage list; each item's tags are stripped, entities
                // decoded and whitespace trimmed, and a page without the list gives an empty list,
                // which is what Assert.Empty checks.
                Match list = Regex.Match(Page, "<ul class=\"errorMessage\">(.*?)</ul>", RegexOptions.Singleline);
                return list.Success ? Regex.Matches(list.Groups[1].Value, "<li[^>]*>(.*?)</li>", RegexOptions.Singleline)
                    .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim()).ToList() : new List<string>();
            }

            private string Send(HttpRequestMessage request)
            {
                // Each pass sends one request; a redirect becomes a new GET, and after hop 10 even
                // a 3xx is returned as the page, so at most 12 requests are made.
                for (int hop = 0; ; hop++)
                {
                    if (referrer != null) request.Headers.Referrer = new Uri(referrer);
                    HttpResponseMessage response = client.SendAsync(request).Result;
                    // Address becomes each hop's URL, so after a redirect chain it holds the final
                    // page's address, the one ToPaymentCollection checks.
                    referrer = request.RequestUri.ToString();
                    Address = referrer;
                    // A non-redirect answer, or the hop limit reached, ends the loop with its body
                    // as the page.
                    if ((int)response.StatusCode / 100 != 3 || hop > 10)
                    {
                        Page = response.Content.ReadAsStringAsync().Result;
                        // A 5xx fails the test naming the URL and its code; 4xx pages are returned
                        // for the test to inspect.
                        Assert.True((int)response.StatusCode < 500, request.RequestUri + " answered " + (int)response.StatusCode);
                        return Page;
                    }
                    // A fresh message each hop, because an HttpRequestMessage cannot be sent
                    // twice; the Location is resolved against the request's URI so a relative
                    // Location works, and a redirected POST continues as a GET.
                    request = new HttpRequestMessage(HttpMethod.Get, new Uri(request.RequestUri, response.Headers.Location));
                }
            }
        }

        /// <summary>
        /// The app's shipped Config.xml (<paramref name="app"/>: the folder of its Config/Config.xml) as the tests' hosts read it.
        /// README's start gives each app its own port, which the shipped paths carry (EntPath ":5000/Enterprise" after the host
        /// without its port, ReplaceToProxyURl; InternalUrlForRestApi "http://localhost"); here the paths are the app's own
        /// host's and InternalUrlForRestApi is README's address of the other app, which the hosts replace as they did.
        /// </summary>
        internal static string SingleHostConfig(string app)
        {
            // Reads the shipped Config/Config.xml under the application's output folder and
            // applies three text rewrites.
            string xml = File.ReadAllText(Path.Combine(app, "Config", "Config.xml"));
            // Drops ":port/" right after the value's opening quote for EntPath and IRPPath, for
            // example value=":5000/Enterprise" becomes value="Enterprise".
            xml = Regex.Replace(xml, "(key=\"(?:EntPath|IRPPath)\" value=\"):\\d+/", "$1");
            // ReplaceToProxyURl's value is emptied.
            xml = Regex.Replace(xml, "(key=\"ReplaceToProxyURl\" value=\")[^\"]*", "$1");
            return xml.Replace("key=\"InternalUrlForRestApi\" value=\"http://localhost\"", "key=\"InternalUrlForRestApi\" value=\"http://localhost:" + (app.Contains("019_IRPMvc") ? "5000" : "5001") + "/\"");
        }

        /// <summary>
        /// The setting that makes 004 read <paramref name="file"/> over its Config.xml, key by key (ConfigFileForEnv, which
        /// the start loads from the content root and ConfigManager as a rooted path: both reach the file this way).
        /// </summary>
        internal static string EnvConfig(string contentRoot, string file) => "--AppSettings:mcs:commonKeys:ConfigFileForEnv=/" + Path.GetRelativePath(contentRoot, file);

        internal static Process Start(string folder, string arguments)
        {
            // A folder that does not exist, such as an application not yet built, fails at once
            // with the folder's path rather than later with a port timeout.
            if (!Directory.Exists(folder)) throw new DirectoryNotFoundException(folder);
            // Runs dotnet with the dll as its first argument and the output folder as working
            // directory, so paths relative to the application's content root resolve.
            var info = new ProcessStartInfo("dotnet", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            info.Environment["DOTNET_USE_POLLING_FILE_WATCHER"] = "1"; // the settings' change watch without an inotify instance (the machine's are few)
            Process process = Process.Start(info);
            // Empty handlers with asynchronous reads drain both pipes, so the child never blocks
            // writing to a full one.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        internal static void Wait(int port)
        {
            // 900 attempts 200 ms apart: about three minutes of sleep, plus connect time, before
            // the TimeoutException naming the port.
            for (int i = 0; i < 900; i++)
            {
                try { using (var client = new TcpClient("localhost", port)) return; }
                catch (SocketException) { Thread.Sleep(200); }
            }
            throw new TimeoutException("port " + port);
        }

        /// <summary>
        /// Shared by every CashierProgram in the test run and guarded by a lock on itself, because
        /// fixtures of different classes may be built at the same time.
        /// </summary>
        private static readonly HashSet<int> portsGiven = new HashSet<int>();

        /// <summary>A free port, never one this run has handed out before (a host started on it may not listen yet).</summary>
        internal static int FreePort()
        {
            while (true)
            {
                // Port 0 lets the operating system choose a free port, which is read back and
                // released at once; another process could still bind it before the host does.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // A port already handed out in this run is skipped and another is drawn, so two
                // hosts that are not yet listening never get the same port.
                lock (portsGiven) if (portsGiven.Add(port)) return port;
            }
        }

        /// <summary>A key of 004's configuration set while it runs (the scope's &lt;add&gt; replaced or added; 004 reads the file again when it changes).</summary>
        public void Configure(string scope, string key, string value)
        {
            // Every <add> of the key, in any scope, is removed first, with the key regex-escaped,
            // so the key ends up defined once.
            string xml = Regex.Replace(File.ReadAllText(config), "\\s*<add key=\"" + Regex.Escape(key) + "\"[^>]*/>", "");
            // The new element goes right after the scope's exact opening tag, for example scope
            // "config" matches "<config>"; a scope not in the file makes IndexOf return -1 and the
            // call throw.
            int at = xml.IndexOf(">", xml.IndexOf("<" + scope + ">", StringComparison.Ordinal), StringComparison.Ordinal) + 1;
            File.WriteAllText(config, xml.Substring(0, at) + "\n    <add key=\"" + key + "\" value=\"" + value + "\" />" + xml.Substring(at));
        }

        public void Dispose()
        {
            // Kill(true) ends each process with its children; a process that is already gone
            // throws InvalidOperationException, which is ignored so the remaining ones are still
            // stopped.
            foreach (Process process in Enumerable.Reverse(processes))
            {
                try { if (!process.HasExited) { process.Kill(true); process.WaitForExit(10000); } } catch (InvalidOperationException) { }
            }
            // Files held open or already removed do not fail disposal; config + ".irp" is the IRP
            // application's copy.
            foreach (string file in new[] { data, config, config + ".irp" }) try { File.Delete(file); } catch (IOException) { }
            // The permit site folder exists only when the permit services were started; it is
            // removed recursively.
            try { if (Directory.Exists(data + ".permit")) Directory.Delete(data + ".permit", true); } catch (IOException) { }
        }
    }

    /// <summary>The business day, the cash drawer; the fee, the cart, payments, cancellation, a declined card.</summary>
    [Collection("Cashier program")]
    public class CashDrawerAndPaymentTests : IClassFixture<CashierProgram>
    {
        /// <summary>
        /// One instance shared by every test of the class, so each test sees the rows of the tests
        /// run before it.
        /// </summary>
        private readonly CashierProgram program;

        public CashDrawerAndPaymentTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_business_day_opens_and_a_cash_drawer_is_initialized_with_its_float()
        {
            // Calling OpenDayAndDrawer again is harmless if another test already opened them.
            program.OpenDayAndDrawer();
            Assert.Equal("O", program.Scalar("SELECT STATUS_IND FROM dbo.MV_BUSINESS_DAY WHERE LOC_ID = 'HQ'"));
            Assert.Equal(150m, Convert.ToDecimal(program.Scalar("SELECT START_FL_AMT_USD FROM dbo.MV_CASH_DR WHERE USER_ID = 'ADMIN' AND DR_STAT = 'O'")));
            // Exactly one reconciliation row: the fixture's single drawer initialization creates
            // it, and the maintenance test uses a program of its own so it adds none here.
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MV_CD_RECON")));
        }

        /// <summary>OPEN BUSINESS DAY picked again while the day is open with ADMIN's drawer: FM_608's prompt to set the day to PROCESS;
        /// updated as it is, FM_573: the open day stands in the way of a new one.</summary>
        [Fact]
        public void The_open_business_day_picked_again_with_a_drawer_open_is_to_be_set_to_process_not_opened_anew()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("OPEN_BUSINESS_DAY");
            Assert.Equal(new[] { "[I] The business day is open: set its status to PROCESS to end it." }, cashier.Messages());
            // Updating the open day as it stands is refused too; the location shows by its name,
            // HEAD OFFICE, while the tables key it as HQ.
            cashier.Press("Update");
            Assert.Equal(new[] { "Business day " + CashierProgram.Today + " is still open at HEAD OFFICE: no new business day can be opened." }, cashier.Messages());
        }

        /// <summary>CASH DRAWER INITIALIZE proceeded for ADMIN, whose drawer is open: ENTCASH07 names his drawer's office and day.</summary>
        [Fact]
        public void A_second_drawer_for_a_cashier_with_one_open_is_refused()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("CASH_DRAWER_INITIALIZE");
            // One Proceed is enough to be refused, before any confirmation page.
            cashier.Press("Btn_Proceed", ("Cash", "150.00"));
            Assert.Equal(new[] { "User ADMIN already has a cash drawer open at HEAD OFFICE for business day " + CashierProgram.Today + "." }, cashier.Messages());
        }

        /// <summary>The searches of the cart payment (ENTPAY67), the cash drawer inquiry (GEN6028), the transaction inquiry and the post payment (ENTCUST0) with no criterion.</summary>
        [Fact]
        public void The_cart_drawer_transaction_and_post_payment_searches_without_a_criterion_are_refused()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            // Each pair is a menu item and its search button, pressed with the form's fields as
            // the page gives them, so no criterion is filled in.
            foreach ((string item, string button) in new[] { ("CART_PAYMENT", "Search"), ("CASH_DR_INQUIRY", "Btn_Search"), ("TRANSACTION_INQUIRY", "Search"), ("POST_PAYMENT_SEARCH", "Search") })
            {
                cashier.Menu(item);
                cashier.Press(button);
                Assert.Equal(new[] { "Enter at least one search criterion." }, cashier.Messages());
            }
        }

        [Fact]
        public void A_miscellaneous_fee_is_invoiced_to_the_account()
        {
            program.OpenDayAndDrawer();
            int invoice = program.InvoiceFee(program.SignIn());
            // A freshly invoiced fee has status I, with two copies at 5.00 each giving the 10.00
            // due.
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(10m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));
        }

        /// <summary>Three duplicate receipts adjusted by 2.00 ask for a comment (ENTMSF005), which the comment panel then
        /// takes; the fee is invoiced at 17.00 with its comment and its access level. Proceed again with no comment added is refused again.</summary>
        [Fact]
        public void An_adjusted_fee_asks_for_a_comment_and_is_invoiced_with_it()
        {
            // Built step by step instead of with InvoiceFee, so the refusal pages in between can
            // be checked.
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("MISCELLANEOUS_FEE");
            cashier.Press("proceed", ("CustomerNbr", CashierProgram.Account.ToString()));
            // Three copies at 5.00 plus an adjustment of 2.00 give the 17.00 checked below.
            cashier.Press("proceed", ("SelectedElectronicDelieveryType", "D"), ("invoicedate", CashierProgram.Today), ("receiptdate", CashierProgram.Today),
                ("FeeDetailRows[0].Quntity", "3"), ("FeeDetailRows[0].Adjustment", "2.00"));
            Assert.Equal(new[] { "A comment is required when a fee is adjusted." }, cashier.Messages());
            cashier.Press("proceed");                                      // The comment panel posts no empty comment
            Assert.Equal(new[] { "A comment is required when a fee is adjusted." }, cashier.Messages());
            // A new comment row as the panel's fields name it, with comment number -1 and access
            // level I; the Press after it confirms.
            cashier.Press("proceed", ("commentsVM1.CommentList[0].CommentTxt", "ADJUSTED FOR A LATE COPY"), ("commentsVM1.CommentList[0].AccessLevel", "I"),
                ("commentsVM1.CommentList[0].LastUpdUserid", "ADMIN"), ("commentsVM1.CommentList[0].LastUpdTs", CashierProgram.Today), ("commentsVM1.CommentList[0].CommentNbr", "-1"),
                ("commentsVM1.CommentList[0].DelAllowed", "false"));             // as its Add appends the comment
            cashier.Press("proceed");
            // The newest invoice is this fee's, because the refused attempts created none.
            int invoice = Convert.ToInt32(program.Scalar("SELECT MAX(INVOICE_NBR) FROM dbo.MCS_INVOICE"));
            Assert.Equal(17m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));
            // Text and access level are joined with '|' so one scalar checks both on the newest
            // comment.
            Assert.Equal("ADJUSTED FOR A LATE COPY|I", program.Scalar("SELECT COMMENT_TXT + '|' + ACCESS_LEVEL FROM dbo.MCS_COMMENT WHERE COMMENT_NBR = (SELECT MAX(COMMENT_NBR) FROM dbo.MCS_COMMENT)"));
        }

        [Fact]
        public void A_cart_paid_in_cash_pays_its_invoice_into_the_cashiers_drawer()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // The footer's amount due is the fee's 10.00.
            Assert.Equal("10.00", cashier.Field("hftxtTotalAmountDueFooter"));
            // UICSH is the cash pay type; the payment amount, net amount and total are all the
            // amount due, and outPutModelSelect D is passed as in every other payment.
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            Assert.Empty(cashier.Messages());
            cashier.Press("PAYMENT_CONFIRM");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            // Invoice to its payment's financial transaction, and from that to its pay method and
            // its drawer, which shows the cash went into a drawer.
            object finance = program.Scalar("SELECT FINANCIAL_TRANS FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice);
            Assert.Equal("UICSH", program.Scalar("SELECT PAY_TYPE FROM dbo.MV_FIN_PAY_METHOD WHERE FINANCIAL_TRANS = " + finance));
            Assert.NotNull(program.Scalar("SELECT CASH_DR_ID FROM dbo.MV_FIN_PAY WHERE FINANCIAL_TRANS = " + finance));
        }

        /// <summary>MAINTAIN CASH DRAWER: another pay type added is refused (ENTCASH12), cash added raises the drawer's float.</summary>
        [Fact]
        public void Cash_added_to_an_open_drawer_raises_its_float_and_a_check_added_is_refused()
        {
            // Starting a whole program costs minutes, and using disposes it, killing its
            // processes, when the test ends.
            using var own = new CashierProgram();                          // its own drawer: the others' float stays
            own.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = own.SignIn();
            cashier.Menu("CASH_DRAWER_MAINTAIN");
            // Row 0 is cash and row 1 is check; the indexes in the presses below depend on this
            // order.
            Assert.Equal(("UICSH", "UICHK"), (cashier.Field("MvCdReconPayTypeVMList[0].PayType"), cashier.Field("MvCdReconPayTypeVMList[1].PayType")));
            cashier.Press("Btn_Proceed", ("OperationType", "A"), ("MvCdReconPayTypeVMList[1].Total", "30.00"));
            Assert.Contains("Only cash may be added to the cash drawer.", cashier.Messages());
            cashier.Menu("CASH_DRAWER_MAINTAIN");
            // A cash addition of 50.00 followed by its confirmation raises the 150.00 float to the
            // 200.00 checked at the end.
            cashier.Press("Btn_Proceed", ("OperationType", "A"), ("MvCdReconPayTypeVMList[0].Total", "50.00"));   // every float was refused (ENTCASH81)
            cashier.Press("Btn_Proceed");
            Assert.Contains("[I] Cash drawer (1) maintained.", cashier.Messages());
            cashier.Menu("CASH_DRAWER_MAINTAIN");
            Assert.Equal("200.00", cashier.Field("Float"));
        }

        /// <summary>Cash over the amount due, the overpayment kept as the customer's stored credit: ENTPAY122 names where it goes.</summary>
        [Fact]
        public void A_cash_overpayment_kept_as_stored_credit_is_named()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // 20.00 given against 10.00 due leaves 10.00 over, which is sent to stored credit;
            // only the message is checked.
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "20.00"), ("netAmountPaid", "10.00"), ("totalAmount", "20.00"),
                ("overPaymentAmount", "10.00"), ("forOverPayment", "Stored Credit"), ("outPutModelSelect", "D"));
            Assert.Contains("[I] The USD overpayment goes to Stored Credit.", cashier.Messages());   // its text was missing: a 500
        }

        /// <summary>
        /// The fee's Pay Order Hold: its invoice saved in the cashier's open cart to be paid later, the cart IRPPAY53 names; the cart
        /// page lists it there and its Remove takes it out of the cart. The row kept beside it (a second fee held) is drawn
        /// again with its amounts, not its cart id in the rounded amount's column.
        /// </summary>
        [Fact]
        public void A_fee_held_for_later_is_saved_in_the_cart_its_message_names()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier, button: "payorderhold");
            // The cart comes from the table rather than the page, so the message and the removal
            // rows can be checked against it.
            object cart = program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice);
            Assert.Contains("[I] The invoice is saved in cart " + cart + " to be paid later.", cashier.Messages());
            int kept = program.InvoiceFee(cashier, button: "payorderhold");

            cashier.Menu("CART_PAYMENT");
            Func<string, string, string, string> grid = (load, removed, selected) => cashier.Post("/CartPayment/bindGVAddToCart", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("AllTransaction", "false"), ("sColumns", "InvoiceNo,InvoiceDt"), ("PageLoadAddRemove", load), ("RemovedInvoiceNbrs", removed), ("PrvslySelectedRecords", selected));
            // For invoice 7 in cart 3 this gives
            // "500001^500001%<name>%7%<today>%AC#:500001;MISCELLANEOUS
            // FEE%0%0.00%10.00%10.00%%3^", the account first, then the columns separated by '%'.
            Func<int, string> row = number => CashierProgram.Account + "^" + CashierProgram.Account + "%ACME TRUCKING%" + number + "%" + CashierProgram.Today + "%AC#:" + CashierProgram.Account
                + ";MISCELLANEOUS FEE%0%0.00%10.00%10.00%%" + cart + "^";   // as the page writes a ticked row: ...%CAD%USD%rounded USD%type%cart
            // Mode P is the grid as the page opens; the first cell, "true", marks the held invoice
            // as ticked.
            Assert.Contains("[\"true\",\"" + CashierProgram.Account + "\",\"ACME TRUCKING\",\"" + invoice + "\"", grid("P", "", ""));   // the page's grid: the open cart's item
            // Mode R removes the first row's invoice while the kept invoice is posted as
            // previously selected; the answer redraws the kept row.
            string answer = grid("R", row(invoice), row(kept));   // its Remove
            Assert.Contains("\"errors\":\"The selected invoices are removed from the cart.\"", answer);
            // The kept row's columns in order, ending with its cart id after the rounded amount.
            Assert.Contains("\"" + kept + "\",\"" + CashierProgram.Today + "\",\"AC#:" + CashierProgram.Account + ";MISCELLANEOUS FEE\",\"1\",\"0.00\",\"10.00\",\"10.00\",\"" + cart + "\"", answer);
            Assert.Null(program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice));
            Assert.Equal(cart, program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + kept));
            // The kept invoice is removed too; without this, later fees with Proceed would find it
            // in the cart.
            grid("R", row(kept), "");   // the cart left empty for the other tests' fees
        }

        /// <summary>CART PAYMENT's search lists the account's invoices in carts (bindGridResult); the one ticked is added to the
        /// cart's rows (the cart call's A mode, InvoiceNbrs), Pay takes its row as the page writes it, the next page lists it
        /// (bindViewGVAddToCart) and it is paid. Paid together with another customer's invoice, it is refused (ENTPAY54; a
        /// NullReferenceException before: the check read an empty session context).</summary>
        [Fact]
        public void An_invoice_the_cart_search_finds_is_added_to_the_cart_and_paid()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            // A second customer, account 500002 with UID1 2, seeded the way the constructor seeds
            // 500001.
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500002, 2, 'F', 987654321, 'A', 'B', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500002, 2, 'BETA HAULING', 'BETA', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500002, 2, 'P', '2 MAIN ST', 'SPRINGFIELD', 'IL', '62701', 'US', '2026-01-01', 'TEST');");
            // payLater: the other customer's invoice exists for the mixed Pay below.
            int other = program.InvoiceFee(cashier, 500002, "payLater");                                  // another customer's invoice
            int invoice = program.InvoiceFee(cashier, button: "payorderhold");
            cashier.Menu("CART_PAYMENT");
            // Shared criteria of the grid calls: the account, a page of up to 100 rows and the
            // sort settings.
            var search = new[] { ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sColumns", "InvoiceNo,InvoiceDt"),
                ("AccountNo", CashierProgram.Account.ToString()), ("AllTransaction", "false") };
            // Opens the cart grid in mode P, as the page does when it loads, before the search
            // grid is asked.
            cashier.Post("/CartPayment/bindGVAddToCart", search.Append(("PageLoadAddRemove", "P")).ToArray());   // the page's cart grid as it opens
            Assert.Contains("\"" + invoice + "\",\"" + CashierProgram.Account + "\"", cashier.Post("/CartPayment/bindGridResult", search));
            string year = DateTime.Today.Year.ToString();
            // The grid call left JSON as Page, so the cart payment page is fetched again to have
            // its form.
            cashier.Get("/CartPayment/ProcessRequest/Cart_Payment");
            // January 1 to December 31 of the current year, so the invoices made today fall inside
            // the range.
            cashier.Press("Search", ("invDateFrom", "01/01/" + year), ("invDateTo", "12/31/" + year));   // dates as the page writes them (was 'To Date is not valid.')
            Assert.Empty(cashier.Messages());
            Assert.Contains("id=\"InvoiceGrid\"", cashier.Page);
            // The search grid is asked again with the dates the page now holds in its form.
            Assert.Contains("\"" + invoice + "\",\"" + CashierProgram.Account + "\"", cashier.Post("/CartPayment/bindGridResult",
                search.Concat(new[] { ("FromDate", cashier.Field("invDateFrom")), ("ToDate", cashier.Field("invDateTo")) }).ToArray()));
            // Mode A with InvoiceNbrs adds the invoice to the cart's rows; the answer lists the
            // rows as arrays of strings under aaData.
            string added = cashier.Post("/CartPayment/bindGVAddToCart", search.Concat(new[] { ("PageLoadAddRemove", "A"), ("InvoiceNbrs", invoice.ToString()) }).ToArray());
            // Single throws unless exactly one row has the invoice number in column 3.
            string[] r = System.Text.Json.JsonDocument.Parse(added).RootElement.GetProperty("aaData").EnumerateArray()
                .Select(x => x.EnumerateArray().Select(c => c.GetString()).ToArray()).Single(x => x[3] == invoice.ToString());
            Assert.Equal("true", r[0]);                                                                   // ticked
            cashier.Get("/CartPayment/ProcessRequest/Cart_Payment");                                   // the page still open (the menu would start a new cart)
            // The row in the order the page writes it: the account from column 14, then columns 1
            // to 5, a literal 0, and columns 7, 8, 9, 12 and 10.
            string mine = r[14] + "^" + string.Join("%", r[1], r[2], r[3], r[4], r[5], "0", r[7], r[8], r[9], r[12], r[10]) + "^";
            // The account's row followed by a 500002 row in the same layout, with the payer still
            // 500001, must be refused.
            cashier.Press("Pay", ("addToCartInvoiceNbr", mine + "500002^" + string.Join("%", "500002", "BETA HAULING", other, r[4], "AC#:500002;MISCELLANEOUS FEE", "0", "0.00", "10.00", "10.00", "", "0") + "^"), ("payerAccountNo", r[14]));
            Assert.Contains("The invoices do not all belong to the payer account.", cashier.Messages());
            cashier.Press("Pay", ("addToCartInvoiceNbr", mine), ("payerAccountNo", r[14]));
            // What the page after Pay holds in this field is the list of selected rows, used at
            // the end to ask bindViewGVAddToCart.
            string paid = cashier.Field("addToCartInvoiceNbr");
            // Proceed goes on to the payment collection page, where the cash is taken as in the
            // other payment tests.
            cashier.Press("Proceed");
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Contains("[\"" + CashierProgram.Account + "\",\"ACME TRUCKING\",\"" + invoice + "\"", cashier.Post("/CartPayment/bindViewGVAddToCart", ("sEcho", "1"), ("iDisplayStart", "0"),
                ("iDisplayLength", "100"), ("SelectedRecords", paid)));                                  // what Pay's page listed
        }

        /// <summary>The cart payment page opened from the menu by an internal user at HQ with no cash drawer open: ENTPAY64's text.</summary>
        [Fact]
        public void The_cart_payment_page_asks_a_cashier_without_an_open_drawer_to_initialize_one()
        {
            // An internal user at HQ with role 1 and no cash drawer; the user, its security row
            // and its role go in as one batch.
            program.Execute("INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_STATUS_IND, USER_BEGIN_DT, USER_LANG_PREF, LOGIN_ATTEMPT_COUNT, IS_FIRST_LOGIN_IND, ACCOUNT_NBR, OFFICE_ID, DEFAULT_LOC_ID, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID)"
                + " VALUES ('CASHIER510001', 'SECOND CASHIER', 'I', 'A', '2000-01-01', 'E', 0, 'N', 0, 'HQ', 'HQ', '2026-01-01', 'TEST', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MV_USER_SECURITY (USER_ID, PASSWORD_EFF_TS, USER_PASSWORD, PASSWORD_RESET_REQ_F, USER_SECRET_QUESTION, USER_SECRET_ANSWER, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID)"
                + " VALUES ('CASHIER510001', '2000-01-01', 'Cash#5100', 'N', 'OFFICE', 'HQ', '2026-01-01', 'TEST', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES ('CASHIER510001', 1, 'HQ', '2000-01-01', '2026-01-01', 'TEST', '2026-01-01', 'TEST');");
            // A separate Cashier gives a separate session, so this user's sign-in does not replace
            // ADMIN's.
            var cashier = new CashierProgram.Cashier(program);
            cashier.Get("/");
            cashier.Press("Login", ("UserName", "CASHIER510001"), ("Password", "Cash#5100"));
            cashier.Menu("CART_PAYMENT");
            Assert.Equal(new[] { "You have no open cash drawer: initialize your cash drawer before taking a payment." }, cashier.Messages());
        }

        [Fact]
        public void A_cash_payment_short_of_the_amount_due_is_refused_and_taken_when_given_in_full()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // 5.00 against 10.00 due is refused and the invoice keeps status I.
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "5.00"), ("netAmountPaid", "5.00"), ("totalAmount", "5.00"), ("outPutModelSelect", "D"));
            Assert.Contains(cashier.Messages(), m => m.Contains("amount paid is less than the amount due"));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));

            // the refusal's page (the payment page again, its invoice listed) takes the full amount
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }

        [Fact]
        public void A_check_payment_is_found_by_its_account_and_cancelled()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // UICHK is the check pay type; a check also carries its number in PaymentNo.
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICHK"), ("paymentVos[0].PaymentNo", "1234"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            // The cart the payment went into, used for the search grid and the cancellation below.
            int cart = Convert.ToInt32(program.Scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice));

            cashier.Menu("CANCEL_PAYMENT");
            cashier.Press("Search", ("AccountNo", CashierProgram.Account.ToString()));
            Assert.Empty(cashier.Messages());
            // The grid call posts every criterion, all empty except the account, which is what the
            // search page sends.
            string grid = cashier.Post("/CancelPayment/bindGVCartDetails", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("CartId", ""), ("AccountNo", CashierProgram.Account.ToString()),
                ("DbaName", ""), ("InvoiceNo", ""), ("FromDate", ""), ("ToDate", ""), ("PayType", ""), ("PaymentNo", ""), ("FirstName", ""), ("LastName", ""), ("PayTypeCAD", ""));
            Assert.Contains("[\"" + cart + "\",\"" + CashierProgram.Account + "\",\"" + invoice + "\"", grid);
            // The grid call left JSON as Page, so the display page is opened and searched again
            // before a row can be selected.
            cashier.Get("/CancelPayment/ProcessRequest/CancelPaymentDisplay");
            cashier.Press("Search", ("AccountNo", CashierProgram.Account.ToString()));
            // The row's argument is the cart, then the account twice, joined by '#'.
            cashier.Press("GridSelect", ("grid_argument", cart + "#" + CashierProgram.Account + "#" + CashierProgram.Account));
            // A confirmation dialogue may or may not be shown; when the page sets
            // IsDisplayDialogue to True, OK_1 answers it.
            if (cashier.Field("IsDisplayDialogue") == "True") cashier.Press("OK_1");
            Assert.Contains("The payment of cart " + cart + " is cancelled.", cashier.Messages());
            // The cancelled payment's status becomes U and its cart becomes D, the cart table's
            // deleted code.
            Assert.Equal("U", program.Scalar("SELECT INV_PAY_STAT FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice));
            Assert.Equal("D", program.Scalar("SELECT CART_STAT_IND FROM dbo.MV_CART WHERE CART_ID = " + cart));
        }

        /// <summary>MISCELLANEOUS FEE WIP: a fee whose invoice is in a cart of today (the payment collection reached) is not resumed (GENPAY01).</summary>
        [Fact]
        public void A_fee_whose_invoice_is_in_a_cart_of_today_is_not_resumed_from_the_work_in_progress()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            // Reaching the payment collection page puts the invoice in a cart of today, which is
            // what blocks its resumption.
            program.ToPaymentCollection(cashier, invoice);
            // The grid is fetched only for the first row's first cell; after URL-decoding it
            // becomes the select button's grid_argument.
            string grid = cashier.Post("/MiscellaneousFee/FillWIPMiscellaneousGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "CAN"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("AccountNo", CashierProgram.Account.ToString()), ("InvoiceNo", invoice.ToString()));
            // Post replaced Page with the grid's JSON, so the menu is opened again to get the
            // form.
            cashier.Menu("MISC_WIP");
            cashier.Press("proceed", ("CustomerNbr", CashierProgram.Account.ToString()));
            cashier.Press("gridSelect", ("grid_argument", WebUtility.UrlDecode(Regex.Match(grid, "\\[\\[\"([^\"]+)\"").Groups[1].Value)));   // the row's select
            Assert.Contains("The invoice is already in a cart of today: pay it from the cart or cancel that payment first.", cashier.Messages());
        }

        [Fact]
        public void A_card_payment_the_gateway_declines_leaves_the_invoice_unpaid()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // The cart id is read before the card press, because the REFRESH below posts it again.
            string cart = cashier.Field("CartId");
            // The cash fields are emptied, so only the card payment is started; it writes a web
            // payment row with status W.
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            const string lastCard = "SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = (SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY)";
            Assert.Equal("W", program.Scalar(lastCard));
            // The card is still unpaid, so confirming is refused and the detail page is shown
            // instead.
            cashier.Press("PAYMENT_CONFIRM");                       // the card not paid yet: refused on the detail page, whose Refresh asks the gateway
            Assert.Contains("Select a USD payment type and enter its amount.", cashier.Messages());
            Assert.Contains("PAYMENT_COLLECTION_DETAIL", cashier.Form().Item1);
            // REFRESH asks the gateway, which declines every card, so the newest web payment turns
            // to D and the invoice stays I.
            cashier.Press("REFRESH", ("CartId", cart));
            Assert.Equal("D", program.Scalar(lastCard));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }

        [Fact]
        public void The_cash_drawer_inquiry_finds_the_cashiers_drawer_and_reports_what_it_took()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice).ToString();
            // The open drawer's id, for both the grid row and the selection below.
            string drawer = program.Scalar("SELECT CASH_DR_ID FROM dbo.MV_CASH_DR WHERE USER_ID = 'ADMIN' AND DR_STAT = 'O'").ToString();

            cashier.Menu("CASH_DR_INQUIRY");
            cashier.Press("Btn_Search", ("CashDrawerUserId", "ADMIN"), ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today));
            Assert.Empty(cashier.Messages());
            // The inquiry's grid call with the same user and dates, at location HQ.
            string grid = cashier.Post("/CashDrawer/getCashDrawerListForInquiry", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "USER_ID,BUS_DT,DR_STAT"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("CashDrawerUserId", "ADMIN"), ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today), ("Status", ""), ("hfLocId", "HQ"));
            // The row's first columns: drawer id, user, today, open status, office name and the
            // 150.00 float as the grid formats it.
            Assert.Contains("[\"" + drawer + "\",\"ADMIN\",\"" + CashierProgram.Today + "\",\"O\",\"HEAD OFFICE\",\"$150.00\"", grid);
            // The grid call left JSON as Page, so the inquiry is opened and searched again before
            // selecting the drawer.
            cashier.Menu("CASH_DR_INQUIRY");
            cashier.Press("Btn_Search", ("CashDrawerUserId", "ADMIN"), ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today));
            cashier.Press("btnSelect", ("grid_argument", drawer));
            Assert.Equal(drawer, cashier.Field("CashDrawerId"));
            cashier.Press("btn_ViewReport");
            // The report page links the transaction report of this cart.
            Assert.Contains("cartId=" + cart + "\"", cashier.Page);
            cashier.Get("/CashDrawer/ProcessRequest/CashDrawerTransReport?cartId=" + cart);
            // The report's cash row shows the 10.00 payment in its third cell.
            Assert.Matches("Cash</td><td>[^<]*</td><td>10.00</td>", cashier.Page);
            Assert.DoesNotContain("/0001", cashier.Page);                 // the fee's transaction and payment dates are its own, not MinValue
        }

        [Fact]
        public void The_transaction_inquiry_finds_a_carts_drawer_and_shows_its_report()
        {
            program.OpenDayAndDrawer();
            // The drawer is read before the search, so the grid call can name it.
            string drawer = program.Scalar("SELECT CASH_DR_ID FROM dbo.MV_CASH_DR WHERE USER_ID = 'ADMIN' AND DR_STAT = 'O'").ToString();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("TRANSACTION_INQUIRY");
            cashier.Press("Search", ("CashDrawerUserId", "ADMIN"), ("FromBusDt", CashierProgram.Today), ("ToBusDt", CashierProgram.Today));
            Assert.Empty(cashier.Messages());
            // Sorted on column 1 and narrowed to this drawer, user and today.
            string grid = cashier.Post("/CashDrawer/getCAshDrawerListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "CASH_DR_ID,USER_ID,BUS_DT"),
                ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("CashDrawerId", drawer), ("CashDrawerUserId", "ADMIN"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today),
                ("AppType", ""), ("CartId", ""), ("InvoiceNo", ""));
            // The row starts with the drawer, the user, today and the location id HQ.
            Assert.Contains("[\"" + drawer + "\",\"ADMIN\",\"" + CashierProgram.Today + "\",\"HQ\"", grid);
            cashier.Menu("TRANSACTION_INQUIRY");
            cashier.Press("Search", ("CashDrawerUserId", "ADMIN"), ("FromBusDt", CashierProgram.Today), ("ToBusDt", CashierProgram.Today));
            // The grid argument joins the drawer and the location with '-'.
            cashier.Press("ViewReport", ("grid_argument", drawer + "-HQ"));
            Assert.Contains("[I] The Mini-Float Total - To Reconcile is shown.", cashier.Messages());
        }

        /// <summary>The transaction inquiry's grid for a day without drawers: an empty grid, as the grid asks, not the page.</summary>
        [Fact]
        public void The_transaction_inquiry_grid_of_a_day_without_drawers_is_empty()
        {
            // No day or drawer is opened here; the date asked is not today, so no drawer matches
            // it.
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("TRANSACTION_INQUIRY");
            string grid = cashier.Post("/CashDrawer/getCAshDrawerListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "CASH_DR_ID,USER_ID,BUS_DT"),
                ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("CashDrawerId", ""), ("CashDrawerUserId", "ADMIN"), ("FromDate", "01/02/2001"), ("ToDate", "01/02/2001"),
                ("AppType", ""), ("CartId", ""), ("InvoiceNo", ""));
            // An empty aaData array is the grid's answer, not a page.
            Assert.Contains("\"aaData\":[]", grid);
        }

        [Fact]
        public void Plates_are_received_assigned_and_found_by_the_status_inquiry()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("NEW INVENTORY");
            // Plates AB100 to AB109, ten of them, received for IRP; the second press confirms.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "AB"), ("FromNbr", "100"), ("ToNbr", "109"));
            cashier.Press("Proceed_OnClick");
            Assert.Contains("[I] Inventory received.", cashier.Messages());
            // LIKE 'AB1%' counts the ten plates with status IST.
            Assert.Equal(10, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_INVENTORY WHERE PROD_CNTL_NBR LIKE 'AB1%' AND PROD_STATUS_IND = 'IST'")));
            // A range inside the one just received, AB105 to AB106, is refused.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "AB"), ("FromNbr", "105"), ("ToNbr", "106"));
            Assert.Contains("Inventory already exists in the range entered.", cashier.Messages());

            cashier.Menu("ASSIGN INVENTORY");
            // AB100 to AB104 are assigned to ADMIN; the second press confirms.
            cashier.Press("Proceed_OnClick", ("SelectedInventoryType", "PLT"), ("PreFix", "AB"), ("FromNbr", "100"), ("ToNbr", "104"), ("UserId", "ADMIN"));
            cashier.Press("Proceed_OnClick");
            Assert.Contains("[I] Inventory assigned.", cashier.Messages());

            cashier.Menu("STATUS INQUIRY");
            string grid = cashier.Post("/Inventory/FillStatusInquiryGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "User_id,FROM,TO"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("inventoryType", "PLT"), ("inventorySubType", ""), ("inventoryStatus", ""), ("issueLocation", ""), ("UserId", ""), ("appType", "IRP"), ("invYear", ""), ("groupID", ""));
            // The assigned range shows with its user; the five plates left, AB105 to AB109, show
            // with an empty user.
            Assert.Contains("[\"ADMIN\",\"AB100\",\"AB104\",\"PLT\"", grid);
            Assert.Contains("[\"\",\"AB105\",\"AB109\",\"PLT\"", grid);

            cashier.Menu("INVENTORY_COUNT_REPORT");
            // The count report for IRP plates with delivery D answers with an information message.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Inventory Count is shown.", cashier.Messages());
        }

        [Fact]
        public void A_paid_carts_receipt_reprint_finds_the_cart_and_answers_that_a_fee_has_no_receipt()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice).ToString();

            cashier.Menu("REPRINT_PAYMENT_RECEIPT");
            // The reprint search by cart id must show no message.
            cashier.Press("reprintPaymentReceipt_Proceed", ("cartId", cart));
            Assert.Empty(cashier.Messages());
            string grid = cashier.Post("/Reprint/FillReprintPaymentReceiptGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "CART_ID,RECT_DT,CAN"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("CartId", cart), ("AccountNo", ""), ("PaymentDate", ""), ("CustomerName", ""));
            // The grid row: cart, today's receipt date, account, name and application type ENT.
            Assert.Contains("[\"" + cart + "\",\"" + CashierProgram.Today + "\",\"" + CashierProgram.Account + "\",\"ACME TRUCKING\",\"ENT\"]", grid);
            cashier.Menu("REPRINT_PAYMENT_RECEIPT");
            cashier.Press("reprintPaymentReceipt_Proceed", ("cartId", cart));
            // The row's argument is the cart id followed by '#'.
            cashier.Press("grid_select", ("grid_argument", cart + "#"));
            Assert.Contains("No payment receipt can be made for this cart.", cashier.Messages()); // the receipt is made for IRP, O/O and pre-paid invoices only
        }

        [Fact]
        public void A_declined_card_payment_cannot_be_cancelled_at_the_terminal()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            // The newest web payment is the declined card's, whose number is searched below.
            string card = program.Scalar("SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY").ToString();

            cashier.Menu("CANCEL_POS_PAYMENT");
            // With no criterion the search asks for the amount first.
            cashier.Press("Search");
            Assert.Contains("Amount is required.", cashier.Messages());
            // A real transaction number with a gateway reference that does not match it finds
            // nothing.
            cashier.Press("Search", ("webPayId", card), ("PayRefNo", "A1"), ("Amount", "10.00"));
            Assert.Contains("No card payment matches the transaction number, payment gateway reference and amount entered.", cashier.Messages());
        }

        [Fact]
        public void The_card_cancel_pages_notice_is_not_shown_again_by_the_next_page()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("CANCEL_POS_PAYMENT");
            // The page's information notice, shown when it opens.
            Assert.Contains("[I] Enter the transaction number, payment gateway reference and amount of the card payment to cancel.", cashier.Messages());
            cashier.Menu("CUST_DASHBOARD");   // the dashboard shows the messages a page left for the next one
            Assert.Empty(cashier.Messages());
        }

        [Fact]
        public void The_stand_in_pivots_a_derived_table_into_one_column_a_value()
        {
            // The temporary table lives on Scalar's single connection, so it is created and
            // queried in one batch; PIVOT sums V per currency, USD = 2.5 + 1.5 = 4 and CAD = 7.
            object usd = program.Scalar("CREATE TABLE #pay (K varchar(5), C varchar(5), V decimal(9,2)); INSERT INTO #pay VALUES ('A', 'USD', 2.5), ('A', 'USD', 1.5), ('A', 'CAD', 7);"
                + " SELECT USD FROM (SELECT K, C, V FROM #pay) dt PIVOT (SUM(V) FOR dt.C IN ([CAD], [USD])) pt");
            Assert.Equal(4m, Convert.ToDecimal(usd));
        }

        [Fact]
        public void The_cart_status_constants_are_the_codes_the_cart_table_holds()
        {
            // The four cart status constants must equal the codes O, S, P and D, in that order;
            // the cancellation test reads D from the cart table.
            Assert.Equal(new[] { "O", "S", "P", "D" }, new[] { Utility.Standard.Util.Constants.CartStatus.OPEN, Utility.Standard.Util.Constants.CartStatus.SAVED,
                Utility.Standard.Util.Constants.CartStatus.PAID, Utility.Standard.Util.Constants.CartStatus.DELETED });
        }
    }

    /// <summary>
    /// The day's end, on programs of its own (it closes the drawer and the day the other tests pay into): a day with an
    /// open drawer is not closed; the drawer pushed to the parent (it took nothing, so it is reconciled and closed at once); the day closed.
    /// </summary>
    public class CashierDayEndTests : IClassFixture<CashierProgram>
    {
        /// <summary>
        /// A program of its own, so closing the day here never touches the drawer the payment tests
        /// pay into.
        /// </summary>
        private readonly CashierProgram program;

        public CashierDayEndTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_business_day_closes_once_its_drawer_is_pushed_to_the_parent()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("UPDATE_BUSINESS_DAY");
            // Status C asks to close the day, which is refused while ADMIN's drawer is open,
            // leaving status O.
            cashier.Press("Update", ("StatusInd", "C"));
            Assert.Contains("The business day cannot be closed: cash drawers are opened for 'ADMIN'.", cashier.Messages());
            Assert.Equal("O", program.Scalar("SELECT STATUS_IND FROM dbo.MV_BUSINESS_DAY"));

            cashier.Menu("PUSH_CASH_DRAWER");
            // The push page's first row is the fixture's only drawer.
            string drawer = cashier.Field("CashDrGrid[0].DrawerID");
            // Force close pushes the drawer; having taken nothing, it is reconciled and closed at
            // once with status C.
            cashier.Press("btnSubmit", ("CashDrGrid[0].IsForceClose", "true"));
            Assert.Contains("[I] Cash drawer (" + drawer + ") reconciled.", cashier.Messages());
            Assert.Equal("C", program.Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = " + drawer));

            cashier.Menu("UPDATE_BUSINESS_DAY");
            // With no drawer open the close is accepted; the Proceed confirms it.
            cashier.Press("Update", ("StatusInd", "C"));
            cashier.Press("Proceed");
            Assert.Equal("C", program.Scalar("SELECT STATUS_IND FROM dbo.MV_BUSINESS_DAY"));
        }
    }

    /// <summary>
    /// A drawer's day after the payments, on programs of its own (it holds, reconciles and deposits the drawer the other
    /// tests pay into): a drawer that took a cart in cash held with its count, the held drawer reconciled and closed, the reconciled
    /// drawer deposited (none ticked refused), the deposit's statement reprinted. Each test brings a drawer to the step it
    /// starts from, whichever test ran before.
    /// </summary>
    public class CashDrawerCloseTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public CashDrawerCloseTests(CashierProgram program) { this.program = program; }

        /// <summary>
        /// The highest drawer id with that status, or null when none has it, because MAX over no
        /// rows returns DBNull, which is not an int.
        /// </summary>
        private string Drawer(string status) => program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = '" + status + "'") is int drawer ? drawer.ToString() : null;

        /// <summary>
        /// ADMIN's open drawer paid into in cash (a 10.00 fee) and held, its cash counted as the system has it (float 150.00 and the
        /// fee); the messages of a count of the fee alone, first, when asked.
        /// </summary>
        internal string Hold(CashierProgram.Cashier cashier, List<string> refused = null)
        {
            // Each Hold holds a drawer that took exactly one 10.00 cash fee: a held or closed
            // drawer no longer counts as open, so OpenDayAndDrawer initializes a new 150.00 drawer
            // when none is open.
            program.OpenDayAndDrawer();
            program.ToPaymentCollection(cashier, program.InvoiceFee(cashier));
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            // Read after the payment, so this is the open drawer that took it.
            string drawer = Drawer("O");
            cashier.Menu("CASH_DRAWER_HOLD");
            if (refused != null)
            {
                // A count of 10.00 against the system's 160.00 gives the variance refusal the
                // caller collects; the menu is opened again to start over.
                cashier.Press("Btn_Proceed", ("MvCdReconPayTypeVMList[0].Total", "10.00"));
                refused.AddRange(cashier.Messages());
                cashier.Menu("CASH_DRAWER_HOLD");
            }
            // 160.00 is the 150.00 float plus the 10.00 fee; the second press confirms the hold.
            cashier.Press("Btn_Proceed", ("MvCdReconPayTypeVMList[0].Total", "160.00"));
            cashier.Press("Btn_Proceed");
            return drawer;
        }

        /// <summary>A held drawer picked on the reconcile search, its cash counted at the system total and the drawer closed.</summary>
        internal string Reconcile(CashierProgram.Cashier cashier)
        {
            // A held drawer left by an earlier test is reconciled first; otherwise one is held
            // now, so each test starts from the step it needs.
            string drawer = Drawer("H") ?? Hold(cashier);
            object recon = program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer);
            cashier.Menu("RECONCILE");
            // The grid argument joins the drawer and its newest reconciliation id with '#'.
            cashier.Press("btnSelect", ("grid_argument", drawer + "#" + recon));
            // The user total is copied from the system total, so there is no variance; the drawer
            // is closed with a closing float of 150.00, and the second press confirms.
            cashier.Press("Btn_Proceed", ("ReconcileCashDrVoList[0].UserTotal", cashier.Field("ReconcileCashDrVoList[0].SystemTotal")), ("CloseCashDrawerFlag", "true"), ("ClosingFloat", "150.00"));
            cashier.Press("Btn_Proceed");
            return drawer;
        }

        [Fact]
        public void A_drawer_that_took_cash_is_held_with_its_count()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            var refused = new List<string>();
            // Hold with a list collects the messages of the too-small count made before the real
            // one.
            string drawer = Hold(cashier, refused);
            Assert.Contains(refused, m => m.EndsWith("Cash amount is outside the 5% variance of the drawer's system total."));
            Assert.Contains("[I] Cash drawer (" + drawer + ") held.", cashier.Messages());
            Assert.Equal("H", program.Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = " + drawer));
        }

        [Fact]
        public void A_held_drawer_is_reconciled_and_closed()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            string drawer = Reconcile(cashier);
            Assert.Contains("[I] Cash drawer (" + drawer + ") reconciled.", cashier.Messages());
            Assert.Equal("C", program.Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = " + drawer));
        }

        [Fact]
        public void Of_two_reconciled_drawers_the_one_ticked_is_deposited_with_its_totals_and_a_deposit_of_no_drawer_is_refused()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            // The first call reconciles a held drawer or holds a new one; by the second call no
            // drawer is held, so it holds and reconciles a new drawer, giving the two reconciled
            // drawers needed.
            string other = Reconcile(cashier), drawer = Reconcile(cashier);
            string recon = program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer).ToString();
            cashier.Menu("CASH_DR_DEPOSIT");
            // The tick fields' names, one per reconciled drawer row, collected from the deposit
            // page's form.
            var ticks = cashier.Form().Item2.Where(f => f.Item1.EndsWith(".SelectedFlag")).Select(f => f.Item1).Distinct().ToList();
            Assert.True(ticks.Count >= 2);
            // Every tick false must be refused with today's date in the message.
            cashier.Press("Btn_Proceed", ticks.Select(t => (t, "false")).ToArray());
            Assert.Contains("Select at least one cash drawer to deposit for business day " + CashierProgram.Today + ".", cashier.Messages());
            // the drawer alone ticked, and the amount to deposit its cash, as the page's script sets them
            cashier.Menu("CASH_DR_DEPOSIT");
            // The Field calls run while the array is built, before Press posts, so they read the
            // freshly opened deposit page: only the row whose ReconcileId equals this drawer's
            // newest reconciliation is ticked.
            cashier.Press("Btn_Proceed", ticks.Select(t => (t, cashier.Field(t.Replace(".SelectedFlag", ".ReconcileId")) == recon ? "true" : "false"))
                .Append(("ActualDepositByPaymentTypeUs[0].TotalAmt", "160.00")).ToArray());
            Assert.Equal("160.00", cashier.Field("totalByPaymentTypeUs[0].TotalAmt"));   // the confirmation's cash total: the drawer's float 150.00 and its 10.00 fee
            cashier.Press("Btn_Proceed");
            Assert.Contains("[I] The deposit is saved.", cashier.Messages());
            // The deposit id is read from the drawer's reconciliation row, which links it to the
            // deposit.
            object deposit = program.Scalar("SELECT DEP_ID FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer);
            Assert.Equal(160m, Convert.ToDecimal(program.Scalar("SELECT TOTAL_RECON_AMT_USD FROM dbo.MV_DEPOSIT_PAY_TYPE WHERE PAY_TYPE = 'UICSH' AND DEP_ID = " + deposit)));
            // The drawer left unticked must have no reconciliation row with a deposit.
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MV_CD_RECON WHERE DEP_ID > 0 AND CASH_DR_ID = " + other)));
        }

        [Fact]
        public void A_deposits_statement_is_reprinted_from_the_deposit_its_business_day_finds()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            // The deposit the previous test saved is used when there is one; otherwise a drawer is
            // reconciled and deposited with the page's defaults, both presses being entry and
            // confirmation.
            if (!(program.Scalar("SELECT MAX(DEP_ID) FROM dbo.MV_CD_RECON WHERE DEP_ID > 0") is int))
            {
                Reconcile(cashier);
                cashier.Menu("CASH_DR_DEPOSIT");
                cashier.Press("Btn_Proceed");
                cashier.Press("Btn_Proceed");
            }
            string deposit = program.Scalar("SELECT MAX(DEP_ID) FROM dbo.MV_CD_RECON WHERE DEP_ID > 0").ToString();
            cashier.Menu("REPRINT_DEPOSIT_STATEMENT");
            cashier.Press("ReprintDepositStatement_Proceed");
            // Only the message's start and end are checked, since the wording between them is not
            // tested.
            Assert.Contains(cashier.Messages(), m => m.StartsWith("Enter ") && m.EndsWith(" or Deposit Date."));  // neither date given
            cashier.Press("ReprintDepositStatement_Proceed", ("BusinessDate", CashierProgram.Today), ("ElecDelType", "D"));
            Assert.Empty(cashier.Messages());
            string grid = cashier.Post("/Reprint/FillReprintDepositStatementGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "LOC_ID,BUS_DT"),
                ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("BusDt", CashierProgram.Today), ("DepositDate", ""), ("SrvcLocation", ""));
            // The deposit id is a bare number in the grid's JSON, followed by the business date,
            // the deposit date and HQ.
            Assert.Contains("[" + deposit + ",\"" + CashierProgram.Today + "\",\"" + CashierProgram.Today + "\",\"HQ\"", grid);
            Assert.DoesNotContain("\\u0000", grid);   // the amount's "$" taken off, not turned into a NUL
            cashier.Menu("REPRINT_DEPOSIT_STATEMENT");
            cashier.Press("ReprintDepositStatement_Proceed", ("BusinessDate", CashierProgram.Today), ("ElecDelType", "D"));
            // The row's argument joins the deposit, both dates and HQ with '#'.
            cashier.Press("grid_select", ("grid_argument", deposit + "#" + CashierProgram.Today + "#" + CashierProgram.Today + "#HQ"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", cashier.Page);
            // The file is fetched with the statement page as Referer, the page that linked it.
            byte[] pdf = cashier.Download("/General/ProcessRequest/FileReportDownload");
            // A PDF file begins with the bytes "%PDF".
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
            using var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            // The pages' literal strings, the text inside parentheses in each content stream, are
            // joined without separators, so cells "(Cash)(160.00)" read "Cash160.00" followed by
            // the date.
            string text = string.Concat(Enumerable.Range(1, reader.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(reader.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value)));
            Assert.Contains("Cash160.00" + CashierProgram.Today, text);                     // the drawer's cash: float 150.00 and the 10.00 fee
            Assert.Contains("TotalDeposit160.00", text);
        }
    }
}
