// Stand-in for the Jet OLE DB provider over SQLite: turns the Jet SQL the program sends into
// SQLite SQL, and holds the value rules shared by the command, the reader and the SQL functions.
//  - @name and ? placeholders become @p1, @p2, ... in order (Jet binds by position);
//  - #date# literals (month-first, as the program writes them) and quoted text that is exactly a date
//    (dd/MM/yyyy[ HH:mm[:ss]], yyyy-MM-dd[ HH:mm:ss]) become the storage text 'yyyy-MM-dd HH:mm:ss';
//    "text" becomes 'text';
//  - SELECT [DISTINCT] TOP n ... becomes SELECT ... LIMIT n;
//  - binary + becomes jetadd (Jet: text + text joins, numbers add); iif is SQLite's own;
//  - CREATE TABLE: text columns get COLLATE NOCASE (replaced on each connection by a Unicode
//    case-insensitive comparison, as Jet compares text), MEMO becomes LONGTEXT (TEXT affinity).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal const string StorageFormat = "yyyy-MM-dd HH:mm:ss";
        static readonly string[] TextDates = { "d/M/yyyy", "d/M/yyyy H:mm", "d/M/yyyy H:mm:ss", "yyyy-M-d",
            "yyyy-M-d H:mm", "yyyy-M-d H:mm:ss", "yyyy-M-dTH:mm:ss", "yyyy-M-d H:mm:ss.FFFFFFF" };
        static readonly string[] LiteralDates = { "M/d/yyyy" };
        static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "FROM", "WHERE",
            "AND", "OR", "NOT", "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "CROSS", "GROUP", "BY", "ORDER",
            "HAVING", "UNION", "ALL", "DISTINCT", "TOP", "LIMIT", "CASE", "WHEN", "THEN", "ELSE", "END", "IS", "LIKE",
            "IN", "BETWEEN", "SET", "VALUES", "INTO", "INSERT", "UPDATE", "DELETE", "ASC", "DESC", "CREATE", "VIEW",
            "TABLE", "INDEX", "ESCAPE", "COLLATE", "EXISTS", "PRIMARY", "KEY", "REFERENCES", "CONSTRAINT", "DEFAULT",
            "UNIQUE", "CHECK", "FOREIGN", "DROP", "ALTER", "ADD", "COLUMN", "WITH" };
        static readonly string[] TextTypes = { "TEXT", "MEMO" };

        enum K { Space, Word, Str, Num, Param, Punct, Group }
        sealed class Node
        {
            public K Kind; public string Text; public List<Node> Kids;
            public Node(K kind, string text, List<Node> kids = null) { Kind = kind; Text = text; Kids = kids; }
            public bool Is(string s) => (Kind == K.Word || Kind == K.Punct) && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
            public override string ToString() => Kind == K.Group ? "(" + Render(Kids) + ")" : Text;
        }

        /// <summary>Translates one Jet statement; <paramref name="parameters"/> is the placeholder count.</summary>
        internal static string Translate(string sql, out int parameters)
        {
            int pos = 0, count = 0;
            var nodes = Parse(sql, ref pos, ref count, nested: false);
            parameters = count;
            var words = nodes.Where(n => n.Kind != K.Space).Take(2).ToList();
            if (words.Count == 2 && words[0].Is("CREATE") && words[1].Is("TABLE"))
                CreateTable(nodes.FirstOrDefault(n => n.Kind == K.Group)?.Kids);
            return Render(Rewrite(nodes));
        }

        static List<Node> Parse(string s, ref int i, ref int count, bool nested)
        {
            var list = new List<Node>();
            while (i < s.Length)
            {
                char c = s[i]; int start = i;
                if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; list.Add(new Node(K.Space, s[start..i])); }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; list.Add(new Node(K.Space, " ")); }
                else if (c == '(') { i++; list.Add(new Node(K.Group, null, Parse(s, ref i, ref count, nested: true))); }
                else if (c == ')') { i++; if (nested) return list; throw new InvalidOperationException("Syntax error: unbalanced ')'."); }
                else if (c == '\'' || c == '"') list.Add(Quoted(s, ref i));
                else if (c == '#')
                {
                    int end = s.IndexOf('#', i + 1);
                    // Only a month-first date with no time is accepted between the # signs, so a
                    // literal such as #1/2/2000 10:30# or #2000-01-02# throws here, though Jet
                    // accepts both.
                    if (end < 0 || !TryParse(s[(i + 1)..end].Trim(), LiteralDates, out var d))
                        throw new InvalidOperationException("Syntax error in date in query expression '" + s[i..] + "'.");
                    list.Add(new Node(K.Str, "'" + d.ToString(StorageFormat, CultureInfo.InvariantCulture) + "'")); i = end + 1;
                }
                else if (c == '@' || c == '?')
                {
                    i++; while (c == '@' && i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    list.Add(new Node(K.Param, "@p" + ++count));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i + 1 < s.Length && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || s[i + 1] is '-' or '+'))
                        for (i += 2; i < s.Length && char.IsDigit(s[i]); i++) { }
                    list.Add(new Node(K.Num, s[start..i]));
                }
                else if (char.IsLetter(c) || c == '_' || c == '[')
                {
                    // a dotted chain such as P.*, t.[col] or dbo.x is one word
                    while (true)
                    {
                        if (i < s.Length && s[i] == '[') { int end = s.IndexOf(']', i); i = end < 0 ? s.Length : end + 1; }
                        else if (i < s.Length && s[i] == '*') i++;
                        else while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                        if (i + 1 < s.Length && s[i] == '.' && (char.IsLetter(s[i + 1]) || s[i + 1] == '_' || s[i + 1] == '[' || s[i + 1] == '*')) i++;
                        else break;
                    }
                    var w = s[start..i];
                    list.Add(new Node(K.Word, w));
                }
                else
                {
                    var two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    i += two is "<=" or ">=" or "<>" or "!=" or "||" or "==" ? 2 : 1;
                    list.Add(new Node(K.Punct, s[start..i]));
                }
            }
            if (nested) throw new InvalidOperationException("Syntax error: missing ')'.");
            return list;
        }

        static Node Quoted(string s, ref int i)
        {
            char q = s[i++]; var sb = new StringBuilder();
            while (true)
            {
                if (i >= s.Length) throw new InvalidOperationException("Syntax error in string in query expression.");
                if (s[i] == q) { if (i + 1 < s.Length && s[i + 1] == q) { sb.Append(q); i += 2; continue; } i++; break; }
                sb.Append(s[i++]);
            }
            var text = sb.ToString();
            // Jet keeps a quoted literal as it is written, but here any quoted text that reads as
            // one of TextDates is rewritten to storage form, even when a text column is meant to
            // hold it.
            if (TryParse(text, TextDates, out var d)) text = d.ToString(StorageFormat, CultureInfo.InvariantCulture);
            return new Node(K.Str, "'" + text.Replace("'", "''") + "'");
        }

        static string Render(List<Node> nodes) => string.Concat(nodes.Select(n => n.ToString()));

        static List<Node> Rewrite(List<Node> nodes)
        {
            foreach (var g in nodes.Where(n => n.Kind == K.Group)) g.Kids = Rewrite(g.Kids);
            Top(nodes);
            var result = new List<Node>(); var segment = new List<Node>();
            foreach (var n in nodes)
            {
                bool boundary = n.Kind == K.Word ? Keywords.Contains(n.Text)
                    : n.Kind == K.Punct && n.Text is "," or ";" or "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or "==";
                if (!boundary) { segment.Add(n); continue; }
                result.AddRange(Operators(segment)); segment.Clear(); result.Add(n);
            }
            result.AddRange(Operators(segment));
            return result;
        }

        // SELECT [DISTINCT|ALL] TOP n ... -> SELECT ... LIMIT n, at the end of this statement or subquery.
        static void Top(List<Node> nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (!nodes[i].Is("SELECT")) continue;
                int j = Next(nodes, i);
                if (j < nodes.Count && (nodes[j].Is("DISTINCT") || nodes[j].Is("ALL"))) j = Next(nodes, j);
                if (j >= nodes.Count || !nodes[j].Is("TOP")) continue;
                int k = Next(nodes, j);
                if (k >= nodes.Count || nodes[k].Kind != K.Num) throw new InvalidOperationException("Syntax error in TOP clause.");
                // Jet accepts TOP n PERCENT, but this stub rejects it with NotSupportedException.
                if (Next(nodes, k) < nodes.Count && nodes[Next(nodes, k)].Is("PERCENT")) throw new NotSupportedException("TOP n PERCENT is not supported.");
                string n = nodes[k].Text;
                nodes.RemoveRange(j, k - j + 1);
                int end = nodes.FindIndex(i, x => x.Is(";"));
                // LIMIT n returns exactly n rows, whereas Jet's TOP n also returns any rows tied
                // with the last one on the ORDER BY values.
                nodes.InsertRange(end < 0 ? nodes.Count : end,
                    new[] { new Node(K.Space, " "), new Node(K.Word, "LIMIT"), new Node(K.Space, " "), new Node(K.Num, n), new Node(K.Space, " ") });
            }
        }

        static int Next(List<Node> nodes, int i) { do i++; while (i < nodes.Count && nodes[i].Kind == K.Space); return i; }

        // One run of operands between keywords, commas and comparisons: folds binary + into jetadd.
        static IEnumerable<Node> Operators(List<Node> segment)
        {
            var terms = new List<List<Node>> { new List<Node>() };
            bool afterOperand = false;
            foreach (var n in segment)
            {
                if (afterOperand && n.Kind == K.Punct && n.Text == "+") terms.Add(new List<Node>());
                else terms[^1].Add(n);
                if (n.Kind != K.Space) afterOperand = !(n.Kind == K.Punct && n.Text is "+" or "-" or "*" or "/" or "\\" or "%");
            }
            if (terms.Count == 1) return segment;
            var text = terms.Skip(1).Aggregate(Render(terms[0]).Trim(), (acc, t) => $"jetadd({acc}, {Render(t).Trim()})");
            return new[] { new Node(K.Word, " " + text + " ") };
        }

        static void CreateTable(List<Node> columns)
        {
            if (columns == null) return;
            for (int i = 0, start = 0; i <= columns.Count; i++)
            {
                if (i < columns.Count && !columns[i].Is(",")) continue;
                i += Column(columns, columns.Skip(start).Take(i - start).Where(n => n.Kind != K.Space).ToList());
                start = i + 1;
            }
        }

        // One column definition: returns how many nodes it inserted.
        static int Column(List<Node> columns, List<Node> def)
        {
            if (def.Count < 2 || def[1].Kind != K.Word || new[] { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK" }.Any(def[0].Is)) return 0;
            var type = def[1]; string t = type.Text.ToUpperInvariant();
            if (!TextTypes.Contains(t) || def.Any(n => n.Is("COLLATE"))) return 0;
            if (t == "MEMO") type.Text = "LONGTEXT";
            var after = def.Count > 2 && def[2].Kind == K.Group ? def[2] : type;
            columns.Insert(columns.IndexOf(after) + 1, new Node(K.Word, " COLLATE NOCASE"));
            return 1;
        }

        // ---- values ----

        static bool TryParse(string s, string[] formats, out DateTime d) =>
            DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);

        internal static bool TryStoredDate(object v, out DateTime d)
        {
            d = default;
            return v is string s && s.Length >= 10 && s[4] == '-' && TryParse(s, TextDates, out d);
        }

        /// <summary>Value of a parameter as it is stored: dates as sortable text, Yes/No as -1/0.</summary>
        internal static object ToStorage(object v, int position) => v switch
        {
            null => throw new InvalidOperationException($"Parameter ?_{position} has no default value."),
            DBNull => DBNull.Value,
            DateTime d => d.ToString(StorageFormat, CultureInfo.InvariantCulture),
            DateTimeOffset d => d.DateTime.ToString(StorageFormat, CultureInfo.InvariantCulture),
            bool b => b ? -1 : 0,
            decimal or float => Convert.ToDouble(v, CultureInfo.InvariantCulture),
            Enum => Convert.ToInt64(v, CultureInfo.InvariantCulture),
            char c => c.ToString(),
            Guid g => g.ToString("B"),
            string s when TryParse(s, TextDates, out var d) => d.ToString(StorageFormat, CultureInfo.InvariantCulture),
            _ => v,
        };

        /// <summary>A stored value read back as a Jet date (storage text, other date text, or an OLE date number).</summary>
        internal static DateTime ToDate(object v) => v switch
        {
            string s when TryParse(s, TextDates, out var d) => d,
            long or double => DateTime.FromOADate(Convert.ToDouble(v, CultureInfo.InvariantCulture)),
            _ => throw new InvalidCastException($"The value '{v}' stored in a date column is not a date."),
        };

        static object Number(object v) => v switch
        {
            long or double => v,
            string s when long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) => l,
            string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) => d,
            _ => throw new InvalidOperationException("Data type mismatch in criteria expression."),
        };

        /// <summary>Jet's +: text + text joins, numbers add.</summary>
        internal static object Add(object a, object b)
        {
            if (a is null or DBNull || b is null or DBNull) return DBNull.Value;
            if (a is string sa && b is string sb) return sa + sb;
            object x = Number(a), y = Number(b);
            if (x is long lx && y is long ly) return lx + ly;
            return Convert.ToDouble(x, CultureInfo.InvariantCulture) + Convert.ToDouble(y, CultureInfo.InvariantCulture);
        }
    }
}
