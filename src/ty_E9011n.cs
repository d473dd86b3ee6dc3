/*
 * Holds the four key fields, loteria, four numero slots, decimal valor and precio, and gano; an
 * unassigned slot reads 0, like an assigned zero.
 */
namespace TELVADEX
{
    public class ty_E9011n
    {

        public string estacion_9011n = "";
        public string sec_ticket_9011n = "";
        public string doc_ticket_9011n = "";
        public int nlinea_9011n = 0;
        public string loteria_9011n = "";
        public int numero_01_9011n = 0;
        public int numero_02_9011n = 0;
        public int numero_03_9011n = 0;
        public int numero_04_9011n = 0;
        public decimal valor_9011n = 0;
        public decimal precio_9011n = 0;
        public string gano_9011n = "";
    }
}
