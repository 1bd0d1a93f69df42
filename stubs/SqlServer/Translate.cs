// Turns T-SQL expressions and queries into SQLite text for the SQL Server stand-in.
using System.Text;

namespace SqlServerStandIn;

sealed class Tr
{
    readonly List<Tok> t; readonly Scope sc;
    public readonly HashSet<string> Vars = new(StringComparer.OrdinalIgnoreCase);
    HashSet<string> dateCols;
    static readonly HashSet<string> Hints = new(StringComparer.OrdinalIgnoreCase) {
        "NOLOCK","READUNCOMMITTED","ROWLOCK","UPDLOCK","HOLDLOCK" };

    public Tr(List<Tok> t, Scope sc) { this.t = t; this.sc = sc; }

    public static string Q(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
    public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    public string Run(int a, int b)
    {
        var sb = new StringBuilder(); var limits = new Dictionary<int, string>();
        void Add(string s) { if (sb.Length > 0) sb.Append(' '); sb.Append(s); }
        for (int i = a; i < b; i++)
        {
            if (limits.TryGetValue(i, out var lim)) Add(lim);
            var x = t[i]; bool call = i + 1 < b && t[i + 1].O("(");
            switch (x.K)
            {
                case K.Word when x.W("SELECT"):
                    Add("SELECT");
                    if (i + 1 < b && (t[i + 1].W("DISTINCT") || t[i + 1].W("ALL"))) Add(t[++i].V);
                    if (i + 1 < b && t[i + 1].W("TOP"))
                    {
                        string n; int j = i + 2;
                        if (j < b && t[j].O("(")) { int e = Parser.Match(t, j); n = "(" + Run(j + 1, e) + ")"; j = e + 1; }
                        else { n = j < b ? Run(j, j + 1) : "0"; j++; }
                        // PERCENT and WITH TIES are dropped, so TOP 10 PERCENT becomes LIMIT 10
                        // and tied rows past the limit are cut off, unlike SQL Server.
                        if (j < b && t[j].W("PERCENT")) j++;
                        if (j + 1 < b && t[j].W("WITH") && t[j + 1].W("TIES")) j += 2;
                        int d = 0, end = j;
                        for (; end < b; end++) { if (t[end].O("(")) d++; else if (t[end].O(")") && --d < 0) break; }
                        limits[end] = (limits.GetValueOrDefault(end) + " LIMIT " + n).Trim();
                        i = j - 1;
                    }
                    break;
                // Locking hints such as NOLOCK are removed and have no effect here, where SQL
                // Server would apply them.
                case K.Word when x.W("WITH") && call && i + 2 < b && Hints.Contains(t[i + 2].V):
                    i = Parser.Match(t, i + 1); break;
                case K.Op when x.O("(") && i + 1 < b && t[i + 1].K == K.Word && Hints.Contains(t[i + 1].V):
                    i = Parser.Match(t, i); break;
                case K.Word when x.W("COLLATE"):
                    // Whatever collation is named, comparison uses SQLite's NOCASE, so a
                    // case-sensitive collation still ignores ASCII case here.
                    Add("COLLATE NOCASE"); i++; break;
                case K.Word when call:
                    i = Func(i, Add); break;
                case K.Word or K.QId:
                    {
                        int j = i; var parts = Parser.Name(t, ref j);
                        Add(parts.Count == 1 && x.K == K.Word && !x.W("sysobjects") ? x.V : Name(parts));
                        i = j - 1; break;
                    }
                case K.Str:
                    Add(Lit(DateContext(i, a) && Cvt.ParseDateSafe(x.V) is DateTime dt ? Cvt.Canonical(dt) : x.V)); break;
                case K.Var:
                    Add(Var(x)); break;
                case K.Bin:
                    Add("X'" + (x.V.Length % 2 == 1 ? "0" : "") + x.V + "'"); break;
                default:
                    Add(x.V); break;
            }
        }
        if (limits.TryGetValue(b, out var l2)) Add(l2);
        return sb.ToString();
    }

    string Var(Tok x)
    {
        string v = x.V.ToLowerInvariant();
        if (v.StartsWith("@@"))
            switch (v)
            {
                case "@@identity": Vars.Add("__identity"); return "@__identity";
                case "@@langid": return "0";   // us_english
                // Other @@ functions, such as @@ROWCOUNT or @@VERSION, raise error 137 here,
                // whereas SQL Server defines them.
                default: throw new SqlErr(137, $"Must declare the scalar variable \"{x.V}\".", 15);
            }
        string name = v.Substring(1);
        if (!sc.Vars.ContainsKey(name)) throw new SqlErr(137, $"Must declare the scalar variable \"{x.V}\".", 15);
        Vars.Add(name);
        return "@" + name;
    }

    /// <summary>Resolves a (dotted) name: catalogue views, dbo./db. prefixes, alias.column.</summary>
    string Name(List<string> p)
    {
        int n = p.Count; string last = p[n - 1], l = last.ToLowerInvariant(), schema = n >= 2 ? p[n - 2].ToLowerInvariant() : "";
        if (schema is "sys" or "information_schema" || l == "sysobjects" && (n == 1 || schema is "dbo" or ""))
            return Engine.Catalog(n >= 3 && p[n - 3] != "" ? p[n - 3] : Engine.S.Db, schema == "information_schema" ? "is_" + l : l);
        if (n >= 2 && schema is "dbo" or "") return Q(last);
        if (n >= 2) return Q(p[n - 2]) + "." + Q(last);
        return Q(last);
    }

    /// <summary>A function call at i (name then '('); appends its translation and returns the index of its last token.</summary>
    int Func(int i, Action<string> add)
    {
        string u = t[i].U; int e = Parser.Match(t, i + 1);
        var args = Parser.Split(t, i + 2, e);
        string A(int k) => Run(args[k].a, args[k].b);
        switch (u)
        {
            case "GETDATE": add("__getdate()"); return e;
            case "NEWID": add("__newid()"); return e;
            case "OBJECT_ID":
                add(args.Count > 0 && t[args[0].a].K == K.Str ? Engine.ObjectId(t[args[0].a].V, args.Count > 1 && t[args[1].a].K == K.Str ? t[args[1].a].V : null) : "NULL");
                return e;
            case "CONVERT" when args.Count >= 2:
                {
                    int k = args[0].a; string ty = Parser.TypeText(t, ref k);
                    add($"__convert({Lit(ty)}, {A(1)}{(args.Count > 2 ? ", " + A(2) : "")})"); return e;
                }
            default: add(t[i].V); return i;
        }
    }

    /// <summary>True when the string literal at i is compared with a datetime column (col = 'x', col BETWEEN 'x' AND 'y').</summary>
    bool DateContext(int i, int a)
    {
        int k = i - 1, col;
        if (k <= a) return false;
        if (t[k].K == K.Op && t[k].V is "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" || t[k].W("BETWEEN")) col = k - 1;
        else if (t[k].W("AND") && k - 2 > a && t[k - 2].W("BETWEEN")) col = k - 3;
        else return false;
        if (!t[col].Id) return false;
        dateCols ??= Engine.DateColumns(t);
        return dateCols.Contains(t[col].V);
    }
}
