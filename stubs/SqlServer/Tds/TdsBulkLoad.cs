// Stand-in for SQL Server: SqlBulkCopy's exchange. Its first batch ("select @@trancount; SET FMTONLY ON select * from
// <table> SET FMTONLY OFF exec ..sp_tablecollations_100 N'<table>'") is answered with the transaction count, the
// table's columns (no rows) and a collation row per column (none given); "insert bulk <table> (...)" is taken as
// said; the bulk load message that follows (COLMETADATA of the columns sent, ROWs, DONE) is inserted row by row.
using System;
using System.Collections.Generic;

namespace SqlServer.Tds
{
    static class TdsBulkLoad
    {
        const string InitialQuery = "select @@trancount; SET FMTONLY ON select * from ";

        /// <summary>True when the message is one of SqlBulkCopy's; its reply given. table: the connection's "insert bulk" target.</summary>
        public static bool Answer(ISession session, TdsMessage m, ref string table, out byte[] reply)
        {
            reply = null;
            var w = new TdsWriter();
            string sql = null;
            if (m.Type == TdsPacketStream.SqlBatch)
            {
                var r = new TdsReader(m.Data);
                r.SkipAllHeaders();
                sql = r.Unicode((m.Data.Length - r.Position) / 2);
                if (!sql.StartsWith(InitialQuery, StringComparison.OrdinalIgnoreCase) && !sql.StartsWith("insert bulk ", StringComparison.OrdinalIgnoreCase)) return false;
            }
            else if (m.Type != TdsPacketStream.BulkLoad) return false;
            try
            {
                if (sql != null && sql.StartsWith("insert bulk ", StringComparison.OrdinalIgnoreCase))
                {
                    table = sql.Substring(12, sql.IndexOf(" (", StringComparison.Ordinal) - 12).Trim();
                    w.Done(0xFD, TdsWriter.DoneFinal, 0, 0);
                }
                else if (sql != null)
                {
                    int end = sql.IndexOf(" SET FMTONLY OFF", StringComparison.OrdinalIgnoreCase);
                    string name = sql.Substring(InitialQuery.Length, end - InitialQuery.Length).Trim();
                    var result = new BatchResult();
                    var count = new ResultSet();
                    count.Columns.Add(new Column { Name = "", Type = new SqlType("int") });
                    count.Rows.Add(new object[] { Convert.ToInt32(session.Execute("SELECT @@TRANCOUNT", new Param[0]).Items[0].Set.Rows[0][0]) });
                    result.Items.Add(new ResultItem { Set = count, RowCount = 1 });
                    var columns = session.Execute("SELECT * FROM " + name + " WHERE 1 = 0", new Param[0]).Items[0].Set;
                    result.Items.Add(new ResultItem { Set = columns, RowCount = 0 });
                    var collations = new ResultSet();
                    foreach (var c in new[] { ("colid", "int"), ("name", "nvarchar"), ("tds_collation", "varbinary"), ("collation_name", "nvarchar") })
                        collations.Columns.Add(new Column { Name = c.Item1, Type = new SqlType(c.Item2) });
                    for (int i = 0; i < columns.Columns.Count; i++) collations.Rows.Add(new object[] { i + 1, columns.Columns[i].Name, null, null });
                    result.Items.Add(new ResultItem { Set = collations, RowCount = collations.Rows.Count });
                    TdsServer.WriteItems(w, result, 0xFD, true);
                }
                else
                {
                    int rows = Load(session, table, m.Data);
                    w.Done(0xFD, (ushort)(TdsWriter.DoneFinal | TdsWriter.DoneCount), 0, rows);
                }
            }
            catch (TSqlError e) { w.Error(e); w.Done(0xFD, TdsWriter.DoneError, 0, 0); }
            reply = w.ToArray();
            return true;
        }

        /// <summary>The bulk load message: COLMETADATA (user type, flags, TYPE_INFO, name a column), then a ROW token a row.</summary>
        static int Load(ISession session, string table, byte[] data)
        {
            var r = new TdsReader(data);
            if (data[0] != 0x81) r.SkipAllHeaders();
            if (r.Byte() != 0x81) throw new TSqlError(4804, "The SQL Server stand-in does not handle this bulk load stream.");
            int count = r.UInt16();
            var typeInfos = new List<byte[]>();
            var names = new List<string>();
            for (int i = 0; i < count; i++)
            {
                r.UInt32(); r.UInt16(); // user type, flags
                typeInfos.Add(r.Bytes(TypeInfoLength(data[r.Position])));
                names.Add(r.BVarChar());
            }
            string insert = "INSERT INTO " + table + " ([" + string.Join("], [", names) + "]) VALUES (@p" + string.Join(", @p", EnumerateIndexes(count)) + ")";
            int rows = 0;
            while (!r.AtEnd && r.Byte() == 0xD1)
            {
                var ps = new List<Param>();
                for (int i = 0; i < count; i++)
                {
                    // a value is read as an RPC parameter of that TYPE_INFO would be: no name, no status flags
                    var head = new byte[2 + typeInfos[i].Length];
                    Buffer.BlockCopy(typeInfos[i], 0, head, 2, typeInfos[i].Length);
                    var buffer = new byte[head.Length + data.Length - r.Position];
                    Buffer.BlockCopy(head, 0, buffer, 0, head.Length);
                    Buffer.BlockCopy(data, r.Position, buffer, head.Length, data.Length - r.Position);
                    var value = new TdsReader(buffer);
                    var p = value.ReadParam();
                    p.Name = "@p" + i;
                    ps.Add(p);
                    r.Position += value.Position - head.Length;
                }
                session.Execute(insert, ps);
                rows++;
            }
            return rows;
        }

        static IEnumerable<string> EnumerateIndexes(int count) { for (int i = 0; i < count; i++) yield return i.ToString(); }

        /// <summary>TYPE_INFO's length of the types the stand-in's COLMETADATA gives (and the fixed ones).</summary>
        static int TypeInfoLength(byte type)
        {
            switch (type)
            {
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3B: case 0x3E: case 0x3D: case 0x3A: case 0x3C: case 0x7A: case 0x28: return 1;
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: case 0x29: case 0x2A: case 0x2B: return 2;
                case 0xA5: case 0xAD: return 3;
                case 0x6A: case 0x6C: return 4;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: return 8;
                default: throw new TSqlError(4804, "The SQL Server stand-in does not handle bulk load of data type 0x" + type.ToString("X2") + ".");
            }
        }
    }
}
