/*
 * Holds four leading strings, decimal paga fields grouped under quini, pale, pd, tri, td, p3c and
 * p3d names, nine cantidad and valor decimal pairs, an integer and five slinea strings, all with
 * empty or zero defaults.
 */
namespace TELVADEX
{
    public class ty_Ereg_rpnl10201
    {

        public string estacion_t_01_10201 = "";
        /// <summary>
        /// Held as a string, not a DateTime, so comparisons are textual: "9/1" sorts after "10/1".
        /// </summary>
        public string fecha_10201 = "";
        public string loteria_10201 = "";
        public string tipo_jugada = "";

        public decimal paga_quini_1p_9008 = 0;
        public decimal paga_quini_2p_9008 = 0;
        public decimal paga_quini_3p_9008 = 0;

        /// <summary>
        /// Three fields cover every pair drawn from 1, 2 and 3, digits ascending, so the pair 3 and
        /// 1 is paga_pale_13.
        /// </summary>
        public decimal paga_pale_12_9008 = 0;
        public decimal paga_pale_13_9008 = 0;
        public decimal paga_pale_23_9008 = 0;


        public decimal paga_pd_9008 = 0;
        public decimal paga_pd_2do_9008 = 0;

        public decimal paga_tri_9008 = 0;
        public decimal paga_tri_2do_12_9008 = 0;
        public decimal paga_tri_2do_13_9008 = 0;
        public decimal paga_tri_2do_23_9008 = 0;
        public decimal paga_tri_1N_9008 = 0;

        public decimal paga_td_9008 = 0;
        public decimal paga_td_2do_12_9008 = 0;
        public decimal paga_td_2do_13_9008 = 0;
        public decimal paga_td_2do_23_9008 = 0;
        public decimal paga_td_1N_9008 = 0;

        public decimal paga_p3c_9008 = 0;
        public decimal paga_p3c_2N_9008 = 0;
        public decimal paga_p3c_1N_9008 = 0;

        public decimal paga_p3d_9008 = 0;
        public decimal paga_p3d_2N_9008 = 0;
        public decimal paga_p3d_1N_9008 = 0;

        /// <summary>
        /// Each cantidad is a decimal like its valor partner, so totals share one numeric type and
        /// need no cast when combined.
        /// </summary>
        public decimal q_cantidad_10201 = 0;
        public decimal q_valor_10201 = 0;
        public decimal p_cantidad_10201 = 0;
        public decimal p_valor_10201 = 0;

        public decimal pd_cantidad_10201 = 0;
        public decimal pd_valor_10201 = 0;

        public decimal t_cantidad_10201 = 0;
        public decimal t_valor_10201 = 0;

        public decimal td_cantidad_10201 = 0;
        public decimal td_valor_10201 = 0;

        public decimal p3c_cantidad_10201 = 0;
        public decimal p3c_valor_10201 = 0;

        public decimal p3d_cantidad_10201 = 0;
        public decimal p3d_valor_10201 = 0;

        public decimal cd_cantidad_10201 = 0;
        public decimal cd_valor_10201 = 0;

        public decimal c_cantidad_10201 = 0;
        public decimal c_valor_10201 = 0;

        /// <summary>
        /// An integer starting at 0 beside five slinea strings; its r002y suffix differs from the
        /// 10201 suffix used around it.
        /// </summary>
        public int nlinea_r002y = 0;
        public string slinea_01_10201 = "";
        public string slinea_02_10201 = "";
        public string slinea_03_10201 = "";
        public string slinea_04_10201 = "";
        public string slinea_05_10201 = "";

        public string descr_9007 = "";
    }
}
