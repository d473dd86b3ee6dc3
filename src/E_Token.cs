/*
 * Holds string settings, two dates, a long and a decimal, starting empty, at zero or at 1900.
 */
using System;

namespace TELVADEX
{
    public class E_Token
    {
        public string prov_servicio_9500d = "";
        public string usuario_9500d = "";
        public string password = "";
        public string key_9500d = "";
        public string url_1_9500d = "";
        public DateTime fecha = new DateTime(1900, 1, 1);
        /// <summary>
        /// The 1900 default is earlier than any current date.
        /// </summary>
        public DateTime fecha_vence = new DateTime(1900, 1, 1);
        public string token = "";
        public long sorteo_billete_P = 0;
        public decimal precio_billete_P = 0;
    }
}
