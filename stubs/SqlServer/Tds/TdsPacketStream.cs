// Stand-in for SQL Server: TDS packets (8-byte header, messages split on the negotiated packet size).
using System;
using System.IO;

namespace SqlServer.Tds
{
    public sealed class TdsMessage
    {
        public byte Type;
        public byte Status;
        public byte[] Data;
        // RESETCONNECTION (0x08) resets the session; RESETCONNECTIONSKIPTRAN (0x10) is what a pooled connection sends when it
        // comes back inside a TransactionScope: the session's open transaction must survive it.
        public bool ResetConnection => (Status & 0x08) != 0;
    }

    public sealed class TdsPacketStream
    {
        public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, BulkLoad = 0x07, TransactionManager = 0x0E, Login7 = 0x10, PreLogin = 0x12;

        readonly Stream _stream;
        public int PacketSize = 4096;
        public ushort Spid = 51;

        public TdsPacketStream(Stream stream) { _stream = stream; }

        /// <summary>Reads packets up to the end of message; null when the client closed the connection.</summary>
        public TdsMessage ReadMessage()
        {
            var body = new MemoryStream();
            var header = new byte[8];
            var message = new TdsMessage();
            bool first = true;
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                int length = (header[2] << 8) | header[3];
                var data = new byte[length - 8];
                if (!ReadExactly(data, data.Length)) return null;
                if (first) { message.Type = header[0]; message.Status = header[1]; first = false; }
                // An attention amid a message: the client gave up the message it had partly sent (SqlClient does so when it
                // cannot write a parameter's value, e.g. a date before 1753 as datetime); the part sent is dropped and the
                // attention answered, as SQL Server does.
                else if (header[0] == Attention) { body.SetLength(0); message.Type = Attention; message.Status = header[1]; }
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            message.Data = body.ToArray();
            return message;
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        public void WriteMessage(byte type, byte[] data)
        {
            int max = PacketSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(max, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                var packet = new byte[chunk + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((chunk + 8) >> 8);
                packet[3] = (byte)(chunk + 8);
                packet[4] = (byte)(Spid >> 8);
                packet[5] = (byte)Spid;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, chunk);
                _stream.Write(packet, 0, packet.Length);
                offset += chunk;
            } while (offset < data.Length);
            _stream.Flush();
        }
    }
}
