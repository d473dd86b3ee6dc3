/*
 * Holds one flat set of totals beside an estacion and fecha_ini/fecha_fin strings, with no
 * methods, so every value is set and read field by field. Three parallel families, v_, c_ and pc_,
 * share the same 34 suffixes in the same order, so a new suffix belongs in all three. After them
 * come 16 decimal amounts, 14 int counts, 9 comision fields each paired with an imp_sobre_comi
 * field, and a few summary and audit fields. Every member ends in _9038a.
 */
using System;

namespace TELVADEX
{
    //FAR-E9038 = TICKETS
    public class ty_E9038
    {
        /// <summary>
        /// The range bounds are plain strings, so nothing here checks their format or that
        /// fecha_ini comes before fecha_fin.
        /// </summary>
        public String estacion_9038a = "";
        public String fecha_fin_9038a = "";
        public String fecha_ini_9038a = "";
        /// <summary>
        /// The v_ family runs through 34 decimals from v_q to v_dc. The _e suffixes keep an
        /// underscore (q_e, pd_e), unlike the joined qe and pde names in ty_EVenta_XConsorcio.
        /// </summary>
        public decimal v_q_9038a = 0;
        public decimal v_p_9038a = 0;
        public decimal v_t_9038a = 0;
        public decimal v_td_9038a = 0;
        public decimal v_p3c_9038a = 0;
        public decimal v_p3d_9038a = 0;
        public decimal v_p4c_9038a = 0;
        public decimal v_p4d_9038a = 0;
        public decimal v_cd_9038a = 0;
        public decimal v_pd_9038a = 0;
        public decimal v_l4_9038a = 0;
        public decimal v_l5_9038a = 0;
        public decimal v_l6_9038a = 0;
        public decimal v_l7_9038a = 0;
        public decimal v_l8_9038a = 0;
        public decimal v_s6_9038a = 0;
        public decimal v_cc_9038a = 0;
        public decimal v_jp_9038a = 0;
        public decimal v_q_e_9038a = 0;
        public decimal v_p_e_9038a = 0;
        public decimal v_pd_e_9038a = 0;
        public decimal v_t_e_9038a = 0;
        public decimal v_td_e_9038a = 0;
        public decimal v_b_e_9038a = 0;
        public decimal v_s_e_9038a = 0;
        public decimal v_bm_9038a = 0;
        public decimal v_bc_9038a = 0;
        public decimal v_bi_9038a = 0;
        public decimal v_qr_9038a = 0;
        public decimal v_sp_9038a = 0;
        public decimal v_p1_9038a = 0;
        public decimal v_p2_9038a = 0;
        public decimal v_p3_9038a = 0;
        public decimal v_dc_9038a = 0;
        /// <summary>
        /// The c_ family repeats the v_ suffixes one for one, in the same order, ending at c_dc.
        /// </summary>
        public decimal c_q_9038a = 0;
        public decimal c_p_9038a = 0;
        public decimal c_t_9038a = 0;
        public decimal c_td_9038a = 0;
        public decimal c_p3c_9038a = 0;
        public decimal c_p3d_9038a = 0;
        public decimal c_p4c_9038a = 0;
        public decimal c_p4d_9038a = 0;
        public decimal c_cd_9038a = 0;
        public decimal c_pd_9038a = 0;
        public decimal c_l4_9038a = 0;
        public decimal c_l5_9038a = 0;
        public decimal c_l6_9038a = 0;
        public decimal c_l7_9038a = 0;
        public decimal c_l8_9038a = 0;
        public decimal c_s6_9038a = 0;
        public decimal c_cc_9038a = 0;
        public decimal c_jp_9038a = 0;
        public decimal c_q_e_9038a = 0;
        public decimal c_p_e_9038a = 0;
        public decimal c_pd_e_9038a = 0;
        public decimal c_t_e_9038a = 0;
        public decimal c_td_e_9038a = 0;
        public decimal c_b_e_9038a = 0;
        public decimal c_s_e_9038a = 0;
        public decimal c_bm_9038a = 0;
        public decimal c_bc_9038a = 0;
        public decimal c_bi_9038a = 0;
        public decimal c_qr_9038a = 0;
        public decimal c_sp_9038a = 0;
        public decimal c_p1_9038a = 0;
        public decimal c_p2_9038a = 0;
        public decimal c_p3_9038a = 0;
        public decimal c_dc_9038a = 0;
        /// <summary>
        /// The pc_ family is the third copy of the same 34 suffixes, again ending at dc, which
        /// ty_EVenta_XConsorcio does not have.
        /// </summary>
        public decimal pc_q_9038a = 0;
        public decimal pc_p_9038a = 0;
        public decimal pc_t_9038a = 0;
        public decimal pc_td_9038a = 0;
        public decimal pc_p3c_9038a = 0;
        public decimal pc_p3d_9038a = 0;
        public decimal pc_p4c_9038a = 0;
        public decimal pc_p4d_9038a = 0;
        public decimal pc_cd_9038a = 0;
        public decimal pc_pd_9038a = 0;
        public decimal pc_l4_9038a = 0;
        public decimal pc_l5_9038a = 0;
        public decimal pc_l6_9038a = 0;
        public decimal pc_l7_9038a = 0;
        public decimal pc_l8_9038a = 0;
        public decimal pc_s6_9038a = 0;
        public decimal pc_cc_9038a = 0;
        public decimal pc_jp_9038a = 0;
        public decimal pc_q_e_9038a = 0;
        public decimal pc_p_e_9038a = 0;
        public decimal pc_pd_e_9038a = 0;
        public decimal pc_t_e_9038a = 0;
        public decimal pc_td_e_9038a = 0;
        public decimal pc_b_e_9038a = 0;
        public decimal pc_s_e_9038a = 0;
        public decimal pc_bm_9038a = 0;
        public decimal pc_bc_9038a = 0;
        public decimal pc_bi_9038a = 0;
        public decimal pc_qr_9038a = 0;
        public decimal pc_sp_9038a = 0;
        public decimal pc_p1_9038a = 0;
        public decimal pc_p2_9038a = 0;
        public decimal pc_p3_9038a = 0;
        public decimal pc_dc_9038a = 0;
        /// <summary>
        /// Sixteen decimal amounts follow. The first fourteen each have a cant_ count below, in the
        /// same order (anulacion pairs with cant_anula), while ajuste_ingreso and ajuste_gasto have
        /// no count.
        /// </summary>
        public decimal ventas_9038a = 0;
        public decimal anulacion_9038a = 0;
        public decimal venta_previas_9038a = 0;
        public decimal venta_gratis_9038a = 0;
        public decimal pago_9038a = 0;
        public decimal pago_deposi_9038a = 0;
        public decimal deposi_9038a = 0;
        public decimal recarga_9038a = 0;
        public decimal boleto_9038a = 0;
        public decimal tel_ps_9038a = 0;
        public decimal electricidad_9038a = 0;
        public decimal agua_9038a = 0;
        public decimal cable_9038a = 0;
        public decimal seguro_9038a = 0;
        public decimal ajuste_ingreso_9038a = 0;
        public decimal ajuste_gasto_9038a = 0;
        /// <summary>
        /// These counts are int while the amounts are decimal. ty_EVenta_XConsorcio holds the same
        /// counts as long, so copying from it needs an explicit narrowing cast, and values above
        /// int.MaxValue do not fit.
        /// </summary>
        public int cant_ventas_9038a = 0;
        public int cant_anula_9038a = 0;
        public int cant_venta_previas_9038a = 0;
        public int cant_venta_gratis_9038a = 0;
        public int cant_pago_9038a = 0;
        public int cant_pago_deposi_9038a = 0;
        public int cant_deposi_9038a = 0;
        public int cant_recarga_9038a = 0;
        public int cant_boleto_9038a = 0;
        public int cant_tel_ps_9038a = 0;
        public int cant_electricidad_9038a = 0;
        public int cant_agua_9038a = 0;
        public int cant_cable_9038a = 0;
        public int cant_seguro_9038a = 0;
        /// <summary>
        /// There are nine comision fields, one for each amount stem from ventas to seguro except
        /// anulacion, venta_previas, venta_gratis, pago_deposi and deposi (14 stems minus 5 leaves
        /// 9).
        /// </summary>
        public decimal comision_ventas_9038a = 0;
        public decimal comision_pago_9038a = 0;
        public decimal comision_recarga_9038a = 0;
        public decimal comision_boleto_9038a = 0;
        public decimal comision_tel_ps_9038a = 0;
        public decimal comision_electricidad_9038a = 0;
        public decimal comision_agua_9038a = 0;
        public decimal comision_cable_9038a = 0;
        public decimal comision_seguro_9038a = 0;
        /// <summary>
        /// The imp_sobre_comi fields repeat the nine comision stems in the same order, one per
        /// comision field. No value in the class is computed from another.
        /// </summary>
        public decimal imp_sobre_comi_venta_9038a = 0;
        public decimal imp_sobre_comi_pago_9038a = 0;
        public decimal imp_sobre_comi_recarga_9038a = 0;
        public decimal imp_sobre_comi_boleto_9038a = 0;
        public decimal imp_sobre_comi_tel_ps_9038a = 0;
        public decimal imp_sobre_comi_electricidad_9038a = 0;
        public decimal imp_sobre_comi_agua_9038a = 0;
        public decimal imp_sobre_comi_cable_9038a = 0;
        public decimal imp_sobre_comi_seguro_9038a = 0;
        /// <summary>
        /// This is a text field among the closing decimals and, like the other strings, starts
        /// empty.
        /// </summary>
        public String responsable_9038a = "";
        public decimal deposi_banco_9038a = 0;
        public decimal valor_a_pagar_9038a = 0;
        public decimal valor_gano_9038a = 0;
        /// <summary>
        /// cant_gano is an int count beside the decimal valor_gano, matching the cant_ fields
        /// above.
        /// </summary>
        public int cant_gano_9038a = 0;
        public decimal retiro_ante_9038a = 0;
        public String creado_por_9038a = "";
        /// <summary>
        /// The creation date starts at a fixed early value rather than default(DateTime), so an
        /// unset date reads as that value, not DateTime.MinValue.
        /// </summary>
        public DateTime fecha_cre_9038a = new DateTime(1900, 1, 1);
    }
}
