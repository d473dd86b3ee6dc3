/*
 * Builds the list of lotteries that are open on the server's day, and fills in each one's draw
 * number, accumulated amount and rule tables. The first pass runs on a single OleDb connection and
 * a single reused command. It reads the day's lotteries and skips any whose close date is neither
 * today nor yesterday. For each remaining lottery it runs several per-group queries and copies
 * their rows onto a ty_ELoteria. A second pass, run after the connection is closed, settles each
 * draw number: lotteries of a foreign consortium ask that consortium's web service, and lotteries
 * of aa_Consorcio_LN use the draw lists passed in. Lotteries that still have a negative draw
 * number become blank objects, and any uncaught error makes the whole call return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Returns null both when the day has no lotteries and when any step throws, so callers
        /// can't tell those cases apart. ii_LEGlobales_01GN supplies consortium connection
        /// settings, ii_LEGlobales_07GN with ii_LESorteo supplies local draws, and ii_FechaServer
        /// drives the weekday, the close-date filter and the web request timestamps.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_Del_Dia_Local_odb(ty_EGlobales_00GN ii_EGlobales_00GN, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, List<ty_EGlobales_07GN> ii_LEGlobales_07GN, List<E_Sorteo> ii_LESorteo, DateTime ii_FechaServer)
        {

            Lib_BELRELOR Lib = new Lib_BELRELOR();
            string miquery = "";
            // The suffix from Lee_DTName is added to every DataTable name created below.
            string unico = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + unico);
            DataTable DT02 = new DataTable("DT02" + unico);
            DataTable DT03 = new DataTable("DT03" + unico);
            DataTable DT07 = new DataTable("DT07" + unico);
            DataTable DT08 = new DataTable("DT08" + unico);
            DataTable DT71 = new DataTable("DT71" + unico);
            List<ty_ELoteria> La = new List<ty_ELoteria>();
            ty_ELoteria e_Linea;
            ty_ELoteria_GN e_linea_GN;
            ty_ELoteria_CD e_linea_cd;

            // DayOfWeek counts from Sunday as 0, so adding 1 gives 1 to 7; for example a Wednesday
            // (3) is sent to the procedures as "4".
            string ii_dia_semana = (((int)ii_FechaServer.DayOfWeek) + 1).ToString();
            // Tracks whether the current lottery passes the close-date check; it is set back to
            // true for each row before that check runs.
            bool abieto = false;
            // Year 1900 marks that no close date was read; the check at the filter step relies on
            // that year and nothing else.
            DateTime fecha_cdd_cierre = new DateTime(1900, 1, 1);
            try
            {
                // The connection stays open for the whole first pass and is disposed before the
                // second pass, which needs no database access.
                using (var odbcCnn = new OleDbConnection(MyConnectionString_01))
                {
                    odbcCnn.Open();
                    // The weekday is joined into the text, while the company fills the single
                    // placeholder. The command comand06 is reused by every later query, so each
                    // reuse resets CommandText and clears Parameters first.
                    miquery = "exec LLotDelDiaGru_Local ?," + ii_dia_semana;
                    OleDbCommand comand06 = odbcCnn.CreateCommand();
                    comand06.CommandText = miquery;
                    // A null company is sent as an empty string, so the placeholder always gets a
                    // value.
                    comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                    OleDbDataAdapter DataAdapter03 = new OleDbDataAdapter();
                    DataAdapter03.SelectCommand = comand06;
                    // DT01 holds one row per lottery of the day, and the loop reads all of its
                    // per-lottery fields from these rows.
                    DataAdapter03.Fill(DT01);
                    long r = DT01.Rows.Count;
                    if (r > 0)
                    {
                        for (int i = 0; i < r; i++)
                        {
                            e_Linea = new ty_ELoteria();
                            // int.Parse throws on a DBNull column (ToString gives "") or on
                            // non-numeric text; the outer catch then turns the whole result into
                            // null.
                            e_Linea.orden_9007b = int.Parse(DT01.Rows[i]["orden_9007b"].ToString()); //0
                            e_Linea.loteria_9007 = DT01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim(); //0
                            e_Linea.grupo_9007 = DT01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim(); //0
                            // >>HASTA AQUI para pintar grilla
                            abieto = true;
                            try
                            {
                                    // This query puts its values into the text itself, with each
                                    // single quote doubled, instead of using placeholders.
                                    string myquer_a2 = "LIfDigitoNumGanaXGrupo '" + (MyCompania ?? "").Replace("'", "''") + "','" + e_Linea.grupo_9007.Replace("'", "''") + "'";
                                    // The command still holds the company parameter from the
                                    // previous query, and this text has no placeholders, so the
                                    // parameter list must be emptied first.
                                    comand06.Parameters.Clear();
                                    DataTable DT_a2 = Traduce_Db_lee_CMD(ref comand06, myquer_a2);
                                    // Reset for each lottery so that a close date from the
                                    // previous lottery can't decide this one.
                                    fecha_cdd_cierre = new DateTime(1900, 1, 1);
                                    if (DT_a2.Rows.Count > 0)
                                    {
                                        // Only the first column of the first row is read. A value
                                        // that isn't a DateTime, such as DBNull, falls back to the
                                        // 1900 marker, which leaves the lottery open.
                                        try { fecha_cdd_cierre = (DateTime)DT_a2.Rows[0][0]; }
                                        catch (Exception) { fecha_cdd_cierre = new DateTime(1900, 1, 1); };
                                    }
                                    // For example, with server day D, a close date of D or D-1
                                    // keeps the lottery, but D-2 or D+1 sets abieto to false. Any
                                    // exception inside this block leaves abieto as it was, which
                                    // is usually still true.
                                    if (fecha_cdd_cierre.Year != 1900)
                                    {
                                        // >> Aqui se inhabilitan los sorteos de ayer y de mañana en loterias con cruze al otro dia
                                        if ((fecha_cdd_cierre.ToString("yyyy-MM-dd") != ii_FechaServer.ToString("yyyy-MM-dd")) &&
                                           (fecha_cdd_cierre.ToString("yyyy-MM-dd") != ii_FechaServer.AddDays(-1).ToString("yyyy-MM-dd")))
                                        { abieto = false; }
                                    }
                            }
                            catch (Exception) { }
                            // A skipped lottery is never added to La and runs none of its
                            // remaining queries.
                            if (!abieto) { continue; }
                            //><><><>busco en bd el sorteo correcto

                            DT07 = new DataTable("DT07" + unico);
                            // The draw number is 0 when the procedure returns no row and -1 when
                            // the first row can't be parsed.
                            miquery = "BNumSorteoAnte ?,?";
                            comand06.CommandText = miquery;
                            comand06.Parameters.Clear();
                            comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                            comand06.Parameters.AddWithValue("?", e_Linea.grupo_9007);
                            DataAdapter03 = new OleDbDataAdapter();
                            DataAdapter03.SelectCommand = comand06;
                            DataAdapter03.Fill(DT07);
                            long r7 = DT07.Rows.Count;
                            e_Linea.sorteo_9021 = 0;
                            if (r7 > 0)
                            {

                                try { e_Linea.sorteo_9021 = int.Parse(DT07.Rows[0]["sorteo_9021"].ToString()); }
                                catch (Exception) { e_Linea.sorteo_9021 = -1; };
                            }
                            // The remaining fields come straight from the same DT01 row. Strings
                            // are upper-cased and trimmed, so the exact comparisons made later,
                            // such as the "NA" test and the consortium tests, ignore case and
                            // surrounding spaces.
                            e_Linea.dia_semana_9007 = int.Parse(DT01.Rows[i]["dia_semana_9007"].ToString());
                            e_Linea.hora_inicio_9007 = DT01.Rows[i]["hora_inicio_9007"].ToString().ToUpper().Trim();
                            e_Linea.hora_cierre_9007 = DT01.Rows[i]["hora_cierre_9007"].ToString().ToUpper().Trim();
                            e_Linea.tipo_combinacion_9007 = DT01.Rows[i]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                            e_Linea.empieza_en_9007b = int.Parse(DT01.Rows[i]["empieza_en_9007b"].ToString());
                            e_Linea.numeros_max_9007 = int.Parse(DT01.Rows[i]["numeros_max_9007"].ToString());
                            e_Linea.cantidad_num_9007 = int.Parse(DT01.Rows[i]["cantidad_num_9007"].ToString());
                            e_Linea.num_extra_9007 = int.Parse(DT01.Rows[i]["num_extra_9007"].ToString());
                            e_Linea.repite_num_9007b = DT01.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim();
                            e_Linea.consorcio_a_9007b = DT01.Rows[i]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                            // Right after this, a consorcio_a_9007b of "NA" becomes empty. The
                            // second pass then treats the lottery as having no consortium and
                            // keeps the draw number it got from the database.
                            e_Linea.dig_num_gana_9007b = DT01.Rows[i]["dig_num_gana_9007b"].ToString().ToUpper().Trim();
                            //>> Antes 2015-03-03
                            if (e_Linea.consorcio_a_9007b == "NA") e_Linea.consorcio_a_9007b = "";
                            //<< Despues 2015-03-03
                            e_Linea.descr_9007b = DT01.Rows[i]["descr_9007b"].ToString().ToUpper().Trim();
                            //>> Potencial
                            e_Linea.intervalo_9007b = int.Parse(DT01.Rows[i]["intervalo_9007b"].ToString().Trim());
                            e_Linea.jp_cant_x_ticket_9007b = int.Parse(DT01.Rows[i]["jp_cant_x_ticket_9007b"].ToString().Trim());
                            // Direct decimal casts need the column to come back as a non-null
                            // decimal; a DBNull or another numeric type throws
                            // InvalidCastException, and the method returns null.
                            e_Linea.jp_v_min_9007b = (decimal)DT01.Rows[i]["jp_v_min_9007b"];
                            e_Linea.jp_v_min_gratis_9007b = (decimal)DT01.Rows[i]["jp_v_min_gratis_9007b"];
                            e_Linea.seg_desp_premio_9007b = int.Parse(DT01.Rows[i]["seg_desp_premio_9007b"].ToString());
                            e_Linea.boleto_apuesta_9007b = int.Parse(DT01.Rows[i]["boleto_apuesta_9007b"].ToString().Trim());
                            e_Linea.descr_corta_9007b = DT01.Rows[i]["descr_corta_9007b"].ToString().ToUpper().Trim();
                            e_Linea.sorteo_max_sec_9007b = int.Parse(DT01.Rows[i]["sorteo_max_sec_9007b"].ToString().Trim());
                            e_Linea.grupo_imp_9007b = DT01.Rows[i]["grupo_imp_9007b"].ToString().ToUpper().Trim();
                            e_Linea.tipo_jugada_esp_9007b = DT01.Rows[i]["tipo_jugada_esp_9007b"].ToString().ToUpper().Trim();
                            e_Linea.aprobar_ip_9007b = DT01.Rows[i]["aprobar_ip_9007b"].ToString().ToUpper().Trim();
                            e_Linea.aprobar_puerto_9007b = int.Parse(DT01.Rows[i]["aprobar_puerto_9007b"].ToString().Trim());
                            e_Linea.aprobar_url_9007b = DT01.Rows[i]["aprobar_url_9007b"].ToString().ToUpper().Trim();
                            e_Linea.sec_pago_9007b = DT01.Rows[i]["sec_pago_9007b"].ToString().ToUpper().Trim();
                            e_Linea.grupo_h_9007b = DT01.Rows[i]["grupo_h_9007b"].ToString().ToUpper().Trim();
                            e_Linea.activa_qui_9007 = DT01.Rows[i]["activa_qui_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_pale_9007 = DT01.Rows[i]["activa_pale_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_tri_9007 = DT01.Rows[i]["activa_tri_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_td_9007 = DT01.Rows[i]["activa_td_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_p3c_9007 = DT01.Rows[i]["activa_p3c_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_p3d_9007 = DT01.Rows[i]["activa_p3d_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_p4c_9007 = DT01.Rows[i]["activa_p4c_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_p4d_9007 = DT01.Rows[i]["activa_p4d_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_comb_9007 = DT01.Rows[i]["activa_comb_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_pd_9007 = DT01.Rows[i]["activa_pd_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_L04_9007 = DT01.Rows[i]["activa_L04_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_L05_9007 = DT01.Rows[i]["activa_L05_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_L06_9007 = DT01.Rows[i]["activa_L06_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_L07_9007 = DT01.Rows[i]["activa_L07_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_L08_9007 = DT01.Rows[i]["activa_L08_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_s6_9007 = DT01.Rows[i]["activa_s6_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_cc_9007 = DT01.Rows[i]["activa_cc_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_jp_9007 = DT01.Rows[i]["activa_jp_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_q_e_9007 = DT01.Rows[i]["activa_q_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_p_e_9007 = DT01.Rows[i]["activa_p_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_pd_e_9007 = DT01.Rows[i]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_t_e_9007 = DT01.Rows[i]["activa_t_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_td_e_9007 = DT01.Rows[i]["activa_td_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_b_e_9007 = DT01.Rows[i]["activa_b_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_s_e_9007 = DT01.Rows[i]["activa_s_e_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_bm_9007 = DT01.Rows[i]["activa_bm_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_bc_9007 = DT01.Rows[i]["activa_bc_9007"].ToString().ToUpper().Trim();
                            e_Linea.activa_bi_9007 = DT01.Rows[i]["activa_bi_9007"].ToString().ToUpper().Trim();
                            // Every limit below uses the same direct cast, so one null limit
                            // column in any lottery makes the whole call fail.
                            e_Linea.cant_max_quini_9007 = (decimal)DT01.Rows[i]["cant_max_quini_9007"];
                            e_Linea.valor_max_pale_9007 = (decimal)DT01.Rows[i]["valor_max_pale_9007"];
                            e_Linea.valor_max_pale_9007 = (decimal)DT01.Rows[i]["valor_max_pale_9007"];
                            e_Linea.valor_max_tri_9007 = (decimal)DT01.Rows[i]["valor_max_tri_9007"];
                            e_Linea.valor_max_td_9007 = (decimal)DT01.Rows[i]["valor_max_td_9007"];
                            e_Linea.valor_max_p3c_9007 = (decimal)DT01.Rows[i]["valor_max_p3c_9007"];
                            e_Linea.valor_max_p3d_9007 = (decimal)DT01.Rows[i]["valor_max_p3d_9007"];
                            e_Linea.valor_max_p4c_9007 = (decimal)DT01.Rows[i]["valor_max_p4c_9007"];
                            e_Linea.valor_max_p4d_9007 = (decimal)DT01.Rows[i]["valor_max_p4d_9007"];
                            e_Linea.valor_max_comb_9007 = (decimal)DT01.Rows[i]["valor_max_comb_9007"];
                            e_Linea.valor_max_pd_9007 = (decimal)DT01.Rows[i]["valor_max_pd_9007"];
                            e_Linea.valor_max_L04_9007 = (decimal)DT01.Rows[i]["valor_max_L04_9007"];
                            e_Linea.valor_max_L05_9007 = (decimal)DT01.Rows[i]["valor_max_L05_9007"];
                            e_Linea.valor_max_L06_9007 = (decimal)DT01.Rows[i]["valor_max_L06_9007"];
                            e_Linea.valor_max_L07_9007 = (decimal)DT01.Rows[i]["valor_max_L07_9007"];
                            e_Linea.valor_max_L08_9007 = (decimal)DT01.Rows[i]["valor_max_L08_9007"];
                            e_Linea.valor_max_s6_9007 = (decimal)DT01.Rows[i]["valor_max_s6_9007"];
                            e_Linea.valor_max_cc_9007 = (decimal)DT01.Rows[i]["valor_max_cc_9007"];
                            e_Linea.valor_max_jp_9007 = (decimal)DT01.Rows[i]["valor_max_jp_9007"];
                            e_Linea.valor_max_q_e_9007 = (decimal)DT01.Rows[i]["valor_max_q_e_9007"];
                            e_Linea.valor_max_p_e_9007 = (decimal)DT01.Rows[i]["valor_max_p_e_9007"];
                            e_Linea.valor_max_pd_e_9007 = (decimal)DT01.Rows[i]["valor_max_pd_e_9007"];
                            e_Linea.valor_max_t_e_9007 = (decimal)DT01.Rows[i]["valor_max_t_e_9007"];
                            e_Linea.valor_max_td_e_9007 = (decimal)DT01.Rows[i]["valor_max_td_e_9007"];
                            e_Linea.valor_max_b_e_9007 = (decimal)DT01.Rows[i]["valor_max_b_e_9007"];
                            e_Linea.valor_max_s_e_9007 = (decimal)DT01.Rows[i]["valor_max_s_e_9007"];
                            e_Linea.valor_max_bm_9007 = (decimal)DT01.Rows[i]["valor_max_bm_9007"];
                            e_Linea.valor_max_bc_9007 = (decimal)DT01.Rows[i]["valor_max_bc_9007"];
                            e_Linea.valor_max_bi_9007 = (decimal)DT01.Rows[i]["valor_max_bi_9007"];
                            // -------------------- Consulto el sorteo de la loteria PERMITIDO PARA ESTA JUGADA

                            DT07 = new DataTable("DT07" + unico);
                            // Runs the same draw lookup again with the same arguments; the value
                            // it sets replaces the one read earlier and is the value carried into
                            // the second pass.
                            miquery = "BNumSorteoAnte ?,?";
                            comand06.CommandText = miquery;
                            comand06.Parameters.Clear();
                            comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                            comand06.Parameters.AddWithValue("?", e_Linea.grupo_9007);
                            DataAdapter03 = new OleDbDataAdapter();
                            DataAdapter03.SelectCommand = comand06;
                            DataAdapter03.Fill(DT07);
                            r7 = DT07.Rows.Count;
                            e_Linea.sorteo_9021 = 0;
                            if (r7 > 0)
                            {

                                try { e_Linea.sorteo_9021 = int.Parse(DT07.Rows[0]["sorteo_9021"].ToString()); }
                                catch (Exception) { e_Linea.sorteo_9021 = -1; };
                            }

                            // -------- consulta para cargar el acumulado Antes 2014-03-04
                            DT08 = new DataTable("DT08" + unico);
                            // The accumulated amount is 0 when there is no row and -1 when the
                            // cast fails; the second pass may overwrite it.
                            miquery = "LAcumuladoXGrupo ?,?";
                            comand06.CommandText = miquery;
                            comand06.Parameters.Clear();
                            comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                            comand06.Parameters.AddWithValue("?", e_Linea.grupo_9007);
                            DataAdapter03 = new OleDbDataAdapter();
                            DataAdapter03.SelectCommand = comand06;
                            DataAdapter03.Fill(DT08);
                            long r8 = DT08.Rows.Count;
                            e_Linea.acumulado_act_9008e = 0;
                            if (r8 > 0)
                            {

                                try { e_Linea.acumulado_act_9008e = (decimal)DT08.Rows[0]["acumulado_act_9008e"]; }
                                catch (Exception) { e_Linea.acumulado_act_9008e = -1; };
                            }

                            // The list is replaced with null below when the procedure returns no
                            // rows, so consumers must check for null, not for an empty list.
                            e_Linea.LGN = new List<ty_ELoteria_GN>();
                            DT02 = new DataTable("DT02" + unico);
                            miquery = "BGNumDN ?,?";
                            comand06.CommandText = miquery;
                            comand06.Parameters.Clear();
                            comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                            comand06.Parameters.AddWithValue("?", e_Linea.grupo_9007);
                            DataAdapter03 = new OleDbDataAdapter();
                            DataAdapter03.SelectCommand = comand06;
                            DataAdapter03.Fill(DT02);
                            long r2 = DT02.Rows.Count;
                            if (r2 > 0)
                            {
                                for (int j = 0; j < r2; j++)
                                {
                                    e_linea_GN = new ty_ELoteria_GN();
                                    // Each row pairs a number with its group code; a non-numeric
                                    // number aborts the whole call through the outer catch.
                                    e_linea_GN.Num = int.Parse(DT02.Rows[j]["numero_9000m"].ToString()); //0
                                    e_linea_GN.GN = DT02.Rows[j]["grupo_numero_9000m"].ToString().ToUpper().Trim(); //0
                                    e_Linea.LGN.Add(e_linea_GN);
                                }
                            }
                            else
                            {
                                e_Linea.LGN = null;
                            }
                            // Like LGN, this is null rather than empty when the procedure returns
                            // no rows.
                            e_Linea.LCD = new List<ty_ELoteria_CD>();
                            DT03 = new DataTable("DT03" + unico);
                            miquery = "LR9009ba ?,?";
                            comand06.CommandText = miquery;
                            comand06.Parameters.Clear();
                            comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                            comand06.Parameters.AddWithValue("?", e_Linea.grupo_9007);
                            DataAdapter03 = new OleDbDataAdapter();
                            DataAdapter03.SelectCommand = comand06;
                            DataAdapter03.Fill(DT03);
                            long r3 = DT03.Rows.Count;
                            if (r3 > 0)
                            {
                                for (int j = 0; j < r3; j++)
                                {
                                    e_linea_cd = new ty_ELoteria_CD();
                                    e_linea_cd.NJugada_9009ba = DT03.Rows[j]["NJugada_9009ba"].ToString().ToUpper().Trim(); //0
                                    // Premio, NInicial and NFinal are parsed with int.Parse, and
                                    // ganado is cast to decimal; any bad value makes the method
                                    // return null.
                                    e_linea_cd.Premio_9009ba = int.Parse(DT03.Rows[j]["Premio_9009ba"].ToString()); //0
                                    e_linea_cd.NInicial_9009ba = int.Parse(DT03.Rows[j]["NInicial_9009ba"].ToString()); //0
                                    e_linea_cd.NFinal_9009ba = int.Parse(DT03.Rows[j]["NFinal_9009ba"].ToString()); //0
                                    e_linea_cd.tipo_CPI_9009ba = DT03.Rows[j]["tipo_CPI_9009ba"].ToString().ToUpper().Trim(); //0
                                    e_linea_cd.ganado_9009ba = (decimal)DT03.Rows[j]["ganado_9009ba"];
                                    e_linea_cd.query_especial_9009ba = DT03.Rows[j]["query_especial_9009ba"].ToString().ToUpper().Trim(); //0
                                    e_Linea.LCD.Add(e_linea_cd);
                                }
                            }
                            else
                            {
                                e_Linea.LCD = null;
                            }

                            // -------- Captura temporal de cierre
                            string hora_inicio_g = "";
                            string hora_cierre_g = "";

                            DT71 = new DataTable("DT71" + unico);
                            // Unlike the other per-lottery queries, this one is keyed by
                            // loteria_9007, not by the group, and also takes the weekday.
                            miquery = "L9007g_HJ ?,?," + ii_dia_semana;
                            comand06.CommandText = miquery;
                            comand06.Parameters.Clear();
                            comand06.Parameters.AddWithValue("?", MyCompania ?? "");
                            comand06.Parameters.AddWithValue("?", e_Linea.loteria_9007);
                            DataAdapter03 = new OleDbDataAdapter();
                            DataAdapter03.SelectCommand = comand06;
                            DataAdapter03.Fill(DT71);
                            long r71 = DT71.Rows.Count;
                            if (r71 > 0)
                            {
                                hora_inicio_g = DT71.Rows[0]["hora_inicio_9007g"].ToString().Trim();
                                hora_cierre_g = DT71.Rows[0]["hora_cierre_9007g"].ToString().ToUpper().Trim();
                                // The times from DT01 are replaced only when both values are
                                // exactly six characters. If either is empty or another length,
                                // for example "" from a missing value, the DT01 times stay. This
                                // matches the six-character HHmmss close time set in the second
                                // pass.
                                if ((hora_inicio_g.Length == 6) &&
                                   (hora_cierre_g.Length == 6))
                                {
                                    e_Linea.hora_inicio_9007 = hora_inicio_g;
                                    e_Linea.hora_cierre_9007 = hora_cierre_g;
                                }
                            }
                            // -------- Fin Captura temporal de cierre
                            La.Add(e_Linea);
                        }
                    }
                    else
                    {
                        // With no rows for the day, the method returns null instead of an empty
                        // list.
                        return null;
                    }
                }

                // -- TERMINAN LOS RECORRIDOS Y VIENE LO COMPLEJO
                //--  ahora se confirma el sorteo de cada loteria con su consorcio o con los sorteos recibidos


                ty_ELoteria[] ALa = La.ToArray();
                // An array is used so that entries can be replaced in place by index. The returned
                // list therefore has exactly as many entries as lotteries passed the close-date
                // filter.
                int Cuantos = ALa.Length;
                ty_EGlobales_01GN ee_EGlobales_01GN = new ty_EGlobales_01GN();
                // Each lottery falls into one of three cases. An empty consortium leaves its
                // database values untouched, a consortium other than aa_Consorcio_LN goes to the
                // web service, and aa_Consorcio_LN goes to the draw lists.
                for (int i = 0; i < Cuantos; i++)
                {
                    // --------- Consultar loterias externas Diferentes y NL
                    if ((ALa[i].consorcio_a_9007b != "") && (ALa[i].consorcio_a_9007b != aa_Consorcio_LN))
                    {
                        // The draw is first set to -1 so that only a valid reply can make it
                        // non-negative. An empty service URL, or a reply that can't be used,
                        // leaves -1 and the entry is blanked below.
                        ALa[i].sorteo_9021 = -1;
                        // The settings found here supply the service URL, the user, the stored
                        // password with its key, and the station sent in the request.
                        ee_EGlobales_01GN = Busca_EGlobales_01GN(ALa[i].consorcio_a_9007b, ii_LEGlobales_01GN);

                        if (ee_EGlobales_01GN.aprobar_p_url_01GN != "")
                        {

                            // -----------------------------
                            string mifecha_a = ii_FechaServer.ToString("yyMMdd.HHmmss");
                            // The same HHmmss string encodes both the user and the password, so
                            // both credentials belong to one request moment.
                            string mihora_a = ii_FechaServer.ToString("HHmmss");
                            // The stored password is first passed through Lib.Decodifica_Esp_P
                            // with its key. The next lines then pass the user and that result
                            // through Lib.Codifica_PWD_P.
                            string miclaveaa_a = Lib.Decodifica_Esp_P(ee_EGlobales_01GN.password_a_01GN, ee_EGlobales_01GN.key_a_01GN);
                            string miclave_a = Lib.Codifica_PWD_P(ee_EGlobales_01GN.usuario_a_01GN, mihora_a);
                            miclaveaa_a = Lib.Codifica_PWD_P(miclaveaa_a, mihora_a);
                            // Built from the timestamp, this value goes into the request body and
                            // is also passed separately to Ejecuta_WS_CMD.
                            string unico_a = "QJM." + mifecha_a;
                            //
                            string grupo_9007 = "LNS";
                            // The request code defaults to "LNS", and only the listed groups
                            // switch to "LNSJP"; any other group is sent with "LNS".
                            switch (ALa[i].grupo_9007)
                            {
                                case "LLR": grupo_9007 = "LNS"; break;
                                case "NTP": grupo_9007 = "LNSJP"; break;
                                case "NP3": grupo_9007 = "LNSJP"; break;
                                case "NY5": grupo_9007 = "LNSJP"; break;
                                case "NJR": grupo_9007 = "LNSJP"; break;
                            }
                            // The fields are joined with '#' in a fixed order: command, request
                            // code, the timestamp-based value, encoded user, encoded password,
                            // timestamp, "QJM", station and lottery group. The whole request is
                            // then wrapped between '@' and '%'.
                            string vquery = "11#" + grupo_9007 + "#" + unico_a + "#" + miclave_a + "#" + miclaveaa_a + "#" + mifecha_a + "#QJM#" + ee_EGlobales_01GN.estacion_a_01GN + "#" + ALa[i].grupo_9007;
                            vquery = "@" + vquery + "%";
                            CNL_WS cNWS = new CNL_WS();
                            string ret = cNWS.Ejecuta_WS_CMD(ee_EGlobales_01GN.aprobar_p_url_01GN, vquery, unico_a, grupo_9007);
                            try
                            {
                                // Substring throws when the reply is null or shorter than three
                                // characters. The catch below swallows that, so the draw stays -1.
                                if (ret.Substring(0, 3) == "@00")
                                {
                                    string[] m_datos = ret.Split('#');
                                    // The reply is used only when it has exactly three
                                    // '#'-separated parts. For example, a reply shaped as
                                    // @00#a#b|c gives b as the draw and c as the accumulated
                                    // amount, each through Lib.val_qui_I.
                                    if (m_datos.Length == 3)
                                    {
                                        string[] m_B = m_datos[2].Split('|');
                                        // A last part with one value sets only the draw, and one
                                        // with two values also sets the accumulated amount. Three
                                        // or more values change nothing, so the draw stays -1.
                                        if (m_B.Length == 1)
                                        {
                                            ALa[i].sorteo_9021 = Lib.val_qui_I(m_B[0]);
                                        }
                                        if (m_B.Length == 2)
                                        {
                                            ALa[i].sorteo_9021 = Lib.val_qui_I(m_B[0]);
                                            ALa[i].acumulado_act_9008e = Lib.val_qui_I(m_B[1]);
                                        }
                                    }
                                }
                            }
                            catch (Exception) { };

                        }
                        //>> Poner en cero la loteria porque algo salio mal y poder seguir con las siguientes.
                        if (ALa[i].sorteo_9021 < 0)
                        {
                            // The failed entry is replaced with a new ty_ELoteria instead of being
                            // removed, so the array length and the positions of the other entries
                            // stay the same.
                            try { ty_ELoteria e_ELoteriam = new ty_ELoteria(); ALa[i] = e_ELoteriam; }
                            catch (Exception) { }
                        }
                    }
                    // ---------------------
                    if ((ALa[i].consorcio_a_9007b != "") && (ALa[i].consorcio_a_9007b == aa_Consorcio_LN))
                    {
                        // Looks up the draw for this group among the local draw lists that were
                        // passed in.
                        E_Sorteo ee_SorteoGN = Busca_EGlobales_07GN(ALa[i].grupo_9007, ii_LEGlobales_07GN, ii_LESorteo);
                        // An empty codigo means no draw was found. The entry then keeps the draw
                        // number from the database pass, which may be 0 or -1.
                        if (ee_SorteoGN.codigo != "")
                        {
                            ALa[i].sorteo_9021 = ee_SorteoGN.numerosorteo;
                            ALa[i].acumulado_act_9008e = ee_SorteoGN.acumulado;
                            // The close time takes the draw's HHmmss only when the draw falls on
                            // the server's calendar day, compared as yyyyMMdd strings; draws on
                            // other days keep the configured close time.
                            if (ii_FechaServer.ToString("yyyyMMdd") == ee_SorteoGN.fechasorteo.ToString("yyyyMMdd"))
                                ALa[i].hora_cierre_9007 = ee_SorteoGN.fechasorteo.ToString("HHmmss");
                            // A found draw with a negative number is forced to 2, so a matched
                            // draw is never blanked by the check below.
                            if (ALa[i].sorteo_9021 < 0)
                                ALa[i].sorteo_9021 = 2;
                        }
                        //Aqui se es para las LotoSorteoGN
                        if (ALa[i].sorteo_9021 < 0)
                        {
                            // This check only fires when no draw was found and the database draw
                            // was negative, for example -1 from an unparsable row.
                            try { ty_ELoteria e_ELoteriam = new ty_ELoteria(); ALa[i] = e_ELoteriam; }
                            catch (Exception) { }
                        }
                    }
                }
                // Blanked entries stay in the returned list in their original positions.
                List<ty_ELoteria> ALa_L = new List<ty_ELoteria>(ALa);
                return ALa_L;

            }
            catch (Exception)
            {
                // Any exception from either pass, including the parse and cast errors in the
                // first, gives null instead of a partial list.
                return null;
            }
        }
    }
}
