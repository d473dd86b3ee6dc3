/*
 * Holds two strings, a date range and two decimal maximums, gvalor and lvalor, defaulting to
 * empty, 1900 and zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zla
    {

        public string grupo_c_numero_9000zla = "";
        public string loteria_9000zla = "";

        public DateTime fecha_ini_9000zla = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zla = new DateTime(1900, 1, 1);

        public decimal gvalor_max_9000zla = 0;
        public decimal lvalor_max_9000zla = 0;
    }
}
