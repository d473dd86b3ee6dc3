/*
 * Like the fa record: four keys, loteria, two numero slots starting at 0, decimal valor and
 * precio, and a gano string.
 */
namespace TELVADEX
{
    public class ty_E9011g
    {

        public string estacion_9011g = "";
        public string sec_ticket_9011g = "";
        public string doc_ticket_9011g = "";
        public int nlinea_9011g = 0;
        public string loteria_9011g = "";
        public int numero_01_9011g = 0;
        public int numero_02_9011g = 0;
        public decimal valor_9011g = 0;
        public decimal precio_9011g = 0;
        public string gano_9011g = "";
    }
}
