/*
 * Declares plain data holders for the TELVADEX namespace. Every type below is a class made only of
 * public fields with initializers, with no constructors, properties or methods, so callers create
 * an instance and assign its fields directly. A new instance starts with strings empty and numbers
 * at zero unless another start value is written. Most DateTime fields are parsed from
 * "1900/01/01", and a few use default(DateTime). Several classes repeat one run of field suffixes,
 * from quiniela or qui through bi, mostly in the same order, and two classes hold a list created
 * empty. Json.NET, imported here, includes public fields when it serializes, so renaming a field
 * would change the member name it writes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Data.OleDb;
using Newtonsoft.Json;
namespace TELVADEX
{
    /// <summary>
    /// Holds two parallel blocks of 28 decimal fields, p_ventas_ and p_rifero_, which list the same
    /// suffixes in the same order. Adding a suffix to one block without the other breaks that
    /// one-to-one pairing.
    /// </summary>
    public class ty_Comision_9007e
    {
        public string grupo_banca_9007e = "";
        public string grupo_loteria_9007e = "";
        public string statu_9007e = "";
        /// <summary>
        /// First of the 28 p_ventas_ fields. Each starts at 0, so a field that is never assigned
        /// reads as 0 rather than as absent.
        /// </summary>
        public decimal p_ventas_quiniela_9007e = 0;
        public decimal p_ventas_pale_9007e = 0;
        public decimal p_ventas_tripleta_9007e = 0;
        public decimal p_ventas_td_9007e = 0;
        public decimal p_ventas_p3c_9007e = 0;
        public decimal p_ventas_p3d_9007e = 0;
        public decimal p_ventas_p4c_9007e = 0;
        public decimal p_ventas_p4d_9007e = 0;
        public decimal p_ventas_combinado_9007e = 0;
        public decimal p_ventas_pd_9007e = 0;
        public decimal p_ventas_L04_9007e = 0;
        public decimal p_ventas_L05_9007e = 0;
        public decimal p_ventas_L06_9007e = 0;
        public decimal p_ventas_L07_9007e = 0;
        public decimal p_ventas_L08_9007e = 0;
        public decimal p_ventas_s6_9007e = 0;
        public decimal p_ventas_cc_9007e = 0;
        public decimal p_ventas_jp_9007e = 0;
        public decimal p_ventas_q_e_9007e = 0;
        public decimal p_ventas_p_e_9007e = 0;
        public decimal p_ventas_pd_e_9007e = 0;
        public decimal p_ventas_t_e_9007e = 0;
        public decimal p_ventas_td_e_9007e = 0;
        public decimal p_ventas_b_e_9007e = 0;
        public decimal p_ventas_s_e_9007e = 0;
        public decimal p_ventas_bm_9007e = 0;
        public decimal p_ventas_bc_9007e = 0;
        public decimal p_ventas_bi_9007e = 0;
        /// <summary>
        /// The p_rifero_ block mirrors the p_ventas_ block above suffix for suffix, from quiniela
        /// down to bi.
        /// </summary>
        public decimal p_rifero_quiniela_9007e = 0;
        public decimal p_rifero_pale_9007e = 0;
        public decimal p_rifero_tripleta_9007e = 0;
        public decimal p_rifero_td_9007e = 0;
        public decimal p_rifero_p3c_9007e = 0;
        public decimal p_rifero_p3d_9007e = 0;
        public decimal p_rifero_p4c_9007e = 0;
        public decimal p_rifero_p4d_9007e = 0;
        public decimal p_rifero_combinado_9007e = 0;
        public decimal p_rifero_pd_9007e = 0;
        public decimal p_rifero_L04_9007e = 0;
        public decimal p_rifero_L05_9007e = 0;
        public decimal p_rifero_L06_9007e = 0;
        public decimal p_rifero_L07_9007e = 0;
        public decimal p_rifero_L08_9007e = 0;
        public decimal p_rifero_s6_9007e = 0;
        public decimal p_rifero_cc_9007e = 0;
        public decimal p_rifero_jp_9007e = 0;
        public decimal p_rifero_q_e_9007e = 0;
        public decimal p_rifero_p_e_9007e = 0;
        public decimal p_rifero_pd_e_9007e = 0;
        public decimal p_rifero_t_e_9007e = 0;
        public decimal p_rifero_td_e_9007e = 0;
        public decimal p_rifero_b_e_9007e = 0;
        public decimal p_rifero_s_e_9007e = 0;
        public decimal p_rifero_bm_9007e = 0;
        public decimal p_rifero_bc_9007e = 0;
        public decimal p_rifero_bi_9007e = 0;
        /// <summary>
        /// These three decimals carry no suffix from the two blocks above, so they belong to
        /// neither block and must be handled apart from them.
        /// </summary>
        public decimal porce_pago_9007e = 0;
        public decimal imp_comi_venta_9007e = 0;
        public decimal imp_comi_pago_9007e = 0;
        public string descr_9001 = "";
        public string descr_9007b = "";
    }
    /// <summary>
    /// Pairs a date range with decimal minimum and maximum fields. Nothing here checks that
    /// fecha_ini precedes fecha_fin or that minimo stays at or below maximo, and both start equal.
    /// </summary>
    public class ty_9000xa
    {
        public string grupo_c_numero_9000xa = "";
        /// <summary>
        /// Convert.ToDateTime parses this text with the current culture each time an instance is
        /// created, because field initializers run on every construction.
        /// </summary>
        public DateTime fecha_ini_9000xa = Convert.ToDateTime("1900/01/01");
        public DateTime fecha_fin_9000xa = Convert.ToDateTime("1900/01/01");
        public decimal minimo_x_ticket_9000xa = 0;
        public decimal maximo_x_ticket_9000xa = 0;
        public string descr_9000 = "";

    }
    /// <summary>
    /// Same date-range layout as ty_9000xa, but keyed by both a grupo_c_numero and a loteria
    /// string, and holding one decimal vm_ticket_9000x instead of a minimum and a maximum.
    /// </summary>
    public class ty_9000x
    {
        public string grupo_c_numero_9000x = "";
        public string loteria_9000x = "";
        public DateTime fecha_ini_9000x = Convert.ToDateTime("1900/01/01");
        public DateTime fecha_fin_9000x = Convert.ToDateTime("1900/01/01");
        public decimal vm_ticket_9000x = 0;
    }

    /// <summary>
    /// Keeps fecha_9017 as a string while its fecha_cre and fecha_mod dates are DateTime, so the
    /// main date has no parsing or format check of its own.
    /// </summary>
    public class ty_9017
    {
        public string estacion_9017 = "";
        public string sec_pago_9017 = "";
        public string doc_pago_9017 = "";
        public string fecha_9017 = "";
        public string tipo_doc_9017 = "";
        public string status_9017 = "";
        public string sec_ticket_r_9017 = "";
        public string doc_ticket_r_9017 = "";
        public string descr_9017 = "";
        /// <summary>
        /// valor_ganado_9017 is the only decimal in this class; every other field is a string or a
        /// DateTime.
        /// </summary>
        public decimal valor_ganado_9017 = 0;
        // Datos accesorios
        public string descr_9005 = "";
        public string descr_0005 = "";
        public string descr_0013 = "";
        /// <summary>
        /// estacion_r_9017 sits apart from estacion_9017 at the top of the class, so the two are
        /// independent fields that can hold different values.
        /// </summary>
        public string estacion_r_9017 = "";
        public string creado_por_9017 = "";
        public DateTime fecha_cre_9017 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9017 = "";
        public DateTime fecha_mod_9017 = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// Mirrors ty_9017 with depo in place of pago and ticket in place of ticket_r. Unlike ty_9017,
    /// fecha_9018 is a DateTime rather than a string, the class adds status_9011 and descr_0005a,
    /// and it has no estacion_r field.
    /// </summary>
    public class ty_9018
    {
        public string estacion_9018 = "";
        public string sec_depo_9018 = "";
        public string doc_depo_9018 = "";
        public DateTime fecha_9018 = Convert.ToDateTime("1900/01/01");
        public string tipo_doc_9018 = "";
        public string status_9018 = "";
        public string sec_ticket_9018 = "";
        public string doc_ticket_9018 = "";
        public string status_9011 = "";
        public string descr_9018 = "";
        public decimal valor_ganado_9018 = 0;
        // Datos accesorios
        public string descr_9005 = "";
        public string descr_0005 = "";
        public string descr_0013 = "";
        public string descr_0005a = "";
        public string creado_por_9018 = "";
        public DateTime fecha_cre_9018 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9018 = "";
        public DateTime fecha_mod_9018 = Convert.ToDateTime("1900/01/01");
    }
    /// <summary>
    /// Three strings whose names carry the suffixes 9005 and 9003 rather than 9018.
    /// dia_vence_ticket_9003 is text, not a number, so any arithmetic on it needs a parse first.
    /// </summary>
    public class ty_9018_esp
    {
        public string estacion_9005 = "";
        public string sec_depo_ticket_9005 = "";
        public string dia_vence_ticket_9003 = "";
    }
      
    /// <summary>
    /// suma_dia_9013e is an int starting at 0 and the two dates begin at 1900-01-01. descr_01GN
    /// takes a suffix unlike the rest of the fields.
    /// </summary>
    public class E_reg9013e
    {
        public string consorcio_a_9013e = "";
        public string descr_01GN = "";
        public DateTime d_fecha_ini_9013e = Convert.ToDateTime("1900/01/01");
        public DateTime d_fecha_act_9013e = Convert.ToDateTime("1900/01/01");
        public int suma_dia_9013e = 0;
        public string statu_9013e = "";
    }
    /// <summary>
    /// Code, description and status strings, all empty on creation. ty_9001b, ty_9001c and ty_9224a
    /// below follow the same shape, and ty_9001b adds responsable and banca fields.
    /// </summary>
    public class ty_9001a
    {
        public string responsable_9001a = "";
        public string descr_9001a = "";
        public string statu_9001a = "";
    }

    /// <summary>
    /// Like the nearby code, description and status records, but adds fianza_9227h as a decimal.
    /// Categoria_9227h keeps its capital letter, so serialized output keeps that casing.
    /// </summary>
    public class ty_9227h
    {
        public string Categoria_9227h = "";
        public string descr_9227h = "";
        public decimal fianza_9227h = 0;
        public string statu_9227h = "";
    }
    public class ty_9001b
    {
        public string colector_9001b = "";
        public string descr_9001b = "";
        public string responsable_9001b = "";
        public string statu_9001b = "";
        public string banca_9001b = "";
    }

    public class ty_9001c
    {
        public string socio_9001c = "";
        public string descr_9001c = "";
        public string statu_9001c = "";
    }

    public class ty_9224a
    {
        public string proveedor_9224a = "";
        public string descr_9224a = "";
        public string statu_9224a = "";
    }
    /// <summary>
    /// repuesta_9215 and realizacion_9215 are free strings beside descr_9215. fecha_9215 and both
    /// audit dates start at 1900-01-01 rather than at DateTime.MinValue.
    /// </summary>
    public class ty_9215
    {
        public string estacion_9215 = "";
        public string tipo_msg_9215 = "";
        public DateTime fecha_9215 = Convert.ToDateTime("1900/01/01");
        public string realizacion_9215 = "";
        public string descr_9215 = "";
        public string repuesta_9215 = "";
        public string creado_por_9215 = "";
        public DateTime fecha_cre_9215 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9215 = "";
        public DateTime fecha_mod_9215 = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// Has the same creado_por, fecha_cre, modifi_por and fecha_mod tail as ty_9215, with
    /// dirigido_a_9217 in place of the realizacion and repuesta fields.
    /// </summary>
    public class ty_9217
    {
        public DateTime fecha_9217 = Convert.ToDateTime("1900/01/01");
        public string estacion_9217 = "";
        public string tipo_msg_9217 = "";
        public string dirigido_a_9217 = "";
        public string descr_9217 = "";
        public string creado_por_9217 = "";
        public DateTime fecha_cre_9217 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9217 = "";
        public DateTime fecha_mod_9217 = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// Every field except lvalor_max is a string, including the four num fields and both dates.
    /// Comparing num_01 values therefore orders them as text, so "10" sorts before "9".
    /// </summary>
    public class ty_EJugadaEstacionTicket
    {
        public string tipo_jugada = "";
        public string estacion = "";
        public string loteria = "";
        public string num_01 = "";
        public string num_02 = "";
        public string num_03 = "";
        public string num_04 = "";
        public string fecha_ini = "";
        public string fecha_fin = "";
        public decimal lvalor_max = 0;
    }

    /// <summary>
    /// Holds 28 jugada_max_ decimals that follow the suffix run of ty_Comision_9007e in the same
    /// order, with qui, pal, tri and comb where that class has quiniela, pale, tripleta and
    /// combinado. Code mapping one class onto the other has to pair these by position or by that
    /// spelling.
    /// </summary>
    public class ty_E9000w
    {
        public string grupo_c_numero_9000w = "";
        public string loteria_9000w = "";
        public DateTime fecha_ini_9000w = Convert.ToDateTime("1900/01/01");
        public DateTime fecha_fin_9000w = Convert.ToDateTime("1900/01/01");
        public decimal jugada_max_qui_9000w = 0;
        public decimal jugada_max_pal_9000w = 0;
        public decimal jugada_max_tri_9000w = 0;
        public decimal jugada_max_td_9000w = 0;
        public decimal jugada_max_p3c_9000w = 0;
        public decimal jugada_max_p3d_9000w = 0;
        public decimal jugada_max_p4c_9000w = 0;
        public decimal jugada_max_p4d_9000w = 0;
        public decimal jugada_max_comb_9000w = 0;
        public decimal jugada_max_pd_9000w = 0;
        public decimal jugada_max_L04_9000w = 0;
        public decimal jugada_max_L05_9000w = 0;
        public decimal jugada_max_L06_9000w = 0;
        public decimal jugada_max_L07_9000w = 0;
        public decimal jugada_max_L08_9000w = 0;
        public decimal jugada_max_s6_9000w = 0;
        public decimal jugada_max_cc_9000w = 0;
        public decimal jugada_max_jp_9000w = 0;
        public decimal jugada_max_q_e_9000w = 0;
        public decimal jugada_max_p_e_9000w = 0;
        public decimal jugada_max_pd_e_9000w = 0;
        public decimal jugada_max_t_e_9000w = 0;
        public decimal jugada_max_td_e_9000w = 0;
        public decimal jugada_max_b_e_9000w = 0;
        public decimal jugada_max_s_e_9000w = 0;
        public decimal jugada_max_bm_9000w = 0;
        public decimal jugada_max_bc_9000w = 0;
        public decimal jugada_max_bi_9000w = 0;
        public string descr_9000 = "";
        public string descr_9007 = "";
    }

    /// <summary>
    /// sorteo_9021 and the ten premio ints start at -1 rather than 0, so a caller can tell a field
    /// that was never assigned from one that holds 0.
    /// </summary>
    public class ty_E9021
    {
        public string loteria_9021 = "";
        public DateTime fecha_9021 = Convert.ToDateTime("1900/01/01");
        public int sorteo_9021 = -1;
        public int premio_01_9021 = -1;
        public int premio_02_9021 = -1;
        public int premio_03_9021 = -1;
        public int premio_04_9021 = -1;
        public int premio_05_9021 = -1;
        public int premio_06_9021 = -1;
        public int premio_07_9021 = -1;
        public int premio_08_9021 = -1;
        public int premio_09_9021 = -1;
        public int premio_10_9021 = -1;
        public string creado_por_9021 = "";
        public DateTime fecha_cre_9021 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9021 = "";
        public DateTime fecha_mod_9021 = Convert.ToDateTime("1900/01/01");
    }
    /// <summary>
    /// Same layout as ty_E9021 without sorteo_9021, keeping the ten premio fields and their -1
    /// start value.
    /// </summary>
    public class ty_E9021a
    {
        public string loteria_9021a = "";
        public DateTime fecha_9021a = Convert.ToDateTime("1900/01/01");
        public int premio_01_9021a = -1;
        public int premio_02_9021a = -1;
        public int premio_03_9021a = -1;
        public int premio_04_9021a = -1;
        public int premio_05_9021a = -1;
        public int premio_06_9021a = -1;
        public int premio_07_9021a = -1;
        public int premio_08_9021a = -1;
        public int premio_09_9021a = -1;
        public int premio_10_9021a = -1;
        public string creado_por_9021a = "";
        public DateTime fecha_cre_9021a = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9021a = "";
        public DateTime fecha_mod_9021a = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// A pair of unsuffixed strings, s_list and s_codigo, both starting empty.
    /// </summary>
    public class ty_MyLista
    {
        public string s_list = "";
        public string s_codigo = "";
    }

    /// <summary>
    /// Carries valor_deb_9015 and valor_cre_9015 as separate decimals starting at 0. The class
    /// derives neither from the other and no balance from the pair, so each must be set on its own.
    /// fecha_9015 is a string, while the audit dates are DateTime.
    /// </summary>
    public class ty_9015
    {
        public string estacion_9015 = "";
        public string sec_tra_9015 = "";
        public string doc_tra_9015 = "";
        public string fecha_9015 = "";
        public string tipo_doc_9015 = "";
        public string concepto_9015 = "";
        public string fijo_9015 = "";
        public string d_o_c_9015 = "";
        public string audito_9015 = "";
        public decimal valor_deb_9015 = 0;
        public decimal valor_cre_9015 = 0;
        // Datos accesorios
        public string descr_9005 = "";
        public string descr_0005 = "";
        public string descr_0013 = "";
        public string creado_por_9015 = "";
        public DateTime fecha_cre_9015 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9015 = "";
        public DateTime fecha_mod_9015 = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// Matches the layout of ty_9015 field for field, except that cliente_9202 replaces the
    /// estacion field and nombre_9201 replaces descr_9005. The valor_deb and valor_cre pair appears
    /// here under the 9202 suffix.
    /// </summary>
    public class ty_9202
    {
        public string cliente_9202 = "";
        public string sec_tra_9202 = "";
        public string doc_tra_9202 = "";
        public string fecha_9202 = "";
        public string tipo_doc_9202 = "";
        public string concepto_9202 = "";
        public string fijo_9202 = "";
        public string d_o_c_9202 = "";
        public string audito_9202 = "";
        public decimal valor_deb_9202 = 0;
        public decimal valor_cre_9202 = 0;
        // Datos accesorios
        public string nombre_9201 = "";
        public string descr_0005 = "";
        public string descr_0013 = "";
        public string creado_por_9202 = "";
        public DateTime fecha_cre_9202 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9202 = "";
        public DateTime fecha_mod_9202 = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// orden, min_desp_premio and serial start at 1, not 0, while dia_semana starts at 0.
    /// hora_inicio and hora_cierre are strings, so the class holds no check that one comes before
    /// the other.
    /// </summary>
    public class ty_Ereg9007g
    {
        public string compania_9007g = "";
        public int dia_semana_9007g = 0;
        public string loteria_9007g = "";
        public int orden_9007g = 1;
        public string hora_inicio_9007g = "";
        public string hora_cierre_9007g = "";
        public string loteria_a_9007g = "";
        public int min_desp_premio_9007g = 1;
        public string statu_9007g = "";
        public int serial_9007g = 1;
        /// <summary>
        /// descr_9007 and descr_9007_Antes are two separate strings, and the class itself copies
        /// nothing between them.
        /// </summary>
        public string descr_9007 = "";
        public string descr_9007_Antes = "";
    }

    /// <summary>
    /// The widest record here, with ticket keys, play data, 28 valor_ decimals and audit fields.
    /// fecha_act_9011 and fecha_juego_9011 start at default(DateTime), which is 0001-01-01, while
    /// fecha_cre and fecha_mod start at 1900-01-01. Code testing for an unset date must therefore
    /// compare each field against its own start value.
    /// </summary>
    public class ty_9011
    {
        public string estacion_9011 = "";
        public string sec_ticket_9011 = "";
        public string doc_ticket_9011 = "";
        public DateTime fecha_act_9011 = default(DateTime);
        public DateTime fecha_juego_9011 = default(DateTime);
        public string serial_9011 = "";
        public string serial_g_9011 = "";
        public string loteria_9011 = "";
        /// <summary>
        /// n_sorteo_9011 starts at -1, so an unassigned n_sorteo can be told apart from 0.
        /// </summary>
        public int n_sorteo_9011 = -1;
        public string tipo_9011 = "";
        public string cliente_9011 = "";
        public string gano_ticket_9011 = "";
        public string statu_9011 = "";
        public string hora_anulado_9011 = "";
        public string reimpreso_9011 = "";
        public string hora_reimpreso_9011 = "";
        public string tipo_jugada_9011 = "";
        public int numero_jugada_9011 = 0;
        /// <summary>
        /// precio_quini and cant_quini sit ahead of the valor block. The class computes nothing
        /// from them, so valor_quini_9011 stays 0 until it is assigned, even when both are set.
        /// </summary>
        public decimal precio_quini_9011 = 0;
        public decimal cant_quini_9011 = 0;
        public decimal valor_quini_9011 = 0;
        public decimal valor_pale_9011 = 0;
        public decimal valor_tri_9011 = 0;
        public decimal valor_p3c_9011 = 0;
        public decimal valor_p3d_9011 = 0;
        public decimal valor_p4c_9011 = 0;
        public decimal valor_p4d_9011 = 0;
        /// <summary>
        /// Here td follows comb_directa, while ty_Comision_9007e and ty_E9000w put td right after
        /// tripleta. Copying fields by position between those classes would misplace it.
        /// </summary>
        public decimal valor_comb_directa_9011 = 0;
        public decimal valor_td_9011 = 0;
        public decimal valor_pd_9011 = 0;
        public decimal valor_L04_9011 = 0;
        public decimal valor_L05_9011 = 0;
        public decimal valor_L06_9011 = 0;
        public decimal valor_L07_9011 = 0;
        public decimal valor_L08_9011 = 0;
        public decimal valor_s6_9011 = 0;
        public decimal valor_cc_9011 = 0;
        public decimal valor_jp_9011 = 0;
        public decimal valor_q_e_9011 = 0;
        public decimal valor_p_e_9011 = 0;
        public decimal valor_pd_e_9011 = 0;
        public decimal valor_t_e_9011 = 0;
        public decimal valor_td_e_9011 = 0;
        public decimal valor_b_e_9011 = 0;
        public decimal valor_s_e_9011 = 0;
        public decimal valor_bm_9011 = 0;
        public decimal valor_bc_9011 = 0;
        public decimal valor_bi_9011 = 0;
        /// <summary>
        /// valor_ticket, efectivo, valor_ganara and valor_impuesto are separate totals. This class
        /// sums none of them from the valor block, so each stays 0 until it is assigned.
        /// </summary>
        public decimal valor_ticket_9011 = 0;
        public decimal efectivo_9011 = 0;
        public decimal valor_ganara_9011 = 0;
        public decimal valor_impuesto_9011 = 0;
        public string creado_por_9011 = "";
        public DateTime fecha_cre_9011 = Convert.ToDateTime("1900/01/01");
        public string modifi_por_9011 = "";
        public DateTime fecha_mod_9011 = Convert.ToDateTime("1900/01/01");
    }

    /// <summary>
    /// Follows the ticket layout of ty_9011 but has no serial_g, loteria, n_sorteo, valor_impuesto
    /// or audit fields. Its valor block has 23 fields with no p3c, p3d, p4c, p4d or comb_directa
    /// counterpart, so copying a ty_9011 into it drops those values.
    /// </summary>
    public class ty_9014
    {
        public string estacion_9014 = "";
        public string sec_ticket_9014 = "";
        public string doc_ticket_9014 = "";
        /// <summary>
        /// Both dates here start at default(DateTime), and this class has no 1900-01-01 date at
        /// all.
        /// </summary>
        public DateTime fecha_act_9014 = default(DateTime);
        public DateTime fecha_juego_9014 = default(DateTime);
        public string serial_9014 = "";
        public string tipo_9014 = "";
        public string cliente_9014 = "";
        public string gano_ticket_9014 = "";
        public string statu_9014 = "";
        public string hora_anulado_9014 = "";
        public string reimpreso_9014 = "";
        public string hora_reimpreso_9014 = "";
        public string tipo_jugada_9014 = "";
        public int numero_jugada_9014 = 0;
        public decimal precio_quini_9014 = 0;
        public decimal cant_quini_9014 = 0;
        public decimal valor_quini_9014 = 0;
        public decimal valor_pale_9014 = 0;
        public decimal valor_tri_9014 = 0;
        public decimal valor_td_9014 = 0;
        public decimal valor_pd_9014 = 0;
        public decimal valor_L04_9014 = 0;
        public decimal valor_L05_9014 = 0;
        public decimal valor_L06_9014 = 0;
        public decimal valor_L07_9014 = 0;
        public decimal valor_L08_9014 = 0;
        public decimal valor_s6_9014 = 0;
        public decimal valor_cc_9014 = 0;
        public decimal valor_jp_9014 = 0;
        public decimal valor_q_e_9014 = 0;
        public decimal valor_p_e_9014 = 0;
        public decimal valor_pd_e_9014 = 0;
        public decimal valor_t_e_9014 = 0;
        public decimal valor_td_e_9014 = 0;
        public decimal valor_b_e_9014 = 0;
        public decimal valor_s_e_9014 = 0;
        public decimal valor_bm_9014 = 0;
        public decimal valor_bc_9014 = 0;
        public decimal valor_bi_9014 = 0;
        public decimal valor_ticket_9014 = 0;
        public decimal efectivo_9014 = 0;
        public decimal valor_ganara_9014 = 0;
    }

    /// <summary>
    /// Three capitalized string fields with no suffix, all starting empty.
    /// </summary>
    public class ty_Permisos
    {
        public string Opcion = "";
        public string Descripcion = "";
        public string Tipo = "";
    }
    /// <summary>
    /// paga_01n through paga_08n run in ascending order, while ty_E9008e and ty_E9008f list their
    /// porci_ fields from 05n down to 01n. apuestas_9008b is a string that sits beside the decimal
    /// valor_jugada_9008b.
    /// </summary>
    public class ty_EPago_9008b
    {
        public string grupo_9008b = "";
        public string statu_9008b = "";
        public decimal valor_jugada_9008b = 0;
        public string apuestas_9008b = "";
        public decimal paga_01n_9008b = 0;
        public decimal paga_02n_9008b = 0;
        public decimal paga_03n_9008b = 0;
        public decimal paga_04n_9008b = 0;
        public decimal paga_05n_9008b = 0;
        public decimal paga_06n_9008b = 0;
        public decimal paga_07n_9008b = 0;
        public decimal paga_08n_9008b = 0;
        public string descr_9007b = "";
    }

    /// <summary>
    /// descr_9204 has the same name as the description field of ty_E9204, and grupo_msg_9203 sits
    /// beside it much as ty_E9204 carries grupo_msg_9204.
    /// </summary>
    public class ty_E9203
    {
        public string tipo_msg_9203 = "";
        public string descr_9203 = "";
        public string prioridad_9203 = "";
        public string grupo_msg_9203 = "";
        public string descr_9204 = "";
    }

    public class ty_E0607
    {
        public string tipo_concepto_0607 = "";
        public string descr_0607 = "";
        public string statu_0607 = "";
        public string grupo_0607 = "";
    }

    /// <summary>
    /// Keeps its limits as int, not decimal. cantidad_min, cantidad_max, valor_min and valor_max
    /// all start at 0, so a value such as 12.50 cannot be stored unless the caller rounds or
    /// truncates it first.
    /// </summary>
    public class ty_E9225a
    {
        public string aseguradora_9225a = "";
        public string descr_9225a = "";
        public string proveedor_9225a = "";
        public string statu_9225a = "";
        public string url_9225a = "";
        public string user_9225a = "";
        public string key_9225a = "";
        public string telefono_9225a = "";
        public string email_9225a = "";
        public int cantidad_min_9225a = 0;
        public int cantidad_max_9225a = 0;
        public int valor_min_9225a = 0;
        public int valor_max_9225a = 0;
    }

    public class ty_E9204
    {
        public string grupo_msg_9204 = "";
        public string descr_9204 = "";
        public string prioridad_9204 = "";
    }

    /// <summary>
    /// acumulado_ini and acumulado_act are two separate decimals. The class holds no code that
    /// moves a value from one to the other or that applies porci_para_acu to venta_sorteo_ant.
    /// </summary>
    public class ty_E9008e
    {
        public string grupo_9008e = "";
        public string statu_9008e = "";
        public decimal acumulado_ini_9008e = 0;
        public decimal porci_para_acu_9008e = 0;
        public decimal porci_05n_9008e = 0;
        public decimal porci_04n_9008e = 0;
        public decimal porci_03n_9008e = 0;
        public decimal porci_02n_9008e = 0;
        public decimal porci_01n_9008e = 0;
        public decimal acumulado_act_9008e = 0;
        public decimal venta_sorteo_ant_9008e = 0;
        public string descr_9007b = "";
    }

    /// <summary>
    /// One grupo and one date per instance, with the date starting at 1900-01-01.
    /// </summary>
    public class ty_E9007f
    {
        public string grupo_9007f = "";
        public DateTime fecha_9007f = Convert.ToDateTime("1900/01/01");
        // Datos accesorios
        public string descr_9007f = "";
        public string descr_9007b = "";
    }

    /// <summary>
    /// Six groups of three decimals, each an r{n}_ini, r{n}_fin and porce_{n} for n from 1 to 6,
    /// all starting at 0. Nothing checks that a group starts below its end or that groups don't
    /// overlap. With every field at 0, all six groups cover the same single point.
    /// </summary>
    public class ty_Ereg0024
    {
        public decimal r1_ini_0024 = 0;
        public decimal r1_fin_0024 = 0;
        public decimal porce_1_0024 = 0;
        public decimal r2_ini_0024 = 0;
        public decimal r2_fin_0024 = 0;
        public decimal porce_2_0024 = 0;
        public decimal r3_ini_0024 = 0;
        public decimal r3_fin_0024 = 0;
        public decimal porce_3_0024 = 0;
        public decimal r4_ini_0024 = 0;
        public decimal r4_fin_0024 = 0;
        public decimal porce_4_0024 = 0;
        public decimal r5_ini_0024 = 0;
        public decimal r5_fin_0024 = 0;
        public decimal porce_5_0024 = 0;
        public decimal r6_ini_0024 = 0;
        public decimal r6_fin_0024 = 0;
        public decimal porce_6_0024 = 0;
    }

    /// <summary>
    /// Replaces the single porci_para_acu of ty_E9008e with 16 suffixed fields and adds 16
    /// venta_ant fields, both runs going from qui to s_e in the same order, while keeping
    /// venta_sorteo_ant_9008f. The suffix run here uses cd and has no p4 or L fields.
    /// </summary>
    public class ty_E9008f
    {
        public string grupo_9008f = "";
        public string statu_9008f = "";
        public decimal acumulado_ini_9008f = 0;
        public decimal porci_para_acu_qui_9008f = 0;
        public decimal porci_para_acu_pal_9008f = 0;
        public decimal porci_para_acu_tri_9008f = 0;
        public decimal porci_para_acu_td_9008f = 0;
        public decimal porci_para_acu_p3c_9008f = 0;
        public decimal porci_para_acu_p3d_9008f = 0;
        public decimal porci_para_acu_cd_9008f = 0;
        public decimal porci_para_acu_pd_9008f = 0;
        public decimal porci_para_acu_jp_9008f = 0;
        public decimal porci_para_acu_q_e_9008f = 0;
        public decimal porci_para_acu_p_e_9008f = 0;
        public decimal porci_para_acu_pd_e_9008f = 0;
        public decimal porci_para_acu_t_e_9008f = 0;
        public decimal porci_para_acu_td_e_9008f = 0;
        public decimal porci_para_acu_b_e_9008f = 0;
        public decimal porci_para_acu_s_e_9008f = 0;
        public decimal porci_05n_9008f = 0;
        public decimal porci_04n_9008f = 0;
        public decimal porci_03n_9008f = 0;
        public decimal porci_02n_9008f = 0;
        public decimal porci_01n_9008f = 0;
        public decimal acumulado_act_9008f = 0;
        public decimal venta_sorteo_ant_9008f = 0;
        public decimal venta_ant_qui_9008f = 0;
        public decimal venta_ant_pal_9008f = 0;
        public decimal venta_ant_tri_9008f = 0;
        public decimal venta_ant_td_9008f = 0;
        public decimal venta_ant_p3c_9008f = 0;
        public decimal venta_ant_p3d_9008f = 0;
        public decimal venta_ant_cd_9008f = 0;
        public decimal venta_ant_pd_9008f = 0;
        public decimal venta_ant_jp_9008f = 0;
        public decimal venta_ant_q_e_9008f = 0;
        public decimal venta_ant_p_e_9008f = 0;
        public decimal venta_ant_pd_e_9008f = 0;
        public decimal venta_ant_t_e_9008f = 0;
        public decimal venta_ant_td_e_9008f = 0;
        public decimal venta_ant_b_e_9008f = 0;
        public decimal venta_ant_s_e_9008f = 0;
        public string descr_9007b = "";
    }

    /// <summary>
    /// LE0013 is created as an empty list with each instance, so items can be added at once without
    /// a null check unless a caller assigns null.
    /// </summary>
    public class ty_E0019
    {
        public string grupo_tipo_0019 = "";
        public string descr_0019 = "";
        public List<ty_E0013> LE0013 = new List<ty_E0013>();
    }

    /// <summary>
    /// LE0005 is created empty with each instance, just as LE0013 is in ty_E0019.
    /// </summary>
    public class ty_E0015
    {
        public string grupo_sec_0015 = "";
        public string descr_0015 = "";
        public List<ty_E0005> LE0005 = new List<ty_E0005>();
    }

    /// <summary>
    /// Holds meta as an int, latitud, longitud and altitud as decimals and poligono as a string.
    /// The numbers start at 0, so an instance that is never assigned sits at coordinates 0,0.
    /// </summary>
    public class EPais
    {
        public string pais_2012a = "";
        public string descr_2012a = "";
        public string moneda_2012a = "";
        public string statu_2012a = "";
        public int meta_2012a = 0;
        public decimal latitud_2012a = 0;
        public decimal longitud_2012a= 0;
        public decimal altitud_2012a = 0;
        public string poligono_2012a = "";
    }
    /// <summary>
    /// Same shape as EPais under the 2012b suffix, with pais_2012b in the slot EPais gives to
    /// moneda. descr_2012a, the same name as the description field of EPais, is added at the end.
    /// </summary>
    public class EProvincia
    {
        public string provincia_2012b = "";
        public string descr_2012b = "";
        public string pais_2012b= "";
        public string statu_2012b = "";
        public int meta_2012b = 0;
        public decimal latitud_2012b = 0;
        public decimal longitud_2012b = 0;
        public decimal altitud_2012b = 0;
        public string poligono_2012b = "";
        public string descr_2012a = "";
    }
    

    /// <summary>
    /// Same pattern under 2012g, with paraje_2012g in the slot EProvincia gives to pais_2012b.
    /// descr_2012f shares its name with the description field of EParaje.
    /// </summary>
    public class ESubBarrio
    {
        public string sub_barrio_2012g = "";
        public string descr_2012g = "";
        public string paraje_2012g = "";
        public string statu_2012g = "";
        public int meta_2012g = 0;
        public decimal latitud_2012g = 0;
        public decimal longitud_2012g = 0;
        public decimal altitud_2012g = 0;
        public string poligono_2012g = "";
        public string descr_2012f = "";
    }
    /// <summary>
    /// Same pattern under 2012f, with seccion_2012f in that slot and a trailing descr_2012e.
    /// </summary>
    public class EParaje
    {
        public string paraje_2012f = "";
        public string descr_2012f = "";
        public string seccion_2012f = "";
        public string statu_2012f = "";
        public int meta_2012f = 0;
        public decimal latitud_2012f = 0;
        public decimal longitud_2012f = 0;
        public decimal altitud_2012f = 0;
        public string poligono_2012f = "";
        public string descr_2012e = "";
    }

    /// <summary>
    /// Fields have no numeric suffix and start with a capital letter. Dates and Venta values come
    /// in Ini and Fin pairs, the Hora fields are strings, and Tiempo_Actualizacion is an int
    /// starting at 0.
    /// </summary>
    public class ty_EBancaSinVenta
    {
        public DateTime Fecha_Ini = Convert.ToDateTime("1900/01/01");
        public DateTime Fecha_Fin = Convert.ToDateTime("1900/01/01");
        public decimal Venta_Ini = 0;
        public decimal Venta_Fin = 0;
        public string Hora_Ini = "";
        public string Hora_Fin = "";
        public int Tiempo_Actualizacion = 0;
    }
    /// <summary>
    /// Three unsuffixed strings, Jugada, Grupo and Grupo_Loteria, all starting empty.
    /// </summary>
    public class E9000m
    {
        public string Jugada = "";
        public string Grupo = "";
        public string Grupo_Loteria = "";
    }

    /// <summary>
    /// Serial_Esp, Serial_Apro and Documento_Apro are extra strings beside the keys. NSorteo starts
    /// at 0 rather than the -1 used by n_sorteo_9011, and Valor is the only decimal.
    /// </summary>
    public class E_Duplicate_IT
    {
        public string Serial = ""; // 9011 Normal
        public string Serial_Esp = "";
        public string Estacion = ""; // 9011 Normal
        public string Secuencia = ""; // 9011 Normal
        public string Documento = ""; // 9011 Normal
        public DateTime fecha_act = Convert.ToDateTime("1900/01/01");
        public int NSorteo = 0;
        public string Serial_Apro = "";
        public string Documento_Apro = "";
        public decimal Valor = 0;
        public string grupo_9007 = "";
    }

    /// <summary>
    /// N01, N02 and N03 are ints, unlike the string num fields of ty_EJugadaEstacionTicket, so a
    /// leading zero is lost: "07" stored here reads back as 7.
    /// </summary>
    public class E_Jugadas 
    {
        public int N01 = 0;
        public int N02 = 0;
        public int N03 = 0;
        public decimal Cant = 0;
        public decimal valor = 0;
    }

    /// <summary>
    /// Has the same three fields as E_rpnl11 below. Each instance holds one linea string with its
    /// int n_linea, and the order between instances is kept only if the caller sorts on n_linea.
    /// </summary>
    public class E_rpnl102 
    {
        public string maquina_rpnl102 = "";
        public int n_linea_rpnl102 = 0;
        public string linea_rpnl102 = "";
    }

    public class E_rpnl11
    {
        public string maquina_rpnl11 = "";
        public int n_linea_rpnl11 = 0;
        public string linea_rpnl11 = "";
    }

    /// <summary>
    /// cant_max_quini_9028a is a double rather than a decimal, and the two dates are strings.
    /// num_01_9028a starts at -1, so an unset number differs from 0.
    /// </summary>
    public class ty_E9028a
    {
        public string grupo_c_numero_9028a = "";
        public string loteria_9028a = "";
        public int num_01_9028a = -1;
        public string fecha_ini_9028a = "";
        public string fecha_fin_9028a = "";
        public double cant_max_quini_9028a = 0;
    }
}
