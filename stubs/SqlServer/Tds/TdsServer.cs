// Stand-in for SQL Server: the TDS 7.4 listener. One thread per client connection: PRELOGIN (no encryption), LOGIN7
// (SQL authentication against the login given at start), SQL batches, RPC (sp_executesql, procedures by name),
// transaction-manager requests, bulk loads (TdsBulkLoad) and attention; the statements are handed to the engine's ISession.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer.Tds
{
    public sealed class TdsServer : IDisposable
    {
        readonly Database _database;
        readonly string _user, _password;
        readonly List<TcpListener> _listeners = new List<TcpListener>();
        int _nextSpid = 51;
        public int Port { get; }

        public TdsServer(Database database, int port, string user, string password)
        {
            _database = database; _user = user; _password = password;
            // Listens only on the loopback addresses, so only local clients can connect; SQL
            // Server can also accept connections on other interfaces.
            var v4 = new TcpListener(IPAddress.Loopback, port);
            v4.Start();
            Port = ((IPEndPoint)v4.LocalEndpoint).Port;
            _listeners.Add(v4);
            try { var v6 = new TcpListener(IPAddress.IPv6Loopback, Port); v6.Start(); _listeners.Add(v6); } catch (SocketException) { }
            foreach (var l in _listeners) new Thread(() => Accept(l)) { IsBackground = true }.Start();
        }

        void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        public void Dispose() { foreach (var l in _listeners) l.Stop(); }

        void Serve(TcpClient client)
        {
            client.NoDelay = true;
            using (client)
            {
                var packets = new TdsPacketStream(client.GetStream()) { Spid = (ushort)Interlocked.Increment(ref _nextSpid) };
                ISession session = null;
                string bulkTable = null;
                try
                {
                    while (true)
                    {
                        var m = packets.ReadMessage();
                        if (m == null) return;
                        switch (m.Type)
                        {
                            case TdsPacketStream.PreLogin: packets.WriteMessage(TdsPacketStream.Reply, PreLoginReply()); break;
                            case TdsPacketStream.Login7:
                                session = Login(m.Data, packets, out var reply);
                                packets.WriteMessage(TdsPacketStream.Reply, reply);
                                if (session == null) return;
                                break;
                            case TdsPacketStream.Attention:
                                // Attention cancels nothing here, because each request is answered
                                // in full before the next message is read.
                                var w = new TdsWriter(); w.Done(0xFD, TdsWriter.DoneAttention, 0, 0);
                                packets.WriteMessage(TdsPacketStream.Reply, w.ToArray());
                                break;
                            default:
                                if (session == null) return;
                                if (m.ResetConnection) session.Reset();
                                packets.WriteMessage(TdsPacketStream.Reply, TdsBulkLoad.Answer(session, m, ref bulkTable, out var bulk) ? bulk : Request(session, m));
                                break;
                        }
                    }
                }
                catch (System.IO.IOException) { }
                catch (ObjectDisposedException) { }
                // Anything else ends this client's connection, not the server: the other programs' sessions go on.
                catch (Exception e) { Console.Error.WriteLine(e); }
                finally { session?.Dispose(); }
            }
        }

        static byte[] PreLoginReply()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator
            var w = new TdsWriter();
            int offset = 5 * 5 + 1;
            byte[][] values = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            for (int i = 0; i < values.Length; i++)
            {
                w.Byte((byte)i);
                w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
                w.Byte((byte)(values[i].Length >> 8)); w.Byte((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Byte(0xFF);
            foreach (var v in values) w.Bytes(v);
            return w.ToArray();
        }

        ISession Login(byte[] data, TdsPacketStream packets, out byte[] reply)
        {
            var r = new TdsReader(data);
            uint tdsVersion = BitConverter.ToUInt32(data, 4);
            int packetSize = BitConverter.ToInt32(data, 8);
            byte optionFlags3 = data[27];
            string Field(int at) => Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, at), BitConverter.ToUInt16(data, at + 2) * 2);
            string user = Field(40);
            var pw = new byte[BitConverter.ToUInt16(data, 46) * 2];
            Buffer.BlockCopy(data, BitConverter.ToUInt16(data, 44), pw, 0, pw.Length);
            for (int i = 0; i < pw.Length; i++) { byte b = (byte)(pw[i] ^ 0xA5); pw[i] = (byte)((b << 4) | (b >> 4)); }
            string password = Encoding.Unicode.GetString(pw);
            string database = Field(68);

            var w = new TdsWriter();
            if (!string.Equals(user, _user, StringComparison.OrdinalIgnoreCase) || password != _password)
            {
                w.Error(new TSqlError(18456, "Login failed for user '" + user + "'.", 14));
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
                reply = w.ToArray();
                return null;
            }
            if (packetSize >= 512 && packetSize <= 32767) packets.PacketSize = packetSize;
            // reply with the client's version up to 7.4 (LOGIN7 sends it little-endian, LOGINACK big-endian)
            uint version = tdsVersion >= 0x74000004 ? 0x74000004 : tdsVersion;
            // Any database name is accepted and echoed back, with master used when none is given;
            // SQL Server rejects a login to a database that does not exist.
            w.EnvChange(1, string.IsNullOrEmpty(database) ? "master" : database, "master");
            w.CollationChange();
            w.EnvChange(2, "us_english", "");
            w.EnvChange(4, packets.PacketSize.ToString(), packets.PacketSize.ToString());
            w.LoginAck(version);
            // The feature-extension acknowledgement carries only its terminator, so no requested
            // feature is acknowledged, whereas SQL Server acknowledges the features it supports.
            if ((optionFlags3 & 0x10) != 0) w.FeatureExtAck();
            w.Done(0xFD, TdsWriter.DoneFinal, 0, 0);
            reply = w.ToArray();
            return _database.OpenSession();
        }

        byte[] Request(ISession session, TdsMessage m)
        {
            var r = new TdsReader(m.Data);
            var w = new TdsWriter();
            if (m.Type == TdsPacketStream.SqlBatch)
            {
                r.SkipAllHeaders();
                string sql = r.Unicode((m.Data.Length - r.Position) / 2);
                try { WriteItems(w, session.Execute(sql, new Param[0]), 0xFD, true); }
                catch (TSqlError e) { w.Error(e); w.Done(0xFD, TdsWriter.DoneError, 0, 0); }
                return w.ToArray();
            }
            if (m.Type == TdsPacketStream.TransactionManager)
            {
                r.SkipAllHeaders();
                ushort request = r.UInt16();
                // Every transaction gets the same descriptor, 1, where SQL Server hands out a
                // distinct one per transaction; requests other than 5, 7 and 8 get a bare DONE and
                // do nothing.
                var descriptor = BitConverter.GetBytes(1L);
                try
                {
                    if (request == 5) { session.BeginTransaction(); w.EnvChangeBytes(8, descriptor, new byte[0]); }
                    else if (request == 7) { session.CommitTransaction(); w.EnvChangeBytes(9, new byte[0], descriptor); }
                    else if (request == 8) { session.RollbackTransaction(); w.EnvChangeBytes(10, new byte[0], descriptor); }
                    w.Done(0xFD, TdsWriter.DoneFinal, 0, 0);
                }
                catch (TSqlError e) { w.Error(e); w.Done(0xFD, TdsWriter.DoneError, 0, 0); }
                return w.ToArray();
            }
            if (m.Type == TdsPacketStream.Rpc)
            {
                r.SkipAllHeaders();
                while (!r.AtEnd)
                {
                    string proc;
                    ushort nameLength = r.UInt16();
                    if (nameLength == 0xFFFF) proc = ProcName(r.UInt16());
                    else proc = r.Unicode(nameLength);
                    r.UInt16(); // option flags
                    var ps = new List<Param>();
                    while (!r.AtEnd && r.Byte() is byte next && next != 0x80 && next != 0xFF && next != 0xFE)
                    {
                        r.Position--;
                        ps.Add(r.ReadParam());
                    }
                    bool last = r.AtEnd;
                    RunRpc(w, session, proc, ps, last);
                }
                return w.ToArray();
            }
            w.Error(new TSqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.", 20));
            w.Done(0xFD, TdsWriter.DoneError, 0, 0);
            return w.ToArray();
        }

        static string ProcName(ushort id)
        {
            switch (id)
            {
                case 10: return "sp_executesql";
                case 11: return "sp_prepare";
                case 12: return "sp_execute";
                case 13: return "sp_prepexec";
                case 15: return "sp_unprepare";
                // Ids without a name here become a made-up name that ExecuteProcedure receives as
                // is; SQL Server maps such ids, for example the cursor calls, to its own system
                // procedures.
                default: return "sp_proc_" + id;
            }
        }

        static void RunRpc(TdsWriter w, ISession session, string proc, List<Param> ps, bool last)
        {
            ushort more = last ? TdsWriter.DoneFinal : TdsWriter.DoneMore;
            try
            {
                BatchResult result;
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    string sql = ps.Count > 0 ? ps[0].Value as string : "";
                    // The second sp_executesql argument, the parameter declaration, is skipped and
                    // never checked against the values passed.
                    var rest = ps.Count > 2 ? ps.GetRange(2, ps.Count - 2) : new List<Param>();
                    result = session.Execute(sql, rest);
                    WriteItems(w, result, 0xFF, false);
                    WriteOutputs(w, result, rest, 2);
                }
                else
                {
                    result = session.ExecuteProcedure(proc, ps);
                    WriteItems(w, result, 0xFF, false);
                    WriteOutputs(w, result, ps, 0);
                }
                w.ReturnStatus(result.ReturnValue ?? 0);
                w.Done(0xFE, more, 0, 0);
            }
            catch (TSqlError e)
            {
                w.Error(e, proc);
                w.Done(0xFE, (ushort)(TdsWriter.DoneError | more), 0, 0);
            }
        }

        static void WriteOutputs(TdsWriter w, BatchResult result, List<Param> passed, int ordinalBase)
        {
            for (int i = 0; i < passed.Count; i++)
            {
                if (!passed[i].IsOutput) continue;
                var outp = result.OutputParams.Find(o => string.Equals(o.Name, passed[i].Name, StringComparison.OrdinalIgnoreCase));
                var p = new Param { Name = passed[i].Name, Type = passed[i].Type, Value = outp != null ? outp.Value : passed[i].Value, IsOutput = true };
                w.ReturnValue((ushort)(ordinalBase + i), p);
            }
        }

        /// <summary>Each item: COLMETADATA and ROWs for a result set, then a DONE (DONEINPROC inside an RPC).</summary>
        internal static void WriteItems(TdsWriter w, BatchResult result, byte doneToken, bool closeWithFinal)
        {
            for (int i = 0; i < result.Items.Count; i++)
            {
                var item = result.Items[i];
                if (item.Set != null)
                {
                    w.ColMetadata(item.Set);
                    foreach (var row in item.Set.Rows) w.Row(item.Set, row);
                }
                bool lastItem = i == result.Items.Count - 1;
                ushort status = (ushort)((closeWithFinal && lastItem ? TdsWriter.DoneFinal : TdsWriter.DoneMore) | (item.RowCount.HasValue ? TdsWriter.DoneCount : 0));
                w.Done(doneToken, status, (ushort)(item.Set != null ? 0xC1 : 0), item.RowCount ?? 0);
            }
            if (closeWithFinal && result.Items.Count == 0) w.Done(doneToken, TdsWriter.DoneFinal, 0, 0);
        }
    }
}
