/*
 * Parallels ty_EGrupoControlNumero for a 5 by 5 set of numbers: 25 num_ strings named by two
 * digits, each from 1 to 5, plus text dates and two decimal max values. Unlike that class, it has
 * no estacion, descripcion or GLoteria, and the two share no base type, so values move between
 * them by name.
 */
using System;

namespace TELVADEX
{
    public class ty_EGrupoControlNumeroBingo
    {
        public String tipo_jugada = "";
        public String grupo_c_numero = "";
        public String loteria = "";
        /// <summary>
        /// num_11 to num_15 is the first of five runs of five fields. The first digit steps from 1
        /// to 5 across runs, and the second digit steps from 1 to 5 within each run.
        /// </summary>
        public String num_11 = "";
        public String num_12 = "";
        public String num_13 = "";
        public String num_14 = "";
        public String num_15 = "";
        public String num_21 = "";
        public String num_22 = "";
        public String num_23 = "";
        public String num_24 = "";
        public String num_25 = "";
        public String num_31 = "";
        public String num_32 = "";
        public String num_33 = "";
        public String num_34 = "";
        public String num_35 = "";
        public String num_41 = "";
        public String num_42 = "";
        public String num_43 = "";
        public String num_44 = "";
        /// <summary>
        /// num_45 and num_51 are declared on this one line, and the num_5x run starts here.
        /// </summary>
        public String num_45 = "";public String num_51 = "";
        public String num_52 = "";
        public String num_53 = "";
        public String num_54 = "";
        public String num_55 = "";
        /// <summary>
        /// These are strings, so nothing here orders or validates the range.
        /// </summary>
        public String fecha_ini = "";
        public String fecha_fin = "";
        /// <summary>
        /// Both max values start at 0 and carry no bounds check here.
        /// </summary>
        public decimal gvalor_max = 0;
        public decimal lvalor_max = 0;
    }
}
