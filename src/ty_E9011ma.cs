/*
 * Holds estacion, sec_ticket, doc_ticket and nlinea keys, loteria, four numero integers, decimal
 * valor and precio, and gano, with empty-string and zero defaults.
 */
namespace TELVADEX
{
    public class ty_E9011ma
    {

        public string estacion_9011ma = "";
        public string sec_ticket_9011ma = "";
        public string doc_ticket_9011ma = "";
        public int nlinea_9011ma = 0;
        public string loteria_9011ma = "";
        public int numero_01_9011ma = 0;
        public int numero_02_9011ma = 0;
        public int numero_03_9011ma = 0;
        public int numero_04_9011ma = 0;
        public decimal valor_9011ma = 0;
        public decimal precio_9011ma = 0;
        public string gano_9011ma = "";
    }
}
