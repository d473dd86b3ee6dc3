/*
 * Holds two strings and six decimal fields, three of them porci_para_acu ones suffixed bm, bc and
 * bi, all starting at zero.
 */
namespace TELVADEX
{
    public class ty_E9008i
    {

        public string grupo_9008i = "";
        public string statu_9008i = "";
        public decimal acumulado_ini_9008i = 0;
        public decimal porci_para_acu_bm_9008i = 0;
        public decimal porci_para_acu_bc_9008i = 0;
        public decimal porci_para_acu_bi_9008i = 0;
        public decimal acumulado_act_9008i = 0;
        public decimal venta_sorteo_ant_9008i = 0;
    }
}
