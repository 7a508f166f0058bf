using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Support
{
    /// <summary>
    /// A loopback endpoint that speaks just enough TDS for SqlClient to log in, then records every
    /// batch and RPC (statement text, parameters and the database that the login opened) and answers each with an empty result or with
    /// the rows that <see cref="Results"/> gives for it. It runs no SQL.
    /// </summary>
    public sealed class TdsRecorder : IDisposable
    {
        /// <summary>
        /// Text holds the batch text, the procedure name, or, for a call by id, the statement in
        /// its first parameter.
        /// </summary>
        public sealed class Command
        {
            public string Text;
            public string Database;
            public Dictionary<string, string> Parameters = new Dictionary<string, string>();
        }

        private readonly TcpListener listener;
        private readonly List<Command> commands = new List<Command>();
        /// <summary>
        /// Set by Dispose on the test thread and read by the accept loop.
        /// </summary>
        private volatile bool stopped;

        public TdsRecorder()
            : this(0)
        {
        }

        /// <summary>Listens on a fixed port, for code that reads its connection string from configuration.</summary>
        public TdsRecorder(int port)
        {
            // Port 0 takes a free port; ConnectionString reads the one actually bound.
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // Background threads, so a recorder left running does not keep the test process alive.
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>Rows to answer a statement with; null answers with no result set.</summary>
        public Func<string, DataTable> Results { get; set; }

        public string ConnectionString(string database)
        {
            // Pooling=false makes every open a new TCP connection with its own login, so each
            // command's Database matches the connection string it ran on.
            return "server=127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port + ";database=" + database + ";uid=sa;pwd=x;Pooling=false;Connect Timeout=5";
        }

        public List<Command> Commands
        {
            // Returns a copy taken under the lock, so callers can enumerate it while serving
            // threads keep adding.
            get { lock (commands) { return new List<Command>(commands); } }
        }

        public void Clear()
        {
            lock (commands) { commands.Clear(); }
        }

        public void Dispose()
        {
            stopped = true;
            // Stopping the listener makes the blocked AcceptTcpClient throw, which ends the accept
            // loop.
            listener.Stop();
        }

        private void Accept()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    // Per connection; stays null until a login message arrives.
                    string database = null;
                    while (ReadMessage(stream, out type, out message))
                    {
                        // Message types not listed here get no answer.
                        switch (type)
                        {
                            case 0x12: Send(stream, PreLoginResponse()); break;
                            case 0x10: database = LoginDatabase(message); Send(stream, LoginResponse()); break;
                            case 0x01: Answer(stream, Batch(message), database, 0xFD); break;
                            case 0x03: Answer(stream, Rpc(message), database, 0xFE); break;
                            case 0x06: Send(stream, Done(0xFD, 0x20, 0)); break;
                            case 0x0E: Send(stream, Transaction(message)); break;
                        }
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        private void Answer(Stream stream, Command command, string database, byte doneToken)
        {
            command.Database = database;
            lock (commands) { commands.Add(command); }
            // The command is recorded before Results runs, and Results is read per statement, so a
            // test can change it in between.
            DataTable rows = Results == null ? null : Results(command.Text);
            var body = new MemoryStream();
            if (rows != null)
            {
                WriteRows(body, rows);
            }
            // Without rows the reported count is 1; with rows it is their number.
            byte[] done = Done(doneToken, 0x10, rows == null ? 1 : rows.Rows.Count);
            body.Write(done, 0, done.Length);
            Send(stream, body.ToArray());
        }

        private static bool ReadMessage(Stream stream, out byte type, out byte[] message)
        {
            var body = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(stream, 8);
                // A connection closed before a new header ends the read loop with false.
                if (header == null)
                {
                    message = null;
                    return false;
                }
                type = header[0];
                // The length is big-endian and includes the 8 header bytes; bit 0x01 of the status
                // marks the last packet, and earlier packets are joined in order.
                int length = (header[2] << 8) | header[3];
                byte[] payload = ReadExactly(stream, length - 8);
                body.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                {
                    message = body.ToArray();
                    return true;
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                // Returns null when the stream ends before count bytes have arrived.
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }

        private static void Send(Stream stream, byte[] payload)
        {
            int offset = 0;
            byte packet = 1;
            do
            {
                // 4088 payload bytes plus the 8-byte header fill exactly the 4096-byte packets
                // announced at login; 10000 bytes go out as 4088, 4088 and 1824, numbered 1 to 3.
                int size = Math.Min(payload.Length - offset, 4088);
                bool last = offset + size == payload.Length;
                // The length is written big-endian, as ReadMessage reads it.
                byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(payload, offset, size);
                offset += size;
            }
            while (offset < payload.Length);
            stream.Flush();
        }

        private static byte[] PreLoginResponse()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then the terminator.
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            var body = new MemoryStream();
            // Each option entry takes 5 bytes and one terminator byte follows, so data starts at 5
            // × 5 + 1 = 26; the options sit at 26, 32, 33, 34 and 38.
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                body.WriteByte((byte)i);
                body.WriteByte((byte)(offset >> 8));
                body.WriteByte((byte)offset);
                // The length's high byte is always 0, so each option must stay under 256 bytes.
                body.WriteByte(0);
                body.WriteByte((byte)options[i].Length);
                offset += options[i].Length;
            }
            body.WriteByte(0xFF);
            foreach (byte[] option in options)
            {
                body.Write(option, 0, option.Length);
            }
            return body.ToArray();
        }

        private static byte[] LoginResponse()
        {
            var body = new MemoryStream();
            // ENVCHANGE: the SQL collation that SqlClient uses for string parameters.
            body.Write(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 }, 0, 11);
            // Must match the 4088 + 8 chunk size in Send.
            byte[] packetSize = EnvChange(4, "4096", "4096");
            body.Write(packetSize, 0, packetSize.Length);
            byte[] name = Encoding.Unicode.GetBytes("Recorder");
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            // The name length counts characters: "Recorder" is 8 characters, 16 bytes, so the
            // block is 1 + 4 + 1 + 16 + 4 = 26 bytes.
            ack.WriteByte((byte)(name.Length / 2));
            ack.Write(name, 0, name.Length);
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 }, 0, 4);
            body.WriteByte(0xAD);
            // The block length goes little-endian here, unlike the packet header.
            body.WriteByte((byte)ack.Length);
            body.WriteByte((byte)(ack.Length >> 8));
            ack.WriteTo(body);
            byte[] done = Done(0xFD, 0, 0);
            body.Write(done, 0, done.Length);
            return body.ToArray();
        }

        /// <summary>
        /// Begin (5), commit (7) or rollback (8): answered with the matching ENVCHANGE and DONE.
        /// </summary>
        private static byte[] Transaction(byte[] message)
        {
            // The first four bytes give the length of the headers block; the request type follows
            // it.
            int request = BitConverter.ToUInt16(message, BitConverter.ToInt32(message, 0));
            var body = new MemoryStream();
            // Every transaction gets the same descriptor.
            byte[] descriptor = { 1, 0, 0, 0, 0, 0, 0, 0 };
            // Length 11 is the type byte, two length bytes and the 8-byte descriptor; any request
            // other than 5 or 7 gets the rollback answer.
            body.Write(new byte[] { 0xE3, 11, 0, (byte)(request == 5 ? 8 : request == 7 ? 10 : 9) }, 0, 4);
            if (request == 5)
            {
                // Begin carries the descriptor as the new value with an empty old value; commit
                // and rollback the reverse.
                body.WriteByte(8);
                body.Write(descriptor, 0, 8);
                body.WriteByte(0);
            }
            else
            {
                body.WriteByte(0);
                body.WriteByte(8);
                body.Write(descriptor, 0, 8);
            }
            byte[] done = Done(0xFD, 0, 0);
            body.Write(done, 0, done.Length);
            return body.ToArray();
        }

        private static byte[] EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue);
            byte[] o = Encoding.Unicode.GetBytes(oldValue);
            // Lengths count characters while the data is UTF-16: "4096" and "4096" give 1 + 1 + 8
            // + 1 + 8 = 19. Values must stay under 256 characters.
            int length = 1 + 1 + n.Length + 1 + o.Length;
            var body = new MemoryStream();
            body.WriteByte(0xE3);
            body.WriteByte((byte)length);
            body.WriteByte((byte)(length >> 8));
            body.WriteByte(type);
            body.WriteByte((byte)newValue.Length);
            body.Write(n, 0, n.Length);
            body.WriteByte((byte)oldValue.Length);
            body.Write(o, 0, o.Length);
            return body.ToArray();
        }

        private static byte[] Done(byte token, ushort status, long rows)
        {
            var body = new MemoryStream();
            body.WriteByte(token);
            // Status, two zero bytes, then an 8-byte row count, all little-endian: 13 bytes in
            // all.
            body.Write(BitConverter.GetBytes(status), 0, 2);
            body.Write(new byte[2], 0, 2);
            body.Write(BitConverter.GetBytes(rows), 0, 8);
            return body.ToArray();
        }

        private static void WriteRows(Stream body, DataTable rows)
        {
            body.WriteByte(0x81);
            body.Write(BitConverter.GetBytes((ushort)rows.Columns.Count), 0, 2);
            foreach (DataColumn column in rows.Columns)
            {
                // Every column gets the same description, so every value goes out as text whatever
                // its DataColumn type.
                body.Write(new byte[] { 0, 0, 0, 0, 0x09, 0x00, 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 }, 0, 14);
                byte[] name = Encoding.Unicode.GetBytes(column.ColumnName);
                // The name length counts characters and must stay under 256.
                body.WriteByte((byte)column.ColumnName.Length);
                body.Write(name, 0, name.Length);
            }
            foreach (DataRow row in rows.Rows)
            {
                body.WriteByte(0xD1);
                foreach (object value in row.ItemArray)
                {
                    if (value == null || value == DBNull.Value)
                    {
                        // A length of 0xFFFF marks NULL.
                        body.Write(new byte[] { 0xFF, 0xFF }, 0, 2);
                        continue;
                    }
                    // Convert.ToString formats numbers and dates with the current culture.
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value));
                    // The byte length must fit in two bytes, so values stay under 32768
                    // characters.
                    body.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
                    body.Write(text, 0, text.Length);
                }
            }
        }

        /// <summary>LOGIN7: the database's offset and length (in characters) stand at bytes 68 and 70.</summary>
        private static string LoginDatabase(byte[] login)
        {
            // The length counts characters; times 2 gives bytes.
            return Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
        }

        private static Command Batch(byte[] message)
        {
            // The statement text starts after the headers block whose length the first four bytes
            // give.
            int headers = BitConverter.ToInt32(message, 0);
            return new Command { Text = Encoding.Unicode.GetString(message, headers, message.Length - headers) };
        }

        private static Command Rpc(byte[] message)
        {
            int p = BitConverter.ToInt32(message, 0);
            var command = new Command();
            ushort nameLength = BitConverter.ToUInt16(message, p);
            p += 2;
            string procedure = null;
            // 0xFFFF stands in place of a name length when a two-byte procedure id follows; such a
            // call has no name.
            if (nameLength == 0xFFFF)
            {
                p += 2;
            }
            else
            {
                procedure = Encoding.Unicode.GetString(message, p, nameLength * 2);
                p += nameLength * 2;
            }
            // Skips two bytes before the first parameter.
            p += 2;
            bool first = true;
            while (p < message.Length)
            {
                int nameChars = message[p++];
                string name = Encoding.Unicode.GetString(message, p, nameChars * 2);
                // The extra byte skipped follows each parameter name.
                p += nameChars * 2 + 1;
                string value = ReadValue(message, ref p);
                // For a call by id the first parameter is the statement text and @params is
                // dropped; a named procedure keeps every parameter.
                if (procedure == null && first)
                {
                    command.Text = value;
                }
                else if (name != "@params" || procedure != null)
                {
                    command.Parameters[name] = value;
                }
                first = false;
            }
            if (procedure != null)
            {
                command.Text = procedure;
            }
            return command;
        }

        private static string ReadValue(byte[] m, ref int p)
        {
            byte type = m[p++];
            switch (type)
            {
                case 0xE7:
                case 0xEF:
                case 0xA7:
                case 0xAF:
                case 0xA5:
                case 0xAD:
                    {
                        ushort max = BitConverter.ToUInt16(m, p);
                        p += 2;
                        bool unicode = type == 0xE7 || type == 0xEF;
                        if (type != 0xA5 && type != 0xAD)
                        {
                            // The two binary types carry no extra five bytes; all others do.
                            p += 5;
                        }
                        // A maximum of 0xFFFF means chunks: an 8-byte total (-1 for NULL), then
                        // 4-byte chunk lengths ending with 0.
                        if (max == 0xFFFF)
                        {
                            long total = BitConverter.ToInt64(m, p);
                            p += 8;
                            if (total == -1)
                            {
                                return null;
                            }
                            var data = new MemoryStream();
                            while (true)
                            {
                                int chunk = BitConverter.ToInt32(m, p);
                                p += 4;
                                if (chunk == 0)
                                {
                                    break;
                                }
                                data.Write(m, p, chunk);
                                p += chunk;
                            }
                            return Text(data.ToArray(), unicode, type);
                        }
                        ushort length = BitConverter.ToUInt16(m, p);
                        p += 2;
                        if (length == 0xFFFF)
                        {
                            return null;
                        }
                        byte[] bytes = new byte[length];
                        Array.Copy(m, p, bytes, 0, length);
                        p += length;
                        return Text(bytes, unicode, type);
                    }
                case 0x6A:
                case 0x6C:
                    {
                        // These two types carry three bytes before the value length; the value
                        // comes back as hex, not as a number.
                        p += 3;
                        int length = m[p++];
                        string hex = length == 0 ? null : BitConverter.ToString(m, p, length);
                        p += length;
                        return hex;
                    }
                default:
                    {
                        int max = m[p++];
                        int length = m[p++];
                        // Length 0 is NULL; max is read only to advance.
                        if (length == 0)
                        {
                            return null;
                        }
                        byte[] bytes = new byte[length];
                        Array.Copy(m, p, bytes, 0, length);
                        p += length;
                        if (type == 0x26)
                        {
                            // Read by byte length: 8, 4 or 2, otherwise a single byte.
                            return length == 8 ? BitConverter.ToInt64(bytes, 0).ToString() : length == 4 ? BitConverter.ToInt32(bytes, 0).ToString() : length == 2 ? BitConverter.ToInt16(bytes, 0).ToString() : bytes[0].ToString();
                        }
                        if (type == 0x68)
                        {
                            return bytes[0] != 0 ? "True" : "False";
                        }
                        // Other fixed types come back as dash-separated hex.
                        return BitConverter.ToString(bytes);
                    }
            }
        }

        private static string Text(byte[] bytes, bool unicode, byte type)
        {
            if (type == 0xA5 || type == 0xAD)
            {
                return BitConverter.ToString(bytes);
            }
            // Non-Unicode text is decoded with Encoding.Default, so the result depends on the
            // machine's code page.
            return unicode ? Encoding.Unicode.GetString(bytes) : Encoding.Default.GetString(bytes);
        }
    }
}
