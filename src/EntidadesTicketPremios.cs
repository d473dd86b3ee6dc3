/*
 * Plain data holders, each with public fields and only an empty constructor, so every value is
 * read and written directly through its fields. Most field names end in the code of their class,
 * for example _9011t inside ty_E9011t, which keeps the names distinct when several of these types
 * are used side by side. Field initializers give each string the empty string, each number zero
 * and each DateTime the same fixed early date, so a freshly built instance never holds a null
 * string. Nothing here validates, orders or links instances; any such rule lives in the code that
 * fills and reads them.
 */
using System;

namespace TELVADEX
{

    /// <summary>
    /// Line record led by estacion, sec_ticket, doc_ticket, nlinea and loteria, followed by eight
    /// integer slots numero_01 to numero_08, a decimal valor and a gano string. The same five
    /// leading fields recur under other suffixes in ty_E9011u, v, y, ya, wa, wb and wc and in
    /// ty_E9025.
    /// </summary>
    public class ty_E9011t
    {
        /// <summary>
        /// Starts as the empty string rather than null, so calling Length or Trim on an untouched
        /// instance does not throw; the field is public, so code elsewhere can still assign null.
        /// </summary>
        public string estacion_9011t = "";
        public string sec_ticket_9011t = "";
        public string doc_ticket_9011t = "";
        /// <summary>
        /// Zero is both the default and a value that could be stored, so a 0 here does not by
        /// itself show whether the field was ever set.
        /// </summary>
        public int nlinea_9011t = 0;
        public string loteria_9011t = "";
        /// <summary>
        /// Each numero slot starts at 0, so an unassigned slot and one holding 0 look the same to
        /// any reader.
        /// </summary>
        public int numero_01_9011t = 0;
        public int numero_02_9011t = 0;
        public int numero_03_9011t = 0;
        public int numero_04_9011t = 0;
        public int numero_05_9011t = 0;
        public int numero_06_9011t = 0;
        public int numero_07_9011t = 0;
        public int numero_08_9011t = 0;
        /// <summary>
        /// decimal keeps base-10 values exact, so adding 0.10 three times gives exactly 0.30, where
        /// double would drift slightly.
        /// </summary>
        public decimal valor_9011t = 0;
        /// <summary>
        /// A string rather than a bool, so its meaning depends on whatever values the filling code
        /// writes; untouched it is the empty string.
        /// </summary>
        public string gano_9011t = "";
        /// <summary>
        /// An explicit public parameterless constructor stays available even if a constructor with
        /// parameters is added later, so new ty_E9011t() and object-initializer syntax keep
        /// compiling.
        /// </summary>
        public ty_E9011t() { }
    }

    /// <summary>
    /// Same layout as ty_E9011t with two more integer slots, numero_09 and numero_10, for ten in
    /// all.
    /// </summary>
    public class ty_E9011u
    {
        public string estacion_9011u = "";
        public string sec_ticket_9011u = "";
        public string doc_ticket_9011u = "";
        public int nlinea_9011u = 0;
        public string loteria_9011u = "";
        public int numero_01_9011u = 0;
        public int numero_02_9011u = 0;
        public int numero_03_9011u = 0;
        public int numero_04_9011u = 0;
        public int numero_05_9011u = 0;
        public int numero_06_9011u = 0;
        public int numero_07_9011u = 0;
        public int numero_08_9011u = 0;
        public int numero_09_9011u = 0;
        public int numero_10_9011u = 0;
        public decimal valor_9011u = 0;
        public string gano_9011u = "";
        public ty_E9011u() { }
    }

    /// <summary>
    /// Same layout as ty_E9011t but with six integer slots, numero_01 to numero_06.
    /// </summary>
    public class ty_E9011v
    {
        public string estacion_9011v = "";
        public string sec_ticket_9011v = "";
        public string doc_ticket_9011v = "";
        public int nlinea_9011v = 0;
        public string loteria_9011v = "";
        public int numero_01_9011v = 0;
        public int numero_02_9011v = 0;
        public int numero_03_9011v = 0;
        public int numero_04_9011v = 0;
        public int numero_05_9011v = 0;
        public int numero_06_9011v = 0;
        public decimal valor_9011v = 0;
        public string gano_9011v = "";
        public ty_E9011v() { }
    }

