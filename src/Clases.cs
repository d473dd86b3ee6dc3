/*
 * Plain data holders for TELVADEX. Every class here is a set of public fields with initial values
 * and no behavior, so any rule about their contents lives in the code that fills and reads them.
 * No class keeps static or shared state, and the only explicit constructor is the empty one on
 * E_reg9051, so instances can be created and filled in any order. Most fields start non-null:
 * empty strings, zero numbers, false flags, and 1 January 1900 for dates, with exceptions noted on
 * the classes. Several classes repeat the same field stems, so a change to one stem usually has to
 * be repeated in its twins.
 */
using System;
using System.Collections.Generic;

namespace TELVADEX
{
    /// <summary>
    /// Holds one record for an estacion over a start and end date. The fields fall into groups that
    /// share suffixes: three parallel v_, c_ and pc_ groups, then amounts, cant_ counters,
    /// comision_ and imp_sobre_comi_ fields, then closing fields. Every numeric field starts at 0,
    /// so a freshly built instance adds up to zero across all groups.
    /// </summary>
    public class ty_E9038b
    {
        /// <summary>
        /// A DateTime field cannot be null, so both dates start at 1 January 1900. A date still
        /// equal to that value was either never assigned or was assigned that same value.
        /// </summary>
        public string estacion_9038b = ""; public DateTime fecha_fin_9038b = new DateTime(1900, 1, 1);
        public DateTime fecha_ini_9038b = new DateTime(1900, 1, 1);
        /// <summary>
        /// v_ opens a group of 33 decimals running from q to p3. The c_ and pc_ groups repeat
        /// exactly the same 33 suffixes in the same order, so a field added to one group needs its
        /// twins in the other two to keep the three aligned.
        /// </summary>
        public decimal v_q_9038b = 0; public decimal v_p_9038b = 0; public decimal v_t_9038b = 0; public decimal v_td_9038b = 0;
        public decimal v_p3c_9038b = 0; public decimal v_p3d_9038b = 0; public decimal v_p4c_9038b = 0; public decimal v_p4d_9038b = 0;
        public decimal v_cd_9038b = 0; public decimal v_pd_9038b = 0; public decimal v_l4_9038b = 0; public decimal v_l5_9038b = 0;
        public decimal v_l6_9038b = 0; public decimal v_l7_9038b = 0; public decimal v_l8_9038b = 0; public decimal v_s6_9038b = 0;
        public decimal v_cc_9038b = 0; public decimal v_jp_9038b = 0; public decimal v_q_e_9038b = 0; public decimal v_p_e_9038b = 0;
        public decimal v_pd_e_9038b = 0; public decimal v_t_e_9038b = 0; public decimal v_td_e_9038b = 0; public decimal v_b_e_9038b = 0;
        public decimal v_s_e_9038b = 0; public decimal v_bm_9038b = 0; public decimal v_bc_9038b = 0; public decimal v_bi_9038b = 0;
        public decimal v_qr_9038b = 0; public decimal v_sp_9038b = 0; public decimal v_p1_9038b = 0; public decimal v_p2_9038b = 0;
        /// <summary>
        /// c_q_9038b starts the second group partway through this line, right after v_p3_9038b
        /// closes the first.
        /// </summary>
        public decimal v_p3_9038b = 0; public decimal c_q_9038b = 0; public decimal c_p_9038b = 0; public decimal c_t_9038b = 0;
        public decimal c_td_9038b = 0; public decimal c_p3c_9038b = 0; public decimal c_p3d_9038b = 0; public decimal c_p4c_9038b = 0;
        public decimal c_p4d_9038b = 0;  public decimal c_cd_9038b = 0; public decimal c_pd_9038b = 0; public decimal c_l4_9038b = 0;
        public decimal c_l5_9038b = 0; public decimal c_l6_9038b = 0; public decimal c_l7_9038b = 0; public decimal c_l8_9038b = 0;
        public decimal c_s6_9038b = 0; public decimal c_cc_9038b = 0; public decimal c_jp_9038b = 0; public decimal c_q_e_9038b = 0;
        public decimal c_p_e_9038b = 0; public decimal c_pd_e_9038b = 0; public decimal c_t_e_9038b = 0; public decimal c_td_e_9038b = 0;
        public decimal c_b_e_9038b = 0; public decimal c_s_e_9038b = 0; public decimal c_bm_9038b = 0; public decimal c_bc_9038b = 0;
        public decimal c_bi_9038b = 0; public decimal c_qr_9038b = 0; public decimal c_sp_9038b = 0; public decimal c_p1_9038b = 0;
        /// <summary>
        /// pc_q_9038b starts the third group. It ends at pc_p3_9038b, after which ventas_9038b
        /// begins the plain amount fields on the same line.
        /// </summary>
        public decimal c_p2_9038b = 0; public decimal c_p3_9038b = 0; public decimal pc_q_9038b = 0; public decimal pc_p_9038b = 0;
        public decimal pc_t_9038b = 0; public decimal pc_td_9038b = 0; public decimal pc_p3c_9038b = 0; public decimal pc_p3d_9038b = 0;
        public decimal pc_p4c_9038b = 0; public decimal pc_p4d_9038b = 0; public decimal pc_cd_9038b = 0; public decimal pc_pd_9038b = 0;
        public decimal pc_l4_9038b = 0; public decimal pc_l5_9038b = 0; public decimal pc_l6_9038b = 0; public decimal pc_l7_9038b = 0;
        public decimal pc_l8_9038b = 0; public decimal pc_s6_9038b = 0; public decimal pc_cc_9038b = 0; public decimal pc_jp_9038b = 0;
        public decimal pc_q_e_9038b = 0; public decimal pc_p_e_9038b = 0; public decimal pc_pd_e_9038b = 0; public decimal pc_t_e_9038b = 0;
        public decimal pc_td_e_9038b = 0; public decimal pc_b_e_9038b = 0; public decimal pc_s_e_9038b = 0; public decimal pc_bm_9038b = 0;
        public decimal pc_bc_9038b = 0; public decimal pc_bi_9038b = 0; public decimal pc_qr_9038b = 0; public decimal pc_sp_9038b = 0;
        public decimal pc_p1_9038b = 0; public decimal pc_p2_9038b = 0; public decimal pc_p3_9038b = 0; public decimal ventas_9038b = 0;
        /// <summary>
        /// Every amount from ventas_9038b to seguro_9038b has an int counter in the cant_ group
        /// below. The counter for anulacion_9038b is named cant_anula_9038b. The two ajuste fields
        /// have no counter.
        /// </summary>
        public decimal anulacion_9038b = 0; public decimal venta_previas_9038b = 0; public decimal venta_gratis_9038b = 0;
        public decimal pago_9038b = 0; public decimal pago_deposi_9038b = 0; public decimal deposi_9038b = 0; public decimal recarga_9038b = 0;
        public decimal boleto_9038b = 0; public decimal tel_ps_9038b = 0; public decimal electricidad_9038b = 0; public decimal agua_9038b = 0;
        public decimal cable_9038b = 0; public decimal seguro_9038b = 0; public decimal ajuste_ingreso_9038b = 0; public decimal ajuste_gasto_9038b = 0;
        /// <summary>
        /// Counts are int rather than decimal, so they hold whole numbers only, up to int.MaxValue.
        /// Each one starts at 0.
        /// </summary>
        public int cant_ventas_9038b = 0; public int cant_anula_9038b = 0; public int cant_venta_previas_9038b = 0; public int cant_venta_gratis_9038b = 0;
        public int cant_pago_9038b = 0; public int cant_pago_deposi_9038b = 0; public int cant_deposi_9038b = 0; public int cant_recarga_9038b = 0;
        public int cant_boleto_9038b = 0; public int cant_tel_ps_9038b = 0; public int cant_electricidad_9038b = 0; public int cant_agua_9038b = 0;
        /// <summary>
        /// comision_ covers nine of the amounts: ventas, pago, recarga, boleto, tel_ps,
        /// electricidad, agua, cable and seguro. imp_sobre_comi_ repeats the same nine, with venta
        /// in place of ventas, so each comision field has exactly one matching imp_sobre_comi
        /// field.
        /// </summary>
        public int cant_cable_9038b = 0; public int cant_seguro_9038b = 0; public decimal comision_ventas_9038b = 0; public decimal comision_pago_9038b = 0;
        public decimal comision_recarga_9038b = 0; public decimal comision_boleto_9038b = 0; public decimal comision_tel_ps_9038b = 0;
        public decimal comision_electricidad_9038b = 0; public decimal comision_agua_9038b = 0; public decimal comision_cable_9038b = 0;
        public decimal comision_seguro_9038b = 0; public decimal imp_sobre_comi_venta_9038b = 0; public decimal imp_sobre_comi_pago_9038b = 0;
        public decimal imp_sobre_comi_recarga_9038b = 0; public decimal imp_sobre_comi_boleto_9038b = 0; public decimal imp_sobre_comi_tel_ps_9038b = 0;
        public decimal imp_sobre_comi_electricidad_9038b = 0; public decimal imp_sobre_comi_agua_9038b = 0; public decimal imp_sobre_comi_cable_9038b = 0;
        /// <summary>
        /// responsable_9038b is the only string among the trailing numeric fields apart from
        /// creado_por_9038b. Like every string here, it starts as "" rather than null.
        /// </summary>
        public decimal imp_sobre_comi_seguro_9038b = 0; public string responsable_9038b = ""; public decimal deposi_banco_9038b = 0;
        public decimal saldo_ante_9038b = 0;
        /// <summary>
        /// valor_gano_9038b pairs with the int cant_gano_9038b. creado_por_9038b and
        /// fecha_cre_9038b close the record, the same pair that ends ty_E9038z, ty_Ereg9227,
        /// ty_Ereg9225a and E_reg9202.
        /// </summary>
        public decimal valor_a_pagar_9038b = 0; public decimal valor_gano_9038b = 0; public int cant_gano_9038b = 0; public string creado_por_9038b = "";
        public DateTime fecha_cre_9038b = new DateTime(1900, 1, 1);
    }
    /// <summary>
    /// Holds one record for an estacion on a single fecha and serial. Decimal amounts come first,
    /// then sixteen clasi_ counts, then the creado_por and fecha_cre pair. All numbers start at 0.
    /// </summary>
    public class ty_E9038z
    {
        public string estacion_9038z = ""; public DateTime fecha_9038z = new DateTime(1900, 1, 1); public string serial_9038z = "";
        public decimal gastos_hoy_9038z = 0; public decimal ticket_venta_pago_hoy_9038z = 0;
        /// <summary>
        /// The _l and _o suffixes come in pairs. ticket_pagado_l/_o go with the counts
        /// cant_tp_l/_o, and pago_ya_dep_l/_o repeat the same split without counts.
        /// </summary>
        public decimal ticket_pagado_l_9038z = 0; public decimal ticket_pagado_o_9038z = 0;
        public int cant_tp_l_9038z = 0; public int cant_tp_o_9038z = 0; public decimal v_venta_hoy_9038z = 0;
        public decimal pago_ya_dep_l_9038z = 0; public decimal pago_ya_dep_o_9038z = 0; public decimal ticket_x_pagar_9038z = 0;
        public decimal ticket_x_pagar_hoy_9038z = 0; public decimal total_ingreso_srt_9038z = 0; public decimal total_recarga_9038z = 0;
        public decimal total_boleto_9038z = 0; public decimal total_tel_ps_9038z = 0; public decimal total_electricidad_9038z = 0;
        public decimal total_agua_9038z = 0; public decimal total_cable_9038z = 0; public decimal total_seguro_9038z = 0;
        public decimal total_tdepositados_9038z = 0; public decimal valor_en_caja_9038z = 0; public decimal total_ticket_nulos_9038z = 0;
        public int cant_tn_9038z = 0; public decimal total_ganadores_9038z = 0; public decimal balance_ante_9038z = 0; public decimal valor_recibido_9038z = 0;
        /// <summary>
        /// The clasi_ fields are sixteen int counts whose suffixes run from 2000 down to 1c. Being
        /// int, they only hold whole numbers.
        /// </summary>
        public decimal diferencia_9038z = 0; public int clasi_2000_9038z = 0; public int clasi_1000_9038z = 0; public int clasi_500_9038z = 0;
        public int clasi_200_9038z = 0; public int clasi_100_9038z = 0; public int clasi_50_9038z = 0; public int clasi_25_9038z = 0; public int clasi_20_9038z = 0;
        public int clasi_10_9038z = 0; public int clasi_5_9038z = 0; public int clasi_1_9038z = 0; public int clasi_50c_9038z = 0; public int clasi_25c_9038z = 0;
        public int clasi_10c_9038z = 0; public int clasi_5c_9038z = 0; public int clasi_1c_9038z = 0; public string creado_por_9038z = "";
        public DateTime fecha_cre_9038z = new DateTime(1900, 1, 1);
    }
    /// <summary>
    /// Line-level record keyed by estacion, sec_ps and doc_ps plus n_linea. n_linea is the only
    /// numeric field; ticket_code and evento_id are kept as strings.
    /// </summary>
    public  class ty_E9223a
    {
        public string estacion_9223a = ""; public string sec_ps_9223a = ""; public string doc_ps_9223a = ""; public int n_linea_9223a = 0;
        public string evento_9223a = ""; public string seccion_9223a = ""; public string fila_9223a = ""; public string numero_9223a = ""; public string ticket_code_9223a = ""; public string evento_id_9223a = "";
    }
    /// <summary>
    /// Pairs a fecha with a cvol string. The date starts at 1 January 1900.
    /// </summary>
    public class ty_E9013h
    {
        public DateTime fecha_9013h = new DateTime(1900, 1, 1); public string cvol_9013h = "";
    }
    /// <summary>
    /// N01 to N10 start at 0 here, while the matching slots in E_reg9010c and ty_EJugada_dir start
    /// at -1. In this class, an unfilled slot therefore looks the same as a slot holding 0.
    /// </summary>
    public class ty_9025_11
    {
        public string TJ = ""; public int nlinea = 0; public string clave = ""; public string tipo_MoM = ""; public string tipo_CPI = "";
        public decimal premio = 0; public int N01 = 0; public int N02 = 0; public int N03 = 0; public int N04 = 0; public int N05 = 0; public int N06 = 0;
        public int N07 = 0; public int N08 = 0; public int N09 = 0; public int N10 = 0;
        /// <summary>
        /// Valor and valor_ganado_9025 are separate decimals, and Gano is a string rather than a
        /// bool.
        /// </summary>
        public decimal Valor = 0; public string Gano = ""; public decimal valor_ganado_9025 = 0;
    }
    /// <summary>
    /// Neither field has an initializer. gen_serial_9500b is null and contador_9500b is 0 until
    /// assigned, unlike the "" strings used elsewhere.
    /// </summary>
    public class E_reg9500b
    {
        public string gen_serial_9500b; public int contador_9500b;
    }
    /// <summary>
    /// Holds 28 decimals whose stems match, in the same order, the 28 p_desc_ fields of E_reg9201a.
    /// Only the spelling differs slightly, for example qe here against q_e there. All start at 0.
    /// </summary>
    public class ty_EComision_Rifero
    {
        public decimal p_rifero_quiniela_9003 = 0; public decimal p_rifero_pale_9003 = 0; public decimal p_rifero_tripleta_9003 = 0
    ; public decimal p_rifero_td_9003 = 0;
        public decimal p_rifero_p3c_9003 = 0; public decimal p_rifero_p3d_9003 = 0; public decimal p_rifero_p4c_9003 = 0;
        public decimal p_rifero_p4d_9003 = 0; public decimal p_rifero_combinado_9003 = 0;
        public decimal p_rifero_pd_9003 = 0; public decimal p_rifero_L04_9003 = 0; public decimal p_rifero_L05_9003 = 0;
        public decimal p_rifero_L06_9003 = 0;
        public decimal p_rifero_L07_9003 = 0; public decimal p_rifero_L08_9003 = 0; public decimal p_rifero_s6_9003 = 0;
        public decimal p_rifero_cc_9003 = 0;
        public decimal p_rifero_jp_9003 = 0; public decimal p_rifero_qe_9003 = 0; public decimal p_rifero_pe_9003 = 0;
        public decimal p_rifero_pde_9003 = 0;
        public decimal p_rifero_te_9003 = 0; public decimal p_rifero_tde_9003 = 0; public decimal p_rifero_be_9003 = 0;
        public decimal p_rifero_se_9003 = 0;
        public decimal p_rifero_bm_9003 = 0; public decimal p_rifero_bc_9003 = 0; public decimal p_rifero_bi_9003 = 0;
    }
    /// <summary>
    /// Holds three strings (cliente, grupo_lot, statu) followed by the same 28 stems as
    /// ty_EComision_Rifero, each with a p_desc_ prefix.
    /// </summary>
    public class E_reg9201a
    {
        public string cliente_9201a = ""; public string grupo_lot_9201a = ""; public string statu_9201a = "";
        public decimal p_desc_quiniela_9201a = 0; public decimal p_desc_pale_9201a = 0; public decimal p_desc_tripleta_9201a = 0; public decimal p_desc_td_9201a = 0;
        public decimal p_desc_p3c_9201a = 0; public decimal p_desc_p3d_9201a = 0; public decimal p_desc_p4c_9201a = 0; public decimal p_desc_p4d_9201a = 0;
        public decimal p_desc_combinado_9201a = 0; public decimal p_desc_pd_9201a = 0;
        public decimal p_desc_L04_9201a = 0; public decimal p_desc_L05_9201a = 0; public decimal p_desc_L06_9201a = 0; public decimal p_desc_L07_9201a = 0; public decimal p_desc_L08_9201a = 0; public decimal p_desc_s6_9201a = 0; public decimal p_desc_cc_9201a = 0; public decimal p_desc_jp_9201a = 0;
        public decimal p_desc_q_e_9201a = 0; public decimal p_desc_p_e_9201a = 0; public decimal p_desc_pd_e_9201a = 0; public decimal p_desc_t_e_9201a = 0; public decimal p_desc_td_e_9201a = 0; public decimal p_desc_b_e_9201a = 0; public decimal p_desc_s_e_9201a = 0;
        public decimal p_desc_bm_9201a = 0; public decimal p_desc_bc_9201a = 0; public decimal p_desc_bi_9201a = 0;
    }
    /// <summary>
    /// Pairs v_a_entregar_9037 with v_recibido_9037 for one estacion and fecha. recolecto is the
    /// only field without a numeric suffix.
    /// </summary>
    public class ty_EREntrega
    {
        public string estacion_9037 = ""; public DateTime fecha_9037 = new DateTime(1900, 1, 1); public decimal v_a_entregar_9037 = 0; public decimal v_recibido_9037 = 0; public string recolecto = "";
    }
    /// <summary>
    /// Holds one estacion string and four decimals starting at 0. No field here carries a numeric
    /// suffix.
    /// </summary>
    public class ty_ERPagos
    {
        public string estacion = ""; public decimal ticket_x_pagar = 0; public decimal pagado_local = 0; public decimal pagado_otra_banca = 0; public decimal pagado_depositado = 0;
    }
    /// <summary>
    /// A wide single record. It is keyed by compania, estacion, sec_pl and doc_pl, then holds
    /// client and policy strings, response data, three named people, vehicle data, a validity range
    /// and creation/modification stamps.
    /// </summary>
    public class ty_Ereg9227
    {
        public string compania_9227 = ""; public string estacion_9227 = ""; public string sec_pl_9227 = ""; public string doc_pl_9227 = ""; public DateTime fecha_9227 = new DateTime(1900, 1, 1); public string tipo_doc_9227 = "";
        public string statu_9227 = ""; public string cliente_9227 = ""; public string aseguradora_9227 = ""; public string plan_9227 = ""; public string poliza_9227 = ""; public string poliza_Ante_9227 = ""; public decimal impuesto_9227 = 0; public decimal valor_9227 = 0;
        /// <summary>
        /// stan_9227 is the only int in this group. fecha_respu_9227 starts at 1 January 1900 like
        /// the other dates.
        /// </summary>
        public string com_fis_9227 = ""; public string rnc_9227 = ""; public string serial_9227 = ""; public string afiliacion_9227 = ""; public string terminal_id_9227 = ""; public int stan_9227 = 0; public string respuesta_9227 = ""; public string aceptacion_9227 = ""; public string respu_por_9227 = ""; public DateTime fecha_respu_9227 = new DateTime(1900, 1, 1);
        /// <summary>
        /// nombre_aut1..3 pair by number with fecha_nac1..3. An empty name slot still carries the
        /// 1900 date.
        /// </summary>
        public string nombre_aut1_9227 = ""; public string nombre_aut2_9227 = ""; public string nombre_aut3_9227 = ""; public DateTime fecha_nac1_9227 = new DateTime(1900, 1, 1); public DateTime fecha_nac2_9227 = new DateTime(1900, 1, 1); public DateTime fecha_nac3_9227 = new DateTime(1900, 1, 1);
        public string tipo_9227 = ""; public string marca_9227 = ""; public string modelo_9227 = ""; public int ano_9227 = 0; public string chasis_9227 = ""; public string registro_9227 = ""; public string color_9227 = ""; public int pasajeros_9227 = 0;
        /// <summary>
        /// vigencia_ini_9227 and vigencia_fin_9227 both default to 1 January 1900, so an unfilled
        /// record has a start equal to its end.
        /// </summary>
        public int cilindros_9227 = 0; public int toneladas_9227 = 0; public string uso_9227 = ""; public DateTime vigencia_ini_9227 = new DateTime(1900, 1, 1); public DateTime vigencia_fin_9227 = new DateTime(1900, 1, 1);
        public string comentario_9227 = ""; public string creado_por_9227 = ""; public DateTime fecha_cre_9227 = new DateTime(1900, 1, 1); public string modifi_por_9227 = ""; public DateTime fecha_mod_9227 = new DateTime(1900, 1, 1);
    }
    /// <summary>
    /// Shares the compania, estacion, sec_pl and doc_pl stems with ty_Ereg9227, and adds one
    /// product with its tarifa.
    /// </summary>
    public class ty_Ereg9227b
    {
        public string compania_9227b = ""; public string estacion_9227b = ""; public string sec_pl_9227b = ""; public string doc_pl_9227b = ""; public string producto_9727b = ""; public decimal tarifa_9227b = 0;
        public string descr_9227j = "";
    }
    /// <summary>
    /// Besides its own 9027a fields, this class carries descr_9005 and descr_9007, stems that
    /// belong to other record numbers.
    /// </summary>
    public class ty_E9027a
    {
        public string estacion_9027a = ""; public string loteria_9027a = ""; public decimal vmax_defecto_9027a = 0; public string descr_9005 = ""; public string descr_9007 = "";
    }
    public class ty_E9227d
    {
        public string marca_9227d = ""; public string descr_9227d = "";
    }
    public class ty_E9227e
    {
        public string modelo_9227e = ""; public string descr_9227e = ""; public string marca_9227e = ""; public string tipo_9227e = "";
    }
    public class ty_E9227f
    {
        public string tipo_9227f = ""; public string descr_9227f = "";
    }
    /// <summary>
    /// Adds tarifa_9227g as the only decimal next to aseguradora, plan and descr strings.
    /// </summary>
    public class ty_E9227g
    {
        public string aseguradora_9227g = ""; public string plan_9227g = ""; public string descr_9227g = ""; public decimal tarifa_9227g = 0;
    }
    /// <summary>
    /// Holds one aseguradora entry. Its strings all start as "" and its four int limits start at 0.
    /// </summary>
    public class ty_Ereg9225a
    {
        public string compania_9225a = ""; public string aseguradora_9225a = ""; public string descr_9225a = ""; public string proveedor_9225a = ""; public string statu_9225a = "";
        /// <summary>
        /// cantidad_min/max and valor_min/max are ints, so both ranges start as 0 to 0 and hold
        /// whole numbers only.
        /// </summary>
        public string url_9225a = ""; public string user_9225a = ""; public string key_9225a = ""; public int cantidad_min_9225a = 0; public int cantidad_max_9225a = 0;
        public int valor_min_9225a = 0; public int valor_max_9225a = 0; public string telefono_9225a = ""; public string email_9225a = "";
        /// <summary>
        /// These two dates default to 1 January 1990, not 1900 as in the other classes, so a
        /// comparison with the 1900 default will not match them.
        /// </summary>
        public string creado_por_9225a = ""; public DateTime fecha_cre_9225a = new DateTime(1990, 1, 1); public string modifi_por_9225a = ""; public DateTime fecha_mod_9225a = new DateTime(1990, 1, 1);
    }

