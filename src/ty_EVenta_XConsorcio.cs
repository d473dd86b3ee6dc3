/*
 * Holds one flat set of totals per consorcio string, closely parallel to ty_E9038 but with no
 * shared base type, so values move between them field by field. The v_, c_ and pc_ families share
 * 33 suffixes in the same order, with no dc suffix and with _e names written joined (qe, pde).
 * Next come sixteen amounts, fourteen long counts, nine Comision fields, nine matching
 * ImpSobreComi fields, and p and ic groups with summary values that ty_E9038 lacks.
 */
using System;

namespace TELVADEX
{
    //FAR-EVenta_XConsorcio = VENTAS POR CONSORCIO CUANDO TIPO(D o S)
    public class ty_EVenta_XConsorcio
    {
        public String consorcio = "";
        /// <summary>
        /// The v_ family has 33 decimals from v_q to v_p3. v_qe through v_se use the joined
        /// spelling of the q_e through s_e suffixes.
        /// </summary>
        public decimal v_q = 0;
        public decimal v_p = 0;
        public decimal v_t = 0;
        public decimal v_td = 0;
        public decimal v_p3c = 0;
        public decimal v_p3d = 0;
        public decimal v_p4c = 0;
        public decimal v_p4d = 0;
        public decimal v_cd = 0;
        public decimal v_pd = 0;
        public decimal v_l4 = 0;
        public decimal v_l5 = 0;
        public decimal v_l6 = 0;
        public decimal v_l7 = 0;
        public decimal v_l8 = 0;
        public decimal v_s6 = 0;
        public decimal v_cc = 0;
        public decimal v_jp = 0;
        public decimal v_qe = 0;
        public decimal v_pe = 0;
        public decimal v_pde = 0;
        public decimal v_te = 0;
        public decimal v_tde = 0;
        public decimal v_be = 0;
        public decimal v_se = 0;
        public decimal v_bm = 0;
        public decimal v_bc = 0;
        public decimal v_bi = 0;
        public decimal v_qr = 0;
        public decimal v_sp = 0;
        public decimal v_p1 = 0;
        public decimal v_p2 = 0;
        public decimal v_p3 = 0;
        /// <summary>
        /// The c_ family uses the same 33 suffixes in the same order.
        /// </summary>
        public decimal c_q = 0;
        public decimal c_p = 0;
        public decimal c_t = 0;
        public decimal c_td = 0;
        public decimal c_p3c = 0;
        public decimal c_p3d = 0;
        public decimal c_p4c = 0;
        public decimal c_p4d = 0;
        public decimal c_cd = 0;
        public decimal c_pd = 0;
        public decimal c_l4 = 0;
        public decimal c_l5 = 0;
        public decimal c_l6 = 0;
        public decimal c_l7 = 0;
        public decimal c_l8 = 0;
        public decimal c_s6 = 0;
        public decimal c_cc = 0;
        public decimal c_jp = 0;
        public decimal c_qe = 0;
        public decimal c_pe = 0;
        public decimal c_pde = 0;
        public decimal c_te = 0;
        public decimal c_tde = 0;
        public decimal c_be = 0;
        public decimal c_se = 0;
        public decimal c_bm = 0;
        public decimal c_bc = 0;
        public decimal c_bi = 0;
        public decimal c_qr = 0;
        public decimal c_sp = 0;
        public decimal c_p1 = 0;
        public decimal c_p2 = 0;
        public decimal c_p3 = 0;
        /// <summary>
        /// The pc_ family is the third copy of the same 33 suffixes, ending at pc_p3.
        /// </summary>
        public decimal pc_q = 0;
        public decimal pc_p = 0;
        public decimal pc_t = 0;
        public decimal pc_td = 0;
        public decimal pc_p3c = 0;
        public decimal pc_p3d = 0;
        public decimal pc_p4c = 0;
        public decimal pc_p4d = 0;
        public decimal pc_cd = 0;
        public decimal pc_pd = 0;
        public decimal pc_l4 = 0;
        public decimal pc_l5 = 0;
        public decimal pc_l6 = 0;
        public decimal pc_l7 = 0;
        public decimal pc_l8 = 0;
        public decimal pc_s6 = 0;
        public decimal pc_cc = 0;
        public decimal pc_jp = 0;
        public decimal pc_qe = 0;
        public decimal pc_pe = 0;
        public decimal pc_pde = 0;
        public decimal pc_te = 0;
        public decimal pc_tde = 0;
        public decimal pc_be = 0;
        public decimal pc_se = 0;
        public decimal pc_bm = 0;
        public decimal pc_bc = 0;
        public decimal pc_bi = 0;
        public decimal pc_qr = 0;
        public decimal pc_sp = 0;
        public decimal pc_p1 = 0;
        public decimal pc_p2 = 0;
        public decimal pc_p3 = 0;
        /// <summary>
        /// These sixteen amounts follow the same stem order as the matching block of ty_E9038. The
        /// first fourteen have a Cant_ count below, and the two Ajuste fields do not.
        /// </summary>
        public decimal Ventas = 0;
        public decimal Anulacion = 0;
        public decimal VentaPrevias = 0;
        public decimal VentaGratis = 0;
        public decimal Pago = 0;
        public decimal PagoDeposi = 0;
        public decimal DeposiTicket = 0;
        public decimal Recarga = 0;
        public decimal Boleto = 0;
        public decimal Tel_ps = 0;
        public decimal Electricidad = 0;
        public decimal Agua = 0;
        public decimal Cable = 0;
        public decimal Seguro = 0;
        public decimal Ajuste_Ingreso = 0;
        public decimal Ajuste_Gasto = 0;
        /// <summary>
        /// There are eight p fields here and nine ic fields below. The ic endings include ve, which
        /// the p set lacks, and the two sets list their endings in different orders. Neither set is
        /// computed here.
        /// </summary>
        public decimal pre = 0;
        public decimal pbo = 0;
        public decimal ppa = 0;
        public decimal ptp = 0;
        public decimal pel = 0;
        public decimal pag = 0;
        public decimal pca = 0;
        public decimal psg = 0;
        public decimal icve = 0;
        public decimal icpa = 0;
        public decimal icre = 0;
        public decimal icbo = 0;
        public decimal ictp = 0;
        public decimal icel = 0;
        public decimal icag = 0;
        public decimal icca = 0;
        public decimal icsg = 0;
        /// <summary>
        /// These counts are long here but int in ty_E9038, so copying into that class needs an
        /// explicit cast, and values above int.MaxValue do not fit.
        /// </summary>
        public long Cant_Ventas = 0;
        public long Cant_Anula = 0;
        public long Cant_VentaPrevias = 0;
        public long Cant_VentaGratis = 0;
        public long Cant_Pago = 0;
        public long Cant_PagoDeposi = 0;
        public long Cant_Deposi = 0;
        public long Cant_Recarga = 0;
        public long Cant_Boleto = 0;
        public long Cant_tel_ps = 0;
        public long Cant_electricidad = 0;
        public long Cant_agua = 0;
        public long Cant_cable = 0;
        public long Cant_seguro = 0;
        /// <summary>
        /// Nine Comision fields follow, in the same stem order as the comision_ fields of ty_E9038.
        /// </summary>
        public decimal Comision_Ventas = 0;
        public decimal Comision_Pago = 0;
        public decimal Comision_Recarga = 0;
        public decimal Comision_Boleto = 0;
        public decimal Comision_tel_ps = 0;
        public decimal Comision_electricidad = 0;
        public decimal Comision_agua = 0;
        public decimal Comision_cable = 0;
        public decimal Comision_seguro = 0;
        /// <summary>
        /// These nine pair with the Comision fields in order. The first four use PascalCase names
        /// and the last five use snake_case, so a search by one spelling finds only part of the
        /// set.
        /// </summary>
        public decimal ImpSobreComiVenta = 0;
        public decimal ImpSobreComiPago = 0;
        public decimal ImpSobreComiRecarga = 0;
        public decimal ImpSobreComiBoleto = 0;
        public decimal imp_sobre_comi_tel_ps = 0;
        public decimal imp_sobre_comi_electricidad = 0;
        public decimal imp_sobre_comi_agua = 0;
        public decimal imp_sobre_comi_cable = 0;
        public decimal imp_sobre_comi_seguro = 0;
        public String Responsable = "";
        public decimal DepositoBanco = 0;
        /// <summary>
        /// SaldoAnte, along with Venta_Esp, Venta_P3 and TxPagar below, has no field with the same
        /// stem in ty_E9038.
        /// </summary>
        public decimal SaldoAnte = 0;
        public decimal Valor_APagar = 0;
        public decimal Valor_Gano = 0;
        /// <summary>
        /// Cant_Gano is long, matching the other counts in this class.
        /// </summary>
        public long Cant_Gano = 0;
        public decimal Venta_Esp = 0;
        public decimal Venta_P3 = 0;
        public decimal TxPagar = 0;
    }
}
