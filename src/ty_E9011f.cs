/*
 * Holds the shared estacion, sec_ticket, doc_ticket and nlinea keys, a loteria string, integer
 * quiniela and cantidad, a decimal valor and gano.
 */
namespace TELVADEX
{
    public class ty_E9011f
    {

        public string estacion_9011f = "";
        public string sec_ticket_9011f = "";
        public string doc_ticket_9011f = "";
        public int nlinea_9011f = 0;
        public string loteria_9011f = "";
        public int quiniela_9011f = 0;
        public int cantidad_9011f = 0;
        public decimal valor_9011f = 0;
        public string gano_9011f = "";
    }
}
