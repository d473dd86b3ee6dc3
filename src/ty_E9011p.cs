/*
 * Holds the four key fields, loteria, four numero integers, a decimal valor and gano; unlike the o
 * record it has no precio field.
 */
namespace TELVADEX
{
    public class ty_E9011p
    {

        public string estacion_9011p = "";
        public string sec_ticket_9011p = "";
        public string doc_ticket_9011p = "";
        public int nlinea_9011p = 0;
        public string loteria_9011p = "";
        public int numero_01_9011p = 0;
        public int numero_02_9011p = 0;
        public int numero_03_9011p = 0;
        public int numero_04_9011p = 0;
        public decimal valor_9011p = 0;
        public string gano_9011p = "";

    }
}
