/*
 * Holds estacion, sec_ticket, doc_ticket and nlinea keys, loteria, seven numero integers from 01
 * to 07, a decimal valor and gano; every slot starts at 0.
 */
namespace TELVADEX
{
    public class ty_E9011s
    {

        public string estacion_9011s = "";
        public string sec_ticket_9011s = "";
        public string doc_ticket_9011s = "";
        public int nlinea_9011s = 0;
        public string loteria_9011s = "";
        public int numero_01_9011s = 0;
        public int numero_02_9011s = 0;
        public int numero_03_9011s = 0;
        public int numero_04_9011s = 0;
        public int numero_05_9011s = 0;
        public int numero_06_9011s = 0;
        public int numero_07_9011s = 0;
        public decimal valor_9011s = 0;
        public string gano_9011s = "";
    }
}
