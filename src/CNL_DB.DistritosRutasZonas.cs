/*
 * Runs the company's lookups and writes against one OLE DB connection string, each filtered by
 * MyCompania, for districts, sections, routes, zones, lottery rows, message types, user groups and
 * station logins. Each method opens its own connection inside a using block, binds values with
 * Agrega_Param_Ole in the order of the ? placeholders, and mostly turns errors into sentinel
 * results ("", null, 0, -1, false or an "@01#" message) instead of throwing. The writes run stored
 * procedures inside a local transaction and return "" or true only after Commit.
 * Lee_Estaciones_Logueadas builds its reply by calling lee_reg0201a_Logueadas and then
 * Pasa_ELogueadas for each station.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
#pragma warning disable CS0168
namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Finds the descr_2012c of the reg2012c row whose municipio_2012c equals ii_Campo for the
        /// current company, and returns it upper-cased and trimmed. An empty code returns ""
        /// without opening a connection, and a missing row or any error also gives "", so callers
        /// cannot tell a missing row from a failure.
        /// </summary>
        public string Lee_Descr_2012c(string ii_Campo)
        {
            Lib_BELRELOR Mylib_BELRELOR;
            string Mysql;
            string MyTableName;
            DataTable MyDataTable;
            // A null code passes this check, and Agrega_Param_Ole then sends it as an empty
            // string.
            if (ii_Campo == "") return "";
            Mylib_BELRELOR = new Lib_BELRELOR();
            Mysql = "";
            MyTableName = Lee_DTName("");
            MyDataTable = new DataTable("DT01" + MyTableName);
            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    Mysql = " select descr_2012c from reg2012c " +
                        " where compania_2012c = ? and " +
                        " municipio_2012c = ?";

                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Mysql;
                    // The two ? placeholders are bound by position, so the company must be added
                    // before the code.
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_Campo);
                    OleDbDataAdapter oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);
                }
                long Max_Rows = MyDataTable.Rows.Count;

                if (Max_Rows <= 0)
                {
                    return "";
                }
                // The loop returns on its first pass, so only the first row counts: a stored value
                // of " ab c " comes back as "AB C".
                for (int i = 0; i < Max_Rows; i++)
                {
                    return MyDataTable.Rows[i]["descr_2012c"].ToString().ToUpper().Trim();
                }
                return "";
            }
            catch (Exception ex) { return ""; }
        }
        public string Inserta_2012d(ty_E2012d ii_E2012d, string ii_usuario, string ii_mode)
        {
            bool transa = false;
            string mensaje = "";
            long MyRows;
            string mysql = "";
            string query;
            query = "I2012d";
            if (ii_mode == "a")
            {
                query = "I2012d";
            }
            else
            {
                query = "U2012d";
            }
            try
            {
                using (OleDbConnection Mycon = new OleDbConnection(MyConnectionString_01))
                {
                    Mycon.Open();
                    // The command must carry the transaction begun on its own connection, because
                    // OleDb refuses to run a command on a connection with a pending local
                    // transaction unless the command is enlisted in it.
                    OleDbTransaction MyTransactionValue = Mycon.BeginTransaction();
                    OleDbCommand MyCommandValue = Mycon.CreateCommand();
                    MyCommandValue.Transaction = MyTransactionValue;
                    try
                    {
                        // Eleven placeholders match the eleven Agrega_Param_Ole calls below. OLE
                        // DB binds them by position, so the calls must follow the procedure's
                        // parameter order, with the user last.
                        mysql = "EXEC " + query + " ?,?,?,?,?,?,?,?,?,?,?";
                        MyRows = 0;
                        transa = false;
                        MyCommandValue.CommandText = mysql;
                        Agrega_Param_Ole(MyCommandValue, MyCompania);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.distrito_mun_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.descr_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.municipio_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.statu_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.meta_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.latitud_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.longitud_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.altitud_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012d.poligono_2012d);
                        Agrega_Param_Ole(MyCommandValue, ii_usuario);
                        try
                        {
                            // A failure here is rolled back and a failed rollback is ignored. The
                            // cleaned exception text then goes to the caller instead of an
                            // exception.
                            MyRows = MyCommandValue.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTransactionValue.Rollback();
                            }
                            catch (Exception e2) { }
                            mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return mensaje;
                        }
                        // Commit runs only when ExecuteNonQuery has returned. The affected row
                        // count is not compared, so zero rows still reports success.
                        MyTransactionValue.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            MyTransactionValue.Rollback();
                        }
                        catch (Exception e2) { }
                    }
                }
            }

            catch (Exception ex)
            {
                mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (mensaje);
            }
            // Reached only after the inner catch rolled back an error raised outside the execute
            // step, for example by Commit.
            mensaje = "@01#MSG#No Actualizo El Distrito Municipal %";
            return (mensaje);
        }
        /// <summary>
        /// Exposes the MyTimeOut_Defect value held by CNL_DB. Nothing in these methods changes it.
        /// </summary>
        public int Lee_MyTimeOut_Defect()
        {
            return MyTimeOut_Defect;
        }
        /// <summary>
        /// Calls LHoraEntSal twice for the company, station and period, first with 'E' and then
        /// with 'S', and takes the first column of the first row of each result as Hora_Entrada and
        /// Hora_Salida. It returns null when either call yields no rows. It returns a new empty
        /// ty_EHoraEntSal when anything throws, including a DBNull met by the DateTime cast, so
        /// callers must handle both outcomes.
        /// </summary>
        public ty_EHoraEntSal lee_hora_entrada_salida(string ii_estacion,
               DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            Lib_BELRELOR Mylib_BELRELOR = new Lib_BELRELOR();
            ty_EHoraEntSal MyEHoraEntSal = new ty_EHoraEntSal();
            string Mysql = "";
            string MyTableName;
            MyTableName = Lee_DTName("");
            DataTable MyDataTable = new DataTable("DT01" + MyTableName);
            long max_rows;
            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    // The fifth argument is a literal inside the text, so only four values are
                    // bound.
                    Mysql = " LHoraEntSal ?,?,?,?,'E'";

                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Mysql;
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_estacion);
                    // Dates are sent as text. In a custom format the ':' is replaced by the
                    // culture's time separator, while '-' stays literal.
                    Agrega_Param_Ole(oleCommand, ii_Fecha_Ini.ToString("yyyy-MM-dd HH:mm:ss"));
                    Agrega_Param_Ole(oleCommand, ii_Fecha_Fin.ToString("yyyy-MM-dd HH:mm:ss"));
                    OleDbDataAdapter oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);

                    max_rows = MyDataTable.Rows.Count;
                    if (max_rows <= 0) return null;
                    MyEHoraEntSal.Hora_Entrada = (DateTime)MyDataTable.Rows[0][0];

                    //Ahora aca la hora de salida 
                    MyDataTable = new DataTable("DT01" + MyTableName);

                    Mysql = " LHoraEntSal ?,?,?,?,'S'";

                    oleCommand.CommandText = Mysql;
                    // The command is reused, so its four earlier parameters must be cleared.
                    // Otherwise the second call would carry eight values for four placeholders.
                    oleCommand.Parameters.Clear();
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_estacion);
                    Agrega_Param_Ole(oleCommand, ii_Fecha_Ini.ToString("yyyy-MM-dd HH:mm:ss"));
                    Agrega_Param_Ole(oleCommand, ii_Fecha_Fin.ToString("yyyy-MM-dd HH:mm:ss"));
                    oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);

                    max_rows = MyDataTable.Rows.Count;
                    if (max_rows <= 0) return null;
                    MyEHoraEntSal.Hora_Salida = (DateTime)MyDataTable.Rows[0][0];
                }
                return MyEHoraEntSal;
            }
            catch (Exception ex) { return new ty_EHoraEntSal(); }
        }
        /// <summary>
        /// Runs LTotalVentaBingo for the company, station and period and converts the scalar result
        /// to decimal. A null or DBNull result gives 0, and so does any error, so 0 stands for both
        /// no sales and a failed read.
        /// </summary>
        public decimal lee_total_venta_bingo(string ii_Estacion,
               DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            string Msql;
            Msql = " LTotalVentaBingo ?,?,?,?";

            decimal MyMonto = 0;
            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Msql;
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_Estacion);
                    // These dates use '/', which a custom format string replaces with the
                    // culture's date separator, so the text sent depends on the current culture.
                    // lee_hora_entrada_salida uses '-' instead.
                    Agrega_Param_Ole(oleCommand, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    Agrega_Param_Ole(oleCommand, ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    // ExecuteScalar returns the first column of the first row and ignores any
                    // other rows or columns.
                    object MyResultado = oleCommand.ExecuteScalar();
                    if (MyResultado != null && MyResultado != DBNull.Value)
                        MyMonto = Convert.ToDecimal(MyResultado);
                }
            }
            catch (Exception ex) { MyMonto = 0; }
            return MyMonto;
        }

        /// <summary>
        /// Same lookup as Lee_Descr_2012c, but against reg2012d matched on distrito_mun_2012d. It
        /// returns "" for an empty code, a missing row or an error.
        /// </summary>
        public string Lee_Descr_2012d(string ii_Campo)
        {
            Lib_BELRELOR Mylib_BELRELOR;
            string Mysql;
            string MyTableName;
            DataTable MyDataTable;
            if (ii_Campo == "") return "";
            Mylib_BELRELOR = new Lib_BELRELOR();
            Mysql = "";
            MyTableName = Lee_DTName("");
            MyDataTable = new DataTable("DT01" + MyTableName);
            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    Mysql = " select descr_2012d from reg2012d " +
                        " where compania_2012d = ? and " +
                        " distrito_mun_2012d = ?";

                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Mysql;
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_Campo);
                    OleDbDataAdapter oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);
                }
                long Max_Rows = MyDataTable.Rows.Count;

                if (Max_Rows <= 0)
                {
                    return "";
                }
                // Only the first row is used, upper-cased and trimmed.
                for (int i = 0; i < Max_Rows; i++)
                {
                    return MyDataTable.Rows[i]["descr_2012d"].ToString().ToUpper().Trim();
                }
                return "";
            }
            catch (Exception ex) { return ""; }
        }

        /// <summary>
        /// Same transactional flow as Inserta_2012d, for reg2012e through I2012e when the mode is
        /// "a" or U2012e for every other mode.
        /// </summary>
        public string Inserta_2012e(ty_E2012e ii_E2012e, string ii_usuario, string ii_mode)
        {
            bool transa = false;
            string mensaje = "";
            long MyRows;
            string mysql = "";
            string query;
            query = "I2012e";
            if (ii_mode == "a")
            {
                query = "I2012e";
            }
            else
            {
                query = "U2012e";
            }
            try
            {
                using (OleDbConnection Mycon = new OleDbConnection(MyConnectionString_01))
                {
                    Mycon.Open();
                    OleDbTransaction MyTransactionValue = Mycon.BeginTransaction();
                    OleDbCommand MyCommandValue = Mycon.CreateCommand();
                    MyCommandValue.Transaction = MyTransactionValue;
                    try
                    {
                        // Eleven placeholders again, but here statu_2012e is sent ninth, after the
                        // coordinates, while Inserta_2012d sends its statu fifth. Each list
                        // follows its own procedure, so the order must not be copied from one
                        // method to the other.
                        mysql = "EXEC " + query + " ?,?,?,?,?,?,?,?,?,?,?";
                        MyRows = 0;
                        transa = false;
                        MyCommandValue.CommandText = mysql;
                        Agrega_Param_Ole(MyCommandValue, MyCompania);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.seccion_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.descr_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.distrito_mun_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.meta_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.latitud_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.longitud_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.altitud_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.statu_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_E2012e.poligono_2012e);
                        Agrega_Param_Ole(MyCommandValue, ii_usuario);
                        try
                        {
                            MyRows = MyCommandValue.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTransactionValue.Rollback();
                            }
                            catch (Exception e2) { }
                            mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return mensaje;
                        }
                        // The row count is not examined; a completed execute followed by Commit is
                        // what counts as success.
                        MyTransactionValue.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            MyTransactionValue.Rollback();
                        }
                        catch (Exception e2) { }
                    }
                }
            }

            catch (Exception ex)
            {
                mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (mensaje);
            }
            // Fallback message after an error outside the execute step has been rolled back.
            mensaje = "@01#MSG#No Actualizo La Seccion %";
            return (mensaje);
        }
        /// <summary>
        /// Same insert-or-update flow with I2003 or U2003 and five positional values: company,
        /// ruta_2003, descr_2003, statu_2003 and user.
        /// </summary>
        public string Inserta_2003(ty_E2003 ii_E2003, string ii_usuario, string ii_mode)
        {
            bool transa = false;
            string mensaje = "";
            long MyRows;
            string mysql = "";
            string query;
            query = "I2003";
            if (ii_mode == "a")
            {
                query = "I2003";
            }
            else
            {
                query = "U2003";
            }
            try
            {
                using (OleDbConnection Mycon = new OleDbConnection(MyConnectionString_01))
                {
                    Mycon.Open();
                    OleDbTransaction MyTransactionValue = Mycon.BeginTransaction();
                    OleDbCommand MyCommandValue = Mycon.CreateCommand();
                    MyCommandValue.Transaction = MyTransactionValue;
                    try
                    {
                        // Five placeholders, five Agrega_Param_Ole calls; adding a field means
                        // changing the text, the calls and the procedure together.
                        mysql = "EXEC " + query + " ?,?,?,?,?";
                        MyRows = 0;
                        transa = false;
                        MyCommandValue.CommandText = mysql;
                        Agrega_Param_Ole(MyCommandValue, MyCompania);
                        Agrega_Param_Ole(MyCommandValue, ii_E2003.ruta_2003);
                        Agrega_Param_Ole(MyCommandValue, ii_E2003.descr_2003);
                        Agrega_Param_Ole(MyCommandValue, ii_E2003.statu_2003);
                        Agrega_Param_Ole(MyCommandValue, ii_usuario);
                        try
                        {
                            MyRows = MyCommandValue.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTransactionValue.Rollback();
                            }
                            catch (Exception e2) { }
                            mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return mensaje;
                        }
                        MyTransactionValue.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            MyTransactionValue.Rollback();
                        }
                        catch (Exception e2) { }
                    }
                }
            }

            catch (Exception ex)
            {
                mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (mensaje);
            }
            // Fallback after the inner catch rolled back an error raised outside the execute step.
            mensaje = "@01#MSG#No Actualizo La Ruta %";
            return (mensaje);
        }
        /// <summary>
        /// Same insert-or-update flow with I2004 or U2004 and five positional values: company,
        /// zona_2004, descr_2004, statu_2004 and user.
        /// </summary>
        public string Inserta_2004(ty_E2004 ii_E2004, string ii_usuario, string ii_mode)
        {
            bool transa = false;
            string mensaje = "";
            long MyRows;
            string mysql = "";
            string query;
            query = "I2004";
            if (ii_mode == "a")
            {
                query = "I2004";
            }
            else
            {
                query = "U2004";
            }
            try
            {
                using (OleDbConnection Mycon = new OleDbConnection(MyConnectionString_01))
                {
                    Mycon.Open();
                    OleDbTransaction MyTransactionValue = Mycon.BeginTransaction();
                    OleDbCommand MyCommandValue = Mycon.CreateCommand();
                    MyCommandValue.Transaction = MyTransactionValue;
                    try
                    {
                        mysql = "EXEC " + query + " ?,?,?,?,?";
                        MyRows = 0;
                        transa = false;
                        MyCommandValue.CommandText = mysql;
                        Agrega_Param_Ole(MyCommandValue, MyCompania);
                        Agrega_Param_Ole(MyCommandValue, ii_E2004.zona_2004);
                        Agrega_Param_Ole(MyCommandValue, ii_E2004.descr_2004);
                        Agrega_Param_Ole(MyCommandValue, ii_E2004.statu_2004);
                        Agrega_Param_Ole(MyCommandValue, ii_usuario);
                        try
                        {
                            MyRows = MyCommandValue.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTransactionValue.Rollback();
                            }
                            catch (Exception e2) { }
                            mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return mensaje;
                        }
                        MyTransactionValue.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            MyTransactionValue.Rollback();
                        }
                        catch (Exception e2) { }
                    }
                }
            }

            catch (Exception ex)
            {
                mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (mensaje);
            }
            // Fallback after the inner catch rolled back an error raised outside the execute step.
            mensaje = "@01#MSG#No Actualizo La Zona %";
            return (mensaje);
        }

        /// <summary>
        /// Runs LRespResponsable for the company and ii_Responsable and returns the first column of
        /// each row, upper-cased and trimmed, in row order. It returns null rather than an empty
        /// list when there are no rows or any error occurs, so callers must check for null.
        /// </summary>
        public List<string> Lee_Colectores_DelResponsable(string ii_Responsable)
        {
            string Mysql = "";
            DataTable MyDataTable = new DataTable(Lee_DTName("DT01"));
            List<string> ListOut = new List<string>();
            try
            {
                using (OleDbConnection MyConexion_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyConexion_01.Open();
                    Mysql = "exec LRespResponsable ?,?";
                    OleDbCommand SQLComm_01 = MyConexion_01.CreateCommand();
                    SQLComm_01.CommandText = Mysql;
                    Agrega_Param_Ole(SQLComm_01, MyCompania);
                    Agrega_Param_Ole(SQLComm_01, ii_Responsable);
                    OleDbDataAdapter SQLAdap_01 = new OleDbDataAdapter();
                    SQLAdap_01.SelectCommand = SQLComm_01;
                    SQLAdap_01.Fill(MyDataTable);

                    long Max_Rows = MyDataTable.Rows.Count;
                    // Returning from inside the using block still closes the connection.
                    if (Max_Rows <= 0) return null;
                    Lib_BELRELOR Mylib_BELRELOR = new Lib_BELRELOR();
                    string MyData = "";

                    for (int i = 0; i < Max_Rows; i++)
                    {
                        // The value is read by column index 0, so whatever the procedure returns
                        // first is what goes into the list, whatever its name.
                        MyData = MyDataTable.Rows[i][0].ToString().ToUpper().Trim();
                        ListOut.Add(MyData);
                    }
                    return (ListOut);
                }
            }

            catch (Exception ex) { }
            return null;

        }

        /// <summary>
        /// Same shape as Lee_Colectores_DelResponsable, but runs LUsuResponsable with the argument
        /// as the second parameter. It returns the first column of each row upper-cased and
        /// trimmed, or null on no rows or error.
        /// </summary>
        public List<string> Lee_Usuarios_DelColector(string ii_Responsable)
        {
            string Mysql = "";
            DataTable MyDataTable = new DataTable(Lee_DTName("DT01"));
            List<string> ListOut = new List<string>();
            try
            {
                using (OleDbConnection MyConexion_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyConexion_01.Open();
                    Mysql = "exec LUsuResponsable ?,?";
                    OleDbCommand SQLComm_01 = MyConexion_01.CreateCommand();
                    SQLComm_01.CommandText = Mysql;
                    Agrega_Param_Ole(SQLComm_01, MyCompania);
                    Agrega_Param_Ole(SQLComm_01, ii_Responsable);
                    OleDbDataAdapter SQLAdap_01 = new OleDbDataAdapter();
                    SQLAdap_01.SelectCommand = SQLComm_01;
                    SQLAdap_01.Fill(MyDataTable);

                    long Max_Rows = MyDataTable.Rows.Count;
                    if (Max_Rows <= 0) return null;
                    Lib_BELRELOR Mylib_BELRELOR = new Lib_BELRELOR();
                    string MyData = "";

                    for (int i = 0; i < Max_Rows; i++)
                    {
                        MyData = MyDataTable.Rows[i][0].ToString().ToUpper().Trim();
                        ListOut.Add(MyData);
                    }
                    return (ListOut);
                }
            }

            catch (Exception ex) { }
            return null;

        }

        /// <summary>
        /// Reads the reg9007 rows whose loteria_9007 equals ii_loteria and maps four columns,
        /// trimmed but not upper-cased, into ty_ELoteria items. The query has one placeholder and
        /// no company filter, so matching rows of any company come back. It returns null when there
        /// are no rows, but an empty or partial list when an error occurs.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_Consultar(string ii_loteria)
        {
            List<ty_ELoteria> ListOut = new List<ty_ELoteria>();
            bool okok = false;
            string mysql = "";
            int i = -1;
            int i1 = 0;
            string MyData = "";
            okok = false;
            mysql = "Select loteria_9007,descr_9007,grupo_9007,hora_cierre_9007 from reg9007 where loteria_9007 = ?";
            DataTable MyDataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection MyConexion_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConexion_01.Open();
                        OleDbCommand SQLComm_01 = MyConexion_01.CreateCommand();
                        SQLComm_01.CommandText = mysql;
                        // Only the code is bound, matching the single ? in the text.
                        Agrega_Param_Ole(SQLComm_01, ii_loteria);
                        OleDbDataAdapter SQLAdap_01 = new OleDbDataAdapter();
                        SQLAdap_01.SelectCommand = SQLComm_01;
                        SQLAdap_01.Fill(MyDataTable);

                        long Max_Rows = MyDataTable.Rows.Count;
                        if (Max_Rows <= 0) return null;
                        for (i1 = 0; i1 < Max_Rows; i1++)
                        {
                            // Each row is mapped in its own try, so a row that fails is skipped
                            // and the rest still load.
                            try
                            {
                                ty_ELoteria MyE9007 = new ty_ELoteria();
                                MyE9007.loteria_9007 = MyDataTable.Rows[i1]["loteria_9007"].ToString().Trim();
                                MyE9007.descr_9007 = MyDataTable.Rows[i1]["descr_9007"].ToString().Trim();
                                MyE9007.grupo_9007 = MyDataTable.Rows[i1]["grupo_9007"].ToString().Trim();
                                MyE9007.hora_cierre_9007 = MyDataTable.Rows[i1]["hora_cierre_9007"].ToString().Trim();
                                ListOut.Add(MyE9007);
                            }
                            catch (Exception ex) { }
                        }
                    }
                    catch (Exception ex) { }
                }
            }

            catch (Exception ex) { }
            return (ListOut);
        }
        public string Lee_Estaciones_Logueadas(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string mensaje = "@01#REL#No Pudo Leer Estaciones Logueadas%";
            Lib_BELRELOR Mylib_BELRELOR = new Lib_BELRELOR();
            string MyUsuario = ii_EEntrada.Usuario;
            string MyEstacion = ii_EEntrada.Estacion;
            string MyCodigo = ii_EEntrada.Data.ToString().Trim();
            // Data must split on '|' into exactly five fields: "a|b|c|d|e" passes, while four or
            // six fields get the incomplete-frame message. The int.Parse of field 0 runs outside
            // any try, so a non-number there throws to the caller.
            string[] MyArray = MyCodigo.Split('|');
            int MyLen = MyArray.Length;
            if (MyLen != 5)
            {
                mensaje = "@01#REL#La Trama No Esta Completa%";
                return mensaje;
            }
            int Pizarra = int.Parse(MyArray[0].ToString().Trim());
            string Mydate = MyArray[1].ToString().ToLower().Trim();
            bool Auto_Paga = Mylib_BELRELOR.val_qui_B(MyArray[2]);
            decimal Monto_TaqDe = Mylib_BELRELOR.val_qui_D(MyArray[3]);
            decimal Monto_TaqPa = Mylib_BELRELOR.val_qui_D(MyArray[4]);
            // Field 1 is read as a date in "ymd" order. Busca_Fecha_IF then fills the start and
            // end bounds through ref, and both are handed to lee_reg0201a_Logueadas for each
            // station.
            DateTime FechaMinQM = Mylib_BELRELOR.Busca_Fecha_DeString(Mydate, "ymd");
            DateTime FechaIni_QM = new DateTime(1900, 1, 1);
            DateTime FechaFin_QM = new DateTime(1900, 1, 1);
            Mylib_BELRELOR.Busca_Fecha_IF(FechaMinQM, ref FechaIni_QM, ref FechaFin_QM);
            string mysql = "";
            // A null record stops the reply before any station is read.
            ty_EReg0202_E MyEReg0202_E = Lee_Usuario_DelColector(MyUsuario);
            if (MyEReg0202_E == null)
            {
                mensaje = "@01#REL#No Pudo Leer Responsable Desde Usuario%";
                return mensaje;
            }
            List<ty_ELogueadas> MyELogueadas = new List<ty_ELogueadas>();

            // Stations are looked up by the user; an empty list ends with its own message.
            List<string> ListEstacion = Lee_Estaciones_DelColector(MyUsuario);
            if (ListEstacion.Count <= 0)
            {
                mensaje = "@01#REL#No Tiene Estaciones Asignada%";
                return mensaje;
            }
            foreach (string itemEstacion in ListEstacion)
            {
                // lee_reg0201a_Logueadas returns an instance on every path, so estacion can be set
                // without a null check.
                ty_ELogueadas ItemELogueadas = lee_reg0201a_Logueadas(itemEstacion,
                    MyEReg0202_E.responsable_0202,
                    FechaIni_QM, FechaFin_QM);
                ItemELogueadas.estacion = itemEstacion;
                MyELogueadas.Add(ItemELogueadas);
            }
            // Lspa is empty for the first entry and "$" after it, so "$" appears only between
            // entries: stations E1 and E2 give "E1|08:05|t1$E2|NA|t2".
            string Lspa = "";
            string MyData = "";
            foreach (ty_ELogueadas ItemELogueadas in MyELogueadas)
            {
                MyData = MyData + Lspa + Pasa_ELogueadas(ItemELogueadas);
                if (Lspa == "") Lspa = "$";
            }
            // With responsable R1 and the entries above, the reply is "@00#REL#" plus the time in
            // yyyy/MM/dd HH:mm:ss, then "#R1#E1|08:05|t1$E2|NA|t2%".
            string trama = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "#" +
                MyEReg0202_E.responsable_0202 + "#" + MyData;
            mensaje = "@00#REL#" + trama + "%";
            return (mensaje);
        }

        /// <summary>
        /// Formats one entry as estacion|hora|telefono, each part trimmed; the trailing "" adds
        /// nothing.
        /// </summary>
        public string Pasa_ELogueadas(ty_ELogueadas ii_ELogueadas)
        {
            string Mydata = "";

            Mydata = ii_ELogueadas.estacion.ToString().Trim() + "|" +
                ii_ELogueadas.hora.ToString().Trim() + "|" +
                ii_ELogueadas.telefono.ToString().Trim() + "";
            return Mydata;
        }

        /// <summary>
        /// Reads the reg9005 row for the station where statu_9005 is 'A', together with the
        /// telefono_9003 of its banca and the station's ufecha_0201a, and turns them into hora and
        /// telefono. A new ty_ELogueadas is returned on every path, left empty when no row matches
        /// or an error occurs.
        /// </summary>
        public ty_ELogueadas lee_reg0201a_Logueadas(string int_Estacion,
string int_Responsable, DateTime int_Fecha_I,
DateTime int_Fecha_F)
        {
            DateTime MyHora = new DateTime(1900);
            string telefono = "";
            ty_ELogueadas Myreg0201a = new ty_ELogueadas();
            string mysql = "";
            DataTable MyDataTable = new DataTable(Lee_DTName("DT01"));
            Int64 Max_Rows = 0;
            // The server date is read once, before the query, and is the reference for deciding
            // whether the stored time is from today.
            DateTime Fecha_server = Lee_Fecha_Servidor();
            // Both joins are LEFT OUTER, so a station without reg0201a or reg9003 rows still comes
            // back. isnull turns a missing ufecha_0201a into a 1900 value, so the DateTime cast
            // below never meets DBNull and that station shows "NA".
            mysql = " select estacion_9005, telefono_9003, " +
                    " isnull(ufecha_0201a,'1900/01/01') as ufecha_0201a " +
                    " from reg9005 " +
                    " LEFT OUTER JOIN reg0201a " +
                    "     ON  compania_0201a = compania_9005 and " +
                    "         estacion_0201a = estacion_9005 " +
                    " LEFT OUTER JOIN reg9003 " +
                    "     ON  compania_9003 = compania_9005 and " +
                    "         banca_9003 = banca_9005 " +
                    " where compania_9005 = ? and " +
                    "	statu_9005 = 'A' and " +
                    "   estacion_9005 = ?";
            {
                try
                {
                    using (OleDbConnection MyConexion_01 = new OleDbConnection(MyConnectionString_01))
                    {
                        try
                        {
                            MyConexion_01.Open();
                            OleDbCommand SQLComm_01 = MyConexion_01.CreateCommand();
                            SQLComm_01.CommandText = mysql;
                            Agrega_Param_Ole(SQLComm_01, MyCompania);
                            Agrega_Param_Ole(SQLComm_01, int_Estacion);
                            OleDbDataAdapter SQLAdap_01 = new OleDbDataAdapter();
                            SQLAdap_01.SelectCommand = SQLComm_01;
                            SQLAdap_01.Fill(MyDataTable);
                            Max_Rows = MyDataTable.Rows.Count;
                            if (Max_Rows <= 0) return Myreg0201a;
                            for (int i = 0; i < Max_Rows; i++)
                            {
                                MyHora = (DateTime)MyDataTable.Rows[0]["ufecha_0201a"];
                                telefono = MyDataTable.Rows[0]["telefono_9003"].ToString().Trim();
                                // Only the date parts are compared: a time from an earlier server
                                // day gives "NA", and today at 08:05 gives "08:05". Using += on a
                                // null string treats it as empty, and a missing telefono_9003
                                // reads as "" because DBNull.ToString() is empty.
                                if (MyHora.Date < Fecha_server.Date)
                                    Myreg0201a.hora += "NA";
                                else
                                    Myreg0201a.hora += MyHora.ToString("HH:mm");
                                Myreg0201a.telefono += telefono;
                            }
                        }
                        catch (Exception ex) { return Myreg0201a; }
                    }
                }
                catch
                {
                    return Myreg0201a;
                }
            }
            return Myreg0201a;
        }
        /// <summary>
        /// Builds an SQL IN clause from the user's message types, e.g. " in ('A','B')". With no
        /// types found, no rows or an error it becomes " in ('ZZXX')" so that the clause stays valid.
        /// It returns "" for an empty user.
        /// </summary>
        public string BuscaTipoMensajeXUsuario(string ii_Usuario)
        {
            // ToString on a null user throws here, before the try, so callers must not pass null.
            ii_Usuario = ii_Usuario.ToString().Trim();
            if (ii_Usuario == "") return "";
            string MyData = "";
            string mysql, MyTableName;
            MyTableName = Lee_DTName("");
            DataTable MyDataTable = new DataTable("DT01" + MyTableName);
            try
            {
                using (OleDbConnection MyConexion_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyConexion_01.Open();
                    mysql = "exec LTipoM_U ?,?";
                    OleDbCommand SQLComm_01 = MyConexion_01.CreateCommand();

                    SQLComm_01.CommandText = mysql;
                    Agrega_Param_Ole(SQLComm_01, MyCompania);
                    Agrega_Param_Ole(SQLComm_01, ii_Usuario);
                    OleDbDataAdapter SQLAdap_01 = new OleDbDataAdapter();
                    SQLAdap_01.SelectCommand = SQLComm_01;
                    SQLAdap_01.Fill(MyDataTable);
                    long Max_Rows = MyDataTable.Rows.Count;
                    // With no rows the method returns at this point and skips the trimming below.
                    if (Max_Rows <= 0) return " in ('ZZXX')";
                    string MyData_01;
                    string comma;
                    comma = "";
                    for (int i = 0; i < Max_Rows; i++)
                    {
                        // Each type is upper-cased, trimmed and quoted, and the comma is added
                        // only from the second item on: rows "a" and " b" become "'A','B'".
                        MyData_01 = MyDataTable.Rows[i]["tipo_msg_0119"].ToString().ToUpper().Trim();
                        MyData = MyData + comma + "'" + MyData_01 + "'";
                        comma = ",";
                    }
                }
                MyData = MyData.ToString().Trim();
                // The placeholder keeps the clause from becoming " in ()", which would not be
                // valid SQL.
                if (MyData == "") MyData = "'ZZXX'";
            }
            catch (Exception ex) { MyData = "'ZZXX'"; }
            return " in (" + MyData + ")";
        }
        /// <summary>
        /// Same lookup pattern on reg3005 matched on almacen_3005. It returns the first row's
        /// descr_3005 upper-cased and trimmed, or "" for an empty code, a missing row or an error.
        /// </summary>
        public string Lee_Descr_3005(string ii_Campo)
        {
            Lib_BELRELOR Mylib_BELRELOR;
            string Mysql;
            string MyTableName;
            DataTable MyDataTable;
            if (ii_Campo == "") return "";
            Mylib_BELRELOR = new Lib_BELRELOR();
            Mysql = "";
            MyTableName = Lee_DTName("");
            MyDataTable = new DataTable("DT01" + MyTableName);

            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    Mysql = " Select descr_3005" +
                        " from reg3005 " +
                        " where compania_3005 = ? and " +
                        " almacen_3005 = ?";

                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Mysql;
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_Campo);
                    OleDbDataAdapter oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);
                }
                long Max_Rows = MyDataTable.Rows.Count;

                if (Max_Rows <= 0)
                {
                    return "";
                }
                for (int i = 0; i < Max_Rows; i++)
                {
                    return MyDataTable.Rows[i]["descr_3005"].ToString().ToUpper().Trim();
                }
                return "";
            }
            catch (Exception ex) { return ""; }
        }
        /// <summary>
        /// Collects, ordered by loteria_9007, the upper-cased codes of reg9007 rows in the group
        /// whose column for ii_Dia_Semana holds 'X'. The codes go into a new 50-slot array handed
        /// back through rr_Myparame_Esp, and the method returns how many were found. It returns 0
        /// and leaves rr_Myparame_Esp untouched for an empty group, a day outside 1 to 7, no rows
        /// or an error.
        /// </summary>
        public int busca_loteria_disponible_esp(string ii_GrupoLoteria,
          int ii_Dia_Semana, ref string[] rr_Myparame_Esp)
        {
            int NumLoteria1 = 0;
            string[] Myparame_Esp = new string[50];
            string condicion;
            if (ii_GrupoLoteria == "" || ii_Dia_Semana == 0) return 0;
            // 1 selects dia_domi_9007 and 7 selects dia_saba_9007, so for example 3 gives "
            // dia_mart_9007 = 'X'". Any other number ends in the empty condition and returns 0.
            switch (ii_Dia_Semana)
            {
                case 1: condicion = " dia_domi_9007 = 'X'";
                    break;
                case 2: condicion = " dia_lune_9007 = 'X'";
                    break;
                case 3: condicion = " dia_mart_9007 = 'X'";
                    break;
                case 4: condicion = " dia_mier_9007 = 'X'";
                    break;
                case 5: condicion = " dia_juev_9007 = 'X'";
                    break;
                case 6: condicion = " dia_vier_9007 = 'X'";
                    break;
                case 7: condicion = " dia_saba_9007 = 'X'";
                    break;
                default: condicion = "";
                    break;
            }
            if (condicion == "") return 0;
            Lib_BELRELOR Mylib_BELRELOR;
            string Myquery;
            string MyTableName;
            DataTable MyDataTable;
            Mylib_BELRELOR = new Lib_BELRELOR();
            Myquery = "";
            MyTableName = Lee_DTName("");
            MyDataTable = new DataTable("DT01" + MyTableName);
            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    // The day condition is concatenated rather than bound, and it comes only from
                    // the fixed switch texts. Its leading space keeps "and" apart from the column
                    // name.
                    Myquery = "select loteria_9007, tipo_combinacion_9007 " +
                        " from reg9007 " +
                        " where compania_9007 = ? and " +
                        " grupo_9007 = ? and" +
                             condicion +
                        " order by loteria_9007 ";

                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Myquery;
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_GrupoLoteria);
                    OleDbDataAdapter oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);
                }
                long Rows = MyDataTable.Rows.Count;

                if (Rows <= 0)
                {
                    return 0;
                }
                // The count equals the row count and slots past it stay null. A 51st row would
                // throw at index 50, and the catch would then return 0 with rr_Myparame_Esp
                // unchanged.
                for (int i = 0; i < Rows; i++)
                {
                    NumLoteria1++;
                    Myparame_Esp[i] = MyDataTable.Rows[i]["loteria_9007"].ToString().ToUpper().Trim();
                }
                // The array is handed back only after every row has been stored.
                rr_Myparame_Esp = Myparame_Esp;
                return NumLoteria1;
            }
            catch (Exception ex) { return 0; }
        }
        /// <summary>
        /// Reads empieza_en_9007b and numeros_max_9007 from one row joining reg9007 and reg9007b on
        /// company and group. It sets rr_empieza to the first and returns the second, so stored
        /// values "1" and "36" give rr_empieza 1 and a return of 36. An empty group returns 0, no
        /// row returns -1, and a parse failure returns -1 unless Max was already set. rr_empieza
        /// changes only when its own value parses.
        /// </summary>
        public int Lee_Num_Min_Max_GrupoLot(string ii_GrupoLoteria, ref int rr_empieza)
        {
            int Max = -1;
            Lib_BELRELOR Mylib_BELRELOR;
            string Mysql;
            string MyTableName;
            DataTable MyDataTable;
            if (ii_GrupoLoteria == "") return 0;
            Mylib_BELRELOR = new Lib_BELRELOR();
            Mysql = "";
            MyTableName = Lee_DTName("");
            MyDataTable = new DataTable("DT01" + MyTableName);
            try
            {
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    // top 1 caps the result at one row, so the loop below runs at most once.
                    Mysql = "select top 1 empieza_en_9007b,numeros_max_9007 from reg9007,reg9007b " +
                    " where compania_9007b = compania_9007 and grupo_9007b = grupo_9007" +
                    " and compania_9007 = ? and grupo_9007 = ?";

                    OleDbCommand oleCommand = MiConexion.CreateCommand();
                    oleCommand.CommandText = Mysql;
                    Agrega_Param_Ole(oleCommand, MyCompania);
                    Agrega_Param_Ole(oleCommand, ii_GrupoLoteria);
                    OleDbDataAdapter oleAdapter = new OleDbDataAdapter();
                    oleAdapter.SelectCommand = oleCommand;
                    oleAdapter.Fill(MyDataTable);
                }
                long Rows = MyDataTable.Rows.Count;

                if (Rows <= 0)
                {
                    return Max;
                }
                for (int i = 0; i < Rows; i++)
                {
                    rr_empieza = int.Parse(MyDataTable.Rows[i]["empieza_en_9007b"].ToString().ToUpper().Trim());
                    Max = int.Parse(MyDataTable.Rows[i]["numeros_max_9007"].ToString().ToUpper().Trim());
                }
                return Max;
            }
            catch (Exception ex) { return Max; }
        }
        /// <summary>
        /// Replaces the user's reg0114 rows for the company inside one transaction: it deletes
        /// them, then runs I0114_Esp with company, user, ii_Usuario_Actual and ii_Usu_Mod. It
        /// returns true only after Commit, and false when a step is rolled back or the connection
        /// fails. ii_Usuario and ii_Usu_Mod are trimmed before the try, so a null in either throws
        /// to the caller; ii_Usuario_Actual is sent as given.
        /// </summary>
        public bool Inserta_0114(string ii_Usuario, string ii_Usuario_Actual,
            string ii_Usu_Mod)
        {
            ii_Usuario = ii_Usuario.Trim();
            ii_Usu_Mod = ii_Usu_Mod.Trim();

            try
            {
                Int64 MyRows = 0;
                string mysql = "";
                using (OleDbConnection MiConexion = new OleDbConnection(MyConnectionString_01))
                {
                    MiConexion.Open();
                    OleDbTransaction MyTransaccion = MiConexion.BeginTransaction();
                    OleDbCommand MyCommandValue = MiConexion.CreateCommand();
                    MyCommandValue.Transaction = MyTransaccion;
                    try
                    {
                        // Deleting first inside the same transaction means a failed procedure call
                        // also rolls back the deletion, leaving the old rows in place.
                        mysql = " DELETE reg0114 " +
                            " WHERE compania_0114 = ? and " +
                            "       usuario_0114 = ?";
                        MyRows = 0;
                        MyCommandValue.CommandText = mysql;
                        Agrega_Param_Ole(MyCommandValue, MyCompania);
                        Agrega_Param_Ole(MyCommandValue, ii_Usuario);
                        try
                        {
                            MyRows = MyCommandValue.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTransaccion.Rollback();
                                return false;
                            }
                            catch (Exception e2) { }
                        }
                        mysql = "EXEC I0114_Esp ?,?,?,?";
                        MyRows = 0;
                        MyCommandValue.CommandText = mysql;
                        // The command is reused, so the delete's two parameters must be cleared;
                        // otherwise they would be bound ahead of the four new values.
                        MyCommandValue.Parameters.Clear();
                        Agrega_Param_Ole(MyCommandValue, MyCompania);
                        Agrega_Param_Ole(MyCommandValue, ii_Usuario);
                        Agrega_Param_Ole(MyCommandValue, ii_Usuario_Actual);
                        Agrega_Param_Ole(MyCommandValue, ii_Usu_Mod);
                        try
                        {
                            MyRows = MyCommandValue.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTransaccion.Rollback();
                                return false;
                            }
                            catch (Exception e2)
                            {
                            }
                        }
                        MyTransaccion.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            MyTransaccion.Rollback();
                        }
                        catch (Exception e2) { }
                    }
                }
            }

            catch (Exception ex) { return false; }
            // Reached after the outer error path rolled back, so it reports false.
            return false;
        }
        /// <summary>
        /// Reads every reg0114 row for the company and user into ty_EReg0114 items holding
        /// usuario_0114 and grupo_banca_0114, upper-cased and trimmed. It returns null when there
        /// are no rows or an error occurs. A null user throws before the try.
        /// </summary>
        public List<ty_EReg0114> Busca_0114(string ii_Usuario)
        {
            List<ty_EReg0114> ListOut = new List<ty_EReg0114>();
            string mysql;
            DataTable MyDataTable = new DataTable(Lee_DTName("DT01"));
            Int64 MaxRows = 0;
            ii_Usuario = ii_Usuario.ToString().Trim();
            mysql = "select * from reg0114 " +
                        " where compania_0114 = ? and usuario_0114 = ?";

            try
            {
                using (OleDbConnection MyConexion_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConexion_01.Open();
                        OleDbCommand SQLComm_01 = MyConexion_01.CreateCommand();
                        SQLComm_01.CommandText = mysql;
                        Agrega_Param_Ole(SQLComm_01, MyCompania);
                        Agrega_Param_Ole(SQLComm_01, ii_Usuario);
                        OleDbDataAdapter SQLAdap_01 = new OleDbDataAdapter();
                        SQLAdap_01.SelectCommand = SQLComm_01;
                        SQLAdap_01.Fill(MyDataTable);
                        MaxRows = MyDataTable.Rows.Count;
                        if (MaxRows <= 0)
                        {
                            return null;
                        }
                        for (int i = 0; i < MaxRows; i++)
                        {
                            ty_EReg0114 MyE0114 = new ty_EReg0114();
                            MyE0114.usuario_0114 = MyDataTable.Rows[i]["usuario_0114"].ToString().ToUpper().Trim();
                            MyE0114.grupo_banca_0114 = MyDataTable.Rows[i]["grupo_banca_0114"].ToString().ToUpper().Trim();
                            ListOut.Add(MyE0114);
                        }
                    }
                    catch (Exception ex) { return null; }
                }
            }
            catch (Exception ex) { return null; }

            return ListOut;
        }

        /// <summary>
        /// Appends one parameter named "?". OleDb binds text commands by position, so the name
        /// plays no part and only the order of calls matters. A null value is sent as "" rather
        /// than DBNull, so a null field reaches the database as an empty string.
        /// </summary>
        private static void Agrega_Param_Ole(OleDbCommand ii_Command, object ii_Valor)
        {
            ii_Command.Parameters.AddWithValue("?", ii_Valor ?? "");
        }
    }

}
