/*
 * Holds five string fields, each empty until a caller assigns it.
 */
namespace TELVADEX
{
    public class ty_EPP_Cliente
    {
        public string nombre = "";
        public string apellidos = "";
        public string direccion = "";
        public string provincia = "";
        public string localidad = "";
    }
}
