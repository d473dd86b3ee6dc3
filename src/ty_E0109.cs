using System;

namespace TELVADEX
{
    //FAR-E0109 = ENVIAR DATOS AL MODULO PARA QUE SEAN ANALIZADOS
    public class ty_E0109
    {
        /// <summary>
        /// Same shape as the display request, but the option field is opcion_a instead of opcion_m.
        /// </summary>
        public String usuario_0109 = "";
        public String password_0109 = "";
        public String opcion_a_0109 = "";
    }
}
