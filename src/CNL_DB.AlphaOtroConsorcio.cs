/*
 * Data-access and protocol code for a lottery system: it reads per-weekday non-working hour
 * windows, asks a remote consortium service for a lottery's current draw number and jackpot, lists
 * the day's processed lotteries, and builds per-station sales summaries for a collector. It also
 * stores and rereads "alpha" frames in table TJ007 and splits pipe-delimited fields into typed
 * objects. Every database call opens its own OleDb connection from MyConnectionString_01 and
 * passes MyCompania as the first procedure argument. Replies use the frame shape
 * "@code#command#payload%", where "@00" means success and "@01" means error.
 * Lee_Datos_Del_Alpha_01 emits the same "^"-separated payload that Graba_Datos_Del_Alpha_01
 * parses.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using TELVADEX;

namespace TELVADEX 
{
    public partial class CNL_DB 
    {
        /// <summary>
        /// Returns the non-working time windows for group ii_Grupo on the weekday of ii_Fecha, with
        /// each window stamped onto ii_Fecha's calendar day. It returns null on a read error, when
        /// no rows come back, or on any exception. Rows whose start or end hour cannot be split are
        /// skipped, so the list may be shorter than the row count.
        /// </summary>
        public List<ty_EHoraLotNoTrabaja> Lee_HoraLotNoTrabaja(string ii_Grupo,DateTime ii_Fecha)
        {
            Lib_BELRELOR o_Lib_BELRELOR = new Lib_BELRELOR();
            List<ty_EHoraLotNoTrabaja> lty_EHoraLotNoTrabaja = new List<ty_EHoraLotNoTrabaja>();
            ty_EHoraLotNoTrabaja ty_EHoraLotNoTrabaja = new ty_EHoraLotNoTrabaja();
            ii_Grupo = ii_Grupo.ToString().Trim();
            string ssql = "";
            // Lee_DTName supplies a suffix so each call's DataTable gets its own name.
            string MyDate = Lee_DTName("");
            System.Data.DataTable _DataTable = new System.Data.DataTable("DT01" + MyDate);
            // Maps .NET's DayOfWeek (Sunday = 0 … Saturday = 6) to 1…7 for the procedure. A
            // Wednesday (3) becomes "4" and a Sunday becomes "1".
            string yDay = ((int)ii_Fecha.DayOfWeek + 1).ToString();
          try
          { 
                 using (System.Data.OleDb.OleDbConnection Con = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                 {
                 Con.Open();

                ssql = "exec LHoraLotNoTrabaja ?,?,?";
                System.Data.OleDb.OleDbCommand Cmd = Con.CreateCommand();
                Cmd.CommandText = ssql;
                // The values bind in order to the three "?" placeholders: company, trimmed group,
                // then weekday number.
                Pon_Parametros_OleDb(Cmd, MyCompania, ii_Grupo, yDay);

                System.Data.OleDb.OleDbDataAdapter sda = new System.Data.OleDb.OleDbDataAdapter();
               
                sda.SelectCommand = Cmd;

                bool Success = false;
                int Intentos = 0;
                
                // Retries the Fill until it succeeds. A failure is retried only while
                // busca_combinacion_string_and accepts the error message together with SLock and
                // SDeadLock; any other error returns null at once.
                do
                {
                     try{ 
                         sda.Fill(_DataTable);
                       Success = true;
                         } catch (Exception ex) {
                        string strError = ex.Message;
                          string[] sSearchFrom = { strError, SLock, SDeadLock};
                        // Intentos is still 0 on the first failure and a return happens only when
                        // it exceeds 50, so Fill runs at most 52 times.
                        if (Intentos > 50 || o_Lib_BELRELOR.busca_combinacion_string_and(sSearchFrom)==false)
                        {
                               return null;
                        }
                        Intentos += 1;
                         }
                    
                } while (Success==false);


                long ii_Reg = _DataTable.Rows.Count;
                // Callers get null both for "no windows configured" and for a failed read; they
                // cannot tell these apart from the return value alone.
                if (ii_Reg <= 0)
                {
                  return null;
                }


                string shora_ini = "";
                string shora_fin = "";
               
                string sdato = "";

                for (int i = 0 ; i<=  ii_Reg - 1; i ++ )
                {
                    // A new object is needed for each row; reusing one instance would make every
                    // list entry point to the last row's times.
                    ty_EHoraLotNoTrabaja = new ty_EHoraLotNoTrabaja();
                 
                    shora_ini = _DataTable.Rows[i]["hora_ini_9007h"].ToString().Trim();
                    shora_fin = _DataTable.Rows[i]["hora_fin_9007h"].ToString().Trim();
                    sdato = "";
                    // Div_SHora reports a parse problem by filling sdato. Any non-empty text means
                    // the row is dropped by the continue below.
                    int[] LHora_ini = o_Lib_BELRELOR.Div_SHora(shora_ini, ref sdato);
                  
                  
                    if (sdato != "")
                    {
                        continue;
                    }
                    
                    sdato = "";
                    // sdato was cleared just above, so a failure message here comes only from the
                    // end-hour parse.
                    int[] LHora_fin = o_Lib_BELRELOR.Div_SHora(shora_fin, ref sdato);
                  
                    if (sdato != "")
                    {
                        continue;
                    }


                    // The date comes from ii_Fecha and the time from the split parts [hour,
                    // minute, second]. For example, "08:30:00" yields 08:30:00 on that day.
                    // Out-of-range parts make the DateTime constructor throw, and the outer catch
                    // turns that into a null result.
                    ty_EHoraLotNoTrabaja.fecha_ini = new DateTime(ii_Fecha.Year, ii_Fecha.Month, ii_Fecha.Day, LHora_ini[0], LHora_ini[1], LHora_ini[2]);
                    ty_EHoraLotNoTrabaja.fecha_fin = new DateTime(ii_Fecha.Year, ii_Fecha.Month, ii_Fecha.Day, LHora_fin[0], LHora_fin[1], LHora_fin[2]);
                  
                    lty_EHoraLotNoTrabaja.Add(ty_EHoraLotNoTrabaja);

                }

                    return lty_EHoraLotNoTrabaja;

                }
            }
            catch (Exception ex)
            {
              
            }
               
            // Reached only from the outer catch, so any exception yields null rather than a
            // partial list.
            return null;
        }
        // Lee Si un la Loteria Existe Su NumSorteo Esta Actualizado o No
        public bool Lee_Loteria_DeOtroConsorcio(ty_ELoteria ii_ELoteria, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, ref int rr_NumSorteo, ref decimal rr_Acumulado)
        {

            // The ref outputs are reset first, so a false return always leaves -1 and 0 behind.
            rr_NumSorteo = -1;
            rr_Acumulado = 0;
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            ty_EGlobales_01GN yEGlobales_01GN = new ty_EGlobales_01GN();

            // For the aa_Consorcio_LN consortium, the draw number comes from the local
            // Grupo_Lot_Activo check. The jackpot is fixed at 0 on that path.
            if (ii_ELoteria.consorcio_a_9007b == aa_Consorcio_LN)
            {
                int iNumSorteo = 0;
                DateTime dFecha = new DateTime(1900, 1, 1);
                // If the local check fails, control falls through to the remote path below rather
                // than returning false.
                bool bExito = Grupo_Lot_Activo(ii_ELoteria.grupo_9007, ref iNumSorteo, ref dFecha);
                if (bExito)
                {
                    rr_NumSorteo = iNumSorteo;
                    rr_Acumulado = 0;
                    return true;
                }
            }

            // A lottery with an empty consortium code skips the remote query and ends with false.
            if (ii_ELoteria.consorcio_a_9007b != "")
            {
                // The consortium's settings record supplies the service URL, credentials, key and
                // station used in the request.
                yEGlobales_01GN = Busca_EGlobales_01GN(ii_ELoteria.consorcio_a_9007b, ii_LEGlobales_01GN);
                if (yEGlobales_01GN.aprobar_p_url_01GN != "")
                {


                    // Server time feeds both the request stamp and the password encoding. At
                    // 14:30:05, fhora is "143005" and ffecha ends in ".143005".
                    DateTime fFecha = Lee_Fecha_Servidor();

                    string ffecha = fFecha.ToString("yyMMdd.HHmmss");
                    string fhora = fFecha.ToString("HHmmss");

                    // The stored password is first decoded with the record's key and then
                    // re-encoded with fhora, the same time value used to encode the user name.
                    string p1 = oLib.Decodifica_Esp_P(yEGlobales_01GN.password_a_01GN, yEGlobales_01GN.key_a_01GN);
                    string p2 = oLib.Codifica_PWD_P(yEGlobales_01GN.usuario_a_01GN, fhora);
                    p1 = oLib.Codifica_PWD_P(p1, fhora);

                    // ciclo is also passed to Ejecuta_WS_CMD as its cycle identifier.
                    string ciclo = "QJM." + ffecha;
                    string SApp = "LNS";
                    // Chooses the application code sent to the service. Groups NDC, NTP, NP3, NY5
                    // and NJR use "LNSJP", and every other group, including LLR, uses "LNS".
                    switch (ii_ELoteria.grupo_9007)
                    {
                        case "LLR":
                            SApp = "LNS";
                            break;
                        case "NDC":
                            SApp = "LNSJP";
                            break;
                        case "NTP":
                            SApp = "LNSJP";
                            break;
                        case "NP3":
                            SApp = "LNSJP";
                            break;
                        case "NY5":
                            SApp = "LNSJP";
                            break;
                        case "NJR":
                            SApp = "LNSJP";
                            break;
                        default:
                            SApp = "LNS";
                            break;
                    }
                    // Request layout:
                    // 11#app#ciclo#encodedUser#encodedPassword#stamp#QJM#station#group. It is then
                    // wrapped in "@" … "%".
                    string datosTX = "11#" + SApp + "#" + ciclo + "#" + p2 + "#" + p1 + "#" + ffecha + "#QJM#" +
                        yEGlobales_01GN.estacion_a_01GN + "#" + ii_ELoteria.grupo_9007;

                    datosTX = "@" + datosTX + "%";
                    string sres = "";
                    CNL_WS oCNL_WS = new CNL_WS();
                    sres = oCNL_WS.Ejecuta_WS_CMD(yEGlobales_01GN.aprobar_p_url_01GN, datosTX, ciclo, SApp);
                    try
                    {
                        // A reply is read only if it starts with "@00" and has exactly three "#"
                        // fields. For "@00#X#1234|5000", the third field splits into "1234" and
                        // "5000", giving the draw number and jackpot. Replies shorter than three
                        // characters make Substring throw, which the empty catch absorbs.
                        if (sres.Substring(0, 3) == "@00")
                        {
                            string[] sparame00 = sres.Split('#');
                            if (sparame00.Length == 3)
                            {
                                string[] sLoterias = sparame00[2].Split('|');
                                // With one "|" part, only the draw number is set and rr_Acumulado
                                // stays 0. Any other part count leaves the draw number at -1.
                                if (sLoterias.Length == 1)
                                {
                                    rr_NumSorteo = oLib.val_qui_I(sLoterias[0]);
                                }

                                if (sLoterias.Length == 2)
                                {
                                    rr_NumSorteo = oLib.val_qui_I(sLoterias[0]);
                                    // The jackpot is read through val_qui_I, so it arrives as an
                                    // integer value stored in the decimal.
                                    rr_Acumulado =oLib.val_qui_I(sLoterias[1]);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                }
                // Success is judged only by a positive draw number, so an "@00" reply carrying 0
                // still returns false.
                if (rr_NumSorteo > 0) {
                     
                    return true;
                    
                }

                }
                
                return false;
        }
        // Lee Loterias Procesadas
        public string Lee_Loterias_Procesada(ty_EEntrada ii_EEntrada, bool ii_Directo)
        {
            string sdato = "";
            // The table name is built by Lee_DTName from "DT01".
            System.Data.DataTable _DataTable = new System.Data.DataTable(Lee_DTName("DT01"));
            string sparam = "";
            string sparam1 = ""; // a.loteria_9007+'|'+a.descr_9007+'|'+a.grupo_9007
            DateTime fecha_hoy = Lee_Fecha_Servidor();
            try
            {
                using (System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    sdato = "exec LLoteriasPro ?,?";
                    System.Data.OleDb.OleDbCommand cmd = MyConnection.CreateCommand();
                    cmd.CommandText = sdato;
                    // Only today's server date in yyyy/MM/dd form is passed, so the list always
                    // covers the current day.
                    Pon_Parametros_OleDb(cmd, MyCompania, fecha_hoy.ToString("yyyy/MM/dd"));

                    System.Data.OleDb.OleDbDataAdapter sda = new System.Data.OleDb.OleDbDataAdapter();
                   
                    sda.SelectCommand = cmd;
                   

                    sda.Fill(_DataTable);

                    long ii_Reg = _DataTable.Rows.Count;
                    // With no rows, direct mode returns an "@01" frame with a message, while
                    // indirect mode returns an empty string.
                    if (ii_Reg <= 0)
                    {
                          if (ii_Directo)
                          {
                           return "@01#LPC#No Existe Ninguna Loteria Procesada, Para El Dia%";
                          }
                          return "";
                    }

                    // Each output record has four fields: the literal "9007", then the lottery
                    // code, description and group, all upper-cased.
                    int is_Reg = 4; // Num Campos Que Pedi
                    string[] a = new string[is_Reg];
                    string sdato1 = "";
                    bool bsw = false;
                   


                    // bsw suppresses the separator in front of the very first field only, so the
                    // output does not start with "$".
                    bsw = true;


                    // Records are joined with "$" and fields with "|". For two rows, (A, Alfa, G1)
                    // and (B, Beta, G2), the result is "9007|A|ALFA|G1$9007|B|BETA|G2".
                    for (int i = 0; i <= (ii_Reg - 1); i++)
                    {
                        a = new string[is_Reg];


                        a[0] = "9007";

                        a[1] = (_DataTable.Rows[i]["loteria_9007"].ToString()).ToUpper().Trim();

                        a[2] = (_DataTable.Rows[i]["descr_9007"].ToString()).ToUpper().Trim();

                        a[3] = (_DataTable.Rows[i]["grupo_9007"].ToString()).ToUpper().Trim();

                        sparam1 = "";
                        for (int ii = 0; ii <= (is_Reg - 1); ii++)
                        {
                            sdato1 = "|";
                            if (ii == 0)
                            {
                                sdato1 = "$";
                            }


                            // bsw is true only on the first field of the first row. From then on
                            // every row's first field gets "$" and the rest get "|".
                            if (bsw)
                            {
                                bsw = false;
                                sdato1 = "";

                            }


                            sparam1 = sparam1 + sdato1 + a[ii];

                        }

                        sparam = sparam + sparam1;

                    }

                        // Only direct mode wraps the list as "@00#LPC#…%". Indirect callers
                        // receive the bare record string.
                        if(ii_Directo)
                        sparam = "@00#LPC#" + sparam + "%";
                    
                    return sparam;

                }
            }
            catch
            {
            }
            

            // Reached only after an exception; in direct mode the error code "@01" is sent.
            if (ii_Directo)
            {
              // An exception never reaches callers as such: direct mode gets this "@01" frame and
              // indirect mode gets "".
              return "@01#LPC#No Pudo Leer Las Loterias Procesadas%";
            }
            return "";
        }
        public string Lee_AlternoVentaColector(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
        string sres = "@01#RALV#No Pudo Leer Alterno Venta Responsable%";
        Lib_BELRELOR o_Lib_BELRELOR = new Lib_BELRELOR();

        string sres1 = ii_EEntrada.Usuario; // Esto Es El Usuario (Colector)
        string sres2 = ii_EEntrada.Estacion; // Estacion
        string sres3 = ii_EEntrada.Data.ToString().Trim();

        // ii_EEntrada.Data must split on "|" into exactly six fields: a number, a date, a flag, a
        // minimum amount, a total and a lottery code. Any other count returns the "incomplete
        // frame" error.
        string[] sparame00 = sres3.Split('|');
        int ii_Reg = sparame00.Length;
        if (ii_Reg != 6)
        {

            sres = "@01#RALV#La Trama No Esta Completa%";
            return sres;
        }

        // int.Parse is used directly and there is no try here, so a non-numeric first field raises
        // FormatException to the caller.
        int FalloServer = int.Parse(sparame00[0].ToString().Trim());

        string ffecha = sparame00[1].ToString().ToLower().Trim();
        bool bsw = o_Lib_BELRELOR.val_qui_B(sparame00[2]);
        decimal iMontoMin = o_Lib_BELRELOR.val_qui_D(sparame00[3]);
        decimal iTotalVenta = o_Lib_BELRELOR.val_qui_D(sparame00[4]);
        // The lottery code is upper-cased. The value "%" is passed on unchanged and makes the
        // per-station reads cover all lotteries.
        string sloteria = (sparame00[5].ToString().ToUpper().Trim());

        // The second field is read as a year-month-day date. Busca_Fecha_IF then fills dfi and
        // dff2, the start and end bounds used for every station's totals.
        DateTime dff = o_Lib_BELRELOR.Busca_Fecha_DeString(ffecha, "ymd");
        DateTime dfi = new DateTime(1900, 1, 1);
        DateTime dff2 = new DateTime(1900, 1, 1);
        o_Lib_BELRELOR.Busca_Fecha_IF(dff, ref dfi, ref dff2);

        // The user name in ii_EEntrada.Usuario identifies the collector, and its record supplies
        // responsable_0202 for the reply header.
        ty_EReg0202_E yEReg0202_Colector = Lee_Usuario_DelColector(sres1);
        if (yEReg0202_Colector == null)
        {
            sres = "@01#RALV#No Pudo Leer Responsable Desde Usuario%";
            return sres;

        }

        List<ty_EAlternoVenta> lEA = new List<ty_EAlternoVenta>();

        List<string> lstring_estaciones = Lee_Estaciones_DelColector(sres1);

        // An empty station list is an error, so a successful reply always contains at least one
        // station record.
        if (lstring_estaciones.Count <= 0)
        {
            sres = "@01#RALV#No Tiene Estaciones Asignada%";
            return sres;
        }

       

        foreach (string estacion in lstring_estaciones)
        {
            // iMontoMin is forwarded as the ii_FDec argument of the paid-ticket totals.
            ty_EAlternoVenta ty_EAlternoVenta = lee_AlternoVenta(estacion, dfi, dff2, sloteria, iMontoMin);
            ty_EAlternoVenta.estacion = estacion;
            lEA.Add(ty_EAlternoVenta);
        }

        string sresg = "";
        string sdatog = "";
        // sresg is empty before the first record and "$" afterwards, so records are "$"-separated
        // without a leading separator.
        foreach(ty_EAlternoVenta yEAlternoVenta in lEA) {
            sdatog = sdatog + sresg + Pasa_EAlternoVenta(yEAlternoVenta);
            if(sresg=="") sresg = "$";
        }

        // The header time comes from ii_Fecha, not from the date parsed out of the frame.
        string sdatof = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "#" + yEReg0202_Colector.responsable_0202 + "#" + sdatog;
            
        
            sres = "@00#RALV#" + sdatof + "%";
        return sres;
    }
        /// <summary>
        /// Fills one station's totals for the given period and lottery filter. If any read throws,
        /// the object is returned as filled so far, and the final adjustments to Gastos and
        /// PagoDepositadoEL are then skipped.
        /// </summary>
        public ty_EAlternoVenta lee_AlternoVenta(string int_Estacion, DateTime int_Fecha_I, DateTime int_Fecha_F, string int_Loteria, decimal ii_FDec)
        {
            ty_EAlternoVenta ty_EAlternoVenta = new ty_EAlternoVenta();
            try
            {
                // CantTicket receives the ticket count through the ref argument, alongside the
                // sales amount.
                ty_EAlternoVenta.Ventas = lee_TotalVentaHoy(int_Estacion, int_Fecha_I, int_Fecha_F, int_Loteria, ref ty_EAlternoVenta.CantTicket);
            
                ty_EAlternoVenta.Ganaron = lee_total_ganaron(int_Estacion, int_Fecha_I, int_Fecha_F, int_Loteria);
                // CRecarga and CBoleto likewise receive counts through ref while the amounts are
                // returned.
                ty_EAlternoVenta.Recarga = lee_total_recarga(int_Estacion, int_Fecha_I, int_Fecha_F, ref ty_EAlternoVenta.CRecarga);
                ty_EAlternoVenta.Boleto = lee_total_boleta(int_Estacion, int_Fecha_I, int_Fecha_F, ref ty_EAlternoVenta.CBoleto);
                // lee_total_gastos is reused with different type codes: "DSRE" for income, "OG"
                // for expenses and "HL" for payments to another consortium.
                ty_EAlternoVenta.Ingresos = lee_total_gastos(int_Estacion, int_Fecha_I, int_Fecha_F, "DSRE");
                ty_EAlternoVenta.Gastos = lee_total_gastos(int_Estacion, int_Fecha_I, int_Fecha_F, "OG");
                // "HO", "HT" and "HM" are paid-ticket types read through
                // lee_total_ticket_pagado_Hoy with the minimum amount ii_FDec.
                ty_EAlternoVenta.PagoOtraBanca = lee_total_ticket_pagado_Hoy(int_Estacion, int_Fecha_I, int_Fecha_F, "HO", ii_FDec);
                ty_EAlternoVenta.PagoTOtroConsorcio = lee_total_gastos(int_Estacion, int_Fecha_I, int_Fecha_F, "HL");
                ty_EAlternoVenta.PagoDepositadoEO = lee_total_ticket_pagado_Hoy(int_Estacion, int_Fecha_I, int_Fecha_F, "HT", ii_FDec);
                ty_EAlternoVenta.PagoDepositadoEL = lee_total_ticket_pagado_Hoy(int_Estacion, int_Fecha_I, int_Fecha_F, "HM", ii_FDec);

              

                // Payments made to another bank and to another consortium are added into expenses.
                // For example, OG 100, HO 20 and HL 30 give Gastos 150.
                ty_EAlternoVenta.Gastos += ty_EAlternoVenta.PagoOtraBanca;
                ty_EAlternoVenta.Gastos += ty_EAlternoVenta.PagoTOtroConsorcio;

                // PagoDepositadoEL ends up as the sum of the "HM" and "HT" amounts.
                // PagoDepositadoEO itself is not part of the serialized record.
                ty_EAlternoVenta.PagoDepositadoEL += ty_EAlternoVenta.PagoDepositadoEO;
            
            }
            catch
            {
                return ty_EAlternoVenta;
            }

              return ty_EAlternoVenta;
        }
        /// <summary>
        /// Serializes one station's totals as nine "|"-separated fields in this order: station,
        /// ticket count, sales, winners, expenses, income, top-ups, tickets, deposited payments.
        /// Decimal ToString follows the current culture, so the decimal separator depends on the
        /// thread culture.
        /// </summary>
        public string Pasa_EAlternoVenta(ty_EAlternoVenta ii_EAlternoVenta)
        {
            string sdatof = "";
            sdatof = ii_EAlternoVenta.estacion.ToString().Trim() + "|" + ii_EAlternoVenta.CantTicket.ToString().Trim() +
                   "|" + ii_EAlternoVenta.Ventas.ToString().Trim() + "|" + ii_EAlternoVenta.Ganaron.ToString().Trim() +
                   "|" + ii_EAlternoVenta.Gastos.ToString().Trim() + "|" + ii_EAlternoVenta.Ingresos.ToString().Trim() +
                   "|" + ii_EAlternoVenta.Recarga.ToString().Trim() + "|" + ii_EAlternoVenta.Boleto.ToString().Trim() +
                "|" + ii_EAlternoVenta.PagoDepositadoEL.ToString().Trim();
            return sdatof;
        }
        // lee totalVentaHoy
        public decimal lee_TotalVentaHoy(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Loteria,ref long rr_Cantidad)
        {
            // Builds a procedure call with inline quoted values. The station and lottery pass
            // through Pon_Literal_Sql, while MyCompania is inserted as is. Both dates use
            // yyyy/MM/dd HH:mm:ss.
            string sdato = "";
            
            // "%" means every lottery and selects LTVentaHoy; any other value selects the
            // per-lottery LTVentaHoyXLot.
            if (ii_Loteria != "%")
            {
                sdato = " LTVentaHoyXLot '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + Pon_Literal_Sql(ii_Loteria) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            } 
            else
            {
                sdato = " LTVentaHoy '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";                
            }


            // Ejecuta_CMD_SQL_CV returns the amount and also writes the ticket count into
            // rr_Cantidad.
            decimal idato = Ejecuta_CMD_SQL_CV(sdato,1,0,ref rr_Cantidad);

            return idato;
        }
        //Lee Total Ganadores
        public decimal lee_total_ganaron(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string int_Loteria)
        {
            string sdato = "";
            // Same "%" rule as the sales total: LReg9025XEst covers all lotteries and
            // LReg9025XEstLot covers one.
            if (int_Loteria != "%")
            {
                sdato = " LReg9025XEstLot '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + Pon_Literal_Sql(int_Loteria) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            }
            else
            {
                sdato = " LReg9025XEst '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            }

            // The amount comes from whatever Ejecuta_CMD_SQL returns for this statement.
            decimal idato = Ejecuta_CMD_SQL(sdato);
            return idato;
        }

        //Lee Total Ganadores(By Acambio)
        public decimal lee_total_ganaron_hoy_act(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {

            // Same inline-literal pattern without a lottery filter, using LTicketGanadores_CT.
            string sdato = " LTicketGanadores_CT '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal idato = Ejecuta_CMD_SQL(sdato);
            return idato;
        }
        //Lee Total venta p3
        public decimal lee_total_venta_p3(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            // Same pattern, calling LTotalVentaP3 for the station and period.
            string sdato = " LTotalVentaP3 '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal idato = Ejecuta_CMD_SQL(sdato);
            return idato;
        }
        //Lee total venta Domino
        public decimal lee_total_venta_Domino(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
             // Same pattern, calling LTotalVentaDC.
             string sdato = " LTotalVentaDC '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal idato = Ejecuta_CMD_SQL(sdato);
            return idato;
        }
        ///Lee Total Venta Loto Pool
        public decimal lee_total_venta_Loto_Pool(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            // Same pattern, calling LTotalVentaLP.
            string sdato = " LTotalVentaLP '" + MyCompania + "','" + Pon_Literal_Sql(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal idato = Ejecuta_CMD_SQL(sdato);
            return idato;
        }
        //Lee estación alpha
        public bool Lee_If_Alpha(string ii_Estacion)
        {
            Lib_BELRELOR oLib_BELRELOR = new Lib_BELRELOR();
            // The code is upper-cased and trimmed before both the empty check and the query.
            ii_Estacion = ii_Estacion.ToString().ToUpper().Trim();
            // An empty code returns false without touching the database.
            if (ii_Estacion == "")
            {
                return false;
            }

            string ssql = "";
            System.Data.DataTable _DataTable = new System.Data.DataTable(Lee_DTName("DT01"));
          try
          { 
                 using (System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                 {
               
                 MyConnection.Open();

                // The station counts as alpha exactly when LAlpha returns at least one row for the
                // company and code.
                ssql = " exec LAlpha ?,?";
                System.Data.OleDb.OleDbCommand cmd = MyConnection.CreateCommand();
                cmd.CommandText = ssql;
                Pon_Parametros_OleDb(cmd, MyCompania, ii_Estacion);

                System.Data.OleDb.OleDbDataAdapter sda = new System.Data.OleDb.OleDbDataAdapter();
               
                sda.SelectCommand = cmd; 
                sda.Fill(_DataTable);

                long ii_Reg = _DataTable.Rows.Count;
                if (ii_Reg <= 0)
                {
                    return false;
                }

                return true;
                }


            }
            catch(Exception ex) {
                
            }
            // Reached only after an exception, so any failure to query reads as "not alpha".
            return false;
        }
        /// <summary>
        /// Graba Datos En Estación Alpha LGAP - LTJ007 - ASPN
        /// </summary>
        public string Graba_Datos_Del_Alpha_01(string ii_Grupo_Lot, string ii_Tipo, string ii_Trama_Temp)
        {
        // Stores an alpha frame for a lottery group in TJ007. It tries an update first and inserts
        // when no row changed, all inside one transaction. It returns "@00# OK %" on commit, or an
        // "@01#type#MESSAGE%" frame (message upper-cased) after rolling back.
        string ssql = "";
        long nRows = 0;

        ii_Grupo_Lot = ii_Grupo_Lot.ToUpper().Trim();
        // The frame is upper-cased before parsing, so the stored fields are upper-case too.
        ii_Trama_Temp = ii_Trama_Temp.ToUpper().Trim();

        string sresP = "@01#" + ii_Tipo + " #Error En Parametro Desde La WS %";

        string[] Lparame00 = null;
        string[] Lparame01 = null;
        string sprogra = "LGAP";
        string sdato = ii_Trama_Temp;

        // Only success frames are stored. Anything not starting with "@00" returns the
        // parameter-error frame.
        if (!ii_Trama_Temp.StartsWith("@00", StringComparison.Ordinal))
        {
            return sresP;
        }

        // Expected shape: "@00#type#f0^f1^f2^f3[^f4]%". For example, "@00#LGA#A^B|9^C^D^E%" gives
        // the five fields A, B|9, C, D and E.
        Lparame00 = ii_Trama_Temp.Split('#');
        if (Lparame00.Length != 3)
            return sresP;

        string sparame01 = Lparame00[2].ToString().Trim();

        // Drops the final character, the closing "%" in frames shaped like the ones
        // Lee_Datos_Del_Alpha_01 builds. An empty third field makes Substring throw outside any
        // try.
        sparame01 = sparame01.Substring(0, sparame01.Length - 1);
        Lparame01 = sparame01.Split('^');
        // Exactly four or five "^" fields are accepted.
        if (Lparame01.Length != 5 && Lparame01.Length != 4)
            return sresP;

        try
        {


            using (System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
            {


            try
            {
                       
                        MyConnection.Open();

                        // The update and the possible insert share this transaction, so a failure
                        // in either one rolls back both.
                        System.Data.OleDb.OleDbTransaction myTrans = MyConnection.BeginTransaction();
                        System.Data.OleDb.OleDbCommand cmd = MyConnection.CreateCommand();
                        cmd.Transaction = myTrans;

                    try
                    {

                        bool bsw = false;
                        object[] sparams = null;
                        // LGAP = Aun Falta Por Graba
                        if (ii_Tipo.ToUpper().Trim() == "LGAP")
                        {
                            // LGAP always uses the four-field update, even when a fifth field is
                            // present.
                            bsw = true;
                            ssql = " UTJ007_4 ?,?,?,?,?,?";
                            sparams = new object[] { MyCompania, ii_Grupo_Lot, Lparame01[0], Lparame01[1], Lparame01[2], Lparame01[3] };
                        }
                        // LGA Viene De La WS Indicando Que Uno De Los Ciclo De Loteria No Se Grabo
                        if (Lparame01.Length == 4)
                        {
                            // A four-field payload also uses UTJ007_4, whatever the type.
                            bsw = true;
                            ssql = " UTJ007_4 ?,?,?,?,?,?";
                            sparams = new object[] { MyCompania, ii_Grupo_Lot, Lparame01[0], Lparame01[1], Lparame01[2], Lparame01[3] };
                        }

                        // Only a five-field payload with a type other than LGAP uses the
                        // five-field update UTJ007_5.
                        if (Lparame01.Length == 5 && ii_Tipo.ToUpper().Trim() != "LGAP")
                        {
                            bsw = true;
                            ssql = " UTJ007_5 ?,?,?,?,?,?,?";
                            sparams = new object[] { MyCompania, ii_Grupo_Lot, Lparame01[0], Lparame01[1], Lparame01[2], Lparame01[3], Lparame01[4] };
                        }

                        if (bsw==false)
                            return sresP;

                        

                        // The update is retried under the same SLock/SDeadLock check as the reads,
                        // for at most 52 attempts. Any other error rolls back and returns an "@01"
                        // frame at once.
                        int Intentos = 0;
                        bool Success = false;
                        do
                        {
                            nRows = 0;
                            Success = false;
                            try
                            {
                                cmd.CommandText = ssql;
                                Pon_Parametros_OleDb(cmd, sparams);
                                nRows = cmd.ExecuteNonQuery();
                                Success = true;
                            }
                            catch (Exception ex)
                            {
                                string strError = ex.Message;
                                string[] sSearchFrom = { strError, SLock, SDeadLock };
                                if (Intentos > 50 || new Lib_BELRELOR().busca_combinacion_string_and(sSearchFrom)==false)
                                {
                                    try
                                    {
                                        myTrans.Rollback();
                                    }
                                    catch (Exception e01)
                                    {
                                    }
                                    return "@01#" + ii_Tipo + "#" + ex.Message.ToString().ToUpper().Trim() + "%";
                                }
                                Intentos += 1;
                            }
                        } while (Success == false);

                       

                        // Zero affected rows means no row exists yet for the group, so the record
                        // is inserted with all five fields.
                        if (nRows <= 0)
                        {


                                // The insert always reads Lparame01[4]; if that throws, the outer
                                // catch rolls back and returns "@01".
                                ssql = " ITJ007 ?,?,?,?,?,?,?";
                                sparams = new object[] { MyCompania, ii_Grupo_Lot, Lparame01[0], Lparame01[1], Lparame01[2], Lparame01[3], Lparame01[4] };
                                Intentos = 0;
                                Success = false;
                                do
                                {
                                    nRows = 0;
                                    Success = false;
                                    try
                                    {
                                        cmd.CommandText = ssql;
                                        Pon_Parametros_OleDb(cmd, sparams);
                                        nRows = cmd.ExecuteNonQuery();
                                        Success = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        string strError = ex.Message;
                                        string[] sSearchFrom = { strError, SLock, SDeadLock };
                                        // The insert gets a tighter limit: Intentos must exceed 2
                                        // to stop, so at most 4 attempts.
                                        if (Intentos > 2 || new Lib_BELRELOR().busca_combinacion_string_and(sSearchFrom) == false)
                                        {
                                            try
                                            {
                                                myTrans.Rollback();
                                            }
                                            catch (Exception e01)
                                            {
                                            }
                                            return "@01#" + ii_Tipo + "#" + ex.Message.ToString().ToUpper().Trim() + "%";
                                        }
                                        Intentos += 1;
                                    }
                                } while (Success == false);

                            }

                            // Commit happens only after the update, or the update plus insert, has
                            // succeeded.
                            myTrans.Commit();


                            return "@00# OK %";

                     
                    }
                    catch (Exception ex)
                    {

                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception e01)
                        {
                        }
                        // Exceptions outside the retry loops, such as opening the transaction or a
                        // commit failure, also end with a rollback attempt and an "@01" frame.
                        return "@01#" + ii_Tipo + "#" + ex.Message.ToString().ToUpper().Trim() + "%";

                    }

                }

                catch (Exception ex)
                {
                        return "@01#" + ii_Tipo + "#" + ex.Message.ToString().ToUpper().Trim() + "%";

                }

                }

        }
        catch (Exception ex)
            {
            return "@01#" + ii_Tipo + "#" + ex.Message.ToString().ToUpper().Trim() + "%";

            }

        }
        //Lee Datos de la estación Alpha
        public string Lee_Datos_Del_Alpha_01(DateTime ii_Fecha, string ii_Grupo, string ii_Tipo)
        {
            // Reads the stored alpha frame for a group and rebuilds it as an "@00" reply, with the
            // remaining countdown adjusted for time elapsed since it was saved. It returns "" when
            // the read fails, when no row exists, or on any error.
            string ssql = "";
            System.Data.DataTable _DataTable = new System.Data.DataTable(Lee_DTName("DT01"));
            long nRows = 0;
            ii_Grupo = ii_Grupo.ToString().Trim();
       
        ssql = " LTJ007 ?,?";

        try
        {


            using (System.Data.OleDb.OleDbConnection MyConnection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
            {


            try
            {
                        
                        MyConnection.Open();
                        System.Data.OleDb.OleDbCommand cmd = MyConnection.CreateCommand();
                        
                        cmd.CommandText = ssql;
                        Pon_Parametros_OleDb(cmd, MyCompania, ii_Grupo);
                        System.Data.OleDb.OleDbDataAdapter sda = new System.Data.OleDb.OleDbDataAdapter();
                       
                        sda.SelectCommand = cmd;
                       
                        // The DataTable keeps its rows after the using block closes the
                        // connection, which is why the reading below can happen outside it.
                        sda.Fill(_DataTable);

                    }


                    catch (Exception ex)
                    {


                        return "";

                    }

                }

            try
            {
                    nRows = _DataTable.Rows.Count;
                    if (nRows <= 0)
                    {
                        return "";
                    }

                    
                    int i = 0;
                  
                    // Only the first row is used. fecha_tj007 is cast directly to DateTime, so a
                    // NULL value throws and yields "".
                    DateTime fechaAlpha = ((DateTime)(_DataTable.Rows[i]["fecha_tj007"]));

                    string MyParam00 = _DataTable.Rows[i]["trama_0_tj007"].ToString().Trim();
                    string MyParam01 = _DataTable.Rows[i]["trama_1_tj007"].ToString().Trim();
                    string MyParam02 = _DataTable.Rows[i]["trama_2_tj007"].ToString().Trim();
                    string MyParam03 = _DataTable.Rows[i]["trama_3_tj007"].ToString().Trim();
                    string MyParam04 = _DataTable.Rows[i]["trama_4_tj007"].ToString().Trim();

                    // trama_1 is expected as "text|seconds". Any other shape leaves the countdown
                    // at 0.
                    string[] sMyParam01 = MyParam01.Split('|');

                    long Lproximo = 0;
                    if (sMyParam01.Length == 2)
                    {
                        try
                        {
                            Lproximo = long.Parse(sMyParam01[1]);
                        }
                        catch
                        {
                            Lproximo = 0;
                        }
                    }

                    if (Lproximo < 0) Lproximo = 0;
                    // A positive countdown is reduced by the difference Dif_En_Fecha reports in
                    // "S" between ii_Fecha and the stored time, and floored at 0.
                    if (Lproximo > 0)
                    {
                        long ctiempoAlpha = new Lib_BELRELOR().Dif_En_Fecha(ii_Fecha, fechaAlpha, "S");
                        Lproximo -= ctiempoAlpha;
                        if (Lproximo < 0) Lproximo = 0;
                    }

                    // A fixed 4 is always added. For example, 30 stored minus 10 elapsed gives 20,
                    // returned as 24, and an expired countdown returns 4.
                    Lproximo = Lproximo + 4;


                    // Output: "@00#type#t0^t1text|countdown^t2^t3^last%", matching the field
                    // layout Graba_Datos_Del_Alpha_01 parses.
                    string sresGen = "@00#" + ii_Tipo + "#" + MyParam00 + "^" + sMyParam01[0] + "|" + Lproximo.ToString() + "^" + MyParam02 + "^" + MyParam03;
                    // The comparison is case-sensitive: only exactly "LGA" gets the stored
                    // trama_4; every other type gets the literal "msg".
                    if (ii_Tipo == "LGA")
                        sresGen = sresGen + "^" + MyParam04;
                    else
                        sresGen = sresGen + "^msg";

                    sresGen = sresGen + "%";
                    return sresGen;


                }
                catch (Exception ex)
                {

                    return "";

                }
            


            }
            catch (Exception ex)
            {

            }

            return "";


        }
        //Split Frio|Caliente|Tibio|T1
        public ty_NumCalFrio CalFrio_Split(string ii_parame00)
        {
            // Requires exactly 13 "|" fields. Otherwise the object is returned with default
            // values.
            ty_NumCalFrio lyNumCalFrio = new ty_NumCalFrio();
            string sparame00 = ii_parame00.Trim();
            string[] Lparame00 = sparame00.Split('|');
            if (Lparame00.Length != 13)
            {
                return lyNumCalFrio;
            }

            // Field 0 is skipped. Fields 1–6 fill C01–C06 and fields 7–12 fill F01–F06. int.Parse
            // throws on non-numeric text and is not caught here.
            lyNumCalFrio.C01 = int.Parse(Lparame00[01]);
            lyNumCalFrio.C02 = int.Parse(Lparame00[02]);
            lyNumCalFrio.C03 = int.Parse(Lparame00[03]);
            lyNumCalFrio.C04 = int.Parse(Lparame00[04]);
            lyNumCalFrio.C05 = int.Parse(Lparame00[05]);
            lyNumCalFrio.C06 = int.Parse(Lparame00[06]);

            lyNumCalFrio.F01 = int.Parse(Lparame00[07]);
            lyNumCalFrio.F02 = int.Parse(Lparame00[08]);
            lyNumCalFrio.F03 = int.Parse(Lparame00[09]);
            lyNumCalFrio.F04 = int.Parse(Lparame00[10]);
            lyNumCalFrio.F05 = int.Parse(Lparame00[11]);
            lyNumCalFrio.F06 = int.Parse(Lparame00[12]);



            return lyNumCalFrio;
        }
        //Split sorteo
        public long FProximo_Split(string ii_parame00)
        {
            long dfp = 0;
            string[] Lparame00 = { "", "", "" };
            string sparame00 = ii_parame00.Trim();
            string[] Lsproxy = sparame00.Split('|');
            // Returns -1 unless the input has exactly two "|" fields.
            if (Lsproxy.Length != 2)
            {
                return -1;
            }

            // The second field is converted with val_qui_L; the first field is ignored.
            dfp = new Lib_BELRELOR().val_qui_L(Lsproxy[1]);
            return dfp;
        }
        //Split sorteo
        public List<ty_U06Sorteo> U06Sorteo_Split(string[] ii_parame00)
        {
            List<ty_U06Sorteo> lU06Sorteo = new List<ty_U06Sorteo>();
           
            // Each array entry is one draw record, and entries that do not have seven "|" fields
            // are silently skipped.
            foreach (string sregGen in ii_parame00)
            {
                ty_U06Sorteo U06Sorteo = new ty_U06Sorteo();
                string[] sparame00 = sregGen.Split('|');
                if (sparame00.Length == 7)
                {
                    // Field 0 is ignored. Then come the draw number, the date kept as text, and
                    // four prize numbers. A non-numeric value throws out of the whole method.
                    U06Sorteo.sorteo_9021 = long.Parse(sparame00[1]);
                    U06Sorteo.SFecha = sparame00[2].ToString().Trim();
                    U06Sorteo.premio_01_9021 = int.Parse(sparame00[3].ToString().Trim());
                    U06Sorteo.premio_02_9021 = int.Parse(sparame00[4].ToString().Trim());
                    U06Sorteo.premio_03_9021 = int.Parse(sparame00[5].ToString().Trim());
                    U06Sorteo.premio_04_9021 = int.Parse(sparame00[6].ToString().Trim());
                    lU06Sorteo.Add(U06Sorteo);
                }
            }
            return lU06Sorteo;
        }
        //Split AcumJP
        public decimal AcumJP_Split(string ii_parame00)
        {
            decimal sw = 0;
            sw = 0;
            string sparame00 = ii_parame00.Trim();
            string[] Lparame00 = sparame00.Split('|');
            // Returns 0 unless there are exactly two "|" fields.
            if (Lparame00.Length != 2)
            {
                return System.Decimal.Zero;
            }

            // decimal.Parse uses the current culture and throws on invalid text.
            sw = decimal.Parse(Lparame00[1]);
            return sw;
        }
        // Split Pago
        public ty_Pago Pago_Split(string ii_parame00)
        {
            ty_Pago ty_Pago = new ty_Pago();
            string sparame00 = ii_parame00.Trim();
            string[] Lparame00 = sparame00.Split('|');
            // Requires exactly 13 fields. Otherwise an unset ty_Pago is returned.
            if (Lparame00.Length != 13)
            {
                return ty_Pago;
            }

            // Field 0 is skipped. Fields 1–3 are the quiniela payouts, 4–7 the pale payouts and
            // 8–12 the tripleta payouts, each parsed with decimal.Parse.
            ty_Pago.paga_quini_1p_9008c = decimal.Parse(Lparame00[01]);
            ty_Pago.paga_quini_2p_9008c = decimal.Parse(Lparame00[02]);
            ty_Pago.paga_quini_3p_9008c = decimal.Parse(Lparame00[03]);

            ty_Pago.paga_pale_12_9008c = decimal.Parse(Lparame00[04]);
            ty_Pago.paga_pale_13_9008c = decimal.Parse(Lparame00[05]);
            ty_Pago.paga_pale_23_9008c = decimal.Parse(Lparame00[06]);
            ty_Pago.paga_pale_1N_9008c = decimal.Parse(Lparame00[07]);

            ty_Pago.paga_tri_9008c = decimal.Parse(Lparame00[08]);
            ty_Pago.paga_tri_2do_12_9008c = decimal.Parse(Lparame00[09]);
            ty_Pago.paga_tri_2do_13_9008c = decimal.Parse(Lparame00[10]);
            ty_Pago.paga_tri_2do_23_9008c = decimal.Parse(Lparame00[11]);
            ty_Pago.paga_tri_1N_9008c = decimal.Parse(Lparame00[12]);

            return ty_Pago;
        }

        // Msg -- SP_9007msg 'LD_LNG' ,'LNS'
        public bool Msg_Split(string ii_MyDB, string ii_parame00)
        {
             
            string sres1 = "";
            string sparame00 = ii_parame00.Trim();
            string[] Lparame00 = sparame00.Split('|');
            // Only a five-field message is accepted. Any other count returns false.
            if (Lparame00.Length != 5)
            {
               return false;
            }

            string sdatof = Lparame00[1].ToString().Trim();
            string ffecha = Lparame00[2].ToString().Trim();    // AAAAMMDDHHMMSS
            string stipo =Lparame00[3].ToString().ToUpper().Trim();     // ALT-LOT-LRx
            string sglot =Lparame00[4].ToString().ToUpper().Trim();

            // Type matching ignores case. Every type except "alt" is acknowledged with true and
            // nothing else is done.
            if (stipo.ToString().Trim().ToLower() != "alt")
            {
                return true;
            
            }

            // The date field is parsed from yyyyMMddHHmmss text.
            DateTime datefecha = new Lib_BELRELOR().Busca_Fecha_yyyyMMddHHmmss(ffecha);


            int MyGlot = 0;
            int MyJpot = 0;
            bool bschSp = Lee_Sorteo_Loteria_DeOtroConsorcio_XGrupo(ii_MyDB, sglot);

            // Release is sent only when actualiza_lectura_general_MSG_I reports success. The
            // original date text ffecha, not the parsed DateTime, is what gets forwarded.
            if (actualiza_lectura_general_MSG_I(datefecha, stipo, sglot, ref sres1) == true)
                {
                    Libera_MSG_OtroConsorcio(ii_MyDB, sglot, ffecha);
                }

            // Any well-formed message returns true, whether or not the update or the release
            // worked.
            return true;
        }
        
        //Libera_MSG de Otro Consorcio
        public string Libera_MSG_OtroConsorcio(string ii_MyDB, string ii_GrupoLot,string ii_Fecha)
        {

            // Sends a "PMS" command for a lottery group to its consortium's service. It returns ""
            // on an "@00" reply, and otherwise returns the raw reply: "@01" errors, "EE…" replies,
            // or anything else.
            Lib_BELRELOR o_Lib_BELRELOR = new Lib_BELRELOR();
            string iSorteo = "01";
            string s_comando = "PMS";
            // This request is stamped with local DateTime.Now, whereas Lee_Loteria_DeOtroConsorcio
            // uses Lee_Fecha_Servidor.
            DateTime DateNow = DateTime.Now;
            string sagenda = "";
            sagenda = DateNow.ToString("yyyy/MM/dd HH:mm:ss");
            // Millisecond precision ("fff") makes the ticket id differ between calls made in the
            // same second.
            string sciclo = DateNow.ToString("yyMMddHHmmssfff");
            string shora = DateNow.ToString("HHmmss");
            // The settings record is looked up by lottery group in the database named by ii_MyDB,
            // and it provides the URL, credentials, station and consortium prefix.
            ty_EGlobales_01GN yEGlobales_01GN = Lee_01GN_XGrupoLot_odb_pg(ii_GrupoLot, ii_MyDB);
            string p1 = o_Lib_BELRELOR.Decodifica_Esp_P(yEGlobales_01GN.password_a_01GN, yEGlobales_01GN.key_a_01GN);
            string p2 = o_Lib_BELRELOR.Codifica_PWD_P(yEGlobales_01GN.usuario_a_01GN, shora);
            // Same credential encoding as the draw-number query: the decoded password and the user
            // name are both encoded with the HHmmss value.
            p1 = o_Lib_BELRELOR.Codifica_PWD_P(p1, shora);

            string ticketEsp = yEGlobales_01GN.consorcio_a_01GN + sciclo;

            // Request layout:
            // 01#PMS#ticket#encodedUser#encodedPassword#stamp#company#station#messageDate, then
            // wrapped in "@" … "%".
            string t_Inf = iSorteo + "#" + s_comando + "#" + ticketEsp + "#" + p2 + "#" + p1 +
                "#" + DateNow.ToString("yyMMdd.HHmmss") + "#" + MyCompania + "#" + yEGlobales_01GN.estacion_a_01GN + "#" + ii_Fecha;

            t_Inf = "@" + t_Inf + "%";

            string _sres = new CNL_WS().Ejecuta_WS_CMD(yEGlobales_01GN.aprobar_p_url_01GN, t_Inf, ticketEsp,s_comando);
            string strError = "No Pudo Leer En El Suplidor De Loteria";

            // The reply must be at least three characters long, because Substring(0,3) throws on
            // anything shorter.
            if (_sres.Substring(0,3) == "@01")
            {
                return _sres;
            }

            if (_sres.Substring(0, 2) == "EE")
            {

                strError = _sres;
                return _sres;
            }

                // Any reply that is not "@00", "@01" or "EE…" is also passed back unchanged, so
                // only "" means success.
                if (_sres.Substring(0, 3) != "@00")
                    return _sres;

                return "";

        }

        /// <summary>
        /// Turns null into "" and doubles each single quote so the value can sit inside a '…' SQL
        /// literal. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string Pon_Literal_Sql(string ii_Valor)
        {
            return (ii_Valor ?? "").Replace("'", "''");
        }

        private static void Pon_Parametros_OleDb(System.Data.OleDb.OleDbCommand ii_Cmd, params object[] ii_Valores)
        {
            // Clearing first matters because the same command object is reused for the update and
            // then the insert in Graba_Datos_Del_Alpha_01.
            ii_Cmd.Parameters.Clear();
            for (int i = 0; i < ii_Valores.Length; i++)
            {
                // OleDb binds "?" placeholders by position, so the order of values must match the
                // procedure's argument order; the "@p" names only label them. A null value is sent
                // as "".
                ii_Cmd.Parameters.AddWithValue("@p" + i.ToString(), ii_Valores[i] ?? "");
            }
        }

    }
}
