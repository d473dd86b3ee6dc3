/*
 * Holds one log record as two mirrored halves, peti_ and repuesta_, each with a tipo, fecha,
 * serial and contenido, plus a long response time.
 */
using System;

namespace TELVADEX
{
    //FAR-E9411 = tabla LOG SMS
    public class E_Reg9411
    {
        public String serial_9411 = "";
        public String peti_tipo_9411 = "";
        public DateTime peti_fecha_9411 = new DateTime(1900, 1, 1);
        public String peti_serial_9411 = "";
        public String peti_contenido_9411 = "";
        public String repuesta_tipo_9411 = "";
        public DateTime repuesta_fecha_9411 = new DateTime(1900, 1, 1);
        public String repuesta_serial_9411 = "";
        public String repuesta_contenido_9411 = "";
        /// <summary>
        /// Nothing here derives this from the two dates, so whoever fills the record must set it.
        /// </summary>
        public long tiempo_respuesta_9411 = 0;
    }
}
