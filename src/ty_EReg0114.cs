/*
 * Holds usuario, grupo_banca, descr_9001 and Acceso strings, all starting empty.
 */
using System;

namespace TELVADEX
{
    //FAR-EReg0114 = tabla FARGlobal0114
    public class ty_EReg0114
    {
        public String usuario_0114 = "";
        public String grupo_banca_0114 = "";
        public String descr_9001 = "";
        public String Acceso = "";
    }
}
