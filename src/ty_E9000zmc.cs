/*
 * Holds one string, a start and end date both defaulting to 1900, and two zero decimal maximums.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zmc
    {

        public string loteria_9000zmc = "";

        public DateTime fecha_ini_9000zmc = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zmc = new DateTime(1900, 1, 1);

        public decimal gvalor_max_9000zmc = 0;
        public decimal lvalor_max_9000zmc = 0;
    }
}