    /// <summary>
    /// Bundles an E_cliente, an E_vehiculo, a list of product strings and a plan. cliente, vehiculo
    /// and productos have no initializer and stay null until assigned, so reading through them
    /// first throws NullReferenceException. Only plan starts as "".
    /// </summary>
    public class E_EnviaTrama_seg
    {
        public E_cliente cliente;
        public E_vehiculo vehiculo;
        public List<string> productos;
        public string plan = "";
    }
    /// <summary>
    /// Seven strings, all starting as "". tipo_identificacion and identificacion are kept apart.
    /// </summary>
    public class E_cliente
    {
        public string nombres = ""; public string apellidos = ""; public string tipo_identificacion = ""; public string identificacion = "";
        public string telefono = ""; public string email = ""; public string direccion = "";
    }
    /// <summary>
    /// year is a string, not an int, like every other field in this class.
    /// </summary>
    public class E_vehiculo
    {
        public string chasis = ""; public string placa = ""; public string marca = ""; public string modelo = ""; public string color = ""; public string year = "";
    }
    /// <summary>
    /// Ends with error and message, the same pair ty_EResp_AnulaSeguro and ty_EError_Seg use. error
    /// starts false and message starts as "".
    /// </summary>
    public class ty_EPoliza
    {
        public string id_afi = ""; public string poliza = ""; public DateTime vigencia_ini = new DateTime(1900, 1, 1);
        public DateTime vigencia_fin = new DateTime(1900, 1, 1); public DateTime creada = new DateTime(1900, 1, 1);
         public bool error = false; public string message = "";
    }
    /// <summary>
    /// errores has no initializer and is null until assigned. message and error start as "" and
    /// false.
    /// </summary>
    public class ty_EError_Seg
    {
        public List<ty_EErrores> errores; public string message = ""; public bool error=false;
    }
    /// <summary>
    /// Both lists have no initializer and are null until assigned.
    /// </summary>
    public class ty_EErrores
    {
        public List<string> apellidos; public List<string> telefono;
    }
    /// <summary>
    /// Fields use capitalised names without a numeric suffix. SFecha holds a date as a string, and
    /// Valor is a Double, not the decimal used for amounts elsewhere.
    /// </summary>
    public class E_ASeguro
    {
        public string Estacion = ""; public string Sec_ps = ""; public string Doc_ps = ""; public string SFecha = ""; public string Tipo_doc = ""; public string statu = ""; public string Plan = ""; public string Cliente = ""; public string Proveedor = ""; public string Serial = "";
        public string Poliza = ""; public string Afiliacion = ""; public Double Valor = 0; public string Respuesta = "";
    }
    /// <summary>
    /// Carries only id_afi. ty_EResp_AnulaSeguro repeats id_afi and adds error and message.
    /// </summary>
    public class ty_EAnulaSeguro
    {
        public string id_afi = "";
    }
    public class ty_EResp_AnulaSeguro
    {
        public string id_afi = ""; public bool error = false;
        public string message = "";
    }
    /// <summary>
    /// Same two fields as ty_E9227d plus statu_9227d.
    /// </summary>
    public class ty_9227d
    {
        public string marca_9227d = ""; public string descr_9227d = ""; public string statu_9227d = "";
    }
    /// <summary>
    /// Holds the ty_E9227e fields plus statu and categoria. It also carries descr fields with the
    /// 9227d, 9227f and 9227h stems, so one instance holds descriptions from several record
    /// numbers.
    /// </summary>
    public class ty_9227e
    {
        public string modelo_9227e = ""; public string descr_9227e = ""; public string marca_9227e = ""; public string statu_9227e = ""; public string tipo_9227e = "";
        public string categoria_9227e = ""; public string descr_9227d = ""; public string descr_9227f = ""; public string descr_9227h = "";
    }
    /// <summary>
    /// Links a categoria and plan to a tarifa. cod_en_asg_9227i is one more string.
    /// </summary>
    public class ty_9227i
    {
        public string categoria_9227i = ""; public string plan_9227i = ""; public decimal tarifa_9227i = 0; public string statu_9227i = "";
        public string cod_en_asg_9227i = "";
    }

