// A stand-in for SQL Server, not SQL Server itself: SQL Server can't be had on these machines. It
// listens on 127.0.0.1, speaks as much of TDS 7.4 as System.Data.SqlClient uses without encryption,
// and hands each SQL batch or sp_executesql call, as it comes, to SQLite through Microsoft.Data.Sqlite.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

public class TdsServer : IDisposable
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Epoch = new DateTime(1900, 1, 1);
    readonly TcpListener listener;
    readonly SqliteConnection db;
    readonly object gate = new();

    public TdsServer(int port, string dbFile)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        db = new SqliteConnection("Data Source=" + dbFile);
        db.Open();
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    /// <summary>Runs a script (such as sql/schema.sql) on the database before clients come.</summary>
    public void RunScript(string sql)
    {
        lock (gate)
        {
            using SqliteCommand cmd = db.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>Accepts connections on a background thread, a thread each.</summary>
    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        listener.Stop();
        db.Dispose();
    }

    void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream net = client.GetStream())
        {
            int packetSize = 4096;
            try
            {
                while (ReadMessage(net, out byte type, out byte[] data))
                {
                    Tds o = new Tds();
                    if (type == 0x12) Prelogin(o);
                    else if (type == 0x10) Login(o, BitConverter.ToInt32(data, 8));
                    else if (type == 0x01 || type == 0x03) Request(o, data, type == 0x03);
                    else continue;
                    Send(net, o.ToArray(), packetSize);
                    if (type == 0x10 && BitConverter.ToInt32(data, 8) > 0) packetSize = BitConverter.ToInt32(data, 8);
                }
            }
            catch (IOException) { }
        }
    }

    #region Packets
    static bool ReadMessage(Stream s, out byte type, out byte[] data)
    {
        MemoryStream payload = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        data = null;
        do
        {
            if (!Fill(s, header)) return false;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!Fill(s, body)) return false;
            payload.Write(body);
        } while ((header[1] & 0x01) == 0);
        data = payload.ToArray();
        return true;
    }

    static bool Fill(Stream s, byte[] buffer)
    {
        try
        {
            s.ReadExactly(buffer);
            return true;
        }
        catch (EndOfStreamException)
        {
            return false;
        }
    }

    static void Send(Stream s, byte[] data, int packetSize)
    {
        int offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - offset);
            byte[] packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(offset + n == data.Length ? 0x01 : 0x00);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            packet[6] = id++;
            Array.Copy(data, offset, packet, 8, n);
            s.Write(packet);
            offset += n;
        } while (offset < data.Length);
    }
    #endregion

    #region Login
    static void Prelogin(Tds o)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; the data starts after 26 bytes.
        (byte option, int length)[] options = { (0, 6), (1, 1), (2, 1), (3, 0), (4, 1) };
        int offset = 26;
        foreach ((byte option, int length) in options)
        {
            o.Write(option);
            o.WriteBig((ushort)offset);
            o.WriteBig((ushort)length);
            offset += length;
        }
        o.Write((byte)0xFF);
        o.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 });
    }

    /// <summary>
    /// Nothing from the login packet is used except the packet size, so any user name and password
    /// is accepted and master is always reported as the database. SQL Server, unlike this stub,
    /// checks the credentials and switches to the requested database.
    /// </summary>
    static void Login(Tds o, int packetSize)
    {
        o.EnvChange(1, "master", "master");
        o.Sized(0xE3, () => { o.Write((byte)7); o.Write((byte)5); o.Write(Collation); o.Write((byte)0); });
        o.EnvChange(2, "us_english", "us_english");
        o.Sized(0xAD, () =>
        {
            o.Write((byte)1);
            o.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            o.BVarChar("SQL Server stand-in");
            o.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        });
        o.EnvChange(4, (packetSize > 0 ? packetSize : 4096).ToString(), "4096");
        o.Done(0xFD, 0, 0, 0);
    }
    #endregion

    #region Requests
    void Request(Tds o, byte[] data, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        bool failed = false;
        try
        {
            BinaryReader r = new BinaryReader(new MemoryStream(data));
            r.BaseStream.Position = r.ReadUInt32(); // ALL_HEADERS
            string sql;
            List<SqliteParameter> parms = new List<SqliteParameter>();
            if (!rpc)
                sql = Encoding.Unicode.GetString(r.ReadBytes(data.Length - (int)r.BaseStream.Position));
            else
            {
                if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10) throw new NotSupportedException("only sp_executesql is served");
                r.ReadUInt16(); // option flags
                List<(string name, object value)> values = new List<(string, object)>();
                while (r.BaseStream.Position < data.Length)
                {
                    string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    r.ReadByte(); // status
                    values.Add((name, ReadValue(r)));
                }
                sql = (string)values[0].value; // then the declarations, then the values
                parms.AddRange(values.Skip(2).Select(v => new SqliteParameter(v.name, v.value ?? DBNull.Value)));
            }
            Execute(o, sql, parms, done);
        }
        catch (Exception e)
        {
            failed = true;
            o.Reset();
            o.Sized(0xAA, () =>
            {
                // The error number is the SQLite error code, or 50000 for other exceptions, and
                // the severity is always 16, unlike SQL Server, whose own error numbers and
                // severities vary with the error.
                o.Write(e is SqliteException s ? s.SqliteErrorCode : 50000);
                o.Write((byte)1);
                o.Write((byte)16);
                o.Write((ushort)e.Message.Length);
                o.Write(Encoding.Unicode.GetBytes(e.Message));
                o.BVarChar("SQL Server stand-in");
                o.BVarChar("");
                o.Write(1);
            });
            o.Done(done, (ushort)(rpc ? 0x0003 : 0x0002), 0, 0);
        }
        if (!rpc && !failed) o.Done(0xFD, 0, 0, 0);
        if (!rpc) return;
        o.Write((byte)0x79);
        o.Write(0);
        o.Done(0xFE, (ushort)(failed ? 0x0002 : 0), 0xE0, 0);
    }

    /// <summary>
    /// Only the four types below are read; a parameter of any other type, such as a bool or decimal
    /// value, fails the whole request, whereas SQL Server accepts them.
    /// </summary>
    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: // INTN
                r.ReadByte();
                return r.ReadByte() switch { 0 => null, 1 => (long)r.ReadByte(), 2 => (long)r.ReadInt16(), 4 => (long)r.ReadInt32(), _ => r.ReadInt64() };
            case 0x6F: // DATETIMN: days since 1900, then 1/300 s
                r.ReadByte();
                if (r.ReadByte() == 0) return null;
                return Epoch.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
            case 0xE7: // NVARCHAR, PLP when its length is 0xFFFF
                ushort max = r.ReadUInt16();
                r.ReadBytes(5);
                if (max != 0xFFFF)
                {
                    ushort n = r.ReadUInt16();
                    return n == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(n));
                }
                if (r.ReadUInt64() == ulong.MaxValue) return null;
                MemoryStream text = new MemoryStream();
                for (uint chunk; (chunk = r.ReadUInt32()) != 0;) text.Write(r.ReadBytes((int)chunk));
                return Encoding.Unicode.GetString(text.ToArray());
            case 0x63: // NTEXT
                r.ReadInt32();
                r.ReadBytes(5);
                int length = r.ReadInt32();
                return length == -1 ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    void Execute(Tds o, string sql, List<SqliteParameter> parms, byte done)
    {
        // One SQLite connection behind one lock serves every client, so requests run one at a time
        // and the SQL is read as SQLite's dialect. SQL Server, unlike this stub, runs sessions
        // side by side on T-SQL, so statements SQLite lacks, such as TOP, fail here.
        lock (gate)
        {
            using SqliteCommand cmd = db.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parms);
            using SqliteDataReader r = cmd.ExecuteReader();
            do
                if (r.FieldCount > 0) Result(o, r, done);
            while (r.NextResult());
            ushort curCmd = sql.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant() switch
            {
                "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0
            };
            if (curCmd != 0) o.Done(done, 0x0011, curCmd, r.RecordsAffected);
        }
    }

    /// <summary>
    /// COLMETADATA, the rows and a DONE. Types come from the declared types, else from the first
    /// non-null value: i int, l bigint, f float, d datetime, s nvarchar(max).
    /// </summary>
    static void Result(Tds o, SqliteDataReader r, byte done)
    {
        // Columns go out only as int, bigint, float, datetime or nvarchar(max), chosen from
        // SQLite's declared type or from this result's values, whereas SQL Server sends each
        // column's own declared type.
        int n = r.FieldCount;
        string[] declared = Enumerable.Range(0, n).Select(i => r.GetDataTypeName(i).ToUpperInvariant()).ToArray();
        List<object[]> rows = new List<object[]>();
        while (r.Read())
        {
            object[] row = new object[n];
            r.GetValues(row);
            rows.Add(row);
        }
        char[] kinds = new char[n];
        for (int i = 0; i < n; i++)
        {
            string t = declared[i];
            object first = rows.Select(row => row[i]).FirstOrDefault(v => v != DBNull.Value);
            kinds[i] = t.Contains("INT") ? 'i' : t.Contains("DATE") ? 'd' : t.Contains("CHAR") || t.Contains("TEXT") || t.Contains("CLOB") ? 's'
                : t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB") ? 'f' : first is long ? 'i' : first is double ? 'f' : 's';
            if (kinds[i] == 'i' && rows.Any(row => row[i] is long v && (v < int.MinValue || v > int.MaxValue))) kinds[i] = 'l';
        }
        o.Write((byte)0x81);
        o.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            o.Write(0u);
            o.Write((ushort)0x0009);
            switch (kinds[i])
            {
                case 'i': o.Write(new byte[] { 0x26, 4 }); break;
                case 'l': o.Write(new byte[] { 0x26, 8 }); break;
                case 'f': o.Write(new byte[] { 0x6D, 8 }); break;
                case 'd': o.Write(new byte[] { 0x6F, 8 }); break;
                default: o.Write(new byte[] { 0xE7, 0xFF, 0xFF }); o.Write(Collation); break;
            }
            string name = r.GetName(i);
            o.BVarChar(name.Length > 128 ? name.Substring(0, 128) : name);
        }
        foreach (object[] row in rows)
        {
            o.Write((byte)0xD1);
            for (int i = 0; i < n; i++)
                WriteValue(o, kinds[i], row[i]);
        }
        o.Done(done, 0x0011, 0xC1, rows.Count);
    }

    static void WriteValue(Tds o, char kind, object v)
    {
        if (v == DBNull.Value)
        {
            if (kind == 's') o.Write(ulong.MaxValue);
            else o.Write((byte)0);
            return;
        }
        switch (kind)
        {
            case 'i': o.Write((byte)4); o.Write(Convert.ToInt32(v)); break;
            case 'l': o.Write((byte)8); o.Write(Convert.ToInt64(v)); break;
            case 'f': o.Write((byte)8); o.Write(Convert.ToDouble(v)); break;
            case 'd':
                DateTime t = Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                o.Write((byte)8);
                o.Write((t.Date - Epoch).Days);
                o.Write((uint)Math.Min(Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3), 25919999));
                break;
            default:
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                o.Write((ulong)text.Length);
                if (text.Length > 0)
                {
                    o.Write((uint)text.Length);
                    o.Write(text);
                }
                o.Write(0u);
                break;
        }
    }
    #endregion

    /// <summary>A TDS answer, built whole in memory before it is sent.</summary>
    sealed class Tds : BinaryWriter
    {
        public Tds() : base(new MemoryStream()) { }

        public byte[] ToArray() => ((MemoryStream)OutStream).ToArray();

        public void Reset() => OutStream.SetLength(0);

        public void WriteBig(ushort v)
        {
            Write((byte)(v >> 8));
            Write((byte)v);
        }

        public void BVarChar(string s)
        {
            Write((byte)s.Length);
            Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>A token with a u16 length before its body.</summary>
        public void Sized(byte token, Action body)
        {
            Write(token);
            long at = OutStream.Position;
            Write((ushort)0);
            body();
            long end = OutStream.Position;
            OutStream.Position = at;
            Write((ushort)(end - at - 2));
            OutStream.Position = end;
        }

        public void EnvChange(byte type, string now, string before) =>
            Sized(0xE3, () => { Write(type); BVarChar(now); BVarChar(before); });

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            Write(token);
            Write(status);
            Write(curCmd);
            Write(count);
        }
    }
}
