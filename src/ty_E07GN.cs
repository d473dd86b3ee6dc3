/*
 * Holds one zero-initialised integer and two empty-initialised string fields.
 */
namespace TELVADEX
{
    public class ty_EGlobales_07GN
    {

        public int n_linea_07GN = 0;
        public string grupo_lot_07GN = "";
        public string jugada_07GN = "";
    }
}
