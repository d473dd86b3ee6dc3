// Stand-in for System.Data.OleDb.OleDbDataAdapter over Npgsql (PostgreSQL): Fill runs the
// SelectCommand (an OleDbCommand, so the SQL is translated and handed on to Npgsql) through
// DbDataAdapter, which opens and closes the connection when it finds it closed.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }

        public new OleDbCommand SelectCommand
        {
            get { return (OleDbCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
