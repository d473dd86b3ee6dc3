/*
 * Reads lottery data through OLE DB: one method lists lotteries from a query picked by a register
 * code, one loads the sales and rifero values for one station and date, and nine methods add up
 * the count and amount of plays for one game type each. Every method opens its own connection from
 * MyConnectionString_01, fills a DataTable and maps its columns by name or by position. The nine
 * summing methods share one shape: a bank code and a flag choose between a plain stored procedure
 * and its _W9 form, six positional parameters are bound in a fixed order, and each row is added
 * into ref totals the caller supplies. Exceptions are caught inside each method and show up only
 * in the return value (null, an empty object, false or a shorter list).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {




        //####################################################################################################################################################################################################################################        
        //####################################################################################################################################################################################################################################                      

        public List<ty_ELoteria> Lee_Dif_loteria_Esp(String ii_fecha_ini, String ii_fecha_fin, String ii_reg)
        {
            // Builds one ty_ELoteria per row returned by a date-range query, where ii_reg picks
            // which helper writes the query text.
            List<ty_ELoteria> r;
            r = new List<ty_ELoteria>();
            Boolean rb;
            String sqlC;
            Int64 Fila;
            Int64 t;
            String Q;

            rb = false;
            Fila = -1;
            r.Clear();
            t = 0;

            Q = "";
            // Only "9011" and "9014" produce query text, and the comparison is exact and
            // case-sensitive, so any other code, including null, leaves Q empty. With an empty Q
            // the fill below throws, the outer catch takes it, and the method returns r still
            // empty. An unknown code and a failed fill therefore both come back as an empty list.
            if (ii_reg == "9011") Q = llena_Query_Loteria_Rango_Fecha_9011_Esp(ii_fecha_ini, ii_fecha_fin); else if(ii_reg == "9014")
            {
                Q = llena_Query_Loteria_Rango_Fecha_9014_Esp(ii_fecha_ini, ii_fecha_fin);
            }


            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The using block closes the connection on every exit from it, including the early
                // return null further down.
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    // No parameters are bound, so the two date strings reach the database only in
                    // whatever form the helper methods put them into Q.
                    oledbCommand.CommandText = Q;

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    // An empty result returns null rather than an empty list, so callers must test
                    // for null; an exception during open or fill returns the empty list instead.
                    Int64 Max = dataTable01.Rows.Count;
                    if (Max > 0)
                    {
                        for (t = 0; t < Max; t++)
                        {
                            // Each row is mapped inside its own try, so a row that throws is
                            // skipped and the loop goes on with the next one.
                            try
                            {
                                ty_ELoteria recP = new ty_ELoteria();
                                // The code field comes from column loteria_9011f, while the other
                                // three come from _9007 columns. Whichever query ii_reg chose must
                                // return all four names; if one is absent, every row throws, is
                                // skipped, and the list comes back empty. A DBNull value does not
                                // throw here, because its ToString is an empty string, so a null
                                // column becomes an empty field.
                                recP.loteria_9007 = dataTable01.Rows[(int)t]["loteria_9011f"].ToString().Trim();
                                recP.descr_9007 = dataTable01.Rows[(int)t]["descr_9007"].ToString().Trim();
                                recP.grupo_9007 = dataTable01.Rows[(int)t]["grupo_9007"].ToString().Trim();
                                recP.hora_cierre_9007 = dataTable01.Rows[(int)t]["hora_cierre_9007"].ToString().Trim();
                                r.Add(recP);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    { return null; }

                }
            }
            catch (Exception)
            {
            }
            // Reached after a full loop, or after an exception outside the row loop; either way r
            // holds only the rows added before that point.
            return r;

        }


        //####################################################################################################################################################################################################################################        
        //####################################################################################################################################################################################################################################        

        public ty_EBanca_Esp lee_reg9023a_Det_Esp(String ii_Estacion, DateTime ii_Fecha)
        {

            // Loads the p_ventas and p_rifero values for one station and one date from procedure
            // LReg9023a_Det into a single ty_EBanca_Esp.
            String Q;
            Int64 rrcont;

            // OLE DB binds ? placeholders by position, not by name, so the @p names below are
            // labels only. The AddWithValue calls must stay in the procedure's argument order:
            // company, station, date.
            Q = " LReg9023a_Det ?,?,?";


            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    // A null company or station is sent as an empty string rather than as a null
                    // value.
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_Estacion ?? "");
                    // The date is sent as text, not as a DateTime. In a .NET custom format string
                    // the / stands for the current culture's date separator, so the separator in
                    // this text follows the thread culture.
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Fecha.ToString("yyyy/MM/dd"));

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    // Three outcomes: one or more rows give an object filled from the first row,
                    // no rows give a new ty_EBanca_Esp with default fields, and any exception
                    // gives null.
                    rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        // The loop never reaches a second pass, because the return at the end of
                        // its body leaves with the first row; any further rows are ignored.
                        for (int t = 0; t < rrcont; t = t + 1)
                        {

                            // Each field takes the column whose name is the field name with its
                            // _9003 suffix replaced by _9023a, for example p_ventas_pale_9003 from
                            // p_ventas_pale_9023a.
                            ty_EBanca_Esp r9013 = new ty_EBanca_Esp();

                            // Each cast unboxes the column value, which works only when the
                            // provider hands back a boxed decimal. A DBNull or a column of another
                            // numeric type throws InvalidCastException, the outer catch takes it,
                            // and the whole method returns null even though earlier fields were
                            // already set.
                            r9013.p_ventas_quiniela_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_quiniela_9023a"]); //Quiniela
                            r9013.p_ventas_pale_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_pale_9023a"]); //Pale
                            r9013.p_ventas_tripleta_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_tripleta_9023a"]); //Tripleta
                            r9013.p_ventas_td_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_td_9023a"]); //TD
                            r9013.p_ventas_p3c_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_p3c_9023a"]); //P3C
                            r9013.p_ventas_p3d_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_p3d_9023a"]); //P3D
                            r9013.p_ventas_p4c_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_p4c_9023a"]); //P4C
                            r9013.p_ventas_p4d_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_p4d_9023a"]); //P4D
                            r9013.p_ventas_combinado_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_combinado_9023a"]); //Combinado
                            r9013.p_ventas_pd_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_pd_9023a"]); //PD
                            r9013.p_ventas_L04_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_L04_9023a"]); //L04
                            r9013.p_ventas_L05_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_L05_9023a"]); //L05
                            r9013.p_ventas_L06_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_L06_9023a"]); //L06
                            r9013.p_ventas_L07_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_L07_9023a"]); //L07
                            r9013.p_ventas_L08_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_L08_9023a"]); //L08
                            r9013.p_ventas_s6_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_s6_9023a"]); //s6
                            r9013.p_ventas_cc_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_cc_9023a"]); //cc
                            r9013.p_ventas_jp_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_jp_9023a"]); //jp

                            // These ten fields follow the same suffix rule and cast as the game
                            // fields above; a null in any of them also ends the method with null.
                            r9013.p_ventas_q_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_q_e_9023a"]);
                            r9013.p_ventas_p_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_p_e_9023a"]);
                            r9013.p_ventas_pd_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_pd_e_9023a"]);
                            r9013.p_ventas_t_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_t_e_9023a"]);
                            r9013.p_ventas_td_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_td_e_9023a"]);
                            r9013.p_ventas_b_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_b_e_9023a"]);
                            r9013.p_ventas_s_e_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_s_e_9023a"]);
                            r9013.p_ventas_bm_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_bm_9023a"]);
                            r9013.p_ventas_bc_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_bc_9023a"]);
                            r9013.p_ventas_bi_9003 = (decimal)(dataTable01.Rows[t]["p_ventas_bi_9023a"]);

                            // The rifero block repeats the same 28 suffixes as the ventas block,
                            // in the same order. Adding a game type means a line in each block and
                            // a matching column in the procedure output.
                            r9013.p_rifero_quiniela_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_quiniela_9023a"]);
                            r9013.p_rifero_pale_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_pale_9023a"]);
                            r9013.p_rifero_tripleta_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_tripleta_9023a"]);
                            r9013.p_rifero_td_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_td_9023a"]);
                            r9013.p_rifero_p3c_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_p3c_9023a"]);
                            r9013.p_rifero_p3d_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_p3d_9023a"]);
                            r9013.p_rifero_p4c_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_p4c_9023a"]);
                            r9013.p_rifero_p4d_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_p4d_9023a"]);
                            r9013.p_rifero_combinado_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_combinado_9023a"]);
                            r9013.p_rifero_pd_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_pd_9023a"]);
                            r9013.p_rifero_L04_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_L04_9023a"]);
                            r9013.p_rifero_L05_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_L05_9023a"]);
                            r9013.p_rifero_L06_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_L06_9023a"]);
                            r9013.p_rifero_L07_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_L07_9023a"]);
                            r9013.p_rifero_L08_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_L08_9023a"]);
                            r9013.p_rifero_s6_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_s6_9023a"]);
                            r9013.p_rifero_cc_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_cc_9023a"]);
                            r9013.p_rifero_jp_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_jp_9023a"]);
                            r9013.p_rifero_q_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_q_e_9023a"]);
                            r9013.p_rifero_p_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_p_e_9023a"]);
                            r9013.p_rifero_pd_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_pd_e_9023a"]);
                            r9013.p_rifero_t_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_t_e_9023a"]);
                            r9013.p_rifero_td_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_td_e_9023a"]);
                            r9013.p_rifero_b_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_b_e_9023a"]);
                            r9013.p_rifero_s_e_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_s_e_9023a"]);
                            r9013.p_rifero_bm_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_bm_9023a"]);
                            r9013.p_rifero_bc_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_bc_9023a"]);
                            r9013.p_rifero_bi_9003 = (decimal)(dataTable01.Rows[t]["p_rifero_bi_9023a"]);

                            return r9013;
                        }
                    }
                    else
                    { return new ty_EBanca_Esp(); }
                }
            }
            catch (Exception)
            {
            }
            // Reached only when an exception was caught, since the row path and the no-row path
            // both return inside the using block.
            return null;

        }













        //####################################################################################################################################################################################################################################        
        //####################################################################################################################################################################################################################################                      

        public Boolean lee_quiniela_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant_quiniela, ref decimal tt_valor_quiniela, Int32 ii_MyGBanca /*PASS*/)
        {
            // Adds the quiniela play count and amount for one station, lottery, group and date
            // range into the caller's running totals. Returns true when the procedure returned at
            // least one row.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            // Only bank codes 6, 11, 13 and 15 let ii_Work_Con_900 decide; every other code forces
            // the plain procedure. For example, ii_MyGBanca = 11 with the flag true selects
            // LQuiJugadaHoyRes_W9, while ii_MyGBanca = 7 with the flag true still selects
            // LQuiJugadaHoyRes.
            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " LQuiJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                // The _W9 form takes a seventh argument: MyFDec is written into the command text
                // through its ToString form rather than bound. The six bound values still fill the
                // six ? marks in front of it.
                Q = " LQuiJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }




            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    // The command type stays at its default of Text, so the procedure name
                    // followed by ? marks is sent as a text call on this connection.
                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    // The values are bound in the order of the ? marks: company, station, lottery,
                    // start date, end date, group. The group goes last here even though it is the
                    // third method argument, so it must not be moved up to follow the signature.
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    // The date range arrives as strings and is passed through unchanged, so its
                    // format is exactly what the caller supplies.
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    // No rows returns false and leaves both totals untouched, which is the same
                    // result as a caught exception.
                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            // In this procedure column 0 is the count and column 1 the amount. All
                            // eight game methods below read the two columns the other way round,
                            // amount first.
                            rec = 0;
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                // The count is unboxed as Int32 and then widened to decimal. A
                                // count column of any other type, such as a 64-bit integer, throws
                                // and ends the method with false.
                                rec = (decimal)(Int32)dataTable01.Rows[t][0];
                            }
                            // Totals are added to, never reset, so the caller must start them at
                            // zero or use them to sum several calls. Example: with
                            // tt_cant_quiniela = 5 and tt_valor_quiniela = 0 on entry, rows (3,
                            // 10.50) and (2, 4.00) leave the totals at 10 and 14.50.
                            tt_cant_quiniela = tt_cant_quiniela + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                // The amount is unboxed straight to decimal, so the column must
                                // come back as a decimal; any other boxed type, such as double,
                                // throws.
                                rec = (decimal)dataTable01.Rows[t][1];
                            }
                            tt_valor_quiniela = tt_valor_quiniela + rec;
                        }
                        // A throw partway through the rows returns false, but the rows before it
                        // have already been added to the ref totals.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }



        //####################################################################################################################################################################################################################################        
        //####################################################################################################################################################################################################################################        

        public Boolean lee_pale_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant_pale, ref decimal tt_valor_pale, Int32 ii_MyGBanca /*PASS*/)
        {
            // Same flow as the quiniela method, using the pale procedures: the same bank-code
            // rule, the same six parameters in the same order, and totals added into the ref
            // arguments.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " LPaleJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                // As with quiniela, MyFDec's text becomes the seventh argument of
                // LPaleJugadaHoyRes_W9, after the six bound ? marks.
                Q = " LPaleJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    // The group again fills the sixth ? mark, after the two dates.
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            // Here column 0 is the amount and column 1 the count, the reverse of
                            // the quiniela method. The signature still lists the count total
                            // before the amount total.
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                rec = (decimal)dataTable01.Rows[t][0];
                            }
                            // Each null is counted as 0 on its own. Example: rows (25.00, 4) and
                            // (DBNull, 1) add 25.00 to tt_valor_pale and 5 to tt_cant_pale; the
                            // null amount adds nothing while its count still adds 1.
                            tt_valor_pale = tt_valor_pale + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant_pale = tt_cant_pale + rec;
                        }
                        // True once every row has been added; zero rows or a caught exception give
                        // false.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }




        //####################################################################################################################################################################################################################################        
        //####################################################################################################################################################################################################################################        
        public Boolean lee_pd_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant_pd, ref decimal tt_valor_pd, Int32 ii_MyGBanca /*PASS*/)
        {
            // Sums pd plays using LPDJugadaHoyRes, or LPDJugadaHoyRes_W9 under the same bank-code
            // and flag rule as the methods above.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            // The flag has effect only for bank codes 6, 11, 13 and 15; for any other code the
            // plain procedure runs whatever the flag says.
            if (!conW9)
            {
                Q = " LPDJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                Q = " LPDJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            // Same column order as pale: the amount comes from column 0 and is
                            // unboxed as decimal, and the count comes from column 1 and is unboxed
                            // as Int32 and then widened.
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor_pd = tt_valor_pd + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant_pd = tt_cant_pd + rec;
                        }
                        // Totals keep their entry values plus these rows; with no rows they stay
                        // unchanged and false is returned instead.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }








        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        public Boolean lee_tripleta_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant_tripleta, ref decimal tt_valor_tripleta, Int32 ii_MyGBanca /*PASS*/)
        {
            // Sums tripleta plays into tt_cant_tripleta and tt_valor_tripleta, using
            // LTriJugadaHoyRes or its _W9 form.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " LTriJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                // The _W9 form gets MyFDec's text as a seventh argument written into the command,
                // not as a bound parameter.
                Q = " LTriJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    // Example: one row (12.00, 3) with tt_valor_tripleta = 8.00 and
                    // tt_cant_tripleta = 1 on entry leaves them at 20.00 and 4, and the method
                    // returns true.
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            // A DBNull in either column is counted as 0 for that column only, so
                            // the other column of the same row is still added.
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor_tripleta = tt_valor_tripleta + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant_tripleta = tt_cant_tripleta + rec;
                        }
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }



        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        public Boolean lee_td_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant, ref decimal tt_valor, Int32 ii_MyGBanca /*PASS*/)
        {
            // The ref totals use the generic names tt_cant and tt_valor here and in the four
            // methods after it. The signature takes the count before the amount, while the row
            // columns hold the amount before the count.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                // LTDJugadaHoyRes runs unless the bank code is 6, 11, 13 or 15 and ii_Work_Con_900
                // is true, in which case LTDJugadaHoyRes_W9 runs.
                Q = " LTDJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                Q = " LTDJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            // Column 0 goes to tt_valor and column 1 to tt_cant, the same mapping
                            // as pale, pd and tripleta.
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor = tt_valor + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant = tt_cant + rec;
                        }
                        // Any exception raised after some rows were added still returns false,
                        // with those rows left in the totals.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }


        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        public Boolean lee_p3c_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant, ref decimal tt_valor, Int32 ii_MyGBanca /*PASS*/)
        {
            // Sums p3c plays through LP3CJugadaHoyRes or its _W9 form, with the same parameters
            // and column order as the td method.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " LP3CJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                Q = " LP3CJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    // Each call opens and closes its own connection, so a caller that sums all
                    // nine game types for one station opens nine connections in turn.
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    // Rows.Count is an int, so rrcont never exceeds Int32.MaxValue and the Int32
                    // loop counter covers every row.
                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor = tt_valor + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                // The count must come back as a 32-bit integer; any other boxed
                                // type throws InvalidCastException, and the catch below turns it
                                // into false.
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant = tt_cant + rec;
                        }
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }


        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        public Boolean lee_p3d_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant, ref decimal tt_valor, Int32 ii_MyGBanca /*PASS*/)
        {
            // Sums p3d plays through LP3DJugadaHoyRes or its _W9 form, under the same bank-code
            // rule and six-parameter order.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " LP3DJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                Q = " LP3DJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    // MyCompania is read on every call, so changing it between calls changes the
                    // first argument sent to the procedure.
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                // The amount is unboxed directly, so only a boxed decimal is
                                // accepted; a null stays 0 and is still added.
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor = tt_valor + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant = tt_cant + rec;
                        }
                        // True means at least one row was read. It does not mean the totals
                        // changed, since every row could hold null or zero.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }


        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        public Boolean lee_p4c_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant, ref decimal tt_valor, Int32 ii_MyGBanca /*PASS*/)
        {
            // Sums p4c plays through Lp4cJugadaHoyRes or its _W9 form; the six parameters and the
            // amount-then-count columns match the p3 methods.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " Lp4cJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                // MyFDec is turned to text at the moment the command is built, so its value at
                // call time is what the _W9 procedure receives.
                Q = " Lp4cJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                // Example: rows (5.00, 2), (7.50, 1) and (DBNull, DBNull) with
                                // both totals at 0 on entry end at tt_valor = 12.50 and tt_cant =
                                // 3.
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor = tt_valor + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant = tt_cant + rec;
                        }
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }





        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        public Boolean lee_p4d_jugada_hoy_Res(String ii_estacion, String ii_Loteria, String ii_grupo, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900 /*PASS*/, ref decimal tt_cant, ref decimal tt_valor, Int32 ii_MyGBanca /*PASS*/)
        {
            // Sums p4d plays through Lp4dJugadaHoyRes or its _W9 form, with the same rules as the
            // other game methods.
            Boolean r;
            r = false;
            decimal rec;
            rec = 0;

            String Q;
            Q = "";
            Boolean conW9;

            switch (ii_MyGBanca)
            {
                case 6: // Gran Banca
                case 11:
                case 13: // Gran Banca
                case 15: // Gran Banca
                    conW9 = ii_Work_Con_900;
                    break;
                default:
                    conW9 = false;
                    break;
            }

            if (!conW9)
            {
                Q = " Lp4dJugadaHoyRes ?,?,?,?,?,?";
            }
            else
            {
                // As in the other eight methods, the _W9 form is used only for bank codes 6, 11,
                // 13 or 15 with the flag set.
                Q = " Lp4dJugadaHoyRes_W9 ?,?,?,?,?,?," + MyFDec.ToString();
            }



            DataTable dataTable01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection oledbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    oledbConnection.Open();

                    OleDbCommand oledbCommand = oledbConnection.CreateCommand();
                    oledbCommand.CommandText = Q;
                    oledbCommand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    oledbCommand.Parameters.AddWithValue("@p2", ii_estacion ?? "");
                    oledbCommand.Parameters.AddWithValue("@p3", ii_Loteria ?? "");
                    oledbCommand.Parameters.AddWithValue("@p4", ii_fecha_ini ?? "");
                    oledbCommand.Parameters.AddWithValue("@p5", ii_fecha_fin ?? "");
                    oledbCommand.Parameters.AddWithValue("@p6", ii_grupo ?? "");

                    OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter();
                    oledbDataAdapter.SelectCommand = oledbCommand;
                    oledbDataAdapter.Fill(dataTable01);

                    Int64 rrcont = dataTable01.Rows.Count;
                    if (rrcont > 0)
                    {
                        for (Int32 t = 0; t < rrcont; t++)
                        {
                            rec = 0;
                            if (dataTable01.Rows[t][0] != DBNull.Value)
                            {
                                // The amount is read from column 0 and the count from column 1,
                                // the order shared by every method here except the quiniela one.
                                rec = (decimal)(dataTable01.Rows[t][0]);
                            }
                            tt_valor = tt_valor + rec;

                            rec = 0;
                            if (dataTable01.Rows[t][1] != DBNull.Value)
                            {
                                rec = (decimal)(Int32)dataTable01.Rows[t][1];
                            }
                            tt_cant = tt_cant + rec;
                        }
                        // Zero rows or a caught exception return false below; on a throw, the rows
                        // before it stay added to the totals.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        //########################################################################################################################################################################
        //########################################################################################################################################################################
        //########################################################################################################################################################################





    }
}
