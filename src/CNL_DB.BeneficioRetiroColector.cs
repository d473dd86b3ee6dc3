/*
 * Answers cash-reconciliation and collector cash-withdrawal requests as delimited text frames.
 * Each public Lee_ entry point splits ii_EEntrada.Data on '|', checks the field count and the end
 * date, then loads per-station figures through lee_Cierre_9038*, lee_reg9037_Det or the OleDb
 * queries in this part of CNL_DB. The collector variants first resolve the user's stations with
 * Lee_Estaciones_DelColector, which depends on Lee_Usuario_DelColector, and loop over that list.
 * Records are flattened by Pasa_EVenta or Pasa_ERetiroEfectivo and joined with '$'. Results are
 * wrapped as "@00#CODE#payload%" on success or "@01#CODE#message%" on failure.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Builds the reconciliation for the single requesting station, ii_EEntrada.Estacion, and
        /// answers with a CVR frame. The payload must carry exactly six '|' fields in this order:
        /// id, report type, end date, a flag, and two decimals.
        /// </summary>
        public string Lee_Cuadre_VentasXEstCorteRes(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string ls_Res = "@01#CVR#No Pudo Leer Cuadre De Efectivo%";
            // 1900-01-01 is the value this method treats as a date that could not be parsed; it is
            // compared against the result of Busca_Fecha_DeString below.
            DateTime ld_Fecha_Nula = new DateTime(1900, 1, 1);
            Lib_BELRELOR fl_lib = new Lib_BELRELOR();
            string usuario = ii_EEntrada.Usuario;
            string Estacion = ii_EEntrada.Estacion;
            string ls_ixData = ii_EEntrada.Data.ToString().Trim();
            // The payload "5|d|<date>|1|2|0" splits into six parts and passes the count check. A
            // trailing '|' adds an empty seventh element, which fails the check, and so does any
            // missing field.
            string[] vector = ls_ixData.Split('|');
            int Ac_Inp_Tot = vector.Length;

            if (Ac_Inp_Tot != 6)
            { ls_Res = "@01#CVR#La Trama No Esta Completa%"; return ls_Res; }

            // int.Parse throws on a non-numeric id, and nothing in this method catches it, so the
            // exception reaches the caller instead of becoming an @01 frame.
            int i_Id = int.Parse(vector[0].ToString().Trim());
            string ls_TipoReporte = vector[1].ToString().ToLower().Trim();
            string ls_FechaFin = vector[2].ToString().ToLower().Trim();
            // The flag and both decimals are converted by val_qui_B and val_qui_D and then handed
            // unchanged to the cierre reader.
            bool lb_Work_Con_900 = fl_lib.val_qui_B(vector[3]);
            decimal ld_FDec = fl_lib.val_qui_D(vector[4]);
            decimal ld_FDec_L = fl_lib.val_qui_D(vector[5]);

            // The "ymd" argument gives the year-month-day order in which the end-date text is
            // read.
            DateTime ld_FechaFin = fl_lib.Busca_Fecha_DeString(ls_FechaFin, "ymd");
            if (ld_FechaFin == ld_Fecha_Nula)
            { ls_Res = "@01#CVR#Error En La Fecha Fin " + ls_FechaFin + "%"; return ls_Res; }
            // This extends the end date from 00:00:00 to 23:59:59 of the same day, so the
            // pending-ticket lookup covers the whole closing day and not only its first instant.
            DateTime ld_FechaFin_9038 = ld_FechaFin.AddHours(23).AddMinutes(59).AddSeconds(59);

            string ls_Respon01 = "";
            ty_EVenta i_EVenta = new ty_EVenta();
            // Only "d" and "s" select a reader; the type was lower-cased and trimmed above, so "D
            // " also matches. Any other value skips both branches, leaving the freshly constructed
            // ty_EVenta in place, so the null check passes and default values are serialized.
            if (ls_TipoReporte == "d")
            {
                i_EVenta = lee_Cierre_9038aR(ld_FechaFin, Estacion, i_Id, lb_Work_Con_900, ld_FDec, ld_FDec_L);               
            }
            if (ls_TipoReporte == "s")
            {
                i_EVenta = lee_Cierre_9038bR(ld_FechaFin, Estacion, i_Id, lb_Work_Con_900, ld_FDec, ld_FDec_L);
            }
            // A null result from either cierre reader ends the request with an @01 frame.
            if (i_EVenta == null)
            { ls_Res = "@01#CVR#No Pudo Leer Este Cuadre#%"; return ls_Res; }
            // TxPagar is assigned after the cierre read, so the value from lee_ticket_x_pagar
            // replaces anything that reader stored in this field.
            i_EVenta.TxPagar = lee_ticket_x_pagar(Estacion, ld_FechaFin_9038); 

            // The payload has the form "GN|yyyy/MM/dd HH:mm:ss|Ventas|...|Responsable". No '|' is
            // added before the Pasa_EVenta output because that output already begins with one.
            string ls_Res_ADepositar = ("GN|" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + Pasa_EVenta("R", i_EVenta));

            ls_Res = "@00#CVR#" + ls_Res_ADepositar + "%";
            return ls_Res;
        }

        /// <summary>
        /// Returns the upper-cased station codes assigned to the collector behind ii_Usuario. It
        /// returns null, never an empty list, when the user cannot be resolved, when the query
        /// yields no rows, or when any exception occurs.
        /// </summary>
        public List<string> Lee_Estaciones_DelColector(string ii_Usuario)
        {
            ty_EReg0202_E i_Reg0202_E = Lee_Usuario_DelColector(ii_Usuario);
            // The station query is keyed by usuario_0202 from the resolved record rather than by
            // the raw ii_Usuario text, so an unknown user stops here before any connection is
            // opened.
            if (i_Reg0202_E == null) { return null; }

            string MyChain = "";
            DataTable i_DataTable = new DataTable(this.Lee_DTName("DT01"));
            List<string> i_Lista_Estaciones = new List<string>();

            try
            {
                // The using block closes the connection on every exit, including the early return
                // on an empty result and any exception caught below.
                using (OleDbConnection myConnection = new OleDbConnection(MyConnectionString_01))
                {
                    myConnection.Open();
                    // OleDb binds '?' placeholders by position, not by name, so the three
                    // AddWithValue calls must stay in the procedure's parameter order: company,
                    // system, user.
                    MyChain = "exec LEstDResponsable_E ?,?,?";
                    OleDbCommand myCommand = myConnection.CreateCommand();
                    myCommand.CommandText = MyChain;
                    myCommand.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                    myCommand.Parameters.AddWithValue("@Sistema", CNL_DB.MySistema ?? "");
                    myCommand.Parameters.AddWithValue("@Usuario", "" + i_Reg0202_E.usuario_0202);

                    OleDbDataAdapter i_DataAdapter = new OleDbDataAdapter();
                    i_DataAdapter.SelectCommand = myCommand;
                    i_DataAdapter.Fill(i_DataTable);
                    long lg_TotReg = i_DataTable.Rows.Count;

                    // An empty result returns null, so callers need only a null check to cover
                    // both the unauthorized case and the no-stations case.
                    if (lg_TotReg <= 0) return null;
                    Lib_BELRELOR fl_lib = new Lib_BELRELOR();
                    string ls_codigo;
                    for (int i = 0; i < lg_TotReg; i++)
                    {
                        // Only column 0 is read, and it is upper-cased and trimmed. Duplicate
                        // codes returned by the procedure are kept and would be processed twice by
                        // the callers.
                        ls_codigo = i_DataTable.Rows[i][0].ToString().ToUpper().Trim();
                        i_Lista_Estaciones.Add(ls_codigo);
                    }
                    return i_Lista_Estaciones;
                }
            }
            catch (Exception) { }
            // Reached after any exception, since the empty catch discards it; callers cannot
            // distinguish a database failure from a user with no stations.
            return null;
        } 
        
        /// <summary>
        /// Runs L9038aR, or its _W9 variant, for one station and day, and maps the first result row
        /// into a ty_EVenta. It returns null when there are no rows, when a column is missing or
        /// unparsable, or when the connection fails. Fields that are not read here, such as the
        /// service totals, keep their defaults.
        /// </summary>
        public ty_EVenta lee_EntregaEfectivo(DateTime ii_Fecha_Fin, string ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            // The leading space is part of the command text; the procedure name and its
            // placeholders are appended to it below.
            string pChain = " L9038aR";
            string MyChain = "";
            bool lb_W9 = false;
            ty_EVenta i_EVenta = new ty_EVenta();

            // The _W9 variant is only possible for ii_GBanca values 6, 11, 13 and 15, and only
            // when ii_Work_Con_900 is true. For example, GBanca 11 with the flag on gives "
            // L9038aR_W9 ?,?,?,?", while GBanca 7 always gives " L9038aR ?,?,?".
            switch(ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900)
                        MyChain = pChain + " ?,?,?";
                    else
                    {
                        // lb_W9 records that this variant has a fourth placeholder, so the
                        // matching FDec parameter is bound further down.
                        MyChain = pChain + "_W9 ?,?,?,?";
                        lb_W9 = true;
                    }
                    break;
                default:
                    MyChain = pChain + " ?,?,?";
                    break;
            }

            DataTable i_DataTable = new DataTable(this.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection myConnection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection.Open();

                        OleDbCommand myCommand = myConnection.CreateCommand();
                        myCommand.CommandText = MyChain;
                        // Parameters are positional, as in Lee_Estaciones_DelColector. Company,
                        // station and date fill the first three placeholders, and @FDec is added
                        // only when lb_W9 is true, which keeps the parameter count equal to the
                        // placeholder count.
                        myCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // The date is sent as "yyyy/MM/dd" text without a time part. The time of
                        // day in ii_Fecha_Fin therefore does not affect the query.
                        myCommand.Parameters.AddWithValue("@Fecha", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        if (lb_W9) myCommand.Parameters.AddWithValue("@FDec", ii_FDec);

                        OleDbDataAdapter i_DataAdapter = new OleDbDataAdapter();
                        i_DataAdapter.SelectCommand = myCommand;
                        i_DataAdapter.Fill(i_DataTable);
                        long lg_TotReg = i_DataTable.Rows.Count;

                        // An empty result returns null from inside the using block, which still
                        // closes the connection.
                        if (lg_TotReg <= 0)
                        {
                            return null;
                        }

                        try
                        {
                            i_EVenta.estacion = ii_Estacion;
                            // Only Rows[0] is mapped. Each column is taken as text, trimmed, and
                            // parsed with decimal.Parse or long.Parse under the current culture,
                            // so a null value or a differently formatted number throws, and the
                            // inner catch then turns the whole read into a null return.
                            i_EVenta.Responsable = i_DataTable.Rows[0]["responsable"].ToString().Trim();
                            i_EVenta.Ventas = decimal.Parse(i_DataTable.Rows[0]["Ventas"].ToString().Trim());
                            i_EVenta.Anulacion = decimal.Parse(i_DataTable.Rows[0]["Anulacion"].ToString().Trim());
                            i_EVenta.VentaPrevias = decimal.Parse(i_DataTable.Rows[0]["VentaPrevias"].ToString().Trim());
                            i_EVenta.VentaGratis = decimal.Parse(i_DataTable.Rows[0]["VentaGratis"].ToString().Trim());
                            i_EVenta.Pago = decimal.Parse(i_DataTable.Rows[0]["Pago"].ToString().Trim());
                            i_EVenta.PagoDeposi = decimal.Parse(i_DataTable.Rows[0]["PagoDeposi"].ToString().Trim());
                            i_EVenta.DeposiTicket = decimal.Parse(i_DataTable.Rows[0]["Deposi"].ToString().Trim());
                            i_EVenta.Recarga = decimal.Parse(i_DataTable.Rows[0]["Recarga"].ToString().Trim());
                            i_EVenta.Boleto = decimal.Parse(i_DataTable.Rows[0]["Boleto"].ToString().Trim());
                            i_EVenta.Ajuste_Ingreso = decimal.Parse(i_DataTable.Rows[0]["AIngreso"].ToString().Trim());
                            i_EVenta.Ajuste_Gasto = decimal.Parse(i_DataTable.Rows[0]["AGasto"].ToString().Trim());
                            i_EVenta.Cant_Ventas = long.Parse(i_DataTable.Rows[0]["CVentas"].ToString().Trim());
                            i_EVenta.Cant_Anula = long.Parse(i_DataTable.Rows[0]["CAnula"].ToString().Trim());
                            i_EVenta.Cant_VentaPrevias = long.Parse(i_DataTable.Rows[0]["CVPrevias"].ToString().Trim());
                            i_EVenta.Cant_VentaGratis = long.Parse(i_DataTable.Rows[0]["CVGratis"].ToString().Trim());
                            i_EVenta.Cant_Pago = long.Parse(i_DataTable.Rows[0]["CPago"].ToString().Trim());
                            i_EVenta.Cant_PagoDeposi = long.Parse(i_DataTable.Rows[0]["CPDeposi"].ToString().Trim());
                            i_EVenta.Cant_Deposi = long.Parse(i_DataTable.Rows[0]["CDeposi"].ToString().Trim());
                            i_EVenta.Cant_Recarga = long.Parse(i_DataTable.Rows[0]["CRecarga"].ToString().Trim());
                            i_EVenta.Cant_Boleto = long.Parse(i_DataTable.Rows[0]["CBoleto"].ToString().Trim());
                            i_EVenta.Comision_Ventas = decimal.Parse(i_DataTable.Rows[0]["ComiVentas"].ToString().Trim());
                            i_EVenta.Comision_Pago = decimal.Parse(i_DataTable.Rows[0]["ComiPago"].ToString().Trim());
                            i_EVenta.Comision_Recarga = decimal.Parse(i_DataTable.Rows[0]["ComiRecarga"].ToString().Trim());
                            i_EVenta.Comision_Boleto = decimal.Parse(i_DataTable.Rows[0]["ComiBoleto"].ToString().Trim());
                            i_EVenta.ImpSobreComiVenta = decimal.Parse(i_DataTable.Rows[0]["IComiVenta"].ToString().Trim());
                            i_EVenta.ImpSobreComiPago = decimal.Parse(i_DataTable.Rows[0]["IComiPago"].ToString().Trim());
                            i_EVenta.ImpSobreComiRecarga = decimal.Parse(i_DataTable.Rows[0]["IComiRecarga"].ToString().Trim());
                            i_EVenta.ImpSobreComiBoleto = decimal.Parse(i_DataTable.Rows[0]["IComiBoleto"].ToString().Trim());
                            i_EVenta.DepositoBanco = decimal.Parse(i_DataTable.Rows[0]["DepositoBanco"].ToString().Trim());
                            i_EVenta.Valor_Gano = decimal.Parse(i_DataTable.Rows[0]["ValorGano"].ToString().Trim());
                            i_EVenta.Cant_Gano = long.Parse(i_DataTable.Rows[0]["CantGano"].ToString().Trim());
                            i_EVenta.Venta_Esp = decimal.Parse(i_DataTable.Rows[0]["Venta_Esp"].ToString().Trim());
                            // The record is returned only after every listed column has parsed, so
                            // callers never receive a partly filled record from this method.
                            return i_EVenta;
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            // Every swallowed exception from the three nested catch blocks, and a failed mapping,
            // ends here with null.
            return null;
        }

        /// <summary>
        /// Builds the collector's cash-withdrawal report, an RREC frame, with one
        /// ty_ERetiroEfectivo per assigned station. The payload must hold exactly five fields: id,
        /// end date, flag and two decimals. Unlike the Cuadre requests, it has no report-type
        /// field.
        /// </summary>
        public string Lee_RetiroEfectivoColector(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string ls_Res = "@01#RREC#No Pudo Leer Retiro Efectivo Colector%";
            Lib_BELRELOR fl_lib = new Lib_BELRELOR();
            string usuario = ii_EEntrada.Usuario;
            string Estacion = ii_EEntrada.Estacion;
            string ls_ixData = ii_EEntrada.Data.ToString().Trim();
            string[] vector = ls_ixData.Split('|');
            int Ac_Inp_Tot = vector.Length;

            // The expected count is five, so a payload written for the six-field Cuadre requests
            // is rejected here.
            if (Ac_Inp_Tot != 5)
            { ls_Res = "@01#RREC#La Trama No Esta Completa%"; return ls_Res; }

            int i_Id = int.Parse(vector[0].ToString().Trim());
            string ls_FechaFin = vector[1].ToString().ToLower().Trim();
            bool lb_Work_Con_900 = fl_lib.val_qui_B(vector[2]);
            decimal ld_FDec = fl_lib.val_qui_D(vector[3]);
            decimal ld_FDec_L = fl_lib.val_qui_D(vector[4]);

            DateTime ld_FechaFin = fl_lib.Busca_Fecha_DeString(ls_FechaFin, "ymd");
            DateTime ld_FechaFin_Ini = new DateTime(1900, 1, 1);
            DateTime ld_FechaFin_Fin = new DateTime(1900, 1, 1);
            // Busca_Fecha_IF fills the start and end bounds through ref, and those bounds are
            // passed to lee_reg9037_Det. The parsed end date is not compared with the 1900-01-01
            // value here, unlike in the Cuadre methods.
            fl_lib.Busca_Fecha_IF(ld_FechaFin, ref ld_FechaFin_Ini, ref ld_FechaFin_Fin);

            string ls_Res_ADepositar = "";
            // The collector record supplies responsable_0202, which is used both in each station
            // lookup and as the second '#' section of the reply.
            ty_EReg0202_E i_Reg0202_E = Lee_Usuario_DelColector(usuario);
            if (i_Reg0202_E == null)
            { ls_Res = "@01#RREC#No Pudo Leer Responsable Desde Usuario%"; return ls_Res; }

            List<ty_ERetiroEfectivo> i_Lista_Reg9037_Det = new List<ty_ERetiroEfectivo>();
            List<string> i_Lista_Estaciones = Lee_Estaciones_DelColector(usuario);
            // Lee_Estaciones_DelColector already returns null for an empty result; the Count test
            // also rejects an empty list.
            if (i_Lista_Estaciones == null || !(i_Lista_Estaciones.Count > 0))
            { ls_Res = "@01#RREC#No Tiene Estaciones Asignada%"; return ls_Res; }

            foreach (string ls_Estacion in i_Lista_Estaciones)
            {
                // The station code is written onto each result after the call, and the record is
                // dereferenced without a null check. Every station returned by the list adds
                // exactly one entry.
                ty_ERetiroEfectivo i_Reg9037_Det = lee_reg9037_Det(ls_Estacion, i_Reg0202_E.responsable_0202, ld_FechaFin_Ini, ld_FechaFin_Fin);
                i_Reg9037_Det.estacion = ls_Estacion;
                i_Lista_Reg9037_Det.Add(i_Reg9037_Det);
            }

            string ls_Res_ADepositar_Sep = "";
            string ls_Res_ADepositar_Dat = "";
            foreach (ty_ERetiroEfectivo i_Reg9037_Det in i_Lista_Reg9037_Det)
            {
                // The separator is empty for the first record and '$' afterwards. Stations A, B
                // and C therefore give "A|...$B|...$C|..." with no leading or trailing '$'.
                ls_Res_ADepositar_Dat = (ls_Res_ADepositar_Dat + ls_Res_ADepositar_Sep) + Pasa_ERetiroEfectivo(i_Reg9037_Det);
                if (ls_Res_ADepositar_Sep == "") ls_Res_ADepositar_Sep = "$";
            }


            // The reply has three '#' sections: the timestamp, the responsable code, and the
            // '$'-joined station records.
            ls_Res_ADepositar = (ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "#" + i_Reg0202_E.responsable_0202 + "#" + ls_Res_ADepositar_Dat);
            ls_Res = "@00#RREC#" + ls_Res_ADepositar + "%";
            return ls_Res;
        }

        /// <summary>
        /// Builds the summary reconciliation for every station of the requesting collector and
        /// answers with a CBPC frame. The payload has the same six fields as the CVR request, and
        /// the station comes from the collector's list instead of ii_EEntrada.Estacion.
        /// </summary>
        public string Lee_Cuadre_BenPerColectorRes(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string ls_Res = "@01#CBPC#No Pudo Leer Cuadre De Efectivo%";
            DateTime ld_Fecha_Nula = new DateTime(1900, 1, 1);
            Lib_BELRELOR fl_lib = new Lib_BELRELOR();
            string usuario = ii_EEntrada.Usuario;
            string Estacion = ii_EEntrada.Estacion;
            string ls_ixData = ii_EEntrada.Data.ToString().Trim();
            string[] vector = ls_ixData.Split('|');
            int Ac_Inp_Tot = vector.Length;

            if (Ac_Inp_Tot != 6)
            { ls_Res = "@01#CBPC#La Trama No Esta Completa%"; return ls_Res; }

            int i_Id = int.Parse(vector[0].ToString().Trim());
            string ls_TipoReporte = vector[1].ToString().ToLower().Trim();
            string ls_FechaFin = vector[2].ToString().ToLower().Trim();
            bool lb_Work_Con_900 = fl_lib.val_qui_B(vector[3]);
            decimal ld_FDec = fl_lib.val_qui_D(vector[4]);
            decimal ld_FDec_L = fl_lib.val_qui_D(vector[5]);
            
            DateTime ld_FechaFin = fl_lib.Busca_Fecha_DeString(ls_FechaFin, "ymd");
            if (ld_FechaFin == ld_Fecha_Nula)
            { ls_Res = "@01#CBPC#Error En La Fecha Fin " + ls_FechaFin + "%"; return ls_Res; }

            string ls_Respon01 = "";
            List<ty_EVenta> i_Lista_Eventa = new List<ty_EVenta>();
            List<string> i_Lista_Estaciones = Lee_Estaciones_DelColector(usuario);
            // Only null is tested, which covers an unknown user, no assigned stations and a
            // database error; all three are reported as not authorized.
            if (i_Lista_Estaciones == null)
            { ls_Res = "@01#CBPC#No Esta Autorizado%"; return ls_Res; }

            foreach (string ls_Estacion in i_Lista_Estaciones)
            {
                ty_EVenta i_EVenta = new ty_EVenta();
                // The report-type selection works as in Lee_Cuadre_VentasXEstCorteRes. With a type
                // other than "d" or "s", each station gets a default ty_EVenta, and the reply
                // still succeeds.
                if (ls_TipoReporte == "d")
                {
                    i_EVenta = lee_Cierre_9038aR(ld_FechaFin, ls_Estacion, i_Id, lb_Work_Con_900, ld_FDec, ld_FDec_L);
                }
                if (ls_TipoReporte == "s")
                {
                    i_EVenta = lee_Cierre_9038bR(ld_FechaFin, ls_Estacion, i_Id, lb_Work_Con_900, ld_FDec, ld_FDec_L);
                }
                // A single station whose cierre read returns null aborts the whole reply, so no
                // partial list is ever sent.
                if (i_EVenta == null)
                { ls_Res = "@01#CBPC#No Pudo Leer Este Cuadre#%"; return ls_Res; }

                // The station code from the collector list is written onto the record after the
                // read, so each segment is labeled with that code.
                i_EVenta.estacion = ls_Estacion;
                i_Lista_Eventa.Add(i_EVenta);
            }

            string ls_Res_ADepositar_Sep = "";
            string ls_Res_ADepositar_Dat = "";
            foreach (ty_EVenta i_EVenta in i_Lista_Eventa)
            {
                // Each station segment has the form "|station" + Pasa_EVenta("R") +
                // "|Venta_Esp|Venta_P3|Venta_DC|Venta_LP", and segments are joined with '$'.
                // Because every segment starts with '|', two stations give "|A|...$|B|...". The
                // four extra values come after Responsable, which ends the "R" block.
                ls_Res_ADepositar_Dat = (ls_Res_ADepositar_Dat + ls_Res_ADepositar_Sep + ("|" + i_EVenta.estacion)) + 
                                        Pasa_EVenta("R", i_EVenta) + 
                                        "|" + i_EVenta.Venta_Esp.ToString() + "|" + i_EVenta.Venta_P3.ToString() + "|" + i_EVenta.Venta_DC.ToString() + "|" + i_EVenta.Venta_LP.ToString();
                if (ls_Res_ADepositar_Sep == "") ls_Res_ADepositar_Sep = "$";
            }

            // The reply has two '#' sections: the timestamp and the joined station segments.
            string ls_Res_ADepositar = (ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "#" + ls_Res_ADepositar_Dat);
            ls_Res = "@00#CBPC#" + ls_Res_ADepositar + "%";
            return ls_Res;
        }

        /// <summary>
        /// The detailed counterpart of Lee_Cuadre_BenPerColectorRes. It uses the same input, the
        /// same station loop and the same all-or-nothing rule, but reads through lee_Cierre_9038aD
        /// or lee_Cierre_9038bD and serializes with the "D" layout.
        /// </summary>
        public string Lee_Cuadre_BenPerColectorDet(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string ls_Res = "@01#CBPCDD#No Pudo Leer Cuadre De Efectivo%";
            DateTime ld_Fecha_Nula = new DateTime(1900, 1, 1);
            Lib_BELRELOR fl_lib = new Lib_BELRELOR();
            string usuario = ii_EEntrada.Usuario;
            string Estacion = ii_EEntrada.Estacion;
            string ls_ixData = ii_EEntrada.Data.ToString().Trim();
            string[] vector = ls_ixData.Split('|');
            int Ac_Inp_Tot = vector.Length;

            // The failure frames from this point on carry the code CBPCD, while the default
            // message above was built with CBPCDD.
            if (Ac_Inp_Tot != 6)
            { ls_Res = "@01#CBPCD#La Trama No Esta Completa%"; return ls_Res; }

            int i_Id = int.Parse(vector[0].ToString().Trim());
            string ls_TipoReporte = vector[1].ToString().ToLower().Trim();
            string ls_FechaFin = vector[2].ToString().ToLower().Trim();
            bool lb_Work_Con_900 = fl_lib.val_qui_B(vector[3]);
            decimal ld_FDec = fl_lib.val_qui_D(vector[4]);
            decimal ld_FDec_L = fl_lib.val_qui_D(vector[5]);

            DateTime ld_FechaFin = fl_lib.Busca_Fecha_DeString(ls_FechaFin, "ymd");
            if (ld_FechaFin == ld_Fecha_Nula)
            { ls_Res = "@01#CBPCD#Error En La Fecha Fin " + ls_FechaFin + "%"; return ls_Res; }

            string ls_Respon01 = "";
            List<ty_EVenta> i_Lista_Eventa = new List<ty_EVenta>();
            List<string> i_Lista_Estaciones = Lee_Estaciones_DelColector(usuario);
            if (i_Lista_Estaciones == null)
            { ls_Res = "@01#CBPCD#No Esta Autorizado%"; return ls_Res; }

            foreach (string ls_Estacion in i_Lista_Estaciones)
            {
                ty_EVenta i_EVenta = new ty_EVenta();
                if (ls_TipoReporte == "d")
                {
                    // A type of "d" selects the aD reader and "s" the bD reader. Any other value
                    // leaves a default ty_EVenta for the station, as in the summary version.
                    i_EVenta = lee_Cierre_9038aD(ld_FechaFin, ls_Estacion, i_Id, lb_Work_Con_900, ld_FDec, ld_FDec_L);
                }
                if (ls_TipoReporte == "s")
                {
                    i_EVenta = lee_Cierre_9038bD(ld_FechaFin, ls_Estacion, i_Id, lb_Work_Con_900, ld_FDec, ld_FDec_L);
                }
                if (i_EVenta == null)
                { ls_Res = "@01#CBPCD#No Pudo Leer Este Cuadre#%"; return ls_Res; }

                i_EVenta.estacion = ls_Estacion;
                i_Lista_Eventa.Add(i_EVenta);
            }

            string ls_Res_ADepositar_Sep = "";
            string ls_Res_ADepositar_Dat = "";
            foreach (ty_EVenta i_EVenta in i_Lista_Eventa)
            {
                // Each segment is "|station", then the "D" block, then "|Responsable". Responsable
                // is appended here because the "D" layout of Pasa_EVenta, unlike the "R" layout,
                // does not end with it.
                ls_Res_ADepositar_Dat = (ls_Res_ADepositar_Dat + ls_Res_ADepositar_Sep + ("|" + i_EVenta.estacion)) +
                                        Pasa_EVenta("D", i_EVenta) + "|" + i_EVenta.Responsable;
                if (ls_Res_ADepositar_Sep == "") ls_Res_ADepositar_Sep = "$";
            }

            string ls_Res_ADepositar = (ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") + "#" + ls_Res_ADepositar_Dat);
            ls_Res = "@00#CBPCD#" + ls_Res_ADepositar + "%";
            return ls_Res;
        }

        /// <summary>
        /// Flattens one withdrawal record into thirteen '|'-separated values, with the station code
        /// first. The output has no leading '|', unlike Pasa_EVenta, so callers put only the '$'
        /// separator between records.
        /// </summary>
        public string Pasa_ERetiroEfectivo(ty_ERetiroEfectivo ii_ERetiroEfectivo)
        {
            string ls_ty_ERetiroEfectivo = "";
            // Field order is the wire layout the client parses. Numbers are formatted with the
            // current culture, and estacion is dereferenced, so it must be set before the call, as
            // Lee_RetiroEfectivoColector does.
            ls_ty_ERetiroEfectivo = ii_ERetiroEfectivo.estacion.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Ventas.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Loto.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Recarga.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Boleto.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Recibido.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.ParticipacionSA.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Pega3.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Bingo.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Domino.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.Loto_Pool.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.VDoc09.ToString().Trim() + "|" +
                                    ii_ERetiroEfectivo.VDoc28.ToString().Trim(); 
            return ls_ty_ERetiroEfectivo;
        }

        /// <summary>
        /// Flattens a ty_EVenta in one of two layouts chosen by ii_Tipo: "R" for the summary and
        /// "D" for the detail. Both outputs begin with '|', and callers rely on that when
        /// concatenating.
        /// </summary>
        public string Pasa_EVenta(string ii_Tipo, ty_EVenta ii_EVenta)
        {
            string ls_ty_ERetiroEfectivo = "";
            // Trimming and upper-casing make "r" and " d " valid. Any other type matches neither
            // block and returns an empty string, and ii_Tipo itself must not be null.
            ii_Tipo = ii_Tipo.Trim().ToUpper(); 

            if (ii_Tipo == "R")
            {
                // The "R" layout runs amounts, adjustments, counts, commissions and taxes on
                // commissions, then the bank deposit, the balances, the winnings and TxPagar, and
                // ends with Responsable. Responsable is appended untrimmed, and a null becomes
                // empty text under string concatenation.
                ls_ty_ERetiroEfectivo = "|" + ii_EVenta.Ventas.ToString().Trim() + "|" +
                                        ii_EVenta.Anulacion.ToString().Trim() + "|" +
                                        ii_EVenta.VentaPrevias.ToString().Trim() + "|" +
                                        ii_EVenta.VentaGratis.ToString().Trim() + "|" +
                                        ii_EVenta.Pago.ToString().Trim() + "|" +
                                        ii_EVenta.PagoDeposi.ToString().Trim() + "|" +
                                        ii_EVenta.DeposiTicket.ToString().Trim() + "|" +
                                        ii_EVenta.Recarga.ToString().Trim() + "|" +
                                        ii_EVenta.Boleto.ToString().Trim() + "|" +
                                        ii_EVenta.Tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.Electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.Agua.ToString().Trim() + "|" +
                                        ii_EVenta.Cable.ToString().Trim() + "|" +
                                        ii_EVenta.Seguro.ToString().Trim() + "|" +
                                        ii_EVenta.Ajuste_Ingreso.ToString().Trim() + "|" +
                                        ii_EVenta.Ajuste_Gasto.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Ventas.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Anula.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_VentaPrevias.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_VentaGratis.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Pago.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_PagoDeposi.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Deposi.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Recarga.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Boleto.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_agua.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_cable.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_seguro.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Ventas.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Pago.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Recarga.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Boleto.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_agua.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_cable.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_seguro.ToString().Trim() + "|" +
                                        ii_EVenta.ImpSobreComiVenta.ToString().Trim() + "|" +
                                        ii_EVenta.ImpSobreComiPago.ToString().Trim() + "|" +
                                        ii_EVenta.ImpSobreComiRecarga.ToString().Trim() + "|" +
                                        ii_EVenta.ImpSobreComiBoleto.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_agua.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_cable.ToString().Trim() + "|" +                                        
                                        ii_EVenta.imp_sobre_comi_seguro.ToString().Trim() + "|" +
                                        ii_EVenta.DepositoBanco.ToString().Trim() + "|" +
                                        ii_EVenta.SaldoAnte.ToString().Trim() + "|" +
                                        ii_EVenta.Valor_APagar.ToString().Trim() + "|" +
                                        ii_EVenta.Valor_Gano.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Gano.ToString().Trim() + "|" +
                                        ii_EVenta.TxPagar.ToString().Trim() + "|" +
                                        ii_EVenta.Responsable;
            }

            // The "D" layout has no Responsable at the end; Lee_Cuadre_BenPerColectorDet appends
            // it after this block.
            if (ii_Tipo == "D")
            {
                // Three groups come first, with the prefixes v_, c_ and pc_, each listing the same
                // suffixes in the same order, from q through dc. They are followed by Ventas,
                // Comision_Ventas, and the recharge, ticket and service amounts, counts,
                // commissions and taxes on commissions. A new suffix must be added to all three
                // groups at the same position.
                ls_ty_ERetiroEfectivo = "|" + ii_EVenta.v_q.ToString().Trim() + "|" +
                                        ii_EVenta.v_p.ToString().Trim() + "|" +
                                        ii_EVenta.v_t.ToString().Trim() + "|" +
                                        ii_EVenta.v_td.ToString().Trim() + "|" +
                                        ii_EVenta.v_p3c.ToString().Trim() + "|" +
                                        ii_EVenta.v_p3d.ToString().Trim() + "|" +
                                        ii_EVenta.v_p4c.ToString().Trim() + "|" +
                                        ii_EVenta.v_p4d.ToString().Trim() + "|" +
                                        ii_EVenta.v_cd.ToString().Trim() + "|" +
                                        ii_EVenta.v_pd.ToString().Trim() + "|" +
                                        ii_EVenta.v_l4.ToString().Trim() + "|" +
                                        ii_EVenta.v_l5.ToString().Trim() + "|" +
                                        ii_EVenta.v_l6.ToString().Trim() + "|" +
                                        ii_EVenta.v_l7.ToString().Trim() + "|" +
                                        ii_EVenta.v_l8.ToString().Trim() + "|" +
                                        ii_EVenta.v_s6.ToString().Trim() + "|" +
                                        ii_EVenta.v_cc.ToString().Trim() + "|" +
                                        ii_EVenta.v_jp.ToString().Trim() + "|" +
                                        ii_EVenta.v_qe.ToString().Trim() + "|" +
                                        ii_EVenta.v_pe.ToString().Trim() + "|" +
                                        ii_EVenta.v_pde.ToString().Trim() + "|" +
                                        ii_EVenta.v_te.ToString().Trim() + "|" +
                                        ii_EVenta.v_tde.ToString().Trim() + "|" +
                                        ii_EVenta.v_be.ToString().Trim() + "|" +
                                        ii_EVenta.v_se.ToString().Trim() + "|" +
                                        ii_EVenta.v_bm.ToString().Trim() + "|" +
                                        ii_EVenta.v_bc.ToString().Trim() + "|" +
                                        ii_EVenta.v_bi.ToString().Trim() + "|" +
                                        ii_EVenta.v_qr.ToString().Trim() + "|" +
                                        ii_EVenta.v_sp.ToString().Trim() + "|" +
                                        ii_EVenta.v_p1.ToString().Trim() + "|" +
                                        ii_EVenta.v_p2.ToString().Trim() + "|" +
                                        ii_EVenta.v_p3.ToString().Trim() + "|" +
                                        ii_EVenta.v_dc.ToString().Trim() + "|" +
                                        ii_EVenta.c_q.ToString().Trim() + "|" +
                                        ii_EVenta.c_p.ToString().Trim() + "|" +
                                        ii_EVenta.c_t.ToString().Trim() + "|" +
                                        ii_EVenta.c_td.ToString().Trim() + "|" +
                                        ii_EVenta.c_p3c.ToString().Trim() + "|" +
                                        ii_EVenta.c_p3d.ToString().Trim() + "|" +
                                        ii_EVenta.c_p4c.ToString().Trim() + "|" +
                                        ii_EVenta.c_p4d.ToString().Trim() + "|" +
                                        ii_EVenta.c_cd.ToString().Trim() + "|" +
                                        ii_EVenta.c_pd.ToString().Trim() + "|" +
                                        ii_EVenta.c_l4.ToString().Trim() + "|" +
                                        ii_EVenta.c_l5.ToString().Trim() + "|" +
                                        ii_EVenta.c_l6.ToString().Trim() + "|" +
                                        ii_EVenta.c_l7.ToString().Trim() + "|" +
                                        ii_EVenta.c_l8.ToString().Trim() + "|" +
                                        ii_EVenta.c_s6.ToString().Trim() + "|" +
                                        ii_EVenta.c_cc.ToString().Trim() + "|" +
                                        ii_EVenta.c_jp.ToString().Trim() + "|" +
                                        ii_EVenta.c_qe.ToString().Trim() + "|" +
                                        ii_EVenta.c_pe.ToString().Trim() + "|" +
                                        ii_EVenta.c_pde.ToString().Trim() + "|" +
                                        ii_EVenta.c_te.ToString().Trim() + "|" +
                                        ii_EVenta.c_tde.ToString().Trim() + "|" +
                                        ii_EVenta.c_be.ToString().Trim() + "|" +
                                        ii_EVenta.c_se.ToString().Trim() + "|" +
                                        ii_EVenta.c_bm.ToString().Trim() + "|" +
                                        ii_EVenta.c_bc.ToString().Trim() + "|" +
                                        ii_EVenta.c_bi.ToString().Trim() + "|" +
                                        ii_EVenta.c_qr.ToString().Trim() + "|" +
                                        ii_EVenta.c_sp.ToString().Trim() + "|" +
                                        ii_EVenta.c_p1.ToString().Trim() + "|" +
                                        ii_EVenta.c_p2.ToString().Trim() + "|" +
                                        ii_EVenta.c_p3.ToString().Trim() + "|" +
                                        ii_EVenta.c_dc.ToString().Trim() + "|" +
                                        ii_EVenta.pc_q.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p.ToString().Trim() + "|" +
                                        ii_EVenta.pc_t.ToString().Trim() + "|" +
                                        ii_EVenta.pc_td.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p3c.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p3d.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p4c.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p4d.ToString().Trim() + "|" +
                                        ii_EVenta.pc_cd.ToString().Trim() + "|" +
                                        ii_EVenta.pc_pd.ToString().Trim() + "|" +
                                        ii_EVenta.pc_l4.ToString().Trim() + "|" +
                                        ii_EVenta.pc_l5.ToString().Trim() + "|" +
                                        ii_EVenta.pc_l6.ToString().Trim() + "|" +
                                        ii_EVenta.pc_l7.ToString().Trim() + "|" +
                                        ii_EVenta.pc_l8.ToString().Trim() + "|" +
                                        ii_EVenta.pc_s6.ToString().Trim() + "|" +
                                        ii_EVenta.pc_cc.ToString().Trim() + "|" +
                                        ii_EVenta.pc_jp.ToString().Trim() + "|" +
                                        ii_EVenta.pc_qe.ToString().Trim() + "|" +
                                        ii_EVenta.pc_pe.ToString().Trim() + "|" +
                                        ii_EVenta.pc_pde.ToString().Trim() + "|" +
                                        ii_EVenta.pc_te.ToString().Trim() + "|" +
                                        ii_EVenta.pc_tde.ToString().Trim() + "|" +
                                        ii_EVenta.pc_be.ToString().Trim() + "|" +
                                        ii_EVenta.pc_se.ToString().Trim() + "|" +
                                        ii_EVenta.pc_bm.ToString().Trim() + "|" +
                                        ii_EVenta.pc_bc.ToString().Trim() + "|" +
                                        ii_EVenta.pc_bi.ToString().Trim() + "|" +
                                        ii_EVenta.pc_qr.ToString().Trim() + "|" +
                                        ii_EVenta.pc_sp.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p1.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p2.ToString().Trim() + "|" +
                                        ii_EVenta.pc_p3.ToString().Trim() + "|" +
                                        ii_EVenta.pc_dc.ToString().Trim() + "|" +
                                        ii_EVenta.Ventas.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Ventas.ToString().Trim() + "|" +
                                        ii_EVenta.Recarga.ToString().Trim() + "|" +
                                        ii_EVenta.Boleto.ToString().Trim() + "|" +
                                        ii_EVenta.Tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.Electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.Agua.ToString().Trim() + "|" +
                                        ii_EVenta.Cable.ToString().Trim() + "|" +
                                        ii_EVenta.Seguro.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Recarga.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_Boleto.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_agua.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_cable.ToString().Trim() + "|" +
                                        ii_EVenta.Cant_seguro.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Recarga.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_Boleto.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_agua.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_cable.ToString().Trim() + "|" +
                                        ii_EVenta.Comision_seguro.ToString().Trim() + "|" +
                                        ii_EVenta.ImpSobreComiRecarga.ToString().Trim() + "|" +
                                        ii_EVenta.ImpSobreComiBoleto.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_tel_ps.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_electricidad.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_agua.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_cable.ToString().Trim() + "|" +
                                        ii_EVenta.imp_sobre_comi_seguro.ToString().Trim();
            }
            // The result is empty when ii_Tipo matched neither layout, so the caller's segment
            // then holds only what it wraps around this value.
            return ls_ty_ERetiroEfectivo;
        }
    }
}
