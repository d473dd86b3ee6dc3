/*
 * Holds six string fields, including both aut_cod and cod_auto, all starting empty.
 */
namespace TELVADEX
{
    public class ty_ER_Trama
    {
        public string cod = "";
        public string msj = "";


        public string msj_prov = "";
        public string cod_prov = "";
        public string aut_cod = "";
        public string cod_auto = "";
    }
}
