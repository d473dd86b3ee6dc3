/*
 * Holds the estacion, sec_ticket, doc_ticket and nlinea keys, loteria, three numero slots, decimal
 * valor and precio, and gano; unset numero slots read 0.
 */
namespace TELVADEX
{
    public class ty_E9011ga
    {

        public string estacion_9011ga = "";
        public string sec_ticket_9011ga = "";
        public string doc_ticket_9011ga = "";
        public int nlinea_9011ga = 0;
        public string loteria_9011ga = "";
        public int numero_01_9011ga = 0;
        public int numero_02_9011ga = 0;
        public int numero_03_9011ga = 0;
        public decimal valor_9011ga = 0;
        public decimal precio_9011ga = 0;
        public string gano_9011ga = "";
    }
}
