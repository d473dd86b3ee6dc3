/*
 * Reads and updates a lottery group's settings through stored procedures over an OLE DB
 * connection, and builds the text replies the stations receive. Each reader fills a DataTable from
 * one procedure, takes the first row and joins chosen columns with "|" behind a section tag. With
 * the direct flag, the result is wrapped as "@00#code#...%" and failures become
 * "@01#code#message%". Lee_Datos_Grupo_Lot_Aut and its partial variant call several readers in a
 * fixed order and join their sections with "^". The consortium readers either return stored data
 * or forward a frame with encoded credentials to the group's supplier web service and save its
 * reply. The update methods retry while the database reports lock and deadlock, and they either
 * run inside their own transaction or use a command the caller supplies.
 */
using System;
using System.Data;
using Npgsql;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Web;
using System.Security.Cryptography;
using System.Web.Services;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        public string Lee_GruPrePago_E(string ii_Estacion, string ii_Grupo, bool ii_Directo)
        {
            string psQuery = "";
            DataTable dt01 = new DataTable(Lee_DTName("DT01"));
            long cuantos = 0;
            // Default error reply, used for no rows and for read or build failures when ii_Directo
            // is true.
            string msgr = "@01#LGT#No Pudo Leer Cuanto Pago%";
            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_Grupo = ii_Grupo.ToString().Trim();
            string respuesta = "";
            string paso = "";

            // OLE DB binds "?" by position, so the three parameters below must stay in the order
            // company, station, group; their names play no part in matching.
            psQuery = "exec LGPrePago_EGL_E ?,?,?";
            try
            {
                // Returning from inside the using block closes the connection; after a normal exit
                // the rows stay in dt01 for the build step below.
                using (OleDbConnection conD = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conD.Open();
                        OleDbCommand selectCommand = conD.CreateCommand();
                        selectCommand.CommandText = psQuery;
                        selectCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        selectCommand.Parameters.AddWithValue("@Estacion", ii_Estacion);
                        selectCommand.Parameters.AddWithValue("@Grupo", ii_Grupo);
                        OleDbDataAdapter selectAdapter = new OleDbDataAdapter();
                        selectAdapter.SelectCommand = selectCommand;
                        selectAdapter.Fill(dt01);
                        cuantos = dt01.Rows.Count;
                        // An empty result means the procedure found no record for this station and
                        // group.
                        if (cuantos <= 0)
                        {
                            if (ii_Directo) return msgr;
                            return "";
                        }
                    }
                    catch (Exception)
                    {
                        // A failure to open the connection or run the procedure is reported like
                        // an empty result, without the database message.
                        if (ii_Directo) return msgr;
                        return "";
                    }
                }

                try
                {
                    int ll = 13;
                    string[] fieldArray;
                    string Delimitador = "";
                    bool IsFirstField = false;
                    IsFirstField = true;
                    int ii = 0;
                    int jj = 0;

                    fieldArray = new string[ll];

                    // Only the first row is used; a status other than "A" yields "<cliente_9201>
                    // --> No Esta Activo" as the error and no values.
                    if (dt01.Rows[ii]["statu_9008c"].ToString().Trim() != "A")
                    {
                        msgr = "@01#LGT#" + dt01.Rows[ii]["cliente_9201"].ToString().Trim() + " --> No Esta Activo%";
                        if (ii_Directo) return msgr;
                        return "";
                    }
                    // The field order is the reply layout: position 0 is the section tag and
                    // positions 1 to 12 are the values, so inserting or moving a column shifts
                    // every later position.
                    fieldArray[0] = "9008c";
                    fieldArray[1] = dt01.Rows[ii]["paga_quini_1p_9008c"].ToString().Trim();
                    fieldArray[2] = dt01.Rows[ii]["paga_quini_2p_9008c"].ToString().Trim();
                    fieldArray[3] = dt01.Rows[ii]["paga_quini_3p_9008c"].ToString().Trim();
                    fieldArray[4] = dt01.Rows[ii]["paga_pale_12_9008c"].ToString().Trim();
                    fieldArray[5] = dt01.Rows[ii]["paga_pale_13_9008c"].ToString().Trim();
                    fieldArray[6] = dt01.Rows[ii]["paga_pale_23_9008c"].ToString().Trim();
                    fieldArray[7] = dt01.Rows[ii]["paga_pale_1N_9008c"].ToString().Trim();
                    fieldArray[8] = dt01.Rows[ii]["paga_tri_9008c"].ToString().Trim();
                    fieldArray[9] = dt01.Rows[ii]["paga_tri_2do_12_9008c"].ToString().Trim();
                    fieldArray[10] = dt01.Rows[ii]["paga_tri_2do_13_9008c"].ToString().Trim();
                    fieldArray[11] = dt01.Rows[ii]["paga_tri_2do_23_9008c"].ToString().Trim();
                    fieldArray[12] = dt01.Rows[ii]["paga_tri_1N_9008c"].ToString().Trim();

                    paso = "";

                    // The first field gets no separator because IsFirstField is still true at jj
                    // 0, and every later field gets "|"; with ll 13 the result has 12 bars, as in
                    // "9008c|v1|...|v12".
                    for (jj = 0; jj < ll; jj += 1)
                    {
                        Delimitador = "|";
                        if (jj == 0)
                        {
                            Delimitador = "$";
                        }
                        if (IsFirstField == true)
                        {
                            IsFirstField = false;
                            Delimitador = "";
                        }
                        paso = paso + Delimitador + fieldArray[jj];
                    }
                    respuesta = respuesta + paso;
                    // Only the direct reply is framed; the bare section is what
                    // Lee_Datos_Grupo_Lot_Aut places between its "^" separators.
                    if (ii_Directo) respuesta = "@00#LGT#" + respuesta + "%";
                    return respuesta;


                }
                catch
                {
                    // Reached when a named column is missing from the result, so a changed
                    // procedure shows up here as the generic message.
                    if (ii_Directo) return msgr;
                    return "";
                }
            }
            catch (Exception ESS)
            {
                // Any other error returns the exception message, cleaned of the frame's special
                // characters, as an @01 reply even when ii_Directo is false.
                msgr = new Lib_BELRELOR().Borra_Char_Esp(ESS.Message);
                msgr = "@01#LGT#" + msgr.Trim() + "%";
                return msgr;
            }


        }

        /// <summary>
        /// Returns the group's 9008f record from LReg9008f as "9008f" followed by 48 values: grupo,
        /// status and 46 further columns in a fixed order. Replies use the code LAJ, the same code
        /// Lee_Acumu_JackPot uses.
        /// </summary>
        public string Lee_Reg9008f(string ii_Grupo, bool ii_Directo)
        {
            string psQuery = "";
            DataTable dt01 = new DataTable(Lee_DTName("DT01"));
            long cuantos = 0;
            string msgr = "@01#LAJ#No Pudo Leer Acumulado de JackPot%";
            ii_Grupo = ii_Grupo.ToString().Trim();
            string respuesta = "";
            string paso = "";

            // Parameters bind by position: company first, then group.
            psQuery = "exec LReg9008f ?,?";
            try
            {
                using (OleDbConnection conD = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conD.Open();
                        OleDbCommand selectCommand = conD.CreateCommand();
                        selectCommand.CommandText = psQuery;
                        selectCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        selectCommand.Parameters.AddWithValue("@Grupo", ii_Grupo);
                        OleDbDataAdapter selectAdapter = new OleDbDataAdapter();
                        selectAdapter.SelectCommand = selectCommand;
                        selectAdapter.Fill(dt01);
                        cuantos = dt01.Rows.Count;
                        if (cuantos <= 0)
                        {
                            if (ii_Directo) return msgr;
                            return "";
                        }
                    }
                    catch (Exception)
                    {
                        if (ii_Directo) return msgr;
                        return "";
                    }
                }

                try
                {
                    // ll must equal the number of fieldArray entries filled below; a smaller value
                    // would drop the last columns and a larger one would append empty fields.
                    int ll = 49;
                    string[] fieldArray;
                    string Delimitador = "";
                    bool IsFirstField = false;
                    IsFirstField = true;
                    int ii = 0;
                    int jj = 0;

                    fieldArray = new string[ll];

                    // Because inactive records stop here, field 2 (the status) is "A" in every
                    // successful reply.
                    if (dt01.Rows[ii]["statu_9008f"].ToString().Trim() != "A")
                    {
                        msgr = "@01#LAJ#" + dt01.Rows[ii]["cliente_9201"].ToString().Trim() + " --> No Esta Activo%";
                        if (ii_Directo) return msgr;
                        return "";
                    }
                    fieldArray[0] = "9008f";
                    fieldArray[1] = dt01.Rows[ii]["grupo_9008f"].ToString().Trim();
                    fieldArray[2] = dt01.Rows[ii]["statu_9008f"].ToString().Trim();
                    fieldArray[3] = dt01.Rows[ii]["acumulado_ini_9008f"].ToString().Trim();
                    fieldArray[4] = dt01.Rows[ii]["porci_para_acu_qui_9008f"].ToString().Trim();
                    fieldArray[5] = dt01.Rows[ii]["porci_para_acu_pal_9008f"].ToString().Trim();
                    fieldArray[6] = dt01.Rows[ii]["porci_para_acu_tri_9008f"].ToString().Trim();
                    fieldArray[7] = dt01.Rows[ii]["porci_para_acu_td_9008f"].ToString().Trim();
                    fieldArray[8] = dt01.Rows[ii]["porci_para_acu_p3c_9008f"].ToString().Trim();
                    fieldArray[9] = dt01.Rows[ii]["porci_para_acu_p3d_9008f"].ToString().Trim();
                    fieldArray[10] = dt01.Rows[ii]["porci_para_acu_cd_9008f"].ToString().Trim();
                    fieldArray[11] = dt01.Rows[ii]["porci_para_acu_pd_9008f"].ToString().Trim();
                    fieldArray[12] = dt01.Rows[ii]["porci_para_acu_jp_9008f"].ToString().Trim();
                    fieldArray[13] = dt01.Rows[ii]["porci_para_acu_q_e_9008f"].ToString().Trim();
                    fieldArray[14] = dt01.Rows[ii]["porci_para_acu_p_e_9008f"].ToString().Trim();
                    fieldArray[15] = dt01.Rows[ii]["porci_para_acu_pd_e_9008f"].ToString().Trim();
                    fieldArray[16] = dt01.Rows[ii]["porci_para_acu_t_e_9008f"].ToString().Trim();
                    fieldArray[17] = dt01.Rows[ii]["porci_para_acu_td_e_9008f"].ToString().Trim();
                    fieldArray[18] = dt01.Rows[ii]["porci_para_acu_b_e_9008f"].ToString().Trim();
                    fieldArray[19] = dt01.Rows[ii]["porci_para_acu_s_e_9008f"].ToString().Trim();
                    fieldArray[20] = dt01.Rows[ii]["porci_para_acu_bm_9008f"].ToString().Trim();
                    fieldArray[21] = dt01.Rows[ii]["porci_para_acu_bc_9008f"].ToString().Trim();
                    fieldArray[22] = dt01.Rows[ii]["porci_para_acu_bi_9008f"].ToString().Trim();
                    fieldArray[23] = dt01.Rows[ii]["porci_05n_9008f"].ToString().Trim();
                    fieldArray[24] = dt01.Rows[ii]["porci_04n_9008f"].ToString().Trim();
                    fieldArray[25] = dt01.Rows[ii]["porci_03n_9008f"].ToString().Trim();
                    fieldArray[26] = dt01.Rows[ii]["porci_02n_9008f"].ToString().Trim();
                    fieldArray[27] = dt01.Rows[ii]["porci_01n_9008f"].ToString().Trim();
                    fieldArray[28] = dt01.Rows[ii]["acumulado_act_9008f"].ToString().Trim();
                    fieldArray[29] = dt01.Rows[ii]["venta_sorteo_ant_9008f"].ToString().Trim();
                    fieldArray[30] = dt01.Rows[ii]["venta_ant_qui_9008f"].ToString().Trim();
                    fieldArray[31] = dt01.Rows[ii]["venta_ant_pal_9008f"].ToString().Trim();
                    fieldArray[32] = dt01.Rows[ii]["venta_ant_tri_9008f"].ToString().Trim();
                    fieldArray[33] = dt01.Rows[ii]["venta_ant_td_9008f"].ToString().Trim();
                    fieldArray[34] = dt01.Rows[ii]["venta_ant_p3c_9008f"].ToString().Trim();
                    fieldArray[35] = dt01.Rows[ii]["venta_ant_p3d_9008f"].ToString().Trim();
                    fieldArray[36] = dt01.Rows[ii]["venta_ant_cd_9008f"].ToString().Trim();
                    fieldArray[37] = dt01.Rows[ii]["venta_ant_pd_9008f"].ToString().Trim();
                    fieldArray[38] = dt01.Rows[ii]["venta_ant_jp_9008f"].ToString().Trim();
                    fieldArray[39] = dt01.Rows[ii]["venta_ant_q_e_9008f"].ToString().Trim();
                    fieldArray[40] = dt01.Rows[ii]["venta_ant_p_e_9008f"].ToString().Trim();
                    fieldArray[41] = dt01.Rows[ii]["venta_ant_pd_e_9008f"].ToString().Trim();
                    fieldArray[42] = dt01.Rows[ii]["venta_ant_t_e_9008f"].ToString().Trim();
                    fieldArray[43] = dt01.Rows[ii]["venta_ant_td_e_9008f"].ToString().Trim();
                    fieldArray[44] = dt01.Rows[ii]["venta_ant_b_e_9008f"].ToString().Trim();
                    fieldArray[45] = dt01.Rows[ii]["venta_ant_s_e_9008f"].ToString().Trim();
                    fieldArray[46] = dt01.Rows[ii]["venta_ant_bm_9008f"].ToString().Trim();
                    fieldArray[47] = dt01.Rows[ii]["venta_ant_bc_9008f"].ToString().Trim();
                    fieldArray[48] = dt01.Rows[ii]["venta_ant_bi_9008f"].ToString().Trim();

                    paso = "";

                    // Same join as in Lee_GruPrePago_E: "9008f|grupo|A|..." with 48 bars for 49
                    // fields.
                    for (jj = 0; jj < ll; jj += 1)
                    {
                        Delimitador = "|";
                        if (jj == 0)
                        {
                            Delimitador = "$";
                        }
                        if (IsFirstField == true)
                        {
                            IsFirstField = false;
                            Delimitador = "";
                        }
                        paso = paso + Delimitador + fieldArray[jj];
                    }
                    respuesta = respuesta + paso;
                    // false returns the bare section and true returns the framed "@00#LAJ#...%"
                    // reply.
                    if (ii_Directo) respuesta = "@00#LAJ#" + respuesta + "%";
                    return respuesta;


                }
                catch
                {
                    if (ii_Directo) return msgr;
                    return "";
                }
            }
            catch (Exception ESS)
            {
                // Errors outside the inner blocks are returned framed as @01, whatever ii_Directo
                // is.
                msgr = new Lib_BELRELOR().Borra_Char_Esp(ESS.Message);
                msgr = "@01#LAJ#" + msgr.Trim() + "%";
                return msgr;
            }


        }

        /// <summary>
        /// Returns only the acumulado_act_9008f value of the group, read through LReg9008f_Acu, as
        /// "9008f|&lt;amount&gt;", for example "9008f|1500.00". Unlike Lee_Reg9008f, it does not
        /// check the record's status.
        /// </summary>
        public string Lee_Acumu_JackPot(string ii_Grupo, bool ii_Directo)
        {
            string psQuery = "";
            DataTable dt01 = new DataTable(Lee_DTName("DT01"));
            long cuantos = 0;
            string msgr = "@01#LAJ#No Pudo Leer Acumulado de JackPot%";
            ii_Grupo = ii_Grupo.ToString().Trim();
            string respuesta = "";
            string paso = "";

            // Takes the same company and group parameters as LReg9008f, in the same positional
            // order.
            psQuery = "exec LReg9008f_Acu ?,?";
            try
            {
                using (OleDbConnection conD = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        conD.Open();
                        OleDbCommand selectCommand = conD.CreateCommand();
                        selectCommand.CommandText = psQuery;
                        selectCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        selectCommand.Parameters.AddWithValue("@Grupo", ii_Grupo);
                        OleDbDataAdapter selectAdapter = new OleDbDataAdapter();
                        selectAdapter.SelectCommand = selectCommand;
                        selectAdapter.Fill(dt01);
                        cuantos = dt01.Rows.Count;
                        if (cuantos <= 0)
                        {
                            if (ii_Directo) return msgr;
                            return "";
                        }
                    }
                    catch (Exception)
                    {
                        if (ii_Directo) return msgr;
                        return "";
                    }
                }

                try
                {
                    int ll = 2;
                    string[] fieldArray;
                    string Delimitador = "";
                    bool IsFirstField = false;
                    IsFirstField = true;
                    int ii = 0;
                    int jj = 0;

                    fieldArray = new string[ll];

                    // The tag is "9008f", the same as in the full record, so the two replies
                    // differ only in their field count: two here.
                    fieldArray[0] = "9008f";
                    fieldArray[1] = dt01.Rows[ii]["acumulado_act_9008f"].ToString().Trim();
                    paso = "";

                    for (jj = 0; jj < ll; jj += 1)
                    {
                        Delimitador = "|";
                        if (jj == 0)
                        {
                            Delimitador = "$";
                        }
                        if (IsFirstField == true)
                        {
                            IsFirstField = false;
                            Delimitador = "";
                        }
                        paso = paso + Delimitador + fieldArray[jj];
                    }
                    respuesta = respuesta + paso;
                    // With ii_Directo false, the bare "9008f|amount" is returned for the combined
                    // reply.
                    if (ii_Directo) respuesta = "@00#LAJ#" + respuesta + "%";
                    return respuesta;


                }
                catch
                {
                    if (ii_Directo) return msgr;
                    return "";
                }
            }
            catch (Exception ESS)
            {
                // This catch frames the error as @01 even for ii_Directo false, so the combined
                // reply can carry an @01 text inside its jackpot slot.
                msgr = new Lib_BELRELOR().Borra_Char_Esp(ESS.Message);
                msgr = "@01#LAJ#" + msgr.Trim() + "%";
                return msgr;
            }


        }

        public string Lee_Datos_Grupo_Lot_Aut(string ii_Estacion, string ii_Grupo_Lot)
        {
            string respuesta = "";
            string respuesta1 = "";
            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            string errorStr = "";
            try
            {
                // The call order is the slot order in the reply; moving a call changes which slot
                // its section lands in.
                respuesta1 = Lee_Grupo_Lot_TJ003(ii_Grupo_Lot, false);
                respuesta = respuesta1;
                respuesta1 = Lee_Grupo_Lot_TJ005(ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                respuesta1 = Lee_06Ult_Sorteo(ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                respuesta1 = Lee_Acumu_JackPot(ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                respuesta1 = Lee_GruPrePago_E(ii_Estacion, ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                // The outer frame is added once, around all five sections.
                respuesta = "@00#LGA#" + respuesta + "%";
                return respuesta;
            }
            catch
            {
            }
            // Reached only when a call throws; a reader that reports its failure through its
            // return value still ends in an @00 reply.
            errorStr = "@01#LGA#Tiene Problema Al Leer Configuracion General%";
            return errorStr;
        }

        /// <summary>
        /// Takes the same first four sections as Lee_Datos_Grupo_Lot_Aut, but the fifth slot holds
        /// the result of Lee_MSG_Entre_Consorcio instead of the station's paga_* values, and the
        /// reply code is LGAP. ii_Usuario, ii_GBanca and ii_Fecha_Server are used only for that
        /// lookup.
        /// </summary>
        public string Lee_Datos_Grupo_Lot_Aut_Parte(string ii_Usuario, int ii_GBanca, DateTime ii_Fecha_Server, string ii_Estacion, string ii_Grupo_Lot)
        {
            string respuesta = "";
            string respuesta1 = "";
            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            string errorStr = "";
            string paso;
            try
            {
                respuesta1 = Lee_Grupo_Lot_TJ003(ii_Grupo_Lot, false);
                respuesta = respuesta1;
                respuesta1 = Lee_Grupo_Lot_TJ005(ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                respuesta1 = Lee_06Ult_Sorteo(ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                respuesta1 = Lee_Acumu_JackPot(ii_Grupo_Lot, false);
                respuesta = respuesta + "^" + respuesta1;
                paso = Lee_MSG_Entre_Consorcio(ii_Usuario, ii_Estacion, ii_Fecha_Server, ii_GBanca);
                // "MSG|" tags the last slot so it can be told apart from the 9008c section that
                // Lee_Datos_Grupo_Lot_Aut sends in the same position.
                respuesta = respuesta + "^MSG|" + paso;
                respuesta = "@00#LGAP#" + respuesta + "%";
                return respuesta;
            }
            catch
            {
            }
            // The error reply keeps the code LGA, not LGAP.
            errorStr = "@01#LGA#Tiene Problema Al Leer Configuracion General%";
            return errorStr;
        }
        public string Lee_Datos_Grupo_Lot_Aut_OConsorcio(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, ty_EGlobales_01GN ii_EGlobales_01GN)
        {
            Lib_BELRELOR oo_Lib_BELRELOR = new Lib_BELRELOR();
            DateTime l_Fecha = ii_Fecha;
            string fecha_0 = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string fecha_0a = fecha_0;
            string psUsuario = ii_EEntrada.Usuario;
            string psEstacion = ii_EEntrada.Estacion;
            string lsRespuesta = "";
            string psData = ii_EEntrada.Data.ToString().Trim();
            // The data must be "grupo" or "grupo|gbanca"; more than one bar rejects the frame.
            string[] psArray = psData.Split('|');
            int ppLong01 = psArray.Length;
            if (ppLong01 != 1 && ppLong01 != 2)
            {
                lsRespuesta = "@01#" + ii_EEntrada.Tipo + " #La Trama No Esta Completa%";
                return lsRespuesta;
            }
            string psGrupoLot = psArray[0].ToString().Trim();
            int pwGBanca = 0;
            // When a second field is present, it must be a whole number for int.Parse to succeed.
            if (ppLong01 > 1) pwGBanca = int.Parse(psArray[1].ToString().Trim());
            string serialConsultado = ii_EEntrada.Serial;
            // Non-Alpha stations are answered from the locally stored copy, without calling the
            // supplier.
            bool respuestaAlfa = Lee_If_Alpha(psEstacion);
            if (!respuestaAlfa)// la punto de venta no es Alfa
            {
                string msg_00 = Lee_Datos_Del_Alpha_01(ii_Fecha, psGrupoLot, ii_EEntrada.Tipo);
                return msg_00;
            }
            // The request needs the consortium, the supplier URL and the supplier station from the
            // globals; if any one of them is empty, the method stops before anything is sent.
            if (ii_EGlobales_01GN.consorcio_a_01GN == "")
                return "@01#" + ii_EEntrada.Tipo + " #No Pudo Leer Consorcio%";
            if (ii_EGlobales_01GN.aprobar_p_url_01GN == "")
                return "@01#" + ii_EEntrada.Tipo + " #No Encontro La Ruta Del Suplidor De Esta Loteria%";
            if (ii_EGlobales_01GN.estacion_a_01GN == "")
                return "@01#" + ii_EEntrada.Tipo + "#No Encontro La Estacion Del Suplidor De Esta Loteria%";
            // The key is the text after the first "." of Fecha_C, which the local variant builds
            // as yyMMdd.HHmmss; Fecha_C needs a "." for arrayF[1] to exist.
            string[] arrayF = ii_EEntrada.Fecha_C.Split('.');//    // Se Captura El Timpo Del Server (solo hora)
            string hora_Ok = arrayF[1];
            // The stored password is decoded with its stored key, then the user and the password
            // are each re-encoded with hora_Ok. The same Fecha_C travels in the frame, so the key
            // can be read back from it.
            string passA = oo_Lib_BELRELOR.Decodifica_Esp_P(ii_EGlobales_01GN.password_a_01GN, ii_EGlobales_01GN.key_a_01GN);
            string uuk_0 = oo_Lib_BELRELOR.Codifica_PWD_P(ii_EGlobales_01GN.usuario_a_01GN, hora_Ok);
            string ppk_0 = oo_Lib_BELRELOR.Codifica_PWD_P(passA, hora_Ok);
            string data_0 = psGrupoLot + "|" + ii_EGlobales_01GN.gbanca_a_01GN.ToString();// Este es el Grupo de la loteria del consirocio con su gbanca
            // The frame is
            // "@cmd#tipo#serial#user#password#Fecha_C#compania#estacion#grupo|gbanca%". It carries
            // the station's own command, serial and date, but the supplier station and the gbanca
            // from the globals.
            string msg_za = ii_EEntrada.cmd + "#" + ii_EEntrada.Tipo + "#" + ii_EEntrada.Serial + "#" + uuk_0 + "#" + ppk_0 + "#" +
                ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + ii_EGlobales_01GN.estacion_a_01GN + "#" + data_0;
            msg_za = "@" + msg_za + "%";
            string msg_0 = new CNL_WS().Ejecuta_WS_CMD(ii_EGlobales_01GN.aprobar_p_url_01GN, msg_za, serialConsultado, ii_EEntrada.Tipo);
            string msgr = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer En El Suplidor De Loteria%";

            try
            {
                // A reply shorter than three characters makes Substring throw, and the catch turns
                // that into an @01 reply with the exception text.
                if (msg_0.Substring(0, 3) == "@01")
                {
                    return msg_0;
                }
                // A reply starting with "EE" is returned wrapped as an @01 reply and is not saved.
                if (msg_0.Substring(0, 2) == "EE")
                {
                    msgr = "@01#" + ii_EEntrada.Tipo + "#" + msg_0 + "%";
                    return msgr;
                }
                // Replies starting with @01 or EE never reach this save, so they leave the stored
                // copy as it was.
                string aw0 = Graba_Datos_Del_Alpha_01(psGrupoLot, ii_EEntrada.Tipo, msg_0);
                // The save result replaces the reply only when it is longer than three characters
                // and does not start with @00; otherwise the supplier's reply is the answer.
                if (aw0.Length > 3 && aw0.Substring(0, 3) != "@00")
                { msg_0 = aw0; }
                return msg_0;
            }
            catch (Exception eex)
            {
                // The exception text is cleaned of frame characters so it can sit inside the @01
                // frame.
                lsRespuesta = new Lib_BELRELOR().Borra_Char_Esp(eex.Message);
                lsRespuesta = "@01#" + ii_EEntrada.Tipo + "#" + lsRespuesta.Trim() + "%";
                return lsRespuesta;
            }
        }

        public string Lee_Datos_Grupo_Lot_Aut_OConsorcio_Local(string ii_MyDB, DateTime ii_Fecha, string ii_Estacion, int ii_GBanca, string ii_GrupoLot, string ii_CMD, string ii_Tipo, long ii_Sorteo)
        {
            Lib_BELRELOR oo_Lib_BELRELOR = new Lib_BELRELOR();
            DateTime l_Fecha = ii_Fecha;
            string fecha_0 = l_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string fecha_0a = fecha_0;
            string lsRespuesta = "";
            string psGrupoLot = ii_GrupoLot.ToString().Trim();
            int pwGBanca = ii_GBanca;
            // The serial joins gbanca, station and yyMMddHHmmss; for example, gbanca 12 and
            // station "7301" at 2024-03-15 10:20:30 give "127301240315102030".
            string serialConsultado = ii_GBanca.ToString().Trim() + ii_Estacion.Trim() + l_Fecha.ToString("yyMMddHHmmss");
            // Lee_01GN_XGrupoLot_odb_pg supplies the consortium, the supplier URL and station, the
            // user, and the stored password with its key for this group.
            ty_EGlobales_01GN aw1 = Lee_01GN_XGrupoLot_odb_pg(ii_GrupoLot, ii_MyDB);
            if (aw1.consorcio_a_01GN == "") return "No Pudo Leer Consorcio";
            if (aw1.aprobar_p_url_01GN == "") return "No Encontro La Ruta Del Suplidor De Esta Loteria";
            if (aw1.estacion_a_01GN == "")
                return "No Encontro La Estacion Del Suplidor De Esta Loteria";
            // The key is the HHmmss of ii_Fecha, and the frame date is written as yyMMdd.HHmmss,
            // so the part after "." equals this key, the same split the station variant applies to
            // Fecha_C.
            string hora_B = l_Fecha.ToString("HHmmss");
            string passA = oo_Lib_BELRELOR.Decodifica_Esp_P(aw1.password_a_01GN, aw1.key_a_01GN);
            string uuk_0 = oo_Lib_BELRELOR.Codifica_PWD_P(aw1.usuario_a_01GN, hora_B);
            string ppk_0 = oo_Lib_BELRELOR.Codifica_PWD_P(passA, hora_B);
            string data_0 = psGrupoLot + "|" + aw1.gbanca_a_01GN.ToString();// Este es el Grupo de la loteria del consirocio con su gbanca
            // The layout is the same as in the station variant, with the company taken from
            // CNL_DB.MyCompania.
            string msg_za = ii_CMD + "#" + ii_Tipo + "#" + serialConsultado + "#" + uuk_0 + "#" + ppk_0 + "#" +
                l_Fecha.ToString("yyMMdd.HHmmss") + "#" + CNL_DB.MyCompania + "#" + aw1.estacion_a_01GN + "#" + data_0;
            msg_za = "@" + msg_za + "%";
            string msg_0 = new CNL_WS().Ejecuta_WS_CMD(aw1.aprobar_p_url_01GN, msg_za, serialConsultado, ii_Tipo);
            string msgr = "No Pudo Leer En El Suplidor De Loteria";
            try
            {
                if (msg_0.Substring(0, 3) == "@01")
                {
                    return msg_0;
                }
                if (msg_0.Substring(0, 2) == "EE")
                {
                    msgr = msg_0;
                    return msg_0;
                }
                // Besides @01 and EE, any reply that does not start with @00 is returned unsaved.
                if (msg_0.Substring(0, 3) != "@00") return msg_0;
                // This is the locally stored copy, read before the new reply replaces it.
                string lsDatosDelAlpha = Lee_Datos_Del_Alpha_01(ii_Fecha, psGrupoLot, ii_Tipo);
                if (lsDatosDelAlpha != "")
                {
                    ty_NumCalFrio aw1_0 = new ty_NumCalFrio();
                    long lSorteo = 0;
                    List<ty_U06Sorteo> lw_Ganadores = new List<ty_U06Sorteo>();
                    decimal ld_VendidoTaquilla = 0;
                    ty_Pago aw_Pago = new ty_Pago();
                    // Pasa_TJ007 parses the stored copy; only lSorteo is used here, and the other
                    // ref results are discarded.
                    Pasa_TJ007(aa_MyDB, lsDatosDelAlpha, ref aw1_0, ref lSorteo, ref lw_Ganadores, ref ld_VendidoTaquilla, ref aw_Pago, ii_Tipo);
                    // If the stored copy already holds draw ii_Sorteo, the save is skipped and
                    // this message is returned instead of the supplier's reply.
                    if (lSorteo == ii_Sorteo)
                    {
                        return "Es El Mismo Consorcio";
                    }
                }
                // The save works as in the station variant; a save result that is longer than
                // three characters and not @00 becomes the answer.
                string aw0 = Graba_Datos_Del_Alpha_01(psGrupoLot, ii_Tipo, msg_0);
                if (aw0.Length > 3 && aw0.Substring(0, 3) != "@00")
                { msg_0 = aw0; }
                return msg_0;
            }
            catch (Exception eex)
            {
                // Returns the cleaned exception text unframed, matching the other plain-text
                // errors of this method.
                lsRespuesta = new Lib_BELRELOR().Borra_Char_Esp(eex.Message);
                return lsRespuesta.Trim();
            }
        }

        /// <summary>
        /// Returns the group with its date and draw number from the first row of BNumSorteoAnte.
        /// Returns null when there is no row, when the procedure fails for a reason other than lock
        /// and deadlock, or when a value cannot be read.
        /// </summary>
        public ty_EFechaSorteoAnte Lee_FechaSorteoAnte(string ii_Grupo_Lot)
        {
            ty_EFechaSorteoAnte salida = new ty_EFechaSorteoAnte();
            DataTable r_Flujo1 = new DataTable(Lee_DTName("DT01"));
            long wn_R_Cuantos1 = 0;
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            string sSql1 = " BNumSorteoAnte ?,?";
            try
            {
                using (OleDbConnection MyCO_dbConnection1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCO_dbConnection1.Open();
                    OleDbCommand dbCommand = MyCO_dbConnection1.CreateCommand();
                    dbCommand.CommandText = sSql1;
                    dbCommand.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                    dbCommand.Parameters.AddWithValue("@Grupo", ii_Grupo_Lot);
                    OleDbDataAdapter dataAdapter1 = new OleDbDataAdapter();
                    dataAdapter1.SelectCommand = dbCommand;
                    Lib_BELRELOR oLib = new Lib_BELRELOR();
                    bool OBJBandera11 = false;
                    int Intentos = 0;

                    // The loop repeats Fill with no pause until it succeeds or gives up.
                    do
                    {
                        try
                        {
                            dataAdapter1.Fill(r_Flujo1);
                            OBJBandera11 = true;
                        }
                        catch (Exception wwe)
                        {
                            string sentencia1 = wwe.Message;
                            string[] busqueda1 = { sentencia1, SLock, SDeadLock };
                            // A retry happens only when the message contains both SLock and
                            // SDeadLock, case ignored. Intentos counts retries, so after the
                            // failures at Intentos 0 to 50, the 52nd failed attempt returns null.
                            if (Intentos > 50 || oLib.busca_combinacion_string_and(busqueda1) == false) return null;
                            Intentos++;
                        }
                    } while (OBJBandera11 == false);

                    wn_R_Cuantos1 = r_Flujo1.Rows.Count;
                    // No row means BNumSorteoAnte returned nothing for this group.
                    if (wn_R_Cuantos1 <= 0)
                    {
                        return null;
                    }
                    int l = 0;
                    salida.grupo_9007 = ii_Grupo_Lot;
                    // A null date makes this cast throw, and the outer catch then returns null.
                    salida.fecha_9021 = (DateTime)r_Flujo1.Rows[l]["fecha_9021"];
                    salida.sorteo_9021 = int.Parse(r_Flujo1.Rows[l]["sorteo_9021"].ToString());
                    return salida;
                }
            }
            catch (Exception)
            {
            }
            // Reached from the outer catch, for example when the connection cannot be opened.
            return null;
        }

        /// <summary>
        /// Updates the group's 9007k record on the caller's command, so it runs on the caller's
        /// connection and in any transaction already attached to it; nothing is committed or rolled
        /// back here. Returns true when at least one row changed.
        /// </summary>
        public bool Grupo_Lot_Update_BT(ref OleDbCommand rr_DbCommand, string ii_Grupo_Lot, int ii_NSorteo, string ii_Activa, ref bool rr_Error, ref string rr_MSG)
        {
            rr_Error = false;
            rr_MSG = "";
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            // Activa counts only as "X" in either case; every other value, including blank, sends
            // "".
            ii_Activa = ii_Activa.ToString().ToUpper().Trim();
            string sSql1 = "";
            string psActiva = "";
            if (ii_Activa == "X") psActiva = "X";
            // A draw number of zero or less calls U9007k_A without @NSorteo, and a positive one
            // calls U9007k with it, so the parameter count matches the procedure chosen.
            if (ii_NSorteo <= 0)
            {
                sSql1 = "U9007k_A ?,?,?";
            }
            else
            {
                sSql1 = "U9007k ?,?,?,?";
            }
            try
            {
                rr_DbCommand.CommandText = sSql1;
                // The caller's command may carry parameters from earlier use; clearing them keeps
                // the positional "?" binding aligned.
                rr_DbCommand.Parameters.Clear();
                rr_DbCommand.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                rr_DbCommand.Parameters.AddWithValue("@Grupo", ii_Grupo_Lot);
                // Parameters bind by position: company, group, draw (only for U9007k), then
                // activa.
                if (ii_NSorteo > 0) rr_DbCommand.Parameters.AddWithValue("@NSorteo", ii_NSorteo);
                rr_DbCommand.Parameters.AddWithValue("@Activa", psActiva);
                long wn_R_ID1 = rr_DbCommand.ExecuteNonQuery();
                if (wn_R_ID1 > 0)
                {
                    return true;
                }
            }
            catch (Exception et)
            {
                // rr_Error is true only when the procedure throws; a run that changes no row
                // returns false with rr_Error still false and the message set below.
                rr_Error = true;
                rr_MSG = "No Pudo Actualizar 9007K, " + et.Message;
                return false;
            }
            rr_MSG = "No Pudo Actualizar 9007K";
            return false;
        }

        /// <summary>
        /// Does the same update as Grupo_Lot_Update_BT, but on its own connection and transaction,
        /// retrying while the database reports lock and deadlock. It commits only when a row
        /// changed and rolls back otherwise. rr_Error is reset and not set again, so callers read
        /// failure from the return value and rr_MSG.
        /// </summary>
        public bool Grupo_Lot_Update(string ii_Grupo_Lot, int ii_NSorteo, string ii_Activa, ref bool rr_Error, ref string rr_MSG)
        {
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            rr_Error = false;
            rr_MSG = "";
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            ii_Activa = ii_Activa.ToString().ToUpper().Trim();
            string sSql1 = "";
            string psActiva = "";
            if (ii_Activa == "X") psActiva = "X";
            if (ii_NSorteo <= 0)
            {
                sSql1 = "U9007k_A ?,?,?";
            }
            else
            {
                sSql1 = "U9007k ?,?,?,?";
            }
            try
            {
                using (OleDbConnection MyCO_dbConnection1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCO_dbConnection1.Open();
                    OleDbTransaction myTrans;
                    // While a transaction is open on the connection, OLE DB requires each
                    // command's Transaction to be set before it runs, as done two lines below.
                    myTrans = MyCO_dbConnection1.BeginTransaction();
                    OleDbCommand cmdO = MyCO_dbConnection1.CreateCommand();
                    cmdO.Transaction = myTrans;
                    cmdO.CommandText = sSql1;
                    cmdO.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                    cmdO.Parameters.AddWithValue("@Grupo", ii_Grupo_Lot);
                    if (ii_NSorteo > 0) cmdO.Parameters.AddWithValue("@NSorteo", ii_NSorteo);
                    cmdO.Parameters.AddWithValue("@Activa", psActiva);
                    bool OBJBandera11 = false;
                    int Intentos = 0;
                    long wn_R_ID1 = 0;
                    // The retry rule is the same as in Lee_FechaSorteoAnte: at most 52 runs with
                    // no pause, and retries only for lock and deadlock errors.
                    do
                    {
                        try
                        {
                            wn_R_ID1 = cmdO.ExecuteNonQuery();
                            OBJBandera11 = true;
                        }
                        catch (Exception wwe)
                        {
                            string sentencia1 = wwe.Message;
                            string[] busqueda1 = { sentencia1, SLock, SDeadLock };
                            // Giving up rolls back first; a failing rollback is ignored so the
                            // original error still reaches rr_MSG.
                            if (Intentos > 50 || oLib.busca_combinacion_string_and(busqueda1) == false)
                            {
                                try
                                {
                                    myTrans.Rollback();
                                }
                                catch (Exception) { }
                                OBJBandera11 = false;
                                rr_MSG = "No Pudo Actualizar 9007K, " + wwe.Message;
                                return false;
                            }
                            Intentos++;
                        }
                    } while (OBJBandera11 == false);

                    // Zero affected rows counts as failure, so the work is rolled back.
                    if (wn_R_ID1 <= 0)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception) { }
                        rr_MSG = "No Pudo Actualizar 9007K";
                        return false;
                    }
                    // Commit happens only after a positive row count; an exception here reaches
                    // the outer catch, which sets rr_MSG and returns false.
                    myTrans.Commit();
                    OBJBandera11 = true;
                    return true;
                }
            }
            catch (Exception et)
            {
                rr_MSG = "No Pudo Actualizar 9007K, " + et.Message;
                return false;
            }
        }

        /// <summary>
        /// Stores the group's next date: UTJ005 updates the existing row and, when none changed,
        /// ITJ005 is run with the same parameters. Returns true when either changed a row; no
        /// transaction is used.
        /// </summary>
        public bool Proxima_Fecha_Update(string ii_Grupo_Lot, DateTime ii_Fecha_Proxima, ref string rr_MSG)
        {
            rr_MSG = "";
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            string sSql1 = "";
            try
            {
                using (OleDbConnection MyCO_dbConnection1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCO_dbConnection1.Open();
                    OleDbCommand cmdO = MyCO_dbConnection1.CreateCommand();
                    sSql1 = "exec UTJ005 ?,?,?";
                    cmdO.CommandText = sSql1;
                    cmdO.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                    cmdO.Parameters.AddWithValue("@Grupo", ii_Grupo_Lot);
                    // The date goes as text in the fixed form "yyyy/MM/dd HH:mm:ss".
                    cmdO.Parameters.AddWithValue("@Fecha", ii_Fecha_Proxima.ToString("yyyy/MM/dd HH:mm:ss"));
                    long wn_R_ID1 = cmdO.ExecuteNonQuery();
                    // The command keeps its three parameters, so only the procedure name changes
                    // for the second run.
                    if (wn_R_ID1 < 1)
                    {
                        sSql1 = "exec ITJ005 ?,?,?";
                        cmdO.CommandText = sSql1;
                        wn_R_ID1 = cmdO.ExecuteNonQuery();
                    }
                    // For example, when UTJ005 finds no row and ITJ005 adds one, wn_R_ID1 is 1 and
                    // the call returns true.
                    if (wn_R_ID1 > 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception et)
            {
                rr_MSG = "No Pudo Actualizar 9007K, " + et.Message;
                return false;
            }
            rr_MSG = "No Pudo Actualizar 9007K";
            return false;
        }

        /// <summary>
        /// Reads the group's 9007k record through L9007k_A, puts n_sorteo and fecha from the first
        /// row in the ref arguments, and returns true.
        /// </summary>
        public bool Grupo_Lot_Activo(string ii_Grupo_Lot, ref int rr_NSorteo, ref DateTime rr_Fecha)
        {
            // Set first, so a false return before the row is read leaves -1 and 1900-01-01.
            rr_NSorteo = -1;
            rr_Fecha = new DateTime(1900, 1, 1);
            DataTable r_Flujo1 = new DataTable(Lee_DTName("DT01"));
            long wn_R_Cuantos1 = 0;
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            string sSql1 = "L9007k_A ?,?";
            try
            {
                using (OleDbConnection MyCO_dbConnection1 = new OleDbConnection(MyConnectionString_01))
                {
                    MyCO_dbConnection1.Open();
                    OleDbCommand dbCommand = MyCO_dbConnection1.CreateCommand();
                    dbCommand.CommandText = sSql1;
                    dbCommand.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                    dbCommand.Parameters.AddWithValue("@Grupo", ii_Grupo_Lot);
                    OleDbDataAdapter dataAdapter1 = new OleDbDataAdapter();
                    dataAdapter1.SelectCommand = dbCommand;
                    Lib_BELRELOR oLib = new Lib_BELRELOR();
                    bool OBJBandera11 = false;
                    int Intentos = 0;
                    // Lock and deadlock retry as in Lee_FechaSorteoAnte; a non-matching error or
                    // the 52nd failure returns false.
                    do
                    {
                        try
                        {
                            dataAdapter1.Fill(r_Flujo1);
                            OBJBandera11 = true;
                        }
                        catch (Exception wwe)
                        {
                            string sentencia1 = wwe.Message;
                            string[] busqueda1 = { sentencia1, SLock, SDeadLock };
                            if (Intentos > 50 || oLib.busca_combinacion_string_and(busqueda1) == false) return false;
                            Intentos++;
                        }
                    } while (OBJBandera11 == false);
                    wn_R_Cuantos1 = r_Flujo1.Rows.Count;
                    if (wn_R_Cuantos1 <= 0)
                    {
                        return false;
                    }
                    int l = 0;
                    // A number that is not an integer or a null date throws here and makes the
                    // result false.
                    rr_NSorteo = int.Parse(r_Flujo1.Rows[l]["n_sorteo_9007k"].ToString());
                    rr_Fecha = (DateTime)r_Flujo1.Rows[l]["fecha_9007k"];
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Does the same read as Grupo_Lot_Activo, but on the caller's command and connection and
        /// without retries, so a lock error returns false at once.
        /// </summary>
        public bool Grupo_Lot_Activo_Open(OleDbCommand ii_MyO_DbCommand,string ii_Grupo_Lot, ref int rr_NSorteo, ref DateTime rr_Fecha)
        {
            // Only rr_NSorteo is reset; rr_Fecha keeps the caller's value when the result is false
            // before the row is read.
            rr_NSorteo = -1;
            DataTable r_Flujo1 = new DataTable(Lee_DTName("DT01"));
            long wn_R_Cuantos1 = 0;
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            string sSql1 = "L9007k_A ?,?";
            try
            {
                ii_MyO_DbCommand.CommandText = sSql1;
                // Clearing removes parameters left by earlier use of the shared command before the
                // two for L9007k_A are added in positional order.
                ii_MyO_DbCommand.Parameters.Clear();
                ii_MyO_DbCommand.Parameters.AddWithValue("@Compania", CNL_DB.MyCompania ?? "");
                ii_MyO_DbCommand.Parameters.AddWithValue("@Grupo", ii_Grupo_Lot);
                OleDbDataAdapter dataAdapter1 = new OleDbDataAdapter();
                dataAdapter1.SelectCommand = ii_MyO_DbCommand;
                // Fill runs on the caller's connection, which must already be open, and leaves it
                // open after reading.
                dataAdapter1.Fill(r_Flujo1);
                wn_R_Cuantos1 = r_Flujo1.Rows.Count;
                if (wn_R_Cuantos1 <= 0)
                {
                    return false;
                }
                int l = 0;
                rr_NSorteo = int.Parse(r_Flujo1.Rows[l]["n_sorteo_9007k"].ToString());
                rr_Fecha = (DateTime)r_Flujo1.Rows[l]["fecha_9007k"];
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
