/*
 * Describes one lottery in a single object: its own settings (suffix _9007), those of its group
 * (_9007b), the current draw and jackpot (_9021, _9008e), and two child lists. Every field has a
 * default and the two lists start empty rather than null, so anything not filled reads as empty
 * text or zero. The per-play flags and limits run over the same 28 codes as ty_EEstacion. Two more
 * decimal runs, p_ventas_ and p_rifero_, cover those codes again. The class has no logic of its
 * own.
 */
using System.Collections.Generic;

namespace TELVADEX
{
    /// <summary>
    /// A lottery of the day (9007) with its group (9007b), the current draw and jackpot, the group
    /// numbers (LGN) and the combined plays (LCD).
    /// </summary>
    public class ty_ELoteria
    {
        public string loteria_9007 = "";
        public string descr_9007 = "";
        /// <summary>
        /// The lottery's four sec_ fields and the group's sec_pago_9007b are separate text values,
        /// and the class does not choose between them.
        /// </summary>
        public string sec_hacer_tick_9007 = "";
        public string sec_pago_tick_9007 = "";
        public string sec_gana_ticket_9007 = "";
        public string sec_comirifero_9007 = "";
        public string grupo_9007 = "";
        public string grupo_h_9007b = "";
        /// <summary>
        /// dia_semana is a plain int starting at 0, with no mapping to DayOfWeek here.
        /// </summary>
        public int dia_semana_9007 = 0;
        /// <summary>
        /// Opening and closing hours are kept as text, so a comparison with a clock time needs them
        /// parsed first.
        /// </summary>
        public string hora_inicio_9007 = "";
        public string hora_cierre_9007 = "";
        public string tipo_combinacion_9007 = "";
        /// <summary>
        /// numeros_max, cantidad_num and num_extra are ints that stay at zero until filled.
        /// </summary>
        public int numeros_max_9007 = 0;
        public int cantidad_num_9007 = 0;
        public int num_extra_9007 = 0;
        public string consorcio_a_9007b = "";
        /// <summary>
        /// There are 28 activa_ text flags, one per play code, followed by statu_9007. The same
        /// codes reappear in the three decimal runs below.
        /// </summary>
        public string activa_qui_9007 = "";
        public string activa_pale_9007 = "";
        public string activa_tri_9007 = "";
        public string activa_td_9007 = "";
        public string activa_p3c_9007 = "";
        public string activa_p3d_9007 = "";
        public string activa_p4c_9007 = "";
        public string activa_p4d_9007 = "";
        public string activa_comb_9007 = "";
        public string activa_pd_9007 = "";
        public string activa_L04_9007 = "";
        public string activa_L05_9007 = "";
        public string activa_L06_9007 = "";
        public string activa_L07_9007 = "";
        public string activa_L08_9007 = "";
        public string activa_s6_9007 = "";
        public string activa_cc_9007 = "";
        public string activa_jp_9007 = "";
        public string activa_q_e_9007 = "";
        public string activa_p_e_9007 = "";
        public string activa_pd_e_9007 = "";
        public string activa_t_e_9007 = "";
        public string activa_td_e_9007 = "";
        public string activa_b_e_9007 = "";
        public string activa_s_e_9007 = "";
        public string activa_bm_9007 = "";
        public string activa_bc_9007 = "";
        public string activa_bi_9007 = "";
        public string statu_9007 = "";
        /// <summary>
        /// As in ty_EEstacion, only the first limit is named cant_max_quini. The 27 valor_max_
        /// decimals follow in the same code order as the flags.
        /// </summary>
        public decimal cant_max_quini_9007 = 0;
        public decimal valor_max_pale_9007 = 0;
        public decimal valor_max_tri_9007 = 0;
        public decimal valor_max_td_9007 = 0;
        public decimal valor_max_p3c_9007 = 0;
        public decimal valor_max_p3d_9007 = 0;
        public decimal valor_max_p4c_9007 = 0;
        public decimal valor_max_p4d_9007 = 0;
        public decimal valor_max_comb_9007 = 0;
        public decimal valor_max_pd_9007 = 0;
        public decimal valor_max_L04_9007 = 0;
        public decimal valor_max_L05_9007 = 0;
        public decimal valor_max_L06_9007 = 0;
        public decimal valor_max_L07_9007 = 0;
        public decimal valor_max_L08_9007 = 0;
        public decimal valor_max_s6_9007 = 0;
        public decimal valor_max_cc_9007 = 0;
        public decimal valor_max_jp_9007 = 0;
        public decimal valor_max_q_e_9007 = 0;
        public decimal valor_max_p_e_9007 = 0;
        public decimal valor_max_pd_e_9007 = 0;
        public decimal valor_max_t_e_9007 = 0;
        public decimal valor_max_td_e_9007 = 0;
        public decimal valor_max_b_e_9007 = 0;
        public decimal valor_max_s_e_9007 = 0;
        public decimal valor_max_bm_9007 = 0;
        public decimal valor_max_bc_9007 = 0;
        public decimal valor_max_bi_9007 = 0;
        /// <summary>
        /// p_ventas_ spells three codes in full (quiniela, tripleta, combinado) where the flags say
        /// qui, tri and comb; the other 25 codes keep the short names.
        /// </summary>
        public decimal p_ventas_quiniela_9007 = 0;
        public decimal p_ventas_pale_9007 = 0;
        public decimal p_ventas_tripleta_9007 = 0;
        public decimal p_ventas_td_9007 = 0;
        public decimal p_ventas_p3c_9007 = 0;
        public decimal p_ventas_p3d_9007 = 0;
        public decimal p_ventas_p4c_9007 = 0;
        public decimal p_ventas_p4d_9007 = 0;
        public decimal p_ventas_combinado_9007 = 0;
        public decimal p_ventas_pd_9007 = 0;
        public decimal p_ventas_L04_9007 = 0;
        public decimal p_ventas_L05_9007 = 0;
        public decimal p_ventas_L06_9007 = 0;
        public decimal p_ventas_L07_9007 = 0;
        public decimal p_ventas_L08_9007 = 0;
        public decimal p_ventas_s6_9007 = 0;
        public decimal p_ventas_cc_9007 = 0;
        public decimal p_ventas_jp_9007 = 0;
        public decimal p_ventas_q_e_9007 = 0;
        public decimal p_ventas_p_e_9007 = 0;
        public decimal p_ventas_pd_e_9007 = 0;
        public decimal p_ventas_t_e_9007 = 0;
        public decimal p_ventas_td_e_9007 = 0;
        public decimal p_ventas_b_e_9007 = 0;
        public decimal p_ventas_s_e_9007 = 0;
        public decimal p_ventas_bm_9007 = 0;
        public decimal p_ventas_bc_9007 = 0;
        public decimal p_ventas_bi_9007 = 0;
        /// <summary>
        /// p_rifero_ uses the same 28 names as p_ventas_, one decimal per play, zero by default.
        /// </summary>
        public decimal p_rifero_quiniela_9007 = 0;
        public decimal p_rifero_pale_9007 = 0;
        public decimal p_rifero_tripleta_9007 = 0;
        public decimal p_rifero_td_9007 = 0;
        public decimal p_rifero_p3c_9007 = 0;
        public decimal p_rifero_p3d_9007 = 0;
        public decimal p_rifero_p4c_9007 = 0;
        public decimal p_rifero_p4d_9007 = 0;
        public decimal p_rifero_combinado_9007 = 0;
        public decimal p_rifero_pd_9007 = 0;
        public decimal p_rifero_L04_9007 = 0;
        public decimal p_rifero_L05_9007 = 0;
        public decimal p_rifero_L06_9007 = 0;
        public decimal p_rifero_L07_9007 = 0;
        public decimal p_rifero_L08_9007 = 0;
        public decimal p_rifero_s6_9007 = 0;
        public decimal p_rifero_cc_9007 = 0;
        public decimal p_rifero_jp_9007 = 0;
        public decimal p_rifero_q_e_9007 = 0;
        public decimal p_rifero_p_e_9007 = 0;
        public decimal p_rifero_pd_e_9007 = 0;
        public decimal p_rifero_t_e_9007 = 0;
        public decimal p_rifero_td_e_9007 = 0;
        public decimal p_rifero_b_e_9007 = 0;
        public decimal p_rifero_s_e_9007 = 0;
        public decimal p_rifero_bm_9007 = 0;
        public decimal p_rifero_bc_9007 = 0;
        public decimal p_rifero_bi_9007 = 0;
        /// <summary>
        /// tchequea_ant_hcierre is a decimal, not a time, and is kept apart from the hour strings
        /// above.
        /// </summary>
        public decimal tchequea_ant_hcierre_9007 = 0;
        /// <summary>
        /// These two fields hold the same pair of values as ty_ESorteoAcumulado, with matching
        /// names and types.
        /// </summary>
        public int sorteo_9021 = 0;
        public decimal acumulado_act_9008e = 0;
        /// <summary>
        /// LGN and LCD are created empty along with the object. A lottery with no group numbers or
        /// combined plays still has lists that can be looped over without a null check.
        /// </summary>
        public List<ty_ELoteria_GN> LGN = new List<ty_ELoteria_GN>();
        public List<ty_ELoteria_CD> LCD = new List<ty_ELoteria_CD>();
        /// <summary>
        /// All the remaining fields carry the group's _9007b suffix. They are ints, decimals and
        /// text, all at zero or empty until filled.
        /// </summary>
        public int orden_9007b = 0;
        public int empieza_en_9007b = 0;
        public string repite_num_9007b = "";
        public string dig_num_gana_9007b = "";
        public string descr_9007b = "";
        public int intervalo_9007b = 0;
        public int jp_cant_x_ticket_9007b = 0;
        public decimal jp_v_min_9007b = 0;
        public decimal jp_v_min_gratis_9007b = 0;
        public int seg_desp_premio_9007b = 0;
        public int boleto_apuesta_9007b = 0;
        public string descr_corta_9007b = "";
        public int sorteo_max_sec_9007b = 0;
        public string grupo_imp_9007b = "";
        public string tipo_jugada_esp_9007b = "";
        /// <summary>
        /// The group's approval endpoint is a text IP, an int port and a text URL, the same shape
        /// as the c_aprobar_ fields of ty_EGlobales_01GN.
        /// </summary>
        public string aprobar_ip_9007b = "";
        public int aprobar_puerto_9007b = 0;
        public string aprobar_url_9007b = "";
        public string sec_pago_9007b = "";
        public string statu_9007b = "";
        public string color_9007b = "";
    }

    /// <summary>
    /// A combined play of a lottery group (9009ba).
    /// </summary>
    public class ty_ELoteria_CD
    {
        /// <summary>
        /// NJugada is text, and the prize and the NInicial/NFinal pair are ints. ty_EJugada has
        /// Premio, NInicial, NFinal, tipo_CPI, apostado, ganado and query_especial with the same
        /// types, without the suffix.
        /// </summary>
        public string NJugada_9009ba = "";
        public int Premio_9009ba = 0;
        public int NInicial_9009ba = 0;
        public int NFinal_9009ba = 0;
        public string tipo_CPI_9009ba = "";
        public decimal apostado_9009ba = 0;
        public decimal ganado_9009ba = 0;
        public string query_especial_9009ba = "";
    }

    /// <summary>
    /// A number and the group it belongs to (9000m).
    /// </summary>
    public class ty_ELoteria_GN
    {
        /// <summary>
        /// A flat pair with no key of its own; the LGN list of ty_ELoteria holds these entries.
        /// </summary>
        public int Num = 0;
        public string GN = "";
    }
}
