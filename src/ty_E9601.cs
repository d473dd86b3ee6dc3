/*
 * Holds two string fields, one named activo, both starting empty.
 */
namespace TELVADEX
{
    public class ty_E9601
    {
        public string correo_Para_9601 =  "";
        public string activo =  "";
    }
}
