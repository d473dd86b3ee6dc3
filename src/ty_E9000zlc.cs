/*
 * Holds one string, a date range and gvalor and lvalor maximums, defaulting to empty, 1900 and
 * zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zlc
    {

        public string loteria_9000zlc = "";

        public DateTime fecha_ini_9000zlc = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zlc = new DateTime(1900, 1, 1);

        public decimal gvalor_max_9000zlc = 0;
        public decimal lvalor_max_9000zlc = 0;
    }
}
