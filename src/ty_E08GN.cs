/*
 * Holds two string fields, both starting as empty strings, not null.
 */
namespace TELVADEX
{
    public class ty_EGlobales_08GN
    {

        public string grupo_lot_08GN = "";
        public string no_puede_anulat_08GN = "";
    }
}
