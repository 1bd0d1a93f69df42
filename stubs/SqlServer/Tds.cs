// TDS 7.4 for the SQL Server stand-in: PRELOGIN, LOGIN7, SQL batches, RPC, attention; results as tokens.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

sealed class TdsConn : IOut
{
    readonly Stream net; readonly Session s = new();
    int packetSize = 4096; byte packetId;
    MemoryStream o = new(); BinaryWriter w;
    bool inRpc, errPending, anyError, rowsWritten; long lastDone = -1;
    static readonly byte[] Collation = { 0x0A, 0x0C, 0xD0, 0x00, 0x00 };   // Modern_Spanish_CI_AS

    public TdsConn(TcpClient c) { net = c.GetStream(); s.Out = this; w = new BinaryWriter(o); }

    public void Serve()
    {
        while (true)
        {
            var (type, status, d) = Read();
            if (d == null) return;
            Begin();
            switch (type)
            {
                case 0x12: PreLogin(); break;
                case 0x10: if (!Login(d)) { Flush(); return; } break;
                // Every batch from every connection runs under Engine.Lock, one at a time, whereas
                // SQL Server runs sessions concurrently under its own locking.
                case 0x01: Reset(status); lock (Engine.Lock) Engine.RunBatch(s, Encoding.Unicode.GetString(d, Headers(d), d.Length - Headers(d))); Finish(); break;
                case 0x03: Reset(status); Rpc(d); break;
                // Attention is read only after the previous request has finished, so it cancels
                // nothing and just gets the acknowledging DONE; SQL Server stops the request that
                // is still running.
                case 0x06: Done(0xFD, 0x20, 0); break;
                default: Done(0xFD, 0, 0); break;
            }
            Flush();
        }
    }

    (int, int, byte[]) Read()
    {
        var msg = new MemoryStream(); var h = new byte[8]; int type = 0, status0 = -1;
        while (true)
        {
            if (!Fill(h)) return (0, 0, null);
            int len = h[2] << 8 | h[3]; var body = new byte[len - 8];
            if (!Fill(body)) return (0, 0, null);
            msg.Write(body); type = h[0]; if (status0 < 0) status0 = h[1];
            if ((h[1] & 1) != 0) return (type, status0, msg.ToArray());
        }
    }

    bool Fill(byte[] b)
    {
        for (int n = 0; n < b.Length;) { int r = net.Read(b, n, b.Length - n); if (r <= 0) return false; n += r; }
        return true;
    }

    static int Headers(byte[] d) { if (d.Length < 4) return 0; int n = BitConverter.ToInt32(d, 0); return n >= 4 && n <= d.Length && n < 1024 ? n : 0; }

    void Begin() { o.SetLength(0); errPending = anyError = false; lastDone = -1; }

    void Flush()
    {
        var data = o.ToArray(); int max = packetSize - 8, pos = 0;
        do
        {
            int n = Math.Min(max, data.Length - pos); bool last = pos + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = 4; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[5] = 51; p[6] = ++packetId;
            Array.Copy(data, pos, p, 8, n); net.Write(p); pos += n;
        } while (pos < data.Length);
        net.Flush();
    }

    void Reset(int status)
    {
        // A reset here only restores the login database and clears Identity. SQL Server's reset
        // also clears other session state, such as temporary tables and SET options.
        if ((status & 0x18) == 0) return;
        string old = s.Db; s.Db = s.LoginDb; s.Identity = null;
        Env(18, new byte[0], new byte[0]);
        if (old != s.Db) Database(s.Db);
    }

    // ---------- writing ----------
    void BVar(BinaryWriter x, string v) { x.Write((byte)v.Length); x.Write(Encoding.Unicode.GetBytes(v)); }
    void UVar(BinaryWriter x, string v) { x.Write((ushort)v.Length); x.Write(Encoding.Unicode.GetBytes(v)); }

    void Token(byte type, Action<BinaryWriter> body)
    {
        var m = new MemoryStream(); var x = new BinaryWriter(m); body(x); x.Flush();
        w.Write(type); w.Write((ushort)m.Length); w.Write(m.ToArray()); w.Flush();
    }

