// Stand-in for the Jet OLE DB provider over SQLite: the data reader. It reads the whole first
// result at once and hands values back with the .NET types Jet gives:
//  - a column that is a plain column reference (also through a view) gets its type from the
//    declared type: DATETIME -> DateTime, LONG -> Int32, DOUBLE -> Double, TEXT and MEMO -> String;
//  - an expression (COUNT, MAX, iif, +, ...) gets its type from its values: whole numbers -> Int32
//    (Int64 if one does not fit), numbers with a fraction -> Double, storage dates
//    'yyyy-MM-dd HH:mm:ss' -> DateTime, any other text -> String (numbers then as text);
//  - NULL -> DBNull.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        readonly string[] _names, _typeNames;
        readonly Type[] _types;
        readonly List<object[]> _rows = new List<object[]>();
        readonly OleDbConnection _closeWith;
        readonly int _recordsAffected;
        int _row = -1;
        bool _closed;

        internal OleDbDataReader(SqliteDataReader reader, OleDbConnection closeWith)
        {
            _closeWith = closeWith;
            int n = reader.FieldCount;
            _names = new string[n]; _typeNames = new string[n]; _types = new Type[n];
            var schema = n > 0 ? reader.GetSchemaTable() : null;
            for (int i = 0; i < n; i++)
            {
                _names[i] = reader.GetName(i);
                bool declared = !string.IsNullOrEmpty(schema.Rows[i]["BaseColumnName"] as string);
                _typeNames[i] = declared ? reader.GetDataTypeName(i).ToUpperInvariant() : null;
            }
            while (reader.Read())
            {
                var values = new object[n];
                reader.GetValues(values);
                _rows.Add(values);
            }
            for (int i = 0; i < n; i++)
            {
                _types[i] = _typeNames[i] != null ? DeclaredType(_typeNames[i].Split(' ')[0]) : ValueType(_rows.Select(r => r[i]).Where(v => v is not DBNull).ToList());
                _typeNames[i] ??= _types[i].Name;
                foreach (var r in _rows) r[i] = Convert(r[i], _types[i]);
            }
            while (reader.NextResult()) { }
            _recordsAffected = reader.RecordsAffected;
        }

        static Type DeclaredType(string name) => name switch
        {
            "DATETIME" => typeof(DateTime),
            "LONG" => typeof(int),
            "DOUBLE" => typeof(double),
            _ => typeof(string),
        };

        static Type ValueType(List<object> values) =>
            values.Count == 0 ? typeof(string)
            : values.All(v => v is long) ? (values.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? typeof(int) : typeof(long))
            : values.All(v => v is long or double) ? typeof(double)
            : values.All(v => JetSql.TryStoredDate(v, out _) && ((string)v).Length == JetSql.StorageFormat.Length) ? typeof(DateTime)
            : values.All(v => v is byte[]) ? typeof(byte[])
            : typeof(string);

        static object Convert(object v, Type type) =>
            v is DBNull || v.GetType() == type ? v
            : type == typeof(DateTime) ? JetSql.ToDate(v)
            : System.Convert.ChangeType(v, type, CultureInfo.InvariantCulture);

        object Current(int i) => _row >= 0 && _row < _rows.Count ? _rows[_row][i] : throw new InvalidOperationException("No data exists for the row/column.");

        /// <summary>
        /// After Close, Read returns false here, whereas the OLE DB reader throws
        /// InvalidOperationException.
        /// </summary>
        public override bool Read() => !_closed && ++_row < _rows.Count;
        public override bool NextResult() => false;
        public override void Close() { if (_closed) return; _closed = true; _closeWith?.Close(); }
        public override bool IsClosed => _closed;
        public override bool HasRows => _rows.Count > 0;
        public override int RecordsAffected => _recordsAffected;
        public override int Depth => 0;
        public override int FieldCount => _names.Length;
        public override string GetName(int ordinal) => _names[ordinal];
        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(_names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            return i >= 0 ? i : throw new IndexOutOfRangeException(name);
        }
        public override Type GetFieldType(int ordinal) => _types[ordinal];
        public override string GetDataTypeName(int ordinal) => _typeNames[ordinal];
        public override object GetValue(int ordinal) => Current(ordinal);
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = Current(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) => Current(ordinal) is DBNull;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool GetBoolean(int ordinal) => (bool)GetValue(ordinal);
        public override byte GetByte(int ordinal) => (byte)GetValue(ordinal);
        public override char GetChar(int ordinal) => GetString(ordinal)[0];
        public override DateTime GetDateTime(int ordinal) => (DateTime)GetValue(ordinal);
        public override decimal GetDecimal(int ordinal) => (decimal)GetValue(ordinal);
        public override double GetDouble(int ordinal) => (double)GetValue(ordinal);
        public override float GetFloat(int ordinal) => (float)GetValue(ordinal);
        public override Guid GetGuid(int ordinal) => Guid.Parse(GetString(ordinal));
        public override short GetInt16(int ordinal) => (short)GetValue(ordinal);
        public override int GetInt32(int ordinal) => (int)GetValue(ordinal);
        /// <summary>
        /// Any numeric value is converted here, so an Int32 column can be read as Int64; the OLE DB
        /// reader throws InvalidCastException when the column is not Int64.
        /// </summary>
        public override long GetInt64(int ordinal) => System.Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override string GetString(int ordinal) => (string)GetValue(ordinal);
        /// <summary>
        /// Both chunked reads always throw in this stub, whereas the OLE DB reader can copy byte
        /// and character data in pieces.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        /// <summary>Names and types only: no keys, no sizes, nothing read-only, so DataTable.Load adds no constraints.</summary>
        public override DataTable GetSchemaTable()
        {
            var table = new DataTable("SchemaTable");
            table.Columns.Add("ColumnName", typeof(string));
            table.Columns.Add("ColumnOrdinal", typeof(int));
            table.Columns.Add("ColumnSize", typeof(int));
            table.Columns.Add("DataType", typeof(Type));
            table.Columns.Add("AllowDBNull", typeof(bool));
            table.Columns.Add("IsKey", typeof(bool));
            table.Columns.Add("IsUnique", typeof(bool));
            table.Columns.Add("IsReadOnly", typeof(bool));
            // ColumnSize is -1 and AllowDBNull is true for every column, whereas the OLE DB reader
            // reports each column's real size and nullability.
            for (int i = 0; i < FieldCount; i++) table.Rows.Add(_names[i], i, -1, _types[i], true, false, false, false);
            return table;
        }
    }
}
