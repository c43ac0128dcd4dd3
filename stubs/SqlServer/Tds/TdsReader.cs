// Stand-in for SQL Server: reads the client's requests (LOGIN7 fields, RPC parameters with their TYPE_INFO and values).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServer.Tds
{
    /// <summary>
    /// Decodes request bytes from one buffer, moving a shared Position forward with every read;
    /// ReadParam turns one RPC parameter's TYPE_INFO and value into a Param holding a CLR value,
    /// and TdsBulkLoad reuses it for each bulk-load column.
    /// </summary>
    public sealed class TdsReader
    {
        readonly byte[] _data;
        public int Position;

        public TdsReader(byte[] data, int position = 0) { _data = data; Position = position; }

        public bool AtEnd => Position >= _data.Length;
        public byte Byte() => _data[Position++];
        public ushort UInt16() { ushort v = BitConverter.ToUInt16(_data, Position); Position += 2; return v; }
        public int Int32() { int v = BitConverter.ToInt32(_data, Position); Position += 4; return v; }
        public uint UInt32() { uint v = BitConverter.ToUInt32(_data, Position); Position += 4; return v; }
        public long Int64() { long v = BitConverter.ToInt64(_data, Position); Position += 8; return v; }
        public ulong UInt64() { ulong v = BitConverter.ToUInt64(_data, Position); Position += 8; return v; }
        public byte[] Bytes(int count) { var b = new byte[count]; Buffer.BlockCopy(_data, Position, b, 0, count); Position += count; return b; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(_data, Position, chars * 2); Position += chars * 2; return s; }
        public string BVarChar() => Unicode(Byte());
        public string UsVarChar() => Unicode(UInt16());

        /// <summary>Skips ALL_HEADERS (TDS 7.2+), giving the transaction descriptor it holds, if any.</summary>
        public void SkipAllHeaders()
        {
            // The transaction descriptor inside ALL_HEADERS is stepped over and not read, so
            // unlike SQL Server nothing is taken from it.
            int total = BitConverter.ToInt32(_data, Position);
            Position += total;
        }

        /// <summary>One RPC parameter: name, status flags, TYPE_INFO and value.</summary>
        public Param ReadParam()
        {
            var p = new Param { Name = BVarChar() };
            byte status = Byte();
            p.IsOutput = (status & 0x01) != 0;
            byte type = Byte();
            switch (type)
            {
                case 0x30: p.Type = new SqlType("tinyint"); p.Value = Byte(); break;
                case 0x32: p.Type = new SqlType("bit"); p.Value = Byte() != 0; break;
                case 0x34: p.Type = new SqlType("smallint"); p.Value = (short)UInt16(); break;
                case 0x38: p.Type = new SqlType("int"); p.Value = Int32(); break;
                case 0x7F: p.Type = new SqlType("bigint"); p.Value = Int64(); break;
                case 0x3B: p.Type = new SqlType("real"); p.Value = BitConverter.ToSingle(Bytes(4), 0); break;
                case 0x3E: p.Type = new SqlType("float"); p.Value = BitConverter.ToDouble(Bytes(8), 0); break;
                case 0x3D: p.Type = new SqlType("datetime"); p.Value = DateTimeValue(8); break;
                case 0x3A: p.Type = new SqlType("smalldatetime"); p.Value = DateTimeValue(4); break;
                case 0x3C: p.Type = new SqlType("money", 0, 19, 4); p.Value = MoneyValue(8); break;
                case 0x7A: p.Type = new SqlType("smallmoney", 0, 10, 4); p.Value = MoneyValue(4); break;
                case 0x26: // INTN
                    {
                        byte max = Byte(); int len = Byte();
                        p.Type = new SqlType(max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 4 ? "int" : "bigint");
                        p.Value = len == 0 ? null : len == 1 ? Byte() : len == 2 ? (short)UInt16() : len == 4 ? Int32() : (object)Int64();
                        break;
                    }
                case 0x68: { Byte(); int len = Byte(); p.Type = new SqlType("bit"); p.Value = len == 0 ? null : (object)(Byte() != 0); break; }
                case 0x6D:
                    {
                        byte max = Byte(); int len = Byte();
                        p.Type = new SqlType(max == 4 ? "real" : "float");
                        p.Value = len == 0 ? null : len == 4 ? BitConverter.ToSingle(Bytes(4), 0) : (object)BitConverter.ToDouble(Bytes(8), 0);
                        break;
                    }
                case 0x6E: { Byte(); int len = Byte(); p.Type = new SqlType("money", 0, 19, 4); p.Value = len == 0 ? null : (object)MoneyValue(len); break; }
                case 0x6F: { Byte(); int len = Byte(); p.Type = new SqlType(len == 4 ? "smalldatetime" : "datetime"); p.Value = len == 0 ? null : (object)DateTimeValue(len); break; }
                case 0x6A:
                case 0x6C:
                    {
                        Byte(); byte precision = Byte(); byte scale = Byte(); int len = Byte();
                        p.Type = new SqlType("decimal", 0, precision, scale);
                        p.Value = len == 0 ? null : (object)DecimalValue(len, scale);
                        break;
                    }
                case 0x24: { Byte(); int len = Byte(); p.Type = new SqlType("uniqueidentifier"); p.Value = len == 0 ? null : (object)new Guid(Bytes(16)); break; }
                case 0x28: { int len = Byte(); p.Type = new SqlType("date"); p.Value = len == 0 ? null : (object)DateValue(); break; }
                case 0x29: { byte scale = Byte(); int len = Byte(); p.Type = new SqlType("time", 0, 0, scale); p.Value = len == 0 ? null : (object)TimeValue(len, scale); break; }
                case 0x2A:
                    {
                        byte scale = Byte(); int len = Byte();
                        p.Type = new SqlType("datetime2", 0, 0, scale);
                        if (len == 0) { p.Value = null; break; }
                        var time = TimeValue(len - 3, scale);
                        p.Value = DateValue().Add(time);
                        break;
                    }
                case 0x2B:
                    {
                        byte scale = Byte(); int len = Byte();
                        p.Type = new SqlType("datetimeoffset", 0, 0, scale);
                        if (len == 0) { p.Value = null; break; }
                        var time = TimeValue(len - 5, scale);
                        var utc = DateValue().Add(time);
                        short offset = (short)UInt16();
                        // The value becomes a DateTime at the local clock time of the offset, and
                        // the offset itself is dropped, unlike SQL Server's datetimeoffset.
                        p.Value = utc.AddMinutes(offset);
                        break;
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        bool unicode = type == 0xE7 || type == 0xEF;
                        bool binary = type == 0xA5 || type == 0xAD;
                        ushort max = UInt16();
                        if (!binary) Bytes(5); // collation
                        string name = binary ? (type == 0xA5 ? "varbinary" : "binary") : unicode ? (type == 0xE7 ? "nvarchar" : "nchar") : (type == 0xA7 ? "varchar" : "char");
                        p.Type = new SqlType(name, max == 0xFFFF ? -1 : unicode ? max / 2 : max);
                        byte[] raw = max == 0xFFFF ? PlpValue() : ShortLenValue();
                        // The five collation bytes were skipped, so non-Unicode text is always
                        // decoded as Latin1, where SQL Server uses the collation's code page.
                        p.Value = raw == null ? null : binary ? raw : unicode ? Encoding.Unicode.GetString(raw) : (object)Encoding.Latin1.GetString(raw);
                        break;
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        int max = Int32();
                        if (type != 0x22) Bytes(5);
                        p.Type = new SqlType(type == 0x23 ? "text" : type == 0x63 ? "ntext" : "image", -1);
                        int len = Int32();
                        byte[] raw = len == -1 ? null : Bytes(len);
                        p.Value = raw == null ? null : type == 0x22 ? raw : type == 0x63 ? Encoding.Unicode.GetString(raw) : (object)Encoding.Latin1.GetString(raw);
                        break;
                    }
                case 0xF1: // xml: schema info byte, then PLP
                    {
                        // xml arrives as nvarchar(max) text, and the names of a schema collection
                        // are read and discarded, so no schema check is made as SQL Server would
                        // make it.
                        if (Byte() != 0) { BVarChar(); BVarChar(); UsVarChar(); }
                        p.Type = new SqlType("nvarchar", -1);
                        byte[] raw = PlpValue();
                        p.Value = raw == null ? null : Encoding.Unicode.GetString(raw);
                        break;
                    }
                default:
                    // Types with no case above end here with error 8016, including table-valued
                    // parameters, which SQL Server accepts.
                    throw new TSqlError(8016, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter " + p.Name + ": data type 0x" + type.ToString("X2") + " is unknown.");
            }
            return p;
        }

        byte[] ShortLenValue()
        {
            ushort len = UInt16();
            return len == 0xFFFF ? null : Bytes(len);
        }

        byte[] PlpValue()
        {
            ulong total = UInt64();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint chunk = UInt32();
                if (chunk == 0) break;
                ms.Write(_data, Position, (int)chunk);
                Position += (int)chunk;
            }
            return ms.ToArray();
        }

        DateTime DateTimeValue(int len)
        {
            if (len == 4)
            {
                ushort days = UInt16(); ushort minutes = UInt16();
                return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes);
            }
            int d = Int32(); uint ticks = UInt32();
            return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(ticks * 10.0 / 3.0));
        }

        decimal MoneyValue(int len)
        {
            long v;
            if (len == 4) v = Int32();
            else { long hi = Int32(); uint lo = UInt32(); v = (hi << 32) | lo; }
            return v / 10000m;
        }

        decimal DecimalValue(int len, byte scale)
        {
            bool positive = Byte() == 1;
            var bytes = Bytes(len - 1);
            var mag = new byte[16];
            // Only 12 magnitude bytes fit a System.Decimal, so a wider decimal(38) value loses its
            // upper bytes, which SQL Server keeps.
            Buffer.BlockCopy(bytes, 0, mag, 0, Math.Min(12, bytes.Length));
            int lo = BitConverter.ToInt32(mag, 0), mid = BitConverter.ToInt32(mag, 4), hi = BitConverter.ToInt32(mag, 8);
            return new decimal(lo, mid, hi, !positive, scale);
        }

        DateTime DateValue()
        {
            int days = _data[Position] | (_data[Position + 1] << 8) | (_data[Position + 2] << 16);
            Position += 3;
            return new DateTime(1, 1, 1).AddDays(days);
        }

        TimeSpan TimeValue(int len, byte scale)
        {
            long v = 0;
            for (int i = 0; i < len; i++) v |= (long)_data[Position + i] << (8 * i);
            Position += len;
            for (int i = scale; i < 7; i++) v *= 10;
            return new TimeSpan(v);
        }
    }
}
