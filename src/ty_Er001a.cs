/*
 * Holds one row with compania, maquina, fecha, loteria and estacion strings and four decimal
 * totals. Nothing here computes one total from another.
 */
using System;

namespace TELVADEX
{
    //FAR-Er001a = DATOS PARA GENERA REPORTES PARA RESULTADOS
    public class ty_Er001a
    {
        public String compania_r001a = "";
        public String maquina_r001a = "";
        public String fecha_r001a = "";
        public String loteria_r001a = "";
        public String estacion_r001a = "";
        /// <summary>
        /// cant_ticket is a decimal, not an integer type, so reading it into an int needs a cast.
        /// </summary>
        public decimal cant_ticket_r001a = 0;
        public decimal valot_ticket_r001a = 0;
        public decimal valor_ganaron_r001a = 0;
        public decimal beneficio_r001a = 0;
    }
}
