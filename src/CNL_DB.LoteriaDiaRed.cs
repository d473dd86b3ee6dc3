/*
 * Builds reply strings that list the lotteries of the current day. The first method finds the
 * group active at the server's day and time and may make the caller wait until results of the
 * group in loteria_a_9007g are old enough. For each lottery of that group, it then gathers
 * settings, station prices, payouts and counters from a chain of stored procedures into a
 * 108-field record and joins all records into one reply. The second method picks one group or all
 * active ones and hands each to Lee_LoteriaDelMismoDiaXGrupoLocal, collecting its text and the
 * draw number and jackpot that it passes back by ref. Replies begin with @00 on success or @01
 * plus a message on failure, carry LDG or LDA between '#' marks and end in '%'. Each method opens
 * its own OleDb connection on MyConnectionString_01 and reuses one command for all of its queries.
 */
using TELVADEX;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        public string Lee_LoteriaDelMismoDiaXGrupoRed(List<ty_ELoteria> ii_LELoteria, ty_EEntrada ii_EEntrada, DateTime ii_Fecha_Server)
        {
            string Sql = "";
            string SFechaServer = "'" + ii_Fecha_Server.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            DateTime FechaServerACT = new DateTime(1900, 1, 1);
            // The text from Lee_DTName is appended to the name of every DataTable below.
            string NombreDr = Lee_DTName("");
            DataTable DT00 = new DataTable("DT00" + NombreDr);
            DataTable DT01 = new DataTable("DT01" + NombreDr);
            DataTable DT02 = new DataTable("DT02" + NombreDr);
            DataTable DT03 = new DataTable("DT03" + NombreDr);
            DataTable DT04 = new DataTable("DT04" + NombreDr);
            DataTable DT05 = new DataTable("DT05" + NombreDr);
            DataTable DT06 = new DataTable("DT06" + NombreDr);
            DataTable DT07 = new DataTable("DT07" + NombreDr);
            DataTable DT71 = new DataTable("DT71" + NombreDr);
            DataTable DT72 = new DataTable("DT72" + NombreDr);
            string TramaSalida = "";
            string Registro = "";
            // DayOfWeek counts Sunday as 0, so diaServer runs from "1" for Sunday to "7" for
            // Saturday, and the day parameter of each query below is sent in this form.
            string diaServer = ((int)ii_Fecha_Server.DayOfWeek + 1).ToString();
            string estacion = ii_EEntrada.Estacion;
            string grupo = "";
            // This runs before the try, so ii_EEntrada.Data must not be null; a null would throw
            // to the caller instead of becoming an @01 reply.
            string bin = ii_EEntrada.Data.ToString().Trim();
            string grupoRed = "";
            string grupoQTV = "";
            // MinDespPremio stays 0 when the first query finds no row, and a value of 0 turns off
            // the wait check below.
            long MinDespPremio = 0;
            try
            {
                // The using block closes the connection on every return inside it, including the
                // early @01 replies.
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    conexion.Open();
                    // Hora is the server time as six digits; for example, 14:05:09 gives "140509".
                    string Hora = ii_Fecha_Server.ToString("HHmmss");
                    // OleDb binds "?" placeholders by position, not by the @p names, so the
                    // AddWithValue calls must follow the procedure's parameter order.
                    Sql = "L9007g_GDH ?,?,?,?";
                    OleDbCommand mycomand = conexion.CreateCommand();
                    mycomand.CommandText = Sql;
                    mycomand.Parameters.Clear();
                    mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    mycomand.Parameters.AddWithValue("@p2", bin);
                    mycomand.Parameters.AddWithValue("@p3", diaServer);
                    mycomand.Parameters.AddWithValue("@p4", Hora);
                    OleDbDataAdapter aAdapter = new OleDbDataAdapter();
                    aAdapter.SelectCommand = mycomand;
                    aAdapter.Fill(DT00);
                    long nRow = DT00.Rows.Count;
                    // Only the first row is read. With no row, grupoRed stays empty and the method
                    // returns the @01 reply just below.
                    if (nRow > 0)
                    {
                        // grupoRed names the group whose lotteries are listed, and grupoQTV names
                        // the group whose results the wait check reads.
                        grupoRed = DT00.Rows[0]["loteria_9007g"].ToString().Trim();
                        grupoQTV = DT00.Rows[0]["loteria_a_9007g"].ToString().Trim();
                        // The unboxing cast needs the column to arrive as a 64-bit integer. DBNull
                        // or another numeric type throws InvalidCastException, which the catch
                        // turns into an @01 Error reply.
                        MinDespPremio = (long)DT00.Rows[0]["min_desp_premio_9007g"];
                    }
                    if (grupoRed == "")
                    {
                        return "@01#LDG#No Existen Loteria Para Esta Hora De Este Dia%";
                    }

                    // A fresh table is needed before each Fill, because Fill appends to existing
                    // rows and Rows[0] would still be the previous result.
                    DT72 = new DataTable("DT72" + NombreDr);
                    Sql = "LGrupoLot_DLot ?,?";
                    mycomand.CommandText = Sql;
                    // Clearing is needed each time the shared command is reused; otherwise the old
                    // values would stay bound in the first positions.
                    mycomand.Parameters.Clear();
                    mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    mycomand.Parameters.AddWithValue("@p2", grupoRed);
                    aAdapter = new OleDbDataAdapter();
                    aAdapter.SelectCommand = mycomand;
                    aAdapter.Fill(DT72);
                    long nRow7 = DT72.Rows.Count;
                    string vConsorcio = "";
                    if (nRow7 > 0)
                    {
                        // The text "NA" in consorcio_a_9007b is treated as empty, both here and
                        // for each record below.
                        vConsorcio = DT72.Rows[0]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        if (vConsorcio == "NA") vConsorcio = "";
                    }


                    // The wait check runs only when loteria_a_9007g is not empty, a positive wait
                    // in minutes is set, and the consortium is empty. A consortium of "NA" counts
                    // as empty, so it does not skip the check.
                    if (grupoQTV != "" && MinDespPremio > 0 && vConsorcio=="")
                    {
                        Sql = "exec LNumGanadores ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", grupoQTV);
                        // The server time is passed as formatted text, not as a DateTime
                        // parameter.
                        mycomand.Parameters.AddWithValue("@p3", ii_Fecha_Server.ToString("yyyy/MM/dd HH:mm:ss"));
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT07);
                        nRow = DT07.Rows.Count;
                        // No row means no results are recorded yet for grupoQTV, and the caller is
                        // told so by name.
                        if (!(nRow > 0))
                        {
                            return "@01#LDG#No Han Digitados Las Numeros Ganadores De " + grupoQTV + "%";
                        }
                        // The cast needs fecha_mod_9021 to be a non-null date; otherwise it throws
                        // and the catch replies with @01 Error.
                        FechaServerACT = (DateTime)DT07.Rows[0]["fecha_mod_9021"];
                        // Dif_En_Fecha is called with the unit "M", and its result is compared
                        // with MinDespPremio as a count of minutes.
                        long MinDif = new Lib_BELRELOR().Dif_En_Fecha(ii_Fecha_Server, FechaServerACT, "M");
                        // For example, MinDespPremio 30 and MinDif 12 give MinRestante 18 and the
                        // reply "Espere 18 Minuto...". A MinDif of 30 or more lets the method go
                        // on.
                        if (MinDespPremio > MinDif)
                        {
                            long MinRestante = MinDespPremio - MinDif;
                            return "@01#LDG#Espere " + MinRestante.ToString() + " Minuto Para Jugar Esta Loteria %";
                        }
                    }


                    // LLotDelDiaLot lists the lotteries of grupoRed for the day, and each row
                    // becomes one record in the order the procedure returns them.
                    Sql = "exec LLotDelDiaLot ?,?,?";
                    mycomand.CommandText = Sql;
                    mycomand.Parameters.Clear();
                    mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                    mycomand.Parameters.AddWithValue("@p2", grupoRed);
                    mycomand.Parameters.AddWithValue("@p3", diaServer);
                    aAdapter = new OleDbDataAdapter();
                    aAdapter.SelectCommand = mycomand;
                    aAdapter.Fill(DT01);
                    long Xnrow = DT01.Rows.Count;
                    if (!(Xnrow > 0))
                    {
                        return "@01#LDG#No Existen Loterias Configuradas, Para Este Dia El Dia%";
                    }

                    // Each record has 108 fields. Index 0 is a literal tag, 1 to 56 come from the
                    // lottery row, and 57 to 107 start as defaults that the lookups below
                    // overwrite when they find rows. The trailing numbers on the assignments are
                    // the index minus one.
                    int NFields = 108;
                    string[] VecField = new string[NFields];
                    string pipe = "";
                    // PrimerCampo is set once, outside the record loop, so only the very first
                    // field of the whole reply goes without a separator.
                    bool PrimerCampo = false;
                    PrimerCampo = true;
                    string LoteriaAC = "";
                    string grupoAC = "";
                    for (int i = 0; i <= Xnrow - 1; i++)
                    {
                        // A new array per row keeps values from the previous lottery's lookups out
                        // of this record.
                        VecField = new string[NFields];
                        VecField[0] = "9007_B";
                        // LoteriaAC keys the hours lookup, while grupoAC keys the price, payout,
                        // count and draw lookups of this row.
                        LoteriaAC = DT01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim();
                        VecField[1] = LoteriaAC; //0
                        VecField[2] = DT01.Rows[i]["descr_9007"].ToString().ToUpper().Trim(); //1
                        VecField[3] = DT01.Rows[i]["activa_qui_9007"].ToString().ToUpper().Trim(); //2
                        VecField[4] = DT01.Rows[i]["activa_pale_9007"].ToString().ToUpper().Trim(); //3
                        VecField[5] = DT01.Rows[i]["activa_tri_9007"].ToString().ToUpper().Trim(); //4
                        VecField[6] = DT01.Rows[i]["activa_td_9007"].ToString().ToUpper().Trim(); //5
                        VecField[7] = DT01.Rows[i]["activa_p3c_9007"].ToString().ToUpper().Trim(); //6
                        VecField[8] = DT01.Rows[i]["activa_p3d_9007"].ToString().ToUpper().Trim(); //7
                        VecField[9] = DT01.Rows[i]["activa_p4c_9007"].ToString().ToUpper().Trim(); //8
                        VecField[10] = DT01.Rows[i]["activa_p4d_9007"].ToString().ToUpper().Trim(); //9
                        VecField[11] = DT01.Rows[i]["activa_comb_9007"].ToString().ToUpper().Trim(); //10
                        VecField[12] = DT01.Rows[i]["activa_pd_9007"].ToString().ToUpper().Trim(); //11
                        VecField[13] = DT01.Rows[i]["activa_L04_9007"].ToString().ToUpper().Trim(); //12
                        VecField[14] = DT01.Rows[i]["activa_L05_9007"].ToString().ToUpper().Trim(); //13
                        VecField[15] = DT01.Rows[i]["activa_L06_9007"].ToString().ToUpper().Trim(); //14
                        VecField[16] = DT01.Rows[i]["activa_L07_9007"].ToString().ToUpper().Trim(); //15
                        VecField[17] = DT01.Rows[i]["activa_L08_9007"].ToString().ToUpper().Trim(); //16
                        VecField[18] = DT01.Rows[i]["activa_s6_9007"].ToString().ToUpper().Trim(); //17
                        VecField[19] = DT01.Rows[i]["activa_cc_9007"].ToString().ToUpper().Trim(); //18
                        VecField[20] = DT01.Rows[i]["activa_jp_9007"].ToString().ToUpper().Trim(); //19
                        VecField[21] = DT01.Rows[i]["activa_q_e_9007"].ToString().ToUpper().Trim(); //20
                        VecField[22] = DT01.Rows[i]["activa_p_e_9007"].ToString().ToUpper().Trim(); //21
                        VecField[23] = DT01.Rows[i]["activa_pd_e_9007"].ToString().ToUpper().Trim(); //22
                        VecField[24] = DT01.Rows[i]["activa_t_e_9007"].ToString().ToUpper().Trim(); //23
                        VecField[25] = DT01.Rows[i]["activa_td_e_9007"].ToString().ToUpper().Trim(); //24
                        VecField[26] = DT01.Rows[i]["activa_b_e_9007"].ToString().ToUpper().Trim(); //25
                        VecField[27] = DT01.Rows[i]["activa_s_e_9007"].ToString().ToUpper().Trim(); //26
                        VecField[28] = DT01.Rows[i]["activa_bm_9007"].ToString().ToUpper().Trim(); //27
                        VecField[29] = DT01.Rows[i]["activa_bc_9007"].ToString().ToUpper().Trim(); //28
                        VecField[30] = DT01.Rows[i]["activa_bi_9007"].ToString().ToUpper().Trim(); //29
                        grupoAC = DT01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                        VecField[31] = grupoAC; //30
                        VecField[32] = DT01.Rows[i]["dia_semana_9007"].ToString().ToUpper().Trim(); //31
                        VecField[33] = DT01.Rows[i]["hora_inicio_9007"].ToString().ToUpper().Trim(); //32
                        VecField[34] = DT01.Rows[i]["hora_cierre_9007"].ToString().ToUpper().Trim(); //33
                        VecField[35] = DT01.Rows[i]["tchequea_ant_hcierre_9007"].ToString().ToUpper().Trim(); //34
                        VecField[36] = DT01.Rows[i]["tipo_combinacion_9007"].ToString().ToUpper().Trim(); //35
                        VecField[37] = DT01.Rows[i]["numeros_max_9007"].ToString().ToUpper().Trim(); //36
                        VecField[38] = DT01.Rows[i]["cantidad_num_9007"].ToString().ToUpper().Trim(); //37
                        VecField[39] = DT01.Rows[i]["num_extra_9007"].ToString().ToUpper().Trim(); //38
                        VecField[40] = ""; //39
                        VecField[41] = DT01.Rows[i]["descr_corta_9007b"].ToString().ToUpper().Trim(); //40
                        VecField[42] = DT01.Rows[i]["orden_9007b"].ToString().ToUpper().Trim(); //41
                        VecField[43] = DT01.Rows[i]["color_9007b"].ToString().ToUpper().Trim(); //42
                        VecField[44] = DT01.Rows[i]["empieza_en_9007b"].ToString().ToUpper().Trim(); //43
                        VecField[45] = DT01.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim(); //44
                        VecField[46] = DT01.Rows[i]["boleto_apuesta_9007b"].ToString().ToUpper().Trim(); //45
                        VecField[47] = DT01.Rows[i]["sorteo_max_sec_9007b"].ToString().ToUpper().Trim(); //46
                        VecField[48] = DT01.Rows[i]["grupo_imp_9007b"].ToString().ToUpper().Trim(); //47
                        VecField[49] = DT01.Rows[i]["aprobar_ip_9007b"].ToString().ToUpper().Trim(); //48
                        // Unlike its neighbours, this value is not upper-cased.
                        VecField[50] = DT01.Rows[i]["aprobar_puerto_9007b"].ToString().Trim(); //49
                        VecField[51] = DT01.Rows[i]["aprobar_url_9007b"].ToString().ToUpper().Trim(); //50
                        string vConsorcio2 = DT01.Rows[i]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        if (vConsorcio2 == "NA")  vConsorcio2 = "";
                        VecField[52] = vConsorcio2; //51
                        VecField[53] = DT01.Rows[i]["intervalo_9007b"].ToString().ToUpper().Trim(); //52
                        VecField[54] = DT01.Rows[i]["jp_cant_x_ticket_9007b"].ToString().ToUpper().Trim(); //53
                        VecField[55] = DT01.Rows[i]["jp_v_min_9007b"].ToString().ToUpper().Trim(); //54
                        VecField[56] = DT01.Rows[i]["jp_v_min_gratis_9007b"].ToString().ToUpper().Trim(); //55
                        // These are the values sent when the matching lookup below finds no row,
                        // so every record always carries all 108 fields.
                        VecField[57] = ""; //56
                        VecField[58] = "0"; //57
                        VecField[59] = "0"; //58 A
                        VecField[60] = "0"; //59 B
                        VecField[61] = "0"; //60 C
                        VecField[62] = "0"; //61 C
                        VecField[63] = "0"; //62
                        VecField[64] = "0"; //63
                        VecField[65] = "0"; //64
                        VecField[66] = "0"; //65
                        VecField[67] = "0"; //66
                        VecField[68] = "0"; //67
                        VecField[69] = "0"; //68
                        VecField[70] = "0"; //69
                        VecField[71] = "0"; //70
                        VecField[72] = "0"; //71
                        VecField[73] = "0"; //72
                        VecField[74] = "0"; //73 Agregado
                        VecField[75] = "0"; //74 Agregado
                        VecField[76] = "0"; //75 Agregado
                        VecField[77] = ""; //76
                        VecField[78] = "0"; //77
                        VecField[79] = "0"; //78
                        VecField[80] = "0"; //79
                        VecField[81] = "0"; //80
                        VecField[82] = "0"; //81
                        VecField[83] = "0"; //82
                        VecField[84] = "0"; //83
                        VecField[85] = ""; //84
                        VecField[86] = ""; //85
                        VecField[87] = ""; //86
                        VecField[88] = "0"; //87
                        VecField[89] = "0"; //88
                        VecField[90] = "0"; //89
                        VecField[91] = "0"; //90
                        VecField[92] = "0"; //91
                        VecField[93] = "0"; //92
                        VecField[94] = ""; //93
                        VecField[95] = "0"; //94
                        VecField[96] = ""; //95
                        VecField[97] = ""; //96
                        VecField[98] = "0"; //97
                        VecField[99] = ""; //98
                        VecField[100] = ""; //99
                        VecField[101] = "0"; //100
                        VecField[102] = ""; //101
                        VecField[103] = ""; //102
                        VecField[104] = "0"; //103
                        VecField[105] = "0"; //104
                        VecField[106] = "0"; //105
                        VecField[107] = "0"; //106
                        // The four lookups keyed by company, station and group fill their blocks
                        // from row 0 only, except the 9008k lookup, which reads every row.
                        DT02 = new DataTable("DT02" + NombreDr);
                        Sql = "LGPrePago_EGL_N ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        // A null station is sent as an empty string.
                        mycomand.Parameters.AddWithValue("@p2", estacion ?? "");
                        mycomand.Parameters.AddWithValue("@p3", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT02);
                        long nNrow1 = DT02.Rows.Count;
                        if (nNrow1 > 0)
                        {
                            VecField[57] = DT02.Rows[0]["statu_9008c"].ToString().ToUpper().Trim(); //56
                            VecField[58] = DT02.Rows[0]["precio_quini_9008c"].ToString().ToUpper().Trim(); //57
                            VecField[59] = DT02.Rows[0]["precio_pale_9008c"].ToString().ToUpper().Trim(); //58
                            VecField[60] = DT02.Rows[0]["precio_pd_9008c"].ToString().ToUpper().Trim(); //59
                            VecField[61] = DT02.Rows[0]["precio_tri_9008c"].ToString().ToUpper().Trim(); //60
                            VecField[62] = DT02.Rows[0]["precio_td_9008c"].ToString().ToUpper().Trim();//61
                            VecField[63] = DT02.Rows[0]["precio_p3c_9008c"].ToString().ToUpper().Trim();//62
                            VecField[64] = DT02.Rows[0]["precio_p3d_9008c"].ToString().ToUpper().Trim();//63
                            VecField[65] = DT02.Rows[0]["precio_p4c_9008c"].ToString().ToUpper().Trim();//64
                            VecField[66] = DT02.Rows[0]["precio_p4d_9008c"].ToString().ToUpper().Trim();//65
                            VecField[67] = DT02.Rows[0]["precio_q_e_9008c"].ToString().ToUpper().Trim();//66
                            VecField[68] = DT02.Rows[0]["precio_p_e_9008c"].ToString().ToUpper().Trim();//67
                            VecField[69] = DT02.Rows[0]["precio_pd_e_9008c"].ToString().ToUpper().Trim();//68
                            VecField[70] = DT02.Rows[0]["precio_t_e_9008c"].ToString().ToUpper().Trim();//69
                            VecField[71] = DT02.Rows[0]["precio_td_e_9008c"].ToString().ToUpper().Trim();//70
                            VecField[72] = DT02.Rows[0]["precio_b_e_9008c"].ToString().ToUpper().Trim();//71
                            // Index 73 is set to "0" whatever the row holds.
                            VecField[73] = "0";//72
                            VecField[74] = DT02.Rows[0]["precio_bm_9008c"].ToString().ToUpper().Trim();//73
                            VecField[75] = DT02.Rows[0]["precio_bc_9008c"].ToString().ToUpper().Trim();//74
                            VecField[76] = DT02.Rows[0]["precio_bi_9008c"].ToString().ToUpper().Trim();//75
                        }
                        DT02 = new DataTable("DT02" + NombreDr);
                        Sql = "LGPrePago_EGL_DC ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", estacion ?? "");
                        mycomand.Parameters.AddWithValue("@p3", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT02);
                        long nNrow2 = DT02.Rows.Count;
                        if (nNrow2 > 0)
                        {
                            // Fields 77 to 84 take the status, prices and payouts from row 0 of
                            // LGPrePago_EGL_DC.
                            VecField[77] = DT02.Rows[0]["statu_9008j"].ToString().ToUpper().Trim();//76
                            VecField[78] = DT02.Rows[0]["precio_quini_9008j"].ToString().ToUpper().Trim();//77
                            VecField[79] = DT02.Rows[0]["paga_quini_1p_9008j"].ToString().ToUpper().Trim();//78
                            VecField[80] = DT02.Rows[0]["paga_quini_2p_9008j"].ToString().ToUpper().Trim();//79
                            VecField[81] = DT02.Rows[0]["precio_pale_9008j"].ToString().ToUpper().Trim();//80
                            VecField[82] = DT02.Rows[0]["paga_pale_12_9008j"].ToString().ToUpper().Trim();//81
                            VecField[83] = DT02.Rows[0]["paga_pale_1N_1p_9008j"].ToString().ToUpper().Trim();//82
                            VecField[84] = DT02.Rows[0]["paga_pale_1N_2p_9008j"].ToString().ToUpper().Trim();//83
                        }
                        DT02 = new DataTable("DT02" + NombreDr);
                        Sql = "LGPrePago_EGL_9008k ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", estacion ?? "");
                        mycomand.Parameters.AddWithValue("@p3", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT02);
                        long nNrow3 = DT02.Rows.Count;
                        if (nNrow3 > 0)
                        {
                            VecField[85] = DT02.Rows[0]["statu_9008k"].ToString().ToUpper().Trim();
                            string SoloXgrupo = "";
                            // Rows are joined as premio+descr+precio+paga, with "{" between rows;
                            // for example, two rows give "a+b+c+d{e+f+g+h". The status in field 85
                            // comes from row 0 only.
                            for (int cc = 0; cc < nNrow3; cc++)
                            {
                                if (cc == 0)
                                {
                                    SoloXgrupo = DT02.Rows[cc]["premio_9008k"].ToString().ToUpper().Trim() + "+" + DT02.Rows[cc]["descr_9007i"].ToString().ToUpper().Trim() + "+" + DT02.Rows[cc]["precio_9008k"].ToString().ToUpper().Trim() + "+" + DT02.Rows[cc]["paga_9008k"].ToString().ToUpper().Trim();
                                }
                                else
                                {
                                    SoloXgrupo = SoloXgrupo + "{" + DT02.Rows[cc]["premio_9008k"].ToString().ToUpper().Trim() + "+" + DT02.Rows[cc]["descr_9007i"].ToString().ToUpper().Trim() + "+" + DT02.Rows[cc]["precio_9008k"].ToString().ToUpper().Trim() + "+" + DT02.Rows[cc]["paga_9008k"].ToString().ToUpper().Trim();
                                }
                            }
                            VecField[86] = SoloXgrupo; //85
                        }
                        DT02 = new DataTable("DT02" + NombreDr);
                        Sql = "LGPrePago_EGL_NM ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", estacion ?? "");
                        mycomand.Parameters.AddWithValue("@p3", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT02);
                        long nNrow2M = DT02.Rows.Count;
                        if (nNrow2M > 0)
                        {
                            VecField[87] = DT02.Rows[0]["statu_9008m"].ToString().ToUpper().Trim();//86
                            VecField[88] = DT02.Rows[0]["precio_quini_9008m"].ToString().ToUpper().Trim();//87
                            VecField[89] = DT02.Rows[0]["precio_pale_9008m"].ToString().ToUpper().Trim();//88
                            VecField[90] = DT02.Rows[0]["precio_pd_9008m"].ToString().ToUpper().Trim();//89
                            VecField[91] = DT02.Rows[0]["precio_tri_9008m"].ToString().ToUpper().Trim();//90
                            VecField[92] = DT02.Rows[0]["precio_td_9008m"].ToString().ToUpper().Trim();//91
                            VecField[93] = DT02.Rows[0]["valor_jugada_e_9008m"].ToString().ToUpper().Trim();//92
                        }
                        // The next three lookups take only company and group, not the station, so
                        // their values are the same for every station.
                        DT03 = new DataTable("DT03" + NombreDr);
                        Sql = "LGPrePago_EGL_L ?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT03);
                        long nNrow3L = DT03.Rows.Count;
                        if (nNrow3L > 0)
                        {
                            VecField[94] = DT03.Rows[0]["statu_9008b"].ToString().ToUpper().Trim();//93
                            VecField[95] = DT03.Rows[0]["valor_jugada_9008b"].ToString().ToUpper().Trim();//94
                            VecField[96] = DT03.Rows[0]["apuestas_9008b"].ToString().ToUpper().Trim();//95
                        }
                        DT04 = new DataTable("DT04" + NombreDr);
                        Sql = "LGPrePago_EGL_s6 ?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT04);
                        long nNrow4 = DT04.Rows.Count;
                        if (nNrow4 > 0)
                        {
                            VecField[97] = DT04.Rows[0]["statu_9008a"].ToString().ToUpper().Trim();//96
                            VecField[98] = DT04.Rows[0]["valor_jugada_9008a"].ToString().ToUpper().Trim();//97
                            VecField[99] = DT04.Rows[0]["apuestas_9008a"].ToString().ToUpper().Trim();//98
                        }
                        DT05 = new DataTable("DT05" + NombreDr);
                        Sql = "LGPrePago_EGL_cc ?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT05);
                        long nNrow5 = DT05.Rows.Count;
                        if (nNrow5 > 0)
                        {
                            VecField[100] = DT05.Rows[0]["statu_9008d"].ToString().ToUpper().Trim();
                            VecField[101] = DT05.Rows[0]["valor_jugada_9008d"].ToString().ToUpper().Trim();
                            VecField[102] = DT05.Rows[0]["apuestas_9008d"].ToString().ToUpper().Trim();
                        }

                        DT06 = new DataTable("DT06" + NombreDr);
                        Sql = "LCombDeNum_b ?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", grupoAC);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT06);
                        long nNrow6 = DT06.Rows.Count;
                        if (nNrow6 > 0)
                        {
                            VecField[103] = DT06.Rows[0]["activo_9009b"].ToString().ToUpper().Trim();
                            // valor_max_c01_9009b keeps its case, unlike activo_9009b.
                            VecField[104] = DT06.Rows[0]["valor_max_c01_9009b"].ToString().Trim();
                        }

                        string HoraIncioAC = "";
                        string HoraCierreAC = "";
                        // grupoQTV is reused here per row and no longer holds the group from the
                        // wait check.
                        grupoQTV = "";
                        DT71 = new DataTable("DT71" + NombreDr);
                        Sql = "L9007g_HJ ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", LoteriaAC);
                        mycomand.Parameters.AddWithValue("@p3", diaServer);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT71);
                        long nNrow9007g = DT71.Rows.Count;
                        if (nNrow9007g > 0)
                        {
                            HoraIncioAC = DT71.Rows[0]["hora_inicio_9007g"].ToString().Trim();
                            HoraCierreAC = DT71.Rows[0]["hora_cierre_9007g"].ToString().ToUpper().Trim();
                            grupoQTV = DT71.Rows[0]["loteria_a_9007g"].ToString().ToUpper().Trim();
                            // The day-specific hours replace the lottery row's hours in fields 33
                            // and 34 only when both are exactly six characters, for example
                            // "080000" and "115959". Otherwise the row's own hours stay.
                            if (HoraIncioAC.Length == 6 && HoraCierreAC.Length == 6)
                            {
                                VecField[33] = HoraIncioAC;
                                VecField[34] = HoraCierreAC;
                            }
                        }


                        // MaxLot stays 0 when no row comes back or the value does not parse as an
                        // int, since the parse error is swallowed.
                        int MaxLot = 0;
                        DT72 = new DataTable("DT72" + NombreDr);
                        Sql = "L9007g_NLG ?,?,?";
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", grupoAC);
                        mycomand.Parameters.AddWithValue("@p3", diaServer);
                        aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT72);
                        long nNrow7 = DT72.Rows.Count;
                        if (nNrow7 > 0)
                        {
                            try { MaxLot = int.Parse(DT72.Rows[0]["MaxLot"].ToString()); }
                            catch { }
                        }

                        int NDraw_X_G = 0;
                        decimal NAcu_X_G = 0M;
                        // Pasa_NumSorteo reads the draw number and jackpot of grupoAC from
                        // ii_LELoteria. For a group not in that list, both fields go out as "0".
                        Pasa_NumSorteo(ii_LELoteria, grupoAC, out NDraw_X_G, out NAcu_X_G);
                        VecField[105] = NDraw_X_G.ToString(); //104
                        // decimal.ToString() uses the current culture, so the decimal separator in
                        // field 106 depends on the machine's settings.
                        VecField[106] = NAcu_X_G.ToString(); //105
                        VecField[107] = MaxLot.ToString(); //106

                        Registro = "";

                        // Fields are joined with "|". Index 0 of each record gets "$" in front to
                        // separate it from the previous record, except for the very first record.
                        // Two records A and B give "A0|A1|...|A107$B0|B1|...|B107".
                        for (int Y = 0; Y <= NFields - 1; Y++)
                        {
                            pipe = "|";
                            if (Y == 0)
                            {
                                pipe = "$";
                            }
                            if (PrimerCampo)
                            {
                                PrimerCampo = false;
                                pipe = "";
                            }
                            Registro = Registro + pipe + VecField[Y];
                        }
                        TramaSalida = TramaSalida + Registro;
                    }
                    // The frame is added only after all rows, so an exception in any row's lookups
                    // discards the records built so far.
                    TramaSalida = "@00#LDG#" + TramaSalida + "%";
                    return TramaSalida;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the queries, casts or Pasa_NumSorteo becomes an @01 reply
                // that carries the exception message.
                return "@01#LDG#Error " + ex.Message.ToString() + "%";
            }
            // Not reached: every path of the try block and the catch returns.
            return "@00#LDG#" + TramaSalida + "%";
        }

        public string Lee_LoteriaDelMismoDiaRed(List<ty_ELoteria> ii_LELoteria,
                                                List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
                                                List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
                                                ty_EEntrada ii_EEntrada,
                                                DateTime ii_Fecha_Server,
                                   ref List<ty_ESorteoAcumulado> rr_LESorteoAcumulado)
        {
            // Lee_ConBanDEst runs before any try, so any exception it throws reaches the caller;
            // its consorcio_9002 is passed to every group call.
            ty_EConBanEst BanEst = Lee_ConBanDEst(ii_EEntrada.Estacion);
            // The list is cleared first, so on return it holds only entries from this call.
            rr_LESorteoAcumulado.Clear();
            string Sql = "";
            string SFechaServer = "'" + ii_Fecha_Server.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            DateTime FechaServerACT = new DateTime(1900, 1, 1);
            string NombreDr = Lee_DTName("");
            DataTable DT00 = new DataTable("DT00" + NombreDr);
            string diaServer = ((int)ii_Fecha_Server.DayOfWeek + 1).ToString();
            string estacion = ii_EEntrada.Estacion;
            // Data.Trim() also runs outside the try, so Data must not be null.
            string bin = ii_EEntrada.Data.Trim();

            List<string> LGrupo = new List<string>();

            if (bin != "") { LGrupo.Add(bin); }
            else
            {
                try
                {
                    using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                    {
                        conexion.Open();
                        string Hora = ii_Fecha_Server.ToString("HHmmss");
                        // L9007g_G takes the company, the day "1" to "7" and the HHmmss time. Each
                        // row's grupo_9007 is added in the order returned, and a group listed
                        // twice is processed twice.
                        Sql = "L9007g_G ?,?,?";
                        OleDbCommand mycomand = conexion.CreateCommand();
                        mycomand.CommandText = Sql;
                        mycomand.Parameters.Clear();
                        mycomand.Parameters.AddWithValue("@p1", MyCompania ?? "");
                        mycomand.Parameters.AddWithValue("@p2", diaServer);
                        mycomand.Parameters.AddWithValue("@p3", Hora);
                        OleDbDataAdapter aAdapter = new OleDbDataAdapter();
                        aAdapter.SelectCommand = mycomand;
                        aAdapter.Fill(DT00);
                        long nRow = DT00.Rows.Count;
                        // When no group is active, the method stops here with @01, before any
                        // group call.
                        if (!(nRow > 0)) return "@01#LDA#No Encontro Nuevas Loterias%";
                        string GrupoLocal = "";
                        for (int i = 0; i <= nRow - 1; i++)
                        {
                            GrupoLocal = DT00.Rows[i]["grupo_9007"].ToString().Trim();
                            LGrupo.Add(GrupoLocal);
                        }
                    }
                }
                catch (Exception ex)
                {
                    return "@01#LDA#Error " + ex.Message.ToString() + "%";
                }
            }

            try
            {
                string xtrama = "";
                string xtemp = "";
                // SorteoAct and AcumuladoTotal are shared across iterations and passed by ref, so
                // each entry takes whatever values the group call leaves in them.
                int SorteoAct = 0;
                decimal AcumuladoTotal = 0;
                string xseparador = "";
                foreach (string z_Grupo in LGrupo)
                {
                    xtemp = Lee_LoteriaDelMismoDiaXGrupoLocal(ii_LELoteria,
                                               ii_LEGlobales_01GN,
                                               ii_LEGlobales_19GN,
                                               estacion,
                                               BanEst.consorcio_9002,
                                               z_Grupo,
                                               ii_Fecha_Server,
                                  ref SorteoAct,
                                  ref AcumuladoTotal);
                    // A group whose output is empty after trimming adds neither text nor an entry.
                    xtemp = xtemp.Trim();
                    if (xtemp != "")
                    {
                        ty_ESorteoAcumulado W = new ty_ESorteoAcumulado();
                        W.grupo_9007 = z_Grupo;
                        W.sorteo_9021 = SorteoAct;
                        W.acumulado_act_9008e = AcumuladoTotal;
                        rr_LESorteoAcumulado.Add(W);
                        xtrama = xtrama + xseparador + xtemp;
                        // The separator becomes "$" after the first kept group, so outputs X and Y
                        // give the reply "@00#LDA#X$Y%".
                        xseparador = "$";
                    }
                }

                return "@00#LDA#" + xtrama + "%";

            }
            catch (Exception ex)
            {
                // An exception in any group call discards the text built so far and replies @01,
                // but entries already added to rr_LESorteoAcumulado stay in the list.
                return "@01#LDA#Error " + ex.Message.ToString() + "%";
            }
        }

        /// <summary>
        /// Draw number and jackpot of the group from the cached lottery list, the values that the
        /// LNS command answers to another consortium. False, with both at 0, when the group is
        /// not in the list.
        /// </summary>
        public bool Pasa_NumSorteo(List<ty_ELoteria> ii_LELoteria, string ii_Grupo, out int rr_NumSorteo, out decimal rr_Acumulado)
        {
            // Both outputs are set first because out parameters must be assigned on every return
            // path, including the not-found one.
            rr_NumSorteo = 0;
            rr_Acumulado = 0;
            ty_ELoteria ELoteria = Busca_ELoteriaXGrupo(ii_Grupo, ii_LELoteria);
            if (ELoteria == null)
                return false;

            // The values come from the entry in ii_LELoteria, not from the database, so they are
            // only as current as that list.
            rr_NumSorteo = ELoteria.sorteo_9021;
            rr_Acumulado = ELoteria.acumulado_act_9008e;
            return true;
        }




    }
}