    /// <summary>
    /// Same two fields as ty_E9227f plus statu_9227f.
    /// </summary>
    public class ty_9227f
    {
        public string tipo_9227f = ""; public string descr_9227f = ""; public string statu_9227f = "";
    }
    /// <summary>
    /// foto_9007i has no initializer and is null until assigned. The three strings start as "".
    /// </summary>
    public class ty_9007i
    {
        public byte[] foto_9007i; public string premio_9007i = ""; public string descr_9007i = ""; public string statu_9007i = "";
    }
    /// <summary>
    /// Holds only foto_9007i and premio_9007i, the first two fields of ty_9007i. foto_9007i is null
    /// until assigned.
    /// </summary>
    public class ty_EImagen9007i
    {
        public byte[] foto_9007i; public string premio_9007i = "";
    }
    /// <summary>
    /// Mixes its own 9008k stems with descr fields from 9008c, 9007b and 9007i. Note the capital K
    /// in grupo_pre_pago_9008K.
    /// </summary>
    public class ty_Ereg9008k
    {
        public string grupo_pre_pago_9008K = ""; public string descr_9008c = ""; public string grupo_9008k = ""; public string descr_9007b = "";
        public string premio_9008k = ""; public string descr_9007i = "";
        public string statu_9008k = ""; public decimal precio_9008k = 0; public decimal paga_9008k = 0;
    }
    /// <summary>
    /// Holds the same precio and paga pair as ty_Ereg9008k, with 9003 suffixes.
    /// </summary>
    public class ty_EGrupo_Precio_Pago_RF
    {
        public string grupo_pre_pago_9003 = ""; public string premio_9003 = ""; public decimal precio_9003 = 0; public decimal paga_9003 = 0;
    }
    /// <summary>
    /// Two strings, premio and ganador, both starting as "".
    /// </summary>
    public class ty_EGanadores_RF
    {
        public string premio = ""; public string ganador = "";
    }
    /// <summary>
    /// Same shape as ty_Ereg9008k with the 9008l suffix, but without a paga field.
    /// </summary>
    public class ty_Ereg9008l
    {
        public string grupo_pre_pago_9008l = ""; public string descr_9008c = ""; public string grupo_9008l = ""; public string descr_9007b = "";
        public string premio_9008l = ""; public string descr_9007i = "";
        public string statu_9008l = ""; public decimal precio_9008l = 0;
    }
    /// <summary>
    /// A transaction row holding valor_deb_9202 and valor_cre_9202 as separate decimals, both 0 at
    /// start. It carries creation and modification stamps dated 1 January 1900.
    /// </summary>
    public class E_reg9202
    {
        public string compania_9202 = ""; public string cliente_9202 = ""; public string sec_tra_9202 = ""; public string doc_tra_9202 = "";
        public DateTime fecha_9202 = new DateTime(1900, 1, 1); public string tipo_doc_9202 = ""; public string concepto_9202 = "";
        public string fijo_9202 = ""; public string d_o_c_9202 = ""; public string audito_9202 = "";
        public decimal valor_deb_9202 = 0; public decimal valor_cre_9202 = 0; public string creado_por_9202 = ""; public DateTime fecha_cre_9202 = new DateTime(1900, 1, 1);
        public string modifi_por_9202 = ""; public DateTime fecha_mod_9202 = new DateTime(1900, 1, 1);
    }
    /// <summary>
    /// nc_9201b is the only number, an int starting at 0.
    /// </summary>
    public class E_reg9201b
    {
        public string compania_9201b = "";
        public string cliente_9201b = ""; public int nc_9201b = 0;
        public string modifi_por_9201b = ""; public DateTime fecha_mod_9201b = new DateTime(1900, 1, 1);
    }
    /// <summary>
    /// numero_01 to numero_10 start at -1, while num_extra starts at 0. empieza_en starts at 1 and
    /// numeros_max at 100.
    /// </summary>
    public class E_reg9010c
    {
        public string cliente_9010c = ""; public int nlinea_9010c = 0;
        public string grupo_lot_9010c = ""; public string jugada_9010c = "";
        public string auto_9010c = ""; public int numero_01_9010c = -1;
        public int numero_02_9010c = -1; public int numero_03_9010c = -1; public int numero_04_9010c = -1; public int numero_05_9010c = -1;
        public int numero_06_9010c = -1; public int numero_07_9010c = -1; public int numero_08_9010c = -1; public int numero_09_9010c = -1;
        public int numero_10_9010c = -1; public int num_extra_9010c = 0; public decimal valor_9010c = 0; public string descr_9007b = "";
        public string descr_9010d = "";
        /// <summary>
        /// Loteria, NLoteria, Sorteo and OJugada carry no numeric suffix, unlike the 9010c fields
        /// above them.
        /// </summary>
        public string Loteria = ""; public int NLoteria = 0;
        public int Sorteo = 0; public int empieza_en = 1; public int numeros_max = 100; public string OJugada = "";
    }
    /// <summary>
    /// Holds fact_pendientes as an int count next to the decimal total_pagar.
    /// </summary>
    public class ty_EPP
    {
        public string Serial = ""; public string nombre = ""; public string apellidos = ""; public int fact_pendientes = 0; public decimal total_pagar = 0;
    }

