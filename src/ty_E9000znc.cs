/*
 * Holds one string, a date range defaulting to 1900 at both ends, and gvalor and lvalor maximums.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000znc
    {

        public string loteria_9000znc = "";

        public DateTime fecha_ini_9000znc = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000znc = new DateTime(1900, 1, 1);

        public decimal gvalor_max_9000znc = 0;
        public decimal lvalor_max_9000znc = 0;
    }
}
