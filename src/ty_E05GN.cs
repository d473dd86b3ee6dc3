/*
 * Holds four string fields, all empty by default, with no validation.
 */
namespace TELVADEX
{
    public class ty_EGlobales_05GN
    {

        public string grupo_lot_05GN = "";
        public string jugada_05GN = "";
        public string codigo_05GN = "";

        public string statu_05GN = "";
    }
}
