/*
 * Loads lottery settings, picks payout and cost entries from lists already in memory, writes a
 * message for each sales station and checks service-payment records, all through OleDb with the
 * class's connection strings and its company code MyCompania. Lee_Loteria_Esp runs two stored
 * procedures in order on one connection, and the second can override the opening and closing hours
 * loaded by the first. The Pasa_* methods only search lists and copy the first entry whose key
 * matches into a new object. Chequea_Pago_Servicio calls Lee_Pago_Servicio and turns the record it
 * gets into a reply string. Most methods catch exceptions and hand back null, an empty object or
 * false instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Net.Mail;
using Newtonsoft.Json;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        //Lee Loteria Especifica
        public ty_ELoteria Lee_Loteria_Esp(string ii_Grupo)
        {
            //---------------------------------------------------------------------------------
            string rr_Mens_Rechazo = "";
            // Returns the first lottery row of the given group for today's weekday, with any
            // per-day hours applied, or null when the first query returns no rows or any step
            // fails.
            string lQuery = "";
            string tb_Data = Lee_DTName("");
            DataTable Datatable01 = new DataTable("DT01" + tb_Data);
            DataTable Datatable71 = new DataTable("DT71" + tb_Data);
            ty_ELoteria rEloteria = new ty_ELoteria();

            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so adding 1 gives 1 to 7: Sunday
            // becomes 1 and Wednesday (3) becomes 4. The date comes from Lee_Fecha_Servidor.
            int DayWeek = (int)(Lee_Fecha_Servidor().DayOfWeek) + 1;
            // The weekday goes into both commands as text appended to the query, not as a bound
            // parameter. It can only be a single digit from 1 to 7.
            string ldayWeek = "" + DayWeek;


            try
            {

                // The using block disposes the connection on every exit, including the early null
                // returns inside the retry loops.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();

                    // The two ? markers are positional. OleDb binds parameters by order, not by
                    // name, so the AddWithValue calls below must keep the same order as the
                    // markers. The @names do not affect binding.
                    lQuery = "exec LLotDelDiaGru ?,?," + ldayWeek;

                    OleDbCommand MyComm = conn.CreateCommand();
                    MyComm.CommandText = lQuery;
                    // A null company or group is replaced by an empty string before it is bound.
                    MyComm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    MyComm.Parameters.AddWithValue("@grupo", ii_Grupo ?? "");
                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MyComm;

                    //------------------------------------------------------
                    //Valida Cuanta Resultado
                    Lib_BELRELOR Lib_x = new Lib_BELRELOR();
                    // i_ox marks a successful fill and i_LockX counts failed attempts. Both are
                    // reset and used again for the second query.
                    bool i_ox = false;
                    int i_LockX = 0;


                    // A failure whose message passes the busca_combinacion_string_and check
                    // together with SLock and SDeadLock is retried at once, with no delay. Any
                    // other failure returns null. Trace: the counter rises from 0 to 51 over the
                    // first 51 failures, and the 52nd failure sees 51 > 50 and ends the method, so
                    // there are at most 52 attempts.
                    do
                    {
                        try
                        {
                            MyDataAdapter.Fill(Datatable01);
                            i_ox = true;
                        }
                        catch (System.Exception ex)
                        {
                            string IS_EXmsg = ex.Message;
                            string[] b_array = { IS_EXmsg, SLock, SDeadLock };
                            if (i_LockX > 50 || !Lib_x.busca_combinacion_string_and(b_array))
                            {
                                rr_Mens_Rechazo = "No Pudo Leer Loteria Del Dia, " + ex.Message;
                                return null;
                            }

                            i_LockX++;
                        }
                    } while (!i_ox);


                    // Only row 0 is mapped. Any further rows from the procedure are ignored, so
                    // the procedure's ordering decides which lottery is returned.
                    long NRecords = Datatable01.Rows.Count;
                    if (NRecords <= 0) return null;
                    int Nlin = 0;
                    rEloteria = new ty_ELoteria();
                    // int.Parse throws on empty or non-numeric text, and the (decimal) casts below
                    // throw on DBNull or on a column that is not decimal. Any such exception goes
                    // to the outer catch, so the caller gets null, never a partly filled object.
                    rEloteria.orden_9007b = int.Parse(Datatable01.Rows[Nlin]["orden_9007b"].ToString());
                    // Text columns are trimmed and most are also upper-cased, so later checks can
                    // compare them with upper-case literals. The descriptive descr_9007 is the one
                    // kept in its stored case.
                    rEloteria.loteria_9007 = Datatable01.Rows[Nlin]["loteria_9007"].ToString().ToUpper().Trim();
                    rEloteria.descr_9007 = Datatable01.Rows[Nlin]["descr_9007"].ToString().Trim();
                    rEloteria.grupo_9007 = Datatable01.Rows[Nlin]["grupo_9007"].ToString().ToUpper().Trim();
                    rEloteria.dia_semana_9007 = int.Parse(Datatable01.Rows[Nlin]["dia_semana_9007"].ToString());
                    rEloteria.hora_inicio_9007 = Datatable01.Rows[Nlin]["hora_inicio_9007"].ToString().ToUpper().Trim();
                    rEloteria.hora_cierre_9007 = Datatable01.Rows[Nlin]["hora_cierre_9007"].ToString().ToUpper().Trim();
                    rEloteria.tipo_combinacion_9007 = Datatable01.Rows[Nlin]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                    rEloteria.empieza_en_9007b = int.Parse(Datatable01.Rows[Nlin]["empieza_en_9007b"].ToString());
                    rEloteria.numeros_max_9007 = int.Parse(Datatable01.Rows[Nlin]["numeros_max_9007"].ToString());
                    rEloteria.cantidad_num_9007 = int.Parse(Datatable01.Rows[Nlin]["cantidad_num_9007"].ToString());
                    rEloteria.num_extra_9007 = int.Parse(Datatable01.Rows[Nlin]["num_extra_9007"].ToString());
                    rEloteria.repite_num_9007b = Datatable01.Rows[Nlin]["repite_num_9007b"].ToString().ToUpper().Trim();
                    rEloteria.consorcio_a_9007b = Datatable01.Rows[Nlin]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                    rEloteria.dig_num_gana_9007b = Datatable01.Rows[Nlin]["dig_num_gana_9007b"].ToString().ToUpper().Trim();
                    // A stored "NA" in consorcio_a_9007b becomes an empty string, so callers see
                    // the same value for "NA" and for a blank column. The check runs after
                    // ToUpper, so "na" is cleared as well.
                    if (rEloteria.consorcio_a_9007b == "NA") rEloteria.consorcio_a_9007b = "";
                    rEloteria.descr_9007b = Datatable01.Rows[Nlin]["descr_9007b"].ToString().ToUpper().Trim();
                    rEloteria.intervalo_9007b = int.Parse(Datatable01.Rows[Nlin]["intervalo_9007b"].ToString().Trim());
                    rEloteria.jp_cant_x_ticket_9007b = int.Parse(Datatable01.Rows[Nlin]["jp_cant_x_ticket_9007b"].ToString().Trim());
                    rEloteria.jp_v_min_9007b = (decimal)Datatable01.Rows[Nlin]["jp_v_min_9007b"];
                    rEloteria.jp_v_min_gratis_9007b = (decimal)Datatable01.Rows[Nlin]["jp_v_min_gratis_9007b"];
                    rEloteria.seg_desp_premio_9007b = int.Parse(Datatable01.Rows[Nlin]["seg_desp_premio_9007b"].ToString());
                    rEloteria.grupo_h_9007b = Datatable01.Rows[Nlin]["grupo_h_9007b"].ToString().ToUpper().Trim();
                    rEloteria.activa_qui_9007 = Datatable01.Rows[Nlin]["activa_qui_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_pale_9007 = Datatable01.Rows[Nlin]["activa_pale_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_tri_9007 = Datatable01.Rows[Nlin]["activa_tri_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_td_9007 = Datatable01.Rows[Nlin]["activa_td_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_p3c_9007 = Datatable01.Rows[Nlin]["activa_p3c_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_p3d_9007 = Datatable01.Rows[Nlin]["activa_p3d_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_p4c_9007 = Datatable01.Rows[Nlin]["activa_p4c_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_p4d_9007 = Datatable01.Rows[Nlin]["activa_p4d_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_comb_9007 = Datatable01.Rows[Nlin]["activa_comb_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_pd_9007 = Datatable01.Rows[Nlin]["activa_pd_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_L04_9007 = Datatable01.Rows[Nlin]["activa_L04_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_L05_9007 = Datatable01.Rows[Nlin]["activa_L05_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_L06_9007 = Datatable01.Rows[Nlin]["activa_L06_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_L07_9007 = Datatable01.Rows[Nlin]["activa_L07_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_L08_9007 = Datatable01.Rows[Nlin]["activa_L08_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_s6_9007 = Datatable01.Rows[Nlin]["activa_s6_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_cc_9007 = Datatable01.Rows[Nlin]["activa_cc_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_jp_9007 = Datatable01.Rows[Nlin]["activa_jp_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_q_e_9007 = Datatable01.Rows[Nlin]["activa_q_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_p_e_9007 = Datatable01.Rows[Nlin]["activa_p_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_pd_e_9007 = Datatable01.Rows[Nlin]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_t_e_9007 = Datatable01.Rows[Nlin]["activa_t_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_td_e_9007 = Datatable01.Rows[Nlin]["activa_td_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_b_e_9007 = Datatable01.Rows[Nlin]["activa_b_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_s_e_9007 = Datatable01.Rows[Nlin]["activa_s_e_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_bm_9007 = Datatable01.Rows[Nlin]["activa_bm_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_bc_9007 = Datatable01.Rows[Nlin]["activa_bc_9007"].ToString().ToUpper().Trim();
                    rEloteria.activa_bi_9007 = Datatable01.Rows[Nlin]["activa_bi_9007"].ToString().ToUpper().Trim();
                    rEloteria.cant_max_quini_9007 = (decimal)Datatable01.Rows[Nlin]["cant_max_quini_9007"];
                    rEloteria.valor_max_pale_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_pale_9007"];
                    rEloteria.valor_max_pale_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_pale_9007"];
                    rEloteria.valor_max_tri_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_tri_9007"];
                    rEloteria.valor_max_td_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_td_9007"];
                    rEloteria.valor_max_p3c_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_p3c_9007"];
                    rEloteria.valor_max_p3d_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_p3d_9007"];
                    rEloteria.valor_max_p4c_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_p4c_9007"];
                    rEloteria.valor_max_p4d_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_p4d_9007"];
                    rEloteria.valor_max_comb_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_comb_9007"];
                    rEloteria.valor_max_pd_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_pd_9007"];
                    rEloteria.valor_max_L04_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_L04_9007"];
                    rEloteria.valor_max_L05_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_L05_9007"];
                    rEloteria.valor_max_L06_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_L06_9007"];
                    rEloteria.valor_max_L07_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_L07_9007"];
                    rEloteria.valor_max_L08_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_L08_9007"];
                    rEloteria.valor_max_s6_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_s6_9007"];
                    rEloteria.valor_max_cc_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_cc_9007"];
                    rEloteria.valor_max_jp_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_jp_9007"];
                    rEloteria.valor_max_q_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_q_e_9007"];
                    rEloteria.valor_max_p_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_p_e_9007"];
                    rEloteria.valor_max_pd_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_pd_e_9007"];
                    rEloteria.valor_max_t_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_t_e_9007"];
                    rEloteria.valor_max_td_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_td_e_9007"];
                    rEloteria.valor_max_b_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_b_e_9007"];
                    rEloteria.valor_max_s_e_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_s_e_9007"];
                    rEloteria.valor_max_bm_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_bm_9007"];
                    rEloteria.valor_max_bc_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_bc_9007"];
                    rEloteria.valor_max_bi_9007 = (decimal)Datatable01.Rows[Nlin]["valor_max_bi_9007"];


                    //Sorteo Activo
                    rEloteria.sorteo_9021 = -1;
                    // sorteo_9021 and acumulado_act_9008e are set to -1, and LGN and LCD to null.
                    // This method does not load them, so in this result they are placeholders, not
                    // data.
                    rEloteria.acumulado_act_9008e = -1;

                    rEloteria.LGN = null;
                    rEloteria.LCD = null;


                    //------------------------------------------------------------------
                    //Lee Hora Cierreespecifica Por Loteria-Dia
                    string LCierre = "";
                    // Both hour strings start empty. They can only replace the lottery's hours
                    // when the second query returns a row with valid values.
                    string LInicio = "";
                    // A new empty table receives the second result, kept apart from the lottery
                    // rows in Datatable01.
                    Datatable71 = new DataTable("DT71" + tb_Data);
                    // The same connection and command are reused. The text is replaced and the old
                    // parameters are cleared, then compania and the lottery code just read are
                    // bound in the order of the two ? markers. The weekday is appended as text
                    // again.
                    lQuery = "L9007g_HJ ?,?," + ldayWeek;
                    MyComm.CommandText = lQuery;
                    MyComm.Parameters.Clear();
                    MyComm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    MyComm.Parameters.AddWithValue("@loteria", rEloteria.loteria_9007 ?? "");
                    // The new adapter points at the same reused command, now carrying the second
                    // query and its parameters.
                    MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MyComm;

                    //------------------------------------------------------
                    //Valida Cuanta Resultado
                    i_ox = false;
                    i_LockX = 0;
                    do
                    {
                        try
                        {
                            MyDataAdapter.Fill(Datatable71);

                            i_ox = true;
                        }
                        catch (System.Exception ex)
                        {
                            string IS_EXmsg = ex.Message;
                            string[] b_array = { IS_EXmsg, SLock, SDeadLock };
                            if (i_LockX > 50 || !Lib_x.busca_combinacion_string_and(b_array))
                            {
                                rr_Mens_Rechazo = "No Pudo Leer Hora Cierre X Loteria - Dia, " + ex.Message;
                                return null;
                            }

                            i_LockX++;
                        }
                    } while (!i_ox);

                    // With no per-day row, the hours from the first query stay as they are.
                    long NRecords1 = Datatable71.Rows.Count;
                    if (NRecords1 > 0)
                    {
                        // LInicio is only trimmed, while LCierre is also upper-cased, matching how
                        // the first query's closing hour was read.
                        LInicio = Datatable71.Rows[0]["hora_inicio_9007g"].ToString().Trim();
                        LCierre = Datatable71.Rows[0]["hora_cierre_9007g"].ToString().ToUpper().Trim();

                        // Both values must be exactly 6 characters, and then both are applied
                        // together. A 6-character start with a 5-character close leaves both
                        // original hours in place, so the two hours are never mixed from different
                        // sources.
                        if (LInicio.Length == 6 && LCierre.Length == 6)
                        {
                            rEloteria.hora_inicio_9007 = LInicio;
                            rEloteria.hora_cierre_9007 = LCierre;
                        }

                    }

                    //----------------------------

                    return rEloteria;
                }
            }
            catch (System.Exception)
            {
            }


            // Reached only after the outer catch has swallowed an exception, such as a failure to
            // open the connection or a parse or cast failure while mapping.
            return null;
        }

        //Busca Precio Pago N
        public ty_EGrupo_Precio_Pago_N Pasa_Grupo_Precio_Pago_N(List<ty_EGrupo_Precio_Pago_N> ii_LGrupo_Precio_Pago_N, string ii_grupo_pre_pago_9003)
        {
            // The key is upper-cased and trimmed, but entries are compared with exact,
            // case-sensitive ==, so list keys must already be stored upper-case and trimmed. An
            // entry keyed "a1" never matches even when the caller passes "a1", which becomes "A1".
            // A null key throws here, outside the try, and reaches the caller.
            ii_grupo_pre_pago_9003 = ii_grupo_pre_pago_9003.ToString().ToUpper().Trim();
            // The result is created before the search, so a miss returns this object with only
            // default field values instead of null. Callers can spot a miss by its unset
            // grupo_pre_pago_9003.
            ty_EGrupo_Precio_Pago_N rGrupo_Precio_Pago_N = new ty_EGrupo_Precio_Pago_N();
            try
            {
                // The first match wins, and later entries with the same key are never reached. A
                // null list, or a null entry reached before a match, throws inside the try and is
                // swallowed, giving the same empty result as a miss.
                foreach (ty_EGrupo_Precio_Pago_N D_GrupoV in ii_LGrupo_Precio_Pago_N)
                {
                    if (D_GrupoV.grupo_pre_pago_9003 == ii_grupo_pre_pago_9003)
                    {
                        // Fields are copied one by one into the new object instead of returning
                        // the list element. A field added to ty_EGrupo_Precio_Pago_N but not
                        // copied here comes back with its default value.
                        rGrupo_Precio_Pago_N.grupo_pre_pago_9003 = D_GrupoV.grupo_pre_pago_9003;
                        rGrupo_Precio_Pago_N.paga_quini_1p_9003 = D_GrupoV.paga_quini_1p_9003;
                        rGrupo_Precio_Pago_N.paga_quini_2p_9003 = D_GrupoV.paga_quini_2p_9003;
                        rGrupo_Precio_Pago_N.paga_quini_3p_9003 = D_GrupoV.paga_quini_3p_9003;
                        rGrupo_Precio_Pago_N.precio_pale_9003 = D_GrupoV.precio_pale_9003;
                        rGrupo_Precio_Pago_N.paga_pale_12_9003 = D_GrupoV.paga_pale_12_9003;
                        rGrupo_Precio_Pago_N.paga_pale_13_9003 = D_GrupoV.paga_pale_13_9003;
                        rGrupo_Precio_Pago_N.paga_pale_23_9003 = D_GrupoV.paga_pale_23_9003;
                        rGrupo_Precio_Pago_N.paga_pale_1N_9003 = D_GrupoV.paga_pale_1N_9003;
                        rGrupo_Precio_Pago_N.precio_pd_9003 = D_GrupoV.precio_pd_9003;
                        rGrupo_Precio_Pago_N.paga_pd_9003 = D_GrupoV.paga_pd_9003;
                        rGrupo_Precio_Pago_N.paga_pd_23_9003 = D_GrupoV.paga_pd_23_9003;
                        rGrupo_Precio_Pago_N.paga_pd_1N_9003 = D_GrupoV.paga_pd_1N_9003;
                        rGrupo_Precio_Pago_N.paga_tri_9003 = D_GrupoV.paga_tri_9003;
                        rGrupo_Precio_Pago_N.paga_tri_2do_12_9003 = D_GrupoV.paga_tri_2do_12_9003;
                        rGrupo_Precio_Pago_N.paga_tri_2do_13_9003 = D_GrupoV.paga_tri_2do_13_9003;
                        rGrupo_Precio_Pago_N.paga_tri_2do_23_9003 = D_GrupoV.paga_tri_2do_23_9003;
                        rGrupo_Precio_Pago_N.paga_tri_1N_9003 = D_GrupoV.paga_tri_1N_9003;
                        rGrupo_Precio_Pago_N.paga_td_9003 = D_GrupoV.paga_td_9003;
                        rGrupo_Precio_Pago_N.paga_td_2do_12_9003 = D_GrupoV.paga_td_2do_12_9003;
                        rGrupo_Precio_Pago_N.paga_td_2do_13_9003 = D_GrupoV.paga_td_2do_13_9003;
                        rGrupo_Precio_Pago_N.paga_td_2do_23_9003 = D_GrupoV.paga_td_2do_23_9003;
                        rGrupo_Precio_Pago_N.paga_td_1N_9003 = D_GrupoV.paga_td_1N_9003;
                        rGrupo_Precio_Pago_N.paga_p3c_9003 = D_GrupoV.paga_p3c_9003;
                        rGrupo_Precio_Pago_N.paga_p3c_2N_9003 = D_GrupoV.paga_p3c_2N_9003;
                        rGrupo_Precio_Pago_N.paga_p3c_1N_9003 = D_GrupoV.paga_p3c_1N_9003;
                        rGrupo_Precio_Pago_N.paga_p3d_9003 = D_GrupoV.paga_p3d_9003;
                        rGrupo_Precio_Pago_N.paga_p3d_2N_9003 = D_GrupoV.paga_p3d_2N_9003;
                        rGrupo_Precio_Pago_N.paga_p3d_1N_9003 = D_GrupoV.paga_p3d_1N_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_1211_9003 = D_GrupoV.paga_p4c_1211_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_1122_9003 = D_GrupoV.paga_p4c_1122_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_1123_9003 = D_GrupoV.paga_p4c_1123_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_1234_9003 = D_GrupoV.paga_p4c_1234_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_1111_9003 = D_GrupoV.paga_p4c_1111_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_3N_9003 = D_GrupoV.paga_p4c_3N_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_2N_9003 = D_GrupoV.paga_p4c_2N_9003;
                        rGrupo_Precio_Pago_N.paga_p4c_1N_9003 = D_GrupoV.paga_p4c_1N_9003;
                        rGrupo_Precio_Pago_N.paga_p4d_9003 = D_GrupoV.paga_p4d_9003;
                        rGrupo_Precio_Pago_N.paga_p4d_3N_9003 = D_GrupoV.paga_p4d_3N_9003;
                        rGrupo_Precio_Pago_N.paga_p4d_2N_9003 = D_GrupoV.paga_p4d_2N_9003;
                        rGrupo_Precio_Pago_N.paga_p4d_1N_9003 = D_GrupoV.paga_p4d_1N_9003;
                        rGrupo_Precio_Pago_N.precio_q_e_9003 = D_GrupoV.precio_q_e_9003;
                        rGrupo_Precio_Pago_N.paga_q_e_1e_9003 = D_GrupoV.paga_q_e_1e_9003;
                        rGrupo_Precio_Pago_N.paga_q_e_2e_9003 = D_GrupoV.paga_q_e_2e_9003;
                        rGrupo_Precio_Pago_N.paga_q_e_3e_9003 = D_GrupoV.paga_q_e_3e_9003;
                        rGrupo_Precio_Pago_N.paga_q_e_1N_9003 = D_GrupoV.paga_q_e_1N_9003;
                        rGrupo_Precio_Pago_N.precio_p_e_9003 = D_GrupoV.precio_p_e_9003;
                        rGrupo_Precio_Pago_N.paga_p_e_12e_9003 = D_GrupoV.paga_p_e_12e_9003;
                        rGrupo_Precio_Pago_N.paga_p_e_13e_9003 = D_GrupoV.paga_p_e_13e_9003;
                        rGrupo_Precio_Pago_N.paga_p_e_23e_9003 = D_GrupoV.paga_p_e_23e_9003;
                        rGrupo_Precio_Pago_N.paga_p_e_2N_9003 = D_GrupoV.paga_p_e_2N_9003;
                        rGrupo_Precio_Pago_N.paga_p_e_1Ne_9003 = D_GrupoV.paga_p_e_1Ne_9003;
                        rGrupo_Precio_Pago_N.paga_p_e_e_9003 = D_GrupoV.paga_p_e_e_9003;
                        rGrupo_Precio_Pago_N.precio_pd_e_9003 = D_GrupoV.precio_pd_e_9003;
                        rGrupo_Precio_Pago_N.paga_pd_e_12e_9003 = D_GrupoV.paga_pd_e_12e_9003;
                        rGrupo_Precio_Pago_N.paga_pd_e_13e_9003 = D_GrupoV.paga_pd_e_13e_9003;
                        rGrupo_Precio_Pago_N.paga_pd_e_23e_9003 = D_GrupoV.paga_pd_e_23e_9003;
                        rGrupo_Precio_Pago_N.paga_pd_e_2N_9003 = D_GrupoV.paga_pd_e_2N_9003;
                        rGrupo_Precio_Pago_N.paga_pd_e_1Ne_9003 = D_GrupoV.paga_pd_e_1Ne_9003;
                        rGrupo_Precio_Pago_N.paga_pd_e_e_9003 = D_GrupoV.paga_pd_e_e_9003;
                        rGrupo_Precio_Pago_N.precio_t_e_9003 = D_GrupoV.precio_t_e_9003;
                        rGrupo_Precio_Pago_N.paga_t_e_9003 = D_GrupoV.paga_t_e_9003;
                        rGrupo_Precio_Pago_N.paga_t_e_3N_9003 = D_GrupoV.paga_t_e_3N_9003;
                        rGrupo_Precio_Pago_N.paga_t_e_2Ne_9003 = D_GrupoV.paga_t_e_2Ne_9003;
                        rGrupo_Precio_Pago_N.paga_t_e_2N_9003 = D_GrupoV.paga_t_e_2N_9003;
                        rGrupo_Precio_Pago_N.paga_t_e_1Ne_9003 = D_GrupoV.paga_t_e_1Ne_9003;
                        rGrupo_Precio_Pago_N.precio_td_e_9003 = D_GrupoV.precio_td_e_9003;
                        rGrupo_Precio_Pago_N.paga_td_e_9003 = D_GrupoV.paga_td_e_9003;
                        rGrupo_Precio_Pago_N.paga_td_e_3Ne_9003 = D_GrupoV.paga_td_e_3Ne_9003;
                        rGrupo_Precio_Pago_N.paga_td_e_3N_9003 = D_GrupoV.paga_td_e_3N_9003;
                        rGrupo_Precio_Pago_N.paga_td_e_2Ne_9003 = D_GrupoV.paga_td_e_2Ne_9003;
                        rGrupo_Precio_Pago_N.paga_td_e_2N_9003 = D_GrupoV.paga_td_e_2N_9003;
                        rGrupo_Precio_Pago_N.paga_td_e_1Ne_9003 = D_GrupoV.paga_td_e_1Ne_9003;
                        rGrupo_Precio_Pago_N.precio_dt_9003 = D_GrupoV.precio_dt_9003;
                        rGrupo_Precio_Pago_N.paga_dt_11_9003 = D_GrupoV.paga_dt_11_9003;
                        rGrupo_Precio_Pago_N.paga_dt_12_9003 = D_GrupoV.paga_dt_12_9003;
                        rGrupo_Precio_Pago_N.paga_dt_13_9003 = D_GrupoV.paga_dt_13_9003;
                        rGrupo_Precio_Pago_N.paga_dt_22_9003 = D_GrupoV.paga_dt_22_9003;
                        rGrupo_Precio_Pago_N.paga_dt_23_9003 = D_GrupoV.paga_dt_23_9003;
                        rGrupo_Precio_Pago_N.paga_dt_33_9003 = D_GrupoV.paga_dt_33_9003;
                        rGrupo_Precio_Pago_N.precio_b_e_9003 = D_GrupoV.precio_b_e_9003;
                        rGrupo_Precio_Pago_N.paga_b_e_9003 = D_GrupoV.paga_b_e_9003;
                        rGrupo_Precio_Pago_N.paga_b_e_5N_9003 = D_GrupoV.paga_b_e_5N_9003;
                        rGrupo_Precio_Pago_N.paga_b_e_e_9003 = D_GrupoV.paga_b_e_e_9003;
                        rGrupo_Precio_Pago_N.precio_bm_9003 = D_GrupoV.precio_bm_9003;
                        rGrupo_Precio_Pago_N.precio_bc_9003 = D_GrupoV.precio_bc_9003;
                        rGrupo_Precio_Pago_N.precio_bi_9003 = D_GrupoV.precio_bi_9003;

                        // Returning from inside the loop stops the search at the first match.
                        return rGrupo_Precio_Pago_N;
                    }
                }
            }
            catch { }
            // Reached on a miss or after a swallowed exception. Either way it returns the object
            // as built at the top.
            return rGrupo_Precio_Pago_N;
        }

        //Busca Precio Pago Chances
        public ty_EGrupo_Precio_Pago_CH Pasa_Grupo_Precio_Pago_CH(List<ty_EGrupo_Precio_Pago_CH> ii_LGrupo_Precio_Pago_CH, string ii_grupo_pre_pago_9003)
        {
            // Same lookup as Pasa_Grupo_Precio_Pago_N, applied to the chance payout type: same key
            // normalization, case-sensitive first-match comparison, swallowed errors, and an empty
            // object on a miss. A null key also throws here before the try.
            ii_grupo_pre_pago_9003 = ii_grupo_pre_pago_9003.ToString().ToUpper().Trim();
            ty_EGrupo_Precio_Pago_CH rGrupo_Precio_Pago_CH = new ty_EGrupo_Precio_Pago_CH();
            try
            {
                foreach (ty_EGrupo_Precio_Pago_CH D_GrupoV in ii_LGrupo_Precio_Pago_CH)
                {
                    if (D_GrupoV.grupo_pre_pago_9003 == ii_grupo_pre_pago_9003)
                    {
                        // Each field is copied separately. A field added to
                        // ty_EGrupo_Precio_Pago_CH must also be copied here, or callers get its
                        // default.
                        rGrupo_Precio_Pago_CH.grupo_pre_pago_9003 = D_GrupoV.grupo_pre_pago_9003;
                        rGrupo_Precio_Pago_CH.paga_chance_1p_9003 = D_GrupoV.paga_chance_1p_9003;
                        rGrupo_Precio_Pago_CH.paga_chance_2p_9003 = D_GrupoV.paga_chance_2p_9003;
                        rGrupo_Precio_Pago_CH.paga_chance_3p_9003 = D_GrupoV.paga_chance_3p_9003;
                        rGrupo_Precio_Pago_CH.paga_chance_4p_9003 = D_GrupoV.paga_chance_4p_9003;
                        rGrupo_Precio_Pago_CH.paga_chance_5p_9003 = D_GrupoV.paga_chance_5p_9003;
                        rGrupo_Precio_Pago_CH.precio_dchance_9003 = D_GrupoV.precio_dchance_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_12_9003 = D_GrupoV.paga_dchance_12_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_13_9003 = D_GrupoV.paga_dchance_13_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_14_9003 = D_GrupoV.paga_dchance_14_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_15_9003 = D_GrupoV.paga_dchance_15_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_23_9003 = D_GrupoV.paga_dchance_23_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_24_9003 = D_GrupoV.paga_dchance_24_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_25_9003 = D_GrupoV.paga_dchance_25_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_34_9003 = D_GrupoV.paga_dchance_34_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_35_9003 = D_GrupoV.paga_dchance_35_9003;
                        rGrupo_Precio_Pago_CH.paga_dchance_45_9003 = D_GrupoV.paga_dchance_45_9003;
                        rGrupo_Precio_Pago_CH.precio_tchance_9003 = D_GrupoV.precio_tchance_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_123_9003 = D_GrupoV.paga_tchance_123_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_124_9003 = D_GrupoV.paga_tchance_124_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_125_9003 = D_GrupoV.paga_tchance_125_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_134_9003 = D_GrupoV.paga_tchance_134_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_135_9003 = D_GrupoV.paga_tchance_135_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_145_9003 = D_GrupoV.paga_tchance_145_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_234_9003 = D_GrupoV.paga_tchance_234_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_235_9003 = D_GrupoV.paga_tchance_235_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_245_9003 = D_GrupoV.paga_tchance_245_9003;
                        rGrupo_Precio_Pago_CH.paga_tchance_345_9003 = D_GrupoV.paga_tchance_345_9003;

                        // Stops at the first entry whose key matches.
                        return rGrupo_Precio_Pago_CH;
                    }
                }
            }
            catch { }
            return rGrupo_Precio_Pago_CH;
        }

        //Busca Precio Pago Directo Chance
        public ty_EGrupo_Precio_Pago_DC Pasa_Grupo_Precio_Pago_DC(List<ty_EGrupo_Precio_Pago_DC> ii_LGrupo_Precio_Pago_DC, string ii_grupo_pre_pago_9003)
        {
            // Same pattern again, but the key compared on each entry is grupo_pre_pago_9008j. The
            // parameter keeps its _9003 name while holding the value matched against that field.
            ii_grupo_pre_pago_9003 = ii_grupo_pre_pago_9003.ToString().ToUpper().Trim();
            ty_EGrupo_Precio_Pago_DC rGrupo_Precio_Pago_DC = new ty_EGrupo_Precio_Pago_DC();
            try
            {
                foreach (ty_EGrupo_Precio_Pago_DC D_GrupoV in ii_LGrupo_Precio_Pago_DC)
                {
                    if (D_GrupoV.grupo_pre_pago_9008j == ii_grupo_pre_pago_9003)
                    {
                        // Only the fields listed here reach the caller. Anything else on
                        // ty_EGrupo_Precio_Pago_DC stays at its default in the returned object.
                        rGrupo_Precio_Pago_DC.grupo_pre_pago_9008j = D_GrupoV.grupo_pre_pago_9008j;
                        rGrupo_Precio_Pago_DC.precio_quini_9008j = D_GrupoV.precio_quini_9008j;
                        rGrupo_Precio_Pago_DC.paga_quini_1p_9008j = D_GrupoV.paga_quini_1p_9008j;
                        rGrupo_Precio_Pago_DC.paga_quini_2p_9008j = D_GrupoV.paga_quini_2p_9008j;
                        rGrupo_Precio_Pago_DC.precio_pale_9008j = D_GrupoV.precio_pale_9008j;
                        rGrupo_Precio_Pago_DC.paga_pale_12_9008j = D_GrupoV.paga_pale_12_9008j;
                        rGrupo_Precio_Pago_DC.paga_pale_1N_1p_9008j = D_GrupoV.paga_pale_1N_1p_9008j;
                        rGrupo_Precio_Pago_DC.paga_pale_1N_2p_9008j = D_GrupoV.paga_pale_1N_2p_9008j;

                        return rGrupo_Precio_Pago_DC;
                    }
                }
            }
            catch { }
            return rGrupo_Precio_Pago_DC;
        }

        //Busca Costos Factor
        public ty_ECFactor Pasa_CFactor(List<ty_ECFactor> ii_LCFactor, string ii_NJugada)
        {
            // Matches on NJugada alone. loteria is copied but never compared, so if the list holds
            // entries for several lotteries with the same NJugada, the first one in list order is
            // returned. A null NJugada throws before the try.
            ii_NJugada = ii_NJugada.ToString().ToUpper().Trim();
            ty_ECFactor rCFactor = new ty_ECFactor();
            try
            {
                foreach (ty_ECFactor D_ECFactor in ii_LCFactor)
                {
                    if (D_ECFactor.NJugada == ii_NJugada)
                    {
                        // Copies every listed field, including Factor and Query_especial, into a
                        // new object. A miss returns an object whose fields are all defaults.
                        rCFactor.loteria = D_ECFactor.loteria;
                        rCFactor.NJugada = D_ECFactor.NJugada;
                        rCFactor.Premio = D_ECFactor.Premio;
                        rCFactor.NInicial = D_ECFactor.NInicial;
                        rCFactor.NFinal = D_ECFactor.NFinal;
                        rCFactor.Tipo_CPI = D_ECFactor.Tipo_CPI;
                        rCFactor.Apostado = D_ECFactor.Apostado;
                        rCFactor.Ganado = D_ECFactor.Ganado;
                        rCFactor.Query_especial = D_ECFactor.Query_especial;
                        rCFactor.activo = D_ECFactor.activo;
                        rCFactor.Factor = D_ECFactor.Factor;

                        return rCFactor;
                    }
                }
            }
            catch { }
            return rCFactor;
        }
        //------------------------------------------------------------------
        //Permite Actualizar Le Lectura de los Sistemas de Venta

        public bool actualiza_lectura_general_MSG_I(DateTime ii_Fecha, string ii_tipo_msg, string ii_MSG, ref string rr_MSG)
        {
            // Returns true only after one insert has run for each station row. When no station is
            // found, or anything throws, it returns false with the reason in rr_MSG.
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                // This method uses MyConnectionString_02, while the read methods in this file use
                // MyConnectionString_01.
                string mi_query = "L9005_SE ?";
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_02))
                {


                    int nfilas = 0;
                    conn.Open();
                    OleDbCommand MyComm = conn.CreateCommand();
                    MyComm.CommandText = mi_query;
                    MyComm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MyComm;
                    // This fill has no lock-retry loop like the ones in Lee_Loteria_Esp, so a lock
                    // error goes straight to the catch and the method returns false.
                    MyDataAdapter.Fill(DT01);
                    long NRecords = DT01.Rows.Count;
                    // An empty station list is an error. rr_MSG gets a fixed text, and no insert
                    // runs.
                    if (NRecords <= 0)
                    {
                        rr_MSG = "@01#DF#Error No Se Encuentra Usuario Definido En El Servidor%";
                        return false;
                    }

                    //Guarda-Actualiza Lectura Generales
                    string mi_estacion_9005 = "";
                    // Each station gets its own ExecuteNonQuery on the same open connection, with
                    // no transaction around them. If the call for the third of five stations
                    // throws, the first two writes remain and the method returns false with the
                    // exception text.
                    for (int i = 0; i < NRecords; i++)
                    {
                        mi_estacion_9005 = DT01.Rows[i]["estacion_9005"].ToString().Trim();
                        mi_query = "EXEC I9005m ?,?,?,?,?";


                        MyComm.CommandText = mi_query;
                        // Parameters are cleared on each pass because the command is reused. The
                        // five values are bound in the order of the five ? markers: company,
                        // station, date, message type, message.
                        MyComm.Parameters.Clear();
                        MyComm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyComm.Parameters.AddWithValue("@estacion", mi_estacion_9005);
                        // The date is sent as a string with a 24-hour clock. In a .NET custom
                        // format, "/" is the current culture's date separator, so the separator in
                        // the text depends on the thread culture.
                        MyComm.Parameters.AddWithValue("@fecha", ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                        MyComm.Parameters.AddWithValue("@tipo_msg", ii_tipo_msg ?? "");
                        MyComm.Parameters.AddWithValue("@msg", ii_MSG ?? "");
                        // The affected-row count is stored but not checked, so an insert that
                        // changes zero rows still counts toward a true result.
                        nfilas = MyComm.ExecuteNonQuery();
                    }

                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // The raw exception message is returned as is, without the framing used for the
                // no-station case.
                rr_MSG = ex.Message;
            }

            return false;


        }


        //---------------------------------------------------------------------------------
        //Pago Producto de Servicio
        //---------------------------------------------------------------------------------
        //Lee Record Pendiente Por Pagar Producto Servicio
        public ty_EReg9223 Lee_Pago_Servicio(string ii_Serial)
        {
            // Never returns null. When the serial has no record, or reading fails, the caller gets
            // this object as newly constructed or only partly filled.
            ty_EReg9223 rReg9223 = new ty_EReg9223();
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The outer try only catches failures that escape the inner one, such as building
                // the connection from its string.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    // This inner catch swallows errors from opening, querying or mapping and falls
                    // through to the final return. A failure partway through mapping returns the
                    // object filled up to that point: for example, a DBNull in valor_9223 leaves
                    // estacion through contrato set and the rest at their defaults.
                    try
                    {

                        //Lee Record Del Serial
                        conn.Open();
                        // The serial and company are bound in the order of the two ? markers. The
                        // serial is sent as given, without the upper-casing applied to it in
                        // Chequea_Pago_Servicio.
                        string lQuery = "exec LPagoServXS ?,?";

                        OleDbCommand MyComm = conn.CreateCommand();
                        MyComm.CommandText = lQuery;
                        MyComm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyComm.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                        MyDataAdapter.SelectCommand = MyComm;

                        MyDataAdapter.Fill(DT01);

                        long NRecords = DT01.Rows.Count;
                        // No row leaves the object unchanged. Chequea_Pago_Servicio reads an empty
                        // proveedor_9223 as not found.
                        if (NRecords <= 0) return rReg9223;

                        //Lee Primer Record
                        int nlin = 0;

                        // Only the first row is mapped, so if a serial matches several rows, the
                        // procedure's ordering decides which one is used.
                        rReg9223.estacion_9223 = DT01.Rows[nlin]["estacion_9223"].ToString().ToUpper().Trim();
                        rReg9223.sec_ps_9223 = DT01.Rows[nlin]["sec_ps_9223"].ToString().ToUpper().Trim();
                        rReg9223.doc_ps_9223 = DT01.Rows[nlin]["doc_ps_9223"].ToString().ToUpper().Trim();
                        // The (DateTime) and (decimal) casts throw on DBNull, which leads to the
                        // partial-result case handled by the inner catch.
                        rReg9223.fecha_9223 = (DateTime)DT01.Rows[nlin]["fecha_9223"];
                        rReg9223.tipo_doc_9223 = DT01.Rows[nlin]["tipo_doc_9223"].ToString().ToUpper().Trim();
                        rReg9223.statu_9223 = DT01.Rows[nlin]["statu_9223"].ToString().ToUpper().Trim();
                        // proveedor_9223 and contrato_9223 are trimmed but keep their stored case,
                        // unlike most fields here, which are upper-cased.
                        rReg9223.proveedor_9223 = DT01.Rows[nlin]["proveedor_9223"].ToString().Trim();
                        rReg9223.contrato_9223 = DT01.Rows[nlin]["contrato_9223"].ToString().Trim();
                        rReg9223.valor_9223 = (decimal)DT01.Rows[nlin]["valor_9223"];

                        rReg9223.serial_9223 = DT01.Rows[nlin]["serial_9223"].ToString().ToUpper().Trim();
                        rReg9223.respuesta_9223 = DT01.Rows[nlin]["respuesta_9223"].ToString().ToUpper().Trim();
                        rReg9223.aceptacion_9223 = DT01.Rows[nlin]["aceptacion_9223"].ToString().ToUpper().Trim();

                        rReg9223.respu_por_9223 = DT01.Rows[nlin]["respu_por_9223"].ToString().ToUpper().Trim();
                        rReg9223.fecha_respu_9223 = (DateTime)DT01.Rows[nlin]["fecha_respu_9223"];
                        // A response date in year 1900 or earlier is treated as unset and replaced
                        // by the record's own fecha_9223, so callers never see a year-1900 value
                        // in this field.
                        if (rReg9223.fecha_respu_9223.Year <= 1900) rReg9223.fecha_respu_9223 = rReg9223.fecha_9223;

                        rReg9223.statu_prov_9223 = DT01.Rows[nlin]["statu_prov_9223"].ToString().ToUpper().Trim();
                        rReg9223.serial_anula_prov_9223 = DT01.Rows[nlin]["serial_anula_prov_9223"].ToString().ToUpper().Trim();

                        rReg9223.creado_por_9223 = DT01.Rows[nlin]["creado_por_9223"].ToString().ToUpper().Trim();
                        rReg9223.fecha_cre_9223 = (DateTime)DT01.Rows[nlin]["fecha_cre_9223"];
                        rReg9223.modifi_por_9223 = DT01.Rows[nlin]["modifi_por_9223"].ToString().ToUpper().Trim();
                        rReg9223.fecha_mod_9223 = (DateTime)DT01.Rows[nlin]["fecha_mod_9223"];


                        return rReg9223;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
                // Returns whatever had been filled before the exception. Like every other exit, it
                // never gives null.
                return rReg9223;
            }



            return rReg9223;
        }

        //Chequea El Producto del Servicio
        public string Chequea_Pago_Servicio(Boolean ii_IfConsulta, DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            //Content = Serial
            //Pago Producto de Servicio Chequea en este Record Hay Algo Pendiente por Pagar
            string MyEstacion = ii_EEntrada.Estacion;
            // The checks run in a fixed order, and the first one that fails sets the reply: record
            // not read, then station mismatch, then status not "X". Only a record that passes all
            // three yields the success reply carrying respu_por_9223. Nothing here catches
            // exceptions, so a null Estacion or Data throws to the caller.
            string rr_ms = "";


            // Data is split on '|' and only the first piece is used as the serial, trimmed and
            // upper-cased: " ab12 |x" gives "AB12". Split always returns at least one element, so
            // index 0 exists even when there is no '|'.
            string Decodif1 = ii_EEntrada.Data.ToString().Trim();
            string[] Decodif2 = Decodif1.Split('|');
            int p0_length = Decodif2.Length;
            string ll_serial = Decodif2[0].ToString().ToUpper().Trim();

            //Lee Record Servicio
            ty_EReg9223 rReg9223 = Lee_Pago_Servicio(ll_serial);

            //valida..................
            if (rReg9223.proveedor_9223 == "")
            {
                // An empty provider means Lee_Pago_Servicio found no row for the serial, or failed
                // before it reached that field.
                rr_ms = "@01#PS#No Pudo Leer Servicio %";
                return rr_ms;
            }

            // Both stations are upper-cased and trimmed before comparing, so "est1 " matches
            // "EST1". A station that did not create the record gets its own refusal, even when the
            // record exists.
            if (MyEstacion.ToUpper().Trim() != rReg9223.estacion_9223.ToUpper().Trim())
            {
                rr_ms = "@01#PS#Esta Estacion No Pago Este Servicio %";
                return rr_ms;
            }
            // Only status "X" goes on to the success reply. statu_9223 was upper-cased on read, so
            // a stored "x" also passes.
            if (rReg9223.statu_9223 != "X")
            {
                rr_ms = "@01#PS#" + rr_ms + "%";
                return rr_ms;
            }
            // Success is marked by the @00 prefix, and every failure above starts with @01. All
            // replies carry the PS tag and end with "%".
            rr_ms = "@00#PS#" + rReg9223.respu_por_9223 + "%";
            return rr_ms;
        }
        //---------------------------------------------------------------------------------
    }
}
