/*
 * Groups fixed command codes held as short strings, plus a default date; callers read the codes,
 * and nothing here validates or changes them.
 */
using System;

namespace TELVADEX
{
    public class E_Conf
    {

        public DateTime fecha_D = new DateTime(2000, 01, 01);
        public string fecha_Esp = "";

        public string cmd_pedir = "01";
        public string cmd_confirmar = "02";
        public string cmd_anular = "03";
        public string cmd_balance = "04";
        public string cmd_Consultar = "05";
         
        //otros
        public string cmd_BContrato = "50";
        public string cmd_PaqueticoPedir_MIDAS = "77";
        public string cmd_PaqueticoConsulta_MIDAS = "78";
        public string cmd_PaqueticoPedir_UTD = "87";
        public string cmd_PaqueticoConsulta_UTD = "88";
        /// <summary>
        /// Unlike the two-digit codes above, this one is four letters long.
        /// </summary>
        public string cmd_BStatu = "CSPS";
        public string cmd_exitoso = "00";
    }
}
