/*
 * Holds four key fields, loteria, two numero integers, valor and precio decimals and gano,
 * matching the g record's layout.
 */
namespace TELVADEX
{
    public class ty_E9011k
    {

        public string estacion_9011k = "";
        public string sec_ticket_9011k = "";
        public string doc_ticket_9011k = "";
        public int nlinea_9011k = 0;
        public string loteria_9011k = "";
        public int numero_01_9011k = 0;
        public int numero_02_9011k = 0;
        public decimal valor_9011k = 0;
        public decimal precio_9011k = 0;
        public string gano_9011k = "";
    }
}
