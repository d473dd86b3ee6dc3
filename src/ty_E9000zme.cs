/*
 * Holds two empty strings, two dates defaulting to 1900 and a single decimal lvalor maximum at
 * zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zme
    {

        public string estacion_9000zme = "";
        public string loteria_9000zme = "";

        public DateTime fecha_ini_9000zme = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zme = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000zme = 0;
    }
}