    /// <summary>
    /// Same shape as ty_E9011v, six integer slots plus valor and gano, differing only in the
    /// suffix; the two are unrelated types, so moving data between them means copying each field by
    /// hand.
    /// </summary>
    public class ty_E9011y
    {
        public string estacion_9011y = "";
        public string sec_ticket_9011y = "";
        public string doc_ticket_9011y = "";
        public int nlinea_9011y = 0;
        public string loteria_9011y = "";
        public int numero_01_9011y = 0;
        public int numero_02_9011y = 0;
        public int numero_03_9011y = 0;
        public int numero_04_9011y = 0;
        public int numero_05_9011y = 0;
        public int numero_06_9011y = 0;
        public decimal valor_9011y = 0;
        public string gano_9011y = "";
        public ty_E9011y() { }
    }

    /// <summary>
    /// The ty_E9011y layout with one extra decimal, precio, declared between valor and gano.
    /// </summary>
    public class ty_E9011ya
    {
        public string estacion_9011ya = "";
        public string sec_ticket_9011ya = "";
        public string doc_ticket_9011ya = "";
        public int nlinea_9011ya = 0;
        public string loteria_9011ya = "";
        public int numero_01_9011ya = 0;
        public int numero_02_9011ya = 0;
        public int numero_03_9011ya = 0;
        public int numero_04_9011ya = 0;
        public int numero_05_9011ya = 0;
        public int numero_06_9011ya = 0;
        public decimal valor_9011ya = 0;
        public decimal precio_9011ya = 0;
        public string gano_9011ya = "";
        public ty_E9011ya() { }
    }

    /// <summary>
    /// Adds grupo_c_numero and statu strings ahead of nlinea and holds 25 integer slots named
    /// numero_11 to numero_55, declared 11 to 15, 21 to 25 and so on; the first digit runs 1 to 5
    /// and so does the second, so numero_34 is the fourteenth slot declared. It ends with valor,
    /// precio and gano as in ty_E9011ya.
    /// </summary>
    public class ty_E9011wa
    {
        public string estacion_9011wa = "";
        public string sec_ticket_9011wa = "";
        public string doc_ticket_9011wa = "";
        public string grupo_c_numero_9011wa = "";
        public string statu_9011wa = "";
        public int nlinea_9011wa = 0;
        public string loteria_9011wa = "";
        /// <summary>
        /// These slots are separate fields, not an array, so any code that walks them must name
        /// each one, and adding a slot means updating every such place.
        /// </summary>
        public int numero_11_9011wa = 0;
        public int numero_12_9011wa = 0;
        public int numero_13_9011wa = 0;
        public int numero_14_9011wa = 0;
        public int numero_15_9011wa = 0;
        public int numero_21_9011wa = 0;
        public int numero_22_9011wa = 0;
        public int numero_23_9011wa = 0;
        public int numero_24_9011wa = 0;
        public int numero_25_9011wa = 0;
        public int numero_31_9011wa = 0;
        public int numero_32_9011wa = 0;
        public int numero_33_9011wa = 0;
        public int numero_34_9011wa = 0;
        public int numero_35_9011wa = 0;
        public int numero_41_9011wa = 0;
        public int numero_42_9011wa = 0;
        public int numero_43_9011wa = 0;
        public int numero_44_9011wa = 0;
        public int numero_45_9011wa = 0;
        public int numero_51_9011wa = 0;
        public int numero_52_9011wa = 0;
        public int numero_53_9011wa = 0;
        public int numero_54_9011wa = 0;
        public int numero_55_9011wa = 0;
        public decimal valor_9011wa = 0;
        public decimal precio_9011wa = 0;
        public string gano_9011wa = "";
        public ty_E9011wa() { }
    }

