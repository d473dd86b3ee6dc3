/*
 * Reads one station's closing figures for one date through OleDb stored-procedure calls and maps
 * the first returned row onto a ty_EVenta, or, for the balance reader, onto one decimal. Each
 * public method builds its command text from a fixed procedure name, using the four-argument _W9
 * form only when GBanca is 6, 11, 13 or 15 and the 900 flag is set. It then passes the command to
 * Pon_Parametros, which binds company, station, date and optionally FDec in placeholder order. The
 * two ty_EVenta readers turn any failure into null, while the balance reader rethrows connection
 * and query errors.
 */
using System;
using System.Data;
using System.Data.OleDb;

using TELVADEX;
using System.Runtime.Remoting.Messaging;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Binds values to the ? markers in the command text. OleDb matches parameters by position,
        /// not by the @ names, so the Add order must stay company, station, date, then FDec, in the
        /// same order the callers write their markers. FDec is added only when the caller built the
        /// four-marker _W9 text, which keeps the parameter count equal to the marker count: three
        /// parameters for " L9038bR ?,?,?" and four for " L9038bR_W9 ?,?,?,?".
        /// </summary>
        private void Pon_Parametros(OleDbCommand ii_Cmd, String ii_Estacion, DateTime ii_Fecha_Fin, bool ii_Con_FDec, decimal ii_FDec)
        {
            // MyCompania is static, so every CNL_DB instance sends the same company. A null
            // company or station becomes an empty string, so each marker still gets a value.
            ii_Cmd.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
            ii_Cmd.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
            // The date is sent as text, and only its date part is sent. In a custom format, '/'
            // stands for the current culture's date separator, so the text uses that separator
            // rather than a fixed slash.
            ii_Cmd.Parameters.AddWithValue("@Fecha", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
            if (ii_Con_FDec)
                ii_Cmd.Parameters.AddWithValue("@FDec", ii_FDec);
        }

        /// <summary>
        /// Runs L9038bR, or L9038bR_W9, for the station and date, and copies the first row's
        /// totals, counts, commissions, taxes on commissions and balances into a new ty_EVenta. It
        /// returns null when the query yields no rows, when opening or filling fails, when a column
        /// is missing or when any value fails to parse, because every exception is caught. A caller
        /// cannot tell these cases apart.
        /// </summary>
        public ty_EVenta lee_Cierre_9038bR(DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900,decimal ii_FDec,decimal ii_FDec_L)
        {
            String k;
            DataTable h;
            String n;
            ty_EVenta m;
            bool lw9;

            // Base procedure name with a leading space; the switch below appends either three
            // markers or _W9 with four.
            n = " L9038bR";

            k = "";
            m = new ty_EVenta();
            lw9 = false;

            // Example: GBanca 13 with ii_Work_Con_900 true gives " L9038bR_W9 ?,?,?,?" and sets
            // lw9, so FDec is bound as the fourth parameter. GBanca 13 with the flag false, or
            // GBanca 7 with either flag value, gives " L9038bR ?,?,?" and only three parameters.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                        k = n + " ?,?,?";
                    else
                    {
                        k = n + "_W9 ?,?,?,?";
                        // lw9 is the only thing that tells Pon_Parametros to add FDec, so it must
                        // change together with the four-marker text.
                        lw9 = true;
                    }
                    break;
                default:
                    k = n + " ?,?,?";
                    break;
            }

            // A new DataTable on each call, so no rows from an earlier read carry over.
            h = new DataTable();
            h.TableName = Lee_DTName("DT01");

            try
            {
                // The using block disposes the connection on every exit, including the returns
                // made inside it.
                using (OleDbConnection z0 = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        // Open sits inside the inner try, so a connection failure is swallowed
                        // here and the method ends at the final return null.
                        z0.Open();
                        OleDbCommand command1 = z0.CreateCommand();
                        command1.CommandText = k;
                        Pon_Parametros(command1, ii_Estacion, ii_Fecha_Fin, lw9, ii_FDec);

                        OleDbDataAdapter odr = new OleDbDataAdapter();
                        odr.SelectCommand = command1;

                        // Fill runs the procedure and loads every returned row, but only row 0 is
                        // read below, so any extra rows are ignored.
                        odr.Fill(h);

                        long regs;
                        regs = h.Rows.Count;
                        // No rows means no closing data for that station and date, and the method
                        // returns null instead of an empty ty_EVenta.
                        if (regs > 0)
                        { }
                        else
                            return null;

                        // Each field is parsed from the column's text. A DBNull cell converts to
                        // an empty string, which decimal.Parse and Int64.Parse reject, so one null
                        // or missing column discards the whole result and the method returns null.
                        // Parsing also follows the current culture's number format.
                        try
                        {
                            m.Responsable = h.Rows[0]["responsable"].ToString().Trim();
                            m.Ventas = decimal.Parse(h.Rows[0]["Ventas"].ToString().Trim());
                            m.Anulacion = decimal.Parse(h.Rows[0]["Anulacion"].ToString().Trim());
                            m.VentaPrevias = decimal.Parse(h.Rows[0]["VentaPrevias"].ToString().Trim());
                            m.VentaGratis = decimal.Parse(h.Rows[0]["VentaGratis"].ToString().Trim());
                            m.Pago = decimal.Parse(h.Rows[0]["Pago"].ToString().Trim());
                            m.PagoDeposi = decimal.Parse(h.Rows[0]["PagoDeposi"].ToString().Trim());
                            // Field and column names do not always match here: DeposiTicket is
                            // read from Deposi, and Tel_ps is read from Tel_Pos. When you add or
                            // rename a value, check both sides.
                            m.DeposiTicket = decimal.Parse(h.Rows[0]["Deposi"].ToString().Trim());
                            m.Recarga = decimal.Parse(h.Rows[0]["Recarga"].ToString().Trim());
                            m.Boleto = decimal.Parse(h.Rows[0]["Boleto"].ToString().Trim());
                            m.Tel_ps = decimal.Parse(h.Rows[0]["Tel_Pos"].ToString().Trim());
                            m.Electricidad = decimal.Parse(h.Rows[0]["Electricidad"].ToString().Trim());
                            m.Agua = decimal.Parse(h.Rows[0]["Agua"].ToString().Trim());
                            m.Cable = decimal.Parse(h.Rows[0]["Cable"].ToString().Trim());
                            m.Seguro = decimal.Parse(h.Rows[0]["Seguro"].ToString().Trim());
                            m.Ajuste_Ingreso = decimal.Parse(h.Rows[0]["AIngreso"].ToString().Trim());
                            m.Ajuste_Gasto = decimal.Parse(h.Rows[0]["AGasto"].ToString().Trim());

                            // Counts are parsed as Int64 with the default style, so a count
                            // returned as text with decimals, such as "3.00", throws and the
                            // method returns null.
                            m.Cant_Ventas = Int64.Parse(h.Rows[0]["CVentas"].ToString().Trim());
                            m.Cant_Anula = Int64.Parse(h.Rows[0]["CAnula"].ToString().Trim());
                            m.Cant_VentaPrevias = Int64.Parse(h.Rows[0]["CVPrevias"].ToString().Trim());
                            m.Cant_VentaGratis = Int64.Parse(h.Rows[0]["CVGratis"].ToString().Trim());
                            m.Cant_Pago = Int64.Parse(h.Rows[0]["CPago"].ToString().Trim());
                            m.Cant_PagoDeposi = Int64.Parse(h.Rows[0]["CPDeposi"].ToString().Trim());
                            m.Cant_Deposi = Int64.Parse(h.Rows[0]["CDeposi"].ToString().Trim());
                            m.Cant_Recarga = Int64.Parse(h.Rows[0]["CRecarga"].ToString().Trim());
                            m.Cant_Boleto = Int64.Parse(h.Rows[0]["CBoleto"].ToString().Trim());
                            m.Cant_tel_ps = Int64.Parse(h.Rows[0]["CTel_Pos"].ToString().Trim());
                            m.Cant_electricidad = Int64.Parse(h.Rows[0]["CElectricidad"].ToString().Trim());
                            m.Cant_agua = Int64.Parse(h.Rows[0]["CAgua"].ToString().Trim());
                            m.Cant_cable = Int64.Parse(h.Rows[0]["CCable"].ToString().Trim());
                            m.Cant_seguro = Int64.Parse(h.Rows[0]["CSeguro"].ToString().Trim());

                            m.Comision_Ventas = decimal.Parse(h.Rows[0]["ComiVentas"].ToString().Trim());
                            m.Comision_Pago = decimal.Parse(h.Rows[0]["ComiPago"].ToString().Trim());
                            m.Comision_Recarga = decimal.Parse(h.Rows[0]["ComiRecarga"].ToString().Trim());
                            m.Comision_Boleto = decimal.Parse(h.Rows[0]["ComiBoleto"].ToString().Trim());
                            m.Comision_tel_ps = decimal.Parse(h.Rows[0]["ComiTel_Pos"].ToString().Trim());
                            m.Comision_electricidad = decimal.Parse(h.Rows[0]["ComiElectricidad"].ToString().Trim());
                            m.Comision_agua = decimal.Parse(h.Rows[0]["ComiAgua"].ToString().Trim());
                            m.Comision_cable = decimal.Parse(h.Rows[0]["ComiCable"].ToString().Trim());
                            m.Comision_seguro = decimal.Parse(h.Rows[0]["ComiSeguro"].ToString().Trim());

                            m.ImpSobreComiVenta = decimal.Parse(h.Rows[0]["IComiVenta"].ToString().Trim());
                            m.ImpSobreComiPago = decimal.Parse(h.Rows[0]["IComiPago"].ToString().Trim());
                            m.ImpSobreComiRecarga = decimal.Parse(h.Rows[0]["IComiRecarga"].ToString().Trim());
                            m.ImpSobreComiBoleto = decimal.Parse(h.Rows[0]["IComiBoleto"].ToString().Trim());
                            m.imp_sobre_comi_tel_ps = decimal.Parse(h.Rows[0]["IComiTel_Pos"].ToString().Trim());
                            m.imp_sobre_comi_electricidad = decimal.Parse(h.Rows[0]["IComiElectricidad"].ToString().Trim());
                            m.imp_sobre_comi_agua = decimal.Parse(h.Rows[0]["IComiAgua"].ToString().Trim());
                            m.imp_sobre_comi_cable = decimal.Parse(h.Rows[0]["IComiCable"].ToString().Trim());
                            m.imp_sobre_comi_seguro = decimal.Parse(h.Rows[0]["IComiSeguro"].ToString().Trim());

                            m.DepositoBanco = decimal.Parse(h.Rows[0]["DepositoBanco"].ToString().Trim());

                            m.SaldoAnte = decimal.Parse(h.Rows[0]["SaldoAnte"].ToString().Trim());

                            // ValorPagar is the same column that lee_BalanceAnte_9038b reads on
                            // its own from its own procedure.
                            m.Valor_APagar = decimal.Parse(h.Rows[0]["ValorPagar"].ToString().Trim());
                            m.Valor_Gano = decimal.Parse(h.Rows[0]["ValorGano"].ToString().Trim());
                            m.Cant_Gano = Int64.Parse(h.Rows[0]["CantGano"].ToString().Trim());

                            m.Venta_Esp = decimal.Parse(h.Rows[0]["Venta_Esp"].ToString().Trim());


                            // Returning here leaves the using block, which disposes the connection
                            // before the caller gets the result.
                            return m;

                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            // Reached only after an exception from opening, filling or parsing was swallowed by
            // one of the empty catches.
            return null;
        }

        /// <summary>
        /// Builds its command with the same rules as lee_Cierre_9038bR, but calls L9038b_BA and
        /// returns only the first row's ValorPagar. Unlike the two ty_EVenta readers, it rethrows
        /// errors from opening the connection or running the procedure. A zero result can therefore
        /// be a real zero balance, no rows, or an unreadable value.
        /// </summary>
        public decimal lee_BalanceAnte_9038b(DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            String k;
            DataTable h;
            String n;
            ty_EVenta m;
            bool lw9;

            n = " L9038b_BA";

            k = "";
            m = new ty_EVenta();
            lw9 = false;

            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // Same rule as the other readers: only GBanca 6, 11, 13 or 15 with the flag
                    // set uses the _W9 procedure, four markers and FDec.
                    if (ii_Work_Con_900 == false)
                        k = n + " ?,?,?";
                    else
                    {
                        k = n + "_W9 ?,?,?,?";
                        lw9 = true;
                    }
                    break;
                default:
                    k = n + " ?,?,?";
                    break;
            }

            h = new DataTable();
            // A new DataTable on each call; its name comes from Lee_DTName, as in the other
            // readers.
            h.TableName = Lee_DTName("DT01");

            try
            {
                using (OleDbConnection z0 = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        z0.Open();
                        OleDbCommand command1 = z0.CreateCommand();
                        command1.CommandText = k;
                        Pon_Parametros(command1, ii_Estacion, ii_Fecha_Fin, lw9, ii_FDec);

                        OleDbDataAdapter odr = new OleDbDataAdapter();
                        odr.SelectCommand = command1;

                        odr.Fill(h);

                        long regs;
                        regs = h.Rows.Count;
                        // With no rows the result is 0, the same value returned when ValorPagar
                        // cannot be read. A failed connection or query throws.
                        if (regs > 0)
                        { }
                        else
                            return 0;

                        try
                        {
                            decimal lv;
                            
                            // Only this one column is read, so other columns in the result do not
                            // matter here. A DBNull or non-numeric ValorPagar makes Parse throw,
                            // and the empty catch below leads to the final return 0.
                            lv = decimal.Parse(h.Rows[0]["ValorPagar"].ToString().Trim());


                            return lv;

                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { throw; }
                }
            }
            catch (Exception) { throw; }

            // Reached only when reading or parsing ValorPagar failed; connection and query
            // failures were rethrown above.
            return 0;

        }

        /// <summary>
        /// Runs L9038aD, or L9038aD_W9, with the same command-building rules and copies the first
        /// row into a ty_EVenta. The v_ columns go to v_ fields, c_ columns to c_ fields and pc_
        /// columns to pc_ fields, followed by service totals, counts, commissions and taxes on
        /// commissions. Failure handling matches lee_Cierre_9038bR: no rows, a connection error, a
        /// missing column or an unparseable value all give null.
        /// </summary>
        public ty_EVenta lee_Cierre_9038aD(DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            String k;
            DataTable h;
            String n;
            ty_EVenta m;
            bool lw9;

            n = " L9038aD";

            k = "";
            m = new ty_EVenta();
            lw9 = false;

            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                        k = n + " ?,?,?";
                    else
                    {
                        k = n + "_W9 ?,?,?,?";
                        lw9 = true;
                    }
                    break;
                default:
                    k = n + " ?,?,?";
                    break;
            }

            h = new DataTable();
            h.TableName = Lee_DTName("DT01");

            try
            {
                using (OleDbConnection z0 = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        z0.Open();
                        OleDbCommand command1 = z0.CreateCommand();
                        command1.CommandText = k;
                        Pon_Parametros(command1, ii_Estacion, ii_Fecha_Fin, lw9, ii_FDec);

                        OleDbDataAdapter odr = new OleDbDataAdapter();
                        odr.SelectCommand = command1;

                        odr.Fill(h);

                        long regs;
                        regs = h.Rows.Count;
                        if (regs > 0)
                        { }
                        else
                            return null;

                        try
                        {
                            // estacion is copied from the argument, not read from the row;
                            // lee_Cierre_9038bR does not set it at all.
                            m.estacion = ii_Estacion;
                            m.Responsable = h.Rows[0]["responsable"].ToString().Trim();
                            // The v_, c_ and pc_ groups each list the same suffixes in the same
                            // order. A suffix added to one group needs its column in the
                            // procedure's result as well, or the missing column throws and the
                            // whole read returns null.
                            m.v_q = decimal.Parse(h.Rows[0]["v_q"].ToString().Trim());
                            m.v_p = decimal.Parse(h.Rows[0]["v_p"].ToString().Trim());
                            m.v_t = decimal.Parse(h.Rows[0]["v_t"].ToString().Trim());
                            m.v_td = decimal.Parse(h.Rows[0]["v_td"].ToString().Trim());
                            m.v_p3c = decimal.Parse(h.Rows[0]["v_p3c"].ToString().Trim());
                            m.v_p3d = decimal.Parse(h.Rows[0]["v_p3d"].ToString().Trim());
                            m.v_p4c = decimal.Parse(h.Rows[0]["v_p4c"].ToString().Trim());
                            m.v_p4d = decimal.Parse(h.Rows[0]["v_p4d"].ToString().Trim());
                            m.v_cd = decimal.Parse(h.Rows[0]["v_cd"].ToString().Trim());
                            m.v_pd = decimal.Parse(h.Rows[0]["v_pd"].ToString().Trim());
                            m.v_l4 = decimal.Parse(h.Rows[0]["v_l4"].ToString().Trim());
                            m.v_l5 = decimal.Parse(h.Rows[0]["v_l5"].ToString().Trim());
                            m.v_l6 = decimal.Parse(h.Rows[0]["v_l6"].ToString().Trim());
                            m.v_l7 = decimal.Parse(h.Rows[0]["v_17"].ToString().Trim());
                            m.v_l8 = decimal.Parse(h.Rows[0]["v_18"].ToString().Trim());
                            m.v_s6 = decimal.Parse(h.Rows[0]["v_s6"].ToString().Trim());
                            m.v_cc = decimal.Parse(h.Rows[0]["v_cc"].ToString().Trim());
                            m.v_jp = decimal.Parse(h.Rows[0]["v_jp"].ToString().Trim());
                            m.v_qe = decimal.Parse(h.Rows[0]["v_qe"].ToString().Trim());
                            m.v_pe = decimal.Parse(h.Rows[0]["v_pe"].ToString().Trim());
                            m.v_pde = decimal.Parse(h.Rows[0]["v_pde"].ToString().Trim());
                            m.v_te = decimal.Parse(h.Rows[0]["v_te"].ToString().Trim());
                            m.v_tde = decimal.Parse(h.Rows[0]["v_tde"].ToString().Trim());
                            m.v_be = decimal.Parse(h.Rows[0]["v_be"].ToString().Trim());
                            m.v_se = decimal.Parse(h.Rows[0]["v_se"].ToString().Trim());
                            m.v_bm = decimal.Parse(h.Rows[0]["v_bm"].ToString().Trim());
                            m.v_bc = decimal.Parse(h.Rows[0]["v_bc"].ToString().Trim());
                            m.v_bi = decimal.Parse(h.Rows[0]["v_bi"].ToString().Trim());
                            m.v_qr = decimal.Parse(h.Rows[0]["v_qr"].ToString().Trim());
                            m.v_sp = decimal.Parse(h.Rows[0]["v_sp"].ToString().Trim());
                            m.v_p1 = decimal.Parse(h.Rows[0]["v_p1"].ToString().Trim());
                            m.v_p2 = decimal.Parse(h.Rows[0]["v_p2"].ToString().Trim());
                            m.v_p3 = decimal.Parse(h.Rows[0]["v_p3"].ToString().Trim());
                            m.v_dc = decimal.Parse(h.Rows[0]["v_dc"].ToString().Trim());

                            // The c_ group repeats the v_ suffixes, with each value parsed as
                            // decimal like the totals.
                            m.c_q = decimal.Parse(h.Rows[0]["c_q"].ToString().Trim());
                            m.c_p = decimal.Parse(h.Rows[0]["c_p"].ToString().Trim());
                            m.c_t = decimal.Parse(h.Rows[0]["c_t"].ToString().Trim());
                            m.c_td = decimal.Parse(h.Rows[0]["c_td"].ToString().Trim());
                            m.c_p3c = decimal.Parse(h.Rows[0]["c_p3c"].ToString().Trim());
                            m.c_p3d = decimal.Parse(h.Rows[0]["c_p3d"].ToString().Trim());
                            m.c_p4c = decimal.Parse(h.Rows[0]["c_p4c"].ToString().Trim());
                            m.c_p4d = decimal.Parse(h.Rows[0]["c_p4d"].ToString().Trim());
                            m.c_cd = decimal.Parse(h.Rows[0]["c_cd"].ToString().Trim());
                            m.c_pd = decimal.Parse(h.Rows[0]["c_pd"].ToString().Trim());
                            m.c_l4 = decimal.Parse(h.Rows[0]["c_l4"].ToString().Trim());
                            m.c_l5 = decimal.Parse(h.Rows[0]["c_l5"].ToString().Trim());
                            m.c_l6 = decimal.Parse(h.Rows[0]["c_l6"].ToString().Trim());
                            m.c_l7 = decimal.Parse(h.Rows[0]["c_17"].ToString().Trim());
                            m.c_l8 = decimal.Parse(h.Rows[0]["c_18"].ToString().Trim());
                            m.c_s6 = decimal.Parse(h.Rows[0]["c_s6"].ToString().Trim());
                            m.c_cc = decimal.Parse(h.Rows[0]["c_cc"].ToString().Trim());
                            m.c_jp = decimal.Parse(h.Rows[0]["c_jp"].ToString().Trim());
                            m.c_qe = decimal.Parse(h.Rows[0]["c_qe"].ToString().Trim());
                            m.c_pe = decimal.Parse(h.Rows[0]["c_pe"].ToString().Trim());
                            m.c_pde = decimal.Parse(h.Rows[0]["c_pde"].ToString().Trim());
                            m.c_te = decimal.Parse(h.Rows[0]["c_te"].ToString().Trim());
                            m.c_tde = decimal.Parse(h.Rows[0]["c_tde"].ToString().Trim());
                            m.c_be = decimal.Parse(h.Rows[0]["c_be"].ToString().Trim());
                            m.c_se = decimal.Parse(h.Rows[0]["c_se"].ToString().Trim());
                            m.c_bm = decimal.Parse(h.Rows[0]["c_bm"].ToString().Trim());
                            m.c_bc = decimal.Parse(h.Rows[0]["c_bc"].ToString().Trim());
                            m.c_bi = decimal.Parse(h.Rows[0]["c_bi"].ToString().Trim());
                            m.c_qr = decimal.Parse(h.Rows[0]["c_qr"].ToString().Trim());
                            m.c_sp = decimal.Parse(h.Rows[0]["c_sp"].ToString().Trim());
                            m.c_p1 = decimal.Parse(h.Rows[0]["c_p1"].ToString().Trim());
                            m.c_p2 = decimal.Parse(h.Rows[0]["c_p2"].ToString().Trim());
                            m.c_p3 = decimal.Parse(h.Rows[0]["c_p3"].ToString().Trim());
                            m.c_dc = decimal.Parse(h.Rows[0]["c_dc"].ToString().Trim());

                            // The pc_ group repeats the same suffixes a third time; keep all three
                            // groups aligned when changing one.
                            m.pc_q = decimal.Parse(h.Rows[0]["pc_q"].ToString().Trim());
                            m.pc_p = decimal.Parse(h.Rows[0]["pc_p"].ToString().Trim());
                            m.pc_t = decimal.Parse(h.Rows[0]["pc_t"].ToString().Trim());
                            m.pc_td = decimal.Parse(h.Rows[0]["pc_td"].ToString().Trim());
                            m.pc_p3c = decimal.Parse(h.Rows[0]["pc_p3c"].ToString().Trim());
                            m.pc_p3d = decimal.Parse(h.Rows[0]["pc_p3d"].ToString().Trim());
                            m.pc_p4c = decimal.Parse(h.Rows[0]["pc_p4c"].ToString().Trim());
                            m.pc_p4d = decimal.Parse(h.Rows[0]["pc_p4d"].ToString().Trim());
                            m.pc_cd = decimal.Parse(h.Rows[0]["pc_cd"].ToString().Trim());
                            m.pc_pd = decimal.Parse(h.Rows[0]["pc_pd"].ToString().Trim());
                            m.pc_l4 = decimal.Parse(h.Rows[0]["pc_l4"].ToString().Trim());
                            m.pc_l5 = decimal.Parse(h.Rows[0]["pc_l5"].ToString().Trim());
                            m.pc_l6 = decimal.Parse(h.Rows[0]["pc_l6"].ToString().Trim());
                            m.pc_l7 = decimal.Parse(h.Rows[0]["pc_17"].ToString().Trim());
                            m.pc_l8 = decimal.Parse(h.Rows[0]["pc_18"].ToString().Trim());
                            m.pc_s6 = decimal.Parse(h.Rows[0]["pc_s6"].ToString().Trim());
                            m.pc_cc = decimal.Parse(h.Rows[0]["pc_cc"].ToString().Trim());
                            m.pc_jp = decimal.Parse(h.Rows[0]["pc_jp"].ToString().Trim());
                            m.pc_qe = decimal.Parse(h.Rows[0]["pc_qe"].ToString().Trim());
                            m.pc_pe = decimal.Parse(h.Rows[0]["pc_pe"].ToString().Trim());
                            m.pc_pde = decimal.Parse(h.Rows[0]["pc_pde"].ToString().Trim());
                            m.pc_te = decimal.Parse(h.Rows[0]["pc_te"].ToString().Trim());
                            m.pc_tde = decimal.Parse(h.Rows[0]["pc_tde"].ToString().Trim());
                            m.pc_be = decimal.Parse(h.Rows[0]["pc_be"].ToString().Trim());
                            m.pc_se = decimal.Parse(h.Rows[0]["pc_se"].ToString().Trim());
                            m.pc_bm = decimal.Parse(h.Rows[0]["pc_bm"].ToString().Trim());
                            m.pc_bc = decimal.Parse(h.Rows[0]["pc_bc"].ToString().Trim());
                            m.pc_bi = decimal.Parse(h.Rows[0]["pc_bi"].ToString().Trim());
                            m.pc_qr = decimal.Parse(h.Rows[0]["pc_qr"].ToString().Trim());
                            m.pc_sp = decimal.Parse(h.Rows[0]["pc_sp"].ToString().Trim());
                            m.pc_p1 = decimal.Parse(h.Rows[0]["pc_p1"].ToString().Trim());
                            m.pc_p2 = decimal.Parse(h.Rows[0]["pc_p2"].ToString().Trim());
                            m.pc_p3 = decimal.Parse(h.Rows[0]["pc_p3"].ToString().Trim());
                            m.pc_dc = decimal.Parse(h.Rows[0]["pc_dc"].ToString().Trim());

                            // These service fields use the same column names as lee_Cierre_9038bR
                            // but cover fewer of them. Fields this method does not assign, such as
                            // Anulacion, SaldoAnte or Valor_APagar, keep whatever value a new
                            // ty_EVenta starts with.
                            m.Ventas = decimal.Parse(h.Rows[0]["Ventas"].ToString().Trim());
                            m.Comision_Ventas = decimal.Parse(h.Rows[0]["ComiVentas"].ToString().Trim());
                            m.Recarga = decimal.Parse(h.Rows[0]["Recarga"].ToString().Trim());
                            m.Boleto = decimal.Parse(h.Rows[0]["Boleto"].ToString().Trim());
                            m.Tel_ps = decimal.Parse(h.Rows[0]["Tel_Pos"].ToString().Trim());
                            m.Electricidad = decimal.Parse(h.Rows[0]["Electricidad"].ToString().Trim());
                            m.Agua = decimal.Parse(h.Rows[0]["Agua"].ToString().Trim());
                            m.Cable = decimal.Parse(h.Rows[0]["Cable"].ToString().Trim());
                            m.Seguro = decimal.Parse(h.Rows[0]["Seguro"].ToString().Trim());
                            m.Pago = decimal.Parse(h.Rows[0]["Pago"].ToString().Trim());

                            // Counts again use Int64.Parse, so a count returned with decimals in
                            // this result also makes the method return null.
                            m.Cant_Recarga = Int64.Parse(h.Rows[0]["CRecarga"].ToString().Trim());
                            m.Cant_Boleto = Int64.Parse(h.Rows[0]["CBoleto"].ToString().Trim());
                            m.Cant_tel_ps = Int64.Parse(h.Rows[0]["CTel_Pos"].ToString().Trim());
                            m.Cant_electricidad = Int64.Parse(h.Rows[0]["CElectricidad"].ToString().Trim());
                            m.Cant_agua = Int64.Parse(h.Rows[0]["CAgua"].ToString().Trim());
                            m.Cant_cable = Int64.Parse(h.Rows[0]["CCable"].ToString().Trim());
                            m.Cant_seguro = Int64.Parse(h.Rows[0]["CSeguro"].ToString().Trim());
                            m.Cant_Pago = Int64.Parse(h.Rows[0]["CPago"].ToString().Trim());

                            m.Comision_Recarga = decimal.Parse(h.Rows[0]["ComiRecarga"].ToString().Trim());
                            m.Comision_Boleto = decimal.Parse(h.Rows[0]["ComiBoleto"].ToString().Trim());
                            m.Comision_tel_ps = decimal.Parse(h.Rows[0]["ComiTel_Pos"].ToString().Trim());
                            m.Comision_electricidad = decimal.Parse(h.Rows[0]["ComiElectricidad"].ToString().Trim());
                            m.Comision_agua = decimal.Parse(h.Rows[0]["ComiAgua"].ToString().Trim());
                            m.Comision_cable = decimal.Parse(h.Rows[0]["ComiCable"].ToString().Trim());
                            m.Comision_seguro = decimal.Parse(h.Rows[0]["ComiSeguro"].ToString().Trim());
                            m.Comision_Pago = decimal.Parse(h.Rows[0]["ComiPago"].ToString().Trim());

                            m.ImpSobreComiRecarga = decimal.Parse(h.Rows[0]["IComiRecarga"].ToString().Trim());
                            m.ImpSobreComiBoleto = decimal.Parse(h.Rows[0]["IComiBoleto"].ToString().Trim());
                            m.imp_sobre_comi_tel_ps = decimal.Parse(h.Rows[0]["IComiTel_Pos"].ToString().Trim());
                            m.imp_sobre_comi_electricidad = decimal.Parse(h.Rows[0]["IComiElectricidad"].ToString().Trim());
                            m.imp_sobre_comi_agua = decimal.Parse(h.Rows[0]["IComiAgua"].ToString().Trim());
                            m.imp_sobre_comi_cable = decimal.Parse(h.Rows[0]["IComiCable"].ToString().Trim());
                            m.imp_sobre_comi_seguro = decimal.Parse(h.Rows[0]["IComiSeguro"].ToString().Trim());
                            m.ImpSobreComiPago = decimal.Parse(h.Rows[0]["IComiPago"].ToString().Trim());

                            // Success path; leaving the using block here disposes the connection.
                            return m;

                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            // Reached after any swallowed exception from opening the connection, filling the table
            // or parsing a column.
            return null;
        }

    }
}
