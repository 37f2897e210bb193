// Stand-in for SQL Server: a TDS listener on 127.0.0.1:1433 that logs in to PostgreSQL with the
// login's user, password and database, turns each T-SQL statement into PostgreSQL with a small
// textual step and runs it through Npgsql, the values going as parameters.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

static class Tds
{
    const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04;
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static void Start(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            NpgsqlConnection pg = null;
            try
            {
                while (true)
                {
                    (byte type, byte[] payload) = ReadMessage(stream);
                    if (payload == null) return;
                    Writer w = new Writer();
                    switch (type)
                    {
                        case PreLogin:
                            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator.
                            w.Bytes(0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
                                15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0);
                            break;
                        case Login7:
                            pg = Login(payload, w);
                            break;
                        case SqlBatch:
                            Execute(pg, Encoding.Unicode.GetString(payload, HeadersLength(payload), payload.Length - HeadersLength(payload)), new List<NpgsqlParameter>(), w, false);
                            break;
                        case Rpc:
                            ExecuteRpc(pg, payload, w);
                            break;
                        // Any other message type, an attention among them, only gets an error
                        // here, whereas SQL Server answers an attention by cancelling the running
                        // request and acknowledging it in a DONE token.
                        default:
                            Error(w, 0, "Unsupported TDS message type " + type);
                            Done(w, 0xFD, 0x02, 0);
                            break;
                    }
                    WriteMessage(stream, w.ToArray());
                }
            }
            catch (IOException) { }
            finally { pg?.Dispose(); }
        }
    }

    static (byte, byte[]) ReadMessage(Stream s)
    {
        MemoryStream payload = new MemoryStream();
        byte type = 0;
        while (true)
        {
            byte[] header = new byte[8];
            if (!ReadExactly(s, header)) return (0, null);
            type = header[0];
            int length = (header[2] << 8) | header[3];
            byte[] body = new byte[length - 8];
            if (!ReadExactly(s, body)) return (0, null);
            payload.Write(body);
            if ((header[1] & 0x01) != 0) return (type, payload.ToArray());
        }
    }

    static bool ReadExactly(Stream s, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = s.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    static void WriteMessage(Stream s, byte[] payload)
    {
        int offset = 0, packet = 1;
        do
        {
            int size = Math.Min(PacketSize - 8, payload.Length - offset);
            bool last = offset + size == payload.Length;
            byte[] header = { Reply, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, (byte)packet++, 0 };
            s.Write(header);
            s.Write(payload, offset, size);
            offset += size;
        } while (offset < payload.Length);
        s.Flush();
    }

    // ALL_HEADERS, which batches and RPCs start with from TDS 7.2 on.
    static int HeadersLength(byte[] payload) => BitConverter.ToInt32(payload, 0);

    static string LoginString(byte[] p, int at)
    {
        int offset = BitConverter.ToUInt16(p, at), length = BitConverter.ToUInt16(p, at + 2);
        return Encoding.Unicode.GetString(p, offset, length * 2);
    }

    static NpgsqlConnection Login(byte[] p, Writer w)
    {
        string user = LoginString(p, 40), database = LoginString(p, 68);
        int offset = BitConverter.ToUInt16(p, 44), length = BitConverter.ToUInt16(p, 46);
        byte[] password = new byte[length * 2];
        for (int i = 0; i < password.Length; i++)
        {
            byte b = (byte)(p[offset + i] ^ 0xA5);
            password[i] = (byte)((b << 4) | (b >> 4));
        }
        // The login's user and password are handed straight to PostgreSQL instead of being checked
        // against SQL Server logins, and an empty database name falls back to the user name, where
        // SQL Server would use the login's default database.
        NpgsqlConnection pg = new NpgsqlConnection(new NpgsqlConnectionStringBuilder
        {
            Host = "127.0.0.1", Port = 5432, Username = user, Password = Encoding.Unicode.GetString(password),
            Database = database == "" ? user : database, Pooling = true,
        }.ConnectionString);
        try
        {
            pg.Open();
        }
        catch (Exception e)
        {
            pg.Dispose();
            Error(w, 18456, "Login failed for user '" + user + "'. " + e.Message, 14);
            Done(w, 0xFD, 0x02, 0);
            return null;
        }
        EnvChange(w, 1, pg.Database, "master");
        EnvChange(w, 4, PacketSize.ToString(), PacketSize.ToString());
        // The client needs a default collation to send its string parameters.
        w.Byte(0xE3).UShort(8).Byte(7).Byte(5).Bytes(Collation).Byte(0);
        Writer ack = new Writer();
        ack.Bytes(1, 0x74, 0, 0, 0x04);
        ack.BString("Microsoft SQL Server");
        ack.Bytes(15, 0, 0x07, 0xD0);
        w.Byte(0xAD).UShort(ack.Length).Bytes(ack.ToArray());
        Done(w, 0xFD, 0, 0);
        return pg;
    }

    static void EnvChange(Writer w, byte type, string value, string old)
    {
        Writer e = new Writer();
        e.Byte(type).BString(value).BString(old);
        w.Byte(0xE3).UShort(e.Length).Bytes(e.ToArray());
    }

    static void ExecuteRpc(NpgsqlConnection pg, byte[] p, Writer w)
    {
        Reader r = new Reader(p, HeadersLength(p));
        ushort nameLength = r.UShort();
        string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Unicode(nameLength);
        r.UShort();
        // Only sp_executesql is served; a call to any other procedure gets error 2812 here, even
        // for a procedure SQL Server would run.
        if (proc != "sp_executesql")
        {
            Error(w, 2812, "Could not find stored procedure '" + proc + "'.");
            Done(w, 0xFE, 0x02, 0);
            return;
        }
        string sql = null;
        List<NpgsqlParameter> parameters = new List<NpgsqlParameter>();
        int index = 0;
        while (!r.AtEnd)
        {
            string name = r.Unicode(r.Byte());
            r.Byte();
            object value = r.Value();
            // The second parameter, the declaration list, is skipped, so the declared SQL Server
            // types play no part, unlike in SQL Server, which converts each value to its declared
            // type.
            if (index == 0) sql = (string)value;
            else if (index > 1)
            {
                // Type left for the server to infer from where the value is used.
                parameters.Add(new NpgsqlParameter(name.TrimStart('@'), NpgsqlDbType.Unknown)
                {
                    Value = value == null ? DBNull.Value : value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fff") : value is bool b ? (b ? "true" : "false") : value is byte[] ? value : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                });
            }
            index++;
        }
        Execute(pg, sql, parameters, w, true);
    }

    // The textual T-SQL to PostgreSQL step.
    public static string Translate(string sql)
    {
        // Only these few rewrites are made; any other T-SQL passes unchanged to PostgreSQL, so
        // syntax that SQL Server accepts can fail here.
        sql = Regex.Replace(sql, @"WITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\[?\w+\]?\.\[?dbo\]?\.", "dbo.", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"(\w?)\[(\w+)\]", m => m.Groups[1].Value + (m.Groups[1].Value == "" ? "" : " ") + m.Groups[2].Value);
        sql = Regex.Replace(sql, @"\bAS\s+N'(\w+)'", "AS \"$1\"", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bN'", "'");
        sql = Regex.Replace(sql, @"\bISNULL\s*\(", "COALESCE(", RegexOptions.IgnoreCase);
        // SQL Server's default collation compares text without regard to case.
        sql = Regex.Replace(sql, @"\bLIKE\b", "ILIKE", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*N?CHAR\s*,", "text(", RegexOptions.IgnoreCase);
        // Only the first SELECT TOP is rewritten, and its LIMIT goes at the end of the whole text,
        // so it limits the outermost query, while SQL Server applies TOP to the SELECT it follows.
        Match top = Regex.Match(sql, @"\bSELECT\s+TOP\s+(\d+)\b", RegexOptions.IgnoreCase);
        if (top.Success)
        {
            sql = sql.Remove(top.Index, top.Length).Insert(top.Index, "SELECT");
            sql = Regex.Replace(sql, @"\s*;?\s*$", " LIMIT " + top.Groups[1].Value);
        }
        return sql;
    }

    static void Execute(NpgsqlConnection pg, string sql, List<NpgsqlParameter> parameters, Writer w, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            using NpgsqlCommand command = new NpgsqlCommand(Translate(sql), pg);
            command.Parameters.AddRange(parameters.ToArray());
            using NpgsqlDataReader reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0) continue;
                int rows = 0;
                Column[] columns = Enumerable.Range(0, reader.FieldCount).Select(i => new Column(reader.GetName(i), reader.GetDataTypeName(i))).ToArray();
                w.Byte(0x81).UShort(columns.Length);
                foreach (Column c in columns) c.WriteMetadata(w);
                while (reader.Read())
                {
                    w.Byte(0xD1);
                    for (int i = 0; i < columns.Length; i++) columns[i].WriteValue(w, reader.IsDBNull(i) ? null : reader.GetValue(i));
                    rows++;
                }
                Done(w, done, 0x10 | 0x01, rows);
            } while (reader.NextResult());
            Done(w, done, 0x10, reader.RecordsAffected < 0 ? 0 : reader.RecordsAffected);
        }
        catch (Exception e) when (e is NpgsqlException || e is InvalidOperationException || e is NullReferenceException)
        {
            Error(w, 50000, pg == null ? "Not logged in." : e.Message);
            Done(w, done, 0x02, 0);
        }
        if (rpc)
        {
            w.Byte(0x79).Int(0);
            Done(w, 0xFE, 0, 0);
        }
    }

    static void Done(Writer w, byte token, ushort status, long rows) => w.Byte(token).UShort(status).UShort(0xC1).Long(rows);

    static void Error(Writer w, int number, string message, byte severity = 16)
    {
        Writer e = new Writer();
        e.Int(number).Byte(1).Byte(severity).UShort(message.Length).Bytes(Encoding.Unicode.GetBytes(message)).BString("gartevio").BString("").Int(1);
        w.Byte(0xAA).UShort(e.Length).Bytes(e.ToArray());
    }

    class Column
    {
        readonly string name, type;
        public Column(string name, string type) { this.name = name; this.type = type; }

        public void WriteMetadata(Writer w)
        {
            w.Int(0).UShort(0x0001 | 0x0008);
            switch (type)
            {
                case "smallint": case "integer": w.Bytes(0x26, 4); break;
                case "bigint": w.Bytes(0x26, 8); break;
                case "boolean": w.Bytes(0x68, 1); break;
                // Numeric columns go out as 8-byte floats, where SQL Server sends decimal with its
                // precision and scale, so exact or large values can lose digits.
                case "numeric": case "real": case "double precision": w.Bytes(0x6D, 8); break;
                case "date": case "timestamp without time zone": case "timestamp with time zone": w.Bytes(0x6F, 8); break;
                case "bytea": w.Byte(0xA5).UShort(8000); break;
                default: w.Byte(0xE7).UShort(8000).Bytes(Collation); break;
            }
            w.BString(name);
        }

        public void WriteValue(Writer w, object v)
        {
            switch (type)
            {
                case "smallint": case "integer":
                    if (v == null) w.Byte(0); else w.Byte(4).Int(Convert.ToInt32(v)); break;
                case "bigint":
                    if (v == null) w.Byte(0); else w.Byte(8).Long(Convert.ToInt64(v)); break;
                case "boolean":
                    if (v == null) w.Byte(0); else w.Byte(1).Byte((bool)v ? (byte)1 : (byte)0); break;
                case "numeric": case "real": case "double precision":
                    if (v == null) w.Byte(0); else w.Byte(8).Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case "date": case "timestamp without time zone": case "timestamp with time zone":
                    if (v == null) { w.Byte(0); break; }
                    DateTime d = (DateTime)v;
                    w.Byte(8).Int((d.Date - new DateTime(1900, 1, 1)).Days).Int((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case "bytea":
                    if (v == null) w.UShort(0xFFFF); else w.UShort(((byte[])v).Length).Bytes((byte[])v); break;
                default:
                    if (v == null) { w.UShort(0xFFFF); break; }
                    string s = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                    // Text longer than 4000 characters is cut off, and every text column is
                    // announced as nvarchar(4000), while SQL Server would return an nvarchar(max)
                    // value whole.
                    if (s.Length > 4000) s = s.Substring(0, 4000);
                    w.UShort(s.Length * 2).Bytes(Encoding.Unicode.GetBytes(s));
                    break;
            }
        }
    }

    class Writer
    {
        readonly MemoryStream m = new MemoryStream();
        public int Length => (int)m.Length;
        public byte[] ToArray() => m.ToArray();
        public Writer Byte(byte b) { m.WriteByte(b); return this; }
        public Writer Bytes(params byte[] b) { m.Write(b); return this; }
        public Writer UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public Writer Int(int v) => Bytes(BitConverter.GetBytes(v));
        public Writer Long(long v) => Bytes(BitConverter.GetBytes(v));
        public Writer BString(string s) => Byte((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    }

    // Reads RPC parameter values: the types the managed SqlClient sends.
    class Reader
    {
        readonly byte[] p;
        int at;
        public Reader(byte[] p, int at) { this.p = p; this.at = at; }
        public bool AtEnd => at >= p.Length;
        public byte Byte() => p[at++];
        public ushort UShort() { ushort v = BitConverter.ToUInt16(p, at); at += 2; return v; }
        int Int() { int v = BitConverter.ToInt32(p, at); at += 4; return v; }
        byte[] Take(int n) { byte[] b = p.AsSpan(at, n).ToArray(); at += n; return b; }
        public string Unicode(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0xE7: case 0xA7: case 0xA5: case 0xAD: case 0xEF: case 0xAF:
                {
                    ushort max = UShort();
                    if (type != 0xA5 && type != 0xAD) Take(5);
                    byte[] data = max == 0xFFFF ? Plp() : ReadShortLength();
                    if (data == null) return null;
                    if (type == 0xA5 || type == 0xAD) return data;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                {
                    Byte();
                    int length = Byte();
                    if (length == 0) return null;
                    byte[] b = Take(length);
                    if (type == 0x68) return b[0] != 0;
                    if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    if (type == 0x6F)
                        return length == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
                    return length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
                }
                case 0x6A: case 0x6C:
                {
                    Byte(); Byte(); byte scale = Byte();
                    int length = Byte();
                    if (length == 0) return null;
                    byte[] b = Take(length);
                    decimal d = (decimal)new System.Numerics.BigInteger(b.AsSpan(1), isUnsigned: true) / (decimal)Math.Pow(10, scale);
                    return b[0] == 1 ? d : -d;
                }
                default:
                    throw new InvalidOperationException("Unsupported parameter type 0x" + type.ToString("X2"));
            }
        }

        byte[] ReadShortLength()
        {
            ushort length = UShort();
            return length == 0xFFFF ? null : Take(length);
        }

        byte[] Plp()
        {
            long total = BitConverter.ToInt64(p, at);
            at += 8;
            if (total == -1) return null;
            MemoryStream data = new MemoryStream();
            for (int chunk = Int(); chunk != 0; chunk = Int()) data.Write(Take(chunk));
            return data.ToArray();
        }
    }
}
