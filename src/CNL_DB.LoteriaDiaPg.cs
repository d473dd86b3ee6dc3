/*
 * Reads lottery-of-the-day settings and lottery groups for the company in MyCompania and maps each
 * result row into ty_ELoteria or ty_EGrupoLot objects. The reads come either from SQL Server
 * through OLE DB or from PostgreSQL through Npgsql. Each method opens its own connection, fills a
 * DataTable, uppercases and trims text columns, and returns null when no rows come back or when
 * any exception reaches its outer catch. The PostgreSQL local variant also adds to each lottery
 * its previous draw, accumulated amount, number groups, prize table and a weekday schedule from
 * the same connection. For lotteries tied to a consortium it then asks a remote service through
 * CNL_WS for the current draw, and blanks the entries for which it gets no valid answer.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {


        /// <summary>
        /// SLock and SDeadLock are the text fragments matched against an OLE DB error message to
        /// decide whether a failed read is retried.
        /// </summary>
        /// <summary>
        /// Reads the lotteries for the weekday of ii_FechaJuego from SQL Server. It returns null
        /// when there are no rows or when any read or conversion fails, never an empty list.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_Del_Dia_Premio_odb(DateTime ii_FechaJuego)
        {
            // Error text is built into this local only; the caller learns of any failure solely
            // through the null return.
            String oi_salida = "";

            String sqls = "";


            // Only the table name depends on Lee_DTName; the table itself starts empty and
            // receives rows from the adapter's Fill.
            String nomDT = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + nomDT);

            List<ty_ELoteria> WLGN = new List<ty_ELoteria>();

            ty_ELoteria WTGN;

            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so adding 1 gives 1 to 7. For
            // example, a Wednesday (3) becomes "4", which is parsed back to an int when bound as
            // the second parameter.
            String dia_semana = ((int)ii_FechaJuego.DayOfWeek + 1).ToString();

            try
            {
                // *****************************************************************
                //Base de datos descargadas Loteria_Del_Dia por Grupo
                //*****************************************************************

                using (var conn = new OleDbConnection(MyConnectionString_01))
                {
                    // The using block disposes the connection on every exit, including the early
                    // return null statements inside the retry loop and after an empty read.
                    conn.Open();
                    // OLE DB binds '?' placeholders by position, not by name. The company must
                    // therefore be added first and the weekday second, whatever names are given to
                    // AddWithValue.
                    sqls = "exec LLotDelDiaSemana ?, ?";
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sqls;
                    // A null MyCompania is sent as an empty string rather than as a database null.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@dia_semana", int.Parse(dia_semana));

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;




                    // The loop repeats Fill until it succeeds. It stops and returns null when the
                    // error is not recognised by oLib or when too many attempts have failed.
                    Lib_BELRELOR oLib = new Lib_BELRELOR();
                    Boolean bSal01 = false;
                    int Wi_Int_intentos = 0;
                    do
                    {
                        try
                        {
                            // Each retry runs Fill again on the same DT01 immediately, with no
                            // pause between attempts.
                            adapter.Fill(DT01);
                            bSal01 = true;
                        }
                        catch (Exception ex1)
                        {
                            String mMensaje = ex1.Message;
                            // The error message, SLock and SDeadLock are passed together to
                            // busca_combinacion_string_and. A false result ends the method at
                            // once, so only errors that this check accepts are retried.
                            String[] aas = { mMensaje, SLock, SDeadLock };
                            // The counter is tested before it is incremented, so the method gives
                            // up on the 52nd consecutive failure, when the counter already holds
                            // 51. That allows 51 retries after the first failure.
                            if (Wi_Int_intentos > 50 || oLib.busca_combinacion_string_and(aas) == false)
                            {
                                oi_salida = "No Pudo Actualizar LLotDelDiaSemana, " + ex1.Message;
                                return null;
                            }
                            Wi_Int_intentos++;
                        }
                    } while (bSal01 == false);

                    // An empty result returns null here, and the using block closes the
                    // connection.
                    long N2 = DT01.Rows.Count;
                    if (N2 <= 0)
                        return null;


                    //26-5-2017
                    int i = 0;
                    while (i < N2)
                    {
                        WTGN = new ty_ELoteria();
                        // Numeric columns are parsed from their text form. A DBNull renders as an
                        // empty string, so int.Parse throws, the outer catch takes over, and the
                        // whole method returns null rather than skipping one row.
                        WTGN.orden_9007b = int.Parse(DT01.Rows[i]["orden_9007b"].ToString());

                        WTGN.loteria_9007 = DT01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim();
                        WTGN.descr_9007 = DT01.Rows[i]["descr_9007"].ToString().ToUpper().Trim();
                        WTGN.grupo_9007 = DT01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                        WTGN.dia_semana_9007 = int.Parse(DT01.Rows[i]["dia_semana_9007"].ToString());
                        WTGN.hora_inicio_9007 = DT01.Rows[i]["hora_inicio_9007"].ToString().ToUpper().Trim();
                        WTGN.hora_cierre_9007 = DT01.Rows[i]["hora_cierre_9007"].ToString().ToUpper().Trim();
                        WTGN.tipo_combinacion_9007 = DT01.Rows[i]["tipo_combinacion_9007"].ToString().ToUpper().Trim();

                        WTGN.empieza_en_9007b = int.Parse(DT01.Rows[i]["empieza_en_9007b"].ToString());

                        WTGN.numeros_max_9007 = int.Parse(DT01.Rows[i]["numeros_max_9007"].ToString());
                        WTGN.cantidad_num_9007 = int.Parse(DT01.Rows[i]["cantidad_num_9007"].ToString());
                        WTGN.num_extra_9007 = int.Parse(DT01.Rows[i]["num_extra_9007"].ToString());

                        WTGN.repite_num_9007b = DT01.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim();
                        WTGN.consorcio_a_9007b = DT01.Rows[i]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        WTGN.dig_num_gana_9007b = DT01.Rows[i]["dig_num_gana_9007b"].ToString().ToUpper().Trim();

                        // A row tied to a consortium (anything other than "NA") that has an empty
                        // dig_num_gana_9007b is dropped, and the fields already filled are
                        // discarded. The index must advance before continue or the loop would
                        // repeat the same row forever. If every row is dropped, the method returns
                        // an empty list.
                        if (WTGN.consorcio_a_9007b != "NA" && WTGN.dig_num_gana_9007b == "")
                        {
                            i = i + 1;
                            continue;
                        }


                        WTGN.descr_9007b = DT01.Rows[i]["descr_9007b"].ToString().ToUpper().Trim();
                        WTGN.intervalo_9007b = int.Parse(DT01.Rows[i]["intervalo_9007b"].ToString().Trim());
                        WTGN.jp_cant_x_ticket_9007b = int.Parse(DT01.Rows[i]["jp_cant_x_ticket_9007b"].ToString().Trim());

                        // A direct cast unboxes the stored value, so the column must arrive as
                        // decimal. A DBNull or another numeric type throws InvalidCastException,
                        // and the outer catch then returns null for the whole list.
                        WTGN.jp_v_min_9007b = (decimal)DT01.Rows[i]["jp_v_min_9007b"];
                        WTGN.jp_v_min_gratis_9007b = (decimal)DT01.Rows[i]["jp_v_min_gratis_9007b"];
                        WTGN.seg_desp_premio_9007b = int.Parse(DT01.Rows[i]["seg_desp_premio_9007b"].ToString());

                        WTGN.grupo_h_9007b = DT01.Rows[i]["grupo_h_9007b"].ToString().ToUpper().Trim();


                        WTGN.activa_qui_9007 = DT01.Rows[i]["activa_qui_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_pale_9007 = DT01.Rows[i]["activa_pale_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_tri_9007 = DT01.Rows[i]["activa_tri_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_td_9007 = DT01.Rows[i]["activa_td_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p3c_9007 = DT01.Rows[i]["activa_p3c_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p3d_9007 = DT01.Rows[i]["activa_p3d_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p4c_9007 = DT01.Rows[i]["activa_p4c_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p4d_9007 = DT01.Rows[i]["activa_p4d_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_comb_9007 = DT01.Rows[i]["activa_comb_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_pd_9007 = DT01.Rows[i]["activa_pd_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L04_9007 = DT01.Rows[i]["activa_L04_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L05_9007 = DT01.Rows[i]["activa_L05_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L06_9007 = DT01.Rows[i]["activa_L06_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L07_9007 = DT01.Rows[i]["activa_L07_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L08_9007 = DT01.Rows[i]["activa_L08_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_s6_9007 = DT01.Rows[i]["activa_s6_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_cc_9007 = DT01.Rows[i]["activa_cc_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_jp_9007 = DT01.Rows[i]["activa_jp_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_q_e_9007 = DT01.Rows[i]["activa_q_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p_e_9007 = DT01.Rows[i]["activa_p_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_pd_e_9007 = DT01.Rows[i]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_t_e_9007 = DT01.Rows[i]["activa_t_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_td_e_9007 = DT01.Rows[i]["activa_td_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_b_e_9007 = DT01.Rows[i]["activa_b_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_s_e_9007 = DT01.Rows[i]["activa_s_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_bm_9007 = DT01.Rows[i]["activa_bm_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_bc_9007 = DT01.Rows[i]["activa_bc_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_bi_9007 = DT01.Rows[i]["activa_bi_9007"].ToString().ToUpper().Trim();

                        WTGN.cant_max_quini_9007 = (decimal)DT01.Rows[i]["cant_max_quini_9007"];
                        WTGN.valor_max_pale_9007 = (decimal)DT01.Rows[i]["valor_max_pale_9007"];
                        WTGN.valor_max_pale_9007 = (decimal)DT01.Rows[i]["valor_max_pale_9007"];
                        WTGN.valor_max_tri_9007 = (decimal)DT01.Rows[i]["valor_max_tri_9007"];
                        WTGN.valor_max_td_9007 = (decimal)DT01.Rows[i]["valor_max_td_9007"];
                        WTGN.valor_max_p3c_9007 = (decimal)DT01.Rows[i]["valor_max_p3c_9007"];
                        WTGN.valor_max_p3d_9007 = (decimal)DT01.Rows[i]["valor_max_p3d_9007"];
                        WTGN.valor_max_p4c_9007 = (decimal)DT01.Rows[i]["valor_max_p4c_9007"];
                        WTGN.valor_max_p4d_9007 = (decimal)DT01.Rows[i]["valor_max_p4d_9007"];
                        WTGN.valor_max_comb_9007 = (decimal)DT01.Rows[i]["valor_max_comb_9007"];
                        WTGN.valor_max_pd_9007 = (decimal)DT01.Rows[i]["valor_max_pd_9007"];
                        WTGN.valor_max_L04_9007 = (decimal)DT01.Rows[i]["valor_max_L04_9007"];
                        WTGN.valor_max_L05_9007 = (decimal)DT01.Rows[i]["valor_max_L05_9007"];
                        WTGN.valor_max_L06_9007 = (decimal)DT01.Rows[i]["valor_max_L06_9007"];
                        WTGN.valor_max_L07_9007 = (decimal)DT01.Rows[i]["valor_max_L07_9007"];
                        WTGN.valor_max_L08_9007 = (decimal)DT01.Rows[i]["valor_max_L08_9007"];
                        WTGN.valor_max_s6_9007 = (decimal)DT01.Rows[i]["valor_max_s6_9007"];
                        WTGN.valor_max_cc_9007 = (decimal)DT01.Rows[i]["valor_max_cc_9007"];
                        WTGN.valor_max_jp_9007 = (decimal)DT01.Rows[i]["valor_max_jp_9007"];
                        WTGN.valor_max_q_e_9007 = (decimal)DT01.Rows[i]["valor_max_q_e_9007"];
                        WTGN.valor_max_p_e_9007 = (decimal)DT01.Rows[i]["valor_max_p_e_9007"];
                        WTGN.valor_max_pd_e_9007 = (decimal)DT01.Rows[i]["valor_max_pd_e_9007"];
                        WTGN.valor_max_t_e_9007 = (decimal)DT01.Rows[i]["valor_max_t_e_9007"];
                        WTGN.valor_max_td_e_9007 = (decimal)DT01.Rows[i]["valor_max_td_e_9007"];
                        WTGN.valor_max_b_e_9007 = (decimal)DT01.Rows[i]["valor_max_b_e_9007"];
                        WTGN.valor_max_s_e_9007 = (decimal)DT01.Rows[i]["valor_max_s_e_9007"];
                        WTGN.valor_max_bm_9007 = (decimal)DT01.Rows[i]["valor_max_bm_9007"];
                        WTGN.valor_max_bc_9007 = (decimal)DT01.Rows[i]["valor_max_bc_9007"];
                        WTGN.valor_max_bi_9007 = (decimal)DT01.Rows[i]["valor_max_bi_9007"];

                        // Only rows that pass the consortium filter and convert without error
                        // reach the list. They are added in the order the procedure returns them.
                        WLGN.Add(WTGN);
                        i = i + 1;
                    }//i

                }


                // *****************************************************************
                // FIN Base de datos descargadas Loteria_Del_Dia por Grupo
                // *****************************************************************




                return WLGN;
            }
            catch (Exception WpEx1)
            {
                string message = WpEx1.Message;
                oi_salida = "CNL_DB Lee_Loteria_Del_Dia_Premio_odb(" + message + ")";



            }
            return null;
        }


        /// <summary>
        /// Reads each lottery group with its payment sequence from the LGrupoLot_TA procedure
        /// through OLE DB. Unlike the daily lottery read, it makes a single attempt with no retry,
        /// so a lock error also ends in null. It returns null on an empty result or on any
        /// exception.
        /// </summary>
        public List<ty_EGrupoLot> Lee_LEGrupoLot_odb()
        {
            Lib_BELRELOR oLib = new Lib_BELRELOR(); String oi_salida = "";

            String sqls = "";

            String nomDT = Lee_DTName("");
            DataTable DT07 = new DataTable("DT01" + nomDT);

            List<ty_EGrupoLot> WLGN = new List<ty_EGrupoLot>();

            ty_EGrupoLot WTGN;

            try
            {
                using (var conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    // A single positional '?' is bound to the company value added below.
                    sqls = "exec LGrupoLot_TA ?";
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sqls;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    // The rows stay in the disconnected DataTable after the using block closes the
                    // connection, so the mapping below needs no open connection.
                    adapter.Fill(DT07);
                }

                // Zero rows gives null, not an empty list, so callers have to test for null.
                long N2 = DT07.Rows.Count;
                if (N2 <= 0)
                    return null;

                for (int i = 0; i < N2; i++)
                {
                    WTGN = new ty_EGrupoLot();

                    // Both values are uppercased and trimmed; a DBNull becomes an empty string
                    // here instead of throwing.
                    WTGN.grupo_9007b = DT07.Rows[i]["grupo_9007b"].ToString().ToUpper().Trim();
                    WTGN.sec_pago_9007b = DT07.Rows[i]["sec_pago_9007b"].ToString().ToUpper().Trim();
                    WLGN.Add(WTGN);

                }//i
                return WLGN;

            }
            catch (Exception WpEx1)
            {
                string message = WpEx1.Message;
                oi_salida = "CNL_DB Lee_LEGrupoLot_odb(" + message + ")";

            }
            return null;

        }

        /// <summary>
        /// PostgreSQL twin of Lee_LEGrupoLot_odb: the same groups and payment sequence, read with
        /// Npgsql from the LGrupoLot_TA function. It returns null on an empty result or on any error.
        /// </summary>
        public List<ty_EGrupoLot> Lee_LEGrupoLot_pg()
        {
            Lib_BELRELOR oLib = new Lib_BELRELOR(); String oi_salida = "";

            String sqls = "";

            String nomDT = Lee_DTName("");
            DataTable DT07 = new DataTable("DT01" + nomDT);

            List<ty_EGrupoLot> WLGN = new List<ty_EGrupoLot>();

            ty_EGrupoLot WTGN;

            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(MyConnectionString_PG_01))
                {
                    conn.Open();
                    // Npgsql matches the @compania placeholder to the parameter added under the
                    // name "compania" without the prefix.
                    sqls = "select * from LGrupoLot_TA(@compania)";
                    NpgsqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sqls;
                    cmd.Parameters.AddWithValue("compania", MyCompania ?? "");

                    NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
                    adapter.SelectCommand = cmd;
                    // Any connection or query error jumps to the catch below and yields null, with
                    // no retry.
                    adapter.Fill(DT07);
                }

                // As in the OLE DB version, no rows means null rather than an empty list.
                long N2 = DT07.Rows.Count;
                if (N2 <= 0)
                    return null;

                for (int i = 0; i < N2; i++)
                {
                    WTGN = new ty_EGrupoLot();

                    WTGN.grupo_9007b = DT07.Rows[i]["grupo_9007b"].ToString().ToUpper().Trim();
                    WTGN.sec_pago_9007b = DT07.Rows[i]["sec_pago_9007b"].ToString().ToUpper().Trim();
                    WLGN.Add(WTGN);

                }//i
                return WLGN;

            }
            catch (Exception WpEx1)
            {
                string message = WpEx1.Message;
                oi_salida = "CNL_DB Lee_LEGrupoLot_pg(" + message + ")";

            }
            return null;

        }

        /// <summary>
        /// Builds the full daily lottery list from PostgreSQL. For each lottery it issues five more
        /// queries on the same open connection. Once the connection is closed, it asks a remote
        /// consortium service for every lottery whose consortium field is set. Any exception
        /// outside the inner catches returns null for the whole call.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_Del_Dia_Local_pg(ty_EGlobales_00GN ii_EGlobales_00GN, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, DateTime ii_FechaJuego)
        {


            Lib_BELRELOR oLib = new Lib_BELRELOR(); String oi_salida = "";

            String sqls = "";


            String nomDT = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + nomDT);
            DataTable DT02 = new DataTable("DT02" + nomDT);
            DataTable DT03 = new DataTable("DT03" + nomDT);
            DataTable DT07 = new DataTable("DT07" + nomDT);
            DataTable DT08 = new DataTable("DT08" + nomDT);
            DataTable DT71 = new DataTable("DT71" + nomDT);

            List<ty_ELoteria> WLGN = new List<ty_ELoteria>();

            ty_ELoteria WTGN;
            ty_ELoteria_GN WTGN_GN;
            ty_ELoteria_CD WTGN_CD;


            // This is the same 1 to 7 weekday mapping as in the OLE DB reader. It is used both for
            // the main query and for the per-lottery schedule query.
            String dia_semana = ((int)ii_FechaJuego.DayOfWeek + 1).ToString();

            try
            {
                // *****************************************************************
                //Base de datos descargadas Loteria_Del_Dia por Grupo
                // *****************************************************************

                using (NpgsqlConnection conn = new NpgsqlConnection(MyConnectionString_PG_01))
                {
                    // All later commands inside the loop reuse this connection. Each Fill reads
                    // its result to completion before the next command is created, so only one
                    // command is active on the connection at any time.
                    conn.Open();
                    sqls = "select * from LLotDelDiaGru_Local(@compania, @dia_semana)";

                    NpgsqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sqls;
                    cmd.Parameters.AddWithValue("compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("dia_semana", int.Parse(dia_semana));

                    NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT01);

                    // An empty main result returns null before any per-lottery query runs.
                    long N2 = DT01.Rows.Count;
                    if (N2 <= 0)
                        return null;


                    int i = 0;
                    while (i<N2)
                    {
                        WTGN = new ty_ELoteria();
                        WTGN.orden_9007b = int.Parse(DT01.Rows[i]["orden_9007b"].ToString());

                        WTGN.loteria_9007 = DT01.Rows[i]["loteria_9007"].ToString().ToUpper().Trim();
                        WTGN.grupo_9007 = DT01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                        WTGN.dia_semana_9007 = int.Parse(DT01.Rows[i]["dia_semana_9007"].ToString());
                        WTGN.hora_inicio_9007 = DT01.Rows[i]["hora_inicio_9007"].ToString().ToUpper().Trim();
                        WTGN.hora_cierre_9007 = DT01.Rows[i]["hora_cierre_9007"].ToString().ToUpper().Trim();
                        WTGN.tipo_combinacion_9007 = DT01.Rows[i]["tipo_combinacion_9007"].ToString().ToUpper().Trim();

                        WTGN.empieza_en_9007b = int.Parse(DT01.Rows[i]["empieza_en_9007b"].ToString());
                        WTGN.numeros_max_9007 = int.Parse(DT01.Rows[i]["numeros_max_9007"].ToString());
                        WTGN.cantidad_num_9007 = int.Parse(DT01.Rows[i]["cantidad_num_9007"].ToString());
                        WTGN.num_extra_9007 = int.Parse(DT01.Rows[i]["num_extra_9007"].ToString());

                        WTGN.repite_num_9007b = DT01.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim();
                        WTGN.consorcio_a_9007b = DT01.Rows[i]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                        // "NA" is turned into an empty string here instead of skipping the row. As
                        // a result, the later consortium pass tests only for a non-empty value,
                        // and every row of the main query is kept.
                        if (WTGN.consorcio_a_9007b == "NA")
                            WTGN.consorcio_a_9007b = "";

                        WTGN.dig_num_gana_9007b = DT01.Rows[i]["dig_num_gana_9007b"].ToString().ToUpper().Trim();

                        WTGN.descr_9007b = DT01.Rows[i]["descr_9007b"].ToString().ToUpper().Trim();

                        WTGN.intervalo_9007b = int.Parse(DT01.Rows[i]["intervalo_9007b"].ToString().Trim());

                        WTGN.jp_cant_x_ticket_9007b = int.Parse(DT01.Rows[i]["jp_cant_x_ticket_9007b"].ToString().Trim());

                        WTGN.jp_v_min_9007b = (decimal)DT01.Rows[i]["jp_v_min_9007b"];

                        WTGN.jp_v_min_gratis_9007b = (decimal)DT01.Rows[i]["jp_v_min_gratis_9007b"];

                        WTGN.seg_desp_premio_9007b = int.Parse(DT01.Rows[i]["seg_desp_premio_9007b"].ToString());

                        WTGN.grupo_h_9007b = DT01.Rows[i]["grupo_h_9007b"].ToString().ToUpper().Trim();


                        WTGN.activa_qui_9007 = DT01.Rows[i]["activa_qui_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_pale_9007 = DT01.Rows[i]["activa_pale_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_tri_9007 = DT01.Rows[i]["activa_tri_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_td_9007 = DT01.Rows[i]["activa_td_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p3c_9007 = DT01.Rows[i]["activa_p3c_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p3d_9007 = DT01.Rows[i]["activa_p3d_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p4c_9007 = DT01.Rows[i]["activa_p4c_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p4d_9007 = DT01.Rows[i]["activa_p4d_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_comb_9007 = DT01.Rows[i]["activa_comb_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_pd_9007 = DT01.Rows[i]["activa_pd_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L04_9007 = DT01.Rows[i]["activa_L04_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L05_9007 = DT01.Rows[i]["activa_L05_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L06_9007 = DT01.Rows[i]["activa_L06_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L07_9007 = DT01.Rows[i]["activa_L07_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_L08_9007 = DT01.Rows[i]["activa_L08_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_s6_9007 = DT01.Rows[i]["activa_s6_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_cc_9007 = DT01.Rows[i]["activa_cc_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_jp_9007 = DT01.Rows[i]["activa_jp_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_q_e_9007 = DT01.Rows[i]["activa_q_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_p_e_9007 = DT01.Rows[i]["activa_p_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_pd_e_9007 = DT01.Rows[i]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_t_e_9007 = DT01.Rows[i]["activa_t_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_td_e_9007 = DT01.Rows[i]["activa_td_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_b_e_9007 = DT01.Rows[i]["activa_b_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_s_e_9007 = DT01.Rows[i]["activa_s_e_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_bm_9007 = DT01.Rows[i]["activa_bm_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_bc_9007 = DT01.Rows[i]["activa_bc_9007"].ToString().ToUpper().Trim();
                        WTGN.activa_bi_9007 = DT01.Rows[i]["activa_bi_9007"].ToString().ToUpper().Trim();

                        WTGN.cant_max_quini_9007 = (decimal)DT01.Rows[i]["cant_max_quini_9007"];
                        WTGN.valor_max_pale_9007 = (decimal)DT01.Rows[i]["valor_max_pale_9007"];
                        WTGN.valor_max_pale_9007 = (decimal)DT01.Rows[i]["valor_max_pale_9007"];
                        WTGN.valor_max_tri_9007 = (decimal)DT01.Rows[i]["valor_max_tri_9007"];
                        WTGN.valor_max_td_9007 = (decimal)DT01.Rows[i]["valor_max_td_9007"];
                        WTGN.valor_max_p3c_9007 = (decimal)DT01.Rows[i]["valor_max_p3c_9007"];
                        WTGN.valor_max_p3d_9007 = (decimal)DT01.Rows[i]["valor_max_p3d_9007"];
                        WTGN.valor_max_p4c_9007 = (decimal)DT01.Rows[i]["valor_max_p4c_9007"];
                        WTGN.valor_max_p4d_9007 = (decimal)DT01.Rows[i]["valor_max_p4d_9007"];
                        WTGN.valor_max_comb_9007 = (decimal)DT01.Rows[i]["valor_max_comb_9007"];
                        WTGN.valor_max_pd_9007 = (decimal)DT01.Rows[i]["valor_max_pd_9007"];
                        WTGN.valor_max_L04_9007 = (decimal)DT01.Rows[i]["valor_max_L04_9007"];
                        WTGN.valor_max_L05_9007 = (decimal)DT01.Rows[i]["valor_max_L05_9007"];
                        WTGN.valor_max_L06_9007 = (decimal)DT01.Rows[i]["valor_max_L06_9007"];
                        WTGN.valor_max_L07_9007 = (decimal)DT01.Rows[i]["valor_max_L07_9007"];
                        WTGN.valor_max_L08_9007 = (decimal)DT01.Rows[i]["valor_max_L08_9007"];
                        WTGN.valor_max_s6_9007 = (decimal)DT01.Rows[i]["valor_max_s6_9007"];
                        WTGN.valor_max_cc_9007 = (decimal)DT01.Rows[i]["valor_max_cc_9007"];
                        WTGN.valor_max_jp_9007 = (decimal)DT01.Rows[i]["valor_max_jp_9007"];
                        WTGN.valor_max_q_e_9007 = (decimal)DT01.Rows[i]["valor_max_q_e_9007"];
                        WTGN.valor_max_p_e_9007 = (decimal)DT01.Rows[i]["valor_max_p_e_9007"];
                        WTGN.valor_max_pd_e_9007 = (decimal)DT01.Rows[i]["valor_max_pd_e_9007"];
                        WTGN.valor_max_t_e_9007 = (decimal)DT01.Rows[i]["valor_max_t_e_9007"];
                        WTGN.valor_max_td_e_9007 = (decimal)DT01.Rows[i]["valor_max_td_e_9007"];
                        WTGN.valor_max_b_e_9007 = (decimal)DT01.Rows[i]["valor_max_b_e_9007"];
                        WTGN.valor_max_s_e_9007 = (decimal)DT01.Rows[i]["valor_max_s_e_9007"];
                        WTGN.valor_max_bm_9007 = (decimal)DT01.Rows[i]["valor_max_bm_9007"];
                        WTGN.valor_max_bc_9007 = (decimal)DT01.Rows[i]["valor_max_bc_9007"];
                        WTGN.valor_max_bi_9007 = (decimal)DT01.Rows[i]["valor_max_bi_9007"];




                        //Numeros Anteriores
                        DT07 = new DataTable("DT07" + nomDT);

                        sqls = "select * from BNumSorteoAnte(@compania, @grupo)";


                        NpgsqlCommand cmd1 = conn.CreateCommand();
                        cmd1.CommandText = sqls;
                        cmd1.Parameters.AddWithValue("compania", MyCompania ?? "");
                        cmd1.Parameters.AddWithValue("grupo", WTGN.grupo_9007);

                        NpgsqlDataAdapter adapter1 = new NpgsqlDataAdapter();
                        adapter1.SelectCommand = cmd1;
                        adapter1.Fill(DT07);


                        long Wi_Cant7;
                        Wi_Cant7 = DT07.Rows.Count;
                        // The draw defaults to 0 when the query returns nothing and becomes -1
                        // when the first row cannot be parsed. The exception here is contained, so
                        // the other lookups still run.
                        WTGN.sorteo_9021 = 0;
                        if (Wi_Cant7 > 0)
                        {
                            try
                            {
                                WTGN.sorteo_9021 = int.Parse(DT07.Rows[0]["sorteo_9021"].ToString());
                            }
                            catch (Exception WpEx1)
                            {
                                string message = WpEx1.Message;
                                WTGN.sorteo_9021 = -1;
                            }
                        }

                        //Acumulados
                        DT08 = new DataTable("DT08" + nomDT);
                        sqls = "select * from LAcumuladoXGrupo(@compania, @grupo)";

                        NpgsqlCommand cmd2 = conn.CreateCommand();
                        cmd2.CommandText = sqls;
                        cmd2.Parameters.AddWithValue("compania", MyCompania ?? "");
                        cmd2.Parameters.AddWithValue("grupo", WTGN.grupo_9007);

                        NpgsqlDataAdapter adapter2 = new NpgsqlDataAdapter();
                        adapter2.SelectCommand = cmd2;
                        adapter2.Fill(DT08);

                        Int64 N3;
                        N3 = DT08.Rows.Count;
                        // The accumulated amount follows the same pattern: 0 when there are no
                        // rows, -1 when the first value is not a decimal. Only the first row is
                        // used.
                        WTGN.acumulado_act_9008e = 0;
                        if (N3 > 0)
                        {
                            try
                            {
                                WTGN.acumulado_act_9008e = (decimal)DT08.Rows[0]["acumulado_act_9008e"];
                            }
                            catch (Exception WpEx1)
                            {
                                string message = WpEx1.Message;
                                WTGN.acumulado_act_9008e = -1;
                            }
                        }

                        // The list is created before the query but replaced with null when no rows
                        // come back. Consumers must therefore handle both null and a filled list.
                        WTGN.LGN = new List<ty_ELoteria_GN>();

                        //listado de numeros calientes y fríos
                        DT02 = new DataTable("DT02" + nomDT);
                        sqls = "select * from BGNumDN(@compania, @grupo)";

                        NpgsqlCommand cmd4 = conn.CreateCommand();
                        cmd4.CommandText = sqls;
                        cmd4.Parameters.AddWithValue("compania", MyCompania ?? "");
                        cmd4.Parameters.AddWithValue("grupo", WTGN.grupo_9007);

                        NpgsqlDataAdapter adapter4 = new NpgsqlDataAdapter();
                        adapter4.SelectCommand = cmd4;
                        adapter4.Fill(DT02);


                        long Wi_Cant4;
                        Wi_Cant4 = DT02.Rows.Count;
                        if (Wi_Cant4 > 0)
                        {
                            for (int q = 0; q < Wi_Cant4; q++)
                            {
                                WTGN_GN = new ty_ELoteria_GN();
                                // Each row becomes one entry with an integer number and its
                                // uppercased group code. A row that fails to parse aborts the
                                // whole method through the outer catch.
                                WTGN_GN.Num = int.Parse(DT02.Rows[q]["numero_9000m"].ToString());
                                WTGN_GN.GN = DT02.Rows[q]["grupo_numero_9000m"].ToString().ToUpper().Trim();
                                WTGN.LGN.Add(WTGN_GN);

                            }//q
                        }//if
                        else
                        {
                            WTGN.LGN = null;
                        }



                        //*************************
                        //inicio premios
                        //*************************

                        WTGN.LCD = new List<ty_ELoteria_CD>();


                        DT03 = new DataTable("DT03" + nomDT);

                        sqls = "select * from LR9009ba(@compania, @grupo)";

                        //PREMIOS ANTERIORES 
                        NpgsqlCommand cmd3 = conn.CreateCommand();
                        cmd3.CommandText = sqls;
                        cmd3.Parameters.AddWithValue("compania", MyCompania ?? "");
                        cmd3.Parameters.AddWithValue("grupo", WTGN.grupo_9007);

                        NpgsqlDataAdapter adapter3 = new NpgsqlDataAdapter();
                        adapter3.SelectCommand = cmd3;
                        adapter3.Fill(DT03);


                        long Wi_Cant3;
                        Wi_Cant3 = DT03.Rows.Count;
                        if (Wi_Cant3 > 0)
                        {
                            for (int y = 0; y < Wi_Cant3; y++)
                            {
                                WTGN_CD = new ty_ELoteria_CD();
                                WTGN_CD.NJugada_9009ba = DT03.Rows[y]["NJugada_9009ba"].ToString().ToUpper().Trim();
                                // The integer and decimal prize fields are not guarded by an inner
                                // try. A bad value in any prize row makes the whole method return
                                // null.
                                WTGN_CD.Premio_9009ba = int.Parse(DT03.Rows[y]["Premio_9009ba"].ToString());
                                WTGN_CD.NInicial_9009ba = int.Parse(DT03.Rows[y]["NInicial_9009ba"].ToString());
                                WTGN_CD.NFinal_9009ba = int.Parse(DT03.Rows[y]["NFinal_9009ba"].ToString());
                                WTGN_CD.tipo_CPI_9009ba = DT03.Rows[y]["tipo_CPI_9009ba"].ToString().ToUpper().Trim();
                                WTGN_CD.ganado_9009ba = (decimal)DT03.Rows[y]["ganado_9009ba"];
                                WTGN_CD.query_especial_9009ba = DT03.Rows[y]["query_especial_9009ba"].ToString().ToUpper().Trim();

                                WTGN.LCD.Add(WTGN_CD);

                            }//y
                        }//if
                        else
                        {
                            WTGN.LCD = null;
                        }


                        //*************************
                        //fin premios
                        //*************************





                        String WHoraInicio = "";

                        String WHoraCierre = "";

                        DT71 = new DataTable("DT71" + nomDT);
                        // This query looks up a schedule for this lottery and weekday. Only its
                        // first row is read.
                        sqls = "select * from L9007g_HJ(@compania, @loteria, @dia_semana)";

                        NpgsqlCommand cmd71 = conn.CreateCommand();
                        cmd71.CommandText = sqls;
                        cmd71.Parameters.AddWithValue("compania", MyCompania ?? "");
                        cmd71.Parameters.AddWithValue("loteria", WTGN.loteria_9007);
                        cmd71.Parameters.AddWithValue("dia_semana", int.Parse(dia_semana));

                        NpgsqlDataAdapter adapter71 = new NpgsqlDataAdapter();
                        adapter71.SelectCommand = cmd71;
                        adapter71.Fill(DT71);


                        long Wi_Cant71;
                        Wi_Cant71 = DT71.Rows.Count;
                        if (Wi_Cant71 > 0)
                        {
                            // The start value is trimmed but not uppercased, while the close value
                            // is both.
                            WHoraInicio = DT71.Rows[0]["hora_inicio_9007g"].ToString().Trim();
                            WHoraCierre = DT71.Rows[0]["hora_cierre_9007g"].ToString().ToUpper().Trim();
                            // The schedule from the main query is replaced only when both values
                            // are exactly six characters long. For example, a five-character start
                            // value leaves both hours as read earlier.
                            if (WHoraInicio.Length==6 && WHoraCierre.Length==6)
                            {
                                WTGN.hora_inicio_9007 = WHoraInicio;
                                WTGN.hora_cierre_9007 = WHoraCierre;
                            }

                        }




                        // The index moves only after all five follow-up queries have filled the
                        // entry, so every lottery costs six round trips in total.
                        WLGN.Add(WTGN);
                        i += 1;




                    }//i
                }



                //*******************
                //Inicio de proceso de obtencion de acumulados de premio y numeros ganadores desde Consorcio  
                //Se guardan en el mismo WTGN a mostrar a los Sucursales en Siete o proceso equivalente
                //Maquinas Contest
                //30-7-2017
                //*******************

                ty_ELoteria[] arTGN = WLGN.ToArray();
                int WtamArrayTGN = arTGN.Length;


                // This initial object is overwritten by the lookup result for every lottery that
                // has a consortium.
                ty_EGlobales_01GN WTGlobal_01GN = new ty_EGlobales_01GN();

                for (int q = 0; q < WtamArrayTGN; q++)
                {
                    // Only lotteries whose consortium field was not "NA" or blank are queried
                    // remotely. All others keep the draw and accumulated values from the database.
                    if (arTGN[q].consorcio_a_9007b != "")
                    {
                        // Consulta a Consorcio este grupo y los llena en el Arreglo
                        arTGN[q].sorteo_9021 = -1;

                        //busco los datos para hacer el login
                        WTGlobal_01GN = Busca_EGlobales_01GN(arTGN[q].consorcio_a_9007b, ii_LEGlobales_01GN);
                        // An empty approval URL skips the remote call, so the entry still has -1
                        // and is blanked below.
                        if (WTGlobal_01GN.aprobar_p_url_01GN != "")
                        {
                            // Both stamps are taken from the game date passed in, not from the
                            // current clock. ts_ts21 has thirteen characters: two-digit year,
                            // month and day, a dot, then hour, minute and second. logid21 is just
                            // the six time digits.
                            String ts_ts21 = ii_FechaJuego.ToString("yyMMdd.HHmmss");
                            String logid21 = ii_FechaJuego.ToString("HHmmss");

                            // The stored password is first decoded with its key. The plain
                            // password and the user name are then each encoded with the same
                            // logid21 before they go into the header.
                            String SdesPwd1 = oLib.Decodifica_Esp_P(WTGlobal_01GN.password_a_01GN, WTGlobal_01GN.key_a_01GN);

                            String SUsuario21 = oLib.Codifica_PWD_P(WTGlobal_01GN.usuario_a_01GN, logid21);
                            String SClave21 = SdesPwd1;
                            SClave21 = oLib.Codifica_PWD_P(SClave21, logid21);

                            //armado de cabecera de Login con estacion usada usuario6
                            String ts_ts21_W2 = "QJM." + ts_ts21;
                            String TypeTran21 = "LNS";
                            // The header joins nine fields with '#': the leading "11", the
                            // transaction type, the prefixed stamp, the encoded user, the encoded
                            // password, the plain stamp, the literal code, the configured station
                            // and the lottery's group.
                            String cabecera21 = "11#" + TypeTran21 + "#" + ts_ts21_W2 + "#" + SUsuario21 + "#" + SClave21 + "#" + ts_ts21 + "#" + "QJM" + "#" + WTGlobal_01GN.estacion_a_01GN + "#" + arTGN[q].grupo_9007;


                            // The whole header is wrapped between '@' and '%' before it is sent.
                            cabecera21 = "@" + cabecera21 + "%";

                            CNL_WS oCNL_WS = new CNL_WS();
                            String sal21 = oCNL_WS.Ejecuta_WS_CMD(WTGlobal_01GN.aprobar_p_url_01GN, cabecera21, ts_ts21_W2, TypeTran21);

                            try
                            {
                                // A null or too-short reply makes Substring throw. The inner catch
                                // absorbs that, so the draw stays at -1.
                                if (sal21.Substring(0, 3) == "@00") //OK respuesta en Matriz de String en Memoria
                                {
                                    // Only a reply with exactly three '#' fields is used. Its
                                    // third field, split on '|', carries either the draw alone or
                                    // the draw plus the accumulated amount. For example,
                                    // "@00#x#15|2500" gives aaNum = ["15", "2500"], so sorteo_9021
                                    // comes from val_qui_I("15") and acumulado_act_9008e from
                                    // val_qui_I("2500").
                                    String[] rspt21 = sal21.Split(new char[] { '#' });
                                    if (rspt21.Length == 3)
                                    {
                                        String[] aaNum = rspt21[2].Split(new char[] { '|' });
                                        if (aaNum.Length == 1)
                                        {
                                            arTGN[q].sorteo_9021 = oLib.val_qui_I(aaNum[0]); //Estado normal de transaccion
                                        }
                                        // Any other piece count, such as three values, leaves the
                                        // draw at -1.
                                        if (aaNum.Length == 2)
                                        {
                                            arTGN[q].sorteo_9021 = oLib.val_qui_I(aaNum[0]); //Estado normal de transaccion
                                            arTGN[q].acumulado_act_9008e = oLib.val_qui_I(aaNum[1]); ; //acumulado recuperado de respuesta
                                        }


                                    }
                                }
                            }
                            catch (Exception WpEx1)
                            {
                                string message = WpEx1.Message;

                            }

                        }//if es en linea Dialnet o Directa
                        // A negative draw, whether the -1 from above or a negative value returned
                        // by val_qui_I, causes the entry to be replaced.
                        if (arTGN[q].sorteo_9021 < 0)
                        {
                            try
                            {
                                ty_ELoteria WptempTGN = new ty_ELoteria();
                                // The slot is replaced by a default ty_ELoteria instead of being
                                // removed, so the list keeps its length and order. Consumers may
                                // receive entries with only default field values.
                                arTGN[q] = WptempTGN; //Sale en caso de que aCNumSorteo sea -1 o -5
                            }
                            catch (Exception WpEx1)
                            {
                                string message = WpEx1.Message;
                            }

                        }//if aCNumSorteo[q]<0
                    }//if consorcio
                }//for q
                // The returned list is built from the array, so it includes the blanked entries.
                List<ty_ELoteria> WLGNsend = new List<ty_ELoteria>(arTGN);


                return WLGNsend;
            }
            catch (Exception WpEx1)
            {
                // Reaching this catch discards every lottery read so far, and the method returns
                // null.
                string message = WpEx1.Message;
                oi_salida = "CNL_DB Lee_Loteria_Del_Dia_Local_pg(" + message + ")";

            }
            return null;
        }



    }



}
