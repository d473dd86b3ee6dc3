/*
 * Holds estacion, sec_ticket, doc_ticket and nlinea keys, loteria, three numero slots defaulting
 * to 0, decimal valor and precio, and a gano string.
 */
namespace TELVADEX
{
    public class ty_E9011ka
    {

        public string estacion_9011ka = "";
        public string sec_ticket_9011ka = "";
        public string doc_ticket_9011ka = "";
        public int nlinea_9011ka = 0;
        public string loteria_9011ka = "";
        public int numero_01_9011ka = 0;
        public int numero_02_9011ka = 0;
        public int numero_03_9011ka = 0;
        public decimal valor_9011ka = 0;
        public decimal precio_9011ka = 0;
        public string gano_9011ka = "";
    }
}
