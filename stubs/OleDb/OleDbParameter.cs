// Stand-in for System.Data.OleDb.OleDbParameter, OleDbParameterCollection and OleDbType over Npgsql
// (PostgreSQL). As in OLE DB, parameters are bound by position to the "?" markers of the command
// text, whatever their names; each becomes an NpgsqlParameter when the command runs.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        LongVarBinary = 205,
    }

    public sealed class OleDbParameter : DbParameter
    {
        private OleDbType? _OleDbType;

        public OleDbParameter() { }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
        {
            ParameterName = name;
            // In OLE DB, giving a parameter OleDbType.LongVarBinary also makes its DbType Binary;
            // this stub keeps the type only for A_Npgsql, so DbType stays String.
            _OleDbType = dataType;
            Size = size;
        }

        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }

        // Strings (the code binds dates and numbers as text a lot), chars and nulls go untyped, so
        // PostgreSQL gives them the type their place in the statement needs, as SQL Server converts
        // them; DateTime, decimal, int and the other values go typed; LongVarBinary is bytea.
        internal NpgsqlParameter A_Npgsql(string ii_Nombre)
        {
            object lValor = Value ?? DBNull.Value;
            if (lValor is char) lValor = lValor.ToString();
            NpgsqlParameter lPg = new NpgsqlParameter(ii_Nombre, lValor);
            if (_OleDbType == OleDbType.LongVarBinary) lPg.NpgsqlDbType = NpgsqlDbType.Bytea;
            else if (lValor is string || lValor == DBNull.Value) lPg.NpgsqlDbType = NpgsqlDbType.Unknown;
            return lPg;
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _Lista = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            // OLE DB's collection throws ArgumentNullException on a null parameter; this stub adds
            // null to the list as it is.
            _Lista.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public override int Add(object value)
        {
            Add((OleDbParameter)value);
            return _Lista.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object lValor in values) Add(lValor);
        }

        public override void Clear() { _Lista.Clear(); }

        public override bool Contains(object value) { return _Lista.Contains((OleDbParameter)value); }

        public override bool Contains(string value) { return IndexOf(value) >= 0; }

        public override void CopyTo(Array array, int index) { ((ICollection)_Lista).CopyTo(array, index); }

        public override int Count { get { return _Lista.Count; } }

        public override IEnumerator GetEnumerator() { return _Lista.GetEnumerator(); }

        protected override DbParameter GetParameter(int index) { return _Lista[index]; }

        /// <summary>
        /// A name that is not in the list gives index -1, so this throws
        /// ArgumentOutOfRangeException from List, where OLE DB throws IndexOutOfRangeException.
        /// </summary>
        protected override DbParameter GetParameter(string parameterName) { return _Lista[IndexOf(parameterName)]; }

        public override int IndexOf(object value) { return _Lista.IndexOf((OleDbParameter)value); }

        public override int IndexOf(string parameterName)
        {
            return _Lista.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { _Lista.Insert(index, (OleDbParameter)value); }

        public override void Remove(object value) { _Lista.Remove((OleDbParameter)value); }

        public override void RemoveAt(int index) { _Lista.RemoveAt(index); }

        public override void RemoveAt(string parameterName) { _Lista.RemoveAt(IndexOf(parameterName)); }

        protected override void SetParameter(int index, DbParameter value) { _Lista[index] = (OleDbParameter)value; }

        protected override void SetParameter(string parameterName, DbParameter value) { _Lista[IndexOf(parameterName)] = (OleDbParameter)value; }

        public override object SyncRoot { get { return ((ICollection)_Lista).SyncRoot; } }

        internal IList<OleDbParameter> Lista { get { return _Lista; } }
    }
}
