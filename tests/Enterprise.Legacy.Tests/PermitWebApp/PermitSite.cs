using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>
    /// 021 as README starts it: the SQL Server stand-in on the shipped Database scripts, 004 (whose customer API the
    /// permit services call), and the site folder served by stubs/WebHost under Mono (a copy whose settings name this
    /// run's ports); automated routing, which a single trip is handed on to, with 034 on WebHost and 026 on WcfHost.
    /// </summary>
    public sealed class PermitSite : IDisposable
    {
        readonly List<Process> processes = new List<Process>();
        readonly string temp = Path.Combine(Path.GetTempPath(), "permit-site-" + Guid.NewGuid().ToString("N"));
        public readonly string BaseUrl;
        public readonly string ConnectionString;
        public readonly string PermitUicUrl;
        public readonly string EntUrl;
        public readonly string IrpUrl;
        /// <summary>026's output folder (its Config.xml currentDirectory in this run): the paid permits' documents.</summary>
        public string PermitUicOutput => Path.Combine(temp, "PermitUICservice");

        public PermitSite()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
            int sqlPort = FreePort(), webPort = FreePort(), entPort = FreePort(), irpPort = FreePort(), permitUicPort = FreePort(), routingPort = FreePort();
            Directory.CreateDirectory(temp);
            ConnectionString = "Server=localhost," + sqlPort + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1";
            Start("dotnet", "\"" + Path.Combine(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" --port " + sqlPort
                + " --data \"" + Path.Combine(temp, "data.db") + "\" --scripts \"" + Path.Combine(root, "Database") + "\" --user enterprise --password Enterprise1");
            string site = Path.Combine(temp, "site");
            Copy(Path.Combine(root, "021_PermitWebApp/src/PermitWebApp"), site);
            File.WriteAllText(Path.Combine(site, "web.config"), System.Text.RegularExpressions.Regex.Replace(
                File.ReadAllText(Path.Combine(site, "web.config")), "localhost,[0-9]+;", "localhost," + sqlPort + ";"));
            foreach (string folder in new[] { "XML", "Xml", "xml" }) // the folder and its two other spellings, copied as folders
            {
                Replace(Path.Combine(site, folder, "Config.xml"), ":5200/PermitWebApp", ":" + webPort + "/PermitWebApp");
                Replace(Path.Combine(site, folder, "Config.xml"), ":5000/Enterprise", ":" + entPort + "/Enterprise");
                Replace(Path.Combine(site, folder, "Config.xml"), ":5300/RoutingWebApp", ":" + routingPort + "/RoutingWebApp");
                Replace(Path.Combine(site, folder, "Config.xml"), "\"/tmp/PermitWebApp/\"", "\"" + temp + "/PermitWebApp/\""); // its reports (as 026's below)
            }
            // Automated routing, where a single trip goes after its load (034 on WebHost, reading the permit through 026).
            string permitUic = Path.Combine(temp, "permituic"), routing = Path.Combine(temp, "routing");
            Copy(Path.Combine(root, "026_PermitUICservice/src"), permitUic);
            Replace(Path.Combine(permitUic, "web.config"), "localhost,1433;", "localhost," + sqlPort + ";");
            foreach (string folder in new[] { "XML", "Xml", "xml" })
            {
                Replace(Path.Combine(permitUic, folder, "Config.xml"), ":5000/Enterprise", ":" + entPort + "/Enterprise");
                // Its documents in this run's folder: their names are stamped to the second (the permit's, AN..000001 first in every
                // run, its barcode's), and in the shared /tmp/PermitUICservice/ a run beside this one rewrote them as they were read.
                Replace(Path.Combine(permitUic, folder, "Config.xml"), "/tmp/PermitUICservice/", temp + "/PermitUICservice/");
            }
            Copy(Path.Combine(root, "034_RoutingWebApp/src"), routing);
            Replace(Path.Combine(routing, "web.config"), "localhost,1433;", "localhost," + sqlPort + ";");
            Replace(Path.Combine(routing, "web.config"), "http://localhost:5302/", "http://localhost:" + permitUicPort + "/");
            foreach (string folder in new[] { "XML", "Xml", "xml" })
            {
                Replace(Path.Combine(routing, folder, "Config.xml"), ":5200/PermitWebApp", ":" + webPort + "/PermitWebApp");
                Replace(Path.Combine(routing, folder, "Config.xml"), ":5300/RoutingWebApp", ":" + routingPort + "/RoutingWebApp");
                Replace(Path.Combine(routing, folder, "Config.xml"), ":5000/Enterprise", ":" + entPort + "/Enterprise");
            }
            WaitFor(() => { using (var c = new TcpClient()) c.Connect("localhost", sqlPort); });
            // 004, whose customer API the permit services call (EntApplicationUrl), on this run's stand-in.
            string ent = Path.Combine(root, "004_EntMvc/bin/Debug/net10.0");
            // Without Encrypt=false 004's session store (Microsoft.Data.SqlClient encrypts by default) reads nothing: its session's user was lost.
            string entConnection = ConnectionString + ";Encrypt=false";
            // 019, whose service API the cart's payment asks for the account (InternalUrlForRestApi + IRPPath), on this run's port.
            string irp = Path.Combine(root, "019_IRPMvc/bin/Debug/net10.0");
            // Its settings with 004's and its own address at this run's ports (the RMS agent asks 004's and 019's APIs), and the agent's
            // permit fees through 026's RMSService on WcfHost.
            string irpConfig = Path.Combine(temp, "IrpConfig.xml");
            File.WriteAllText(irpConfig, File.ReadAllText(Path.Combine(irp, "Config", "Config.xml")).Replace("\":5000/Enterprise\"", "\":" + entPort + "/Enterprise\"")
                .Replace("\":5001/IRP\"", "\":" + irpPort + "/IRP\""));
            IrpUrl = "http://localhost:" + irpPort;
            Start("dotnet", "IRPMvc.Core.dll --urls http://localhost:" + irpPort + " --AppSettings:mcs:commonKeys:ConfigFileForEnv=/" + RelativePath(irp, irpConfig)
                + " --EndpointAddresses:RmsService=http://localhost:" + permitUicPort + "/WCF/RMSService.svc", irp,
                "ConnectionStrings__MainDatabase", entConnection, "ConnectionStrings__CviewDatabase1", entConnection,
                "ConnectionStrings__CviewDatabase2", entConnection);
            // 004's settings with its own port taken off the request's host (ReplaceToProxyURl) and each app's path after its port, as
            // README's start has them at this run's ports (its menu hands on to the permit site at PermitPath); the permit's post payment
            // after the cart is paid, and the cart's program areas, through 026 on WcfHost.
            string entConfig = Path.Combine(temp, "EntConfig.xml");
            File.WriteAllText(entConfig, File.ReadAllText(Path.Combine(ent, "Config", "Config.xml")).Replace("\":5000/Enterprise\"", "\":" + entPort + "/Enterprise\"")
                .Replace("localhost:5000,localhost", "localhost:" + entPort + ",localhost")
                .Replace("\":5001/IRP\"", "\":" + irpPort + "/IRP\"").Replace("\":5200/PermitWebApp\"", "\":" + webPort + "/PermitWebApp\"")
                .Replace("\"/tmp/enterprise-output/\"", "\"" + temp + "/enterprise-output/\"")); // its receipts too (Payment_Receipt_<second>_<user>.pdf)
            Start("dotnet", "EntMvc.Core.dll --urls http://localhost:" + entPort + " --AppSettings:mcs:commonKeys:ConfigFileForEnv=/" + RelativePath(ent, entConfig)
                + " --EndpointAddresses:PermitPostPaymentProxy=http://localhost:" + permitUicPort + "/WebServices/PostPaymentActivity.svc/ws"
                + " --EndpointAddresses:PermitService=http://localhost:" + permitUicPort + "/WCF/OOService.svc/ws", ent,
                "ConnectionStrings__MainDatabase", entConnection, "ConnectionStrings__CviewDatabase1", entConnection,
                "ConnectionStrings__CviewDatabase2", entConnection);
            Start("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebHost.exe") + "\" \"" + site + "\" /PermitWebApp " + webPort);
            Start("mono", "\"" + Path.Combine(root, "stubs/WcfHost/bin/Debug/net48/WcfHost.exe") + "\" \"" + permitUic + "\" " + permitUicPort);
            Start("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebHost.exe") + "\" \"" + routing + "\" /RoutingWebApp " + routingPort);
            BaseUrl = "http://localhost:" + webPort + "/PermitWebApp/";
            EntUrl = "http://localhost:" + entPort + "/Enterprise";
            PermitUicUrl = "http://localhost:" + permitUicPort + "/";
            WaitFor(() => Get("ErrorPage.aspx"));
            WaitFor(() => { using (var c = new TcpClient()) c.Connect("localhost", entPort); });
            WaitFor(() => { using (var c = new TcpClient()) c.Connect("localhost", irpPort); });
            WaitFor(() => { using (var c = new TcpClient()) c.Connect("localhost", permitUicPort); });
            WaitFor(() => { using (var c = new TcpClient()) c.Connect("localhost", routingPort); });
        }

        /// <summary>A browser's visit: its cookies, the Referer a click sends, no redirect followed.</summary>
        public class Visit
        {
            public CookieContainer Cookies = new CookieContainer();
            public string Referer = "http://localhost/Enterprise/";
        }

        /// <summary>Set when a request to the sites timed out: the tests after it fail at once instead of waiting out theirs.</summary>
        bool stoppedAnswering;

        public HttpWebResponse Get(string path, Visit visit = null, string form = null)
        {
            Assert.False(stoppedAnswering, "A request to the sites timed out earlier in this run.");
            var req = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : BaseUrl + path);
            req.AllowAutoRedirect = false;
            req.Timeout = 180000;
            if (visit != null) { req.CookieContainer = visit.Cookies; req.Referer = visit.Referer; }
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(form);
                using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            try { return (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
            catch (WebException e) when (e.Status == WebExceptionStatus.Timeout) { stoppedAnswering = true; throw; }
        }

        /// <summary>
        /// The hand-on as RedirectBydb makes it: the session saved under a token, the token encrypted with the
        /// query-string key ("" + "CELTICENC", today's date) and Base64-encoded into MCSToken.
        /// </summary>
        public string HandOn(string userId, string irpFunction = null, string timeFormat = null, int shiftMinutes = 0, string role = null, string permitMenu = null, string webOffice = null)
        {
            var context = new global::GenUtil.Util.SessionContext();
            context.UserId = userId;
            context.Role = role; // 004 carries the user's role name
            context.IsInternal = webOffice == null; // a web (external) user comes from his own office
            context.OfficeId = webOffice ?? "HQ";
            context.UserLanguagePref = "E";
            if (irpFunction != null) context.IrpFunction = irpFunction;
            context.PermitMenu = permitMenu; // the permit menu 004's sign-in builds from the role's O/O menus (loadMenu): the pop-up pages it lists open
            context.tokenValidfromTime = global::GenUtil.Util.AppUtil.DateTimeToString(DateTime.Now.AddMinutes(-1));
            context.tokenValidToTime = global::GenUtil.Util.AppUtil.DateTimeToString(DateTime.Now.AddMinutes(5));
            if (timeFormat != null) // the times as another application writes them
            {
                context.tokenValidfromTime = DateTime.Now.AddMinutes(shiftMinutes - 1).ToString(timeFormat, System.Globalization.CultureInfo.InvariantCulture);
                context.tokenValidToTime = DateTime.Now.AddMinutes(shiftMinutes + 5).ToString(timeFormat, System.Globalization.CultureInfo.InvariantCulture);
            }
            string token = userId + DateTime.Now.ToString("MMddyyHHmmssff");
            Sql("INSERT INTO dbo.MCS_SESSION_SERIALIZE (SESSION, USER_TOKEN) VALUES (@s, @t)",
                "@s", global::GenUtil.Util.SerializationUtil.JsonSerializeObject(context), "@t", token);
            string encrypted = ZenleVik.ZenleVik.EncryptData(token, "CELTICENC", global::GenUtil.Util.AppUtil.getCanadianTime());
            return Uri.EscapeDataString(new global::GenUtil.Util.Base64Encoder().getEncoded(encrypted));
        }

        /// <summary>A WebForms postback of the page last read: its hidden fields and the given ones.</summary>
        public HttpWebResponse PostBack(string path, Visit visit, string page, params string[] nameValues)
        {
            var form = new StringBuilder();
            var given = new HashSet<string>();
            for (int i = 0; i < nameValues.Length; i += 2) given.Add(nameValues[i]);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(page,
                "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                if (!given.Contains(m.Groups[1].Value)) // a hidden field given (__EVENTTARGET of a link or a list) is sent once
                form.Append(Uri.EscapeDataString(m.Groups[1].Value) + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&");
            for (int i = 0; i < nameValues.Length; i += 2)
                form.Append(Uri.EscapeDataString(nameValues[i]) + "=" + Uri.EscapeDataString(nameValues[i + 1]) + "&");
            return Get(path, visit, form.ToString());
        }

        public static string Body(HttpWebResponse response)
        {
            using (response) using (var r = new StreamReader(response.GetResponseStream())) return r.ReadToEnd();
        }

        public void Sql(string text, params object[] nameValues)
        {
            using (var conn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(text, conn))
            {
                for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public object Scalar(string text, params object[] nameValues)
        {
            using (var conn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(text, conn))
            {
                for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        void Start(string file, string args, string folder = null, params string[] environment)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (folder != null) info.WorkingDirectory = folder;
            for (int i = 0; i < environment.Length; i += 2) info.EnvironmentVariables[environment[i]] = environment[i + 1];
            var p = Process.Start(info);
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            processes.Add(p);
        }

        static void WaitFor(Action probe)
        {
            for (int i = 0; ; i++)
            {
                try { probe(); return; }
                catch (Exception) when (i < 240) { Thread.Sleep(500); }
            }
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        static string RelativePath(string from, string to)
        {
            return Uri.UnescapeDataString(new Uri(from.TrimEnd('/') + "/").MakeRelativeUri(new Uri(to)).ToString());
        }

        static void Replace(string file, string from, string to)
        {
            File.WriteAllText(file, File.ReadAllText(file).Replace(from, to));
        }

        public void Dispose()
        {
            foreach (var p in processes) { try { p.Kill(); p.WaitForExit(5000); } catch (Exception) { } }
            try { Directory.Delete(temp, true); } catch (Exception) { }
        }
    }

    [CollectionDefinition("PermitSite")]
    public class PermitSiteCollection : ICollectionFixture<PermitSite> { }
}
