/*
 * Holds three string fields that a caller fills; each starts empty.
 */
namespace TELVADEX
{
    public class ty_EGlobales_02GN
    {

        public string inicio_serial_02GN = "";
        public string consorcio_a_02GN = "";
        public string statu_02GN = "";
    }
}