    /// <summary>
    /// Field set identical to ty_E9011wa apart from the wb suffix, including all 25 numero slots
    /// and the precio decimal.
    /// </summary>
    public class ty_E9011wb
    {
        public string estacion_9011wb = "";
        public string sec_ticket_9011wb = "";
        public string doc_ticket_9011wb = "";
        public string grupo_c_numero_9011wb = "";
        public string statu_9011wb = "";
        public int nlinea_9011wb = 0;
        public string loteria_9011wb = "";
        public int numero_11_9011wb = 0;
        public int numero_12_9011wb = 0;
        public int numero_13_9011wb = 0;
        public int numero_14_9011wb = 0;
        public int numero_15_9011wb = 0;
        public int numero_21_9011wb = 0;
        public int numero_22_9011wb = 0;
        public int numero_23_9011wb = 0;
        public int numero_24_9011wb = 0;
        public int numero_25_9011wb = 0;
        public int numero_31_9011wb = 0;
        public int numero_32_9011wb = 0;
        public int numero_33_9011wb = 0;
        public int numero_34_9011wb = 0;
        public int numero_35_9011wb = 0;
        public int numero_41_9011wb = 0;
        public int numero_42_9011wb = 0;
        public int numero_43_9011wb = 0;
        public int numero_44_9011wb = 0;
        public int numero_45_9011wb = 0;
        public int numero_51_9011wb = 0;
        public int numero_52_9011wb = 0;
        public int numero_53_9011wb = 0;
        public int numero_54_9011wb = 0;
        public int numero_55_9011wb = 0;
        public decimal valor_9011wb = 0;
        public decimal precio_9011wb = 0;
        public string gano_9011wb = "";
        public ty_E9011wb() { }
    }

    /// <summary>
    /// Field set identical to ty_E9011wa and ty_E9011wb apart from the wc suffix.
    /// </summary>
    public class ty_E9011wc
    {
        public string estacion_9011wc = "";
        public string sec_ticket_9011wc = "";
        public string doc_ticket_9011wc = "";
        public string grupo_c_numero_9011wc = "";
        public string statu_9011wc = "";
        public int nlinea_9011wc = 0;
        public string loteria_9011wc = "";
        public int numero_11_9011wc = 0;
        public int numero_12_9011wc = 0;
        public int numero_13_9011wc = 0;
        public int numero_14_9011wc = 0;
        public int numero_15_9011wc = 0;
        public int numero_21_9011wc = 0;
        public int numero_22_9011wc = 0;
        public int numero_23_9011wc = 0;
        public int numero_24_9011wc = 0;
        public int numero_25_9011wc = 0;
        public int numero_31_9011wc = 0;
        public int numero_32_9011wc = 0;
        public int numero_33_9011wc = 0;
        public int numero_34_9011wc = 0;
        public int numero_35_9011wc = 0;
        public int numero_41_9011wc = 0;
        public int numero_42_9011wc = 0;
        public int numero_43_9011wc = 0;
        public int numero_44_9011wc = 0;
        public int numero_45_9011wc = 0;
        public int numero_51_9011wc = 0;
        public int numero_52_9011wc = 0;
        public int numero_53_9011wc = 0;
        public int numero_54_9011wc = 0;
        public int numero_55_9011wc = 0;
        public decimal valor_9011wc = 0;
        public decimal precio_9011wc = 0;
        public string gano_9011wc = "";
        public ty_E9011wc() { }
    }

    /// <summary>
    /// One serial string with two decimals, valor_ganara and valor_impuesto; no relation between
    /// the two amounts is computed here, so any net or total must be worked out by the caller.
    /// </summary>
    public class ty_E9013d
    {
        public string serial_9013d = "";
        public decimal valor_ganara_9013d = 0;
        public decimal valor_impuesto_9013d = 0;
        public ty_E9013d() { }
    }

