/*
 * Holds compania, sistema, usuario and estacion strings with Acceso and descr_9005, all starting
 * empty.
 */
using System;

namespace TELVADEX
{
    public class ty_EReg0121
    {
        public String compania_0121 = "";
        public String sistema_0121 = "";
        public String usuario_0121 = "";
        public String estacion_0121 = "";
        public String Acceso = "";
        public String descr_9005 = "";
    }
}
