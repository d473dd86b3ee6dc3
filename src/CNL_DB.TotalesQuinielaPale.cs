/*
 * Reads data for the TELVADEX partial class through OleDb: a picker list of group types, a single
 * reg9015 transaction, and totals for a station over a date range. The totals cover other income,
 * expenses, recharges, tickets and insurance, plus play counts and amounts per game type. Every
 * method opens its own connection from MyConnectionString_01 and binds MyCompania as the first
 * positional value. It fills a DataTable whose name comes from Lee_DTName and turns the rows into
 * the return value. Failures inside the try blocks become zero, false, null or a partly built list
 * instead of an exception, but date parsing placed before a try can still throw to the caller. The
 * play-total methods add into ref totals that the caller owns, so several calls can build one
 * running sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Builds the group-type picker list from reg0019 for the current company. A fixed "all
        /// types" entry always comes first and carries an empty code, followed by one entry per row
        /// in code order. The list is returned in every case, including after a failure.
        /// </summary>
        public List<ty_MyLista> llena_lista_grupo_tipo()
        {
            string SqlExec = "";
            string Data_Set_Name;                                          // Nombre Para el DATASET
            Data_Set_Name = Lee_DTName("");
            List<ty_MyLista> MyLista = new List<ty_MyLista>();
            // One ty_MyLista variable is filled and added for the header, then refilled and added
            // again for each row.
            ty_MyLista ff_Tabla = new ty_MyLista();
            var DT01 = new DataTable("DT01" + Data_Set_Name);

            try
            {
                // The using block closes the connection on every return path, including the
                // returns from inside the row loop.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    // Sorting by grupo_tipo_0019 makes the numbered entries follow code order, so
                    // the number shown for a code depends on which codes the company has.
                    SqlExec = "select grupo_tipo_0019, descr_0019  "
                            + " from reg0019 "
                            + " where compania_0019 = ? order by grupo_tipo_0019 ";
                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    // OleDb binds "?" markers by position, not by name, so this single value fills
                    // the single marker; a null company is sent as an empty string.
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    // The header goes in before the row count is checked, so a successful query
                    // with no rows still returns a one-entry list with an empty s_codigo.
                    ff_Tabla.s_list = "0.  Todas Los Tipo Usado En El Sistema ";
                    ff_Tabla.s_codigo = "";
                    MyLista.Add(ff_Tabla);
                    if (nF > 0)
                    {

                        for (int i = 0; i < nF; i++)
                        {
                            // The number is the zero-based row index padded to four digits. A
                            // first row with code "ab " and description "caja" gives "0000.  AB-->
                            // CAJA", which sits just after the "0." header.
                            ff_Tabla.s_list = i.ToString().PadLeft(4, '0') + ".  " + DT01.Rows[i]["grupo_tipo_0019"].ToString().ToUpper().Trim() + "--> "+DT01.Rows[i]["descr_0019"].ToString().ToUpper().Trim() ;
                            // s_codigo gets the same upper-cased, trimmed code that appears in the
                            // label, so a caller can map a chosen label back to its code.
                            ff_Tabla.s_codigo = DT01.Rows[i]["grupo_tipo_0019"].ToString().ToUpper().Trim() ;
                            MyLista.Add(ff_Tabla);
                        }
                        return MyLista;
                    }
                    else
                    {
                        return MyLista;
                    }
                }
            }
            catch (Exception)
            {
                // The list is returned as it stood when the error occurred. If the connection or
                // fill failed, that is an empty list with no header; if a row failed, it is the
                // header plus the rows already added.
                return MyLista;
            }
        }






        /// <summary>
        /// Looks up one reg9015 transaction by company, station, sequence and document, copies its
        /// columns into a ty_9015 as upper-cased trimmed text plus two decimals, and returns it.
        /// Null is returned when nothing matches or anything fails.
        /// </summary>
        public  ty_9015 lee_transaccion_ig_9015(string ii_estacion_9015, string ii_sec_tra_9015, string ii_doc_tra_9015)
        {
            string SqlExec = "";
            string Data_Set_Name;                                          // Nombre Para el DATASET
            Data_Set_Name = Lee_DTName("");
            ty_9015 MyTy_9015 = new ty_9015();
            var DT01 = new DataTable("DT01" + Data_Set_Name);

            try
            {

                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    SqlExec = " select estacion_9015, sec_tra_9015, doc_tra_9015, fecha_9015, "
                         + " tipo_doc_9015, concepto_9015, fijo_9015, d_o_c_9015, "
                         + " audito_9015, valor_deb_9015, valor_cre_9015, creado_por_9015, fecha_cre_9015 "
                         + " from reg9015 "
                         + " where compania_9015 = ? and "
                         + " reg9015.estacion_9015 =  ? and "
                         + " reg9015.sec_tra_9015 =  ? and "
                         + " reg9015.doc_tra_9015 =  ?";

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    // The four values are added in the same order as the four "?" markers in the
                    // WHERE clause: company, station, sequence, document. Reordering these lines
                    // would silently compare the wrong columns.
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion_9015 ?? "");
                    cmd.Parameters.AddWithValue("?", ii_sec_tra_9015 ?? "");
                    cmd.Parameters.AddWithValue("?", ii_doc_tra_9015 ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    if (nF > 0)
                    {

                        // Each pass overwrites the same fields, so if more than one row matches,
                        // the returned record holds the last row's values.
                        for (int i = 0; i < nF; i++)
                        {
                            MyTy_9015.estacion_9015 = DT01.Rows[i]["estacion_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.sec_tra_9015 = DT01.Rows[i]["sec_tra_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.doc_tra_9015 = DT01.Rows[i]["doc_tra_9015"].ToString().ToUpper().Trim();
                            // The date column goes through ToString, so its text follows the
                            // current culture's date format rather than a fixed layout.
                            MyTy_9015.fecha_9015 = DT01.Rows[i]["fecha_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.tipo_doc_9015 = DT01.Rows[i]["tipo_doc_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.concepto_9015 = DT01.Rows[i]["concepto_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.fijo_9015 = DT01.Rows[i]["fijo_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.d_o_c_9015 = DT01.Rows[i]["d_o_c_9015"].ToString().ToUpper().Trim();
                            MyTy_9015.audito_9015 = DT01.Rows[i]["audito_9015"].ToString().ToUpper().Trim();
                            // Convert.ToDecimal throws on DBNull, which sends control to the catch
                            // and returns null.
                            MyTy_9015.valor_deb_9015 = Convert.ToDecimal(DT01.Rows[i]["valor_deb_9015"]);
                            MyTy_9015.valor_cre_9015 = Convert.ToDecimal(DT01.Rows[i]["valor_cre_9015"]);

                        }
                        return MyTy_9015;
                    }
                    else
                    {
                        // No matching row yields null, as does a database or conversion failure
                        // below; a partly filled record is never returned.
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }



        #region Resumen_Cierre
        /// <summary>
        /// Returns the sum of the third result column for a station and date range. It runs
        /// LIngresoGasto with 'DSE' as the fifth argument and returns zero when there are no rows
        /// or anything fails.
        /// </summary>
        public decimal lee_total_otros_ingresos(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin)
        {
            string SqlExec = "";
            bool VerSw_Dato = false;
            decimal TtNivel;
          
            // Both dates are parsed before the try block, so a string that does not parse throws
            // to the caller instead of yielding zero.
            DateTime f_ini = DateTime.Parse(ii_fecha_ini);
            DateTime f_fin = DateTime.Parse(ii_fecha_fin);
            // Re-emitting the parsed dates as "yyyy-MM-dd HH:mm:ss" sends the server a fixed
            // 24-hour text, whatever format the caller's culture used for input.
            string Ffecha_ini = f_ini.ToString("yyyy-MM-dd HH:mm:ss");
            string Ffecha_fin = f_fin.ToString("yyyy-MM-dd HH:mm:ss");
            TtNivel = 0;

            // ----
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    // The fifth argument is a literal in the command text, not a bound value;
                    // lee_total_gastos sends the same four bound values with 'TG' instead.
                    SqlExec = " LIngresoGasto ?,?,?,?,'DSE'";

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    // Positional binding: the order company, station, start, end must match the
                    // four "?" markers in the command text.
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd.Parameters.AddWithValue("?", Ffecha_ini);
                    cmd.Parameters.AddWithValue("?", Ffecha_fin);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    // Zero here looks the same to the caller as zero from an error or from rows
                    // that all hold DBNull.
                    if (nF <= 0)
                    {
                        return (decimal.Zero);
                    }
                    else
                    {
                        VerSw_Dato = true;
                        for (int i = 0; i < nF; i++)
                        {
                            // Null cells are skipped, not counted as errors. Rows holding 10.50,
                            // DBNull and 4.25 in this column sum to 14.75.
                            if (DT01.Rows[i][2] != DBNull.Value)
                            {
                                // The unboxing cast only succeeds when the cell holds a decimal.
                                // Any other numeric type throws, and the catch returns zero,
                                // dropping the sum built so far.
                                TtNivel = TtNivel + (decimal)DT01.Rows[i][2];
                            }
                        }
                        return TtNivel;
                    }
                }
            }
            catch (Exception)
            {
                return (decimal.Zero);
            }
    
        }
        /// <summary>
        /// Lee Total de Gasto de Un Periodo de Tiempo
        /// </summary>
        /// <param name="ii_estacion">
        /// Todas
        /// b [0001] [0002] .... estacion
        /// </param>
        public decimal lee_total_gastos(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin)
        {
            // Same flow as lee_total_otros_ingresos, but the call passes 'TG' and the sum is taken
            // over the first column (index 0) instead of the third.
            string SqlExec = "";
            bool VerSw_Dato = false;
            decimal TtNivel;
         
            // As above, a date string that does not parse throws out of the method, because the
            // parsing happens before the try.
            DateTime f_ini = DateTime.Parse(ii_fecha_ini);
            DateTime f_fin = DateTime.Parse(ii_fecha_fin);
            string Ffecha_ini = f_ini.ToString("yyyy-MM-dd HH:mm:ss");
            string Ffecha_fin = f_fin.ToString("yyyy-MM-dd HH:mm:ss");
            TtNivel = 0;

            // ----
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    // Only the trailing literal differs from the other-income call, so both totals
                    // come from the same procedure, distinguished by this argument.
                    SqlExec = " LIngresoGasto ?,?,?,?,'TG'";

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd.Parameters.AddWithValue("?", Ffecha_ini);
                    cmd.Parameters.AddWithValue("?", Ffecha_fin);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    if (nF <= 0)
                    {
                        return (decimal.Zero);
                    }
                    else
                    {
                        VerSw_Dato = true;
                        for (int i = 0; i < nF; i++)
                        {
                            // Null cells in the first column are skipped. A non-decimal value ends
                            // the method through the catch with zero.
                            if (DT01.Rows[i][0] != DBNull.Value)
                            {
                                TtNivel = TtNivel + (decimal)DT01.Rows[i][0];
                            }
                        }
                        return TtNivel;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether in opening, filling or casting, yields zero, the same value
                // as an empty period.
                return (decimal.Zero);
            }
        }

        /// <summary>
        /// Reports whether L9219_E returns a row for the station on the calendar day of ii_fecha.
        /// It returns false on no rows or any failure inside the try; a date that does not parse
        /// throws to the caller.
        /// </summary>
        public  bool Tiene_Clave_Local(string ii_estacion, string ii_fecha)
        {
            string SqlExec = "";
          

            DateTime MyF01 = DateTime.Parse(ii_fecha);
            // Only the date part is kept and widened to the whole day, so input with any time of
            // day is turned into the bounds 00:00:00 and 23:59:59 of that same day.
            string Ffecha = MyF01.ToString("yyyy-MM-dd");
            string Ffecha_ini = Ffecha + " 00:00:00";
            string Ffecha_fin = Ffecha + " 23:59:59";


            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    // Four positional values follow: company, station, day start, day end.
                    SqlExec = " L9219_E ?,?,?,?";

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd.Parameters.AddWithValue("?", Ffecha_ini);
                    cmd.Parameters.AddWithValue("?", Ffecha_fin);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    if (nF <= 0)
                    {
                        return (false);
                    }
                    else
                    {
                        for (int i = 0; i < nF; i++)
                        {
                            // A DataRow indexer returns DBNull.Value, not null, for an empty cell,
                            // so this test passes for the first row whenever the result has an
                            // estacion_9219 column. A result without that column throws, and the
                            // catch returns false.
                            if ( DT01.Rows[i]["estacion_9219"] != null)
                            {
                                return (true);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return (false);
            }
            // Reached only when the loop finishes without any row passing the check.
            return (false);
        }


        /// <summary>
        /// Lee Total de Recarga de un Día (Cierre)
        /// </summary>
        public decimal lee_total_recarga(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
                    , ref decimal ii_valor_tel_pos, ref decimal ii_valor_electr, ref decimal ii_valor_agua)
        {
            // Reads one row from LIngresoPagoServ. It returns the TRecarga column and writes
            // TTelPos, TElectr and TAgua into the three ref values. Zero is returned when there
            // are no rows or anything fails.
            string SqlExec = "";
            bool VerSw_Dato = false;
            decimal TtNivel;

            DateTime f_ini = DateTime.Parse(ii_fecha_ini);
            DateTime f_fin = DateTime.Parse(ii_fecha_fin);
            string Ffecha_ini = f_ini.ToString("yyyy-MM-dd HH:mm:ss");
            string Ffecha_fin = f_fin.ToString("yyyy-MM-dd HH:mm:ss");
            TtNivel = 0;


            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    // The same four positional values as the other totals are bound below, with
                    // the dates reformatted to "yyyy-MM-dd HH:mm:ss".
                    SqlExec = " LIngresoPagoServ ?,?,?,?"; // recarga 

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd.Parameters.AddWithValue("?", Ffecha_ini);
                    cmd.Parameters.AddWithValue("?", Ffecha_fin);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    // With no rows, the ref values keep whatever the caller passed in.
                    if (nF <= 0)
                    {
                        return (decimal.Zero);
                    }
                    else
                    {
                        VerSw_Dato = true;
                        for (int i = 0; i < nF; i++)
                        {
                            // Only the first row is read, because the return inside the loop ends
                            // the method on its first pass. The casts need decimal cells and run
                            // in this order. A DBNull in TElectr, for example, throws after
                            // TTelPos has already been written, leaving TElectr and TAgua
                            // unchanged and returning zero.
                            TtNivel = (decimal)DT01.Rows[i]["TRecarga"];
                            ii_valor_tel_pos = (decimal)DT01.Rows[i]["TTelPos"];
                            ii_valor_electr = (decimal)DT01.Rows[i]["TElectr"];
                            ii_valor_agua   = (decimal)DT01.Rows[i]["TAgua"];
                            return TtNivel;
                        }
                        return TtNivel;
                    }
                }
            }
            catch (Exception)
            {
                return (decimal.Zero);
            }
        }

        /// <summary>
        /// Lee Total de Boleto en un Periodo de Tiempo
        /// </summary>
        public decimal lee_total_boleto(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin)
        {
            // Returns the first column of the LIngresoBoleto result for a station and date range.
            // It returns zero on no rows or on any failure inside the try.
            string SqlExec = "";
            bool VerSw_Dato = false;
            decimal TtNivel;

            DateTime f_ini = DateTime.Parse(ii_fecha_ini);
            DateTime f_fin = DateTime.Parse(ii_fecha_fin);
            string Ffecha_ini = f_ini.ToString("yyyy-MM-dd HH:mm:ss");
            string Ffecha_fin = f_fin.ToString("yyyy-MM-dd HH:mm:ss");
            TtNivel = 0;


            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    SqlExec = " LIngresoBoleto ?,?,?,?";

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd.Parameters.AddWithValue("?", Ffecha_ini);
                    cmd.Parameters.AddWithValue("?", Ffecha_fin);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    if (nF <= 0)
                    {
                        return (decimal.Zero);
                    }
                    else
                    {
                        VerSw_Dato = true;
                        for (int i = 0; i < nF; i++)
                        {
                            // Each row overwrites the previous value, so the result is the last
                            // row's value, not a sum. A DBNull or non-decimal cell throws, and the
                            // method returns zero.
                            TtNivel = (decimal)DT01.Rows[i][0];
                        }
                        return TtNivel;
                    }
                }
            }
            catch (Exception)
            {
                return (decimal.Zero);
            }
        }


        /// <summary>
        /// Lee Total de Seguro en un Periodo de Tiempo
        /// </summary>
        public decimal lee_total_seguro(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin)
        {
            // Returns the Total column of the LIngresoSeguro result for a station and date range.
            // It returns zero on no rows or on any failure inside the try.
            string SqlExec = "";
            bool VerSw_Dato = false;
            decimal TtNivel;

            DateTime f_ini = DateTime.Parse(ii_fecha_ini);
            DateTime f_fin = DateTime.Parse(ii_fecha_fin);
            string Ffecha_ini = f_ini.ToString("yyyy-MM-dd HH:mm:ss");
            string Ffecha_fin = f_fin.ToString("yyyy-MM-dd HH:mm:ss");
            TtNivel = 0;


            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    SqlExec = " LIngresoSeguro ?,?,?,?";

                    //----
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = SqlExec;
                    cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    cmd.Parameters.AddWithValue("?", Ffecha_ini);
                    cmd.Parameters.AddWithValue("?", Ffecha_fin);

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    long nF = DT01.Rows.Count;
                    if (nF <= 0)
                    {
                        return (decimal.Zero);
                    }
                    else
                    {
                        VerSw_Dato = true;
                        for (int i = 0; i < nF; i++)
                        {
                            // This reads the value through its text rather than casting, so any
                            // numeric column type works. The text is parsed under the current
                            // culture, so the separators must match that culture. A DBNull becomes
                            // an empty string, which fails to parse and sends control to the
                            // catch, returning zero. When there are several rows, the last one
                            // wins.
                            TtNivel = decimal.Parse(DT01.Rows[i]["Total"].ToString());
                        }
                        return TtNivel;
                    }
                }
            }
            catch (Exception)
            {
                return (decimal.Zero);
            }
        }
        /// <summary>
        /// Adds the quiniela play count and amount for a station and date range onto the caller's
        /// ref totals. It returns true only when at least one row was read. In this method the
        /// result's first column is the count and the second is the amount.
        /// </summary>
        public bool lee_quiniela_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
                , ref decimal tt_cant_quiniela, ref decimal tt_valor_quiniela, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            // The _W9 variant is used only when ii_MyGBanca is 6, 11, 13 or 15 and ii_Work_Con_900
            // is true. Banca 11 with the flag false, or banca 7 with the flag true, both use the
            // plain call.
            switch (ii_MyGBanca)
            {
                case 6:  
                case 11: 
                case 13:  
                case 15: 
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            if (Usa_W9 == false)
            {
                SqlExec = " LQuiJugadaTotalRes ?,?,?,?"; // quiniela
            }
            else
            {
                // The _W9 text has a fifth marker. Both this choice and the extra binding below
                // depend on Usa_W9, which keeps the marker count and the number of bound values
                // equal.
                SqlExec = " LQuiJugadaTotalRes_W9 ?,?,?,?,?";
            }
            // ----
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    // The inner and outer catches are both empty, so every failure falls through
                    // to the final return false, with no error reported.
                    try
                    {

                        conn.Open();

                        //----
                        OleDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = SqlExec;
                        cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                        // Unlike the totals above, the dates go to the server as the caller's
                        // strings, without parsing or reformatting, so their format is up to the
                        // caller; null becomes an empty string.
                        cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                        cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                        if (Usa_W9 == true)
                        {
                            // MyFDec is bound last, as the fifth positional value, and only for
                            // the _W9 call.
                            cmd.Parameters.AddWithValue("?", MyFDec);
                        }

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = cmd;
                        adapter.Fill(DT01);

                        long nF = DT01.Rows.Count;
                        // False with no rows leaves both ref totals as they came in.
                        if (nF <= 0)
                        {
                            return (false);

                        }
                        else
                        {
                            // The totals are added to, never reset, so the caller must zero them
                            // first unless it wants a running sum. Starting from 0 and 0, rows (5,
                            // 100.00) and (3, 50.50) give a count of 8 and an amount of 150.50.
                            for (int i = 0; i < nF; i++)
                            {
                                TtNivel = 0;
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    // Unboxing to int needs the cell to hold exactly an Int32; a
                                    // long or decimal count throws and the method returns false.
                                    // Rows added before the failing row stay in the ref totals.
                                    TtNivel = (int)DT01.Rows[i][0];
                                }
                                tt_cant_quiniela = tt_cant_quiniela + TtNivel;

                                TtNivel = 0;
                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    // The amount must be a boxed decimal. A DBNull counts as zero
                                    // but still lets the row's count be added.
                                    TtNivel = (decimal)DT01.Rows[i][1];
                                }
                                tt_valor_quiniela = tt_valor_quiniela + TtNivel;
                            }
                            return (true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                
            }
            catch (Exception)
            {
            }
            // Reached after any swallowed exception, so false means either no rows or a failure,
            // and the two cannot be told apart.
            return (false);
        }
        /// <summary>
        /// Adds the pale amount and count onto the caller's ref totals and returns true when rows
        /// were read. The column order is the reverse of the quiniela method: amount first, count
        /// second.
        /// </summary>
        public bool lee_pale_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
                , ref decimal tt_cant_pale, ref decimal tt_valor_pale, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;


            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            // Same rule as the quiniela method: the _W9 variant, with MyFDec as a fifth value,
            // only for banca 6, 11, 13 or 15 and the flag set.
            if (Usa_W9 == false)
            {
                SqlExec = " LPaleJugadaTotalRes ?,?,?,?"; // pale S 
            }
            else
            {
                SqlExec = " LPaleJugadaTotalRes_W9 ?,?,?,?,?";
            }
                // ----
                DataTable DT01 = new DataTable(Lee_DTName("DT01"));

                try
                {
                    using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                    {
                        try
                        {

                            conn.Open();
                            //----
                            OleDbCommand cmd = conn.CreateCommand();
                            cmd.CommandText = SqlExec;
                            cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                            // The extra value is bound under the same Usa_W9 test that picked the
                            // five-marker text, so the markers and the bound values always line
                            // up.
                            if (Usa_W9 == true)
                            {
                                cmd.Parameters.AddWithValue("?", MyFDec);
                            }

                            OleDbDataAdapter adapter = new OleDbDataAdapter();
                            adapter.SelectCommand = cmd;
                            adapter.Fill(DT01);

                            long nF = DT01.Rows.Count;
                            // No rows returns false without touching tt_cant_pale or
                            // tt_valor_pale.
                            if (nF <= 0)
                            {
                                return (false);

                            }
                            else
                            {
                                // Accumulates onto the incoming values. Starting from a count of
                                // 10 and an amount of 500, rows (200.00, 4) and (75.00, 1) leave
                                // the count at 15 and the amount at 775.00.
                                for (int i = 0; i < nF; i++)
                                {
                                    TtNivel = 0;
                                    if (DT01.Rows[i][0] != DBNull.Value)
                                    {
                                        // Column 0 holds the amount here and must be a boxed
                                        // decimal; column 1 holds the count and must be an Int32.
                                        TtNivel = (decimal)DT01.Rows[i][0];
                                    }
                                    tt_valor_pale = tt_valor_pale + TtNivel;

                                    TtNivel = 0;
                                    if (DT01.Rows[i][1] != DBNull.Value)
                                    {
                                        TtNivel = (int)DT01.Rows[i][1];
                                    }
                                    tt_cant_pale = tt_cant_pale + TtNivel;
                                }
                                return (true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                
            }
            catch (Exception)
            {
            }
            // Both catch blocks fall through to here. A failure partway through the loop leaves
            // the earlier rows already added to the ref totals.
            return (false);
        }

        /// <summary>
        /// Adds the PD amount and count onto the caller's ref totals and returns true when rows
        /// were read; the layout and flow are the same as lee_pale_jugada_total_Res.
        /// </summary>
        public bool lee_pd_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
                , ref decimal tt_cant_pd, ref decimal tt_valor_pd, int ii_MyGBanca)
        {

            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            if (Usa_W9 == false)
            {
                // Plain call with four values; the _W9 call below takes MyFDec as a fifth.
                SqlExec = " LPDJugadaTotalRes ?,?,?,?"; // PD
            }
            else
            {
                SqlExec = " LPDJugadaTotalRes_W9 ?,?,?,?,?";
            }
                // ----
                DataTable DT01 = new DataTable(Lee_DTName("DT01"));

                try
                {
                    using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                    {
                        try
                        {

                            conn.Open();

                            //----
                            OleDbCommand cmd = conn.CreateCommand();
                            cmd.CommandText = SqlExec;
                            cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                            // The date strings go through unchanged; only null is replaced, by an
                            // empty string.
                            cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                            if (Usa_W9 == true)
                            {
                                cmd.Parameters.AddWithValue("?", MyFDec);
                            }

                            OleDbDataAdapter adapter = new OleDbDataAdapter();
                            adapter.SelectCommand = cmd;
                            adapter.Fill(DT01);

                            long nF = DT01.Rows.Count;
                            if (nF <= 0)
                            {
                                return (false);

                            }
                            else
                            {
                                // The ref totals grow by each row's values, with DBNull counted as
                                // zero. A cast failure stops the loop, but the rows already added
                                // remain.
                                for (int i = 0; i < nF; i++)
                                {
                                    TtNivel = 0;
                                    if (DT01.Rows[i][0] != DBNull.Value)
                                    {
                                        TtNivel = (decimal)DT01.Rows[i][0];
                                    }
                                    tt_valor_pd = tt_valor_pd + TtNivel;

                                    TtNivel = 0;
                                    if (DT01.Rows[i][1] != DBNull.Value)
                                    {
                                        // The count is unboxed as int and then widened to decimal,
                                        // so tt_cant_pd holds whole numbers.
                                        TtNivel = (int)DT01.Rows[i][1];
                                    }
                                    tt_cant_pd = tt_cant_pd + TtNivel;
                                }
                                return (true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                
            }
            catch (Exception)
            {
            }
            // False covers both an empty result and any swallowed error.
            return (false);
        }

        /// <summary>
        /// Adds the tripleta amount and count onto the caller's ref totals, with the amount in
        /// column 0 and the count in column 1. It returns true only when at least one row was read.
        /// </summary>
        public  bool lee_tripleta_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
            , ref decimal tt_cant_tripleta, ref decimal tt_valor_tripleta, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            // The banca switch above decides between LTriJugadaTotalRes and its _W9 form; only the
            // _W9 form takes the fifth value.
            if (Usa_W9 == false)
            {
                SqlExec = " LTriJugadaTotalRes ?,?,?,?"; //tripleta
            }
            else
            {
                SqlExec = " LTriJugadaTotalRes_W9 ?,?,?,?,?";
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        conn.Open();
                        //----
                        OleDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = SqlExec;
                        cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                        cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                        cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                        // MyFDec is added as the last positional value, matching the fifth marker
                        // of the _W9 text.
                        if (Usa_W9 == true)
                        {
                            cmd.Parameters.AddWithValue("?", MyFDec);
                        }

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = cmd;
                        adapter.Fill(DT01);

                        long nF = DT01.Rows.Count;
                        if (nF <= 0)
                        {
                            return (false);

                        }
                        else
                        {
                            // Rows are summed onto whatever the caller passed; a caller that
                            // reuses its variables across calls gets combined totals.
                            for (int i = 0; i < nF; i++)
                            {
                                TtNivel = 0;
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    TtNivel = (decimal)DT01.Rows[i][0];
                                }
                                tt_valor_tripleta = tt_valor_tripleta + TtNivel;

                                TtNivel = 0;
                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    TtNivel = (int)DT01.Rows[i][1];
                                }
                                tt_cant_tripleta = tt_cant_tripleta + TtNivel;
                            }
                            // True means rows were read and added, even if every cell was DBNull
                            // and nothing changed.
                            return (true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                
            }
            catch (Exception)
            {
            }
            // Errors are swallowed and reported only as this false.
            return (false);
        }

        /// <summary>
        /// Adds the TD amount and count onto the caller's ref totals, using the same column layout
        /// (amount, then count) and the same banca and flag rule as the tripleta method.
        /// </summary>
        public bool lee_td_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
            , ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            if (Usa_W9 == false)
            {
                // Four positional values: company, station and the two date strings as given.
                SqlExec = " LTDJugadaTotalRes ?,?,?,?"; //tripleta DIRECTO
            }
            else
            {
                SqlExec = " LTDJugadaTotalRes_W9 ?,?,?,?,?";
            }
                // ----
                DataTable DT01 = new DataTable(Lee_DTName("DT01"));

                try
                {
                    using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                    {
                        try
                        {

                            conn.Open();
                            //----
                            OleDbCommand cmd = conn.CreateCommand();
                            cmd.CommandText = SqlExec;
                            cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                            if (Usa_W9 == true)
                            {
                                cmd.Parameters.AddWithValue("?", MyFDec);
                            }

                            OleDbDataAdapter adapter = new OleDbDataAdapter();
                            adapter.SelectCommand = cmd;
                            adapter.Fill(DT01);

                            long nF = DT01.Rows.Count;
                            if (nF <= 0)
                            {
                                return (false);

                            }
                            else
                            {
                                // Each row adds its amount to tt_valor and its count to tt_cant.
                                // Rows (30.00, 2) and (DBNull, 1), starting from zero, give 30.00
                                // and 3.
                                for (int i = 0; i < nF; i++)
                                {
                                    TtNivel = 0;
                                    if (DT01.Rows[i][0] != DBNull.Value)
                                    {
                                        TtNivel = (decimal)DT01.Rows[i][0];
                                    }
                                    tt_valor = tt_valor + TtNivel;

                                    TtNivel = 0;
                                    if (DT01.Rows[i][1] != DBNull.Value)
                                    {
                                        // Only an Int32 cell unboxes here; any other type throws,
                                        // and the method ends with false after the earlier rows
                                        // were added.
                                        TtNivel = (int)DT01.Rows[i][1];
                                    }
                                    tt_cant = tt_cant + TtNivel;
                                }
                                return (true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                
            }
            catch (Exception)
            {
            }
            // No rows and failures both end here or in the false above, with the ref totals
            // possibly already changed by a failure partway through.
            return (false);

        }

        /// <summary>
        /// Adds the P3C amount and count onto the caller's ref totals and returns true when rows
        /// were read; it follows the same pattern as the other play-total methods.
        /// </summary>
        public bool lee_p3c_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
            , ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            if (Usa_W9 == false)
            {
                // Plain form; the _W9 form in the else branch gains MyFDec as a fifth bound value.
                SqlExec = " LP3CJugadaTotalRes ?,?,?,?";
            }
            else
            {
                SqlExec = " LP3CJugadaTotalRes_W9 ?,?,?,?,?";
            }
                // ----
                DataTable DT01 = new DataTable(Lee_DTName("DT01"));

                try
                {
                    using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                    {
                        try
                        {

                            conn.Open();
                            //----
                            OleDbCommand cmd = conn.CreateCommand();
                            cmd.CommandText = SqlExec;
                            cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                            // The same Usa_W9 test that chose the command text decides whether the
                            // fifth value is bound, keeping the two in step.
                            if (Usa_W9 == true)
                            {
                                cmd.Parameters.AddWithValue("?", MyFDec);
                            }

                            OleDbDataAdapter adapter = new OleDbDataAdapter();
                            adapter.SelectCommand = cmd;
                            adapter.Fill(DT01);

                            long nF = DT01.Rows.Count;
                            if (nF <= 0)
                            {
                                return (false);

                            }
                            else
                            {
                                // Amounts and counts are added, never assigned, so the ref values
                                // must start at zero for a single-call total.
                                for (int i = 0; i < nF; i++)
                                {
                                    TtNivel = 0;
                                    if (DT01.Rows[i][0] != DBNull.Value)
                                    {
                                        TtNivel = (decimal)DT01.Rows[i][0];
                                    }
                                    tt_valor = tt_valor + TtNivel;

                                    TtNivel = 0;
                                    if (DT01.Rows[i][1] != DBNull.Value)
                                    {
                                        TtNivel = (int)DT01.Rows[i][1];
                                    }
                                    tt_cant = tt_cant + TtNivel;
                                }
                                return (true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                
            }
            catch (Exception)
            {
            }
            // Any exception from opening, filling or unboxing ends here as false.
            return (false);
        }

        /// <summary>
        /// Adds the P3D amount and count onto the caller's ref totals, with the amount first and
        /// the count second, and returns true when rows were read.
        /// </summary>
        public bool lee_p3d_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
            , ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            if (Usa_W9 == false)
            {
                // Command text chosen by Usa_W9; the _W9 form expects a fifth positional value.
                SqlExec = " LP3DJugadaTotalRes ?,?,?,?";
            }
            else
            {
                SqlExec = " LP3DJugadaTotalRes_W9 ?,?,?,?,?";
            }
                // ----
                DataTable DT01 = new DataTable(Lee_DTName("DT01"));

                try
                {
                    using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                    {
                        try
                        {

                            conn.Open();
                            //----
                            OleDbCommand cmd = conn.CreateCommand();
                            cmd.CommandText = SqlExec;
                            cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                            cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                            cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                            // Bound only for the _W9 form, after the four shared values.
                            if (Usa_W9 == true)
                            {
                                cmd.Parameters.AddWithValue("?", MyFDec);
                            }

                            OleDbDataAdapter adapter = new OleDbDataAdapter();
                            adapter.SelectCommand = cmd;
                            adapter.Fill(DT01);

                            long nF = DT01.Rows.Count;
                            if (nF <= 0)
                            {
                                return (false);

                            }
                            else
                            {
                                // For each row, a DBNull amount or count counts as zero, and the
                                // other cell is still added.
                                for (int i = 0; i < nF; i++)
                                {
                                    TtNivel = 0;
                                    if (DT01.Rows[i][0] != DBNull.Value)
                                    {
                                        TtNivel = (decimal)DT01.Rows[i][0];
                                    }
                                    tt_valor = tt_valor + TtNivel;

                                    TtNivel = 0;
                                    if (DT01.Rows[i][1] != DBNull.Value)
                                    {
                                        TtNivel = (int)DT01.Rows[i][1];
                                    }
                                    tt_cant = tt_cant + TtNivel;
                                }
                                return (true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                
            }
            catch (Exception)
            {
            }
            // Reached when an exception was swallowed by either catch.
            return (false);
        }

        /// <summary>
        /// Adds the P4C amount and count onto the caller's ref totals and returns true when rows
        /// were read; it is the last method following the shared play-total pattern.
        /// </summary>
        public bool lee_p4c_jugada_total_Res(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin
            , bool ii_Work_Con_900
            , ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool VerSw_Dato = false;
            decimal TtNivel;
            TtNivel = 0;
            string SqlExec = "";
            bool Usa_W9 = false;

            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    Usa_W9 = ii_Work_Con_900;
                    break;
                default:
                    Usa_W9 = false;
                    break;
            }
            if (Usa_W9 == false)
            {
                // Both forms bind the same four leading values; the _W9 form adds MyFDec after
                // them.
                SqlExec = " Lp4cJugadaTotalRes ?,?,?,?"; // parles 4c
            }
            else
            {
                SqlExec = " Lp4cJugadaTotalRes_W9 ?,?,?,?,?"; // p 4c 
            }

            // ----
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        conn.Open();
                        //----
                        OleDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = SqlExec;
                        cmd.Parameters.AddWithValue("?", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                        cmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                        cmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                        // Without this fifth value, the _W9 text would have more markers than
                        // bound values.
                        if (Usa_W9 == true)
                        {
                            cmd.Parameters.AddWithValue("?", MyFDec);
                        }

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = cmd;
                        adapter.Fill(DT01);

                        long nF = DT01.Rows.Count;
                        if (nF <= 0)
                        {
                            return (false);

                        }
                        else
                        {
                            // Sums onto the incoming totals. Starting from 0 and 0, a single row
                            // (12.00, 3) leaves tt_valor at 12.00 and tt_cant at 3.
                            for (int i = 0; i < nF; i++)
                            {
                                TtNivel = 0;
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    TtNivel = (decimal)DT01.Rows[i][0];
                                }
                                tt_valor = tt_valor + TtNivel;

                                TtNivel = 0;
                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    // The count cell must be an Int32 for this unboxing to
                                    // succeed.
                                    TtNivel = (int)DT01.Rows[i][1];
                                }
                                tt_cant = tt_cant + TtNivel;
                            }
                            return (true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                
            }
            catch (Exception)
            {
            }
            // False means no rows, or a failure caught by either empty catch block.
            return (false);
        }

        #endregion Resumen_Cierre

    }

}
