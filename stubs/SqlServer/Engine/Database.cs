// Stand-in for SQL Server: the one SQLite file every database and schema name maps to, its sequences and procedures.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    public sealed class Database
    {
        internal readonly string ConnectionString;
        readonly Dictionary<string, long[]> sequences = new Dictionary<string, long[]>(StringComparer.OrdinalIgnoreCase); // name -> {current, increment}
        readonly Dictionary<string, ProcedureStatementBody> procedures = new Dictionary<string, ProcedureStatementBody>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Declared types of IDENTITY columns (SQLite keeps them as INTEGER PRIMARY KEY), by "table.column".</summary>
        internal readonly Dictionary<string, SqlType> Identities = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The distributed session cache's table (Microsoft.Extensions.Caching.SqlServer, dbo.SQLSessions), kept in a file of
        /// its own. In SQL Server its row locks never wait on another program's transaction; in one SQLite file, whose one
        /// writer is whoever holds a transaction, each request of 019 (or 004) made while 004 holds one (the cart, the
        /// payment, asking 019 for an invoice's supplement) would wait out the busy timeout twice, to load and to save its session.
        /// </summary>
        internal Database SessionStore;
        internal const string SessionTable = "SQLSessions";

        Database(string file) { ConnectionString = new SqliteConnectionStringBuilder { DataSource = file, DefaultTimeout = 30 }.ToString(); }

        /// <summary>Opens (creates) the SQLite file; when it holds no tables yet, runs each script (T-SQL, batches split on GO) in order.</summary>
        public static Database Open(string file, IEnumerable<string> scriptPaths)
        {
            var db = new Database(file);
            using (var c = new SqliteConnection(db.ConnectionString))
            {
                c.Open();
                Exec(c, "PRAGMA journal_mode=WAL");
                bool empty = Convert.ToInt64(Scalar(c, "SELECT count(*) FROM sqlite_master WHERE name = '__seq'")) == 0;
                Exec(c, "CREATE TABLE IF NOT EXISTS __seq (name TEXT PRIMARY KEY COLLATE NOCASE, cur INTEGER, inc INTEGER)");
                Exec(c, "CREATE TABLE IF NOT EXISTS __proc (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
                Exec(c, "CREATE TABLE IF NOT EXISTS __ident (name TEXT PRIMARY KEY COLLATE NOCASE, type TEXT)");
                db.Load(c);
                if (!empty) return db.WithSessionStore(file);
            }
            using (var s = (Session)db.OpenSession())
                foreach (var path in scriptPaths ?? Enumerable.Empty<string>())
                {
                    try { s.Execute(File.ReadAllText(path), Array.Empty<Param>()); }
                    catch (TSqlError e) { throw new TSqlError(e.Number, Path.GetFileName(path) + ": " + e.Message, e.Class); }
                }
            return db.WithSessionStore(file);
        }

        /// <summary>The session table's own file beside this one (its table as the scripts made it), when the scripts make it.</summary>
        Database WithSessionStore(string file)
        {
            string ddl;
            using (var c = new SqliteConnection(ConnectionString)) { c.Open(); ddl = Scalar(c, "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE", ("@n", SessionTable)) as string; }
            if (ddl == null) return this;
            SessionStore = new Database(file + "." + SessionTable);
            using (var s = new Session(SessionStore))   // its collation and functions
            {
                Exec(s.Connection, "PRAGMA journal_mode=WAL");
                if (Scalar(s.Connection, "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE", ("@n", SessionTable)) == null) Exec(s.Connection, ddl);
            }
            return this;
        }

        public ISession OpenSession() => new Session(this);

        void Load(SqliteConnection c)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT name, cur, inc FROM __seq";
                using (var r = cmd.ExecuteReader()) while (r.Read()) sequences[r.GetString(0)] = new[] { r.GetInt64(1), r.GetInt64(2) };
                cmd.CommandText = "SELECT name, type FROM __ident";
                using (var r = cmd.ExecuteReader()) while (r.Read()) Identities[r.GetString(0)] = Types.FromDeclared(r.GetString(1));
            }
        }

        internal static void Exec(SqliteConnection c, string sql, params (string, object)[] ps)
        {
            using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; foreach (var p in ps) cmd.Parameters.AddWithValue(p.Item1, p.Item2 ?? DBNull.Value); cmd.ExecuteNonQuery(); }
        }

        internal static object Scalar(SqliteConnection c, string sql, params (string, object)[] ps)
        {
            using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; foreach (var p in ps) cmd.Parameters.AddWithValue(p.Item1, p.Item2 ?? DBNull.Value); return cmd.ExecuteScalar(); }
        }

        internal void CreateSequence(Session s, string name, long start, long inc)
        {
            lock (sequences)
            {
                if (sequences.ContainsKey(name)) throw new TSqlError(2714, "There is already an object named '" + name + "' in the database.");
                Exec(s.Connection, "INSERT INTO __seq VALUES (@n, @c, @i)", ("@n", name), ("@c", start - inc), ("@i", inc));
                sequences[name] = new[] { start - inc, inc };
            }
        }

        internal void DropSequence(Session s, string name)
        {
            lock (sequences) { Exec(s.Connection, "DELETE FROM __seq WHERE name = @n", ("@n", name)); sequences.Remove(name); }
        }

        /// <summary>NEXT VALUE FOR: taken at once for every session (not undone by a rollback); the session writes it down after its statement.</summary>
        internal long NextValue(Session s, string name)
        {
            lock (sequences)
            {
                if (!sequences.TryGetValue(name, out var v)) throw new TSqlError(208, "Invalid object name '" + name + "'.");
                v[0] += v[1];
                s.UsedSequences[name] = v[0];
                return v[0];
            }
        }

        internal ProcedureStatementBody Procedure(Session s, string name)
        {
            lock (procedures)
            {
                if (procedures.TryGetValue(name, out var p)) return p;
                var text = Scalar(s.Connection, "SELECT body FROM __proc WHERE name = @n", ("@n", name)) as string;
                if (text == null) throw new TSqlError(2812, "Could not find stored procedure '" + name + "'.");
                p = Session.Parse(text).Batches.SelectMany(b => b.Statements).OfType<ProcedureStatementBody>().First();
                return procedures[name] = p;
            }
        }

        internal void Forget(string name) { lock (procedures) procedures.Remove(name); }
    }
}
