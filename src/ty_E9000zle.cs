/*
 * Holds two strings, a date range and a single lvalor maximum, defaulting to empty, 1900 and zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zle
    {

        public string estacion_9000zle = "";
        public string loteria_9000zle = "";

        public DateTime fecha_ini_9000zle = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zle = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000zle = 0;
    }
}
