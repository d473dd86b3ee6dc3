/*
 * Computes and stores lottery sales data through OleDb. It also keeps per-client discount
 * settings, finds tickets to void or pay, and reads winning numbers. Most queries open a
 * short-lived connection from MyConnectionString_01 and pass MyCompania as the first positional
 * parameter. lee_NumGana_O_BD instead uses the connection string it is given. The commission total
 * works in two steps: lee_reg9023a_Det fills the rates, then each product reader supplies a base
 * amount that is multiplied by its rate. The discount settings flow from
 * Lee_Conf_Descuento_Cliente into Pasa_DeL_R9201a, which picks one group's row. Failures come back
 * as return values (-1, null, false, an empty list or a coded message) rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Sockets;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// This must be set before any method runs. Every query here except lee_NumGana_O_BD opens
        /// its connection from it.
        /// </summary>
        /// <summary>
        /// These are the search terms passed with the error text to busca_combinacion_string_and to
        /// decide whether a failed fill is worth retrying.
        /// </summary>


        public decimal lee_total_comision_rifero
                                         (string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
                                          bool ii_Work_900, int ii_MyGBanca)
        {
            string lsSql = "";
            // Holds the per-product rates that lee_reg9023a_Det writes through its ref arguments.
            // Every multiplication below reads its rate from this object.
            ty_EComision_Rifero lRer = new ty_EComision_Rifero();

            // Each reader below writes its product's total into one of these. The returned value
            // is built only from the lm_com_* amounts times their rates, so these totals do not
            // enter the result.
            decimal lm_total_jq = 0;
            decimal lm_total_jp = 0;
            decimal lm_total_jtr = 0;
            decimal lm_total_jtd = 0;
            decimal lm_total_td = 0;
            decimal lm_total_p3c = 0;
            decimal lm_total_p3cd = 0;
            decimal lm_total_p4c = 0;
            decimal lm_total_p4cd = 0;
            decimal lm_total_comb = 0;
            decimal lm_total_p6 = 0;
            decimal lm_total_cc = 0;
            decimal lm_total_mp = 0;
            decimal lm_total_dp = 0;
            decimal lm_total_mdp = 0;
            decimal lm_total_tp = 0;
            decimal lm_total_mtp = 0;
            decimal lm_total_9p = 0;
            decimal lm_total_jq_e = 0;
            decimal lm_total_jp_e = 0;
            decimal lm_total_jtd_e = 0;
            decimal lm_total_jt_e = 0;
            decimal lm_total_std_e = 0;
            decimal lm_total_p3c_e = 0;
            decimal lm_total_p3cd_e = 0;
            decimal lm_total_p4c_e = 0;
            decimal lm_total_p4cd_e = 0;

            // Base commission amounts, one per product, written back by the matching reader. Each
            // one is multiplied by that product's rate from lRer.
            decimal lm_com_q = 0;
            decimal lm_com_p = 0;
            decimal lm_com_ptr = 0;
            decimal lm_com_td = 0;
            decimal lm_com_te = 0;
            decimal lm_com_p3c = 0;
            decimal lm_com_p3d = 0;
            decimal lm_com_p4c = 0;
            decimal lm_com_p4d = 0;
            decimal lm_com_combinado = 0;
            decimal lm_com_p6 = 0;
            decimal lm_com_cc = 0;
            decimal lm_com_mp = 0;
            decimal lm_com_dp = 0;
            decimal lm_com_mdp = 0;
            decimal lm_com_tp = 0;
            decimal lm_com_mtp = 0;
            decimal lm_com_9p = 0;
            decimal lm_com_q_e = 0;
            decimal lm_com_p_e = 0;
            decimal lm_com_pt_e = 0;
            decimal lm_com_t_e = 0;
            decimal lm_com_std_e = 0;
            decimal lm_com_p3c_e = 0;
            decimal lm_com_p3d_e = 0;
            decimal lm_com_p4c_e = 0;
            decimal lm_com_p4d_e = 0;

            // Rate-weighted commission per product. Each stays 0 unless its reader returns true,
            // so a product whose reader fails adds nothing to the total instead of aborting the
            // whole calculation.
            decimal lm_total_com_q = 0;
            decimal lm_total_com_p = 0;
            decimal lm_total_com_td = 0;
            decimal lm_total_com_te = 0;
            decimal lm_total_com_ptr = 0;
            decimal lm_total_com_std_e = 0;
            decimal lm_total_com_pt_e = 0;
            decimal lm_total_com_p3c = 0;
            decimal lm_total_com_p3d = 0;
            decimal lm_total_com_p4c = 0;
            decimal lm_total_com_p4d = 0;
            decimal lm_total_com_q_e = 0;
            decimal lm_total_com_p_e = 0;
            decimal lm_total_com_t_e = 0;
            decimal lm_total_com_p3c_e = 0;
            decimal lm_total_com_p3d_e = 0;
            decimal lm_total_com_p4c_e = 0;
            decimal lm_total_com_p4d_e = 0;

            decimal lm_total_com_combinado = 0;

            decimal lm_total_com_p6 = 0;
            decimal lm_total_com_cc = 0;
            decimal lm_total_com_mp = 0;
            decimal lm_total_com_dp = 0;
            decimal lm_total_com_mdp = 0;
            decimal lm_total_com_tp = 0;
            decimal lm_total_com_mtp = 0;
            decimal lm_total_com_9p = 0;

            // Running result. It is only returned after every reader has run; on an exception the
            // method returns -1 instead.
            decimal lm_total_com = 0;
            try
            {
                // Rates are looked up for the station and the start date only; the end date plays
                // no part in them. The arguments are positional ref fields, so their order must
                // match lee_reg9023a_Det's parameter list exactly. Its return value is not
                // checked; the products below use whatever these fields hold once it returns.
                lee_reg9023a_Det(ii_Estacion, ii_Fecha_Ini, ref lRer.p_rifero_quiniela_9003, ref lRer.p_rifero_pale_9003,
                                                            ref lRer.p_rifero_tripleta_9003, ref lRer.p_rifero_td_9003,
                                                            ref lRer.p_rifero_p3c_9003, ref lRer.p_rifero_p3d_9003,
                                                            ref lRer.p_rifero_p4c_9003, ref lRer.p_rifero_p4d_9003,
                                                            ref lRer.p_rifero_combinado_9003, ref lRer.p_rifero_pd_9003,
                                                            ref lRer.p_rifero_L04_9003, ref lRer.p_rifero_L05_9003,
                                                            ref lRer.p_rifero_L06_9003, ref lRer.p_rifero_L07_9003,
                                                            ref lRer.p_rifero_L08_9003, ref lRer.p_rifero_s6_9003,
                                                            ref lRer.p_rifero_cc_9003, ref lRer.p_rifero_jp_9003,
                                                            ref lRer.p_rifero_qe_9003, ref lRer.p_rifero_pe_9003,
                                                            ref lRer.p_rifero_pde_9003, ref lRer.p_rifero_te_9003,
                                                            ref lRer.p_rifero_tde_9003,
                                                            ref lRer.p_rifero_be_9003, ref lRer.p_rifero_se_9003,
                                                            ref lRer.p_rifero_bm_9003, ref lRer.p_rifero_bc_9003,
                                                            ref lRer.p_rifero_bi_9003);

                // Quiniela
                if (lee_quiniela_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Work_900, 
                                                               ref lm_total_jq, ref lm_com_q,
                                                               ii_MyGBanca))
                {
                    // The reader receives both dates formatted as "yyyy/MM/dd HH:mm:ss", where "/"
                    // is replaced by the current culture's date separator. Worked example: if it
                    // reports lm_com_q = 1000 and p_rifero_quiniela_9003 holds 0.05, the Quiniela
                    // share becomes 50.
                    lm_total_com_q = lm_com_q * lRer.p_rifero_quiniela_9003;
                }
                // Pale
                if (lee_pale_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                            ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                            ii_Work_900, 
                                                            ref lm_total_jp, ref lm_com_p,
                                                            ii_MyGBanca))
                {
                    // Same pattern for Pale: the base amount from lee_pale_jugada_total_Res is
                    // scaled by the pale rate only when the reader returns true.
                    lm_total_com_p = lm_com_p * lRer.p_rifero_pale_9003;
                }
                //Puesto
                if (lee_pd_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                            ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                            ii_Work_900, 
                                                            ref lm_total_jtr, ref lm_com_ptr,
                                                            ii_MyGBanca))
                {
                    // The variable names do not line up here. lee_pd_jugada_total_Res writes into
                    // lm_total_jtr and lm_com_ptr, and that amount is scaled by p_rifero_pd_9003.
                    // The pairing rests only on the argument positions.
                    lm_total_com_ptr = lm_com_ptr * lRer.p_rifero_pd_9003;
                }
                // Tripleta
                if (lee_tripleta_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Work_900, 
                                                               ref lm_total_jtd, ref lm_com_td,
                                                               ii_MyGBanca))
                {
                    // The Tripleta reader fills lm_total_jtd and lm_com_td, and the amount is
                    // scaled by the tripleta rate. lm_total_td belongs to the next block, so the
                    // similar names must not be swapped.
                    lm_total_com_td = lm_com_td * lRer.p_rifero_tripleta_9003;
                }
                //Tri-dos (Terminal/Centena)
                if (lee_td_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900, 
                                                               ref lm_total_td, ref lm_com_te,
                                                               ii_MyGBanca))
                {
                    // lee_td_jugada_total_Res writes into lm_com_te, and that amount is multiplied
                    // by p_rifero_td_9003. The result goes into lm_total_com_te, which the final
                    // sum adds as one term.
                    lm_total_com_te = lm_com_te * lRer.p_rifero_td_9003;
                }
                //Pick 3/Centena
                if (lee_p3c_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900, 
                                                               ref lm_total_p3c, ref lm_com_p3c,
                                                               ii_MyGBanca))
                {
                    // Pick 3/Centena: the base amount in lm_com_p3c is scaled by
                    // p_rifero_p3c_9003.
                    lm_total_com_p3c = lm_com_p3c * lRer.p_rifero_p3c_9003;
                }
                //Pick 3/Todo
                if (lee_p3d_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900, 
                                                               ref lm_total_p3cd, ref lm_com_p3d,
                                                              ii_MyGBanca))
                {
                    lm_total_com_p3d = lm_com_p3d * lRer.p_rifero_p3d_9003;
                }
                //Pick 4/Centena
                if (lee_p4c_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_p4c, ref lm_com_p4c,
                                                               ii_MyGBanca))
                {
                    // Pick 4/Centena: the lm_com_p4c amount is scaled by p_rifero_p4c_9003.
                    lm_total_com_p4c = lm_com_p4c * lRer.p_rifero_p4c_9003;
                }
                //Pick 4/Todo
                if (lee_p4d_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_p4cd, ref lm_com_p4d,
                                                              ii_MyGBanca))
                {
                    lm_total_com_p4d = lm_com_p4d * lRer.p_rifero_p4d_9003;
                }
                //Combinado
                if (lee_combinado_jugada_total(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Work_900, 
                                                               ref lm_total_comb, ref lm_com_combinado,
                                                               ii_MyGBanca))
                {
                    // Combinado uses lee_combinado_jugada_total, which has no _Res suffix but
                    // takes the same argument shape. Its amount is scaled by
                    // p_rifero_combinado_9003.
                    lm_total_com_combinado = lm_com_combinado * lRer.p_rifero_combinado_9003;
                }
                // L04
                if (lee_L04_jugada_total(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Work_900, 
                                                               ref lm_total_p6, ref lm_com_p6,
                                                               ii_MyGBanca))
                {
                    // The L04 result is stored in the *_p6 variables. Variable names in the L04 to
                    // CC blocks do not match the product names, so follow the reader and the rate
                    // field when changing them.
                    lm_total_com_p6 = lm_com_p6 * lRer.p_rifero_L04_9003;
                }
                // L05
                if (lee_L05_jugada_total(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_cc, ref lm_com_cc,
                                                              ii_MyGBanca))
                {
                    // The L05 result goes into the *_cc variables, not into the CC block's
                    // variables further down, and it is scaled by p_rifero_L05_9003.
                    lm_total_com_cc = lm_com_cc * lRer.p_rifero_L05_9003;
                }
                // L06
                if (lee_L06_jugada_total(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_mp, ref lm_com_mp,
                                                              ii_MyGBanca))
                {
                    // The L06 result is stored in the *_mp variables and scaled by
                    // p_rifero_L06_9003.
                    lm_total_com_mp = lm_com_mp * lRer.p_rifero_L06_9003;
                }
                // L07
                if (lee_L07_jugada_total(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_dp, ref lm_com_dp,
                                                              ii_MyGBanca))
                {
                    // The L07 result is stored in the *_dp variables and scaled by
                    // p_rifero_L07_9003.
                    lm_total_com_dp = lm_com_dp * lRer.p_rifero_L07_9003;
                }
                // L08
                if (lee_L08_jugada_total(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_mdp, ref lm_com_mdp,
                                                              ii_MyGBanca))
                {
                    // The L08 result is stored in the *_mdp variables and scaled by
                    // p_rifero_L08_9003.
                    lm_total_com_mdp = lm_com_mdp * lRer.p_rifero_L08_9003;
                }
                //S6
                if (lee_s6_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_tp, ref lm_com_tp,
                                                              ii_MyGBanca))
                {
                    // The S6 reader writes into the *_tp variables, and the amount is scaled by
                    // p_rifero_s6_9003.
                    lm_total_com_tp = lm_com_tp * lRer.p_rifero_s6_9003;
                }
                //CC
                if (lee_cc_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_mtp, ref lm_com_mtp,
                                                              ii_MyGBanca))
                {
                    // The CC reader writes into the *_mtp variables and is scaled by
                    // p_rifero_cc_9003. The *_cc variables belong to L05.
                    lm_total_com_mtp = lm_com_mtp * lRer.p_rifero_cc_9003;
                }
                // JP
                if (lee_jp_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Work_900, 
                                                               ref lm_total_9p, ref lm_com_9p,
                                                              ii_MyGBanca))
                {
                    // The JP reader writes into the *_9p variables, and the amount is scaled by
                    // p_rifero_jp_9003.
                    lm_total_com_9p = lm_com_9p * lRer.p_rifero_jp_9003;
                }
                //Quiniela - Especial
                if (lee_q_e_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_jq_e, ref lm_com_q_e,
                                                              ii_MyGBanca))
                {
                    // The Especial readers follow. Each has its own rate field; Quiniela Especial
                    // uses p_rifero_qe_9003.
                    lm_total_com_q_e = lm_com_q_e * lRer.p_rifero_qe_9003;
                }
                // Pale - Especial
                if (lee_p_e_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_jp_e, ref lm_com_p_e,
                                                              ii_MyGBanca))
                {
                    // Pale Especial: lm_com_p_e is scaled by p_rifero_pe_9003.
                    lm_total_com_p_e = lm_com_p_e * lRer.p_rifero_pe_9003;
                }
                //Puesto - Especial
                if (lee_pd_e_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900, 
                                                               ref lm_total_jtd_e, ref lm_com_pt_e,
                                                              ii_MyGBanca))
                {
                    // Puesto Especial: lee_pd_e_jugada_total_Res writes lm_total_jtd_e and
                    // lm_com_pt_e, and the amount is scaled by p_rifero_pde_9003.
                    lm_total_com_pt_e = lm_com_pt_e * lRer.p_rifero_pde_9003;
                }
                // Tripleta - Especial
                if (lee_t_e_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_jt_e, ref lm_com_t_e,
                                                              ii_MyGBanca))
                {
                    // Tripleta Especial: lm_com_t_e is scaled by p_rifero_te_9003.
                    lm_total_com_t_e = lm_com_t_e * lRer.p_rifero_te_9003;
                }
                //Tri-dos (Terminal/Centena) - Especial
                if (lee_td_e_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_std_e, ref lm_com_std_e,
                                                              ii_MyGBanca))
                {
                    // Tri-dos Especial writes into the *_std_e variables and is scaled by
                    // p_rifero_tde_9003.
                    lm_total_com_std_e = lm_com_std_e * lRer.p_rifero_tde_9003;
                }
                //Pick 3/Centena - Especial
                if (lee_b_e_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Work_900, 
                                                               ref lm_total_p3c_e, ref lm_com_p3c_e,
                                                              ii_MyGBanca))
                {
                    // Pick 3/Centena Especial is read by lee_b_e_jugada_total_Res and scaled by
                    // p_rifero_be_9003.
                    lm_total_com_p3c_e = lm_com_p3c_e * lRer.p_rifero_be_9003;
                }
                //Pick 3/Todo - Especial
                if (lee_bm_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_p3cd_e, ref lm_com_p3d_e,
                                                              ii_MyGBanca))
                {
                    lm_total_com_p3d_e = lm_com_p3d_e * lRer.p_rifero_bm_9003;
                }
                //Pick 4/Centena - Especial
                if (lee_bc_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900,
                                                               ref lm_total_p4c_e, ref lm_com_p4c_e,
                                                              ii_MyGBanca))
                {
                    // Pick 4/Centena Especial is read by lee_bc_jugada_total_Res and scaled by
                    // p_rifero_bc_9003.
                    lm_total_com_p4c_e = lm_com_p4c_e * lRer.p_rifero_bc_9003;
                }
                //Pick 4/Todo - Especial
                if (lee_bi_jugada_total_Res(ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"),
                                                               ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"), 
                                                               ii_Work_900, 
                                                               ref lm_total_p4cd_e, ref lm_com_p4d_e,
                                                              ii_MyGBanca))
                {
                    lm_total_com_p4d_e = lm_com_p4d_e * lRer.p_rifero_bi_9003;
                }

                //---->>> Total de comisiones
                lm_total_com = lm_total_com_q + lm_total_com_p + lm_total_com_td + lm_total_com_te + lm_total_com_p3c +
                               lm_total_com_p3d + lm_total_com_p4c + lm_total_com_p4d + lm_total_com_combinado +
                               lm_total_com_ptr + lm_total_com_p6 + lm_total_com_cc + lm_total_com_mp +
                               lm_total_com_dp + lm_total_com_mdp + lm_total_com_tp + lm_total_com_mtp +
                               lm_total_com_9p + lm_total_com_q_e + lm_total_com_p_e + lm_total_com_pt_e +
                               lm_total_com_t_e + lm_total_com_std_e + lm_total_com_p3c_e + lm_total_com_p3d_e +
                               lm_total_com_p4c_e + lm_total_com_p4d_e;

                // The sum above adds all 27 rate-weighted amounts, one for each reader call.
                // Adding a product means adding a reader call, a rate field in lee_reg9023a_Det
                // and a term in this sum; a term left out of the sum silently drops that product
                // from the total.
                return lm_total_com;
            }
            catch (Exception e)
            {
                // Any exception, from lee_reg9023a_Det or from any reader, discards the partial
                // sums and returns -1.
                return -1;
            }

        }

        //====================================================================================
        //=======>>>> Inserta la configuracion de descuento por cliente ======================
        //====================================================================================
        public string Inserta_Descuento_Cliente(E_reg9201a ii_reg9201a, string ii_usuario, string ii_mode)
        {
            // lActualizo is reset but never read. Success is signalled only by the empty-string
            // return.
            bool lActualizo = false;
            string lsMsg = "";
            long ll_RowsAffected = 0;
            string lsSql = "";
            // The mode picks the stored procedure. Only the exact, case-sensitive value "a"
            // selects I9201a; any other value, including null, selects U9201a.
            string lsTabla = "I9201a";
            if (ii_mode == "a") lsTabla = "I9201a"; else lsTabla = "U9201a";

            try
            {
                // The connection is disposed when this using block ends, on every return path
                // inside it.
                using (OleDbConnection cm_adoConn = new OleDbConnection(MyConnectionString_01))
                {
                    cm_adoConn.Open();
                    // The command is enlisted in the transaction, so the procedure's writes are
                    // only kept after Commit.
                    OleDbTransaction cm_Trans = cm_adoConn.BeginTransaction();
                    OleDbCommand cm_Command = cm_adoConn.CreateCommand();
                    cm_Command.Transaction = cm_Trans;

                    try
                    { 
                        // OleDb parameters are positional, so this array's order must match the
                        // stored procedure's parameter list. There are 33 values: company, client,
                        // group, status, 28 discount rates and the user.
                        object[] loValores = { MyCompania,
                                               ii_reg9201a.cliente_9201a,
                                               ii_reg9201a.grupo_lot_9201a,
                                               ii_reg9201a.statu_9201a,
                                               ii_reg9201a.p_desc_quiniela_9201a,
                                               ii_reg9201a.p_desc_pale_9201a,
                                               ii_reg9201a.p_desc_tripleta_9201a,
                                               ii_reg9201a.p_desc_td_9201a,
                                               ii_reg9201a.p_desc_p3c_9201a,
                                               ii_reg9201a.p_desc_p3d_9201a,
                                               ii_reg9201a.p_desc_p4c_9201a,
                                               ii_reg9201a.p_desc_p4d_9201a,
                                               ii_reg9201a.p_desc_combinado_9201a,
                                               ii_reg9201a.p_desc_pd_9201a,
                                               ii_reg9201a.p_desc_L04_9201a,
                                               ii_reg9201a.p_desc_L05_9201a,
                                               ii_reg9201a.p_desc_L06_9201a,
                                               ii_reg9201a.p_desc_L07_9201a,
                                               ii_reg9201a.p_desc_L08_9201a,
                                               ii_reg9201a.p_desc_s6_9201a,
                                               ii_reg9201a.p_desc_cc_9201a,
                                               ii_reg9201a.p_desc_jp_9201a,
                                               ii_reg9201a.p_desc_q_e_9201a,
                                               ii_reg9201a.p_desc_p_e_9201a,
                                               ii_reg9201a.p_desc_pd_e_9201a,
                                               ii_reg9201a.p_desc_t_e_9201a,
                                               ii_reg9201a.p_desc_td_e_9201a,
                                               ii_reg9201a.p_desc_b_e_9201a,
                                               ii_reg9201a.p_desc_s_e_9201a,
                                               ii_reg9201a.p_desc_bm_9201a,
                                               ii_reg9201a.p_desc_bc_9201a,
                                               ii_reg9201a.p_desc_bi_9201a,
                                               ii_usuario };

                        // One "?" is generated per value, so the placeholder count always equals
                        // loValores.Length. Example: with 33 values the text is "EXEC I9201a ?, ?,
                        // …" with 33 markers.
                        lsSql = "EXEC " + lsTabla + " " + string.Join(", ", Enumerable.Repeat("?", loValores.Length));

                        ll_RowsAffected = 0;
                        lActualizo = false;

                        cm_Command.CommandText = lsSql;
                        // Each value is bound in array order, and a null becomes an empty string
                        // instead of being left unbound.
                        foreach (object loValor in loValores)
                            cm_Command.Parameters.AddWithValue("?", loValor ?? "");
                        try
                        {
                            // The affected-row count is stored but does not decide the outcome.
                            // Any run without an exception is committed.
                            ll_RowsAffected = cm_Command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // Rollback is wrapped in its own try, so a failed rollback cannot
                            // replace the original error, which is the one returned.
                            try
                            {
                                cm_Trans.Rollback();
                            }
                            catch (Exception e) { }

                            // The database error text goes through Borra_Char_Esp before it is
                            // returned, and callers treat any non-empty string as failure.
                            lsMsg = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return lsMsg;
                        }

                        // Commit runs only after ExecuteNonQuery succeeds. An empty string is the
                        // sole success result.
                        cm_Trans.Commit(); // Fin Transaction
                        return "";
                    }
                    catch (Exception e) 
                    {
                        // Reached when something fails after the transaction began but outside the
                        // execute step. It rolls back and falls through to the fixed message at
                        // the end.
                        try
                        {
                            cm_Trans.Rollback();
                        }
                        catch (Exception x) { }
                    };
                }
            }
            catch (Exception e)
            {
                // Catches failures to open the connection or begin the transaction, returning the
                // cleaned exception message.
                lsMsg = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                return lsMsg;
            }

            // Reached only when the inner catch swallowed an error, and it returns this coded
            // message unchanged.
            lsMsg = "@01#MSG#No Actualizo La Conf. Descuento Cliente%";
            return lsMsg;
        }


        //======================================================================================
        //===>>> Lee nombre cliente  ============================================
        //======================================================================================
        public string Lee_Nombre_Cliente(string ii_Cliente)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string lsSql = "";
            string lsNombre = "";
            // The table name comes from Lee_DTName. Columns are read by name, so the table name
            // does not affect the lookup.
            DataTable dt01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cm_adoConn = new OleDbConnection(MyConnectionString_01))
                {
                    cm_adoConn.Open();
                    // The company and client are passed as positional parameters, bound in the
                    // order of the "?" markers.
                    lsSql = " select nombre_9201 from reg9201 " +
                            " where compania_9201 = ? and " +
                            " cliente_9201 = ?";

                    OleDbCommand cm_select = cm_adoConn.CreateCommand();
                    cm_select.CommandText = lsSql;
                    // A null company or client is sent as an empty string.
                    cm_select.Parameters.AddWithValue("?", MyCompania ?? "");
                    cm_select.Parameters.AddWithValue("?", ii_Cliente ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm_select;
                    da.Fill(dt01);

                    long ll_RowsAffected = dt01.Rows.Count;
                    if (ll_RowsAffected <= 0)
                    {
                        // No matching client returns this coded message instead of a name. Callers
                        // must tell it apart from a real name.
                        return "@01#LUS#No Pudo Leer Cliente%";
                    }

                    // Only the first row is used, and the name is trimmed.
                    lsNombre = dt01.Rows[0]["nombre_9201"].ToString().Trim();

                }
            }
            catch
            {
            }

            // On any exception the catch is empty and lsNombre is still "", so an error returns an
            // empty string rather than the not-found message.
            return lsNombre;
        }


        //======================================================================================
        //===>>> Lee configuracion de porcentaje de descuento por cliente
        //======================================================================================
        public List<E_reg9201a> Lee_Conf_Descuento_Cliente(string ii_Cliente, string ii_Grupo_Lot)
        {
            string lsSql = "";
            DataTable dt01 = new DataTable(Lee_DTName("DT01"));
            long ll_RowsDtle = 0;

            // Both arguments must be non-null. The trim runs before the try, so a null argument
            // throws to the caller instead of producing an empty list.
            ii_Cliente = ii_Cliente.ToString().Trim();
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();

            List<E_reg9201a> lLE_reg9201a = new List<E_reg9201a>();
            E_reg9201a lE_reg9201a = new E_reg9201a();

            // The stored procedure receives company, client and group in this order as positional
            // parameters.
            lsSql = "exec LConf_PDesc_Cliente ?, ?, ?";

            try
            {
                // The connection only lives for the fill. Rows are mapped after it closes, from
                // the disconnected DataTable.
                using (OleDbConnection cm_adoConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cm_adoConn.Open();
                        OleDbCommand cm_select = cm_adoConn.CreateCommand();
                        cm_select.CommandText = lsSql;
                        cm_select.Parameters.AddWithValue("?", MyCompania ?? "");
                        cm_select.Parameters.AddWithValue("?", ii_Cliente);
                        cm_select.Parameters.AddWithValue("?", ii_Grupo_Lot);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cm_select;
                        da.Fill(dt01);

                        ll_RowsDtle = dt01.Rows.Count;
                        // An empty result and a failed query both produce a new empty list, so
                        // callers cannot tell them apart.
                        if (ll_RowsDtle <= 0)
                        {
                            return new List<E_reg9201a>();
                        }
                    }
                    catch (Exception err)
                    {
                        return new List<E_reg9201a>();
                    }
                }

                // Lee la DataTable
                try
                {
                    // Each row gets its own new E_reg9201a. Reusing one instance would make every
                    // list entry point to the same object holding the last row's values.
                    for (int li_Ind = 0; li_Ind < ll_RowsDtle; li_Ind++)
                    {
                        // Instancia nuevo objeto
                        lE_reg9201a = new E_reg9201a();

                        // The client is copied from the argument, not from the row, so every entry
                        // carries the trimmed client code that was passed in.
                        lE_reg9201a.cliente_9201a = ii_Cliente;
                        // The group is upper-cased and trimmed. Pasa_DeL_R9201a compares it with
                        // ==, so its argument must be upper-case to match.
                        lE_reg9201a.grupo_lot_9201a = dt01.Rows[li_Ind]["grupo_lot_9201a"].ToString().ToUpper().Trim();
                        // These direct (decimal) casts unbox the column values. A DBNull or a
                        // non-decimal column type throws, which ends the loop and makes the method
                        // return an empty list.
                        lE_reg9201a.p_desc_quiniela_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_quiniela_9201a"];
                        lE_reg9201a.p_desc_pale_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_pale_9201a"];
                        lE_reg9201a.p_desc_tripleta_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_tripleta_9201a"];
                        lE_reg9201a.p_desc_td_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_td_9201a"];
                        lE_reg9201a.p_desc_p3c_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_p3c_9201a"];
                        lE_reg9201a.p_desc_p3d_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_p3d_9201a"];
                        lE_reg9201a.p_desc_p4c_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_p4c_9201a"];
                        lE_reg9201a.p_desc_p4d_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_p4d_9201a"];
                        lE_reg9201a.p_desc_combinado_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_combinado_9201a"];
                        lE_reg9201a.p_desc_pd_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_pd_9201a"];
                        lE_reg9201a.p_desc_L04_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_L04_9201a"];
                        lE_reg9201a.p_desc_L05_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_L05_9201a"];
                        lE_reg9201a.p_desc_L06_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_L06_9201a"];
                        lE_reg9201a.p_desc_L07_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_L07_9201a"];
                        lE_reg9201a.p_desc_L08_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_L08_9201a"];
                        lE_reg9201a.p_desc_s6_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_s6_9201a"];
                        lE_reg9201a.p_desc_cc_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_cc_9201a"];
                        lE_reg9201a.p_desc_jp_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_jp_9201a"];
                        lE_reg9201a.p_desc_q_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_q_e_9201a"];
                        lE_reg9201a.p_desc_p_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_p_e_9201a"];
                        lE_reg9201a.p_desc_pd_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_pd_e_9201a"];
                        lE_reg9201a.p_desc_t_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_t_e_9201a"];
                        lE_reg9201a.p_desc_td_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_td_e_9201a"];
                        lE_reg9201a.p_desc_b_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_b_e_9201a"];
                        lE_reg9201a.p_desc_s_e_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_s_e_9201a"];
                        lE_reg9201a.p_desc_bm_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_bm_9201a"];
                        lE_reg9201a.p_desc_bc_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_bc_9201a"];
                        lE_reg9201a.p_desc_bi_9201a = (decimal)dt01.Rows[li_Ind]["p_desc_bi_9201a"];

                        // The entry is added only after all 28 rates are set, so a failing row
                        // never enters the list.
                        lLE_reg9201a.Add(lE_reg9201a);
                    }

                    // The list is returned only when every row mapped without error. A failure on
                    // any row discards the rows already mapped.
                    return lLE_reg9201a;
                }
                catch (Exception err)
                {
                }
            }
            catch (Exception e)
            {
            }
            // Reached after any mapping exception; the result is an empty list, never a partial
            // one.
            return new List<E_reg9201a>();
        }

        //======================================================================================
        //===>>> Pasa Columnas de R9201a 
        //======================================================================================
        public E_reg9201a Pasa_DeL_R9201a(string ii_Grupo_Lot, List<E_reg9201a> ii_LE_reg9201a)
        {
            // This local instance is never returned; a no-match or an error returns a separate new
            // E_reg9201a.
            E_reg9201a lE_reg9201a = new E_reg9201a();

            try
            {
                // A linear search that returns the list's own element, so changes the caller makes
                // to it also show up in the list.
                foreach (E_reg9201a Reg in ii_LE_reg9201a)
                {
                    // An exact, case-sensitive comparison. For lists from
                    // Lee_Conf_Descuento_Cliente, pass the group in upper case without padding.
                    if (Reg.grupo_lot_9201a == ii_Grupo_Lot)
                        return Reg;
                }
            }
            catch (Exception err)
            {
            }
            // No match, or a null list (which throws in foreach and is caught), yields a default
            // E_reg9201a rather than null.
            return new E_reg9201a();
        }


        //=============================================================================
        //=======>>>> Busca el ticket a anular y devuelve la fecha para anular  =======
        //=============================================================================
        public bool Lee_ticket_ParaAnular_9014_Esp(string ii_Estacion, string ii_Secuencia,
                                                    string ii_Documento, ref DateTime rr_fecha_act)
        {
            // The date is preset to 1900-01-01, so every false return leaves this value in the ref
            // argument.
            rr_fecha_act = new DateTime(1900, 01, 01);
            string lsSql = "";
            DataTable dt01 = new DataTable(Lee_DTName("DT01"));
            // The document number is left-padded with zeros to 12 characters: "123" becomes
            // "000000000123", and longer values stay unchanged. A null document throws here,
            // before the try.
            string lsDocumento = ii_Documento.PadLeft(12, '0');

            try
            {
                using (OleDbConnection cm_adoConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cm_adoConn.Open();

                        // The stored procedure takes company, station, sequence and the padded
                        // document, in that order.
                        lsSql = "exec LTicket_Anular ?, ?, ?, ?";

                        OleDbCommand cm_select = cm_adoConn.CreateCommand();
                        cm_select.CommandText = lsSql;
                        cm_select.Parameters.AddWithValue("?", MyCompania ?? "");
                        cm_select.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        cm_select.Parameters.AddWithValue("?", ii_Secuencia ?? "");
                        cm_select.Parameters.AddWithValue("?", lsDocumento);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cm_select;
                        da.Fill(dt01);

                        long ll_RowsAffected = dt01.Rows.Count;
                        // No matching ticket returns false and leaves the 1900 date in place.
                        if (ll_RowsAffected <= 0)
                        {
                            return false;
                        }

                        // Only the first row's fecha_act_9014 is read. The cast unboxes, so a
                        // DBNull throws and the method returns false.
                        rr_fecha_act = (DateTime)dt01.Rows[0]["fecha_act_9014"];

                        return true;

                    }
                    catch (Exception err)
                    {
                        // Query or cast errors return false. The preset date stays unless the cast
                        // itself had already succeeded.
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }

        }

        //=============================================================================
        //=======>>>> LEE VALORES DE T9013a PARA PAGO  =======
        //=============================================================================
        public bool Lee_serial_pago_9013a(string ii_serial_local, ref string[] rr_Ticket_9013a)
        {
            string lsSql = "";
            string lsSufijo = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + lsSufijo);
            // A fresh four-slot array replaces whatever the caller passed, with every slot set to
            // "", so a false return still leaves a usable array.
            rr_Ticket_9013a = new string[4];
            rr_Ticket_9013a[0] = "";
            rr_Ticket_9013a[1] = "";
            rr_Ticket_9013a[2] = "";
            rr_Ticket_9013a[3] = "";

            try
            {
                using (OleDbConnection cm_adoConn = new OleDbConnection(MyConnectionString_01))
                {
                    // The connection is closed before the rows are read. The filled DataTable does
                    // not need it.
                    cm_adoConn.Open();

                    lsSql = " exec L9013a ?, ?";

                    OleDbCommand cm_select = cm_adoConn.CreateCommand();
                    cm_select.CommandText = lsSql;
                    cm_select.Parameters.AddWithValue("?", MyCompania ?? "");
                    cm_select.Parameters.AddWithValue("?", ii_serial_local ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm_select;
                    da.Fill(dt01);
                }

                // No row for the serial returns false with all four slots still empty.
                long ll_RowsAffected = dt01.Rows.Count;
                if (ll_RowsAffected <= 0)
                {
                    return false;
                }

                // The loop returns on its first pass, so only row 0 is ever copied.
                for (int li_Ind = 0; li_Ind < ll_RowsAffected; li_Ind++)
                {
                    // Slot order is serial, station, ticket sequence, ticket document. Callers
                    // index the array by these positions.
                    rr_Ticket_9013a[0] = dt01.Rows[li_Ind]["serial_a_9013a"].ToString().Trim();
                    rr_Ticket_9013a[1] = dt01.Rows[li_Ind]["estacion_a_9013a"].ToString().Trim();
                    rr_Ticket_9013a[2] = dt01.Rows[li_Ind]["sec_ticket_a_9013a"].ToString().Trim();
                    rr_Ticket_9013a[3] = dt01.Rows[li_Ind]["doc_ticket_a_9013a"].ToString().Trim();

                    return true;
                }
            }
            catch (Exception e)
            {
                // An exception, such as a missing column, returns false, but slots already written
                // keep their values.
                return false;
            }

            return false;
        }

        //======================================
        //===>>> Lee el Premio/Numero Ganador del sorteo en la B.D indicada
        //======================================
        public ty_EPremio lee_NumGana_O_BD(string ii_Grupo_Lot, int ii_sorteo, string ii_ConnectionString_01_OtroConsorcio)
        {
            Lib_BELRELOR lib = new Lib_BELRELOR();

            string lsSql = "";
            string lsSufijo = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + lsSufijo);

            try
            {
                // All access in this method goes through this connection.
                using (OleDbConnection cm_adoConn = new OleDbConnection(ii_ConnectionString_01_OtroConsorcio))
                {
                    cm_adoConn.Open();

                    // The procedure takes company, group and draw number as positional parameters;
                    // the draw is bound as an int.
                    lsSql = " exec LNumGanadoresXLotSorteo ?, ?, ?";

                    OleDbCommand cm_select = cm_adoConn.CreateCommand();
                    cm_select.CommandText = lsSql;
                    cm_select.Parameters.AddWithValue("?", MyCompania ?? "");
                    cm_select.Parameters.AddWithValue("?", ii_Grupo_Lot ?? "");
                    cm_select.Parameters.AddWithValue("?", ii_sorteo);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm_select;

                    // RetryFill becomes true only after a fill succeeds, and that ends the loop.
                    // Retries follow each other immediately, with no pause.
                    bool RetryFill = false;
                    int Intentos = 0;
                    do
                    {
                        try
                        {
                            // Fill runs again on each retry through the same adapter and table.
                            da.Fill(dt01);
                            RetryFill = true;
                        }
                        catch (Exception ex)
                        {
                            string error = ex.Message;
                            // The error text, SLock and SDeadLock are passed together to
                            // busca_combinacion_string_and. Its result decides whether this
                            // failure is retried.
                            string[] lsParBusqueda = { error, SLock, SDeadLock };
                            // The check runs before the increment. Intentos reaches 51 after 51
                            // retried failures, so a 52nd failure returns null: at most 52
                            // attempts. A false from busca_combinacion_string_and returns null at
                            // once.
                            if (Intentos > 50 || !lib.busca_combinacion_string_and(lsParBusqueda))
                            {
                                return null;
                            }
                            else Intentos++;
                        }
                    } while (!RetryFill);
                }

                // A successful fill with no rows also returns null, so callers see the same result
                // for no data and for an error.
                long ll_RowsAffected = dt01.Rows.Count;
                if (ll_RowsAffected <= 0)
                {
                    return null;
                }

                // Only the first row is returned. The loop exits on its first pass.
                for (int i = 0; i < ll_RowsAffected; i++)
                {
                    ty_EPremio lpremio = new ty_EPremio();
                    lpremio.loteria = dt01.Rows[i]["loteria_9021"].ToString().Trim();
                    // The (int) casts unbox. Each premio column and sorteo_9021 must hold an int,
                    // and a DBNull or other type throws, which leads to a null result.
                    lpremio.premio_01 = (int)dt01.Rows[i]["premio_01_9021"];
                    lpremio.premio_02 = (int)dt01.Rows[i]["premio_02_9021"];
                    lpremio.premio_03 = (int)dt01.Rows[i]["premio_03_9021"];
                    lpremio.premio_04 = (int)dt01.Rows[i]["premio_04_9021"];
                    lpremio.premio_05 = (int)dt01.Rows[i]["premio_05_9021"];
                    lpremio.premio_06 = (int)dt01.Rows[i]["premio_06_9021"];
                    lpremio.premio_07 = (int)dt01.Rows[i]["premio_07_9021"];
                    lpremio.premio_08 = (int)dt01.Rows[i]["premio_08_9021"];
                    lpremio.premio_09 = (int)dt01.Rows[i]["premio_09_9021"];
                    lpremio.premio_10 = (int)dt01.Rows[i]["premio_10_9021"];
                    lpremio.sorteo = (int)dt01.Rows[i]["sorteo_9021"];
                    // A new ty_EPremio is built for the row and returned immediately.
                    return lpremio;
                }
            }
            catch (Exception e)
            {
                // Any exception outside the retry loop, including a failure to open the
                // connection, returns null.
                return null;
            }

            return null;
        }
    }

}
