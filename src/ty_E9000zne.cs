/*
 * Holds two strings, two 1900 dates bounding a range and a zero-initialised decimal lvalor
 * maximum.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zne
    {

        public string estacion_9000zne = "";
        public string loteria_9000zne = "";

        public DateTime fecha_ini_9000zne = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zne = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000zne = 0;
    }
}
