/*
 * Starts the permit service for integration tests. An in-process TDS server runs over a temp
 * database file built from the repository's Database scripts. The service's src tree is linked
 * into a temp site whose web.config is rewritten to that server's port, and WcfHost runs under
 * mono on a second free port. The constructor returns once that port accepts a TCP connection.
 * xUnit shares one instance across the "PermitUicHost" collection, and Dispose kills the host,
 * disposes the SQL server and deletes the temp site and data file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Data.SqlClient;
using Xunit;

namespace Enterprise.Tests.EntUICOutbound
{
    /// <summary>
    /// 026 PermitUICservice as the README starts it: the SQL Server stand-in (in this process) on a file of its own and
    /// stubs/WcfHost serving 026's .svc files under Mono, each on a free port; the site runs from a folder of links to its
    /// files with a web.config naming this stand-in.
    /// </summary>
    public sealed class PermitUicHost : IDisposable
    {
        /// <summary>
        /// A GUID suffix gives each fixture its own data file and site folder under the temp
        /// directory.
        /// </summary>
        private readonly string data = Path.Combine(Path.GetTempPath(), "permituic-test-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string site = Path.Combine(Path.GetTempPath(), "permituic-site-" + Guid.NewGuid().ToString("N"));
        private readonly SqlServer.Tds.TdsServer sql;
        private readonly Process host;
        /// <summary>
        /// Both ports are picked during field initialization, before the constructor runs, so
        /// SqlPort is known when web.config is rewritten.
        /// </summary>
        public readonly int SqlPort = FreePort(), Port = FreePort();

        public PermitUicHost()
        {
            // Walks up from the build output folder until the folder holding Enterprise.sln is
            // found; it becomes the root for every repository path below.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            sql = new SqlServer.Tds.TdsServer(SqlServer.Database.Open(data, SqlServer.Program.Scripts(Path.Combine(root, "Database"))), SqlPort, "enterprise", "Enterprise1");
            // With cp -rs, every file in the site is a symbolic link to the source file rather
            // than a copy.
            Process.Start("cp", "-rs \"" + Path.Combine(root, "026_PermitUICservice/src") + "\" \"" + site + "\"").WaitForExit();
            // The copied web.config is a link to the repository file, so it is deleted first;
            // writing through the link would change the source file.
            File.Delete(Path.Combine(site, "web.config"));
            // Only the "localhost,1433;" part of the connection string changes, so the site
            // reaches the SQL server started above on SqlPort.
            File.WriteAllText(Path.Combine(site, "web.config"), File.ReadAllText(Path.Combine(root, "026_PermitUICservice/src/web.config")).Replace("localhost,1433;", "localhost," + SqlPort + ";"));
            host = Process.Start(new ProcessStartInfo("mono", Path.Combine(root, "stubs/WcfHost/bin/Debug/net48/WcfHost.exe") + " " + site + " " + Port) { UseShellExecute = false, RedirectStandardOutput = true });
            // 600 attempts 100 ms apart give the host about 60 seconds to start listening.
            for (int i = 0; i < 600; i++)
            {
                // The first successful connection returns from the constructor; a refused one
                // throws SocketException and the loop waits and retries.
                try { using (new TcpClient("localhost", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("026 does not answer on port " + Port);
        }

        public string Url(string path) => "http://localhost:" + Port + path;

        /// <summary>Runs T-SQL against the stand-in (a test's own rows).</summary>
        public void Sql(string text)
        {
            // The user, password and database match the values the TdsServer was started with.
            using var connection = new SqlConnection("Server=localhost," + SqlPort + ";Database=Enterprise;User ID=enterprise;Password=Enterprise1;Encrypt=false;TrustServerCertificate=true");
            connection.Open();
            using SqlCommand command = connection.CreateCommand();
            command.CommandText = text;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Binding port 0 lets the OS choose an unused loopback port; the listener is stopped so
        /// the caller can bind that port itself.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, and that
            // case is ignored so cleanup still goes on.
            try { host.Kill(); host.WaitForExit(5000); } catch (InvalidOperationException) { }
            sql.Dispose();
            Process.Start("rm", "-rf \"" + site + "\" \"" + data + "\"").WaitForExit();
        }
    }

    /// <summary>
    /// Ties the PermitUicHost fixture to the collection name, so every test class in that
    /// collection shares one started host.
    /// </summary>
    [CollectionDefinition("PermitUicHost")]
    public class PermitUicHostCollection : ICollectionFixture<PermitUicHost> { }
}
