/*
 * Holds two strings, a date range and one lvalor maximum; defaults are empty, 1900 and zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zld
    {

        public string estacion_9000zld = "";
        public string loteria_9000zld = "";

        public DateTime fecha_ini_9000zld = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zld = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000zld = 0;
    }
}
