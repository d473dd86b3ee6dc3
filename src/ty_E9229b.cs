/*
 * Holds string fields, an integer tipo and three dates: fecha plus a fecha_ini to fecha_fin range,
 * each date defaulting to 1 January 1900.
 */
using System;

namespace TELVADEX
{
    public class ty_E9229b
    {

        public string evento_9229b = "";
        public string nombre_9229b = "";
        public DateTime fecha_9229b = new DateTime(1900, 1, 1);
        public string lugar_9229b = "";
        public int tipo_9229b = 0;
        public string comentario_9229b = "";
        public string url_9229b = "";

        public DateTime fecha_ini_9229b = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9229b = new DateTime(1900, 1, 1);
    }
}
