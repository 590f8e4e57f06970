// Stand-in for SQL Server, which can't be had here. It listens on 127.0.0.1:1433, speaks the part
// of TDS that Mono's System.Data.SqlClient uses (prelogin, login, SQL batches, sp_executesql RPCs,
// result sets, row counts and errors) and hands each request's SQL on to PostgreSQL through Npgsql.
// Usage: sqlserver SCHEMA.sql "PostgreSQL connection string naming the database"
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

// On first start it creates the named database and loads the schema script into it, with three SQL
// Server spellings rewritten; later starts reuse the database as it is. Each connection gets its
// own thread, which reads one request, builds the whole reply in memory and then cuts it into
// packets of at most 4096 bytes.
byte[] collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
var pg = new NpgsqlConnectionStringBuilder(args[1]);
var database = pg.Database!;
pg.Database = "postgres";
using (var admin = new NpgsqlConnection(pg.ConnectionString))
{
    admin.Open();
    var exists = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @name", admin);
    exists.Parameters.AddWithValue("name", database);
    pg.Database = database;
    if (exists.ExecuteScalar() == null)
    {
        // A database name can't be a parameter; this one comes from the command line.
        new NpgsqlCommand("CREATE DATABASE \"" + database + "\"", admin).ExecuteNonQuery();
        using var conn = new NpgsqlConnection(pg.ConnectionString);
        conn.Open();
        var script = File.ReadAllText(args[0]).Replace("int IDENTITY(1,1)", "serial")
            .Replace("nvarchar", "varchar").Replace("datetime", "timestamp");
        // SQL Server's + joins strings; PostgreSQL's textcat does the same, NULL giving NULL.
        new NpgsqlCommand("CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);" + script, conn)
            .ExecuteNonQuery();
    }
}
var dataSource = NpgsqlDataSource.Create(pg.ConnectionString);
var listener = new TcpListener(IPAddress.Loopback, 1433);
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => Serve(client)) { IsBackground = true }.Start();
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    try
    {
        while (true)
        {
            var (type, data) = Read(stream);
            var w = new BinaryWriter(new MemoryStream());
            if (type == 0x12)
            {
                // PRELOGIN: VERSION, and ENCRYPTION 0x02 (not supported), so no TLS follows.
                w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02 });
            }
            else if (type == 0x10)
            {
                // LOGIN7, whatever it holds: ENVCHANGE collation, LOGINACK (TDS 7.4), DONE.
                w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
                w.Write(collation);
                w.Write((byte)0);
                var name = Encoding.Unicode.GetBytes("sqlserver stand-in");
                w.Write((byte)0xAD);
                w.Write((short)(10 + name.Length));
                w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)(name.Length / 2) });
                w.Write(name);
                w.Write(new byte[] { 16, 0, 0, 0 });
                Done(w, 0, 0);
            }
            else if (type == 0x01)
            {
                int skip = BitConverter.ToInt32(data, 0);
                Run(w, Encoding.Unicode.GetString(data, skip, data.Length - skip), []);
            }
            else if (type == 0x03)
            {
                // sp_executesql by id (FF FF 0A 00) and 2 option bytes; then @stmt, @params and the values.
                var values = new List<(string Name, object? Value)>();
                for (int p = BitConverter.ToInt32(data, 0) + 6; p < data.Length;)
                {
                    var name = Encoding.Unicode.GetString(data, p + 1, 2 * data[p]);
                    p += 2 + 2 * data[p];
                    byte kind = data[p++];
                    object? value = null;
                    // Parameters may only be nvarchar, int or datetime here, and any other type
                    // throws, whereas SQL Server accepts every TDS type.
                    if (kind == 0xE7)
                    {
                        int length = BitConverter.ToUInt16(data, p + 7);
                        p += 9;
                        if (length != 0xFFFF) value = Encoding.Unicode.GetString(data, p, length);
                        else length = 0;
                        p += length;
                    }
                    else
                    {
                        int length = data[p + 1];
                        p += 2;
                        if (kind == 0x26 && length > 0) value = BitConverter.ToInt32(data, p);
                        else if (kind == 0x6F && length > 0)
                            value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data, p))
                                .AddTicks(BitConverter.ToUInt32(data, p + 4) * TimeSpan.TicksPerSecond / 300);
                        else if (kind != 0x26 && kind != 0x6F) throw new NotSupportedException("type " + kind);
                        p += length;
                    }
                    values.Add((name, value));
                }
                Run(w, (string)values[0].Value!, values.Skip(2));
            }
            var reply = ((MemoryStream)w.BaseStream).ToArray();
            var packets = new MemoryStream();
            for (int at = 0, id = 1; at < reply.Length; at += 4088, id++)
            {
                int n = Math.Min(4088, reply.Length - at);
                packets.Write([4, (byte)(at + n == reply.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0]);
                packets.Write(reply, at, n);
            }
            stream.Write(packets.ToArray());
        }
    }
    catch (IOException)
    {
    }
}

