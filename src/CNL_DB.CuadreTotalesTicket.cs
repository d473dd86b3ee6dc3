/*
 * Reads ticket and cash-closing totals for one station of the company in MyCompania by running
 * stored procedures through OleDb. Each call string puts its arguments in quoted literals, escaped
 * by Txt_SQL, with dates written as "yyyy/MM/dd HH:mm:ss". Most methods open their own connection
 * on MyConnectionString_01, fill a DataTable named through Lee_DTName and read the first row. The
 * paid-ticket method instead sums over all rows, and two methods hand their call to
 * Ejecuta_CMD_SQL. Failures are reported in different ways: some methods return -1, some return 0
 * or partial values, and lee_Pago_Ticket_XNT rethrows.
 */
using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.Sql;
using System.Data.OleDb;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Sums the paid tickets of a station between two dates into four ref outputs: the ticket
        /// count, the amount paid, the payment commission and the tax on that commission. All four
        /// are reset to zero first, so an empty result or a failed connection also leaves them at
        /// zero. A failure partway through the rows leaves the sums of the rows read before it.
        /// </summary>
        public void lee_total_ticket_pagado_periodo_Local(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec, ref Int64 rr_Cantidad, ref Decimal rr_Pago, ref Decimal rr_Comision_Pago, ref Decimal rr_ImpSobreComiPago)
        {
            rr_Cantidad = 0;
            rr_Pago = 0;
            rr_Comision_Pago = 0;
            rr_ImpSobreComiPago = 0;

            Decimal vv_Tot_Pago = 0;
            Decimal vRResta;
            Decimal vvTotalVend = 0;

            Decimal vPorcep;
            Decimal vImpComiPagop;
            Decimal vImpVentap;
            Decimal vImpSobreComiPago;
            Decimal vvImpComip = 0;

            Decimal vv_TotalCom = 0;
            Decimal vv_TotalVenta;

            ty_ETicket_G vOT;
            string mMostrarE = "D";

            // mMostrarE changes from "D" to "E" when ii_Work_Con_900 is set.
            if (ii_Work_Con_900)
            {
                mMostrarE = "E";
            }

            String sql_String;
            sql_String = "";

            String psprocedure = "LReg9017_PL ";
            // Group 18 uses the special procedure. Every other group value uses the plain one, and
            // both get the same four arguments.
            if (ii_GBanca == 18)
            {
                psprocedure = "LReg9017_PL_Esp ";
            }

            // A '/' in a custom .NET date format stands for the current culture's date separator,
            // so the text sent follows the thread culture.
            sql_String = psprocedure + "'" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";

            DataTable lMyLReg9017_PL = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLReg9017_PL);
                        // One row per paid ticket. The row count becomes rr_Cantidad even if some
                        // rows later fail to parse.
                        Int64 ltickets = lMyLReg9017_PL.Rows.Count;
                        if (ltickets == 0)
                        {
                            return;
                        }


                        rr_Cantidad = ltickets;

                        vv_TotalVenta = 0;
                        Int32 i = 0;

                        while (i < ltickets)
                        {
                            // Reset for each row, so a row whose paid value fails to parse adds
                            // nothing to the paid total.
                            vvTotalVend = 0;
                            try
                            {
                                // Decimal.Parse uses the current culture. If a later column fails
                                // after this one parsed, the paid value is still counted but the
                                // row's percentages fall to zero.
                                vvTotalVend = Decimal.Parse(lMyLReg9017_PL.Rows[i]["valor_ganado_9017"].ToString().Trim());
                                vPorcep = Decimal.Parse(lMyLReg9017_PL.Rows[i]["porce_pago_9007e"].ToString().Trim());
                                vImpComiPagop = Decimal.Parse(lMyLReg9017_PL.Rows[i]["imp_comi_pago_9007e"].ToString().Trim());
                            }
                            catch (Exception e8) { vPorcep = 0; vImpComiPagop = 0; }

                            // The divisor stays 1 unless ii_Work_Con_900 is set.
                            vRResta = 1;
                            if (ii_Work_Con_900 == true)
                            {
                                try
                            {
                                    vRResta = Decimal.Parse(lMyLReg9017_PL.Rows[i]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception e8) { vRResta = 0; }
                                // A zero, negative or unreadable valor_L08_9011 gives a divisor of
                                // 1. Otherwise it is scaled down by ii_FDec, for example 500 with
                                // ii_FDec 100 gives 5. An ii_FDec of zero throws here, which ends
                                // the loop through the outer catch.
                                if (vRResta <= 0)
                                    vRResta = 1;
                                else
                                    vRResta = vRResta / ii_FDec;
                            }

                            vv_Tot_Pago = vv_Tot_Pago + vvTotalVend;

                            // The commission is the paid value times its percentage. For example,
                            // 200 paid at porce_pago 5 gives 10.
                            vImpVentap    = vvTotalVend * (vPorcep / 100);
                            vv_TotalCom = vv_TotalCom + vImpVentap;

                            // The tax is a percentage of the commission, not of the paid value.
                            // Continuing the example, 10 at imp_comi_pago 18 gives 1.8.
                            vImpSobreComiPago = vImpVentap * (vImpComiPagop / 100);
                            vvImpComip = vvImpComip + vImpSobreComiPago;

                            // With a divisor of 5, a paid value of 200 adds 40 here.
                            vvTotalVend = vvTotalVend / vRResta;
                            vv_TotalVenta = vv_TotalVenta + vvTotalVend;
                            i++;
                        }
                    }
                    catch (Exception)
                    {
                        vv_TotalVenta = -1;
                    }
                }
            }
            catch (Exception) { vv_TotalVenta = -1; }

            // These copies also run after a caught failure, so the outputs then hold the sums of
            // the rows handled before the error.
            if (rr_Pago == 0)
                rr_Pago = vv_Tot_Pago;

            if (rr_Comision_Pago == 0)
                rr_Comision_Pago = vv_TotalCom;

            if (rr_ImpSobreComiPago == 0)
                rr_ImpSobreComiPago = vvImpComip;

        }

        /// <summary>
        /// Looks up where a ticket was paid. It returns true only when a row comes back, and the
        /// station, sequence and document are then taken from the first row, trimmed and in upper
        /// case. On false all three are empty strings. A failed connection or query throws, so it is
        /// not taken for an unpaid ticket.
        /// </summary>
        public bool lee_Pago_Ticket_XNT(string ii_Estacion, string ii_Sec_Ticket, string ii_Doc_Ticket, ref string rr_estacion_P, ref string ii_Secuencia_P, ref string ii_Documento_P)
        {
            rr_estacion_P = "";
            ii_Secuencia_P = "";
            ii_Documento_P = "";
            String sql_String;
            sql_String = "";
            // Sends four quoted arguments in this order: company, station, ticket sequence and
            // ticket document.
            sql_String = " LReg9017_NT '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                   "','" + Txt_SQL(ii_Sec_Ticket) +
                                   "','" + Txt_SQL(ii_Doc_Ticket) +
                                   "'";

            DataTable lMyLPagos = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLPagos);
                        Int64 ltd = lMyLPagos.Rows.Count;
                        if (ltd == 0)
                        {
                            return false;
                        }

                        Int32 i = 0;
                        rr_estacion_P = lMyLPagos.Rows[i]["estacion_9017"].ToString().Trim().ToUpper();
                        ii_Secuencia_P = lMyLPagos.Rows[i]["sec_pago_9017"].ToString().Trim().ToUpper();
                        ii_Documento_P = lMyLPagos.Rows[i]["doc_pago_9017"].ToString().Trim().ToUpper();

                        return true;

                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            catch (Exception) { throw; }

            return false;
        }


        /// <summary>
        /// Returns the cash balance at a closing for a station and date, using the procedure in
        /// mode 'A'. The result is v_en_caja minus v_recibido. When dia_a_p_9037 reads "A", the
        /// day's expenses are added and the day's sales are taken off. Returns 0 when no row comes
        /// back, when the query fails or when any column fails to parse.
        /// </summary>
        public Decimal lee_ValorCajaAlCorte_9037_ante(string ii_Estacion, DateTime ii_Fecha, Boolean ii_PuedeUsarAltFViejo, ref Decimal rr_ticket_x_pagar_9037)
        {
            Decimal vv_TotalVenta = 0;
            rr_ticket_x_pagar_9037 = 0;
            String sql_String;

            // The date is sent as a single timestamp, not a range. The last argument selects mode
            // 'A', while the sibling method sends 'I'.
            sql_String = " LReg9037 '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                   "','" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                   "','A'";
            Decimal vvv_PuedeSumarDiaP = 0;

            DataTable lMyLReg9037 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLReg9037);
                        Int64 ltickets = lMyLReg9037.Rows.Count;
                        if (ltickets == 0)
                        {
                            return 0;
                        }
                        Int32 i = 0;

                        try
                        {
                            // Every value is parsed before any branch is chosen. A bad value in
                            // any of these columns therefore sends control to the catch and gives
                            // 0, even in a formula that does not use that column.
                            Decimal lv_en_caja_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["v_en_caja_9037"].ToString().Trim());
                            Decimal lv_recibido_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["v_recibido_9037"].ToString().Trim());
                            vv_TotalVenta = lv_en_caja_9037 - lv_recibido_9037;

                            String ladiap_9037 = lMyLReg9037.Rows[i]["dia_a_p_9037"].ToString().ToUpper().Trim();
                            // Set before the later columns are parsed. If one of those fails, this
                            // ref output keeps its value while the method returns 0.
                            rr_ticket_x_pagar_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["ticket_x_pagar_9037"].ToString().Trim());

                            Decimal lgastos_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["gastos_hoy_9037"].ToString().Trim());
                            Decimal lv_venta_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["v_venta_hoy_9037"].ToString().Trim());
                            Decimal lrecarga_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["recarga_hoy_9037"].ToString().Trim());

                            Decimal lboleto_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["boleto_hoy_9037"].ToString().Trim());
                            Decimal ltel_ps_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["tel_ps_hoy_9037"].ToString().Trim());
                            Decimal lelectricidad_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["electricidad_hoy_9037"].ToString().Trim());
                            Decimal lagua_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["agua_hoy_9037"].ToString().Trim());
                            Decimal lcable_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["cable_hoy_9037"].ToString().Trim());
                            Decimal lseguro_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["seguro_hoy_9037"].ToString().Trim());

                            // The day adjustment applies only when dia_a_p_9037, trimmed and
                            // upper-cased, equals "A". Otherwise the result is just cash in hand
                            // minus received.
                            if (ladiap_9037 == "A")
                            {
                                // The old formula subtracts only the day's sales. For example,
                                // en_caja 1000 and recibido 200 give 800, and with gastos 50 and
                                // venta 300 the result is 550.
                                if (ii_PuedeUsarAltFViejo == true)
                                {
                                    vv_TotalVenta = vv_TotalVenta + lgastos_hoy_9037 - lv_venta_hoy_9037;
                                }
                                else
                                {
                                    // The new formula also subtracts recargas, boletos, tel_ps,
                                    // electricity, water, cable and insurance. With the same
                                    // numbers and recargas 100, the result is 800 + 50 - 300 - 100
                                    // = 450.
                                    vv_TotalVenta = vv_TotalVenta + lgastos_hoy_9037 - lv_venta_hoy_9037 - lrecarga_hoy_9037
                                                - lboleto_hoy_9037 - ltel_ps_hoy_9037 - lelectricidad_hoy_9037 - lagua_hoy_9037
                                                - lcable_hoy_9037 - lseguro_hoy_9037;
                                }
                            }

                        }
                        catch (Exception ex) { vv_TotalVenta = 0; }


                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception) { }

            return vv_TotalVenta;
        }

        /// <summary>
        /// Reads the same closing row as lee_ValorCajaAlCorte_9037_ante, but in mode 'I'. It
        /// returns ticket_x_pagar_9037, the same value it writes to the ref output. Returns 0 when
        /// there is no row or when the connection or query fails.
        /// </summary>
        public Decimal lee_ValorCajaAlCorte_9037(string ii_Estacion, DateTime ii_Fecha, ref Decimal rr_ticket_x_pagar_9037)
        {
            Decimal vv_TotalVenta = 0;
            rr_ticket_x_pagar_9037 = 0;
            String sql_String;

            sql_String = " LReg9037 '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                   "','" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                                   "','I'";
            Decimal vvv_PuedeSumarDiaP = 0;

            DataTable lMyLReg9037 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLReg9037);
                        Int64 ltickets = lMyLReg9037.Rows.Count;
                        if (ltickets == 0)
                        {
                            return 0;
                        }
                        Int32 i = 0;

                        try
                        {
                            // The other columns are still parsed, so an unreadable value in any of
                            // them makes the method return 0.
                            Decimal lv_en_caja_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["v_en_caja_9037"].ToString().Trim());
                            Decimal lv_recibido_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["v_recibido_9037"].ToString().Trim());

                            String ladiap_9037 = lMyLReg9037.Rows[i]["dia_a_p_9037"].ToString().ToUpper().Trim();
                            // Parsed before the remaining columns. A later parse failure leaves
                            // this ref value set while the return value becomes 0.
                            rr_ticket_x_pagar_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["ticket_x_pagar_9037"].ToString().Trim());

                            Decimal lgastos_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["gastos_hoy_9037"].ToString().Trim());
                            Decimal lv_venta_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["v_venta_hoy_9037"].ToString().Trim());
                            Decimal lrecarga_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["recarga_hoy_9037"].ToString().Trim());

                            Decimal lboleto_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["boleto_hoy_9037"].ToString().Trim());
                            Decimal ltel_ps_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["tel_ps_hoy_9037"].ToString().Trim());
                            Decimal lelectricidad_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["electricidad_hoy_9037"].ToString().Trim());
                            Decimal lagua_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["agua_hoy_9037"].ToString().Trim());
                            Decimal lcable_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["cable_hoy_9037"].ToString().Trim());
                            Decimal lseguro_hoy_9037 = Decimal.Parse(lMyLReg9037.Rows[i]["seguro_hoy_9037"].ToString().Trim());

                            vv_TotalVenta = rr_ticket_x_pagar_9037;

                        }
                        catch (Exception ex) { vv_TotalVenta = 0; }


                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception) { }

            return vv_TotalVenta;
        }


        /// <summary>
        /// Returns the sales total for a station and period, and writes the ticket count to
        /// rr_CantTicket. Returns 0 when no row comes back, and -1 when the connection, query or
        /// parsing fails.
        /// </summary>
        public decimal lee_total_ticket_vendido(string ii_Tipo, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec, ref Int64 rr_CantTicket)
        {
            Decimal vv_TotalVenta = 0;
            // A null ii_Tipo throws here, outside the try blocks, so the caller gets the exception
            // rather than -1.
            ii_Tipo = ii_Tipo.Trim().ToUpper();
            rr_CantTicket = 0;
            String sql_String;
            sql_String = "";
            // The W9 procedure is used only when ii_Work_Con_900 is true and the group is 6, 11,
            // 13 or 15. For example, group 11 with the flag off still uses the plain procedure.
            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
                sql_String = " LTotalVentaNew '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                       "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + Txt_SQL(ii_Tipo) + "'";
            else
                sql_String = " LTotalVentaNew_W9 '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                       "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + Txt_SQL(ii_Tipo) + "'," + ii_FDec.ToString();

            DataTable lMyLTotalVenta = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLTotalVenta);
                        Int64 ltickets = lMyLTotalVenta.Rows.Count;
                        if (ltickets == 0)
                        {
                            return 0;
                        }
                        try
                        {
                            // Column order depends on the type. For "N" the count comes first and
                            // the total second, and for any other type the reverse.
                            if (ii_Tipo == "N")
                            {
                                // If the count parses but the total does not, the method returns
                                // -1 while rr_CantTicket keeps the parsed count.
                                rr_CantTicket = Int64.Parse(lMyLTotalVenta.Rows[0][0].ToString().Trim());
                                vv_TotalVenta = Decimal.Parse(lMyLTotalVenta.Rows[0][1].ToString().Trim());
                            }
                            else
                            {
                                vv_TotalVenta = Decimal.Parse(lMyLTotalVenta.Rows[0][0].ToString().Trim());
                                rr_CantTicket = Int64.Parse(lMyLTotalVenta.Rows[0][1].ToString().Trim());
                            }

                        }
                        catch (Exception ex) { vv_TotalVenta = -1; }


                    }
                    catch (Exception)
                    {
                        vv_TotalVenta = -1;
                    }
                }
            }
            catch (Exception) { vv_TotalVenta = -1; }


            return vv_TotalVenta;
        }


        /// <summary>
        /// Works like lee_total_ticket_vendido but calls the "Hoy" procedures, with the same group
        /// and flag rule for choosing the W9 variant. It also returns 0 when no row comes back and
        /// -1 on a failure.
        /// </summary>
        public decimal lee_total_ticket_vendido_hoy(string ii_Tipo, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec, ref Int64 rr_CantTicket)
        {
            Decimal vv_TotalVenta = 0;
            // A null ii_Tipo throws here, before any try block.
            ii_Tipo = ii_Tipo.Trim().ToUpper();
            rr_CantTicket = 0;
            String sql_String;
            sql_String = "";
            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
                sql_String = " LTotalVentaNewHoy '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                       "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + Txt_SQL(ii_Tipo) + "'";
            else
                sql_String = " LTotalVentaNewHoy_W9 '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                       "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + Txt_SQL(ii_Tipo) + "'," + ii_FDec.ToString();

            DataTable lMyLTotalVenta = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLTotalVenta);
                        Int64 ltickets = lMyLTotalVenta.Rows.Count;
                        if (ltickets == 0)
                        {
                            return 0;
                        }
                        try
                        {
                            // "N" reads the count from column 0 and the total from column 1. Other
                            // types read them the other way round.
                            if (ii_Tipo == "N")
                            {
                                rr_CantTicket = Int64.Parse(lMyLTotalVenta.Rows[0][0].ToString().Trim());
                                vv_TotalVenta = Decimal.Parse(lMyLTotalVenta.Rows[0][1].ToString().Trim());
                            }
                            else
                            {
                                vv_TotalVenta = Decimal.Parse(lMyLTotalVenta.Rows[0][0].ToString().Trim());
                                rr_CantTicket = Int64.Parse(lMyLTotalVenta.Rows[0][1].ToString().Trim());
                            }

                        }
                        catch (Exception ex) { vv_TotalVenta = -1; }


                    }
                    catch (Exception)
                    {
                        vv_TotalVenta = -1;
                    }
                }
            }
            catch (Exception) { vv_TotalVenta = -1; }


            return vv_TotalVenta;
        }


        /// <summary>
        /// Builds a call to LReg9025 over the period with 'T' as the fourth argument, and returns
        /// whatever Ejecuta_CMD_SQL gives for it unchanged.
        /// </summary>
        public decimal lee_total_ticket_ganadores(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            String pssql;
            pssql = " LReg9025 '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                     "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                     "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                     "','T'";
            Decimal vv_TotalVenta = Ejecuta_CMD_SQL(pssql);
            return vv_TotalVenta;
        }


        /// <summary>
        /// Takes only the station, with no dates, and returns the Ejecuta_CMD_SQL result for
        /// LGano_DCuadre unchanged.
        /// </summary>
        public decimal lee_total_ticket_ganadores_Esp(string ii_Estacion)
        {
            String pssql;
            pssql = " LGano_DCuadre '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) + "'";
            Decimal vv_TotalVenta = Ejecuta_CMD_SQL(pssql);
            return vv_TotalVenta;
        }


        /// <summary>
        /// Returns the winning-ticket total for a station and period, and writes the count to
        /// rr_CantTicket. Every failure is swallowed, so an error returns 0, the same as an empty
        /// result.
        /// </summary>
        public decimal lee_total_ticket_gano(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec, ref Int64 rr_CantTicket)
        {
            Decimal vv_TotalVenta = 0;
            rr_CantTicket = 0;
            String sql_String;
            sql_String = "";
            // Uses the same rule as the sales methods: the W9 variant with ii_FDec appended is
            // used only when the flag is on and the group is 6, 11, 13 or 15.
            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
                sql_String = " LTGanoNew '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                       "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            else
                sql_String = " LTGanoNew_W9 '" + Txt_SQL(MyCompania) + "','" + Txt_SQL(ii_Estacion) +
                                       "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                       "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'," +
                                       ii_FDec.ToString();

            DataTable lMyLTGano = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();
                        OleDbCommand cmdSql = cnn.CreateCommand();
                        cmdSql.CommandText = sql_String;

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmdSql;
                        da.Fill(lMyLTGano);
                        Int64 ltickets = lMyLTGano.Rows.Count;
                        if (ltickets == 0)
                        {
                            return 0;
                        }
                        try
                        {
                            // Count is in column 0 and total in column 1 whatever the type. If
                            // only the count parses, the count is kept and 0 is returned.
                            rr_CantTicket = Int64.Parse(lMyLTGano.Rows[0][0].ToString().Trim());
                            vv_TotalVenta = Decimal.Parse(lMyLTGano.Rows[0][1].ToString().Trim());
                        }
                        catch (Exception ex) { }


                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception) { }


            return vv_TotalVenta;
        }

        /// <summary>
        /// Doubles each single quote so that the value stays inside its quoted literal in the call
        /// string. For example, "a'b" becomes "a''b". Null is returned as is, and string
        /// concatenation then writes it as nothing between the quotes.
        /// </summary>
        private static string Txt_SQL(string ii_Valor)
        {
            if (ii_Valor == null)
                return ii_Valor;
            return ii_Valor.Replace("'", "''");
        }

    }
}
