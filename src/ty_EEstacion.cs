/*
 * Carries one station's settings as public fields with defaults, so a new instance reads as empty
 * text, zero amounts and a fixed early date until something fills it. The class has no logic. Its
 * fields come in parallel runs keyed by play codes, and those runs match the ones in ty_ELoteria,
 * with the suffix _9007 instead of _9005.
 */
using System;

namespace TELVADEX
{
    /// <summary>
    /// A station (9005) with its enabled plays, limits and sales.
    /// </summary>
    public class ty_EEstacion
    {
        public string estacion_9005 = "";
        /// <summary>
        /// Starts at a fixed early date instead of DateTime.MinValue, so an unset value is still an
        /// ordinary date and compares as earlier than any recent one.
        /// </summary>
        public DateTime fecha_uticket_9005 = new DateTime(1900, 1, 1);
        public string sec_hacer_tick_9005 = "";
        /// <summary>
        /// The 28 activa_ fields are text, not bool, so whatever marks a play as enabled is a
        /// string value. Each has a limit further down with the same code.
        /// </summary>
        public string activa_qui_9005 = "";
        public string activa_pale_9005 = "";
        public string activa_tri_9005 = "";
        public string activa_td_9005 = "";
        public string activa_p3c_9005 = "";
        public string activa_p3d_9005 = "";
        public string activa_p4c_9005 = "";
        public string activa_p4d_9005 = "";
        public string activa_comb_9005 = "";
        public string activa_pd_9005 = "";
        public string activa_L04_9005 = "";
        public string activa_L05_9005 = "";
        public string activa_L06_9005 = "";
        public string activa_L07_9005 = "";
        public string activa_L08_9005 = "";
        public string activa_s6_9005 = "";
        public string activa_cc_9005 = "";
        public string activa_jp_9005 = "";
        public string activa_q_e_9005 = "";
        public string activa_p_e_9005 = "";
        public string activa_pd_e_9005 = "";
        public string activa_t_e_9005 = "";
        public string activa_td_e_9005 = "";
        public string activa_b_e_9005 = "";
        public string activa_s_e_9005 = "";
        public string activa_bm_9005 = "";
        public string activa_bc_9005 = "";
        public string activa_bi_9005 = "";
        /// <summary>
        /// Only the first limit is named cant_max_quini. The other 27 are valor_max_ fields with
        /// the same codes as the activa_ fields, in the same order, and all are decimals at zero
        /// until filled.
        /// </summary>
        public decimal cant_max_quini_9005 = 0;
        public decimal valor_max_pale_9005 = 0;
        public decimal valor_max_tri_9005 = 0;
        public decimal valor_max_td_9005 = 0;
        public decimal valor_max_p3c_9005 = 0;
        public decimal valor_max_p3d_9005 = 0;
        public decimal valor_max_p4c_9005 = 0;
        public decimal valor_max_p4d_9005 = 0;
        public decimal valor_max_comb_9005 = 0;
        public decimal valor_max_pd_9005 = 0;
        public decimal valor_max_L04_9005 = 0;
        public decimal valor_max_L05_9005 = 0;
        public decimal valor_max_L06_9005 = 0;
        public decimal valor_max_L07_9005 = 0;
        public decimal valor_max_L08_9005 = 0;
        public decimal valor_max_s6_9005 = 0;
        public decimal valor_max_cc_9005 = 0;
        public decimal valor_max_jp_9005 = 0;
        public decimal valor_max_q_e_9005 = 0;
        public decimal valor_max_p_e_9005 = 0;
        public decimal valor_max_pd_e_9005 = 0;
        public decimal valor_max_t_e_9005 = 0;
        public decimal valor_max_td_e_9005 = 0;
        public decimal valor_max_b_e_9005 = 0;
        public decimal valor_max_s_e_9005 = 0;
        public decimal valor_max_bm_9005 = 0;
        public decimal valor_max_bc_9005 = 0;
        public decimal valor_max_bi_9005 = 0;
        /// <summary>
        /// The max_ and min_ amounts and limite_cre are station-wide decimals, kept apart from the
        /// per-play limits above; all start at zero.
        /// </summary>
        public decimal max_vt_9005 = 0;
        public decimal max_rt_9005 = 0;
        public decimal max_bt_9005 = 0;
        public decimal max_ps_9005 = 0;
        public decimal max_el_9005 = 0;
        public decimal max_ag_9005 = 0;
        public decimal max_cb_9005 = 0;
        public decimal max_va_9005 = 0;
        public decimal max_se_9005 = 0;
        public decimal min_ec_9005 = 0;
        public decimal max_ec_9005 = 0;
        public decimal max_pt_9005 = 0;
        public decimal limite_cre_9005 = 0;
        public string licencia_num_9005 = "";
        public string local_id_9005 = "";
        /// <summary>
        /// terminal_id is the only integer in the class; licencia_num, local_id and tipo_terminal
        /// stay text.
        /// </summary>
        public int terminal_id_9005 = 0;
        public string tipo_terminal_9005 = "";
        /// <summary>
        /// TVenta_0 and TVenta_9 are decimal amounts held alongside the settings, and they are zero
        /// on a new instance.
        /// </summary>
        public decimal TVenta_0 = 0;
        public decimal TVenta_9 = 0;
    }
}
