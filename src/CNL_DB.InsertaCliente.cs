/*
 * These are database methods of CNL_DB, all running over OleDb. Four readers run the same filtered
 * SELECT against reg9028c, reg9028g, reg9028d and reg9028e and map each row into a ty_E9028c list.
 * They return null when nothing matches or anything fails. Two readers load timeout values from
 * the stored procedures L9401 and L9401_all, and Lee_D9401 looks a type up in the dictionary the
 * second one builds. The writers build EXEC text that mixes "?" markers with values formatted
 * straight into the text, run it inside a transaction, and return "" on success or a message
 * string on failure. OleDb binds "?" markers by position, so in every method the order of the
 * Agrega_Param calls must follow the order of the markers in the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        //---------------------------------


        //---------------------------------

        public List<ty_E9028c> lee_reg9028c_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria, int ii_num_01, int ii_num_02, int ii_num_03, string ii_fecha_act)
        {
            // The list gets its entries only inside the row loop. The ty_E9028c created on the
            // next line is replaced before it is ever added.
            List<ty_E9028c> k_Lista = new List<ty_E9028c>();
            ty_E9028c k_reg = new ty_E9028c();

            // The three numbers go straight into the SQL text. The five "?" markers are bound in
            // this order: company, group, lottery, then the same date twice. A row matches only if
            // that date lies between its start and its end date.
            string SQuery = "select grupo_c_numero_9028c, loteria_9028c, "
                          + " num_01_9028c, num_02_9028c, num_03_9028c, "
                          + " fecha_ini_9028c, fecha_fin_9028c, valor_max_9028c "
                          + " from reg9028c "
                          + " WHERE compania_9028c = ? and "
                          + " grupo_c_numero_9028c = ? and "
                          + " loteria_9028c = ? and "
                          + " num_01_9028c = " + ii_num_01.ToString() + " and "
                          + " num_02_9028c = " + ii_num_02.ToString() + " and "
                          + " num_03_9028c = " + ii_num_03.ToString() + " and "
                          + " fecha_ini_9028c <= ? and "
                          + " fecha_fin_9028c >= ?"
                          ;

            // Fill writes into this in-memory table. The rows stay readable after the connection
            // is disposed, and the loop below reads them from this table.
            DataTable k_datatable = new DataTable(Lee_DTName("DT01"));
            // The outer try also covers building the connection from MyConnectionString_01 and
            // disposing it. The inner try covers opening, querying and parsing. Both return null,
            // the same value returned for zero matches.
            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        oConn.Open();
                        OleDbCommand oCmd = oConn.CreateCommand();
                        oCmd.CommandText = SQuery;
                        // Each call appends one positional value. Moving any of these five lines
                        // would shift a value onto the wrong marker, and the query would still
                        // run, just with the wrong filter.
                        Agrega_Param(oCmd, ii_compania);
                        Agrega_Param(oCmd, ii_Grupo_c_numero);
                        Agrega_Param(oCmd, ii_Loteria);
                        Agrega_Param(oCmd, ii_fecha_act);
                        Agrega_Param(oCmd, ii_fecha_act);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = oCmd;
                        // The connection was opened explicitly, so Fill leaves it open. The using
                        // block closes it on every return path.
                        adapter.Fill(k_datatable);
                        Int64 k_numreg = k_datatable.Rows.Count;
                        // No match gives null rather than an empty list, so callers must test for
                        // null before iterating.
                        if (k_numreg <= 0) return null;

                        for (int k_i = 0; k_i < k_numreg; k_i++)
                        {
                            // A fresh object per row is needed. Reusing one instance would make
                            // every list entry the same reference, all holding the last row's
                            // values.
                            k_reg = new ty_E9028c();
                            k_reg.grupo_c_numero_9028c = k_datatable.Rows[k_i]["grupo_c_numero_9028c"].ToString().Trim();
                            k_reg.loteria_9028c = k_datatable.Rows[k_i]["loteria_9028c"].ToString().Trim();
                            // A NULL column turns into "" through ToString, and Int32.Parse("")
                            // throws. That exception goes to the catch below and discards the
                            // whole list, not just this row.
                            k_reg.num_01_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_01_9028c"].ToString().Trim());
                            k_reg.num_02_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_02_9028c"].ToString().Trim());
                            k_reg.num_03_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_03_9028c"].ToString().Trim());
                            // Both dates are kept as text, in whatever form the column value's
                            // ToString gives under the current culture. They are not parsed here.
                            k_reg.fecha_ini_9028c = k_datatable.Rows[k_i]["fecha_ini_9028c"].ToString().Trim();
                            k_reg.fecha_fin_9028c = k_datatable.Rows[k_i]["fecha_fin_9028c"].ToString().Trim();
                            // ToString and Double.Parse both use the current culture, so a value
                            // such as 1500.5 survives the round trip as long as the culture does
                            // not change between the two calls.
                            k_reg.valor_max_9028c = Double.Parse(k_datatable.Rows[k_i]["valor_max_9028c"].ToString().Trim());

                            k_Lista.Add(k_reg);
                        }

                        // Reaching this point means at least one row was read and parsed, so the
                        // list is never empty here.
                        return k_Lista;
                    }
                    catch (Exception)
                    {
                        // Any failure from opening, Fill or parsing ends here, and partly built
                        // results are dropped.
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                // A failure outside the inner try, such as an invalid connection string, also
                // comes back as null.
                return null;
            }
        }

        //--------------------------------------------------------------------
        public List<ty_E9028c> lee_reg9028g_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria, int ii_num_01, int ii_num_02, int ii_num_03, string ii_fecha_act)
        {
            // Reads reg9028g but fills the _9028c fields of ty_E9028c, as the d and e readers do.
            List<ty_E9028c> k_Lista = new List<ty_E9028c>();
            ty_E9028c k_reg = new ty_E9028c();

            // This is the same filter as the reg9028c reader, with the g column suffix. The three
            // numbers are still written into the text, and the five markers take company, group,
            // lottery, date, date.
            string SQuery = "select grupo_c_numero_9028g, loteria_9028g, "
                          + " num_01_9028g, num_02_9028g, num_03_9028g, "
                          + " fecha_ini_9028g, fecha_fin_9028g, valor_max_9028g "
                          + " from reg9028g "
                          + " WHERE compania_9028g = ? and "
                          + " grupo_c_numero_9028g = ? and "
                          + " loteria_9028g = ? and "
                          + " num_01_9028g = " + ii_num_01.ToString() + " and "
                          + " num_02_9028g = " + ii_num_02.ToString() + " and "
                          + " num_03_9028g = " + ii_num_03.ToString() + " and "
                          + " fecha_ini_9028g <= ? and "
                          + " fecha_fin_9028g >= ?"
                          ;

            DataTable k_datatable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        oConn.Open();
                        OleDbCommand oCmd = oConn.CreateCommand();
                        oCmd.CommandText = SQuery;
                        Agrega_Param(oCmd, ii_compania);
                        Agrega_Param(oCmd, ii_Grupo_c_numero);
                        Agrega_Param(oCmd, ii_Loteria);
                        Agrega_Param(oCmd, ii_fecha_act);
                        Agrega_Param(oCmd, ii_fecha_act);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = oCmd;
                        adapter.Fill(k_datatable);
                        Int64 k_numreg = k_datatable.Rows.Count;
                        // As in the other readers, zero rows returns null, not an empty list.
                        if (k_numreg <= 0) return null;

                        for (int k_i = 0; k_i < k_numreg; k_i++)
                        {
                            // A new object per row keeps the list entries distinct.
                            k_reg = new ty_E9028c();
                            k_reg.grupo_c_numero_9028c = k_datatable.Rows[k_i]["grupo_c_numero_9028g"].ToString().Trim();
                            k_reg.loteria_9028c = k_datatable.Rows[k_i]["loteria_9028g"].ToString().Trim();
                            k_reg.num_01_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_01_9028g"].ToString().Trim());
                            k_reg.num_02_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_02_9028g"].ToString().Trim());
                            k_reg.num_03_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_03_9028g"].ToString().Trim());
                            k_reg.fecha_ini_9028c = k_datatable.Rows[k_i]["fecha_ini_9028g"].ToString().Trim();
                            k_reg.fecha_fin_9028c = k_datatable.Rows[k_i]["fecha_fin_9028g"].ToString().Trim();
                            k_reg.valor_max_9028c = Double.Parse(k_datatable.Rows[k_i]["valor_max_9028g"].ToString().Trim());

                            k_Lista.Add(k_reg);
                        }

                        // The list holds one entry per matching reg9028g row, in the order the
                        // provider returned them.
                        return k_Lista;
                    }
                    catch (Exception)
                    {
                        // Any query or parse error discards the whole result and returns null.
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        //--------------------------------------------------------------------
        public List<ty_E9028c> lee_reg9028d_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria, int ii_num_01, int ii_num_02, int ii_num_03, string ii_fecha_act)
        {
            List<ty_E9028c> k_Lista = new List<ty_E9028c>();
            ty_E9028c k_reg = new ty_E9028c();

            // This queries reg9028d with the d suffix. The filter, the parameter order and the
            // mapping into the _9028c fields match the other three readers.
            string SQuery = "select grupo_c_numero_9028d, loteria_9028d, "
                          + " num_01_9028d, num_02_9028d, num_03_9028d, "
                          + " fecha_ini_9028d, fecha_fin_9028d, valor_max_9028d "
                          + " from reg9028d "
                          + " WHERE compania_9028d = ? and "
                          + " grupo_c_numero_9028d = ? and "
                          + " loteria_9028d = ? and "
                          + " num_01_9028d = " + ii_num_01.ToString() + " and "
                          + " num_02_9028d = " + ii_num_02.ToString() + " and "
                          + " num_03_9028d = " + ii_num_03.ToString() + " and "
                          + " fecha_ini_9028d <= ? and "
                          + " fecha_fin_9028d >= ?"
                          ;

            DataTable k_datatable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        oConn.Open();
                        OleDbCommand oCmd = oConn.CreateCommand();
                        oCmd.CommandText = SQuery;
                        Agrega_Param(oCmd, ii_compania);
                        Agrega_Param(oCmd, ii_Grupo_c_numero);
                        Agrega_Param(oCmd, ii_Loteria);
                        Agrega_Param(oCmd, ii_fecha_act);
                        Agrega_Param(oCmd, ii_fecha_act);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = oCmd;
                        adapter.Fill(k_datatable);
                        Int64 k_numreg = k_datatable.Rows.Count;
                        // Null here means no reg9028d row matched, which callers cannot tell apart
                        // from an error.
                        if (k_numreg <= 0) return null;

                        for (int k_i = 0; k_i < k_numreg; k_i++)
                        {
                            k_reg = new ty_E9028c();
                            k_reg.grupo_c_numero_9028c = k_datatable.Rows[k_i]["grupo_c_numero_9028d"].ToString().Trim();
                            k_reg.loteria_9028c = k_datatable.Rows[k_i]["loteria_9028d"].ToString().Trim();
                            // A non-numeric or NULL value makes Int32.Parse throw, and the catch
                            // then returns null for the whole call.
                            k_reg.num_01_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_01_9028d"].ToString().Trim());
                            k_reg.num_02_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_02_9028d"].ToString().Trim());
                            k_reg.num_03_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_03_9028d"].ToString().Trim());
                            k_reg.fecha_ini_9028c = k_datatable.Rows[k_i]["fecha_ini_9028d"].ToString().Trim();
                            k_reg.fecha_fin_9028c = k_datatable.Rows[k_i]["fecha_fin_9028d"].ToString().Trim();
                            k_reg.valor_max_9028c = Double.Parse(k_datatable.Rows[k_i]["valor_max_9028d"].ToString().Trim());

                            k_Lista.Add(k_reg);
                        }

                        // Only reached when every row parsed.
                        return k_Lista;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        //--------------------------------------------------------------------
        public List<ty_E9028c> lee_reg9028e_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria, int ii_num_01, int ii_num_02, int ii_num_03, string ii_fecha_act)
        {
            List<ty_E9028c> k_Lista = new List<ty_E9028c>();
            ty_E9028c k_reg = new ty_E9028c();

            // This queries reg9028e with the e suffix. Only the table and column names differ from
            // the c, g and d readers.
            string SQuery = "select grupo_c_numero_9028e, loteria_9028e, "
                          + " num_01_9028e, num_02_9028e, num_03_9028e, "
                          + " fecha_ini_9028e, fecha_fin_9028e, valor_max_9028e "
                          + " from reg9028e "
                          + " WHERE compania_9028e = ? and "
                          + " grupo_c_numero_9028e = ? and "
                          + " loteria_9028e = ? and "
                          + " num_01_9028e = " + ii_num_01.ToString() + " and "
                          + " num_02_9028e = " + ii_num_02.ToString() + " and "
                          + " num_03_9028e = " + ii_num_03.ToString() + " and "
                          + " fecha_ini_9028e <= ? and "
                          + " fecha_fin_9028e >= ?"
                          ;

            DataTable k_datatable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        oConn.Open();
                        OleDbCommand oCmd = oConn.CreateCommand();
                        oCmd.CommandText = SQuery;
                        Agrega_Param(oCmd, ii_compania);
                        Agrega_Param(oCmd, ii_Grupo_c_numero);
                        Agrega_Param(oCmd, ii_Loteria);
                        Agrega_Param(oCmd, ii_fecha_act);
                        Agrega_Param(oCmd, ii_fecha_act);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = oCmd;
                        adapter.Fill(k_datatable);
                        Int64 k_numreg = k_datatable.Rows.Count;
                        // An empty result returns null, as in the other readers.
                        if (k_numreg <= 0) return null;

                        for (int k_i = 0; k_i < k_numreg; k_i++)
                        {
                            k_reg = new ty_E9028c();
                            k_reg.grupo_c_numero_9028c = k_datatable.Rows[k_i]["grupo_c_numero_9028e"].ToString().Trim();
                            k_reg.loteria_9028c = k_datatable.Rows[k_i]["loteria_9028e"].ToString().Trim();
                            k_reg.num_01_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_01_9028e"].ToString().Trim());
                            k_reg.num_02_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_02_9028e"].ToString().Trim());
                            k_reg.num_03_9028c = Int32.Parse(k_datatable.Rows[k_i]["num_03_9028e"].ToString().Trim());
                            k_reg.fecha_ini_9028c = k_datatable.Rows[k_i]["fecha_ini_9028e"].ToString().Trim();
                            k_reg.fecha_fin_9028c = k_datatable.Rows[k_i]["fecha_fin_9028e"].ToString().Trim();
                            k_reg.valor_max_9028c = Double.Parse(k_datatable.Rows[k_i]["valor_max_9028e"].ToString().Trim());

                            k_Lista.Add(k_reg);
                        }

                        // Every entry is a distinct ty_E9028c built from one reg9028e row.
                        return k_Lista;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                // Connection-level failures also return null.
                return null;
            }
        }
        //--------------------------------------------------------------------
        public int Lee_conf_TimeOutXTipo(string ii_Tipo)
        {
            // The stored procedure takes two positional values: MyCompania first, then the
            // requested type.
            string SQuery = "";
            DataTable k_datatable = new DataTable(Lee_DTName("DT01"));
            try
            {
                Int64 k_numreg = 0;
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {
                    oConn.Open();
                    SQuery = " exec L9401 ?, ?";
                    OleDbCommand oCmd = oConn.CreateCommand();
                    oCmd.CommandText = SQuery;
                    Agrega_Param(oCmd, MyCompania);
                    Agrega_Param(oCmd, ii_Tipo);
                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = oCmd;
                    adapter.Fill(k_datatable);
                    k_numreg = k_datatable.Rows.Count;
                    // No configured row gives 0. The catch also gives 0, so 0 means either "not
                    // found" or "failed".
                    if (k_numreg <= 0) return 0;

                }

                // Only the first row is read. Any further rows the procedure returns are ignored.
                int k_i = 0;
                // This runs after the using block has closed the connection, which works because
                // the DataTable is disconnected. A NULL or non-numeric time_out_9401 throws and
                // gives 0.
                int k_timeout = Int32.Parse(k_datatable.Rows[k_i]["time_out_9401"].ToString().Trim());
                return k_timeout;

            }
            catch (Exception)
            {
                return 0;
            }
        }


        //---------------------------------------------------
        public Dictionary<string, int> Lee_conf_TimeOutXAll()
        {
            // The dictionary is created before the try so that the catch can return it. After a
            // mid-loop failure the caller gets the entries added before the bad row.
            Dictionary<string, int> k_datatimeout = new Dictionary<string, int>();
            string SQuery = "";
            DataTable k_datatable = new DataTable(Lee_DTName("DT01"));
            try
            {
                Int64 k_numreg = 0;
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {
                    oConn.Open();
                    // Only the company is bound, so every type configured for MyCompania comes
                    // back in one call.
                    SQuery = " exec L9401_all ?";
                    OleDbCommand oCmd = oConn.CreateCommand();
                    oCmd.CommandText = SQuery;
                    Agrega_Param(oCmd, MyCompania);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = oCmd;
                    adapter.Fill(k_datatable);
                    k_numreg = k_datatable.Rows.Count;
                    // No rows gives an empty dictionary, never null.
                    if (k_numreg <= 0) return k_datatimeout;

                }

                string k_tipo_peti = "";
                int k_timeout = 0;
                // The rows are read after the connection has been disposed, from the filled table.
                for (int k_i = 0; k_i < k_numreg; k_i++)
                {
                    k_tipo_peti = k_datatable.Rows[k_i]["tipo_peti_9401"].ToString().Trim();
                    k_timeout = Int32.Parse(k_datatable.Rows[k_i]["time_out_9401"].ToString().Trim());
                    // Assigning through the indexer overwrites instead of throwing on a repeated
                    // key. With rows ("A",30) then ("A",45), the result holds "A"=45. Keys are
                    // trimmed and compared case-sensitively.
                    k_datatimeout[k_tipo_peti] = k_timeout;
                }

                return k_datatimeout;

            }
            catch (Exception)
            {
                return k_datatimeout;
            }
        }

        //-------------------------------------------------
        public int Lee_D9401(string ii_tipo,Dictionary<string, int> ii_D9401)
        {
            // The lookup is meant to go with the dictionary returned by Lee_conf_TimeOutXAll.
            int k_time = 0;
            try
            {
                // A missing key throws KeyNotFoundException, and a null key or null dictionary
                // also throws. Each case is caught and gives 0, the same value
                // Lee_conf_TimeOutXTipo uses for "not found".
                k_time = ii_D9401[ii_tipo];
                return k_time;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //--------------------------------------------------

        public string Inserta_Cliente(E_reg9201 ii_reg9201,string ii_usuario,string ii_mode)
        {
            bool k_salir = false;
            string k_error = "";
            Int64 k_numreg = 0;

            string k_SQuery = "";
            // Only the exact lowercase "a" selects I9201. Any other value, including "A", "" or
            // null, selects U9201.
            string k_rutina = "I9201";
            if (ii_mode == "a")
            {
                k_rutina = "I9201";
            }
            else {
                k_rutina = "U9201";
            }


            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {

                    oConn.Open();
                    // The transaction is started before the command is created. The command is
                    // enlisted in it on the next lines, because ADO.NET rejects a command that
                    // runs on a connection with a pending transaction without being enlisted in
                    // it.
                    OleDbTransaction oTransaction = oConn.BeginTransaction();
                    OleDbCommand oCmd = oConn.CreateCommand();
                    oCmd.Transaction = oTransaction;
                    try
                    {

                        // The text holds 24 "?" markers, filled by the 24 Agrega_Param calls below
                        // in order: the first nine take company through grupo, the next six take
                        // tipo_doc through esta_civil, then five for the observations and
                        // exclusion, three for banco, num_cuenta and password, and the last one
                        // for the user. Dates, porce_venta, the two balances and the current time
                        // are written into the text. In custom DateTime formats "/" is the
                        // culture's date separator, so that part of the text follows the thread
                        // culture.
                        k_SQuery = "EXEC "+ k_rutina  +" ?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "'" + ii_reg9201.fecha_ing_9201.ToString("yyyy/MM/dd") + "',"
                           + "'" + ii_reg9201.fecha_nac_9201.ToString("yyyy/MM/dd") + "',"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "" + ii_reg9201.porce_venta_9201.ToString() + ","
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "'" + ii_reg9201.exclu_fini_9201.ToString("yyyy/MM/dd HH:mm:ss") + "',"
                           + "'" + ii_reg9201.exclu_ffin_9201.ToString("yyyy/MM/dd HH:mm:ss") + "',"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "'" + ii_reg9201.bal_ante_corte_9201.ToString() + "',"
                           + "'" + ii_reg9201.balance_9201.ToString() + "',"
                           + "?,"
                           + "'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                        ;

                        k_numreg = 0;
                        k_salir = false;
                        oCmd.CommandText = k_SQuery;
                        // The count and order must match the markers above. Adding a field means
                        // editing both the text and this list at the same position.
                        Agrega_Param(oCmd, MyCompania);
                        Agrega_Param(oCmd, ii_reg9201.cliente_9201);
                        Agrega_Param(oCmd, ii_reg9201.nombre_9201);
                        Agrega_Param(oCmd, ii_reg9201.direccion_9201);
                        Agrega_Param(oCmd, ii_reg9201.telefono_9201);
                        Agrega_Param(oCmd, ii_reg9201.celular_9201);
                        Agrega_Param(oCmd, ii_reg9201.email_9201);
                        Agrega_Param(oCmd, ii_reg9201.pais_9201);
                        Agrega_Param(oCmd, ii_reg9201.grupo_9201);
                        Agrega_Param(oCmd, ii_reg9201.tipo_doc_9201);
                        Agrega_Param(oCmd, ii_reg9201.cedula_9201);
                        Agrega_Param(oCmd, ii_reg9201.statu_9201);
                        Agrega_Param(oCmd, ii_reg9201.rifero_9201);
                        Agrega_Param(oCmd, ii_reg9201.sexo_9201);
                        Agrega_Param(oCmd, ii_reg9201.esta_civil_9201);
                        Agrega_Param(oCmd, ii_reg9201.observacion1_9201);
                        Agrega_Param(oCmd, ii_reg9201.observacion2_9201);
                        Agrega_Param(oCmd, ii_reg9201.observacion3_9201);
                        Agrega_Param(oCmd, ii_reg9201.observacion4_9201);
                        Agrega_Param(oCmd, ii_reg9201.exclusion_9201);
                        Agrega_Param(oCmd, ii_reg9201.banco_9201);
                        Agrega_Param(oCmd, ii_reg9201.num_cuenta_9201);
                        // The password is bound exactly as it is held in the record.
                        Agrega_Param(oCmd, ii_reg9201.password_9201);
                        Agrega_Param(oCmd, ii_usuario);
                        try
                        {
                            // The affected-row count is stored, but success is decided only by the
                            // absence of an exception.
                            k_numreg = oCmd.ExecuteNonQuery();

                        }
                        catch (Exception k_ex)
                        {
                            // A rollback that throws is swallowed, so the caller still receives
                            // the message of the original EXEC error.
                            try
                            {
                                oTransaction.Rollback();
                            }
                            catch (Exception)
                            {
                                //---no aplica---
                            }

                            // The provider's message goes through Borra_Char_Esp before it is
                            // returned as the result.
                            k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                            return k_error;
                        }

                        // Commit happens only after the single EXEC succeeded. An empty string
                        // tells the caller that it worked.
                        oTransaction.Commit();
                        return "";

                    }
                    catch (Exception)
                    {
                        //----paso algo---
                        try
                        {
                            // This path covers exceptions from the inner block outside
                            // ExecuteNonQuery, such as a failing Commit. After rollback, control
                            // leaves the using block and reaches the fixed message at the end.
                            oTransaction.Rollback();
                        }
                        catch (Exception)
                        {
                            //---no aplica---
                        }
                    }
                }

            }
            catch (Exception k_ex)
            {
                // Failures in opening the connection or starting the transaction land here and
                // return the cleaned exception message.
                k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                return k_error;
            }
            // This is reached only after the inner catch has rolled back, so the caller gets this
            // fixed text rather than the exception's message.
            k_error = "@01#MSG#No Actualizo El Cliente%";
            return k_error;
        }

        //--------------------------------------------------------------------------------------

        public string Inserta_responsable(E_reg9001d ii_reg9001d, string ii_usuario, string ii_mode)
        {
            bool k_salir = false;
            string k_error = "";
            Int64 k_numreg = 0;

            string k_SQuery = "";
            string k_rutina = "I9001d";
            // As in Inserta_Cliente, only "a" chooses the insert procedure. Every other mode
            // updates.
            if (ii_mode == "a")
            {
                k_rutina = "I9001d";
            }
            else
            {
                k_rutina = "U9001d";
            }


            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {

                    oConn.Open();
                    OleDbTransaction oTransaction = oConn.BeginTransaction();
                    OleDbCommand oCmd = oConn.CreateCommand();
                    oCmd.Transaction = oTransaction;
                    try
                    {
                        // The opening block holds 29 markers, bound by the 29 calls from
                        // MyCompania through aprueba_gasto_9001d. The dates and the five numeric
                        // limits that follow are written into the text, not bound.
                        k_SQuery = "EXEC " + k_rutina + " ?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "'" + ii_reg9001d.fecha_ing_9001d.ToString("yyyy/MM/dd") + "',"
                        + "'" + ii_reg9001d.fecha_nac_9001d.ToString("yyyy/MM/dd") + "',"
                        + "" + ii_reg9001d.porce_venta_9001d.ToString() + ","
                        + "" + ii_reg9001d.min_efectivo_9001d.ToString() + ","
                        + "" + ii_reg9001d.max_efectivo_9001d.ToString() + ","
                        + "" + ii_reg9001d.min_faltante_p_9001d.ToString() + ","
                        + "" + ii_reg9001d.dia_sin_cuadra_9001d.ToString() + ",";
                        // Only in add mode do corte_ante and bal_ante_corte join the argument
                        // list. Here I9001d receives two more arguments than U9001d.
                        if (ii_mode == "a") k_SQuery = k_SQuery
                            + "'" + ii_reg9001d.corte_ante_9001d.ToString("yyyy/MM/dd") + "',"
                            + "" + ii_reg9001d.bal_ante_corte_9001d.ToString() + ",";
                        // Seven more markers follow: two for banco and num_cuenta, five for
                        // poligono and the four comments, and one for the user. Coordinates,
                        // max_gastos_sin_apro and the current time are written into the text.
                        k_SQuery = k_SQuery
                        + "?,"
                        + "?,"
                        + "" + ii_reg9001d.latitud_9001d.ToString() + ","
                        + "" + ii_reg9001d.longitud_9001d.ToString() + ","
                        + "" + ii_reg9001d.altitud_9001d.ToString() + ","
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "?,"
                        + "'" + ii_reg9001d.max_gastos_sin_apro_9001d.ToString() + "',"
                        + "?,"
                        + "'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                        // Add mode appends one more marker and a second timestamp. That marker is
                        // bound by the extra user value added after the other parameters, giving
                        // 38 markers in add mode and 37 otherwise.
                        if (ii_mode == "a") k_SQuery = k_SQuery
                        + ",?,"
                        + "'" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "'";

                        // Parameters are added before CommandText is set, which works because
                        // OleDb binds them by position only when the command executes.
                        Agrega_Param(oCmd, MyCompania);
                        Agrega_Param(oCmd, ii_reg9001d.responsable_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.nombre_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.apodo_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.direccion_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.telefono_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.celular_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.whatsapp_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.telegram_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.email_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.pais_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.provincia_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.municipio_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.distrito_mun_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.seccion_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.paraje_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.sub_barrio_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.cedula_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.sexo_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.esta_civil_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.tipo_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.categoria_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.clasifica_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.grupo_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.zona_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.responsable_p_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.statu_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.cuadra_caja_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.aprueba_gasto_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.banco_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.num_cuenta_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.poligono_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.comentario_1_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.comentario_2_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.comentario_3_9001d);
                        Agrega_Param(oCmd, ii_reg9001d.comentario_4_9001d);
                        Agrega_Param(oCmd, ii_usuario);
                        // This extra value exists only to fill the marker appended in add mode.
                        // Without it, add mode would have one marker left unbound.
                        if (ii_mode == "a") Agrega_Param(oCmd, ii_usuario);

                        k_numreg = 0;
                        k_salir = false;
                        oCmd.CommandText = k_SQuery;
                        try
                        {
                            // A failure here rolls back and returns the cleaned message, so
                            // nothing from this call is kept.
                            k_numreg = oCmd.ExecuteNonQuery();

                        }
                        catch (Exception k_ex)
                        {
                            try
                            {
                                oTransaction.Rollback();
                            }
                            catch (Exception)
                            {
                                //---no aplica---
                            }

                            k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                            return k_error;
                        }

                        // A new responsable also gets an I9001e row inside the same transaction.
                        // If that call fails, the I9001d insert is rolled back as well.
                        if (ii_mode == "a") {
                            k_SQuery = "EXEC I9001e ?,"
                             + "?,"
                             + "'','1900/01/01',0";

                            k_numreg = 0;
                            k_salir = false;
                            oCmd.CommandText = k_SQuery;
                            // The 38 values bound for I9001d are still on the command, so they
                            // must be cleared. The new text has only two markers, company and
                            // responsable, and the remaining arguments are literals.
                            oCmd.Parameters.Clear();
                            Agrega_Param(oCmd, MyCompania);
                            Agrega_Param(oCmd, ii_reg9001d.responsable_9001d);
                            try
                            {
                                k_numreg = oCmd.ExecuteNonQuery();

                            }
                            catch (Exception k_ex)
                            {
                                try
                                {
                                    oTransaction.Rollback();
                                }
                                catch (Exception)
                                {
                                    //---no aplica---
                                }

                                k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                                return k_error;
                            }
                        }

                        // One commit covers both procedure calls in add mode, or the single update
                        // otherwise.
                        oTransaction.Commit();
                        return "";

                    }
                    catch (Exception)
                    {
                        //----paso algo---
                        try
                        {
                            // As in Inserta_Cliente, this rollback path ends at the fixed message
                            // below, not in an exception message.
                            oTransaction.Rollback();
                        }
                        catch (Exception)
                        {
                            //---no aplica---
                        }
                    }
                }

            }
            catch (Exception k_ex)
            {
                k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                return k_error;
            }
            // This is returned only when the inner catch above has run.
            k_error = "@01#MSG#No Actualizo El Responsable%";
            return k_error;
        }

        //---------------------------------------------------
        public string inserta_Cliente_DL(E_reg9201 ii_reg9201)
        {
            // This method takes its connection string, company and error-marker strings from
            // LLena_EVGlobales instead of MyConnectionString_01 and MyCompania.
            E_VGlobales k_VGlobales = LLena_EVGlobales();
            //----------------
            int k_numdb = 7;
            // This call, the seven ToUpper().Trim() calls and the password generation below all
            // run outside any try, so an exception from them reaches the caller instead of
            // becoming a returned string.
            ty_EGlobales_17GN k_Globales_17GN = Lee_Globales_17GN_odb_pg(aa_MyDB);
            // The array size is tied to k_numdb. The I9019a loop below writes exactly one row per
            // entry, so all seven slots must be filled.
            string[] v_secden = new string[k_numdb];
            v_secden[0] = k_Globales_17GN.sec_rec_bal_17GN.ToUpper().Trim();
            v_secden[1] = k_Globales_17GN.sec_ret_efec_17GN.ToUpper().Trim();
            v_secden[2] = k_Globales_17GN.sec_tck_web_17GN.ToUpper().Trim();
            v_secden[3] = k_Globales_17GN.sec_tck_local_17GN.ToUpper().Trim();
            v_secden[4] = k_Globales_17GN.sec_tras_mont_gano_17GN.ToUpper().Trim();
            v_secden[5] = k_Globales_17GN.sec_ps_local_17GN.ToUpper().Trim();
            v_secden[6] = k_Globales_17GN.sec_at_local_17GN.ToUpper().Trim();
            //--------------
            string k_password = new Lib_BELRELOR().Genera_Password_Gen(ii_reg9201.password_9201);
            System.DateTime k_actual= System.DateTime.Now;
            // This one timestamp is reused for the I9201 call and for every I9019a row, so they
            // all carry the same time. The hyphens in this pattern are literal characters.
            string k_1fecha_act = k_actual.ToString("yyyy-MM-dd HH:mm:ss");
            //----------------



            try
            {
                // The text begins with the procedure name and no EXEC. It has the same 24-marker
                // layout as Inserta_Cliente, except that fecha_ing carries a time, the balances
                // are unquoted, and the last marker takes creado_por_9201.
                string k_SQuery = "I9201 ?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "'" + ii_reg9201.fecha_ing_9201.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                    + "'" + ii_reg9201.fecha_nac_9201.ToString("yyyy-MM-dd") + "',"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                     + "" + ii_reg9201.porce_venta_9201.ToString() + ","
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "'" + ii_reg9201.exclu_fini_9201.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                    + "'" + ii_reg9201.exclu_ffin_9201.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                    + "?,"
                    + "?,"
                    + "?,"
                    + "" + ii_reg9201.bal_ante_corte_9201.ToString() + ","
                    + "" + ii_reg9201.balance_9201.ToString() + ","
                    + "?,"
                    + "'" + k_1fecha_act + "'"
                     ;

                using (OleDbConnection oConn = new OleDbConnection(k_VGlobales.ConnectionString_01))
                {

                    oConn.Open();
                    OleDbTransaction oTransaction = oConn.BeginTransaction();
                    OleDbCommand oCmd = oConn.CreateCommand();
                    oCmd.Transaction = oTransaction;
                    // The parameters are bound once, before the retry loop, so every attempt sends
                    // the same values.
                    Agrega_Param(oCmd, k_VGlobales.Compania);
                    Agrega_Param(oCmd, ii_reg9201.cliente_9201);
                    Agrega_Param(oCmd, ii_reg9201.nombre_9201);
                    Agrega_Param(oCmd, ii_reg9201.direccion_9201);
                    Agrega_Param(oCmd, ii_reg9201.telefono_9201);
                    Agrega_Param(oCmd, ii_reg9201.celular_9201);
                    Agrega_Param(oCmd, ii_reg9201.email_9201);
                    Agrega_Param(oCmd, ii_reg9201.pais_9201);
                    Agrega_Param(oCmd, ii_reg9201.grupo_9201);
                    Agrega_Param(oCmd, ii_reg9201.tipo_doc_9201);
                    Agrega_Param(oCmd, ii_reg9201.cedula_9201);
                    Agrega_Param(oCmd, ii_reg9201.statu_9201);
                    Agrega_Param(oCmd, ii_reg9201.rifero_9201);
                    Agrega_Param(oCmd, ii_reg9201.sexo_9201);
                    Agrega_Param(oCmd, ii_reg9201.esta_civil_9201);
                    Agrega_Param(oCmd, ii_reg9201.observacion1_9201);
                    Agrega_Param(oCmd, ii_reg9201.observacion2_9201);
                    Agrega_Param(oCmd, ii_reg9201.observacion3_9201);
                    Agrega_Param(oCmd, ii_reg9201.observacion4_9201);
                    Agrega_Param(oCmd, ii_reg9201.exclusion_9201);
                    Agrega_Param(oCmd, ii_reg9201.banco_9201);
                    Agrega_Param(oCmd, ii_reg9201.num_cuenta_9201);
                    Agrega_Param(oCmd, k_password);
                    Agrega_Param(oCmd, ii_reg9201.creado_por_9201);
                    try
                    {
                        Int64 k_numreg = 0;
                        bool k_salir = false;
                        int k_reintentos = 0;

                        // Each attempt reruns the same command. A success sets k_salir and ends
                        // the loop; a failure either returns or counts another retry. Attempts
                        // follow each other with no delay.
                        do
                        {
                            k_numreg = 0;
                            k_salir = false;

                            oCmd.CommandText = k_SQuery;
                            try
                            {
                                k_numreg = oCmd.ExecuteNonQuery();
                                k_salir = true;


                            }
                            catch (Exception k_ex)
                            {
                                // The message is upper-cased before searching, so SInsert,
                                // SDuplicate and the index name match only if they contain no
                                // lowercase letters.
                                string k_message = k_ex.Message.ToString().ToUpper().Trim();
                                int k_pos_insert = k_message.IndexOf(k_VGlobales.SInsert);
                                int k_pos_duplicate = k_message.IndexOf(k_VGlobales.SDuplicate);
                                int k_pos_indice = k_message.IndexOf("IA_REG9201");
                                // The test is ">= 0", so a marker found at the very start of the
                                // message also counts as a match.
                                if (k_pos_insert >= 0 || k_pos_duplicate >= 0)
                                {
                                    try
                                    {
                                        oTransaction.Rollback();
                                    }
                                    catch (Exception)
                                    {
                                        //---no aplica---
                                    }
                                    // Which message is returned depends only on whether the error
                                    // text names IA_REG9201: if it does, the email message;
                                    // otherwise, the identification message.
                                    if (k_pos_indice < 0) return "Error: Ya Existe Este Identificacion, Como Cliente";
                                    return "Error: Ya Existe Este EMail, En Otro Usuario";
                                }

                                // This condition is the exact complement of the one above, which
                                // always returns, so every other error reaches this block.
                                if (k_pos_insert < 0 && k_pos_duplicate < 0)
                                {
                                    string ESQLExceptionMessage = k_ex.Message;
                                    string[] k_mylock = { ESQLExceptionMessage, k_VGlobales.SLock, k_VGlobales.SDeadLock };
                                    // k_reintentos starts at 0 and is checked before it is
                                    // incremented. That allows 51 retries, 52 attempts in all,
                                    // before giving up with "Trate De Nuevo". Errors that the lock
                                    // / deadlock check does not accept give up at once.
                                    if (k_reintentos > 50 || new Lib_BELRELOR().busca_combinacion_string_and(k_mylock) == false)
                                    {
                                        try
                                        {
                                            oTransaction.Rollback();
                                        }
                                        catch (Exception)
                                        {
                                            //---no aplica---
                                        }
                                        // Giving up rolls back the whole transaction, so no client
                                        // row is kept.
                                        return "Trate De Nuevo";
                                    }
                                    k_reintentos = k_reintentos + 1;
                                }
                            }
                        } while (!k_salir);

                        //---adicionalmente grabamos el registro 9019a----
                        for (int k_i = 0; k_i < k_numdb; k_i++)
                        {
                            k_SQuery = " I9019a ?,"
                                + "?,"
                                + "?,"
                                + "?,"
                                + "'" + k_1fecha_act + "'";
                            try
                            {
                                oCmd.CommandText = k_SQuery;
                                // Clearing is required on every pass: the first pass removes the
                                // 24 client values, and later passes remove the previous four,
                                // leaving exactly four for the four markers.
                                oCmd.Parameters.Clear();
                                Agrega_Param(oCmd, k_VGlobales.Compania);
                                Agrega_Param(oCmd, ii_reg9201.cliente_9201);
                                Agrega_Param(oCmd, v_secden[k_i]);
                                Agrega_Param(oCmd, ii_reg9201.creado_por_9201);
                                // A failure on one entry is swallowed, so the loop goes on with
                                // the remaining entries and the commit still happens.
                                k_numreg = oCmd.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                                //---no aplica---
                            }
                        }

                        // The client row and whichever I9019a rows succeeded are committed
                        // together.
                        oTransaction.Commit();
                        return "";

                    }
                    catch (Exception k_ex)
                    {
                        // Unlike the other writers, this path returns the raw exception message
                        // without Borra_Char_Esp.
                        string k_mess = k_ex.Message.ToString();

                        //----paso algo---
                        try
                        {
                            oTransaction.Rollback();
                        }
                        catch (Exception)
                        {
                            //---no aplica---
                        }
                        return k_mess;
                    }
                }

            }
            catch (Exception k_m)
            {
                // Errors in opening the connection or starting the transaction come back as their
                // plain message text.
                return k_m.Message.ToString();
            }
        }

        //---------------------------------------------------
        public string Lee_Descr_2012b(string ii_Campo)
        {
            // An empty code returns "" without opening a connection.
            if (ii_Campo == "") return "";

            Lib_BELRELOR k_libreria_BELRELOR = new Lib_BELRELOR();
            
            string SQuery;
            // The table name is "DT01" followed by whatever Lee_DTName("") returns.
            string SecDTName = Lee_DTName("");

            DataTable k_datatable = new DataTable("DT01" + SecDTName);
            try
            {
                Int64 k_NumReg;
                using (OleDbConnection OConnection = new OleDbConnection(MyConnectionString_01))
                {
                    OConnection.Open();

                    SQuery = " select descr_2012b from reg2012b "
                        + " where compania_2012b = ? and "
                        + " provincia_2012b = ?"
                    ;

                    OleDbCommand cmd = OConnection.CreateCommand();
                    cmd.CommandText = SQuery;
                    Agrega_Param(cmd, MyCompania);
                    Agrega_Param(cmd, ii_Campo);
                    OleDbDataAdapter oAdapter = new OleDbDataAdapter();
                    oAdapter.SelectCommand = cmd;
                    oAdapter.Fill(k_datatable);

                }
                // The rows are counted after the using block has closed the connection. The filled
                // table stays readable.
                k_NumReg = k_datatable.Rows.Count;
                if (k_NumReg <= 0) return "";
                // The loop body returns on its first pass, so only the first matching row's
                // description is used, upper-cased and trimmed.
                for (int k_i = 0; k_i < k_NumReg; k_i++)
                {
                    return k_datatable.Rows[k_i]["descr_2012b"].ToString().ToUpper().Trim();
                }
                return "";
            }
            catch (Exception)
            {
                // Any failure gives "", the same as "not found".
                return "";
            }
        }
        //------------------------------------------------
        public string Inserta_2012c(EMunicipio ii_EMunicipio, string ii_usuario, string ii_mode)
        {
            bool k_salir = false;
            string k_error = "";
            Int64 k_numreg = 0;

            string k_SQuery = "";
            string k_rutina = "I2012c";
            // As in the other writers, only "a" inserts and any other mode updates.
            if (ii_mode == "a")
            {
                k_rutina = "I2012c";
            }
            else
            {
                k_rutina = "U2012c";
            }


            try
            {
                using (OleDbConnection oConn = new OleDbConnection(MyConnectionString_01))
                {

                    oConn.Open();
                    OleDbTransaction oTransaction = oConn.BeginTransaction();
                    OleDbCommand oCmd = oConn.CreateCommand();
                    oCmd.Transaction = oTransaction;
                    try
                    {

                        // Seven markers: the first five take company, municipio, descr, provincia
                        // and statu; meta and the three coordinates are written into the text; the
                        // last two take poligono and the user.
                        k_SQuery = "EXEC " + k_rutina + " ?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "?,"
                           + "" + ii_EMunicipio.meta_2012c.ToString() + ","
                           + "" + ii_EMunicipio.latitud_2012c.ToString() + ","
                           + "" + ii_EMunicipio.longitud_2012c.ToString() + ","
                           + "" + ii_EMunicipio.altitud_2012c.ToString() + ","
                           + "?,"
                           + "?"
                        ;

                        k_numreg = 0;
                        k_salir = false;
                        oCmd.CommandText = k_SQuery;
                        // The order must follow the seven markers above, including the jump from
                        // statu to poligono across the four literal values.
                        Agrega_Param(oCmd, MyCompania);
                        Agrega_Param(oCmd, ii_EMunicipio.municipio_2012c);
                        Agrega_Param(oCmd, ii_EMunicipio.descr_2012c);
                        Agrega_Param(oCmd, ii_EMunicipio.provincia_2012c);
                        Agrega_Param(oCmd, ii_EMunicipio.statu_2012c);
                        Agrega_Param(oCmd, ii_EMunicipio.poligono_2012c);
                        Agrega_Param(oCmd, ii_usuario);
                        try
                        {
                            // Success is judged only by the absence of an exception. The returned
                            // row count is not checked.
                            k_numreg = oCmd.ExecuteNonQuery();

                        }
                        catch (Exception k_ex)
                        {
                            try
                            {
                                oTransaction.Rollback();
                            }
                            catch (Exception)
                            {
                                //---no aplica---
                            }

                            // The provider's error text, passed through Borra_Char_Esp, becomes
                            // the result after rollback.
                            k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                            return k_error;
                        }

                        // A single commit after the one EXEC succeeded. "" tells the caller it
                        // worked.
                        oTransaction.Commit();
                        return "";

                    }
                    catch (Exception)
                    {
                        //----paso algo---
                        try
                        {
                            // Exceptions outside ExecuteNonQuery, such as a failing Commit, end up
                            // at the fixed message below.
                            oTransaction.Rollback();
                        }
                        catch (Exception)
                        {
                            //---no aplica---
                        }
                    }
                }

            }
            catch (Exception k_ex)
            {
                k_error = new Lib_BELRELOR().Borra_Char_Esp(k_ex.Message);
                return k_error;
            }
            // This is returned only after the inner catch has rolled back.
            k_error = "@01#MSG#No Actualizo El Municipio%";
            return k_error;
        }

        //---------------------------------------------------
    }
}
