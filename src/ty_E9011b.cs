/*
 * Holds key strings, an integer nlinea, a 1900-defaulted date and text fields.
 */
using System;

namespace TELVADEX
{
    public class ty_E9011b
    {

        public string estacion_9011b = "";
        public string sec_ticket_9011b = "";
        public string doc_ticket_9011b = "";
        public int nlinea_9011b = 0;
        public string accion_9011b = "";
        /// <summary>
        /// Its suffix is 9011, without the b, so searching for _9011b misses it.
        /// </summary>
        public string borrar_por_9011 = "";
        public DateTime fecha_bor_9011b = new DateTime(1900, 1, 1);
        public string motivo_9011b = "";
    }
}
