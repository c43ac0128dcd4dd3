// A stand-in for SQL Server: the programs reach it over TDS on localhost as they would reach SQL Server; the storage
// and the queries are handed on to SQLite (Microsoft.Data.Sqlite), the T-SQL read with ScriptDom and rewritten
// (Engine/). Data lives in the file given with --data; a new file first gets the scripts of --scripts (Database/).
//   dotnet run --project stubs/SqlServer -- --port 1433 --data /tmp/enterprise.db --scripts Database --user enterprise --password Enterprise1
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string> { ["port"] = "1433", ["data"] = "enterprise.db", ["scripts"] = "Database", ["user"] = "enterprise", ["password"] = "Enterprise1" };
            for (int i = 0; i + 1 < args.Length; i += 2) options[args[i].TrimStart('-')] = args[i + 1];
            var database = Database.Open(options["data"], Scripts(options["scripts"]));
            using var server = new Tds.TdsServer(database, int.Parse(options["port"]), options["user"], options["password"]);
            Console.WriteLine("SQL Server stand-in listening on localhost," + server.Port + " (data " + Path.GetFullPath(options["data"]) + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Every *.sql under the folder, in the order of their paths.</summary>
        public static IEnumerable<string> Scripts(string folder) =>
            Directory.Exists(folder) ? Directory.GetFiles(folder, "*.sql", SearchOption.AllDirectories).OrderBy(p => p, StringComparer.Ordinal) : Enumerable.Empty<string>();
    }
}
