// Stands in for SQL Server, which can't be had here. It speaks the part of TDS that the program's
// SqlClient uses (PRELOGIN, LOGIN7, SQL batches and sp_executesql RPCs) and hands every statement to
// PostgreSQL, so the rows and counts the program sees come from a real database.
// Usage: SqlServer PORT NPGSQL-CONNECTION-STRING (stubs/SqlServer/start runs it).
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

// Accepts TCP clients on the loopback port forever and gives each its own thread and its own
// PostgreSQL connection for its whole life. A Session then loops: it reads one whole TDS message,
// builds the reply tokens in memory and sends them back in packets of at most 4096 bytes. The loop
// ends when the client closes or sends something unsupported.
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
var database = NpgsqlDataSource.Create(args[1]);
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() =>
    {
        using (client)
        using (var connection = database.OpenConnection())
            new Session(client.GetStream(), connection).Run();
    }).Start();
}

class Session(Stream stream, NpgsqlConnection database)
{
    const byte Reply = 0x04, SqlBatch = 0x01, Rpc = 0x03, Login = 0x10, PreLogin = 0x12;
    const byte Done = 0xFD, DoneProc = 0xFE;
    const ushort DoneCount = 0x0010, DoneError = 0x0002;
    // SQL_Latin1_General_CP1_CI_AS, sent with the login and with every string column.
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                var reply = new MemoryStream();
                var w = new BinaryWriter(reply, Encoding.Unicode);
                switch (type)
                {
                    case PreLogin:
                        // VERSION (offset 11, 6 bytes), ENCRYPTION (offset 17, 1 byte): not supported.
                        w.Write([0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 10, 0, 0, 0, 0, 0, 0x02]);
                        break;
                    // Any LOGIN7 is accepted without reading its user, password or database,
                    // unlike SQL Server, which checks them.
                    case Login:
                        // ENVCHANGE to the collation, LOGINACK for TDS 7.4 from server version 10.0, DONE.
                        w.Write((byte)0xE3);
                        w.Write((ushort)8);
                        w.Write([7, 5, .. Collation, 0]);
                        var program = Encoding.Unicode.GetBytes("SqlServer stand-in");
                        w.Write((byte)0xAD);
                        w.Write((ushort)(1 + 4 + 1 + program.Length + 4));
                        w.Write([1, 0x74, 0x00, 0x00, 0x04, (byte)(program.Length / 2), .. program, 10, 0, 0, 0]);
                        WriteDone(w, Done, 0, 0);
                        break;
                    case SqlBatch:
                        // ALL_HEADERS, whose first DWORD is its own length, then the statement.
                        var headers = BitConverter.ToInt32(data, 0);
                        Execute(w, Encoding.Unicode.GetString(data, headers, data.Length - headers), null, Done);
                        break;
                    case Rpc:
                        var parameters = ReadSpExecuteSql(data);
                        Execute(w, (string)parameters[0].Value!, parameters, DoneProc);
                        break;
                    default:
                        throw new NotSupportedException($"TDS packet type 0x{type:X2}");
                }
                Send(reply.ToArray());
            }
        }
        catch (Exception e) when (e is IOException || e is NotSupportedException)
        {
            // The client went away, or sent what the stand-in does not speak: end the session.
        }
    }

    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        do
        {
            stream.ReadExactly(header);
            var payload = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(payload);
            body.Write(payload);
        } while ((header[1] & 0x01) == 0);
        return (header[0], body.ToArray());
    }

    void Send(byte[] tokens)
    {
        const int size = 4096 - 8;
        for (int offset = 0, packet = 1; offset < tokens.Length; offset += size, packet++)
        {
            var length = Math.Min(size, tokens.Length - offset);
            var last = offset + length == tokens.Length;
            stream.Write([Reply, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)packet, 0]);
            stream.Write(tokens, offset, length);
        }
    }

    // RPC: ALL_HEADERS, proc id 0xFFFF then 10 (sp_executesql), option flags, then the parameters:
    // the statement, its declarations, and the output parameters.
    static List<(string Name, byte Status, object? Value)> ReadSpExecuteSql(byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
        r.BaseStream.Position = r.ReadInt32();
        if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10)
            throw new NotSupportedException("an RPC other than sp_executesql");
        r.ReadUInt16();
        var parameters = new List<(string, byte, object?)>();
        while (r.BaseStream.Position < data.Length)
        {
            var name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            var status = r.ReadByte();
            object? value;
            switch (r.ReadByte())
            {
                case 0xE7:
                    r.ReadUInt16();
                    r.ReadBytes(Collation.Length);
                    var length = r.ReadUInt16();
                    value = length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
                    break;
                case 0x26:
                    r.ReadByte();
                    var bytes = r.ReadBytes(r.ReadByte());
                    value = bytes.Length == 0 ? null : BitConverter.ToInt32(bytes);
                    break;
                case var type:
                    throw new NotSupportedException($"parameter type 0x{type:X2}");
            }
            parameters.Add((name, status, value));
        }
        return parameters;
    }

    void Execute(BinaryWriter w, string sql, List<(string Name, byte Status, object? Value)>? parameters, byte done)
    {
        // Square brackets are removed anywhere in the text, string literals included, whereas SQL
        // Server reads them as quoting identifiers only.
        sql = Regex.Replace(sql, @"\[([^\]]*)\]", "$1");
        try
        {
            var call = Regex.Match(sql, @"^\s*EXEC\s+(@\w+)\s*=\s*([\w.]+)\s*$", RegexOptions.IgnoreCase);
            if (call.Success && parameters != null)
            {
                using var command = new NpgsqlCommand($"select {call.Groups[2].Value}()", database);
                var value = command.ExecuteScalar();
                w.Write((byte)0x79);
                w.Write(0);
                var ordinal = parameters.FindIndex(p => p.Name == call.Groups[1].Value);
                w.Write((byte)0xAC);
                w.Write((ushort)ordinal);
                WriteBVarChar(w, parameters[ordinal].Name);
                w.Write(parameters[ordinal].Status);
                w.Write(0);
                w.Write((ushort)0x0001);
                WriteColumn(w, value!.GetType());
                WriteValue(w, value.GetType(), value);
                WriteDone(w, done, 0, 0);
                return;
            }
            // The sp_executesql parameter values are read but not passed to PostgreSQL, unlike SQL
            // Server, which binds them to the statement.
            using (var command = new NpgsqlCommand(sql, database))
            using (var reader = command.ExecuteReader())
            {
                long rows = reader.RecordsAffected;
                if (reader.FieldCount > 0)
                {
                    w.Write((byte)0x81);
                    w.Write((ushort)reader.FieldCount);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        w.Write(0);
                        w.Write((ushort)0x0001);
                        WriteColumn(w, reader.GetFieldType(i));
                        WriteBVarChar(w, reader.GetName(i));
                    }
                    for (rows = 0; reader.Read(); rows++)
                    {
                        w.Write((byte)0xD1);
                        for (int i = 0; i < reader.FieldCount; i++)
                            WriteValue(w, reader.GetFieldType(i), reader.IsDBNull(i) ? null : reader.GetValue(i));
                    }
                }
                WriteDone(w, done, DoneCount, rows);
            }
        }
        catch (Exception e) when (e is PostgresException || e is NotSupportedException)
        {
            w.BaseStream.SetLength(0);
            var message = Encoding.Unicode.GetBytes(e.Message);
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + message.Length + 1 + 1 + 4));
            w.Write(50000);
            w.Write([1, 16]);
            w.Write((ushort)(message.Length / 2));
            w.Write([.. message, 0, 0]);
            w.Write(1);
            WriteDone(w, done, DoneError, 0);
        }
    }

    // TYPE_INFO of a column of this CLR type.
    static void WriteColumn(BinaryWriter w, Type type)
    {
        if (type == typeof(int))
            w.Write([0x26, 4]);
        else if (type == typeof(string))
        {
            w.Write((byte)0xE7);
            w.Write((ushort)8000);
            w.Write(Collation);
        }
        else if (type == typeof(Guid))
            w.Write([0x24, 16]);
        else if (type == typeof(DateTime))
            w.Write([0x2A, 7]);
        else
            throw new NotSupportedException($"column type {type.Name}");
    }

    static void WriteValue(BinaryWriter w, Type type, object? value)
    {
        switch (value)
        {
            case null when type == typeof(string):
                w.Write((ushort)0xFFFF);
                break;
            case null:
                w.Write((byte)0);
                break;
            case int i:
                w.Write((byte)4);
                w.Write(i);
                break;
            case string s:
                w.Write((ushort)(s.Length * 2));
                w.Write(Encoding.Unicode.GetBytes(s));
                break;
            case Guid g:
                w.Write((byte)16);
                w.Write(g.ToByteArray());
                break;
            case DateTime d:
                // DATETIME2 with scale 7: 100 ns units since midnight in 5 bytes, days since 0001-01-01 in 3.
                w.Write((byte)8);
                w.Write(BitConverter.GetBytes(d.TimeOfDay.Ticks)[..5]);
                w.Write(BitConverter.GetBytes(d.Date.Ticks / TimeSpan.TicksPerDay)[..3]);
                break;
        }
    }

    static void WriteBVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    static void WriteDone(BinaryWriter w, byte token, ushort status, long rows)
    {
        w.Write(token);
        w.Write(status);
        w.Write((ushort)0);
        w.Write(rows);
    }
}
