/*
 * Loads closing totals for one station from stored procedures over OLE DB into a ty_EVenta.
 * Lee_CuadreSemanal runs L9038bR for a single date, and lee_Cierre_Diario_Res runs LT9038a or
 * LT9038a_W9 for a date range, choosing the procedure from the bank group and a flag. Each method
 * opens its own connection from MyConnectionString_01 and passes MyCompania and the station as the
 * first two positional parameters. It then fills a DataTable and reads every figure from the first
 * row by parsing the column's text as decimal or long. The two methods signal failure differently:
 * the weekly read returns null for no rows and rethrows database errors. The range read returns an
 * empty ty_EVenta for no rows or a mismatched period count, and returns null for both parse and
 * database errors.
 */
namespace TELVADEX
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using Npgsql;


    public partial class CNL_DB
    {
        /// <summary>
        /// Reads the weekly closing figures for one station from the first row returned by L9038bR.
        /// It returns null when no row comes back or when a single column fails to parse. Callers
        /// must treat null as "no data" and must not expect a partially filled result. A failure to
        /// open the connection or to run the procedure throws.
        /// </summary>
        public ty_EVenta Lee_CuadreSemanal(DateTime ii_Fecha_Ini, string ii_Estacion)
        {
            string SqlStr = "";
            // iRes is created before the query but is handed back only once every field below has
            // parsed; a partly filled instance is never returned.
            ty_EVenta iRes = new ty_EVenta();

            // OLE DB binds the ? markers by position, not by the names given to AddWithValue, so
            // the three values must be added in the procedure's order: company, station, date.
            SqlStr = " EXEC L9038bR ?,?,?";
            DataTable oDT1 = new DataTable(this.Lee_DTName("DT01"));
            
            try
            {
                // The using block disposes the connection on every exit, including the early
                // return of null and the return of iRes from inside the nested try.
                using (OleDbConnection connection = new OleDbConnection(this.MyConnectionString_01))
                {                    
                    try
                    {
                        connection.Open();
                        OleDbCommand cmd1 = connection.CreateCommand();
                        cmd1.CommandText = SqlStr;
                        // A null company or station is sent as an empty string, so the procedure
                        // never receives a null parameter value for them.
                        cmd1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        cmd1.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // Only the date part is sent, as text, so the time of day in ii_Fecha_Ini
                        // is dropped. In a custom format the '/' becomes the current culture's
                        // date separator, so the exact text depends on the machine's culture.
                        cmd1.Parameters.AddWithValue("@Fecha_Ini", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        OleDbDataAdapter da1 = new OleDbDataAdapter();
                        da1.SelectCommand = cmd1;
                        // Because the connection is already open, Fill runs cmd1 and leaves the
                        // connection open; closing it is left to the using block.
                        da1.Fill(oDT1);
                        long da1_Ren = oDT1.Rows.Count;

                        if (da1_Ren <= 0)
                        {
                            return null;
                        }
                        // This inner try exists so that a bad column ends in the return of null at
                        // the end of the method instead of reaching the rethrowing catches below.
                        try
                        {
                            // Only row 0 is read; any extra rows are ignored. Each value goes
                            // through ToString and Trim, then Parse under the current culture. A
                            // DBNull column turns into an empty string and makes Parse throw, and
                            // a column name missing from the result makes the row indexer throw,
                            // so either case ends the read.
                            iRes.Ventas = decimal.Parse(oDT1.Rows[0]["Ventas"].ToString().Trim());
                            iRes.Anulacion = decimal.Parse(oDT1.Rows[0]["Anulacion"].ToString().Trim());
                            iRes.VentaPrevias = decimal.Parse(oDT1.Rows[0]["VentaPrevias"].ToString().Trim());
                            iRes.VentaGratis = decimal.Parse(oDT1.Rows[0]["VentaGratis"].ToString().Trim());
                            iRes.Pago = decimal.Parse(oDT1.Rows[0]["Pago"].ToString().Trim());

                            iRes.PagoDeposi = decimal.Parse(oDT1.Rows[0]["PagoDeposi"].ToString().Trim());
                            // DeposiTicket is filled from the column named Deposi, and the Tel_ps
                            // fields further down come from columns spelled Tel_Pos; property
                            // names and column names do not match one to one.
                            iRes.DeposiTicket = decimal.Parse(oDT1.Rows[0]["Deposi"].ToString().Trim());

                            iRes.Recarga = decimal.Parse(oDT1.Rows[0]["Recarga"].ToString().Trim());
                            iRes.Boleto = decimal.Parse(oDT1.Rows[0]["Boleto"].ToString().Trim());
                            iRes.Tel_ps = decimal.Parse(oDT1.Rows[0]["Tel_Pos"].ToString().Trim());

                            iRes.Electricidad = decimal.Parse(oDT1.Rows[0]["Electricidad"].ToString().Trim());
                            iRes.Agua = decimal.Parse(oDT1.Rows[0]["Agua"].ToString().Trim());
                            iRes.Cable = decimal.Parse(oDT1.Rows[0]["Cable"].ToString().Trim());
                            iRes.Seguro = decimal.Parse(oDT1.Rows[0]["Seguro"].ToString().Trim());

                            iRes.Ajuste_Ingreso = decimal.Parse(oDT1.Rows[0]["AIngreso"].ToString().Trim());
                            iRes.Ajuste_Gasto = decimal.Parse(oDT1.Rows[0]["AGasto"].ToString().Trim());


                            // Counts are parsed as long with the default integer style, so a
                            // column text such as 12.00 throws and the whole read yields null even
                            // though every amount above parsed.
                            iRes.Cant_Ventas = long.Parse(oDT1.Rows[0]["CVentas"].ToString().Trim());
                            iRes.Cant_Anula = long.Parse(oDT1.Rows[0]["CAnula"].ToString().Trim());
                            iRes.Cant_VentaPrevias = long.Parse(oDT1.Rows[0]["CVPrevias"].ToString().Trim());
                            iRes.Cant_VentaGratis = long.Parse(oDT1.Rows[0]["CVGratis"].ToString().Trim());
                            iRes.Cant_Pago = long.Parse(oDT1.Rows[0]["CPago"].ToString().Trim());

                            iRes.Cant_PagoDeposi = long.Parse(oDT1.Rows[0]["CPDeposi"].ToString().Trim());
                            iRes.Cant_Deposi = long.Parse(oDT1.Rows[0]["CDeposi"].ToString().Trim());

                            iRes.Cant_Recarga = long.Parse(oDT1.Rows[0]["CRecarga"].ToString().Trim());
                            iRes.Cant_Boleto = long.Parse(oDT1.Rows[0]["CBoleto"].ToString().Trim());
                            iRes.Cant_tel_ps = long.Parse(oDT1.Rows[0]["CTel_Pos"].ToString().Trim());

                            iRes.Cant_electricidad = long.Parse(oDT1.Rows[0]["CElectricidad"].ToString().Trim());
                            iRes.Cant_agua = long.Parse(oDT1.Rows[0]["CAgua"].ToString().Trim());
                            iRes.Cant_cable = long.Parse(oDT1.Rows[0]["CCable"].ToString().Trim());
                            iRes.Cant_seguro = long.Parse(oDT1.Rows[0]["CSeguro"].ToString().Trim());


                            // Commission and the tax-on-commission amounts below are decimal, so
                            // fractional text is accepted here where the count fields above would
                            // fail.
                            iRes.Comision_Ventas = decimal.Parse(oDT1.Rows[0]["ComiVentas"].ToString().Trim());
                            iRes.Comision_Pago = decimal.Parse(oDT1.Rows[0]["ComiPago"].ToString().Trim());
                            iRes.Comision_Recarga = decimal.Parse(oDT1.Rows[0]["ComiRecarga"].ToString().Trim());
                            iRes.Comision_Boleto = decimal.Parse(oDT1.Rows[0]["ComiBoleto"].ToString().Trim());
                            iRes.Comision_tel_ps = decimal.Parse(oDT1.Rows[0]["ComiTel_Pos"].ToString().Trim());
                            iRes.Comision_electricidad = decimal.Parse(oDT1.Rows[0]["ComiElectricidad"].ToString().Trim());
                            iRes.Comision_agua = decimal.Parse(oDT1.Rows[0]["ComiAgua"].ToString().Trim());
                            iRes.Comision_cable = decimal.Parse(oDT1.Rows[0]["ComiCable"].ToString().Trim());
                            iRes.Comision_seguro = decimal.Parse(oDT1.Rows[0]["ComiSeguro"].ToString().Trim());

                            iRes.ImpSobreComiVenta = decimal.Parse(oDT1.Rows[0]["IComiVenta"].ToString().Trim());
                            iRes.ImpSobreComiPago = decimal.Parse(oDT1.Rows[0]["IComiPago"].ToString().Trim());
                            iRes.ImpSobreComiRecarga = decimal.Parse(oDT1.Rows[0]["IComiRecarga"].ToString().Trim());
                            iRes.ImpSobreComiBoleto = decimal.Parse(oDT1.Rows[0]["IComiBoleto"].ToString().Trim());
                            iRes.imp_sobre_comi_tel_ps = decimal.Parse(oDT1.Rows[0]["IComiTel_Pos"].ToString().Trim());
                            iRes.imp_sobre_comi_electricidad = decimal.Parse(oDT1.Rows[0]["IComiElectricidad"].ToString().Trim());
                            iRes.imp_sobre_comi_agua = decimal.Parse(oDT1.Rows[0]["IComiAgua"].ToString().Trim());
                            iRes.imp_sobre_comi_cable = decimal.Parse(oDT1.Rows[0]["IComiCable"].ToString().Trim());
                            iRes.imp_sobre_comi_seguro = decimal.Parse(oDT1.Rows[0]["IComiSeguro"].ToString().Trim());

                            iRes.DepositoBanco = decimal.Parse(oDT1.Rows[0]["DepositoBanco"].ToString().Trim());
                            // SaldoAnte is read only in this weekly method; lee_Cierre_Diario_Res
                            // never sets it.
                            iRes.SaldoAnte = decimal.Parse(oDT1.Rows[0]["SaldoAnte"].ToString().Trim());

                            iRes.Valor_APagar = decimal.Parse(oDT1.Rows[0]["ValorPagar"].ToString().Trim());
                            iRes.Valor_Gano = decimal.Parse(oDT1.Rows[0]["ValorGano"].ToString().Trim());
                            iRes.Cant_Gano = long.Parse(oDT1.Rows[0]["CantGano"].ToString().Trim());
                            // Returning inside the try means a result leaves this method only
                            // after the last field, CantGano, has parsed.
                            return iRes;

                        }
                        catch (Exception)
                        {                            
                           
                        }
                   }
                    catch (Exception)
                    {                        
                        // Errors from opening the connection, binding the parameters or running
                        // the procedure are rethrown with their original stack. Parse failures
                        // never reach this catch because the inner catch absorbs them first.
                        throw;
                    }
                }
            }
            catch (Exception)
            {                
                // This outer layer only rethrows again, so a failure while creating or disposing
                // the connection, such as a malformed connection string, also reaches the caller
                // rather than becoming null.
                throw;
            }
            // Reached only after a field failed to parse. A successful read returns from inside
            // the try.
            return null;
        }

        /// <summary>
        /// Reads totals for one station between ii_Fecha_Ini and ii_Fecha_Fin from the first row
        /// returned by LT9038a or LT9038a_W9. There are three outcomes: a filled ty_EVenta, or a
        /// new ty_EVenta with nothing copied into it when there are no rows or TCortes disagrees
        /// with the expected period count. The third is null when a column fails to parse or any
        /// database step throws, since every catch here swallows its exception. ii_FDec is sent
        /// only to the W9 procedure.
        /// </summary>
        public ty_EVenta lee_Cierre_Diario_Res(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,Decimal ii_FDec_L)
        {
            string SqlStr = "";
            // Usa_W9 records which procedure was chosen so the parameter list built later matches
            // it; the W9 procedure has one more marker than LT9038a.
            bool Usa_W9 = false;
            ty_EVenta iRes = new ty_EVenta();

            // Only bank groups 6, 11, 13 and 15 can switch to the W9 procedure, and only when
            // ii_Work_Con_900 is true. Any other group, for example 7 with the flag set, still
            // gets LT9038a with four parameters.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900)
                    {
                        SqlStr = " EXEC LT9038a ?,?,?,?";
                    }
                    else
                    {
                        SqlStr = " EXEC LT9038a_W9 ?,?,?,?,?";
                        Usa_W9 = true;
                    }
                    break;

                default:
                    SqlStr = " EXEC LT9038a ?,?,?,?";

                    break;
            }
            
            // Both this call and the Dif_En_Fecha call below run before the try, so an exception
            // from either reaches the caller instead of turning into null.
            DataTable oDT1 = new DataTable(this.Lee_DTName("DT01"));
            // Iq_Corte is one more than what Dif_En_Fecha returns for the two dates with unit "d".
            // If that call yields 6, Iq_Corte is 7, and the row is accepted only when its TCortes
            // column also reads 7.
            long Iq_Corte = (new Lib_BELRELOR()).Dif_En_Fecha(ii_Fecha_Ini, ii_Fecha_Fin, "d");
            Iq_Corte++;

            try
            {
                // As in the weekly read, the using block disposes the connection on each return
                // path out of the nested tries.
                using (OleDbConnection connection = new OleDbConnection(this.MyConnectionString_01))
                {                    
                    try
                    {
                        connection.Open();
                        OleDbCommand cmd1 = connection.CreateCommand();
                        cmd1.CommandText = SqlStr;
                        // Values must follow the procedure's positional order: company, station,
                        // start, end, and for W9 a fifth value. The number of added values has to
                        // equal the ? markers in SqlStr, which is why @FDec is guarded by Usa_W9.
                        cmd1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        cmd1.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // Unlike the weekly read, the time of day is kept for both bounds. The '/'
                        // and ':' in the format become the current culture's date and time
                        // separators.
                        cmd1.Parameters.AddWithValue("@Fecha_Ini", ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd1.Parameters.AddWithValue("@Fecha_Fin", ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (Usa_W9)
                        {
                            // ii_FDec is passed as a decimal value rather than as text, so
                            // AddWithValue infers its OLE DB type from the CLR type.
                            cmd1.Parameters.AddWithValue("@FDec", ii_FDec);
                        }
                        OleDbDataAdapter da1 = new OleDbDataAdapter();
                        da1.SelectCommand = cmd1;
                        da1.Fill(oDT1);
                        long da1_Ren = oDT1.Rows.Count;

                        // With no rows the fresh iRes is returned instead of null. Callers
                        // therefore cannot tell this case apart from a period-count mismatch by
                        // the result alone.
                        if (da1_Ren <= 0)
                        {
                            return iRes;
                        }

                        // Any parse failure in this block, including one on TCortes itself, is
                        // swallowed and ends in the return of null at the end of the method.
                        try
                        {
                            // TCortes is read first so that a mismatch returns before any other
                            // field of iRes is set.
                            long TCortesSql = long.Parse(oDT1.Rows[0]["TCortes"].ToString().Trim());
                            if (TCortesSql != Iq_Corte)
                            {
                                return iRes;
                            }
                            // The v_ fields read T-prefixed columns, the c_ fields below read
                            // C-prefixed columns and the pc_ fields read PC-prefixed columns, each
                            // with the same suffix. For example, v_p3c, c_p3c and pc_p3c come from
                            // Tp3c, Cp3c and PCp3c.
                            iRes.v_q = decimal.Parse(oDT1.Rows[0]["Tq"].ToString().Trim());
                            iRes.v_p = decimal.Parse(oDT1.Rows[0]["Tp"].ToString().Trim());
                            iRes.v_t = decimal.Parse(oDT1.Rows[0]["Tt"].ToString().Trim());
                            iRes.v_td = decimal.Parse(oDT1.Rows[0]["Ttd"].ToString().Trim());
                            iRes.v_p3c = decimal.Parse(oDT1.Rows[0]["Tp3c"].ToString().Trim());
                            iRes.v_p3d = decimal.Parse(oDT1.Rows[0]["Tp3d"].ToString().Trim());
                            iRes.v_p4c = decimal.Parse(oDT1.Rows[0]["Tp4c"].ToString().Trim());
                            iRes.v_p4d = decimal.Parse(oDT1.Rows[0]["Tp4d"].ToString().Trim());
                            iRes.v_cd = decimal.Parse(oDT1.Rows[0]["Tcd"].ToString().Trim());
                            iRes.v_pd = decimal.Parse(oDT1.Rows[0]["Tpd"].ToString().Trim());
                            iRes.v_l4 = decimal.Parse(oDT1.Rows[0]["Tl4"].ToString().Trim());
                            iRes.v_l5 = decimal.Parse(oDT1.Rows[0]["Tl5"].ToString().Trim());
                            iRes.v_l6 = decimal.Parse(oDT1.Rows[0]["Tl6"].ToString().Trim());
                            iRes.v_l7 = decimal.Parse(oDT1.Rows[0]["Tl7"].ToString().Trim());
                            iRes.v_l8 = decimal.Parse(oDT1.Rows[0]["Tl8"].ToString().Trim());
                            iRes.v_s6 = decimal.Parse(oDT1.Rows[0]["Ts6"].ToString().Trim());
                            iRes.v_cc = decimal.Parse(oDT1.Rows[0]["Tcc"].ToString().Trim());
                            iRes.v_jp = decimal.Parse(oDT1.Rows[0]["Tjp"].ToString().Trim());
                            iRes.v_qe = decimal.Parse(oDT1.Rows[0]["Tqe"].ToString().Trim());
                            iRes.v_pe = decimal.Parse(oDT1.Rows[0]["Tpe"].ToString().Trim());
                            iRes.v_pde = decimal.Parse(oDT1.Rows[0]["Tpde"].ToString().Trim());
                            iRes.v_te = decimal.Parse(oDT1.Rows[0]["Tte"].ToString().Trim());
                            iRes.v_tde = decimal.Parse(oDT1.Rows[0]["Ttde"].ToString().Trim());
                            iRes.v_be = decimal.Parse(oDT1.Rows[0]["Tbe"].ToString().Trim());
                            iRes.v_se = decimal.Parse(oDT1.Rows[0]["Tse"].ToString().Trim());
                            iRes.v_bm = decimal.Parse(oDT1.Rows[0]["Tbm"].ToString().Trim());
                            iRes.v_bc = decimal.Parse(oDT1.Rows[0]["Tbc"].ToString().Trim());
                            iRes.v_bi = decimal.Parse(oDT1.Rows[0]["Tbi"].ToString().Trim());
                            iRes.v_qr = decimal.Parse(oDT1.Rows[0]["Tqr"].ToString().Trim());
                            iRes.v_sp = decimal.Parse(oDT1.Rows[0]["Tsp"].ToString().Trim());
                            iRes.v_p1 = decimal.Parse(oDT1.Rows[0]["Tp1"].ToString().Trim());
                            iRes.v_p2 = decimal.Parse(oDT1.Rows[0]["Tp2"].ToString().Trim());
                            iRes.v_p3 = decimal.Parse(oDT1.Rows[0]["Tp3"].ToString().Trim());
                            iRes.v_dc = decimal.Parse(oDT1.Rows[0]["Tdc"].ToString().Trim());

                            // The c_ values are parsed as decimal like the v_ values, so
                            // fractional text here is accepted.
                            iRes.c_q = decimal.Parse(oDT1.Rows[0]["Cq"].ToString().Trim());
                            iRes.c_p = decimal.Parse(oDT1.Rows[0]["Cp"].ToString().Trim());
                            iRes.c_t = decimal.Parse(oDT1.Rows[0]["Ct"].ToString().Trim());
                            iRes.c_td = decimal.Parse(oDT1.Rows[0]["Ctd"].ToString().Trim());
                            iRes.c_p3c = decimal.Parse(oDT1.Rows[0]["Cp3c"].ToString().Trim());
                            iRes.c_p3d = decimal.Parse(oDT1.Rows[0]["Cp3d"].ToString().Trim());
                            iRes.c_p4c = decimal.Parse(oDT1.Rows[0]["Cp4c"].ToString().Trim());
                            iRes.c_p4d = decimal.Parse(oDT1.Rows[0]["Cp4d"].ToString().Trim());
                            iRes.c_cd = decimal.Parse(oDT1.Rows[0]["Ccd"].ToString().Trim());
                            iRes.c_pd = decimal.Parse(oDT1.Rows[0]["Cpd"].ToString().Trim());
                            iRes.c_l4 = decimal.Parse(oDT1.Rows[0]["Cl4"].ToString().Trim());
                            iRes.c_l5 = decimal.Parse(oDT1.Rows[0]["Cl5"].ToString().Trim());
                            iRes.c_l6 = decimal.Parse(oDT1.Rows[0]["Cl6"].ToString().Trim());
                            iRes.c_l7 = decimal.Parse(oDT1.Rows[0]["Cl7"].ToString().Trim());
                            iRes.c_l8 = decimal.Parse(oDT1.Rows[0]["Cl8"].ToString().Trim());
                            iRes.c_s6 = decimal.Parse(oDT1.Rows[0]["Cs6"].ToString().Trim());
                            iRes.c_cc = decimal.Parse(oDT1.Rows[0]["Ccc"].ToString().Trim());
                            iRes.c_jp = decimal.Parse(oDT1.Rows[0]["Cjp"].ToString().Trim());
                            iRes.c_qe = decimal.Parse(oDT1.Rows[0]["Cqe"].ToString().Trim());
                            iRes.c_pe = decimal.Parse(oDT1.Rows[0]["Cpe"].ToString().Trim());
                            iRes.c_pde = decimal.Parse(oDT1.Rows[0]["Cpde"].ToString().Trim());
                            iRes.c_te = decimal.Parse(oDT1.Rows[0]["Cte"].ToString().Trim());
                            iRes.c_tde = decimal.Parse(oDT1.Rows[0]["Ctde"].ToString().Trim());
                            iRes.c_be = decimal.Parse(oDT1.Rows[0]["Cbe"].ToString().Trim());
                            iRes.c_se = decimal.Parse(oDT1.Rows[0]["Cse"].ToString().Trim());
                            iRes.c_bm = decimal.Parse(oDT1.Rows[0]["Cbm"].ToString().Trim());
                            iRes.c_bc = decimal.Parse(oDT1.Rows[0]["Cbc"].ToString().Trim());
                            iRes.c_bi = decimal.Parse(oDT1.Rows[0]["Cbi"].ToString().Trim());
                            iRes.c_qr = decimal.Parse(oDT1.Rows[0]["Cqr"].ToString().Trim());
                            iRes.c_sp = decimal.Parse(oDT1.Rows[0]["Csp"].ToString().Trim());
                            iRes.c_p1 = decimal.Parse(oDT1.Rows[0]["Cp1"].ToString().Trim());
                            iRes.c_p2 = decimal.Parse(oDT1.Rows[0]["Cp2"].ToString().Trim());
                            iRes.c_p3 = decimal.Parse(oDT1.Rows[0]["Cp3"].ToString().Trim());
                            iRes.c_dc = decimal.Parse(oDT1.Rows[0]["Cdc"].ToString().Trim());

                            // The pc_ block keeps the same suffix order as the two blocks above;
                            // adding a suffix means adding a column under all three prefixes, or
                            // the missing name throws and the whole result becomes null.
                            iRes.pc_q = decimal.Parse(oDT1.Rows[0]["PCq"].ToString().Trim());
                            iRes.pc_p = decimal.Parse(oDT1.Rows[0]["PCp"].ToString().Trim());
                            iRes.pc_t = decimal.Parse(oDT1.Rows[0]["PCt"].ToString().Trim());
                            iRes.pc_td = decimal.Parse(oDT1.Rows[0]["PCtd"].ToString().Trim());
                            iRes.pc_p3c = decimal.Parse(oDT1.Rows[0]["PCp3c"].ToString().Trim());
                            iRes.pc_p3d = decimal.Parse(oDT1.Rows[0]["PCp3d"].ToString().Trim());
                            iRes.pc_p4c = decimal.Parse(oDT1.Rows[0]["PCp4c"].ToString().Trim());
                            iRes.pc_p4d = decimal.Parse(oDT1.Rows[0]["PCp4d"].ToString().Trim());
                            iRes.pc_cd = decimal.Parse(oDT1.Rows[0]["PCcd"].ToString().Trim());
                            iRes.pc_pd = decimal.Parse(oDT1.Rows[0]["PCpd"].ToString().Trim());
                            iRes.pc_l4 = decimal.Parse(oDT1.Rows[0]["PCl4"].ToString().Trim());
                            iRes.pc_l5 = decimal.Parse(oDT1.Rows[0]["PCl5"].ToString().Trim());
                            iRes.pc_l6 = decimal.Parse(oDT1.Rows[0]["PCl6"].ToString().Trim());
                            iRes.pc_l7 = decimal.Parse(oDT1.Rows[0]["PCl7"].ToString().Trim());
                            iRes.pc_l8 = decimal.Parse(oDT1.Rows[0]["PCl8"].ToString().Trim());
                            iRes.pc_s6 = decimal.Parse(oDT1.Rows[0]["PCs6"].ToString().Trim());
                            iRes.pc_cc = decimal.Parse(oDT1.Rows[0]["PCcc"].ToString().Trim());
                            iRes.pc_jp = decimal.Parse(oDT1.Rows[0]["PCjp"].ToString().Trim());
                            iRes.pc_qe = decimal.Parse(oDT1.Rows[0]["PCqe"].ToString().Trim());
                            iRes.pc_pe = decimal.Parse(oDT1.Rows[0]["PCpe"].ToString().Trim());
                            iRes.pc_pde = decimal.Parse(oDT1.Rows[0]["PCpde"].ToString().Trim());
                            iRes.pc_te = decimal.Parse(oDT1.Rows[0]["PCte"].ToString().Trim());
                            iRes.pc_tde = decimal.Parse(oDT1.Rows[0]["PCtde"].ToString().Trim());
                            iRes.pc_be = decimal.Parse(oDT1.Rows[0]["PCbe"].ToString().Trim());
                            iRes.pc_se = decimal.Parse(oDT1.Rows[0]["PCse"].ToString().Trim());
                            iRes.pc_bm = decimal.Parse(oDT1.Rows[0]["PCbm"].ToString().Trim());
                            iRes.pc_bc = decimal.Parse(oDT1.Rows[0]["PCbc"].ToString().Trim());
                            iRes.pc_bi = decimal.Parse(oDT1.Rows[0]["PCbi"].ToString().Trim());
                            iRes.pc_qr = decimal.Parse(oDT1.Rows[0]["PCqr"].ToString().Trim());
                            iRes.pc_sp = decimal.Parse(oDT1.Rows[0]["PCsp"].ToString().Trim());
                            iRes.pc_p1 = decimal.Parse(oDT1.Rows[0]["PCp1"].ToString().Trim());
                            iRes.pc_p2 = decimal.Parse(oDT1.Rows[0]["PCp2"].ToString().Trim());
                            iRes.pc_p3 = decimal.Parse(oDT1.Rows[0]["PCp3"].ToString().Trim());
                            iRes.pc_dc = decimal.Parse(oDT1.Rows[0]["PCdc"].ToString().Trim());


                            // The general totals use the same column names as the weekly read with
                            // a T prefix added. For example, Ventas comes from TVentas and
                            // DeposiTicket from TDeposi.
                            iRes.Ventas = decimal.Parse(oDT1.Rows[0]["TVentas"].ToString().Trim());
                            iRes.Anulacion = decimal.Parse(oDT1.Rows[0]["TAnulacion"].ToString().Trim());
                            iRes.VentaPrevias = decimal.Parse(oDT1.Rows[0]["TVentaPrevias"].ToString().Trim());
                            iRes.VentaGratis = decimal.Parse(oDT1.Rows[0]["TVentaGratis"].ToString().Trim());
                            iRes.Pago = decimal.Parse(oDT1.Rows[0]["TPago"].ToString().Trim());
                            iRes.PagoDeposi = decimal.Parse(oDT1.Rows[0]["TPagoDeposi"].ToString().Trim());
                            iRes.DeposiTicket = decimal.Parse(oDT1.Rows[0]["TDeposi"].ToString().Trim());

                            iRes.Recarga = decimal.Parse(oDT1.Rows[0]["TRecarga"].ToString().Trim());
                            iRes.Boleto = decimal.Parse(oDT1.Rows[0]["TBoleto"].ToString().Trim());
                            iRes.Tel_ps = decimal.Parse(oDT1.Rows[0]["TTel_Pos"].ToString().Trim());
                            iRes.Electricidad = decimal.Parse(oDT1.Rows[0]["TElectricidad"].ToString().Trim());
                            iRes.Agua = decimal.Parse(oDT1.Rows[0]["TAgua"].ToString().Trim());
                            iRes.Cable = decimal.Parse(oDT1.Rows[0]["TCable"].ToString().Trim());
                            iRes.Seguro = decimal.Parse(oDT1.Rows[0]["TSeguro"].ToString().Trim());
                            iRes.Ajuste_Ingreso = decimal.Parse(oDT1.Rows[0]["TAIngreso"].ToString().Trim());
                            iRes.Ajuste_Gasto = decimal.Parse(oDT1.Rows[0]["TAGasto"].ToString().Trim());

                            // Counts again use long.Parse, so a count column holding text with a
                            // decimal point turns the whole result into null.
                            iRes.Cant_Ventas = long.Parse(oDT1.Rows[0]["TCVentas"].ToString().Trim());
                            iRes.Cant_Anula = long.Parse(oDT1.Rows[0]["TCAnula"].ToString().Trim());
                            iRes.Cant_VentaPrevias = long.Parse(oDT1.Rows[0]["TCVPrevias"].ToString().Trim());
                            iRes.Cant_VentaGratis = long.Parse(oDT1.Rows[0]["TCVGratis"].ToString().Trim());
                            iRes.Cant_Pago = long.Parse(oDT1.Rows[0]["TCPago"].ToString().Trim());
                            iRes.Cant_PagoDeposi = long.Parse(oDT1.Rows[0]["TCPDeposi"].ToString().Trim());
                            iRes.Cant_Deposi = long.Parse(oDT1.Rows[0]["TCDeposi"].ToString().Trim());

                            iRes.Cant_Recarga = long.Parse(oDT1.Rows[0]["TCRecarga"].ToString().Trim());
                            iRes.Cant_Boleto = long.Parse(oDT1.Rows[0]["TCBoleto"].ToString().Trim());
                            iRes.Cant_tel_ps = long.Parse(oDT1.Rows[0]["TCTel_Pos"].ToString().Trim());
                            iRes.Cant_electricidad = long.Parse(oDT1.Rows[0]["TCElectricidad"].ToString().Trim());
                            iRes.Cant_agua = long.Parse(oDT1.Rows[0]["TCAgua"].ToString().Trim());
                            iRes.Cant_cable = long.Parse(oDT1.Rows[0]["TCCable"].ToString().Trim());
                            iRes.Cant_seguro = long.Parse(oDT1.Rows[0]["TCSeguro"].ToString().Trim());

                            iRes.Comision_Ventas = decimal.Parse(oDT1.Rows[0]["TComiVentas"].ToString().Trim());
                            iRes.Comision_Pago = decimal.Parse(oDT1.Rows[0]["TComiPago"].ToString().Trim());
                            iRes.Comision_Recarga = decimal.Parse(oDT1.Rows[0]["TComiRecarga"].ToString().Trim());
                            iRes.Comision_Boleto = decimal.Parse(oDT1.Rows[0]["TComiBoleto"].ToString().Trim());
                            iRes.Comision_tel_ps = decimal.Parse(oDT1.Rows[0]["TComiTel_Pos"].ToString().Trim());
                            iRes.Comision_electricidad = decimal.Parse(oDT1.Rows[0]["TComiElectricidad"].ToString().Trim());
                            iRes.Comision_agua = decimal.Parse(oDT1.Rows[0]["TComiAgua"].ToString().Trim());
                            iRes.Comision_cable = decimal.Parse(oDT1.Rows[0]["TComiCable"].ToString().Trim());
                            iRes.Comision_seguro = decimal.Parse(oDT1.Rows[0]["TComiSeguro"].ToString().Trim());

                            iRes.ImpSobreComiVenta = decimal.Parse(oDT1.Rows[0]["TIComiVenta"].ToString().Trim());
                            iRes.ImpSobreComiPago = decimal.Parse(oDT1.Rows[0]["TIComiPago"].ToString().Trim());
                            iRes.ImpSobreComiRecarga = decimal.Parse(oDT1.Rows[0]["TIComiRecarga"].ToString().Trim());
                            iRes.ImpSobreComiBoleto = decimal.Parse(oDT1.Rows[0]["TIComiBoleto"].ToString().Trim());
                            iRes.imp_sobre_comi_tel_ps = decimal.Parse(oDT1.Rows[0]["TIComiTel_Pos"].ToString().Trim());
                            iRes.imp_sobre_comi_electricidad = decimal.Parse(oDT1.Rows[0]["TIComiElectricidad"].ToString().Trim());
                            iRes.imp_sobre_comi_agua = decimal.Parse(oDT1.Rows[0]["TIComiAgua"].ToString().Trim());
                            iRes.imp_sobre_comi_cable = decimal.Parse(oDT1.Rows[0]["TIComiCable"].ToString().Trim());
                            iRes.imp_sobre_comi_seguro = decimal.Parse(oDT1.Rows[0]["TIComiSeguro"].ToString().Trim());

                            // No SaldoAnte column is read in this method; that field keeps
                            // whatever new ty_EVenta gave it.
                            iRes.DepositoBanco = decimal.Parse(oDT1.Rows[0]["TDepositoBanco"].ToString().Trim());

                            iRes.Valor_APagar = decimal.Parse(oDT1.Rows[0]["TValorPagar"].ToString().Trim());
                            iRes.Valor_Gano = decimal.Parse(oDT1.Rows[0]["TValorGano"].ToString().Trim());
                            iRes.Cant_Gano = long.Parse(oDT1.Rows[0]["TCantGano"].ToString().Trim());

                            // This is the only return that carries database figures. An exception
                            // on any earlier field discards the partly filled iRes.
                            return iRes;

                        }
                        catch (Exception)
                        {                            
                            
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
            // Reached after any swallowed exception: a failed parse, or an error while opening the
            // connection, binding the parameters or running the procedure, since none of the
            // catches above rethrow.
            return null;
        }
    }
}
