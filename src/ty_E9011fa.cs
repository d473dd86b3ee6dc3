/*
 * Holds estacion, sec_ticket, doc_ticket and nlinea keys, a loteria string, two integer numbers,
 * decimal valor and precio, and gano.
 */
namespace TELVADEX
{
    public class ty_E9011fa
    {

        public string estacion_9011fa = "";
        public string sec_ticket_9011fa = "";
        public string doc_ticket_9011fa = "";
        public int nlinea_9011fa = 0;
        public string loteria_9011fa = "";
        public int numero_01_9011fa = 0;
        public int numero_02_9011fa = 0;
        public decimal valor_9011fa = 0;
        public decimal precio_9011fa = 0;
        public string gano_9011fa = "";
    }
}
