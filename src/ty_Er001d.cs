using System;

namespace TELVADEX
{
    //FAR-Er001d = DATOS PARA CALCULOS GENERALES CANT TICKET Y TOTAL VENDIDO
    public class ty_Er001d
    {
        /// <summary>
        /// The same totals as the result report, but with no lottery field, so each row covers
        /// every lottery of one station.
        /// </summary>
        public String compania_r001d = "";
        public String maquina_r001d = "";
        public String fecha_r001d = "";
        public String estacion_r001d = "";
        /// <summary>
        /// The ticket count is decimal, matching the result report.
        /// </summary>
        public decimal cant_ticket_r001d = 0;
        public decimal valot_ticket_r001d = 0;
        public decimal valor_ganaron_r001d = 0;
        public decimal beneficio_r001d = 0;
    }
}
