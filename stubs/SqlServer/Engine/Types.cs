// Stand-in for SQL Server: T-SQL types, and values moved between SQLite storage, T-SQL conversions and the CLR.
using System;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    /// <summary>
    /// Maps T-SQL type references and declared SQLite column types to SqlType, and moves values
    /// between client CLR objects, SQLite storage values (long, double, string, byte[]) and the
    /// results of CAST and CONVERT.
    /// </summary>
    internal static class Types
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public static SqlType FromReference(DataTypeReference r)
        {
            if (r is SqlDataTypeReference s)
            {
                var name = s.SqlDataTypeOption.ToString().ToLowerInvariant();
                var ps = s.Parameters.Select(p => p is MaxLiteral ? -1 : int.Parse(p.Value, inv)).ToList();
                return Make(name, ps.Count > 0 ? ps[0] : (int?)null, ps.Count > 1 ? ps[1] : (int?)null);
            }
            if (r is UserDataTypeReference u) return Make(u.Name.BaseIdentifier.Value.ToLowerInvariant(), null, null);
            throw Rewriter.Refuse("the type " + r);
        }

        static SqlType Make(string name, int? a, int? b)
        {
            switch (name)
            {
                case "decimal": case "numeric": return new SqlType(name, 0, (byte)(a ?? 18), (byte)(b ?? 0));
                case "money": return new SqlType("money", 0, 19, 4);
                case "smallmoney": return new SqlType("smallmoney", 0, 10, 4);
                // With no length given, these types get 30 here even in a declaration, unlike SQL
                // Server, where 30 is only the CAST and CONVERT default and a declaration defaults
                // to 1.
                case "char": case "varchar": case "nchar": case "nvarchar": case "binary": case "varbinary": return new SqlType(name, a ?? 30);
                case "integer": return new SqlType("int");
                case "sysname": return new SqlType("nvarchar", 128);
                case "smalldatetime": case "datetime2": case "datetimeoffset": return new SqlType(name);
                default: return new SqlType(name);
            }
        }

        /// <summary>A declared column type as SQLite keeps it ("VARCHAR(20)", "DECIMAL(9,2)"); null when not a T-SQL type.</summary>
        public static SqlType FromDeclared(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            decl = decl.Trim().ToLowerInvariant();
            int p = decl.IndexOf('(');
            var name = (p < 0 ? decl : decl.Substring(0, p)).Trim().Trim('[', ']');
            int? a = null, b = null;
            if (p >= 0)
            {
                var parts = decl.Substring(p + 1).TrimEnd(')').Split(',');
                a = parts[0].Trim() == "max" ? -1 : int.Parse(parts[0].Trim(), inv);
                if (parts.Length > 1) b = int.Parse(parts[1].Trim(), inv);
            }
            if (name == "integer") return new SqlType("int");
            return Make(name, a, b);
        }

        public static bool IsString(SqlType t) => t.Name is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname";
        public static bool IsDate(SqlType t) => t.Name is "datetime" or "datetime2" or "date" or "smalldatetime" or "datetimeoffset";

        /// <summary>A client value as SQLite stores it.</summary>
        public static object ToStorage(object v) => v switch
        {
            null or DBNull => null,
            DateTime d => d.ToString(DateFormat, inv),
            DateTimeOffset d => d.DateTime.ToString(DateFormat, inv),
            bool b => b ? 1L : 0L,
            decimal m => (double)m,
            float f => (double)f,
            Guid g => g.ToString().ToUpperInvariant(),
            TimeSpan t => t.ToString(),
            int or long or short or byte or sbyte or uint or ushort => System.Convert.ToInt64(v),
            char c => c.ToString(),
            _ => v
        };

        public static bool TryDate(object v, out DateTime d)
        {
            d = default;
            if (v is string s)
                return DateTime.TryParseExact(s, new[] { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss.FFFFFFF" }, inv, DateTimeStyles.None, out d)
                    || DateTime.TryParse(s, inv, DateTimeStyles.None, out d);
            if (v is long l) { d = new DateTime(1900, 1, 1).AddDays(l); return true; }
            if (v is double x) { d = new DateTime(1900, 1, 1).AddDays(x); return true; }
            return false;
        }

        public static bool LooksLikeDate(object v) => v is string s && s.Length == DateFormat.Length && DateTime.TryParseExact(s, DateFormat, inv, DateTimeStyles.None, out _);

        static TSqlError ConversionFailed(object v, SqlType t) =>
            new TSqlError(245, "Conversion failed when converting the " + (v is string ? "varchar" : "numeric") + " value '" + Text(v) + "' to data type " + t.Name + ".");

        public static string Text(object v) => v switch
        {
            null => null,
            double d => d == Math.Floor(d) && Math.Abs(d) < 1e15 ? d.ToString("0.0", inv).Replace(".0", "") : d.ToString("0.###############", inv),
            byte[] b => "0x" + BitConverter.ToString(b).Replace("-", ""),
            _ => System.Convert.ToString(v, inv)
        };

        /// <summary>CONVERT(type, v, style) on SQLite storage values; gives a storage value.</summary>
        public static object Convert(SqlType t, object v, int? style, bool tryIt)
        {
            if (v == null) return null;
            try
            {
                switch (t.Name)
                {
                    // The result is never checked against the target's range, so a value too big
                    // for int or tinyint passes through, unlike SQL Server, which raises an
                    // arithmetic overflow error.
                    case "int": case "bigint": case "smallint": case "tinyint":
                        if (v is long) return v;
                        if (v is double d) return (long)Math.Truncate(d);
                        if (v is string s) { s = s.Trim(); if (s.Length == 0) return 0L; if (long.TryParse(s, NumberStyles.AllowLeadingSign, inv, out var l)) return l; }  // SQL Server: CAST('' AS int) is 0
                        throw ConversionFailed(v, t);
                    case "bit":
                        if (v is string bs) return bs.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || (double.TryParse(bs, NumberStyles.Float, inv, out var bd) && bd != 0) ? 1L : bs.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) || bd == 0 && bs.Trim().Length > 0 ? 0L : throw ConversionFailed(v, t);
                        return System.Convert.ToDouble(v, inv) != 0 ? 1L : 0L;
                    // Exact numeric types are computed as double here, so digits past double
                    // precision are lost, unlike SQL Server, which keeps decimal values exact up
                    // to 38 digits.
                    case "decimal": case "numeric": case "money": case "smallmoney": case "float": case "real":
                        double x = v is string ds ? double.Parse(ds.Trim(), NumberStyles.Float, inv) : System.Convert.ToDouble(v, inv);
                        if (t.Name is "float" or "real") return x;
                        x = Math.Round(x, t.Scale, MidpointRounding.AwayFromZero);
                        return t.Scale == 0 && Math.Abs(x) < 9e18 ? (object)(long)x : x;
                    case "datetime": case "datetime2": case "date": case "smalldatetime":
                        if (!(v is string ts ? ParseStyled(ts, style, out var dt) : TryDate(v, out dt))) throw new TSqlError(241, "Conversion failed when converting date and/or time from character string.");
                        // Every date target keeps whole milliseconds here, unlike SQL Server,
                        // where datetime rounds to steps of 1/300 second, smalldatetime rounds to
                        // the minute and datetime2 holds up to seven fractional digits.
                        return (t.Name == "date" ? dt.Date : dt).ToString(DateFormat, inv);
                    case "time":
                        return TryDate(v, out var tm) ? tm.ToString("HH:mm:ss", inv) : Text(v);
                    case "uniqueidentifier":
                        return Guid.Parse(Text(v)).ToString().ToUpperInvariant();
                    case "varbinary": case "binary": case "image":
                        // Text becomes UTF-8 bytes here, unlike SQL Server, which gives the bytes
                        // of the string's own encoding, such as UTF-16 for nvarchar.
                        return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Text(v));
                    default:
                        string str = LooksLikeDate(v) && TryDate(v, out var d2) ? Styled(d2, style) : Text(v);
                        if (t.Length > 0 && str.Length > t.Length) str = str.Substring(0, t.Length);
                        if (t.Name is "char" or "nchar" && t.Length > 0) str = str.PadRight(t.Length);
                        return str;
                }
            }
            catch (Exception e) when (!(e is TSqlError) || tryIt)
            {
                if (tryIt) return null;
                throw ConversionFailed(v, t);
            }
        }

        static readonly string[] styles =
        {
            "0:MMM d yyyy h:mmtt", "1:MM/dd/yy", "2:yy.MM.dd", "3:dd/MM/yy", "4:dd.MM.yy", "5:dd-MM-yy", "8:HH:mm:ss", "10:MM-dd-yy", "11:yy/MM/dd", "12:yyMMdd",
            "100:MMM d yyyy h:mmtt", "101:MM/dd/yyyy", "102:yyyy.MM.dd", "103:dd/MM/yyyy", "104:dd.MM.yyyy", "105:dd-MM-yyyy", "106:dd MMM yyyy",
            "107:MMM dd, yyyy", "108:HH:mm:ss", "110:MM-dd-yyyy", "111:yyyy/MM/dd", "112:yyyyMMdd", "20:yyyy-MM-dd HH:mm:ss", "120:yyyy-MM-dd HH:mm:ss",
            "21:yyyy-MM-dd HH:mm:ss.fff", "121:yyyy-MM-dd HH:mm:ss.fff", "23:yyyy-MM-dd", "126:yyyy-MM-ddTHH:mm:ss.fff", "127:yyyy-MM-ddTHH:mm:ss.fff",
            "9:MMM d yyyy h:mm:ss:ffftt", "109:MMM d yyyy h:mm:ss:ffftt", "13:dd MMM yyyy HH:mm:ss:fff", "113:dd MMM yyyy HH:mm:ss:fff", "14:HH:mm:ss:fff", "114:HH:mm:ss:fff",
        };

        static string StyleFormat(int style)
        {
            var s = styles.FirstOrDefault(x => x.StartsWith(style + ":", StringComparison.Ordinal));
            // Only the styles in the table above are accepted, so styles that SQL Server takes,
            // such as 130 and 131, are refused here.
            if (s == null) throw Rewriter.Refuse("the CONVERT date style " + style);
            return s.Substring(s.IndexOf(':') + 1);
        }

        public static string Styled(DateTime d, int? style)
        {
            var f = StyleFormat(style ?? 0);
            var s = d.ToString(f, inv);
            if (style is 0 or 100 or 9 or 109 or null) s = s.Replace(d.ToString(" MMM d ", inv), d.ToString(" MMM ", inv) + d.Day.ToString(inv).PadLeft(2) + " ");
            return s;
        }

        static bool ParseStyled(string s, int? style, out DateTime d)
        {
            s = s.Trim();
            if (style != null && style != 0 && DateTime.TryParseExact(s, StyleFormat(style.Value), inv, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            return TryDate(s, out d) || DateTime.TryParseExact(s, new[] { "MM/dd/yyyy", "M/d/yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yyyy h:mm:ss tt", "MM-dd-yyyy", "yyyyMMdd HH:mm:ss" }, inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        /// <summary>A storage value as the CLR value the column's type sends (see Param.Value).</summary>
        public static object ToClr(object v, SqlType t)
        {
            if (v == null || v is DBNull) return null;
            try
            {
                switch (t.Name)
                {
                    case "int": return System.Convert.ToInt32(Num(v, t), inv);
                    case "bigint": return System.Convert.ToInt64(Num(v, t), inv);
                    case "smallint": return System.Convert.ToInt16(Num(v, t), inv);
                    case "tinyint": return System.Convert.ToByte(Num(v, t), inv);
                    case "bit": return (long)Convert(t, v, null, false) != 0;
                    case "decimal": case "numeric": case "money": case "smallmoney":
                        var m = v is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, inv) : System.Convert.ToDecimal(v, inv);
                        return Math.Round(m, t.Scale, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, Math.Min(t.Scale, (byte)28)); // keeps the scale's zeros
                    case "float": return System.Convert.ToDouble(Num(v, t), inv);
                    case "real": return System.Convert.ToSingle(Num(v, t), inv);
                    case "datetime": case "datetime2": case "date": case "smalldatetime": case "datetimeoffset":
                        if (TryDate(v, out var d)) return t.Name == "date" ? d.Date : d;
                        throw new TSqlError(241, "Conversion failed when converting date and/or time from character string.");
                    case "uniqueidentifier": return v is byte[] g ? new Guid(g) : Guid.Parse(Text(v));
                    case "varbinary": case "binary": case "image": return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Text(v));
                    default:
                        var str = Text(v);
                        if (t.Name is "char" or "nchar" && t.Length > 0 && str.Length < t.Length) str = str.PadRight(t.Length);
                        return str;
                }
            }
            catch (Exception e) when (!(e is TSqlError)) { throw ConversionFailed(v, t); }
        }

        static object Num(object v, SqlType t) => v is string ? Convert(t.Name is "float" or "real" ? t : new SqlType("bigint"), v, null, false) : v is double d && !(t.Name is "float" or "real") ? Math.Truncate(d) : v;

        /// <summary>The type of an output column with no declared type, from its values.</summary>
        public static SqlType Infer(System.Collections.Generic.IEnumerable<object> values)
        {
            SqlType t = null;
            foreach (var v in values)
            {
                if (v == null) continue;
                if (v is long l) { if (l > int.MaxValue || l < int.MinValue) return new SqlType("bigint"); t ??= new SqlType("int"); }
                else if (v is double) return new SqlType("float");
                else if (v is byte[]) return new SqlType("varbinary", -1);
                else if (v is string s) return LooksLikeDate(s) ? new SqlType("datetime") : new SqlType("nvarchar", 4000);
            }
            return t ?? new SqlType("int");
        }
    }
}
