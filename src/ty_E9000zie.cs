/*
 * Holds two strings, four integers, a start and end date and one decimal maximum, starting empty,
 * at zero or at 1900.
 */
using System;

namespace TELVADEX
{
    public class ty_E9000zie
    {

        public string estacion_9000zie = "";
        public string loteria_9000zie = "";

        public int num_01_9000zie = 0;
        public int num_02_9000zie = 0;
        public int num_03_9000zie = 0;
        public int num_04_9000zie = 0;

        public DateTime fecha_ini_9000zie = new DateTime(1900, 1, 1);
        public DateTime fecha_fin_9000zie = new DateTime(1900, 1, 1);

        public decimal lvalor_max_9000zie = 0;
    }
}
