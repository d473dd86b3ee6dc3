/*
 * Holds two strings, a fecha_ini to fecha_fin range and two decimal maximums; an unset range has
 * both ends at 1900.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zna
    {

        public string grupo_c_numero_9000zna = "";
        public string loteria_9000zna = "";

        public DateTime fecha_ini_9000zna = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zna = new DateTime(1900, 1, 1);

        public decimal gvalor_max_9000zna = 0;
        public decimal lvalor_max_9000zna = 0;
    }
}
