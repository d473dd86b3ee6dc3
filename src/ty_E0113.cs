/*
 * Holds four string fields, one a password, all starting empty.
 */
namespace TELVADEX
{
    public class ty_E0113
    {
        public string sistema_0113 = "";
        public string usuario_0113 = "";
        public string password_0113 = "";
        public string sec_doc_0113 = "";
    }
}
