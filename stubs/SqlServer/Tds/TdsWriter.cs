// Stand-in for SQL Server: writes the reply tokens (LOGINACK, ENVCHANGE, COLMETADATA, ROW, RETURNVALUE, ERROR, DONE...).
using System;
using System.IO;
using System.Text;

namespace SqlServer.Tds
{
    public sealed class TdsWriter
    {
        public const ushort DoneFinal = 0x00, DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        /// <summary>SQL_Latin1_General_CP1_CI_AS.</summary>
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly MemoryStream _ms = new MemoryStream();

        public byte[] ToArray() => _ms.ToArray();
        public void Byte(byte b) => _ms.WriteByte(b);
        public void Bytes(byte[] b) => _ms.Write(b, 0, b.Length);
        public void UInt16(ushort v) => Bytes(BitConverter.GetBytes(v));
        public void Int32(int v) => Bytes(BitConverter.GetBytes(v));
        public void UInt32(uint v) => Bytes(BitConverter.GetBytes(v));
        public void Int64(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { s ??= ""; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; UInt16((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var n = Encoding.Unicode.GetBytes(newValue); var o = Encoding.Unicode.GetBytes(oldValue);
            Byte(0xE3); UInt16((ushort)(3 + n.Length + o.Length)); Byte(type);
            Byte((byte)newValue.Length); Bytes(n); Byte((byte)oldValue.Length); Bytes(o);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3); UInt16((ushort)(3 + newValue.Length + oldValue.Length)); Byte(type);
            Byte((byte)newValue.Length); Bytes(newValue); Byte((byte)oldValue.Length); Bytes(oldValue);
        }

        public void CollationChange() => EnvChangeBytes(7, Collation, new byte[0]);

        public void LoginAck(uint tdsVersion)
        {
            const string prog = "Microsoft SQL Server";
            Byte(0xAD); UInt16((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            Byte(1);
            Byte((byte)(tdsVersion >> 24)); Byte((byte)(tdsVersion >> 16)); Byte((byte)(tdsVersion >> 8)); Byte((byte)tdsVersion);
            BVarChar(prog);
            Byte(16); Byte(0); Byte(0x10); Byte(0x00); // 16.0.4096
        }

        public void FeatureExtAck() { Byte(0xAE); Byte(0xFF); }

        public void Done(byte token, ushort status, ushort curCmd, long rowCount)
        {
            Byte(token); UInt16(status); UInt16(curCmd); Int64(rowCount);
        }

        public void Error(TSqlError e, string procName = "")
        {
            string msg = e.Message ?? "";
            const string server = "localhost";
            var body = new TdsWriter();
            body.Int32(e.Number); body.Byte(e.State); body.Byte(e.Class);
            body.UsVarChar(msg); body.BVarChar(server); body.BVarChar(procName); body.Int32(1);
            var b = body.ToArray();
            Byte(0xAA); UInt16((ushort)b.Length); Bytes(b);
        }

        public void ReturnStatus(int value) { Byte(0x79); Int32(value); }

        public void ColMetadata(ResultSet set)
        {
            Byte(0x81); UInt16((ushort)set.Columns.Count);
            for (int i = 0; i < set.Columns.Count; i++)
            {
                UInt32(0); UInt16(0x0001); // user type, flags: nullable
                TypeInfo(set.Columns[i].Type, MaxChars(set, i));
                BVarChar(set.Columns[i].Name ?? "");
            }
        }

        static int MaxChars(ResultSet set, int i)
        {
            int max = 1;
            foreach (var row in set.Rows)
            {
                if (row[i] is string s && s.Length > max) max = s.Length;
                else if (row[i] is byte[] b && b.Length > max) max = b.Length;
            }
            return max;
        }

        public void Row(ResultSet set, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < set.Columns.Count; i++) Value(set.Columns[i].Type, row[i], MaxChars(set, i));
        }

        public void ReturnValue(ushort ordinal, Param p)
        {
            int length = p.Value is string s ? s.Length : p.Value is byte[] b ? b.Length : 1;
            Byte(0xAC); UInt16(ordinal); BVarChar(p.Name); Byte(0x01); UInt32(0); UInt16(0x0001);
            TypeInfo(p.Type, length);
            Value(p.Type, p.Value, length);
        }

        enum Wire { Int, Bit, Decimal, Float, DateTime, DateTime2, Date, Time, Text, Binary, Guid }

        static Wire WireOf(SqlType t, out int size)
        {
            size = 0;
            switch ((t?.Name ?? "nvarchar").ToLowerInvariant())
            {
                case "tinyint": size = 1; return Wire.Int;
                case "smallint": size = 2; return Wire.Int;
                case "int": size = 4; return Wire.Int;
                case "bigint": size = 8; return Wire.Int;
                case "bit": return Wire.Bit;
                case "decimal": case "numeric": case "money": case "smallmoney": return Wire.Decimal;
                case "float": size = 8; return Wire.Float;
                case "real": size = 4; return Wire.Float;
                case "datetime": case "smalldatetime": return Wire.DateTime;
                // datetimeoffset values go out as datetime2, so their offset is dropped; SQL
                // Server sends them with their own type and offset.
                case "datetime2": case "datetimeoffset": return Wire.DateTime2;
                case "date": return Wire.Date;
                case "time": return Wire.Time;
                case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return Wire.Binary;
                case "uniqueidentifier": return Wire.Guid;
                default: return Wire.Text;
            }
        }

        static void DecimalShape(SqlType t, out byte precision, out byte scale)
        {
            string n = t.Name.ToLowerInvariant();
            // money and smallmoney are sent as decimal(19,4), not as SQL Server's money types.
            if (n == "money" || n == "smallmoney") { precision = 19; scale = 4; return; }
            precision = t.Precision == 0 ? (byte)38 : t.Precision;
            scale = t.Precision == 0 ? (byte)10 : t.Scale;
            // Precision is capped at 28 to fit System.Decimal, so columns declared with up to 38
            // digits are reported with at most 28; an undeclared precision becomes decimal(28,10).
            if (precision > 28) { precision = 28; if (scale > 28) scale = 28; }
        }

        void TypeInfo(SqlType t, int maxChars)
        {
            switch (WireOf(t, out int size))
            {
                case Wire.Int: Byte(0x26); Byte((byte)size); break;
                case Wire.Bit: Byte(0x68); Byte(1); break;
                case Wire.Decimal: DecimalShape(t, out byte p, out byte s); Byte(0x6A); Byte(17); Byte(p); Byte(s); break;
                case Wire.Float: Byte(0x6D); Byte((byte)size); break;
                case Wire.DateTime: Byte(0x6F); Byte(8); break;
                // datetime2 and time are always declared with scale 7, whatever scale the column
                // was given.
                case Wire.DateTime2: Byte(0x2A); Byte(7); break;
                case Wire.Date: Byte(0x28); break;
                case Wire.Time: Byte(0x29); Byte(7); break;
                case Wire.Guid: Byte(0x24); Byte(16); break;
                // Binary and text columns are declared with a fixed 8000-byte length, or as max
                // when a value in the rows is longer than 8000 bytes or 4000 characters, instead
                // of with the column's declared length.
                case Wire.Binary: Byte(0xA5); UInt16(maxChars > 8000 ? (ushort)0xFFFF : (ushort)8000); break;
                default: Byte(0xE7); UInt16(maxChars > 4000 ? (ushort)0xFFFF : (ushort)8000); Bytes(Collation); break;
            }
        }

        void Value(SqlType t, object v, int maxChars)
        {
            var wire = WireOf(t, out int size);
            if (v == null || v is DBNull)
            {
                if (wire == Wire.Text && maxChars > 4000 || wire == Wire.Binary && maxChars > 8000) Int64(-1);
                else if (wire == Wire.Text || wire == Wire.Binary) UInt16(0xFFFF);
                else Byte(0);
                return;
            }
            switch (wire)
            {
                case Wire.Int:
                    {
                        long l = Convert.ToInt64(v);
                        Byte((byte)size);
                        if (size == 1) Byte((byte)l); else if (size == 2) UInt16((ushort)(short)l); else if (size == 4) Int32((int)l); else Int64(l);
                        break;
                    }
                case Wire.Bit: Byte(1); Byte(Convert.ToBoolean(v) ? (byte)1 : (byte)0); break;
                case Wire.Decimal:
                    {
                        DecimalShape(t, out byte p, out byte s);
                        decimal d = Math.Round(Convert.ToDecimal(v), s, MidpointRounding.AwayFromZero);
                        // scale the value to exactly s digits, as the column declares
                        decimal unscaled = d * Pow10(s);
                        decimal mag = Math.Abs(decimal.Truncate(unscaled));
                        int[] bits = decimal.GetBits(mag);
                        Byte(17); Byte(d < 0 ? (byte)0 : (byte)1);
                        Int32(bits[0]); Int32(bits[1]); Int32(bits[2]); Int32(0);
                        break;
                    }
                case Wire.Float:
                    if (size == 4) { Byte(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); }
                    else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
                    break;
                case Wire.DateTime:
                    {
                        DateTime dt = Convert.ToDateTime(v);
                        var since = dt - new DateTime(1900, 1, 1);
                        int days = (int)Math.Floor(since.TotalDays);
                        var rest = dt - new DateTime(1900, 1, 1).AddDays(days);
                        uint ticks = (uint)Math.Round(rest.TotalMilliseconds * 0.3);
                        Byte(8); Int32(days); UInt32(ticks);
                        break;
                    }
                case Wire.DateTime2:
                    {
                        DateTime dt = Convert.ToDateTime(v);
                        Byte(8); Time7(dt.TimeOfDay); Date3(dt);
                        break;
                    }
                case Wire.Date: Byte(3); Date3(Convert.ToDateTime(v)); break;
                case Wire.Time: Byte(5); Time7(v is TimeSpan ts ? ts : Convert.ToDateTime(v).TimeOfDay); break;
                case Wire.Guid: Byte(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); break;
                case Wire.Binary:
                    {
                        var b = v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
                        if (maxChars > 8000) Plp(b); else { UInt16((ushort)b.Length); Bytes(b); }
                        break;
                    }
                default:
                    {
                        var b = Encoding.Unicode.GetBytes(TextOf(v));
                        if (maxChars > 4000) Plp(b); else { UInt16((ushort)b.Length); Bytes(b); }
                        break;
                    }
            }
        }

        static string TextOf(object v)
        {
            switch (v)
            {
                case string s: return s;
                case DateTime dt: return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case double d: return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case decimal m: return m.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case bool b: return b ? "1" : "0";
                default: return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        void Plp(byte[] b)
        {
            Int64(b.Length);
            if (b.Length > 0) { UInt32((uint)b.Length); Bytes(b); }
            UInt32(0);
        }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        void Date3(DateTime dt)
        {
            int days = (int)(dt.Date - new DateTime(1, 1, 1)).TotalDays;
            Byte((byte)days); Byte((byte)(days >> 8)); Byte((byte)(days >> 16));
        }

        void Time7(TimeSpan t)
        {
            long v = t.Ticks;
            for (int i = 0; i < 5; i++) Byte((byte)(v >> (8 * i)));
        }
    }
}
