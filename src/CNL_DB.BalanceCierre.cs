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
        /// Reads the totals that stand before a daily close for one station over [ii_Fecha_Ini,
        /// ii_Fecha_Fin], covering per-game figures, sales, voids, payments, services, commissions,
        /// taxes and prizes. It returns an empty ty_EVenta when the procedure yields no rows, and
        /// null when the query or any field parse fails. ii_FDec is sent only on the _W9 path;
        /// ii_FDec_L is never read here.
        /// </summary>
        public ty_EVenta lee_Balance_Anterior_CCT(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            string lsql = "";
            ty_EVenta ls_status = new ty_EVenta();
            bool lb_sin_900;
            // Only bank groups 6, 11, 13 and 15 can take the _W9 procedure, and only when
            // ii_Work_Con_900 is true; every other group always takes the plain procedure,
            // whatever that flag says.
            switch (ii_GBanca)
            {
                case 6: case 11: case 13:  case 15: lb_sin_900 = (ii_Work_Con_900 == false); break;
                default: lb_sin_900 = true; break;
            }
            // The two command texts differ in placeholder count: four for the plain procedure and
            // five for the _W9 one. The count must match the parameters added below, because OLE
            // DB binds them by position.
            if (lb_sin_900) lsql = " LT9038a ?,?,?,?";
            else lsql = " LT9038a_W9 ?,?,?,?,?";
            DataTable ldb_datos = new DataTable(Lee_DTName("DT01"));
            try
            {
                using ( OleDbConnection src_conn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        src_conn_01.Open();
                        OleDbCommand abc = src_conn_01.CreateCommand();
                        abc.CommandText = lsql;
                        // OLE DB ignores these names and binds by the order of AddWithValue calls,
                        // so compania, estacion, the dates and then fdec must keep this sequence.
                        // A null company or station is sent as an empty string rather than DBNull.
                        abc.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        abc.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // Both ends of the range go as text that carries the time of day, so the
                        // caller's time component takes part in the filter. For example,
                        // 2024-03-05 at 06:30 is sent as "2024/03/05 06:30:00".
                        abc.Parameters.AddWithValue("@fecha_ini", ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        abc.Parameters.AddWithValue("@fecha_fin", ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // This fifth parameter exists only for the _W9 procedure. Adding it on the
                        // plain path would leave one more value than the four placeholders.
                        if (!lb_sin_900) abc.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter adap = new OleDbDataAdapter();
                        adap.SelectCommand = abc;
                        adap.Fill(ldb_datos);
                        long tn = ldb_datos.Rows.Count;
                        // With no rows, the caller receives a fresh ty_EVenta holding default
                        // values rather than null. This differs from lee_Cierre_9038aR, which
                        // returns null for no rows.
                        if (tn <= 0) return ls_status;
                        // Every column below must exist and hold text that parses as a number. A
                        // missing column, a DBNull (which renders as empty text) or a non-numeric
                        // value throws, and the handler then leads to the final null return.
                        // decimal.Parse and long.Parse use the thread's current culture, so
                        // decimal separators are read by the server's locale.
                        try
                        {
                            // The first row alone is read, and any further rows are ignored.
                            // Columns prefixed with T map to v_*, C to c_* and PC to pc_*, one set
                            // per game code.
                            ls_status.v_q = decimal.Parse(ldb_datos.Rows[0]["Tq"].ToString().Trim());
                            ls_status.v_p = decimal.Parse(ldb_datos.Rows[0]["Tp"].ToString().Trim());
                            ls_status.v_t = decimal.Parse(ldb_datos.Rows[0]["Tt"].ToString().Trim());
                            ls_status.v_td = decimal.Parse(ldb_datos.Rows[0]["Ttd"].ToString().Trim());
                            ls_status.v_p3c = decimal.Parse(ldb_datos.Rows[0]["Tp3c"].ToString().Trim());
                            ls_status.v_p3d = decimal.Parse(ldb_datos.Rows[0]["Tp3d"].ToString().Trim());
                            ls_status.v_p4c = decimal.Parse(ldb_datos.Rows[0]["Tp4c"].ToString().Trim());
                            ls_status.v_p4d = decimal.Parse(ldb_datos.Rows[0]["Tp4d"].ToString().Trim());
                            ls_status.v_cd = decimal.Parse(ldb_datos.Rows[0]["Tcd"].ToString().Trim());
                            ls_status.v_pd = decimal.Parse(ldb_datos.Rows[0]["Tpd"].ToString().Trim());
                            ls_status.v_l4 = decimal.Parse(ldb_datos.Rows[0]["Tl4"].ToString().Trim());
                            ls_status.v_l5 = decimal.Parse(ldb_datos.Rows[0]["Tl5"].ToString().Trim());
                            ls_status.v_l6 = decimal.Parse(ldb_datos.Rows[0]["Tl6"].ToString().Trim());
                            ls_status.v_l7 = decimal.Parse(ldb_datos.Rows[0]["Tl7"].ToString().Trim());
                            ls_status.v_l8 = decimal.Parse(ldb_datos.Rows[0]["Tl8"].ToString().Trim());
                            ls_status.v_s6 = decimal.Parse(ldb_datos.Rows[0]["Ts6"].ToString().Trim());
                            ls_status.v_cc = decimal.Parse(ldb_datos.Rows[0]["Tcc"].ToString().Trim());
                            ls_status.v_jp = decimal.Parse(ldb_datos.Rows[0]["Tjp"].ToString().Trim());
                            ls_status.v_qe = decimal.Parse(ldb_datos.Rows[0]["Tqe"].ToString().Trim());
                            ls_status.v_pe = decimal.Parse(ldb_datos.Rows[0]["Tpe"].ToString().Trim());
                            ls_status.v_pde = decimal.Parse(ldb_datos.Rows[0]["Tpde"].ToString().Trim());
                            ls_status.v_te = decimal.Parse(ldb_datos.Rows[0]["Tte"].ToString().Trim());
                            ls_status.v_tde = decimal.Parse(ldb_datos.Rows[0]["Ttde"].ToString().Trim());
                            ls_status.v_be = decimal.Parse(ldb_datos.Rows[0]["Tbe"].ToString().Trim());
                            ls_status.v_se = decimal.Parse(ldb_datos.Rows[0]["Tse"].ToString().Trim());
                            ls_status.v_bm = decimal.Parse(ldb_datos.Rows[0]["Tbm"].ToString().Trim());
                            ls_status.v_bc = decimal.Parse(ldb_datos.Rows[0]["Tbc"].ToString().Trim());
                            ls_status.v_bi = decimal.Parse(ldb_datos.Rows[0]["Tbi"].ToString().Trim());
                            ls_status.v_qr = decimal.Parse(ldb_datos.Rows[0]["Tqr"].ToString().Trim());
                            ls_status.v_sp = decimal.Parse(ldb_datos.Rows[0]["Tsp"].ToString().Trim());
                            ls_status.c_q = decimal.Parse(ldb_datos.Rows[0]["Cq"].ToString().Trim());
                            ls_status.c_p = decimal.Parse(ldb_datos.Rows[0]["Cp"].ToString().Trim());
                            ls_status.c_t = decimal.Parse(ldb_datos.Rows[0]["Ct"].ToString().Trim());
                            ls_status.c_td = decimal.Parse(ldb_datos.Rows[0]["Ctd"].ToString().Trim());
                            ls_status.c_p3c = decimal.Parse(ldb_datos.Rows[0]["Cp3c"].ToString().Trim());
                            ls_status.c_p3d = decimal.Parse(ldb_datos.Rows[0]["Cp3d"].ToString().Trim());
                            ls_status.c_p4c = decimal.Parse(ldb_datos.Rows[0]["Cp4c"].ToString().Trim());
                            ls_status.c_p4d = decimal.Parse(ldb_datos.Rows[0]["Cp4d"].ToString().Trim());
                            ls_status.c_cd = decimal.Parse(ldb_datos.Rows[0]["Ccd"].ToString().Trim());
                            ls_status.c_pd = decimal.Parse(ldb_datos.Rows[0]["Cpd"].ToString().Trim());
                            ls_status.c_l4 = decimal.Parse(ldb_datos.Rows[0]["Cl4"].ToString().Trim());
                            ls_status.c_l5 = decimal.Parse(ldb_datos.Rows[0]["Cl5"].ToString().Trim());
                            ls_status.c_l6 = decimal.Parse(ldb_datos.Rows[0]["Cl6"].ToString().Trim());
                            ls_status.c_l7 = decimal.Parse(ldb_datos.Rows[0]["Cl7"].ToString().Trim());
                            ls_status.c_l8 = decimal.Parse(ldb_datos.Rows[0]["Cl8"].ToString().Trim());
                            ls_status.c_s6 = decimal.Parse(ldb_datos.Rows[0]["Cs6"].ToString().Trim());
                            ls_status.c_cc = decimal.Parse(ldb_datos.Rows[0]["Ccc"].ToString().Trim());
                            ls_status.c_jp = decimal.Parse(ldb_datos.Rows[0]["Cjp"].ToString().Trim());
                            ls_status.c_qe = decimal.Parse(ldb_datos.Rows[0]["Cqe"].ToString().Trim());
                            ls_status.c_pe = decimal.Parse(ldb_datos.Rows[0]["Cpe"].ToString().Trim());
                            ls_status.c_pde = decimal.Parse(ldb_datos.Rows[0]["Cpde"].ToString().Trim());
                            ls_status.c_te = decimal.Parse(ldb_datos.Rows[0]["Cte"].ToString().Trim());
                            ls_status.c_tde = decimal.Parse(ldb_datos.Rows[0]["Ctde"].ToString().Trim());
                            ls_status.c_be = decimal.Parse(ldb_datos.Rows[0]["Cbe"].ToString().Trim());
                            ls_status.c_se = decimal.Parse(ldb_datos.Rows[0]["Cse"].ToString().Trim());
                            ls_status.c_bm = decimal.Parse(ldb_datos.Rows[0]["Cbm"].ToString().Trim());
                            ls_status.c_bc = decimal.Parse(ldb_datos.Rows[0]["Cbc"].ToString().Trim());
                            ls_status.c_bi = decimal.Parse(ldb_datos.Rows[0]["Cbi"].ToString().Trim());
                            ls_status.c_qr = decimal.Parse(ldb_datos.Rows[0]["Cqr"].ToString().Trim());
                            ls_status.c_sp = decimal.Parse(ldb_datos.Rows[0]["Csp"].ToString().Trim());
                            ls_status.pc_q = decimal.Parse(ldb_datos.Rows[0]["PCq"].ToString().Trim());
                            ls_status.pc_p = decimal.Parse(ldb_datos.Rows[0]["PCp"].ToString().Trim());
                            ls_status.pc_t = decimal.Parse(ldb_datos.Rows[0]["PCt"].ToString().Trim());
                            ls_status.pc_td = decimal.Parse(ldb_datos.Rows[0]["PCtd"].ToString().Trim());
                            ls_status.pc_p3c = decimal.Parse(ldb_datos.Rows[0]["PCp3c"].ToString().Trim());
                            ls_status.pc_p3d = decimal.Parse(ldb_datos.Rows[0]["PCp3d"].ToString().Trim());
                            ls_status.pc_p4c = decimal.Parse(ldb_datos.Rows[0]["PCp4c"].ToString().Trim());
                            ls_status.pc_p4d = decimal.Parse(ldb_datos.Rows[0]["PCp4d"].ToString().Trim());
                            ls_status.pc_cd = decimal.Parse(ldb_datos.Rows[0]["PCcd"].ToString().Trim());
                            ls_status.pc_pd = decimal.Parse(ldb_datos.Rows[0]["PCpd"].ToString().Trim());
                            ls_status.pc_l4 = decimal.Parse(ldb_datos.Rows[0]["PCl4"].ToString().Trim());
                            ls_status.pc_l5 = decimal.Parse(ldb_datos.Rows[0]["PCl5"].ToString().Trim());
                            ls_status.pc_l6 = decimal.Parse(ldb_datos.Rows[0]["PCl6"].ToString().Trim());
                            ls_status.pc_l7 = decimal.Parse(ldb_datos.Rows[0]["PCl7"].ToString().Trim());
                            ls_status.pc_l8 = decimal.Parse(ldb_datos.Rows[0]["PCl8"].ToString().Trim());
                            ls_status.pc_s6 = decimal.Parse(ldb_datos.Rows[0]["PCs6"].ToString().Trim());
                            ls_status.pc_cc = decimal.Parse(ldb_datos.Rows[0]["PCcc"].ToString().Trim());
                            ls_status.pc_jp = decimal.Parse(ldb_datos.Rows[0]["PCjp"].ToString().Trim());
                            ls_status.pc_qe = decimal.Parse(ldb_datos.Rows[0]["PCqe"].ToString().Trim());
                            ls_status.pc_pe = decimal.Parse(ldb_datos.Rows[0]["PCpe"].ToString().Trim());
                            ls_status.pc_pde = decimal.Parse(ldb_datos.Rows[0]["PCpde"].ToString().Trim());
                            ls_status.pc_te = decimal.Parse(ldb_datos.Rows[0]["PCte"].ToString().Trim());
                            ls_status.pc_tde = decimal.Parse(ldb_datos.Rows[0]["PCtde"].ToString().Trim());
                            ls_status.pc_be = decimal.Parse(ldb_datos.Rows[0]["PCbe"].ToString().Trim());
                            ls_status.pc_se = decimal.Parse(ldb_datos.Rows[0]["PCse"].ToString().Trim());
                            ls_status.pc_bm = decimal.Parse(ldb_datos.Rows[0]["PCbm"].ToString().Trim());
                            ls_status.pc_bc = decimal.Parse(ldb_datos.Rows[0]["PCbc"].ToString().Trim());
                            ls_status.pc_bi = decimal.Parse(ldb_datos.Rows[0]["PCbi"].ToString().Trim());
                            ls_status.pc_qr = decimal.Parse(ldb_datos.Rows[0]["PCqr"].ToString().Trim());
                            ls_status.pc_sp = decimal.Parse(ldb_datos.Rows[0]["PCsp"].ToString().Trim());
                            // The header totals use T-prefixed column names that differ from the
                            // field names in places. For example, TDeposi feeds DeposiTicket and
                            // TAIngreso feeds Ajuste_Ingreso, so a rename in the procedure must be
                            // matched here.
                            ls_status.Ventas = decimal.Parse(ldb_datos.Rows[0]["TVentas"].ToString().Trim());
                            ls_status.Anulacion = decimal.Parse(ldb_datos.Rows[0]["TAnulacion"].ToString().Trim());
                            ls_status.VentaPrevias = decimal.Parse(ldb_datos.Rows[0]["TVentaPrevias"].ToString().Trim());
                            ls_status.VentaGratis = decimal.Parse(ldb_datos.Rows[0]["TVentaGratis"].ToString().Trim());
                            ls_status.Pago = decimal.Parse(ldb_datos.Rows[0]["TPago"].ToString().Trim());
                            ls_status.PagoDeposi = decimal.Parse(ldb_datos.Rows[0]["TPagoDeposi"].ToString().Trim());
                            ls_status.DeposiTicket = decimal.Parse(ldb_datos.Rows[0]["TDeposi"].ToString().Trim());
                            ls_status.Recarga = decimal.Parse(ldb_datos.Rows[0]["TRecarga"].ToString().Trim());
                            ls_status.Boleto = decimal.Parse(ldb_datos.Rows[0]["TBoleto"].ToString().Trim());
                            ls_status.Tel_ps = decimal.Parse(ldb_datos.Rows[0]["TTel_Pos"].ToString().Trim());
                            ls_status.Electricidad = decimal.Parse(ldb_datos.Rows[0]["TElectricidad"].ToString().Trim());
                            ls_status.Agua = decimal.Parse(ldb_datos.Rows[0]["TAgua"].ToString().Trim());
                            ls_status.Cable = decimal.Parse(ldb_datos.Rows[0]["TCable"].ToString().Trim());
                            ls_status.Seguro = decimal.Parse(ldb_datos.Rows[0]["TSeguro"].ToString().Trim());
                            ls_status.Ajuste_Ingreso = decimal.Parse(ldb_datos.Rows[0]["TAIngreso"].ToString().Trim());
                            ls_status.Ajuste_Gasto = decimal.Parse(ldb_datos.Rows[0]["TAGasto"].ToString().Trim());
                            // The count columns are parsed as long. A value carrying a fraction,
                            // such as "3.00", throws and makes the whole call return null.
                            ls_status.Cant_Ventas = long.Parse(ldb_datos.Rows[0]["TCVentas"].ToString().Trim());
                            ls_status.Cant_Anula = long.Parse(ldb_datos.Rows[0]["TCAnula"].ToString().Trim());
                            ls_status.Cant_VentaPrevias = long.Parse(ldb_datos.Rows[0]["TCVPrevias"].ToString().Trim());
                            ls_status.Cant_VentaGratis = long.Parse(ldb_datos.Rows[0]["TCVGratis"].ToString().Trim());
                            ls_status.Cant_Pago = long.Parse(ldb_datos.Rows[0]["TCPago"].ToString().Trim());
                            ls_status.Cant_PagoDeposi = long.Parse(ldb_datos.Rows[0]["TCPDeposi"].ToString().Trim());
                            ls_status.Cant_Deposi = long.Parse(ldb_datos.Rows[0]["TCDeposi"].ToString().Trim());
                            ls_status.Cant_Recarga = long.Parse(ldb_datos.Rows[0]["TCRecarga"].ToString().Trim());
                            ls_status.Cant_Boleto = long.Parse(ldb_datos.Rows[0]["TCBoleto"].ToString().Trim());
                            ls_status.Cant_tel_ps = long.Parse(ldb_datos.Rows[0]["TCTel_Pos"].ToString().Trim());
                            ls_status.Cant_electricidad = long.Parse(ldb_datos.Rows[0]["TCElectricidad"].ToString().Trim());
                            ls_status.Cant_agua = long.Parse(ldb_datos.Rows[0]["TCAgua"].ToString().Trim());
                            ls_status.Cant_cable = long.Parse(ldb_datos.Rows[0]["TCCable"].ToString().Trim());
                            ls_status.Cant_seguro = long.Parse(ldb_datos.Rows[0]["TCSeguro"].ToString().Trim());
                            ls_status.Comision_Ventas = decimal.Parse(ldb_datos.Rows[0]["TComiVentas"].ToString().Trim());
                            ls_status.Comision_Pago = decimal.Parse(ldb_datos.Rows[0]["TComiPago"].ToString().Trim());
                            ls_status.Comision_Recarga = decimal.Parse(ldb_datos.Rows[0]["TComiRecarga"].ToString().Trim());
                            ls_status.Comision_Boleto = decimal.Parse(ldb_datos.Rows[0]["TComiBoleto"].ToString().Trim());
                            ls_status.Comision_tel_ps = decimal.Parse(ldb_datos.Rows[0]["TComiTel_Pos"].ToString().Trim());
                            ls_status.Comision_electricidad = decimal.Parse(ldb_datos.Rows[0]["TComiElectricidad"].ToString().Trim());
                            ls_status.Comision_agua = decimal.Parse(ldb_datos.Rows[0]["TComiAgua"].ToString().Trim());
                            ls_status.Comision_cable = decimal.Parse(ldb_datos.Rows[0]["TComiCable"].ToString().Trim());
                            ls_status.Comision_seguro = decimal.Parse(ldb_datos.Rows[0]["TComiSeguro"].ToString().Trim());
                            ls_status.ImpSobreComiVenta = decimal.Parse(ldb_datos.Rows[0]["TIComiVenta"].ToString().Trim());
                            ls_status.ImpSobreComiPago = decimal.Parse(ldb_datos.Rows[0]["TIComiPago"].ToString().Trim());
                            ls_status.ImpSobreComiRecarga = decimal.Parse(ldb_datos.Rows[0]["TIComiRecarga"].ToString().Trim());
                            ls_status.ImpSobreComiBoleto = decimal.Parse(ldb_datos.Rows[0]["TIComiBoleto"].ToString().Trim());
                            ls_status.imp_sobre_comi_tel_ps = decimal.Parse(ldb_datos.Rows[0]["TIComiTel_Pos"].ToString().Trim());
                            ls_status.imp_sobre_comi_electricidad = decimal.Parse(ldb_datos.Rows[0]["TIComiElectricidad"].ToString().Trim());
                            ls_status.imp_sobre_comi_agua = decimal.Parse(ldb_datos.Rows[0]["TIComiAgua"].ToString().Trim());
                            ls_status.imp_sobre_comi_cable = decimal.Parse(ldb_datos.Rows[0]["TIComiCable"].ToString().Trim());
                            ls_status.imp_sobre_comi_seguro = decimal.Parse(ldb_datos.Rows[0]["TIComiSeguro"].ToString().Trim());
                            ls_status.DepositoBanco = decimal.Parse(ldb_datos.Rows[0]["TDepositoBanco"].ToString().Trim());
                            ls_status.Valor_APagar = decimal.Parse(ldb_datos.Rows[0]["TValorPagar"].ToString().Trim());
                            ls_status.Valor_Gano = decimal.Parse(ldb_datos.Rows[0]["TValorGano"].ToString().Trim());
                            ls_status.Cant_Gano = long.Parse(ldb_datos.Rows[0]["TCantGano"].ToString().Trim());
                            ls_status.Retiro_Anticipado = decimal.Parse(ldb_datos.Rows[0]["TRetiroAnte"].ToString().Trim());
                            // Reaching this return is the only way a filled object leaves the
                            // method. Every exception is swallowed by the three catch blocks, and
                            // control falls to the null below.
                            return ls_status;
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

            // Reached only after an exception in opening, filling or parsing. The caller cannot
            // tell these failures apart.
            return null;
        }

        /// <summary>
        /// Reads the stored close for one station on the date of ii_Fecha_Fin, then adds the P3,
        /// Domino and Loto Pool sales for that whole day. It returns null when there are no rows or
        /// when anything fails. ii_FDec_L is not read here.
        /// </summary>
        public ty_EVenta lee_Cierre_9038aR(DateTime ii_Fecha_Fin, String ii_Estacion, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, decimal ii_FDec_L)
        {
            string lsql = " L9038aR";
            string Lsql = "";
            ty_EVenta ls_status = new ty_EVenta();
            bool lb_sin_900;
            // This is the same rule used in lee_Balance_Anterior_CCT: the _W9 variant applies only
            // to groups 6, 11, 13 and 15 with ii_Work_Con_900 set.
            switch (ii_GBanca)
            {
                case 6: case 11: case 13:  case 15: lb_sin_900 = (ii_Work_Con_900 == false); break;
                default: lb_sin_900 = true; break;
            }
            // The suffix goes on the procedure name before the placeholders. The plain path gives
            // " L9038aR ?,?,?" and the other gives " L9038aR_W9 ?,?,?,?", three and four
            // positional parameters respectively.
            if (lb_sin_900) Lsql = lsql + " ?,?,?";
            else Lsql = lsql + "_W9 ?,?,?,?";
            DataTable ldb_datos = new DataTable(Lee_DTName("DT01"));
            try
            {
                using ( OleDbConnection src_conn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        src_conn_01.Open();
                        OleDbCommand abc = src_conn_01.CreateCommand();
                        abc.CommandText = Lsql;
                        abc.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        abc.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // Only the date is sent, with no time, so the procedure receives a single
                        // day. For example, 2024-03-05 at 18:00 is sent as "2024/03/05".
                        abc.Parameters.AddWithValue("@fecha_fin", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        if (!lb_sin_900) abc.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter adap = new OleDbDataAdapter();
                        adap.SelectCommand = abc;
                        adap.Fill(ldb_datos);
                        long tn = ldb_datos.Rows.Count;
                        // Unlike the previous-balance read, an empty result gives null, so callers
                        // must check for null before using the close.
                        if (tn <= 0) return null;
                        try
                        {
                            // The station comes from the argument, not from the row. Responsible
                            // is the only text field, and it is trimmed but never parsed.
                            ls_status.estacion = ii_Estacion;
                            ls_status.Responsable = ldb_datos.Rows[0]["responsable"].ToString().Trim();
                            ls_status.Ventas = decimal.Parse(ldb_datos.Rows[0]["Ventas"].ToString().Trim());
                            ls_status.Anulacion = decimal.Parse(ldb_datos.Rows[0]["Anulacion"].ToString().Trim());
                            ls_status.VentaPrevias = decimal.Parse(ldb_datos.Rows[0]["VentaPrevias"].ToString().Trim());
                            ls_status.VentaGratis = decimal.Parse(ldb_datos.Rows[0]["VentaGratis"].ToString().Trim());
                            ls_status.Pago = decimal.Parse(ldb_datos.Rows[0]["Pago"].ToString().Trim());
                            ls_status.PagoDeposi = decimal.Parse(ldb_datos.Rows[0]["PagoDeposi"].ToString().Trim());
                            ls_status.DeposiTicket = decimal.Parse(ldb_datos.Rows[0]["Deposi"].ToString().Trim());
                            ls_status.Recarga = decimal.Parse(ldb_datos.Rows[0]["Recarga"].ToString().Trim());
                            ls_status.Boleto = decimal.Parse(ldb_datos.Rows[0]["Boleto"].ToString().Trim());
                            ls_status.Tel_ps = decimal.Parse(ldb_datos.Rows[0]["Tel_Pos"].ToString().Trim());
                            ls_status.Electricidad = decimal.Parse(ldb_datos.Rows[0]["Electricidad"].ToString().Trim());
                            ls_status.Agua = decimal.Parse(ldb_datos.Rows[0]["Agua"].ToString().Trim());
                            ls_status.Cable = decimal.Parse(ldb_datos.Rows[0]["Cable"].ToString().Trim());
                            ls_status.Seguro = decimal.Parse(ldb_datos.Rows[0]["Seguro"].ToString().Trim());
                            ls_status.Ajuste_Ingreso = decimal.Parse(ldb_datos.Rows[0]["AIngreso"].ToString().Trim());
                            ls_status.Ajuste_Gasto = decimal.Parse(ldb_datos.Rows[0]["AGasto"].ToString().Trim());
                            ls_status.Cant_Ventas = long.Parse(ldb_datos.Rows[0]["CVentas"].ToString().Trim());
                            ls_status.Cant_Anula = long.Parse(ldb_datos.Rows[0]["CAnula"].ToString().Trim());
                            ls_status.Cant_VentaPrevias = long.Parse(ldb_datos.Rows[0]["CVPrevias"].ToString().Trim());
                            ls_status.Cant_VentaGratis = long.Parse(ldb_datos.Rows[0]["CVGratis"].ToString().Trim());
                            ls_status.Cant_Pago = long.Parse(ldb_datos.Rows[0]["CPago"].ToString().Trim());
                            ls_status.Cant_PagoDeposi = long.Parse(ldb_datos.Rows[0]["CPDeposi"].ToString().Trim());
                            ls_status.Cant_Deposi = long.Parse(ldb_datos.Rows[0]["CDeposi"].ToString().Trim());
                            ls_status.Cant_Recarga = long.Parse(ldb_datos.Rows[0]["CRecarga"].ToString().Trim());
                            ls_status.Cant_Boleto = long.Parse(ldb_datos.Rows[0]["CBoleto"].ToString().Trim());
                            ls_status.Cant_tel_ps = long.Parse(ldb_datos.Rows[0]["CTel_Pos"].ToString().Trim());
                            ls_status.Cant_electricidad = long.Parse(ldb_datos.Rows[0]["CElectricidad"].ToString().Trim());
                            ls_status.Cant_agua = long.Parse(ldb_datos.Rows[0]["CAgua"].ToString().Trim());
                            ls_status.Cant_cable = long.Parse(ldb_datos.Rows[0]["CCable"].ToString().Trim());
                            ls_status.Cant_seguro = long.Parse(ldb_datos.Rows[0]["CSeguro"].ToString().Trim());
                            ls_status.Comision_Ventas = decimal.Parse(ldb_datos.Rows[0]["ComiVentas"].ToString().Trim());
                            ls_status.Comision_Pago = decimal.Parse(ldb_datos.Rows[0]["ComiPago"].ToString().Trim());
                            ls_status.Comision_Recarga = decimal.Parse(ldb_datos.Rows[0]["ComiRecarga"].ToString().Trim());
                            ls_status.Comision_Boleto = decimal.Parse(ldb_datos.Rows[0]["ComiBoleto"].ToString().Trim());
                            ls_status.Comision_tel_ps = decimal.Parse(ldb_datos.Rows[0]["ComiTel_Pos"].ToString().Trim());
                            ls_status.Comision_electricidad = decimal.Parse(ldb_datos.Rows[0]["ComiElectricidad"].ToString().Trim());
                            ls_status.Comision_agua = decimal.Parse(ldb_datos.Rows[0]["ComiAgua"].ToString().Trim());
                            ls_status.Comision_cable = decimal.Parse(ldb_datos.Rows[0]["ComiCable"].ToString().Trim());
                            ls_status.Comision_seguro = decimal.Parse(ldb_datos.Rows[0]["ComiSeguro"].ToString().Trim());
                            ls_status.ImpSobreComiVenta = decimal.Parse(ldb_datos.Rows[0]["IComiVenta"].ToString().Trim());
                            ls_status.ImpSobreComiPago = decimal.Parse(ldb_datos.Rows[0]["IComiPago"].ToString().Trim());
                            ls_status.ImpSobreComiRecarga = decimal.Parse(ldb_datos.Rows[0]["IComiRecarga"].ToString().Trim());
                            ls_status.ImpSobreComiBoleto = decimal.Parse(ldb_datos.Rows[0]["IComiBoleto"].ToString().Trim());
                            ls_status.imp_sobre_comi_tel_ps = decimal.Parse(ldb_datos.Rows[0]["IComiTel_Pos"].ToString().Trim());
                            ls_status.imp_sobre_comi_electricidad = decimal.Parse(ldb_datos.Rows[0]["IComiElectricidad"].ToString().Trim());
                            ls_status.imp_sobre_comi_agua = decimal.Parse(ldb_datos.Rows[0]["IComiAgua"].ToString().Trim());
                            ls_status.imp_sobre_comi_cable = decimal.Parse(ldb_datos.Rows[0]["IComiCable"].ToString().Trim());
                            ls_status.imp_sobre_comi_seguro = decimal.Parse(ldb_datos.Rows[0]["IComiSeguro"].ToString().Trim());
                            ls_status.DepositoBanco = decimal.Parse(ldb_datos.Rows[0]["DepositoBanco"].ToString().Trim());
                            // The close carries no TValorPagar or TRetiroAnte counterpart, so
                            // Valor_APagar and Retiro_Anticipado keep the defaults of a new
                            // ty_EVenta.
                            ls_status.Valor_Gano = decimal.Parse(ldb_datos.Rows[0]["ValorGano"].ToString().Trim());
                            ls_status.Cant_Gano = long.Parse(ldb_datos.Rows[0]["CantGano"].ToString().Trim());
                            ls_status.Venta_Esp = decimal.Parse(ldb_datos.Rows[0]["Venta_Esp"].ToString().Trim());
                            // Builds the end of the same calendar day by formatting to text and
                            // parsing it back. For example, 2024-03-05 at 10:15 becomes 2024-03-05
                            // 23:59:59. Convert.ToDateTime reads this with the current culture.
                            DateTime fecha_fin = Convert.ToDateTime(ii_Fecha_Fin.ToString("yyyy/MM/dd 23:59:59"));
                            // These three reads take the midnight of ii_Fecha_Fin's date for the
                            // start, and end-of-day for the end. A time component on the argument
                            // therefore does not narrow the day. They run while the
                            // connection above is still open, and an exception from any of them
                            // also ends in null.
                            ls_status.Venta_P3 = lee_total_venta_p3(ii_Estacion, ii_Fecha_Fin.Date, fecha_fin);
                            ls_status.Venta_DC = lee_total_venta_Domino(ii_Estacion, ii_Fecha_Fin.Date, fecha_fin);
                            ls_status.Venta_LP = lee_total_venta_Loto_Pool(ii_Estacion, ii_Fecha_Fin.Date, fecha_fin);
                            return ls_status;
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

            return null;
        }
    }
}
