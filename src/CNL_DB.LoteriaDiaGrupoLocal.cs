/*
 * Builds the day's lottery list for a station as text: each lottery becomes a 108-field record
 * whose first field is "9007_B", with fields joined by "|" and records joined by "$".
 * Lee_LoteriaDelMismoDiaXGrupoLocal starts from the lottery that L9007g_GDH gives for a group, may
 * return nothing while too little time has passed since the fecha_mod_9021 that LNumGanadores
 * reports, then reads every lottery of that day and fills in prices, hours, draw number and
 * jackpot; for a group tied to a consorcio, the last two come from a remote web service.
 * Lee_Loteria_Del_Dia_Part builds the same layout from cached lottery entries and can wrap the
 * result as an "@00#LDP#...%" reply. Lee_NumSorteo reads one group's draw number on its own.
 * Queries run on one reused OleDb command per connection, set up by Asigna_Parametros_Texto, and
 * most database and parse errors are swallowed and turned into an empty string, an "@01" reply or
 * -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Web.Configuration;
using System.IO;  //StreamWriter
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Returns the day's 108-field records for the lotteries reached from ii_grupo_9007, or ""
        /// when there is no lottery for the group, when the delay check stops the call, when the
        /// day has no rows, or when any exception occurs. rr_NumSorteo and rr_Acumulado are
        /// overwritten once per record, so after the call they hold the draw number and jackpot of
        /// the last record built; they are left unchanged if the call stops before the loop.
        /// </summary>
        public string Lee_LoteriaDelMismoDiaXGrupoLocal(
            List<ty_ELoteria>  ii_LELoteria ,
            List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
            List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
            string ii_estacion_9007,
            string ii_Consorcio_l,  
            string ii_grupo_9007,
            DateTime ii_Fecha_Server,
            ref int  rr_NumSorteo,
            ref decimal rr_Acumulado
            )
        {
            int i00;
            decimal da00=0;

            Lib_BELRELOR lib = new Lib_BELRELOR();

            string ss00 = "";
            // The "/" in this custom format is replaced by the current culture's date separator;
            // the string is passed to LNumGanadores as the day to look up.
            string afecha_lt_stm = ii_Fecha_Server.ToString("yyyy/MM/dd");

            DateTime fecha_mod_9021 = new DateTime(1900, 1, 1);

            string sDTName = Lee_DTName("");
            DataTable DT00 = new DataTable("DT00" + sDTName);
            DataTable DT01 = new DataTable("DT01" + sDTName);
            DataTable DT02 = new DataTable("DT02" + sDTName);
            DataTable DT03 = new DataTable("DT03" + sDTName);
            DataTable DT04 = new DataTable("DT04" + sDTName);
            DataTable DT05 = new DataTable("DT05" + sDTName);
            DataTable DT06 = new DataTable("DT06" + sDTName);
            DataTable DT07 = new DataTable("DT07" + sDTName);
            DataTable DT71 = new DataTable("DT71" + sDTName);
            DataTable DT72 = new DataTable("DT72" + sDTName);

            string rtrn = "";
            string new_b="";
            // DayOfWeek counts Sunday as 0, so the +1 gives the 1-7 day number the procedures
            // take: Sunday becomes 1 and Saturday becomes 7.
            int ss02=((int ) ii_Fecha_Server.DayOfWeek +1);
            // A null station or group becomes "", so the text parameters and the comparisons below
            // never see null.
            string estacion_9007 = (ii_estacion_9007 ?? "");
            string grupo_9007 = (ii_grupo_9007 ?? "");

            string loteria_9007 = "";
            string loteria_a_9007 = "";
            long min_desp_premio_9007 = 0;
            string hora_actual = "";

            try
            {
                // The using block closes the connection on every return inside it, including the
                // early returns of "", and when an exception escapes to the outer catch.
                using (OleDbConnection conn01 = new OleDbConnection(MyConnectionString_01))
                {
                    conn01.Open();

                    //==========================Bloque 00
                    //Premios
                    hora_actual = ii_Fecha_Server.ToString("HHmmss");
                    // L9007g_GDH takes company, group, day number and current time, and only its
                    // first row is read: the lottery, an associated lottery and a minimum delay.
                    // int.Parse throws on an empty or non-numeric delay, which the outer catch
                    // turns into a result of "".
                    ss00 = "L9007g_GDH ?,?,?,?";
                    OleDbCommand sqlComm01 = conn01.CreateCommand();
                    Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo_9007, ss02, hora_actual);
                    OleDbDataAdapter sqlDa01 = new OleDbDataAdapter();
                    sqlDa01.SelectCommand = sqlComm01;
                    sqlDa01.Fill(DT00);
                    long li00 = DT00.Rows.Count;
                    if (li00 > 0)
                    {
                        loteria_9007 = DT00.Rows[0]["loteria_9007g"].ToString().Trim();
                        loteria_a_9007 = DT00.Rows[0]["loteria_a_9007g"].ToString().Trim();
                        min_desp_premio_9007 = int.Parse(DT00.Rows[0]["min_desp_premio_9007g"].ToString());
                    }
                    // With no row, or a blank lottery code, there is nothing to build and the call
                    // ends with "".
                    if (loteria_9007 == "") return "";

                    DT72 = new DataTable("DT72" + sDTName);
                    // The same command is reused; Asigna_Parametros_Texto clears the previous
                    // parameters first, so only the two listed here are sent.
                    ss00 = "LGrupoLot_DLot ?,?";
                    Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, loteria_9007);
                    sqlDa01 = new OleDbDataAdapter();
                    sqlDa01.SelectCommand = sqlComm01;
                    sqlDa01.Fill(DT72);

                    long lii00 = DT72.Rows.Count;
                    string CONS_LOT = "";
                    if (lii00 > 0) 
                    {
                        // An associated consorcio of "NA" counts as none. When any consorcio is
                        // set, the delay check below is skipped entirely.
                        CONS_LOT = DT72.Rows[0]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        if (CONS_LOT == "NA") CONS_LOT = "";
                    }
                    
                    //************
                    DT00 = new DataTable("DT00" + sDTName);
                    // The delay check runs only when there is an associated lottery, a positive
                    // minimum delay and no consorcio.
                    if ((loteria_a_9007 != "") && (min_desp_premio_9007 > 0) && (CONS_LOT==""))
                    {
                        // LNumGanadores is asked about the associated lottery on today's date; no
                        // row ends the call with "". The cast of fecha_mod_9021 throws if the
                        // column is null or not a date, and that also ends in "".
                        ss00 = "exec LNumGanadores ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, loteria_a_9007, afecha_lt_stm);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT00);
                        li00 = DT00.Rows.Count;
                        if (li00 < 1)
                        {
                            return "";
                        }
                        else
                        {
                            fecha_mod_9021 = (DateTime)DT00.Rows[0]["fecha_mod_9021"];                            
                            Lib_BELRELOR oLib_18N = new Lib_BELRELOR();
                            // Dif_En_Fecha with unit "M" measures how far the server time is from
                            // fecha_mod_9021, in the unit that is compared with
                            // min_desp_premio_9007.
                            long i_demora_premio = oLib_18N.Dif_En_Fecha(ii_Fecha_Server, fecha_mod_9021, "M");

                            // While the required delay exceeds the measured difference, the call
                            // returns "". For example, with a delay of 15 and a difference of 9 it
                            // stops; with a difference of 20 it goes on to build the list.
                            if (min_desp_premio_9007 > i_demora_premio)
                            {
                                long MMM = min_desp_premio_9007 - i_demora_premio;
                                return "";
                            }
                        }
                    }

                    //==========================Bloque 01
                    ss00 = "exec LLotDelDiaLot ?,?,?";
                    Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, loteria_9007, ss02);
                    sqlDa01 = new OleDbDataAdapter();
                    sqlDa01.SelectCommand = sqlComm01;
                    sqlDa01.Fill(DT01);

                    long li01 = DT01.Rows.Count;
                    if (li01 < 1)
                    {
                        return "";
                    }
                    // Records have exactly 108 slots, indexes 0 to 107. Lee_Loteria_Del_Dia_Part
                    // builds the same layout, so a slot added or moved here must be changed there
                    // too, and in whatever reads the records.
                    int n_campos = 108;
                    string[] s_campos = new string[n_campos];

                    string s_registro = "";
                    // Set once before the loop, so only the very first field of the whole output
                    // has no separator; later records start with "$".
                    bool primera_vez = false;
                    primera_vez = true;

                    string ss01 = "";
                    string grupo = "";
                    for (int j = 0; j < li01; j++)
                    {
                        // A new array for each row keeps values from the previous lottery out of
                        // slots that this row's queries do not fill.
                        s_campos = new string[n_campos];
                        s_campos[0] = "9007_B";
                        ss01 = DT01.Rows[j]["loteria_9007"].ToString().ToUpper().Trim();
                        s_campos[1] = ss01;
                        s_campos[2] = DT01.Rows[j]["descr_9007"].ToString().ToUpper().Trim();
                        s_campos[3] = DT01.Rows[j]["activa_qui_9007"].ToString().ToUpper().Trim();
                        s_campos[4] = DT01.Rows[j]["activa_pale_9007"].ToString().ToUpper().Trim();
                        s_campos[5] = DT01.Rows[j]["activa_tri_9007"].ToString().ToUpper().Trim();
                        s_campos[6] = DT01.Rows[j]["activa_td_9007"].ToString().ToUpper().Trim();
                        s_campos[7] = DT01.Rows[j]["activa_p3c_9007"].ToString().ToUpper().Trim();
                        s_campos[8] = DT01.Rows[j]["activa_p3d_9007"].ToString().ToUpper().Trim();
                        s_campos[9] = DT01.Rows[j]["activa_p4c_9007"].ToString().ToUpper().Trim();
                        s_campos[10] = DT01.Rows[j]["activa_p4d_9007"].ToString().ToUpper().Trim();
                        s_campos[11] = DT01.Rows[j]["activa_comb_9007"].ToString().ToUpper().Trim();
                        s_campos[12] = DT01.Rows[j]["activa_pd_9007"].ToString().ToUpper().Trim();
                        s_campos[13] = DT01.Rows[j]["activa_L04_9007"].ToString().ToUpper().Trim();
                        s_campos[14] = DT01.Rows[j]["activa_L05_9007"].ToString().ToUpper().Trim();
                        s_campos[15] = DT01.Rows[j]["activa_L06_9007"].ToString().ToUpper().Trim();
                        s_campos[16] = DT01.Rows[j]["activa_L07_9007"].ToString().ToUpper().Trim();
                        s_campos[17] = DT01.Rows[j]["activa_L08_9007"].ToString().ToUpper().Trim();
                        s_campos[18] = DT01.Rows[j]["activa_s6_9007"].ToString().ToUpper().Trim();
                        s_campos[19] = DT01.Rows[j]["activa_cc_9007"].ToString().ToUpper().Trim();
                        s_campos[20] = DT01.Rows[j]["activa_jp_9007"].ToString().ToUpper().Trim();
                        s_campos[21] = DT01.Rows[j]["activa_q_e_9007"].ToString().ToUpper().Trim();
                        s_campos[22] = DT01.Rows[j]["activa_p_e_9007"].ToString().ToUpper().Trim();
                        s_campos[23] = DT01.Rows[j]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                        s_campos[24] = DT01.Rows[j]["activa_t_e_9007"].ToString().ToUpper().Trim();
                        s_campos[25] = DT01.Rows[j]["activa_td_e_9007"].ToString().ToUpper().Trim();
                        s_campos[26] = DT01.Rows[j]["activa_b_e_9007"].ToString().ToUpper().Trim();
                        s_campos[27] = DT01.Rows[j]["activa_s_e_9007"].ToString().ToUpper().Trim();
                        s_campos[28] = DT01.Rows[j]["activa_bm_9007"].ToString().ToUpper().Trim();
                        s_campos[29] = DT01.Rows[j]["activa_bc_9007"].ToString().ToUpper().Trim();
                        s_campos[30] = DT01.Rows[j]["activa_bi_9007"].ToString().ToUpper().Trim();
                        // grupo drives every per-group query below. Further down, the join loop
                        // reuses the variable as the separator, so after that loop it no longer
                        // holds the group.
                        grupo = DT01.Rows[j]["grupo_9007"].ToString().ToUpper().Trim();
                        s_campos[31] = grupo;
                        s_campos[32] = DT01.Rows[j]["dia_semana_9007"].ToString().ToUpper().Trim();
                        s_campos[33] = DT01.Rows[j]["hora_inicio_9007"].ToString().ToUpper().Trim();
                        s_campos[34] = DT01.Rows[j]["hora_cierre_9007"].ToString().ToUpper().Trim();
                        s_campos[35] = DT01.Rows[j]["tchequea_ant_hcierre_9007"].ToString().ToUpper().Trim();
                        s_campos[36] = DT01.Rows[j]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                        s_campos[37] = DT01.Rows[j]["numeros_max_9007"].ToString().ToUpper().Trim();
                        s_campos[38] = DT01.Rows[j]["cantidad_num_9007"].ToString().ToUpper().Trim();
                        s_campos[39] = DT01.Rows[j]["num_extra_9007"].ToString().ToUpper().Trim();
                        s_campos[40] = "";
                        s_campos[41] = DT01.Rows[j]["descr_corta_9007b"].ToString().ToUpper().Trim();
                        s_campos[42] = DT01.Rows[j]["orden_9007b"].ToString().ToUpper().Trim();
                        s_campos[43] = DT01.Rows[j]["color_9007b"].ToString().ToUpper().Trim();
                        s_campos[44] = DT01.Rows[j]["empieza_en_9007b"].ToString().ToUpper().Trim();
                        s_campos[45] = DT01.Rows[j]["repite_num_9007b"].ToString().ToUpper().Trim();
                        s_campos[46] = DT01.Rows[j]["boleto_apuesta_9007b"].ToString().ToUpper().Trim();
                        s_campos[47] = DT01.Rows[j]["sorteo_max_sec_9007b"].ToString().ToUpper().Trim();
                        s_campos[48] = DT01.Rows[j]["grupo_imp_9007b"].ToString().ToUpper().Trim();
                        s_campos[49] = DT01.Rows[j]["aprobar_ip_9007b"].ToString().ToUpper().Trim();
                        s_campos[50] = DT01.Rows[j]["aprobar_puerto_9007b"].ToString().Trim();
                        s_campos[51] = DT01.Rows[j]["aprobar_url_9007b"].ToString().ToUpper().Trim();

                        // The raw consorcio code, before "NA" is blanked, is matched through 19GN
                        // against the station's consorcio ii_Consorcio_l. If a serving consorcio
                        // is found and its 01GN entry has a non-empty consorcio_a_01GN, that
                        // entry's c_aprobar IP, port and URL replace the values read into slots
                        // 49-51.
                        string cons_lot = DT01.Rows[j]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        string consorcio_s = Busca_EGlobales_19GN(cons_lot, ii_Consorcio_l, ii_LEGlobales_19GN);
                        if (consorcio_s != "")
                        {
                            ty_EGlobales_01GN tE01 = Busca_EGlobales_01GN(consorcio_s, ii_LEGlobales_01GN);
                            if (tE01.consorcio_a_01GN != "")
                            {
                                s_campos[49] = tE01.c_aprobar_ip_01GN.ToString().ToUpper().Trim();
                                s_campos[50] = tE01.c_aprobar_puerto_01GN.ToString().Trim();
                                s_campos[51] = tE01.c_aprobar_url_01GN.ToString().ToUpper().Trim();
                            }
                        }

                        // Slot 52 carries the lottery's consorcio, with "NA" sent as "".
                        string consorcio_a = DT01.Rows[j]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        if (consorcio_a == "NA") consorcio_a = "";
                        s_campos[52] = consorcio_a; 
                        s_campos[53] = DT01.Rows[j]["intervalo_9007b"].ToString().ToUpper().Trim();
                        s_campos[54] = DT01.Rows[j]["jp_cant_x_ticket_9007b"].ToString().ToUpper().Trim();
                        s_campos[55] = DT01.Rows[j]["jp_v_min_9007b"].ToString().ToUpper().Trim();
                        s_campos[56] = DT01.Rows[j]["jp_v_min_gratis_9007b"].ToString().ToUpper().Trim();
                        // Slots 57-107 start at "" for status and list fields and at "0" for
                        // numeric ones. A price query that returns no rows leaves these defaults
                        // in the record. Lee_Loteria_Del_Dia_Part uses the same defaults.
                        s_campos[57] = "";
                        s_campos[58] = "0";
                        s_campos[59] = "0";
                        s_campos[60] = "0";
                        s_campos[61] = "0";
                        s_campos[62] = "0";
                        s_campos[63] = "0";
                        s_campos[64] = "0";
                        s_campos[65] = "0";
                        s_campos[66] = "0";
                        s_campos[67] = "0";
                        s_campos[68] = "0";
                        s_campos[69] = "0";
                        s_campos[70] = "0";
                        s_campos[71] = "0";
                        s_campos[72] = "0";
                        s_campos[73] = "0";
                        s_campos[74] = "0";
                        s_campos[75] = "0";
                        s_campos[76] = "0";
                        s_campos[77] = "";
                        s_campos[78] = "0";
                        s_campos[79] = "0";
                        s_campos[80] = "0";
                        s_campos[81] = "0";
                        s_campos[82] = "0";
                        s_campos[83] = "0";
                        s_campos[84] = "0";
                        s_campos[85] = "";
                        s_campos[86] = "";
                        s_campos[87] = "";
                        s_campos[88] = "0";
                        s_campos[89] = "0";
                        s_campos[90] = "0";
                        s_campos[91] = "0";
                        s_campos[92] = "0";
                        s_campos[93] = "0";
                        s_campos[94] = "";
                        s_campos[95] = "0";
                        s_campos[96] = "";
                        s_campos[97] = "";
                        s_campos[98] = "0";
                        s_campos[99] = "";
                        s_campos[100] = "";
                        s_campos[101] = "0";
                        s_campos[102] = "";
                        s_campos[103] = "";
                        s_campos[104] = "0";
                        s_campos[105] = "0";
                        s_campos[106] = "0";
                        s_campos[107] = "0";

                        //******************************
                        DT02 = new DataTable("DT02" + sDTName);
                        // LGPrePago_EGL_N is read per station and group. Only the first row is
                        // used, for the status in slot 57 and prices in slots 58-76; slot 73 stays
                        // "0".
                        ss00 = "LGPrePago_EGL_N ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, estacion_9007, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);
                        long li02 = DT02.Rows.Count;
                        if (li02 > 0)
                        {
                            s_campos[57] = DT02.Rows[0]["statu_9008c"].ToString().ToUpper().Trim();
                            s_campos[58] = DT02.Rows[0]["precio_quini_9008c"].ToString().ToUpper().Trim();
                            s_campos[59] = DT02.Rows[0]["precio_pale_9008c"].ToString().ToUpper().Trim();
                            s_campos[60] = DT02.Rows[0]["precio_pd_9008c"].ToString().ToUpper().Trim();
                            s_campos[61] = DT02.Rows[0]["precio_tri_9008c"].ToString().ToUpper().Trim();
                            s_campos[62] = DT02.Rows[0]["precio_td_9008c"].ToString().ToUpper().Trim();
                            s_campos[63] = DT02.Rows[0]["precio_p3c_9008c"].ToString().ToUpper().Trim();
                            s_campos[64] = DT02.Rows[0]["precio_p3d_9008c"].ToString().ToUpper().Trim();
                            s_campos[65] = DT02.Rows[0]["precio_p4c_9008c"].ToString().ToUpper().Trim();
                            s_campos[66] = DT02.Rows[0]["precio_p4d_9008c"].ToString().ToUpper().Trim();
                            s_campos[67] = DT02.Rows[0]["precio_q_e_9008c"].ToString().ToUpper().Trim();
                            s_campos[68] = DT02.Rows[0]["precio_p_e_9008c"].ToString().ToUpper().Trim();
                            s_campos[69] = DT02.Rows[0]["precio_pd_e_9008c"].ToString().ToUpper().Trim();
                            s_campos[70] = DT02.Rows[0]["precio_t_e_9008c"].ToString().ToUpper().Trim();
                            s_campos[71] = DT02.Rows[0]["precio_td_e_9008c"].ToString().ToUpper().Trim();
                            s_campos[72] = DT02.Rows[0]["precio_b_e_9008c"].ToString().ToUpper().Trim();
                            s_campos[73] = "0";
                            s_campos[74] = DT02.Rows[0]["precio_bm_9008c"].ToString().ToUpper().Trim();
                            s_campos[75] = DT02.Rows[0]["precio_bc_9008c"].ToString().ToUpper().Trim();
                            s_campos[76] = DT02.Rows[0]["precio_bi_9008c"].ToString().ToUpper().Trim();
                        }

                        DT02 = new DataTable("DT02" + sDTName);
                        // Status and price and payout values of the "_9008j" table go into slots
                        // 77-84.
                        ss00 = "LGPrePago_EGL_DC ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, estacion_9007, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);
                        long li03 = DT02.Rows.Count;
                        if (li03 > 0)
                        {
                            s_campos[77] = DT02.Rows[0]["statu_9008j"].ToString().ToUpper().Trim();
                            s_campos[78] = DT02.Rows[0]["precio_quini_9008j"].ToString().ToUpper().Trim();
                            s_campos[79] = DT02.Rows[0]["paga_quini_1p_9008j"].ToString().ToUpper().Trim();
                            s_campos[80] = DT02.Rows[0]["paga_quini_2p_9008j"].ToString().ToUpper().Trim();
                            s_campos[81] = DT02.Rows[0]["precio_pale_9008j"].ToString().ToUpper().Trim();
                            s_campos[82] = DT02.Rows[0]["paga_pale_12_9008j"].ToString().ToUpper().Trim();
                            s_campos[83] = DT02.Rows[0]["paga_pale_1N_1p_9008j"].ToString().ToUpper().Trim();
                            s_campos[84] = DT02.Rows[0]["paga_pale_1N_2p_9008j"].ToString().ToUpper().Trim();
                        }

                        DT02 = new DataTable("DT02" + sDTName);
                        ss00 = "LGPrePago_EGL_9008k ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, estacion_9007, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);
                        long li04 = DT02.Rows.Count;
                        if (li04 > 0)
                        {
                            // All rows of this query are used, not just the first. Each row
                            // becomes "premio+descr+precio+paga", and rows are joined with "{".
                            // For example, two rows give "A+FIRST+10+700{B+SECOND+5+300" in slot
                            // 86.
                            s_campos[85] = DT02.Rows[0]["statu_9008k"].ToString().ToUpper().Trim();
                            string ss04 = "";
                            for (int j04 = 0; j04 < li04; j04++)
                            {
                                if (j04 == 0)
                                {
                                    ss04 = DT02.Rows[j04]["premio_9008k"].ToString().ToUpper().Trim()
                                         + "+" + DT02.Rows[j04]["descr_9007i"].ToString().ToUpper().Trim() + "+" + DT02.Rows[j04]["precio_9008k"].ToString().ToUpper().Trim()
                                         + "+" + DT02.Rows[j04]["paga_9008k"].ToString().ToUpper().Trim();
                                }
                                else
                                {
                                    ss04 = ss04 + "{" + DT02.Rows[j04]["premio_9008k"].ToString().ToUpper().Trim()
                                         + "+" + DT02.Rows[j04]["descr_9007i"].ToString().ToUpper().Trim() + "+" + DT02.Rows[j04]["precio_9008k"].ToString().ToUpper().Trim()
                                         + "+" + DT02.Rows[j04]["paga_9008k"].ToString().ToUpper().Trim();                                    
                                }
                            }
                            s_campos[86] = ss04;
                        }
                        
                        DT02 = new DataTable("DT02" + sDTName);
                        // The "_9008m" status, five prices and valor_jugada_e fill slots 87-93.
                        ss00 = "LGPrePago_EGL_NM ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, estacion_9007, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);
                        long li05 = DT02.Rows.Count;
                        if (li05 > 0)
                        {
                            s_campos[87] = DT02.Rows[0]["statu_9008m"].ToString().ToUpper().Trim();
                            s_campos[88] = DT02.Rows[0]["precio_quini_9008m"].ToString().ToUpper().Trim();
                            s_campos[89] = DT02.Rows[0]["precio_pale_9008m"].ToString().ToUpper().Trim();
                            s_campos[90] = DT02.Rows[0]["precio_pd_9008m"].ToString().ToUpper().Trim();
                            s_campos[91] = DT02.Rows[0]["precio_tri_9008m"].ToString().ToUpper().Trim();
                            s_campos[92] = DT02.Rows[0]["precio_td_9008m"].ToString().ToUpper().Trim();
                            s_campos[93] = DT02.Rows[0]["valor_jugada_e_9008m"].ToString().ToUpper().Trim();
                        }

                        DT03 = new DataTable("DT03" + sDTName);
                        // The next three queries take only company and group. Their status, play
                        // value and bets fill slots 94-96, 97-99 and 100-102 in turn.
                        ss00 = "LGPrePago_EGL_L ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT03);
                        long li07 = DT03.Rows.Count;
                        if (li07 > 0)
                        {
                            s_campos[94] = DT03.Rows[0]["statu_9008b"].ToString().ToUpper().Trim();
                            s_campos[95] = DT03.Rows[0]["valor_jugada_9008b"].ToString().ToUpper().Trim();
                            s_campos[96] = DT03.Rows[0]["apuestas_9008b"].ToString().ToUpper().Trim();
                        }

                        DT04 = new DataTable("DT04" + sDTName);
                        ss00 = "LGPrePago_EGL_s6 ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT04);
                        long li09 = DT04.Rows.Count;
                        if (li09 > 0)
                        {
                            s_campos[97] = DT04.Rows[0]["statu_9008a"].ToString().ToUpper().Trim();
                            s_campos[98] = DT04.Rows[0]["valor_jugada_9008a"].ToString().ToUpper().Trim();
                            s_campos[99] = DT04.Rows[0]["apuestas_9008a"].ToString().ToUpper().Trim();
                        }

                        DT05 = new DataTable("DT05" + sDTName);
                        ss00 = "LGPrePago_EGL_cc ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT05);
                        long li11 = DT05.Rows.Count;
                        if (li11 > 0)
                        {
                            s_campos[100] = DT05.Rows[0]["statu_9008d"].ToString().ToUpper().Trim();
                            s_campos[101] = DT05.Rows[0]["valor_jugada_9008d"].ToString().ToUpper().Trim();
                            s_campos[102] = DT05.Rows[0]["apuestas_9008d"].ToString().ToUpper().Trim();
                        }

                        DT06 = new DataTable("DT06" + sDTName);
                        // LCombDeNum_b gives the active flag in slot 103 and valor_max_c01 in slot
                        // 104; the latter is trimmed but not uppercased.
                        ss00 = "LCombDeNum_b ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT06);
                        long li13 = DT06.Rows.Count;
                        if (li13 > 0)
                        {
                            s_campos[103] = DT06.Rows[0]["activo_9009b"].ToString().ToUpper().Trim();
                            s_campos[104] = DT06.Rows[0]["valor_max_c01_9009b"].ToString().Trim();
                        }

                        //***
                        string hora_ini = "";
                        string hora_cierre = "";
                        loteria_a_9007 = "";

                        DT71 = new DataTable("DT71" + sDTName);
                        // L9007g_HJ is asked for this lottery (ss01) on this day. Its hours
                        // replace slots 33 and 34 only when both are exactly six characters, the
                        // HHmmss form. A blank or malformed pair keeps the hours from
                        // LLotDelDiaLot.
                        ss00 = "L9007g_HJ ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, ss01, ss02);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT71);
                        long li15 = DT71.Rows.Count;
                        if (li15 > 0)
                        {
                            hora_ini = DT71.Rows[0]["hora_inicio_9007g"].ToString().Trim();
                            hora_cierre = DT71.Rows[0]["hora_cierre_9007g"].ToString().ToUpper().Trim();
                            loteria_a_9007 = DT71.Rows[0]["loteria_a_9007g"].ToString().ToUpper().Trim();
                            if ((hora_ini.Length == 6) && (hora_cierre.Length == 6))
                            {
                                s_campos[33] = hora_ini;
                                s_campos[34] = hora_cierre;
                            }
                        }

                        //****
                        int i_MaxLot = 0;
                        DT72 = new DataTable("DT72" + sDTName);
                        // MaxLot for the group and day goes into slot 107. A missing row or a
                        // value that does not parse leaves 0.
                        ss00 = "L9007g_NLG ?,?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo, ss02);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT72);
                        long li16 = DT72.Rows.Count;
                        if (li16 > 0)
                        {
                            try { i_MaxLot = int.Parse(DT72.Rows[0]["MaxLot"].ToString()); }
                            catch { }
                        }

                        int rtr01 = 0;
                        decimal da01=0;

                        //********************** Valores Iniciales *************************
                        DT02 = new DataTable("DT02" + sDTName);
                        // The group's draw number comes from sorteo_9021 of the first row. With no
                        // rows it stays 0, and a value that does not parse gives -1.
                        ss00 = "BNumSorteoAnte ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);

                        sqlComm01.CommandText = ss00;
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);

                        li02 = DT02.Rows.Count;
                        if (li02 > 0)
                        {
                            try
                            {
                                rtr01 = int.Parse(DT02.Rows[0]["sorteo_9021"].ToString());                                
                            }
                            catch (Exception Exc01)
                            {
                                rtr01 = -1;
                            }
                        }

                        DT02 = new DataTable("DT02" + sDTName);
                        // The group's jackpot is read with a direct decimal cast. A null or
                        // non-decimal column value throws and gives -1, and no rows leaves 0.
                        ss00 = "LAcumuladoXGrupo ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);
                        li02 = DT02.Rows.Count;
                        if (li02 > 0)
                        {
                            try
                            {
                                da01 = (decimal)DT02.Rows[0]["acumulado_act_9008e"];
                            }
                            catch (Exception Exc01)
                            {
                                da01 = -1;
                            }
                        }

                        //********************** Fin Valores Iniciales *************************

                        //**************
                        DT02 = new DataTable("DT02" + sDTName);
                        // LGrupoLot_C gives the consorcio the group belongs to, with "NA" treated
                        // as none.
                        ss00 = "LGrupoLot_C ?,?";
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, grupo);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT02);
                        long lir10 = DT02.Rows.Count;
                        string consorcio_10 = "";
                        if (lir10 > 0)
                        {
                            consorcio_10 = DT02.Rows[0]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                            if (consorcio_10 == "NA") consorcio_10 = "";
                        }

                        // For a group tied to a consorcio, the local draw number is dropped and
                        // set to -1. It becomes a real number only if the remote call below
                        // answers with "@00". The jackpot keeps the LAcumuladoXGrupo value unless
                        // the reply carries one.
                        if (consorcio_10 != "")
                        {
                            rtr01 = -1;
                            ty_EGlobales_01GN tE01 = Busca_EGlobales_01GN(consorcio_10, ii_LEGlobales_01GN);
                            if (tE01.aprobar_p_url_01GN != "")
                            {
                                // x04 has the form yyMMdd.HHmmss. It serves as the transaction
                                // stamp and, prefixed with "QJM.", as the identifier handed to
                                // Ejecuta_WS_CMD.
                                string x04 = ii_Fecha_Server.ToString("yyMMdd.HHmmss");
                                hora_actual = ii_Fecha_Server.ToString("HHmmss");
                                // The consorcio's stored password is first decoded with its key.
                                // Then user and password are each encoded with Codifica_PWD_P
                                // using the current HHmmss, so the credentials sent change from
                                // second to second.
                                string password_c04 = lib.Decodifica_Esp_P(tE01.password_a_01GN, tE01.key_a_01GN);
                                string usuario_c04 = lib.Codifica_PWD_P(tE01.usuario_a_01GN, hora_actual);
                                password_c04 = lib.Codifica_PWD_P(password_c04, hora_actual);

                                string fecha07 = "QJM." + x04;
                                string transaccion = "LNS";
                                // The request frame is
                                // "@11#LNS#QJM.<x04>#<user>#<password>#<x04>#QJM#<station>#<group>%",
                                // with "#" between fields and "@" and "%" around the whole frame.
                                string trama04 = "11#" + transaccion + "#" + fecha07 + "#" + usuario_c04 + "#" + password_c04 + "#" + x04 + "#QJM#" + tE01.estacion_a_01GN + "#" + grupo;
                                trama04 = "@" + trama04 + "%";

                                CNL_WS lib_ws = new CNL_WS();
                                string rr_03 = lib_ws.Ejecuta_WS_CMD(tE01.aprobar_p_url_01GN, trama04, fecha07, transaccion);
                                try
                                {
                                    // Only a reply that starts with "@00" and splits on "#" into
                                    // exactly three pieces is used. Its third piece, split on "|",
                                    // gives the draw number, or the draw number and jackpot. For
                                    // example, "125|45000" yields draw 125 and jackpot 45000. A
                                    // reply shorter than three characters, or null, throws and is
                                    // ignored, so the draw number stays -1.
                                    if (rr_03.Substring(0, 3) == "@00")
                                    {
                                        string[] salida = rr_03.Split(new char[] { '#' });
                                        if (salida.Length == 3)
                                        {
                                            string[] salida2 = salida[2].Split(new char[] { '|' });
                                            if (salida2.Length == 1)
                                            {
                                                rtr01 = lib.val_qui_I(salida2[0]);
                                            }
                                            if (salida2.Length == 2)
                                            {
                                                rtr01 = lib.val_qui_I(salida2[0]);
                                                // The jackpot from the reply goes through the same
                                                // integer conversion as the draw number, so it
                                                // arrives as a whole number.
                                                da01 = lib.val_qui_I(salida2[1]);
                                            }
                                        }
                                    }
                                }
                                catch (Exception Exc02)
                                {

                                }
                            }
                        }

                        // The values are copied to the ref outputs before being written into slots
                        // 105 and 106.
                        rr_NumSorteo = rtr01;
                        rr_Acumulado = da01;
                        s_campos[105] = rr_NumSorteo.ToString();
                        s_campos[106] = rr_Acumulado.ToString();
                        s_campos[107] = i_MaxLot.ToString();
                        //**************

                        s_registro = "";
                        // Index 0 gets "$" and every other index gets "|", except the first field
                        // of the first record, which gets nothing. Two records therefore come out
                        // as "9007_B|a|b...$9007_B|c|d...".
                        for (int i = 0; i < n_campos; i++)
                        {
                            grupo="|";
                            if (i == 0)
                            {
                                grupo = "$";
                            }
                            if (primera_vez == true)
                            {
                                primera_vez = false;
                                grupo = "";
                            }
                            s_registro = s_registro  + grupo + s_campos[i];
                        }
                        new_b = new_b + s_registro;
                    }
                    
                    // rtrn is set only after every row has been built. An exception on any row
                    // leaves it "", so partial lists are never returned.
                    rtrn = new_b;
                }
            }
            catch (Exception exc00)
            {
            }

            return rtrn;
        }

        //******************
        public int Lee_NumSorteo(string ii_Grupo)
        {
            // Returns the sorteo_9021 of BNumSorteoAnte's first row for the trimmed, uppercased
            // group. It returns -1 when there are no rows, when the value does not parse, or when
            // the database call fails. ii_Grupo is dereferenced before the try, so a null group
            // throws to the caller.
            string ss00 = "";
            string sDTName = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + sDTName);
            ii_Grupo = ii_Grupo.ToString().ToUpper().Trim();
            try
            {
                using (OleDbConnection conn01 = new OleDbConnection(MyConnectionString_01))
                {
                    conn01.Open();
                    ss00 = "BNumSorteoAnte ?,?";
                    OleDbCommand sqlComm01 = conn01.CreateCommand();
                    Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, ii_Grupo);
                    OleDbDataAdapter sqlDa01 = new OleDbDataAdapter();
                    sqlDa01.SelectCommand = sqlComm01;
                    sqlDa01.Fill(DT01);
                    long li01 = DT01.Rows.Count;
                    if (li01 <= 0) return -1;

                    int rtr01 = 0;
                    try
                    {
                        rtr01 = int.Parse(DT01.Rows[0]["sorteo_9021"].ToString());
                        // The return inside the using block closes the connection. The fallback -1
                        // at the end covers the catch paths.
                        return rtr01;
                    }
                    catch { rtr01 = -1; }
                }
            }
            catch { }

            return -1;
        }

        /// <summary>
        /// Sets the command text and replaces all parameters. OLE DB parameters are positional, so
        /// the values must follow the order of the "?" marks in the text; the "?" names are
        /// ignored. A null value is sent as DBNull.Value. Clearing first is what lets one command
        /// be reused for each query on a connection.
        /// </summary>
        private static void Asigna_Parametros_Texto(OleDbCommand cmd, string texto, params object[] valores)
        {
            cmd.CommandText = texto;
            cmd.Parameters.Clear();
            foreach (object v in valores)
            {
                cmd.Parameters.AddWithValue("?", v ?? (object)DBNull.Value);
            }
        }

        /// <summary>
        /// The day's lotteries for the station, one 108-field "9007_B" record each, in the layout
        /// of Lee_LoteriaDelMismoDiaXGrupoLocal. The lotteries are those of the cached day list
        /// (ii_LELoteria), which are the ones the server sells; their rows come from LLotDelDiaLot
        /// by group. The hours, the draw number and the jackpot come from the cached entry (for a
        /// lottery of the local network, from the draws received in 07GN). With ii_Directo the
        /// result is framed as "@00#LDP#...%"; otherwise the bare records, or "", are returned for
        /// the general data.
        /// </summary>
        public string Lee_Loteria_Del_Dia_Part(
            List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
            List<ty_EGlobales_07GN> ii_LEGlobales_07GN,
            List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
            List<E_Sorteo> ii_LESorteo,
            List<ty_ELoteria> ii_LELoteria,
            string ii_Estacion,
            string ii_Consorcio_l,
            DateTime ii_Fecha_Server,
            bool ii_Directo)
        {
            string sDTName = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + sDTName);
            DataTable DT02 = new DataTable("DT02" + sDTName);
            string ss00 = "";
            string new_b = "";
            // Same 1-7 day number as in Lee_LoteriaDelMismoDiaXGrupoLocal: Sunday is 1 and
            // Saturday is 7.
            int ss02 = ((int)ii_Fecha_Server.DayOfWeek + 1);
            string estacion_9007 = (ii_Estacion ?? "");

            try
            {
                using (OleDbConnection conn01 = new OleDbConnection(MyConnectionString_01))
                {
                    conn01.Open();
                    OleDbCommand sqlComm01 = conn01.CreateCommand();
                    OleDbDataAdapter sqlDa01;

                    int n_campos = 108;
                    string[] s_campos = new string[n_campos];
                    // Holds the groups already read, so each group's lotteries are read through
                    // only one of its cached entries.
                    List<string> LGrupo = new List<string>();

                    foreach (ty_ELoteria ELoteria_G in ii_LELoteria)
                    {
                        // Entries blanked by the lottery load have no group. Each group is read
                        // once.
                        if (ELoteria_G.grupo_9007 == "" || LGrupo.Contains(ELoteria_G.grupo_9007)) continue;
                        LGrupo.Add(ELoteria_G.grupo_9007);

                        DT01 = new DataTable("DT01" + sDTName);
                        ss00 = "exec LLotDelDiaLot ?,?,?";
                        // LLotDelDiaLot is called with the first cached lottery of the group. The
                        // rows it returns are filtered back against the cache below.
                        Asigna_Parametros_Texto(sqlComm01, ss00, MyCompania, ELoteria_G.loteria_9007, ss02);
                        sqlDa01 = new OleDbDataAdapter();
                        sqlDa01.SelectCommand = sqlComm01;
                        sqlDa01.Fill(DT01);

                        for (int j = 0; j < DT01.Rows.Count; j++)
                        {
                            string ss01 = DT01.Rows[j]["loteria_9007"].ToString().ToUpper().Trim();
                            // A row whose lottery is not in the cached list gives null and is
                            // skipped, so only lotteries in ii_LELoteria produce records.
                            ty_ELoteria ELoteria = Busca_ELoteria(ss01, ii_LELoteria);
                            if (ELoteria == null) continue;
                            string grupo = DT01.Rows[j]["grupo_9007"].ToString().ToUpper().Trim();

                            s_campos = new string[n_campos];
                            // Slots 0-56 are all filled below, and these two steps fill 57-107, so
                            // no slot is left null.
                            for (int i = 57; i < n_campos; i++) s_campos[i] = "0";
                            // The status and list slots default to "", the rest to "0", as in
                            // Lee_LoteriaDelMismoDiaXGrupoLocal.
                            foreach (int i in new int[] { 57, 77, 85, 86, 87, 94, 96, 97, 99, 100, 102, 103 }) s_campos[i] = "";
                            s_campos[0] = "9007_B";
                            s_campos[1] = ss01;
                            s_campos[2] = DT01.Rows[j]["descr_9007"].ToString().ToUpper().Trim();
                            // The 28 suffixes map in order to slots 3-30, the same order as in
                            // Lee_LoteriaDelMismoDiaXGrupoLocal. For example, i = 9 is "pd" and
                            // reads activa_pd_9007 into slot 12.
                            string[] s_activa = { "qui", "pale", "tri", "td", "p3c", "p3d", "p4c", "p4d", "comb", "pd", "L04", "L05", "L06", "L07", "L08",
                                                  "s6", "cc", "jp", "q_e", "p_e", "pd_e", "t_e", "td_e", "b_e", "s_e", "bm", "bc", "bi" };
                            for (int i = 0; i < s_activa.Length; i++)
                                s_campos[3 + i] = DT01.Rows[j]["activa_" + s_activa[i] + "_9007"].ToString().ToUpper().Trim();
                            s_campos[31] = grupo;
                            s_campos[32] = DT01.Rows[j]["dia_semana_9007"].ToString().ToUpper().Trim();
                            // The hours of the cached entry already carry the day's override
                            // (9007g) and the draw time received for the local network.
                            s_campos[33] = ELoteria.hora_inicio_9007;
                            s_campos[34] = ELoteria.hora_cierre_9007;
                            s_campos[35] = DT01.Rows[j]["tchequea_ant_hcierre_9007"].ToString().ToUpper().Trim();
                            s_campos[36] = DT01.Rows[j]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                            s_campos[37] = DT01.Rows[j]["numeros_max_9007"].ToString().ToUpper().Trim();
                            s_campos[38] = DT01.Rows[j]["cantidad_num_9007"].ToString().ToUpper().Trim();
                            s_campos[39] = DT01.Rows[j]["num_extra_9007"].ToString().ToUpper().Trim();
                            s_campos[40] = "";
                            s_campos[41] = DT01.Rows[j]["descr_corta_9007b"].ToString().ToUpper().Trim();
                            s_campos[42] = DT01.Rows[j]["orden_9007b"].ToString().ToUpper().Trim();
                            s_campos[43] = DT01.Rows[j]["color_9007b"].ToString().ToUpper().Trim();
                            s_campos[44] = DT01.Rows[j]["empieza_en_9007b"].ToString().ToUpper().Trim();
                            s_campos[45] = DT01.Rows[j]["repite_num_9007b"].ToString().ToUpper().Trim();
                            s_campos[46] = DT01.Rows[j]["boleto_apuesta_9007b"].ToString().ToUpper().Trim();
                            s_campos[47] = DT01.Rows[j]["sorteo_max_sec_9007b"].ToString().ToUpper().Trim();
                            s_campos[48] = DT01.Rows[j]["grupo_imp_9007b"].ToString().ToUpper().Trim();
                            s_campos[49] = DT01.Rows[j]["aprobar_ip_9007b"].ToString().ToUpper().Trim();
                            s_campos[50] = DT01.Rows[j]["aprobar_puerto_9007b"].ToString().Trim();
                            s_campos[51] = DT01.Rows[j]["aprobar_url_9007b"].ToString().ToUpper().Trim();

                            // As in Lee_LoteriaDelMismoDiaXGrupoLocal, the consorcio that serves the
                            // station's consorcio for this lottery (19GN) gives its approval
                            // settings.
                            string cons_lot = DT01.Rows[j]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                            string consorcio_s = Busca_EGlobales_19GN(cons_lot, ii_Consorcio_l, ii_LEGlobales_19GN);
                            if (consorcio_s != "")
                            {
                                ty_EGlobales_01GN tE01 = Busca_EGlobales_01GN(consorcio_s, ii_LEGlobales_01GN);
                                if (tE01.consorcio_a_01GN != "")
                                {
                                    s_campos[49] = tE01.c_aprobar_ip_01GN.ToString().ToUpper().Trim();
                                    s_campos[50] = tE01.c_aprobar_puerto_01GN.ToString().Trim();
                                    s_campos[51] = tE01.c_aprobar_url_01GN.ToString().ToUpper().Trim();
                                }
                            }
                            // The 19GN lookup above uses the raw code, including "NA". Only after
                            // it is the code blanked for slot 52 and for the comparison with
                            // aa_Consorcio_LN below.
                            if (cons_lot == "NA") cons_lot = "";
                            s_campos[52] = cons_lot;
                            s_campos[53] = DT01.Rows[j]["intervalo_9007b"].ToString().ToUpper().Trim();
                            s_campos[54] = DT01.Rows[j]["jp_cant_x_ticket_9007b"].ToString().ToUpper().Trim();
                            s_campos[55] = DT01.Rows[j]["jp_v_min_9007b"].ToString().ToUpper().Trim();
                            s_campos[56] = DT01.Rows[j]["jp_v_min_gratis_9007b"].ToString().ToUpper().Trim();

                            DT02 = new DataTable("DT02" + sDTName);
                            Asigna_Parametros_Texto(sqlComm01, "LGPrePago_EGL_N ?,?,?", MyCompania, estacion_9007, grupo);
                            sqlDa01 = new OleDbDataAdapter();
                            sqlDa01.SelectCommand = sqlComm01;
                            sqlDa01.Fill(DT02);
                            if (DT02.Rows.Count > 0)
                            {
                                s_campos[57] = DT02.Rows[0]["statu_9008c"].ToString().ToUpper().Trim();
                                // The 15 price suffixes fill slots 58-72. Slot 73 keeps its
                                // default "0", and bm, bc and bi follow in 74-76.
                                string[] s_precio = { "quini", "pale", "pd", "tri", "td", "p3c", "p3d", "p4c", "p4d", "q_e", "p_e", "pd_e", "t_e", "td_e", "b_e" };
                                for (int i = 0; i < s_precio.Length; i++)
                                    s_campos[58 + i] = DT02.Rows[0]["precio_" + s_precio[i] + "_9008c"].ToString().ToUpper().Trim();
                                s_campos[74] = DT02.Rows[0]["precio_bm_9008c"].ToString().ToUpper().Trim();
                                s_campos[75] = DT02.Rows[0]["precio_bc_9008c"].ToString().ToUpper().Trim();
                                s_campos[76] = DT02.Rows[0]["precio_bi_9008c"].ToString().ToUpper().Trim();
                            }

                            DT02 = new DataTable("DT02" + sDTName);
                            Asigna_Parametros_Texto(sqlComm01, "LGPrePago_EGL_DC ?,?,?", MyCompania, estacion_9007, grupo);
                            sqlDa01 = new OleDbDataAdapter();
                            sqlDa01.SelectCommand = sqlComm01;
                            sqlDa01.Fill(DT02);
                            if (DT02.Rows.Count > 0)
                            {
                                // The eight "_9008j" columns fill slots 77-84 in this order.
                                string[] s_dc = { "statu", "precio_quini", "paga_quini_1p", "paga_quini_2p", "precio_pale", "paga_pale_12", "paga_pale_1N_1p", "paga_pale_1N_2p" };
                                for (int i = 0; i < s_dc.Length; i++)
                                    s_campos[77 + i] = DT02.Rows[0][s_dc[i] + "_9008j"].ToString().ToUpper().Trim();
                            }

                            DT02 = new DataTable("DT02" + sDTName);
                            Asigna_Parametros_Texto(sqlComm01, "LGPrePago_EGL_9008k ?,?,?", MyCompania, estacion_9007, grupo);
                            sqlDa01 = new OleDbDataAdapter();
                            sqlDa01.SelectCommand = sqlComm01;
                            sqlDa01.Fill(DT02);
                            if (DT02.Rows.Count > 0)
                            {
                                s_campos[85] = DT02.Rows[0]["statu_9008k"].ToString().ToUpper().Trim();
                                // "premio+descr+precio+paga" entries joined with "{".
                                string ss04 = "";
                                for (int j04 = 0; j04 < DT02.Rows.Count; j04++)
                                {
                                    if (j04 > 0) ss04 = ss04 + "{";
                                    ss04 = ss04 + DT02.Rows[j04]["premio_9008k"].ToString().ToUpper().Trim()
                                         + "+" + DT02.Rows[j04]["descr_9007i"].ToString().ToUpper().Trim() + "+" + DT02.Rows[j04]["precio_9008k"].ToString().ToUpper().Trim()
                                         + "+" + DT02.Rows[j04]["paga_9008k"].ToString().ToUpper().Trim();
                                }
                                s_campos[86] = ss04;
                            }

                            DT02 = new DataTable("DT02" + sDTName);
                            Asigna_Parametros_Texto(sqlComm01, "LGPrePago_EGL_NM ?,?,?", MyCompania, estacion_9007, grupo);
                            sqlDa01 = new OleDbDataAdapter();
                            sqlDa01.SelectCommand = sqlComm01;
                            sqlDa01.Fill(DT02);
                            if (DT02.Rows.Count > 0)
                            {
                                // The seven "_9008m" columns fill slots 87-93.
                                string[] s_nm = { "statu", "precio_quini", "precio_pale", "precio_pd", "precio_tri", "precio_td", "valor_jugada_e" };
                                for (int i = 0; i < s_nm.Length; i++)
                                    s_campos[87 + i] = DT02.Rows[0][s_nm[i] + "_9008m"].ToString().ToUpper().Trim();
                            }

                            // Status, play value and bets of the three group-only price tables, in
                            // slots 94-96, 97-99 and 100-102.
                            string[,] s_grupo = { { "LGPrePago_EGL_L ?,?", "9008b" }, { "LGPrePago_EGL_s6 ?,?", "9008a" }, { "LGPrePago_EGL_cc ?,?", "9008d" } };
                            // For k = 1, the s6 table fills slots 97, 98 and 99 from statu_9008a,
                            // valor_jugada_9008a and apuestas_9008a.
                            for (int k = 0; k < 3; k++)
                            {
                                DT02 = new DataTable("DT02" + sDTName);
                                Asigna_Parametros_Texto(sqlComm01, s_grupo[k, 0], MyCompania, grupo);
                                sqlDa01 = new OleDbDataAdapter();
                                sqlDa01.SelectCommand = sqlComm01;
                                sqlDa01.Fill(DT02);
                                if (DT02.Rows.Count > 0)
                                {
                                    s_campos[94 + 3 * k] = DT02.Rows[0]["statu_" + s_grupo[k, 1]].ToString().ToUpper().Trim();
                                    s_campos[95 + 3 * k] = DT02.Rows[0]["valor_jugada_" + s_grupo[k, 1]].ToString().ToUpper().Trim();
                                    s_campos[96 + 3 * k] = DT02.Rows[0]["apuestas_" + s_grupo[k, 1]].ToString().ToUpper().Trim();
                                }
                            }

                            DT02 = new DataTable("DT02" + sDTName);
                            Asigna_Parametros_Texto(sqlComm01, "LCombDeNum_b ?,?", MyCompania, grupo);
                            sqlDa01 = new OleDbDataAdapter();
                            sqlDa01.SelectCommand = sqlComm01;
                            sqlDa01.Fill(DT02);
                            if (DT02.Rows.Count > 0)
                            {
                                s_campos[103] = DT02.Rows[0]["activo_9009b"].ToString().ToUpper().Trim();
                                s_campos[104] = DT02.Rows[0]["valor_max_c01_9009b"].ToString().Trim();
                            }

                            int i_MaxLot = 0;
                            DT02 = new DataTable("DT02" + sDTName);
                            Asigna_Parametros_Texto(sqlComm01, "L9007g_NLG ?,?,?", MyCompania, grupo, ss02);
                            sqlDa01 = new OleDbDataAdapter();
                            sqlDa01.SelectCommand = sqlComm01;
                            sqlDa01.Fill(DT02);
                            if (DT02.Rows.Count > 0)
                            {
                                try { i_MaxLot = int.Parse(DT02.Rows[0]["MaxLot"].ToString()); }
                                catch { }
                            }

                            // The draw number and jackpot start from the cached entry, with no
                            // database read or web service call. For the consorcio equal to
                            // aa_Consorcio_LN, a matching 07GN draw whose codigo is not empty
                            // replaces both.
                            int rtr01 = ELoteria.sorteo_9021;
                            decimal da01 = ELoteria.acumulado_act_9008e;
                            if (cons_lot == aa_Consorcio_LN)
                            {
                                E_Sorteo ee_SorteoGN = Busca_EGlobales_07GN(grupo, ii_LEGlobales_07GN, ii_LESorteo);
                                if (ee_SorteoGN.codigo != "")
                                {
                                    rtr01 = ee_SorteoGN.numerosorteo;
                                    da01 = ee_SorteoGN.acumulado;
                                }
                            }
                            s_campos[105] = rtr01.ToString();
                            s_campos[106] = da01.ToString();
                            s_campos[107] = i_MaxLot.ToString();

                            // Fields joined with "|", records with "$"
                            new_b = new_b + (new_b == "" ? "" : "$") + string.Join("|", s_campos);
                        }
                    }
                }

                // An empty list means no cached lottery produced a row. With ii_Directo the caller
                // gets an "@01#LDP#" message instead of "".
                if (new_b == "")
                {
                    if (ii_Directo) return "@01#LDP#No Existen Loterias Configuradas, Para Este Dia El Dia%";
                    return "";
                }
                // With ii_Directo the records are wrapped as "@00#LDP#<records>%". Otherwise the
                // bare records are returned.
                if (ii_Directo) return "@00#LDP#" + new_b + "%";
                return new_b;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception, since both success paths return inside the try. Any
            // records built so far are discarded.
            if (ii_Directo) return "@01#LDP#Tiene Problema Al Leer Las Loterias Del Dia%";
            return "";
        }
    }
    
}
