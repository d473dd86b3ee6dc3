/*
 * Same layout as the h record: four keys, loteria, three numero integers, valor and precio
 * decimals, and gano, with empty or zero defaults.
 */
namespace TELVADEX
{
    public class ty_E9011i
    {

        public string estacion_9011i = "";
        public string sec_ticket_9011i = "";
        public string doc_ticket_9011i = "";
        public int nlinea_9011i = 0;
        public string loteria_9011i = "";
        public int numero_01_9011i = 0;
        public int numero_02_9011i = 0;
        public int numero_03_9011i = 0;
        public decimal valor_9011i = 0;
        public decimal precio_9011i = 0;
        public string gano_9011i = "";
    }
}
