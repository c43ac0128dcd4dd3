using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using Enterprise.Tests.EntMvc;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 019 as its users reach it, started as the README starts the programs: the SQL Server stand-in on Database/, 004 and
    /// 019 from their output folders on free ports, each naming the other's service API (InternalUrlForRestApi). A user signs in on 004 and picks IRP: the one-time token
    /// carries him into 019 (the apps build their addresses from the host they are reached at; in production one host
    /// serves /Enterprise and /IRP, here the browser sends /IRP to 019's port).
    /// </summary>
    public sealed class IrpProgram : IDisposable
    {
        public readonly int SqlPort = CashierProgram.FreePort(), WebPort = CashierProgram.FreePort(), IrpPort = CashierProgram.FreePort(), HostPort = CashierProgram.FreePort(), VellenoPort = CashierProgram.FreePort();
        private readonly HttpListener host = new HttpListener();
        private readonly HttpClient forwarder = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });
        private readonly List<Process> processes = new List<Process>();
        private readonly string data = Path.Combine(Path.GetTempPath(), "irp-test-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly List<string> files = new List<string>();

        public IrpProgram()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
            processes.Add(CashierProgram.Start(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port " + SqlPort + " --data " + data + " --scripts " + Path.Combine(root, "Database")));
            CashierProgram.Wait(SqlPort);

            // The one host that serves both apps in production (/Enterprise and /IRP under one address): each app reaches the
            // service APIs, its own and the other's, at InternalUrlForRestApi, which names this host.
            host.Prefixes.Add("http://localhost:" + HostPort + "/");
            host.Start();
            System.Threading.Tasks.Task.Run(() => { while (host.IsListening) { try { HttpListenerContext c = host.GetContext(); System.Threading.Tasks.Task.Run(() => forward(c)); } catch (HttpListenerException) { } } });

            // Each app reads a copy of its Config.xml over its own (ConfigFileForEnv) naming the host.
            string irp = Path.Combine(root, "019_IRPMvc/bin/Debug/net10.0"), ent = Path.Combine(root, "004_EntMvc/bin/Debug/net10.0");
            string database = " \"--ConnectionStrings:MainDatabase=" + ConnectionString + "\" \"--ConnectionStrings:CviewDatabase1=" + ConnectionString + "\" \"--ConnectionStrings:CviewDatabase2=" + ConnectionString + "\"";
            processes.Add(CashierProgram.Start(Path.Combine(root, "stubs/VELLENO/bin/Debug/net10.0"), "VELLENO.dll --port " + VellenoPort + " --connection \"" + ConnectionString + "\""));
            processes.Add(CashierProgram.Start(irp, "IRPMvc.Core.dll --urls http://localhost:" + IrpPort + database + " --EndpointAddresses:VELLENOProxyURL=http://localhost:" + VellenoPort + "/ \"" + CashierProgram.EnvConfig(irp, config(irp, HostPort, "irp")) + "\""));
            processes.Add(CashierProgram.Start(ent, "EntMvc.Core.dll --urls http://localhost:" + WebPort + database + " \"" + CashierProgram.EnvConfig(ent, config(ent, HostPort, "ent")) + "\""));
            CashierProgram.Wait(VellenoPort);
            CashierProgram.Wait(IrpPort);
            CashierProgram.Wait(WebPort);
        }

        /// <summary>A request to the host handed to the app whose path it names, its answer handed back.</summary>
        private void forward(HttpListenerContext context)
        {
            string path = context.Request.RawUrl;
            var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), "http://localhost:" + (path.StartsWith("/IRP", StringComparison.OrdinalIgnoreCase) ? IrpPort : WebPort) + path);
            if (context.Request.HasEntityBody)
            {
                var body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                request.Content = new ByteArrayContent(body.ToArray());
                if (context.Request.ContentType != null) request.Content.Headers.TryAddWithoutValidation("Content-Type", context.Request.ContentType);
            }
            foreach (string name in context.Request.Headers.AllKeys)
                if (name != "Host" && name != "Content-Type" && name != "Content-Length") request.Headers.TryAddWithoutValidation(name, context.Request.Headers[name]);
            try
            {
                HttpResponseMessage response = forwarder.SendAsync(request).Result;
                context.Response.StatusCode = (int)response.StatusCode;
                if (response.Content.Headers.ContentType != null) context.Response.ContentType = response.Content.Headers.ContentType.ToString();
                byte[] answer = response.Content.ReadAsByteArrayAsync().Result;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
            }
            catch (AggregateException) { context.Response.StatusCode = 502; }
            context.Response.Close();
        }

        /// <summary>A copy of the app's Config.xml whose InternalUrlForRestApi is the address given.</summary>
        private string config(string app, int other, string name)
        {
            string xml = File.ReadAllText(Path.Combine(app, "Config/Config.xml"));
            xml = Regex.Replace(xml, "\\s*<add key=\"InternalUrlForRestApi\"[^>]*/>", "");
            int config0 = xml.IndexOf(">", xml.IndexOf("<config", StringComparison.Ordinal), StringComparison.Ordinal) + 1;
            string file = Path.Combine(Path.GetTempPath(), "irp-" + name + "-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, xml.Substring(0, config0) + "\n    <add key=\"InternalUrlForRestApi\" value=\"http://localhost:" + other + "/\" />" + xml.Substring(config0));
            files.Add(file);
            return file;
        }

        public string ConnectionString => "Server=localhost," + SqlPort + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false";

        public object Scalar(string query)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                return new SqlCommand(query, connection).ExecuteScalar();
            }
        }

        public void Execute(string batch)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                new SqlCommand(batch, connection).ExecuteNonQuery();
            }
        }

        /// <summary>ADMIN signed in on 004 and carried into 019 by the IRP pick of his menu.</summary>
        public User SignIn()
        {
            var user = new User(this);
            user.Get("/Enterprise/");
            user.Post("/Enterprise/Login/ProcessRequest/LOGIN_PAGE", ("UserName", "ADMIN"), ("Password", "Admin#2000"), ("form_button_Name", "Login"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            return user;
        }

        /// <summary>A browser: its cookies and referrer, redirects followed, the last page's form posted with the fields given.</summary>
        public sealed class User
        {
            private readonly IrpProgram program;
            private readonly HttpClient browser = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false });
            public string Page { get; private set; } = "";
            public string Address { get; private set; } = "";

            public User(IrpProgram program) { this.program = program; }

            private string url(string path) =>
                "http://localhost:" + (path.StartsWith("/IRP", StringComparison.OrdinalIgnoreCase) ? program.IrpPort : program.WebPort) + path;

            private string send(HttpRequestMessage request)
            {
                for (int hops = 0; ; hops++)
                {
                    request.Headers.Referrer = new Uri("http://localhost:" + program.WebPort + "/Enterprise/");
                    HttpResponseMessage response = browser.SendAsync(request).Result;
                    Address = request.RequestUri.PathAndQuery;
                    if ((int)response.StatusCode / 100 != 3 || hops == 10)
                    {
                        Page = response.Content.ReadAsStringAsync().Result;
                        return Page;
                    }
                    request = new HttpRequestMessage(HttpMethod.Get, url(new Uri(request.RequestUri, response.Headers.Location).PathAndQuery));
                }
            }

            public string Get(string path) => send(new HttpRequestMessage(HttpMethod.Get, url(path)));

            /// <summary>A menu item of 019's home page (its link, as the page draws it).</summary>
            public string Menu(string item) => Get("/IRP/PVMenu/ProcessRequest/HANDLE_ENT_MENU_ITEM?item=" + Uri.EscapeDataString(item));

            /// <summary>The page's form (inputs, ticked boxes, each list's selected or first option) posted with the fields given.</summary>
            public string Post(string path, params (string name, string value)[] fields)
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
                        form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(chosen.Success ? chosen.Groups[1].Value + chosen.Groups[2].Value : first.Success ? first.Groups[1].Value : "")));
                        continue;
                    }
                    string type = attribute(tag, "type") ?? "text";
                    if (type == "submit" || type == "button") continue;
                    if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(tag, "\\schecked")) continue;
                    form.Add(new KeyValuePair<string, string>(name, attribute(tag, "value") ?? ""));
                }
                foreach (var (name, value) in fields)
                {
                    form.RemoveAll(f => f.Key == name);
                    form.Add(new KeyValuePair<string, string>(name, value));
                }
                return send(new HttpRequestMessage(HttpMethod.Post, url(path)) { Content = new FormUrlEncodedContent(form) });
            }

            /// <summary>The page's form posted as its button would post it: to the button's formaction or the form's action, with the button's name.</summary>
            public string Press(string button, params (string name, string value)[] fields)
            {
                Match own = Regex.Match(Page, "<input[^>]*formaction=\"([^\"]*)\"[^>]*id=\"" + button + "\"");
                string action = WebUtility.HtmlDecode(own.Success ? own.Groups[1].Value : Regex.Match(Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
                return Post(new Uri(new Uri("http://localhost" + Address), action).PathAndQuery, fields.Append(("form_button_Name", button)).ToArray());
            }

            /// <summary>The messages the page lists (its validation summary).</summary>
            public List<string> Messages()
            {
                Match list = Regex.Match(Page, "validation-summary-errors.*?<ul[^>]*>(.*?)</ul>", RegexOptions.Singleline);
                return list.Success ? Regex.Matches(list.Groups[1].Value, "<li[^>]*>(.*?)</li>", RegexOptions.Singleline)
                    .Select(m => WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")).Trim()).Where(m => m.Length > 0).ToList() : new List<string>();
            }

            /// <summary>A grid's data request (DataTables' paging and sort fields and the fields given), its JSON.</summary>
            public string Grid(string path, params (string name, string value)[] fields)
            {
                var form = new List<KeyValuePair<string, string>>
                {
                    new("sEcho", "1"), new("iDisplayStart", "0"), new("iDisplayLength", "25"), new("iSortCol_0", "0"), new("sSortDir_0", "asc"),
                };
                form.RemoveAll(f => fields.Any(g => g.name == f.Key));
                form.AddRange(fields.Select(f => new KeyValuePair<string, string>(f.name, f.value)));
                var request = new HttpRequestMessage(HttpMethod.Post, url(path)) { Content = new FormUrlEncodedContent(form) };
                request.Headers.Referrer = new Uri("http://localhost:" + program.WebPort + "/Enterprise/");
                return browser.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            }

            private static string attribute(string tag, string name)
            {
                Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
                return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
            }

            /// <summary>The page's text (its tags removed).</summary>
            public string Text => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Page, "<[^>]+>", " "), "\\s+", " "));
        }

        public void Dispose()
        {
            host.Close();
            foreach (Process process in Enumerable.Reverse(processes))
            {
                try { if (!process.HasExited) { process.Kill(true); process.WaitForExit(10000); } } catch (InvalidOperationException) { }
            }
            try { File.Delete(data); files.ForEach(File.Delete); } catch (IOException) { }
        }
    }
}
