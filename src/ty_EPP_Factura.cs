/*
 * Holds eight string fields, all starting empty; even total and pago values are text, so
 * arithmetic needs parsing first.
 */
namespace TELVADEX
{
    public class ty_EPP_Factura
    {
        public string fecha_fact = "";
        public string fecha_venc = "";

        public string ref_R = "";

        public string total = "";
        public string pago_min = "";
        public string pago_total = "";
        public string pago_reconex = "";
        public string pago_atraso = "";
    }
}
