/*
 * Holds one record of string, integer and decimal settings as public fields; strings start empty
 * and numbers start at zero, with no validation.
 */
namespace TELVADEX
{
    public class ty_EGrupoLot
    {

        public string grupo_9007b = "";
        public string descr_9007b = "";
        public string descr_corta_9007b = "";
        public string statu_9007b = "";
        /// <summary>
        /// Defaults to 0, so records left unset all share the same orden value.
        /// </summary>
        public int orden_9007b = 0;
        public string color_9007b = "";
        public int empieza_en_9007b = 0;
        public string repite_num_9007b = "";
        public int boleto_apuesta_9007b = 0;
        public int sorteo_max_sec_9007b = 0;
        public string grupo_imp_9007b = "";

        public string tipo_jugada_esp_9007b = "";

        public string aprobar_ip_9007b = "";
        public int aprobar_puerto_9007b = 0;
        public string aprobar_url_9007b = "";

        public string consorcio_a_9007b = "";
        public string dig_num_gana_9007b = "";

        public int intervalo_9007b = 0;
        public int jp_cant_x_ticket_9007b = 0;
        /// <summary>
        /// This field and jp_v_min_gratis are decimal, so amounts such as 0.50 keep their exact
        /// digits.
        /// </summary>
        public decimal jp_v_min_9007b = 0;
        public decimal jp_v_min_gratis_9007b = 0;

        public int seg_desp_premio_9007b = 0;

        public string sec_pago_9007b = "";
    }
}
