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
                if (!empty) return db;
            }
            using (var s = (Session)db.OpenSession())
                foreach (var path in scriptPaths ?? Enumerable.Empty<string>())
                {
                    try { s.Execute(File.ReadAllText(path), Array.Empty<Param>()); }
                    catch (TSqlError e) { throw new TSqlError(e.Number, Path.GetFileName(path) + ": " + e.Message, e.Class); }
                }
            return db;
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
