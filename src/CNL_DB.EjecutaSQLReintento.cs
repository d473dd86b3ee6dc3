/*
 * Reads and writes lottery sales data through OLE DB using MyConnectionString_01, and passes the
 * shared MyCompania value as the first parameter of each parameterized query. Most readers open
 * their own connection, fill a DataTable, and copy its rows into typed entities (ty_ELoteria,
 * ty_9025_11, E_9017, E_reg9010a), strings or a flag. They turn any exception into an empty
 * result, null or false instead of throwing. Writes go through EjecutaSQL_InsertUpdate or its
 * _PLock variant. These run on a command the caller has already bound to an open connection and
 * transaction, and they retry while the error message is matched against SLock and SDeadLock.
 * Update_Insert_Auto shows the required order: open, begin the transaction, attach it to the
 * command, execute, then commit or roll back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using static TELVADEX.NL_Est_HA;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        #region NL_Venta_Excepcion

        /// <summary>
        /// Returns the lottery setup valid for the game date as a list. Because the query uses top
        /// 1, the list holds at most one entry. Returns null when no row matches or any step fails,
        /// including the column parsing below. When a row is read, rr_Fecha_USorteo receives its
        /// fecha_9021 value; otherwise the caller's value is left as it was.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_U9021_Del_Dia(DateTime ii_FechaJuego, ref DateTime rr_Fecha_USorteo)
        {

            string MySql = "";
            string Num_Letra = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + Num_Letra);

            List<ty_ELoteria> L_ELoteria = new List<ty_ELoteria>();
            ty_ELoteria E_ELoteria;

            string Sw_dia = "";
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so adding one gives "1" for Sunday
            // through "7" for Saturday. For example, a Wednesday (3) becomes "4", which selects
            // dia_mier_9007 below and is also compared with dia_semana_9007 in the query.
            string ws = ((int)ii_FechaJuego.DayOfWeek + 1).ToString();

            // The value is always between 1 and 7, so exactly one case matches and Sw_dia is never
            // left empty inside the SQL text.
            switch (ws)
            {
                case "1": Sw_dia = " dia_domi_9007='X' "; break;
                case "2": Sw_dia = " dia_lune_9007='X' "; break;
                case "3": Sw_dia = " dia_mart_9007='X' "; break;
                case "4": Sw_dia = " dia_mier_9007='X' "; break;
                case "5": Sw_dia = " dia_juev_9007='X' "; break;
                case "6": Sw_dia = " dia_vier_9007='X' "; break;
                case "7": Sw_dia = " dia_saba_9007='X' "; break;
            }


            // Any exception thrown here, whether from the connection, the query or one of the
            // casts and parses below, is caught and ends in the null at the end of the method.
            try
            {

                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    
                        MyO_DbConnection.Open();
                        // Joins reg9007 to reg9007b on company and group, and to reg9021 on
                        // company and lottery, keeping only rows with status 'A' in both reg9007
                        // tables. A row qualifies for the day if dia_semana_9007 equals the day
                        // number or the matching day column holds 'X'. fecha_9021 must equal the
                        // game date written as yyyy/MM/dd, and the row with the newest
                        // fecha_mod_9021 is kept.
                        MySql = " select top 1 reg9007.*, reg9007b.*, fecha_9021 " +
                                " from reg9007, reg9007b, reg9021" +
                                " where compania_9007 = compania_9007b and " +
                                "       grupo_9007 = grupo_9007b and " +
                                "       compania_9007 = compania_9021 and " +
                                "       loteria_9007 = loteria_9021 and " +

                                "       compania_9007 = ? and " +
                                "       statu_9007 = 'A' and " +
                                "       statu_9007b = 'A' and " +
                                "       (dia_semana_9007 = '" + ws + "' or " +
                                     Sw_dia + ") and " +
                                "       fecha_9021 = '" + ii_FechaJuego.ToString("yyyy/MM/dd") + "' " +
                                " order by fecha_mod_9021 desc";
                        OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                        MyO_DbCommand.CommandText = MySql;
                        // OLE DB binds ? placeholders by position, not by name, so this one value
                        // fills the single ? after compania_9007. A null company is sent as an
                        // empty string, which matches no company instead of failing.
                        MyO_DbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                        MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                        MyO_DbAdapter.Fill(DT01);


                        // A count of zero skips the loop and the return below, so the method falls
                        // through to the final return null.
                        long w_No_Row = DT01.Rows.Count;

                        if (w_No_Row > 0)
                        {
                            for (int wa = 0; wa < w_No_Row; wa++)
                            {
                                E_ELoteria = new ty_ELoteria();


                                // DBNull.ToString() gives an empty string, so int.Parse throws on
                                // a null column here and on every other int.Parse line. The catch
                                // then turns that into a null result for the whole call.
                                E_ELoteria.orden_9007b = int.Parse(DT01.Rows[wa]["orden_9007b"].ToString());
                                // Text columns are copied upper-cased and trimmed, so comparisons
                                // made on these fields later see normalized values.
                                E_ELoteria.loteria_9007 = DT01.Rows[wa]["loteria_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.descr_9007 = DT01.Rows[wa]["descr_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.grupo_9007 = DT01.Rows[wa]["grupo_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.dia_semana_9007 = int.Parse(DT01.Rows[wa]["dia_semana_9007"].ToString());
                                E_ELoteria.hora_inicio_9007 = DT01.Rows[wa]["hora_inicio_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.hora_cierre_9007 = DT01.Rows[wa]["hora_cierre_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.tipo_combinacion_9007 = DT01.Rows[wa]["tipo_combinacion_9007"].ToString().ToUpper().Trim();

                                E_ELoteria.empieza_en_9007b = int.Parse(DT01.Rows[wa]["empieza_en_9007b"].ToString());
                                E_ELoteria.numeros_max_9007 = int.Parse(DT01.Rows[wa]["numeros_max_9007"].ToString());
                                E_ELoteria.cantidad_num_9007 = int.Parse(DT01.Rows[wa]["cantidad_num_9007"].ToString());
                                E_ELoteria.num_extra_9007 = int.Parse(DT01.Rows[wa]["num_extra_9007"].ToString());
                                E_ELoteria.repite_num_9007b = DT01.Rows[wa]["repite_num_9007b"].ToString().ToUpper().Trim();
                                E_ELoteria.consorcio_a_9007b = DT01.Rows[wa]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                                E_ELoteria.dig_num_gana_9007b = DT01.Rows[wa]["dig_num_gana_9007b"].ToString().ToUpper().Trim();


                                E_ELoteria.descr_9007b = DT01.Rows[wa]["descr_9007b"].ToString().ToUpper().Trim();
                                // The value is trimmed before parsing, so padded numeric text such
                                // as " 5 " still parses to 5.
                                E_ELoteria.intervalo_9007b = int.Parse(DT01.Rows[wa]["intervalo_9007b"].ToString().Trim());
                                E_ELoteria.jp_cant_x_ticket_9007b = int.Parse(DT01.Rows[wa]["jp_cant_x_ticket_9007b"].ToString().Trim());
                                // A direct (decimal) cast unboxes the stored value. It throws if
                                // the column is DBNull or is stored as any type other than
                                // decimal, and that failure becomes a null result.
                                E_ELoteria.jp_v_min_9007b = (decimal)DT01.Rows[wa]["jp_v_min_9007b"];
                                E_ELoteria.jp_v_min_gratis_9007b = (decimal)DT01.Rows[wa]["jp_v_min_gratis_9007b"];
                                E_ELoteria.seg_desp_premio_9007b = int.Parse(DT01.Rows[wa]["seg_desp_premio_9007b"].ToString());

                                // The activa_ flags are kept as upper-cased, trimmed strings
                                // exactly as stored. Their meaning is read by other code, not
                                // here.
                                E_ELoteria.activa_qui_9007 = DT01.Rows[wa]["activa_qui_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_pale_9007 = DT01.Rows[wa]["activa_pale_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_tri_9007 = DT01.Rows[wa]["activa_tri_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_td_9007 = DT01.Rows[wa]["activa_td_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_p3c_9007 = DT01.Rows[wa]["activa_p3c_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_p3d_9007 = DT01.Rows[wa]["activa_p3d_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_p4c_9007 = DT01.Rows[wa]["activa_p4c_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_p4d_9007 = DT01.Rows[wa]["activa_p4d_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_comb_9007 = DT01.Rows[wa]["activa_comb_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_pd_9007 = DT01.Rows[wa]["activa_pd_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_L04_9007 = DT01.Rows[wa]["activa_L04_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_L05_9007 = DT01.Rows[wa]["activa_L05_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_L06_9007 = DT01.Rows[wa]["activa_L06_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_L07_9007 = DT01.Rows[wa]["activa_L07_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_L08_9007 = DT01.Rows[wa]["activa_L08_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_s6_9007 = DT01.Rows[wa]["activa_s6_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_cc_9007 = DT01.Rows[wa]["activa_cc_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_jp_9007 = DT01.Rows[wa]["activa_jp_9007"].ToString().ToUpper().Trim();

                                E_ELoteria.activa_q_e_9007 = DT01.Rows[wa]["activa_q_e_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_p_e_9007 = DT01.Rows[wa]["activa_p_e_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_pd_e_9007 = DT01.Rows[wa]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_t_e_9007 = DT01.Rows[wa]["activa_t_e_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_td_e_9007 = DT01.Rows[wa]["activa_td_e_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_b_e_9007 = DT01.Rows[wa]["activa_b_e_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_s_e_9007 = DT01.Rows[wa]["activa_s_e_9007"].ToString().ToUpper().Trim();

                                E_ELoteria.activa_bm_9007 = DT01.Rows[wa]["activa_bm_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_bc_9007 = DT01.Rows[wa]["activa_bc_9007"].ToString().ToUpper().Trim();
                                E_ELoteria.activa_bi_9007 = DT01.Rows[wa]["activa_bi_9007"].ToString().ToUpper().Trim();

                                // The cant_max_ and valor_max_ limits use the same decimal
                                // unboxing, so every one of these columns must hold a non-null
                                // decimal for the row to load.
                                E_ELoteria.cant_max_quini_9007 = (decimal)DT01.Rows[wa]["cant_max_quini_9007"];
                                E_ELoteria.valor_max_pale_9007 = (decimal)DT01.Rows[wa]["valor_max_pale_9007"];
                                E_ELoteria.valor_max_pale_9007 = (decimal)DT01.Rows[wa]["valor_max_pale_9007"];
                                E_ELoteria.valor_max_tri_9007 = (decimal)DT01.Rows[wa]["valor_max_tri_9007"];
                                E_ELoteria.valor_max_td_9007 = (decimal)DT01.Rows[wa]["valor_max_td_9007"];
                                E_ELoteria.valor_max_p3c_9007 = (decimal)DT01.Rows[wa]["valor_max_p3c_9007"];
                                E_ELoteria.valor_max_p3d_9007 = (decimal)DT01.Rows[wa]["valor_max_p3d_9007"];
                                E_ELoteria.valor_max_p4c_9007 = (decimal)DT01.Rows[wa]["valor_max_p4c_9007"];
                                E_ELoteria.valor_max_p4d_9007 = (decimal)DT01.Rows[wa]["valor_max_p4d_9007"];
                                E_ELoteria.valor_max_comb_9007 = (decimal)DT01.Rows[wa]["valor_max_comb_9007"];
                                E_ELoteria.valor_max_pd_9007 = (decimal)DT01.Rows[wa]["valor_max_pd_9007"];
                                E_ELoteria.valor_max_L04_9007 = (decimal)DT01.Rows[wa]["valor_max_L04_9007"];
                                E_ELoteria.valor_max_L05_9007 = (decimal)DT01.Rows[wa]["valor_max_L05_9007"];
                                E_ELoteria.valor_max_L06_9007 = (decimal)DT01.Rows[wa]["valor_max_L06_9007"];
                                E_ELoteria.valor_max_L07_9007 = (decimal)DT01.Rows[wa]["valor_max_L07_9007"];
                                E_ELoteria.valor_max_L08_9007 = (decimal)DT01.Rows[wa]["valor_max_L08_9007"];
                                E_ELoteria.valor_max_s6_9007 = (decimal)DT01.Rows[wa]["valor_max_s6_9007"];
                                E_ELoteria.valor_max_cc_9007 = (decimal)DT01.Rows[wa]["valor_max_cc_9007"];
                                E_ELoteria.valor_max_jp_9007 = (decimal)DT01.Rows[wa]["valor_max_jp_9007"];

                                E_ELoteria.valor_max_q_e_9007 = (decimal)DT01.Rows[wa]["valor_max_q_e_9007"];
                                E_ELoteria.valor_max_p_e_9007 = (decimal)DT01.Rows[wa]["valor_max_p_e_9007"];
                                E_ELoteria.valor_max_pd_e_9007 = (decimal)DT01.Rows[wa]["valor_max_pd_e_9007"];
                                E_ELoteria.valor_max_t_e_9007 = (decimal)DT01.Rows[wa]["valor_max_t_e_9007"];
                                E_ELoteria.valor_max_td_e_9007 = (decimal)DT01.Rows[wa]["valor_max_td_e_9007"];
                                E_ELoteria.valor_max_b_e_9007 = (decimal)DT01.Rows[wa]["valor_max_b_e_9007"];
                                E_ELoteria.valor_max_s_e_9007 = (decimal)DT01.Rows[wa]["valor_max_s_e_9007"];

                                E_ELoteria.valor_max_bm_9007 = (decimal)DT01.Rows[wa]["valor_max_bm_9007"];
                                E_ELoteria.valor_max_bc_9007 = (decimal)DT01.Rows[wa]["valor_max_bc_9007"];
                                E_ELoteria.valor_max_bi_9007 = (decimal)DT01.Rows[wa]["valor_max_bi_9007"];



                                // This is assigned on each pass, so the caller gets the date of
                                // the last row read. Because the query uses top 1, that is the
                                // only row. DateTime.Parse reads the column's text using the
                                // current culture.
                                rr_Fecha_USorteo = DateTime.Parse(DT01.Rows[wa]["fecha_9021"].ToString());

                                L_ELoteria.Add(E_ELoteria);
                            }


                            // Returning inside the using block still disposes the connection
                            // before the list reaches the caller.
                            return L_ELoteria;
                        }
                   
                }
            }
            catch (Exception)
            {


            }
            // The caller cannot tell "no configuration for that date" apart from "the query
            // failed": both give null.
            return null;
        }
        /// <summary>
        /// Runs the LTicketGanaD_Gen procedure for one ticket, identified by station, ticket
        /// sequence and ticket document, and copies every returned row into a ty_9025_11. Unlike
        /// the method above, it returns an empty list, never null, both when no rows come back and
        /// when anything fails.
        /// </summary>
        public List<ty_9025_11> lee_TGanador_9025_11(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket)
        {

            string MySql = "";
            List<ty_9025_11> L_9025_11 = new List<ty_9025_11>();
            ty_9025_11 e_9025_11 = new ty_9025_11();

            // The four placeholders are filled in the order the parameters are added: company,
            // station, sequence, document.
            MySql = " LTicketGanaD_Gen ?,?,?,?";

            string Num_Letra = Lee_DTName("DT02");
            DataTable DT01 = new DataTable(Num_Letra);


            try
            {

                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    
                        MyO_DbConnection.Open();
                        OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                        MyO_DbCommand.CommandText = MySql;
                        MyO_DbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyO_DbCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        MyO_DbCommand.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                        MyO_DbCommand.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket ?? "");
                        OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                        MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                        MyO_DbAdapter.Fill(DT01);


                        long Row_Count = DT01.Rows.Count;

                        if (Row_Count > 0)
                        {
                            for (int wa = 0; wa < Row_Count; wa++)
                            {
                                e_9025_11 = new ty_9025_11();

                                e_9025_11.TJ              = DT01.Rows[wa]["TJ"].ToString().Trim().ToUpper();
                                // (int) unboxing requires the column to be stored as a 32-bit
                                // integer. A smallint, bigint or decimal column throws, and the
                                // whole call then yields an empty list.
                                e_9025_11.nlinea          = (int)DT01.Rows[wa]["nlinea"];
                                e_9025_11.clave           = DT01.Rows[wa]["clave"].ToString().Trim().ToUpper();
                                e_9025_11.tipo_MoM        = DT01.Rows[wa]["tipo_MoM"].ToString().Trim().ToUpper();
                                e_9025_11.tipo_CPI        = DT01.Rows[wa]["tipo_CPI"].ToString().Trim().ToUpper();
                                // premio is unboxed as int first and then widened to decimal, so
                                // this column must also be a 32-bit integer. A decimal column here
                                // would throw.
                                e_9025_11.premio          = (decimal)(int)DT01.Rows[wa]["premio"];
                                e_9025_11.N01             = (int)DT01.Rows[wa]["N01"];
                                e_9025_11.N02             = (int)DT01.Rows[wa]["N02"];
                                e_9025_11.N03             = (int)DT01.Rows[wa]["N03"];
                                e_9025_11.N04             = (int)DT01.Rows[wa]["N04"];
                                e_9025_11.N05             = (int)DT01.Rows[wa]["N05"];
                                e_9025_11.N06             = (int)DT01.Rows[wa]["N06"];
                                e_9025_11.N07             = (int)DT01.Rows[wa]["N07"];
                                e_9025_11.N08             = (int)DT01.Rows[wa]["N08"];
                                e_9025_11.N09             = (int)DT01.Rows[wa]["N09"];
                                e_9025_11.N10             = (int)DT01.Rows[wa]["N10"];
                                // Valor and valor_ganado_9025 are unboxed as decimal, unlike
                                // premio, so those columns must be stored as decimal.
                                e_9025_11.Valor           = (decimal)DT01.Rows[wa]["Valor"];
                                e_9025_11.Gano            = DT01.Rows[wa]["Gano"].ToString().Trim().ToUpper();
                                e_9025_11.valor_ganado_9025 = (decimal)DT01.Rows[wa]["valor_ganado_9025"];


                                L_9025_11.Add(e_9025_11);
                            }
                        }

                        // Returned even when it is empty. Any rows added before an exception are
                        // discarded, because the catch path returns a new list.
                        return L_9025_11;
                    
                }
            }
            catch (Exception)
            {
                
            }
            return new List<ty_9025_11>();
        }
        /// <summary>
        /// Executes ii_SQL as a non-query on the caller's command. The command must already sit on
        /// an open connection, and on a transaction if one is wanted. CommandText is replaced, but
        /// any parameters already on the command stay attached. Returns "" when the statement ran,
        /// even if it touched no rows, and returns an error text otherwise. A zero-row result is
        /// reported only through rr_Error.
        /// </summary>
        public string EjecutaSQL_InsertUpdate(ref OleDbCommand rr_MyO_DbCommand, string ii_SQL, ref string rr_Error)
        {
            // Clearing the ref error first keeps a message from an earlier call from being read as
            // this call's result.
            rr_Error = "";
            long w_Afectados = 0;

            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();


            rr_MyO_DbCommand.CommandText = ii_SQL;
            // Counts attempts for the loop below. Only exceptions that match the lock texts cause
            // another attempt, and there are at most 50 in all.
            int Num_Intentos = 0;

            do
            {
                Num_Intentos += 1;

                try
                {

                    w_Afectados = rr_MyO_DbCommand.ExecuteNonQuery();
                    // Any positive count is success. Zero, or the -1 that ExecuteNonQuery gives
                    // for statements with no row count, leads to the else branch. That branch
                    // still returns "" and only sets rr_Error, so callers must check both values.
                    if (w_Afectados > 0)
                    {
                        return "";
                    }
                    else
                    {
                        rr_Error = "No Pudo Grabrar Este Registro";
                        return "";
                    }



                }
                catch (Exception ex)
                {

                    // The message is placed first in an array, with SLock and SDeadLock after it,
                    // and the array is passed to busca_combinacion_string_and. When that call
                    // returns false, the message goes through Borra_Char_Esp and is returned at
                    // once. When it returns true, the next attempt starts right away with the same
                    // command.
                    string w_Error = ex.Message;

                    string[] Matriz1 = new string[3];
                    Matriz1[0] = w_Error;
                    Matriz1[1] = SLock;
                    Matriz1[2] = SDeadLock;

                    if (!Lib_BELRELOR.busca_combinacion_string_and(Matriz1))
                    {
                        return Lib_BELRELOR.Borra_Char_Esp(w_Error);
                    }
                }





            } while (Num_Intentos < 50);

            // Reached only after 50 attempts in a row each ended in an exception that
            // busca_combinacion_string_and accepted. The caller then gets this fixed text instead
            // of the last database message.
            return "Paso Num De Intento y Esta DeadLock";

        }

        /// <summary>
        /// Fills a table from ii_MySql using the caller's command, so the caller's connection,
        /// transaction and parameters apply. The caller keeps ownership of the connection. Returns
        /// the filled table when it has rows, and otherwise a new empty table, never null. An empty
        /// result and a failed query therefore look the same.
        /// </summary>
        public DataTable Traduce_Db_lee_CMD(ref  OleDbCommand rr_MyO_DbCommand, string ii_MySql)
        {
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            dynamic MyO_DbAdapter = null;
            string W_MySql = "";

            try
            {

                MyO_DbAdapter = new OleDbDataAdapter();
                W_MySql = ii_MySql;
                rr_MyO_DbCommand.CommandText = W_MySql;
                MyO_DbAdapter.SelectCommand = rr_MyO_DbCommand;
                MyO_DbAdapter.Fill(DT01);

                long Row_Count = DT01.Rows.Count;

                if (Row_Count > 0)
                {
                    return DT01;
                }
            }
            catch (Exception)
            {

            }

            // A new table is built here, so any rows a failed Fill may have added to the first
            // table are not handed back.
            DT01 = new DataTable(Lee_DTName("DT01"));
            return DT01;
        }
        /// <summary>
        /// Same retry logic as EjecutaSQL_InsertUpdate, but the caller sets the attempt limit with
        /// ii_max, and ii_reg is appended to both the zero-row text and the final retry text.
        /// Because the loop is do-while, at least one attempt is always made. With ii_max = 3, up
        /// to three attempts run. With ii_max of 0 or 1, exactly one attempt runs before the final
        /// message.
        /// </summary>
        public string EjecutaSQL_InsertUpdate_PLock(ref  OleDbCommand rr_MyO_DbCommand, string ii_SQL, string ii_reg, int ii_max, ref string rr_Error)
        {
            rr_Error = "";
            long w_Afectados = 0;

            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();


            rr_MyO_DbCommand.CommandText = ii_SQL;
            int Num_Intentos = 0;

            do
            {
                Num_Intentos += 1;

                try
                {

                    w_Afectados = rr_MyO_DbCommand.ExecuteNonQuery();
                    if (w_Afectados > 0)
                    {
                        return "";
                    }
                    else
                    {
                        // For example, ii_reg "reg9021" sets rr_Error to "No Pudo Grabrar En
                        // reg9021", while the method itself still returns "".
                        rr_Error = "No Pudo Grabrar En " + ii_reg;
                        return "";
                    }



                }
                catch (Exception ex)
                {

                    string w_Error = ex.Message;

                    string[] Matriz1 = new string[3];
                    Matriz1[0] = w_Error;
                    Matriz1[1] = SLock;
                    Matriz1[2] = SDeadLock;

                    // A false from busca_combinacion_string_and stops retrying and returns the
                    // cleaned message. Only messages it accepts lead to another attempt, while
                    // fewer than ii_max attempts have been made.
                    if (!Lib_BELRELOR.busca_combinacion_string_and(Matriz1))
                    {
                        return Lib_BELRELOR.Borra_Char_Esp(w_Error);
                    }
                }





            } while (Num_Intentos < ii_max);



            // The label is appended after a space, e.g. "Paso Num De Intento y Esta DeadLock
            // reg9021", so the caller can see which table kept failing.
            return "Paso Num De Intento y Esta DeadLock " + ii_reg;

        }

        /// <summary>
        /// Runs one statement in a connection and transaction of its own, through
        /// EjecutaSQL_InsertUpdate. It commits when that returns "" and rolls back when it returns
        /// an error text. A zero-row result only sets the local rr_Error, so it is committed and
        /// reported as "". Failures in opening, beginning, committing or creating the command
        /// return their message upper-cased, trimmed and passed through Borra_Char_Esp.
        /// </summary>
        public string Update_Insert_Auto(string ii_SQL)
        {
            string rr_Error = "";

            bool S_Commit = false;
            long AffectedRows = 0;
            string w_SQL0 = "";

            try
            {
                using (OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    myOleDbConnection.Open();
                    // The transaction must be assigned to the command before execution, because a
                    // command on a connection with an open transaction must be enlisted in it.
                    OleDbTransaction myTrans = myOleDbConnection.BeginTransaction();

                    OleDbCommand myO_DbCommand = myOleDbConnection.CreateCommand();
                    myO_DbCommand.Transaction = myTrans;

                    AffectedRows = 0;
                    S_Commit = false;

                    // The command is passed by ref with its transaction already set. Up to 50 lock
                    // retries happen inside this single transaction.
                    string wMsg_Error = EjecutaSQL_InsertUpdate(ref myO_DbCommand, ii_SQL, ref rr_Error);

                    if (wMsg_Error != "")
                    {
                        try
                        {
                            // A failing rollback is ignored, so the statement's own error text is
                            // still what the caller receives. Leaving the using block then
                            // disposes the connection.
                            myTrans.Rollback();
                        }
                        catch (Exception)
                        {


                        }


                        return wMsg_Error;
                    }

                    // Commit is reached only when the statement ran without error. If Commit
                    // throws, the outer catch returns its cleaned message.
                    myTrans.Commit();
                    S_Commit = true;

                }
            }
            catch (Exception ex)
            {
                string wMsg_Error = ex.Message.ToString().ToUpper().Trim();
                wMsg_Error = new Lib_BELRELOR().Borra_Char_Esp(wMsg_Error);
                return wMsg_Error;
            }
            return "";
        }


        /// <summary>
        /// Returns the external sales total for one station between two dates. It calls the
        /// LVentas_CExterno_xEst procedure with company, station and the two date strings exactly
        /// as given, with no reformatting. Only the first column of the first row is read. Returns
        /// 0 when no row comes back, when the value is DBNull (an empty string makes decimal.Parse
        /// throw), or on any failure.
        /// </summary>
        public decimal lee_total_venta_externas(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin)
        {
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long w_No_Row = 0;
            string MySql = " LVentas_CExterno_xEst ? ,?, ?,?";


            decimal Resultado;
            Resultado = 0;

            try
            {

                using (OleDbConnection MyOleDbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyOleDbConnection.Open();

                    OleDbCommand MyCommand = MyOleDbConnection.CreateCommand();

                    MyCommand.CommandText = MySql;                  
                    MyCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    MyCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    MyCommand.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                    MyCommand.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");

                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MyCommand;
                    MyDataAdapter.Fill(DT01);

                    w_No_Row = DT01.Rows.Count;

                    if (w_No_Row <= 0)
                    {
                        return 0;
                    }

                    // decimal.Parse uses the current culture, so the procedure's value must be in
                    // a form that culture accepts. For example, 1500.25 parses only where "." is
                    // the decimal separator.
                    Resultado = decimal.Parse(DT01.Rows[0][0].ToString());



                }
                return Resultado;

            }
            catch (Exception)
            {


            }



            return 0;
        }
        #endregion
        #region NL_Est_HA

        /// <summary>
        /// Finds, through procedure L9017, the row that refers to the given ticket (station,
        /// sequence and document passed as the _r fields), and copies only the first row returned.
        /// Returns null when nothing is found or on any failure, including a DBNull in the
        /// fecha_9017 or valor_ganado_9017 casts.
        /// </summary>
        public NL_Est_HA.E_9017 Lee_9017_XTicket(string ii_estacion_r, string ii_sec_ticket_r, string ii_doc_ticket_r)
        {
            NL_Est_HA.E_9017 e_9017 = new NL_Est_HA.E_9017();

            string MySql = " L9017 ?,?,?,?";

            string Num_Letra = Lee_DTName("DT01");
            DataTable DT01 = new DataTable(Num_Letra);

            try
            {
                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyO_DbConnection.Open();
                    OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                    MyO_DbCommand.CommandText = MySql;
                    MyO_DbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    MyO_DbCommand.Parameters.AddWithValue("@estacion_r", ii_estacion_r ?? "");
                    MyO_DbCommand.Parameters.AddWithValue("@sec_ticket_r", ii_sec_ticket_r ?? "");
                    MyO_DbCommand.Parameters.AddWithValue("@doc_ticket_r", ii_doc_ticket_r ?? "");
                    OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                    MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                    MyO_DbAdapter.Fill(DT01);

                    long Row_Count = DT01.Rows.Count;

                    if (Row_Count <= 0)
                    {
                        return null;
                    }

                    // Text fields are trimmed but not upper-cased, unlike the ticket readers
                    // above, so their original case is kept.
                    e_9017.estacion_9017 = DT01.Rows[0]["estacion_9017"].ToString().Trim();
                    e_9017.sec_pago_9017 = DT01.Rows[0]["sec_pago_9017"].ToString().Trim();
                    e_9017.doc_pago_9017 = DT01.Rows[0]["doc_pago_9017"].ToString().Trim();

                    // The DateTime and decimal unboxing casts throw on DBNull or on another stored
                    // type, and that makes the method return null.
                    e_9017.fecha_9017 = (DateTime)DT01.Rows[0]["fecha_9017"];
                    e_9017.tipo_doc_9017 = DT01.Rows[0]["tipo_doc_9017"].ToString().Trim();
                    e_9017.status_9017 = DT01.Rows[0]["status_9017"].ToString().Trim();

                    e_9017.estacion_r_9017 = DT01.Rows[0]["estacion_r_9017"].ToString().Trim();
                    e_9017.sec_ticket_r_9017 = DT01.Rows[0]["sec_ticket_r_9017"].ToString().Trim();
                    e_9017.doc_ticket_r_9017 = DT01.Rows[0]["doc_ticket_r_9017"].ToString().Trim();

                    e_9017.descr_9017 = DT01.Rows[0]["descr_9017"].ToString().Trim();
                    e_9017.doc_pago_9017 = DT01.Rows[0]["doc_pago_9017"].ToString().Trim();
                    e_9017.valor_ganado_9017 = (decimal)DT01.Rows[0]["valor_ganado_9017"];

                    return e_9017;
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Reads the single reg9010a row for a ticket through procedure L9010a, copying the first
        /// row only. Returns null when none is found or on any failure, such as a DBNull in
        /// fecha_cre_9010a.
        /// </summary>
        public NL_Est_HA.E_reg9010a Lee_9010a(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket)
        {
            NL_Est_HA.E_reg9010a e_9010a = new NL_Est_HA.E_reg9010a();

            string MySql = " L9010a ?,?,?,?";

            string Num_Letra = Lee_DTName("DT01");
            DataTable DT01 = new DataTable(Num_Letra);

            try
            {
                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyO_DbConnection.Open();
                    OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                    MyO_DbCommand.CommandText = MySql;
                    MyO_DbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    MyO_DbCommand.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    MyO_DbCommand.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                    MyO_DbCommand.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket ?? "");
                    OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                    MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                    MyO_DbAdapter.Fill(DT01);

                    long Row_Count = DT01.Rows.Count;

                    if (Row_Count <= 0)
                    {
                        return null;
                    }

                    e_9010a.estacion_9010a = DT01.Rows[0]["estacion_9010a"].ToString().Trim();
                    e_9010a.sec_ticket_9010a = DT01.Rows[0]["sec_ticket_9010a"].ToString().Trim();
                    e_9010a.doc_ticket_9010a = DT01.Rows[0]["doc_ticket_9010a"].ToString().Trim();
                    e_9010a.motivo_9010a = DT01.Rows[0]["motivo_9010a"].ToString().Trim();
                    e_9010a.comentario_9010a = DT01.Rows[0]["comentario_9010a"].ToString().Trim();
                    e_9010a.creado_por_9010a = DT01.Rows[0]["creado_por_9010a"].ToString().Trim();
                    e_9010a.fecha_cre_9010a = (DateTime)DT01.Rows[0]["fecha_cre_9010a"];

                    return e_9010a;
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        #region add_9013h 
        /// <summary>
        /// Inserts or updates one reg9013h row by calling I9013h when ii_modo is exactly "a" and
        /// U9013h for any other value. The comparison is case-sensitive, so "A" performs an update.
        /// Runs in a transaction of its own and returns true once the commit succeeds, whatever row
        /// count the procedure reports. Returns false after a rollback, or when the connection
        /// cannot be opened.
        /// </summary>
        public bool Insert_9013h(ty_E9013h ii_E9013h, string ii_usuario, string ii_modo)
        {


            long AffectedRows = 0;

            string MySql = "";
            DateTime Fecha_Servidor = DateTime.Now;


            string Fecha_Server = "";
            Fecha_Server = Fecha_Servidor.ToString("yyyy/MM/dd HH:mm:ss");

            if (ii_modo == "a")
                MySql = "I9013h";
            else
                MySql = "U9013h";

            try
            {

                using (OleDbConnection myOleDbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    {

                        myOleDbConnection.Open();
                        OleDbTransaction myTrans = myOleDbConnection.BeginTransaction();
                        OleDbCommand myO_DbCommand = myOleDbConnection.CreateCommand();
                        myO_DbCommand.Transaction = myTrans;


                        // With ii_modo "a", the command text becomes "I9013h ?, ?, ?", and the
                        // three parameters below fill the placeholders in order.
                        MySql += " ?, ?, ?";

                        AffectedRows = 0;
                        myO_DbCommand.CommandText = MySql;
                        myO_DbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        // The date is sent as text in yyyy/MM/dd HH:mm:ss form, not as a DateTime
                        // parameter, so the procedure receives a formatted string.
                        myO_DbCommand.Parameters.AddWithValue("@fecha", ii_E9013h.fecha_9013h.ToString("yyyy/MM/dd HH:mm:ss"));
                        myO_DbCommand.Parameters.AddWithValue("@cvol", Convert.ToString(ii_E9013h.cvol_9013h) ?? "");

                        try
                        {
                            AffectedRows = myO_DbCommand.ExecuteNonQuery();
                            // The commit sits inside the same try as the execution, so a failed
                            // commit also leads to the rollback attempt and a false result.
                            myTrans.Commit();

                            return true;

                        }
                        catch (Exception)
                        {

                            try
                            {
                                // Errors from the rollback itself are ignored, so the method still
                                // returns false without throwing.
                                myTrans.Rollback();

                            }
                            catch (Exception)
                            {

                            }

                            return false;
                        }




                    }
                }
            }
            catch (Exception)
            {
                return false;

            }



        }
        #endregion
        #region add_Consulta_Banca_Esp
        /// <summary>
        /// Runs the caller's SQL text as given and joins the trimmed, upper-cased banca_9003 value
        /// of every row into a comma-separated list of single-quoted items. For example, rows "b1"
        /// and "B2 " give "'B1','B2'". Returns "" for blank SQL, no rows, or a failed query. A null
        /// ii_sql throws, because its ToString call is outside the try.
        /// </summary>
        public string Consulta_Banca_Esp(string ii_sql)
        {
            ii_sql = ii_sql.ToString().Trim();
            if (ii_sql == "")
                return "";

            string Resultado = "";
            string mySql = "";
            string Num_Letra = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + Num_Letra);

            try
            {
                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                   
                        MyO_DbConnection.Open();
                        mySql = ii_sql;
                        OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                        MyO_DbCommand.CommandText = mySql;
                        OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                        MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                        MyO_DbAdapter.Fill(DT01);

                        long Row_Count = DT01.Rows.Count;

                        if (Row_Count <= 0)
                        {
                            return "";
                        }

                        string a = ""; string c = "";
                        for (int wb = 0; wb < Row_Count; wb++)
                        {
                            a = DT01.Rows[wb]["banca_9003"].ToString().ToUpper().Trim();
                            // c is empty on the first pass and a comma afterwards, so the list has
                            // no leading or trailing comma. A value that contains a quote is
                            // copied unchanged between the added quotes.
                            Resultado = Resultado + c + "'" + a + "'";
                            c = ",";
                        }
                    
                }
                Resultado = Resultado.ToString().Trim();
            }
            catch (Exception)
            {

            }

            return Resultado;
        }
        #endregion

        #region add_Consulta_Estacion_Esp
        /// <summary>
        /// Same as Consulta_Banca_Esp but collects estacion_9005 values. For example, rows "e01"
        /// and "E02" give "'E01','E02'". Any exception returns "" directly. A null ii_sql again
        /// throws before the try is entered.
        /// </summary>
        public string Consulta_Estacion_Esp(string ii_sql)
        {
            ii_sql = ii_sql.ToString().Trim();
            if (ii_sql == "")
                return "";

            string Resultado = "";

            string mySql = "";
            string Num_Letra = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + Num_Letra);

            try
            {

                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                   
                        MyO_DbConnection.Open();
                        mySql = ii_sql;
                        OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                        MyO_DbCommand.CommandText = mySql;
                        OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                        MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                        MyO_DbAdapter.Fill(DT01);

                        long Row_Count = DT01.Rows.Count;
                        if (Row_Count <= 0)
                        {
                            return "";
                        }

                        string a = ""; string c = "";
                        for (int wb = 0; wb < Row_Count; wb++)
                        {
                            // The column name is fixed, so the caller's SQL must return a column
                            // named estacion_9005. Otherwise the first row throws and the result
                            // is "".
                            a = DT01.Rows[wb]["estacion_9005"].ToString().ToUpper().Trim();
                            Resultado = Resultado + c + "'" + a + "'";
                            c = ",";
                        }
                    
                }
                Resultado = Resultado.ToString().Trim();
            }
            catch (Exception)
            {
                return "";
            }

            return Resultado;
        }
        #endregion


        #region add_Lee_Reg9601
        /// <summary>
        /// Reads every reg9601 row with activo = 'X' and returns the trimmed correo_Para_9601
        /// values in table order. The query filters on neither company nor the argument. Returns
        /// null, never an empty list, when no row is active or the query fails.
        /// </summary>
        public List<string> Lee_Reg9601(int ii_Trabaja)
        {

            string mySql = "";
            DataTable DT01 = new DataTable("DT01");

            List<string> E_9601 = new List<string>();

            try
            {

                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                    
                        MyO_DbConnection.Open();
                        // The filter is fixed text with no parameters, so the same rows come back
                        // for every caller.
                        mySql = " select * from reg9601 where activo='X'";
                        OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                        MyO_DbCommand.CommandText = mySql;
                        OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                        MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                        MyO_DbAdapter.Fill(DT01);


                        long W_No_Row = DT01.Rows.Count;

                        if (W_No_Row <= 0)
                        {
                            return null;
                        }

                        string correo = "";

                        for (int wa = 0; wa < W_No_Row; wa++)
                        {
                            correo = DT01.Rows[wa]["correo_Para_9601"].ToString().Trim();

                            E_9601.Add(correo);
                        }

                        return E_9601;
                    
                }


            }
            catch (Exception)
            {
                return null;
            }


        }
        #endregion


        #region add_Lee_If_DFeriado
        /// <summary>
        /// Asks procedure LDFeriado whether the date is a holiday for the given group and company.
        /// The answer is true when it returns at least one row, whatever that row contains. No
        /// rows, or any failure, gives false, so a database error reads the same as a normal day.
        /// </summary>
        public bool Lee_If_DFeriado(string ii_Grupo, DateTime ii_Fecha)
        {
            string MySql = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyO_DbConnection = new OleDbConnection(MyConnectionString_01))
                {
                  

                        MyO_DbConnection.Open();
                        // This call is prefixed with exec, unlike the other procedure calls here.
                        // The three placeholders take company, group and the date formatted as
                        // yyyy/MM/dd, in that order.
                        MySql = " exec LDFeriado ?, ?, ?";
                        OleDbCommand MyO_DbCommand = MyO_DbConnection.CreateCommand();
                        MyO_DbCommand.CommandText = MySql;
                        MyO_DbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyO_DbCommand.Parameters.AddWithValue("@grupo", ii_Grupo ?? "");
                        MyO_DbCommand.Parameters.AddWithValue("@fecha", ii_Fecha.ToString("yyyy/MM/dd"));
                        OleDbDataAdapter MyO_DbAdapter = new OleDbDataAdapter();
                        MyO_DbAdapter.SelectCommand = MyO_DbCommand;
                        MyO_DbAdapter.Fill(DT01);




                        // Only the count is checked. None of the row's values is read.
                        long W_No_Row = DT01.Rows.Count;

                        if (W_No_Row <= 0)
                        {
                            return false;
                        }


                        return true;
                    
                }


            }
            catch
            {
                return false;
            }

        }
        #endregion

        #endregion
    }
}