(byte Type, byte[] Data) Read(Stream stream)
{
    var body = new MemoryStream();
    var header = new byte[8];
    do
    {
        stream.ReadExactly(header);
        var part = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(part);
        body.Write(part);
    } while ((header[1] & 1) == 0);
    return (header[0], body.ToArray());
}

void Run(BinaryWriter w, string sql, IEnumerable<(string Name, object? Value)> values)
{
    try
    {
        using var conn = dataSource.OpenConnection();
        using var command = new NpgsqlCommand(sql, conn);
        foreach (var (name, value) in values)
            command.Parameters.Add(value is string
                ? new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value }
                : new NpgsqlParameter(name, value ?? DBNull.Value));
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            var types = Enumerable.Range(0, reader.FieldCount).Select(reader.GetFieldType).ToArray();
            w.Write((byte)0x81);
            w.Write((short)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                w.Write(0);
                w.Write((short)1);
                // Columns go out as int, datetime or nvarchar(max) only, with any other PostgreSQL
                // type sent as its text, whereas SQL Server describes each column by its own type.
                if (types[i] == typeof(int)) w.Write(new byte[] { 0x26, 4 });
                else if (types[i] == typeof(DateTime)) w.Write(new byte[] { 0x6F, 8 });
                else
                {
                    w.Write(new byte[] { 0xE7, 0xFF, 0xFF });
                    w.Write(collation);
                }
                w.Write((byte)reader.GetName(i).Length);
                w.Write(Encoding.Unicode.GetBytes(reader.GetName(i)));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                {
                    var value = reader.GetValue(i);
                    if (types[i] == typeof(int) || types[i] == typeof(DateTime))
                    {
                        w.Write((byte)(value is DBNull ? 0 : types[i] == typeof(int) ? 4 : 8));
                        if (value is int number) w.Write(number);
                        if (value is DateTime time)
                        {
                            w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                            w.Write((uint)Math.Round(time.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                        }
                    }
                    else if (value is DBNull) w.Write(-1L);
                    else
                    {
                        var text = Encoding.Unicode.GetBytes(value.ToString()!);
                        w.Write((long)text.Length);
                        if (text.Length > 0) w.Write(text.Length);
                        w.Write(text);
                        w.Write(0);
                    }
                }
            }
            Done(w, 0x11, rows);
        } while (reader.NextResult());
        Done(w, 0x10, Math.Max(reader.RecordsAffected, 0));
    }
    catch (Exception e)
    {
        // Every failure becomes error 50000, severity 16, state 1, carrying the exception's
        // message, whereas SQL Server sends each error's own number and severity.
        var message = Encoding.Unicode.GetBytes(e.Message);
        w.Write((byte)0xAA);
        w.Write((short)(14 + message.Length));
        w.Write(50000);
        w.Write(new byte[] { 1, 16 });
        w.Write((short)(message.Length / 2));
        w.Write(message);
        w.Write(new byte[] { 0, 0 });
        w.Write(1);
        Done(w, 0x02, 0);
    }
}

static void Done(BinaryWriter w, short status, long rows)
{
    w.Write((byte)0xFD);
    w.Write(status);
    w.Write((short)0);
    w.Write(rows);
}
