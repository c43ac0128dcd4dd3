// Stand-in for SQL Server: one client connection; runs T-SQL batches and procedures statement by statement on SQLite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    /// <summary>
    /// Interprets T-SQL for one connection on a SQLite file. Execute and ExecuteProcedure parse the
    /// text with ScriptDom, and Step walks each statement. Queries, DML and DDL expressions go
    /// through a Rewriter, which emits SQLite text and binds the variables it references as command
    /// parameters. IF, WHILE, TRY/CATCH, RETURN and variable assignment run here against a Frame of
    /// variables. Procedures are stored as their source text in the __proc table and run by Call in
    /// a fresh Frame, with output parameters copied back afterwards. Transactions nest by count
    /// over one SQLite write transaction. Sequence values noted in UsedSequences are written back
    /// after each statement, and SQLite errors are turned into T-SQL error numbers by Map.
    /// </summary>
    internal sealed class Session : ISession
    {
        sealed class Var { public SqlType Type; public object Value; }
        sealed class Frame { public Dictionary<string, Var> Vars = new Dictionary<string, Var>(); public int? Return; }
        enum Flow { Next, Break, Continue, Return }
        sealed class Arg { public string Name; public object Value; public SqlType Type; public bool Output; }

        public readonly Database Db;
        public readonly SqliteConnection Connection;
        public readonly Dictionary<string, long> UsedSequences = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        public TSqlError CaughtError, FunctionError;
        int tranCount;
        long rowCount;
        int lastError;
        BatchResult result;

        public Session(Database db)
        {
            Db = db;
            Connection = new SqliteConnection(db.ConnectionString);
            Connection.Open();
            Database.Exec(Connection, "PRAGMA busy_timeout=30000");
            Functions.Register(Connection, this);
        }

        /// <summary>This connection's session on the session table's own file (Database.SessionStore), opened when first used.</summary>
        ISession sessionStore;

        public void Dispose() { Connection.Dispose(); sessionStore?.Dispose(); }

        public static TSqlScript Parse(string sql)
        {
            var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errors);
            if (errors.Count > 0) throw new TSqlError(102, errors[0].Message + " (line " + errors[0].Line + ")", 15);
            return script;
        }

        // ---- ISession ----

        public BatchResult Execute(string sql, IReadOnlyList<Param> parameters)
        {
            if (Db.SessionStore != null && sql.IndexOf(Database.SessionTable, StringComparison.OrdinalIgnoreCase) >= 0)
                return (sessionStore ??= Db.SessionStore.OpenSession()).Execute(sql, parameters);
            result = new BatchResult();
            var script = Parse(sql);
            Frame f = null;
            foreach (var batch in script.Batches)
            {
                f = new Frame();
                foreach (var p in parameters) f.Vars[p.Name.ToLowerInvariant()] = new Var { Type = p.Type ?? new SqlType("nvarchar", 4000), Value = Types.ToStorage(p.Value) };
                Run(batch.Statements, f);
            }
            foreach (var p in parameters.Where(p => p.IsOutput))
                result.OutputParams.Add(new Param { Name = p.Name, Type = p.Type, IsOutput = true, Value = f == null ? p.Value : Types.ToClr(f.Vars[p.Name.ToLowerInvariant()].Value, p.Type) });
            return result;
        }

        public BatchResult ExecuteProcedure(string name, IReadOnlyList<Param> parameters)
        {
            name = Rewriter.BaseName(name);
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                return Execute((string)parameters[0].Value, parameters.Skip(2).ToList());
            result = new BatchResult();
            var args = parameters.Select(p => new Arg { Name = p.Name, Value = Types.ToStorage(p.Value), Type = p.Type, Output = p.IsOutput }).ToList();
            var (frame, def) = Call(name, args);
            result.ReturnValue = frame.Return ?? 0;
            foreach (var p in parameters.Where(p => p.IsOutput))
            {
                var v = frame.Vars.TryGetValue(p.Name.ToLowerInvariant(), out var pv) ? pv : null;
                var t = p.Type ?? v?.Type ?? new SqlType("nvarchar", 4000);
                result.OutputParams.Add(new Param { Name = p.Name, Type = t, IsOutput = true, Value = v == null ? p.Value : Types.ToClr(v.Value, t) });
            }
            return result;
        }

        public void BeginTransaction()
        {
            // A begin that waits out the busy timeout (another session holds the file's one write transaction) is refused, as
            // SQL Server's lock timeout is, and leaves the session as it was.
            if (tranCount == 0)
                try { Database.Exec(Connection, "BEGIN IMMEDIATE"); }
                catch (SqliteException e) { throw Map(e); }
            tranCount++;
        }

        public void CommitTransaction()
        {
            if (tranCount == 0) throw new TSqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--tranCount == 0) Database.Exec(Connection, "COMMIT");
        }

        public void RollbackTransaction()
        {
            if (tranCount == 0) throw new TSqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0;
            Database.Exec(Connection, "ROLLBACK");
        }

        public void Reset()
        {
            if (tranCount > 0) RollbackTransaction();
            var temps = new List<string>();
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_temp_master WHERE type = 'table'";
                using (var r = cmd.ExecuteReader()) while (r.Read()) temps.Add(r.GetString(0));
            }
            foreach (var t in temps) Database.Exec(Connection, "DROP TABLE temp.[" + t + "]");
            CaughtError = null;
        }

        // ---- the interpreter ----

        Flow Run(IEnumerable<TSqlStatement> list, Frame f)
        {
            foreach (var st in list)
            {
                var flow = Run(st, f);
                if (flow != Flow.Next) return flow;
            }
            return Flow.Next;
        }

        Flow Run(TSqlStatement st, Frame f)
        {
            try { return Step(st, f); }
            catch (SqliteException e) { lastError = 1; throw Map(e); }
            catch (TSqlError e) { lastError = e.Number; throw; }
            catch (Exception e) when (!(e is TSqlError)) { lastError = 50000; throw new TSqlError(50000, "Stand-in failure: " + e.Message); }
            finally { FlushSequences(); }
        }

        Flow Step(TSqlStatement st, Frame f)
        {
            lastError = 0;
            switch (st)
            {
                case SelectStatement s: Select(s, f); break;
                case InsertStatement s: Dml(Insert(s, f), f); break;
                case UpdateStatement s: Dml(Update(s.UpdateSpecification, f), f); break;
                case DeleteStatement s: Dml(Delete(s.DeleteSpecification, f), f); break;
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations)
                    {
                        var v = f.Vars[e.VariableName.Value.ToLowerInvariant()] = new Var { Type = Types.FromReference(e.DataType) };
                        if (e.Value != null) v.Value = Coerce(Eval(e.Value, f), v.Type);
                    }
                    break;
                case SetVariableStatement s:
                    if (s.CursorDefinition != null || s.Expression == null) throw Rewriter.Refuse("SET of a cursor or property");
                    Assign(f, s.Variable.Name, Eval(s.Expression, f), s.AssignmentKind);
                    rowCount = 1;
                    break;
                case IfStatement i:
                    if (Truth(i.Predicate, f)) return Run(i.ThenStatement, f);
                    if (i.ElseStatement != null) return Run(i.ElseStatement, f);
                    break;
                case WhileStatement w:
                    while (Truth(w.Predicate, f))
                    {
                        var flow = Run(w.Statement, f);
                        if (flow == Flow.Break) break;
                        if (flow == Flow.Return) return flow;
                    }
                    break;
                case BeginEndBlockStatement b: return Run(b.StatementList.Statements, f);
                case TryCatchStatement t:
                    try { return Run(t.TryStatements.Statements, f); }
                    catch (TSqlError e)
                    {
                        var outer = CaughtError;
                        CaughtError = e;
                        try { return Run(t.CatchStatements.Statements, f); } finally { CaughtError = outer; }
                    }
                case BreakStatement: return Flow.Break;
                case ContinueStatement: return Flow.Continue;
                case ReturnStatement r:
                    f.Return = r.Expression == null ? 0 : Convert.ToInt32(Coerce(Eval(r.Expression, f), new SqlType("int")));
                    return Flow.Return;
                case RaiseErrorStatement r: RaiseError(r, f); break;
                case ThrowStatement t:
                    if (t.ErrorNumber == null) throw CaughtError ?? new TSqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new TSqlError(Convert.ToInt32(Eval(t.ErrorNumber, f)), Types.Text(Eval(t.Message, f)), 16) { State = Convert.ToByte(Eval(t.State, f)) };
                // PRINT is dropped in this stub, unlike SQL Server, which sends the text to the
                // client as an informational message.
                case PrintStatement: break;
                case BeginTransactionStatement: BeginTransaction(); break;
                case CommitTransactionStatement: CommitTransaction(); break;
                case RollbackTransactionStatement r:
                    if (r.Name != null) throw Rewriter.Refuse("ROLLBACK to a savepoint");
                    RollbackTransaction(); break;
                case ExecuteStatement e: Exec(e.ExecuteSpecification, f); break;
                case CreateTableStatement c: CreateTable(c); break;
                case CreateIndexStatement c: CreateIndex(c); break;
                case CreateSequenceStatement c: CreateSequence(c, f); break;
                case CreateViewStatement c: View(c.SchemaObjectName, c.Columns, c.SelectStatement, false); break;
                case AlterViewStatement c: View(c.SchemaObjectName, c.Columns, c.SelectStatement, true); break;
                case CreateOrAlterViewStatement c: View(c.SchemaObjectName, c.Columns, c.SelectStatement, true); break;
                case ProcedureStatementBody p: StoreProcedure(p, !(p is CreateProcedureStatement)); break;
                case AlterTableAddTableElementStatement a: AlterAdd(a); break;
                case DropTableStatement d: Drop("TABLE", d); break;
                case DropViewStatement d: Drop("VIEW", d); break;
                // Dropping a procedure that does not exist succeeds silently in this stub, since
                // deleting no row from __proc is no error; SQL Server raises error 3701 when IF
                // EXISTS is not given.
                case DropProcedureStatement d:
                    foreach (var o in d.Objects)
                    {
                        Database.Exec(Connection, "DELETE FROM __proc WHERE name = @n", ("@n", o.BaseIdentifier.Value));
                        Db.Forget(o.BaseIdentifier.Value);
                    }
                    break;
                case DropSequenceStatement d: foreach (var o in d.Objects) Db.DropSequence(this, o.BaseIdentifier.Value); break;
                case DropIndexStatement d:
                    foreach (var c in d.DropIndexClauses.OfType<DropIndexClause>())
                        Database.Exec(Connection, "DROP INDEX IF EXISTS [" + IndexName(c.Object.BaseIdentifier.Value, c.Index.Value) + "]");
                    break;
                // TRUNCATE TABLE runs as a plain DELETE, so an IDENTITY column (SQLite
                // AUTOINCREMENT) goes on counting from its last value in sqlite_sequence; SQL
                // Server resets the identity to its seed on TRUNCATE.
                case TruncateTableStatement t: Database.Exec(Connection, "DELETE FROM [" + t.TableName.BaseIdentifier.Value + "]"); break;
                // These statements do nothing in this stub, unlike SQL Server. There, for example,
                // SET ROWCOUNT limits the rows later statements touch, GOTO jumps to its label,
                // and ALTER TABLE ... CHECK/NOCHECK CONSTRAINT changes constraint checking.
                case CreateSchemaStatement: case UseStatement: case SetOnOffStatement:
                case SetTransactionIsolationLevelStatement: case AlterTableConstraintModificationStatement:
                case SetRowCountStatement: case GoToStatement: case LabelStatement:
                    break;
                default: throw Rewriter.Refuse("the statement " + st.GetType().Name.Replace("Statement", "").ToUpperInvariant());
            }
            return Flow.Next;
        }

        // ---- variables and expressions ----

        SqlType VarType(Frame f, string name) => f.Vars.TryGetValue(name, out var v) ? v.Type : null;

        Rewriter For(TSqlFragment node, Frame f) => new Rewriter(node, n => VarType(f, n));

        object Lookup(string name, Frame f)
        {
            switch (name)
            {
                case "@__rowcount": return rowCount;
                case "@__trancount": return (long)tranCount;
                case "@__error": return (long)lastError;
                case "@__fetch_status": return -1L;
            }
            if (f.Vars.TryGetValue(name, out var v)) return v.Value;
            throw new TSqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
        }

        SqliteCommand Command(string sql, Rewriter r, Frame f)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            foreach (var v in r.Variables) cmd.Parameters.AddWithValue(v, Lookup(v, f) ?? DBNull.Value);
            return cmd;
        }

        object Eval(ScalarExpression e, Frame f)
        {
            if (e == null) return null;
            if (e is VariableReference vr) return Lookup(vr.Name.ToLowerInvariant(), f);
            var r = For(e, f);
            return Scalar("SELECT " + r.Emit(e), r, f);
        }

        bool Truth(BooleanExpression e, Frame f)
        {
            var r = For(e, f);
            return Convert.ToInt64(Scalar("SELECT CASE WHEN " + r.Emit(e) + " THEN 1 ELSE 0 END", r, f)) == 1;
        }

        object Scalar(string sql, Rewriter r, Frame f)
        {
            using (var cmd = Command(sql, r, f))
            {
                var v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        static object Coerce(object v, SqlType t) => t == null || v == null ? v : Types.Convert(t, v, null, false);

        void Assign(Frame f, string name, object value, AssignmentKind kind = AssignmentKind.Equals)
        {
            if (!f.Vars.TryGetValue(name.ToLowerInvariant(), out var v)) throw new TSqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
            if (kind == AssignmentKind.AddEquals)
            {
                if (v.Value == null || value == null) value = null;
                else if (v.Value is string || value is string) value = Types.Text(v.Value) + Types.Text(value);
                else value = v.Value is long a && value is long b ? a + b : Convert.ToDouble(v.Value) + Convert.ToDouble(value);
            }
            else if (kind != AssignmentKind.Equals) throw Rewriter.Refuse("the assignment " + kind);
            v.Value = Coerce(value, v.Type);
        }

        // ---- queries ----

        void Select(SelectStatement s, Frame f)
        {
            if (s.Into != null) throw Rewriter.Refuse("SELECT ... INTO");
            var q = s.QueryExpression as QuerySpecification;
            var r = For(s, f);
            if (q != null && q.SelectElements.Any(e => e is SelectSetVariable))
            {
                var sets = q.SelectElements.Cast<SelectSetVariable>().ToList();
                var sql = "SELECT " + string.Join(", ", sets.Select(e => r.Emit(e.Expression))) + " " + r.Emit(q.SelectElements.Last().LastTokenIndex + 1, s.LastTokenIndex, s);
                if (q.TopRowFilter != null) throw Rewriter.Refuse("TOP in a SELECT that sets variables");
                object[] last = null;
                long n = 0;
                using (var cmd = Command(sql, r, f))
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read()) { n++; last = new object[rd.FieldCount]; rd.GetValues(last); }
                if (last != null)
                    for (int i = 0; i < sets.Count; i++) Assign(f, sets[i].Variable.Name, last[i] is DBNull ? null : last[i], sets[i].AssignmentKind);
                rowCount = n;
                return;
            }
            if (s is SelectStatement && s.GetType() != typeof(SelectStatement)) throw Rewriter.Refuse(s.GetType().Name);
            var text = r.Emit(s);
            // (SELECT ...) as the statement (MvFinPayDaoSql's amounts received): SQLite reads a parenthesised query only as a table
            if (s.QueryExpression is QueryParenthesisExpression) text = "SELECT * FROM " + text;
            using (var cmd = Command(text, r, f))
            {
                var rs = Read(cmd, r);
                rowCount = rs.Rows.Count;
                result.Items.Add(new ResultItem { Set = rs, RowCount = rs.Rows.Count });
            }
        }

        ResultSet Read(SqliteCommand cmd, Rewriter r)
        {
            var rs = new ResultSet();
            var declared = Declared(cmd.CommandText);
            using (var rd = cmd.ExecuteReader())
            {
                int n = rd.FieldCount;
                while (rd.Read())
                {
                    var row = new object[n];
                    for (int i = 0; i < n; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                    rs.Rows.Add(row);
                }
                for (int i = 0; i < n; i++)
                {
                    var name = rd.GetName(i);
                    var t = r.Hints.TryGetValue(name, out var h) ? h : declared[i]
                        ?? (r.ColumnOf.TryGetValue(name, out var cn) ? ColumnType(r.Tables, cn) : null) ?? Types.Infer(rs.Rows.Select(x => x[i]));
                    rs.Columns.Add(new Column { Name = name.StartsWith(Rewriter.Unnamed, StringComparison.Ordinal) ? "" : name, Type = t });
                }
            }
            foreach (var row in rs.Rows)
                for (int i = 0; i < row.Length; i++) row[i] = Types.ToClr(row[i], rs.Columns[i].Type);
            return rs;
        }

        /// <summary>The declared type of each result column (null for an expression), IDENTITY columns with their T-SQL type.</summary>
        SqlType[] Declared(string sql)
        {
            var rc = SQLitePCL.raw.sqlite3_prepare_v2(Connection.Handle, sql, out var stmt);
            if (rc != 0) throw new SqliteException(SQLitePCL.raw.sqlite3_errmsg(Connection.Handle).utf8_to_string(), rc);
            using (stmt)
            {
                var types = new SqlType[SQLitePCL.raw.sqlite3_column_count(stmt)];
                for (int i = 0; i < types.Length; i++)
                {
                    var decl = SQLitePCL.raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                    if (decl == null) continue;
                    var table = SQLitePCL.raw.sqlite3_column_table_name(stmt, i).utf8_to_string();
                    var col = SQLitePCL.raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
                    types[i] = decl == "INTEGER" && Db.Identities.TryGetValue(table + "." + col, out var it) ? it : Types.FromDeclared(decl);
                }
                return types;
            }
        }

        SqlType ColumnType(IEnumerable<string> tables, string column)
        {
            foreach (var t in tables)
                if (Database.Scalar(Connection, "SELECT type FROM pragma_table_info(@t) WHERE name = @c COLLATE NOCASE", ("@t", t), ("@c", column)) is string decl)
                    return decl == "INTEGER" && Db.Identities.TryGetValue(t + "." + column, out var it) ? it : Types.FromDeclared(decl);
            return null;
        }

        void Dml((string sql, Rewriter r) w, Frame f)
        {
            using (var cmd = Command(w.sql, w.r, f))
            {
                rowCount = cmd.ExecuteNonQuery();
                result.Items.Add(new ResultItem { RowCount = rowCount });
            }
        }

        (string, Rewriter) Insert(InsertStatement s, Frame f)
        {
            var spec = s.InsertSpecification;
            if (spec.OutputClause != null || spec.OutputIntoClause != null) throw Rewriter.Refuse("INSERT ... OUTPUT");
            if (spec.InsertSource is ExecuteInsertSource) throw Rewriter.Refuse("INSERT ... EXEC");
            var r = For(s, f);
            var target = spec.Target is NamedTableReference nt ? "[" + nt.SchemaObject.BaseIdentifier.Value + "]" : throw Rewriter.Refuse("INSERT into " + spec.Target.GetType().Name);
            if (spec.Columns.Count > 0 && spec.Columns.Any(c => c.MultiPartIdentifier.Count > 1))
            {
                // T-SQL takes a column of the list qualified (veh.CNTY_FEE, VehicleSupplementDaoSql): SQLite only the bare name.
                int close = spec.Columns[spec.Columns.Count - 1].LastTokenIndex + 1;
                while (s.ScriptTokenStream[close].TokenType != TSqlTokenType.RightParenthesis) close++;
                return ("INSERT INTO " + target + " (" + string.Join(", ", spec.Columns.Select(c => "[" + c.MultiPartIdentifier.Identifiers[c.MultiPartIdentifier.Count - 1].Value + "]"))
                    + ")" + r.Emit(close + 1, s.LastTokenIndex, s), r);
            }
            // (SELECT ...) as INSERT's source (PermitCVIEWDriverHistDaoSql's copy to history): SQLite reads a parenthesised query only as a table
            if (spec.InsertSource is SelectInsertSource { Select: QueryParenthesisExpression q })
                return ("INSERT INTO " + target + " " + r.Emit(spec.Target.LastTokenIndex + 1, q.FirstTokenIndex - 1, s) + "SELECT * FROM " + r.Emit(q.FirstTokenIndex, s.LastTokenIndex, s), r);
            return ("INSERT INTO " + target + " " + r.Emit(spec.Target.LastTokenIndex + 1, s.LastTokenIndex, s), r);
        }

        /// <summary>The table a T-SQL UPDATE/DELETE target names: an alias of the FROM clause, or a table of it, or a table not in it.</summary>
        static (string table, string reference, bool inFrom) Target(TableReference target, FromClause from)
        {
            var name = target is NamedTableReference nt ? nt.SchemaObject.BaseIdentifier.Value : throw Rewriter.Refuse("this UPDATE/DELETE target");
            if (from != null)
            {
                var all = new List<NamedTableReference>();
                void Walk(TableReference t)
                {
                    if (t is NamedTableReference n) all.Add(n);
                    else if (t is JoinTableReference j) { Walk(j.FirstTableReference); Walk(j.SecondTableReference); }
                }
                foreach (var t in from.TableReferences) Walk(t);
                var hit = all.FirstOrDefault(n => n.Alias != null && n.Alias.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                    ?? all.FirstOrDefault(n => n.Alias == null && n.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (hit != null) return (hit.SchemaObject.BaseIdentifier.Value, hit.Alias?.Value ?? name, true);
            }
            return (name, name, false);
        }

        (string, Rewriter) Update(UpdateSpecification u, Frame f)
        {
            if (u.TopRowFilter != null || u.OutputClause != null || u.OutputIntoClause != null) throw Rewriter.Refuse("UPDATE with TOP or OUTPUT");
            if (u.WhereClause?.Cursor != null) throw Rewriter.Refuse("UPDATE ... WHERE CURRENT OF");
            var r = For(u, f);
            var (table, reference, inFrom) = Target(u.Target, u.FromClause);
            var sets = u.SetClauses.Select(sc =>
            {
                if (!(sc is AssignmentSetClause a) || a.Column == null) throw Rewriter.Refuse("this SET clause");
                var col = "[" + a.Column.MultiPartIdentifier.Identifiers.Last().Value + "]";
                var value = r.Emit(a.NewValue);
                if (a.AssignmentKind == AssignmentKind.AddEquals) value = "tsql_add(" + col + ", " + value + ")";
                else if (a.AssignmentKind != AssignmentKind.Equals) throw Rewriter.Refuse("the assignment " + a.AssignmentKind);
                return col + " = " + value;
            });
            var where = u.WhereClause == null ? null : r.Emit(u.WhereClause.SearchCondition);
            var sql = "UPDATE [" + table + "]" + (inFrom ? " AS [__t]" : "") + " SET " + string.Join(", ", sets);
            if (u.FromClause != null)
            {
                sql += " FROM " + string.Join(", ", u.FromClause.TableReferences.Select(r.Emit));
                if (inFrom) where = "[__t].rowid = [" + reference + "].rowid" + (where == null ? "" : " AND (" + where + ")");
            }
            return (sql + (where == null ? "" : " WHERE " + where), r);
        }

        (string, Rewriter) Delete(DeleteSpecification d, Frame f)
        {
            if (d.TopRowFilter != null || d.OutputClause != null || d.OutputIntoClause != null) throw Rewriter.Refuse("DELETE with TOP or OUTPUT");
            var r = For(d, f);
            var (table, reference, inFrom) = Target(d.Target, d.FromClause);
            var where = d.WhereClause == null ? null : r.Emit(d.WhereClause.SearchCondition);
            if (d.FromClause == null) return ("DELETE FROM [" + table + "]" + (where == null ? "" : " WHERE " + where), r);
            var from = string.Join(", ", d.FromClause.TableReferences.Select(r.Emit));
            if (!inFrom) from = "[" + table + "], " + from;
            return ("DELETE FROM [" + table + "] WHERE rowid IN (SELECT [" + reference + "].rowid FROM " + from + (where == null ? "" : " WHERE " + where) + ")", r);
        }

        void FlushSequences()
        {
            if (UsedSequences.Count == 0) return;
            foreach (var kv in UsedSequences.ToList())
                Database.Exec(Connection, "UPDATE __seq SET cur = CASE WHEN inc > 0 THEN max(cur, @v) ELSE min(cur, @v) END WHERE name = @n", ("@v", kv.Value), ("@n", kv.Key));
            UsedSequences.Clear();
        }

        // ---- procedures ----

        void Exec(ExecuteSpecification spec, Frame f)
        {
            if (spec.ExecutableEntity is ExecutableStringList sl)
            {
                var sql = string.Concat(sl.Strings.Select(x => Types.Text(Eval(x, f))));
                foreach (var b in Parse(sql).Batches) Run(b.Statements, new Frame());
                return;
            }
            var p = (ExecutableProcedureReference)spec.ExecutableEntity;
            var name = p.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier.Value ?? throw Rewriter.Refuse("EXEC of a procedure variable");
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                ExecuteSql(p.Parameters, f);
                return;
            }
            var args = p.Parameters.Select(a => new Arg { Name = a.Variable?.Name, Value = Eval(a.ParameterValue, f), Output = a.IsOutput }).ToList();
            var (frame, def) = Call(name, args);
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output && p.Parameters[i].ParameterValue is VariableReference target)
                {
                    var formal = args[i].Name ?? (i < def.Parameters.Count ? def.Parameters[i].VariableName.Value : null);
                    if (formal != null && frame.Vars.TryGetValue(formal.ToLowerInvariant(), out var v)) Assign(f, target.Name, v.Value);
                }
            if (spec.Variable != null) Assign(f, spec.Variable.Name, (long)(frame.Return ?? 0));
        }

        void ExecuteSql(IList<ExecuteParameter> ps, Frame f)
        {
            var inner = new Frame();
            var formals = new List<(string name, SqlType type, bool output)>();
            if (ps.Count > 1)
            {
                var decl = Types.Text(Eval(ps[1].ParameterValue, f)) ?? "";
                foreach (var part in Regex.Split(decl, @",(?![^(]*\))"))
                {
                    var m = Regex.Match(part.Trim(), @"^(@\w+)\s+(.+?)(\s+(OUTPUT|OUT))?$", RegexOptions.IgnoreCase);
                    if (m.Success) formals.Add((m.Groups[1].Value.ToLowerInvariant(), Types.FromDeclared(m.Groups[2].Value), m.Groups[3].Success));
                }
            }
            for (int i = 2; i < ps.Count; i++)
            {
                var formal = ps[i].Variable != null ? formals.First(x => x.name == ps[i].Variable.Name.ToLowerInvariant()) : formals[i - 2];
                inner.Vars[formal.name] = new Var { Type = formal.type, Value = Coerce(Eval(ps[i].ParameterValue, f), formal.type) };
            }
            foreach (var x in formals.Where(x => !inner.Vars.ContainsKey(x.name))) inner.Vars[x.name] = new Var { Type = x.type };
            var sql = Types.Text(Eval(ps[0].ParameterValue, f));
            foreach (var b in Parse(sql).Batches) Run(b.Statements, inner);
            for (int i = 2; i < ps.Count; i++)
                if (ps[i].IsOutput && ps[i].ParameterValue is VariableReference target)
                {
                    var formal = ps[i].Variable != null ? ps[i].Variable.Name.ToLowerInvariant() : formals[i - 2].name;
                    Assign(f, target.Name, inner.Vars[formal].Value);
                }
        }

        (Frame, ProcedureStatementBody) Call(string name, List<Arg> args)
        {
            var def = Db.Procedure(this, name);
            var frame = new Frame();
            for (int i = 0; i < def.Parameters.Count; i++)
            {
                var formal = def.Parameters[i];
                var pname = formal.VariableName.Value.ToLowerInvariant();
                var type = Types.FromReference(formal.DataType);
                var arg = args.FirstOrDefault(a => a.Name != null && a.Name.ToLowerInvariant() == pname) ?? (i < args.Count && args[i].Name == null ? args[i] : null);
                object value;
                if (arg != null && !(arg.Value == null && arg.Type == null && formal.Value != null && arg.Name != null && false)) value = arg.Value;
                else if (formal.Value != null) value = Eval(formal.Value, frame);
                else throw new TSqlError(201, "Procedure or function '" + name + "' expects parameter '" + formal.VariableName.Value + "', which was not supplied.");
                frame.Vars[pname] = new Var { Type = type, Value = Coerce(value, type) };
            }
            foreach (var a in args.Where(a => a.Name != null && !frame.Vars.ContainsKey(a.Name.ToLowerInvariant())))
                throw new TSqlError(8145, a.Name + " is not a parameter for procedure " + name + ".");
            Run(def.StatementList?.Statements ?? (IEnumerable<TSqlStatement>)Array.Empty<TSqlStatement>(), frame);
            return (frame, def);
        }

        void StoreProcedure(ProcedureStatementBody p, bool replace)
        {
            var name = p.ProcedureReference.Name.BaseIdentifier.Value;
            var text = string.Concat(Enumerable.Range(p.FirstTokenIndex, p.LastTokenIndex - p.FirstTokenIndex + 1).Select(i => p.ScriptTokenStream[i].Text));
            if (!replace && Database.Scalar(Connection, "SELECT 1 FROM __proc WHERE name = @n", ("@n", name)) != null)
                throw new TSqlError(2714, "There is already an object named '" + name + "' in the database.");
            Database.Exec(Connection, "INSERT OR REPLACE INTO __proc VALUES (@n, @b)", ("@n", name), ("@b", text));
            Db.Forget(name);
        }

        void RaiseError(RaiseErrorStatement r, Frame f)
        {
            var first = Eval(r.FirstParameter, f);
            int severity = Convert.ToInt32(Eval(r.SecondParameter, f));
            var args = new Queue<object>(r.OptionalParameters.Select(x => Eval(x, f)));
            var msg = first is string s ? Regex.Replace(s, @"%[-+ 0#]*\d*(?:\.\d+)?[sdiuxX]", m => args.Count > 0 ? Types.Text(args.Dequeue()) : m.Value) : "Error " + first + ".";
            // A severity below 11 returns without sending anything in this stub; SQL Server still
            // sends the formatted message to the client as an informational message.
            if (severity < 11) return;
            throw new TSqlError(first is long n ? (int)n : 50000, msg, (byte)Math.Min(severity, 25)) { State = Convert.ToByte(Eval(r.ThirdParameter, f) ?? 1L) };
        }

        // ---- DDL ----

        void CreateTable(CreateTableStatement c)
        {
            var table = c.SchemaObjectName.BaseIdentifier.Value;
            var def = c.Definition;
            var parts = new List<string>();
            string identity = null;
            long seed = 1;
            foreach (var col in def.ColumnDefinitions)
            {
                parts.Add(ColumnDef(table, col, out var isIdentity, out var s));
                if (isIdentity) { identity = col.ColumnIdentifier.Value; seed = s; }
            }
            // Only PRIMARY KEY and UNIQUE table constraints are carried over, and ColumnDef keeps
            // only NULL/NOT NULL, PRIMARY KEY/UNIQUE and DEFAULT on a column. Foreign key and
            // check constraints are therefore left off the SQLite table and not enforced, unlike
            // SQL Server.
            foreach (var u in def.TableConstraints.OfType<UniqueConstraintDefinition>())
            {
                var cols = u.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                if (u.IsPrimaryKey && identity != null && cols.Count == 1 && cols[0].Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
                parts.Add((u.IsPrimaryKey && identity == null ? "PRIMARY KEY" : "UNIQUE") + " (" + string.Join(", ", cols.Select(x => "[" + x + "]")) + ")");
            }
            bool temp = table.StartsWith("#");
            Database.Exec(Connection, "CREATE " + (temp ? "TEMP " : "") + "TABLE [" + table + "] (" + string.Join(", ", parts) + ")");
            var dates = def.ColumnDefinitions.Where(x => x.IdentityOptions == null && x.ComputedColumnExpression == null && Types.IsDate(Types.FromReference(x.DataType)))
                .Select(x => (name: "[" + x.ColumnIdentifier.Value + "]", day: Types.FromReference(x.DataType).Name == "date" ? 1 : 0)).ToList();
            if (dates.Count > 0)
            {
                // Dates are kept as 'yyyy-MM-dd HH:mm:ss.fff' text so that they compare and convert as dates: written values are brought to that form.
                var set = "UPDATE [" + table + "] SET " + string.Join(", ", dates.Select(d => d.name + " = tsql_date(" + d.name + ", " + d.day + ")")) + " WHERE rowid = NEW.rowid; END";
                var kind = "CREATE " + (temp ? "TEMP " : "") + "TRIGGER [__dates_" + table;
                Database.Exec(Connection, kind + "_i] AFTER INSERT ON [" + table + "] BEGIN " + set);
                Database.Exec(Connection, kind + "_u] AFTER UPDATE OF " + string.Join(", ", dates.Select(d => d.name)) + " ON [" + table + "] BEGIN " + set);
            }
            if (identity != null && seed != 1)
                Database.Exec(Connection, "INSERT INTO " + (temp ? "temp." : "") + "sqlite_sequence (name, seq) VALUES (@n, @s)", ("@n", table), ("@s", seed - 1));
        }

        string ColumnDef(string table, ColumnDefinition col, out bool identity, out long seed)
        {
            var name = "[" + col.ColumnIdentifier.Value + "]";
            identity = col.IdentityOptions != null;
            seed = 1;
            if (col.ComputedColumnExpression != null) return name + " AS (" + For(col, new Frame()).Emit(col.ComputedColumnExpression) + ")";
            var type = Types.FromReference(col.DataType);
            var r = For(col, new Frame());
            string sql;
            if (identity)
            {
                // Only the identity seed is read and the declared increment is ignored, so the
                // column steps by 1 under SQLite AUTOINCREMENT; SQL Server steps by the declared
                // increment.
                if (col.IdentityOptions.IdentitySeed != null) seed = Convert.ToInt64(Eval(col.IdentityOptions.IdentitySeed, new Frame()));
                var key = table + "." + col.ColumnIdentifier.Value;
                Db.Identities[key] = type;
                Database.Exec(Connection, "INSERT OR REPLACE INTO __ident VALUES (@n, @t)", ("@n", key), ("@t", type.ToString()));
                sql = name + " INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            else sql = name + " " + type.ToString().ToUpperInvariant().Replace("(MAX)", "(-1)") + (Types.IsString(type) ? " COLLATE TSQL" : "");
            foreach (var k in col.Constraints)
                switch (k)
                {
                    case NullableConstraintDefinition n: if (!n.Nullable) sql += " NOT NULL"; break;
                    case UniqueConstraintDefinition u: if (!identity) sql += u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE"; break;
                    case DefaultConstraintDefinition d: sql += " DEFAULT (" + r.Emit(d.Expression) + ")"; break;
                }
            if (col.DefaultConstraint != null) sql += " DEFAULT (" + r.Emit(col.DefaultConstraint.Expression) + ")";
            return sql;
        }

        void AlterAdd(AlterTableAddTableElementStatement a)
        {
            var table = a.SchemaObjectName.BaseIdentifier.Value;
            foreach (var col in a.Definition.ColumnDefinitions)
                Database.Exec(Connection, "ALTER TABLE [" + table + "] ADD COLUMN " + ColumnDef(table, col, out _, out _));
        }

        static string IndexName(string table, string index) => table + "_" + index;

        void CreateIndex(CreateIndexStatement c)
        {
            var table = c.OnName.BaseIdentifier.Value;
            var cols = c.Columns.Select(x => "[" + x.Column.MultiPartIdentifier.Identifiers.Last().Value + "]" + (x.SortOrder == SortOrder.Descending ? " DESC" : ""));
            Database.Exec(Connection, "CREATE " + (c.Unique ? "UNIQUE " : "") + "INDEX [" + IndexName(table, c.Name.Value) + "] ON [" + table + "] (" + string.Join(", ", cols) + ")");
        }

        void CreateSequence(CreateSequenceStatement c, Frame f)
        {
            long start = 1, inc = 1;
            foreach (var o in c.SequenceOptions)
                if (o is ScalarExpressionSequenceOption se && se.OptionValue != null)
                {
                    if (o.OptionKind == SequenceOptionKind.Start) start = Convert.ToInt64(Eval(se.OptionValue, f));
                    else if (o.OptionKind == SequenceOptionKind.Increment) inc = Convert.ToInt64(Eval(se.OptionValue, f));
                }
            Db.CreateSequence(this, c.Name.BaseIdentifier.Value, start, inc);
        }

        void View(SchemaObjectName name, IList<Identifier> columns, SelectStatement select, bool replace)
        {
            var view = name.BaseIdentifier.Value;
            if (replace) Database.Exec(Connection, "DROP VIEW IF EXISTS [" + view + "]");
            var r = For(select, new Frame());
            var cols = columns != null && columns.Count > 0 ? "(" + string.Join(", ", columns.Select(x => "[" + x.Value + "]")) + ")" : "";
            Database.Exec(Connection, "CREATE VIEW [" + view + "]" + cols + " AS " + r.Emit(select));
        }

        void Drop(string kind, DropObjectsStatement d)
        {
            foreach (var o in d.Objects)
            {
                var name = o.BaseIdentifier.Value;
                Database.Exec(Connection, "DROP " + kind + (d.IsIfExists ? " IF EXISTS [" : " [") + name + "]");
                if (kind == "TABLE") foreach (var k in Db.Identities.Keys.Where(k => k.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase)).ToList()) Db.Identities.Remove(k);
            }
        }

        // ---- errors ----

        TSqlError Map(SqliteException e)
        {
            if (FunctionError != null) { var fe = FunctionError; FunctionError = null; return fe; }
            var m = e.Message;
            Match x;
            if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?([^\s']+)")).Success) return new TSqlError(208, "Invalid object name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"no such column: (?:[^\s.']+\.)?([^\s']+)")).Success) return new TSqlError(207, "Invalid column name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"ambiguous column name: (?:[^\s.']+\.)?([^\s']+)")).Success) return new TSqlError(209, "Ambiguous column name '" + x.Groups[1].Value + "'.");
            // Every unique failure is reported as error 2627 on a constraint named PK_ plus the
            // table name. SQL Server names the actual constraint, and gives error 2601 when the
            // duplicate hits a unique index rather than a constraint.
            if ((x = Regex.Match(m, @"UNIQUE constraint failed: ([^\s.']+)\.")).Success)
                return new TSqlError(2627, "Violation of PRIMARY KEY constraint 'PK_" + x.Groups[1].Value + "'. Cannot insert duplicate key in object 'dbo." + x.Groups[1].Value + "'.", 14);
            if ((x = Regex.Match(m, @"NOT NULL constraint failed: ([^\s.']+)\.([^\s']+)")).Success)
                return new TSqlError(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table 'dbo." + x.Groups[1].Value + "'; column does not allow nulls. INSERT fails.");
            if ((x = Regex.Match(m, @"(?:table|view|index) \[?([^\s\]']+)\]? already exists")).Success) return new TSqlError(2714, "There is already an object named '" + x.Groups[1].Value + "' in the database.");
            if ((x = Regex.Match(m, @"no such function: (\w+)")).Success) return new TSqlError(195, "'" + x.Groups[1].Value + "' is not a recognized built-in function name.");
            return new TSqlError(50000, "SQLite: " + m);
        }
    }
}
