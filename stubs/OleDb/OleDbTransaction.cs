// Stand-in for System.Data.OleDb.OleDbTransaction over Npgsql (PostgreSQL): a transaction begun on
// an OleDbConnection, handed on to the NpgsqlTransaction of its connection.
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection _Conexion;
        internal NpgsqlTransaction Pg;

        internal OleDbTransaction(OleDbConnection ii_Conexion, NpgsqlTransaction ii_Pg)
        {
            _Conexion = ii_Conexion;
            Pg = ii_Pg;
        }

        protected override DbConnection DbConnection { get { return _Conexion; } }

        public override IsolationLevel IsolationLevel { get { return Pg.IsolationLevel; } }

        public override void Commit()
        {
            try { Pg.Commit(); }
            catch (NpgsqlException ex) { throw OleDbException.Desde(ex); }
            finally { Termina(); }
        }

        public override void Rollback()
        {
            // A failed rollback lets Npgsql's exception through unwrapped; OLE DB throws
            // OleDbException.
            try { Pg.Rollback(); }
            finally { Termina(); }
        }

        private void Termina()
        {
            if (_Conexion.Pendiente == this) _Conexion.Pendiente = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Termina();
                Pg.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
