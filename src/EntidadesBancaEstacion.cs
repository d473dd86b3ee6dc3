/*
 * Declares plain data-holder classes in the TELVADEX namespace, each made only of public fields
 * with initializers, with no methods, constructors or properties. Fields are grouped by a numeric
 * or alphanumeric suffix. Classes that mix suffixes, such as EEntregaEfectivo and
 * ty_ESencuencia_Est, carry fields whose suffix matches another class declared here. Strings start
 * as "" and numbers as 0, so an object created with new and never filled reads as empty rather
 * than null; the byte[] fields and fecha_uticket_9005 are the exceptions. Several classes repeat
 * one set of 28 suffix codes in parallel groups, so a code added to one group needs matching
 * fields in the others.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Web.Services;

using System.Data.SqlClient;
using System.Security.Cryptography;

using System.Security.Principal;

using System.Web.Script.Serialization;
using System.Web.Services.Protocols;
using Npgsql;
using System.Web.Script.Services;
using Newtonsoft.Json;


namespace TELVADEX
{
    /// <summary>
    /// Apart from total_ticket_A_Depositar, Cantidad_AD and the two DateTime fields, every field is
    /// a string, including the amount-like ones. Any arithmetic on them needs parsing first. An
    /// untouched field is "" rather than "0", and decimal.Parse("") throws FormatException, so
    /// readers must handle the empty case.
    /// </summary>
    public class EEntregaEfectivo
    {
        public string estacion_9037 = "";
        /// <summary>
        /// These three fields carry the suffixes of ty_EEstacion_Esp, ty_E0005 and ty_E0013, not
        /// _9037. Only the suffix ties each one to its matching field in those classes, so the
        /// names have to stay in step if either side is renamed.
        /// </summary>
        public string descr_9005 = "";
        public string sec_tra_9037 = "";
        public string descr_0005 = "";
        public string descr_0013 = "";
        public string doc_tra_9037 = "";
        public string tipo_doc_9037 = "";
        /// <summary>
        /// nombre_9001d shares the 9001d suffix with responsable_p_9001d further down; no class
        /// here is built around that suffix.
        /// </summary>
        public string nombre_9001d = "";
        public string responsable_9037 = "";
        public string concepto_9037 = "";
        public string fijo_9037 = "";
        public string d_o_c_9037 = "";
        public string audito_9037 = "";
        public string dia_a_p_9037 = "";

        /// <summary>
        /// These fields come in pairs: each _ante field has a _hoy partner (ingresos, gastos). The
        /// venta fields follow the same idea with different wording: venta_dia_ante_9037 and
        /// v_venta_hoy_9037.
        /// </summary>
        public string ingresos_ante_9037 = "";
        public string ingresos_hoy_9037 = "";
        public string gastos_ante_9037 = "";
        public string gastos_hoy_9037 = "";
        public string ticket_ganadores_9037 = "";
        public string ticket_x_pagar_9037 = "";
        public string ticket_pagado_l_9037 = "";
        public string ticket_pagado_o_9037 = "";
        public string ticket_pag_loto_9037 = "";
        public string ticket_depositado_9037 = "";
        public string venta_dia_ante_9037 = "";
        public string v_venta_hoy_9037 = "";
        public string v_en_caja_9037 = "";
        public string v_a_entregar_9037 = "";
        public string v_recibido_9037 = "";
        public string diferencia_9037 = "";
        /// <summary>
        /// Sixteen string fields, one per label from 2000 down to 1, followed by 50c down to 1c, in
        /// descending order. Code that walks these labels in order has to follow this sequence and
        /// keep all sixteen together.
        /// </summary>
        public string clasi_2000_9037 = "";
        public string clasi_1000_9037 = "";
        public string clasi_500_9037 = "";
        public string clasi_200_9037 = "";
        public string clasi_100_9037 = "";
        public string clasi_50_9037 = "";
        public string clasi_25_9037 = "";
        public string clasi_20_9037 = "";
        public string clasi_10_9037 = "";
        public string clasi_5_9037 = "";
        public string clasi_1_9037 = "";
        public string clasi_50c_9037 = "";
        public string clasi_25c_9037 = "";
        public string clasi_10c_9037 = "";
        public string clasi_5c_9037 = "";
        public string clasi_1c_9037 = "";

        /// <summary>
        /// Seven labels each have a dia_ante/hoy pair: recarga, boleto, tel_ps, electricidad, agua,
        /// cable and seguro. For the last five, all the _dia_ante fields come first and the _hoy
        /// fields follow in the same label order. The same seven labels reappear as porce_ fields
        /// in ty_EBanca_Esp.
        /// </summary>
        public string recarga_dia_ante_9037 = "";
        public string recarga_hoy_9037 = "";
        public string boleto_dia_ante_9037 = "";
        public string boleto_hoy_9037 = "";
        public string tel_ps_dia_ante_9037 = "";
        public string electricidad_dia_ante_9037 = "";
        public string agua_dia_ante_9037 = "";
        public string cable_dia_ante_9037 = "";
        public string seguro_dia_ante_9037 = "";
        public string tel_ps_hoy_9037 = "";
        public string electricidad_hoy_9037 = "";
        public string agua_hoy_9037 = "";
        public string cable_hoy_9037 = "";
        public string seguro_hoy_9037 = "";
        public string comision_9037 = "";
        public string pago_ticket_ya_deposi_l_9037 = "";
        public string pago_ticket_ya_deposi_o_9037 = "";
        public string venta_loto_ante_9037 = "";

        /// <summary>
        /// Three pairs, each with an _SA variant next to the plain one: total_comisiones,
        /// total_impuestoXC and balance_efectivo. Both members of a pair are strings that start
        /// empty.
        /// </summary>
        public string total_comisiones_SA_9037 = "";
        public string total_comisiones_9037 = "";
        public string total_impuestoXC_SA_9037 = "";
        public string total_impuestoXC_9037 = "";
        public string balance_efectivo_SA_9037 = "";
        public string balance_efectivo_9037 = "";

        public string creado_por_9037 = "";

        /// <summary>
        /// These are the only numeric amount fields in this class. Both start at 0 and can be
        /// summed without parsing, and Cantidad_AD holds whole numbers only.
        /// </summary>
        public decimal total_ticket_A_Depositar = 0;
        public int Cantidad_AD = 0;

        /// <summary>
        /// These dates are held as strings, unlike fecha_cre_9037 and fecha_mod_9037. Their format
        /// is therefore not fixed by the type, and comparing them as strings orders them correctly
        /// only if every writer uses the same zero-padded, year-first layout.
        /// </summary>
        public string fecha_9037 = "";
        public string fecha_ini_9037 = "";
        public string FechaAnteReal_9037 = "";
        public string responsable_p_9001d = "";
        /// <summary>
        /// The 1900-01-01 default differs from DateTime.MinValue (year 1), so a check against
        /// MinValue will not detect an unset value; compare against the 1900 date instead. It also
        /// lies within the SQL Server datetime range, which starts in 1753.
        /// </summary>
        public DateTime fecha_cre_9037 = new System.DateTime(1900, 1, 1);
        public string modifi_por_9037 = "";
        public DateTime fecha_mod_9037 = new System.DateTime(1900, 1, 1);
    }

    /// <summary>
    /// Holds one record of the _9005 suffix, plus banca, descr and grupo_c_numero fields carrying
    /// the 9003 suffix of ty_EBanca_Esp. Flags and text are strings, limits are decimals,
    /// terminal_id_9005 is an int, and fecha_uticket_9005 is the only DateTime.
    /// </summary>
    public class ty_EEstacion_Esp
    {
        public string estacion_9005 = "";
        public string descr_9005 = "";
        public string banca_9005 = "";
        public string descr_9003 = "";
        public string cliente_9005 = "";
        public string statu_9005 = "";
        /// <summary>
        /// The sec_ fields are plain strings with no link to ty_E0005 or the sequence classes other
        /// than by name.
        /// </summary>
        public string sec_hacer_tick_9005 = "";
        public string sec_pago_tick_9005 = "";
        public string sec_trans_gasto_9005 = "";
        public string sec_gana_ticket_9005 = "";
        public string sec_depo_ticket_9005 = "";
        public string sec_comirifero_9005 = "";
        public string sec_comiventa_9005 = "";
        public string sec_entre_mensa_9005 = "";
        public string reimpri_ticket_9005 = "";
        public string copia_ticket_9005 = "";
        public string venta_futura_9005 = "";
        public string tipo_venta_qui_9005 = "";
        /// <summary>
        /// There are 28 activa_ flags, from qui through bi. Their suffixes match the 28 limit
        /// fields below one for one and in the same order, except that qui pairs with
        /// cant_max_quini_9005.
        /// </summary>
        public string activa_qui_9005 = "";
        public string activa_pale_9005 = "";
        public string activa_tri_9005 = "";
        public string activa_td_9005 = "";
        public string activa_p3c_9005 = "";
        public string activa_p3d_9005 = "";
        public string activa_p4c_9005 = "";
        public string activa_p4d_9005 = "";
        public string activa_comb_9005 = "";
        public string activa_pd_9005 = "";
        public string activa_L04_9005 = "";
        public string activa_L05_9005 = "";
        public string activa_L06_9005 = "";
        public string activa_L07_9005 = "";
        public string activa_L08_9005 = "";
        public string activa_s6_9005 = "";
        public string activa_cc_9005 = "";
        public string activa_jp_9005 = "";
        public string activa_q_e_9005 = "";
        public string activa_p_e_9005 = "";
        public string activa_pd_e_9005 = "";
        public string activa_t_e_9005 = "";
        public string activa_td_e_9005 = "";
        public string activa_b_e_9005 = "";
        public string activa_s_e_9005 = "";
        public string activa_bm_9005 = "";
        public string activa_bc_9005 = "";
        public string activa_bi_9005 = "";

        /// <summary>
        /// There are 28 decimal limits, starting at 0, in the same suffix order as the activa_
        /// flags above. Ety_Loteria_9007 repeats this group with the 9007 suffix, and the same
        /// codes appear in the p_ventas_ and p_rifero_ groups of ty_EBanca_Esp.
        /// </summary>
        public decimal cant_max_quini_9005 = 0;
        public decimal valor_max_pale_9005 = 0;
        public decimal valor_max_tri_9005 = 0;
        public decimal valor_max_td_9005 = 0;
        public decimal valor_max_p3c_9005 = 0;
        public decimal valor_max_p3d_9005 = 0;
        public decimal valor_max_p4c_9005 = 0;
        public decimal valor_max_p4d_9005 = 0;
        public decimal valor_max_comb_9005 = 0;
        public decimal valor_max_pd_9005 = 0;
        public decimal valor_max_L04_9005 = 0;
        public decimal valor_max_L05_9005 = 0;
        public decimal valor_max_L06_9005 = 0;
        public decimal valor_max_L07_9005 = 0;
        public decimal valor_max_L08_9005 = 0;
        public decimal valor_max_s6_9005 = 0;
        public decimal valor_max_cc_9005 = 0;
        public decimal valor_max_jp_9005 = 0;
        public decimal valor_max_q_e_9005 = 0;
        public decimal valor_max_p_e_9005 = 0;
        public decimal valor_max_pd_e_9005 = 0;
        public decimal valor_max_t_e_9005 = 0;
        public decimal valor_max_td_e_9005 = 0;
        public decimal valor_max_b_e_9005 = 0;
        public decimal valor_max_s_e_9005 = 0;
        public decimal valor_max_bm_9005 = 0;
        public decimal valor_max_bc_9005 = 0;
        public decimal valor_max_bi_9005 = 0;

        /// <summary>
        /// min_ec_9005 and max_ec_9005 form the only min/max pair in this group; each other max_
        /// field stands alone. All of them start at 0.
        /// </summary>
        public decimal max_vt_9005 = 0;
        public decimal max_rt_9005 = 0;
        public decimal max_bt_9005 = 0;
        public decimal max_ps_9005 = 0;
        public decimal max_el_9005 = 0;
        public decimal max_ag_9005 = 0;
        public decimal max_cb_9005 = 0;
        public decimal max_va_9005 = 0;
        public decimal max_se_9005 = 0;
        public decimal min_ec_9005 = 0;
        public decimal max_ec_9005 = 0;
        public decimal max_pt_9005 = 0;
        public decimal limite_cre_9005 = 0;
        /// <summary>
        /// Unlike every other date field here, this one has no initializer, so it starts as
        /// DateTime.MinValue (0001-01-01). A SQL Server datetime column accepts dates only from
        /// 1753, so the field must be set before being written to such a column.
        /// </summary>
        public DateTime fecha_uticket_9005;

        /// <summary>
        /// There are four encabezado fields and four pie fields, numbered 01 to 04, all empty
        /// strings by default.
        /// </summary>
        public string encabezado_01_9005 = "";
        public string encabezado_02_9005 = "";
        public string encabezado_03_9005 = "";
        public string encabezado_04_9005 = "";
        public string pie_01_9005 = "";
        public string pie_02_9005 = "";
        public string pie_03_9005 = "";
        public string pie_04_9005 = "";
        public string tipo_impresion_9005 = "";
        public string key_9005 = "";
        public string licencia_num_9005 = "";
        /// <summary>
        /// The coordinates default to 0. Since 0,0 is itself a valid position, a zero here cannot
        /// by itself show that the value was never set.
        /// </summary>
        public decimal latitud_9005 = 0;
        public decimal longitud_9005 = 0;
        public decimal altitud_9005 = 0;
        public string local_id_9005 = "";
        public int terminal_id_9005 = 0;
        public string tipo_terminal_9005 = "";
        /// <summary>
        /// This field carries the 9003 suffix and repeats the field of the same name in
        /// ty_EBanca_Esp. Its stem also matches grupo_c_numero_9000 in EGrupoControl.
        /// </summary>
        public string grupo_c_numero_9003 = "";

    }

    /// <summary>
    /// Holds one record of the 9003 suffix. Most numeric fields are decimals that start at 0;
    /// dia_vence_ticket_9003 is an int.
    /// </summary>
    public class ty_EBanca_Esp
    {
        public string banca_9003 = "";
        public string descr_9003 = "";
        public string sec_PUsoBanca_9003 = "";
        public string statu_9003 = "";
        public string grupo_banca_9003 = "";
        public string grupo_c_numero_9003 = "";
        public string sub_barrio_9003 = "";
        public string grupo_pre_pago_9003 = "";
        public string direccion_9003 = "";
        public string telefono_9003 = "";
        public string socio_banca_9003 = "";
        public int dia_vence_ticket_9003 = 0;
        /// <summary>
        /// There are 28 p_ventas_ decimals using the same suffix codes and order as the station's
        /// activa_ group. The first, second, third and ninth are spelled out in full (quiniela,
        /// pale, tripleta, combinado) where the station uses qui, pale, tri and comb.
        /// </summary>
        public decimal p_ventas_quiniela_9003 = 0;
        public decimal p_ventas_pale_9003 = 0;
        public decimal p_ventas_tripleta_9003 = 0;
        public decimal p_ventas_td_9003 = 0;
        public decimal p_ventas_p3c_9003 = 0;
        public decimal p_ventas_p3d_9003 = 0;
        public decimal p_ventas_p4c_9003 = 0;
        public decimal p_ventas_p4d_9003 = 0;
        public decimal p_ventas_combinado_9003 = 0;
        public decimal p_ventas_pd_9003 = 0;
        public decimal p_ventas_L04_9003 = 0;
        public decimal p_ventas_L05_9003 = 0;
        public decimal p_ventas_L06_9003 = 0;
        public decimal p_ventas_L07_9003 = 0;
        public decimal p_ventas_L08_9003 = 0;
        public decimal p_ventas_s6_9003 = 0;
        public decimal p_ventas_cc_9003 = 0;
        public decimal p_ventas_jp_9003 = 0;
        public decimal p_ventas_q_e_9003 = 0;
        public decimal p_ventas_p_e_9003 = 0;
        public decimal p_ventas_pd_e_9003 = 0;
        public decimal p_ventas_t_e_9003 = 0;
        public decimal p_ventas_td_e_9003 = 0;
        public decimal p_ventas_b_e_9003 = 0;
        public decimal p_ventas_s_e_9003 = 0;
        public decimal p_ventas_bm_9003 = 0;
        public decimal p_ventas_bc_9003 = 0;
        public decimal p_ventas_bi_9003 = 0;
        /// <summary>
        /// The p_rifero_ group repeats the same 28 codes in the same order as p_ventas_. A code
        /// added to one group needs a matching field in the other, and in the 9007 groups of
        /// Ety_Loteria_9007.
        /// </summary>
        public decimal p_rifero_quiniela_9003 = 0;
        public decimal p_rifero_pale_9003 = 0;
        public decimal p_rifero_tripleta_9003 = 0;
        public decimal p_rifero_td_9003 = 0;
        public decimal p_rifero_p3c_9003 = 0;
        public decimal p_rifero_p3d_9003 = 0;
        public decimal p_rifero_p4c_9003 = 0;
        public decimal p_rifero_p4d_9003 = 0;
        public decimal p_rifero_combinado_9003 = 0;
        public decimal p_rifero_pd_9003 = 0;
        public decimal p_rifero_L04_9003 = 0;
        public decimal p_rifero_L05_9003 = 0;
        public decimal p_rifero_L06_9003 = 0;
        public decimal p_rifero_L07_9003 = 0;
        public decimal p_rifero_L08_9003 = 0;
        public decimal p_rifero_s6_9003 = 0;
        public decimal p_rifero_cc_9003 = 0;
        public decimal p_rifero_jp_9003 = 0;
        public decimal p_rifero_q_e_9003 = 0;
        public decimal p_rifero_p_e_9003 = 0;
        public decimal p_rifero_pd_e_9003 = 0;
        public decimal p_rifero_t_e_9003 = 0;
        public decimal p_rifero_td_e_9003 = 0;
        public decimal p_rifero_b_e_9003 = 0;
        public decimal p_rifero_s_e_9003 = 0;
        public decimal p_rifero_bm_9003 = 0;
        public decimal p_rifero_bc_9003 = 0;
        public decimal p_rifero_bi_9003 = 0;
        public decimal porce_socio_9003 = 0;
        public decimal porce_x_uso_9003 = 0;
        public string responsable_c_9003 = "";
        /// <summary>
        /// The porce_ fields from recarga to seguro cover the same seven labels as the dia_ante/hoy
        /// pairs in EEntregaEfectivo, and porce_pago_9003 is added after them. The imp_comi_ group
        /// below uses nine labels (venta, pago, then those seven), with ps standing where the
        /// porce_ group says tel_ps.
        /// </summary>
        public decimal porce_recarga_9003 = 0;
        public decimal porce_boleto_9003 = 0;
        public decimal porce_tel_ps_9003 = 0;
        public decimal porce_electricidad_9003 = 0;
        public decimal porce_agua_9003 = 0;
        public decimal porce_cable_9003 = 0;
        public decimal porce_seguro_9003 = 0;
        public decimal porce_pago_9003 = 0;
        public decimal imp_comi_venta_9003 = 0;
        public decimal imp_comi_pago_9003 = 0;
        public decimal imp_comi_recarga_9003 = 0;
        public decimal imp_comi_boleto_9003 = 0;
        public decimal imp_comi_ps_9003 = 0;
        public decimal imp_comi_electricidad_9003 = 0;
        public decimal imp_comi_agua_9003 = 0;
        public decimal imp_comi_cable_9003 = 0;
        public decimal imp_comi_seguro_9003 = 0;
        public string ruta_9003 = "";
        public string zona_9003 = "";
        public string consorcio_9003 = "";
        /// <summary>
        /// These coordinates default to 0 like the station's. A zero therefore does not distinguish
        /// an unset position from a real one at 0.
        /// </summary>
        public decimal latitud_9003 = 0;
        public decimal longitud_9003 = 0;
        public decimal altitud_9003 = 0;
        public string comentario_1_9003 = "";
        public string comentario_2_9003 = "";
        public string comentario_3_9003 = "";
        public string direc_ref_9003 = "";
        public string periferico_9003 = "";
        public string clasifica_9003 = "";
        public string tipo_9003 = "";
        public string grupo_9003 = "";
        public string categoria_9003 = "";
        public string categoria_n_9003 = "";
        public string categoria_r_9003 = "";
        public string categoria_g_9003 = "";
        public string orden_visita_9003 = "";
        public string orden_visita_esp_9003 = "";
    }

    /// <summary>
    /// Holds one record of the 0201 suffix. It also carries descr_0100 and descr_9005, the latter
    /// matching ty_EEstacion_Esp. The password is stored as an ordinary string field like the rest.
    /// </summary>
    public class ty_EReg0201_Esp
    {
        public string usuario_0201 = "";
        public string password_0201 = "";
        public string estacion_0201 = "";
        public string mac_address_0201 = "";
        public string activa_auto_0201 = "";

        /// <summary>
        /// There are six v/a pairs: ticket, pago_servicio, seguro, articulo, eefectivo and boleto.
        /// Each pair has both members as strings that start empty.
        /// </summary>
        public string vticket_0201 = "";
        public string aticket_0201 = "";
        public string vpago_servicio_0201 = "";
        public string apago_servicio_0201 = "";
        public string vseguro_0201 = "";
        public string aseguro_0201 = "";
        public string varticulo_0201 = "";
        public string aarticulo_0201 = "";
        public string veefectivo_0201 = "";
        public string aeefectivo_0201 = "";
        public string vboleto_0201 = "";
        public string aboleto_0201 = "";

        /// <summary>
        /// The default is 1900-01-01 00:00:01, one second past midnight, unlike the 00:00:00 used
        /// by the other 1900 defaults. An equality check against the plain 1900 date will not match
        /// it.
        /// </summary>
        public DateTime ufecha_0201 = new System.DateTime(1900, 1, 1, 0, 0, 1);

        /// <summary>
        /// There are five endpoint groups, with prefixes nl, rt, va, sg and bt, each laid out as ip
        /// string, port int, url string and net_tipo int. Ports and net_tipo values start at 0,
        /// which is not a usable TCP or UDP port, so each group needs filling before use.
        /// </summary>
        public string nl_ip_0201 = "";
        public int nl_port_0201 = 0;
        public string nl_url_0201 = "";
        public int nl_net_tipo_0201 = 0;
        public string rt_ip_0201 = "";
        public int rt_port_0201 = 0;
        public string rt_url_0201 = "";
        public int rt_net_tipo_0201 = 0;
        public string va_ip_0201 = "";
        public int va_port_0201 = 0;
        public string va_url_0201 = "";
        public int va_net_tipo_0201 = 0;
        public string sg_ip_0201 = "";
        public int sg_port_0201 = 0;
        public string sg_url_0201 = "";
        public int sg_net_tipo_0201 = 0;
        public string bt_ip_0201 = "";
        public int bt_port_0201 = 0;
        public string bt_url_0201 = "";
        public int bt_net_tipo_0201 = 0;

        public string descr_0100 = "";
        public string descr_9005 = "";

    }

    /// <summary>
    /// Holds three strings and a flag. The flag starts false, so a new instance counts as not
    /// flagged until something sets if_cambio_9041.
    /// </summary>
    public class EMyCambio_Ori
    {
        public string campo_9041 = "";
        public string valor_9041 = "";
        public string tipo_campo_9041 = "";
        /// <summary>
        /// Boolean is the same type as bool, so this field serializes and compares exactly like any
        /// other bool.
        /// </summary>
        public Boolean if_cambio_9041 = false;
    }

    /// <summary>
    /// Holds one record of the 9007 suffix. It repeats four 28-code groups, in the same order as
    /// the station and banca classes: activa_ flags, valor_max_ limits, p_ventas_ and p_rifero_
    /// decimals.
    /// </summary>
    public class Ety_Loteria_9007
    {
         public string loteria_9007 = "";
         public string descr_9007 = "";

         public string sec_hacer_tick_9007 = "";
         public string sec_pago_tick_9007 = "";
         public string sec_gana_ticket_9007 = "";
         public string sec_comirifero_9007 = "";

         /// <summary>
         /// There are seven dia_ fields, domi through saba, stored as strings. dia_semana_9007 is a
         /// separate int, so the two forms are not linked by type and must be kept consistent by
         /// whoever fills them.
         /// </summary>
         public string dia_domi_9007 = "";
         public string dia_lune_9007 = "";
         public string dia_mart_9007 = "";
         public string dia_mier_9007 = "";
         public string dia_juev_9007 = "";
         public string dia_vier_9007 = "";
         public string dia_saba_9007 = "";

         public string activa_qui_9007 = "";
         public string activa_pale_9007 = "";
         public string activa_tri_9007 = "";
         public string activa_td_9007 = "";
         public string activa_p3c_9007 = "";
         public string activa_p3d_9007 = "";
         public string activa_p4c_9007 = "";
         public string activa_p4d_9007 = "";
         public string activa_comb_9007 = "";
         public string activa_pd_9007 = "";
         public string activa_L04_9007 = "";
         public string activa_L05_9007 = "";
         public string activa_L06_9007 = "";
         public string activa_L07_9007 = "";
         public string activa_L08_9007 = "";
         public string activa_s6_9007 = "";
         public string activa_cc_9007 = "";
         public string activa_jp_9007 = "";
         public string activa_q_e_9007 = "";
         public string activa_p_e_9007 = "";
         public string activa_pd_e_9007 = "";
         public string activa_t_e_9007 = "";
         public string activa_td_e_9007 = "";
         public string activa_b_e_9007 = "";
         public string activa_s_e_9007 = "";
         public string activa_bm_9007 = "";
         public string activa_bc_9007 = "";
         public string activa_bi_9007 = "";

         public string statu_9007 = "";
         public string grupo_9007 = "";
         public int dia_semana_9007 = 0;
         /// <summary>
         /// Both hours are strings, while tchequea_ant_hcierre_9007 is a decimal. Any time
         /// comparison needs these strings parsed first.
         /// </summary>
         public string hora_inicio_9007 = "";
         public string hora_cierre_9007 = "";
         public decimal tchequea_ant_hcierre_9007 = 0;
         /// <summary>
         /// numeros_max_9007, cantidad_num_9007 and num_extra_9007 are ints that start at 0. A
         /// record that was never filled reads as allowing zero numbers rather than failing.
         /// </summary>
         public string tipo_combinacion_9007 = "";
         public int numeros_max_9007 = 0;
         public int cantidad_num_9007 = 0;
         public int num_extra_9007 = 0;

         public decimal cant_max_quini_9007 = 0;
         public decimal valor_max_pale_9007 = 0;
         public decimal valor_max_tri_9007 = 0;
         public decimal valor_max_td_9007 = 0;
         public decimal valor_max_p3c_9007 = 0;
         public decimal valor_max_p3d_9007 = 0;
         public decimal valor_max_p4c_9007 = 0;
         public decimal valor_max_p4d_9007 = 0;
         public decimal valor_max_comb_9007 = 0;
         public decimal valor_max_pd_9007 = 0;
         public decimal valor_max_L04_9007 = 0;
         public decimal valor_max_L05_9007 = 0;
         public decimal valor_max_L06_9007 = 0;
         public decimal valor_max_L07_9007 = 0;
         public decimal valor_max_L08_9007 = 0;
         public decimal valor_max_s6_9007 = 0;
         public decimal valor_max_cc_9007 = 0;
         public decimal valor_max_jp_9007 = 0;
         public decimal valor_max_q_e_9007 = 0;
         public decimal valor_max_p_e_9007 = 0;
         public decimal valor_max_pd_e_9007 = 0;
         public decimal valor_max_t_e_9007 = 0;
         public decimal valor_max_td_e_9007 = 0;
         public decimal valor_max_b_e_9007 = 0;
         public decimal valor_max_s_e_9007 = 0;
         public decimal valor_max_bm_9007 = 0;
         public decimal valor_max_bc_9007 = 0;
         public decimal valor_max_bi_9007 = 0;

         public decimal p_ventas_quiniela_9007 = 0;
         public decimal p_ventas_pale_9007 = 0;
         public decimal p_ventas_tripleta_9007 = 0;
         public decimal p_ventas_td_9007 = 0;
         public decimal p_ventas_p3c_9007 = 0;
         public decimal p_ventas_p3d_9007 = 0;
         public decimal p_ventas_p4c_9007 = 0;
         public decimal p_ventas_p4d_9007 = 0;
         public decimal p_ventas_combinado_9007 = 0;
         public decimal p_ventas_pd_9007 = 0;
         public decimal p_ventas_L04_9007 = 0;
         public decimal p_ventas_L05_9007 = 0;
         public decimal p_ventas_L06_9007 = 0;
         public decimal p_ventas_L07_9007 = 0;
         public decimal p_ventas_L08_9007 = 0;
         public decimal p_ventas_s6_9007 = 0;
         public decimal p_ventas_cc_9007 = 0;
         public decimal p_ventas_jp_9007 = 0;
         public decimal p_ventas_q_e_9007 = 0;
         public decimal p_ventas_p_e_9007 = 0;
         public decimal p_ventas_pd_e_9007 = 0;
         public decimal p_ventas_t_e_9007 = 0;
         public decimal p_ventas_td_e_9007 = 0;
         public decimal p_ventas_b_e_9007 = 0;
         public decimal p_ventas_s_e_9007 = 0;
         public decimal p_ventas_bm_9007 = 0;
         public decimal p_ventas_bc_9007 = 0;
         public decimal p_ventas_bi_9007 = 0;

         public decimal p_rifero_quiniela_9007 = 0;
         public decimal p_rifero_pale_9007 = 0;
         public decimal p_rifero_tripleta_9007 = 0;
         public decimal p_rifero_td_9007 = 0;
         public decimal p_rifero_p3c_9007 = 0;
         public decimal p_rifero_p3d_9007 = 0;
         public decimal p_rifero_p4c_9007 = 0;
         public decimal p_rifero_p4d_9007 = 0;
         public decimal p_rifero_combinado_9007 = 0;
         public decimal p_rifero_pd_9007 = 0;
         public decimal p_rifero_L04_9007 = 0;
         public decimal p_rifero_L05_9007 = 0;
         public decimal p_rifero_L06_9007 = 0;
         public decimal p_rifero_L07_9007 = 0;
         public decimal p_rifero_L08_9007 = 0;
         public decimal p_rifero_s6_9007 = 0;
         public decimal p_rifero_cc_9007 = 0;
         public decimal p_rifero_jp_9007 = 0;
         public decimal p_rifero_q_e_9007 = 0;
         public decimal p_rifero_p_e_9007 = 0;
         public decimal p_rifero_pd_e_9007 = 0;
         public decimal p_rifero_t_e_9007 = 0;
         public decimal p_rifero_td_e_9007 = 0;
         public decimal p_rifero_b_e_9007 = 0;
         public decimal p_rifero_s_e_9007 = 0;
         public decimal p_rifero_bm_9007 = 0;
         public decimal p_rifero_bc_9007 = 0;
         public decimal p_rifero_bi_9007 = 0;
    }

    /// <summary>
    /// Holds one record of the 0005 suffix: nineteen strings followed by numero_0005.
    /// ty_ESencuencia_Est repeats all twenty fields unchanged.
    /// </summary>
    public class ty_E0005
    {
        public string secuencia_0005 = "";
        public string descr_0005 = "";
        public string tipo_0005 = "";
        public string para_uso_de_0005 = "";
        public string modulo_0005 = "";
        public string grupo_0005 = "";
        public string tipo_doc_0005 = "";
        public string almacen_0005 = "";
        public string t_precio_0005 = "";
        public string activo_0005 = "";
        public string apli_impuesto_0005 = "";
        public string deta_impuesto_0005 = "";
        public string fijo_0005 = "";
        public string contado_0005 = "";
        public string encadena_0005 = "";
        public string traspaso_0005 = "";
        public string cheque_pieza_0005 = "";
        public string cheque_sec_0005 = "";
        public string obligatorio_0005 = "";
        /// <summary>
        /// numero_0005 is a decimal, while numero_9019, numero_9019a and numero_9019b are ints.
        /// Copying a value between them needs an explicit conversion, and a fractional or
        /// out-of-range value would not fit the int fields.
        /// </summary>
        public decimal numero_0005 = 0;

    }

    /// <summary>
    /// Holds three code/status pairs whose suffixes (9005, 9003, 9002) match the station, banca and
    /// consorcio classes. One object can therefore carry the statu of all three levels side by
    /// side.
    /// </summary>
    public class ty_EConBanEst
    {
        public string estacion_9005 = "";
        public string statu_9005 = "";
        public string banca_9003 = "";
        public string statu_9003 = "";
        public string consorcio_9002 = "";
        public string statu_9002 = "";
    }
    /// <summary>
    /// Holds one record of the 9002 suffix. licencia_cant_9002 is the only int, while the licence
    /// start and end dates are strings whose format the type does not fix.
    /// </summary>
    public class ty_EConsorcio
    {
        public string consorcio_9002 = "";
        public string descr_9002 = "";
        public string direccion_9002 = "";
        public string telefono_9002 = "";
        public string sub_barrio_9002 = "";
        public string statu_9002 = "";
        public string tipo_9002 = "";
        public string propietario_9002 = "";
        public string cedula_9002 = "";
        public string pasaporte_9002 = "";
        public string rnc_9002 = "";
        public string pro_tel_reci_9002 = "";
        public string pro_tel_casa_9002 = "";
        public string pro_tel_celu_9002 = "";
        public string pro_tel_traba_9002 = "";
        public string responsable_9002 = "";
        public string res_tel_casa_9002 = "";
        public string res_tel_celu_9002 = "";
        public string res_tel_traba_9002 = "";
        public string email_9002 = "";
        public string facebook_9002 = "";
        public string twitter_9002 = "";
        public string t_whatsapp_9002 = "";
        public string licencia_num_9002 = "";
        public int licencia_cant_9002 = 0;
        public string lic_fecha_ini_9002 = "";
        public string lic_fecha_fin_9002 = "";
        public string ruta_9002 = "";
        public string zona_9002 = "";
        public string comentario_1_9002 = "";
        public string comentario_2_9002 = "";
        public string comentario_3_9002 = "";
        public decimal max_venta_x_dia_9002 = 0;
        public decimal latitud_9002 = 0;
        public decimal longitud_9002 = 0;
        public decimal altitud_9002 = 0;
    }

    /// <summary>
    /// The photo array has no initializer and starts as null, while the key string starts as "".
    /// Readers must check foto_9002a for null before taking its Length.
    /// </summary>
    public class ty_EConsorcioImagen
    {
        public byte[] foto_9002a;
        public string consorcio_9002a = "";
    }

    /// <summary>
    /// Same shape as ty_EConsorcioImagen, with the 9003a suffix; foto_9003a also starts as null.
    /// </summary>
    public class ty_EBancaImagen
    {
        public byte[] foto_9003a;
        public string banca_9003a = "";
    }

    /// <summary>
    /// Holds nine strings of the 0013 suffix; descr_0013 in EEntregaEfectivo shares this suffix.
    /// </summary>
    public class ty_E0013
    {
        public string tipo_doc_0013 = "";
        public string descr_0013 = "";
        public string modulo_0013 = "";
        public string grupo_0013 = "";
        public string activo_0013 = "";
        public string d_o_c_0013 = "";
        public string impuesto_0013 = "";
        public string cuenta_cnt_0013 = "";
        public string d_o_c_cnt_0013 = "";

    }

    /// <summary>
    /// Holds three strings; grupo_c_numero_9000 shares its stem with grupo_c_numero_9003 in the
    /// station and banca classes.
    /// </summary>
    public class EGrupoControl
    {
        public string grupo_c_numero_9000 = "";
        public string descr_9000 = "";
        public string statu_9000 = "";
    }

    /// <summary>
    /// Combines three 9019 fields with a full copy of every ty_E0005 field, in the same order and
    /// with the same types. A field added to ty_E0005 must also be added here for the two to stay
    /// aligned.
    /// </summary>
    public class ty_ESencuencia_Est
    {
        public string estacion_9019 = "";
        public string secuencia_9019 = "";
        public int numero_9019 = 0;

        public string secuencia_0005 = "";
        public string descr_0005 = "";
        public string tipo_0005 = "";
        public string para_uso_de_0005 = "";
        public string modulo_0005 = "";
        public string grupo_0005 = "";
        public string tipo_doc_0005 = "";
        public string almacen_0005 = "";
        public string t_precio_0005 = "";
        public string activo_0005 = "";
        public string apli_impuesto_0005 = "";
        public string deta_impuesto_0005 = "";
        public string fijo_0005 = "";
        public string contado_0005 = "";
        public string encadena_0005 = "";
        public string traspaso_0005 = "";
        public string cheque_pieza_0005 = "";
        public string cheque_sec_0005 = "";
        public string obligatorio_0005 = "";
        public decimal numero_0005 = 0;

    }

    /// <summary>
    /// Same shape as the first three fields of ty_ESencuencia_Est, with cliente in place of
    /// estacion and the 9019a suffix.
    /// </summary>
    public class ty_ESecuencia_Cli
    {
        public string cliente_9019a = "";
        public string secuencia_9019a = "";
        public int numero_9019a = 0;

    }

    /// <summary>
    /// Same shape again, with responsable in place of cliente and the 9019b suffix.
    /// </summary>
    public class ty_ESecuencia_Resp
    {
        public string responsable_9019b = "";
        public string secuencia_9019b = "";
        public int numero_9019b = 0;

    }

    public class ty_E9227m
    {
        public string color_9227m = "";
        public string descr_9227m = "";
        public string statu_9227m = "";
    }

    /// <summary>
    /// ty_E9029 and ty_E9031 share one shape: estacion string, dia int and hora string. The time is
    /// held as a string, so its format is not checked by the type.
    /// </summary>
    public class ty_E9029
    {
        public string estacion_9029 = "";
        public int dia_9029 = 0;
        public string hora_9029 = "";
    }

    public class ty_E9031
    {
        public string estacion_9031 = "";
        public int dia_9031 = 0;
        public string hora_9031 = "";
    }

    /// <summary>
    /// ty_E9033 and ty_E9035 share one shape, with intervalo as a string in place of hora. dia
    /// again starts at 0.
    /// </summary>
    public class ty_E9033
    {
        public string estacion_9033 = "";
        public int dia_9033 = 0;
        public string intervalo_9033 = "";
    }

    public class ty_E9035
    {
        public string estacion_9035 = "";
        public int dia_9035 = 0;
        public string intervalo_9035 = "";
    }
}
