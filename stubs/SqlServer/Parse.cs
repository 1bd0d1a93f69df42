// T-SQL tokens, statements and types for the SQL Server stand-in.
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

enum K { Word, QId, Str, Num, Var, Op, Bin }

sealed class Tok
{
    public K K; public string V; public int P;
    public bool W(string w) => K == K.Word && string.Equals(V, w, StringComparison.OrdinalIgnoreCase);
    public bool O(string o) => K == K.Op && V == o;
    public bool Id => K == K.Word || K == K.QId;
    public string U => V.ToUpperInvariant();
    public override string ToString() => V;
}

/// <summary>An error as SQL Server reports it; Abort=false ends only the statement.</summary>
sealed class SqlErr : Exception
{
    public int Num; public byte Class; public bool Abort;
    public SqlErr(int num, string msg, byte cls = 16, bool abort = true) : base(msg) { Num = num; Class = cls; Abort = abort; }
    public static SqlErr Near(Tok t) => t == null ? new SqlErr(102, "Incorrect syntax near ''.", 15)
        : t.K == K.Word && Parser.Reserved.Contains(t.U) ? new SqlErr(156, $"Incorrect syntax near the keyword '{t.V}'.", 15)
        : new SqlErr(102, $"Incorrect syntax near '{t.V}'.", 15);
}

sealed class Stmt
{
    public string Kind;            // SQL, IF, BLOCK, PROC, VIEW, NOOP
    public List<Tok> T = new();
    public List<Stmt> Body;        // BLOCK statements, IF: [then]
    public Stmt Else;
    public string Src;             // PROC/VIEW: source text from CREATE to the end of the batch
}

static class Lexer
{
    static bool IdStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
    static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int d = 0;
                while (i < n)
                {
                    if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { d++; i += 2; }
                    else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { d--; i += 2; if (d == 0) break; }
                    else i++;
                }
                continue;
            }
            int st = i;
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c; var sb = new StringBuilder(); i++;
                while (true)
                {
                    if (i >= n)
                        throw new SqlErr(105, $"Unclosed quotation mark after the character string '{sb}'.", 15);
                    if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                r.Add(new Tok { K = c == '\'' ? K.Str : K.QId, V = sb.ToString(), P = st });
            }
            else if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                r.Add(new Tok { K = K.Bin, V = s.Substring(st + 2, i - st - 2), P = st });
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                r.Add(new Tok { K = K.Num, V = s.Substring(st, i - st), P = st });
            }
            else if (c == '@')
            {
                i++; if (i < n && s[i] == '@') i++;
                while (i < n && IdChar(s[i])) i++;
                r.Add(new Tok { K = K.Var, V = s.Substring(st, i - st), P = st });
            }
            else if (IdStart(c))
            {
                while (i < n && IdChar(s[i])) i++;
                r.Add(new Tok { K = K.Word, V = s.Substring(st, i - st), P = st });
            }
            else
            {
                // A currency sign before a number becomes a one-character operator here, while SQL
                // Server reads a literal such as $12.50 as one money constant.
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                // Of the compound assignment operators only += and -= lex as one token; SQL Server
                // also has *=, /=, %=, &=, ^= and |=, which here split into two operator tokens.
                if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "+=" or "-=") { r.Add(new Tok { K = K.Op, V = two, P = st }); i += 2; }
                else { r.Add(new Tok { K = K.Op, V = c.ToString(), P = st }); i++; }
            }
        }
        return r;
    }
}

