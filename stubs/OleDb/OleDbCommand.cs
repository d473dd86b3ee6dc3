// Stand-in for System.Data.OleDb.OleDbCommand over Npgsql (PostgreSQL). The command text is
// translated from T-SQL (OleDbSql), the "?" markers are bound to the parameters in order, and the
// statement runs on the NpgsqlConnection of its OleDbConnection. The result is read whole into a
// DataSet, so ExecuteNonQuery, ExecuteScalar and the readers that OleDbDataAdapter.Fill uses see
// the same rows.
// Inside a transaction each statement runs under a savepoint and a failed one is undone alone, as
// SQL Server does: the transaction stays usable (PostgreSQL would otherwise refuse every later
// statement), so the code's catch blocks can retry or go on.
// A procedure run by ExecuteNonQuery reports the rows it affected as the function's one integer
// value; any other function result counts its rows (a void function: 1).
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection _Parametros = new OleDbParameterCollection();

        public OleDbCommand() { }

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; } = true;
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        public new OleDbConnection Connection { get; set; }
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters { get { return _Parametros; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OleDbTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return _Parametros; } }

        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        public override void Cancel() { }

        public override void Prepare() { }

        public override int ExecuteNonQuery()
        {
            bool lProc;
            int lAfectados;
            DataSet lDS = Ejecuta(out lProc, out lAfectados);
            if (!lProc) return lAfectados;
            if (lDS.Tables.Count == 0) return -1;
            DataTable lDT = lDS.Tables[0];
            if (lDT.Rows.Count == 1 && lDT.Columns.Count == 1)
            {
                object lValor = lDT.Rows[0][0];
                if (lValor is int || lValor is long || lValor is short) return Convert.ToInt32(lValor);
            }
            return lDT.Rows.Count;
        }

        public override object ExecuteScalar()
        {
            bool lProc;
            int lAfectados;
            DataSet lDS = Ejecuta(out lProc, out lAfectados);
            if (lDS.Tables.Count == 0 || lDS.Tables[0].Rows.Count == 0 || lDS.Tables[0].Columns.Count == 0) return null;
            return lDS.Tables[0].Rows[0][0];
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            bool lProc;
            int lAfectados;
            DataSet lDS = Ejecuta(out lProc, out lAfectados);
            if (lDS.Tables.Count == 0) lDS.Tables.Add();
            return lDS.CreateDataReader();
        }

        // Runs the translated text and reads every result into a table of its own; the columns keep
        // the names PostgreSQL gives them (lower case), a repeated name gets a number, as Fill does.
        private DataSet Ejecuta(out bool rr_Proc, out int rr_Afectados)
        {
            if (Connection == null) throw new InvalidOperationException("Connection property has not been initialized.");
            string lSql = OleDbSql.Traduce(CommandText, CommandType, _Parametros.Count, out rr_Proc);
            NpgsqlTransaction lTran = Connection.Pendiente == null ? null : Connection.Pendiente.Pg;
            DataSet lDS = new DataSet();
            using (NpgsqlCommand lCmd = new NpgsqlCommand(lSql, Connection.Pg, lTran))
            {
                lCmd.CommandTimeout = CommandTimeout;
                for (int i = 0; i < _Parametros.Count; i++)
                    lCmd.Parameters.Add(_Parametros.Lista[i].A_Npgsql("p" + (i + 1)));
                try
                {
                    if (lTran != null) lTran.Save("oledb_sentencia");
                    using (NpgsqlDataReader lRd = lCmd.ExecuteReader())
                    {
                        do
                        {
                            if (lRd.FieldCount == 0) continue;
                            DataTable lDT = lDS.Tables.Add();
                            for (int c = 0; c < lRd.FieldCount; c++)
                            {
                                string lNombre = lRd.GetName(c);
                                for (int n = 1; lDT.Columns.Contains(lNombre); n++) lNombre = lRd.GetName(c) + n;
                                Type lTipo = lRd.GetFieldType(c);
                                lDT.Columns.Add(lNombre, lTipo == null || lTipo == typeof(DBNull) ? typeof(object) : lTipo);
                            }
                            object[] lFila = new object[lRd.FieldCount];
                            while (lRd.Read())
                            {
                                lRd.GetValues(lFila);
                                lDT.Rows.Add(lFila);
                            }
                        } while (lRd.NextResult());
                        rr_Afectados = lRd.RecordsAffected;
                    }
                    if (lTran != null) lTran.Release("oledb_sentencia");
                }
                catch (NpgsqlException ex)
                {
                    if (lTran != null)
                    {
                        try { lTran.Rollback("oledb_sentencia"); }
                        catch (Exception) { }
                    }
                    throw OleDbException.Desde(ex);
                }
            }
            lDS.AcceptChanges();
            return lDS;
        }
    }
}