    void Env(byte type, byte[] nu, byte[] old) => Token(0xE3, x => { x.Write(type); x.Write((byte)nu.Length); x.Write(nu); x.Write((byte)old.Length); x.Write(old); });
    void EnvStr(byte type, string nu, string old) => Token(0xE3, x => { x.Write(type); BVar(x, nu); BVar(x, old); });

    void Done(byte token, int status, long count)
    {
        w.Write(token); w.Flush(); lastDone = o.Position;   // CurCmd: 0xC1 after a result set (not counted as records affected), else 0xC3
        w.Write((ushort)status); w.Write((ushort)(rowsWritten ? 0xC1 : 0xC3)); w.Write(count); w.Flush();
        rowsWritten = false;
    }

    public void Done(long count, bool hasCount)
    {
        Done(inRpc ? (byte)0xFF : (byte)0xFD, 0x01 | (hasCount ? 0x10 : 0) | (errPending ? 0x02 : 0), count);
        errPending = false;
    }

    void Finish()
    {
        if (lastDone >= 0 && lastDone + 12 == o.Position && !errPending)
        {
            o.Position = lastDone; var st = new byte[2]; o.Read(st, 0, 2);
            o.Position = lastDone; w.Write((ushort)((st[0] | st[1] << 8) & ~1)); w.Flush(); o.Position = o.Length;
        }
        else Done(0xFD, anyError ? 0x02 : 0, 0);
    }

    public void Error(SqlErr e)
    {
        // The server name is always localhost, and the state and line number are always 1,
        // whatever line of the batch failed. SQL Server reports its own name and the failing line.
        Token(0xAA, x => { x.Write(e.Num); x.Write((byte)1); x.Write(e.Class); UVar(x, e.Message); BVar(x, "localhost"); BVar(x, ""); x.Write(1); });
        errPending = anyError = true;
    }

    public void Database(string db) => EnvStr(1, db, "master");

