/*
 * Carries a usuario and a tipo_msg string, both starting empty.
 */
using System;

namespace TELVADEX
{
    public class ty_E0119
    {
        public String usuario_0119 = "";
        public String tipo_msg_0119 = "";
    }
}
