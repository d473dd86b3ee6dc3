/*
 * Holds the estacion, sec_ticket, doc_ticket and nlinea keys, loteria, four numero slots starting
 * at 0, decimal valor and precio, and a gano string.
 */
namespace TELVADEX
{
    public class ty_E9011ha
    {

        public string estacion_9011ha = "";
        public string sec_ticket_9011ha = "";
        public string doc_ticket_9011ha = "";
        public int nlinea_9011ha = 0;
        public string loteria_9011ha = "";
        public int numero_01_9011ha = 0;
        public int numero_02_9011ha = 0;
        public int numero_03_9011ha = 0;
        public int numero_04_9011ha = 0;
        public decimal valor_9011ha = 0;
        public decimal precio_9011ha = 0;
        public string gano_9011ha = "";
    }
}