    /// <summary>
    /// Same two decimals as ty_E9013d, but keyed by an integer num_carta_a and a fecha_juego date
    /// instead of a serial string.
    /// </summary>
    public class ty_E9013f
    {
        public int num_carta_a_9013f = 0;
        /// <summary>
        /// An untouched instance reports this fixed date, not DateTime.MinValue, so a check against
        /// MinValue will not detect an unset field.
        /// </summary>
        public DateTime fecha_juego_9013f = new DateTime(1900, 1, 1);
        public decimal valor_ganara_9013f = 0;
        public decimal valor_impuesto_9013f = 0;
        public ty_E9013f() { }
    }

    /// <summary>
    /// Three strings only, serial, tipo and auditado, each empty by default.
    /// </summary>
    public class ty_E9013y
    {
        public string serial_9013y = "";
        public string tipo_9013y = "";
        public string auditado_9013y = "";
        public ty_E9013y() { }
    }

    /// <summary>
    /// Holds two sets of identifying strings, one for tra (estacion, sec_tra, doc_tra) and one for
    /// ticket (estacion_t, sec_ticket, doc_ticket), plus the creating user and creation date;
    /// estacion_t is separate from estacion, so the two sets can name different stations.
    /// </summary>
    public class ty_E9015b
    {
        public string estacion_9015b = "";
        public string sec_tra_9015b = "";
        public string doc_tra_9015b = "";
        public string estacion_t_9015b = "";
        public string sec_ticket_9015b = "";
        public string doc_ticket_9015b = "";
        public string creado_por_9015b = "";
        public DateTime fecha_cre_9015b = new DateTime(1900, 1, 1);
        public ty_E9015b() { }
    }

    /// <summary>
    /// Pairs estacion and secuencia strings with an integer numero, plus creation and modification
    /// user and date fields that stay empty or at the default date until set.
    /// </summary>
    public class ty_E9019
    {
        public string estacion_9019 = "";
        public string secuencia_9019 = "";
        public int numero_9019 = 0;
        public string creado_por_9019 = "";
        public DateTime fecha_cre_9019 = new DateTime(1900, 1, 1);
        public string modifi_por_9019 = "";
        public DateTime fecha_mod_9019 = new DateTime(1900, 1, 1);
        public ty_E9019() { }
    }

    /// <summary>
    /// Keyed by loteria, fecha and an integer sorteo, with ten integer slots premio_01 to
    /// premio_10, creation and erase user and date fields, and a motivo string.
    /// </summary>
    public class ty_E9022
    {
        public string loteria_9022 = "";
        public DateTime fecha_9022 = new DateTime(1900, 1, 1);
        public int sorteo_9022 = 0;
        /// <summary>
        /// Each premio slot starts at 0, so a slot never assigned reads the same as one set to 0.
        /// </summary>
        public int premio_01_9022 = 0;
        public int premio_02_9022 = 0;
        public int premio_03_9022 = 0;
        public int premio_04_9022 = 0;
        public int premio_05_9022 = 0;
        public int premio_06_9022 = 0;
        public int premio_07_9022 = 0;
        public int premio_08_9022 = 0;
        public int premio_09_9022 = 0;
        public int premio_10_9022 = 0;
        public string creado_por_9021 = "";
        public DateTime fecha_cre_9021 = new DateTime(1900, 1, 1);
        public string borrar_por_9021 = "";
        public DateTime fecha_bor_9021 = new DateTime(1900, 1, 1);
        public string motivo_9022 = "";
        public ty_E9022() { }
    }

