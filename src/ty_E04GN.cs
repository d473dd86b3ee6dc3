/*
 * Holds two string fields, each initialised to an empty string.
 */
namespace TELVADEX
{
    public class ty_EGlobales_04GN
    {

        public string grupo_04GN = "";
        public string statu_04GN = "";
    }
}
