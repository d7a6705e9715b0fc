// Stand-in for the Jet OLE DB provider over SQLite: the connection. Only "Data Source" of the Jet
// connection string is used (the database file; created when missing); Provider and the Jet
// password are ignored. Each Open opens a new, unpooled SqliteConnection on that file and registers
// what Jet SQL needs: a Unicode case-insensitive NOCASE collation (Jet compares text without regard
// to case; JetSql adds COLLATE NOCASE to text columns), LIKE with the wildcards % and _ (and [..]
// lists), case-insensitive beyond ASCII, and jetadd for + (iif is SQLite's own).
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        string _connectionString = "";
        SqliteConnection _db;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get => _connectionString; set => _connectionString = value ?? ""; }
        public override string Database => "";
        public override string DataSource =>
            new DbConnectionStringBuilder { ConnectionString = _connectionString }.TryGetValue("Data Source", out var v) ? v as string : "";
        public override string ServerVersion => "04.00.0000";
        public override ConnectionState State => _db == null ? ConnectionState.Closed : ConnectionState.Open;

        internal SqliteConnection Sqlite => _db;

        public override void Open()
        {
            if (_db != null) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            var file = DataSource;
            if (string.IsNullOrWhiteSpace(file)) throw new InvalidOperationException("The connection string has no Data Source.");
            var db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
            db.Open();
            Register(db);
            _db = db;
        }

        public override void Close() { _db?.Dispose(); _db = null; }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
        protected override DbCommand CreateDbCommand() => new OleDbCommand { Connection = this };

        static bool Null(object v) => v is null or DBNull;
        static string Str(object v) => Convert.ToString(v, CultureInfo.InvariantCulture);

        static void Register(SqliteConnection db)
        {
            db.CreateCollation("NOCASE", (a, b) => CultureInfo.InvariantCulture.CompareInfo.Compare(a, b, CompareOptions.IgnoreCase));
            db.CreateFunction("like", (object pattern, object value) => Null(pattern) || Null(value) ? (object)DBNull.Value
                : Regex.IsMatch(Str(value), LikeRegex(Str(pattern)), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant) ? 1 : 0, true);
            db.CreateFunction("jetadd", (object a, object b) => JetSql.Add(a, b), true);
        }

        // % any run, _ one character, [abc] / [!abc] a character list; everything else literal,
        // * included, as in the Jet OLE DB provider's ANSI wildcards.
        static string LikeRegex(string pattern)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i]; int close = c == '[' ? pattern.IndexOf(']', i + 1) : -1;
                if (c == '%') sb.Append(".*");
                else if (c == '_') sb.Append('.');
                else if (close > i + 1)
                {
                    var set = pattern[(i + 1)..close];
                    sb.Append('[').Append(set[0] == '!' ? "^" + Regex.Escape(set[1..]) : Regex.Escape(set)).Append(']');
                    i = close;
                }
                else sb.Append(Regex.Escape(c.ToString()));
            }
            return sb.Append('$').ToString();
        }
    }
}
