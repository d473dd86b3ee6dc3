/*
 * Holds two strings, a date range starting at 1900 on both ends, and one zero lvalor maximum.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zmd
    {

        public string estacion_9000zmd = "";
        public string loteria_9000zmd = "";

        public DateTime fecha_ini_9000zmd = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zmd = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000zmd = 0;
    }
}
