/*
 * Holds the four key fields, loteria, three numero integers, decimal valor and precio, and gano;
 * strings start empty, numbers at zero.
 */
namespace TELVADEX
{
    public class ty_E9011m
    {

        public string estacion_9011m = "";
        public string sec_ticket_9011m = "";
        public string doc_ticket_9011m = "";
        public int nlinea_9011m = 0;
        public string loteria_9011m = "";
        public int numero_01_9011m = 0;
        public int numero_02_9011m = 0;
        public int numero_03_9011m = 0;
        public decimal valor_9011m = 0;
        public decimal precio_9011m = 0;
        public string gano_9011m = "";
    }
}
