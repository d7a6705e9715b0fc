// Stand-in for the Jet OLE DB provider over SQLite: command, parameter and parameter collection.
// The text is translated by JetSql and run on the connection's SqliteConnection; parameters bind by
// position to the placeholders in order, whatever their names (extra parameters are ignored, too
// few is Jet's "No value given" error, a null Value is Jet's "has no default value" error).
// CommandType.StoredProcedure runs the text as a statement. ExecuteReader runs the statement at
// once, so a reader over an INSERT/UPDATE has made its change.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OleDbConnection)value; }
        protected override DbParameterCollection DbParameterCollection => Parameters;
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel does nothing in this stub; the OleDb class asks the provider to stop the running
        /// command.
        /// </summary>
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing in this stub; the OleDb class has the provider prepare the command
        /// on the data source.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        SqliteCommand Build(string method)
        {
            var db = Connection?.Sqlite ?? throw new InvalidOperationException(
                method + " requires an open and available Connection. The connection's current state is closed.");
            var sql = JetSql.Translate(CommandText, out int count);
            if (count > Parameters.Count) throw new InvalidOperationException("No value given for one or more required parameters.");
            var command = db.CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout = CommandTimeout;
            for (int i = 0; i < count; i++)
                command.Parameters.AddWithValue("@p" + (i + 1), JetSql.ToStorage(Parameters[i].Value, i + 1));
            return command;
        }

        public override int ExecuteNonQuery() { using var command = Build(nameof(ExecuteNonQuery)); return command.ExecuteNonQuery(); }

        public override object ExecuteScalar()
        {
            using var reader = ExecuteReader();
            return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            using var command = Build(nameof(ExecuteReader));
            using var reader = command.ExecuteReader();
            return new OleDbDataReader(reader, (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        internal OleDbParameterCollection Owner;
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    /// <summary>Holds OleDbParameter objects only, each in one collection at a time, as OleDb does.</summary>
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value) { Add((object)value); return value; }
        public OleDbParameter AddWithValue(string parameterName, object value) => Add(new OleDbParameter(parameterName, value));

        public override int Add(object value)
        {
            if (value is not OleDbParameter p)
                throw new InvalidCastException("The OleDbParameterCollection only accepts non-null OleDbParameter type objects, not "
                    + (value?.GetType().Name ?? "null") + " objects.");
            if (p.Owner != null)
                throw new ArgumentException(p.Owner == this
                    ? "The OleDbParameter is already contained by this OleDbParameterCollection."
                    : "The OleDbParameter is already contained by another OleDbParameterCollection.");
            p.Owner = this; _items.Add(p);
            return _items.Count - 1;
        }

        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() { foreach (var p in _items) p.Owner = null; _items.Clear(); }
        public override bool Contains(object value) => _items.Contains(value as OleDbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override int Count => _items.Count;
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as OleDbParameter);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) { Add(value); _items.RemoveAt(_items.Count - 1); _items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { if (value is OleDbParameter p && _items.Remove(p)) p.Owner = null; }
        public override void RemoveAt(int index) => Remove(_items[index]);
        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
        public override object SyncRoot => ((ICollection)_items).SyncRoot;
        public new OleDbParameter this[int index] { get => _items[index]; set => SetParameter(index, value); }
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) { RemoveAt(index); Insert(index, value); }
        protected override void SetParameter(string parameterName, DbParameter value) => SetParameter(IndexOf(parameterName), value);
    }
}
