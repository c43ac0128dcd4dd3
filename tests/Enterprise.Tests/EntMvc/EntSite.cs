using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004 as a user meets it (the way SignInTests starts it): the SQL Server stand-in on the shipped Database scripts,
    /// the app started by its own Program from its output folder, a browser with its cookies and referrer that fills in
    /// the page it was last given (its hidden fields, selected options and the fields the test names) and presses a button.
    /// </summary>
    public sealed class EntSite : IDisposable
    {
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);
        private readonly string root = Directory.CreateTempSubdirectory("entsite").FullName;
        private readonly SqlServer.Tds.TdsServer sql;
        private readonly string connection;
        private readonly IDisposable app;
        private readonly int port;
        private readonly HttpClient browser;
        private readonly System.Diagnostics.Process irp, permit, reports, ifta;

        /// <summary>The page the browser shows now.</summary>
        public string Page { get; private set; } = string.Empty;
        public HttpStatusCode Status { get; private set; }
        /// <summary>Where the last post or menu pick sent the browser (a redirect's target), or null.</summary>
        public string Location { get; private set; }
        /// <summary>The port 004's MailPort names (a free one; a test starts the mail server stand-in on it).</summary>
        public readonly int MailPort = CashierProgram.FreePort();

        /// <param name="irp">019 too, started as README says, and 004 pointed at it (its service API: the customer 360's IRP tab).</param>
        /// <param name="permitService">026's WCF services too (stubs/WcfHost under Mono, a linked copy of its folder with its web.config on this stand-in), 004 pointed at them.</param>
        /// <param name="reports">the outside report application's stand-in too (stubs/ReportApplication), 004 pointed at it (not with <paramref name="irp"/>: both hang on InternalUrlForRestApi).</param>
        /// <param name="ifta">the IFTA application's stand-in (stubs/Ifta) on this stand-in's database too, 004's IFTAPath pointed at it
        /// (the apps then on the ports of their paths, after InternalUrlForRestApi http://localhost).</param>
        public EntSite(bool irp = false, bool permitService = false, bool reports = false, bool ifta = false)
        {
            sql = new SqlServer.Tds.TdsServer(SqlServer.Database.Open(Path.Combine(root, "data.db"), SqlServer.Program.Scripts(Path.Combine(Repository, "Database"))), 0, "enterprise", "Enterprise1");
            connection = "Server=127.0.0.1," + sql.Port + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false;TrustServerCertificate=true";
            browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(5) };   // a payment confirmation waits on 026 and 019
            port = CashierProgram.FreePort();   // not one of the ports the other hosts below are given
            var args = new List<string>
            {
                "--contentRoot=" + Path.Combine(Repository, "004_EntMvc", "bin", "Debug", "net10.0"),
                "--urls=http://127.0.0.1:" + port,
                "--ConnectionStrings:MainDatabase=" + connection,
                "--ConnectionStrings:CviewDatabase1=" + connection,
                "--ConnectionStrings:CviewDatabase2=" + connection,
                "--AppSettings:mcs:commonKeys:MachineKeyPathEntIRP=" + Path.Combine(root, "keys"),
            };
            string config = Path.Combine(root, "Config.xml");
            File.WriteAllText(config, CashierProgram.SingleHostConfig(Path.Combine(Repository, "004_EntMvc", "bin", "Debug", "net10.0")).Replace("key=\"MailPort\" value=\"2525\"", "key=\"MailPort\" value=\"" + MailPort + "\""));
            args.Add(CashierProgram.EnvConfig(Path.Combine(Repository, "004_EntMvc", "bin", "Debug", "net10.0"), config));
            if (irp)
            {
                int irpPort = CashierProgram.FreePort();
                string irpConfig = Path.Combine(root, "IrpConfig.xml");
                File.WriteAllText(irpConfig, CashierProgram.SingleHostConfig(Path.Combine(Repository, "019_IRPMvc", "bin", "Debug", "net10.0")));
                this.irp = CashierProgram.Start(Path.Combine(Repository, "019_IRPMvc", "bin", "Debug", "net10.0"), "IRPMvc.Core.dll --urls http://localhost:" + irpPort
                    + " \"--ConnectionStrings:MainDatabase=" + connection + "\" \"--ConnectionStrings:CviewDatabase1=" + connection + "\" \"--ConnectionStrings:CviewDatabase2=" + connection + "\""
                    + " \"" + CashierProgram.EnvConfig(Path.Combine(Repository, "019_IRPMvc", "bin", "Debug", "net10.0"), irpConfig) + "\"");
                File.WriteAllText(config, File.ReadAllText(config).Replace("http://localhost:5001/", "http://localhost:" + irpPort + "/"));
                CashierProgram.Wait(irpPort);
            }
            if (reports)
            {
                int reportPort = CashierProgram.FreePort();
                this.reports = CashierProgram.Start(Path.Combine(Repository, "stubs", "ReportApplication", "bin", "Debug", "net10.0"), "ReportApplication.dll --port " + reportPort);
                File.WriteAllText(config, File.ReadAllText(config).Replace("value=\"http://localhost:5001/\"", "value=\"http://localhost\"").Replace("key=\"ReportPath\" value=\":5593\"", "key=\"ReportPath\" value=\":" + reportPort + "\""));
                CashierProgram.Wait(reportPort);
            }
            if (permitService)
            {
                int permitPort = CashierProgram.FreePort();
                string source = Path.Combine(Repository, "026_PermitUICservice", "src"), site = Path.Combine(root, "permit");
                System.Diagnostics.Process.Start("cp", "-rs \"" + source + "\" \"" + site + "\"").WaitForExit();
                File.Delete(Path.Combine(site, "web.config"));
                File.WriteAllText(Path.Combine(site, "web.config"), File.ReadAllText(Path.Combine(source, "web.config")).Replace("localhost,1433;", "127.0.0.1," + sql.Port + ";"));
                permit = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", Path.Combine(Repository, "stubs", "WcfHost", "bin", "Debug", "net48", "WcfHost.exe") + " " + site + " " + permitPort) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                permit.BeginOutputReadLine();
                permit.BeginErrorReadLine();
                args.Add("--EndpointAddresses:PermitPostPaymentProxy=http://localhost:" + permitPort + "/WebServices/PostPaymentActivity.svc/ws");
                args.Add("--EndpointAddresses:PermitService=http://localhost:" + permitPort + "/WCF/OOService.svc/ws");
                CashierProgram.Wait(permitPort);
            }
            if (ifta)
            {
                int iftaPort = CashierProgram.FreePort();
                this.ifta = CashierProgram.Start(Path.Combine(Repository, "stubs", "Ifta", "bin", "Debug", "net10.0"), "Ifta.dll --port " + iftaPort + " --connection \"" + connection + "\"");
                string xml = File.ReadAllText(config);
                Match rest = Regex.Match(xml, "key=\"InternalUrlForRestApi\" value=\"http://localhost(:\\d+)/\"");
                File.WriteAllText(config, xml.Replace(rest.Value, "key=\"InternalUrlForRestApi\" value=\"http://localhost\"")
                    .Replace("key=\"IRPPath\" value=\"", "key=\"IRPPath\" value=\"" + rest.Groups[1].Value + "/").Replace(":5594/IFTA", ":" + iftaPort + "/IFTA"));
                CashierProgram.Wait(iftaPort);
            }
            var container = new UnityContainer();
            container.AddNewExtension<Unity.Interception.Interception>();
            var host = global::EntMvc.Core.Program.CreateWebHostBuilder(args.ToArray(), container).Build();
            app = host;
            host.Start();
        }

        public void Dispose()
        {
            browser.Dispose();
            app.Dispose();
            sql.Dispose();
            irp?.Kill(true);
            permit?.Kill(true);
            reports?.Kill(true);
            ifta?.Kill(true);
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;
        }

        private static string Repository
        {
            get
            {
                string dir = AppContext.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "Database"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        private string url(string path) => "http://127.0.0.1:" + port + (path.StartsWith("/") ? path : "/Enterprise/" + path);

        private void send(HttpRequestMessage request)
        {
            request.Headers.Referrer = new Uri(url("/Enterprise/"));
            HttpResponseMessage response = browser.SendAsync(request).Result;
            Status = response.StatusCode;
            Location = response.Headers.Location == null ? null : new Uri(new Uri(url("/")), response.Headers.Location).PathAndQuery;
            if ((int)Status / 100 == 3)
            {
                string to = Location;
                get(to);
                Location = to;                                     // where this request sent the browser
                return;
            }
            Page = response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A file sent as the page's upload control sends it (multipart: the file and the page's fields).</summary>
        public void upload(string path, string fileField, string fileName, byte[] content, params (string name, string value)[] fields)
        {
            var form = new MultipartFormDataContent();
            Match token = Regex.Match(Page, "name=\"__RequestVerificationToken\"[^>]*value=\"([^\"]*)\"");
            if (token.Success) form.Add(new StringContent(token.Groups[1].Value), "__RequestVerificationToken");
            foreach (var (name, value) in fields) form.Add(new StringContent(value), name);
            form.Add(new ByteArrayContent(content), fileField, fileName);
            send(new HttpRequestMessage(HttpMethod.Post, url(path)) { Content = form });
        }

        /// <summary>Opens a page (redirects followed).</summary>
        public void get(string path) => send(new HttpRequestMessage(HttpMethod.Get, url(path)));

        /// <summary>A file the browser opens (a PDF), its bytes.</summary>
        public byte[] download(string path)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url(path));
            request.Headers.Referrer = new Uri(url("/Enterprise/"));
            return browser.SendAsync(request).Result.Content.ReadAsByteArrayAsync().Result;
        }

        /// <summary>Signs in through the sign-in form.</summary>
        public void signIn(string user, string password)
        {
            get("/Enterprise/");
            post("Login/ProcessRequest/LOGIN_PAGE", ("UserName", user), ("Password", password), ("form_button_Name", "Login"));
        }

        /// <summary>Picks a menu item (PVMenu, as the home page's cards do).</summary>
        public void menu(string function) => get("PVMenu/ProcessRequest/PROCESS_REQUEST?item=" + Uri.EscapeDataString(function) + "&tabId=11");

        /// <summary>
        /// Posts the page last shown to <paramref name="path"/> as a browser would (its inputs, ticked boxes only, each
        /// list's selected or else first option), the named fields set; a name starting with "+" adds a value.
        /// </summary>
        public void post(string path, params (string name, string value)[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match field in Regex.Matches(Page, "<input[^>]*>|<select[^>]*>.*?</select>", RegexOptions.Singleline))
            {
                string tag = Regex.Match(field.Value, "^<[^>]*>").Value, name = attribute(tag, "name");
                if (name == null) continue;
                if (tag.StartsWith("<select"))
                {
                    Match chosen = Regex.Match(field.Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected");
                    Match first = Regex.Match(field.Value, "<option[^>]*value=\"([^\"]*)\"");
                    form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(chosen.Success ? chosen.Groups[1].Value + chosen.Groups[2].Value : first.Success ? first.Groups[1].Value : string.Empty)));
                    continue;
                }
                string type = attribute(tag, "type") ?? "text";
                if (type == "submit" || type == "button") continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, "\\schecked")) continue;
                form.Add(new KeyValuePair<string, string>(name, attribute(tag, "value") ?? string.Empty));
            }
            foreach (var (name, value) in fields)
            {
                if (name.StartsWith("+")) { form.Add(new KeyValuePair<string, string>(name.Substring(1), value)); continue; }
                form.RemoveAll(f => f.Key == name);
                form.Add(new KeyValuePair<string, string>(name, value));
            }
            send(new HttpRequestMessage(HttpMethod.Post, url(path)) { Content = new FormUrlEncodedContent(form) });
        }

        /// <summary>The name of the field of the page's tab tree (the role pages) that holds <paramref name="tabId"/>, its Selected box.</summary>
        public string tab(string tree, int tabId)
        {
            Match m = Regex.Match(Page, "name=\"(" + tree + "MenuComponentList[^\"]*)\\.TabId\" value=\"" + tabId + "\"");
            return m.Groups[1].Value + ".Selected";
        }

        /// <summary>The grid's data request (DataTables' paging and sort fields and the page's search fields), its JSON.</summary>
        public string grid(string path, params (string name, string value)[] fields)
        {
            var form = new List<KeyValuePair<string, string>>
            {
                new("sEcho", "1"), new("iDisplayStart", "0"), new("iDisplayLength", "25"), new("sColumns", "CAN"), new("iSortCol_0", "0"), new("sSortDir_0", "asc"),
            };
            form.RemoveAll(f => fields.Any(g => g.name == f.Key));
            form.AddRange(fields.Select(f => new KeyValuePair<string, string>(f.name, f.value)));
            var request = new HttpRequestMessage(HttpMethod.Post, url(path)) { Content = new FormUrlEncodedContent(form) };
            request.Headers.Referrer = new Uri(url("/Enterprise/"));
            return browser.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A JSON post (the service API the pages call), its answer.</summary>
        public string json(string path, string body) =>
            browser.PostAsync(url(path), new StringContent(body, System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;

        private static string attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>The page's text (its tags removed).</summary>
        public string Text => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Page, "<[^>]+>", " "), "\\s+", " "));

        public object scalar(string text)
        {
            using var db = new SqlConnection(connection);
            db.Open();
            using var command = new SqlCommand(text, db);
            return command.ExecuteScalar();
        }
    }
}
