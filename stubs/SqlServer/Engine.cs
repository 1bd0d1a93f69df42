// Runs T-SQL batches and procedures for the SQL Server stand-in, one SQLite file per database.
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Col { public string Name; public TypeI T; }

interface IOut
{
    void Result(List<Col> cols, List<object[]> rows);
    void Done(long count, bool hasCount);
    void Error(SqlErr e);
    void Database(string db);
}

sealed class Session
{
    public string Db = "master", LoginDb = "master", User = "sa";
    public object Identity; public bool Script;
    public IOut Out;
}

sealed class Scope { public Dictionary<string, (TypeI T, object V)> Vars = new(StringComparer.OrdinalIgnoreCase); }

static class Engine
{
    public static readonly object Lock = new();
    public static Session S;                 // the session running now (under Lock)
    static string dir;
    static readonly Dictionary<string, SqliteConnection> conns = new(StringComparer.OrdinalIgnoreCase);
    const string Ext = ".sqlite";
    static readonly HashSet<int> AlreadyExists = new() { 1801, 2714, 2705, 1781, 15578, 15232, 15282 };

    public static void Init(string folder) { dir = folder; Directory.CreateDirectory(dir); Open("master", true); }

    // ---------- databases ----------
    public static List<string> DbNames() =>
        Directory.GetFiles(dir, "*" + Ext).Select(f => Path.GetFileName(f)[..^Ext.Length]).OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : n).ToList();
    public static string DbName(string name) => DbNames().FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));

    public static SqliteConnection Open(string name, bool create = false)
    {
        string actual = DbName(name);
        if (actual == null && !create) throw new SqlErr(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        actual ??= name;
        if (conns.TryGetValue(actual, out var c)) return c;
        c = new SqliteConnection("Data Source=" + Path.Combine(dir, actual + Ext));
        c.Open();
        c.CreateFunction("__getdate", (Func<object[], object>)(_ => Cvt.Canonical(DateTime.Now)));
        c.CreateFunction("__newid", (Func<object[], object>)(_ => Guid.NewGuid().ToString("D").ToUpperInvariant()));
        c.CreateFunction("__cv", (Func<object[], object>)(a => F(() => Cvt.To(TypeI.Parse((string)a[0]), a[1]))));
        c.CreateFunction("__convert", (Func<object[], object>)(a => F(() => Cvt.Convert((string)a[0], a[1], a.Length > 2 ? a[2] : null))));
        Exec(c, @"CREATE TABLE IF NOT EXISTS __procs(name TEXT COLLATE NOCASE PRIMARY KEY, src TEXT);
            CREATE TABLE IF NOT EXISTS __ident(tbl TEXT COLLATE NOCASE PRIMARY KEY, col TEXT, seed INTEGER, inc INTEGER, cur INTEGER);
            CREATE TABLE IF NOT EXISTS __defaults(tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, name TEXT COLLATE NOCASE, expr TEXT);
            CREATE TABLE IF NOT EXISTS __keys(name TEXT COLLATE NOCASE PRIMARY KEY, kind TEXT);");
        return conns[actual] = c;
    }

    static object F(Func<object> f)
    {
        try { return f(); } catch (SqlErr e) { throw new Exception($"#{e.Num}#{e.Message}"); }
    }

    static SqliteConnection C => Open(S.Db);
    static void Exec(SqliteConnection c, string sql) { using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }

    static SqliteCommand Cmd(string sql, IEnumerable<string> vars, Scope sc, params (string, object)[] extra)
    {
        var cmd = C.CreateCommand(); cmd.CommandText = sql;
        foreach (var v in vars ?? Enumerable.Empty<string>())
            cmd.Parameters.AddWithValue("@" + v, (v == "__identity" ? S.Identity : Store(sc.Vars[v].V)) ?? DBNull.Value);
        foreach (var (n, v) in extra) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        return cmd;
    }
    static object Store(object v) => v is decimal m ? (double)m : v is bool b ? (b ? 1L : 0L) : v;

    static List<object[]> Rows(SqliteCommand cmd, List<string> decl = null, List<string> names = null)
    {
        using (cmd)
        using (var r = cmd.ExecuteReader())
        {
            var rows = new List<object[]>();
            void Meta() { if (names != null && names.Count == 0) for (int i = 0; i < r.FieldCount; i++) { names.Add(r.GetName(i)); string d = null; try { d = r.GetDataTypeName(i); } catch { } decl.Add(d); } }
            while (r.Read())
            {
                Meta();
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                rows.Add(row);
            }
            Meta();
            return rows;
        }
    }
    static List<object[]> Q(string sql, params (string, object)[] p) => Rows(Cmd(sql, null, null, p));
    static object Scalar(string sql, params (string, object)[] p) { var r = Q(sql, p); return r.Count > 0 ? r[0][0] : null; }
    static int NonQuery(string sql, Tr tr = null, Scope sc = null, params (string, object)[] p) { using var c = Cmd(sql, tr?.Vars, sc, p); return c.ExecuteNonQuery(); }

    // ---------- entry points ----------
    public static void RunBatch(Session s, string sql, Scope sc = null)
    {
        S = s; sc ??= new Scope();
        try
        {
            var stmts = Parser.ParseBatch(sql);
            foreach (var st in stmts) Run(st, sc);
        }
        catch (SqlErr e) { s.Out.Error(e); }
        catch (Exception e) { s.Out.Error(new SqlErr(50000, e.Message)); }
    }

    public static void CallProc(Session s, string name, List<(string n, object v, TypeI t)> args)
    {
        S = s;
        try { Call(name, args); }
        catch (SqlErr e) { s.Out.Error(e); }
        catch (Exception e) { s.Out.Error(new SqlErr(50000, e.Message)); }
    }

    static void Run(Stmt st, Scope sc)
    {
        try
        {
            try
            {
                switch (st.Kind)
                {
                    case "BLOCK": foreach (var b in st.Body) Run(b, sc); break;
                    case "IF": if (Bool(st.T, sc)) Run(st.Body[0], sc); else if (st.Else != null) Run(st.Else, sc); break;
                    case "PROC": CreateProc(st); break;
                    case "VIEW": CreateView(st, sc); break;
                    case "SQL": Sql(st.T, sc); break;
                }
            }
            catch (SqliteException e) { throw Map(e); }
        }
        catch (SqlErr e) when (!e.Abort || S.Script && AlreadyExists.Contains(e.Num)) { S.Out.Error(e); S.Out.Done(0, false); }
    }

    static SqlErr Map(SqliteException ex)
    {
        string m = ex.Message; var mm = Regex.Match(m, "^SQLite Error \\d+: '(.*)'\\.?$", RegexOptions.Singleline);
        if (mm.Success) m = mm.Groups[1].Value;
        Match g;
        if ((g = Regex.Match(m, "#(\\d+)#(.*)", RegexOptions.Singleline)).Success) return new SqlErr(int.Parse(g.Groups[1].Value), g.Groups[2].Value);
        if ((g = Regex.Match(m, "no such table: (?:\\w+\\.)?(\\S+)")).Success) return new SqlErr(208, $"Invalid object name '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, "no such column: (?:\\S+\\.)?(\\S+)")).Success) return new SqlErr(207, $"Invalid column name '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, "has no column named (\\S+)")).Success) return new SqlErr(207, $"Invalid column name '{g.Groups[1].Value}'.");
        if ((g = Regex.Match(m, "near \"(.*?)\": syntax error")).Success) return SqlErr.Near(new Tok { K = K.Word, V = g.Groups[1].Value });
        if (m.Contains("incomplete input")) return new SqlErr(102, "Incorrect syntax near the end of the statement.", 15);
        if ((g = Regex.Match(m, "NOT NULL constraint failed: (\\S+)\\.(\\S+)")).Success)
            return new SqlErr(515, $"Cannot insert the value NULL into column '{g.Groups[2].Value}', table '{S.Db}.dbo.{g.Groups[1].Value}'; column does not allow nulls. INSERT fails.", 16, false);
        // Every SQLite UNIQUE failure becomes error 2627 with a PRIMARY KEY wording and no
        // constraint name. SQL Server names the constraint and says UNIQUE KEY when a unique
        // constraint, not the primary key, is violated.
        if ((g = Regex.Match(m, "UNIQUE constraint failed: (\\S+?)\\.")).Success)
            return new SqlErr(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.{g.Groups[1].Value}'.", 14, false);
        if ((g = Regex.Match(m, "duplicate column name: (\\S+)")).Success)
            return new SqlErr(2705, $"Column names in each table must be unique. Column name '{g.Groups[1].Value}' is specified more than once.");
        if ((g = Regex.Match(m, "(?:table|view|index) \"?(\\S+?)\"? already exists")).Success)
            return new SqlErr(2714, $"There is already an object named '{g.Groups[1].Value}' in the database.");
        if ((g = Regex.Match(m, "no such function: (\\S+)")).Success) return new SqlErr(195, $"'{g.Groups[1].Value}' is not a recognized built-in function name.", 15);
        if (m.Contains("values for") && m.Contains("columns")) return new SqlErr(213, "Column name or number of supplied values does not match table definition.");
        return new SqlErr(50000, m);
    }

    // ---------- statements ----------
    static void Sql(List<Tok> T, Scope sc)
    {
        switch (T[0].U)
        {
            case "SELECT": Select(T, sc); break;
            case "INSERT": Insert(T, sc); break;
            case "UPDATE": Update(T, sc); break;
            case "DELETE":
                {
                    var tr = new Tr(T, sc);
                    string sql = T.Count > 1 && !T[1].W("FROM") ? "DELETE FROM " + tr.Run(1, T.Count) : tr.Run(0, T.Count);
                    Count(NonQuery(sql, tr, sc)); break;
                }
            case "TRUNCATE":
                {
                    int i = 2; string tbl = Parser.Name(T, ref i)[^1];
                    if (Cols(tbl).Count == 0) throw new SqlErr(4701, $"Cannot find the object \"{tbl}\" because it does not exist or you do not have permissions.");
                    NonQuery($"DELETE FROM {Tr.Q(tbl)}"); NonQuery("UPDATE __ident SET cur = seed - inc WHERE tbl = @t", null, null, ("@t", tbl));
                    S.Out.Done(0, false); break;
                }
            case "DECLARE": Declare(T, sc); break;
            case "SET": Set(T, sc); break;
            case "USE":
                {
                    int i = 1; string db = Parser.Name(T, ref i)[^1];
                    S.Db = DbName(db) ?? throw new SqlErr(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
                    S.Out.Database(S.Db); break;
                }
            case "CREATE": Create(T, sc); break;
            case "ALTER": Alter(T, sc); break;
            case "DROP": Drop(T); break;
            case "EXEC": case "EXECUTE": ExecStmt(T, sc); break;
            default: throw SqlErr.Near(T[0]);
        }
    }

    static void Count(int n) => S.Out.Done(n, true);

    static object Eval(List<Tok> expr, Scope sc)
    {
        var t = new List<Tok> { new() { K = K.Word, V = "SELECT" } }; t.AddRange(expr);
        var tr = new Tr(t, sc); var r = Rows(Cmd(tr.Run(0, t.Count), tr.Vars, sc));
        return r.Count > 0 ? r[0][0] : null;
    }

    static bool Bool(List<Tok> cond, Scope sc)
    {
        var t = Lexer.Lex("CASE WHEN"); t.AddRange(cond); t.AddRange(Lexer.Lex("THEN 1 ELSE 0 END"));
        return Convert.ToInt64(Eval(t, sc) ?? 0L) == 1;
    }

    static void Declare(List<Tok> T, Scope sc)
    {
        foreach (var (a, b) in Parser.Split(T, 1, T.Count))
        {
            if (T[a].K != K.Var) throw SqlErr.Near(T[a]);
            int j = a + 1; if (j < b && T[j].W("AS")) j++;
            if (j >= b) throw SqlErr.Near(T[b - 1]);
            // Declaring a table variable raises error 50000 here. SQL Server accepts DECLARE @name
            // TABLE (...).
            if (T[j].W("TABLE")) throw new SqlErr(50000, "Table variables are not supported by this stand-in.");
            var ty = TypeI.Parse(Parser.TypeText(T, ref j));
            object v = j < b && T[j].O("=") ? Cvt.To(ty, Eval(T.GetRange(j + 1, b - j - 1), sc)) : null;
            sc.Vars[T[a].V.Substring(1)] = (ty, v);
        }
    }

    static void Set(List<Tok> T, Scope sc)
    {
        if (T.Count > 1 && T[1].K == K.Var)
        {
            string name = T[1].V.Substring(1);
            if (!sc.Vars.TryGetValue(name, out var cur)) throw new SqlErr(137, $"Must declare the scalar variable \"{T[1].V}\".", 15);
            if (T.Count < 4 || !T[2].O("=")) throw SqlErr.Near(T.Count > 2 ? T[2] : T[1]);
            sc.Vars[name] = (cur.T, Cvt.To(cur.T, Eval(T.GetRange(3, T.Count - 3), sc)));
            return;
        }
        // Only SET @variable = expression is handled. Any other SET, such as SET NOCOUNT ON,
        // raises a syntax error near its second token. SQL Server accepts those session options.
        throw SqlErr.Near(T.Count > 1 ? T[1] : T[0]);
    }

    // ---------- SELECT ----------
    static List<(int a, int b)> SelectItems(List<Tok> T, out int from)
    {
        int i = 1;
        if (i < T.Count && (T[i].W("DISTINCT") || T[i].W("ALL"))) i++;
        if (i < T.Count && T[i].W("TOP")) { i++; i = T[i].O("(") ? Parser.Match(T, i) + 1 : i + 1; if (i < T.Count && T[i].W("PERCENT")) i++; }
        int d = 0, st = i;
        for (from = i; from < T.Count; from++)
        {
            if (T[from].O("(")) d++; else if (T[from].O(")")) d--;
            else if (d == 0 && T[from].K == K.Word && T[from].U is "FROM" or "WHERE" or "GROUP" or "ORDER" or "UNION" or "INTO" or "HAVING" or "EXCEPT" or "INTERSECT") break;
        }
        return Parser.Split(T, st, from);
    }

    static void Select(List<Tok> T, Scope sc)
    {
        var items = SelectItems(T, out int from);
        if (items.Count > 0 && T[items[0].a].K == K.Var && items[0].b - items[0].a > 2 && T[items[0].a + 1].O("="))
        {
            var t = new List<Tok> { T[0] }; var targets = new List<string>();
            foreach (var (a, b) in items)
            {
                if (T[a].K != K.Var || !T[a + 1].O("=")) throw new SqlErr(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
                if (t.Count > 1) t.Add(new Tok { K = K.Op, V = "," });
                targets.Add(T[a].V); t.AddRange(T.GetRange(a + 2, b - a - 2));
            }
            t.AddRange(T.GetRange(from, T.Count - from));
            var tr = new Tr(t, sc); var rows = Rows(Cmd(tr.Run(0, t.Count), tr.Vars, sc));
            foreach (var row in rows)
                for (int k = 0; k < targets.Count; k++)
                {
                    string n = targets[k].Substring(1);
                    if (!sc.Vars.TryGetValue(n, out var cur)) throw new SqlErr(137, $"Must declare the scalar variable \"{targets[k]}\".", 15);
                    sc.Vars[n] = (cur.T, Cvt.To(cur.T, row[k]));
                }
            return;
        }
        var tr2 = new Tr(T, sc); var decl = new List<string>(); var names = new List<string>();
        var res = Rows(Cmd(tr2.Run(0, T.Count), tr2.Vars, sc), decl, names);
        bool star = items.Any(it => T[it.b - 1].O("*"));
        var cols = new List<Col>();
        for (int i = 0; i < names.Count; i++)
        {
            TypeI hint = null; string name = names[i];
            if (!star && i < items.Count) (hint, name) = Describe(T, items[i], sc, name);
            TypeI ty = hint ?? (decl[i] is string d && d is not ("INTEGER" or "REAL" or "TEXT" or "BLOB") ? TypeI.Parse(d) : Infer(res, i));
            cols.Add(new Col { Name = name, T = ty });
        }
        S.Out.Result(cols, res); Count(res.Count);
    }

    /// <summary>Type hint and SQL Server column name for one select-list item.</summary>
    static (TypeI, string) Describe(List<Tok> T, (int a, int b) it, Scope sc, string sqliteName)
    {
        int a = it.a, b = it.b; string alias = null;
        if (b - a >= 3 && T[b - 2].W("AS")) { alias = T[b - 1].V; b -= 2; }
        else if (b - a >= 2 && (T[b - 1].K is K.QId or K.Str || T[b - 1].K == K.Word && !Parser.Reserved.Contains(T[b - 1].V))
                 && !T[b - 2].O(".") && (T[b - 2].K != K.Op || T[b - 2].O(")"))) { alias = T[b - 1].V; b -= 1; }
        bool colRef = true;
        for (int k = a; k < b; k++) if (!((k - a) % 2 == 0 ? T[k].Id : T[k].O("."))) colRef = false;
        string name = alias ?? (colRef ? sqliteName : "");
        TypeI h = null; var x = T[a];
        if (b - a == 1 && x.K == K.Var)
            h = x.V.ToLowerInvariant() switch { "@@identity" => TypeI.Ident, "@@langid" => TypeI.SmallInt, _ => sc.Vars.TryGetValue(x.V.Substring(1), out var v) ? v.T : null };
        else if (x.K == K.Word && b - a >= 3 && T[a + 1].O("(") && Parser.Match(T, a + 1) == b - 1)
        {
            int k = a + 2;
            switch (x.U)
            {
                case "CONVERT": h = TypeI.Parse(Parser.TypeText(T, ref k)); break;
                case "COUNT": h = TypeI.Int; break;
                case "GETDATE": h = TypeI.DateTime; break;
                case "NEWID": h = TypeI.Guid; break;
            }
        }
        return (h, name);
    }

    static TypeI Infer(List<object[]> rows, int i)
    {
        var vals = rows.Select(r => r[i]).Where(v => v != null).ToList();
        if (vals.Count == 0) return TypeI.Int;
        if (vals.Any(v => v is string)) return vals.All(v => v is string s && Cvt.IsCanonDate(s)) ? TypeI.DateTime : TypeI.NVarChar;
        if (vals.Any(v => v is byte[])) return TypeI.VarBinary;
        if (vals.Any(v => v is double)) return TypeI.Float;
        return vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? TypeI.Int : TypeI.BigInt;
    }

    // ---------- INSERT / UPDATE ----------
    public static List<(string Name, TypeI T, string Dflt)> Cols(string tbl) =>
        Q($"SELECT name, type, dflt_value FROM pragma_table_info({Tr.Lit(tbl)})").Select(r => ((string)r[0], TypeI.Parse((string)r[1] ?? ""), r[2] as string)).ToList();

    static string Wrap(TypeI t, string expr) => t.K == 's' ? expr : $"__cv({Tr.Lit(t.Decl)}, {expr})";

    static void Insert(List<Tok> T, Scope sc)
    {
        int i = 1; if (T[i].W("INTO")) i++;
        string tbl = Parser.Name(T, ref i)[^1];
        var cols = Cols(tbl);
        if (cols.Count == 0) throw new SqlErr(208, $"Invalid object name '{tbl}'.");
        string ident = Scalar("SELECT col FROM __ident WHERE tbl = @t", ("@t", tbl)) as string;
        List<string> target;
        if (T[i].O("(") && !T[i + 1].W("SELECT"))
        {
            int e = Parser.Match(T, i);
            target = Parser.Split(T, i + 1, e).Select(r => { int k = r.a; return Parser.Name(T, ref k)[^1]; }).ToList();
            i = e + 1;
            foreach (var c in target)
            {
                if (!cols.Any(x => x.Name.Equals(c, StringComparison.OrdinalIgnoreCase))) throw new SqlErr(207, $"Invalid column name '{c}'.");
            }
        }
        else target = cols.Where(c => !c.Name.Equals(ident, StringComparison.OrdinalIgnoreCase)).Select(c => c.Name).ToList();
        var tr = new Tr(T, sc); string sql;
        var defaults = Q("SELECT col, expr FROM __defaults WHERE tbl = @t", ("@t", tbl))
            .Where(r => !target.Any(c => c.Equals((string)r[0], StringComparison.OrdinalIgnoreCase))).ToList();
        if (T[i].W("VALUES"))
        {
            var tuples = new List<string>(); i++;
            while (i < T.Count && T[i].O("("))
            {
                int e = Parser.Match(T, i); var vals = Parser.Split(T, i + 1, e);
                if (vals.Count != target.Count) throw new SqlErr(213, "Column name or number of supplied values does not match table definition.");
                var parts = vals.Select((v, k) => Wrap(cols.First(c => c.Name.Equals(target[k], StringComparison.OrdinalIgnoreCase)).T, tr.Run(v.a, v.b)))
                    .Concat(defaults.Select(d => (string)d[1]));
                tuples.Add("(" + string.Join(", ", parts) + ")");
                i = e + 1; if (i < T.Count && T[i].O(",")) i++;
            }
            sql = $"INSERT INTO {Tr.Q(tbl)} ({string.Join(", ", target.Concat(defaults.Select(d => (string)d[0])).Select(Tr.Q))}) VALUES {string.Join(", ", tuples)}";
        }
        else if (T[i].W("SELECT") || T[i].O("("))
            sql = $"INSERT INTO {Tr.Q(tbl)} ({string.Join(", ", target.Select(Tr.Q))}) {tr.Run(i, T.Count)}";
        else throw SqlErr.Near(T[i]);
        int n = NonQuery(sql, tr, sc);
        if (ident != null && n > 0) S.Identity = Scalar($"SELECT {Tr.Q(ident)} FROM {Tr.Q(tbl)} WHERE rowid = last_insert_rowid()");
        Count(n);
    }

    static void Update(List<Tok> T, Scope sc)
    {
        int i = 1; string tbl = Parser.Name(T, ref i)[^1];
        if (i < T.Count && T[i].W("WITH")) i = Parser.Match(T, i + 1) + 1;
        if (i >= T.Count || !T[i].W("SET")) throw SqlErr.Near(i < T.Count ? T[i] : T[^1]);
        var cols = Cols(tbl);
        if (cols.Count == 0) throw new SqlErr(208, $"Invalid object name '{tbl}'.");
        int st = ++i, d = 0, end = st;
        for (; end < T.Count; end++) { if (T[end].O("(")) d++; else if (T[end].O(")")) d--; else if (d == 0 && (T[end].W("FROM") || T[end].W("WHERE"))) break; }
        var tr = new Tr(T, sc); var sets = new List<string>();
        foreach (var (a, b) in Parser.Split(T, st, end))
        {
            int k = a; string col = Parser.Name(T, ref k)[^1];
            if (k >= b || !T[k].O("=")) throw SqlErr.Near(k < b ? T[k] : T[b - 1]);
            var c = cols.FirstOrDefault(x => x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
            if (c.Name == null) throw new SqlErr(207, $"Invalid column name '{col}'.");
            sets.Add($"{Tr.Q(c.Name)} = {Wrap(c.T, tr.Run(k + 1, b))}");
        }
        Count(NonQuery($"UPDATE {Tr.Q(tbl)} SET {string.Join(", ", sets)} {tr.Run(end, T.Count)}", tr, sc));
    }

    // ---------- DDL ----------
    static void Create(List<Tok> T, Scope sc)
    {
        int i = 1;
        if (i >= T.Count) throw SqlErr.Near(T[^1]);
        string what = T[i].U;
        if (what == "DATABASE")
        {
            int j = i + 1; string db = Parser.Name(T, ref j)[^1];
            if (DbName(db) != null) throw new SqlErr(1801, $"Database '{db}' already exists. Choose a different database name.");
            Open(db, true); S.Out.Done(0, false);
        }
        else if (what == "TABLE") CreateTable(T, i + 1, sc);
        else if (what is "MASTER" or "CERTIFICATE" or "SYMMETRIC")
        {
            string name = what == "MASTER" ? "##MS_DatabaseMasterKey##" : T[i + (what == "CERTIFICATE" ? 1 : 2)].V;
            if (Scalar("SELECT count(*) FROM __keys WHERE name = @n", ("@n", name)) is long n && n > 0)
                throw what switch
                {
                    "MASTER" => new SqlErr(15578, "There is already a master key in the database. Please drop it before performing this statement."),
                    "CERTIFICATE" => new SqlErr(15232, $"A certificate with name '{name}' already exists or this certificate already has been added to the database."),
                    _ => new SqlErr(15282, $"A key with name '{name}' or user defined unique identifier already exists or you do not have permissions to create it.")
                };
            // Master keys, certificates and symmetric keys are stored only as a name and kind,
            // with no key material. Nothing can encrypt or decrypt with them, unlike SQL Server.
            NonQuery("INSERT INTO __keys(name, kind) VALUES (@n, @k)", null, null, ("@n", name), ("@k", what == "CERTIFICATE" ? "CERTIFICATE" : "SYMMETRIC"));
            S.Out.Done(0, false);
        }
        else throw new SqlErr(50000, $"CREATE {what} is not supported by this stand-in.");
    }

    static void CreateTable(List<Tok> T, int i, Scope sc)
    {
        string tbl = Parser.Name(T, ref i)[^1];
        if (i >= T.Count || !T[i].O("(")) throw SqlErr.Near(i < T.Count ? T[i] : T[^1]);
        int e = Parser.Match(T, i); var defs = new List<string>(); (string col, long seed, long inc)? ident = null;
        foreach (var (a, b) in Parser.Split(T, i + 1, e))
        {
            if (T[a].K == K.Word && T[a].U is "CONSTRAINT" or "PRIMARY" or "UNIQUE" or "FOREIGN" or "CHECK" or "INDEX")
            {
                var keep = new List<Tok>();
                for (int k = a; k < b; k++)
                {
                    if (T[k].W("CLUSTERED") || T[k].W("NONCLUSTERED")) continue;
                    if (T[k].W("WITH") && k + 1 < b && T[k + 1].O("(")) { k = Parser.Match(T, k + 1); continue; }
                    if (T[k].W("ON")) break;
                    keep.Add(T[k]);
                }
                // FOREIGN KEY and INDEX table constraints are left out of the SQLite table, so no
                // foreign key is enforced. CLUSTERED and NONCLUSTERED, WITH options and anything
                // from ON onward are also stripped. SQL Server creates and enforces all of these.
                if (!keep.Any(x => x.W("FOREIGN") || x.W("INDEX"))) defs.Add(new Tr(keep, sc).Run(0, keep.Count));
                continue;
            }
            defs.Add(ColumnDef(T, a, b, sc, out var id));
            if (id != null) ident = id;
        }
        NonQuery($"CREATE TABLE {Tr.Q(tbl)} ({string.Join(", ", defs)})");
        if (ident is var (col, seed, inc))
        {
            NonQuery("INSERT OR REPLACE INTO __ident VALUES (@t, @c, @s, @i, @s - @i)", null, null, ("@t", tbl), ("@c", col), ("@s", seed), ("@i", inc));
            // The trigger fills the identity only when the inserted value is NULL, so an explicit
            // value is kept and the counter does not move past it. SQL Server moves the identity
            // forward when an explicit value is larger than the current one.
            NonQuery($@"CREATE TRIGGER {Tr.Q("__ident_" + tbl)} AFTER INSERT ON {Tr.Q(tbl)} FOR EACH ROW WHEN NEW.{Tr.Q(col)} IS NULL BEGIN
                UPDATE __ident SET cur = cur + inc WHERE tbl = {Tr.Lit(tbl)};
                UPDATE {Tr.Q(tbl)} SET {Tr.Q(col)} = (SELECT cur FROM __ident WHERE tbl = {Tr.Lit(tbl)}) WHERE rowid = NEW.rowid; END");
        }
        S.Out.Done(0, false);
    }

    /// <summary>One column definition in SQLite form; the declared type is kept (as decimal_25_6) so results carry it.</summary>
    static string ColumnDef(List<Tok> T, int a, int b, Scope sc, out (string, long, long)? ident)
    {
        ident = null; string name = T[a].V; int j = a + 1;
        if (j >= b) throw SqlErr.Near(T[a]);
        var ty = TypeI.Parse(Parser.TypeText(T, ref j));
        var sb = new System.Text.StringBuilder($"{Tr.Q(name)} {ty.Decl}{(ty.K is 's' or 'g' ? " COLLATE NOCASE" : "")}");
        bool isIdent = false; var notNull = "";
        while (j < b)
        {
            var x = T[j];
            if (x.W("IDENTITY"))
            {
                long seed = 1, inc = 1; j++;
                if (j < b && T[j].O("(")) { int m = Parser.Match(T, j); var ar = Parser.Split(T, j + 1, m); if (ar.Count == 2) { seed = long.Parse(string.Concat(T.GetRange(ar[0].a, ar[0].b - ar[0].a).Select(q => q.V))); inc = long.Parse(string.Concat(T.GetRange(ar[1].a, ar[1].b - ar[1].a).Select(q => q.V))); } j = m + 1; }
                ident = (name, seed, inc); isIdent = true;
            }
            else if (x.W("NOT") && j + 1 < b && T[j + 1].W("NULL")) { notNull = " NOT NULL"; j += 2; }
            else if (x.W("COLLATE")) j += 2;
            else if (x.W("CONSTRAINT")) { sb.Append(" CONSTRAINT " + Tr.Q(T[j + 1].V)); j += 2; }
            else if (x.W("DEFAULT"))
            {
                j++; int s = j;
                if (T[j].O("(")) j = Parser.Match(T, j) + 1;
                else if (j + 1 < b && T[j + 1].O("(")) j = Parser.Match(T, j + 1) + 1;
                else j += T[j].O("-") ? 2 : 1;
                sb.Append($" DEFAULT ({new Tr(T, sc).Run(s, j)})");
            }
            else if (x.W("PRIMARY")) { sb.Append(" PRIMARY KEY"); j += 2; }
            else if (x.W("UNIQUE")) { sb.Append(" UNIQUE"); j++; }
            else if (x.W("CHECK")) { int m = Parser.Match(T, j + 1); sb.Append(" CHECK " + new Tr(T, sc).Run(j + 1, m + 1)); j = m + 1; }
            else if (x.W("REFERENCES") || x.W("FOREIGN")) break;
            else j++;
        }
        if (!isIdent) sb.Append(notNull);
        return sb.ToString();
    }

    static void Alter(List<Tok> T, Scope sc)
    {
        if (T[1].W("DATABASE"))
        {
            int j = 2; string db = Parser.Name(T, ref j)[^1];
            if (!db.Equals("current", StringComparison.OrdinalIgnoreCase) && DbName(db) == null)
                throw new SqlErr(5011, $"User does not have permission to alter database '{db}', the database does not exist, or the database is not in a state that allows access checks.", 14);
            // ALTER DATABASE only checks that the database exists (or is CURRENT) and then reports
            // success. No option is applied, unlike SQL Server, which changes the database
            // setting.
            S.Out.Done(0, false); return;
        }
        // An ALTER that reaches here for anything other than DATABASE or TABLE reports success and
        // changes nothing.
        if (!T[1].W("TABLE")) { S.Out.Done(0, false); return; }
        int i = 2; string tbl = Parser.Name(T, ref i)[^1];
        var cols = Cols(tbl);
        if (cols.Count == 0) throw new SqlErr(4902, $"Cannot find the object \"{tbl}\" because it does not exist or you do not have permissions.");
        if (i < T.Count && T[i].W("WITH")) i += 2;
        if (i >= T.Count) throw SqlErr.Near(T[^1]);
        if (T[i].W("ADD"))
        {
            foreach (var (a, b) in Parser.Split(T, i + 1, T.Count))
            {
                if (T[a].W("CONSTRAINT") || T[a].W("DEFAULT"))
                {
                    int k = a; string cname = null;
                    if (T[k].W("CONSTRAINT")) { cname = T[k + 1].V; k += 2; }
                    if (T[k].W("DEFAULT"))
                    {
                        int f = k + 1, d = 0;
                        for (; f < b; f++) { if (T[f].O("(")) d++; else if (T[f].O(")")) d--; else if (d == 0 && T[f].W("FOR")) break; }
                        if (f + 1 >= b) throw SqlErr.Near(T[b - 1]);
                        string col = T[f + 1].V; var c = cols.FirstOrDefault(x => x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                        if (c.Name == null) throw new SqlErr(1752, $"Column '{col}' in table '{tbl}' is invalid for creating a default constraint.");
                        if (c.Dflt != null || Scalar("SELECT count(*) FROM __defaults WHERE tbl = @t AND col = @c", ("@t", tbl), ("@c", col)) is long n && n > 0)
                            throw new SqlErr(1781, "Column already has a DEFAULT bound to it.");
                        NonQuery("INSERT INTO __defaults VALUES (@t, @c, @n, @e)", null, null, ("@t", tbl), ("@c", c.Name), ("@n", cname), ("@e", Wrap(c.T, new Tr(T, sc).Run(k + 1, f))));
                    }
                    else throw new SqlErr(50000, "Only DEFAULT constraints can be added by this stand-in.");
                    continue;
                }
                string def = ColumnDef(T, a, b, sc, out _);
                if (cols.Any(x => x.Name.Equals(T[a].V, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlErr(2705, $"Column names in each table must be unique. Column name '{T[a].V}' in table '{tbl}' is specified more than once.");
                NonQuery($"ALTER TABLE {Tr.Q(tbl)} ADD COLUMN {def}");
            }
        }
        // ALTER TABLE forms other than ADD, such as DROP COLUMN or ALTER COLUMN, reach this point
        // untouched and report success. SQL Server would change the table.
        S.Out.Done(0, false);
    }

    static void Drop(List<Tok> T)
    {
        // DROP works only for procedures. DROP TABLE, DROP VIEW and the like raise error 50000
        // here, although SQL Server supports them.
        if (!T[1].W("PROC") && !T[1].W("PROCEDURE")) throw new SqlErr(50000, $"DROP {T[1].V} is not supported by this stand-in.");
        int i = 2; bool ifExists = false;
        if (i + 1 < T.Count && T[i].W("IF") && T[i + 1].W("EXISTS")) { ifExists = true; i += 2; }
        foreach (var (a, _) in Parser.Split(T, i, T.Count))
        {
            int k = a; string name = Parser.Name(T, ref k)[^1];
            if (NonQuery("DELETE FROM __procs WHERE name = @n", null, null, ("@n", name)) == 0 && !ifExists)
                throw new SqlErr(3701, $"Cannot drop the procedure '{name}', because it does not exist or you do not have permission.", 11);
        }
        S.Out.Done(0, false);
    }

    // ---------- views and procedures ----------
    static void CreateView(Stmt st, Scope sc)
    {
        var T = st.T; int i = 1; bool replace = T[0].W("ALTER");
        if (T[i].W("OR")) { replace = true; i += 2; }
        i++; string name = Parser.Name(T, ref i)[^1];
        while (i < T.Count && !T[i].W("AS")) i++;
        if (i >= T.Count - 1) throw SqlErr.Near(T[^1]);
        bool exists = Scalar("SELECT count(*) FROM sqlite_master WHERE name = @n COLLATE NOCASE", ("@n", name)) is long n && n > 0;
        if (exists && !replace) throw new SqlErr(2714, $"There is already an object named '{name}' in the database.");
        if (exists) NonQuery($"DROP VIEW {Tr.Q(name)}");
        var body = T.GetRange(i + 1, T.Count - i - 1);
        NonQuery($"CREATE VIEW {Tr.Q(name)} AS {new Tr(body, sc).Run(0, body.Count)}");
        S.Out.Done(0, false);
    }

    sealed class ProcDef { public string Name; public List<(string Name, TypeI T, List<Tok> Def)> Params = new(); public List<Stmt> Body; }

    static ProcDef ParseProc(List<Tok> T, string src)
    {
        var p = new ProcDef(); int i = 1;
        if (T[i].W("OR")) i += 2;
        i++; p.Name = Parser.Name(T, ref i)[^1];
        if (i < T.Count && T[i].O(";")) i += 2;
        bool paren = i < T.Count && T[i].O("("); if (paren) i++;
        while (i < T.Count && T[i].K == K.Var)
        {
            string n = T[i++].V; if (T[i].W("AS")) i++;
            var ty = TypeI.Parse(Parser.TypeText(T, ref i)); List<Tok> def = null;
            if (T[i].W("VARYING")) i++;
            if (T[i].O("=")) { int s = ++i; while (i < T.Count && !T[i].O(",") && !T[i].W("AS") && !T[i].W("OUT") && !T[i].W("OUTPUT") && !T[i].W("READONLY") && !T[i].O(")")) i++; def = T.GetRange(s, i - s); }
            while (T[i].W("OUT") || T[i].W("OUTPUT") || T[i].W("READONLY")) i++;
            p.Params.Add((n, ty, def));
            if (T[i].O(",")) i++;
        }
        if (paren && T[i].O(")")) i++;
        if (T[i].W("WITH")) while (i < T.Count && !T[i].W("AS")) i++;
        if (i >= T.Count || !T[i].W("AS")) throw SqlErr.Near(i < T.Count ? T[i] : T[^1]);
        p.Body = Parser.ParseToks(T.GetRange(i + 1, T.Count - i - 1), src, true);
        return p;
    }

    static void CreateProc(Stmt st)
    {
        var T = st.T; int w = T[1].W("OR") ? 3 : 1;
        // CREATE FUNCTION and CREATE TRIGGER are refused with error 50000, while SQL Server
        // creates them.
        if (T[w].W("FUNCTION") || T[w].W("TRIGGER")) throw new SqlErr(50000, $"CREATE {T[w].U} is not supported by this stand-in.");
        bool alter = T[0].W("ALTER"), orAlter = T[1].W("OR");
        var p = ParseProc(T, st.Src);
        bool exists = Scalar("SELECT count(*) FROM __procs WHERE name = @n", ("@n", p.Name)) is long n && n > 0;
        if (exists && !alter && !orAlter) throw new SqlErr(2714, $"There is already an object named '{p.Name}' in the database.");
        if (!exists && alter) throw new SqlErr(208, $"Invalid object name '{p.Name}'.");
        NonQuery("INSERT OR REPLACE INTO __procs(name, src) VALUES (@n, @s)", null, null, ("@n", p.Name), ("@s", st.Src));
        S.Out.Done(0, false);
    }

    static void Call(string name, List<(string n, object v, TypeI t)> args)
    {
        string src = Scalar("SELECT src FROM __procs WHERE name = @n", ("@n", name)) as string
            ?? throw new SqlErr(2812, $"Could not find stored procedure '{name}'.");
        var p = ParseProc(Lexer.Lex(src), src); var sc = new Scope(); int pos = 0;
        foreach (var a in args)
        {
            int k = a.n == null ? pos++ : p.Params.FindIndex(x => x.Name.Equals(a.n.StartsWith("@") ? a.n : "@" + a.n, StringComparison.OrdinalIgnoreCase));
            if (a.n != null && k < 0) throw new SqlErr(8145, $"{a.n} is not a parameter for procedure {p.Name}.");
            if (k >= p.Params.Count) throw new SqlErr(8144, $"Procedure or function {p.Name} has too many arguments specified.");
            sc.Vars[p.Params[k].Name.Substring(1)] = (p.Params[k].T, Cvt.To(p.Params[k].T, a.v));
        }
        foreach (var q in p.Params.Where(q => !sc.Vars.ContainsKey(q.Name.Substring(1))))
        {
            if (q.Def == null) throw new SqlErr(201, $"Procedure or function '{p.Name}' expects parameter '{q.Name}', which was not supplied.");
            sc.Vars[q.Name.Substring(1)] = (q.T, Cvt.To(q.T, Eval(q.Def, sc)));
        }
        foreach (var st in p.Body) Run(st, sc);
    }

    static void ExecStmt(List<Tok> T, Scope sc)
    {
        int i = 1;
        if (i + 1 < T.Count && T[i].K == K.Var && T[i + 1].O("=")) i += 2;
        string name = Parser.Name(T, ref i)[^1];
        var args = new List<(string n, object v, TypeI t)>();
        foreach (var (a, b) in Parser.Split(T, i, T.Count))
        {
            int s = a, e = b; string pn = null;
            if (T[a].K == K.Var && a + 1 < b && T[a + 1].O("=")) { pn = T[a].V; s = a + 2; }
            if (e - 1 > s && (T[e - 1].W("OUTPUT") || T[e - 1].W("OUT"))) e--;
            args.Add((pn, Eval(T.GetRange(s, e - s), sc), null));
        }
        Call(name, args);
    }

    public static List<(string, TypeI)> DeclParams(string decl)
    {
        var r = new List<(string, TypeI)>();
        if (string.IsNullOrWhiteSpace(decl)) return r;
        var t = Lexer.Lex(decl);
        foreach (var (a, b) in Parser.Split(t, 0, t.Count))
            if (t[a].K == K.Var && a + 1 < b) { int j = a + 1; if (t[j].W("AS")) j++; r.Add((t[a].V.Substring(1), TypeI.Parse(Parser.TypeText(t, ref j)))); }
        return r;
    }

    // ---------- catalogue ----------
    static List<object[]> Objects(string db)
    {
        var c = Open(db); var r = new List<object[]>();
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "SELECT name, type, rowid FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite%'";
            using var rd = cmd.ExecuteReader();
            while (rd.Read()) r.Add(new object[] { rd.GetString(0), rd.GetInt64(2), rd.GetString(1) == "view" ? "V" : "U" });
        }
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "SELECT name, rowid FROM __procs";
            using var rd = cmd.ExecuteReader();
            while (rd.Read()) r.Add(new object[] { rd.GetString(0), 1000000 + rd.GetInt64(1), "P" });
        }
        return r;
    }

    public static string ObjectId(string text, string type)
    {
        var t = Lexer.Lex(text); if (t.Count == 0) return "NULL";
        int i = 0; var p = Parser.Name(t, ref i);
        string db = p.Count >= 3 && p[^3] != "" ? p[^3] : S.Db;
        if (DbName(db) == null || p[^1].StartsWith("#")) return "NULL";
        var o = Objects(db).FirstOrDefault(r => ((string)r[0]).Equals(p[^1], StringComparison.OrdinalIgnoreCase) && (type == null || ((string)r[2]).Equals(type.Trim(), StringComparison.OrdinalIgnoreCase)));
        return o == null ? "NULL" : o[1].ToString();
    }

    public static string Catalog(string db, string view)
    {
        string actual = DbName(db) ?? throw new SqlErr(208, $"Invalid object name '{db}.sys.{view}'.");
        string cols; IEnumerable<object[]> rows;
        switch (view)
        {
            case "databases":
                cols = "name nvarchar_128 COLLATE NOCASE, database_id int, dbid smallint, collation_name nvarchar_128, compatibility_level tinyint, state tinyint";
                // Every database reports the same collation, compatibility level 150 and state 0.
                // Its id is its position in the sorted name list (master first), so ids shift when
                // databases are added. SQL Server keeps a fixed id per database.
                rows = DbNames().Select((n, k) => new object[] { n, k + 1L, k + 1L, "Modern_Spanish_CI_AS", 150L, 0L }); break;
            case "sysobjects":
                cols = "name nvarchar_128 COLLATE NOCASE, id int, xtype char_2 COLLATE NOCASE, type char_2 COLLATE NOCASE";
                rows = Objects(actual).Select(r => new[] { r[0], r[1], r[2], r[2] }); break;
            case "is_tables":
                cols = "TABLE_CATALOG nvarchar_128, TABLE_SCHEMA nvarchar_128, TABLE_NAME nvarchar_128 COLLATE NOCASE, TABLE_TYPE varchar_10 COLLATE NOCASE";
                rows = Objects(actual).Where(r => (string)r[2] != "P").Select(r => new object[] { actual, "dbo", r[0], (string)r[2] == "U" ? "BASE TABLE" : "VIEW" }); break;
            case "syslanguages":
                cols = "langid smallint, dateformat nchar_3 COLLATE NOCASE, datefirst tinyint, name nvarchar_128 COLLATE NOCASE, alias nvarchar_128 COLLATE NOCASE, lcid int";
                // Only two languages are listed (us_english and Spanish), while SQL Server lists
                // many more.
                rows = new[] { new object[] { 0L, "mdy", 7L, "us_english", "English", 1033L }, new object[] { 5L, "dmy", 1L, "Español", "Spanish", 3082L } }; break;
            case "symmetric_keys": case "certificates":
                {
                    bool cert = view == "certificates";
                    cols = cert ? "name nvarchar_128 COLLATE NOCASE, certificate_id int, subject nvarchar_4000" : "name nvarchar_128 COLLATE NOCASE, symmetric_key_id int, key_algorithm char_2, algorithm_desc nvarchar_60";
                    var q = Open(actual).CreateCommand(); q.CommandText = "SELECT name, rowid FROM __keys WHERE kind = @k"; q.Parameters.AddWithValue("@k", cert ? "CERTIFICATE" : "SYMMETRIC");
                    // Every symmetric key reports algorithm AES_128, and a certificate's subject
                    // is its name. SQL Server reports the algorithm and subject each was created
                    // with.
                    rows = Rows(q).Select(r => cert ? new object[] { r[0], r[1], r[0] } : new object[] { r[0], r[1], "A1", "AES_128" }).ToList(); break;
                }
            default: throw new SqlErr(208, $"Invalid object name 'sys.{view}'.");
        }
        string tn = "__cat_" + view + "_" + Regex.Replace(actual, "\\W", "_");
        Exec(C, $"DROP TABLE IF EXISTS temp.{Tr.Q(tn)}; CREATE TEMP TABLE {Tr.Q(tn)} ({cols})");
        int nc = cols.Split(',').Length;
        foreach (var r in rows)
        {
            using var cmd = C.CreateCommand();
            cmd.CommandText = $"INSERT INTO temp.{Tr.Q(tn)} VALUES ({string.Join(",", Enumerable.Range(0, nc).Select(k => "@p" + k))})";
            for (int k = 0; k < nc; k++) cmd.Parameters.AddWithValue("@p" + k, r[k] ?? DBNull.Value);
            cmd.ExecuteNonQuery();
        }
        return "temp." + Tr.Q(tn);
    }

    /// <summary>Names of datetime columns of the tables a statement mentions.</summary>
    public static HashSet<string> DateColumns(List<Tok> t)
    {
        var r = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var tables = Q("SELECT name FROM sqlite_master WHERE type IN ('table','view')").Select(x => (string)x[0]).ToHashSet(StringComparer.OrdinalIgnoreCase);
        foreach (var name in t.Where(x => x.Id && tables.Contains(x.V)).Select(x => x.V).Distinct(StringComparer.OrdinalIgnoreCase))
            foreach (var c in Cols(name)) if (c.T.K == 't') r.Add(c.Name);
        return r;
    }
}
