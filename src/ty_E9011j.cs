/*
 * Holds keys estacion, sec_ticket, doc_ticket and nlinea, a loteria string, three numero integers,
 * valor and precio decimals and a gano string.
 */
namespace TELVADEX
{
    public class ty_E9011j
    {

        public string estacion_9011j = "";
        public string sec_ticket_9011j = "";
        public string doc_ticket_9011j = "";
        public int nlinea_9011j = 0;
        public string loteria_9011j = "";
        public int numero_01_9011j = 0;
        public int numero_02_9011j = 0;
        public int numero_03_9011j = 0;
        public decimal valor_9011j = 0;
        public decimal precio_9011j = 0;
        public string gano_9011j = "";
    }
}
