/*
 * Reads and writes lottery limit, commission and configuration rows through OLE DB for the partial
 * CNL_DB class. Each method opens its own connection and disposes it before returning. The
 * connection string is MyConnectionString_01, except in the two _Esp methods, where the caller
 * supplies it. Most statements are scoped by the shared MyCompania field, bound as the first
 * positional ? parameter. Reads fill a DataTable through OleDbDataAdapter and map its rows to a
 * return value; writes run in a transaction that is committed on success and rolled back on
 * failure. Exceptions raised inside each method's try blocks are caught and turned into null,
 * false, 0, an empty string or a message string, so callers must check return values.
 * Limita_Venta_P4C, Lee_Limite_9000efb and Lee_Conf_9000efb each have a counterpart that differs
 * only by the efb/egb suffix of the table or procedure.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using Npgsql;
using System.Collections.Generic;
using NpgsqlTypes;
using System.Data.Odbc;
using System.Globalization;

namespace TELVADEX
{
    #region class CNL_DB

    public partial class CNL_DB
    {
        #region methods
        /// <summary>
        /// Returns one ty_Comision_9007e per reg9007e row whose company is MyCompania and whose
        /// grupo_loteria_9007e equals the trimmed ii_Grupo. The result is null, never an empty
        /// list, when the group is blank, when no row matches, or when any step inside the try
        /// throws, so callers must test for null rather than for Count == 0.
        /// </summary>
        public List<ty_Comision_9007e> Busca_Comision_GrupoLoteria(string ii_Grupo)
        {

            // Accumulator for mapped rows; it is returned only when at least one row was found and
            // every row mapped without an exception.
            List<ty_Comision_9007e> Error_9007e = new List<ty_Comision_9007e>();

            // Trimming makes a group made only of spaces count as blank. A null ii_Grupo throws
            // NullReferenceException here, before the try, so it reaches the caller instead of
            // becoming null.
            ii_Grupo = ii_Grupo.ToString().Trim();
            if (ii_Grupo == "")
                return null;

            string MyQueryS = "";
            string MyQP = "";
            string MyDT_UniqueName = Lee_DTName("");
            DataTable MyDT_9007e = new DataTable("DT01" + MyDT_UniqueName);

            try
            {
                // The using block closes the connection on every exit, including the early null
                // return when no rows match.
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_01.Open();

                    // OLE DB ignores parameter names and binds ? markers by position, so the two
                    // AddWithValue calls below must stay in the order company, then group.
                    MyQP =
                    " select reg9007e.*  from reg9007e " +
                    " where compania_9007e = ? and  grupo_loteria_9007e = ?";

                    // The table created before the try is replaced here, so the adapter fills this
                    // fresh instance named from Lee_DTName("DT01").
                    MyDT_9007e = new DataTable(Lee_DTName("DT01"));
                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = MyQP;
                    // A null MyCompania is sent as an empty string, so the query then matches only
                    // rows whose company column is empty rather than failing.
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@grupo", ii_Grupo);

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_9007e);

                    Int64 Reg = MyDT_9007e.Rows.Count;
                    if (Reg == 0)
                        return null;

                    // Rows are mapped in the order the database returned them; the query has no
                    // ORDER BY, so the list order is not fixed.
                    for (int i = 0; i < Reg; i++)
                    {
                        ty_Comision_9007e m = new ty_Comision_9007e();
                        // Text columns go through ToString, so a DBNull value becomes an empty
                        // string before trimming instead of throwing.
                        m.grupo_banca_9007e = MyDT_9007e.Rows[i]["grupo_banca_9007e"].ToString().Trim();
                        m.descr_9001 = MyDT_9007e.Rows[i]["descr_9001"].ToString().Trim();
                        m.grupo_loteria_9007e = MyDT_9007e.Rows[i]["grupo_loteria_9007e"].ToString().Trim();
                        m.descr_9007b = MyDT_9007e.Rows[i]["descr_9007b"].ToString().Trim();
                        m.statu_9007e = MyDT_9007e.Rows[i]["statu_9007e"].ToString().Trim();
                        // Numeric columns are unboxed with a direct (Decimal) cast, which succeeds
                        // only when the provider returns System.Decimal. A DBNull cell or a value
                        // of another numeric type throws InvalidCastException, and the catch then
                        // drops every row already mapped and returns null.
                        m.p_ventas_quiniela_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_quiniela_9007e"];
                        m.p_ventas_pale_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_pale_9007e"];
                        m.p_ventas_tripleta_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_tripleta_9007e"];
                        m.p_ventas_td_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_td_9007e"];
                        m.p_ventas_p3c_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_p3c_9007e"];
                        m.p_ventas_p3d_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_p3d_9007e"];
                        m.p_ventas_p4c_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_p4c_9007e"];
                        m.p_ventas_p4d_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_p4d_9007e"];
                        m.p_ventas_combinado_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_combinado_9007e"];
                        m.p_ventas_pd_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_pd_9007e"];
                        m.p_ventas_L04_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_L04_9007e"];
                        m.p_ventas_L05_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_L05_9007e"];
                        m.p_ventas_L06_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_L06_9007e"];
                        m.p_ventas_L07_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_L07_9007e"];
                        m.p_ventas_L08_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_L08_9007e"];
                        m.p_ventas_s6_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_s6_9007e"];
                        m.p_ventas_cc_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_cc_9007e"];
                        m.p_ventas_jp_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_jp_9007e"];
                        m.p_ventas_q_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_q_e_9007e"];
                        m.p_ventas_p_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_p_e_9007e"];
                        m.p_ventas_pd_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_pd_e_9007e"];
                        m.p_ventas_t_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_t_e_9007e"];
                        m.p_ventas_td_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_td_e_9007e"];
                        m.p_ventas_b_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_b_e_9007e"];
                        m.p_ventas_s_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_s_e_9007e"];
                        m.p_ventas_bm_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_bm_9007e"];
                        m.p_ventas_bc_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_bc_9007e"];
                        m.p_ventas_bi_9007e = (Decimal)MyDT_9007e.Rows[i]["p_ventas_bi_9007e"];
                        // The p_rifero_* block mirrors the p_ventas_* block column for column,
                        // with the same unboxing rule.
                        m.p_rifero_quiniela_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_quiniela_9007e"];
                        m.p_rifero_pale_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_pale_9007e"];
                        m.p_rifero_tripleta_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_tripleta_9007e"];
                        m.p_rifero_td_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_td_9007e"];
                        m.p_rifero_p3c_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_p3c_9007e"];
                        m.p_rifero_p3d_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_p3d_9007e"];
                        m.p_rifero_p4c_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_p4c_9007e"];
                        m.p_rifero_p4d_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_p4d_9007e"];
                        m.p_rifero_combinado_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_combinado_9007e"];
                        m.p_rifero_pd_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_pd_9007e"];
                        m.p_rifero_L04_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_L04_9007e"];
                        m.p_rifero_L05_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_L05_9007e"];
                        m.p_rifero_L06_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_L06_9007e"];
                        m.p_rifero_L07_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_L07_9007e"];
                        m.p_rifero_L08_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_L08_9007e"];
                        m.p_rifero_s6_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_s6_9007e"];
                        m.p_rifero_cc_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_cc_9007e"];
                        m.p_rifero_jp_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_jp_9007e"];
                        m.p_rifero_q_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_q_e_9007e"];
                        m.p_rifero_p_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_p_e_9007e"];
                        m.p_rifero_pd_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_pd_e_9007e"];
                        m.p_rifero_t_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_t_e_9007e"];
                        m.p_rifero_td_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_td_e_9007e"];
                        m.p_rifero_b_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_b_e_9007e"];
                        m.p_rifero_s_e_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_s_e_9007e"];
                        m.p_rifero_bm_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_bm_9007e"];
                        m.p_rifero_bc_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_bc_9007e"];
                        m.p_rifero_bi_9007e = (Decimal)MyDT_9007e.Rows[i]["p_rifero_bi_9007e"];
                        m.porce_pago_9007e = (Decimal)MyDT_9007e.Rows[i]["porce_pago_9007e"];
                        m.imp_comi_venta_9007e = (Decimal)MyDT_9007e.Rows[i]["imp_comi_venta_9007e"];
                        m.imp_comi_pago_9007e = (Decimal)MyDT_9007e.Rows[i]["imp_comi_pago_9007e"]; 
                        // An object is added only after all of its columns mapped, so the list
                        // never holds a partly filled entry.
                        Error_9007e.Add(m);  
                    }//for (int i = 0; i < Reg; i++)
                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
                // Any exception, whether from the connection or from a cast, yields the same null
                // as an empty result, so the cause cannot be seen by the caller.
                return null;
            }
            return Error_9007e;
        }
        /// <summary>
        /// Runs a caller-supplied SQL statement in its own transaction on MyConnectionString_01 and
        /// returns true after commit. On failure it returns false and puts the provider's exception
        /// message into ii_Mensaje, which is left untouched on success. The text is executed as
        /// given, with no parameters, so the caller owns its contents and quoting.
        /// </summary>
        public bool Ejecuta_Insert(string ii_query, ref string ii_Mensaje)
        {
            string query = "";
            bool b_sta = false;
            bool b_sta2 = false;
            Int64 i_nrec = 0;
            string c_Mensaje = "";
            DateTime Fecha_hora = DateTime.Now;
            string f_hora = "";
            f_hora = Fecha_hora.ToString("yyyy/MM/dd HH:mm:ss");



            try
            {
                // Three nested catch levels separate failures. The innermost covers the statement
                // and rolls back, the middle covers Open and BeginTransaction, and the outer
                // covers construction of the connection, such as a malformed connection string.
                using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyCnn_08.Open();
                        OleDbTransaction oTran = MyCnn_08.BeginTransaction();
                        OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                        // Enlisting the command is required, because OLE DB refuses to execute a
                        // command on a connection with a pending local transaction unless the
                        // command carries that transaction.
                        MyCmd.Transaction = oTran;


                        i_nrec = 0;

                        b_sta2 = false;

                        query = ii_query;

                        MyCmd.CommandText = query;
                        // CommandTimeout is in seconds, so 1800000 lets the statement run for
                        // about 20.8 days (1800000 / 86400) before the provider stops waiting.
                        MyCmd.CommandTimeout = 1800000;
                        try
                        {
                            i_nrec = MyCmd.ExecuteNonQuery();
                            // Commit sits in the same try as the execute, so a failed commit is
                            // also reported as false, with a rollback attempt.
                            oTran.Commit();
                            b_sta2 = true;
                            return true;
                        }//try
                        catch (Exception ex_general)
                        {
                            ii_Mensaje = ex_general.Message;
                            try
                            {
                                // If the rollback itself throws, ii_Mensaje still carries the
                                // original statement error, not the rollback error.
                                oTran.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {
                                ii_Mensaje = ex_general.Message;
                            }//catch (Exception ex_general2)
                            return false;

                        }//catch



                    }//try
                    catch (Exception ex_general)
                    {
                        ii_Mensaje = ex_general.Message;
                        return false;
                    }//catch (Exception ex_general)
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
                // Reached when the OleDbConnection constructor throws, since Open is covered by
                // the inner catch.
                ii_Mensaje = ex_general.Message;
                return false;
            }//catch

        }//public bool Ejecuta_Insert(string query)
        
        /// <summary>
        /// Returns true when reg9000efb has at least one row that matches MyCompania, ii_Loteria
        /// and the four numbers, with fecha_ini_9000efb on or after ii_Fecha and gvalor_max_9000efb
        /// equal to 0. Any failure also returns false, which looks the same as no match.
        /// </summary>
        public bool Lee_Limite_9000efb(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02, int ii_N03, int ii_N04)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string MyQueryS = "";

            string MyDT_UniqueName = Lee_DTName("");
            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);

            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_01.Open();

                    // The four numbers are embedded as quoted text without padding, so 7 is
                    // compared as '7'. The date uses the yyyy/MM/dd pattern; in a .NET format
                    // string '/' stands for the current culture's date separator, so the exact
                    // text follows the thread culture.
                    MyQueryS =
                    " select * from reg9000efb" +
                    " where compania_9000efb = ? and " +
                    " loteria_9000efb = ? and " +

                    " num_01_9000efb = '" + ii_N01.ToString() + "' and " +
                    " num_02_9000efb = '" + ii_N02.ToString() + "' and " +
                    " num_03_9000efb = '" + ii_N03.ToString() + "' and " +
                    " num_04_9000efb = '" + ii_N04.ToString() + "' and " +
                    " fecha_ini_9000efb >= '" + ii_Fecha.ToString("yyyy/MM/dd") + "' and " +

                    " gvalor_max_9000efb = 0 ";

                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = MyQueryS;
                    // Only company and lottery are bound parameters; they fill the first two ?
                    // markers, which come before all the literal values in the text.
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);
                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
              
                return false ;
            }//catch(Exception ex_general)


            // One matching row is enough; the row contents are never read.
            Int64 Reg = MyDT_5.Rows.Count;
            if (Reg > 0)
            {
                return true;
            }//if (Reg > 0)
            else
            {
                return false;
            }//if (Reg > 0)

        }//public bool Lee_Limite_9000efb(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02, int ii_N03, int ii_N04)

        /// <summary>
        /// Same check as Lee_Limite_9000efb, run against reg9000egb and its _9000egb columns.
        /// Changes to either query need the same change in the other to keep them aligned.
        /// </summary>
        public bool Lee_Limite_9000egb(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02, int ii_N03, int ii_N04)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string MyQueryS = "";

            string MyDT_UniqueName = Lee_DTName("");
            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);

            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_01.Open();

                    MyQueryS =
                    " select * from reg9000egb" +
                    " where compania_9000egb = ? and " +
                    " loteria_9000egb = ? and " +

                    " num_01_9000egb = '" + ii_N01.ToString() + "' and " +
                    " num_02_9000egb = '" + ii_N02.ToString() + "' and " +
                    " num_03_9000egb = '" + ii_N03.ToString() + "' and " +
                    " num_04_9000egb = '" + ii_N04.ToString() + "' and " +
                    " fecha_ini_9000egb >= '" + ii_Fecha.ToString("yyyy/MM/dd") + "' and " +

                    " gvalor_max_9000egb = 0 ";

                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = MyQueryS;
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);
                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
              
                return false ;
            }//catch(Exception ex_general)


            Int64 Reg = MyDT_5.Rows.Count;
            if (Reg > 0)
            {
                return true;
            }//if (Reg > 0)
            else
            {
                return false;
            }//if (Reg > 0)


        }//public bool Lee_Limite_9000egb(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02, int ii_N03, int ii_N04)

        /// <summary>
        /// Calls the LSalidaPTO procedure with company, station and the two date strings, and
        /// returns the first column of the first result row as a decimal. It returns 0 both for no
        /// rows and for any failure, so a genuine zero result cannot be told apart from an error.
        /// </summary>
        public Decimal Lee_SalidaPTO(string ii_estacion, string ii_fecha_ini_9038a, string fecha_fin_9038a)
        {

            Decimal i_deuda = 0;

            Lib_BELRELOR lib = new Lib_BELRELOR();


            string TP_QueryS = "";

            string MyDT_UniqueName = Lee_DTName("");
            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);
            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {

                    MyCnn_01.Open();


                    // The text is the procedure name followed by four positional markers, with no
                    // EXEC prefix, unlike the U9007 calls; the four AddWithValue calls fill the
                    // markers in order.
                    TP_QueryS = " LSalidaPTO ?," +
                               "?," +
                               "?, " +
                               "?";

                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = TP_QueryS;
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    // The dates are passed on as the strings the caller built; no date conversion
                    // happens here.
                    Cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini_9038a ?? "");
                    Cmd.Parameters.AddWithValue("@fecha_fin", fecha_fin_9038a ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);
                }
                // Rows.Count is read after the using block has closed the connection; the filled
                // DataTable keeps its rows.
                Int64 Reg = MyDT_5.Rows.Count;

                if (Reg > 0)
                {
                    // ToString and Parse both use the current culture, so a numeric cell
                    // round-trips. A DBNull cell becomes an empty string, Parse throws, and the
                    // catch turns that into 0.
                    i_deuda = decimal.Parse(MyDT_5.Rows[0][0].ToString().Trim());
                    return i_deuda;
                }//if (Reg > 0)
                else
                {
                    return 0;
                }
            }//try
            catch (Exception ex_general)
            {
                return 0;
            }
        }//public Decimal Lee_SalidaPTO(string ii_estacion, string ii_fecha_ini_9038a, string fecha_fin_9038a)

        public string Limita_Venta_P4C(string ii_loteria, string ii_GControl, int ii_N01, int ii_N02, int ii_N03, int ii_N04, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Decimal ii_LimGlobal, Decimal ii_LimLocal, string ii_Usuario)
        {
            string s_Mensaje = "";
            Int64 i_Existe = 0;
            string i_Comando = "";

            // An empty control group becomes the wildcard %. A null one is not converted here and
            // is later sent as an empty string by the ?? fallback.
            if (ii_GControl == "")
                ii_GControl = "%";

            try
            {
                using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_08.Open();
                    OleDbTransaction MyTransaction = MyCnn_08.BeginTransaction();
                    OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                    MyCmd.Transaction = MyTransaction;
                    try
                    {
                        // Company, lottery and control group are the first three markers and the
                        // user is the last; everything between them is literal. The numbers are
                        // unquoted integers and the dates are quoted yyyy/MM/dd text. The limits
                        // use the invariant culture, so 1500.50 prints as 1500.50 rather than
                        // 1500,50, whose comma would shift every following argument by one.
                        i_Comando = " I9000efb ?," +
                                  "?," +
                                  "?," +

                                  ii_N01.ToString() + "," +
                                  ii_N02.ToString() + "," +
                                  ii_N03.ToString() + "," +
                                  ii_N04.ToString() + "," +

                                  "'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'," +
                                  "'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + "'," +

                                  ii_LimGlobal.ToString(CultureInfo.InvariantCulture) + "," +
                                  ii_LimLocal.ToString(CultureInfo.InvariantCulture) + "," +

                                  "?";

                        i_Existe = 0;

                        MyCmd.CommandText = i_Comando;
                        // These four calls must keep this order, because OLE DB binds them to the
                        // ? markers left to right: company, lottery, control group, user.
                        MyCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyCmd.Parameters.AddWithValue("@loteria", ii_loteria ?? "");
                        MyCmd.Parameters.AddWithValue("@gcontrol", ii_GControl ?? "");
                        MyCmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                        try
                        {
                            // Success is judged by the absence of an exception; the affected-row
                            // count does not change the return value.
                            i_Existe = MyCmd.ExecuteNonQuery();
                        }//try
                        catch (Exception ex_general)
                        {
                            try
                            {
                                MyTransaction.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {

                            }//catch (Exception ex_general2)
                            // Only this path returns the provider's error text; the message is
                            // passed through Borra_Char_Esp first.
                            s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                            return s_Mensaje;
                        }//catch (Exception ex_general)
                        // Commit runs outside the execute-specific catch, so a commit failure
                        // falls to the general catch below instead of returning an error message.
                        MyTransaction.Commit();

                        return "";
                    }//try
                    catch (Exception ex_general)
                    {
                        // This catch returns nothing, so control leaves the using block and
                        // reaches the fixed message at the end of the method.
                        try
                        {

                            MyTransaction.Rollback();
                        }//try
                        catch (Exception ex_general2)
                        {
                        }//catch (Exception ex_general2)
                    }//catch general
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
                // Covers construction of the connection, Open, BeginTransaction and CreateCommand,
                // all of which run before the inner try.
                s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                return s_Mensaje;
            }


            // Returned only after the general inner catch has handled an exception, so a caller
            // comparing the result with an empty string sees it as a non-success result.
            s_Mensaje = "@01#MSG#Pudo Grabar En El 9000efb%";
            return s_Mensaje;
        }// public string Limita_Venta_P4C(string ii_loteria, string ii_GControl, int ii_N01, int ii_N02, int ii_N03, int ii_N04, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Decimal ii_LimGlobal, Decimal ii_LimLocal, string ii_Usuario)

        /// <summary>
        /// Same flow as Limita_Venta_P4C, but calls I9000egb. The argument order, culture handling
        /// and three possible results (empty, cleaned exception text, fixed message) are the same.
        /// </summary>
        public string Limita_Venta_P4D(string ii_loteria, string ii_GControl, int ii_N01, int ii_N02, int ii_N03, int ii_N04, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Decimal ii_LimGlobal, Decimal ii_LimLocal, string ii_Usuario)
        {
            string s_Mensaje = "";
            Int64 i_Existe = 0;
            string i_Comando = "";

            if (ii_GControl == "")
                ii_GControl = "%";

            try
            {
                using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_08.Open();
                    OleDbTransaction MyTransaction = MyCnn_08.BeginTransaction();
                    OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                    MyCmd.Transaction = MyTransaction;
                    try
                    {
                        // The argument layout matches the I9000efb call exactly and only the
                        // procedure name differs, so a layout change in one method needs the same
                        // change in the other.
                        i_Comando = " I9000egb ?," +
                                  "?," +
                                  "?," +

                                  ii_N01.ToString() + "," +
                                  ii_N02.ToString() + "," +
                                  ii_N03.ToString() + "," +
                                  ii_N04.ToString() + "," +

                                  "'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'," +
                                  "'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + "'," +

                                  ii_LimGlobal.ToString(CultureInfo.InvariantCulture) + "," +
                                  ii_LimLocal.ToString(CultureInfo.InvariantCulture) + "," +

                                  "?";

                        i_Existe = 0;

                        MyCmd.CommandText = i_Comando;
                        // The bind order is company, lottery, control group, user, matching the ?
                        // markers from left to right.
                        MyCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyCmd.Parameters.AddWithValue("@loteria", ii_loteria ?? "");
                        MyCmd.Parameters.AddWithValue("@gcontrol", ii_GControl ?? "");
                        MyCmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                        try
                        {
                            i_Existe = MyCmd.ExecuteNonQuery();
                        }//try
                        catch (Exception ex_general)
                        {
                            try
                            {
                                MyTransaction.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {

                            }//catch (Exception ex_general2)
                            s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                            return s_Mensaje;
                        }//catch (Exception ex_general)
                        // A commit failure here is caught by the general catch below and ends in
                        // the fixed 9000egb message.
                        MyTransaction.Commit();

                        return "";
                    }//try
                    catch (Exception ex_general)
                    {
                        try
                        {

                            MyTransaction.Rollback();
                        }//try
                        catch (Exception ex_general2)
                        {
                        }//catch (Exception ex_general2)
                    }//catch general
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
                s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                return s_Mensaje;
            }


            // Fixed text returned only when the general inner catch handled an exception, for
            // example one thrown by Commit.
            s_Mensaje = "@01#MSG#Pudo Grabar En El 9000egb%";
            return s_Mensaje;
        }



        public string Limita_Todas_P4C(string ii_Loteria, Decimal ii_Limite, string ii_Usuario)
        {
            string s_Mensaje = "";
            Int64 i_Existe = 0;
            string i_Comando = "";

            try
            {
                using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_08.Open();
                    OleDbTransaction MyTransaction = MyCnn_08.BeginTransaction();
                    OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                    MyCmd.Transaction = MyTransaction;
                    try
                    {
                        // Unlike the I9000 calls, this one is prefixed with EXEC. The limit is
                        // embedded as an invariant-culture literal between the lottery and user
                        // markers.
                        i_Comando = " EXEC U9007_P4C ?," +
                                  "?," +
                                  ii_Limite.ToString(CultureInfo.InvariantCulture) + "," +
                                  "?";

                        i_Existe = 0;

                        // Three bound parameters fill the three ? markers in order (company,
                        // lottery, user); the limit literal sits between the second and third.
                        MyCmd.CommandText = i_Comando;
                        MyCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyCmd.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");
                        MyCmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                        try
                        {
                            i_Existe = MyCmd.ExecuteNonQuery();
                        }//try
                        catch (Exception ex_general)
                        {
                            try
                            {
                                MyTransaction.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {

                            }//catch (Exception ex_general2)
                            s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                            return s_Mensaje;
                        }//catch (Exception ex_general)
                        // As in the other writers, a commit failure is handled by the catch below
                        // and leads to the fixed text, not to the exception message.
                        MyTransaction.Commit();

                        return "";
                    }//try
                    catch (Exception ex_general)
                    {
                        try
                        {

                            MyTransaction.Rollback();
                        }//try
                        catch (Exception ex_general2)
                        {
                        }//catch (Exception ex_general2)
                    }//catch general
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
                s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                return s_Mensaje;
            }


            s_Mensaje = "@01#MSG#Actualizar reg9007 - P4C%";

            return s_Mensaje;
        }



        /// <summary>
        /// Counterpart of Limita_Todas_P4C that calls U9007_P4D; command layout, parameter order
        /// and result values are the same.
        /// </summary>
        public string Limita_Todas_P4D(string ii_Loteria, Decimal ii_Limite, string ii_Usuario)
        {
            string s_Mensaje = "";
            Int64 i_Existe = 0;
            string i_Comando = "";

            try
            {
                using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_08.Open();
                    OleDbTransaction MyTransaction = MyCnn_08.BeginTransaction();
                    OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                    MyCmd.Transaction = MyTransaction;
                    try
                    {
                        // Invariant-culture formatting matters here too: a limit of 25.5 must
                        // print as 25.5, because a comma would split it into two procedure
                        // arguments.
                        i_Comando = " EXEC U9007_P4D ?," +
                                  "?," +
                                  ii_Limite.ToString(CultureInfo.InvariantCulture) + "," +
                                  "?";

                        i_Existe = 0;

                        MyCmd.CommandText = i_Comando;
                        MyCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyCmd.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");
                        MyCmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                        try
                        {
                            i_Existe = MyCmd.ExecuteNonQuery();
                        }//try
                        catch (Exception ex_general)
                        {
                            try
                            {
                                MyTransaction.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {

                            }//catch (Exception ex_general2)
                            s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                            return s_Mensaje;
                        }//catch (Exception ex_general)
                        MyTransaction.Commit();

                        return "";
                    }//try
                    catch (Exception ex_general)
                    {
                        try
                        {

                            MyTransaction.Rollback();
                        }//try
                        catch (Exception ex_general2)
                        {
                        }//catch (Exception ex_general2)
                    }//catch general
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(MyConnectionString_01))
            }//try
            catch (Exception ex_general)
            {
                s_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(ex_general.Message);
                return s_Mensaje;
            }


            // Fixed text reached only after the general inner catch has handled an exception.
            s_Mensaje = "@01#MSG#Actualizar reg9007 - P4D%";

            return s_Mensaje;
        }




        /// <summary>
        /// Reads gvalor_max_9000efb and lvalor_max_9000efb for MyCompania, a control-group pattern,
        /// ii_Loteria and the four numbers, and writes them into rr_LGAnte and rr_LLAnte. The ref
        /// arguments keep their incoming values when no row matches or a step fails, so callers
        /// should set defaults before calling.
        /// </summary>
        public void Lee_Conf_9000efb(string ii_Loteria, string ii_GControl, int ii_N01, int ii_N02, int ii_N03, int ii_N04, ref Decimal rr_LGAnte, ref Decimal rr_LLAnte)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string MyQueryS = "";

            string MyDT_UniqueName = Lee_DTName("");

            // An empty control group becomes %, and because the query compares with LIKE, that
            // matches every group. A pattern supplied by the caller that contains % or _ is also
            // treated as a wildcard.
            if (ii_GControl == "")
                ii_GControl = "%";

            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);

            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_01.Open();

                    // Unlike Lee_Limite_9000efb, the numbers are embedded unquoted here, and there
                    // is no date or gvalor filter, so this lookup can match rows that check
                    // ignores.
                    MyQueryS =
                    " select gvalor_max_9000efb, lvalor_max_9000efb " +
                    " from reg9000efb " +
                    " where compania_9000efb = ? and " +
                    " grupo_c_numero_9000efb like ? and " +
                    " loteria_9000efb = ? and " +
                    " num_01_9000efb = " + ii_N01.ToString() + " and " +
                    " num_02_9000efb = " + ii_N02.ToString() + " and " +
                    " num_03_9000efb = " + ii_N03.ToString() + " and " +
                    " num_04_9000efb = " + ii_N04.ToString();

                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = MyQueryS;
                    // The bind order is company, control group, lottery, matching the markers in
                    // the WHERE clause. In the writer methods the lottery comes before the control
                    // group instead.
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@gcontrol", ii_GControl ?? "");
                    Cmd.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);
                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))

                Int64 Reg = MyDT_5.Rows.Count;
                if (Reg <= 0)
                    return;

                // When several rows match, for example one per control group under the % wildcard,
                // each pass overwrites the ref values, so the last row in result order wins.
                for (int i = 0; i < Reg; i++)
                {
                    // If the first value parses but the second throws, rr_LGAnte is already
                    // updated while rr_LLAnte keeps its old value, because the catch does not
                    // restore it.
                    rr_LGAnte = decimal.Parse(MyDT_5.Rows[i]["gvalor_max_9000efb"].ToString().ToUpper());
                    rr_LLAnte = decimal.Parse(MyDT_5.Rows[i]["lvalor_max_9000efb"].ToString().ToUpper());
                }// for
            }//try
            catch (Exception ex_general)
            {
            
                return;
            }

            return;
        }


        /// <summary>
        /// Same lookup as Lee_Conf_9000efb, run against reg9000egb; the same wildcard,
        /// last-row-wins and unchanged-on-failure rules apply.
        /// </summary>
        public void Lee_Conf_9000egb(string ii_Loteria, string ii_GControl, int ii_N01, int ii_N02, int ii_N03, int ii_N04, ref Decimal rr_LGAnte, ref Decimal rr_LLAnte)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string MyQueryS = "";

            string MyDT_UniqueName = Lee_DTName("");

            if (ii_GControl == "")
                ii_GControl = "%";

            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);

            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_01.Open();

                    MyQueryS =
                    " select gvalor_max_9000egb, lvalor_max_9000egb " +
                    " from reg9000egb " +
                    " where compania_9000egb = ? and " +
                    " grupo_c_numero_9000egb like ? and " +
                    " loteria_9000egb = ? and " +
                    " num_01_9000egb = " + ii_N01.ToString() + " and " +
                    " num_02_9000egb = " + ii_N02.ToString() + " and " +
                    " num_03_9000egb = " + ii_N03.ToString() + " and " +
                    " num_04_9000egb = " + ii_N04.ToString();

                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = MyQueryS;
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@gcontrol", ii_GControl ?? "");
                    Cmd.Parameters.AddWithValue("@loteria", ii_Loteria ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);
                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))

                Int64 Reg = MyDT_5.Rows.Count;
                if (Reg <= 0)
                    return;

                for (int i = 0; i < Reg; i++)
                {
                    rr_LGAnte = decimal.Parse(MyDT_5.Rows[i]["gvalor_max_9000egb"].ToString().ToUpper());
                    rr_LLAnte = decimal.Parse(MyDT_5.Rows[i]["lvalor_max_9000egb"].ToString().ToUpper());
                }// for
            }//try
            catch (Exception ex_general)
            {
            
                return;
            }

            return;
        }//public void Lee_Conf_9000egb(string ii_Loteria, string ii_GControl, int ii_N01, int ii_N02, int ii_N03, int ii_N04, ref Decimal rr_LGAnte, ref Decimal rr_LLAnte)


        #region  ACTUALIZACINQUINIELASNL

        /// <summary>
        /// Runs a caller-supplied statement in a transaction on the connection string in
        /// aa_ConnectionString_01_Esp and returns an empty string after commit. Any failure returns
        /// the exception message, trimmed, upper-cased with the current culture and passed through
        /// Borra_Char_Esp.
        /// </summary>
        public string Ejecuta_Delete_Esp(string ii_Query, string aa_ConnectionString_01_Esp)
        {
            string M_Mensaje = "";
            bool b_sta = false;
            bool b_sta2 = false;
            Int64 i_nrec = 0;

            string c_Mensaje = "";


            try
            {

                using (OleDbConnection MyCnn_08 = new OleDbConnection(aa_ConnectionString_01_Esp))
                {
                    try
                    {
                        MyCnn_08.Open();
                        OleDbTransaction MyTransaction = MyCnn_08.BeginTransaction();
                        OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                        MyCmd.Transaction = MyTransaction;

                        c_Mensaje = ii_Query;
                        i_nrec = 0;

                        b_sta2 = false;

                        MyCmd.CommandText = c_Mensaje;
                        try
                        {
                            // Commit is inside this try, so a commit failure also rolls back and
                            // returns a message.
                            i_nrec = MyCmd.ExecuteNonQuery();
                            MyTransaction.Commit();
                            b_sta2 = true;
                            return "";
                        }//try
                        catch (Exception ex_general)
                        {
                            // The message is computed before the rollback and again after it with
                            // the same expression, so a rollback failure never replaces the
                            // original error text.
                            M_Mensaje = ex_general.Message.ToString().ToUpper().Trim();
                            try
                            {
                                MyTransaction.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {
                                //nada
                            }//catch (Exception ex_general2)
                            M_Mensaje = ex_general.Message.ToString().ToUpper().Trim();
                            M_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(M_Mensaje);
                            return M_Mensaje;

                        }//catch (Exception ex_general)
                    }//try
                    catch (Exception ex_general)
                    {
                        // Catches failures of Open, BeginTransaction or CreateCommand, where there
                        // is no transaction to roll back yet.
                        M_Mensaje = ex_general.Message.ToString().ToUpper().Trim();
                        M_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(M_Mensaje);
                        return M_Mensaje;
                    }//catch (Exception ex_general)
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(aa_ConnectionString_01_Esp))
            }//try
            catch (Exception ex_general)
            {
                // Catches a failure of the connection constructor, such as an unusable connection
                // string.
                M_Mensaje = ex_general.Message.ToString().ToUpper().Trim();
                M_Mensaje = new Lib_BELRELOR().Borra_Char_Esp(M_Mensaje);
                return M_Mensaje;
            }//catch (Exception ex_general)
        }//public string Ejecuta_Delete_Esp(string ii_Query, string aa_ConnectionString_01_Esp)

        /// <summary>
        /// Variant of Ejecuta_Insert that connects with aa_ConnectionString_01_Esp instead of
        /// MyConnectionString_01. It returns true after commit; otherwise it returns false and puts
        /// the raw exception message in ii_Mensaje.
        /// </summary>
        public bool Ejecuta_Insert_Esp(string ii_query, string aa_ConnectionString_01_Esp, ref string ii_Mensaje)
        {
            string query = "";
            bool b_sta = false;
            bool b_sta2 = false;
            Int64 i_nrec = 0;
            string c_Mensaje = "";
            DateTime Fecha_hora = DateTime.Now;
            string f_hora = "";
            f_hora = Fecha_hora.ToString("yyyy/MM/dd HH:mm:ss");

            try
            {
                using (OleDbConnection MyCnn_08 = new OleDbConnection(aa_ConnectionString_01_Esp))
                {
                    try
                    {
                        MyCnn_08.Open();
                        OleDbTransaction oTran = MyCnn_08.BeginTransaction();
                        OleDbCommand MyCmd = MyCnn_08.CreateCommand();
                        MyCmd.Transaction = oTran;


                        i_nrec = 0;

                        b_sta2 = false;

                        query = ii_query;

                        // No CommandTimeout is set here, so the OleDbCommand default of 30 seconds
                        // applies, far shorter than the timeout Ejecuta_Insert uses.
                        MyCmd.CommandText = query;
                        try
                        {
                            i_nrec = MyCmd.ExecuteNonQuery();
                            oTran.Commit();
                            b_sta2 = true;
                            return true;
                        }//try
                        catch (Exception ex_general)
                        {
                            ii_Mensaje = ex_general.Message;
                            try
                            {
                                oTran.Rollback();
                            }//try
                            catch (Exception ex_general2)
                            {
                                // Keeps the statement error rather than the rollback error.
                                ii_Mensaje = ex_general.Message;
                            }//catch (Exception ex_general2)
                            return false;

                        }//catch



                    }//try
                    catch (Exception ex_general)
                    {
                        ii_Mensaje = ex_general.Message;
                        return false;
                    }//catch (Exception ex_general)
                }//using (OleDbConnection MyCnn_08 = new OleDbConnection(aa_ConnectionString_01_Esp))
            }//try
            catch (Exception ex_general)
            {
                ii_Mensaje = ex_general.Message;
                return false;
            }//catch

        }//public bool Ejecuta_Insert_Esp(string query)
        #endregion  ACTUALIZACINQUINIELASNL



        /// <summary>
        /// Returns tipo_doc_01nl, upper-cased, from the first reg01NL row matching MyCompania and
        /// the given red_local_01nl value. It returns an empty string when nothing matches or a
        /// step fails, so an empty column value and a failure look the same.
        /// </summary>
        public string Lee_Conf_01NL(int Red)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string TP_QueryS = "";
            string MyDT_UniqueName = Lee_DTName("");
            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);
            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {

                    MyCnn_01.Open();


                    // Red is embedded as quoted text, so 3 is compared as '3'; company is the only
                    // bound parameter.
                    TP_QueryS = " select* FROM reg01NL " +
                    " where compania_01nl = ? and " +
                    " red_local_01nl='" + Red.ToString() + "'";



                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = TP_QueryS;
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);

                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                Int64 Reg = MyDT_5.Rows.Count;

                if (Reg > 0)
                {
                    // Only the first row is used when several match, and with no ORDER BY it is
                    // whichever row the database returns first.
                    return MyDT_5.Rows[0]["tipo_doc_01nl"].ToString().ToUpper();
                }//if (Reg > 0)
                else
                {
                    return "";
                }
            }//try
            catch (Exception ex_general)
            {
                return "";
            }


        }//public string Lee_Conf_01NL(int Red)

        /// <summary>
        /// Calls the LHoraEntSalUlt procedure for MyCompania, ii_estacion and the literal 'E'. On
        /// success it stores the first cell of the first row into ii_hora and returns true; on no
        /// rows or any failure it returns false and leaves ii_hora as passed in.
        /// </summary>
        public bool lee_hora_entrada_ult(string ii_estacion, ref DateTime ii_hora)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string MyQueryS = "";

            string MyDT_UniqueName = Lee_DTName("");
            DataTable MyDT_5 = new DataTable("DT01" + MyDT_UniqueName);

            try
            {
                using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCnn_01.Open();

                    // Company and station are the two bound markers; the third argument is fixed
                    // to 'E' in the text.
                    MyQueryS =
                    " LHoraEntSalUlt ?," +
                    "?,'E'";

                    OleDbCommand Cmd = MyCnn_01.CreateCommand();
                    Cmd.CommandText = MyQueryS;
                    Cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    Cmd.Parameters.AddWithValue("@estacion", ii_estacion ?? "");

                    OleDbDataAdapter Adp = new OleDbDataAdapter();
                    Adp.SelectCommand = Cmd;
                    Adp.Fill(MyDT_5);
                }//using (OleDbConnection MyCnn_01 = new OleDbConnection(MyConnectionString_01))
                Int64 Reg = MyDT_5.Rows.Count;
                if (Reg > 0)
                {

               
                    // The direct cast needs the provider to return a DateTime. A DBNull cell
                    // throws InvalidCastException, which the catch turns into false with ii_hora
                    // unchanged.
                    ii_hora=(DateTime)(MyDT_5.Rows[0][0]);
               

                    return true;
                }//if (Reg > 0)
                else
                {
                    return false; // ERROR 
                }// if (Reg > 0)
            }//try
            catch (Exception ex_general)
            {
                return false;
            }// catch (Exception ex_general)


        }//public bool lee_hora_entrada_ult(string ii_estacion, ref DateTime ii_hora)








        #endregion methods
    }
    #endregion class CNL_DB

}//namespace TELVADEX
