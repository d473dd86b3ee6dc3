/*
 * Gathers per-station totals for a date range by sending stored procedure calls built as plain
 * text, with MyCompania first and the escaped station second. Most methods are short wrappers that
 * hand that text to the shared helpers Ejecuta_CMD_SQL or Ejecuta_CMD_SQL_CV; they differ mainly
 * in the procedure name, the date arguments and a fixed type code. Three methods open their own
 * OleDbConnection on MyConnectionString_01 and read the rows themselves. lee_ComisionGLot_SA walks
 * sale rows, looks up commission rates each time the pair of group columns changes, and
 * accumulates amounts and commissions per play type into one ty_EVentaDet. The two ticket methods
 * add up winnings row by row, can divide each value by a factor built from valor_L08_9011 and
 * ii_FDec, and can fill an array of ticket details through a ref parameter.
 */
using System;
using System.Data.OleDb;
using System.Data;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // ---- CONSULTA GENERAL ----  ---- CONSULTA GENERAL ----  ---- CONSULTA GENERAL ---- 
        // ---- CONSULTA GENERAL ----  ---- CONSULTA GENERAL ----  ---- CONSULTA GENERAL ---- 
        // ---- CONSULTA GENERAL ----  ---- CONSULTA GENERAL ----  ---- CONSULTA GENERAL ---- 
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // -------------------------------------------------------------------
        // ------------------ 

        private static string Texto_SQL(string ii_Valor)
        {
            // Doubles each single quote so the value stays inside the single quoted literal that
            // every caller wraps around it; for example ab'c becomes ab''c. A null input returns
            // null, and C# string concatenation treats null as empty, so a null station or type is
            // sent as an empty literal ''.
            return ii_Valor == null ? null : ii_Valor.Replace("'", "''");
        }

        #region Lee_comisionGLot_SA
        /// <summary>
        /// Returns one ty_EVentaDet whose fields hold, per play type, the summed amount, the summed
        /// commission and the last rate applied. When there are no sale rows, or when opening,
        /// filling or reading rows fails, the caller gets an object holding only what the
        /// ty_EVentaDet constructor set, so an empty result cannot be told apart from a failure.
        /// </summary>
        public ty_EVentaDet lee_ComisionGLot_SA(string ii_Tipo, string ii_Estacion, string ii_Estacion_SA, string ii_GBanca_SA,
                                      DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
                                      int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec)
        {
            // Reused. It first holds the sales call, then is overwritten with each rate lookup
            // call inside the loop.
            string ls_sql = "";
            long ll_cantidad = 0;
            long ll_cantidad_SA = 0;
            // Holds only the rates of the current group pair. It is replaced for every new pair
            // and is never summed, so its pc_ fields always reflect the most recent lookup.
            ty_EVentaDet LstVentaDet_SA = new ty_EVentaDet();
            // The accumulator that is returned; every case of the switch below adds into it.
            ty_EVentaDet LstVentaDet = new ty_EVentaDet();
            string xCadena = "";
            // The _W9 procedure runs only when ii_Work_Con_900 is true and ii_GBanca is 6, 11, 13
            // or 15. For example, group 11 with the flag false, or group 7 with the flag true,
            // both take the plain procedure.
            if ((ii_GBanca != 6 &&
                ii_GBanca != 11 &&
                ii_GBanca != 13 &&
                ii_GBanca != 15) ||
                !ii_Work_Con_900)
            {
                // The plain call sends four quoted arguments: company, station, start and end,
                // with no ii_FDec.
                ls_sql = " LJugadaXTjGbGlTe" + xCadena + " '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                   "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                   "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss")+ "'";
            }
            else
            {
                // The _W9 call adds ii_FDec, unquoted, as a fifth argument. decimal.ToString uses
                // the current culture, so the decimal separator in the text follows the thread
                // culture.
                ls_sql = " LJugadaXTjGbGlTe_W9" + xCadena + " '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                   "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                   "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'," + ii_FDec.ToString();
            }
            // Table names come from Lee_DTName. rsAux_SA holds the sale rows for the whole loop,
            // while rsAux is recreated for every rate lookup.
            DataTable rsAux_SA = new DataTable(Lee_DTName("DT01"));
            DataTable rsAux = new DataTable(Lee_DTName("DT02"));
            try
            {
                // The using block disposes the connection on every exit, including the early
                // return for no rows and the return inside the catch.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        // A single command object serves both the sales call and every rate
                        // lookup; only its CommandText changes.
                        OleDbCommand mycomandoSQL = conn.CreateCommand();
                        mycomandoSQL.CommandText = ls_sql;
                        OleDbDataAdapter mycomandoAdapter = new OleDbDataAdapter();
                        mycomandoAdapter.SelectCommand = mycomandoSQL;
                        // Because the connection was opened explicitly, Fill leaves it open and
                        // has finished reading all rows when it returns, which lets the loop issue
                        // further commands on the same connection.
                        mycomandoAdapter.Fill(rsAux_SA);
                        ll_cantidad_SA = rsAux_SA.Rows.Count;
                        // No sale rows: returns the untouched accumulator, which also skips every
                        // rate lookup.
                        if (ll_cantidad_SA <= 0)
                            return LstVentaDet;
                        // Any exception inside this block, whether a parse failure, a missing
                        // column or a failing lookup, is caught below and throws away all partial
                        // totals.
                        try
                        {
                            // -------------------                            
                            string ls_Tipo = "";
                            string ls_Grupo_Banca = "";
                            string ls_Grupo_rifero = "";
                            string ls_Tipo_Esp = "";
                            Decimal ldec_Monto = 0;

                            // The previous pair starts empty, so the first row triggers a lookup
                            // unless both of its group columns are empty after trimming. In that
                            // case the rates of the LstVentaDet_SA created at the top are used.
                            string ls_Grupo_Banca_Old = "";
                            string ls_Grupo_rifero_Old = "";
                            // -------------------                            
                            for (int i = 0; i < ll_cantidad_SA; i++)
                            {
                                // Tipo and the special type are lowered and the group columns
                                // raised, so later comparisons ignore case and spacing. A DBNull
                                // cell becomes an empty string through ToString.
                                ls_Tipo = rsAux_SA.Rows[i]["Tipo"].ToString().Trim().ToLower();
                                ls_Grupo_Banca = rsAux_SA.Rows[i]["grupo_banca_9003"].ToString().Trim().ToUpper();
                                ls_Grupo_rifero = rsAux_SA.Rows[i]["grupo_9007"].ToString().Trim().ToUpper();
                                ls_Tipo_Esp = rsAux_SA.Rows[i]["tipo_jugada_esp_9007b"].ToString().Trim().ToLower();
                                // The amount is read by position, the fifth column, not by name.
                                // Decimal.Parse uses the current culture and throws on an empty
                                // cell, which resets the whole result.
                                ldec_Monto = Decimal.Parse(rsAux_SA.Rows[i][4].ToString().Trim());

                                // A break is detected only against the previous row. If rows are
                                // not ordered by the pair, a pair that comes back after another
                                // one is looked up again; for example A/X, B/X, A/X makes three
                                // lookups.
                                if (ls_Grupo_Banca_Old != ls_Grupo_Banca || ls_Grupo_rifero_Old != ls_Grupo_rifero)
                                {
                                    // A fresh object makes a group with no rate row fall back to
                                    // constructor defaults instead of keeping the previous group's
                                    // rates.
                                    LstVentaDet_SA = new ty_EVentaDet();
                                    ls_Grupo_Banca_Old = ls_Grupo_Banca;
                                    ls_Grupo_rifero_Old = ls_Grupo_rifero;

                                    // The lookup key is ii_GBanca_SA plus the row's grupo_9007.
                                    // The row's grupo_banca_9003 only triggers a new lookup and is
                                    // not sent.
                                    ls_sql = " LComiXGbGl '" + MyCompania + "','" + Texto_SQL(ii_GBanca_SA) + "','" + Texto_SQL(ls_Grupo_rifero) + "'";
                                    rsAux = new DataTable(Lee_DTName("DT02"));
                                    mycomandoAdapter = new OleDbDataAdapter();
                                    mycomandoSQL.CommandText = ls_sql;
                                    mycomandoAdapter.SelectCommand = mycomandoSQL;
                                    mycomandoAdapter.Fill(rsAux);
                                    ll_cantidad = rsAux.Rows.Count;
                                    // With no rate row, every rate stays at the default of the
                                    // object created just above.
                                    if (ll_cantidad > 0)
                                    {
                                        // Only the first returned row is used. Each rate column
                                        // must hold text that parses as a decimal; an empty or
                                        // null column throws and empties the result.
                                        LstVentaDet_SA.pc_q = Decimal.Parse(rsAux.Rows[0]["p_ventas_quiniela_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_p = Decimal.Parse(rsAux.Rows[0]["p_ventas_pale_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_t = Decimal.Parse(rsAux.Rows[0]["p_ventas_tripleta_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_td = Decimal.Parse(rsAux.Rows[0]["p_ventas_td_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_p3c = Decimal.Parse(rsAux.Rows[0]["p_ventas_p3c_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_p3d = Decimal.Parse(rsAux.Rows[0]["p_ventas_p3d_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_p4c = Decimal.Parse(rsAux.Rows[0]["p_ventas_p4c_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_p4d = Decimal.Parse(rsAux.Rows[0]["p_ventas_p4d_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_cd = Decimal.Parse(rsAux.Rows[0]["p_ventas_combinado_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_pd = Decimal.Parse(rsAux.Rows[0]["p_ventas_pd_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_l4 = Decimal.Parse(rsAux.Rows[0]["p_ventas_L04_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_l5 = Decimal.Parse(rsAux.Rows[0]["p_ventas_L05_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_l6 = Decimal.Parse(rsAux.Rows[0]["p_ventas_L06_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_l7 = Decimal.Parse(rsAux.Rows[0]["p_ventas_L07_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_l8 = Decimal.Parse(rsAux.Rows[0]["p_ventas_L08_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_s6 = Decimal.Parse(rsAux.Rows[0]["p_ventas_s6_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_cc = Decimal.Parse(rsAux.Rows[0]["p_ventas_cc_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_jp = Decimal.Parse(rsAux.Rows[0]["p_ventas_jp_9007e"].ToString().Trim());
                                        // ----  jugada  especial----
                                        LstVentaDet_SA.pc_qe = Decimal.Parse(rsAux.Rows[0]["p_ventas_q_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_pe = Decimal.Parse(rsAux.Rows[0]["p_ventas_p_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_pde = Decimal.Parse(rsAux.Rows[0]["p_ventas_pd_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_te = Decimal.Parse(rsAux.Rows[0]["p_ventas_t_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_tde = Decimal.Parse(rsAux.Rows[0]["p_ventas_td_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_be = Decimal.Parse(rsAux.Rows[0]["p_ventas_b_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_se = Decimal.Parse(rsAux.Rows[0]["p_ventas_s_e_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_bm = Decimal.Parse(rsAux.Rows[0]["p_ventas_bm_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_bc = Decimal.Parse(rsAux.Rows[0]["p_ventas_bc_9007e"].ToString().Trim());
                                        LstVentaDet_SA.pc_bi = Decimal.Parse(rsAux.Rows[0]["p_ventas_bi_9007e"].ToString().Trim());
                                        // -------------------
                                        LstVentaDet_SA.porce_de_pago = Decimal.Parse(rsAux.Rows[0]["porce_pago_9007e"].ToString().Trim());
                                        LstVentaDet_SA.imp_comi_venta = Decimal.Parse(rsAux.Rows[0]["imp_comi_venta_9007e"].ToString().Trim());
                                        LstVentaDet_SA.imp_comi_pago = Decimal.Parse(rsAux.Rows[0]["imp_comi_pago_9007e"].ToString().Trim());
                                    }
                                }

                                // Each case adds the amount to a total, overwrites the matching
                                // rate field with the current group's rate, and adds amount × rate
                                // / 100 to the commission. For example, q rows of 200 at 10 and
                                // 300 at 12 give q 500, c_q 20 + 36 = 56 and pc_q 12. The stored
                                // rate is the last one applied, not 56/500 = 11.2. Tipo values
                                // that match no case are skipped.
                                switch (ls_Tipo.ToLower().Trim())
                                {
                                    // q rows are split three ways by special type: qr goes to qr,
                                    // p3 goes to p1, and anything else goes to q. All three use
                                    // the pc_q rate.
                                    case "q":
                                        if (ls_Tipo_Esp != "qr")
                                        {
                                            if (ls_Tipo_Esp != "p3")
                                            {
                                                LstVentaDet.q = LstVentaDet.q + ldec_Monto;
                                                LstVentaDet.pc_q = LstVentaDet_SA.pc_q;
                                                LstVentaDet.c_q = LstVentaDet.c_q + ((ldec_Monto * LstVentaDet.pc_q) / 100);
                                            }
                                            else
                                            { // p3 -- 
                                                LstVentaDet.p1 = LstVentaDet.p1 + ldec_Monto;
                                                LstVentaDet.pc_p1 = LstVentaDet_SA.pc_q;
                                                LstVentaDet.c_p1 = LstVentaDet.c_p1 + ((ldec_Monto * LstVentaDet.pc_p1) / 100);
                                            }
                                        }
                                        else
                                        {
                                            LstVentaDet.qr = LstVentaDet.qr + ldec_Monto;
                                            LstVentaDet.pc_qr = LstVentaDet_SA.pc_q;
                                            LstVentaDet.c_qr = LstVentaDet.c_qr + ((ldec_Monto * LstVentaDet.pc_qr) / 100);
                                        }
                                        break;
                                    // p rows are split the same way: sp goes to sp, p3 goes to p2,
                                    // and anything else goes to p. All three use the pc_p rate.
                                    case "p":
                                        if (ls_Tipo_Esp != "sp")
                                        {
                                            if (ls_Tipo_Esp != "p3")
                                            {
                                                LstVentaDet.p = LstVentaDet.p + ldec_Monto;
                                                LstVentaDet.pc_p = LstVentaDet_SA.pc_p;
                                                LstVentaDet.c_p = LstVentaDet.c_p + ((ldec_Monto * LstVentaDet.pc_p) / 100);
                                            }
                                            else
                                            {// p3 -- 
                                                LstVentaDet.p2 = LstVentaDet.p2 + ldec_Monto;
                                                LstVentaDet.pc_p2 = LstVentaDet_SA.pc_p;
                                                LstVentaDet.c_p2 = LstVentaDet.c_p2 + ((ldec_Monto * LstVentaDet.pc_p2) / 100);
                                            }
                                        }
                                        else
                                        {
                                            LstVentaDet.sp = LstVentaDet.sp + ldec_Monto;
                                            LstVentaDet.pc_sp = LstVentaDet_SA.pc_p;
                                            LstVentaDet.c_sp = LstVentaDet.c_sp + ((ldec_Monto * LstVentaDet.pc_sp) / 100);
                                        }
                                        break;
                                    // t rows only split on p3, which goes to p3; everything else
                                    // goes to t. Both use the pc_t rate.
                                    case "t":
                                        if (ls_Tipo_Esp != "p3")
                                        {
                                            LstVentaDet.t = LstVentaDet.t + ldec_Monto;
                                            LstVentaDet.pc_t = LstVentaDet_SA.pc_t;
                                            LstVentaDet.c_t = LstVentaDet.c_t + ((ldec_Monto * LstVentaDet.pc_t) / 100);
                                        }
                                        else
                                        {// p3 -- 
                                            LstVentaDet.p3 = LstVentaDet.p3 + ldec_Monto;
                                            LstVentaDet.pc_p3 = LstVentaDet_SA.pc_t;
                                            LstVentaDet.c_p3 = LstVentaDet.c_p3 + ((ldec_Monto * LstVentaDet.pc_p3) / 100);
                                        }
                                        break;
                                    // From here on, each type maps one to one to a total, a rate
                                    // and a commission field of the same name.
                                    case "td":
                                        LstVentaDet.td = LstVentaDet.td + ldec_Monto;
                                        LstVentaDet.pc_td = LstVentaDet_SA.pc_td;
                                        LstVentaDet.c_td = LstVentaDet.c_td + ((ldec_Monto * LstVentaDet.pc_td) / 100);
                                        break;
                                    case "p3c":
                                        LstVentaDet.p3c = LstVentaDet.p3c + ldec_Monto;
                                        LstVentaDet.pc_p3c = LstVentaDet_SA.pc_p3c;
                                        LstVentaDet.c_p3c = LstVentaDet.c_p3c + ((ldec_Monto * LstVentaDet.pc_p3c) / 100);
                                        break;
                                    case "p3d":
                                        LstVentaDet.p3d = LstVentaDet.p3d + ldec_Monto;
                                        LstVentaDet.pc_p3d = LstVentaDet_SA.pc_p3d;
                                        LstVentaDet.c_p3d = LstVentaDet.c_p3d + ((ldec_Monto * LstVentaDet.pc_p3d) / 100);
                                        break;
                                    case "p4c":
                                        LstVentaDet.p4c = LstVentaDet.p4c + ldec_Monto;
                                        LstVentaDet.pc_p4c = LstVentaDet_SA.pc_p4c;
                                        LstVentaDet.c_p4c = LstVentaDet.c_p4c + ((ldec_Monto * LstVentaDet.pc_p4c) / 100);
                                        break;
                                    case "p4d":
                                        LstVentaDet.p4d = LstVentaDet.p4d + ldec_Monto;
                                        LstVentaDet.pc_p4d = LstVentaDet_SA.pc_p4d;
                                        LstVentaDet.c_p4d = LstVentaDet.c_p4d + ((ldec_Monto * LstVentaDet.pc_p4d) / 100);
                                        break;
                                    case "cd":
                                        LstVentaDet.cd = LstVentaDet.cd + ldec_Monto;
                                        LstVentaDet.pc_cd = LstVentaDet_SA.pc_cd;
                                        LstVentaDet.c_cd = LstVentaDet.c_cd + ((ldec_Monto * LstVentaDet.pc_cd) / 100);
                                        break;
                                    case "pd":
                                        LstVentaDet.pd = LstVentaDet.pd + ldec_Monto;
                                        LstVentaDet.pc_pd = LstVentaDet_SA.pc_pd;
                                        LstVentaDet.c_pd = LstVentaDet.c_pd + ((ldec_Monto * LstVentaDet.pc_pd) / 100);
                                        break;

                                    // The l4 through l8 cases each take the rate of the same
                                    // number, so a row's type must match exactly, for example l5
                                    // and not l05.
                                    case "l4":
                                        LstVentaDet.l4 = LstVentaDet.l4 + ldec_Monto;
                                        LstVentaDet.pc_l4 = LstVentaDet_SA.pc_l4;
                                        LstVentaDet.c_l4 = LstVentaDet.c_l4 + ((ldec_Monto * LstVentaDet.pc_l4) / 100);
                                        break;
                                    case "l5":
                                        LstVentaDet.l5 = LstVentaDet.l5 + ldec_Monto;
                                        LstVentaDet.pc_l5 = LstVentaDet_SA.pc_l5;
                                        LstVentaDet.c_l5 = LstVentaDet.c_l5 + ((ldec_Monto * LstVentaDet.pc_l5) / 100);
                                        break;
                                    case "l6":
                                        LstVentaDet.l6 = LstVentaDet.l6 + ldec_Monto;
                                        LstVentaDet.pc_l6 = LstVentaDet_SA.pc_l6;
                                        LstVentaDet.c_l6 = LstVentaDet.c_l6 + ((ldec_Monto * LstVentaDet.pc_l6) / 100);
                                        break;
                                    case "l7":
                                        LstVentaDet.l7 = LstVentaDet.l7 + ldec_Monto;
                                        LstVentaDet.pc_l7 = LstVentaDet_SA.pc_l7;
                                        LstVentaDet.c_l7 = LstVentaDet.c_l7 + ((ldec_Monto * LstVentaDet.pc_l7) / 100);
                                        break;
                                    case "l8":
                                        LstVentaDet.l8 = LstVentaDet.l8 + ldec_Monto;
                                        LstVentaDet.pc_l8 = LstVentaDet_SA.pc_l8;
                                        LstVentaDet.c_l8 = LstVentaDet.c_l8 + ((ldec_Monto * LstVentaDet.pc_l8) / 100);
                                        break;
                                    case "s6":
                                        LstVentaDet.s6 = LstVentaDet.s6 + ldec_Monto;
                                        LstVentaDet.pc_s6 = LstVentaDet_SA.pc_s6;
                                        LstVentaDet.c_s6 = LstVentaDet.c_s6 + ((ldec_Monto * LstVentaDet.pc_s6) / 100);
                                        break;
                                    case "cc":
                                        LstVentaDet.cc = LstVentaDet.cc + ldec_Monto;
                                        LstVentaDet.pc_cc = LstVentaDet_SA.pc_cc;
                                        LstVentaDet.c_cc = LstVentaDet.c_cc + ((ldec_Monto * LstVentaDet.pc_cc) / 100);
                                        break;

                                    case "jp":
                                        LstVentaDet.jp = LstVentaDet.jp + ldec_Monto;
                                        LstVentaDet.pc_jp = LstVentaDet_SA.pc_jp;
                                        LstVentaDet.c_jp = LstVentaDet.c_jp + ((ldec_Monto * LstVentaDet.pc_jp) / 100);
                                        break;

                                    // The special play types take the rates with the e suffix read
                                    // from the lookup.
                                    case "qe":
                                        LstVentaDet.qe = LstVentaDet.qe + ldec_Monto;
                                        LstVentaDet.pc_qe = LstVentaDet_SA.pc_qe;
                                        LstVentaDet.c_qe = LstVentaDet.c_qe + ((ldec_Monto * LstVentaDet.pc_qe) / 100);
                                        break;
                                    case "pe":
                                        LstVentaDet.pe = LstVentaDet.pe + ldec_Monto;
                                        LstVentaDet.pc_pe = LstVentaDet_SA.pc_pe;
                                        LstVentaDet.c_pe = LstVentaDet.c_pe + ((ldec_Monto * LstVentaDet.pc_pe) / 100);
                                        break;
                                    case "pde":
                                        LstVentaDet.pde = LstVentaDet.pde + ldec_Monto;
                                        LstVentaDet.pc_pde = LstVentaDet_SA.pc_pde;
                                        LstVentaDet.c_pde = LstVentaDet.c_pde + ((ldec_Monto * LstVentaDet.pc_pde) / 100);
                                        break;
                                    case "te":
                                        LstVentaDet.te = LstVentaDet.te + ldec_Monto;
                                        LstVentaDet.pc_te = LstVentaDet_SA.pc_te;
                                        LstVentaDet.c_te = LstVentaDet.c_te + ((ldec_Monto * LstVentaDet.pc_te) / 100);
                                        break;
                                    case "tde":
                                        LstVentaDet.tde = LstVentaDet.tde + ldec_Monto;
                                        LstVentaDet.pc_tde = LstVentaDet_SA.pc_tde;
                                        LstVentaDet.c_tde = LstVentaDet.c_tde + ((ldec_Monto * LstVentaDet.pc_tde) / 100);
                                        break;
                                    case "be":
                                        LstVentaDet.be = LstVentaDet.be + ldec_Monto;
                                        LstVentaDet.pc_be = LstVentaDet_SA.pc_be;
                                        LstVentaDet.c_be = LstVentaDet.c_be + ((ldec_Monto * LstVentaDet.pc_be) / 100);
                                        break;
                                    case "se":
                                        LstVentaDet.se = LstVentaDet.se + ldec_Monto;
                                        LstVentaDet.pc_se = LstVentaDet_SA.pc_se;
                                        LstVentaDet.c_se = LstVentaDet.c_se + ((ldec_Monto * LstVentaDet.pc_se) / 100);
                                        break;
                                    case "bm":
                                        LstVentaDet.bm = LstVentaDet.bm + ldec_Monto;
                                        LstVentaDet.pc_bm = LstVentaDet_SA.pc_bm;
                                        LstVentaDet.c_bm = LstVentaDet.c_bm + ((ldec_Monto * LstVentaDet.pc_bm) / 100);
                                        break;
                                    case "bc":
                                        LstVentaDet.bc = LstVentaDet.bc + ldec_Monto;
                                        LstVentaDet.pc_bc = LstVentaDet_SA.pc_bc;
                                        LstVentaDet.c_bc = LstVentaDet.c_bc + ((ldec_Monto * LstVentaDet.pc_bc) / 100);
                                        break;
                                    case "bi":
                                        LstVentaDet.bi = LstVentaDet.bi + ldec_Monto;
                                        LstVentaDet.pc_bi = LstVentaDet_SA.pc_bi;
                                        LstVentaDet.c_bi = LstVentaDet.c_bi + ((ldec_Monto * LstVentaDet.pc_bi) / 100);
                                        break;
                                    // Payment rows go to Pago and comi_pago with porce_de_pago.
                                    // For example, 1000 at 5 adds 50 to comi_pago.
                                    case "pg":
                                        LstVentaDet.Pago = LstVentaDet.Pago + ldec_Monto;
                                        LstVentaDet.porce_de_pago = LstVentaDet_SA.porce_de_pago;
                                        LstVentaDet.comi_pago = LstVentaDet.comi_pago + ((ldec_Monto * LstVentaDet.porce_de_pago) / 100);
                                        break;
                                }
                                // ------------------------------
                            }
                            // ------------------------------
                            // ------------------------------
                        }
                        catch (Exception ex)
                        {
                            // Returns a new empty object rather than the partly filled
                            // accumulator, so totals are either complete or empty.
                            LstVentaDet = new ty_EVentaDet();
                            return LstVentaDet;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached after a full loop. It is also reached when opening or filling failed, and in
            // that case the accumulator was never touched.
            return LstVentaDet;
        }
        #endregion Lee_comisionGLot_SA
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_total_ticket_pagado
        public decimal lee_total_ticket_pagado_deposi(string ii_TEsp, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
                                             int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec,
                                             string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_PD, ref long rr_Cantidad)
        {
            // mm_L08 is the divisor applied to each winning value, mm_Valor_ganado is one row's
            // value after division, and mm_Valor_Total is the running sum that is returned.
            Decimal mm_L08 = 0;
            Decimal mm_Valor_ganado = 0;
            Decimal mm_Valor_Total = 0;
            // Cleared first so that the early return for no rows reports a count of zero.
            rr_Cantidad = 0;
            ty_ETicket_G rs_ETicketG;
            // With ii_Tipo "d" the caller receives a one-element array holding an empty ticket,
            // even when no rows are found. With any other ii_Tipo, the array argument is left
            // exactly as the caller passed it.
            if (ii_Tipo == "d")
            {
                rr_ETicket_PD = new ty_ETicket_G[1];
                rs_ETicketG = new ty_ETicket_G();
                rr_ETicket_PD[0] = rs_ETicketG;
            }
            string ls_sql = "";
            // Group 18 with an empty ii_TEsp sends the fixed code 'SM'. Any other combination,
            // including an empty ii_TEsp in another group, sends ii_TEsp as given.
            if (ii_GBanca == 18 && ii_TEsp == "")
                ls_sql = " LReg9017_Esp '" + MyCompania + "','" + Texto_SQL(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','SM'," + ii_FDec.ToString();
            else
            {
                // Both branches append ii_FDec unquoted, formatted with the current culture.
                ls_sql = " LReg9017_Esp '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                                                   "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                                   "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                                   "','" + Texto_SQL(ii_TEsp) + "'," + ii_FDec.ToString();
            }
            DataTable rsAux = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        OleDbCommand mycomandoSQL = conn.CreateCommand();
                        mycomandoSQL.CommandText = ls_sql;
                        OleDbDataAdapter mycomandoAdapter = new OleDbDataAdapter();
                        mycomandoAdapter.SelectCommand = mycomandoSQL;
                        mycomandoAdapter.Fill(rsAux);
                        long ll_cantidad = rsAux.Rows.Count;
                        // No rows returns 0 with rr_Cantidad 0, and with the placeholder array
                        // when ii_Tipo is "d".
                        if (ll_cantidad <= 0)
                            return 0;
                        //-------------------
                        if (ii_Tipo == "d")
                        {
                            // The array is replaced by one sized to the rows, so index i always
                            // matches row i.
                            rr_ETicket_PD = new ty_ETicket_G[ll_cantidad];
                        }
                        // Set before the loop, so a later failure returns -1 with the full count
                        // and an array that is only partly filled.
                        rr_Cantidad = ll_cantidad;
                        mm_Valor_Total = 0;
                        try
                        {
                            for (int i = 0; i < ll_cantidad; i++)
                            {
                                try
                                {
                                    // A missing or unparsable valor_ganado_9017 counts as 0 for
                                    // that row instead of stopping the loop.
                                    mm_Valor_ganado = Decimal.Parse(rsAux.Rows[i]["valor_ganado_9017"].ToString().Trim());
                                }
                                catch (Exception ex)
                                {
                                    mm_Valor_ganado = 0;
                                }
                                // The divisor defaults to 1, so when ii_Work_Con_900 is false,
                                // winnings are summed unchanged.
                                mm_L08 = 1;
                                if (ii_Work_Con_900)
                                {
                                    try
                                    {
                                        // A missing or unparsable valor_L08_9011 becomes 0, which
                                        // the next test turns back into a divisor of 1.
                                        mm_L08 = Decimal.Parse(rsAux.Rows[i]["valor_L08_9011"].ToString().Trim());
                                    }
                                    catch (Exception ex)
                                    {
                                        mm_L08 = 0;
                                    }
                                    // Example: L08 200 with ii_FDec 100 gives a divisor of 2, so a
                                    // winning value of 5000 is counted as 2500. An ii_FDec of 0
                                    // with a positive L08 throws DivideByZeroException, which the
                                    // catch turns into -1.
                                    if (mm_L08 <= 0)
                                        mm_L08 = 1;
                                    else
                                        mm_L08 = mm_L08 / ii_FDec;
                                }
                                mm_Valor_ganado = mm_Valor_ganado / mm_L08;
                                if (ii_Tipo == "d")
                                {
                                    // A new object for each row, so array entries never share a
                                    // reference.
                                    rs_ETicketG = new ty_ETicket_G();
                                    rs_ETicketG.sec_ticket = rsAux.Rows[i]["sec_ticket_r_9017"].ToString().ToUpper().Trim();
                                    rs_ETicketG.doc_ticket = rsAux.Rows[i]["doc_ticket_r_9017"].ToString().ToUpper().Trim();
                                    rs_ETicketG.valor = mm_Valor_ganado;
                                    rr_ETicket_PD[i] = rs_ETicketG;
                                }
                                // Every row adds to the total, whether or not details are being
                                // collected.
                                mm_Valor_Total = mm_Valor_Total + mm_Valor_ganado;
                                //------------------------------
                            }
                        }
                        catch (Exception ex)
                        {
                            // -1 marks a failure while reading rows, separate from 0 for no rows.
                            // rr_Cantidad and the array keep whatever was set before the failure.
                            mm_Valor_Total = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures opening the connection or filling the table also return -1,
                        // with rr_Cantidad still 0.
                        mm_Valor_Total = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                mm_Valor_Total = -1;
            }
            return mm_Valor_Total;
        }
        #endregion lee_total_ticket_pagado
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_total_ticket_pagado_Hoy
        public decimal lee_total_ticket_pagado_Hoy(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
                                             string ii_Tipo, decimal ii_FDec)
        {
            string ls_sql;
            // Calls the same procedure as lee_total_ticket_pagado_deposi, but passes ii_Tipo
            // directly as the type, applies no group rule and no per-row division, and returns
            // whatever Ejecuta_CMD_SQL returns.
            ls_sql = " LReg9017_Esp '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                                                         "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                                         "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                                                         "','" + Texto_SQL(ii_Tipo) + "'," + ii_FDec.ToString();
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_total_ticket_pagado_Hoy
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_ticket_x_pagar_ante_periodo
        public decimal lee_ticket_x_pagar_ante_periodo(string ii_Estacion, DateTime ii_Fecha_Fin)
        {
            string ls_sql;
            // Sends only the end of the period and the fixed code 'P'; there is no start date.
            ls_sql = " L9025AnteP_New '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                                                         "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','P'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_ticket_x_pagar_ante_periodo
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_ticket_x_pagar_Hoy
        public decimal lee_ticket_x_pagar_Hoy(string ii_Estacion, DateTime ii_Fecha_Ini)
        {
            // The end is the same calendar day at 23:59:58, and the start keeps its own time of
            // day. For example, a start at 08:15 gives a window from 08:15 to 23:59:58 of that
            // day.
            DateTime ldt_Fecha_Fin = new DateTime(ii_Fecha_Ini.Year, ii_Fecha_Ini.Month, ii_Fecha_Ini.Day, 23, 59, 58);
            string ls_sql;
            ls_sql = " LReg9025Hoy '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                                                         "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                                         "','" + ldt_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_ticket_x_pagar_Hoy
        #region lee_ticket_x_pagar_HoyPeriodo
        public decimal lee_ticket_x_pagar_HoyPeriodo(string ii_Estacion, DateTime ii_Fecha_Ini)
        {
            // Builds the same same-day window as lee_ticket_x_pagar_Hoy; only the procedure name
            // differs.
            DateTime ldt_Fecha_Fin = new DateTime(ii_Fecha_Ini.Year, ii_Fecha_Ini.Month, ii_Fecha_Ini.Day, 23, 59, 58);
            string ls_sql;
            ls_sql = " LReg9025HoyPeriodo '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                                                         "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                                                         "','" + ldt_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_ticket_x_pagar_HoyPeriodo
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_ticket_depositado_Esp
        public decimal lee_total_ticket_depositado_Esp(string ii_Estacion,
                                DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
                                 decimal ii_FDec)
        {
            string ls_sql = "";
            // The type code is fixed at 'T', and ii_FDec is appended unquoted after it.
            ls_sql = " LReg9018_Esp '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                   "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                   "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                   "','T'," + ii_FDec.ToString();
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_ticket_depositado_Esp
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_ingreso_sin_RecargaTel
        public decimal lee_total_ingreso_sin_RecargaTel(string ii_Tipo, string ii_Estacion,
                     DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            string ls_sql = "";
            // The type is trimmed and upper-cased before it is escaped, so " it " is sent as 'IT'.
            // A null ii_Tipo throws NullReferenceException here, before any call is made.
            ls_sql = " LIngresoGasto '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + Texto_SQL(ii_Tipo.ToString().ToUpper().Trim()) + "'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_ingreso_sin_RecargaTel
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_ticket_x_pagar
        public decimal lee_ticket_x_pagar(string ii_Estacion,
                     DateTime ii_Fecha_Fin)
        {
            string ls_sql = "";
            // The end date fills both date arguments of LReg9025, and the code is 'P'.
            ls_sql = " LReg9025 '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','P'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        /// <summary>
        /// Identical to lee_ticket_x_pagar except for the final code 'HA'.
        /// </summary>
        public decimal lee_ticket_x_pagar_Hasta_Ayer(string ii_Estacion,
                     DateTime ii_Fecha_Fin)
        {
            string ls_sql = "";
            ls_sql = " LReg9025 '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','HA'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_ticket_x_pagar
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_total_ingreso_Tarde
        public decimal lee_total_ingreso_Tarde(string ii_Estacion,
                DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            string ls_sql = "";
            // The same procedure as lee_total_ingreso_sin_RecargaTel with the type fixed at 'IT',
            // so calling that method with "it" sends the same text.
            ls_sql = " LIngresoGasto '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','IT'";
            decimal ldec_Total = Ejecuta_CMD_SQL(ls_sql);
            return ldec_Total;
        }
        #endregion lee_total_ingreso_Tarde

        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region Lee_Datos
        public decimal lee_total_recarga(string ii_Estacion,
                        DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        {
            //           ' Ingreso tel o P.Serv.           
            string ls_sql = " LIngresoPagoServ '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            // rr_Cantidad is passed by reference, so the count the caller sees is whatever
            // Ejecuta_CMD_SQL_CV writes, using the integer pair 0 and 1.
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 0, 1, ref rr_Cantidad);
            return ldec_Total;
        }
        #endregion
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region Lee_Datos All servicio pago por servicio
        public decimal lee_total_boleta(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        {
            // P.  Boleta 
            string ls_sql = " LIngresoBoleto '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            // Uses LIngresoBoleto with the same pair 0 and 1 as lee_total_recarga; only the
            // procedure name differs.
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 0, 1, ref rr_Cantidad);
            return ldec_Total;
        }
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        public decimal lee_total_tel_pos(string ii_Estacion,
                   DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        {// P. telefono pos  ------------         
            // The command text is identical to lee_total_recarga. Only the integer pair 2 and 3
            // handed to Ejecuta_CMD_SQL_CV differs, so any difference in the result comes from how
            // that helper uses the pair.
            string ls_sql = " LIngresoPagoServ '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 2, 3, ref rr_Cantidad);
            return ldec_Total;
        }
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        public decimal lee_total_electricidad(string ii_Estacion,
                   DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        {
            //P.electricidad ------------         
            string ls_sql = " LIngresoPagoServ '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            // Same command text again, with the pair 4 and 5.
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 4, 5, ref rr_Cantidad);
            return ldec_Total;
        }
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        public decimal lee_total_agua(string ii_Estacion,
                  DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        {   // P. agua -------------------------          
            string ls_sql = " LIngresoPagoServ '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            // Same command text, with the pair 6 and 7.
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 6, 7, ref rr_Cantidad);
            return ldec_Total;
        }
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        public decimal lee_total_cable(string ii_Estacion,
                DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        { //P. Cable  ------------    
            string ls_sql = " LIngresoPagoServ '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";

            // Same command text, with the pair 8 and 9.
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 8, 9, ref rr_Cantidad);
            return ldec_Total;
        }
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        public decimal lee_total_seguro(string ii_Estacion,
            DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, ref Int64 rr_Cantidad)
        { //P. Seguro  ------------    
            string ls_sql = " LIngresoPagoServ '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                  "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                  "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";

            // Same command text, with the pair 10 and 11.
            decimal ldec_Total = Ejecuta_CMD_SQL_CV(ls_sql, 10, 11, ref rr_Cantidad);
            return ldec_Total;
        }
        #endregion
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        // ----------------------------------------------
        #region lee_total_ticket_gana_depositar_Manu
        public decimal lee_ticket_gana_depositar_Manu(string ii_Estacion, DateTime ii_Fecha, int ii_numero_dia,
                                             int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec,
                                             string ii_Tipo, ref ty_ETicket_G[] rr_ETicketXG, ref long rr_Cantidad)
        {
            Decimal mm_L08 = 0;
            Decimal mm_Valor_ganado = 0;
            Decimal mm_Valor_Total = 0;
            // Cleared first so that the early return for no rows reports zero.
            rr_Cantidad = 0;
            ty_ETicket_G rs_ETicket_XG;
            // As in lee_total_ticket_pagado_deposi, "d" gives a one-element placeholder array, and
            // any other ii_Tipo leaves the caller's array as passed.
            if (ii_Tipo == "d")
            {
                rr_ETicketXG = new ty_ETicket_G[1];
                rs_ETicket_XG = new ty_ETicket_G();
                rr_ETicketXG[0] = rs_ETicket_XG;
            }
            // Counts back ii_numero_dia days from ii_Fecha. For example, 3 gives the date three
            // days earlier, 0 gives ii_Fecha itself, and a negative number moves forward.
            DateTime Ldt_Fecha_I = ii_Fecha.AddDays(-ii_numero_dia);

            string ls_sql = "";
            // Sends only the date part of the computed start, with the fixed code 'A'. There is no
            // end date and no ii_FDec in this call; ii_FDec is used only in the divisor below.
            ls_sql = " LTicketGanaADepAuto '" + MyCompania + "','" + Texto_SQL(ii_Estacion) +
                                                      "','" + Ldt_Fecha_I.ToString("yyyy/MM/dd") +
                                                      "','A'";
            DataTable rsAux = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        OleDbCommand mycomandoSQL = conn.CreateCommand();
                        mycomandoSQL.CommandText = ls_sql;
                        OleDbDataAdapter mycomandoAdapter = new OleDbDataAdapter();
                        mycomandoAdapter.SelectCommand = mycomandoSQL;
                        mycomandoAdapter.Fill(rsAux);
                        long ll_cantidad = rsAux.Rows.Count;
                        // No rows returns 0 with rr_Cantidad 0.
                        if (ll_cantidad <= 0)
                            return 0;
                        //-------------------
                        if (ii_Tipo == "d")
                        {
                            // The array is sized to the rows, so index i matches row i.
                            rr_ETicketXG = new ty_ETicket_G[ll_cantidad];
                        }
                        // Set before the loop, so a failure part way returns -1 with the full
                        // count.
                        rr_Cantidad = ll_cantidad;
                        mm_Valor_Total = 0;
                        try
                        {
                            for (int i = 0; i < ll_cantidad; i++)
                            {
                                try
                                {
                                    // The value column is valor_ganara_9011 here, not
                                    // valor_ganado_9017 as in lee_total_ticket_pagado_deposi. A
                                    // parse failure counts the row as 0.
                                    mm_Valor_ganado = Decimal.Parse(rsAux.Rows[i]["valor_ganara_9011"].ToString().Trim());
                                }
                                catch (Exception ex)
                                {
                                    mm_Valor_ganado = 0;
                                }
                                mm_L08 = 1;
                                if (ii_Work_Con_900)
                                {
                                    try
                                    {
                                        mm_L08 = Decimal.Parse(rsAux.Rows[i]["valor_L08_9011"].ToString().Trim());
                                    }
                                    catch (Exception ex)
                                    {
                                        mm_L08 = 0;
                                    }
                                    // Same divisor rule as lee_total_ticket_pagado_deposi: L08 200
                                    // with ii_FDec 100 halves the value, and zero or negative L08
                                    // leaves it unchanged.
                                    if (mm_L08 <= 0)
                                        mm_L08 = 1;
                                    else
                                        mm_L08 = mm_L08 / ii_FDec;
                                }
                                mm_Valor_ganado = mm_Valor_ganado / mm_L08;
                                if (ii_Tipo == "d")
                                {
                                    rs_ETicket_XG = new ty_ETicket_G();
                                    // Ticket identifiers come from the 9011 columns, trimmed and
                                    // upper-cased.
                                    rs_ETicket_XG.sec_ticket = rsAux.Rows[i]["sec_ticket_9011"].ToString().ToUpper().Trim();
                                    rs_ETicket_XG.doc_ticket = rsAux.Rows[i]["doc_ticket_9011"].ToString().ToUpper().Trim();
                                    rs_ETicket_XG.valor = mm_Valor_ganado;
                                    rr_ETicketXG[i] = rs_ETicket_XG;
                                }
                                mm_Valor_Total = mm_Valor_Total + mm_Valor_ganado;
                                //------------------------------
                            }
                        }
                        catch (Exception ex)
                        {
                            // -1 signals a failure while reading rows; the array may be only
                            // partly filled.
                            mm_Valor_Total = -1;
                        }
                    }
                    catch (Exception ex)
                    {
                        mm_Valor_Total = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors that escape the inner handlers, such as one raised when the connection is
                // disposed, also end as -1.
                mm_Valor_Total = -1;
            }
            return mm_Valor_Total;
        }
        #endregion lee_total_ticket_gana_depositar
    }
}
