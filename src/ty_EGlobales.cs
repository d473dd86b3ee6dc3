/*
 * Groups the company-wide settings into one class per record code. Each class is a set of public
 * fields with defaults and no logic. ty_EGlobales_00GN holds single settings, while 01GN, 15GN,
 * 17GN and 19GN each describe one record of their kind.
 */
using System.Collections.Generic;

namespace TELVADEX
{
    /// <summary>
    /// General settings of the company (00GN), with the bank name and ticket expiry taken from 00NL.
    /// </summary>
    public class ty_EGlobales_00GN
    {
        /// <summary>
        /// Yes/no settings take two forms here: the if_ fields are bool, while graba_bitacora,
        /// graba_transaccional, if_deposita_ticket and usa_cuadre_dia_act keep text. The two kinds
        /// are therefore read differently.
        /// </summary>
        public bool if_NecAutorizacion = false;
        public string Nombre_Banca = "";
        public int Minuto_Vence_Ticket = 0;
        public int max_pago_tss_00GN = 0;
        public int max_linea_x_ticket_00GN = 0;
        public int max_linea_gene_comb_00GN = 0;
        public string graba_bitacora_00GN = "";
        public string graba_transaccional_00GN = "";
        public bool if_conecta_hacienda_00GN = false;
        public bool if_v_conf_hacienda_00GN = false;
        /// <summary>
        /// Every other field in the class has an initializer, but this list does not. It stays null
        /// until assigned, and adding to it or looping over it before then throws
        /// NullReferenceException.
        /// </summary>
        public List<string> LGrupoLot_NoVentaLocal;
        public string sever_00GN = "";
        public string datebase_00GN = "";
        public string if_deposita_ticket_00GN = "";
        public string ident_prog_00GN = "";
        /// <summary>
        /// The recharge limits are decimals and the other counts here are ints, all zero on a new
        /// instance.
        /// </summary>
        public decimal min_recarga_00GN = 0;
        public decimal max_recarga_00GN = 0;
        public decimal max_recarga_xdia_00GN = 0;
        public int max_gastos_sin_apro_00GN = 0;
        public string usa_cuadre_dia_act_00GN = "";
        public int tiempo_agencia_pasarela_00GN = 0;
    }

    /// <summary>
    /// A consortium that this one works with (01GN): its approval server and the station and
    /// credentials used there.
    /// </summary>
    public class ty_EGlobales_01GN
    {
        public string consorcio_a_01GN = "";
        public string descr_01GN = "";
        public int gbanca_a_01GN = 0;
        public string estacion_a_01GN = "";
        public string sec_ticket_01GN = "";
        public string sec_pago_01GN = "";
        /// <summary>
        /// max_apago_seg, gbanca_a and c_aprobar_puerto are the only ints in 01GN; every other 01GN
        /// field is text that starts empty.
        /// </summary>
        public int max_apago_seg_01GN = 0;
        public string grupo_c_numero_01GN = "";
        public string necesita_de_01GN = "";
        public string aprobar_p_url_01GN = "";
        public string consorcio_alla_01GN = "";
        public string usuario_a_01GN = "";
        public string password_a_01GN = "";
        public string key_a_01GN = "";
        public string cert_file_name_01GN = "";
        public string tiene_Num_Gana_a_01GN = "";
        public string c_aprobar_ip_01GN = "";
        /// <summary>
        /// The approval endpoint is an IP, an int port and a URL. The port fields of ty_EReg0201_C,
        /// by contrast, are strings.
        /// </summary>
        public int c_aprobar_puerto_01GN = 0;
        public string c_aprobar_url_01GN = "";
    }

    /// <summary>
    /// Commission of a lottery group sold for another consortium (15GN).
    /// </summary>
    public class ty_EGlobales_15GN
    {
        public string consorcio_15GN = "";
        public string grupo_lot_15GN = "";
        public string sec_pago_15GN = "";
        /// <summary>
        /// por_comision is the only number in 15GN, a decimal starting at zero beside three text
        /// keys.
        /// </summary>
        public decimal por_comision_15GN = 0;
    }

    /// <summary>
    /// Sequences used by each kind of document (17GN).
    /// </summary>
    public class ty_EGlobales_17GN
    {
        /// <summary>
        /// Every 17GN field is a string. para_uso_de_resp and grupo_gasto sit among the sec_ fields
        /// but lack the sec_ prefix.
        /// </summary>
        public string sec_rec_bal_17GN = "";
        public string sec_ret_efec_17GN = "";
        public string sec_tck_web_17GN = "";
        public string sec_tck_local_17GN = "";
        public string sec_tras_mont_gano_17GN = "";
        public string sec_ps_local_17GN = "";
        public string sec_at_local_17GN = "";
        public string sec_apro_17GN = "";
        public string sec_rechazo_17GN = "";
        public string sec_reversa_17GN = "";
        public string sec_reci_cuadre_est_resp_17GN = "";
        public string sec_entre_cuadre_resp_17GN = "";
        public string sec_reci_cuadre_resp_17GN = "";
        public string sec_reci_efe_est_resp_17GN = "";
        public string sec_reci_efe_resp_est_17GN = "";
        public string sec_reci_efe_resp_resp_17GN = "";
        public string sec_entre_efe_est_resp_17GN = "";
        public string sec_entre_efe_resp_est_17GN = "";
        public string sec_entre_efe_resp_resp_17GN = "";
        public string para_uso_de_resp_17GN = "";
        public string grupo_gasto_17GN = "";
    }

    /// <summary>
    /// Consortium codes used for sale, lottery and service (19GN).
    /// </summary>
    public class ty_EGlobales_19GN
    {
        /// <summary>
        /// Three text codes, one for each use named in the summary, all empty until filled.
        /// </summary>
        public string consorcio_e_19GN = "";
        public string consorcio_l_19GN = "";
        public string consorcio_s_19GN = "";
    }
}