static class Parser
{
    /// <summary>
    /// A statement without a semicolon ends only at one of these keywords, so WHILE, RETURN, PRINT
    /// and MERGE run on into the statement before them here, whereas SQL Server starts a new
    /// statement at each.
    /// </summary>
    public static readonly HashSet<string> StartKw = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","INSERT","UPDATE","DELETE","TRUNCATE","CREATE","ALTER","DROP","IF","ELSE","BEGIN","END","DECLARE",
        "SET","USE","EXEC","EXECUTE" };
    public static readonly HashSet<string> Reserved = new(StringComparer.OrdinalIgnoreCase) {
        "SELECT","INSERT","UPDATE","DELETE","TRUNCATE","CREATE","ALTER","DROP","IF","ELSE","BEGIN","END","DECLARE","SET",
        "USE","EXEC","EXECUTE","FROM","WHERE","AND","OR","NOT","INTO",
        "VALUES","ORDER","GROUP","BY","HAVING","ON","JOIN","AS","IN","LIKE","BETWEEN","IS","TABLE","UNION","NULL","TOP",
        "DISTINCT","PROCEDURE","PROC","VIEW","DATABASE","INNER","LEFT","RIGHT","OUTER","CASE","WHEN","THEN","WITH","EXISTS" };
    static readonly HashSet<string> Dangling = new(StringComparer.OrdinalIgnoreCase) {
        "WHERE","AND","OR","FROM","SET","VALUES","INTO","BY","ON","NOT","IN","LIKE","BETWEEN","SELECT","JOIN","IS","AS",
        "TABLE","UPDATE","DELETE","INSERT","ORDER","GROUP","HAVING","UNION","TOP","DISTINCT","WHEN","THEN","ELSE","CASE" };
    static readonly HashSet<string> NeedOperand = new(StringComparer.OrdinalIgnoreCase) {
        "WHERE","AND","OR","FROM","SET","ON","BY","INTO","VALUES","HAVING","SELECT","JOIN" };
    static readonly HashSet<string> NotOperand = new(StringComparer.OrdinalIgnoreCase) {
        "WHERE","FROM","AND","OR","ORDER","GROUP","HAVING","VALUES","INTO","SET","ON","JOIN","INSERT","UPDATE","DELETE","TABLE","BY","UNION" };

    public static List<Stmt> ParseBatch(string text, bool inProc = false) => ParseToks(Lexer.Lex(text), text, inProc);

    public static List<Stmt> ParseToks(List<Tok> t, string text, bool inProc)
    {
        var r = new List<Stmt>(); int i = 0;
        while (i < t.Count) { var s = One(t, ref i, !inProc && r.Count == 0, text); if (s != null) r.Add(s); }
        return r;
    }

    /// <summary>Index where the statement starting at i0 ends (a ';' or the next statement's first keyword).</summary>
    public static int ScanEnd(List<Tok> t, int i0)
    {
        int d = 0, cs = 0; bool seenSet = false, seenValues = false; string first = t[i0].U;
        for (int i = i0 + 1; i < t.Count; i++)
        {
            var x = t[i];
            if (x.O("(")) d++;
            else if (x.O(")")) d--;
            else if (x.W("CASE")) cs++;
            else if (x.W("END") && cs > 0) cs--;
            else if (d <= 0 && cs == 0)
            {
                if (x.O(";")) return i;
                if (x.W("VALUES")) seenValues = true;
                if (x.K != K.Word || !StartKw.Contains(x.V)) continue;
                string u = x.U; var prev = t[i - 1];
                if (u == "SELECT" && (prev.W("UNION") || prev.W("ALL") || prev.W("EXCEPT") || prev.W("INTERSECT"))) continue;
                if ((u == "SELECT" || u == "EXEC" || u == "EXECUTE") && first == "INSERT" && !seenValues) { seenValues = true; continue; }
                if (u == "SET" && (first == "UPDATE" || first == "ALTER") && !seenSet) { seenSet = true; continue; }
                if (u == "DROP" && first == "ALTER") continue;
                if (u == "IF" && (prev.W("PROCEDURE") || prev.W("PROC"))) continue;
                return i;
            }
        }
        return t.Count;
    }

    static Stmt One(List<Tok> t, ref int i, bool first, string text)
    {
        var x = t[i];
        if (x.O(";")) { i++; return null; }
        if (x.W("BEGIN"))
        {
            i++; var b = new Stmt { Kind = "BLOCK", Body = new() };
            while (i < t.Count && !t[i].W("END")) { var s = One(t, ref i, false, text); if (s != null) b.Body.Add(s); }
            if (i >= t.Count) throw SqlErr.Near(t[^1]);
            i++; return b;
        }
        if (x.W("IF"))
        {
            int e = ScanEnd(t, i);
            if (e == i + 1) throw SqlErr.Near(i + 1 < t.Count ? t[i + 1] : x);
            var s = new Stmt { Kind = "IF", T = t.GetRange(i + 1, e - i - 1) };
            CheckExpr(s.T, e < t.Count ? t[e] : null);
            i = e;
            if (i >= t.Count) throw SqlErr.Near(t[^1]);
            s.Body = new() { One(t, ref i, false, text) ?? new Stmt { Kind = "NOOP" } };
            while (i < t.Count && t[i].O(";")) i++;
            if (i < t.Count && t[i].W("ELSE"))
            {
                i++; if (i >= t.Count) throw SqlErr.Near(t[^1]);
                s.Else = One(t, ref i, false, text);
            }
            return s;
        }
        if (x.W("ELSE") || x.W("END")) throw SqlErr.Near(x);
        if (x.W("CREATE") || x.W("ALTER"))
        {
            int j = i + 1;
            if (j + 1 < t.Count && t[j].W("OR") && t[j + 1].W("ALTER")) j += 2;
            if (j < t.Count && (t[j].W("PROC") || t[j].W("PROCEDURE") || t[j].W("VIEW") || t[j].W("FUNCTION") || t[j].W("TRIGGER")))
            {
                string what = t[j].W("VIEW") ? "VIEW" : t[j].W("FUNCTION") ? "FUNCTION" : t[j].W("TRIGGER") ? "TRIGGER" : "PROCEDURE";
                if (!first) throw new SqlErr(111, what == "PROCEDURE" ? "'CREATE/ALTER PROCEDURE' must be the first statement in a query batch."
                    : $"'CREATE {what}' must be the first statement in a query batch.", 15);
                var s = new Stmt { Kind = what == "VIEW" ? "VIEW" : "PROC", T = t.GetRange(i, t.Count - i), Src = text.Substring(x.P) };
                i = t.Count; return s;
            }
        }
        int end = ScanEnd(t, i);
        var st = new Stmt { Kind = "SQL", T = t.GetRange(i, end - i) };
        Check(st.T, end < t.Count ? t[end] : null);
        i = end;
        return st;
    }

    /// <summary>Syntax checks SQL Server makes when it compiles the batch.</summary>
    static void Check(List<Tok> T, Tok next)
    {
        string k = T[0].U;
        if (k is "SELECT" or "INSERT" or "UPDATE" or "DELETE") CheckExpr(T, next);
        if (k == "INSERT")
        {
            int i = 1; if (i < T.Count && T[i].W("INTO")) i++;
            if (i >= T.Count || !T[i].Id || T[i].K == K.Word && Reserved.Contains(T[i].V)) throw SqlErr.Near(i < T.Count ? T[i] : next ?? T[^1]);
            while (i + 2 < T.Count && T[i + 1].O(".")) i += 2;
            i++;
            int ncols = -1;
            if (i < T.Count && T[i].O("(") && i + 1 < T.Count && !T[i + 1].W("SELECT"))
            {
                int e = Match(T, i); ncols = Split(T, i + 1, e).Count; i = e + 1;
            }
            if (i >= T.Count) throw SqlErr.Near(next ?? T[^1]);
            if (T[i].W("VALUES"))
            {
                i++;
                while (i < T.Count)
                {
                    if (!T[i].O("(")) throw SqlErr.Near(T[i]);
                    int e = Match(T, i); if (e >= T.Count) throw SqlErr.Near(T[^1]);
                    int nv = Split(T, i + 1, e).Count;
                    if (ncols >= 0 && nv > ncols) throw new SqlErr(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                    if (ncols >= 0 && nv < ncols) throw new SqlErr(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                    i = e + 1;
                    if (i < T.Count && T[i].O(",")) i++; else break;
                }
                if (i < T.Count) throw SqlErr.Near(T[i]);
            }
        }
    }

    static void CheckExpr(List<Tok> T, Tok next)
    {
        int d = 0;
        for (int i = 0; i < T.Count; i++)
        {
            if (T[i].O("(")) d++; else if (T[i].O(")")) { d--; if (d < 0) throw SqlErr.Near(T[i]); }
            if (T[i].K == K.Word && NeedOperand.Contains(T[i].V) && i + 1 < T.Count && T[i + 1].K == K.Word && NotOperand.Contains(T[i + 1].V)
                && !(T[i].W("DELETE") || (T[i].W("INSERT") && T[i + 1].W("INTO"))))
                throw SqlErr.Near(T[i + 1]);
        }
        var last = T[^1];
        if ((last.K == K.Word && Dangling.Contains(last.V)) || (last.K == K.Op && last.V != ")" && last.V != "*"))
            throw SqlErr.Near(next ?? last);
        if (d > 0) throw SqlErr.Near(next ?? last);
    }

    public static int Match(List<Tok> t, int i)
    {
        int d = 0;
        for (; i < t.Count; i++) { if (t[i].O("(")) d++; else if (t[i].O(")") && --d == 0) return i; }
        return t.Count;
    }

    /// <summary>Ranges [a,b) split at top-level commas.</summary>
    public static List<(int a, int b)> Split(List<Tok> t, int a, int b)
    {
        var r = new List<(int, int)>(); int d = 0, cs = 0, st = a;
        for (int i = a; i < b; i++)
        {
            if (t[i].O("(")) d++; else if (t[i].O(")")) d--;
            else if (t[i].W("CASE")) cs++; else if (t[i].W("END") && cs > 0) cs--;
            else if (d == 0 && cs == 0 && t[i].O(",")) { r.Add((st, i)); st = i + 1; }
        }
        if (b > st) r.Add((st, b));
        return r;
    }

    /// <summary>Reads a dotted name at i (db.schema.name, db..name); returns its parts and moves i past it.</summary>
    public static List<string> Name(List<Tok> t, ref int i)
    {
        var p = new List<string> { t[i].V }; i++;
        while (i < t.Count && t[i].O("."))
        {
            if (i + 1 < t.Count && t[i + 1].O(".")) { p.Add(""); i++; continue; }
            if (i + 1 < t.Count && t[i + 1].Id) { p.Add(t[i + 1].V); i += 2; } else break;
        }
        return p;
    }

    public static string TypeText(List<Tok> t, ref int i)
    {
        var sb = new StringBuilder(t[i].V); i++;
        if (i < t.Count && t[i].O("("))
        {
            int e = Match(t, i); sb.Append('(');
            for (int k = i + 1; k < e; k++) sb.Append(t[k].V);
            sb.Append(')'); i = e + 1;
        }
        return sb.ToString();
    }
}

/// <summary>A SQL Server data type: K is i(int) b(bit) d(decimal) f(float) t(datetime) g(guid) s(text) x(binary).</summary>
sealed class TypeI
{
    public char K; public int Size = 4, P = 18, S; public string Base, Decl;
    static readonly Dictionary<string, TypeI> cache = new();

    /// <summary>Accepts "decimal(25, 6)" as well as the stored form "decimal_25_6".</summary>
    public static TypeI Parse(string text)
    {
        lock (cache)
        {
            if (cache.TryGetValue(text, out var c)) return c;
            string d = text.ToLowerInvariant().Replace(" ", "").Replace("(", "_").Replace(",", "_").Replace(")", "").Replace("[", "").Replace("]", "");
            var parts = d.Split('_', StringSplitOptions.RemoveEmptyEntries);
            var ty = new TypeI { Base = parts.Length > 0 ? parts[0] : "", Decl = d };
            int Arg(int k, int def) => parts.Length > k && int.TryParse(parts[k], out var v) ? v : def;
            switch (ty.Base)
            {
                case "bigint": ty.K = 'i'; ty.Size = 8; break;
                case "int": case "integer": ty.K = 'i'; ty.Size = 4; break;
                case "smallint": ty.K = 'i'; ty.Size = 2; break;
                case "tinyint": ty.K = 'i'; ty.Size = 1; break;
                case "bit": ty.K = 'b'; break;
                case "decimal": case "numeric": case "dec": ty.K = 'd'; ty.P = Arg(1, 18); ty.S = Arg(2, 0); break;
                case "money": ty.K = 'd'; ty.P = 19; ty.S = 4; break;
                case "smallmoney": ty.K = 'd'; ty.P = 10; ty.S = 4; break;
                // real gets the same 'f' kind as float, so it keeps double precision here, while
                // SQL Server stores real in four bytes with single precision.
                case "float": case "real": case "double": ty.K = 'f'; break;
                case "datetime": case "datetime2": case "smalldatetime": case "date": case "datetimeoffset": ty.K = 't'; break;
                case "uniqueidentifier": ty.K = 'g'; break;
                // Binary types without a length get 8000 here; SQL Server gives 1 in a declaration
                // or column definition and 30 in CAST or CONVERT.
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": case "blob": ty.K = 'x'; ty.Size = Arg(1, 8000); break;
                // Character types without a length get 30 everywhere here; SQL Server uses 30 only
                // in CAST and CONVERT and 1 in declarations and column definitions.
                default: ty.K = 's'; ty.Size = parts.Length > 1 && parts[1] == "max" ? -1 : Arg(1, ty.Base is "char" or "varchar" or "nchar" or "nvarchar" ? 30 : -1); break;
            }
            return cache[text] = ty;
        }
    }

    public static readonly TypeI Int = Parse("int"), BigInt = Parse("bigint"), Bit = Parse("bit"), Float = Parse("float"),
        DateTime = Parse("datetime"), Guid = Parse("uniqueidentifier"), NVarChar = Parse("nvarchar(max)"), VarBinary = Parse("varbinary(max)"),
        Ident = Parse("numeric(38,0)"), SmallInt = Parse("smallint");
}

static class Cvt
{
    public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    const string Canon = "yyyy-MM-dd HH:mm:ss.fff";

    static SqlErr Conv(object v, TypeI t) => new SqlErr(245, $"Conversion failed when converting the varchar value '{v}' to data type {t.Base}.");

    /// <summary>Converts a value to a column or variable type the way SQL Server converts implicitly; returns what SQLite stores.</summary>
    public static object To(TypeI t, object v)
    {
        if (v == null || v is DBNull) return null;
        if (v is bool bo) v = bo ? 1L : 0L;
        if (v is int iv) v = (long)iv;
        if (v is decimal dm) v = dm == Math.Truncate(dm) && Math.Abs(dm) < long.MaxValue ? (long)dm : (double)dm;
        if (v is DateTime dt) v = dt.ToString(Canon, Inv);
        if (v is Guid gd) v = gd.ToString("D").ToUpperInvariant();
        switch (t.K)
        {
            case 'i':
                {
                    long r;
                    if (v is long l) r = l;
                    else if (v is double d) r = (long)Math.Truncate(d);
                    else if (v is string s) { if (!long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign, Inv, out r)) throw Conv(v, t); }
                    else throw Conv(v, t);
                    long max = t.Size == 8 ? long.MaxValue : t.Size == 4 ? int.MaxValue : t.Size == 2 ? short.MaxValue : 255;
                    long min = t.Size == 8 ? long.MinValue : t.Size == 4 ? int.MinValue : t.Size == 2 ? short.MinValue : 0;
                    if (r > max || r < min) throw new SqlErr(8115, $"Arithmetic overflow error converting expression to data type {t.Base}.");
                    return r;
                }
            case 'b':
                if (v is long lb) return lb != 0 ? 1L : 0L;
                if (v is double db) return db != 0 ? 1L : 0L;
                if (v is string sb)
                {
                    sb = sb.Trim();
                    if (sb.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                    if (sb.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                    if (double.TryParse(sb, NumberStyles.Float, Inv, out var n)) return n != 0 ? 1L : 0L;
                }
                throw Conv(v, t);
            case 'd':
                {
                    decimal m;
                    if (v is long l2) m = l2;
                    else if (v is double d2) m = (decimal)d2;
                    else if (v is string s2 && decimal.TryParse(s2.Trim(), NumberStyles.Float, Inv, out m)) { }
                    else throw new SqlErr(8114, $"Error converting data type varchar to {t.Base}.");
                    // Values are rounded to the scale but the precision is never checked, so 12345
                    // converts to decimal(3,0) here, where SQL Server raises arithmetic overflow
                    // error 8115.
                    m = Math.Round(m, Math.Min(t.S, 28), MidpointRounding.AwayFromZero);
                    return t.S == 0 && Math.Abs(m) < long.MaxValue ? (long)m : (double)m;
                }
            case 'f':
                if (v is long l3) return (double)l3;
                if (v is double) return v;
                if (v is string s3 && double.TryParse(s3.Trim(), NumberStyles.Float, Inv, out var f)) return f;
                throw new SqlErr(8114, $"Error converting data type varchar to float.");
            case 't':
                {
                    DateTime? r = v is string s4 ? ParseDate(s4) : v is long l4 ? new DateTime(1900, 1, 1).AddDays(l4) : v is double d4 ? new DateTime(1900, 1, 1).AddDays(d4) : null;
                    if (r == null) throw new SqlErr(241, "Conversion failed when converting date and/or time from character string.");
                    // The canonical format keeps three fractional digits and no offset, so
                    // datetime2 and datetimeoffset lose digits past milliseconds here, and
                    // datetimeoffset loses its offset; SQL Server keeps up to seven digits and the
                    // offset.
                    return (t.Base == "date" ? r.Value.Date : r.Value).ToString(Canon, Inv);
                }
            case 'g':
                if (v is string s5 && System.Guid.TryParse(s5.Trim(), out var g)) return g.ToString("D").ToUpperInvariant();
                if (v is byte[] gb && gb.Length == 16) return new Guid(gb).ToString("D").ToUpperInvariant();
                throw new SqlErr(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
            case 'x':
                // A string becomes its UTF-8 bytes whatever its type; SQL Server turns nvarchar
                // into UTF-16 bytes and varchar into bytes of its code page.
                return v is string s6 ? Encoding.UTF8.GetBytes(s6) : v;
            default:
                // Floats become text with up to 15 significant digits here; SQL Server's implicit
                // float-to-string conversion gives at most six, in scientific notation when
                // needed, so 1234567.0 becomes 1.23457e+006 there.
                return v switch { long l5 => l5.ToString(Inv), double d5 => d5.ToString("G15", Inv), byte[] b5 => "0x" + System.Convert.ToHexString(b5), _ => v.ToString() };
        }
    }

    static readonly System.Text.RegularExpressions.Regex DateRx = new(
        @"^(\d{1,4})([-/.])(\d{1,2})\2(\d{1,4})(?:(?:\s+|T)(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.:](\d{1,7}))?)?\s*([AaPp][Mm])?)?$");
    static readonly System.Text.RegularExpressions.Regex CompactRx = new(@"^(\d{4})(\d\d)(\d\d)(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.:](\d{1,7}))?)?)?$");

    public static DateTime? ParseDate(string s)
    {
        s = s.Trim();
        int y, mo, d; System.Text.RegularExpressions.GroupCollection g; int tg;
        var m = DateRx.Match(s);
        if (m.Success)
        {
            g = m.Groups; tg = 5;
            string a = g[1].Value, b = g[3].Value, c = g[4].Value;
            if (a.Length >= 3) { y = int.Parse(a); mo = int.Parse(b); d = int.Parse(c); }
            else
            {
                y = int.Parse(c); if (c.Length <= 2) y += y < 50 ? 2000 : 1900;
                mo = int.Parse(a); d = int.Parse(b);   // us_english: mdy
            }
        }
        else if ((m = CompactRx.Match(s)).Success) { g = m.Groups; tg = 4; y = int.Parse(g[1].Value); mo = int.Parse(g[2].Value); d = int.Parse(g[3].Value); }
        else if (s.Length > 0 && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var any)) return any;
        else return null;
        int h = g[tg].Success ? int.Parse(g[tg].Value) : 0, mi = g[tg + 1].Success ? int.Parse(g[tg + 1].Value) : 0;
        int se = g[tg + 2].Success ? int.Parse(g[tg + 2].Value) : 0;
        double ms = g[tg + 3].Success ? double.Parse("0." + g[tg + 3].Value, Inv) * 1000 : 0;
        if (tg == 5 && g[9].Success) { bool pm = char.ToLower(g[9].Value[0]) == 'p'; if (h == 12) h = 0; if (pm) h += 12; }
        // The 1753 lower bound applies to every date type here, whereas SQL Server accepts years
        // from 1 for date, datetime2 and datetimeoffset and limits smalldatetime to 1900 through
        // 2079.
        if (mo < 1 || mo > 12 || d < 1 || d > DateTime.DaysInMonth(Math.Clamp(y, 1, 9999), mo) || y < 1753 || y > 9999 || h > 23 || mi > 59 || se > 59)
            throw new SqlErr(242, "The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.");
        // Milliseconds round to the nearest whole one, while SQL Server's datetime rounds to .000,
        // .003 or .007 seconds, so .002 stays .002 here but becomes .003 there.
        return new DateTime(y, mo, d, h, mi, se).AddMilliseconds(Math.Round(ms));
    }

    public static DateTime? ParseDateSafe(string s)
    {
        if (!s.Any(char.IsDigit) || s.Trim().All(char.IsDigit) && s.Trim().Length != 8) return null;
        try { return ParseDate(s); } catch (SqlErr) { return null; }
    }

    public static bool IsCanonDate(string s) => s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[19] == '.' && char.IsDigit(s[0]);
    public static string Canonical(DateTime d) => d.ToString(Canon, Inv);

    /// <summary>CONVERT(type, value[, style]).</summary>
    public static object Convert(string type, object v, object style)
    {
        var t = TypeI.Parse(type);
        if (v == null || v is DBNull) return null;
        if (t.K != 's') return To(t, v);
        if (v is string s && IsCanonDate(s) || style != null && style is not DBNull && v is string s2 && ParseDate(s2) != null)
        {
            var d = ParseDate((string)v).Value; int st = style == null || style is DBNull ? 0 : System.Convert.ToInt32(style);
            string h12 = (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2), ampm = d.Hour < 12 ? "AM" : "PM";
            // Styles not listed, such as 102, 106, 107 and 113, fall to the style 0 layout here,
            // while SQL Server gives each its own format.
            string r = st switch
            {
                1 => d.ToString("MM/dd/yy", Inv), 101 => d.ToString("MM/dd/yyyy", Inv), 3 => d.ToString("dd/MM/yy", Inv), 103 => d.ToString("dd/MM/yyyy", Inv),
                104 => d.ToString("dd.MM.yyyy", Inv), 105 => d.ToString("dd-MM-yyyy", Inv), 108 => d.ToString("HH:mm:ss", Inv), 110 => d.ToString("MM-dd-yyyy", Inv),
                111 => d.ToString("yyyy/MM/dd", Inv), 11 => d.ToString("yy/MM/dd", Inv), 112 => d.ToString("yyyyMMdd", Inv), 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
                121 => d.ToString(Canon, Inv), 126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv), 23 => d.ToString("yyyy-MM-dd", Inv),
                _ => $"{d.ToString("MMM", Inv)} {d.Day,2} {d.Year} {h12}:{d:mm}{ampm}"
            };
            return t.Size > 0 && r.Length > t.Size ? r.Substring(0, t.Size) : r;
        }
        var o = (string)To(t, v);
        return t.Size > 0 && o.Length > t.Size ? o.Substring(0, t.Size) : o;
    }
}
