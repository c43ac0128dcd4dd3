// Stand-in for SQL Server: the T-SQL built-in functions, registered on each SQLite connection.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    internal static class Functions
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public static void Register(SqliteConnection c, Session s)
        {
            void F(string name, Func<object[], object> f) => c.CreateFunction<object>(name, args =>
            {
                try { return f(args.Select(a => a is DBNull ? null : a).ToArray()); }
                catch (TSqlError e) { s.FunctionError = e; throw; }
            }, false);
            // The three collations compare ordinally, ignoring case and trailing spaces. SQL
            // Server's case-insensitive, accent-sensitive collations compare by their own sort
            // rules, so text outside plain ASCII may sort or match differently here.
            c.CreateCollation("TSQL", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            // COLLATE DATABASE_DEFAULT (a column taken in the database's own collation) compares as TSQL does.
            c.CreateCollation("DATABASE_DEFAULT", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            // COLLATE SQL_Latin1_General_CP1_CI_AS (the server's default, case-insensitive, named in a join) compares as TSQL does.
            c.CreateCollation("SQL_Latin1_General_CP1_CI_AS", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));

            F("tsql_add", a => Add(a[0], a[1], a.Length > 2 ? -1 : 1));
            F("tsql_xml_nodes", a => a[0] == null ? "[]" : XmlNodes(Str(a[0]), Str(a[1])));
            F("tsql_convert", a => Types.Convert(Types.FromDeclared((string)a[0]), a[1], a[2] == null ? null : (int?)Convert.ToInt32(a[2]), Convert.ToInt64(a[3]) != 0));
            F("tsql_date", a => Types.TryDate(a[0], out var dd) && a[0] is string ? (Convert.ToInt64(a[1]) != 0 ? dd.Date : dd).ToString(Types.DateFormat, inv) : a[0]);
            F("tsql_getdate", a => DateTime.Now.ToString(Types.DateFormat, inv));
            F("tsql_getutcdate", a => DateTime.UtcNow.ToString(Types.DateFormat, inv));
            F("tsql_nextval", a => s.Db.NextValue(s, (string)a[0]));
            F("tsql_len", a => a[0] == null ? null : (object)(long)Str(a[0]).TrimEnd(' ').Length);
            F("tsql_datalength", a => a[0] == null ? null : (object)(long)(a[0] is byte[] b ? b.Length : Str(a[0]).Length));
            F("tsql_charindex", a => a[0] == null || a[1] == null ? null : (object)(long)(Str(a[1]).IndexOf(Str(a[0]), Math.Max(0, Math.Min(Str(a[1]).Length, a.Length > 2 && a[2] != null ? (int)Convert.ToInt64(a[2]) - 1 : 0)), StringComparison.OrdinalIgnoreCase) + 1));
            F("tsql_substring", a => a[0] == null || a[1] == null || a[2] == null ? null : Sub(Str(a[0]), (int)Convert.ToInt64(a[1]), (int)Convert.ToInt64(a[2])));
            F("tsql_left", a => a[0] == null || a[1] == null ? null : Sub(Str(a[0]), 1, (int)Convert.ToInt64(a[1])));
            F("tsql_right", a => { if (a[0] == null || a[1] == null) return null; var t = Str(a[0]); int n = Math.Max(0, Math.Min(t.Length, (int)Convert.ToInt64(a[1]))); return t.Substring(t.Length - n); });
            F("tsql_stuff", a => { if (a[0] == null || a[1] == null || a[2] == null) return null; var t = Str(a[0]); int st = (int)Convert.ToInt64(a[1]) - 1, n = (int)Convert.ToInt64(a[2]); if (st < 0 || st > t.Length) return null; n = Math.Min(n, t.Length - st); return t.Substring(0, st) + (Str(a[3]) ?? "") + t.Substring(st + n); });
            F("tsql_replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(Str(a[0]), Math.Max(0, (int)Convert.ToInt64(a[1])))));
            F("tsql_space", a => a[0] == null ? null : new string(' ', Math.Max(0, (int)Convert.ToInt64(a[0]))));
            F("tsql_reverse", a => a[0] == null ? null : new string(Str(a[0]).Reverse().ToArray()));
            F("tsql_replace", a => a[0] == null || a[1] == null || a[2] == null ? null : Str(a[1]).Length == 0 ? Str(a[0]) : Str(a[0]).Replace(Str(a[1]), Str(a[2]), StringComparison.OrdinalIgnoreCase));
            F("tsql_concat", a => string.Concat(a.Select(x => Str(x) ?? "")));
            F("tsql_ceiling", a => a[0] == null ? null : Whole(Math.Ceiling(Dbl(a[0])), a[0]));
            F("tsql_floor", a => a[0] == null ? null : Whole(Math.Floor(Dbl(a[0])), a[0]));
            F("tsql_round", a =>
            {
                if (a[0] == null) return null;
                int n = a.Length > 1 ? (int)Convert.ToInt64(a[1]) : 0; double x = Dbl(a[0]), f = Math.Pow(10, n);
                double r = a.Length > 2 && a[2] != null && Convert.ToInt64(a[2]) != 0 ? Math.Truncate(x * f) / f : Math.Round(x * f, MidpointRounding.AwayFromZero) / f;
                return a[0] is long ? (object)(long)r : r;
            });
            F("tsql_power", a => a[0] == null || a[1] == null ? null : Whole(Math.Pow(Dbl(a[0]), Dbl(a[1])), a[0]));
            F("tsql_square", a => a[0] == null ? null : (object)(Dbl(a[0]) * Dbl(a[0])));
            F("tsql_year", a => Part(a[0], d => d.Year));
            F("tsql_month", a => Part(a[0], d => d.Month));
            F("tsql_day", a => Part(a[0], d => d.Day));
            F("tsql_datepart", a => Part(a[1], d => DatePart((string)a[0], d)));
            F("tsql_datename", a => !Types.TryDate(a[1], out var d) ? null : (string)a[0] switch
            {
                "month" => d.ToString("MMMM", inv), "weekday" => d.ToString("dddd", inv), var p => DatePart(p, d).ToString(inv)
            });
            F("tsql_dateadd", a => a[1] == null || !Types.TryDate(a[2], out var d) ? null : DateAdd((string)a[0], Convert.ToInt64(a[1]), d).ToString(Types.DateFormat, inv));
            F("tsql_datediff", a => !Types.TryDate(a[1], out var x) || !Types.TryDate(a[2], out var y) ? null : (object)DateDiff((string)a[0], x, y));
            F("tsql_eomonth", a =>
            {
                if (!Types.TryDate(a[0], out var d)) return null;
                d = new DateTime(d.Year, d.Month, 1).AddMonths(1 + (a.Length > 1 && a[1] != null ? (int)Convert.ToInt64(a[1]) : 0)).AddDays(-1);
                return d.ToString(Types.DateFormat, inv);
            });
            F("tsql_datefromparts", a => a.Any(x => x == null) ? null : new DateTime((int)Convert.ToInt64(a[0]), (int)Convert.ToInt64(a[1]), (int)Convert.ToInt64(a[2])).ToString(Types.DateFormat, inv));
            F("tsql_format", a =>
            {
                if (a[0] == null) return null;
                var f = Str(a[1]);
                if (Types.LooksLikeDate(a[0]) && Types.TryDate(a[0], out var d)) return d.ToString(f, inv);
                return a[0] is long l ? l.ToString(f, inv) : a[0] is double x ? x.ToString(f, inv) : Str(a[0]);
            });
            // STR pads to the length asked but never cuts. Where the rounded number is longer than
            // that length, SQL Server gives asterisks; this gives the whole number text.
            F("tsql_str", a => a[0] == null ? null : Math.Round(Dbl(a[0]), a.Length > 2 ? (int)Convert.ToInt64(a[2]) : 0, MidpointRounding.AwayFromZero).ToString("F" + (a.Length > 2 ? Convert.ToInt64(a[2]) : 0), inv).PadLeft(a.Length > 1 ? (int)Convert.ToInt64(a[1]) : 10));
            F("tsql_newid", a => Guid.NewGuid().ToString().ToUpperInvariant());
            F("tsql_isnumeric", a => a[0] is long || a[0] is double ? 1L : a[0] is string t && double.TryParse(t.Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, inv, out _) ? 1L : 0L);
            F("tsql_isdate", a => a[0] is string t && Types.TryDate(t, out _) ? 1L : 0L);
            // DB_NAME gives this fixed name whatever its argument. SQL Server gives the current
            // database's name, or, with an id, the name of that database.
            F("tsql_db_name", a => "Enterprise");
            // SUSER_SNAME, SUSER_NAME and USER_NAME all map here and give the fixed 'dbo'. SQL
            // Server gives the login or user name of the caller, or of the id passed.
            F("tsql_user", a => "dbo");
            F("tsql_host", a => Environment.MachineName);
            F("tsql_error_message", a => s.CaughtError?.Message);
            F("tsql_error_number", a => s.CaughtError == null ? null : (object)(long)s.CaughtError.Number);
            F("tsql_error_severity", a => s.CaughtError == null ? null : (object)(long)s.CaughtError.Class);
            F("tsql_error_state", a => s.CaughtError == null ? null : (object)(long)s.CaughtError.State);
            // ERROR_LINE is always 1 while an error is caught. SQL Server gives the line of the
            // batch or procedure that raised it.
            F("tsql_error_line", a => s.CaughtError == null ? null : (object)1L);
            // ERROR_PROCEDURE is always NULL here, even for an error raised inside a stored
            // procedure, whose name SQL Server would give.
            F("tsql_error_procedure", a => null);
        }

        static string Str(object v) => Types.Text(v);
        static double Dbl(object v) => v is string t ? double.Parse(t.Trim(), NumberStyles.Float, inv) : Convert.ToDouble(v, inv);
        static object Whole(double r, object like) => like is long ? (object)(long)r : r;

        static string Sub(string t, int start, int len)
        {
            if (len < 0) throw new TSqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            int from = Math.Max(start, 1) - 1, to = Math.Min(t.Length, start - 1 + len);
            return to <= from || from >= t.Length ? "" : t.Substring(from, to - from);
        }

        /// <summary>T-SQL's '+': strings concatenate, a number with a number-looking string adds, a date plus a number adds days.</summary>
        /// <summary>a + b, or a - b with sign -1 (datetime - int takes whole days, as GETDATE()-1).</summary>
        static object Add(object a, object b, int sign = 1)
        {
            if (a == null || b == null) return null;
            if (sign > 0 && a is string x && b is string y) return x + y;
            if (sign > 0 && (a is byte[] || b is byte[])) return Str(a) + Str(b);
            if (Types.LooksLikeDate(a) && Types.TryDate(a, out var d)) return d.AddDays(sign * Dbl(b)).ToString(Types.DateFormat, inv);
            if (sign > 0 && Types.LooksLikeDate(b) && Types.TryDate(b, out var d2)) return d2.AddDays(Dbl(a)).ToString(Types.DateFormat, inv);
            object na = Number(a), nb = Number(b);
            if (na is long l1 && nb is long l2) return l1 + sign * l2;
            return Convert.ToDouble(na, inv) + sign * Convert.ToDouble(nb, inv);
        }

        static object Number(object v)
        {
            if (!(v is string s)) return v;
            if (long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign, inv, out var l)) return l;
            if (double.TryParse(s.Trim(), NumberStyles.Float, inv, out var d)) return d;
            throw new TSqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
        }

        static object Part(object v, Func<DateTime, long> f) => Types.TryDate(v, out var d) ? (object)f(d) : null;

        static long DatePart(string part, DateTime d) => part switch
        {
            "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
            "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "weekday" => (int)d.DayOfWeek + 1, "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond,
            _ => throw Rewriter.Refuse("DATEPART " + part)
        };

        static DateTime DateAdd(string part, long n, DateTime d) => part switch
        {
            "year" => d.AddYears((int)n), "quarter" => d.AddMonths(3 * (int)n), "month" => d.AddMonths((int)n),
            "day" or "dayofyear" or "weekday" => d.AddDays(n), "week" => d.AddDays(7 * n), "hour" => d.AddHours(n),
            "minute" => d.AddMinutes(n), "second" => d.AddSeconds(n), "millisecond" => d.AddMilliseconds(n),
            _ => throw Rewriter.Refuse("DATEADD " + part)
        };

        /// <summary>DATEDIFF counts the boundaries crossed, as T-SQL does.</summary>
        static long DateDiff(string part, DateTime a, DateTime b) => part switch
        {
            "year" => b.Year - a.Year,
            "quarter" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
            "month" => (b.Year - a.Year) * 12 + b.Month - a.Month,
            "day" or "dayofyear" or "weekday" => (long)(b.Date - a.Date).TotalDays,
            "week" => ((long)(b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays) / 7,
            "hour" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours,
            "minute" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes,
            "second" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds,
            "millisecond" => (long)(b - a).TotalMilliseconds,
            _ => throw Rewriter.Refuse("DATEDIFF " + part)
        };

        static DateTime Trunc(DateTime d, long ticks) => new DateTime(d.Ticks - d.Ticks % ticks);

        /// <summary>The texts of the nodes an XPath selects in an XML text, as a JSON array (for json_each).</summary>
        static string XmlNodes(string xml, string path)
        {
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            return System.Text.Json.JsonSerializer.Serialize(doc.SelectNodes(path).Cast<System.Xml.XmlNode>().Select(n => n.InnerText).ToList());
        }
    }
}
