/*
 * Loads aggregated sales figures for one station from the database into ty_EVenta objects, one
 * method over a date-time range and one for a single day. Both methods pick their command text
 * with the same rule on ii_GBanca and ii_Work_Con_900. They bind values by position over an OleDb
 * connection built from MyConnectionString_01, fill a DataTable and parse the text of the first
 * row's columns into typed fields with decimal.Parse and long.Parse. MyCompania is bound as the
 * first value in both. Any exception, from the connection, the command or a single parse, is
 * caught and turns into a null result, while an empty result differs: the range read returns an
 * empty ty_EVenta, the day read returns null.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using Npgsql;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.Configuration;
using Newtonsoft.Json;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Reads the totals for ii_Estacion between ii_Fecha_Ini and ii_Fecha_Fin, times of day
        /// included, and returns them as one ty_EVenta built from the first result row. It returns
        /// a fresh, unfilled ty_EVenta when the query yields no rows and null when anything throws,
        /// so callers must handle both outcomes.
        /// </summary>
        public ty_EVenta lee_Balance_Anterior_CCT(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            string lsql = "";
            ty_EVenta lty_Venta = new ty_EVenta();
            // lb_sin_900 is false only when ii_GBanca is 6, 11, 13 or 15 and ii_Work_Con_900 is
            // true; every other ii_GBanca forces it true whatever the flag says. For example,
            // GBanca 11 with the flag set gives false, while GBanca 7 with the flag set still
            // gives true.
            bool lb_sin_900;
            switch (ii_GBanca)
            {
                case 6: case 11: case 13:  case 15: lb_sin_900 = (ii_Work_Con_900 == false); break;
                default: lb_sin_900 = true; break;
            }
            // The two command texts differ in placeholder count, four against five, and the
            // parameters added below must match that count exactly; the fifth value, ii_FDec, is
            // added under the same !lb_sin_900 test.
            if (lb_sin_900) lsql = " LT9038a ?,?,?,?";
            else lsql = " LT9038a_W9 ?,?,?,?,?";
            // The table name comes from Lee_DTName and plays no part in the lookups below; columns
            // are found by name in row 0, and a column missing from the result throws, which also
            // ends in null.
            DataTable ldb_datos = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The using block closes the connection on every exit, including the early return
                // on no rows and the return of the filled object from inside the inner try.
                using ( OleDbConnection src_conn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Open sits inside the inner try, so a connection failure is caught there
                        // and the method returns null rather than throwing to the caller.
                        src_conn_01.Open();
                        OleDbCommand cmd = src_conn_01.CreateCommand();
                        // OleDb binds values to the ? placeholders by position, not by the @ names
                        // given below, so the order of the AddWithValue calls is what the command
                        // relies on: company, station, start, end, then optionally ii_FDec.
                        cmd.CommandText = lsql;
                        // A null MyCompania or ii_Estacion is sent as an empty string rather than
                        // as a null parameter value.
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // Dates travel as formatted strings with 24-hour time, so the command
                        // receives the full time of day for both ends of the range; the slashes in
                        // the pattern come out as the current culture's date separator.
                        cmd.Parameters.AddWithValue("@fecha_ini", ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd.Parameters.AddWithValue("@fecha_fin", ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // Added last because it fills the fifth placeholder of the _W9 text;
                        // adding it earlier would shift every value after it by one position.
                        if (!lb_sin_900) cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter adap = new OleDbDataAdapter();
                        adap.SelectCommand = cmd;
                        // Fill runs the command and loads every row it returns, but only row 0 is
                        // read below.
                        adap.Fill(ldb_datos);
                        long tn = ldb_datos.Rows.Count;
                        // Rows.Count is never negative, so this fires only on zero rows, and it
                        // hands back the new, empty ty_EVenta instead of null.
                        if (tn <= 0) return lty_Venta;
                        // Each cell below is turned into text and parsed, so a DBNull cell becomes
                        // an empty string and makes Parse throw; the catch then drops the partly
                        // filled object and the method falls through to return null.
                        try
                        {
                            // The 30 v_ fields read the column named T plus the field's suffix,
                            // for example v_p3c from Tp3c; the c_ group below uses the prefix C
                            // and the pc_ group the prefix PC, over the same 30 suffixes in the
                            // same order.
                            lty_Venta.v_q = decimal.Parse(ldb_datos.Rows[0]["Tq"].ToString().Trim());
                            lty_Venta.v_p = decimal.Parse(ldb_datos.Rows[0]["Tp"].ToString().Trim());
                            lty_Venta.v_t = decimal.Parse(ldb_datos.Rows[0]["Tt"].ToString().Trim());
                            lty_Venta.v_td = decimal.Parse(ldb_datos.Rows[0]["Ttd"].ToString().Trim());
                            lty_Venta.v_p3c = decimal.Parse(ldb_datos.Rows[0]["Tp3c"].ToString().Trim());
                            lty_Venta.v_p3d = decimal.Parse(ldb_datos.Rows[0]["Tp3d"].ToString().Trim());
                            lty_Venta.v_p4c = decimal.Parse(ldb_datos.Rows[0]["Tp4c"].ToString().Trim());
                            lty_Venta.v_p4d = decimal.Parse(ldb_datos.Rows[0]["Tp4d"].ToString().Trim());
                            lty_Venta.v_cd = decimal.Parse(ldb_datos.Rows[0]["Tcd"].ToString().Trim());
                            lty_Venta.v_pd = decimal.Parse(ldb_datos.Rows[0]["Tpd"].ToString().Trim());
                            lty_Venta.v_l4 = decimal.Parse(ldb_datos.Rows[0]["Tl4"].ToString().Trim());
                            lty_Venta.v_l5 = decimal.Parse(ldb_datos.Rows[0]["Tl5"].ToString().Trim());
                            lty_Venta.v_l6 = decimal.Parse(ldb_datos.Rows[0]["Tl6"].ToString().Trim());
                            lty_Venta.v_l7 = decimal.Parse(ldb_datos.Rows[0]["Tl7"].ToString().Trim());
                            lty_Venta.v_l8 = decimal.Parse(ldb_datos.Rows[0]["Tl8"].ToString().Trim());
                            lty_Venta.v_s6 = decimal.Parse(ldb_datos.Rows[0]["Ts6"].ToString().Trim());
                            lty_Venta.v_cc = decimal.Parse(ldb_datos.Rows[0]["Tcc"].ToString().Trim());
                            lty_Venta.v_jp = decimal.Parse(ldb_datos.Rows[0]["Tjp"].ToString().Trim());
                            lty_Venta.v_qe = decimal.Parse(ldb_datos.Rows[0]["Tqe"].ToString().Trim());
                            lty_Venta.v_pe = decimal.Parse(ldb_datos.Rows[0]["Tpe"].ToString().Trim());
                            lty_Venta.v_pde = decimal.Parse(ldb_datos.Rows[0]["Tpde"].ToString().Trim());
                            lty_Venta.v_te = decimal.Parse(ldb_datos.Rows[0]["Tte"].ToString().Trim());
                            lty_Venta.v_tde = decimal.Parse(ldb_datos.Rows[0]["Ttde"].ToString().Trim());
                            lty_Venta.v_be = decimal.Parse(ldb_datos.Rows[0]["Tbe"].ToString().Trim());
                            lty_Venta.v_se = decimal.Parse(ldb_datos.Rows[0]["Tse"].ToString().Trim());
                            lty_Venta.v_bm = decimal.Parse(ldb_datos.Rows[0]["Tbm"].ToString().Trim());
                            lty_Venta.v_bc = decimal.Parse(ldb_datos.Rows[0]["Tbc"].ToString().Trim());
                            lty_Venta.v_bi = decimal.Parse(ldb_datos.Rows[0]["Tbi"].ToString().Trim());
                            lty_Venta.v_qr = decimal.Parse(ldb_datos.Rows[0]["Tqr"].ToString().Trim());
                            lty_Venta.v_sp = decimal.Parse(ldb_datos.Rows[0]["Tsp"].ToString().Trim());
                            // Same suffixes as the v_ group, now read from C-prefixed columns, so
                            // Cq feeds c_q and Csp feeds c_sp.
                            lty_Venta.c_q = decimal.Parse(ldb_datos.Rows[0]["Cq"].ToString().Trim());
                            lty_Venta.c_p = decimal.Parse(ldb_datos.Rows[0]["Cp"].ToString().Trim());
                            lty_Venta.c_t = decimal.Parse(ldb_datos.Rows[0]["Ct"].ToString().Trim());
                            lty_Venta.c_td = decimal.Parse(ldb_datos.Rows[0]["Ctd"].ToString().Trim());
                            lty_Venta.c_p3c = decimal.Parse(ldb_datos.Rows[0]["Cp3c"].ToString().Trim());
                            lty_Venta.c_p3d = decimal.Parse(ldb_datos.Rows[0]["Cp3d"].ToString().Trim());
                            lty_Venta.c_p4c = decimal.Parse(ldb_datos.Rows[0]["Cp4c"].ToString().Trim());
                            lty_Venta.c_p4d = decimal.Parse(ldb_datos.Rows[0]["Cp4d"].ToString().Trim());
                            lty_Venta.c_cd = decimal.Parse(ldb_datos.Rows[0]["Ccd"].ToString().Trim());
                            lty_Venta.c_pd = decimal.Parse(ldb_datos.Rows[0]["Cpd"].ToString().Trim());
                            lty_Venta.c_l4 = decimal.Parse(ldb_datos.Rows[0]["Cl4"].ToString().Trim());
                            lty_Venta.c_l5 = decimal.Parse(ldb_datos.Rows[0]["Cl5"].ToString().Trim());
                            lty_Venta.c_l6 = decimal.Parse(ldb_datos.Rows[0]["Cl6"].ToString().Trim());
                            lty_Venta.c_l7 = decimal.Parse(ldb_datos.Rows[0]["Cl7"].ToString().Trim());
                            lty_Venta.c_l8 = decimal.Parse(ldb_datos.Rows[0]["Cl8"].ToString().Trim());
                            lty_Venta.c_s6 = decimal.Parse(ldb_datos.Rows[0]["Cs6"].ToString().Trim());
                            lty_Venta.c_cc = decimal.Parse(ldb_datos.Rows[0]["Ccc"].ToString().Trim());
                            lty_Venta.c_jp = decimal.Parse(ldb_datos.Rows[0]["Cjp"].ToString().Trim());
                            lty_Venta.c_qe = decimal.Parse(ldb_datos.Rows[0]["Cqe"].ToString().Trim());
                            lty_Venta.c_pe = decimal.Parse(ldb_datos.Rows[0]["Cpe"].ToString().Trim());
                            lty_Venta.c_pde = decimal.Parse(ldb_datos.Rows[0]["Cpde"].ToString().Trim());
                            lty_Venta.c_te = decimal.Parse(ldb_datos.Rows[0]["Cte"].ToString().Trim());
                            lty_Venta.c_tde = decimal.Parse(ldb_datos.Rows[0]["Ctde"].ToString().Trim());
                            lty_Venta.c_be = decimal.Parse(ldb_datos.Rows[0]["Cbe"].ToString().Trim());
                            lty_Venta.c_se = decimal.Parse(ldb_datos.Rows[0]["Cse"].ToString().Trim());
                            lty_Venta.c_bm = decimal.Parse(ldb_datos.Rows[0]["Cbm"].ToString().Trim());
                            lty_Venta.c_bc = decimal.Parse(ldb_datos.Rows[0]["Cbc"].ToString().Trim());
                            lty_Venta.c_bi = decimal.Parse(ldb_datos.Rows[0]["Cbi"].ToString().Trim());
                            lty_Venta.c_qr = decimal.Parse(ldb_datos.Rows[0]["Cqr"].ToString().Trim());
                            lty_Venta.c_sp = decimal.Parse(ldb_datos.Rows[0]["Csp"].ToString().Trim());
                            // Same suffixes once more, read from PC-prefixed columns, so PCq feeds
                            // pc_q and PCsp feeds pc_sp.
                            lty_Venta.pc_q = decimal.Parse(ldb_datos.Rows[0]["PCq"].ToString().Trim());
                            lty_Venta.pc_p = decimal.Parse(ldb_datos.Rows[0]["PCp"].ToString().Trim());
                            lty_Venta.pc_t = decimal.Parse(ldb_datos.Rows[0]["PCt"].ToString().Trim());
                            lty_Venta.pc_td = decimal.Parse(ldb_datos.Rows[0]["PCtd"].ToString().Trim());
                            lty_Venta.pc_p3c = decimal.Parse(ldb_datos.Rows[0]["PCp3c"].ToString().Trim());
                            lty_Venta.pc_p3d = decimal.Parse(ldb_datos.Rows[0]["PCp3d"].ToString().Trim());
                            lty_Venta.pc_p4c = decimal.Parse(ldb_datos.Rows[0]["PCp4c"].ToString().Trim());
                            lty_Venta.pc_p4d = decimal.Parse(ldb_datos.Rows[0]["PCp4d"].ToString().Trim());
                            lty_Venta.pc_cd = decimal.Parse(ldb_datos.Rows[0]["PCcd"].ToString().Trim());
                            lty_Venta.pc_pd = decimal.Parse(ldb_datos.Rows[0]["PCpd"].ToString().Trim());
                            lty_Venta.pc_l4 = decimal.Parse(ldb_datos.Rows[0]["PCl4"].ToString().Trim());
                            lty_Venta.pc_l5 = decimal.Parse(ldb_datos.Rows[0]["PCl5"].ToString().Trim());
                            lty_Venta.pc_l6 = decimal.Parse(ldb_datos.Rows[0]["PCl6"].ToString().Trim());
                            lty_Venta.pc_l7 = decimal.Parse(ldb_datos.Rows[0]["PCl7"].ToString().Trim());
                            lty_Venta.pc_l8 = decimal.Parse(ldb_datos.Rows[0]["PCl8"].ToString().Trim());
                            lty_Venta.pc_s6 = decimal.Parse(ldb_datos.Rows[0]["PCs6"].ToString().Trim());
                            lty_Venta.pc_cc = decimal.Parse(ldb_datos.Rows[0]["PCcc"].ToString().Trim());
                            lty_Venta.pc_jp = decimal.Parse(ldb_datos.Rows[0]["PCjp"].ToString().Trim());
                            lty_Venta.pc_qe = decimal.Parse(ldb_datos.Rows[0]["PCqe"].ToString().Trim());
                            lty_Venta.pc_pe = decimal.Parse(ldb_datos.Rows[0]["PCpe"].ToString().Trim());
                            lty_Venta.pc_pde = decimal.Parse(ldb_datos.Rows[0]["PCpde"].ToString().Trim());
                            lty_Venta.pc_te = decimal.Parse(ldb_datos.Rows[0]["PCte"].ToString().Trim());
                            lty_Venta.pc_tde = decimal.Parse(ldb_datos.Rows[0]["PCtde"].ToString().Trim());
                            lty_Venta.pc_be = decimal.Parse(ldb_datos.Rows[0]["PCbe"].ToString().Trim());
                            lty_Venta.pc_se = decimal.Parse(ldb_datos.Rows[0]["PCse"].ToString().Trim());
                            lty_Venta.pc_bm = decimal.Parse(ldb_datos.Rows[0]["PCbm"].ToString().Trim());
                            lty_Venta.pc_bc = decimal.Parse(ldb_datos.Rows[0]["PCbc"].ToString().Trim());
                            lty_Venta.pc_bi = decimal.Parse(ldb_datos.Rows[0]["PCbi"].ToString().Trim());
                            lty_Venta.pc_qr = decimal.Parse(ldb_datos.Rows[0]["PCqr"].ToString().Trim());
                            lty_Venta.pc_sp = decimal.Parse(ldb_datos.Rows[0]["PCsp"].ToString().Trim());
                            // From here the named totals read T-prefixed columns whose names
                            // mostly match the field, with exceptions such as DeposiTicket from
                            // TDeposi, Tel_ps from TTel_Pos and Ajuste_Ingreso from TAIngreso;
                            // renaming a column in the command's output must be mirrored here.
                            lty_Venta.Ventas = decimal.Parse(ldb_datos.Rows[0]["TVentas"].ToString().Trim());
                            lty_Venta.Anulacion = decimal.Parse(ldb_datos.Rows[0]["TAnulacion"].ToString().Trim());
                            lty_Venta.VentaPrevias = decimal.Parse(ldb_datos.Rows[0]["TVentaPrevias"].ToString().Trim());
                            lty_Venta.VentaGratis = decimal.Parse(ldb_datos.Rows[0]["TVentaGratis"].ToString().Trim());
                            lty_Venta.Pago = decimal.Parse(ldb_datos.Rows[0]["TPago"].ToString().Trim());
                            lty_Venta.PagoDeposi = decimal.Parse(ldb_datos.Rows[0]["TPagoDeposi"].ToString().Trim());
                            lty_Venta.DeposiTicket = decimal.Parse(ldb_datos.Rows[0]["TDeposi"].ToString().Trim());
                            lty_Venta.Recarga = decimal.Parse(ldb_datos.Rows[0]["TRecarga"].ToString().Trim());
                            lty_Venta.Boleto = decimal.Parse(ldb_datos.Rows[0]["TBoleto"].ToString().Trim());
                            lty_Venta.Tel_ps = decimal.Parse(ldb_datos.Rows[0]["TTel_Pos"].ToString().Trim());
                            lty_Venta.Electricidad = decimal.Parse(ldb_datos.Rows[0]["TElectricidad"].ToString().Trim());
                            lty_Venta.Agua = decimal.Parse(ldb_datos.Rows[0]["TAgua"].ToString().Trim());
                            lty_Venta.Cable = decimal.Parse(ldb_datos.Rows[0]["TCable"].ToString().Trim());
                            lty_Venta.Seguro = decimal.Parse(ldb_datos.Rows[0]["TSeguro"].ToString().Trim());
                            lty_Venta.Ajuste_Ingreso = decimal.Parse(ldb_datos.Rows[0]["TAIngreso"].ToString().Trim());
                            lty_Venta.Ajuste_Gasto = decimal.Parse(ldb_datos.Rows[0]["TAGasto"].ToString().Trim());
                            // Counts are parsed with long.Parse, which accepts only integer text:
                            // a cell that comes back as 3.00 throws, and the whole call returns
                            // null.
                            lty_Venta.Cant_Ventas = long.Parse(ldb_datos.Rows[0]["TCVentas"].ToString().Trim());
                            lty_Venta.Cant_Anula = long.Parse(ldb_datos.Rows[0]["TCAnula"].ToString().Trim());
                            lty_Venta.Cant_VentaPrevias = long.Parse(ldb_datos.Rows[0]["TCVPrevias"].ToString().Trim());
                            lty_Venta.Cant_VentaGratis = long.Parse(ldb_datos.Rows[0]["TCVGratis"].ToString().Trim());
                            lty_Venta.Cant_Pago = long.Parse(ldb_datos.Rows[0]["TCPago"].ToString().Trim());
                            lty_Venta.Cant_PagoDeposi = long.Parse(ldb_datos.Rows[0]["TCPDeposi"].ToString().Trim());
                            lty_Venta.Cant_Deposi = long.Parse(ldb_datos.Rows[0]["TCDeposi"].ToString().Trim());
                            lty_Venta.Cant_Recarga = long.Parse(ldb_datos.Rows[0]["TCRecarga"].ToString().Trim());
                            lty_Venta.Cant_Boleto = long.Parse(ldb_datos.Rows[0]["TCBoleto"].ToString().Trim());
                            lty_Venta.Cant_tel_ps = long.Parse(ldb_datos.Rows[0]["TCTel_Pos"].ToString().Trim());
                            lty_Venta.Cant_electricidad = long.Parse(ldb_datos.Rows[0]["TCElectricidad"].ToString().Trim());
                            lty_Venta.Cant_agua = long.Parse(ldb_datos.Rows[0]["TCAgua"].ToString().Trim());
                            lty_Venta.Cant_cable = long.Parse(ldb_datos.Rows[0]["TCCable"].ToString().Trim());
                            lty_Venta.Cant_seguro = long.Parse(ldb_datos.Rows[0]["TCSeguro"].ToString().Trim());
                            // Commission totals per kind come from TComi columns, and the next
                            // block fills the ImpSobreComi and imp_sobre_comi fields from the
                            // matching TIComi columns.
                            lty_Venta.Comision_Ventas = decimal.Parse(ldb_datos.Rows[0]["TComiVentas"].ToString().Trim());
                            lty_Venta.Comision_Pago = decimal.Parse(ldb_datos.Rows[0]["TComiPago"].ToString().Trim());
                            lty_Venta.Comision_Recarga = decimal.Parse(ldb_datos.Rows[0]["TComiRecarga"].ToString().Trim());
                            lty_Venta.Comision_Boleto = decimal.Parse(ldb_datos.Rows[0]["TComiBoleto"].ToString().Trim());
                            lty_Venta.Comision_tel_ps = decimal.Parse(ldb_datos.Rows[0]["TComiTel_Pos"].ToString().Trim());
                            lty_Venta.Comision_electricidad = decimal.Parse(ldb_datos.Rows[0]["TComiElectricidad"].ToString().Trim());
                            lty_Venta.Comision_agua = decimal.Parse(ldb_datos.Rows[0]["TComiAgua"].ToString().Trim());
                            lty_Venta.Comision_cable = decimal.Parse(ldb_datos.Rows[0]["TComiCable"].ToString().Trim());
                            lty_Venta.Comision_seguro = decimal.Parse(ldb_datos.Rows[0]["TComiSeguro"].ToString().Trim());
                            lty_Venta.ImpSobreComiVenta = decimal.Parse(ldb_datos.Rows[0]["TIComiVenta"].ToString().Trim());
                            lty_Venta.ImpSobreComiPago = decimal.Parse(ldb_datos.Rows[0]["TIComiPago"].ToString().Trim());
                            lty_Venta.ImpSobreComiRecarga = decimal.Parse(ldb_datos.Rows[0]["TIComiRecarga"].ToString().Trim());
                            lty_Venta.ImpSobreComiBoleto = decimal.Parse(ldb_datos.Rows[0]["TIComiBoleto"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_tel_ps = decimal.Parse(ldb_datos.Rows[0]["TIComiTel_Pos"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_electricidad = decimal.Parse(ldb_datos.Rows[0]["TIComiElectricidad"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_agua = decimal.Parse(ldb_datos.Rows[0]["TIComiAgua"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_cable = decimal.Parse(ldb_datos.Rows[0]["TIComiCable"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_seguro = decimal.Parse(ldb_datos.Rows[0]["TIComiSeguro"].ToString().Trim());
                            lty_Venta.DepositoBanco = decimal.Parse(ldb_datos.Rows[0]["TDepositoBanco"].ToString().Trim());
                            // Valor_APagar and Retiro_Anticipado are filled only by this method;
                            // lee_Cierre_9038aR leaves them at whatever new ty_EVenta sets.
                            lty_Venta.Valor_APagar = decimal.Parse(ldb_datos.Rows[0]["TValorPagar"].ToString().Trim());
                            lty_Venta.Valor_Gano = decimal.Parse(ldb_datos.Rows[0]["TValorGano"].ToString().Trim());
                            lty_Venta.Cant_Gano = long.Parse(ldb_datos.Rows[0]["TCantGano"].ToString().Trim());
                            lty_Venta.Retiro_Anticipado = decimal.Parse(ldb_datos.Rows[0]["TRetiroAnte"].ToString().Trim());
                            // Success returns here, inside the using, so the connection is closed
                            // after the object is fully built.
                            return lty_Venta;
                        }
                        catch (Exception eqx)
                        {
                        }

                    }
                    catch (Exception eqx)
                    {
                    }
                }
            }
            catch (Exception eqx) { }

            // Reached only after a caught exception from opening, running or parsing; the
            // exception itself is dropped, so a null gives no hint of which step failed.
            return null;
        }

        /// <summary>
        /// Reads one day's closing figures for ii_Estacion on the date of ii_Fecha_Fin, plus three
        /// extra totals for that day from other methods of this class. Unlike the range read, an
        /// empty result gives null, as does any exception, so null alone does not tell the two
        /// apart. The v_, c_ and pc_ groups, Valor_APagar and Retiro_Anticipado are not set here.
        /// </summary>
        public ty_EVenta lee_Cierre_9038aR(DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            // lsql holds the base name and Lsql the full text built from it, so the _W9 suffix is
            // appended to the name before the placeholders.
            string lsql = " L9038aR";
            string Lsql = "";
            ty_EVenta lty_Venta = new ty_EVenta();
            bool lb_sin_900;
            // Same selection rule as in lee_Balance_Anterior_CCT; both switches decide the
            // placeholder count, so they have to agree with their own parameter lists.
            switch (ii_GBanca)
            {
                case 6: case 11: case 13:  case 15: lb_sin_900 = (ii_Work_Con_900 == false); break;
                default: lb_sin_900 = true; break;
            }
            // Three placeholders without the suffix, four with it; for example ii_GBanca 13 with
            // ii_Work_Con_900 true gives L9038aR_W9 ?,?,?,?.
            if (lb_sin_900) Lsql = lsql + " ?,?,?";
            else Lsql = lsql + "_W9 ?,?,?,?";
            // Same table setup as the range read; a column missing from row 0 raises an exception
            // that ends in null.
            DataTable ldb_datos = new DataTable(Lee_DTName("DT01"));
            try
            {
                using ( OleDbConnection src_conn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        src_conn_01.Open();
                        OleDbCommand cmd = src_conn_01.CreateCommand();
                        cmd.CommandText = Lsql;
                        cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // Only the date part is sent, so the time of ii_Fecha_Fin has no effect on
                        // this command; the positional order is company, station, date, then
                        // optionally ii_FDec.
                        cmd.Parameters.AddWithValue("@fecha_fin", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        // Fills the fourth placeholder of the _W9 text, after the date.
                        if (!lb_sin_900) cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter adap = new OleDbDataAdapter();
                        adap.SelectCommand = cmd;
                        adap.Fill(ldb_datos);
                        long tn = ldb_datos.Rows.Count;
                        // Zero rows give null here, not an empty object as in
                        // lee_Balance_Anterior_CCT.
                        if (tn <= 0) return null;
                        try
                        {
                            // estacion is taken from the argument, not from the result row, so it
                            // keeps the caller's value even when that was null, while the command
                            // received an empty string in that case.
                            lty_Venta.estacion = ii_Estacion;
                            // Responsable is kept as trimmed text and never parsed, so a DBNull
                            // cell gives an empty string rather than an exception.
                            lty_Venta.Responsable = ldb_datos.Rows[0]["responsable"].ToString().Trim();
                            // Column names here drop the T prefix of the range read, for example
                            // Ventas instead of TVentas and CVentas instead of TCVentas, with the
                            // same odd pairs such as DeposiTicket from Deposi.
                            lty_Venta.Ventas = decimal.Parse(ldb_datos.Rows[0]["Ventas"].ToString().Trim());
                            lty_Venta.Anulacion = decimal.Parse(ldb_datos.Rows[0]["Anulacion"].ToString().Trim());
                            lty_Venta.VentaPrevias = decimal.Parse(ldb_datos.Rows[0]["VentaPrevias"].ToString().Trim());
                            lty_Venta.VentaGratis = decimal.Parse(ldb_datos.Rows[0]["VentaGratis"].ToString().Trim());
                            lty_Venta.Pago = decimal.Parse(ldb_datos.Rows[0]["Pago"].ToString().Trim());
                            lty_Venta.PagoDeposi = decimal.Parse(ldb_datos.Rows[0]["PagoDeposi"].ToString().Trim());
                            lty_Venta.DeposiTicket = decimal.Parse(ldb_datos.Rows[0]["Deposi"].ToString().Trim());
                            lty_Venta.Recarga = decimal.Parse(ldb_datos.Rows[0]["Recarga"].ToString().Trim());
                            lty_Venta.Boleto = decimal.Parse(ldb_datos.Rows[0]["Boleto"].ToString().Trim());
                            lty_Venta.Tel_ps = decimal.Parse(ldb_datos.Rows[0]["Tel_Pos"].ToString().Trim());
                            lty_Venta.Electricidad = decimal.Parse(ldb_datos.Rows[0]["Electricidad"].ToString().Trim());
                            lty_Venta.Agua = decimal.Parse(ldb_datos.Rows[0]["Agua"].ToString().Trim());
                            lty_Venta.Cable = decimal.Parse(ldb_datos.Rows[0]["Cable"].ToString().Trim());
                            lty_Venta.Seguro = decimal.Parse(ldb_datos.Rows[0]["Seguro"].ToString().Trim());
                            lty_Venta.Ajuste_Ingreso = decimal.Parse(ldb_datos.Rows[0]["AIngreso"].ToString().Trim());
                            lty_Venta.Ajuste_Gasto = decimal.Parse(ldb_datos.Rows[0]["AGasto"].ToString().Trim());
                            // Same integer-only rule for counts as in the range read: non-integer
                            // text throws and the call returns null.
                            lty_Venta.Cant_Ventas = long.Parse(ldb_datos.Rows[0]["CVentas"].ToString().Trim());
                            lty_Venta.Cant_Anula = long.Parse(ldb_datos.Rows[0]["CAnula"].ToString().Trim());
                            lty_Venta.Cant_VentaPrevias = long.Parse(ldb_datos.Rows[0]["CVPrevias"].ToString().Trim());
                            lty_Venta.Cant_VentaGratis = long.Parse(ldb_datos.Rows[0]["CVGratis"].ToString().Trim());
                            lty_Venta.Cant_Pago = long.Parse(ldb_datos.Rows[0]["CPago"].ToString().Trim());
                            lty_Venta.Cant_PagoDeposi = long.Parse(ldb_datos.Rows[0]["CPDeposi"].ToString().Trim());
                            lty_Venta.Cant_Deposi = long.Parse(ldb_datos.Rows[0]["CDeposi"].ToString().Trim());
                            lty_Venta.Cant_Recarga = long.Parse(ldb_datos.Rows[0]["CRecarga"].ToString().Trim());
                            lty_Venta.Cant_Boleto = long.Parse(ldb_datos.Rows[0]["CBoleto"].ToString().Trim());
                            lty_Venta.Cant_tel_ps = long.Parse(ldb_datos.Rows[0]["CTel_Pos"].ToString().Trim());
                            lty_Venta.Cant_electricidad = long.Parse(ldb_datos.Rows[0]["CElectricidad"].ToString().Trim());
                            lty_Venta.Cant_agua = long.Parse(ldb_datos.Rows[0]["CAgua"].ToString().Trim());
                            lty_Venta.Cant_cable = long.Parse(ldb_datos.Rows[0]["CCable"].ToString().Trim());
                            lty_Venta.Cant_seguro = long.Parse(ldb_datos.Rows[0]["CSeguro"].ToString().Trim());
                            lty_Venta.Comision_Ventas = decimal.Parse(ldb_datos.Rows[0]["ComiVentas"].ToString().Trim());
                            lty_Venta.Comision_Pago = decimal.Parse(ldb_datos.Rows[0]["ComiPago"].ToString().Trim());
                            lty_Venta.Comision_Recarga = decimal.Parse(ldb_datos.Rows[0]["ComiRecarga"].ToString().Trim());
                            lty_Venta.Comision_Boleto = decimal.Parse(ldb_datos.Rows[0]["ComiBoleto"].ToString().Trim());
                            lty_Venta.Comision_tel_ps = decimal.Parse(ldb_datos.Rows[0]["ComiTel_Pos"].ToString().Trim());
                            lty_Venta.Comision_electricidad = decimal.Parse(ldb_datos.Rows[0]["ComiElectricidad"].ToString().Trim());
                            lty_Venta.Comision_agua = decimal.Parse(ldb_datos.Rows[0]["ComiAgua"].ToString().Trim());
                            lty_Venta.Comision_cable = decimal.Parse(ldb_datos.Rows[0]["ComiCable"].ToString().Trim());
                            lty_Venta.Comision_seguro = decimal.Parse(ldb_datos.Rows[0]["ComiSeguro"].ToString().Trim());
                            lty_Venta.ImpSobreComiVenta = decimal.Parse(ldb_datos.Rows[0]["IComiVenta"].ToString().Trim());
                            lty_Venta.ImpSobreComiPago = decimal.Parse(ldb_datos.Rows[0]["IComiPago"].ToString().Trim());
                            lty_Venta.ImpSobreComiRecarga = decimal.Parse(ldb_datos.Rows[0]["IComiRecarga"].ToString().Trim());
                            lty_Venta.ImpSobreComiBoleto = decimal.Parse(ldb_datos.Rows[0]["IComiBoleto"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_tel_ps = decimal.Parse(ldb_datos.Rows[0]["IComiTel_Pos"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_electricidad = decimal.Parse(ldb_datos.Rows[0]["IComiElectricidad"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_agua = decimal.Parse(ldb_datos.Rows[0]["IComiAgua"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_cable = decimal.Parse(ldb_datos.Rows[0]["IComiCable"].ToString().Trim());
                            lty_Venta.imp_sobre_comi_seguro = decimal.Parse(ldb_datos.Rows[0]["IComiSeguro"].ToString().Trim());
                            lty_Venta.DepositoBanco = decimal.Parse(ldb_datos.Rows[0]["DepositoBanco"].ToString().Trim());
                            lty_Venta.Valor_Gano = decimal.Parse(ldb_datos.Rows[0]["ValorGano"].ToString().Trim());
                            lty_Venta.Cant_Gano = long.Parse(ldb_datos.Rows[0]["CantGano"].ToString().Trim());
                            // Venta_Esp is read only by this method, and it is the last value
                            // taken from the result row.
                            lty_Venta.Venta_Esp = decimal.Parse(ldb_datos.Rows[0]["Venta_Esp"].ToString().Trim());
                            // End of day is built by formatting the date with a literal 23:59:59
                            // and parsing that text back with the current culture; an ii_Fecha_Fin
                            // at 10:30 gives the same date at 23:59:59.
                            DateTime fecha_fin = Convert.ToDateTime(ii_Fecha_Fin.ToString("yyyy/MM/dd 23:59:59"));
                            // These three reads take the midnight of ii_Fecha_Fin's date for the
                            // start, and end-of-day for the end. A time component on the argument
                            // therefore does not narrow the day. They run while the
                            // connection above is still open, and an exception from any of them
                            // also ends in null.
                            lty_Venta.Venta_P3 = lee_total_venta_p3(ii_Estacion, ii_Fecha_Fin.Date, fecha_fin);
                            lty_Venta.Venta_DC = lee_total_venta_Domino(ii_Estacion, ii_Fecha_Fin.Date, fecha_fin);
                            lty_Venta.Venta_LP = lee_total_venta_Loto_Pool(ii_Estacion, ii_Fecha_Fin.Date, fecha_fin);
                            return lty_Venta;
                        }
                        catch (Exception eqx)
                        {
                        }

                    }
                    catch (Exception eqx)
                    {
                    }
                }
            }
            catch (Exception eqx) { }

            // Null here means a caught exception; together with the null on zero rows above, a
            // caller cannot tell a failed read from a day with no data.
            return null;
        }
    }
}