    /// <summary>
    /// Keyed by estacion, loteria, fecha and tipo, followed by a long run of decimal paga_ fields,
    /// one per named case. The pale suffixes 12, 13 and 23 cover every ascending pair from 1, 2 and
    /// 3, and the p4c block holds digit patterns 1211, 1122, 1123, 1234 and 1111 before its 3N, 2N
    /// and 1N variants. All start at 0, so an unset case reads as a zero amount.
    /// </summary>
    public class ty_E9023
    {
        public string estacion_9023 = "";
        public string loteria_9023 = "";
        public DateTime fecha_9023 = new DateTime(1900, 1, 1);
        public string tipo_9023 = "";
        public decimal paga_quini_1p_9023 = 0;
        public decimal paga_quini_2p_9023 = 0;
        public decimal paga_quini_3p_9023 = 0;
        public decimal paga_pale_12_9023 = 0;
        public decimal paga_pale_13_9023 = 0;
        public decimal paga_pale_23_9023 = 0;
        public decimal paga_pale_1N_9023 = 0;
        public decimal paga_pd_9023 = 0;
        public decimal paga_pd_23_9023 = 0;
        public decimal paga_pd_1N_9023 = 0;
        public decimal paga_tri_9023 = 0;
        public decimal paga_tri_2do_12_9023 = 0;
        public decimal paga_tri_2do_13_9023 = 0;
        public decimal paga_tri_2do_23_9023 = 0;
        public decimal paga_tri_1N_9023 = 0;
        public decimal paga_td_9023 = 0;
        public decimal paga_td_2do_12_9023 = 0;
        public decimal paga_td_2do_13_9023 = 0;
        public decimal paga_td_2do_23_9023 = 0;
        public decimal paga_td_1N_9023 = 0;
        public decimal paga_p3c_9023 = 0;
        public decimal paga_p3c_2N_9023 = 0;
        public decimal paga_p3c_1N_9023 = 0;
        public decimal paga_p3d_9023 = 0;
        public decimal paga_p3d_2N_9023 = 0;
        public decimal paga_p3d_1N_9023 = 0;
        public decimal paga_p4c_1211_9023 = 0;
        public decimal paga_p4c_1122_9023 = 0;
        public decimal paga_p4c_1123_9023 = 0;
        public decimal paga_p4c_1234_9023 = 0;
        public decimal paga_p4c_1111_9023 = 0;
        public decimal paga_p4c_3N_9023 = 0;
        public decimal paga_p4c_2N_9023 = 0;
        public decimal paga_p4c_1N_9023 = 0;
        public decimal paga_p4d_9023 = 0;
        public decimal paga_p4d_3N_9023 = 0;
        public decimal paga_p4d_2N_9023 = 0;
        public decimal paga_p4d_1N_9023 = 0;
        /// <summary>
        /// paga_01n to paga_10n form a run of ten; after cero_num comes a separate run of eight,
        /// paga_01e to paga_08e.
        /// </summary>
        public decimal paga_01n_9023 = 0;
        public decimal paga_02n_9023 = 0;
        public decimal paga_03n_9023 = 0;
        public decimal paga_04n_9023 = 0;
        public decimal paga_05n_9023 = 0;
        public decimal paga_06n_9023 = 0;
        public decimal paga_07n_9023 = 0;
        public decimal paga_08n_9023 = 0;
        public decimal paga_09n_9023 = 0;
        public decimal paga_10n_9023 = 0;
        /// <summary>
        /// cero_num is the only field in this run without the paga_ prefix, so code that selects
        /// fields by that prefix will skip it.
        /// </summary>
        public decimal cero_num_9023 = 0;
        public decimal paga_01e_9023 = 0;
        public decimal paga_02e_9023 = 0;
        public decimal paga_03e_9023 = 0;
        public decimal paga_04e_9023 = 0;
        public decimal paga_05e_9023 = 0;
        public decimal paga_06e_9023 = 0;
        public decimal paga_07e_9023 = 0;
        public decimal paga_08e_9023 = 0;
        public ty_E9023() { }
    }

