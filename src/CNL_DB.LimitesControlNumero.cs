/*
 * Reads lottery setup, ticket, station, number-limit and expense data from an OLE DB database. It
 * maps the rows into typed objects, lists or delimited strings, and also runs one delete inside a
 * transaction. Each database method opens its own connection from MyConnectionString_01 in a using
 * block and builds a command whose ? placeholders are bound in order through Agrega_Param_DB. It
 * then fills a DataTable through an OleDbDataAdapter and reads values by column name, or by
 * position for the expense total. Most calls pass the MyCompania value as their first parameter.
 * Exceptions raised while querying are caught in the method and turned into a return value (null,
 * an empty string, false, -1 or an exception message) instead of being thrown to the caller.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.OleDb;
using TELVADEX;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Appends one positional parameter. OLE DB binds ? placeholders in the order parameters
        /// are added, not by name, so each caller must add values in exactly the order the ? marks
        /// appear in its command text. A null value becomes an empty string, so the provider always
        /// receives a string and never a null. Every argument in this class therefore reaches the
        /// database as text, including the dates the callers format themselves.
        /// </summary>
        private static void Agrega_Param_DB(OleDbCommand ii_cmd, string ii_valor)
        {
            ii_cmd.Parameters.AddWithValue("?", ii_valor ?? "");
        }

        /// <summary>
        /// Returns the first active lottery of a group that plays on the given date's weekday, or
        /// null when nothing matches or any step fails. The query joins reg9007 to reg9007b on
        /// company and group and requires status 'A' in both. It accepts a row either when
        /// dia_semana_9007 equals the weekday number or when the matching per-day flag column holds
        /// 'X'.
        /// </summary>
        public ty_ELoteria Lee_Loteria_Del_Dia_xGrupo_1ra(DateTime ii_FechaJuego, string ii_grupo)
        {
            string ls_tmp = "";
            string ls_DT = Lee_DTName("");
            DataTable ldt_DT = new DataTable("DT01" + ls_DT);

            TELVADEX.ty_ELoteria ltyE_9007 = new TELVADEX.ty_ELoteria();
            String ls_dia = "";
            // DayOfWeek counts Sunday as 0, so adding 1 gives 1 for Sunday through 7 for Saturday.
            // For a Wednesday, 3 + 1 yields "4". The same string feeds both the switch and the
            // dia_semana_9007 comparison in the query.
            String ls_dia_semana_9007 = ((int)(ii_FechaJuego.DayOfWeek + 1)).ToString();

            // DayOfWeek always lies in 0..6, so one of the seven cases always matches and ls_dia
            // is always set, which keeps the closing "or ... )" clause of the query well formed.
            switch (ls_dia_semana_9007)
            {
                case "1":
                    ls_dia = " dia_domi_9007='X' ";
                    break;

                case "2":
                    ls_dia = " dia_lune_9007='X' ";
                    break;

                case "3":
                    ls_dia = " dia_mart_9007='X' ";
                    break;

                // Example: the Wednesday value "4" selects dia_mier_9007, so the filter becomes
                // dia_semana_9007 = '4' or dia_mier_9007='X'.
                case "4":
                    ls_dia = " dia_mier_9007='X' ";
                    break;

                case "5":
                    ls_dia = " dia_juev_9007='X' ";
                    break;

                case "6":
                    ls_dia = " dia_vier_9007='X' ";
                    break;

                case "7":
                    ls_dia = " dia_saba_9007='X' ";
                    break;
            }

            try
            {
                // The using block closes the connection on every exit, including the return from
                // inside it and any thrown exception.
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    Cnn_1.Open();
                    // The group is matched with LIKE, so any % or _ inside ii_grupo acts as a
                    // wildcard. TOP 1 keeps a single row, and only row 0 is read below.
                    ls_tmp = " select top 1 reg9007.*, reg9007b.* from reg9007, reg9007b " +
                            " where compania_9007 = compania_9007b and " +
                            " grupo_9007 = grupo_9007b and " +
                            " compania_9007 = ? and " +
                            " grupo_9007 like ? and " +
                            " statu_9007 = 'A' and " +
                            " statu_9007b = 'A' and" +
                            " ( dia_semana_9007 = '" + ls_dia_semana_9007 + "' or " + ls_dia + ")";

                    OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                    Cm_1.CommandText = ls_tmp;
                    // Company binds to the first ? and group to the second. The weekday parts are
                    // already written into the text, so only two parameters are added.
                    Agrega_Param_DB(Cm_1, MyCompania);
                    Agrega_Param_DB(Cm_1, ii_grupo);

                    OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                    Aa_1.SelectCommand = Cm_1;

                    Aa_1.Fill(ldt_DT);
                    long li_rows_dt_ex;
                    li_rows_dt_ex = ldt_DT.Rows.Count;
                    //*****************************************************

                    //-> Hay loterias
                    //-----------------
                    if (li_rows_dt_ex > 0)
                    {
                        int Pos = 0;
                        // The object created at the top is replaced here, so a caller receives
                        // either a fully populated object or null.
                        ltyE_9007 = new TELVADEX.ty_ELoteria();

                        // int.Parse on ToString throws when the column is DBNull, which prints as
                        // an empty string, or holds non-numeric text. The exception lands in the
                        // outer catch and the method returns null instead of a partly filled
                        // object.
                        ltyE_9007.orden_9007b = int.Parse(ldt_DT.Rows[Pos]["orden_9007b"].ToString());
                        // Text fields are upper-cased and trimmed, so letter case and fixed-width
                        // padding from the database do not affect later comparisons.
                        ltyE_9007.loteria_9007 = ldt_DT.Rows[Pos]["loteria_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.descr_9007 = ldt_DT.Rows[Pos]["descr_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.grupo_9007 = ldt_DT.Rows[Pos]["grupo_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.dia_semana_9007 = int.Parse(ldt_DT.Rows[Pos]["dia_semana_9007"].ToString());
                        ltyE_9007.hora_inicio_9007 = ldt_DT.Rows[Pos]["hora_inicio_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.hora_cierre_9007 = ldt_DT.Rows[Pos]["hora_cierre_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.tipo_combinacion_9007 = ldt_DT.Rows[Pos]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.empieza_en_9007b = Int32.Parse(ldt_DT.Rows[Pos]["empieza_en_9007b"].ToString());
                        ltyE_9007.numeros_max_9007 = Int32.Parse(ldt_DT.Rows[Pos]["numeros_max_9007"].ToString());
                        ltyE_9007.cantidad_num_9007 = Int32.Parse(ldt_DT.Rows[Pos]["cantidad_num_9007"].ToString());
                        ltyE_9007.num_extra_9007 = Int32.Parse(ldt_DT.Rows[Pos]["num_extra_9007"].ToString());
                        ltyE_9007.repite_num_9007b = ldt_DT.Rows[Pos]["repite_num_9007b"].ToString().ToUpper().Trim();
                        ltyE_9007.consorcio_a_9007b = ldt_DT.Rows[Pos]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        ltyE_9007.dig_num_gana_9007b = ldt_DT.Rows[Pos]["dig_num_gana_9007b"].ToString().ToUpper().Trim();
                        ltyE_9007.descr_9007b = ldt_DT.Rows[Pos]["descr_9007b"].ToString().ToUpper().Trim();

                        ltyE_9007.intervalo_9007b = Int32.Parse(ldt_DT.Rows[Pos]["intervalo_9007b"].ToString().Trim());
                        ltyE_9007.jp_cant_x_ticket_9007b = Int32.Parse(ldt_DT.Rows[Pos]["jp_cant_x_ticket_9007b"].ToString().Trim());
                        // Direct (decimal) casts require the provider to return a decimal value.
                        // DBNull or another numeric type throws InvalidCastException, and the
                        // method then returns null.
                        ltyE_9007.jp_v_min_9007b = (decimal)ldt_DT.Rows[Pos]["jp_v_min_9007b"];
                        ltyE_9007.jp_v_min_gratis_9007b = (decimal)ldt_DT.Rows[Pos]["jp_v_min_gratis_9007b"];
                        ltyE_9007.seg_desp_premio_9007b = Int32.Parse(ldt_DT.Rows[Pos]["seg_desp_premio_9007b"].ToString());
                        ltyE_9007.grupo_h_9007b = ldt_DT.Rows[Pos]["grupo_h_9007b"].ToString().ToUpper().Trim();


                        // The activa_* flags are copied as trimmed upper-case text and are not
                        // interpreted here.
                        ltyE_9007.activa_qui_9007 = ldt_DT.Rows[Pos]["activa_qui_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_pale_9007 = ldt_DT.Rows[Pos]["activa_pale_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_tri_9007 = ldt_DT.Rows[Pos]["activa_tri_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_td_9007 = ldt_DT.Rows[Pos]["activa_td_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_p3c_9007 = ldt_DT.Rows[Pos]["activa_p3c_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_p3d_9007 = ldt_DT.Rows[Pos]["activa_p3d_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_p4c_9007 = ldt_DT.Rows[Pos]["activa_p4c_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_p4d_9007 = ldt_DT.Rows[Pos]["activa_p4d_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_comb_9007 = ldt_DT.Rows[Pos]["activa_comb_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_pd_9007 = ldt_DT.Rows[Pos]["activa_pd_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_L04_9007 = ldt_DT.Rows[Pos]["activa_L04_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_L05_9007 = ldt_DT.Rows[Pos]["activa_L05_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_L06_9007 = ldt_DT.Rows[Pos]["activa_L06_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_L07_9007 = ldt_DT.Rows[Pos]["activa_L07_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_L08_9007 = ldt_DT.Rows[Pos]["activa_L08_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_s6_9007 = ldt_DT.Rows[Pos]["activa_s6_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_cc_9007 = ldt_DT.Rows[Pos]["activa_cc_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_jp_9007 = ldt_DT.Rows[Pos]["activa_jp_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_q_e_9007 = ldt_DT.Rows[Pos]["activa_q_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_p_e_9007 = ldt_DT.Rows[Pos]["activa_p_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_pd_e_9007 = ldt_DT.Rows[Pos]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_t_e_9007 = ldt_DT.Rows[Pos]["activa_t_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_td_e_9007 = ldt_DT.Rows[Pos]["activa_td_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_b_e_9007 = ldt_DT.Rows[Pos]["activa_b_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_s_e_9007 = ldt_DT.Rows[Pos]["activa_s_e_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_bm_9007 = ldt_DT.Rows[Pos]["activa_bm_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_bc_9007 = ldt_DT.Rows[Pos]["activa_bc_9007"].ToString().ToUpper().Trim();
                        ltyE_9007.activa_bi_9007 = ldt_DT.Rows[Pos]["activa_bi_9007"].ToString().ToUpper().Trim();


                        // The per-play maximums use the same strict decimal cast, so one null or
                        // non-decimal column makes the whole lookup return null.
                        ltyE_9007.cant_max_quini_9007 = (decimal)ldt_DT.Rows[Pos]["cant_max_quini_9007"];
                        ltyE_9007.valor_max_pale_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_pale_9007"];
                        ltyE_9007.valor_max_pale_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_pale_9007"];
                        ltyE_9007.valor_max_tri_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_tri_9007"];
                        ltyE_9007.valor_max_td_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_td_9007"];
                        ltyE_9007.valor_max_p3c_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_p3c_9007"];
                        ltyE_9007.valor_max_p3d_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_p3d_9007"];
                        ltyE_9007.valor_max_p4c_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_p4c_9007"];
                        ltyE_9007.valor_max_p4d_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_p4d_9007"];
                        ltyE_9007.valor_max_comb_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_comb_9007"];
                        ltyE_9007.valor_max_pd_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_pd_9007"];
                        ltyE_9007.valor_max_L04_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_L04_9007"];
                        ltyE_9007.valor_max_L05_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_L05_9007"];
                        ltyE_9007.valor_max_L06_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_L06_9007"];
                        ltyE_9007.valor_max_L07_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_L07_9007"];
                        ltyE_9007.valor_max_L08_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_L08_9007"];
                        ltyE_9007.valor_max_s6_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_s6_9007"];
                        ltyE_9007.valor_max_cc_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_cc_9007"];
                        ltyE_9007.valor_max_jp_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_jp_9007"];
                        ltyE_9007.valor_max_q_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_q_e_9007"];
                        ltyE_9007.valor_max_p_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_p_e_9007"];
                        ltyE_9007.valor_max_pd_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_pd_e_9007"];
                        ltyE_9007.valor_max_t_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_t_e_9007"];
                        ltyE_9007.valor_max_td_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_td_e_9007"];
                        ltyE_9007.valor_max_b_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_b_e_9007"];
                        ltyE_9007.valor_max_s_e_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_s_e_9007"];
                        ltyE_9007.valor_max_bm_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_bm_9007"];
                        ltyE_9007.valor_max_bc_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_bc_9007"];
                        ltyE_9007.valor_max_bi_9007 = (decimal)ldt_DT.Rows[Pos]["valor_max_bi_9007"];

                        return ltyE_9007;
                    }
                }
            }
            catch (Exception ex) { }
            // Reached when the query returned no rows or when an exception was swallowed above;
            // both cases look the same to the caller.
            return null;
        }

        /// <summary>
        /// Looks up a ticket in reg9015b through the L9015b procedure, using the T station,
        /// sequence and document, and returns the matching G values through the ref arguments. The
        /// string result is a status: empty on success, a fixed not-found message, or the text of
        /// an exception.
        /// </summary>
        public String Lee_reg9015b(String ii_Estacion_T, String ii_Secuencia_T, String ii_Documento_T,
             ref String rr_estacion_G, ref String ii_Secuencia_G, ref String ii_Documento_G)
        {
            // The outputs are cleared first, so the not-found and error paths leave them empty
            // instead of keeping the caller's earlier values.
            rr_estacion_G = "";
            ii_Secuencia_G = "";
            ii_Documento_G = "";

            string ls_tmp = "";
            string ls_DT = Lee_DTName("DT01");
            DataTable ldt_DT = new DataTable(ls_DT);


            try
            {
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_1.Open();
                        // The procedure name and ? marks are sent as plain command text. The four
                        // values bind in the order company, station, sequence, document.
                        ls_tmp = "L9015b ?,?,?,?";

                        OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                        Cm_1.CommandText = ls_tmp;
                        Agrega_Param_DB(Cm_1, MyCompania);
                        Agrega_Param_DB(Cm_1, ii_Estacion_T);
                        Agrega_Param_DB(Cm_1, ii_Secuencia_T);
                        Agrega_Param_DB(Cm_1, ii_Documento_T);

                        OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                        Aa_1.SelectCommand = Cm_1;

                        Aa_1.Fill(ldt_DT);
                        long li_rows_dt_ex;
                        li_rows_dt_ex = ldt_DT.Rows.Count;
                        //*****************************************************

                        if (li_rows_dt_ex < 1)
                        {
                            ldt_DT.Clear(); //-> CLEAR
                            // This fixed text is the not-found signal. Callers can tell it apart
                            // from an exception message only by comparing the string.
                            return "Este Ticket No Existe";
                        }

                        int Pos = 0;
                        // Only the first row is used; any further rows returned by the procedure
                        // are ignored.
                        rr_estacion_G = ldt_DT.Rows[Pos]["estacion_9015b"].ToString().Trim().ToUpper();
                        ii_Secuencia_G = ldt_DT.Rows[Pos]["sec_tra_9015b"].ToString().Trim().ToUpper();
                        ii_Documento_G = ldt_DT.Rows[Pos]["doc_tra_9015b"].ToString().Trim().ToUpper();
                        //*************************************************************
                    }
                    catch (Exception ss)
                    {
                        ldt_DT.Clear(); //-> CLEAR
                        // A failure while opening, executing or reading comes back as the
                        // exception's message, so any non-empty result other than the not-found
                        // text describes an error.
                        return ss.Message;
                    }
                }
            }
            catch (Exception ss)
            {
                ldt_DT.Clear(); //-> CLEAR
                return ss.Message;
            }

            // Reached only after the three ref outputs were filled from the first row.
            return "";
        }

        /// <summary>
        /// Builds a delimited list of winning tickets for a station from a given date, for one
        /// lottery or for all lotteries. Each row is appended as
        /// $lottery|timestamp|sequence|document|ticket amount|win amount. For rows whose play type
        /// is N, the two amounts come from separate per-ticket lookups instead of from the row.
        /// </summary>
        public String lee_Ticket_Ganadores_Detalle(string ii_Estacion,
            string ii_Loteria, DateTime ii_Fecha_Ini)
        {
            string ls_ticket_gano = "";

            bool lb_valor_ok = false;
            string ls_sec_ticket = "";
            string ls_doc_ticket = "";
            string ls_tipo_jugada = "";
            decimal ld_valor_L08_9011 = decimal.Parse("0");
            DateTime ld_fecha_act;
            string ls_tmp = "";

            decimal ld_valor_ticket_9011 = decimal.Parse("0");
            decimal ld_valor_ganara_9011 = decimal.Parse("0");
            String ls_loteria = "";

            //---> WE VALIDATE THAT IT IS GENERAL
            if (ii_Loteria != "")
            {	//-------> BY LOTTERY
                // An empty lottery selects the general procedure with three parameters, and any
                // other value selects the per-lottery one with four. A null ii_Loteria is not
                // equal to "", so it takes the per-lottery path and is sent as an empty string by
                // Agrega_Param_DB.
                ls_tmp = " LTicketGanaXLot ?,?,?,?";
            }
            else
            {	//------> ALL LOTTERIES
                ls_tmp = " LTicketGanaXGen ?,?,?";
            }

            string ls_DT = Lee_DTName("DT02");
            DataTable ldt_DT = new DataTable(ls_DT);

            try
            {
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_1.Open();
                        OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                        Cm_1.CommandText = ls_tmp;
                        Agrega_Param_DB(Cm_1, MyCompania);
                        Agrega_Param_DB(Cm_1, ii_Estacion);
                        // The lottery parameter is added only on the per-lottery path, which keeps
                        // the parameter count equal to the ? marks chosen above: company, station,
                        // optional lottery, date.
                        if (ii_Loteria != "")
                            Agrega_Param_DB(Cm_1, ii_Loteria);
                        // Only the date part is sent, formatted as text; the time of ii_Fecha_Ini
                        // is dropped.
                        Agrega_Param_DB(Cm_1, ii_Fecha_Ini.ToString("yyyy/MM/dd"));

                        OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                        Aa_1.SelectCommand = Cm_1;

                        Aa_1.Fill(ldt_DT);
                        long li_rows_dt_ex;
                        li_rows_dt_ex = ldt_DT.Rows.Count;
                        //*****************************************************

                        if (li_rows_dt_ex < 1)
                        {
                            ldt_DT.Clear(); //-> CLEAR
                            // An empty string means no winning tickets. It also comes back if any
                            // error occurs.
                            return "";
                        }

                        //-> lo recorremos y verificamos si hay directo o se elimino el directo
                        //-----------------------------------------------------------------------
                        String ls_delimitador = "$";
                        // Each entry starts with the $ delimiter, so the result begins with $.
                        // Splitting on $ gives an empty first element followed by one element per
                        // row.
                        ls_ticket_gano = "";

                        for (int i = 0; i < li_rows_dt_ex; i++)
                        {
                            //---> OBTENEMOS ELTICKET
                            ls_sec_ticket = ldt_DT.Rows[i]["sec_ticket_9011"].ToString().Trim().ToUpper();
                            ls_doc_ticket = ldt_DT.Rows[i]["doc_ticket_9011"].ToString().Trim().ToUpper();
                            ls_loteria = ldt_DT.Rows[i]["loteria_9011"].ToString().Trim().ToUpper();

                            ls_tipo_jugada = ldt_DT.Rows[i]["tipo_jugada_9011"].ToString().Trim().ToUpper();
                            // The cast needs a non-null datetime column. A failure partway through
                            // the loop discards the rows already appended.
                            ld_fecha_act = (DateTime)ldt_DT.Rows[i]["fecha_act_9011"];
                            // These casts need decimal columns. A DBNull amount throws, and the
                            // catch below then empties the whole result.
                            ld_valor_L08_9011 = (decimal)ldt_DT.Rows[i]["valor_L08_9011"];
                            // The row's ticket and win amounts are the default output. They are
                            // overwritten only for play type N below.
                            ld_valor_ticket_9011 = (decimal)ldt_DT.Rows[i]["valor_ticket_9011"];
                            ld_valor_ganara_9011 = (decimal)ldt_DT.Rows[i]["valor_ganara_9011"];


                            //-> DIRECTO
                            //----------
                            if (ls_tipo_jugada == "N")
                            {
                                //---> WE VALIDATE THAT IT IS GENERAL
                                if (ii_Loteria != "")
                                {	//-------> BY LOTTERY
                                    // Per-lottery path: two separate lookups, keyed by station,
                                    // ticket sequence, document and the requested lottery, replace
                                    // the row's amounts.
                                    ld_valor_ticket_9011 = Lee_Tiket_X_Loteria_Valor(ii_Estacion, ls_sec_ticket, ls_doc_ticket, ii_Loteria);
                                    ld_valor_ganara_9011 = Lee_Tiket_X_Loteria_Gano(ii_Estacion, ls_sec_ticket, ls_doc_ticket, ii_Loteria);
                                }
                                else
                                {	//----> IN THIS WE WILL TAKE THE VALUE OF THE TICKET AND THE TOTAL OF THE GAINING LOTTERY
                                    // General path: a single lookup receives both amounts by
                                    // reference and may overwrite them. If it leaves them
                                    // unchanged, the values read from the row are written out.
                                    lb_valor_ok = Lee_Tiket_X_Gen_Valor(ii_Estacion, ls_sec_ticket, ls_doc_ticket
                                        , ref ld_valor_ticket_9011, ref ld_valor_ganara_9011);
                                }
                            }

                            // Example: a ticket amount of 12.5 and a win of 300 append
                            // $<lottery>|<fecha_act>|<sec>|<doc>|12.50|300.00. The format keeps at
                            // least one integer digit and exactly two decimals, so 0.5 becomes
                            // 0.50. The decimal separator follows the current culture.
                            ls_ticket_gano = ls_ticket_gano + ls_delimitador + ls_loteria
                                + "|" + ld_fecha_act.ToString("yyyy-MM-dd HH:mm:ss")
                                + "|" + ls_sec_ticket
                                + "|" + ls_doc_ticket
                                + "|" + ld_valor_ticket_9011.ToString("############0.00")
                                + "|" + ld_valor_ganara_9011.ToString("############0.00");
                        }
                    }
                    catch (Exception ss)
                    {
                        ls_ticket_gano = "";
                    }
                }
            }
            catch (Exception ss)
            {
            }

            // The text is empty if an exception stopped the loop. Rows added before the
            // failure are dropped.
            return ls_ticket_gano;
        }

        /// <summary>
        /// Returns the banca_9003 value for a station code and sets ii_responsable from
        /// responsable_c_9003, using only the first row from LBancaDEst. An empty ii_Campo returns
        /// at once without touching the database. A null ii_Campo passes that check and is sent as
        /// an empty string.
        /// </summary>
        public string Lee_Banca_Estacion(string ii_Campo, ref string ii_responsable)
        {
            // Cleared first, so the empty-input and not-found returns leave the responsible name
            // empty.
            ii_responsable = "";
            if (ii_Campo == "")
                return "";

            TELVADEX.Lib_BELRELOR fn_gen = new Lib_BELRELOR();
            string ls_tmp = "", ls_DT = Lee_DTName("");
            DataTable ldt_DT = new DataTable("DT01" + ls_DT);

            try
            {
                using (OleDbConnection Cnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    Cnn_01.Open();
                    ls_tmp = " LBancaDEst ?, ?";

                    OleDbCommand Cm_01 = Cnn_01.CreateCommand();
                    Cm_01.CommandText = ls_tmp;
                    Agrega_Param_DB(Cm_01, MyCompania);
                    Agrega_Param_DB(Cm_01, ii_Campo);

                    OleDbDataAdapter Aa_01 = new OleDbDataAdapter();
                    Aa_01.SelectCommand = Cm_01;

                    // The table is filled inside the using block and read after the connection has
                    // closed. A DataTable holds its rows in memory, so reading it afterwards needs
                    // no open connection.
                    Aa_01.Fill(ldt_DT);
                }
                long li_rows_dt_ex;
                li_rows_dt_ex = ldt_DT.Rows.Count;
                //*****************************************************

                //-> Si no existe la estacion
                //------------------------------
                if (li_rows_dt_ex < 1)
                    return "";

                // The loop body returns on its first pass, so only row 0 is ever read.
                for (int i = 0; i < li_rows_dt_ex; i++)
                {
                    ii_responsable = ldt_DT.Rows[i]["responsable_c_9003"].ToString().ToUpper().Trim();
                    return ldt_DT.Rows[i]["banca_9003"].ToString().ToUpper().Trim();
                }
            }
            catch (Exception ss)
            {
            }

            return "";
        }

        /// <summary>
        /// Runs the Limpia_r002 procedure for one user inside a transaction and returns true only
        /// after the commit succeeds. The affected-row count is not checked, so true comes back
        /// even when nothing matched. Any failure while opening, executing or committing returns
        /// false.
        /// </summary>
        public bool Delete_r002(String ii_usuario)
        {
            string ls_tmp = "";
            bool lb_ejecutando;
            long li_afecta = 0;

            try
            {
                using (OleDbConnection Cnn_NL = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_NL.Open();
                        OleDbTransaction Tr_NL = Cnn_NL.BeginTransaction();
                        OleDbCommand Cm_NL = Cnn_NL.CreateCommand();
                        // The command must be enlisted in the transaction explicitly. OLE DB
                        // refuses to execute a command on a connection with a pending local
                        // transaction when the command's Transaction property is unset.
                        Cm_NL.Transaction = Tr_NL;

                        //--> Delete  r002 - AQUI
                        ls_tmp = "Limpia_r002 ?,?";

                        li_afecta = 0;
                        lb_ejecutando = false;

                        Cm_NL.CommandText = ls_tmp;
                        // The company here comes from Lee_MyCompania() rather than the MyCompania
                        // member used by the other methods.
                        Agrega_Param_DB(Cm_NL, Lee_MyCompania());
                        Agrega_Param_DB(Cm_NL, ii_usuario);
                        try
                        {
                            li_afecta = Cm_NL.ExecuteNonQuery();
                            // Commit sits in the same try as the execute, so a commit failure also
                            // takes the rollback path.
                            Tr_NL.Commit();
                            lb_ejecutando = true;
                            return true;
                        }
                        catch (Exception Eee)
                        {
                            try
                            {
                                // Rollback can itself throw. That exception is swallowed so the
                                // method still reports false.
                                Tr_NL.Rollback();
                            }
                            catch (Exception Ess)
                            {
                            }
                            return false;
                        }
                    }
                    catch (Exception ss)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ss)
            {
                return false;
            }

        }

        /// <summary>
        /// Reads the group settings for one lottery through LGrupoLot_DLot and returns them in a
        /// ty_ELoteria in which only the group fields are filled; every other field keeps its
        /// default. Returns null when no row comes back or any step fails.
        /// </summary>
        public ty_ELoteria lee_GrupoLoteria_DLot(string ii_loteria)
        {
            string ls_tmp = "", ls_DT = Lee_DTName("");
            DataTable ldt_DT = new DataTable("DT01" + ls_DT);

            TELVADEX.ty_ELoteria ltyE_9007 = new TELVADEX.ty_ELoteria();
            try
            {
                using (OleDbConnection Cnn_01 = new OleDbConnection(MyConnectionString_01))
                {
                    Cnn_01.Open();
                    // This procedure call carries an explicit exec prefix. The parameters bind as
                    // company, then lottery.
                    ls_tmp = "exec LGrupoLot_DLot ?,?";

                    OleDbCommand Cm_01 = Cnn_01.CreateCommand();
                    Cm_01.CommandText = ls_tmp;
                    Agrega_Param_DB(Cm_01, MyCompania);
                    Agrega_Param_DB(Cm_01, ii_loteria);

                    OleDbDataAdapter Aa_01 = new OleDbDataAdapter();
                    Aa_01.SelectCommand = Cm_01;

                    Aa_01.Fill(ldt_DT);

                    long ll_rows_dt;
                    ll_rows_dt = ldt_DT.Rows.Count;
                    //*****************************************************

                    //-> Hay registros
                    //------------------

                    if (ll_rows_dt > 0)
                    {

                        int Pos = 0;
                        ltyE_9007 = new TELVADEX.ty_ELoteria();

                        // grupo_9007 on the result is filled from the reg9007b column grupo_9007b.
                        ltyE_9007.grupo_9007 = ldt_DT.Rows[Pos]["grupo_9007b"].ToString().ToUpper().Trim();
                        ltyE_9007.descr_9007b = ldt_DT.Rows[Pos]["descr_9007b"].ToString().ToUpper().Trim();
                        ltyE_9007.repite_num_9007b = ldt_DT.Rows[Pos]["repite_num_9007b"].ToString().ToUpper().Trim();
                        // These are direct (int) unboxing casts, stricter than the int.Parse used
                        // elsewhere. The column must come back as a 32-bit integer; any other
                        // numeric type or DBNull throws, and the method then returns null.
                        ltyE_9007.intervalo_9007b = (int)ldt_DT.Rows[Pos]["intervalo_9007b"];
                        ltyE_9007.seg_desp_premio_9007b = (int)ldt_DT.Rows[Pos]["seg_desp_premio_9007b"];
                        ltyE_9007.orden_9007b = (int)ldt_DT.Rows[Pos]["orden_9007b"];
                        ltyE_9007.grupo_h_9007b = ldt_DT.Rows[Pos]["grupo_h_9007b"].ToString().ToUpper().Trim();

                        return ltyE_9007;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Reached when no row matched or an exception was swallowed above.
            return null;
        }

        /// <summary>
        /// Returns the reg9028a rows for a company, number group, lottery and single number whose
        /// date range contains ii_fecha_act, each with its cant_max_quini limit. The result is null
        /// both when nothing matches and on any error, so a non-null list always holds at least one
        /// entry.
        /// </summary>
        public List<ty_E9028a> lee_reg9028a_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria,
            int ii_num_01, string ii_fecha_act)
        {
            List<ty_E9028a> Lista = new List<ty_E9028a>();
            ty_E9028a reg = new ty_E9028a();

            string ls_tmp;
            // ii_num_01 is written into the text as an int, so only digits and a sign can appear
            // there; the other values bind through ?. The date range is inclusive at both ends.
            ls_tmp = "select grupo_c_numero_9028a, loteria_9028a, " +
                        " num_01_9028a,  fecha_ini_9028a, fecha_fin_9028a, " +
                        "cant_max_quini_9028a " +
                        " from reg9028a " +
                        " WHERE compania_9028a = ? and " +
                        " grupo_c_numero_9028a = ? and " +
                        " loteria_9028a = ? and " +
                        " num_01_9028a = " + ii_num_01.ToString() + " and " +
                        " fecha_ini_9028a <= ? and "+
                        " fecha_fin_9028a >= ?";

            string ls_DT = Lee_DTName("DT01");
            DataTable ldt_DT = new DataTable(ls_DT);

            try
            {
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_1.Open();

                        OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                        Cm_1.CommandText = ls_tmp;
                        Agrega_Param_DB(Cm_1, ii_compania);
                        Agrega_Param_DB(Cm_1, ii_Grupo_c_numero);
                        Agrega_Param_DB(Cm_1, ii_Loteria);
                        // ii_fecha_act is bound twice because positional parameters cannot be
                        // reused. The first binding goes to fecha_ini and the second to fecha_fin,
                        // matching the order of the ? marks.
                        Agrega_Param_DB(Cm_1, ii_fecha_act);
                        Agrega_Param_DB(Cm_1, ii_fecha_act);

                        OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                        Aa_1.SelectCommand = Cm_1;

                        Aa_1.Fill(ldt_DT);

                        long li_rows_dt_ex;
                        li_rows_dt_ex = ldt_DT.Rows.Count;
                        //*****************************************************
                        if (li_rows_dt_ex < 1)
                        {
                            ldt_DT.Clear(); //-> CLEAR
                            // An empty result returns null rather than an empty list, so callers
                            // must check for null before iterating.
                            return null;
                        }

                        //---> lo recorremos
                        //-------------------
                        for (int i = 0; i < li_rows_dt_ex; i++)
                        {
                            // A fresh object per row is needed. Reusing reg would make every list
                            // entry the same object, holding the last row's values.
                            reg = new ty_E9028a();

                            reg.grupo_c_numero_9028a = ldt_DT.Rows[i]["grupo_c_numero_9028a"].ToString().Trim();
                            reg.loteria_9028a = ldt_DT.Rows[i]["loteria_9028a"].ToString().Trim();
                            reg.num_01_9028a = int.Parse(ldt_DT.Rows[i]["num_01_9028a"].ToString().Trim());
                            // The dates are kept as ToString text. For datetime columns that text
                            // follows the current culture.
                            reg.fecha_ini_9028a = ldt_DT.Rows[i]["fecha_ini_9028a"].ToString().Trim();
                            reg.fecha_fin_9028a = ldt_DT.Rows[i]["fecha_fin_9028a"].ToString().Trim();
                            // The limit passes through ToString and double.Parse under the same
                            // culture, so a stored 150.00 becomes 150. DBNull prints as empty
                            // text, double.Parse then throws, and the whole call returns null.
                            reg.cant_max_quini_9028a = double.Parse(ldt_DT.Rows[i]["cant_max_quini_9028a"].ToString().Trim());

                            Lista.Add(reg);
                        }

                        ldt_DT.Clear(); //-> CLEAR
                        return Lista;
                    }
                    catch (Exception ss)
                    {
                        ldt_DT.Clear(); //-> CLEAR
                        return null;
                    }
                }
            }
            catch (Exception ss)
            {
                return null;
            }
        }
        /// <summary>
        /// Same pattern as the single-number lookup, but for pairs: both numbers must match
        /// exactly, and each row carries valor_max_9028b instead of a quantity.
        /// </summary>
        public List<ty_E9028b> lee_reg9028b_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria,
            int ii_num_01, int ii_num_02, string ii_fecha_act)
        {
            List<ty_E9028b> Lista = new List<ty_E9028b>();
            ty_E9028b reg = new ty_E9028b();

            string ls_tmp;
            // Both numbers are written in as int literals. The pair (5, 12) matches only rows with
            // num_01 = 5 and num_02 = 12, so order matters and (12, 5) is a different row.
            ls_tmp = "select grupo_c_numero_9028b, loteria_9028b, " +
                        " num_01_9028b, num_02_9028b,  fecha_ini_9028b, fecha_fin_9028b, " +
                        "valor_max_9028b " +
                        " from reg9028b " +
                        " WHERE compania_9028b = ? and " +
                        " grupo_c_numero_9028b = ? and " +
                        " loteria_9028b = ? and " +
                        " num_01_9028b = " + ii_num_01.ToString() + " and " +
                        " num_02_9028b = " + ii_num_02.ToString() + " and " +
                        " fecha_ini_9028b <= ? and "+
                        " fecha_fin_9028b >= ?";

            string ls_DT = Lee_DTName("DT01");
            DataTable ldt_DT = new DataTable(ls_DT);

            try
            {
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_1.Open();

                        OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                        Cm_1.CommandText = ls_tmp;
                        Agrega_Param_DB(Cm_1, ii_compania);
                        Agrega_Param_DB(Cm_1, ii_Grupo_c_numero);
                        Agrega_Param_DB(Cm_1, ii_Loteria);
                        Agrega_Param_DB(Cm_1, ii_fecha_act);
                        Agrega_Param_DB(Cm_1, ii_fecha_act);

                        OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                        Aa_1.SelectCommand = Cm_1;

                        Aa_1.Fill(ldt_DT);

                        long li_rows_dt_ex;
                        li_rows_dt_ex = ldt_DT.Rows.Count;
                        //*****************************************************
                        if (li_rows_dt_ex < 1)
                        {
                            ldt_DT.Clear(); //-> CLEAR
                            return null;
                        }

                        //---> lo recorremos
                        //-------------------
                        for (int i = 0; i < li_rows_dt_ex; i++)
                        {
                            reg = new ty_E9028b();

                            reg.grupo_c_numero_9028b = ldt_DT.Rows[i]["grupo_c_numero_9028b"].ToString().Trim();
                            reg.loteria_9028b = ldt_DT.Rows[i]["loteria_9028b"].ToString().Trim();
                            reg.num_01_9028b = int.Parse(ldt_DT.Rows[i]["num_01_9028b"].ToString().Trim());
                            reg.num_02_9028b = int.Parse(ldt_DT.Rows[i]["num_02_9028b"].ToString().Trim());
                            reg.fecha_ini_9028b = ldt_DT.Rows[i]["fecha_ini_9028b"].ToString().Trim();
                            reg.fecha_fin_9028b = ldt_DT.Rows[i]["fecha_fin_9028b"].ToString().Trim();
                            reg.valor_max_9028b = double.Parse(ldt_DT.Rows[i]["valor_max_9028b"].ToString().Trim());

                            Lista.Add(reg);
                        }

                        ldt_DT.Clear(); //-> CLEAR
                        return Lista;
                    }
                    catch (Exception ss)
                    {
                        ldt_DT.Clear(); //-> CLEAR
                        return null;
                    }
                }
            }
            catch (Exception ss)
            {
                return null;
            }
        }
        /// <summary>
        /// Queries reg9028f with the same filters as the pair lookup but maps each row into
        /// ty_E9028b, so callers receive reg9028f data in the b-suffixed fields. The result type
        /// alone does not show which table the rows came from.
        /// </summary>
        public List<ty_E9028b> lee_reg9028f_esp(string ii_compania, string ii_Grupo_c_numero, string ii_Loteria,
            int ii_num_01, int ii_num_02, string ii_fecha_act)
        {
            List<ty_E9028b> Lista = new List<ty_E9028b>();
            ty_E9028b reg = new ty_E9028b();

            string ls_tmp;
            ls_tmp = "select grupo_c_numero_9028f, loteria_9028f, " +
                        " num_01_9028f, num_02_9028f,  fecha_ini_9028f, fecha_fin_9028f, " +
                        "valor_max_9028f " +
                        " from reg9028f " +
                        " WHERE compania_9028f = ? and " +
                        " grupo_c_numero_9028f = ? and " +
                        " loteria_9028f = ? and " +
                        " num_01_9028f = " + ii_num_01.ToString() + " and " +
                        " num_02_9028f = " + ii_num_02.ToString() + " and " +
                        " fecha_ini_9028f <= ? and "+
                        " fecha_fin_9028f >= ?";

            string ls_DT = Lee_DTName("DT01");
            DataTable ldt_DT = new DataTable(ls_DT);

            try
            {
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_1.Open();

                        OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                        Cm_1.CommandText = ls_tmp;
                        Agrega_Param_DB(Cm_1, ii_compania);
                        Agrega_Param_DB(Cm_1, ii_Grupo_c_numero);
                        Agrega_Param_DB(Cm_1, ii_Loteria);
                        Agrega_Param_DB(Cm_1, ii_fecha_act);
                        Agrega_Param_DB(Cm_1, ii_fecha_act);

                        OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                        Aa_1.SelectCommand = Cm_1;

                        Aa_1.Fill(ldt_DT);

                        long li_rows_dt_ex;
                        li_rows_dt_ex = ldt_DT.Rows.Count;
                        //*****************************************************
                        if (li_rows_dt_ex < 1)
                        {
                            ldt_DT.Clear(); //-> CLEAR
                            return null;
                        }

                        //---> lo recorremos
                        //-------------------
                        for (int i = 0; i < li_rows_dt_ex; i++)
                        {
                            reg = new ty_E9028b();

                            // The column names use the f suffix while the target fields keep the b
                            // suffix.
                            reg.grupo_c_numero_9028b = ldt_DT.Rows[i]["grupo_c_numero_9028f"].ToString().Trim();
                            reg.loteria_9028b = ldt_DT.Rows[i]["loteria_9028f"].ToString().Trim();
                            reg.num_01_9028b = int.Parse(ldt_DT.Rows[i]["num_01_9028f"].ToString().Trim());
                            reg.num_02_9028b = int.Parse(ldt_DT.Rows[i]["num_02_9028f"].ToString().Trim());
                            reg.fecha_ini_9028b = ldt_DT.Rows[i]["fecha_ini_9028f"].ToString().Trim();
                            reg.fecha_fin_9028b = ldt_DT.Rows[i]["fecha_fin_9028f"].ToString().Trim();
                            reg.valor_max_9028b = double.Parse(ldt_DT.Rows[i]["valor_max_9028f"].ToString().Trim());

                            Lista.Add(reg);
                        }

                        ldt_DT.Clear(); //-> CLEAR
                        return Lista;
                    }
                    catch (Exception ss)
                    {
                        ldt_DT.Clear(); //-> CLEAR
                        return null;
                    }
                }
            }
            catch (Exception ss)
            {
                return null;
            }
        }

        /// <summary>
        /// Sums the third column of the LIngresoGasto rows for a station, time range and type.
        /// Returns 0 when no rows come back and -1 when anything fails, so -1 is the error value
        /// callers check for.
        /// </summary>
        public decimal lee_total_gastos_Esp(string ii_Estacion,
        DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Tipo)
        {
            string ls_tmp = " LIngresoGasto ?,?,?,?,?";

            decimal ld_total = decimal.Parse("0");
            string ls_DT = Lee_DTName("DT01");
            DataTable ldt_DT = new DataTable(ls_DT);

            try
            {
                using (OleDbConnection Cnn_1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Cnn_1.Open();

                        OleDbCommand Cm_1 = Cnn_1.CreateCommand();
                        Cm_1.CommandText = ls_tmp;
                        Agrega_Param_DB(Cm_1, MyCompania);
                        Agrega_Param_DB(Cm_1, ii_Estacion);
                        // Unlike the ticket lookup, the start and end are sent with their time of
                        // day, formatted as text, so the range can begin or end partway through a
                        // day.
                        Agrega_Param_DB(Cm_1, ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        Agrega_Param_DB(Cm_1, ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        Agrega_Param_DB(Cm_1, ii_Tipo);

                        OleDbDataAdapter Aa_1 = new OleDbDataAdapter();
                        Aa_1.SelectCommand = Cm_1;

                        Aa_1.Fill(ldt_DT);

                        long li_rows_dt_ex;
                        li_rows_dt_ex = ldt_DT.Rows.Count;
                        //*****************************************************

                        if (li_rows_dt_ex < 1)
                        {
                            ldt_DT.Clear(); //-> CLEAR												
                            return 0;
                        }

                        for (int i = 0; i < li_rows_dt_ex; i++)
                        {
                            // The sum reads column index 2 by position, so it depends on the
                            // procedure returning the amount as its third column. Example: amounts
                            // of 100.00 and 25.50 give 125.50. A DBNull or non-numeric value
                            // throws, and the method returns -1, dropping the partial sum.
                            ld_total = ld_total + decimal.Parse(ldt_DT.Rows[i][2].ToString().Trim());
                        }

                        ldt_DT.Clear(); //-->CLEAR
                    }
                    catch (Exception ss)
                    {
                        ldt_DT.Clear(); //-->CLEAR
                        return decimal.Parse("-1");
                    }
                }
            }
            catch (Exception ex)
            {
                return decimal.Parse("-1");
            }
            // Reached only after a fill that returned at least one row. The table has been
            // cleared, but ld_total already holds the sum.
            return ld_total;
        }
    }
}
