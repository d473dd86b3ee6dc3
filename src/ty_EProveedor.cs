/*
 * Holds one provider's settings as public fields with defaults and no logic. The last two fields
 * carry the _9224p suffix of the product type; all others carry _9224a, apart from
 * servicio_9224aP.
 */
namespace TELVADEX
{
    /// <summary>
    /// A service-payment provider (9224a) with its product type (9224p).
    /// </summary>
    public class ty_EProveedor
    {
        public string proveedor_9224a = "";
        public string descr_9224a = "";
        public int orden_9224a = 0;
        public string secuencia_9224a = "";
        public string tipo_doc_9224a = "";
        public string usuario_9224a = "";
        public string passwd_9224a = "";
        public string key_api_9224a = "";
        public string api_account_9224a = "";
        /// <summary>
        /// valor_min and valor_max are decimals starting at zero, and the class does not check that
        /// an amount lies between them.
        /// </summary>
        public decimal valor_min_9224a = 0;
        public decimal valor_max_9224a = 0;
        public int seg_x_intervalo_9224a = 0;
        public int cant_Intento_9224a = 0;
        /// <summary>
        /// Two endpoints are kept, ip/port and ip_2/port_2, both with int ports, plus four URL
        /// strings further down.
        /// </summary>
        public string ip_9224a = "";
        public int port_9224a = 0;
        /// <summary>
        /// The nine cmd_ fields are text commands, held as given.
        /// </summary>
        public string cmd_pedir_9224a = "";
        public string cmd_confirmar_9224a = "";
        public string cmd_anular_9224a = "";
        public string cmd_balance_9224a = "";
        public string cmd_consultar_9224a = "";
        public string cmd_bcontrato_9224a = "";
        public string cmd_exitoso_9224a = "";
        public string cmd_paquetico_pedir_9224a = "";
        public string cmd_paquetico_consulta_9224a = "";
        public string carrier_id_9224a = "";
        public string contrato_fijo_9224a = "";
        public string trabaja_en_9224a = "";
        public int cant_num_9224a = 0;
        public string ip_2_9224a = "";
        public int port_2_9224a = 0;
        public string cargo_estacion_9224a = "";
        public string cargo_tipo_doc_9224a = "";
        public string servicio_9224aP = "";
        public string tipo_comision_9224a = "";
        public string prov_servicio_9224a = "";
        public int cant_dig_serial_9224a = 0;
        public string url_1_9224a = "";
        public string url_2_9224a = "";
        public string url_3_9224a = "";
        public string url_4_9224a = "";
        public int longitud_9224p = 0;
        public string tipo_9224p = "";
    }
}
