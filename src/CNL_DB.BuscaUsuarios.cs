/*
 * Data-access methods on CNL_DB for user records, per-user option tables, the lotteries of a
 * weekday, payment totals and document-type upkeep. Most methods open their own OleDb connection
 * from MyConnectionString_01 and either fill a DataTable through an OleDbDataAdapter or run
 * ExecuteNonQuery. Values go through Agrega_Parametros in the same order as the ? placeholders in
 * the SQL text, with the company, and often the system, taken from the static CNL_DB.MyCompania
 * and CNL_DB.MySistema. Most failures come back as null, false, 0 or a message string rather than
 * an exception. The write methods commit their transaction only after every statement has
 * succeeded. lee_estacion_WEB calls Busca_BD_Web first to find the database name it queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.Services;
namespace TELVADEX
{
   public partial class CNL_DB
    {
        /// <summary>
        /// Returns true when the LeeUsuario_0100 procedure gives back at least one row for the
        /// company, system and user. It returns false for no rows and for any exception, whether
        /// from opening the connection or from running the procedure.
        /// </summary>
        public bool Lee_Usuario_0100(string ii_usuario)
        {
            string Cadena_SQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long I = 0;
            string Error_ = "";
            // The three placeholders receive, in order, company, system and user, as passed on the
            // next Agrega_Parametros call.
            Cadena_SQL = "EXEC LeeUsuario_0100 ?, ?, ?";
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, CNL_DB.MySistema, ii_usuario);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        I = DT01.Rows.Count;
                        // Only the row count matters. The row contents are never read, so any row
                        // returned by the procedure counts as the user existing.
                        if (!(I > 0)) { return false; }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        return false; ;
                    }
                }
            }
            catch (Exception ex)
            {
                // The cleaned message is kept only in a local variable. The caller sees just
                // false, the same as for an empty result.
                Error_ = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns the reg0100 rows of the current company and system whose user matches
        /// ii_Usuario, with every text field upper-cased and trimmed. It returns null both when
        /// nothing matches and when anything fails, and returns a filled list otherwise, so callers
        /// must test for null before using the result.
        /// </summary>
        public List<EUsuario> Busca_0100(string ii_Usuario)
        {
            List<EUsuario> reg_0100 = new List<EUsuario>();
            string Cadena_SQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long I = 0;
            // A null ii_Usuario throws here, before any try block, so that exception reaches the
            // caller instead of becoming null.
            ii_Usuario = ii_Usuario.ToString().Trim();
            // The user is compared with LIKE, so % or _ in the argument act as wildcards and can
            // return several users. For example, "AD%" returns every user starting with AD.
            Cadena_SQL = "select * from reg0100 where compania_0100 = ? and sistema_0100 = ? and usuario_0100 LIKE ?";
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, CNL_DB.MySistema, ii_Usuario);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        I = DT01.Rows.Count;
                        // An empty result returns null rather than an empty list. The list is only
                        // returned once at least one row has been copied into it.
                        if (!(I > 0)) { return null; }
                        for (int Y = 0; Y < I; Y++)
                        {
                            EUsuario Reg = new EUsuario();
                            // Each value is converted with ToString, so a database NULL becomes an
                            // empty string rather than null, and is then upper-cased and trimmed.
                            Reg.usuario_0100 = DT01.Rows[Y]["usuario_0100"].ToString().ToUpper().Trim();
                            Reg.password_0100 = DT01.Rows[Y]["password_0100"].ToString().ToUpper().Trim();
                            Reg.descr_0100 = DT01.Rows[Y]["descr_0100"].ToString().ToUpper().Trim();
                            Reg.statu_0100 = DT01.Rows[Y]["statu_0100"].ToString().ToUpper().Trim();
                            reg_0100.Add(Reg);
                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return reg_0100;
        }
        /// <summary>
        /// Reads the reg0107 rows of a user, filtered by company and user only, with no system
        /// filter. It maps user, password and opcion_m_0107, upper-cased and trimmed, and returns
        /// null for no rows or any error.
        /// </summary>
        public List<ty_E0107> Busca_0107(string ii_Usuario)
        {
            List<ty_E0107> reg_0107 = new List<ty_E0107>();
            string Cadena_SQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long I = 0;
            ii_Usuario = ii_Usuario.ToString().Trim();
            Cadena_SQL = "select * from reg0107 where compania_0107 = ? and usuario_0107 = ?";
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        // Only two values are passed here, matching the two placeholders of the
                        // query above.
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Usuario);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        I = DT01.Rows.Count;
                        if (!(I > 0)) { return null; }
                        for (int Y = 0; Y < I; Y++)
                        {
                            ty_E0107 Reg = new ty_E0107();
                            Reg.usuario_0107 = DT01.Rows[Y]["usuario_0107"].ToString().ToUpper().Trim();
                            Reg.password_0107 = DT01.Rows[Y]["password_0107"].ToString().ToUpper().Trim();
                            Reg.opcion_m_0107 = DT01.Rows[Y]["opcion_m_0107"].ToString().ToUpper().Trim();
                            reg_0107.Add(Reg);
                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return reg_0107;
        }
        /// <summary>
        /// Reads the reg0109 rows of a user for the current company and system, mapping
        /// opcion_a_0109 along with user and password. As with the other Busca methods, it returns
        /// null for no rows or any error.
        /// </summary>
        public List<ty_E0109> Busca_0109(string ii_Usuario)
        {
            List<ty_E0109> reg_0109 = new List<ty_E0109>();
            string Cadena_SQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long I = 0;
            ii_Usuario = ii_Usuario.ToString().Trim();
            // Three placeholders, filled below in the order company, system, user.
            Cadena_SQL = "select * from reg0109 where compania_0109 = ? and sistema_0109 = ? and usuario_0109 = ?";
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, CNL_DB.MySistema, ii_Usuario);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        I = DT01.Rows.Count;
                        if (!(I > 0)) { return null; }
                        for (int Y = 0; Y < I; Y++)
                        {
                            ty_E0109 Reg = new ty_E0109();
                            Reg.usuario_0109 = DT01.Rows[Y]["usuario_0109"].ToString().ToUpper().Trim();
                            Reg.password_0109 = DT01.Rows[Y]["password_0109"].ToString().ToUpper().Trim();
                            Reg.opcion_a_0109 = DT01.Rows[Y]["opcion_a_0109"].ToString().ToUpper().Trim();
                            reg_0109.Add(Reg);
                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return reg_0109;
        }
        /// <summary>
        /// Reads the reg0115 rows of a user for the current company and system, mapping
        /// tipo_doc_0115. Inserta_0115 rewrites this same table for a user.
        /// </summary>
        public List<ty_E0115> Busca_0115(string ii_Usuario)
        {
            List<ty_E0115> reg_0115 = new List<ty_E0115>();
            string Cadena_SQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long I = 0;
            ii_Usuario = ii_Usuario.ToString().Trim();
            // Three placeholders, filled below in the order company, system, user.
            Cadena_SQL = "select * from reg0115 where compania_0115 = ? and sistema_0115 = ? and usuario_0115 = ?";
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, CNL_DB.MySistema, ii_Usuario);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        I = DT01.Rows.Count;
                        if (!(I > 0)) { return null; }
                        for (int Y = 0; Y < I; Y++)
                        {
                            ty_E0115 Reg = new ty_E0115();
                            Reg.usuario_0115 = DT01.Rows[Y]["usuario_0115"].ToString().ToUpper().Trim();
                            Reg.password_0115 = DT01.Rows[Y]["password_0115"].ToString().ToUpper().Trim();
                            Reg.tipo_doc_0115 = DT01.Rows[Y]["tipo_doc_0115"].ToString().ToUpper().Trim();
                            reg_0115.Add(Reg);
                        }
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return reg_0115;
        }
        /// <summary>
        /// Replaces the reg0115 set of a user: it deletes the existing rows, then calls I0115 once
        /// per entry in a comma-separated list. Everything runs in one transaction, so on success
        /// the user ends up with exactly the listed entries. It returns true after a commit and
        /// false when a step fails and is rolled back.
        /// </summary>
        public bool Inserta_0115(string ii_Usuario, string ii_Tipo_Doc, string ii_Usu_Mod)
        {
            // A null argument throws here, outside every try block, so the exception reaches the
            // caller.
            ii_Usuario    = ii_Usuario.Trim();
            ii_Tipo_Doc   = ii_Tipo_Doc.Trim();
            ii_Usu_Mod    = ii_Usu_Mod.Trim();
            try
            {
                long IRows = 0;
                string Cadena_SQL = "";
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    ConnectDB.Open();
                    // One transaction and one command object serve the delete and every insert.
                    // The command is re-pointed at new text and parameters for each statement.
                    OleDbTransaction OleDbtrans = ConnectDB.BeginTransaction();
                    OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                    SQL_Command.Transaction = OleDbtrans;
                    try
                    {
                        // The delete matches on company and user only. Passing an empty
                        // ii_Tipo_Doc therefore just removes the user's rows and commits with
                        // nothing inserted.
                        Cadena_SQL = " DELETE reg0115  WHERE compania_0115 = ? and  usuario_0115 = ?";
                        IRows = 0;
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Usuario);
                        try
                        {
                            IRows = SQL_Command.ExecuteNonQuery();
                        }
                        catch (Exception ex1)
                        {
                            try
                            {
                                OleDbtrans.Rollback();
                                return false;
                            }
                            catch (Exception ex2) { }
                        }
                        // Empty entries between commas are skipped by the check below. For
                        // example, "A,,B" runs I0115 twice, once for "A" and once for "B". Entries
                        // are not trimmed one by one.
                        foreach (string Tipo_Doc in ii_Tipo_Doc.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(Tipo_Doc))
                            {
                                // I0115 receives, in order, company, user, document type and the
                                // modifying user.
                                Cadena_SQL = "EXEC I0115 ?, ?, ?, ?";
                                IRows = 0;
                                SQL_Command.CommandText = Cadena_SQL;
                                Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Usuario, Tipo_Doc, ii_Usu_Mod);
                                try
                                {
                                    IRows = SQL_Command.ExecuteNonQuery();
                                }
                                catch (Exception ex1)
                                {
                                    try
                                    {
                                        OleDbtrans.Rollback();
                                        return false;
                                    }
                                    catch (Exception ex2) { }
                                }
                            }
                        }
                        // The commit happens only after the delete and every insert have run
                        // without an exception being caught.
                        OleDbtrans.Commit();
                        return true;

                    }
                    catch (Exception ex3)
                    {
                        // Reached when something other than ExecuteNonQuery throws inside the
                        // transaction. The rollback is attempted, and any error it raises is
                        // ignored.
                        try
                        {
                            OleDbtrans.Rollback();
                        }
                        catch (Exception ex2) { }
                        return false;
                    }
                }
            }
            catch (Exception ex4)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as Inserta_0115, but for reg0119 with a comma-separated list of message types
        /// inserted through I0119. It deletes the user's rows, inserts each non-blank entry, then
        /// commits, returning false after any rollback.
        /// </summary>
        public bool Inserta_0119(string ii_Usuario, string ii_Tipo_Msg, string ii_Usu_Mod)
        {
            ii_Usuario    = ii_Usuario.Trim();
            ii_Tipo_Msg   = ii_Tipo_Msg.Trim();
            ii_Usu_Mod    = ii_Usu_Mod.Trim();
            try
            {
                long IRows = 0;
                string Cadena_SQL = "";
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    ConnectDB.Open();
                    OleDbTransaction OleDbtrans = ConnectDB.BeginTransaction();
                    OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                    SQL_Command.Transaction = OleDbtrans;
                    try
                    {
                        // The delete matches on company and user only, so an empty ii_Tipo_Msg
                        // leaves the user with no reg0119 rows once committed.
                        Cadena_SQL = " DELETE reg0119  WHERE compania_0119 = ? and  usuario_0119 = ?";
                        IRows = 0;
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Usuario);
                        try
                        {
                            IRows = SQL_Command.ExecuteNonQuery();
                        }
                        catch (Exception ex1)
                        {
                            try
                            {
                                OleDbtrans.Rollback();
                                return false;
                            }
                            catch (Exception ex2) { }
                        }
                        // Entries that are blank or whitespace-only after splitting on commas are
                        // skipped.
                        foreach (string Tipo_Msg in ii_Tipo_Msg.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(Tipo_Msg))
                            {
                                Cadena_SQL = "EXEC I0119 ?, ?, ?, ?";
                                IRows = 0;
                                SQL_Command.CommandText = Cadena_SQL;
                                Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Usuario, Tipo_Msg, ii_Usu_Mod);
                                try
                                {
                                    IRows = SQL_Command.ExecuteNonQuery();
                                }
                                catch (Exception ex1)
                                {
                                    try
                                    {
                                        OleDbtrans.Rollback();
                                        return false;
                                    }
                                    catch (Exception ex2) { }
                                }
                            }
                        }
                        // The commit runs only if the delete and every insert completed.
                        OleDbtrans.Commit();
                        return true;

                    }
                    catch (Exception ex3)
                    {
                        try
                        {
                            OleDbtrans.Rollback();
                        }
                        catch (Exception ex2) { }
                        return false;
                    }
                }
            }
            catch (Exception ex4)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a connection from a DSN whose connection string ends with the group number padded
        /// to two digits. It lists the databases visible on that connection and returns one
        /// database name. It returns an empty string if the connection or the schema query fails.
        /// </summary>
        public string Busca_BD_Web(int ii_MyGBanca)
        {
            string My_Server = "";
            string  Gb_X           = ii_MyGBanca.ToString();
            // A one-digit group gets a leading zero: 7 becomes "07", while 12 stays "12". The Trim
            // on the next line has nothing to remove from an int's text.
            if (Gb_X.Length == 1)
            {
                Gb_X = "0" + ii_MyGBanca.ToString().Trim();
            }
            // The padded group text is appended to the end of the connection string, so each group
            // value yields a different connection string.
            string MyConnectionStringGb_01 = "DSN=dsdb_09_nl_CC;UID=uw;PWD=<password>" + Gb_X.Trim();
            try
            {
                using (OleDbConnection ConnectDBGb_01 = new OleDbConnection(MyConnectionStringGb_01))
                {
                    try
                    {
                        ConnectDBGb_01.Open();
                        // GetSchema("Databases") returns one row per database, and the loop below
                        // reads its database_name column.
                        DataTable Tablax = ConnectDBGb_01.GetSchema("Databases");
                        // Each row overwrites My_Server, so the method returns the name from the
                        // last row. If the schema has no rows, it returns an empty string.
                        foreach (DataRow TablaRow in Tablax.Rows)
                        {
                            string databaseName = TablaRow.Field<string>("database_name");
                           My_Server = databaseName;
                        }
                    }
                    catch (Exception ex00)
                    {
                        return "";
                    }
                }
            }
            catch (Exception ex01)
            {
                return "";
            }
            return My_Server;
        }
        /// <summary>
        /// Returns true when reg2101 in the database named by Busca_BD_Web holds a row for the
        /// company and station. The query itself runs over the main MyConnectionString_01
        /// connection, not the group connection.
        /// </summary>
        public bool lee_estacion_WEB(string ii_Estacion, int ii_GBanca)
        {
            // The database lookup opens its own connection before this method opens the main one.
            string My_Server = Busca_BD_Web(ii_GBanca);
            string Cadena_SQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long I = 0;
            ii_Estacion = ii_Estacion.ToString().Trim();
            // The database name is written into the SQL text as a three-part name,
            // database.dbo.reg2101, because a table name cannot be passed as a ? parameter.
            Cadena_SQL = "select *  from " + My_Server + ".dbo.reg2101  where compania_2101 = ? and  punto_venta_2101 = ?";
            try
            {  
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open(); 
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Estacion);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        I = DT01.Rows.Count;
                        // Only the existence of a row is checked. Execution falls out of both try
                        // blocks to the final return true.
                        if (!(I > 0)) { return false; }
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the lotteries configured for the weekday of ii_FechaJuego, as returned by the
        /// LLotDelDiaSemana procedure, and maps every column into a ty_ELoteria. It returns null
        /// when there are no rows or when anything throws, including a conversion of a single
        /// column.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_Del_Dia(DateTime ii_FechaJuego)
        {
            string Cadena_SQL = "";
            string DTSufix = Lee_DTName("");
            DataTable Tabla = new DataTable("DT01" + DTSufix);
            List<ty_ELoteria> myListaLoteria = new List<ty_ELoteria>();
            ty_ELoteria Reg;
            // DayOfWeek counts from Sunday = 0, so adding 1 gives 1 for Sunday through 7 for
            // Saturday. For example, a Wednesday (3) is sent as "4".
            string Dia = ((int)ii_FechaJuego.DayOfWeek+1).ToString();
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    ConnectDB.Open();
                    // The day number is written straight into the SQL text, and only the company
                    // goes through a ? parameter.
                    Cadena_SQL = "exec LLotDelDiaSemana ?," + Dia;
                    OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                    SQL_Command.CommandText = Cadena_SQL;
                    Agrega_Parametros(SQL_Command, CNL_DB.MyCompania);
                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = SQL_Command;
                    adapter.Fill(Tabla);
                    long I = Tabla.Rows.Count;
                    // An empty result returns null rather than an empty list.
                    if (!(I > 0)) return null;
                    for (int Y = 0; Y < I; Y++)
                    {
                        Reg = new ty_ELoteria();
                        // int.Parse on the column text throws if the value is NULL, because DBNull
                        // becomes "", or if it is not an integer. That exception ends in the outer
                        // catch, so the whole list becomes null.
                        Reg.orden_9007b	= int.Parse(Tabla.Rows[Y]["orden_9007b"].ToString());
                        Reg.loteria_9007 = Tabla.Rows[Y]["loteria_9007"].ToString().ToUpper().Trim();
                        Reg.descr_9007	 = Tabla.Rows[Y]["descr_9007"].ToString().ToUpper().Trim();
                        Reg.grupo_9007 = Tabla.Rows[Y]["grupo_9007"].ToString().ToUpper().Trim();
                        Reg.dia_semana_9007 = int.Parse(Tabla.Rows[Y]["dia_semana_9007"].ToString());
                        Reg.hora_inicio_9007 = Tabla.Rows[Y]["hora_inicio_9007"].ToString().ToUpper().Trim();
                        Reg.hora_cierre_9007 = Tabla.Rows[Y]["hora_cierre_9007"].ToString().ToUpper().Trim();
                        Reg.tipo_combinacion_9007 = Tabla.Rows[Y]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                        Reg.empieza_en_9007b = int.Parse(Tabla.Rows[Y]["empieza_en_9007b"].ToString());
                        Reg.numeros_max_9007 = int.Parse(Tabla.Rows[Y]["numeros_max_9007"].ToString());
                        Reg.cantidad_num_9007 = int.Parse(Tabla.Rows[Y]["cantidad_num_9007"].ToString());
                        Reg.num_extra_9007 = int.Parse(Tabla.Rows[Y]["num_extra_9007"].ToString());
                        Reg.repite_num_9007b = Tabla.Rows[Y]["repite_num_9007b"].ToString().ToUpper().Trim();
                        Reg.consorcio_a_9007b = Tabla.Rows[Y]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        Reg.dig_num_gana_9007b = Tabla.Rows[Y]["dig_num_gana_9007b"].ToString().ToUpper().Trim();
                        Reg.descr_9007b = Tabla.Rows[Y]["descr_9007b"].ToString().ToUpper().Trim();
                        Reg.intervalo_9007b = int.Parse(Tabla.Rows[Y]["intervalo_9007b"].ToString().Trim());
                        Reg.jp_cant_x_ticket_9007b = int.Parse(Tabla.Rows[Y]["jp_cant_x_ticket_9007b"].ToString().Trim());
                        // A direct (decimal) cast requires the column to arrive as decimal. A NULL
                        // or another numeric type raises InvalidCastException, which also makes
                        // the method return null.
                        Reg.jp_v_min_9007b = (decimal)Tabla.Rows[Y]["jp_v_min_9007b"];
                        Reg.jp_v_min_gratis_9007b = (decimal)Tabla.Rows[Y]["jp_v_min_gratis_9007b"];
                        Reg.seg_desp_premio_9007b = int.Parse(Tabla.Rows[Y]["seg_desp_premio_9007b"].ToString());
                        Reg.activa_qui_9007 = Tabla.Rows[Y]["activa_qui_9007"].ToString().ToUpper().Trim();
                        Reg.activa_pale_9007 = Tabla.Rows[Y]["activa_pale_9007"].ToString().ToUpper().Trim();
                        Reg.activa_tri_9007 = Tabla.Rows[Y]["activa_tri_9007"].ToString().ToUpper().Trim();
                        Reg.activa_td_9007 = Tabla.Rows[Y]["activa_td_9007"].ToString().ToUpper().Trim();
                        Reg.activa_p3c_9007 = Tabla.Rows[Y]["activa_p3c_9007"].ToString().ToUpper().Trim();
                        Reg.activa_p3d_9007 = Tabla.Rows[Y]["activa_p3d_9007"].ToString().ToUpper().Trim();
                        Reg.activa_p4c_9007 = Tabla.Rows[Y]["activa_p4c_9007"].ToString().ToUpper().Trim();
                        Reg.activa_p4d_9007 = Tabla.Rows[Y]["activa_p4d_9007"].ToString().ToUpper().Trim();
                        Reg.activa_comb_9007 = Tabla.Rows[Y]["activa_comb_9007"].ToString().ToUpper().Trim();
                        Reg.activa_pd_9007 = Tabla.Rows[Y]["activa_pd_9007"].ToString().ToUpper().Trim();
                        Reg.activa_L04_9007 = Tabla.Rows[Y]["activa_L04_9007"].ToString().ToUpper().Trim();
                        Reg.activa_L05_9007 = Tabla.Rows[Y]["activa_L05_9007"].ToString().ToUpper().Trim();
                        Reg.activa_L06_9007 = Tabla.Rows[Y]["activa_L06_9007"].ToString().ToUpper().Trim();
                        Reg.activa_L07_9007 = Tabla.Rows[Y]["activa_L07_9007"].ToString().ToUpper().Trim();
                        Reg.activa_L08_9007 = Tabla.Rows[Y]["activa_L08_9007"].ToString().ToUpper().Trim();
                        Reg.activa_s6_9007 = Tabla.Rows[Y]["activa_s6_9007"].ToString().ToUpper().Trim();
                        Reg.activa_cc_9007 = Tabla.Rows[Y]["activa_cc_9007"].ToString().ToUpper().Trim();
                        Reg.activa_jp_9007 = Tabla.Rows[Y]["activa_jp_9007"].ToString().ToUpper().Trim();
                        Reg.activa_q_e_9007 = Tabla.Rows[Y]["activa_q_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_p_e_9007 = Tabla.Rows[Y]["activa_p_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_pd_e_9007 = Tabla.Rows[Y]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_t_e_9007 = Tabla.Rows[Y]["activa_t_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_td_e_9007 = Tabla.Rows[Y]["activa_td_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_b_e_9007 = Tabla.Rows[Y]["activa_b_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_s_e_9007 = Tabla.Rows[Y]["activa_s_e_9007"].ToString().ToUpper().Trim();
                        Reg.activa_bm_9007 = Tabla.Rows[Y]["activa_bm_9007"].ToString().ToUpper().Trim();
                        Reg.activa_bc_9007 = Tabla.Rows[Y]["activa_bc_9007"].ToString().ToUpper().Trim();
                        Reg.activa_bi_9007 = Tabla.Rows[Y]["activa_bi_9007"].ToString().ToUpper().Trim();
                        // The remaining limits are all cast to decimal the same way, so each of
                        // these columns must hold a non-null decimal value.
                        Reg.cant_max_quini_9007 = (decimal)Tabla.Rows[Y]["cant_max_quini_9007"];
                        Reg.valor_max_pale_9007 = (decimal)Tabla.Rows[Y]["valor_max_pale_9007"];
                        Reg.valor_max_pale_9007 = (decimal)Tabla.Rows[Y]["valor_max_pale_9007"];
                        Reg.valor_max_tri_9007 = (decimal)Tabla.Rows[Y]["valor_max_tri_9007"];
                        Reg.valor_max_td_9007 = (decimal)Tabla.Rows[Y]["valor_max_td_9007"];
                        Reg.valor_max_p3c_9007 = (decimal)Tabla.Rows[Y]["valor_max_p3c_9007"];
                        Reg.valor_max_p3d_9007 = (decimal)Tabla.Rows[Y]["valor_max_p3d_9007"];
                        Reg.valor_max_p4c_9007 = (decimal)Tabla.Rows[Y]["valor_max_p4c_9007"];
                        Reg.valor_max_p4d_9007 = (decimal)Tabla.Rows[Y]["valor_max_p4d_9007"];
                        Reg.valor_max_comb_9007 = (decimal)Tabla.Rows[Y]["valor_max_comb_9007"];
                        Reg.valor_max_pd_9007 = (decimal)Tabla.Rows[Y]["valor_max_pd_9007"];
                        Reg.valor_max_L04_9007 = (decimal)Tabla.Rows[Y]["valor_max_L04_9007"];
                        Reg.valor_max_L05_9007 = (decimal)Tabla.Rows[Y]["valor_max_L05_9007"];
                        Reg.valor_max_L06_9007 = (decimal)Tabla.Rows[Y]["valor_max_L06_9007"];
                        Reg.valor_max_L07_9007 = (decimal)Tabla.Rows[Y]["valor_max_L07_9007"];
                        Reg.valor_max_L08_9007 = (decimal)Tabla.Rows[Y]["valor_max_L08_9007"];
                        Reg.valor_max_s6_9007 = (decimal)Tabla.Rows[Y]["valor_max_s6_9007"];
                        Reg.valor_max_cc_9007 = (decimal)Tabla.Rows[Y]["valor_max_cc_9007"];
                        Reg.valor_max_jp_9007 = (decimal)Tabla.Rows[Y]["valor_max_jp_9007"];
                        Reg.valor_max_q_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_q_e_9007"];
                        Reg.valor_max_p_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_p_e_9007"];
                        Reg.valor_max_pd_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_pd_e_9007"];
                        Reg.valor_max_t_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_t_e_9007"];
                        Reg.valor_max_td_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_td_e_9007"];
                        Reg.valor_max_b_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_b_e_9007"];
                        Reg.valor_max_s_e_9007 = (decimal)Tabla.Rows[Y]["valor_max_s_e_9007"];
                        Reg.valor_max_bm_9007 = (decimal)Tabla.Rows[Y]["valor_max_bm_9007"];
                        Reg.valor_max_bc_9007 = (decimal)Tabla.Rows[Y]["valor_max_bc_9007"];
                        Reg.valor_max_bi_9007 = (decimal)Tabla.Rows[Y]["valor_max_bi_9007"];
                        myListaLoteria.Add(Reg);
                    }
                    // This return sits inside the try, so reaching the final return null below
                    // always means an exception was caught.
                    return myListaLoteria;
                }
            }
            catch (Exception ex)
            {

            }
            // Reached only through the empty catch above, whatever the exception was.
            return null;
        }
        /// <summary>
        /// Returns the PAGOS value that LPAGOS_9015 gives for a date range, group and station,
        /// parsed as decimal. It returns 0 for no rows, an unparsable value or any error, so a 0
        /// result does not separate "no payments" from a failure.
        /// </summary>
        public decimal lee_Pagos_9015(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Grupo, string ii_Estacion)
        {
            string Cadena_SQL = "";
            // An empty group or station is sent as "%". A null argument is passed on unchanged.
            if (ii_Grupo == "")      ii_Grupo = "%";
            if (ii_Estacion == "")   ii_Estacion = "%";
            Cadena_SQL = " LPAGOS_9015  ?, ?, ?, ?, ?";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        // Parameter order follows the procedure, not the method signature:
                        // company, station, group, start date, end date. The end date gets "
                        // 23:59:59" added, so the whole final day falls inside the range.
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Estacion, ii_Grupo, ii_Fecha_Ini.ToString("yyyy/MM/dd"), ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59");
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        adapter.Fill(DT01);
                        long I = DT01.Rows.Count;
                        // Without rows the method returns 0 straight away.
                        if (!(I > 0)) { return 0; }
                        try
                        {
                            // Only the first row's PAGOS column is read. A NULL becomes "" and
                            // fails to parse, which falls through to return 0.
                            return decimal.Parse(DT01.Rows[0]["PAGOS"].ToString().Trim());
                        }
                        catch (Exception ex)
                        {
                        }
                        
                        
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached through every swallowed exception above.
            return 0;
        }
        /// <summary>
        /// Runs U9007_Act_Lot for a group and date. It returns true when no exception occurs and
        /// false for an empty group or any error. Any rows the procedure returns are filled into
        /// DT01 and ignored.
        /// </summary>
        public bool Activa_Loteria_Lot_Prox(DateTime ii_Fecha, string ii_Grupo)
        {
            string Cadena_SQL = "";
            // An empty group returns false before any connection is opened.
            if (ii_Grupo == "") return false;
            Cadena_SQL = " U9007_Act_Lot  ?, ?, ?";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        ConnectDB.Open();
                        OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                        SQL_Command.CommandText = Cadena_SQL;
                        // The procedure receives company, group, and the date as yyyy/MM/dd text.
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_Grupo, ii_Fecha.ToString("yyyy/MM/dd"));
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = SQL_Command;
                        // Fill is what executes the procedure here; its only effect that matters
                        // to this method is whether it throws.
                        adapter.Fill(DT01);
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            // Success means only that no exception was raised. Affected rows are not counted.
            return true;
        }
        /// <summary>
        /// Inserts or updates a document type through a stored procedure. It returns an empty
        /// string on success and a message string on failure, so callers test for "".
        /// </summary>
        public string Inserta_TipoDoc(ty_E0013 ii_E0013, string ii_usuario, string ii_mode)
        {
            bool Inserta = false;
            string Error_ = "";
            long IRows = 0;
            string Cadena_SQL = "";
            string My_SP_Name = "I0013";
            // Only the exact lowercase "a" selects I0013. Any other value, including "A" or null,
            // selects U0013.
            if (ii_mode == "a")
            {
                My_SP_Name = "I0013";
            }
            else{ My_SP_Name = "U0013";}

            try
            {
                using (OleDbConnection ConnectDB = new OleDbConnection(MyConnectionString_01))
                {
                    ConnectDB.Open();
                    OleDbTransaction OleDbtrans = ConnectDB.BeginTransaction();
                    OleDbCommand SQL_Command = ConnectDB.CreateCommand();
                    SQL_Command.Transaction = OleDbtrans;
                    try
                    {
                        // Eleven placeholders, matching the company, the ten fields and the user
                        // passed below in the same order.
                        Cadena_SQL = "EXEC " + My_SP_Name + " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?";
                        IRows = 0;
                        Inserta = false;
                        SQL_Command.CommandText = Cadena_SQL;
                        // The fields are passed in exactly the order the procedure's placeholders
                        // expect. Reordering them here would send each value into the wrong
                        // parameter.
                        Agrega_Parametros(SQL_Command, CNL_DB.MyCompania, ii_E0013.tipo_doc_0013, ii_E0013.descr_0013, ii_E0013.modulo_0013, ii_E0013.grupo_0013, ii_E0013.activo_0013, ii_E0013.d_o_c_0013, ii_E0013.impuesto_0013, ii_E0013.cuenta_cnt_0013, ii_E0013.d_o_c_cnt_0013, ii_usuario);
                        try
                        {
                            IRows = SQL_Command.ExecuteNonQuery();
                        }
                        catch (Exception ex1)
                        {
                            try
                            {
                                OleDbtrans.Rollback();
                            }
                            catch (Exception ex2) { }
                            // The exception message is passed through Borra_Char_Esp before being
                            // returned as the error text.
                            Error_ = new Lib_BELRELOR().Borra_Char_Esp(ex1.Message);
                            return Error_;
                        }
                        // The commit follows a successful ExecuteNonQuery. The returned IRows
                        // count is not checked.
                        OleDbtrans.Commit();
                        return "";

                    }
                    catch (Exception ex3)
                    {
                        // Reached when setup or Commit throws. After the rollback attempt, control
                        // falls out of the using block to the fixed message at the end.
                        try
                        {
                            OleDbtrans.Rollback();
                        }
                        catch (Exception ex2) { }
                    }
                }
            }
            catch (Exception ex4)
            {
                Error_ = new Lib_BELRELOR().Borra_Char_Esp(ex4.Message);
                return Error_;
            }
            // Returned only after the ex3 path above. Connection-level failures return their own
            // cleaned message instead.
            Error_ = "@01#MSG#No Actualizo la secuencia%";
            return Error_;
        }
    }
}
