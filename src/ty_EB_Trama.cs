/*
 * Holds three strings and a float balance starting at zero.
 */
namespace TELVADEX
{
    public class ty_EB_Trama
    {
        public string cod = "";
        public string msg = "";
        
        public string moneda = "";
        public float balance = 0;
    }
}
