/*
 * Holds estacion, sec_ticket, doc_ticket and nlinea keys, loteria, five numero integers, a decimal
 * valor and gano, with no precio field.
 */
namespace TELVADEX
{
    public class ty_E9011q
    {

        public string estacion_9011q = "";
        public string sec_ticket_9011q = "";
        public string doc_ticket_9011q = "";
        public int nlinea_9011q = 0;
        public string loteria_9011q = "";
        public int numero_01_9011q = 0;
        public int numero_02_9011q = 0;
        public int numero_03_9011q = 0;
        public int numero_04_9011q = 0;
        public int numero_05_9011q = 0;
        public decimal valor_9011q = 0;
        public string gano_9011q = "";
    }
}
