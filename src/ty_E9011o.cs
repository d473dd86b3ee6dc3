/*
 * Holds estacion, sec_ticket, doc_ticket and nlinea keys, a loteria string, four numero integers,
 * decimal valor and precio, and a gano string.
 */
namespace TELVADEX
{
    public class ty_E9011o
    {

        public string estacion_9011o = "";
        public string sec_ticket_9011o = "";
        public string doc_ticket_9011o = "";
        public int nlinea_9011o = 0;
        public string loteria_9011o = "";
        public int numero_01_9011o = 0;
        public int numero_02_9011o = 0;
        public int numero_03_9011o = 0;
        public int numero_04_9011o = 0;
        public decimal valor_9011o = 0;
        public decimal precio_9011o = 0;
        public string gano_9011o = "";
    }
}
