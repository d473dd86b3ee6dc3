using System;

namespace TELVADEX
{
    //FAR-E0115 = PIDEN LISTADOS DE TABLAS Y CAMPOS
    public class ty_E0115
    {
        /// <summary>
        /// Same user and password pair, with the document type that selects which list is returned.
        /// </summary>
        public String usuario_0115 = "";
        public String password_0115 = "";
        public String tipo_doc_0115 = "";
    }
}
