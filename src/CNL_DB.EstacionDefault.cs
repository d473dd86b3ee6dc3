/*
 * Reads user, station and banking-group settings for the current company through OLE DB
 * stored-procedure calls. It returns them as a single value, a flag, one delimited record or a
 * ty_EEstacion object. The methods share one path: open a connection from MyConnectionString_01,
 * bind positional parameters with the company first, fill a DataTable named through
 * Lee_DTName("DT01"), then read at most the first row. Failures inside the database work are
 * caught and turned into an empty string, false, null or a framed "@01#code#message%" text, so
 * callers must inspect the returned value rather than expect an exception. Lee_Estacion_Default
 * frames its success as "@00#LED#...%".
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        public string Lee_Descr_Usuario(string ii_Usuario)
        {
            Lib_BELRELOR Obj_Lib = new Lib_BELRELOR();
            string ls_cmd;
            // Starts empty, so the catch-all path returns an empty string.
            string rr_descripcion = "";

            DataTable dt_Tabla_Master = new DataTable(Lee_DTName("DT01"));
            long NumRegs;
            try
            {
                // The using block closes and disposes the connection on every exit, including the
                // early returns inside it.
                using (OleDbConnection con01 = new OleDbConnection(MyConnectionString_01))
                {
                    con01.Open();

                    // OLE DB binds '?' placeholders by position, not by the names given to
                    // AddWithValue, so the Add calls below must stay in the procedure's parameter
                    // order: company, system, user.
                    ls_cmd = " exec LUser ?,?,?";

                    OleDbCommand cmdSelect = con01.CreateCommand();
                    cmdSelect.CommandText = ls_cmd;
                    // A null property or argument is sent as an empty string rather than as null.
                    cmdSelect.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmdSelect.Parameters.AddWithValue("@sistema", MySistema ?? "");
                    cmdSelect.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                    OleDbDataAdapter dap;
                    dap = new OleDbDataAdapter();
                    dap.SelectCommand = cmdSelect;
                    // Fill loads every row the procedure returns, but only row 0 is read below.
                    dap.Fill(dt_Tabla_Master);

                    NumRegs = dt_Tabla_Master.Rows.Count;
                    // Zero rows is reported as a framed failure string. This return happens inside
                    // the try, so it is not replaced by the empty-string fallback.
                    if (NumRegs <= 0)
                        return ("@01#LUS#No Pudo Leer Banca Super Agente%");

                    // If descr_0100 is absent from the result, the indexer throws, and the method
                    // returns an empty string through the catch.
                    rr_descripcion = Obj_Lib.Busca_1er_String_Con_Char(dt_Tabla_Master.Rows[0]["descr_0100"].ToString(), '-');



                }
            }
            catch
            {
            }
            // Reached after a successful read or after any caught exception; in the latter case
            // the value is still empty.
            return (rr_descripcion);

        }
        /// <summary>
        /// Answers whether Conf_Reg0121 returns at least one row for the company, system and
        /// station; the row contents are never inspected. Both an empty result and any exception
        /// give false, so false does not separate "no row" from "could not query".
        /// </summary>
        public bool Lee_Estacion_0121(string ii_Estacion)
        {
            Lib_BELRELOR Obj_Lib = new Lib_BELRELOR();
            string ls_cmd;

            DataTable dt_Tabla_Master = new DataTable(Lee_DTName("DT01"));
            long NumRegs;

            try
            {
                using (OleDbConnection con01 = new OleDbConnection(MyConnectionString_01))
                {
                    con01.Open();

                    // Same positional binding as the user lookup: company, system, station.
                    ls_cmd = "exec Conf_Reg0121 ?,?,?";

                    OleDbCommand cmdSelect = con01.CreateCommand();
                    cmdSelect.CommandText = ls_cmd;
                    cmdSelect.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmdSelect.Parameters.AddWithValue("@sistema", MySistema ?? "");
                    cmdSelect.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    OleDbDataAdapter dap;
                    dap = new OleDbDataAdapter();
                    dap.SelectCommand = cmdSelect;
                    dap.Fill(dt_Tabla_Master);

                    NumRegs = dt_Tabla_Master.Rows.Count;
                    if (NumRegs <= 0)
                        return (false);

                }
            }
            catch
            {
                // Connection or query errors collapse into the same false as an empty result.
                return (false);
            }
            return (true);
        }
        public string Lee_GBanca_Estacion(string ii_Estacion)
        {
            Lib_BELRELOR Obj_Lib = new Lib_BELRELOR();
            string ls_cmd;
            string rr_descripcion = "";

            DataTable dt_Tabla_Master = new DataTable(Lee_DTName("DT01"));
            long NumRegs;


            try
            {
                using (OleDbConnection con01 = new OleDbConnection(MyConnectionString_01))
                {
                    con01.Open();

                    // This procedure takes only two positional parameters, company then station;
                    // MySistema is not sent.
                    ls_cmd = " exec LGBanca ?,?";

                    OleDbCommand cmdSelect = con01.CreateCommand();
                    cmdSelect.CommandText = ls_cmd;
                    cmdSelect.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmdSelect.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    OleDbDataAdapter dap;
                    dap = new OleDbDataAdapter();
                    dap.SelectCommand = cmdSelect;
                    dap.Fill(dt_Tabla_Master);

                    NumRegs = dt_Tabla_Master.Rows.Count;
                    if (NumRegs <= 0)
                        return ("@01#LUS#No Pudo Leer Grupo Banca Super Agente%");

                    // A DBNull column converts to an empty string here, which looks the same as
                    // the exception fallback.
                    rr_descripcion = dt_Tabla_Master.Rows[0]["grupo_banca_9003"].ToString();
                }
            }
            catch
            {
            }
            return (rr_descripcion);

        }
        public string Lee_Estacion_Default(string ii_Estacion, int ii_Gbanca, bool ii_Directo, ref string rr_error_esp)
        {
            string rr_data = "";
            string rr_error = "";

            DataTable dt_Tabla_Master = new DataTable(Lee_DTName("DT01"));
            long NumRegs;
            string ls_cmd;

            string rr_data_x = "";

            // This initial value is overwritten from fecha_uticket_9005 before it is ever
            // formatted.
            DateTime lr_fecha_01 = System.DateTime.Now;

            // The station is trimmed once, and the trimmed form feeds both the key and the query
            // parameter, so surrounding spaces in the input change neither.
            string lsc_e = ii_Estacion.ToString().Trim();
            // The expected key is derived before touching the database, from the trimmed station,
            // the group number and the value 12. It is compared with the stored key after the
            // query.
            string ls_newcodigo_key = new Lib_BELRELOR().Genera_NewCodigo(lsc_e, ii_Gbanca, 12);
            // Cleared up front, so a caller reusing the variable only sees text set by this call.
            rr_error_esp = "";

            try
            {
                using (OleDbConnection con01 = new OleDbConnection(MyConnectionString_01))
                {
                    con01.Open();
                    ls_cmd = "exec LEstacionD ?,?";
                    OleDbCommand cmdSelect = con01.CreateCommand();
                    cmdSelect.CommandText = ls_cmd;
                    cmdSelect.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmdSelect.Parameters.AddWithValue("@estacion", lsc_e);
                    OleDbDataAdapter dap;
                    dap = new OleDbDataAdapter();
                    dap.SelectCommand = cmdSelect;
                    dap.Fill(dt_Tabla_Master);

                    NumRegs = dt_Tabla_Master.Rows.Count;
                    // No configuration row gives a framed error in direct mode and a bare empty
                    // string otherwise. rr_error_esp stays empty, so indirect callers cannot tell
                    // this case from an exception by that field.
                    if (NumRegs <= 0)
                        if (ii_Directo)
                            return ("@01#LED#Tiene Problema Al Leer Configuracion Estacion-Default%");
                        else return ("");


                    // The comparison is ordinal and case-sensitive, and only the stored side is
                    // trimmed; a key differing in any character counts as not authenticated.
                    string ls_key_control = dt_Tabla_Master.Rows[0]["key_9005"].ToString().Trim();
                    if (ls_newcodigo_key != ls_key_control)
                        if (ii_Directo)
                            return ("@01#LED#Esta Estacion No Esta Autenticada, Llama a La Central%");
                        else
                        {
                            // Only this path writes rr_error_esp. Its text starts with a comma and
                            // a space, ready to be appended to another message.
                            rr_error_esp = ", No Esta Autenticada";
                            return ("");
                        }



                    // nc fixes both the array size and the number of values emitted. Every slot
                    // from 0 to 99 is assigned below; a slot left null would still serialize, as
                    // an empty field.
                    int nc = 100;
                    string[] lr_tag = new string[nc];

                    string lc_del = "";
                    bool lbb_primero;
                    lbb_primero = true;

                    #region 
                    int i;

                    i = 0;
                    // This replaces the array created above with an identical empty one; no slot
                    // has been written yet, so nothing is lost.
                    lr_tag = new string[nc];
                    // Slot 0 is a constant marker that opens every serialized record.
                    lr_tag[0] = "9005_DF";

                    // Each column is converted to text, upper-cased and trimmed. A DBNull column
                    // becomes an empty field rather than throwing.
                    lr_tag[1] = dt_Tabla_Master.Rows[i]["compania_9005"].ToString().ToUpper().Trim();
                    lr_tag[2] = dt_Tabla_Master.Rows[i]["estacion_9005"].ToString().ToUpper().Trim();
                    lr_tag[3] = dt_Tabla_Master.Rows[i]["descr_9005"].ToString().ToUpper().Trim();
                    // Unlike the text columns, this one is unboxed directly as DateTime. A DBNull
                    // or non-date value throws and sends the method to its catch, which yields the
                    // error or empty result.
                    lr_fecha_01 = (DateTime)dt_Tabla_Master.Rows[i]["fecha_uticket_9005"];
                    // Day first with 24-hour time: day 5, month 3 at 14:07:09 renders as
                    // 05/03/yyyy 14:07:09 with a four-digit year. In a custom format the '/' is
                    // the current culture's date separator.
                    lr_tag[4] = lr_fecha_01.ToString("dd/MM/yyyy HH:mm:ss");


                    // The position of each value is its only label in the output. Inserting,
                    // removing or reordering an entry shifts every later field of the record.
                    lr_tag[5] = dt_Tabla_Master.Rows[i]["banca_9005"].ToString().ToUpper().Trim();
                    lr_tag[6] = dt_Tabla_Master.Rows[i]["sec_hacer_tick_9005"].ToString().ToUpper().Trim();
                    lr_tag[7] = dt_Tabla_Master.Rows[i]["sec_pago_tick_9005"].ToString().ToUpper().Trim();
                    lr_tag[8] = dt_Tabla_Master.Rows[i]["sec_trans_gasto_9005"].ToString().ToUpper().Trim();
                    lr_tag[9] = dt_Tabla_Master.Rows[i]["sec_gana_ticket_9005"].ToString().ToUpper().Trim();
                    lr_tag[10] = dt_Tabla_Master.Rows[i]["sec_depo_ticket_9005"].ToString().ToUpper().Trim();
                    lr_tag[11] = dt_Tabla_Master.Rows[i]["sec_comirifero_9005"].ToString().ToUpper().Trim();
                    lr_tag[12] = dt_Tabla_Master.Rows[i]["sec_comiventa_9005"].ToString().ToUpper().Trim();
                    lr_tag[13] = dt_Tabla_Master.Rows[i]["sec_entre_mensa_9005"].ToString().ToUpper().Trim();
                    lr_tag[14] = dt_Tabla_Master.Rows[i]["cliente_9005"].ToString().ToUpper().Trim();
                    lr_tag[15] = dt_Tabla_Master.Rows[i]["statu_9005"].ToString().ToUpper().Trim();
                    lr_tag[16] = dt_Tabla_Master.Rows[i]["reimpri_ticket_9005"].ToString().ToUpper().Trim();
                    lr_tag[17] = dt_Tabla_Master.Rows[i]["copia_ticket_9005"].ToString().ToUpper().Trim();
                    lr_tag[18] = dt_Tabla_Master.Rows[i]["venta_futura_9005"].ToString().ToUpper().Trim();
                    lr_tag[19] = dt_Tabla_Master.Rows[i]["tipo_venta_qui_9005"].ToString().ToUpper().Trim();
                    lr_tag[20] = dt_Tabla_Master.Rows[i]["activa_qui_9005"].ToString().ToUpper().Trim();
                    lr_tag[21] = dt_Tabla_Master.Rows[i]["activa_pale_9005"].ToString().ToUpper().Trim();
                    lr_tag[22] = dt_Tabla_Master.Rows[i]["activa_tri_9005"].ToString().ToUpper().Trim();
                    lr_tag[23] = dt_Tabla_Master.Rows[i]["activa_td_9005"].ToString().ToUpper().Trim();
                    lr_tag[24] = dt_Tabla_Master.Rows[i]["activa_p3c_9005"].ToString().ToUpper().Trim();
                    lr_tag[25] = dt_Tabla_Master.Rows[i]["activa_p3d_9005"].ToString().ToUpper().Trim();
                    lr_tag[26] = dt_Tabla_Master.Rows[i]["activa_p4c_9005"].ToString().ToUpper().Trim();
                    lr_tag[27] = dt_Tabla_Master.Rows[i]["activa_p4d_9005"].ToString().ToUpper().Trim();
                    lr_tag[28] = dt_Tabla_Master.Rows[i]["activa_comb_9005"].ToString().ToUpper().Trim();
                    lr_tag[29] = dt_Tabla_Master.Rows[i]["activa_pd_9005"].ToString().ToUpper().Trim();
                    lr_tag[30] = dt_Tabla_Master.Rows[i]["activa_L04_9005"].ToString().ToUpper().Trim();
                    lr_tag[31] = dt_Tabla_Master.Rows[i]["activa_L05_9005"].ToString().ToUpper().Trim();
                    lr_tag[32] = dt_Tabla_Master.Rows[i]["activa_L06_9005"].ToString().ToUpper().Trim();
                    lr_tag[33] = dt_Tabla_Master.Rows[i]["activa_L07_9005"].ToString().ToUpper().Trim();
                    lr_tag[34] = dt_Tabla_Master.Rows[i]["activa_L08_9005"].ToString().ToUpper().Trim();
                    lr_tag[35] = dt_Tabla_Master.Rows[i]["activa_s6_9005"].ToString().ToUpper().Trim();
                    lr_tag[36] = dt_Tabla_Master.Rows[i]["activa_cc_9005"].ToString().ToUpper().Trim();
                    lr_tag[37] = dt_Tabla_Master.Rows[i]["activa_jp_9005"].ToString().ToUpper().Trim();
                    lr_tag[38] = dt_Tabla_Master.Rows[i]["activa_q_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[39] = dt_Tabla_Master.Rows[i]["activa_p_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[40] = dt_Tabla_Master.Rows[i]["activa_pd_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[41] = dt_Tabla_Master.Rows[i]["activa_t_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[42] = dt_Tabla_Master.Rows[i]["activa_td_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[43] = dt_Tabla_Master.Rows[i]["activa_b_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[44] = dt_Tabla_Master.Rows[i]["activa_s_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[45] = dt_Tabla_Master.Rows[i]["activa_bm_9005"].ToString().ToUpper().Trim();
                    lr_tag[46] = dt_Tabla_Master.Rows[i]["activa_bc_9005"].ToString().ToUpper().Trim();
                    lr_tag[47] = dt_Tabla_Master.Rows[i]["activa_bi_9005"].ToString().ToUpper().Trim();
                    // Limit columns go out as whatever text their ToString produces, with no fixed
                    // number format applied.
                    lr_tag[48] = dt_Tabla_Master.Rows[i]["cant_max_quini_9005"].ToString().ToUpper().Trim();
                    lr_tag[49] = dt_Tabla_Master.Rows[i]["valor_max_pale_9005"].ToString().ToUpper().Trim();
                    lr_tag[50] = dt_Tabla_Master.Rows[i]["valor_max_tri_9005"].ToString().ToUpper().Trim();
                    lr_tag[51] = dt_Tabla_Master.Rows[i]["valor_max_td_9005"].ToString().ToUpper().Trim();
                    lr_tag[52] = dt_Tabla_Master.Rows[i]["valor_max_p3c_9005"].ToString().ToUpper().Trim();
                    lr_tag[53] = dt_Tabla_Master.Rows[i]["valor_max_p3d_9005"].ToString().ToUpper().Trim();
                    lr_tag[54] = dt_Tabla_Master.Rows[i]["valor_max_p4c_9005"].ToString().ToUpper().Trim();
                    lr_tag[55] = dt_Tabla_Master.Rows[i]["valor_max_p4d_9005"].ToString().ToUpper().Trim();
                    lr_tag[56] = dt_Tabla_Master.Rows[i]["valor_max_comb_9005"].ToString().ToUpper().Trim();
                    lr_tag[57] = dt_Tabla_Master.Rows[i]["valor_max_pd_9005"].ToString().ToUpper().Trim();
                    lr_tag[58] = dt_Tabla_Master.Rows[i]["valor_max_L04_9005"].ToString().ToUpper().Trim();
                    lr_tag[59] = dt_Tabla_Master.Rows[i]["valor_max_L05_9005"].ToString().ToUpper().Trim();
                    lr_tag[60] = dt_Tabla_Master.Rows[i]["valor_max_L06_9005"].ToString().ToUpper().Trim();
                    lr_tag[61] = dt_Tabla_Master.Rows[i]["valor_max_L07_9005"].ToString().ToUpper().Trim();
                    lr_tag[62] = dt_Tabla_Master.Rows[i]["valor_max_L08_9005"].ToString().ToUpper().Trim();
                    lr_tag[63] = dt_Tabla_Master.Rows[i]["valor_max_s6_9005"].ToString().ToUpper().Trim();
                    lr_tag[64] = dt_Tabla_Master.Rows[i]["valor_max_cc_9005"].ToString().ToUpper().Trim();
                    lr_tag[65] = dt_Tabla_Master.Rows[i]["valor_max_jp_9005"].ToString().ToUpper().Trim();
                    lr_tag[66] = dt_Tabla_Master.Rows[i]["valor_max_q_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[67] = dt_Tabla_Master.Rows[i]["valor_max_p_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[68] = dt_Tabla_Master.Rows[i]["valor_max_pd_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[69] = dt_Tabla_Master.Rows[i]["valor_max_t_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[70] = dt_Tabla_Master.Rows[i]["valor_max_td_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[71] = dt_Tabla_Master.Rows[i]["valor_max_b_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[72] = dt_Tabla_Master.Rows[i]["valor_max_s_e_9005"].ToString().ToUpper().Trim();
                    lr_tag[73] = dt_Tabla_Master.Rows[i]["valor_max_bm_9005"].ToString().ToUpper().Trim();
                    lr_tag[74] = dt_Tabla_Master.Rows[i]["valor_max_bc_9005"].ToString().ToUpper().Trim();
                    lr_tag[75] = dt_Tabla_Master.Rows[i]["valor_max_bi_9005"].ToString().ToUpper().Trim();
                    lr_tag[76] = dt_Tabla_Master.Rows[i]["encabezado_01_9005"].ToString().ToUpper().Trim();
                    lr_tag[77] = dt_Tabla_Master.Rows[i]["encabezado_02_9005"].ToString().ToUpper().Trim();
                    lr_tag[78] = dt_Tabla_Master.Rows[i]["encabezado_03_9005"].ToString().ToUpper().Trim();
                    lr_tag[79] = dt_Tabla_Master.Rows[i]["encabezado_04_9005"].ToString().ToUpper().Trim();
                    lr_tag[80] = dt_Tabla_Master.Rows[i]["pie_01_9005"].ToString().ToUpper().Trim();
                    lr_tag[81] = dt_Tabla_Master.Rows[i]["pie_02_9005"].ToString().ToUpper().Trim();
                    lr_tag[82] = dt_Tabla_Master.Rows[i]["pie_03_9005"].ToString().ToUpper().Trim();
                    lr_tag[83] = dt_Tabla_Master.Rows[i]["pie_04_9005"].ToString().ToUpper().Trim();
                    // Slots 84 to 89 read _9003 columns, and slots 90 to 93 and 95 read _0005
                    // columns. LEstacionD must return those alongside the _9005 fields, or the
                    // indexer throws and the method falls to its catch.
                    lr_tag[84] = dt_Tabla_Master.Rows[i]["descr_9003"].ToString().ToUpper().Trim();
                    lr_tag[85] = dt_Tabla_Master.Rows[i]["sec_PUsoBanca_9003"].ToString().ToUpper().Trim();
                    lr_tag[86] = dt_Tabla_Master.Rows[i]["grupo_pre_pago_9003"].ToString().ToUpper().Trim();
                    lr_tag[87] = dt_Tabla_Master.Rows[i]["statu_9003"].ToString().ToUpper().Trim();
                    lr_tag[88] = dt_Tabla_Master.Rows[i]["grupo_c_numero_9003"].ToString().ToUpper().Trim();
                    lr_tag[89] = dt_Tabla_Master.Rows[i]["dia_vence_ticket_9003"].ToString().ToUpper().Trim();
                    lr_tag[90] = dt_Tabla_Master.Rows[i]["aa_descr_0005"].ToString().ToUpper().Trim();
                    lr_tag[91] = dt_Tabla_Master.Rows[i]["aa_tipo_doc_0005"].ToString().ToUpper().Trim();
                    lr_tag[92] = dt_Tabla_Master.Rows[i]["aa_activo_0005"].ToString().ToUpper().Trim();
                    lr_tag[93] = dt_Tabla_Master.Rows[i]["aa_obligatorio_0005"].ToString().ToUpper().Trim();
                    // Slots 94 and 96 are constant zeros rather than column reads, which keeps
                    // every later position stable.
                    lr_tag[94] = "0";
                    lr_tag[95] = dt_Tabla_Master.Rows[i]["bb_tipo_doc_0005"].ToString().ToUpper().Trim();
                    lr_tag[96] = "0";
                    lr_tag[97] = dt_Tabla_Master.Rows[i]["tipo_impresion_9005"].ToString().ToUpper().Trim();
                    lr_tag[98] = dt_Tabla_Master.Rows[i]["min_ec_9005"].ToString().ToUpper().Trim();
                    lr_tag[99] = dt_Tabla_Master.Rows[i]["max_ec_9005"].ToString().ToUpper().Trim();

                    rr_data_x = "";
                    int w;
                    // At w == 0 both branches run and lbb_primero runs last, clearing the
                    // delimiter; every later value is preceded by '|'. For example, tags
                    // "9005_DF", "C1", "E7" start the record as "9005_DF|C1|E7", and 100 values
                    // give 99 separators.
                    for (w = 0; w < nc; w++)
                    {
                        lc_del = "|";
                        if (w == 0)
                        {
                            lc_del = "$";
                        }
                        if (lbb_primero)
                        {
                            lbb_primero = false;
                            lc_del = "";
                        }
                        rr_data_x = rr_data_x + lc_del + lr_tag[w];
                    }
                    // rr_data started empty, so it now holds exactly this one record.
                    rr_data += rr_data_x;

                    #endregion
                    // Direct callers get the record wrapped as "@00#LED#...%"; others get it bare.
                    if (ii_Directo)
                        rr_data = "@00#LED#" + rr_data + "%";


                    return (rr_data);




                }
            }
            catch
            {

            }
            // Reached only after a caught exception, since every path inside the try returns; the
            // result matches the no-row case.
            if (ii_Directo)
                return ("@01#LED#Tiene Problema Al Leer Configuracion Estacion-Default%");
            else return("");
           

        }
        /// <summary>
        /// Runs LEstacion_P2 with company, station and type, and copies the first row's switches,
        /// limits and terminal data into a new ty_EEstacion. Returns null when there is no row or
        /// when any required read fails. A non-null result therefore means every required column
        /// converted.
        /// </summary>
        public ty_EEstacion Lee_Estacion_Work(string ii_Estacion, string ii_Tipo)
        {
            string ls_cmd;

            DataTable dt_Tabla_Master = new DataTable(Lee_DTName("DT01"));
            long NumRegs;
            ty_EEstacion Data2 = new ty_EEstacion();

            string lsc_e = ii_Estacion.ToString().Trim();
            string lsc_tipo = ii_Tipo.ToString().ToUpper().Trim();
            try
            {

                using (OleDbConnection con01 = new OleDbConnection(MyConnectionString_01))
                {
                    con01.Open();

                    // The text carries three positional '?' markers, bound below in the order
                    // company, station, type.
                    ls_cmd = " LEstacion_P2 ?,?,?";


                    OleDbCommand cmdSelect = con01.CreateCommand();
                    cmdSelect.CommandText = ls_cmd;
                    cmdSelect.Parameters.AddWithValue("@compania", MyCompania.ToString());
                    cmdSelect.Parameters.AddWithValue("@estacion", ii_Estacion.ToString());
                    cmdSelect.Parameters.AddWithValue("@tipo", ii_Tipo.ToString());
                    OleDbDataAdapter dap;
                    dap = new OleDbDataAdapter();
                    dap.SelectCommand = cmdSelect;
                    dap.Fill(dt_Tabla_Master);

                    NumRegs = dt_Tabla_Master.Rows.Count;
                    // No row is reported as null, the same value used for errors.
                    if (NumRegs <= 0)
                        return (null);

                    int i;
                    i = 0;

                    // The station stored is the caller's argument exactly as passed, not a value
                    // read from the result.
                    Data2.estacion_9005 = ii_Estacion;
                    // Unboxing casts like this and the (decimal) and (int) ones below require the
                    // column to hold exactly that type. DBNull or another type throws
                    // InvalidCastException, and the outer catch then makes the method return null.
                    Data2.fecha_uticket_9005 = (DateTime)dt_Tabla_Master.Rows[i]["fecha_uticket_9005"];
                    Data2.sec_hacer_tick_9005 = dt_Tabla_Master.Rows[i]["sec_hacer_tick_9005"].ToString().ToUpper().Trim();
                    Data2.activa_qui_9005 = dt_Tabla_Master.Rows[i]["activa_qui_9005"].ToString().ToUpper().Trim();
                    Data2.activa_pale_9005 = dt_Tabla_Master.Rows[i]["activa_pale_9005"].ToString().ToUpper().Trim();
                    Data2.activa_tri_9005 = dt_Tabla_Master.Rows[i]["activa_tri_9005"].ToString().ToUpper().Trim();
                    Data2.activa_td_9005 = dt_Tabla_Master.Rows[i]["activa_td_9005"].ToString().ToUpper().Trim();
                    Data2.activa_p3c_9005 = dt_Tabla_Master.Rows[i]["activa_p3c_9005"].ToString().ToUpper().Trim();
                    Data2.activa_p3d_9005 = dt_Tabla_Master.Rows[i]["activa_p3d_9005"].ToString().ToUpper().Trim();
                    Data2.activa_p4c_9005 = dt_Tabla_Master.Rows[i]["activa_p4c_9005"].ToString().ToUpper().Trim();
                    Data2.activa_p4d_9005 = dt_Tabla_Master.Rows[i]["activa_p4d_9005"].ToString().ToUpper().Trim();
                    Data2.activa_comb_9005 = dt_Tabla_Master.Rows[i]["activa_comb_9005"].ToString().ToUpper().Trim();
                    Data2.activa_pd_9005 = dt_Tabla_Master.Rows[i]["activa_pd_9005"].ToString().ToUpper().Trim();
                    Data2.activa_L04_9005 = dt_Tabla_Master.Rows[i]["activa_L04_9005"].ToString().ToUpper().Trim();
                    Data2.activa_L05_9005 = dt_Tabla_Master.Rows[i]["activa_L05_9005"].ToString().ToUpper().Trim();
                    Data2.activa_L06_9005 = dt_Tabla_Master.Rows[i]["activa_L06_9005"].ToString().ToUpper().Trim();
                    Data2.activa_L07_9005 = dt_Tabla_Master.Rows[i]["activa_L07_9005"].ToString().ToUpper().Trim();
                    Data2.activa_L08_9005 = dt_Tabla_Master.Rows[i]["activa_L08_9005"].ToString().ToUpper().Trim();
                    Data2.activa_s6_9005 = dt_Tabla_Master.Rows[i]["activa_s6_9005"].ToString().ToUpper().Trim();
                    Data2.activa_cc_9005 = dt_Tabla_Master.Rows[i]["activa_cc_9005"].ToString().ToUpper().Trim();
                    Data2.activa_jp_9005 = dt_Tabla_Master.Rows[i]["activa_jp_9005"].ToString().ToUpper().Trim();
                    Data2.activa_q_e_9005 = dt_Tabla_Master.Rows[i]["activa_q_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_p_e_9005 = dt_Tabla_Master.Rows[i]["activa_p_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_pd_e_9005 = dt_Tabla_Master.Rows[i]["activa_pd_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_t_e_9005 = dt_Tabla_Master.Rows[i]["activa_t_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_td_e_9005 = dt_Tabla_Master.Rows[i]["activa_td_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_b_e_9005 = dt_Tabla_Master.Rows[i]["activa_b_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_s_e_9005 = dt_Tabla_Master.Rows[i]["activa_s_e_9005"].ToString().ToUpper().Trim();
                    Data2.activa_bm_9005 = dt_Tabla_Master.Rows[i]["activa_bm_9005"].ToString().ToUpper().Trim();
                    Data2.activa_bc_9005 = dt_Tabla_Master.Rows[i]["activa_bc_9005"].ToString().ToUpper().Trim();
                    Data2.activa_bi_9005 = dt_Tabla_Master.Rows[i]["activa_bi_9005"].ToString().ToUpper().Trim();
                    // Limits are unboxed as decimal rather than converted, so the procedure must
                    // return these columns as decimal.
                    Data2.cant_max_quini_9005 = (decimal)dt_Tabla_Master.Rows[i]["cant_max_quini_9005"];
                    Data2.valor_max_pale_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_pale_9005"];
                    Data2.valor_max_tri_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_tri_9005"];
                    Data2.valor_max_td_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_td_9005"];
                    Data2.valor_max_p3c_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_p3c_9005"];
                    Data2.valor_max_p3d_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_p3d_9005"];
                    Data2.valor_max_p4c_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_p4c_9005"];
                    Data2.valor_max_p4d_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_p4d_9005"];
                    Data2.valor_max_comb_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_comb_9005"];
                    Data2.valor_max_pd_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_pd_9005"];
                    Data2.valor_max_L04_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_L04_9005"];
                    Data2.valor_max_L05_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_L05_9005"];
                    Data2.valor_max_L06_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_L06_9005"];
                    Data2.valor_max_L07_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_L07_9005"];
                    Data2.valor_max_L08_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_L08_9005"];
                    Data2.valor_max_s6_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_s6_9005"];
                    Data2.valor_max_cc_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_cc_9005"];
                    Data2.valor_max_jp_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_jp_9005"];
                    Data2.valor_max_q_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_q_e_9005"];
                    Data2.valor_max_p_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_p_e_9005"];
                    Data2.valor_max_pd_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_pd_e_9005"];
                    Data2.valor_max_t_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_t_e_9005"];
                    Data2.valor_max_td_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_td_e_9005"];
                    Data2.valor_max_b_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_b_e_9005"];
                    Data2.valor_max_s_e_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_s_e_9005"];
                    Data2.valor_max_bm_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_bm_9005"];
                    Data2.valor_max_bc_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_bc_9005"];
                    Data2.valor_max_bi_9005 = (decimal)dt_Tabla_Master.Rows[i]["valor_max_bi_9005"];
                    // The max_ and limit fields that follow are read only by this method, not by
                    // the delimited record of Lee_Estacion_Default. They follow the same strict
                    // decimal unboxing.
                    Data2.max_vt_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_vt_9005"];
                    Data2.max_rt_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_rt_9005"];
                    Data2.max_bt_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_bt_9005"];
                    Data2.max_ps_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_ps_9005"];
                    Data2.max_el_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_el_9005"];
                    Data2.max_ag_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_ag_9005"];
                    Data2.max_cb_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_cb_9005"];
                    Data2.max_va_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_va_9005"];
                    Data2.max_se_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_se_9005"];
                    Data2.min_ec_9005 = (decimal)dt_Tabla_Master.Rows[i]["min_ec_9005"];
                    Data2.max_ec_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_ec_9005"];
                    Data2.max_pt_9005 = (decimal)dt_Tabla_Master.Rows[i]["max_pt_9005"];
                    Data2.limite_cre_9005 = (decimal)dt_Tabla_Master.Rows[i]["limite_cre_9005"];
                    // Licence and local identifiers are text columns, upper-cased and trimmed like
                    // the flags, so DBNull becomes an empty string here.
                    Data2.licencia_num_9005 = dt_Tabla_Master.Rows[i]["licencia_num_9005"].ToString().ToUpper().Trim();
                    Data2.local_id_9005 = dt_Tabla_Master.Rows[i]["local_id_9005"].ToString().ToUpper().Trim();
                    // terminal_id_9005 must come back as a 32-bit integer for this unbox to
                    // succeed.
                    Data2.terminal_id_9005 = (int)dt_Tabla_Master.Rows[i]["terminal_id_9005"];
                    Data2.tipo_terminal_9005 = dt_Tabla_Master.Rows[i]["tipo_terminal_9005"].ToString().ToUpper().Trim();
                    // Defaults are set before the guarded reads, so these totals are zero if those
                    // reads fail.
                    Data2.TVenta_0 = 0;
                    Data2.TVenta_9 = 0;
                    // TVenta_0 and TVenta_9 have their own try blocks, so a missing column, DBNull
                    // or non-decimal value sets that total to 0. Any other field failing instead
                    // discards the whole object.
                    try
                    {
                    Data2.TVenta_0 = (decimal)dt_Tabla_Master.Rows[i]["TVenta_0"];
                    }
                    catch {
                    Data2.TVenta_0 = 0;
                    }
                    try
                    {
                        Data2.TVenta_9 = (decimal)dt_Tabla_Master.Rows[i]["TVenta_9"];
                    }
                    catch (Exception)
                    {
                        Data2.TVenta_9 = 0;
                    }
                    


                    // Returned from inside the using, which still disposes the connection.
                    return (Data2);
                }
            }
            catch (Exception)
            {

            }

            // Reached only after the outer catch; callers get null, the same as for an empty
            // result.
            return (null);
        }
    }
}
