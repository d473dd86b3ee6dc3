/*
 * Holds the four key fields, a loteria string, six numero integers from 01 to 06, a decimal valor
 * and gano, without a precio field.
 */
namespace TELVADEX
{
    public class ty_E9011r
    {

        public string estacion_9011r = "";
        public string sec_ticket_9011r = "";
        public string doc_ticket_9011r = "";
        public int nlinea_9011r = 0;
        public string loteria_9011r = "";
        public int numero_01_9011r = 0;
        public int numero_02_9011r = 0;
        public int numero_03_9011r = 0;
        public int numero_04_9011r = 0;
        public int numero_05_9011r = 0;
        public int numero_06_9011r = 0;
        public decimal valor_9011r = 0;
        public string gano_9011r = "";
    }
}
