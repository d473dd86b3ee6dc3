// Stand-in for System.Data.OleDb.OleDbConnection over Npgsql (PostgreSQL).
// The code opens OLE DB connections to SQL Server ("Provider=SQLOLEDB;..."); neither exists on this
// machine (Mono's OleDbConnection throws NotImplementedException), so the OLE DB connection string
// is translated into an Npgsql one and every call is handed on to an NpgsqlConnection.
// Only the members the code uses are here; the rest come from DbConnection.
// As OLE DB's pool does, a connection that the code drops without closing gives its PostgreSQL
// connection back once the runtime has collected it (Abiertas), and an Open that finds no free
// connection has the runtime collect the dropped ones and tries again before it fails.
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string _Cadena = "";
        internal NpgsqlConnection Pg = new NpgsqlConnection();
        // The transaction begun and not yet ended on this connection; PostgreSQL runs every
        // command of the connection inside it.
        internal OleDbTransaction Pendiente;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _Cadena; }
            set
            {
                _Cadena = value ?? "";
                Pg.ConnectionString = Traduce_Cadena(_Cadena);
            }
        }

        // "Provider=SQLOLEDB;Data Source=host[,port][\instance];Initial Catalog=db;User ID=u;Password=p;
        // Connect Timeout=n" -> "Host=host;Port=port;Database=db;Username=u;Password=p;Timeout=n".
        // Keys without an Npgsql counterpart (Provider, Persist Security Info, ...) are dropped.
        internal static string Traduce_Cadena(string ii_Cadena)
        {
            DbConnectionStringBuilder lOle = new DbConnectionStringBuilder { ConnectionString = ii_Cadena };
            NpgsqlConnectionStringBuilder lPg = new NpgsqlConnectionStringBuilder();
            foreach (string lClave in lOle.Keys)
            {
                string lValor = Convert.ToString(lOle[lClave]).Trim();
                switch (lClave.ToLowerInvariant())
                {
                    case "data source":
                    case "server":
                    case "address":
                    case "addr":
                    case "network address":
                        string lHost = lValor.Split('\\')[0];
                        int lComa = lHost.IndexOf(',');
                        if (lComa >= 0)
                        {
                            lPg.Port = int.Parse(lHost.Substring(lComa + 1).Trim());
                            lHost = lHost.Substring(0, lComa);
                        }
                        lPg.Host = lHost.Trim();
                        break;
                    case "initial catalog":
                    case "database":
                        lPg.Database = lValor;
                        break;
                    case "user id":
                    case "uid":
                    case "user":
                        lPg.Username = lValor;
                        break;
                    case "password":
                    case "pwd":
                        lPg.Password = lValor;
                        break;
                    case "connect timeout":
                    case "connection timeout":
                    case "timeout":
                        lPg.Timeout = int.Parse(lValor);
                        break;
                }
            }
            return lPg.ConnectionString;
        }

        public override string Database { get { return Pg.Database; } }

        public override string DataSource { get { return Pg.DataSource; } }

        public override string ServerVersion { get { return Pg.ServerVersion; } }

        public override ConnectionState State { get { return Pg.State; } }

        // The open connections: each NpgsqlConnection, and its OleDbConnection held weakly.
        private static readonly List<KeyValuePair<WeakReference, NpgsqlConnection>> aa_Abiertas = new List<KeyValuePair<WeakReference, NpgsqlConnection>>();

        public override void Open()
        {
            try
            {
                if (Abiertas(false) >= new NpgsqlConnectionStringBuilder(Pg.ConnectionString).MaxPoolSize) Abiertas(true);
                try { Pg.Open(); }
                catch (PostgresException ex) when (ex.SqlState == "53300")   // too_many_connections
                {
                    Abiertas(true);
                    Pg.Open();
                }
            }
            catch (NpgsqlException ex) { throw OleDbException.Desde(ex); }
            lock (aa_Abiertas) aa_Abiertas.Add(new KeyValuePair<WeakReference, NpgsqlConnection>(new WeakReference(this), Pg));
        }

        // Closes the connections whose OleDbConnection the runtime has collected (after a collection
        // when ii_Recoge) and forgets the closed ones; answers how many of this pool stay open.
        private int Abiertas(bool ii_Recoge)
        {
            if (ii_Recoge)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            int lAbiertas = 0;
            lock (aa_Abiertas)
            {
                aa_Abiertas.RemoveAll(a =>
                {
                    if (!a.Key.IsAlive)
                        try { a.Value.Close(); } catch (Exception) { }
                    return a.Value.State == ConnectionState.Closed;
                });
                foreach (var a in aa_Abiertas)
                    if (a.Value.ConnectionString == Pg.ConnectionString) lAbiertas++;
            }
            return lAbiertas;
        }

        public override void Close()
        {
            Pendiente = null;
            Pg.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            Pg.ChangeDatabase(databaseName);
        }

        public new OleDbTransaction BeginTransaction()
        {
            return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            try { Pendiente = new OleDbTransaction(this, Pg.BeginTransaction(isolationLevel)); }
            catch (NpgsqlException ex) { throw OleDbException.Desde(ex); }
            return Pendiente;
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Pendiente = null;
                Pg.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
