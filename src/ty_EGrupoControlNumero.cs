/*
 * Describes one control group for a tipo_jugada with four number strings, a date range as text and
 * two decimal max values.
 */
using System;

namespace TELVADEX
{
    public class ty_EGrupoControlNumero
    {
        public String tipo_jugada = "";
        public String grupo_c_numero = "";
        public String estacion = "";
        public String descripcion = "";
        public String loteria = "";
        /// <summary>
        /// The four numbers are separate strings, not an array, so each one is set and read by
        /// name.
        /// </summary>
        public String num_01 = "";
        public String num_02 = "";
        public String num_03 = "";
        public String num_04 = "";
        /// <summary>
        /// The dates are plain strings, so nothing here parses them or checks that fecha_ini
        /// precedes fecha_fin.
        /// </summary>
        public String fecha_ini = "";
        public String fecha_fin = "";
        public decimal gvalor_max = 0;
        public decimal lvalor_max = 0;
        /// <summary>
        /// GLoteria is separate from loteria, and nothing here keeps the two in step.
        /// </summary>
        public String GLoteria = "";
    }
}