    /// <summary>
    /// Per estacion and fecha, holds p_ventas_ and p_rifero_ decimals with the same 28 suffixes in
    /// the same order, from quiniela to bi, then eight porce_ fields and nine imp_comi_ fields.
    /// imp_comi_ has venta, which porce_ lacks, and lists pago before recarga, so those two blocks
    /// do not line up by position.
    /// </summary>
    public class ty_E9023a
    {
        public string estacion_9023a = "";
        public DateTime fecha_9023a = new DateTime(1900, 1, 1);
        public decimal p_ventas_quiniela_9023a = 0;
        public decimal p_ventas_pale_9023a = 0;
        public decimal p_ventas_tripleta_9023a = 0;
        public decimal p_ventas_td_9023a = 0;
        public decimal p_ventas_p3c_9023a = 0;
        public decimal p_ventas_p3d_9023a = 0;
        public decimal p_ventas_p4c_9023a = 0;
        public decimal p_ventas_p4d_9023a = 0;
        public decimal p_ventas_combinado_9023a = 0;
        public decimal p_ventas_pd_9023a = 0;
        public decimal p_ventas_L04_9023a = 0;
        public decimal p_ventas_L05_9023a = 0;
        public decimal p_ventas_L06_9023a = 0;
        public decimal p_ventas_L07_9023a = 0;
        public decimal p_ventas_L08_9023a = 0;
        public decimal p_ventas_s6_9023a = 0;
        public decimal p_ventas_cc_9023a = 0;
        public decimal p_ventas_jp_9023a = 0;
        public decimal p_ventas_q_e_9023a = 0;
        public decimal p_ventas_p_e_9023a = 0;
        public decimal p_ventas_pd_e_9023a = 0;
        public decimal p_ventas_t_e_9023a = 0;
        public decimal p_ventas_td_e_9023a = 0;
        public decimal p_ventas_b_e_9023a = 0;
        public decimal p_ventas_s_e_9023a = 0;
        public decimal p_ventas_bm_9023a = 0;
        public decimal p_ventas_bc_9023a = 0;
        public decimal p_ventas_bi_9023a = 0;
        /// <summary>
        /// Repeats the p_ventas_ suffixes one for one, so for a suffix such as pd_e both
        /// p_ventas_pd_e_9023a and p_rifero_pd_e_9023a exist.
        /// </summary>
        public decimal p_rifero_quiniela_9023a = 0;
        public decimal p_rifero_pale_9023a = 0;
        public decimal p_rifero_tripleta_9023a = 0;
        public decimal p_rifero_td_9023a = 0;
        public decimal p_rifero_p3c_9023a = 0;
        public decimal p_rifero_p3d_9023a = 0;
        public decimal p_rifero_p4c_9023a = 0;
        public decimal p_rifero_p4d_9023a = 0;
        public decimal p_rifero_combinado_9023a = 0;
        public decimal p_rifero_pd_9023a = 0;
        public decimal p_rifero_L04_9023a = 0;
        public decimal p_rifero_L05_9023a = 0;
        public decimal p_rifero_L06_9023a = 0;
        public decimal p_rifero_L07_9023a = 0;
        public decimal p_rifero_L08_9023a = 0;
        public decimal p_rifero_s6_9023a = 0;
        public decimal p_rifero_cc_9023a = 0;
        public decimal p_rifero_jp_9023a = 0;
        public decimal p_rifero_q_e_9023a = 0;
        public decimal p_rifero_p_e_9023a = 0;
        public decimal p_rifero_pd_e_9023a = 0;
        public decimal p_rifero_t_e_9023a = 0;
        public decimal p_rifero_td_e_9023a = 0;
        public decimal p_rifero_b_e_9023a = 0;
        public decimal p_rifero_s_e_9023a = 0;
        public decimal p_rifero_bm_9023a = 0;
        public decimal p_rifero_bc_9023a = 0;
        public decimal p_rifero_bi_9023a = 0;
        public decimal porce_recarga_9023a = 0;
        public decimal porce_boleto_9023a = 0;
        public decimal porce_pago_9023a = 0;
        public decimal porce_tel_ps_9023a = 0;
        public decimal porce_electricidad_9023a = 0;
        public decimal porce_agua_9023a = 0;
        public decimal porce_cable_9023a = 0;
        public decimal porce_seguro_9023a = 0;
        public decimal imp_comi_venta_9023a = 0;
        public decimal imp_comi_pago_9023a = 0;
        public decimal imp_comi_recarga_9023a = 0;
        public decimal imp_comi_boleto_9023a = 0;
        public decimal imp_comi_tel_ps_9023a = 0;
        public decimal imp_comi_electricidad_9023a = 0;
        public decimal imp_comi_agua_9023a = 0;
        public decimal imp_comi_cable_9023a = 0;
        public decimal imp_comi_seguro_9023a = 0;
        public ty_E9023a() { }
    }

