/*
 * Holds three string fields, each set to an empty string initially.
 */
namespace TELVADEX
{
    public class ty_E9007a
    {

        public string loteria_9007a = "";
        public string defecto_hora_cierre_9007a = "";
        public string descr_9007 = "";

    }
}
