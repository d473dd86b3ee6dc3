/*
 * Holds two strings, a 1900-defaulted date range and one decimal lvalor maximum starting at zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000znd
    {

        public string estacion_9000znd = "";
        public string loteria_9000znd = "";

        public DateTime fecha_ini_9000znd = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000znd = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000znd = 0;
    }
}
