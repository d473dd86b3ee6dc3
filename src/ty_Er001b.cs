/*
 * Holds one row of paired decimals, a _cantidad and a _gano for each of 68 stems, under compania,
 * maquina, fecha and loteria strings. The first 22 stems are letter codes, and the rest are
 * l-number pairs whose second number counts down. Nothing is computed here, so every pair is set
 * by whoever fills the row, and a new stem needs both halves added.
 */
using System;

namespace TELVADEX
{
    //FAR-Er001b = jugadas de juegos de LOTERIA (MONEDITAS REPORTE WR)
    public class ty_Er001b
    {
        public String compania_r001b = "";
        public String maquina_r001b = "";
        public String fecha_r001b = "";
        public String loteria_r001b = "";
        /// <summary>
        /// Both halves of every pair are decimal, including the _cantidad counts. The q stems come
        /// in p, s and t variants.
        /// </summary>
        public decimal qp_cantidad_r001b = 0;
        public decimal qp_gano_r001b = 0;
        public decimal qs_cantidad_r001b = 0;
        public decimal qs_gano_r001b = 0;
        public decimal qt_cantidad_r001b = 0;
        public decimal qt_gano_r001b = 0;
        /// <summary>
        /// pp, ps and pt come first, then pdp and pds, so the pd group has only p and s variants
        /// and no t.
        /// </summary>
        public decimal pp_cantidad_r001b = 0;
        public decimal pp_gano_r001b = 0;
        public decimal ps_cantidad_r001b = 0;
        public decimal ps_gano_r001b = 0;
        public decimal pt_cantidad_r001b = 0;
        public decimal pt_gano_r001b = 0;
        public decimal pdp_cantidad_r001b = 0;
        public decimal pdp_gano_r001b = 0;
        public decimal pds_cantidad_r001b = 0;
        public decimal pds_gano_r001b = 0;
        /// <summary>
        /// tp comes with ts12, ts13 and ts23, then the same four with td. The two-digit endings are
        /// fixed pairs drawn from 1, 2 and 3.
        /// </summary>
        public decimal tp_cantidad_r001b = 0;
        public decimal tp_gano_r001b = 0;
        public decimal ts12_cantidad_r001b = 0;
        public decimal ts12_gano_r001b = 0;
        public decimal ts13_cantidad_r001b = 0;
        public decimal ts13_gano_r001b = 0;
        public decimal ts23_cantidad_r001b = 0;
        public decimal ts23_gano_r001b = 0;
        public decimal tdp_cantidad_r001b = 0;
        public decimal tdp_gano_r001b = 0;
        public decimal tds12_cantidad_r001b = 0;
        public decimal tds12_gano_r001b = 0;
        public decimal tds13_cantidad_r001b = 0;
        public decimal tds13_gano_r001b = 0;
        public decimal tds23_cantidad_r001b = 0;
        public decimal tds23_gano_r001b = 0;
        /// <summary>
        /// p3c, p3d, p4c, p4d, cd and c finish the 22 letter stems. Here c_ is a stem, not the c_
        /// prefix used in ty_E9038.
        /// </summary>
        public decimal p3c_cantidad_r001b = 0;
        public decimal p3c_gano_r001b = 0;
        public decimal p3d_cantidad_r001b = 0;
        public decimal p3d_gano_r001b = 0;
        public decimal p4c_cantidad_r001b = 0;
        public decimal p4c_gano_r001b = 0;
        public decimal p4d_cantidad_r001b = 0;
        public decimal p4d_gano_r001b = 0;
        public decimal cd_cantidad_r001b = 0;
        public decimal cd_gano_r001b = 0;
        public decimal c_cantidad_r001b = 0;
        public decimal c_gano_r001b = 0;
        /// <summary>
        /// The l4 block runs its second number from 4 down to 1, giving four pairs. l5 to l8 follow
        /// the same rule, giving 5, 6, 7 and 8 pairs.
        /// </summary>
        public decimal l4_4_cantidad_r001b = 0;
        public decimal l4_4_gano_r001b = 0;
        public decimal l4_3_cantidad_r001b = 0;
        public decimal l4_3_gano_r001b = 0;
        public decimal l4_2_cantidad_r001b = 0;
        public decimal l4_2_gano_r001b = 0;
        public decimal l4_1_cantidad_r001b = 0;
        public decimal l4_1_gano_r001b = 0;
        public decimal l5_5_cantidad_r001b = 0;
        public decimal l5_5_gano_r001b = 0;
        public decimal l5_4_cantidad_r001b = 0;
        public decimal l5_4_gano_r001b = 0;
        public decimal l5_3_cantidad_r001b = 0;
        public decimal l5_3_gano_r001b = 0;
        public decimal l5_2_cantidad_r001b = 0;
        public decimal l5_2_gano_r001b = 0;
        public decimal l5_1_cantidad_r001b = 0;
        public decimal l5_1_gano_r001b = 0;
        public decimal l6_6_cantidad_r001b = 0;
        public decimal l6_6_gano_r001b = 0;
        public decimal l6_5_cantidad_r001b = 0;
        public decimal l6_5_gano_r001b = 0;
        public decimal l6_4_cantidad_r001b = 0;
        public decimal l6_4_gano_r001b = 0;
        public decimal l6_3_cantidad_r001b = 0;
        public decimal l6_3_gano_r001b = 0;
        public decimal l6_2_cantidad_r001b = 0;
        public decimal l6_2_gano_r001b = 0;
        public decimal l6_1_cantidad_r001b = 0;
        public decimal l6_1_gano_r001b = 0;
        public decimal l7_7_cantidad_r001b = 0;
        public decimal l7_7_gano_r001b = 0;
        public decimal l7_6_cantidad_r001b = 0;
        public decimal l7_6_gano_r001b = 0;
        public decimal l7_5_cantidad_r001b = 0;
        public decimal l7_5_gano_r001b = 0;
        public decimal l7_4_cantidad_r001b = 0;
        public decimal l7_4_gano_r001b = 0;
        public decimal l7_3_cantidad_r001b = 0;
        public decimal l7_3_gano_r001b = 0;
        public decimal l7_2_cantidad_r001b = 0;
        public decimal l7_2_gano_r001b = 0;
        public decimal l7_1_cantidad_r001b = 0;
        public decimal l7_1_gano_r001b = 0;
        public decimal l8_8_cantidad_r001b = 0;
        public decimal l8_8_gano_r001b = 0;
        public decimal l8_7_cantidad_r001b = 0;
        public decimal l8_7_gano_r001b = 0;
        public decimal l8_6_cantidad_r001b = 0;
        public decimal l8_6_gano_r001b = 0;
        public decimal l8_5_cantidad_r001b = 0;
        public decimal l8_5_gano_r001b = 0;
        public decimal l8_4_cantidad_r001b = 0;
        public decimal l8_4_gano_r001b = 0;
        public decimal l8_3_cantidad_r001b = 0;
        public decimal l8_3_gano_r001b = 0;
        public decimal l8_2_cantidad_r001b = 0;
        public decimal l8_2_gano_r001b = 0;
        public decimal l8_1_cantidad_r001b = 0;
        public decimal l8_1_gano_r001b = 0;
        /// <summary>
        /// l9 starts at 8, not 9, so it holds 8 pairs from 8 down to 1, like l8, and there is no
        /// l9_9.
        /// </summary>
        public decimal l9_8_cantidad_r001b = 0;
        public decimal l9_8_gano_r001b = 0;
        public decimal l9_7_cantidad_r001b = 0;
        public decimal l9_7_gano_r001b = 0;
        public decimal l9_6_cantidad_r001b = 0;
        public decimal l9_6_gano_r001b = 0;
        public decimal l9_5_cantidad_r001b = 0;
        public decimal l9_5_gano_r001b = 0;
        public decimal l9_4_cantidad_r001b = 0;
        public decimal l9_4_gano_r001b = 0;
        public decimal l9_3_cantidad_r001b = 0;
        public decimal l9_3_gano_r001b = 0;
        public decimal l9_2_cantidad_r001b = 0;
        public decimal l9_2_gano_r001b = 0;
        public decimal l9_1_cantidad_r001b = 0;
        public decimal l9_1_gano_r001b = 0;
        /// <summary>
        /// l10 also runs from 8 down to 1. That gives 22 letter stems plus 4+5+6+7+8+8+8 = 46
        /// numbered stems, or 68 pairs and 136 decimals in all.
        /// </summary>
        public decimal l10_8_cantidad_r001b = 0;
        public decimal l10_8_gano_r001b = 0;
        public decimal l10_7_cantidad_r001b = 0;
        public decimal l10_7_gano_r001b = 0;
        public decimal l10_6_cantidad_r001b = 0;
        public decimal l10_6_gano_r001b = 0;
        public decimal l10_5_cantidad_r001b = 0;
        public decimal l10_5_gano_r001b = 0;
        public decimal l10_4_cantidad_r001b = 0;
        public decimal l10_4_gano_r001b = 0;
        public decimal l10_3_cantidad_r001b = 0;
        public decimal l10_3_gano_r001b = 0;
        public decimal l10_2_cantidad_r001b = 0;
        public decimal l10_2_gano_r001b = 0;
        public decimal l10_1_cantidad_r001b = 0;
        public decimal l10_1_gano_r001b = 0;
    }
}
