/*
 * Holds three string values, each starting empty instead of null.
 */
namespace TELVADEX
{
    public class EW_Token
    {
        public string cod = "";
        public string token = "";
        public string expira_en = "";        
    }
}
