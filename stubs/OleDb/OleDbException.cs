// Stand-in for System.Data.OleDb.OleDbException over Npgsql (PostgreSQL): what a failed call
// throws. The message is PostgreSQL's, except where the code looks for SQL Server's words in it:
// a duplicate key ("insert" and "duplicate", and the index name) and a deadlock ("Transaction"
// and "deadlocked"), which get SQL Server's text.
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        private OleDbException(string message, Exception inner) : base(message, inner) { }

        internal static OleDbException Desde(NpgsqlException ii_Ex)
        {
            PostgresException lPg = ii_Ex as PostgresException;
            if (lPg == null) return new OleDbException(ii_Ex.Message, ii_Ex);
            string lMensaje = lPg.MessageText;
            switch (lPg.SqlState)
            {
                case "23505":   // unique_violation
                    string lValores = lPg.Detail == null ? "" : System.Text.RegularExpressions.Regex.Replace(lPg.Detail, @"^Key \(.*?\)=(\(.*\)) already exists\.$", "$1");
                    lMensaje = lPg.ConstraintName != null && lPg.ConstraintName.EndsWith("_pkey")
                        ? "Violation of PRIMARY KEY constraint '" + lPg.ConstraintName + "'. Cannot insert duplicate key in object 'dbo." + lPg.TableName + "'. The duplicate key value is " + lValores + "."
                        : "Cannot insert duplicate key row in object 'dbo." + lPg.TableName + "' with unique index '" + lPg.ConstraintName + "'. The duplicate key value is " + lValores + ".";
                    break;
                case "40P01":   // deadlock_detected
                    lMensaje = "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.";
                    break;
            }
            return new OleDbException(lMensaje, lPg);
        }
    }
}
