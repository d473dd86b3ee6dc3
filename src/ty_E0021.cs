/*
 * Holds two string fields, both empty until a caller assigns them.
 */
namespace TELVADEX
{
    public class ty_E0021
    {

        public string grupo_tipo_0021 = "";
        public string tipo_doc_0021 = "";
    }
}
