/*
 * Holds four string fields, including a password, each starting empty.
 */
namespace TELVADEX
{
    public class ty_E0111
    {

        public string sistema_0111 = "";
        public string usuario_0111 = "";
        public string password_0111 = "";
        public string almacen_0111 = "";
    }
}
