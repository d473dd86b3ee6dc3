/*
 * Holds two string fields that start empty rather than null.
 */
namespace TELVADEX
{
    public class ty_E0017
    {

        public string grupo_sec_0017 = "";
        public string secuencia_0017 = "";
    }
}
