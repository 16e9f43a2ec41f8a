// Part of the stand-in for Subiekt GT's SQL Server (see Program.cs), which cannot be had on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace SubiektSqlServer
{
    /// <summary>
    /// One client connection speaking TDS 7.4: PRELOGIN (no encryption), LOGIN7 with an SQL login,
    /// SQL batches and RPC sp_executesql; results go back as COLMETADATA, ROW and DONE tokens.
    /// </summary>
    public class TdsSession
    {
        /// <summary>
        /// Only PRELOGIN, LOGIN7, SQL batch, RPC and attention are served here. Any other request
        /// type gets an error token followed by a DONE with the error bit, where SQL Server would
        /// handle more message types.
        /// </summary>
        private const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly Databases _databases;
        private SqliteConnection _connection;
        private string _database = "master";
        private int _packetSize = 4096;

        public TdsSession(TcpClient client, Databases databases)
        {
            _client = client;
            _stream = client.GetStream();
            _databases = databases;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    switch (type)
                    {
                        // PRELOGIN is answered with encryption marked as not supported, whatever
                        // the client asks for. SQL Server can instead negotiate TLS.
                        case PreLogin: SendPreLoginResponse(); break;
                        case Login7: HandleLogin(message); break;
                        case SqlBatch: HandleBatch(message); break;
                        case Rpc: HandleRpc(message); break;
                        case Attention: Send(Done(0xFD, 0x20, 0)); break;
                        default: Send(Error("Unsupported request type " + type), Done(0xFD, 0x02, 0)); break;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (_connection != null) _connection.Dispose();
                _client.Close();
            }
        }

        // ---------------------------------------------------------------- packets

        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream buffer = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                {
                    message = null;
                    return false;
                }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null)
                {
                    message = null;
                    return false;
                }
                buffer.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    message = buffer.ToArray();
                    return true;
                }
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(data, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return data;
        }

        private void Send(params byte[][] tokens)
        {
            MemoryStream all = new MemoryStream();
            foreach (byte[] token in tokens) all.Write(token, 0, token.Length);
            byte[] data = all.ToArray();
            int chunk = _packetSize - 8, offset = 0, packetId = 1;
            do
            {
                int size = Math.Min(chunk, data.Length - offset);
                bool last = offset + size >= data.Length;
                byte[] packet = new byte[size + 8];
                packet[0] = Reply;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[6] = (byte)packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, size);
                _stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < data.Length);
            _stream.Flush();
        }

        // ---------------------------------------------------------------- login

        private void SendPreLoginResponse()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator.
            byte[] options = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF };
            byte[] data = { 11, 0, 0x0C, 0x38, 0, 0, 0x02, 0x00, 0x00 };
            MemoryStream m = new MemoryStream();
            m.Write(options, 0, options.Length);
            m.Write(data, 0, data.Length);
            Send(m.ToArray());
        }

        private static string LoginString(byte[] login, int position)
        {
            int offset = BitConverter.ToUInt16(login, position);
            int length = BitConverter.ToUInt16(login, position + 2);
            return Encoding.Unicode.GetString(login, offset, length * 2);
        }

        private void HandleLogin(byte[] login)
        {
            _packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(login, 8)));
            string user = LoginString(login, 40);
            int passwordOffset = BitConverter.ToUInt16(login, 44);
            int passwordLength = BitConverter.ToUInt16(login, 46) * 2;
            byte[] password = new byte[passwordLength];
            for (int i = 0; i < passwordLength; i++)
            {
                byte b = (byte)(login[passwordOffset + i] ^ 0xA5);
                password[i] = (byte)((b << 4) | (b >> 4));
            }
            string database = LoginString(login, 68);
            if (database == string.Empty) database = "master";

            // Only the single login and password held in Program are accepted. Any other account
            // fails with error 18456, even where a real server would have that login.
            if (user != Program.Login || Encoding.Unicode.GetString(password) != Program.Password)
            {
                Send(Error("Login failed for user '" + user + "'.", 18456, 14), Done(0xFD, 0x02, 0));
                return;
            }
            if (!_databases.Exists(database))
            {
                Send(Error("Cannot open database \"" + database + "\" requested by the login. The login failed.", 4060, 11), Done(0xFD, 0x02, 0));
                return;
            }
            UseDatabase(database);

            TokenWriter ack = new TokenWriter();
            ack.Byte(0x01);
            ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.BVarChar("Microsoft SQL Server");
            ack.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            Send(EnvChange(1, database, "master"), EnvChange(4, _packetSize.ToString(), "4096"), CollationChange(),
                ack.Token(0xAD), Done(0xFD, 0x00, 0));
        }

        private void UseDatabase(string database)
        {
            if (_connection != null) _connection.Dispose();
            _connection = _databases.Open(database);
            _database = database;
        }

        // ---------------------------------------------------------------- requests

        private static int SkipAllHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        private void HandleBatch(byte[] message)
        {
            int start = SkipAllHeaders(message);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            string use = SqlTranslator.UseDatabase(sql);
            if (use != null)
            {
                if (!_databases.Exists(use))
                {
                    Send(Error("Database '" + use + "' does not exist.", 911, 16), Done(0xFD, 0x02, 0));
                    return;
                }
                string old = _database;
                UseDatabase(use);
                Send(EnvChange(1, use, old), Done(0xFD, 0x00, 0));
                return;
            }
            Send(Execute(sql, new List<SqliteParameter>(), 0xFD));
        }

        private void HandleRpc(byte[] message)
        {
            RpcReader reader = new RpcReader(message, SkipAllHeaders(message));
            string procedure = reader.ProcedureName();
            reader.UShort();
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            string statement = null;
            int index = 0;
            while (!reader.End)
            {
                string name;
                object value = reader.Parameter(out name);
                if (index == 0) statement = Convert.ToString(value);
                else if (index > 1) parameters.Add(new SqliteParameter(name, value));
                index++;
            }
            // Only sp_executesql is run; any other procedure name gets error 2812. Of its
            // arguments, the first is the statement, the second (the parameter declaration list)
            // is read and dropped, and from the third on they are bound by name to the SQLite
            // command.
            if (procedure != "sp_executesql" || statement == null)
            {
                Send(Error("Could not find stored procedure '" + procedure + "'.", 2812, 16), Done(0xFE, 0x02, 0));
                return;
            }
            byte[][] results = Execute(statement, parameters, 0xFF);
            TokenWriter status = new TokenWriter();
            status.Int(0);
            List<byte[]> tokens = new List<byte[]>(results);
            tokens.Add(status.Token(0x79, false));
            tokens.Add(Done(0xFE, 0x00, 0));
            Send(tokens.ToArray());
        }

        /// <summary>
        /// Statements are rewritten by SqlTranslator and run on SQLite. A failure comes back as
        /// error 50000 carrying SQLite's own message, not the number and text SQL Server would
        /// give.
        /// </summary>
        private byte[][] Execute(string tsql, List<SqliteParameter> parameters, byte doneToken)
        {
            try
            {
                using (SqliteCommand command = new SqliteCommand(SqlTranslator.ToSqlite(tsql), _connection))
                {
                    foreach (SqliteParameter parameter in parameters) command.Parameters.Add(parameter);
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            return new[] { Done(doneToken, 0x10, reader.RecordsAffected < 0 ? 0 : reader.RecordsAffected) };
                        }
                        return ResultSet(reader, doneToken);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message + "\n  in: " + tsql);
                return new[] { Error(ex.Message), Done(doneToken, 0x02, 0) };
            }
        }

        private byte[][] ResultSet(SqliteDataReader reader, byte doneToken)
        {
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = TdsValue.Convert(reader.GetDataTypeName(i), reader.GetValue(i));
                rows.Add(row);
            }
            TdsType[] types = new TdsType[reader.FieldCount];
            TokenWriter meta = new TokenWriter();
            meta.UShort(reader.FieldCount);
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = TdsValue.TypeOf(reader.GetDataTypeName(i), rows, i);
                meta.Int(0);
                meta.UShort(0x0001 | 0x0008);
                TdsValue.WriteTypeInfo(meta, types[i]);
                meta.BVarChar(reader.GetName(i));
            }
            TokenWriter data = new TokenWriter();
            foreach (object[] row in rows)
            {
                data.Byte(0xD1);
                for (int i = 0; i < row.Length; i++) TdsValue.WriteValue(data, types[i], row[i]);
            }
            return new[] { meta.Token(0x81, false), data.ToArray(), Done(doneToken, 0x10, rows.Count) };
        }

        // ---------------------------------------------------------------- tokens

        private static byte[] Done(byte token, int status, long rows)
        {
            TokenWriter w = new TokenWriter();
            w.UShort(status);
            w.UShort(0xC1);
            w.Long(rows);
            return w.Token(token, false);
        }

        private static byte[] Error(string text, int number = 50000, int severity = 16)
        {
            TokenWriter w = new TokenWriter();
            w.Int(number);
            w.Byte(1);
            w.Byte(severity);
            w.UsVarChar(text);
            w.BVarChar("SubiektSqlServer");
            w.BVarChar(string.Empty);
            w.Int(1);
            return w.Token(0xAA);
        }

        private static byte[] EnvChange(int type, string newValue, string oldValue)
        {
            TokenWriter w = new TokenWriter();
            w.Byte(type);
            w.BVarChar(newValue);
            w.BVarChar(oldValue);
            return w.Token(0xE3);
        }

        private static byte[] CollationChange()
        {
            TokenWriter w = new TokenWriter();
            w.Byte(7);
            w.Byte(Collation.Length);
            w.Bytes(Collation);
            w.Byte(0);
            return w.Token(0xE3);
        }

        internal static byte[] CollationBytes { get { return Collation; } }
    }
}
