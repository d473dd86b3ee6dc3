/*
 * Holds two strings, a date range whose ends both start at 1900, and gvalor and lvalor decimal
 * maximums starting at zero.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zma
    {

        public string grupo_c_numero_9000zma = "";
        public string loteria_9000zma = "";

        public DateTime fecha_ini_9000zma = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zma = new DateTime(1900, 1, 1);

        public decimal gvalor_max_9000zma = 0;
        public decimal lvalor_max_9000zma = 0;
    }
}