    /// <summary>
    /// Keyed like ty_E9023 but with chance-based decimals. chance_1p to chance_5p give five single
    /// cases, the dchance suffixes list all ten ascending pairs from 1 to 5 (5 choose 2 = 10), and
    /// the tchance suffixes list all ten ascending triples (5 choose 3 = 10), so a missing
    /// combination would show up as a gap in those lists. It ends with paga_01n to paga_05n.
    /// </summary>
    public class ty_E9023b
    {
        public string estacion_9023b = "";
        public string loteria_9023b = "";
        public DateTime fecha_9023b = new DateTime(1900, 1, 1);
        public string tipo_9023b = "";
        public decimal paga_chance_1p_9023b = 0;
        public decimal paga_chance_2p_9023b = 0;
        public decimal paga_chance_3p_9023b = 0;
        public decimal paga_chance_4p_9023b = 0;
        public decimal paga_chance_5p_9023b = 0;
        public decimal paga_dchance_12_9023b = 0;
        public decimal paga_dchance_13_9023b = 0;
        public decimal paga_dchance_14_9023b = 0;
        public decimal paga_dchance_15_9023b = 0;
        public decimal paga_dchance_23_9023b = 0;
        public decimal paga_dchance_24_9023b = 0;
        public decimal paga_dchance_25_9023b = 0;
        public decimal paga_dchance_34_9023b = 0;
        public decimal paga_dchance_35_9023b = 0;
        public decimal paga_dchance_45_9023b = 0;
        public decimal paga_tchance_123_9023b = 0;
        public decimal paga_tchance_124_9023b = 0;
        public decimal paga_tchance_125_9023b = 0;
        public decimal paga_tchance_134_9023b = 0;
        public decimal paga_tchance_135_9023b = 0;
        public decimal paga_tchance_145_9023b = 0;
        public decimal paga_tchance_234_9023b = 0;
        public decimal paga_tchance_235_9023b = 0;
        public decimal paga_tchance_245_9023b = 0;
        public decimal paga_tchance_345_9023b = 0;
        public decimal paga_01n_9023b = 0;
        public decimal paga_02n_9023b = 0;
        public decimal paga_03n_9023b = 0;
        public decimal paga_04n_9023b = 0;
        public decimal paga_05n_9023b = 0;
        public ty_E9023b() { }
    }

    /// <summary>
    /// Line record with the same estacion, sec_ticket, doc_ticket, nlinea and loteria lead as the
    /// ty_E9011 family, followed by an integer n_sorteo, a tipo_jugada string, a decimal
    /// valor_ganado and an integer cant_numero.
    /// </summary>
    public class ty_E9025
    {
        public string estacion_9025 = "";
        public string sec_ticket_9025 = "";
        public string doc_ticket_9025 = "";
        public int nlinea_9025 = 0;
        public string loteria_9025 = "";
        public int n_sorteo_9025 = 0;
        public string tipo_jugada_9025 = "";
        public decimal valor_ganado_9025 = 0;
        public int cant_numero_9025 = 0;
        public ty_E9025() { }
    }

