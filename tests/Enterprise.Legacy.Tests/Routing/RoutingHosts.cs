/*
 * Starts the processes the routing tests talk to and stops them afterwards. First a SQL server
 * from stubs/SqlServer runs on its own data file and scripts folder, and the constructor waits for
 * its port. Then WcfHost is started twice, for 026 and 032, and WebHost once, for 034, before
 * waiting on each of their ports. Each site runs from a temp copy made of symbolic links, with a
 * rewritten web.config that names this fixture's ports. Every temp path goes into folders, and
 * Dispose removes them after killing the processes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    /// <summary>
    /// The routing programs as the README starts them: the SQL Server stand-in on a file of its own, stubs/WcfHost
    /// serving 026's and 032's .svc files and stubs/WebHost serving 034, each on a free port. Each site runs from a
    /// folder of links to its own files with a web.config pointing at these ports (the sites' own name 1433 and
    /// 5302/5303/5300).
    /// </summary>
    public sealed class RoutingHosts : IDisposable
    {
        /// <summary>
        /// The folder that holds Enterprise.sln; every stub and site path is built from it.
        /// </summary>
        public readonly string Root;
        /// <summary>
        /// Field initializers run before the constructor body, so all four ports are chosen before
        /// any process starts.
        /// </summary>
        public readonly int SqlPort = FreePort(), PermitUicPort = FreePort(), RoutingUicPort = FreePort(), RoutingWebPort = FreePort();
        private readonly List<Process> processes = new List<Process>();
        private readonly List<string> folders = new List<string>();

        public RoutingHosts()
        {
            Root = FindRoot();
            // The GUID keeps each fixture's database file separate; the path is recorded for
            // deletion.
            string data = Path.Combine(Path.GetTempPath(), "routing-test-" + Guid.NewGuid().ToString("N") + ".db");
            folders.Add(data);
            Start("dotnet", Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + " --port " + SqlPort + " --data " + data + " --scripts " + Path.Combine(Root, "Database"));
            // Waiting here, before the hosts start, means the database accepts connections by the
            // time any site starts.
            WaitForPort(SqlPort);
            // Each host gets the path of the site's linked copy and then its port.
            Start("mono", Path.Combine(Root, "stubs/WcfHost/bin/Debug/net48/WcfHost.exe") + " " + Site("026_PermitUICservice/src") + " " + PermitUicPort);
            Start("mono", Path.Combine(Root, "stubs/WcfHost/bin/Debug/net48/WcfHost.exe") + " " + Site("032_RoutingUICservice/src") + " " + RoutingUicPort);
            // WebHost also gets the virtual path /RoutingWebApp, which RoutingWebUrl adds to every
            // address.
            Start("mono", Path.Combine(Root, "stubs/WebHost/bin/Debug/net48/WebHost.exe") + " " + Site("034_RoutingWebApp/src") + " /RoutingWebApp " + RoutingWebPort);
            // Starting all three hosts before waiting on any lets them start up at the same time.
            WaitForPort(PermitUicPort);
            WaitForPort(RoutingUicPort);
            WaitForPort(RoutingWebPort);
        }

        public string PermitUicUrl(string path) { return "http://localhost:" + PermitUicPort + path; }
        public string RoutingUicUrl(string path) { return "http://localhost:" + RoutingUicPort + path; }
        public string RoutingWebUrl(string path) { return "http://localhost:" + RoutingWebPort + "/RoutingWebApp" + path; }

        /// <summary>Runs T-SQL against the stand-in (a test's own rows).</summary>
        public void Sql(string sql)
        {
            // The port in the connection string is this fixture's SqlPort, not the sites' usual
            // 1433.
            using (var connection = new SqlConnection("Server=localhost," + SqlPort + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1"))
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandText = sql;
                // ExecuteNonQuery runs the whole text as one batch, so a single call can carry
                // several INSERT statements separated by semicolons, as the tests pass.
                command.ExecuteNonQuery();
            }
        }

        /// <summary>A copy of the site folder made of links to its files, with its web.config naming this fixture's ports.</summary>
        private string Site(string folder)
        {
            string source = Path.Combine(Root, folder);
            string site = Path.Combine(Path.GetTempPath(), "routing-site-" + Guid.NewGuid().ToString("N"));
            folders.Add(site);
            // cp -rs recreates the folders but makes each file a symbolic link to the source, so
            // nothing is duplicated.
            Process.Start("cp", "-rs \"" + source + "\" \"" + site + "\"").WaitForExit();
            // The web.config link is deleted first. Writing through the link would otherwise
            // change the source's own web.config.
            File.Delete(Path.Combine(site, "web.config"));
            // Only the SQL port and the 5302 and 5303 service addresses are replaced. The routing
            // web app's own address stays as written, which a site test checks in a page.
            File.WriteAllText(Path.Combine(site, "web.config"), File.ReadAllText(Path.Combine(source, "web.config"))
                .Replace("localhost,1433;", "localhost," + SqlPort + ";")
                .Replace("http://localhost:5302/", "http://localhost:" + PermitUicPort + "/")
                .Replace("http://localhost:5303/", "http://localhost:" + RoutingUicPort + "/"));
            return site;
        }

        private void Start(string file, string arguments)
        {
            // Output and error are redirected so the hosts write nothing to the test console.
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            Process process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            // Reading both streams asynchronously into empty handlers keeps the pipes drained, so
            // a chatty child never blocks once a pipe buffer fills.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Add(process);
        }

        private static void WaitForPort(int port)
        {
            // 600 tries 100 ms apart allow about 60 seconds for a host to start listening.
            for (int i = 0; i < 600; i++)
            {
                // The TcpClient constructor connects at once, so getting past it means the port
                // answers.
                try { using (new TcpClient("localhost", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("Nothing answers on port " + port);
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the OS pick a free port. Stopping the listener frees that
            // port for the child process.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Enterprise.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            foreach (Process process in processes)
            {
                // Kill on a process that has already exited throws InvalidOperationException,
                // which is ignored so the other processes are still stopped.
                try { process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            }
            // rm -rf deletes the symbolic links in the site copies, not the files they point to.
            foreach (string path in folders) Process.Start("rm", "-rf \"" + path + "\"").WaitForExit();
        }
    }

    /// <summary>
    /// Every class marked [Collection("RoutingHosts")] shares one RoutingHosts instance, created
    /// before the first of their tests and disposed after the last.
    /// </summary>
    [CollectionDefinition("RoutingHosts")]
    public class RoutingHostsCollection : ICollectionFixture<RoutingHosts> { }
}