    /// <summary>
    /// A transaction row with one field per line. Debit and credit are kept as the separate
    /// decimals valor_deb_9051 and valor_cre_9051.
    /// </summary>
    public class E_reg9051
    {
        public string compania_9051 = "";
        public string responsable_9051 = "";
        public string sec_tra_9051 = "";
        public string doc_tra_9051 = "";
        public DateTime fecha_9051 = new DateTime(1900, 1, 1);
        public string tipo_doc_9051 = "";
        public string viene_de_9051 = "";
        public string serial_9051 = "";
        public string serial_de_9051 = "";
        public string tipo_concepto_9051 = "";
        public string concepto_9051 = "";
        public string conciliado_9051 = "";
        public string auditado_9051 = "";
        public string statu_9051 = "";
        public string autorizado_9051 = "";
        public string rechazado_9051 = "";
        public string reversado_9051 = "";
        public string d_o_c_9051 = "";
        public string tipo_trans_9051 = "";
        public decimal valor_deb_9051 = 0;
        public decimal valor_cre_9051 = 0;
        // agregados para apoyarme
        public string responsable_entre = "";
        public string nombre_entre = "";
        public string descr_0607 = "";
        public string descr_0005 = "";
        public string descr_0013 = "";

        /// <summary>
        /// The empty constructor does nothing itself. Field initializers run before its body, so
        /// each instance still starts with the defaults above.
        /// </summary>
        public E_reg9051() { }
    }

