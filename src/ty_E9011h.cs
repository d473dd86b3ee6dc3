/*
 * Holds four key fields, loteria, three integer numero slots, decimal valor and precio, and gano;
 * a slot never assigned reads the same as an assigned 0.
 */
namespace TELVADEX
{
    public class ty_E9011h
    {

        public string estacion_9011h = "";
        public string sec_ticket_9011h = "";
        public string doc_ticket_9011h = "";
        public int nlinea_9011h = 0;
        public string loteria_9011h = "";
        public int numero_01_9011h = 0;
        public int numero_02_9011h = 0;
        public int numero_03_9011h = 0;
        public decimal valor_9011h = 0;
        public decimal precio_9011h = 0;
        public string gano_9011h = "";
    }
}
