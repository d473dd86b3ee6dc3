/*
 * Reads draw results and payout settings through OLE DB stored procedures and queries, each scoped
 * to MyCompania and run on its own connection from MyConnectionString_01. The main method takes a
 * yyyyMMdd request and loads locally stored results. It keeps those whose publish delay has passed
 * at the supplied time and adds results fetched from remote services configured per lottery. It
 * returns everything as one '@code#LNG#...%' delimited string. The other methods report failure as
 * false or null after catching exceptions. lee_grupo_pre_pago_auto chains into
 * Lee_Grupo_Pre_Pago_Detallado_N to fill a ty_Pago through a ref parameter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Collections.Generic;
using System.Linq;

namespace TELVADEX { 
    public partial class CNL_DB {

        public String leeNumGanadores_Jugadas_Rapidas(List<ty_ELoteria> ii_LELoteria, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, String ii_Data, DateTime ii_Fecha) {
            // mylb is used only in the remote phase, to encode the user and key sent with each
            // request.
            Lib_BELRELOR mylb = new Lib_BELRELOR();
            // Default failure reply; each early exit below overwrites it or returns its own text.
            string ls_return = "@01#LNG#No Pudo Leer Premios%";
            string ls_Comando = "";

            DataTable myD = new DataTable(Lee_DTName("DT01"));
            // The connection is created here but opened only inside the try, whose finally
            // disposes it.
            System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(MyConnectionString_01);

            string ls_Mensaje_E = "";
            string ls_Mensaje_F = "";
            string ls_Sep = "";

            //Lee Trama:
            string[] laMensaje;
            int li_Cant;
            string ls_Fecha;
            DateTime ldt_Fecha;
                            
            ty_EGlobales_01GN LEGlobales_01GN = new ty_EGlobales_01GN();
                            
            // Any '|' in the trimmed request gives more than one part and the request is rejected.
            // An empty request passes as one empty part and then fails the eight-character check.
            string ls_Data = ii_Data.ToString().Trim();
            laMensaje = ls_Data.Split('|');
            li_Cant = laMensaje.Length;
            if (li_Cant != 1) {
                string ls_return1 = "@01#LNG#No Entiende Esta Trama%";
                System.Console.WriteLine(ls_return1);
                return ls_return1;
            }
            ls_Fecha = laMensaje[0].ToString().Trim();
            // Only the length is checked here; content that is not a valid date is left for
            // DateTime.Parse to reject.
            if (ls_Fecha.Length != 8) {
                ls_return = "@01#LNG#No Pudo Leer La Fecha De Juego%";
                return ls_return;
            }
                            
            // Reformats yyyyMMdd as yyyy/MM/dd so DateTime.Parse can read it. Text such as
            // "abcdefgh", or a month of 13, makes Parse throw, and the reply becomes "No Pudo Leer
            // La Fecha".
            ls_Fecha = ls_Fecha.Substring(0, 4) + "/" + ls_Fecha.Substring(4, 2) + "/" + ls_Fecha.Substring(6, 2);
            try {
                ldt_Fecha = DateTime.Parse(ls_Fecha);
            }
            catch (Exception) {
                ls_return = "@01#LNG#No Pudo Leer La Fecha%";
                return ls_return;
            }
                            
            try {

                // The procedure receives the date as text, not as a DateTime. In a .NET custom
                // format the '/' is replaced by the current culture's date separator.
                string ls_FechaJuego = ldt_Fecha.ToString("yyyy/MM/dd");

                myConn.Open();
                // OLE DB binds '?' markers by position, not by name, so the order of the two
                // AddWithValue calls must match the procedure's parameter order.
                ls_Comando = "exec LNumGanadoresXTL_JR_P3 ?,?";
                OleDbCommand myCmd = myConn.CreateCommand();
                myCmd.CommandText = ls_Comando;
                myCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                myCmd.Parameters.AddWithValue("@fecha", ls_FechaJuego);
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = myCmd;
                da.Fill(myD);

                // An empty local result skips straight to the remote phase, so remote services can
                // still supply every record.
                long ll_F = myD.Rows.Count;

                List<ty_ENumGanadores> LENumGanadores = new List<ty_ENumGanadores>();

                if (ll_F > 0) {
                    // The cut-off is the supplied ii_Fecha, not the system clock, so results can
                    // be evaluated as of any moment.
                    DateTime ldt_NOW = ii_Fecha;
                    DateTime ldt_FechasDespub = ldt_NOW;
                    int li_cantidad_num = 0;
                    // Reused for every row; all ten slots are overwritten before each use, so no
                    // numbers carry over from one row to the next.
                    int[] liaGanadores = new int[10];

                    for (int f = 0; f < ll_F; f++) {
                        ty_ENumGanadores L01Premios = new ty_ENumGanadores();

                        // The DateTime cast and the int.Parse calls throw on NULL or non-numeric
                        // columns. Such an exception does not skip the row: the outer catch ends
                        // the whole method with an "@01" reply.
                        L01Premios.fecha_9021 = (DateTime)myD.Rows[f]["fecha_9021"];
                        L01Premios.loteria_9021 = myD.Rows[f]["loteria_9021"].ToString().Trim();
                        L01Premios.sorteo_9021 = int.Parse(myD.Rows[f]["sorteo_9021"].ToString().Trim());
                        L01Premios.orden_9007b = int.Parse(myD.Rows[f]["orden_9007b"].ToString().Trim());
                        L01Premios.grupo_9007 = myD.Rows[f]["grupo_9007"].ToString().Trim();
                        L01Premios.descr_9007 = myD.Rows[f]["descr_9007"].ToString().Trim();
                        L01Premios.seg_desp_premio_9007b = int.Parse(myD.Rows[f]["seg_desp_premio_9007b"].ToString().Trim());

                        // Tells how many of the ten prize columns make up this draw's result.
                        li_cantidad_num = int.Parse(myD.Rows[f]["cantidad_num_9007"].ToString().Trim());
                        // Publish time is draw time plus the delay in seconds. Example: a draw at
                        // 20:00:00 with a delay of 300 publishes at 20:05:00, so ii_Fecha at
                        // 20:04:59 skips the row and 20:05:00 includes it.
                        ldt_FechasDespub = L01Premios.fecha_9021.AddSeconds(L01Premios.seg_desp_premio_9007b);
                        
                        if (ldt_FechasDespub > ldt_NOW) {
                            continue;
                        }

                        // All ten prize columns are parsed even when fewer are used, so each must
                        // hold a number or the method fails.
                        liaGanadores[0] = int.Parse(myD.Rows[f]["premio_01_9021"].ToString().Trim());
                        liaGanadores[1] = int.Parse(myD.Rows[f]["premio_02_9021"].ToString().Trim());
                        liaGanadores[2] = int.Parse(myD.Rows[f]["premio_03_9021"].ToString().Trim());
                        liaGanadores[3] = int.Parse(myD.Rows[f]["premio_04_9021"].ToString().Trim());
                        liaGanadores[4] = int.Parse(myD.Rows[f]["premio_05_9021"].ToString().Trim());
                        liaGanadores[5] = int.Parse(myD.Rows[f]["premio_06_9021"].ToString().Trim());
                        liaGanadores[6] = int.Parse(myD.Rows[f]["premio_07_9021"].ToString().Trim());
                        liaGanadores[7] = int.Parse(myD.Rows[f]["premio_08_9021"].ToString().Trim());
                        liaGanadores[8] = int.Parse(myD.Rows[f]["premio_09_9021"].ToString().Trim());
                        liaGanadores[9] = int.Parse(myD.Rows[f]["premio_10_9021"].ToString().Trim());

                        string ls_data = "";
                        // Clamped to the array size so the loop cannot index past slot 9. A count
                        // of zero or less leaves the number string empty.
                        if (li_cantidad_num > 10) {
                            li_cantidad_num = 10;
                        }
                        for (int i = 0; i < li_cantidad_num; i++) {
                            // Each number is padded to two digits and followed by a space.
                            // Example: a count of 3 with prizes 5, 12 and 7 gives "05 12 07" after
                            // the trailing space is trimmed; values of 100 or more keep all their
                            // digits.
                            ls_data = ls_data + liaGanadores[i].ToString("00") + " ";
                        }
                        L01Premios.NumGan_P = ls_data.Trim();
                        LENumGanadores.Add(L01Premios);
                    }
                }
                
                // Remote phase. A lottery with a non-empty consorcio and a positive intervalo is
                // looked up in ii_LEGlobales_01GN, and is queried only if its settings have both a
                // URL and tiene_Num_Gana_a_01GN set. Its records are appended after the local
                // ones, in ii_LELoteria order.
                LEGlobales_01GN = new ty_EGlobales_01GN();
                foreach (ty_ELoteria item0 in ii_LELoteria) {
                    if (item0.consorcio_a_9007b != "" && item0.intervalo_9007b > 0) {
                        LEGlobales_01GN = Busca_EGlobales_01GN(item0.consorcio_a_9007b, ii_LEGlobales_01GN);
                        if (LEGlobales_01GN.aprobar_p_url_01GN != "" && LEGlobales_01GN.tiene_Num_Gana_a_01GN != "") {
                            // Both stamps come from ii_Fecha, not the clock. The HHmmss form feeds
                            // Codifica_PWD_P, and the yyMMdd.HHmmss form is reused in the
                            // reference and the message.
                            string ls_FechaLNG = ii_Fecha.ToString("yyMMdd.HHmmss");
                            string ls_Fecha2 = ii_Fecha.ToString("HHmmss");
                            // Decodifica_Esp_P combines password_a_01GN with key_a_01GN. That
                            // result then goes through Codifica_PWD_P with the time stamp, the
                            // same way the user does.
                            string ls_Key_Desencripta = mylb.Decodifica_Esp_P(LEGlobales_01GN.password_a_01GN, LEGlobales_01GN.key_a_01GN);
                            string ls_USR = mylb.Codifica_PWD_P(LEGlobales_01GN.usuario_a_01GN, ls_Fecha2);
                            ls_Key_Desencripta = mylb.Codifica_PWD_P(ls_Key_Desencripta, ls_Fecha2);
                            string ls_REFSUP = "QJM." + ls_FechaLNG;
                            string ls_MSG_L6 = "LNGG";
                            // Layout: 11#LNGG#reference#user#key#stamp#QJM#station#group|yyyyMMdd.
                            // Header fields are joined by '#', and the play date from the request
                            // follows a '|'. The next line wraps the whole message in '@' and '%'.
                            string ls_MENSAJE = "11#" + ls_MSG_L6 + "#" + ls_REFSUP + "#" + ls_USR + "#" + ls_Key_Desencripta + "#" + ls_FechaLNG + "#QJM#" + LEGlobales_01GN.estacion_a_01GN + "#" + item0.grupo_9007 + "|" + ldt_Fecha.ToString("yyyyMMdd");
                            ls_MENSAJE = "@" + ls_MENSAJE + "%";
                            CNL_WS myWS = new CNL_WS();
                            string ls_otrapaginaPremios = myWS.Ejecuta_WS_CMD(LEGlobales_01GN.aprobar_p_url_01GN, ls_MENSAJE, ls_REFSUP, ls_MSG_L6);
                            // Any failure while reading one reply is caught here, so the remaining
                            // lotteries are still queried. This covers a null reply, a reply
                            // shorter than three characters or a bad number. Records added before
                            // the failure in that reply stay in the list.
                            try {
                                // Only replies that start with "@00" and split into exactly three
                                // '#' parts are read. The third part holds records separated by
                                // '$'.
                                if (ls_otrapaginaPremios.Substring(0, 3) == "@00") {
                                    string[] laA = ls_otrapaginaPremios.Split('#');
                                    int li_NumPartes = laA.Length;
                                    if (li_NumPartes == 3) {
                                        string[] laB = laA[2].Split('$');
                                        foreach (string item in laB) {
                                            string[] laC = item.Split('|');
                                            int li_NumCampos = laC.Length;
                                            // Each record needs exactly five '|' fields: orden,
                                            // loteria, descr, sorteo and the number string.
                                            // Example: "01|A|B|123|05 12 07" is accepted, while a
                                            // four-field record is skipped silently.
                                            if (li_NumCampos == 5) {
                                                ty_ENumGanadores L01Premios = new ty_ENumGanadores();
                                                L01Premios.orden_9007b = int.Parse(laC[0].ToString().Trim());
                                                L01Premios.loteria_9021 = laC[1].ToString().Trim();
                                                L01Premios.descr_9007 = laC[2].ToString().Trim();
                                                L01Premios.sorteo_9021 = int.Parse(laC[3].ToString().Trim());
                                                // Remote number strings are kept as sent, without
                                                // the two-digit padding or the count limit applied
                                                // to local rows.
                                                L01Premios.NumGan_P = laC[4].ToString().Trim();
                                                LENumGanadores.Add(L01Premios);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception) {
                            }
                        }
                    }
                }
                // Checked after both phases, so this reply means neither the local rows nor any
                // remote reply produced a record.
                if (LENumGanadores.Count < 1) {
                    return "@02#LNG#No Existen Premios%";
                }

                // Records are joined by '$' and fields within a record by '|', with no separator
                // before the very first field. Example: two records give "01|A|X|5|05
                // 12$02|B|Y|6|33 44".
                int li_NumColumas = 5;
                string[] llaArmaColumna;
                bool lb_Primero = true;
                foreach (ty_ENumGanadores item in LENumGanadores) {
                    // A fresh array per record; the field order matches the five fields of the
                    // remote reply format.
                    llaArmaColumna = new string[li_NumColumas];
                    // orden is padded to two digits and the lottery code upper-cased; descr,
                    // sorteo and the numbers pass through as they are.
                    llaArmaColumna[0] = item.orden_9007b.ToString("00");
                    llaArmaColumna[1] = item.loteria_9021.ToString().ToUpper().Trim();
                    llaArmaColumna[2] = item.descr_9007.ToString().Trim();
                    llaArmaColumna[3] = item.sorteo_9021.ToString();
                    llaArmaColumna[4] = item.NumGan_P.ToString();

                    ls_Mensaje_F = "";
                    for (int i = 0; i < li_NumColumas; i++) {
                        // Column 0 of each record gets '$' to open a new record. lb_Primero clears
                        // that separator once, for the first field of the whole reply only, and
                        // then stays false.
                        ls_Sep = "|";
                        if (i == 0) {
                            ls_Sep = "$";
                        }
                        if (lb_Primero) {
                            lb_Primero = false;
                            ls_Sep = "";
                        }
                        ls_Mensaje_F = ls_Mensaje_F + ls_Sep + llaArmaColumna[i];
                    }
                    ls_Mensaje_E = ls_Mensaje_E + ls_Mensaje_F;
                }
                ls_Mensaje_E = ls_Mensaje_E.Trim();
                if (ls_Mensaje_E == "") {
                    return "@02#LNG#No Pudo Leer Premios%";
                }
                ls_Mensaje_E = "@00#LNG#" + ls_Mensaje_E + "%";
                return ls_Mensaje_E;
            }
            catch (Exception err) {
                ls_return = "@01#LNG#" + err.Message + "%";
                return ls_return;
            }
            finally {
                // Runs on every exit from the try, including the "No Existen Premios" return, so
                // the connection opened above is always released.
                myConn.Dispose();
            }

        }
        
        /// <summary>
        /// Looks up a lottery group with procedure LGrupoLot_C and returns, through
        /// empieza_en_9007b, the value in column index 7 of the first row. With no row it sets the
        /// value to 1 and returns false. On any exception it returns false and leaves the caller's
        /// value unchanged.
        /// </summary>
        public bool lee_GrupoLoteria(string ii_grupo, ref int empieza_en_9007b) {
            Lib_BELRELOR mylb = new Lib_BELRELOR();
            string Comando = "";

            DataTable myD = new DataTable("DT01" + Lee_DTName(""));
            
            try {
                // The using block closes the connection once the table is filled; the DataTable
                // keeps the rows, so they can be read afterwards.
                using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(MyConnectionString_01)) {

                    myConn.Open();
                    // The two '?' are bound by position to compania and grupo; a null group is
                    // sent as an empty string.
                    Comando = " LGrupoLot_C ?,?";
                    OleDbCommand myCmd = myConn.CreateCommand();
                    myCmd.CommandText = Comando;
                    myCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    myCmd.Parameters.AddWithValue("@grupo", ii_grupo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = myCmd;
                    da.Fill(myD);
                }

                long ll_F = myD.Rows.Count;

                if (ll_F <= 0) {
                    empieza_en_9007b = 1;
                    return false;
                }

                // Read by position, so the procedure's column order must keep this value at index
                // 7. The unboxing cast needs an int exactly: a NULL or another numeric type
                // throws, and the method returns false.
                empieza_en_9007b = (int)myD.Rows[0][7];
            }
            catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the prepaid group assigned to station ii_estacion with procedure LGrupoPPagoDEst.
        /// It then loads that group's payout table for lottery group ii_Grupo into rr_EPago through
        /// Lee_Grupo_Pre_Pago_Detallado_N. Returns true only when both lookups succeed; no station
        /// row, a failed detail read or any exception gives false.
        /// </summary>
        public bool lee_grupo_pre_pago_auto(string ii_estacion, string ii_Grupo, ref ty_Pago rr_EPago) {
            Lib_BELRELOR mylb = new Lib_BELRELOR();
            string Comando = "";

            DataTable myD = new DataTable("DT01" + Lee_DTName(""));

            try {
                using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(MyConnectionString_01)) {

                    myConn.Open();
                    Comando = " LGrupoPPagoDEst ?,?";
                    OleDbCommand myCmd = myConn.CreateCommand();
                    myCmd.CommandText = Comando;
                    myCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    myCmd.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = myCmd;
                    da.Fill(myD);
                }
                long ll_F = myD.Rows.Count;

                if (ll_F <= 0) {
                    return false;
                }

                // Only the first row is used if the procedure returns several.
                string ls_grupo_pp = myD.Rows[0]["grupo_pre_pago_9003"].ToString().Trim();

                // Called after the first connection is closed; the detail method opens its own, so
                // only one is open at a time. rr_EPago is passed on by ref, so fields filled
                // before a failure in the detail read still reach the caller.
                if (Lee_Grupo_Pre_Pago_Detallado_N(ls_grupo_pp, ii_Grupo, ref rr_EPago) == false) {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Loads prices and payout values for one prepaid group and lottery group from procedure
        /// LGPrePagoGD_N_DP into rr_EPago. Only the first row is used, and no row returns false
        /// without touching rr_EPago. Fields are written one by one, so a failure midway leaves the
        /// earlier fields changed in the caller's object.
        /// </summary>
        public bool Lee_Grupo_Pre_Pago_Detallado_N(string ii_Grupo_PP, string ii_Grupo_Loteria, ref ty_Pago rr_EPago) {
            Lib_BELRELOR mylb = new Lib_BELRELOR();
            string Comando = "";

            DataTable myD = new DataTable("DT01" + Lee_DTName(""));

            try {
                using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(MyConnectionString_01)) {

                    myConn.Open();
                    // Three parameters bound by position: compania, prepaid group, lottery group,
                    // in that order.
                    Comando = " LGPrePagoGD_N_DP ?,?,?";
                    OleDbCommand myCmd = myConn.CreateCommand();
                    myCmd.CommandText = Comando;
                    myCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    myCmd.Parameters.AddWithValue("@grupo_pp", ii_Grupo_PP ?? "");
                    myCmd.Parameters.AddWithValue("@grupo_loteria", ii_Grupo_Loteria ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = myCmd;
                    da.Fill(myD);
                }
                long ll_F = myD.Rows.Count;
                if (ll_F <= 0) {
                    return false;
                }

                // The three text fields are copied untrimmed, unlike the text columns read
                // elsewhere in this class. A null rr_EPago fails here and is reported as false.
                rr_EPago.grupo_pre_pago_9008c = myD.Rows[0]["grupo_pre_pago_9008c"].ToString();
                rr_EPago.grupo_9008c = myD.Rows[0]["grupo_9008c"].ToString();
                rr_EPago.statu_9008c = myD.Rows[0]["statu_9008c"].ToString();
                // Each amount goes through ToString and decimal.Parse under the current culture. A
                // NULL column becomes an empty string, Parse throws, and the method returns false.
                rr_EPago.precio_quini_9008c = decimal.Parse(myD.Rows[0]["precio_quini_9008c"].ToString());
                rr_EPago.paga_quini_1p_9008c = decimal.Parse(myD.Rows[0]["paga_quini_1p_9008c"].ToString());
                rr_EPago.paga_quini_2p_9008c = decimal.Parse(myD.Rows[0]["paga_quini_2p_9008c"].ToString());
                rr_EPago.paga_quini_3p_9008c = decimal.Parse(myD.Rows[0]["paga_quini_3p_9008c"].ToString());
                rr_EPago.precio_pale_9008c = decimal.Parse(myD.Rows[0]["precio_pale_9008c"].ToString());
                rr_EPago.paga_pale_12_9008c = decimal.Parse(myD.Rows[0]["paga_pale_12_9008c"].ToString());
                rr_EPago.paga_pale_13_9008c = decimal.Parse(myD.Rows[0]["paga_pale_13_9008c"].ToString());
                rr_EPago.paga_pale_23_9008c = decimal.Parse(myD.Rows[0]["paga_pale_23_9008c"].ToString());
                rr_EPago.paga_pale_1N_9008c = decimal.Parse(myD.Rows[0]["paga_pale_1N_9008c"].ToString());
                rr_EPago.precio_pd_9008c = decimal.Parse(myD.Rows[0]["precio_pd_9008c"].ToString());
                rr_EPago.paga_pd_1N_9008c = decimal.Parse(myD.Rows[0]["paga_pd_1N_9008c"].ToString());
                rr_EPago.precio_tri_9008c = decimal.Parse(myD.Rows[0]["precio_tri_9008c"].ToString());
                rr_EPago.paga_tri_9008c = decimal.Parse(myD.Rows[0]["paga_tri_9008c"].ToString());
                rr_EPago.paga_tri_2do_12_9008c = decimal.Parse(myD.Rows[0]["paga_tri_2do_12_9008c"].ToString());
                rr_EPago.paga_tri_2do_13_9008c = decimal.Parse(myD.Rows[0]["paga_tri_2do_13_9008c"].ToString());
                rr_EPago.paga_tri_2do_23_9008c = decimal.Parse(myD.Rows[0]["paga_tri_2do_23_9008c"].ToString());
                rr_EPago.paga_tri_1N_9008c = decimal.Parse(myD.Rows[0]["paga_tri_1N_9008c"].ToString());
                rr_EPago.precio_td_9008c = decimal.Parse(myD.Rows[0]["precio_td_9008c"].ToString());
                rr_EPago.paga_td_9008c = decimal.Parse(myD.Rows[0]["paga_td_9008c"].ToString());
                rr_EPago.paga_td_2do_12_9008c = decimal.Parse(myD.Rows[0]["paga_td_2do_12_9008c"].ToString());
                rr_EPago.paga_td_2do_13_9008c = decimal.Parse(myD.Rows[0]["paga_td_2do_13_9008c"].ToString());
                rr_EPago.paga_td_2do_23_9008c = decimal.Parse(myD.Rows[0]["paga_td_2do_23_9008c"].ToString());
                rr_EPago.paga_td_1N_9008c = decimal.Parse(myD.Rows[0]["paga_td_1N_9008c"].ToString());
                rr_EPago.precio_p3c_9008c = decimal.Parse(myD.Rows[0]["precio_p3c_9008c"].ToString());
                rr_EPago.paga_p3c_9008c = decimal.Parse(myD.Rows[0]["paga_p3c_9008c"].ToString());
                rr_EPago.paga_p3c_2N_9008c = decimal.Parse(myD.Rows[0]["paga_p3c_2N_9008c"].ToString());
                rr_EPago.paga_p3c_1N_9008c = decimal.Parse(myD.Rows[0]["paga_p3c_1N_9008c"].ToString());
                rr_EPago.precio_p3d_9008c = decimal.Parse(myD.Rows[0]["precio_p3d_9008c"].ToString());
                rr_EPago.paga_p3d_9008c = decimal.Parse(myD.Rows[0]["paga_p3d_9008c"].ToString());
                rr_EPago.paga_p3d_2N_9008c = decimal.Parse(myD.Rows[0]["paga_p3d_2N_9008c"].ToString());
                rr_EPago.paga_p3d_1N_9008c = decimal.Parse(myD.Rows[0]["paga_p3d_1N_9008c"].ToString());
                rr_EPago.precio_p4c_9008c = decimal.Parse(myD.Rows[0]["precio_p4c_9008c"].ToString());
                rr_EPago.paga_p4c_1211_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_1211_9008c"].ToString());
                rr_EPago.paga_p4c_1122_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_1122_9008c"].ToString());
                rr_EPago.paga_p4c_1123_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_1123_9008c"].ToString());
                rr_EPago.paga_p4c_1234_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_1234_9008c"].ToString());
                rr_EPago.paga_p4c_1111_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_1111_9008c"].ToString());
                rr_EPago.paga_p4c_3N_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_3N_9008c"].ToString());
                rr_EPago.paga_p4c_2N_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_2N_9008c"].ToString());
                rr_EPago.paga_p4c_1N_9008c = decimal.Parse(myD.Rows[0]["paga_p4c_1N_9008c"].ToString());
                rr_EPago.precio_p4d_9008c = decimal.Parse(myD.Rows[0]["precio_p4d_9008c"].ToString());
                rr_EPago.paga_p4d_9008c = decimal.Parse(myD.Rows[0]["paga_p4d_9008c"].ToString());
                rr_EPago.paga_p4d_3N_9008c = decimal.Parse(myD.Rows[0]["paga_p4d_3N_9008c"].ToString());
                rr_EPago.paga_p4d_2N_9008c = decimal.Parse(myD.Rows[0]["paga_p4d_2N_9008c"].ToString());
                rr_EPago.paga_p4d_1N_9008c = decimal.Parse(myD.Rows[0]["paga_p4d_1N_9008c"].ToString());
                
			}
			catch (Exception)
			{
                return false;
            }
			return true;
		}

        // Busca todas las loterias del dia
        public List<ty_ELoteria> Lee_Loteria_Del_Dia_xGrupo(DateTime ii_FechaJuego, string ii_grupo) {
            // Returns the active lotteries of a group that play on the weekday of ii_FechaJuego,
            // ordered by orden_9007b and then loteria_9007. Returns null, never an empty list,
            // both when nothing matches and when an exception occurs, so callers must check for
            // null.
            string ls_Comando = "";
            
            DataTable myD = new DataTable("DT01" + Lee_DTName(""));
            List<ty_ELoteria> LELoteria = new List<ty_ELoteria>();
            ty_ELoteria rrty_01ELoteria;

            string ls_diaL = "";
            // DayOfWeek runs from Sunday=0 to Saturday=6, so adding 1 gives "1" for Sunday through
            // "7" for Saturday. Example: Wednesday is 3, so ls_dia is "4" and the dia_mier_9007
            // flag is tested.
            string ls_dia = ((int)(ii_FechaJuego.DayOfWeek + 1)).ToString();
            // Every value from 1 to 7 has a case, so ls_diaL is always set. The column name comes
            // only from these fixed strings, which lets it be joined into the SQL text while the
            // other values stay parameters.
            switch (ls_dia) {
                case "1":
                    ls_diaL = " dia_domi_9007='X' ";
                    break;
                case "2":
                    ls_diaL = " dia_lune_9007='X' ";
                    break;
                case "3":
                    ls_diaL = " dia_mart_9007='X' ";
                    break;
                case "4":
                    ls_diaL = " dia_mier_9007='X' ";
                    break;
                case "5":
                    ls_diaL = " dia_juev_9007='X' ";
                    break;
                case "6":
                    ls_diaL = " dia_vier_9007='X' ";
                    break;
                case "7":
                    ls_diaL = " dia_saba_9007='X' ";
                    break;
            }

            try {
                using (System.Data.OleDb.OleDbConnection myConn = new System.Data.OleDb.OleDbConnection(MyConnectionString_01)) {

                    myConn.Open();
                    // A lottery qualifies if dia_semana_9007 equals the day number or its flag
                    // column for that weekday is 'X'. Both the lottery row and its group row must
                    // have status 'A'. grupo is compared with LIKE, so a caller may pass a
                    // wildcard pattern.
                    ls_Comando = " select reg9007.*, reg9007b.* from reg9007, reg9007b " +
                                " where compania_9007 = compania_9007b and " +
                                " grupo_9007 = grupo_9007b and " +
                                " compania_9007 = ? and " +
                                " grupo_9007 like ? and " +
                                " statu_9007 = 'A' and " +
                                " statu_9007b = 'A' and " +
                                " ( dia_semana_9007 = ? or " +
                                ls_diaL +
                                ") " +
                                "order by orden_9007b, loteria_9007";

                    OleDbCommand myCmd = myConn.CreateCommand();
                    myCmd.CommandText = ls_Comando;
                    myCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    myCmd.Parameters.AddWithValue("@grupo", ii_grupo ?? "");
                    // Bound by position to the three '?' in the text: compania, grupo, then the
                    // day number as a string.
                    myCmd.Parameters.AddWithValue("@dia", ls_dia);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = myCmd;
                    da.Fill(myD);
                }

                long ll_F = myD.Rows.Count;
                if (ll_F <= 0) {
                    return null;
                }

                for (int f = 0; f < ll_F; f++) {
                    rrty_01ELoteria = new ty_ELoteria();
                    // Integer columns go through int.Parse of their text, and money columns are
                    // unboxed directly as decimal. A NULL in any of them throws, and the catch
                    // turns the whole result into null rather than skipping the row.
                    rrty_01ELoteria.orden_9007b = int.Parse(myD.Rows[f]["orden_9007b"].ToString());
                    rrty_01ELoteria.loteria_9007 = myD.Rows[f]["loteria_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.descr_9007 = myD.Rows[f]["descr_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.grupo_9007 = myD.Rows[f]["grupo_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.dia_semana_9007 = int.Parse(myD.Rows[f]["dia_semana_9007"].ToString());
                    rrty_01ELoteria.hora_inicio_9007 = myD.Rows[f]["hora_inicio_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.hora_cierre_9007 = myD.Rows[f]["hora_cierre_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.tipo_combinacion_9007 = myD.Rows[f]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.empieza_en_9007b = int.Parse(myD.Rows[f]["empieza_en_9007b"].ToString());
                    rrty_01ELoteria.numeros_max_9007 = int.Parse(myD.Rows[f]["numeros_max_9007"].ToString());
                    rrty_01ELoteria.cantidad_num_9007 = int.Parse(myD.Rows[f]["cantidad_num_9007"].ToString());
                    rrty_01ELoteria.num_extra_9007 = int.Parse(myD.Rows[f]["num_extra_9007"].ToString());
                    rrty_01ELoteria.repite_num_9007b = myD.Rows[f]["repite_num_9007b"].ToString().ToUpper().Trim();
                    // consorcio_a_9007b and intervalo_9007b are the two values
                    // leeNumGanadores_Jugadas_Rapidas tests when deciding whether to query a
                    // remote service for this lottery.
                    rrty_01ELoteria.consorcio_a_9007b = myD.Rows[f]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.dig_num_gana_9007b = myD.Rows[f]["dig_num_gana_9007b"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.descr_9007b = myD.Rows[f]["descr_9007b"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.intervalo_9007b = int.Parse(myD.Rows[f]["intervalo_9007b"].ToString().Trim());
                    rrty_01ELoteria.jp_cant_x_ticket_9007b = int.Parse(myD.Rows[f]["jp_cant_x_ticket_9007b"].ToString().Trim());
                    rrty_01ELoteria.jp_v_min_9007b = (decimal)myD.Rows[f]["jp_v_min_9007b"];
                    rrty_01ELoteria.jp_v_min_gratis_9007b = (decimal)myD.Rows[f]["jp_v_min_gratis_9007b"];
                    rrty_01ELoteria.seg_desp_premio_9007b = int.Parse(myD.Rows[f]["seg_desp_premio_9007b"].ToString());
                    rrty_01ELoteria.grupo_h_9007b = myD.Rows[f]["grupo_h_9007b"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_qui_9007 = myD.Rows[f]["activa_qui_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_pale_9007 = myD.Rows[f]["activa_pale_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_tri_9007 = myD.Rows[f]["activa_tri_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_td_9007 = myD.Rows[f]["activa_td_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_p3c_9007 = myD.Rows[f]["activa_p3c_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_p3d_9007 = myD.Rows[f]["activa_p3d_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_p4c_9007 = myD.Rows[f]["activa_p4c_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_p4d_9007 = myD.Rows[f]["activa_p4d_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_comb_9007 = myD.Rows[f]["activa_comb_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_pd_9007 = myD.Rows[f]["activa_pd_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_L04_9007 = myD.Rows[f]["activa_L04_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_L05_9007 = myD.Rows[f]["activa_L05_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_L06_9007 = myD.Rows[f]["activa_L06_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_L07_9007 = myD.Rows[f]["activa_L07_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_L08_9007 = myD.Rows[f]["activa_L08_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_s6_9007 = myD.Rows[f]["activa_s6_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_cc_9007 = myD.Rows[f]["activa_cc_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_jp_9007 = myD.Rows[f]["activa_jp_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_q_e_9007 = myD.Rows[f]["activa_q_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_p_e_9007 = myD.Rows[f]["activa_p_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_pd_e_9007 = myD.Rows[f]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_t_e_9007 = myD.Rows[f]["activa_t_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_td_e_9007 = myD.Rows[f]["activa_td_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_b_e_9007 = myD.Rows[f]["activa_b_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_s_e_9007 = myD.Rows[f]["activa_s_e_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_bm_9007 = myD.Rows[f]["activa_bm_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_bc_9007 = myD.Rows[f]["activa_bc_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.activa_bi_9007 = myD.Rows[f]["activa_bi_9007"].ToString().ToUpper().Trim();
                    rrty_01ELoteria.cant_max_quini_9007 = (decimal)myD.Rows[f]["cant_max_quini_9007"];
                    rrty_01ELoteria.valor_max_pale_9007 = (decimal)myD.Rows[f]["valor_max_pale_9007"];
                    rrty_01ELoteria.valor_max_pale_9007 = (decimal)myD.Rows[f]["valor_max_pale_9007"];
                    rrty_01ELoteria.valor_max_tri_9007 = (decimal)myD.Rows[f]["valor_max_tri_9007"];
                    rrty_01ELoteria.valor_max_td_9007 = (decimal)myD.Rows[f]["valor_max_td_9007"];
                    rrty_01ELoteria.valor_max_p3c_9007 = (decimal)myD.Rows[f]["valor_max_p3c_9007"];
                    rrty_01ELoteria.valor_max_p3d_9007 = (decimal)myD.Rows[f]["valor_max_p3d_9007"];
                    rrty_01ELoteria.valor_max_p4c_9007 = (decimal)myD.Rows[f]["valor_max_p4c_9007"];
                    rrty_01ELoteria.valor_max_p4d_9007 = (decimal)myD.Rows[f]["valor_max_p4d_9007"];
                    rrty_01ELoteria.valor_max_comb_9007 = (decimal)myD.Rows[f]["valor_max_comb_9007"];
                    rrty_01ELoteria.valor_max_pd_9007 = (decimal)myD.Rows[f]["valor_max_pd_9007"];
                    rrty_01ELoteria.valor_max_L04_9007 = (decimal)myD.Rows[f]["valor_max_L04_9007"];
                    rrty_01ELoteria.valor_max_L05_9007 = (decimal)myD.Rows[f]["valor_max_L05_9007"];
                    rrty_01ELoteria.valor_max_L06_9007 = (decimal)myD.Rows[f]["valor_max_L06_9007"];
                    rrty_01ELoteria.valor_max_L07_9007 = (decimal)myD.Rows[f]["valor_max_L07_9007"];
                    rrty_01ELoteria.valor_max_L08_9007 = (decimal)myD.Rows[f]["valor_max_L08_9007"];
                    rrty_01ELoteria.valor_max_s6_9007 = (decimal)myD.Rows[f]["valor_max_s6_9007"];
                    rrty_01ELoteria.valor_max_cc_9007 = (decimal)myD.Rows[f]["valor_max_cc_9007"];
                    rrty_01ELoteria.valor_max_jp_9007 = (decimal)myD.Rows[f]["valor_max_jp_9007"];
                    rrty_01ELoteria.valor_max_q_e_9007 = (decimal)myD.Rows[f]["valor_max_q_e_9007"];
                    rrty_01ELoteria.valor_max_p_e_9007 = (decimal)myD.Rows[f]["valor_max_p_e_9007"];
                    rrty_01ELoteria.valor_max_pd_e_9007 = (decimal)myD.Rows[f]["valor_max_pd_e_9007"];
                    rrty_01ELoteria.valor_max_t_e_9007 = (decimal)myD.Rows[f]["valor_max_t_e_9007"];
                    rrty_01ELoteria.valor_max_td_e_9007 = (decimal)myD.Rows[f]["valor_max_td_e_9007"];
                    rrty_01ELoteria.valor_max_b_e_9007 = (decimal)myD.Rows[f]["valor_max_b_e_9007"];
                    rrty_01ELoteria.valor_max_s_e_9007 = (decimal)myD.Rows[f]["valor_max_s_e_9007"];
                    rrty_01ELoteria.valor_max_bm_9007 = (decimal)myD.Rows[f]["valor_max_bm_9007"];
                    rrty_01ELoteria.valor_max_bc_9007 = (decimal)myD.Rows[f]["valor_max_bc_9007"];
                    rrty_01ELoteria.valor_max_bi_9007 = (decimal)myD.Rows[f]["valor_max_bi_9007"];
                    LELoteria.Add(rrty_01ELoteria);
                }
                // Reached only after every row has mapped without error.
                return LELoteria;
            }
            catch (Exception) {
            }
            // The catch keeps no detail, so a connection failure and an empty result look the same
            // to the caller.
            return null;
        }
    }
}