    /// <summary>
    /// Shares the compania, responsable, sec_tra and doc_tra stems with E_reg9051, and adds banco,
    /// num_cuenta and num_autorizacion strings.
    /// </summary>
    public class E_reg9051a
    {
        public string compania_9051a = "";
        public string responsable_9051a = ""; public string sec_tra_9051a = ""; public string doc_tra_9051a = "";
        public string banco_9051a = ""; public string num_cuenta_9051a = "";
        public string num_autorizacion_9051a = "";
    }
    /// <summary>
    /// Repeats the fields of E_reg9051, including its trailing helper fields, with consolidado_9051
    /// in place of conciliado_9051. It adds estacion_9015 and descr_9005 and has no explicit
    /// constructor.
    /// </summary>
    public class E_reg9051_Esp
    {
        public string compania_9051 = "";
        public string responsable_9051 = ""; public string sec_tra_9051 = ""; public string doc_tra_9051 = "";
        public DateTime fecha_9051 = new DateTime(1900, 1, 1); public string tipo_doc_9051 = ""; public string viene_de_9051 = ""; public string serial_9051 = "";
        public string serial_de_9051 = ""; public string tipo_concepto_9051 = ""; public string concepto_9051 = ""; public string consolidado_9051 = "";
        public string auditado_9051 = ""; public string statu_9051 = ""; public string autorizado_9051 = ""; public string rechazado_9051 = "";
        public string reversado_9051 = ""; public string d_o_c_9051 = ""; public string tipo_trans_9051 = ""; public decimal valor_deb_9051 = 0; public decimal valor_cre_9051 = 0;
        public string responsable_entre = "";
        public string nombre_entre = ""; public string descr_0607 = ""; public string descr_0005 = ""; public string descr_0013 = ""; public string estacion_9015 = ""; public string descr_9005 = "";
    }
    public class ty_EResponsableImagen
    {
        /// <summary>
        /// foto_9001i is explicitly set to null. responsable_9001i starts as "".
        /// </summary>
        public byte[] foto_9001i = null; public string responsable_9001i = "";
    }
    /// <summary>
    /// N01 to N10 start at -1, the same as E_reg9010c, while NL starts at 0. valor and precio are
    /// separate decimals.
    /// </summary>
    public class ty_EJugada_dir
    {
            public int NL = 0; public string TJ = ""; public string NLot = ""; public int N01 = -1;
        public int N02 = -1; public int N03 = -1; public int N04 = -1; public int N05 = -1;
        public int N06 = -1; public int N07 = -1; public int N08 = -1; public int N09 = -1;
        public int N10 = -1; public decimal valor = 0;public decimal precio = 0;
    }
    /// <summary>
    /// DiaSemana and intervalo_9007b are ints starting at 0, and activa starts false.
    /// </summary>
    public class ty_ELotAct
    {
        public string Grupo = ""; public int DiaSemana = 0; public string Loteria = ""; public string descr_9007 = ""; public string descr_corta_9007 = "";
        public bool activa = false; public int intervalo_9007b = 0;
    }
}
