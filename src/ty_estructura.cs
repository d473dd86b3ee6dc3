/*
 * Declares mutable record types that carry decimal amounts, Int64 counts, strings and dates
 * between other parts of the program. Apart from one empty constructor, no type here has
 * behaviour, so every value comes from a field initializer or from whoever assigns it. Most types
 * reuse one family of field suffixes (q, p, t, td, p3c and onward to bm, bc, bi) under different
 * prefixes, such as valor_max_, Max…XTicket, v_, c_, pc_, pv and pr. Code that copies between
 * these types must pair fields by that shared suffix order, because several names break the
 * pattern. No type shares state with another, and any holder of a reference can change any field.
 */
using System;

namespace TELVADEX
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    
    /// <summary>
    /// Keyed by the two strings estacion_9007 and loteria_9007. Its decimal limits match those of
    /// ty_EEstacion_Loteria in the same order, with two differences: the s_e limit carries an extra
    /// _P suffix here, and valor_por_dia_9027 exists only here.
    /// </summary>
    public class ty_EEstLoteria
    {
        /// <summary>
        /// A new instance holds empty strings, not null, so comparisons and concatenation on a
        /// freshly built object do not throw.
        /// </summary>
        public string estacion_9007 = "";
        public string loteria_9007 = "";
        /// <summary>
        /// This is the only limit in this class and in ty_EEstacion_Loteria that is prefixed
        /// cant_max rather than valor_max. A copy routine that selects fields by the valor_max_
        /// prefix would skip it.
        /// </summary>
        public decimal cant_max_quini_9027 = 0.0M;
        public decimal valor_max_pale_9027 = 0.0M;
        public decimal valor_max_tri_9027 = 0.0M;
        public decimal valor_max_td_9027 = 0.0M;
        public decimal valor_max_p3c_9027 = 0.0M;
        public decimal valor_max_p3d_9027 = 0.0M;
        public decimal valor_max_p4c_9027 = 0.0M;
        public decimal valor_max_p4d_9027 = 0.0M;
        /// <summary>
        /// This field sits in the position where ty_EGMaxCant has MaxCDXTicket and ty_EVentaDet has
        /// cd. The letters differ, so pairing by name does not match them.
        /// </summary>
        public decimal valor_max_comb_9027 = 0.0M;
        public decimal valor_max_pd_9027 = 0.0M;
        public decimal valor_max_L04_9027 = 0.0M;
        public decimal valor_max_L05_9027 = 0.0M;
        public decimal valor_max_L06_9027 = 0.0M;
        public decimal valor_max_L07_9027 = 0.0M;
        public decimal valor_max_L08_9027 = 0.0M;
        public decimal valor_max_s6_9027 = 0.0M;
        public decimal valor_max_cc_9027 = 0.0M;
        public decimal valor_max_jp_9027 = 0.0M;
        public decimal valor_max_q_e_9027 = 0.0M;
        public decimal valor_max_p_e_9027 = 0.0M;
        public decimal valor_max_pd_e_9027 = 0.0M;
        public decimal valor_max_t_e_9027 = 0.0M;
        public decimal valor_max_td_e_9027 = 0.0M;
        public decimal valor_max_b_e_9027 = 0.0M;
        /// <summary>
        /// ty_EEstacion_Loteria declares this slot as valor_max_s_e_9027 without the _P. Copying
        /// field by field between the two types by exact name leaves this value at zero on the
        /// receiving side.
        /// </summary>
        public decimal valor_max_s_e_9027_P = 0.0M;
        public decimal valor_max_bm_9027 = 0.0M;
        public decimal valor_max_bc_9027 = 0.0M;
        public decimal valor_max_bi_9027 = 0.0M;
        /// <summary>
        /// This field has no counterpart in ty_EEstacion_Loteria or ty_EGMaxCant, so any copy into
        /// those types drops it.
        /// </summary>
        public decimal valor_por_dia_9027 = 0.0M;

        /// <summary>
        /// The body is empty. C# runs the field initializers above before a constructor body, so
        /// every instance starts with empty strings and zero decimals. A public parameterless
        /// constructor also lets reflection-based code such as Newtonsoft.Json create instances.
        /// </summary>
        public ty_EEstLoteria()
        {
            
        }
    }

    /// <summary>
    /// This type declares no constructor, so the compiler supplies a public parameterless one. It
    /// has no estacion or loteria key, only the int orden_9007b, followed by the same 28 limits as
    /// ty_EEstLoteria.
    /// </summary>
    public class ty_EEstacion_Loteria
    {
        /// <summary>
        /// Defaults to 0. The same field name appears in ty_ENumGanadores, where it also defaults
        /// to 0.
        /// </summary>
        public int orden_9007b = 0;
        public decimal cant_max_quini_9027 = 0.0M;
        public decimal valor_max_pale_9027 = 0.0M;
        public decimal valor_max_tri_9027 = 0.0M;
        public decimal valor_max_td_9027 = 0.0M;
        public decimal valor_max_p3c_9027 = 0.0M;
        public decimal valor_max_p3d_9027 = 0.0M;
        public decimal valor_max_p4c_9027 = 0.0M;
        public decimal valor_max_p4d_9027 = 0.0M;
        public decimal valor_max_comb_9027 = 0.0M;
        public decimal valor_max_pd_9027 = 0.0M;
        public decimal valor_max_L04_9027 = 0.0M;
        public decimal valor_max_L05_9027 = 0.0M;
        public decimal valor_max_L06_9027 = 0.0M;
        public decimal valor_max_L07_9027 = 0.0M;
        public decimal valor_max_L08_9027 = 0.0M;
        public decimal valor_max_s6_9027 = 0.0M;
        public decimal valor_max_cc_9027 = 0.0M;
        public decimal valor_max_jp_9027 = 0.0M;
       
        public decimal valor_max_q_e_9027 = 0.0M;
        public decimal valor_max_p_e_9027 = 0.0M;
        public decimal valor_max_pd_e_9027 = 0.0M;
        public decimal valor_max_t_e_9027 = 0.0M;
        public decimal valor_max_td_e_9027 = 0.0M;
        public decimal valor_max_b_e_9027 = 0.0M;
        /// <summary>
        /// This is the counterpart of valor_max_s_e_9027_P in ty_EEstLoteria. The names differ only
        /// by that suffix.
        /// </summary>
        public decimal valor_max_s_e_9027 = 0.0M;

        public decimal valor_max_bm_9027 = 0.0M;
        public decimal valor_max_bc_9027 = 0.0M;
        public decimal valor_max_bi_9027 = 0.0M;
       
    }
    //-----------------------------
    public class ty_ETicket_G
    {
        /// <summary>
        /// Both identifiers are strings defaulting to empty, and valor is a decimal defaulting to
        /// zero. ty_ERecarga repeats the same two-strings-plus-valor shape.
        /// </summary>
        public string sec_ticket = "";
        public string doc_ticket = "";
        public decimal valor = 0.0M;
    }
    //-----------------------------

    public class ty_ECGeneral
    {
        /// <summary>
        /// This field has no initializer, so it is null on a new instance. Code must assign a List
        /// before calling Add or iterating, or it throws NullReferenceException. List does not
        /// reject two entries with the same loteria string, so a lookup by loteria gets whichever
        /// entry it reaches first.
        /// </summary>
        public List<ty_EGMaxCant> LEGMaxCant;
        public string grupo_c_numero = "";
        /// <summary>
        /// Both bounds start at zero, and nothing in this type keeps MinXTicket at or below
        /// MaxXTicket. Any check of that relation belongs to the code that fills or reads them.
        /// </summary>
        public decimal MinXTicket = 0.0M;
        public decimal MaxXTicket = 0.0M;
    }
    /// <summary>
    /// Holds one set of per-ticket maxima per loteria string, in the same 28-slot order as the
    /// limits of ty_EEstLoteria (Qui with quini, Pal with pale, CD with comb, SE with s_e). Being a
    /// plain class, it has no link to the list that holds it except the reference.
    /// </summary>
    public class ty_EGMaxCant
    {
        public string loteria = "";
        public decimal MaxQuiXTicket = 0.0M;
        public decimal MaxPalXTicket = 0.0M;
        public decimal MaxTriXTicket = 0.0M;
        public decimal MaxTDXTicket = 0.0M;
        public decimal MaxP3CXTicket = 0.0M;
        public decimal MaxP3DXTicket = 0.0M;
        public decimal MaxP4CXTicket = 0.0M;
        public decimal MaxP4DXTicket = 0.0M;
        public decimal MaxCDXTicket = 0.0M;
        public decimal MaxPDXTicket = 0.0M;
        public decimal MaxL04XTicket = 0.0M;
        public decimal MaxL05XTicket = 0.0M;
        public decimal MaxL06XTicket = 0.0M;
        public decimal MaxL07XTicket = 0.0M;
        public decimal MaxL08XTicket = 0.0M;
        public decimal MaxS6XTicket = 0.0M;
        public decimal MaxCCXTicket = 0.0M;
        public decimal MaxJPXTicket = 0.0M;
        public decimal MaxQEXTicket = 0.0M;
        public decimal MaxPEXTicket = 0.0M;
        public decimal MaxPDEXTicket = 0.0M;
        public decimal MaxTEXTicket = 0.0M;
        public decimal MaxTDEXTicket = 0.0M;
        public decimal MaxBEXTicket = 0.0M;
        public decimal MaxSEXTicket = 0.0M;
        public decimal MaxBMXTicket = 0.0M;
        public decimal MaxBCXTicket = 0.0M;
        public decimal MaxBIXTicket = 0.0M;
    }
    //-----------------------------
    public class ty_EVentaDet
    {
        /// <summary>
        /// Cant is an Int64 count. The decimals then form three groups with identical suffix order:
        /// plain names, c_ names and pc_ names, each with 34 members. The first 28 follow
        /// ty_EGMaxCant's order, and six more (qr, sp, p1, p2, p3, dc) close each group.
        /// </summary>
        public Int64 Cant = 0;
        public decimal q = 0.0M;
        public decimal p = 0.0M;
        public decimal t = 0.0M;
        public decimal td = 0.0M;
        public decimal p3c = 0.0M;
        public decimal p3d = 0.0M;
        public decimal p4c = 0.0M;
        public decimal p4d = 0.0M;
        public decimal cd = 0.0M;
        public decimal pd = 0.0M;
        public decimal l4 = 0.0M;
        public decimal l5 = 0.0M;
        public decimal l6 = 0.0M;
        public decimal l7 = 0.0M;
        public decimal l8 = 0.0M;
        public decimal s6 = 0.0M;
        public decimal cc = 0.0M;
        public decimal jp = 0.0M;

        public decimal qe = 0.0M;
        public decimal pe = 0.0M;
        public decimal pde = 0.0M;
        public decimal te = 0.0M;
        public decimal tde = 0.0M;
        public decimal be = 0.0M;
        public decimal se = 0.0M;

        public decimal bm = 0.0M;
        public decimal bc = 0.0M;
        public decimal bi = 0.0M;

        /// <summary>
        /// These six suffixes have no per-ticket maximum in ty_EGMaxCant, no limit in
        /// ty_EEstLoteria and no pv or pr rate in ty_EComision. Code that drives all types from one
        /// suffix list must treat them as optional.
        /// </summary>
        public decimal qr = 0.0M;
        public decimal sp = 0.0M;
        public decimal p1 = 0.0M;
        public decimal p2 = 0.0M;
        public decimal p3 = 0.0M;
        public decimal dc = 0.0M;

        /// <summary>
        /// This group mirrors the plain group suffix for suffix: c_q pairs with q, c_dc with dc. A
        /// loop that builds names as "c_" plus suffix reaches every member.
        /// </summary>
        public decimal c_q = 0.0M;
        public decimal c_p = 0.0M;
        public decimal c_t = 0.0M;
        public decimal c_td = 0.0M;
        public decimal c_p3c = 0.0M;
        public decimal c_p3d = 0.0M;
        public decimal c_p4c = 0.0M;
        public decimal c_p4d = 0.0M;
        public decimal c_cd = 0.0M;
        public decimal c_pd = 0.0M;
        public decimal c_l4 = 0.0M;
        public decimal c_l5 = 0.0M;
        public decimal c_l6 = 0.0M;
        public decimal c_l7 = 0.0M;
        public decimal c_l8 = 0.0M;
        public decimal c_s6 = 0.0M;
        public decimal c_cc = 0.0M;
        public decimal c_jp = 0.0M;

        public decimal c_qe = 0.0M;
        public decimal c_pe = 0.0M;
        public decimal c_pde = 0.0M;
        public decimal c_te = 0.0M;
        public decimal c_tde = 0.0M;
        public decimal c_be = 0.0M;
        public decimal c_se = 0.0M;

        public decimal c_bm = 0.0M;
        public decimal c_bc = 0.0M;
        public decimal c_bi = 0.0M;

        public decimal c_qr = 0.0M;
        public decimal c_sp = 0.0M;
        public decimal c_p1 = 0.0M;
        public decimal c_p2 = 0.0M;
        public decimal c_p3 = 0.0M;
        public decimal c_dc = 0.0M;

        /// <summary>
        /// This group is split. Its last six members (pc_qr to pc_dc) come after the four payment
        /// commission fields below, so a scan that stops at the first non-pc_ name misses them.
        /// </summary>
        public decimal pc_q = 0.0M;
        public decimal pc_p = 0.0M;
        public decimal pc_t = 0.0M;
        public decimal pc_td = 0.0M;
        public decimal pc_p3c = 0.0M;
        public decimal pc_p3d = 0.0M;
        public decimal pc_p4c = 0.0M;
        public decimal pc_p4d = 0.0M;
        public decimal pc_cd = 0.0M;
        public decimal pc_pd = 0.0M;
        public decimal pc_l4 = 0.0M;
        public decimal pc_l5 = 0.0M;
        public decimal pc_l6 = 0.0M;
        public decimal pc_l7 = 0.0M;
        public decimal pc_l8 = 0.0M;
        public decimal pc_s6 = 0.0M;
        public decimal pc_cc = 0.0M;
        public decimal pc_jp = 0.0M;

        public decimal pc_qe = 0.0M;
        public decimal pc_pe = 0.0M;
        public decimal pc_pde = 0.0M;
        public decimal pc_te = 0.0M;
        public decimal pc_tde = 0.0M;
        public decimal pc_be = 0.0M;
        public decimal pc_se = 0.0M;

        public decimal pc_bm = 0.0M;
        public decimal pc_bc = 0.0M;
        public decimal pc_bi = 0.0M;

        /// <summary>
        /// These four decimals sit in the middle of the pc_ group. They compare with Comi_Pago,
        /// imp_Pago and imp_Venta in ty_ERComision, but no code here links the two types.
        /// </summary>
        public decimal porce_de_pago = 0.0M;
        public decimal comi_pago = 0.0M;
        public decimal imp_comi_pago = 0.0M;
        public decimal imp_comi_venta = 0.0M;

        public decimal pc_qr = 0.0M;
        public decimal pc_sp = 0.0M;
        public decimal pc_p1 = 0.0M;
        public decimal pc_p2 = 0.0M;
        public decimal pc_p3 = 0.0M;
        public decimal pc_dc = 0.0M;

        /// <summary>
        /// No field here is derived from another. For example, setting q to 5 and p to 3 still
        /// leaves TVenta at 0.0 until a caller assigns it.
        /// </summary>
        public decimal Recarga = 0.0M;
        public decimal Pago = 0.0M;
        public decimal TVenta = 0.0M;

        /// <summary>
        /// Like Recarga, these hold whatever the caller stores; they are not computed from pc_
        /// rates or from porce_de_pago.
        /// </summary>
        public decimal Comision_Recarga = 0.0M;
        public decimal Impuesto_Recarga = 0.0M;
    }
    //-----------------------------
    public class ty_EComision 
    {
        /// <summary>
        /// LL is a string that defaults to empty, like every string key in this file.
        /// </summary>
        public string LL = "";

        /// <summary>
        /// The pv group has 28 members in the same order as ty_EGMaxCant. No pv field exists for
        /// qr, sp, p1, p2, p3 or dc.
        /// </summary>
        public decimal pvq = 0.0M;
        public decimal pvp = 0.0M;
        public decimal pvt = 0.0M;
        public decimal pvtd = 0.0M;
        public decimal pvp3c = 0.0M;
        public decimal pvp3d = 0.0M;
        public decimal pvp4c = 0.0M;
        public decimal pvp4d = 0.0M;
        public decimal pvcd = 0.0M;
        public decimal pvpd = 0.0M;
        public decimal pvl4 = 0.0M;
        public decimal pvl5 = 0.0M;
        public decimal pvl6 = 0.0M;
        public decimal pvl7 = 0.0M;
        public decimal pvl8 = 0.0M;
        public decimal pvs6 = 0.0M;
        public decimal pvcc = 0.0M;
        public decimal pvjp = 0.0M;

        public decimal pvqe = 0.0M;
        public decimal pvpe = 0.0M;
        public decimal pvpde = 0.0M;
        public decimal pvte = 0.0M;
        public decimal pvtde = 0.0M;
        public decimal pvbe = 0.0M;
        public decimal pvse = 0.0M;

        public decimal pvbm = 0.0M;
        public decimal pvbc = 0.0M;
        public decimal pvbi = 0.0M;

        /// <summary>
        /// The pr group also has 28 members in the same order, but four names drop a letter. The
        /// suffix p3c gives pvp3c, yet the matching field is pr3c, not prp3c, and the same holds
        /// for p3d, p4c and p4d. Name-built lookups need a special case for these four.
        /// </summary>
        public decimal prq = 0.0M;
        public decimal prp = 0.0M;
        public decimal prt = 0.0M;
        public decimal prtd = 0.0M;
        public decimal pr3c = 0.0M;
        public decimal pr3d = 0.0M;
        public decimal pr4c = 0.0M;
        public decimal pr4d = 0.0M;
        public decimal prcd = 0.0M;
        public decimal prpd = 0.0M;
        public decimal prl4 = 0.0M;
        public decimal prl5 = 0.0M;
        public decimal prl6 = 0.0M;
        public decimal prl7 = 0.0M;
        public decimal prl8 = 0.0M;
        public decimal prs6 = 0.0M;
        public decimal prcc = 0.0M;
        public decimal prjp = 0.0M;

        public decimal prqe = 0.0M;
        public decimal prpe = 0.0M;
        public decimal prpde = 0.0M;
        public decimal prte = 0.0M;
        public decimal prtde = 0.0M;
        public decimal prbe = 0.0M;
        public decimal prse = 0.0M;

        public decimal prbm = 0.0M;
        public decimal prbc = 0.0M;
        public decimal prbi = 0.0M;

        /// <summary>
        /// pre stands alone between the per-suffix rates and the service rates. A field with the
        /// same name exists in ty_EVenta.
        /// </summary>
        public decimal pre = 0.0M;

        /// <summary>
        /// The eight fields pbo, ptp, pel, pag, pca, psg and ppa below, together with pre, reappear
        /// by name in ty_EVenta. There, ppa comes right after pbo instead of last, so a positional
        /// copy between the two types misaligns them.
        /// </summary>
        public decimal pbo = 0.0M;   // Boleto
        public decimal ptp = 0.0M;   // Tel_ps
        public decimal pel = 0.0M;   // Electricidad
        public decimal pag = 0.0M;   // Agua
        public decimal pca = 0.0M;   // Cable
        public decimal psg = 0.0M;   // Seguro

        public decimal ppa = 0.0M;   // Pega3

        /// <summary>
        /// These nine ic fields appear in ty_EVenta with the same names and in the same order. By
        /// position they also line up with ty_EVenta's nine Comision_ and nine
        /// ImpSobreComi/imp_sobre_comi fields.
        /// </summary>
        public decimal icve = 0.0M;
        public decimal icpa = 0.0M;
        public decimal icre = 0.0M;
        public decimal icbo = 0.0M;
        public decimal ictp = 0.0M;   // Tel_ps
        public decimal icel = 0.0M;   // Electricidad
        public decimal icag = 0.0M;   // Agua
        public decimal icca = 0.0M;   // Cable
        public decimal icsg = 0.0M;   // Seguro
    }
    //-----------------------------
    public class ty_ERComision  
    {
        /// <summary>
        /// This type holds six independent decimals that default to zero. No field is derived from
        /// ty_EComision or from another field here.
        /// </summary>
        public decimal Comi_Venta = 0.0M;
        public decimal Comi_Pago = 0.0M;
        public decimal Comi_Recarga = 0.0M;

        public decimal imp_Venta = 0.0M;
        public decimal imp_Pago = 0.0M;
        public decimal imp_Recarga = 0.0M;
    }
    //-----------------------------
    public class ty_EVenta  
    {
        /// <summary>
        /// Keyed by the string estacion. It repeats ty_EVentaDet's three 34-member groups, with the
        /// plain group renamed v_. Here the c_ and pc_ groups are each contiguous, so the pc_ split
        /// seen in ty_EVentaDet does not occur.
        /// </summary>
        public string estacion = "";

        public decimal v_q = 0.0M;
        public decimal v_p = 0.0M;
        public decimal v_t = 0.0M;
        public decimal v_td = 0.0M;
        public decimal v_p3c = 0.0M;
        public decimal v_p3d = 0.0M;
        public decimal v_p4c = 0.0M;
        public decimal v_p4d = 0.0M;
        public decimal v_cd = 0.0M;
        public decimal v_pd = 0.0M;
        public decimal v_l4 = 0.0M;
        public decimal v_l5 = 0.0M;
        public decimal v_l6 = 0.0M;
        public decimal v_l7 = 0.0M;
        public decimal v_l8 = 0.0M;
        public decimal v_s6 = 0.0M;
        public decimal v_cc = 0.0M;
        public decimal v_jp = 0.0M;

        public decimal v_qe = 0.0M;
        public decimal v_pe = 0.0M;
        public decimal v_pde = 0.0M;
        public decimal v_te = 0.0M;
        public decimal v_tde = 0.0M;
        public decimal v_be = 0.0M;
        public decimal v_se = 0.0M;

        public decimal v_bm = 0.0M;
        public decimal v_bc = 0.0M;
        public decimal v_bi = 0.0M;

        public decimal v_qr = 0.0M;
        public decimal v_sp = 0.0M;
        public decimal v_p1 = 0.0M;
        public decimal v_p2 = 0.0M;
        public decimal v_p3 = 0.0M;
        public decimal v_dc = 0.0M;

        public decimal c_q = 0.0M;
        public decimal c_p = 0.0M;
        public decimal c_t = 0.0M;
        public decimal c_td = 0.0M;
        public decimal c_p3c = 0.0M;
        public decimal c_p3d = 0.0M;
        public decimal c_p4c = 0.0M;
        public decimal c_p4d = 0.0M;
        public decimal c_cd = 0.0M;
        public decimal c_pd = 0.0M;
        public decimal c_l4 = 0.0M;
        public decimal c_l5 = 0.0M;
        public decimal c_l6 = 0.0M;
        public decimal c_l7 = 0.0M;
        public decimal c_l8 = 0.0M;
        public decimal c_s6 = 0.0M;
        public decimal c_cc = 0.0M;
        public decimal c_jp = 0.0M;

        public decimal c_qe = 0.0M;
        public decimal c_pe = 0.0M;
        public decimal c_pde = 0.0M;
        public decimal c_te = 0.0M;
        public decimal c_tde = 0.0M;
        public decimal c_be = 0.0M;
        public decimal c_se = 0.0M;

        public decimal c_bm = 0.0M;
        public decimal c_bc = 0.0M;
        public decimal c_bi = 0.0M;

        public decimal c_qr = 0.0M;
        public decimal c_sp = 0.0M;
        public decimal c_p1 = 0.0M;
        public decimal c_p2 = 0.0M;
        public decimal c_p3 = 0.0M;
        public decimal c_dc = 0.0M;

        public decimal pc_q = 0.0M;
        public decimal pc_p = 0.0M;
        public decimal pc_t = 0.0M;
        public decimal pc_td = 0.0M;
        public decimal pc_p3c = 0.0M;
        public decimal pc_p3d = 0.0M;
        public decimal pc_p4c = 0.0M;
        public decimal pc_p4d = 0.0M;
        public decimal pc_cd = 0.0M;
        public decimal pc_pd = 0.0M;
        public decimal pc_l4 = 0.0M;
        public decimal pc_l5 = 0.0M;
        public decimal pc_l6 = 0.0M;
        public decimal pc_l7 = 0.0M;
        public decimal pc_l8 = 0.0M;
        public decimal pc_s6 = 0.0M;
        public decimal pc_cc = 0.0M;
        public decimal pc_jp = 0.0M;

        public decimal pc_qe = 0.0M;
        public decimal pc_pe = 0.0M;
        public decimal pc_pde = 0.0M;
        public decimal pc_te = 0.0M;
        public decimal pc_tde = 0.0M;
        public decimal pc_be = 0.0M;
        public decimal pc_se = 0.0M;

        public decimal pc_bm = 0.0M;
        public decimal pc_bc = 0.0M;
        public decimal pc_bi = 0.0M;

        public decimal pc_qr = 0.0M;
        public decimal pc_sp = 0.0M;
        public decimal pc_p1 = 0.0M;
        public decimal pc_p2 = 0.0M;
        public decimal pc_p3 = 0.0M;
        public decimal pc_dc = 0.0M;

        /// <summary>
        /// These fifteen amounts (Ventas through Seguro) are matched in the same order by the
        /// fifteen Int64 Cant_ counts further down. Amounts stay decimal and counts stay Int64, so
        /// totals and tallies never share a type.
        /// </summary>
        public decimal Ventas = 0.0M;
        public decimal Futuristas = 0.0M;
        public decimal Anulacion = 0.0M;
        public decimal VentaPrevias = 0.0M;
        public decimal VentaGratis = 0.0M;

        public decimal Pago = 0.0M;
        public decimal PagoDeposi = 0.0M;
        public decimal DeposiTicket = 0.0M;

        public decimal Recarga = 0.0M;
        public decimal Boleto = 0.0M;
        public decimal Tel_ps = 0.0M;
        public decimal Electricidad = 0.0M;
        public decimal Agua = 0.0M;
        public decimal Cable = 0.0M;
        public decimal Seguro = 0.0M;

        /// <summary>
        /// The income and adjustment fields have no Cant_ counterpart, unlike the amounts above
        /// them.
        /// </summary>
        public decimal Ajuste_Ingreso = 0.0M;
        public decimal Ingreso_M = 0.0M;
        public decimal Ingreso_T = 0.0M;

        public decimal Ajuste_Gasto = 0.0M;

        /// <summary>
        /// The names match ty_EComision's rate fields, but the order differs: ppa follows pbo here.
        /// </summary>
        public decimal pre = 0.0M;
        public decimal pbo = 0.0M;
        public decimal ppa = 0.0M;
        public decimal ptp = 0.0M;
        public decimal pel = 0.0M;
        public decimal pag = 0.0M;
        public decimal pca = 0.0M;
        public decimal psg = 0.0M;

        public decimal icve = 0.0M;
        public decimal icpa = 0.0M;
        public decimal icre = 0.0M;
        public decimal icbo = 0.0M;
        public decimal ictp = 0.0M;
        public decimal icel = 0.0M;
        public decimal icag = 0.0M;
        public decimal icca = 0.0M;
        public decimal icsg = 0.0M;

        /// <summary>
        /// These counts follow the amount order from Ventas to Seguro, but several names diverge.
        /// Cant_Anula pairs with Anulacion, Cant_Deposi with DeposiTicket, and the lower-case
        /// Cant_tel_ps through Cant_seguro with Tel_ps through Seguro. A pairing by exact name
        /// therefore fails for these.
        /// </summary>
        public Int64 Cant_Ventas = 0;
        public Int64 Cant_Futuristas = 0;
        public Int64 Cant_Anula = 0;
        public Int64 Cant_VentaPrevias = 0;
        public Int64 Cant_VentaGratis = 0;
        public Int64 Cant_Pago = 0;
        public Int64 Cant_PagoDeposi = 0;
        public Int64 Cant_Deposi = 0;
        public Int64 Cant_Recarga = 0;
        public Int64 Cant_Boleto = 0;
        public Int64 Cant_tel_ps = 0;
        public Int64 Cant_electricidad = 0;
        public Int64 Cant_agua = 0;
        public Int64 Cant_cable = 0;
        public Int64 Cant_seguro = 0;

        /// <summary>
        /// The nine Comision_ fields and the nine ImpSobreComi/imp_sobre_comi fields below share
        /// one order: Ventas, Pago, Recarga, Boleto, then tel_ps, electricidad, agua, cable and
        /// seguro.
        /// </summary>
        public decimal Comision_Ventas = 0.0M;
        public decimal Comision_Pago = 0.0M;
        public decimal Comision_Recarga = 0.0M;
        public decimal Comision_Boleto = 0.0M;
        public decimal Comision_tel_ps = 0.0M;
        public decimal Comision_electricidad = 0.0M;
        public decimal Comision_agua = 0.0M;
        public decimal Comision_cable = 0.0M;
        public decimal Comision_seguro = 0.0M;

        /// <summary>
        /// The first four names are PascalCase and the last five are snake_case. Code that builds
        /// these names from a service word needs both spellings.
        /// </summary>
        public decimal ImpSobreComiVenta = 0.0M;
        public decimal ImpSobreComiPago = 0.0M;
        public decimal ImpSobreComiRecarga = 0.0M;
        public decimal ImpSobreComiBoleto = 0.0M;
        public decimal imp_sobre_comi_tel_ps = 0.0M;
        public decimal imp_sobre_comi_electricidad = 0.0M;
        public decimal imp_sobre_comi_agua = 0.0M;
        public decimal imp_sobre_comi_cable = 0.0M;
        public decimal imp_sobre_comi_seguro = 0.0M;

        /// <summary>
        /// Responsable is the only string in this block. Cant_Gano is an Int64 placed among
        /// decimals, and every other field here is a decimal defaulting to zero.
        /// </summary>
        public string Responsable = "";
        public decimal DepositoBanco = 0.0M;
        public decimal SaldoAnte = 0.0M;
        public decimal Valor_APagar = 0.0M;
        public decimal Valor_Gano = 0.0M;
        public Int64   Cant_Gano = 0;
        public decimal Venta_Esp = 0.0M;
        public decimal Venta_P3 = 0.0M;
        public decimal Venta_DC = 0.0M;
        public decimal Venta_LP = 0.0M;
        public decimal TxPagar = 0.0M;
        public decimal Retiro_Anticipado = 0.0M;
    }
    //-----------------------------

    public class ty_E9013a
    {
        /// <summary>
        /// Every string in this type starts empty and every int starts at 0. A new instance
        /// therefore differs from a filled one only in values, not in nullness.
        /// </summary>
        public string serial_9013a = "";
        public string statu_9013a = "";
        public string consorcio_a_9013a = "";
        /// <summary>
        /// gbanca_a_9013a is an int. The other _a_ identifiers in this type are strings.
        /// </summary>
        public int gbanca_a_9013a = 0;
        public string estacion_a_9013a = "";
        public string sec_ticket_a_9013a = "";
        public string doc_ticket_a_9013a = "";
        public string serial_a_9013a = "";
        public string serial_anulado_9013a = "";
        public string aurorizacion_9013a = "";
        public int num_carta_a_9013a = 0;
        public int num_serie_a_9013a = 0;
        /// <summary>
        /// This field starts at the same fixed early date used by every DateTime default in this
        /// file, not DateTime.MinValue. A test for an unset date has to compare against that value.
        /// </summary>
        public DateTime fecha_juego_9013a = new DateTime(1900, 1, 1);
        public int n_sorteo_9013a = 0;
        public decimal descuento_9013a = 0.0M;
    }
    //-----------------------------

    public class ty_ELotxApro
    {
        /// <summary>
        /// This is a pair of a group string and an int draw number. Both field names appear
        /// unchanged in ty_ENumGanadores.
        /// </summary>
        public string grupo_9007 = "";
        public int sorteo_9021 = 0;
    }
    //-----------------------------

    public class ty_EFechaNoSorteo
    {
        /// <summary>
        /// This is a pair of a group string and a date. The date defaults to the same early value
        /// as the other DateTime fields here.
        /// </summary>
        public string grupo_9007f = "";
        public DateTime fecha_9007f = new DateTime(1900, 1, 1);
    }
    //-----------------------------

    public class ty_ENumGanadores
    {
        /// <summary>
        /// This type combines field names from ty_ELotxApro (grupo_9007, sorteo_9021) and
        /// ty_EEstacion_Loteria (orden_9007b), so values can be copied across by identical names.
        /// </summary>
        public DateTime fecha_9021 = new DateTime(1900, 1, 1);
        public string loteria_9021 = "";
        public int sorteo_9021 = 0;
        public int orden_9007b = 0;
        public string descr_9007 = "";
        public string grupo_9007 = "";
        public int seg_desp_premio_9007b = 0;
        /// <summary>
        /// This is a single string with no parsing in this type. ty_EPremio and ty_EPremio_PI store
        /// ten separate slots instead.
        /// </summary>
        public string NumGan_P = "";
    }
    //-----------------------------
    public class ty_ERetiroEfectivo
    {
        /// <summary>
        /// Keyed by the string estacion. Every other field is a decimal defaulting to zero, with no
        /// counts alongside.
        /// </summary>
        public string estacion = "";

        public decimal Ventas = 0.0M;
        public decimal Loto = 0.0M;
        public decimal Recarga = 0.0M;
        public decimal Boleto = 0.0M;
        public decimal Tel_ps = 0.0M;
        public decimal Electricidad = 0.0M;
        public decimal Agua = 0.0M;
        public decimal Cable = 0.0M;
        public decimal Seguro = 0.0M;
        public decimal Recibido = 0.0M;

        public decimal ParticipacionSA = 0.0M;

        public decimal Pega3 = 0.0M;
        public decimal Bingo = 0.0M;
        public decimal Domino = 0.0M;
        public decimal Loto_Pool = 0.0M;

        public decimal VDoc09 = 0.0M;
        public decimal VDoc28 = 0.0M;
    }
    //-----------------------------

    public class ty_EAlternoVenta
    {
        /// <summary>
        /// Ventas is paired with the Int64 CantTicket. Recarga through Seguro, Gastos and Ingresos
        /// are paired with C-prefixed Int64 counts. Ganaron and the four Pago fields have no count.
        /// </summary>
        public string estacion = "";

        public Int64 CantTicket = 0;
        public decimal Ventas = 0.0M;
        public decimal Ganaron = 0.0M;
        public decimal Recarga = 0.0M;
        public decimal Boleto = 0.0M;
        public decimal Tel_ps = 0.0M;
        public decimal Electricidad = 0.0M;
        public decimal Agua = 0.0M;
        public decimal Cable = 0.0M;
        public decimal Seguro = 0.0M;
        public decimal Gastos = 0.0M;
        public decimal Ingresos = 0.0M;
        public decimal PagoDepositadoEL = 0.0M;
        public decimal PagoDepositadoEO = 0.0M;
        public decimal PagoOtraBanca = 0.0M;
        public decimal PagoTOtroConsorcio = 0.0M;

        public Int64 CRecarga = 0;
        public Int64 CBoleto = 0;
        public Int64 CTel_ps = 0;
        public Int64 CElectricidad = 0;
        public Int64 CAgua = 0;
        public Int64 CCable = 0;
        public Int64 CSeguro = 0;
        public Int64 CGastos = 0;
        public Int64 CIngresos = 0;
    }
    //-----------------------------
    //---------------------------
    //-- recarga/boleto
    //---------------------------
    public class ty_ERecarga
    {
        /// <summary>
        /// This type mirrors ty_ETicket_G: two strings defaulting to empty plus a decimal valor.
        /// </summary>
        public string sec_rt = "";
        public string telefono = "";
        public decimal valor = 0.0M;
    }
    //------------------------------------------

    public class ty_EPremio
    {
        /// <summary>
        /// The DateTime starts at the file's common early default. Every int field in this type
        /// starts at -1, not 0.
        /// </summary>
        public DateTime fecha = new DateTime(1900, 1, 1);
        public string loteria = "";
        /// <summary>
        /// Each of the ten slots starts at -1, while every other numeric default in this file is
        /// zero. Code reading a new instance sees -1 in any slot that was never assigned.
        /// </summary>
        public int premio_01 = -1;
        public int premio_02 = -1;
        public int premio_03 = -1;
        public int premio_04 = -1;
        public int premio_05 = -1;
        public int premio_06 = -1;
        public int premio_07 = -1;
        public int premio_08 = -1;
        public int premio_09 = -1;
        public int premio_10 = -1;
        /// <summary>
        /// The draw number starts at -1 here, while sorteo_9021 in ty_ELotxApro and
        /// ty_ENumGanadores starts at 0. Copying between them changes what an unset value looks
        /// like.
        /// </summary>
        public int sorteo = -1;
    }
    /// <summary>
    /// This type has ten string slots in the same numbering as ty_EPremio's int slots, but no
    /// fecha, loteria or sorteo. It starts with empty strings instead of -1.
    /// </summary>
    public class ty_EPremio_PI
    {
        public string premio_01 = "";
        public string premio_02 = "";
        public string premio_03 = "";
        public string premio_04 = "";
        public string premio_05 = "";
        public string premio_06 = "";
        public string premio_07 = "";
        public string premio_08 = "";
        public string premio_09 = "";
        public string premio_10 = "";
    }

    public class ty_EGrupo_Precio_Pago_N
    {
        /// <summary>
        /// Keyed by the string grupo_pre_pago_9003. Only some suffix groups have a precio_ field
        /// here: pale, pd, q_e, p_e, pd_e, t_e, td_e, dt, b_e, bm, bc and bi. The quini, tri, td,
        /// p3c, p3d, p4c and p4d groups have paga_ fields only.
        /// </summary>
        public string grupo_pre_pago_9003 = "";

        /// <summary>
        /// The quini group has three paga_ fields and no precio_ field, so code looking for a price
        /// under this suffix finds none.
        /// </summary>
        public decimal paga_quini_1p_9003 = 0.0M;
        public decimal paga_quini_2p_9003 = 0.0M;
        public decimal paga_quini_3p_9003 = 0.0M;

        public decimal precio_pale_9003 = 0.0M;
        public decimal paga_pale_12_9003 = 0.0M;
        public decimal paga_pale_13_9003 = 0.0M;
        public decimal paga_pale_23_9003 = 0.0M;
        public decimal paga_pale_1N_9003 = 0.0M;

        public decimal precio_pd_9003 = 0.0M;
        public decimal paga_pd_9003 = 0.0M;
        public decimal paga_pd_23_9003 = 0.0M;
        public decimal paga_pd_1N_9003 = 0.0M;

        public decimal paga_tri_9003 = 0.0M;
        public decimal paga_tri_2do_12_9003 = 0.0M;
        public decimal paga_tri_2do_13_9003 = 0.0M;
        public decimal paga_tri_2do_23_9003 = 0.0M;
        public decimal paga_tri_1N_9003 = 0.0M;

        public decimal paga_td_9003 = 0.0M;
        public decimal paga_td_2do_12_9003 = 0.0M;
        public decimal paga_td_2do_13_9003 = 0.0M;
        public decimal paga_td_2do_23_9003 = 0.0M;
        public decimal paga_td_1N_9003 = 0.0M;

        public decimal paga_p3c_9003 = 0.0M;
        public decimal paga_p3c_2N_9003 = 0.0M;
        public decimal paga_p3c_1N_9003 = 0.0M;

        public decimal paga_p3d_9003 = 0.0M;
        public decimal paga_p3d_2N_9003 = 0.0M;
        public decimal paga_p3d_1N_9003 = 0.0M;

        /// <summary>
        /// The p4c group has eight paga_ variants, the most of any suffix here. p4d has four, and
        /// p3c and p3d have three each.
        /// </summary>
        public decimal paga_p4c_1211_9003 = 0.0M;
        public decimal paga_p4c_1122_9003 = 0.0M;
        public decimal paga_p4c_1123_9003 = 0.0M;
        public decimal paga_p4c_1234_9003 = 0.0M;
        public decimal paga_p4c_1111_9003 = 0.0M;
        public decimal paga_p4c_3N_9003 = 0.0M;
        public decimal paga_p4c_2N_9003 = 0.0M;
        public decimal paga_p4c_1N_9003 = 0.0M;

        public decimal paga_p4d_9003 = 0.0M;
        public decimal paga_p4d_3N_9003 = 0.0M;
        public decimal paga_p4d_2N_9003 = 0.0M;
        public decimal paga_p4d_1N_9003 = 0.0M;

        public decimal precio_q_e_9003 = 0.0M;
        public decimal paga_q_e_1e_9003 = 0.0M;
        public decimal paga_q_e_2e_9003 = 0.0M;
        public decimal paga_q_e_3e_9003 = 0.0M;
        public decimal paga_q_e_1N_9003 = 0.0M;

        public decimal precio_p_e_9003 = 0.0M;
        public decimal paga_p_e_12e_9003 = 0.0M;
        public decimal paga_p_e_13e_9003 = 0.0M;
        public decimal paga_p_e_23e_9003 = 0.0M;
        public decimal paga_p_e_2N_9003 = 0.0M;
        public decimal paga_p_e_1Ne_9003 = 0.0M;
        public decimal paga_p_e_e_9003 = 0.0M;

        public decimal precio_pd_e_9003 = 0.0M;
        public decimal paga_pd_e_12e_9003 = 0.0M;
        public decimal paga_pd_e_13e_9003 = 0.0M;
        public decimal paga_pd_e_23e_9003 = 0.0M;
        public decimal paga_pd_e_2N_9003 = 0.0M;
        public decimal paga_pd_e_1Ne_9003 = 0.0M;
        public decimal paga_pd_e_e_9003 = 0.0M;

        public decimal precio_t_e_9003 = 0.0M;
        public decimal paga_t_e_9003 = 0.0M;
        public decimal paga_t_e_3N_9003 = 0.0M;
        public decimal paga_t_e_2Ne_9003 = 0.0M;
        public decimal paga_t_e_2N_9003 = 0.0M;
        public decimal paga_t_e_1Ne_9003 = 0.0M;

        public decimal precio_td_e_9003 = 0.0M;
        public decimal paga_td_e_9003 = 0.0M;
        public decimal paga_td_e_3Ne_9003 = 0.0M;
        public decimal paga_td_e_3N_9003 = 0.0M;
        public decimal paga_td_e_2Ne_9003 = 0.0M;
        public decimal paga_td_e_2N_9003 = 0.0M;
        public decimal paga_td_e_1Ne_9003 = 0.0M;

        /// <summary>
        /// The dt suffix appears in this type only, with one price and six payouts. No limit, rate
        /// or sale field for dt exists in the other types.
        /// </summary>
        public decimal precio_dt_9003 = 0.0M;
        public decimal paga_dt_11_9003 = 0.0M;
        public decimal paga_dt_12_9003 = 0.0M;
        public decimal paga_dt_13_9003 = 0.0M;
        public decimal paga_dt_22_9003 = 0.0M;
        public decimal paga_dt_23_9003 = 0.0M;
        public decimal paga_dt_33_9003 = 0.0M;

        public decimal precio_b_e_9003 = 0.0M;
        public decimal paga_b_e_9003 = 0.0M;
        public decimal paga_b_e_5N_9003 = 0.0M;
        public decimal paga_b_e_e_9003 = 0.0M;

        /// <summary>
        /// bm, bc and bi carry only a precio_ field in this type, with no paga_ field. They do
        /// appear in ty_EGMaxCant, ty_EComision and the sale types.
        /// </summary>
        public decimal precio_bm_9003 = 0.0M;
        public decimal precio_bc_9003 = 0.0M;
        public decimal precio_bi_9003 = 0.0M;
    }
}
