using System;

namespace TELVADEX
{
    //FAR-E0107 = MOSTRAR DATOS EN PANTALLA
    public class ty_E0107
    {
        /// <summary>
        /// A request record that carries the user, the password and the chosen option as plain
        /// strings.
        /// </summary>
        public String usuario_0107 = "";
        public String password_0107 = "";
        public String opcion_m_0107 = "";
    }
}
