// Stand-in for SQL Server: turns one T-SQL fragment into SQLite SQL (each fragment's own tokens, a few node types rewritten).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    internal sealed class Rewriter
    {
        readonly IList<TSqlParserToken> tokens;
        readonly Dictionary<TSqlFragment, int> order = new Dictionary<TSqlFragment, int>();
        readonly Dictionary<int, List<TSqlFragment>> byStart = new Dictionary<int, List<TSqlFragment>>();
        readonly Func<string, SqlType> varType;
        int unnamed;
        /// <summary>Variables (lower-case, with '@') the emitted SQL binds.</summary>
        public readonly HashSet<string> Variables = new HashSet<string>();
        /// <summary>Types known from the text for output columns, by the name the SQL gives them.</summary>
        public readonly Dictionary<string, SqlType> Hints = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
        public const string Unnamed = "__e";
        /// <summary>Output columns that are MAX/MIN/SUM/ISNULL/COALESCE of a column: that column's name, to take its type from the tables read.</summary>
        public readonly Dictionary<string, string> ColumnOf = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> Tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public Rewriter(TSqlFragment root, Func<string, SqlType> varType)
        {
            tokens = root.ScriptTokenStream;
            this.varType = varType;
            root.Accept(new Collector(this));
            foreach (var l in byStart.Values) l.Sort((a, b) => a.LastTokenIndex != b.LastTokenIndex ? b.LastTokenIndex.CompareTo(a.LastTokenIndex) : order[a].CompareTo(order[b]));
        }

        sealed class Collector : TSqlFragmentVisitor
        {
            readonly Rewriter r;
            public Collector(Rewriter r) { this.r = r; }
            public override void Visit(TSqlFragment node)
            {
                r.order[node] = r.order.Count;
                if (node.FirstTokenIndex < 0 || !r.Overrides(node)) return;
                if (!r.byStart.TryGetValue(node.FirstTokenIndex, out var l)) r.byStart[node.FirstTokenIndex] = l = new List<TSqlFragment>();
                l.Add(node);
            }
        }

        static bool Overridden(TSqlFragment f) => f switch
        {
            SchemaObjectName or NamedTableReference or FunctionCall or LeftFunctionCall or RightFunctionCall or ConvertCall or CastCall
                or TryConvertCall or TryCastCall or ParameterlessCall or GlobalVariableExpression or VariableReference or NextValueForExpression
                or IIfCall or SelectScalarExpression or OffsetClause or SchemaObjectFunctionTableReference or PivotedTableReference => true,
            BinaryQueryExpression b => b.FirstQueryExpression is QueryParenthesisExpression || b.SecondQueryExpression is QueryParenthesisExpression,
            UnqualifiedJoin u => u.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply || u.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply,
            QuerySpecification q => q.TopRowFilter != null || q.ForClause != null,
            StringLiteral s => s.IsNational,
            BinaryExpression b => b.BinaryExpressionType == BinaryExpressionType.Add || b.BinaryExpressionType == BinaryExpressionType.Subtract,
            Identifier i => i.QuoteType == QuoteType.DoubleQuote,
            ColumnReferenceExpression c => c.MultiPartIdentifier != null && c.MultiPartIdentifier.Count > 2,
            _ => false
        };

        bool Overrides(TSqlFragment f) => Overridden(f) || f is BooleanComparisonExpression b && TextAgainstNumber(b) != null;

        /// <summary>
        /// The side of a comparison that is a character variable while the other is an integer (YEAR(X) = @year, the year
        /// passed as text): SQL Server converts the text to the integer (int precedes varchar); SQLite finds a number and a
        /// text unequal.
        /// </summary>
        ScalarExpression TextAgainstNumber(BooleanComparisonExpression b)
        {
            bool number(ScalarExpression e) => TypeOf(e)?.Name is "int" or "bigint" or "smallint" or "tinyint";
            bool text(ScalarExpression e) => e is VariableReference v && varType(v.Name.ToLowerInvariant())?.Name is "char" or "varchar" or "nchar" or "nvarchar";
            return number(b.FirstExpression) && text(b.SecondExpression) ? b.SecondExpression : number(b.SecondExpression) && text(b.FirstExpression) ? b.FirstExpression : null;
        }

        public static TSqlError Refuse(string what) => new TSqlError(50000, "The SQL Server stand-in does not handle " + what + ".");

        /// <summary>The tokens from a to b, with the rewritten nodes inside (those after 'self' in tree order) in their place.</summary>
        string Range(int a, int b, TSqlFragment self, List<(int, int)> skip = null)
        {
            var sb = new StringBuilder();
            int me = self == null ? -1 : order[self];
            for (int i = a; i <= b; i++)
            {
                if (skip != null && skip.Any(s => s.Item1 <= i && i <= s.Item2)) continue;
                TSqlFragment sub = null;
                if (byStart.TryGetValue(i, out var l)) sub = l.FirstOrDefault(n => n != self && order[n] > me && n.LastTokenIndex <= b);
                if (sub != null) { sb.Append(Emit(sub)); i = sub.LastTokenIndex; continue; }
                // T-SQL reads a number run into a word as two tokens ("WHERE 1=1ORDER BY", MvRoleDaoSql); SQLite needs the space.
                if (sb.Length > 0 && char.IsDigit(sb[sb.Length - 1]) && tokens[i].Text.Length > 0 && char.IsLetter(tokens[i].Text[0])) sb.Append(' ');
                // T-SQL reads "! =" as "!=" (MvDepoDenominationDaoSql); SQLite needs the two joined.
                if (tokens[i].Text.Replace(" ", "") is "!=" or "!")
                {
                    sb.Append(tokens[i].Text.Replace(" ", ""));
                    if (tokens[i].Text == "!") while (i < b && string.IsNullOrWhiteSpace(tokens[i + 1].Text)) i++;
                    continue;
                }
                sb.Append(tokens[i].Text);
            }
            return sb.ToString();
        }

        public string Emit(int a, int b, TSqlFragment self) => Range(a, b, self);

        string Default(TSqlFragment f, List<(int, int)> skip = null) => Range(f.FirstTokenIndex, f.LastTokenIndex, f, skip);

        public string Emit(TSqlFragment f)
        {
            if (f == null) return "";
            if (!Overrides(f)) return Default(f);
            switch (f)
            {
                case SchemaObjectName n: return Name(n);
                case NamedTableReference t:
                    Tables.Add(t.SchemaObject.BaseIdentifier.Value);
                    return Name(t.SchemaObject) + (t.Alias != null ? " AS [" + t.Alias.Value + "]" : "");
                case Identifier i: return "[" + i.Value + "]";
                case StringLiteral s: return Quote(s.Value);
                case VariableReference v: Variables.Add(v.Name.ToLowerInvariant()); return " " + v.Name.ToLowerInvariant() + " ";
                case GlobalVariableExpression g: return Global(g.Name.ToUpperInvariant());
                case ColumnReferenceExpression c:
                    var ids = c.MultiPartIdentifier.Identifiers;
                    return "[" + ids[ids.Count - 2].Value + "].[" + ids[ids.Count - 1].Value + "]";
                case BinaryExpression b: return "tsql_add(" + Emit(b.FirstExpression) + ", " + Emit(b.SecondExpression) + (b.BinaryExpressionType == BinaryExpressionType.Subtract ? ", -1" : "") + ")";
                case IIfCall iif: return "(CASE WHEN " + Emit(iif.Predicate) + " THEN " + Emit(iif.ThenExpression) + " ELSE " + Emit(iif.ElseExpression) + " END)";
                case NextValueForExpression nv: return "tsql_nextval(" + Quote(nv.SequenceName.BaseIdentifier.Value) + ")";
                // CURRENT_TIMESTAMP becomes the current local time. Every other parameterless
                // call, such as SYSTEM_USER or CURRENT_USER, gives the fixed 'dbo' rather than the
                // caller's login or user as in SQL Server.
                case ParameterlessCall p: return p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? " tsql_getdate() " : Quote("dbo");
                case ConvertCall cv: return Convert(cv.DataType, cv.Parameter, cv.Style, false);
                case TryConvertCall tc: return Convert(tc.DataType, tc.Parameter, tc.Style, true);
                case CastCall cc: return Convert(cc.DataType, cc.Parameter, null, false);
                case TryCastCall tcc: return Convert(tcc.DataType, tcc.Parameter, null, true);
                case LeftFunctionCall lf: return "tsql_left(" + string.Join(", ", lf.Parameters.Select(Emit)) + ")";
                case RightFunctionCall rf: return "tsql_right(" + string.Join(", ", rf.Parameters.Select(Emit)) + ")";
                case FunctionCall fc: return Function(fc);
                case SelectScalarExpression se: return SelectElement(se);
                case QuerySpecification q: return Top(q);
                // x.nodes('/path') m(n) over a string made XML (CAST(... AS XML)): the list-splitting idiom, as json_each over the nodes' texts
                case UnqualifiedJoin u:
                    return Emit(u.FirstTableReference) + (u.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply ? " JOIN " : " LEFT JOIN ") + Emit(u.SecondTableReference)
                        + (u.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply ? " ON 1=1 " : " ");
                case SchemaObjectFunctionTableReference sf:
                    if (!sf.SchemaObject.BaseIdentifier.Value.Equals("nodes", StringComparison.OrdinalIgnoreCase) || sf.SchemaObject.SchemaIdentifier == null
                        || sf.Parameters.Count != 1 || sf.Alias == null)
                        throw Refuse("the table function " + string.Join(".", sf.SchemaObject.Identifiers.Select(i => i.Value)));
                    return " json_each(tsql_xml_nodes(" + (sf.SchemaObject.DatabaseIdentifier != null ? "[" + sf.SchemaObject.DatabaseIdentifier.Value + "]." : "")
                        + "[" + sf.SchemaObject.SchemaIdentifier.Value + "], " + Emit(sf.Parameters[0]) + ")) AS [" + sf.Alias.Value + "] ";
                case PivotedTableReference pv: return Pivot(pv);
                case BooleanComparisonExpression bc:
                    var text = TextAgainstNumber(bc);
                    return Range(bc.FirstTokenIndex, text.FirstTokenIndex - 1, bc) + " tsql_convert('int', " + Emit(text) + ", NULL, 0) " + Range(text.LastTokenIndex + 1, bc.LastTokenIndex, bc);
                // (SELECT ...) UNION (SELECT ...) (DashboardDaoSql's pending transactions): SQLite takes no parenthesised member
                // of a compound query, so each is read as a table
                case BinaryQueryExpression bq:
                    return Member(bq.FirstQueryExpression) + Range(bq.FirstQueryExpression.LastTokenIndex + 1, bq.SecondQueryExpression.FirstTokenIndex - 1, bq)
                        + Member(bq.SecondQueryExpression) + Range(bq.SecondQueryExpression.LastTokenIndex + 1, bq.LastTokenIndex, bq);
                case OffsetClause o: return " LIMIT " + Emit(o.FetchExpression ?? (ScalarExpression)new IntegerLiteral { Value = "-1" }) + " OFFSET " + Emit(o.OffsetExpression) + " ";
            }
            return Default(f);
        }

        string Member(QueryExpression q) => q is QueryParenthesisExpression ? " SELECT * FROM " + Emit(q) + " " : Emit(q);

        public static string Quote(string s) => "'" + s.Replace("'", "''") + "'";

        /// <summary>The last part of a (maybe qualified, maybe bracketed) object name: 'tempdb..#t' gives '#t'.</summary>
        public static string BaseName(string n) => n.Split('.').Last().Trim().Trim('[', ']', '"');

        /// <summary>
        /// Only the base name is kept: database and schema parts are dropped, so names differing
        /// only in those parts refer to the same SQLite table, unlike in SQL Server.
        /// </summary>
        static string Name(SchemaObjectName n) => "[" + n.BaseIdentifier.Value + "]";

        string Global(string name)
        {
            switch (name)
            {
                case "@@ROWCOUNT": case "@@TRANCOUNT": case "@@ERROR": case "@@FETCH_STATUS":
                    var v = "@__" + name.Substring(2).ToLowerInvariant();
                    Variables.Add(v); return " " + v + " ";
                // @@IDENTITY becomes SQLite's last_insert_rowid, as SCOPE_IDENTITY also does. The
                // two are therefore not told apart across scopes such as triggers, as they are in
                // SQL Server.
                case "@@IDENTITY": return " last_insert_rowid() ";
                // @@SPID, @@SERVERNAME and @@VERSION are fixed values here, not the session's own
                // id, the server's name or its real version string.
                case "@@SPID": return " 55 ";
                case "@@SERVERNAME": return " 'localhost' ";
                case "@@VERSION": return " 'Microsoft SQL Server 2019 (stand-in on SQLite)' ";
            }
            throw Refuse(name);
        }

        string xmlColumn;

        string Top(QuerySpecification q)
        {
            if (q.ForClause != null)
            {
                // (SELECT ', ' + X FROM ... FOR XML PATH('')): the string-joining idiom, as group_concat over the rows
                if (!(q.ForClause is XmlForClause x) || x.Options.Count != 1 || x.Options[0].OptionKind != XmlForClauseOptions.Path
                    || (x.Options[0].Value?.Value ?? "") != "" || q.SelectElements.Count != 1 || q.TopRowFilter != null)
                    throw Refuse("FOR XML/JSON other than FOR XML PATH('') of one column");
                xmlColumn = "__xml";
                int from = q.ForClause.FirstTokenIndex;
                while (from > q.FirstTokenIndex && !tokens[from].Text.Equals("FOR", StringComparison.OrdinalIgnoreCase)) from--;
                // The FOR XML clause's tokens are skipped and the rows are joined with no
                // separator. Unlike SQL Server's FOR XML PATH(''), characters such as & and < are
                // not turned into XML entities.
                return "SELECT group_concat([__xml], '') FROM (" + Default(q, new List<(int, int)> { (from, q.ForClause.LastTokenIndex) }) + ")";
            }
            var t = q.TopRowFilter;
            if (t.Percent || t.WithTies) throw Refuse("TOP ... PERCENT / WITH TIES");
            var body = Default(q, new List<(int, int)> { (t.FirstTokenIndex, t.LastTokenIndex) });
            return body + " LIMIT " + Emit(t.Expression) + " ";
        }

        string SelectElement(SelectScalarExpression se)
        {
            var expr = Emit(se.Expression);
            string name = se.ColumnName?.Value;
            var column = se.Expression;
            while (column is ParenthesisExpression pc) column = pc.Expression; // (PAY_REF_ID), as in SELECT DISTINCT(PAY_REF_ID), keeps the column's name
            if (name == null && column is ColumnReferenceExpression c && c.MultiPartIdentifier != null) name = c.MultiPartIdentifier.Identifiers.Last().Value;
            if (xmlColumn != null) { name = xmlColumn; xmlColumn = null; }
            if (name == null) name = Unnamed + (++unnamed);
            var hint = TypeOf(se.Expression);
            if (hint != null) Hints[name] = hint;
            var e = se.Expression;
            while (e is ParenthesisExpression pe) e = pe.Expression;
            if (e is ScalarSubquery sq && sq.QueryExpression is QuerySpecification sqs && sqs.SelectElements.Count == 1 && sqs.SelectElements[0] is SelectScalarExpression one)
                e = one.Expression;                                          // (SELECT SUM(X) FROM ...) AS N: N typed as X, as the aggregate alone is
            if (hint == null && e is FunctionCall fc && fc.Parameters.Count > 0 && fc.Parameters[0] is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null
                && fc.FunctionName.Value.ToUpperInvariant() is "MAX" or "MIN" or "SUM" or "ISNULL" or "COALESCE")
                ColumnOf[name] = cr.MultiPartIdentifier.Identifiers.Last().Value;
            return expr + " AS [" + name + "]";
        }

        /// <summary>
        /// (SELECT ...) dt PIVOT (AGG(v) FOR c IN ([a], [b])) pt: the derived table grouped by its other columns, one
        /// AGG(CASE WHEN c = 'a' THEN v END) column for each value named (MvFinPayMethodDaoSql's payment by currency).
        /// </summary>
        string Pivot(PivotedTableReference pv)
        {
            if (!(pv.TableReference is QueryDerivedTable dt) || dt.Alias == null || !(dt.QueryExpression is QuerySpecification qs) || pv.ValueColumns.Count != 1)
                throw Refuse("PIVOT other than over a derived table (SELECT ...) of one value column");
            var names = new List<string>();
            foreach (var e in qs.SelectElements)
            {
                var n = e is SelectScalarExpression se ? se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null ? c.MultiPartIdentifier.Identifiers.Last().Value : null) : null;
                if (n == null) throw Refuse("PIVOT over a SELECT whose columns are not all named");
                names.Add(n);
            }
            string pivot = pv.PivotColumn.MultiPartIdentifier.Identifiers.Last().Value, value = pv.ValueColumns[0].MultiPartIdentifier.Identifiers.Last().Value;
            var keep = names.Where(n => !n.Equals(pivot, StringComparison.OrdinalIgnoreCase) && !n.Equals(value, StringComparison.OrdinalIgnoreCase)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            string agg = pv.AggregateFunctionIdentifier.Identifiers.Last().Value.ToUpperInvariant(), src = "[" + dt.Alias.Value + "]";
            if (!passThrough.Contains(agg)) throw Refuse("PIVOT with the aggregate " + agg);
            var cols = keep.Select(k => src + ".[" + k + "] AS [" + k + "]").ToList();
            foreach (var i in pv.InColumns)
            {
                cols.Add(agg + "(CASE WHEN " + src + ".[" + pivot + "] = " + Quote(i.Value) + " THEN " + src + ".[" + value + "] END) AS [" + i.Value + "]");
                ColumnOf[i.Value] = value;
            }
            return " (SELECT " + string.Join(", ", cols) + " FROM (" + Emit(qs) + ") AS " + src + (keep.Count > 0 ? " GROUP BY " + string.Join(", ", keep.Select(k => src + ".[" + k + "]")) : "")
                + ") AS [" + (pv.Alias?.Value ?? "__pivot") + "] ";
        }

        /// <summary>The T-SQL type of an expression where the text tells it.</summary>
        public SqlType TypeOf(ScalarExpression e)
        {
            switch (e)
            {
                case ConvertCall c: return Types.FromReference(c.DataType);
                case CastCall c: return c.DataType is XmlDataTypeReference ? null : Types.FromReference(c.DataType);
                case TryConvertCall c: return Types.FromReference(c.DataType);
                case TryCastCall c: return Types.FromReference(c.DataType);
                case ParenthesisExpression p: return TypeOf(p.Expression);
                case VariableReference v: return varType(v.Name.ToLowerInvariant());
                case ParameterlessCall p when p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp: return new SqlType("datetime");
                case NextValueForExpression: return new SqlType("bigint");
                case FunctionCall f:
                    switch (f.FunctionName.Value.ToUpperInvariant())
                    {
                        case "GETDATE": case "SYSDATETIME": case "GETUTCDATE": case "DATEADD": case "EOMONTH": case "DATEFROMPARTS": return new SqlType("datetime");
                        case "COUNT": case "LEN": case "DATALENGTH": case "CHARINDEX": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "ISNUMERIC": case "OBJECT_ID": case "ERROR_NUMBER": return new SqlType("int");
                        case "COUNT_BIG": case "ROW_NUMBER": case "RANK": case "DENSE_RANK": return new SqlType("bigint"); // the ranking functions are bigint in T-SQL
                        case "SCOPE_IDENTITY": return new SqlType("numeric", 0, 38, 0);
                        case "NEWID": return new SqlType("uniqueidentifier");
                        case "ISNULL": case "COALESCE": return f.Parameters.Count > 0 ? TypeOf(f.Parameters[0]) : null;
                        case "DATENAME": case "FORMAT": case "ERROR_MESSAGE": case "DB_NAME": return new SqlType("nvarchar", 4000);
                    }
                    return null;
            }
            return null;
        }

        string Convert(DataTypeReference type, ScalarExpression value, ScalarExpression style, bool tryIt)
        {
            // CAST or CONVERT to XML passes the value on as it is. SQL Server would parse it as
            // XML and fail on text that is not well formed.
            if (type is XmlDataTypeReference) return Emit(value);
            var t = Types.FromReference(type);
            return "tsql_convert(" + Quote(t.ToString()) + ", " + Emit(value) + ", " + (style == null ? "NULL" : Emit(style)) + ", " + (tryIt ? 1 : 0) + ")";
        }

        static readonly Dictionary<string, string> functionNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = "ifnull", ["GETDATE"] = "tsql_getdate", ["SYSDATETIME"] = "tsql_getdate", ["GETUTCDATE"] = "tsql_getutcdate",
            ["LEN"] = "tsql_len", ["DATALENGTH"] = "tsql_datalength", ["CHARINDEX"] = "tsql_charindex", ["SUBSTRING"] = "tsql_substring",
            ["STUFF"] = "tsql_stuff", ["REPLICATE"] = "tsql_replicate", ["SPACE"] = "tsql_space", ["REVERSE"] = "tsql_reverse",
            ["CEILING"] = "tsql_ceiling", ["FLOOR"] = "tsql_floor", ["ROUND"] = "tsql_round", ["POWER"] = "tsql_power", ["SQUARE"] = "tsql_square", ["SIGN"] = "sign",
            ["YEAR"] = "tsql_year", ["MONTH"] = "tsql_month", ["DAY"] = "tsql_day", ["EOMONTH"] = "tsql_eomonth", ["DATEFROMPARTS"] = "tsql_datefromparts",
            ["FORMAT"] = "tsql_format", ["NEWID"] = "tsql_newid", ["CONCAT"] = "tsql_concat", ["ISNUMERIC"] = "tsql_isnumeric", ["ISDATE"] = "tsql_isdate",
            ["SCOPE_IDENTITY"] = "last_insert_rowid", ["DB_NAME"] = "tsql_db_name", ["STR"] = "tsql_str",
            ["ERROR_MESSAGE"] = "tsql_error_message", ["ERROR_NUMBER"] = "tsql_error_number", ["ERROR_SEVERITY"] = "tsql_error_severity",
            ["ERROR_STATE"] = "tsql_error_state", ["ERROR_LINE"] = "tsql_error_line", ["ERROR_PROCEDURE"] = "tsql_error_procedure",
            ["LTRIM"] = "ltrim", ["RTRIM"] = "rtrim", ["TRIM"] = "trim", ["UPPER"] = "upper", ["LOWER"] = "lower", ["REPLACE"] = "tsql_replace",
            ["ABS"] = "abs", ["COALESCE"] = "coalesce", ["NULLIF"] = "nullif", ["COUNT_BIG"] = "count", ["CHAR"] = "char", ["ASCII"] = "unicode", ["UNICODE"] = "unicode",
            ["SUSER_SNAME"] = "tsql_user", ["SUSER_NAME"] = "tsql_user", ["USER_NAME"] = "tsql_user", ["HOST_NAME"] = "tsql_host",
        };
        static readonly HashSet<string> passThrough = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "COUNT", "SUM", "MIN", "MAX", "AVG", "ROW_NUMBER", "RANK", "DENSE_RANK", "NTILE", "LAG", "LEAD", "FIRST_VALUE", "LAST_VALUE" };

        string Function(FunctionCall f)
        {
            var name = f.FunctionName.Value.ToUpperInvariant();
            // m.n.value('.', 'type') on a node of x.nodes(): the node's text (json_each's value), in the type asked
            if (f.CallTarget is MultiPartIdentifierCallTarget mt && name == "VALUE" && mt.MultiPartIdentifier.Count == 2 && f.Parameters.Count == 2
                && f.Parameters[0] is StringLiteral xp && (xp.Value == "." || xp.Value == ".[1]" || xp.Value == "(./text())[1]") && f.Parameters[1] is StringLiteral vt)
                return "tsql_convert(" + Quote(vt.Value) + ", [" + mt.MultiPartIdentifier.Identifiers[0].Value + "].[value], NULL, 0)";
            if (f.CallTarget != null) throw Refuse("the function " + f.CallTarget + "." + name);
            string args;
            switch (name)
            {
                case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                    args = Quote(DatePart(f.Parameters[0])) + ", " + string.Join(", ", f.Parameters.Skip(1).Select(Emit));
                    return "tsql_" + name.ToLowerInvariant() + "(" + args + ")";
                case "OBJECT_ID":
                    if (!(f.Parameters[0] is StringLiteral on)) throw Refuse("OBJECT_ID of an expression");
                    // OBJECT_ID gives 1 when any table, temp table, procedure or sequence has that
                    // base name, and NULL otherwise. SQL Server gives the object's id number, and
                    // this ignores any object-type argument.
                    return "(SELECT 1 FROM (SELECT name FROM sqlite_master UNION ALL SELECT name FROM sqlite_temp_master UNION ALL SELECT name FROM __proc UNION ALL SELECT name FROM __seq) WHERE name = "
                        + Quote(BaseName(on.Value)) + " COLLATE NOCASE LIMIT 1)";
                case "STRING_AGG":
                    // STRING_AGG leaves out any WITHIN GROUP ordering, which SQL Server applies.
                    // SQLite's group_concat joins the values in whatever order it reads the rows.
                    return "group_concat(" + Emit(f.Parameters[0]) + ", " + Emit(f.Parameters[1]) + ")";
            }
            string mapped;
            if (!functionNames.TryGetValue(name, out mapped))
            {
                if (!passThrough.Contains(name)) throw Refuse("the function " + name);
                mapped = name;
            }
            args = string.Join(", ", f.Parameters.Select(Emit));
            return " " + mapped + "(" + (f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + args + ")"
                + (f.OverClause != null ? " " + Emit(f.OverClause) : "") + " ";
        }

        static string DatePart(ScalarExpression e)
        {
            string s = e switch
            {
                ColumnReferenceExpression c => c.MultiPartIdentifier.Identifiers.Last().Value,
                Literal l => l.Value,
                _ => throw Refuse("this DATEADD/DATEDIFF/DATEPART date part")
            };
            switch (s.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
            }
            throw Refuse("the date part " + s);
        }
    }
}