    /// <summary>
    /// One wide record: identifying strings and two dates, several single-value string fields,
    /// decimal ante and hoy amounts, ticket totals, integer clasi_ counts, per-service amounts,
    /// paired totals with and without an SA suffix, and audit fields. No field is derived from
    /// another here, so a value such as diferencia holds only what the filling code stores.
    /// </summary>
    public class ty_E9037
    {
        public string estacion_9037 = "";
        public string sec_tra_9037 = "";
        public string doc_tra_9037 = "";
        public DateTime fecha_9037 = new DateTime(1900, 1, 1);
        public DateTime fecha_ini_9037 = new DateTime(1900, 1, 1);
        public string tipo_doc_9037 = "";
        public string responsable_9037 = "";
        public string concepto_9037 = "";
        public string fijo_9037 = "";
        public string d_o_c_9037 = "";
        public string audito_9037 = "";
        public string dia_a_p_9037 = "";
        public decimal ingresos_ante_9037 = 0;
        public decimal ingresos_hoy_9037 = 0;
        public decimal gastos_ante_9037 = 0;
        public decimal gastos_hoy_9037 = 0;
        public decimal ticket_ganadores_9037 = 0;
        public decimal ticket_x_pagar_9037 = 0;
        public decimal ticket_pagado_l_9037 = 0;
        public decimal ticket_pagado_o_9037 = 0;
        public decimal ticket_pag_loto_9037 = 0;
        public decimal ticket_depositado_9037 = 0;
        public decimal venta_dia_ante_9037 = 0;
        public decimal v_venta_hoy_9037 = 0;
        public decimal v_en_caja_9037 = 0;
        public decimal v_a_entregar_9037 = 0;
        public decimal v_recibido_9037 = 0;
        public decimal diferencia_9037 = 0;
        /// <summary>
        /// Sixteen integer clasi_ fields named by a number from 2000 down to 1 and then 50c down to
        /// 1c; being int, they hold whole numbers only.
        /// </summary>
        public int clasi_2000_9037 = 0;
        public int clasi_1000_9037 = 0;
        public int clasi_500_9037 = 0;
        public int clasi_200_9037 = 0;
        public int clasi_100_9037 = 0;
        public int clasi_50_9037 = 0;
        public int clasi_25_9037 = 0;
        public int clasi_20_9037 = 0;
        public int clasi_10_9037 = 0;
        public int clasi_5_9037 = 0;
        public int clasi_1_9037 = 0;
        public int clasi_50c_9037 = 0;
        public int clasi_25c_9037 = 0;
        public int clasi_10c_9037 = 0;
        public int clasi_5c_9037 = 0;
        public int clasi_1c_9037 = 0;
        public decimal recarga_dia_ante_9037 = 0;
        public decimal recarga_hoy_9037 = 0;
        public decimal boleto_dia_ante_9037 = 0;
        public decimal boleto_hoy_9037 = 0;
        /// <summary>
        /// tel_ps, electricidad, agua, cable and seguro have their dia_ante fields here and their
        /// hoy fields further down, while recarga and boleto keep ante and hoy side by side just
        /// above, so matching pairs must be found by name, not by position.
        /// </summary>
        public decimal tel_ps_dia_ante_9037 = 0;
        public decimal electricidad_dia_ante_9037 = 0;
        public decimal agua_dia_ante_9037 = 0;
        public decimal cable_dia_ante_9037 = 0;
        public decimal seguro_dia_ante_9037 = 0;
        public decimal tel_ps_hoy_9037 = 0;
        public decimal electricidad_hoy_9037 = 0;
        public decimal agua_hoy_9037 = 0;
        public decimal cable_hoy_9037 = 0;
        public decimal seguro_hoy_9037 = 0;
        public decimal comision_9037 = 0;
        public decimal pago_ticket_ya_deposi_l_9037 = 0;
        public decimal pago_ticket_ya_deposi_o_9037 = 0;
        public decimal venta_loto_ante_9037 = 0;
        /// <summary>
        /// total_comisiones, total_impuestoXC and balance_efectivo each come as a pair with and
        /// without SA; the pair holds two independent decimals and nothing here keeps them in step.
        /// </summary>
        public decimal total_comisiones_SA_9037 = 0;
        public decimal total_comisiones_9037 = 0;
        public decimal total_impuestoXC_SA_9037 = 0;
        public decimal total_impuestoXC_9037 = 0;
        public decimal balance_efectivo_SA_9037 = 0;
        public decimal balance_efectivo_9037 = 0;
        /// <summary>
        /// Audit fields start empty or at the default date, so the creating or modifying code has
        /// to set them.
        /// </summary>
        public string creado_por_9037 = "";
        public DateTime fecha_cre_9037 = new DateTime(1900, 1, 1);
        public string modifi_por_9037 = "";
        public DateTime fecha_mod_9037 = new DateTime(1900, 1, 1);
        public ty_E9037() { }
    }

}