    public void Result(List<Col> cols, List<object[]> rows)
    {
        var plp = new bool[cols.Count];
        for (int i = 0; i < cols.Count; i++)
            plp[i] = cols[i].T.K is 's' or 'x' && rows.Any(r => r[i] is string str && str.Length > 4000 || r[i] is byte[] b && b.Length > 8000);
        rowsWritten = true;
        w.Write((byte)0x81); w.Write((ushort)cols.Count);
        for (int i = 0; i < cols.Count; i++)
        {
            var t = cols[i].T; w.Write(0); w.Write((ushort)0x0009);
            switch (t.K)
            {
                case 'i': w.Write((byte)0x26); w.Write((byte)t.Size); break;
                case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                case 'f': w.Write((byte)0x6D); w.Write((byte)8); break;
                case 'd': w.Write((byte)0x6A); w.Write((byte)DecLen(t.P)); w.Write((byte)Math.Min(t.P, 38)); w.Write((byte)t.S); break;
                case 't': w.Write((byte)0x6F); w.Write((byte)8); break;
                case 'g': w.Write((byte)0x24); w.Write((byte)16); break;
                case 'x': w.Write((byte)0xA5); w.Write((ushort)(plp[i] ? 0xFFFF : 8000)); break;
                // Text columns of any declared type go out as nvarchar. Each text or binary
                // column's length is 8000 or max, chosen from the rows being sent rather than from
                // the column's declaration as in SQL Server.
                default: w.Write((byte)0xE7); w.Write((ushort)(plp[i] ? 0xFFFF : 8000)); w.Write(Collation); break;
            }
            BVar(w, cols[i].Name ?? "");
        }
        foreach (var r in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i].T, Norm(cols[i].T, r[i]), plp[i]);
        }
        w.Flush();
    }

    static int DecLen(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;

    static object Norm(TypeI t, object v)
    {
        if (v == null) return null;
        try
        {
            switch (t.K)
            {
                case 'i': case 'b': return Convert.ToInt64(Cvt.To(t.K == 'b' ? TypeI.Bit : TypeI.BigInt, v));
                case 'f': return Convert.ToDouble(Cvt.To(TypeI.Float, v));
                case 'd': return v is string str ? decimal.Parse(str, System.Globalization.NumberStyles.Float, Cvt.Inv) : Convert.ToDecimal(v);
                case 't': return v is string ds ? Cvt.ParseDate(ds) : new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
                case 'g': return v is byte[] gb ? new Guid(gb) : Guid.Parse(v.ToString());
                case 'x': return v is byte[] ? v : Encoding.UTF8.GetBytes(v.ToString());
                default: return Cvt.To(TypeI.NVarChar, v);
            }
        }
        catch { return null; }
    }

    void Value(TypeI t, object v, bool plp)
    {
        if (v == null)
        {
            if (t.K is 's' or 'x') { if (plp) w.Write(ulong.MaxValue); else w.Write((ushort)0xFFFF); }
            else w.Write((byte)0);
            return;
        }
        switch (t.K)
        {
            case 'i':
                long l = (long)v; w.Write((byte)t.Size);
                if (t.Size == 1) w.Write((byte)l); else if (t.Size == 2) w.Write((short)l); else if (t.Size == 4) w.Write((int)l); else w.Write(l);
                break;
            case 'b': w.Write((byte)1); w.Write((byte)((long)v != 0 ? 1 : 0)); break;
            case 'f': w.Write((byte)8); w.Write((double)v); break;
            case 'd':
                {
                    decimal m = Math.Round((decimal)v, Math.Min(t.S, 28), MidpointRounding.AwayFromZero); int len = DecLen(t.P);
                    var mag = BigInteger.Abs(BigInteger.Parse(m.ToString("F" + t.S, Cvt.Inv).Replace(".", ""), Cvt.Inv)).ToByteArray(isUnsigned: true);
                    w.Write((byte)len); w.Write((byte)(m < 0 ? 0 : 1));
                    for (int k = 0; k < len - 1; k++) w.Write(k < mag.Length ? mag[k] : (byte)0);
                    break;
                }
            case 't':
                {
                    var d = (DateTime)v; int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    w.Write((byte)8); w.Write(days); w.Write((uint)ticks); break;
                }
            case 'g': w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); break;
            default:
                {
                    var b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                    if (plp) { w.Write((ulong)b.Length); if (b.Length > 0) { w.Write(b.Length); w.Write(b); } w.Write(0); }
                    else { w.Write((ushort)b.Length); w.Write(b); }
                    break;
                }
        }
    }

    // ---------- messages ----------
    void PreLogin()
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator
        byte[] opts = { 0, 1, 2, 3, 4 }; int[] lens = { 6, 1, 1, 0, 1 };
        int off = opts.Length * 5 + 1; var hdr = new MemoryStream(); var body = new MemoryStream();
        for (int i = 0; i < opts.Length; i++) { hdr.WriteByte(opts[i]); hdr.WriteByte((byte)(off >> 8)); hdr.WriteByte((byte)off); hdr.WriteByte(0); hdr.WriteByte((byte)lens[i]); off += lens[i]; }
        hdr.WriteByte(0xFF);
        // Encryption is never offered, so a client that requires it cannot connect, while SQL
        // Server negotiates TLS.
        body.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }); body.WriteByte(2); body.WriteByte(0); body.WriteByte(0);
        w.Write(hdr.ToArray()); w.Write(body.ToArray()); w.Flush();
    }

    static string Str(byte[] d, int at)
    {
        int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2);
        return len == 0 || off + len * 2 > d.Length ? "" : Encoding.Unicode.GetString(d, off, len * 2);
    }

    bool Login(byte[] d)
    {
        int ps = BitConverter.ToInt32(d, 8);
        // No password is read or checked; the user name is only recorded. Every login therefore
        // succeeds when the database exists, where SQL Server authenticates the login.
        s.User = Str(d, 40); string db = Str(d, 68);
        if (db == "") db = "master";
        string actual;
        lock (Engine.Lock) actual = Engine.DbName(db);
        if (actual == null)
        {
            Error(new SqlErr(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.", 11));
            Error(new SqlErr(18456, $"Login failed for user '{s.User}'.", 14));
            Done(0xFD, 0x02, 0);
            return false;
        }
        s.Db = s.LoginDb = actual;
        EnvStr(1, actual, "master");
        Env(7, Collation, new byte[0]);
        EnvStr(2, "us_english", "");
        Token(0xAD, x => { x.Write((byte)1); x.Write(new byte[] { 0x74, 0, 0, 4 }); BVar(x, "Microsoft SQL Server"); x.Write(new byte[] { 15, 0, 0x07, 0xD0 }); });
        packetSize = ps >= 512 && ps <= 32767 ? ps : 4096;
        EnvStr(4, packetSize.ToString(), "4096");
        Done(0xFD, 0, 0);
        return true;
    }

    void Rpc(byte[] d)
    {
        int p = Headers(d);
        while (p < d.Length)
        {
            string name; int nlen = BitConverter.ToUInt16(d, p); p += 2;
            // Of the numbered system procedures only id 10 is mapped, to sp_executesql. Any other
            // id is passed on as an ordinary procedure named like sp_13, where SQL Server would
            // run its built-in procedure for that id.
            if (nlen == 0xFFFF) { int id = BitConverter.ToUInt16(d, p); p += 2; name = id == 10 ? "sp_executesql" : "sp_" + id; }
            else { name = Encoding.Unicode.GetString(d, p, nlen * 2); p += nlen * 2; }
            p += 2;   // option flags
            var args = new List<(string n, object v, TypeI t)>();
            while (p < d.Length && d[p] != 0xFF && d[p] != 0x80 && d[p] != 0xFE)
            {
                int l = d[p++]; string pn = Encoding.Unicode.GetString(d, p, l * 2); p += l * 2; p++;   // status flags
                var v = Param(d, ref p, out var ty);
                args.Add((pn == "" ? null : pn, v, ty));
            }
            if (p < d.Length) p++;
            inRpc = true; errPending = false; anyError = false;
            lock (Engine.Lock)
            {
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && args.Count > 0)
                {
                    var sc = new Scope(); var decl = Engine.DeclParams(args.Count > 1 ? args[1].v as string : null);
                    foreach (var a in args.Skip(2))
                    {
                        if (a.n == null) continue;
                        string vn = a.n.TrimStart('@'); var t = decl.FirstOrDefault(x => x.Item1.Equals(vn, StringComparison.OrdinalIgnoreCase)).Item2 ?? a.t;
                        object val; try { val = Cvt.To(t, a.v); } catch (SqlErr) { val = a.v; }
                        sc.Vars[vn] = (t, val);
                    }
                    Engine.RunBatch(s, Convert.ToString(args[0].v) ?? "", sc);
                }
                else
                {
                    string proc = name; var toks = SafeLex(name);
                    if (toks != null && toks.Count > 0 && toks[0].Id) { int i = 0; var parts = Parser.Name(toks, ref i); if (i == toks.Count) proc = parts[^1]; }
                    Engine.CallProc(s, proc, args);
                }
            }
            inRpc = false;
            if (!anyError) w.Write(new byte[] { 0x79, 0, 0, 0, 0 });
            Done(0xFE, (anyError ? 0x02 : 0) | (p < d.Length ? 1 : 0), 0);
        }
    }

    static List<Tok> SafeLex(string s) { try { return Lexer.Lex(s); } catch (SqlErr) { return null; } }

    static object Param(byte[] d, ref int p, out TypeI ty)
    {
        byte t = d[p++]; ty = TypeI.NVarChar;
        int fixedLen = t switch { 0x1F => 0, 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4, 0x7F or 0x3E or 0x3D or 0x3C => 8, _ => -1 };
        int len;
        if (fixedLen >= 0) { len = fixedLen; t = t switch { 0x30 or 0x34 or 0x38 or 0x7F => (byte)0x26, 0x32 => (byte)0x68, 0x3B or 0x3E => (byte)0x6D, 0x3A or 0x3D => (byte)0x6F, 0x1F => (byte)0x1F, _ => (byte)0x6E }; }
        else if (t is 0x26 or 0x68 or 0x6D or 0x6F or 0x6E or 0x24) { p++; len = d[p++]; }
        else if (t is 0x6A or 0x6C)
        {
            p++; int prec = d[p++], scale = d[p++]; len = d[p++]; ty = TypeI.Parse($"decimal({prec},{scale})");
            if (len == 0) return null;
            bool pos = d[p] == 1; var mag = new BigInteger(d.AsSpan(p + 1, len - 1), isUnsigned: true); p += len;
            var m = (decimal)mag / (decimal)BigInteger.Pow(10, scale); return pos ? m : -m;
        }
        else if (t == 0x28) { len = d[p++]; ty = TypeI.DateTime; if (len == 0) return null; int days = d[p] | d[p + 1] << 8 | d[p + 2] << 16; p += 3; return new DateTime(1, 1, 1).AddDays(days); }
        else if (t is 0x29 or 0x2A or 0x2B)
        {
            int scale = d[p++]; len = d[p++]; if (len == 0) return null;
            int tl = t == 0x29 ? len : t == 0x2A ? len - 3 : len - 5; ulong tv = 0;
            for (int k = tl - 1; k >= 0; k--) tv = tv << 8 | d[p + k];
            var time = TimeSpan.FromTicks((long)(tv * (ulong)Math.Pow(10, 7 - scale)));
            if (t == 0x29) { p += len; return time.ToString(@"hh\:mm\:ss"); }
            int days = d[p + tl] | d[p + tl + 1] << 8 | d[p + tl + 2] << 16; p += len; ty = TypeI.DateTime;
            return new DateTime(1, 1, 1).AddDays(days).Add(time);
        }
        else if (t is 0xA7 or 0xAF or 0xE7 or 0xEF or 0xA5 or 0xAD)
        {
            int max = BitConverter.ToUInt16(d, p); p += 2; bool text = t is not (0xA5 or 0xAD); if (text) p += 5;
            byte[] b;
            if (max == 0xFFFF)
            {
                ulong total = BitConverter.ToUInt64(d, p); p += 8;
                if (total == ulong.MaxValue) b = null;
                else { var ms = new MemoryStream(); while (true) { int c = BitConverter.ToInt32(d, p); p += 4; if (c == 0) break; ms.Write(d, p, c); p += c; } b = ms.ToArray(); }
            }
            else { int l = BitConverter.ToUInt16(d, p); p += 2; if (l == 0xFFFF) b = null; else { b = d.AsSpan(p, l).ToArray(); p += l; } }
            if (!text) { ty = TypeI.VarBinary; return b; }
            return b == null ? null : t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
        }
        else if (t is 0x23 or 0x63 or 0x22)
        {
            p += 4; if (t != 0x22) p += 5; int l = BitConverter.ToInt32(d, p); p += 4;
            if (l < 0) return null; var b = d.AsSpan(p, l).ToArray(); p += l;
            if (t == 0x22) { ty = TypeI.VarBinary; return b; }
            return t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
        }
        else throw new SqlErr(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t:X2} is not supported by this stand-in.");
        int at = p; p += len;
        if (len == 0) { ty = t switch { 0x26 => TypeI.Int, 0x68 => TypeI.Bit, 0x6D => TypeI.Float, 0x6F => TypeI.DateTime, 0x24 => TypeI.Guid, _ => TypeI.NVarChar }; return null; }
        switch (t)
        {
            case 0x26:
                ty = len == 8 ? TypeI.BigInt : TypeI.Int;
                return len switch { 1 => (long)d[at], 2 => (long)BitConverter.ToInt16(d, at), 4 => (long)BitConverter.ToInt32(d, at), _ => BitConverter.ToInt64(d, at) };
            case 0x68: ty = TypeI.Bit; return d[at] != 0 ? 1L : 0L;
            case 0x6D: ty = TypeI.Float; return len == 4 ? (double)BitConverter.ToSingle(d, at) : BitConverter.ToDouble(d, at);
            case 0x6F:
                ty = TypeI.DateTime;
                return len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, at)).AddMinutes(BitConverter.ToUInt16(d, at + 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, at + 4) / 0.3));
            case 0x6E:
                ty = TypeI.Parse("money");
                return len == 4 ? BitConverter.ToInt32(d, at) / 10000m : ((long)BitConverter.ToInt32(d, at) << 32 | BitConverter.ToUInt32(d, at + 4)) / 10000m;
            case 0x24: ty = TypeI.Guid; return new Guid(d.AsSpan(at, 16));
            default: return null;
        }
    }
}
