/*
 * Reads and writes data for the current company (MyCompania) over OleDb. It reads request and
 * reply type lists, one station's full configuration and a consortium description, logs
 * request/response pairs, inserts or updates sequences, deletes station, banca and user-station
 * rows, and reads, saves and generates the daily serial. Each method that talks to the database
 * opens its own connection from MyConnectionString_01 and sends MyCompania as the first positional
 * value. Writers wrap their stored-procedure calls in one transaction, committed on success and
 * rolled back on failure. Readers swallow errors and return an empty list, "" or null; writers
 * report through a bool or through an exception message run through Borra_Char_Esp, where "" means
 * success.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Runs LL9403 for the current company and maps each row to an E_reg9403, with all four
        /// fields upper-cased and trimmed. A connection, query or column-name failure is caught and
        /// the list gathered so far is returned. Callers therefore get an empty or partial list
        /// rather than an exception, and never null.
        /// </summary>
        public List<E_reg9403> Lee_Reg9403()
        {

            var leString01 = "";
            List<E_reg9403> loreg9403 = new List<E_reg9403>() { };
            var lEReg9403 = new E_reg9403();
            var lDt01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (var con1 = new OleDbConnection(MyConnectionString_01))
                {
                    con1.Open();
                    // OleDb binds "?" markers by position, not by the "@compania" name, so the
                    // order of the AddWithValue calls must match the procedure's argument order;
                    // the names are only labels.
                    leString01 = " exec LL9403 ?";
                    var cmd = con1.CreateCommand();
                    cmd.CommandText = leString01;
                    // Valor_Sql turns a null company into "", so AddWithValue never receives null.
                    cmd.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                    OleDbDataAdapter dap1 = new OleDbDataAdapter();
                    dap1.SelectCommand = cmd;
                    // The using block closes the connection right after Fill; the rows are then
                    // read from the detached DataTable.
                    dap1.Fill(lDt01);

                }
                var liTot = lDt01.Rows.Count;
                // The early return keeps the result a non-null empty list when the procedure
                // yields no rows.
                if (liTot <= 0) return loreg9403;

                for (var x = 0; x < liTot; x++)
                {
                    // A fresh object is needed for each row. Reusing one instance would add the
                    // same reference once per row, and every entry would show the last row's
                    // values.
                    lEReg9403 = new E_reg9403();
                    lEReg9403.tipo_repu_9403 = lDt01.Rows[x]["tipo_repu_9403"].ToString().ToUpper().Trim();
                    lEReg9403.descr_9403 = lDt01.Rows[x]["descr_9403"].ToString().ToUpper().Trim();
                    lEReg9403.usa_bitacora_9403 = lDt01.Rows[x]["usa_bitacora_9403"].ToString().ToUpper().Trim();
                    lEReg9403.usa_transa_9403 = lDt01.Rows[x]["usa_transa_9403"].ToString().ToUpper().Trim();
                    loreg9403.Add(lEReg9403);
                }

            }
            catch { return loreg9403; }

            return loreg9403;

        }
        /// <summary>
        /// Reads every request type for the current company from L9401_all, the same rows that
        /// Lee_conf_TimeOutXAll reads for the timeouts. Returns an empty list when there are no
        /// rows or on any error, and never returns null.
        /// </summary>
        public List<E_reg9401> Lee_Reg9401()
        {

            var leString01 = "";
            List<E_reg9401> loreg9401 = new List<E_reg9401>() { };
            var lEReg9401 = new E_reg9401();
            var lDt01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (var con1 = new OleDbConnection(MyConnectionString_01))
                {
                    con1.Open();
                    leString01 = " exec L9401_all ?";
                    var cmd = con1.CreateCommand();
                    cmd.CommandText = leString01;
                    // MyCompania ?? "" has the same effect here as Valor_Sql in the other methods:
                    // a null company is sent as an empty string.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    OleDbDataAdapter dap1 = new OleDbDataAdapter();
                    dap1.SelectCommand = cmd;
                    dap1.Fill(lDt01);

                }
                var liTot = lDt01.Rows.Count;
                if (liTot <= 0) return loreg9401;

                for (var x = 0; x < liTot; x++)
                {
                    lEReg9401 = new E_reg9401();
                    // Upper-cased and trimmed, as Busca_E9401 compares it against an upper-case
                    // key.
                    lEReg9401.tipo_peti_9401 = lDt01.Rows[x]["tipo_peti_9401"].ToString().ToUpper().Trim();
                    loreg9401.Add(lEReg9401);
                }

            }
            catch { return loreg9401; }

            return loreg9401;

        }
        /// <summary>
        /// Logs one request/response pair through I9411 inside a single transaction. The insert
        /// runs once when graba_bitacora_00GN is not "" and once more when graba_transaccional_00GN
        /// is not ""; a null flag is not equal to "" and so also counts as set. Returns true only
        /// after Commit, false on every other exit. With both flags empty nothing is executed, the
        /// empty transaction is committed and true is returned.
        /// </summary>
        public bool Inserta_9411(DateTime int_Fecha_Act, ty_EGlobales_00GN ii_EGlobales_00GN, E_reg9401 ii_EReg9401, E_reg9403 ii_EReg9403, E_Reg9411 ii_EReg9411)
        {

            // liContador is the third argument of I9411 and is shared by both blocks. It starts at
            // 0 and grows by one after every attempt, whether it succeeded or hit a duplicate.
            // Example: the first block succeeds at once with 0 and the counter becomes 1, so the
            // second block's first attempt sends 1; if that is a duplicate, the next attempt sends
            // 2.
            var liContador = 0;
            var lbcontinua = false;

            try
            {
                using (var con1 = new OleDbConnection(MyConnectionString_01))
                {
                    con1.Open();
                    OleDbTransaction Trans = con1.BeginTransaction();
                    var cmdop = con1.CreateCommand();
                    cmdop.Transaction = Trans;

                    try
                    {
                        long rowAffected = 0;

                        if (ii_EGlobales_00GN.graba_bitacora_00GN != "")
                        {
                            do
                            {

                                rowAffected = 0;
                                lbcontinua = false;

                                // The counter and tiempo_respuesta_9411 are written into the text
                                // as literals. The seven "?" markers take the rest by position:
                                // 1–2 company and date, then the literal counter, 4–8 tipo_peti,
                                // peti_serial, peti_contenido, tipo_repu and repuesta_contenido,
                                // then the literal response time.
                                var leStrop = " I9411 ?,?," + liContador.ToString() + ",?,?,?,?,?," + ii_EReg9411.tiempo_respuesta_9411.ToString();

                                cmdop.CommandText = leStrop;
                                // The same command object is reused on every retry and in the
                                // second block. Without clearing, each attempt would append seven
                                // more parameters to the list.
                                cmdop.Parameters.Clear();
                                cmdop.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                                // The date is sent as text with millisecond precision (yyyy-MM-dd
                                // HH:mm:ss.fff). Both inserts from one call use the same
                                // int_Fecha_Act and so carry the identical timestamp.
                                cmdop.Parameters.AddWithValue("@fecha", int_Fecha_Act.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                cmdop.Parameters.AddWithValue("@tipo_peti", Valor_Sql(ii_EReg9401.tipo_peti_9401));
                                cmdop.Parameters.AddWithValue("@peti_serial", Valor_Sql(ii_EReg9411.peti_serial_9411));
                                cmdop.Parameters.AddWithValue("@peti_contenido", Valor_Sql(ii_EReg9411.peti_contenido_9411));
                                cmdop.Parameters.AddWithValue("@tipo_repu", Valor_Sql(ii_EReg9403.tipo_repu_9403));
                                cmdop.Parameters.AddWithValue("@repuesta_contenido", Valor_Sql(ii_EReg9411.repuesta_contenido_9411));

                                try
                                {
                                    rowAffected = cmdop.ExecuteNonQuery();

                                    // Setting lbcontinua ends the do-while after this attempt.
                                    lbcontinua = true;



                                }
                                catch (Exception ex)
                                {

                                    // The failure is classified by its upper-cased message text. A
                                    // retry needs both SInsert and SDuplicate in the message and
                                    // no IS_REG9411. Every other failure rolls back and breaks out
                                    // of the loop.
                                    var ListExc = ex.Message.ToString().ToUpper().Trim();
                                    var cx1 = ListExc.IndexOf(SInsert);
                                    var cx2 = ListExc.IndexOf(SDuplicate);
                                    var cx3 = ListExc.IndexOf("IS_REG9411");

                                    // On a qualifying duplicate nothing happens here: lbcontinua
                                    // stays false, liContador is incremented below, and the loop
                                    // repeats the insert with the next counter value.
                                    if ((cx1 >= 0) && (cx2 >= 0) && (cx3 < 0))
                                    {//Restificar secuecia

                                    }
                                    else
                                    {
                                        try
                                        {
                                            Trans.Rollback();

                                        }
                                        catch (Exception) { }
                                        // break leaves only this do-while, not the method, so
                                        // execution goes on to the second block and to Commit.
                                        break;

                                    }

                                }
                                liContador++;
                            } while (lbcontinua == false);
                        }

                        // Runs regardless of the first block's outcome and reuses the same
                        // command, transaction and counter, so its counter values continue from
                        // where the first block stopped.
                        if (ii_EGlobales_00GN.graba_transaccional_00GN != "")
                        {
                            do
                            {

                                rowAffected = 0;
                                lbcontinua = false;

                                // Same text layout and marker order as the first block, differing
                                // only in the counter value it starts from.
                                var leStrop = " I9411 ?,?," + liContador.ToString() + ",?,?,?,?,?," + ii_EReg9411.tiempo_respuesta_9411.ToString();

                                cmdop.CommandText = leStrop;
                                cmdop.Parameters.Clear();
                                cmdop.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                                cmdop.Parameters.AddWithValue("@fecha", int_Fecha_Act.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                cmdop.Parameters.AddWithValue("@tipo_peti", Valor_Sql(ii_EReg9401.tipo_peti_9401));
                                cmdop.Parameters.AddWithValue("@peti_serial", Valor_Sql(ii_EReg9411.peti_serial_9411));
                                cmdop.Parameters.AddWithValue("@peti_contenido", Valor_Sql(ii_EReg9411.peti_contenido_9411));
                                cmdop.Parameters.AddWithValue("@tipo_repu", Valor_Sql(ii_EReg9403.tipo_repu_9403));
                                cmdop.Parameters.AddWithValue("@repuesta_contenido", Valor_Sql(ii_EReg9411.repuesta_contenido_9411));
                                try
                                {
                                    rowAffected = cmdop.ExecuteNonQuery();
                                    lbcontinua = true;
                                }
                                catch (Exception ex)
                                {
                                    var ListExc = ex.Message.ToString().ToUpper().Trim();
                                    var cx1 = ListExc.IndexOf(SInsert);
                                    var cx2 = ListExc.IndexOf(SDuplicate);
                                    var cx3 = ListExc.IndexOf("IS_REG9411");

                                    // Same duplicate test as the first block: a match retries with
                                    // the next counter, anything else rolls back and leaves the
                                    // loop.
                                    if ((cx1 >= 0) && (cx2 >= 0) && (cx3 < 0))
                                    {//Restificar secuecia

                                    }
                                    else
                                    {
                                        try
                                        {
                                            Trans.Rollback();
                                        }
                                        catch (Exception) { }
                                        break;

                                    }

                                }
                                liContador++;

                            } while (lbcontinua == false);

                        }
                        // Commit is reached after both blocks. If a rollback already ran, the
                        // transaction is complete and Commit throws. The catch below turns that
                        // into a false result.
                        Trans.Commit();


                        return true;

                    }
                    catch (Exception)
                    {
                        try
                        {
                            Trans.Rollback();
                        }
                        catch (Exception) { }
                    }
                }




            }
            catch (Exception) { }


            return false;



        }
        /// <summary>
        /// Loads one station's configuration through LEstacionD into a ty_EEstacion_Esp. Returns
        /// null for a blank code, when no row is found, or on any exception. That includes a DBNull
        /// in any column cast to DateTime or decimal, and a terminal_id_9005 that Int16.Parse
        /// cannot read. ii_Estacion must not be null, because it is dereferenced before the try
        /// block.
        /// </summary>
        public ty_EEstacion_Esp Busca_Estacion(string ii_Estacion)
        {
            var lreturn = new ty_EEstacion_Esp();

            ii_Estacion = ii_Estacion.ToString().Trim();
            // After Trim, a whitespace-only code also becomes "" and returns null without touching
            // the database.
            if (ii_Estacion == "") return null;

            var lestring01 = "";
            var laDT = Lee_DTName("");
            var ldt01 = new DataTable("DT01" + laDT);


            try
            {

                using (var con1 = new OleDbConnection(MyConnectionString_01))
                {
                    con1.Open();
                    lestring01 = "exec LEstacionD ?,?";


                    OleDbCommand cmd = con1.CreateCommand();
                    cmd.CommandText = lestring01;
                    cmd.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                    cmd.Parameters.AddWithValue("@estacion", Valor_Sql(ii_Estacion));
                    OleDbDataAdapter dap1 = new OleDbDataAdapter();
                    dap1.SelectCommand = cmd;

                    dap1.Fill(ldt01);

                    var liTot = ldt01.Rows.Count;
                    // Here the connection is still open inside the using block; the return closes
                    // it on the way out.
                    if (liTot <= 0) return null;

                    var lestring02 = "";
                    var lsProcedure = "";
                    // Every row overwrites fields of the same object, so when several rows come
                    // back the last row's values are the ones returned.
                    for (var x1 = 0; x1 < liTot; x1++)
                    {

                        lreturn.estacion_9005 = ldt01.Rows[x1]["estacion_9005"].ToString().Trim();
                        lreturn.descr_9005 = ldt01.Rows[x1]["descr_9005"].ToString().Trim();
                        lreturn.banca_9005 = ldt01.Rows[x1]["banca_9005"].ToString().Trim();
                        lreturn.cliente_9005 = ldt01.Rows[x1]["cliente_9005"].ToString().Trim();
                        lreturn.statu_9005 = ldt01.Rows[x1]["statu_9005"].ToString().Trim();
                        // A direct cast needs the column to arrive as exactly a DateTime; DBNull
                        // throws InvalidCastException, which the catch below turns into null.
                        lreturn.fecha_uticket_9005 = (DateTime)ldt01.Rows[x1]["fecha_uticket_9005"];

                        lreturn.sec_hacer_tick_9005 = ldt01.Rows[x1]["sec_hacer_tick_9005"].ToString().Trim();
                        lreturn.sec_pago_tick_9005 = ldt01.Rows[x1]["sec_pago_tick_9005"].ToString().Trim();
                        lreturn.sec_trans_gasto_9005 = ldt01.Rows[x1]["sec_trans_gasto_9005"].ToString().Trim();
                        lreturn.sec_gana_ticket_9005 = ldt01.Rows[x1]["sec_gana_ticket_9005"].ToString().Trim();
                        lreturn.sec_depo_ticket_9005 = ldt01.Rows[x1]["sec_depo_ticket_9005"].ToString().Trim();
                        lreturn.sec_comirifero_9005 = ldt01.Rows[x1]["sec_comirifero_9005"].ToString().Trim();
                        lreturn.sec_comiventa_9005 = ldt01.Rows[x1]["sec_comiventa_9005"].ToString().Trim();
                        lreturn.sec_entre_mensa_9005 = ldt01.Rows[x1]["sec_entre_mensa_9005"].ToString().Trim();
                        lreturn.reimpri_ticket_9005 = ldt01.Rows[x1]["reimpri_ticket_9005"].ToString().Trim();

                        lreturn.copia_ticket_9005 = ldt01.Rows[x1]["copia_ticket_9005"].ToString().Trim();
                        lreturn.venta_futura_9005 = ldt01.Rows[x1]["venta_futura_9005"].ToString().Trim();
                        lreturn.tipo_venta_qui_9005 = ldt01.Rows[x1]["tipo_venta_qui_9005"].ToString().Trim();

                        lreturn.activa_qui_9005 = ldt01.Rows[x1]["activa_qui_9005"].ToString().Trim();
                        lreturn.activa_pale_9005 = ldt01.Rows[x1]["activa_pale_9005"].ToString().Trim();
                        lreturn.activa_tri_9005 = ldt01.Rows[x1]["activa_tri_9005"].ToString().Trim();
                        lreturn.activa_td_9005 = ldt01.Rows[x1]["activa_td_9005"].ToString().Trim();
                        lreturn.activa_p3c_9005 = ldt01.Rows[x1]["activa_p3c_9005"].ToString().Trim();
                        lreturn.activa_p3d_9005 = ldt01.Rows[x1]["activa_p3d_9005"].ToString().Trim();
                        lreturn.activa_p4c_9005 = ldt01.Rows[x1]["activa_p4c_9005"].ToString().Trim();
                        lreturn.activa_p4d_9005 = ldt01.Rows[x1]["activa_p4d_9005"].ToString().Trim();
                        lreturn.activa_comb_9005 = ldt01.Rows[x1]["activa_comb_9005"].ToString().Trim();
                        lreturn.activa_pd_9005 = ldt01.Rows[x1]["activa_pd_9005"].ToString().Trim();
                        lreturn.activa_L04_9005 = ldt01.Rows[x1]["activa_L04_9005"].ToString().Trim();
                        lreturn.activa_L05_9005 = ldt01.Rows[x1]["activa_L05_9005"].ToString().Trim();
                        lreturn.activa_L06_9005 = ldt01.Rows[x1]["activa_L06_9005"].ToString().Trim();
                        lreturn.activa_L07_9005 = ldt01.Rows[x1]["activa_L07_9005"].ToString().Trim();
                        lreturn.activa_L08_9005 = ldt01.Rows[x1]["activa_L08_9005"].ToString().Trim();
                        lreturn.activa_s6_9005 = ldt01.Rows[x1]["activa_s6_9005"].ToString().Trim();
                        lreturn.activa_cc_9005 = ldt01.Rows[x1]["activa_cc_9005"].ToString().Trim();
                        lreturn.activa_jp_9005 = ldt01.Rows[x1]["activa_jp_9005"].ToString().Trim();
                        lreturn.activa_q_e_9005 = ldt01.Rows[x1]["activa_q_e_9005"].ToString().Trim();
                        lreturn.activa_p_e_9005 = ldt01.Rows[x1]["activa_p_e_9005"].ToString().Trim();
                        lreturn.activa_pd_e_9005 = ldt01.Rows[x1]["activa_pd_e_9005"].ToString().Trim();
                        lreturn.activa_t_e_9005 = ldt01.Rows[x1]["activa_t_e_9005"].ToString().Trim();
                        lreturn.activa_td_e_9005 = ldt01.Rows[x1]["activa_td_e_9005"].ToString().Trim();
                        lreturn.activa_b_e_9005 = ldt01.Rows[x1]["activa_b_e_9005"].ToString().Trim();
                        lreturn.activa_s_e_9005 = ldt01.Rows[x1]["activa_s_e_9005"].ToString().Trim();
                        lreturn.activa_bm_9005 = ldt01.Rows[x1]["activa_bm_9005"].ToString().Trim();
                        lreturn.activa_bc_9005 = ldt01.Rows[x1]["activa_bc_9005"].ToString().Trim();
                        lreturn.activa_bi_9005 = ldt01.Rows[x1]["activa_bi_9005"].ToString().Trim();


                        // Unboxing casts need the column to arrive as System.Decimal. A DBNull, or
                        // a boxed double or int, throws InvalidCastException, and the whole lookup
                        // returns null rather than a partly filled station.
                        lreturn.cant_max_quini_9005 = (decimal)ldt01.Rows[x1]["cant_max_quini_9005"];
                        lreturn.valor_max_pale_9005 = (decimal)ldt01.Rows[x1]["valor_max_pale_9005"];
                        lreturn.valor_max_tri_9005 = (decimal)ldt01.Rows[x1]["valor_max_tri_9005"];
                        lreturn.valor_max_td_9005 = (decimal)ldt01.Rows[x1]["valor_max_td_9005"];
                        lreturn.valor_max_p3c_9005 = (decimal)ldt01.Rows[x1]["valor_max_p3c_9005"];
                        lreturn.valor_max_p3d_9005 = (decimal)ldt01.Rows[x1]["valor_max_p3d_9005"];
                        lreturn.valor_max_p4c_9005 = (decimal)ldt01.Rows[x1]["valor_max_p4c_9005"];
                        lreturn.valor_max_p4d_9005 = (decimal)ldt01.Rows[x1]["valor_max_p4d_9005"];
                        lreturn.valor_max_comb_9005 = (decimal)ldt01.Rows[x1]["valor_max_comb_9005"];
                        lreturn.valor_max_pd_9005 = (decimal)ldt01.Rows[x1]["valor_max_pd_9005"];
                        lreturn.valor_max_L04_9005 = (decimal)ldt01.Rows[x1]["valor_max_L04_9005"];
                        lreturn.valor_max_L05_9005 = (decimal)ldt01.Rows[x1]["valor_max_L05_9005"];
                        lreturn.valor_max_L06_9005 = (decimal)ldt01.Rows[x1]["valor_max_L06_9005"];
                        lreturn.valor_max_L07_9005 = (decimal)ldt01.Rows[x1]["valor_max_L07_9005"];
                        lreturn.valor_max_L08_9005 = (decimal)ldt01.Rows[x1]["valor_max_L08_9005"];
                        lreturn.valor_max_s6_9005 = (decimal)ldt01.Rows[x1]["valor_max_s6_9005"];
                        lreturn.valor_max_cc_9005 = (decimal)ldt01.Rows[x1]["valor_max_cc_9005"];
                        lreturn.valor_max_jp_9005 = (decimal)ldt01.Rows[x1]["valor_max_jp_9005"];
                        lreturn.valor_max_q_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_q_e_9005"];
                        lreturn.valor_max_p_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_p_e_9005"];
                        lreturn.valor_max_pd_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_pd_e_9005"];
                        lreturn.valor_max_t_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_t_e_9005"];
                        lreturn.valor_max_td_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_td_e_9005"];
                        lreturn.valor_max_b_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_b_e_9005"];
                        lreturn.valor_max_s_e_9005 = (decimal)ldt01.Rows[x1]["valor_max_s_e_9005"];
                        lreturn.valor_max_bm_9005 = (decimal)ldt01.Rows[x1]["valor_max_bm_9005"];
                        lreturn.valor_max_bc_9005 = (decimal)ldt01.Rows[x1]["valor_max_bc_9005"];
                        lreturn.valor_max_bi_9005 = (decimal)ldt01.Rows[x1]["valor_max_bi_9005"];


                        lreturn.max_vt_9005 = (decimal)ldt01.Rows[x1]["max_vt_9005"];
                        lreturn.max_rt_9005 = (decimal)ldt01.Rows[x1]["max_rt_9005"];
                        lreturn.max_bt_9005 = (decimal)ldt01.Rows[x1]["max_bt_9005"];
                        lreturn.max_ps_9005 = (decimal)ldt01.Rows[x1]["max_ps_9005"];
                        lreturn.max_el_9005 = (decimal)ldt01.Rows[x1]["max_el_9005"];
                        lreturn.max_ag_9005 = (decimal)ldt01.Rows[x1]["max_ag_9005"];
                        lreturn.max_cb_9005 = (decimal)ldt01.Rows[x1]["max_cb_9005"];
                        lreturn.max_va_9005 = (decimal)ldt01.Rows[x1]["max_va_9005"];
                        lreturn.max_se_9005 = (decimal)ldt01.Rows[x1]["max_se_9005"];
                        lreturn.min_ec_9005 = (decimal)ldt01.Rows[x1]["min_ec_9005"];
                        lreturn.max_ec_9005 = (decimal)ldt01.Rows[x1]["max_ec_9005"];
                        lreturn.max_pt_9005 = (decimal)ldt01.Rows[x1]["max_pt_9005"];
                        lreturn.limite_cre_9005 = (decimal)ldt01.Rows[x1]["limite_cre_9005"];

                        lreturn.encabezado_01_9005 = ldt01.Rows[x1]["encabezado_01_9005"].ToString().Trim();
                        lreturn.encabezado_02_9005 = ldt01.Rows[x1]["encabezado_02_9005"].ToString().Trim();
                        lreturn.encabezado_03_9005 = ldt01.Rows[x1]["encabezado_03_9005"].ToString().Trim();
                        lreturn.encabezado_04_9005 = ldt01.Rows[x1]["encabezado_04_9005"].ToString().Trim();

                        lreturn.pie_01_9005 = ldt01.Rows[x1]["pie_01_9005"].ToString().Trim();
                        lreturn.pie_02_9005 = ldt01.Rows[x1]["pie_02_9005"].ToString().Trim();
                        lreturn.pie_03_9005 = ldt01.Rows[x1]["pie_03_9005"].ToString().Trim();
                        lreturn.pie_04_9005 = ldt01.Rows[x1]["pie_04_9005"].ToString().Trim();
                        lreturn.tipo_impresion_9005 = ldt01.Rows[x1]["tipo_impresion_9005"].ToString().Trim();

                        lreturn.key_9005 = ldt01.Rows[x1]["key_9005"].ToString().Trim();
                        lreturn.licencia_num_9005 = ldt01.Rows[x1]["licencia_num_9005"].ToString().Trim();

                        lreturn.longitud_9005 = (decimal)ldt01.Rows[x1]["longitud_9005"];
                        lreturn.latitud_9005 = (decimal)ldt01.Rows[x1]["latitud_9005"];
                        lreturn.altitud_9005 = (decimal)ldt01.Rows[x1]["altitud_9005"];
                        // Parsed from the value's text, so any integer column type works. An empty
                        // value or one outside -32768..32767 throws, and the method returns null.
                        lreturn.terminal_id_9005 = Int16.Parse(ldt01.Rows[x1]["terminal_id_9005"].ToString());
                        lreturn.tipo_terminal_9005 = ldt01.Rows[x1]["tipo_terminal_9005"].ToString().Trim();
                        lreturn.local_id_9005 = ldt01.Rows[x1]["local_id_9005"].ToString().Trim();

                         // This field carries the _9003 suffix but is read from the same result
                         // row, so LEstacionD must return it together with the station columns.
                         lreturn.grupo_c_numero_9003 = ldt01.Rows[x1]["grupo_c_numero_9003"].ToString().Trim();

                    }

                }

            }
            catch (Exception) { return null; }


            return lreturn;
        }
        /// <summary>
        /// Returns descr_9002 from reg9002 for the current company and the given consorcio code,
        /// upper-cased and trimmed. Returns "" on empty input, no matching row, or any error. If
        /// several rows match, the loop returns during its first pass, so only the first row
        /// counts. A null ii_Campo is not equal to "" and goes on to the query, sent as "" by
        /// Valor_Sql.
        /// </summary>
        public string Lee_Descr_9002(string ii_Campo)
        {
            
            if (ii_Campo == "") return "";
            var lib = new Lib_BELRELOR();
            var lSql = "";
            var laDT = Lee_DTName("");
            var lDtCon = new DataTable("DT01" + laDT);

            try
            {

                using (var conFB1 = new OleDbConnection(MyConnectionString_01))
                {

                    conFB1.Open();
                    // This is plain SQL rather than a procedure; its two "?" markers take company
                    // and consorcio in that order.
                    lSql = " Select descr_9002 from reg9002 " +
                      " where compania_9002 = ?" +
                      " and  consorcio_9002 = ?";

                    var cmCon = conFB1.CreateCommand();
                    cmCon.CommandText = lSql;
                    cmCon.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                    cmCon.Parameters.AddWithValue("@consorcio", Valor_Sql(ii_Campo));
                    OleDbDataAdapter dapCon = new OleDbDataAdapter();
                    dapCon.SelectCommand = cmCon;
                    dapCon.Fill(lDtCon);

                }
                var liTot = lDtCon.Rows.Count;
                if (liTot <= 0) return  "";

                for (var XX = 0; XX < liTot; XX++)
                {
                    return lDtCon.Rows[XX]["descr_9002"].ToString().ToUpper().Trim();
                }
                return "";

            }
            catch { return  ""; }
            
        }
        /// <summary>
        /// Inserts (ii_mode "a") or updates (any other value, including null) a sequence record
        /// through I0005 or U0005 in its own transaction. Returns "" on success and the exception
        /// message run through Borra_Char_Esp when execution or connection fails, so callers test
        /// for an empty string. If Commit throws, the inner catch rolls back and the method falls
        /// through to the fixed message at the end.
        /// </summary>
        public string Inserta_Secuencia(ty_E0005 ii_E0005, string ii_usuario,
            string ii_mode)
        {

            var llRetorno = false;
            var lsr = "";
            long rowAffected = 0;

            var sqldta1 = "";

            var lesql = "I0005";

            // The comparison is exact and case-sensitive, so "A" selects U0005.
            if (ii_mode == "a") { lesql = "I0005"; } else { lesql = "U0005"; }

            try
            {
                using (var conex = new OleDbConnection(MyConnectionString_01))
                {
                    conex.Open();

                    OleDbTransaction Trans = conex.BeginTransaction();
                    var cmdtr = conex.CreateCommand();
                    cmdtr.Transaction = Trans;

                    try
                    {

                        // The text has 21 "?" markers: twenty before numero_0005, which sits as a
                        // literal in the twenty-first argument slot, and one after it for the
                        // user. The 21 AddWithValue calls below fill them in order, so adding,
                        // removing or reordering a field means changing both lists together.
                        sqldta1 = "EXEC " + lesql +
                            " ?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            ",?" +
                            "," + ii_E0005.numero_0005.ToString() +
                              ",?";

                        
                        rowAffected = 0;
                        llRetorno = false;

                        cmdtr.CommandText = sqldta1;
                        // Positional binding means this list must follow the marker order exactly:
                        // company first, the nineteen ii_E0005 fields, then the user after the
                        // literal number.
                        cmdtr.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmdtr.Parameters.AddWithValue("@secuencia", Valor_Sql(ii_E0005.secuencia_0005));
                        cmdtr.Parameters.AddWithValue("@descr", Valor_Sql(ii_E0005.descr_0005));
                        cmdtr.Parameters.AddWithValue("@tipo", Valor_Sql(ii_E0005.tipo_0005));
                        cmdtr.Parameters.AddWithValue("@para_uso_de", Valor_Sql(ii_E0005.para_uso_de_0005));
                        cmdtr.Parameters.AddWithValue("@modulo", Valor_Sql(ii_E0005.modulo_0005));
                        cmdtr.Parameters.AddWithValue("@grupo", Valor_Sql(ii_E0005.grupo_0005));
                        cmdtr.Parameters.AddWithValue("@tipo_doc", Valor_Sql(ii_E0005.tipo_doc_0005));
                        cmdtr.Parameters.AddWithValue("@almacen", Valor_Sql(ii_E0005.almacen_0005));
                        cmdtr.Parameters.AddWithValue("@t_precio", Valor_Sql(ii_E0005.t_precio_0005));
                        cmdtr.Parameters.AddWithValue("@activo", Valor_Sql(ii_E0005.activo_0005));
                        cmdtr.Parameters.AddWithValue("@apli_impuesto", Valor_Sql(ii_E0005.apli_impuesto_0005));
                        cmdtr.Parameters.AddWithValue("@deta_impuesto", Valor_Sql(ii_E0005.deta_impuesto_0005));
                        cmdtr.Parameters.AddWithValue("@fijo", Valor_Sql(ii_E0005.fijo_0005));
                        cmdtr.Parameters.AddWithValue("@contado", Valor_Sql(ii_E0005.contado_0005));
                        cmdtr.Parameters.AddWithValue("@encadena", Valor_Sql(ii_E0005.encadena_0005));
                        cmdtr.Parameters.AddWithValue("@traspaso", Valor_Sql(ii_E0005.traspaso_0005));
                        cmdtr.Parameters.AddWithValue("@cheque_pieza", Valor_Sql(ii_E0005.cheque_pieza_0005));
                        cmdtr.Parameters.AddWithValue("@cheque_sec", Valor_Sql(ii_E0005.cheque_sec_0005));
                        cmdtr.Parameters.AddWithValue("@obligatorio", Valor_Sql(ii_E0005.obligatorio_0005));
                        cmdtr.Parameters.AddWithValue("@usuario", Valor_Sql(ii_usuario));

                        try
                        {
                            // The row count is not checked; only an exception counts as failure.
                            rowAffected = cmdtr.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {

                            try
                            {
                                // A failing rollback is ignored so that the original error message
                                // is still returned.
                                Trans.Rollback();
                            }
                            catch (Exception) { }
                            lsr = new Lib_BELRELOR().Borra_Char_Esp(ex.Message) + "";
                            return lsr;
                            

                        }

                        Trans.Commit();
                        return "";
                    

                    }
                    catch (Exception) { try { Trans.Rollback(); } catch (Exception) { } };

                }
            }
            catch (Exception ex1) { lsr = new Lib_BELRELOR().Borra_Char_Esp(ex1.Message); return lsr; }

            // Reached when the inner catch swallowed an error, such as a failing Commit, so the
            // caller still gets a non-empty text instead of the success value "".
            lsr = "@01#MSG#No Actualizo la secuencia%";
            return lsr;
        }
        /// <summary>
        /// Deletes a station through D9005 for the current company in a transaction. Returns ""
        /// after a successful Commit; otherwise the exception message, upper-cased, trimmed and run
        /// through Borra_Char_Esp. Open or BeginTransaction failures land in the middle catch. The
        /// affected row count is not checked, so a code with no matching row still returns "".
        /// </summary>
        public string Delete_9005(string ii_estacion)
        {
            var lerespuesta = "";
            var llRetorno = false;
            var llsalir = false;
            long rowAffected = 0;
            var lestr = "";

            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cone1.Open();

                        OleDbTransaction Trans1 = cone1.BeginTransaction();
                        var cmd1 = cone1.CreateCommand();
                        cmd1.Transaction = Trans1;


                        lestr = " D9005 ?" +
                                        ",?";
                        rowAffected = 0;
                        llRetorno = false;
                        cmd1.CommandText = lestr;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@estacion", Valor_Sql(ii_estacion));
                        try
                        {
                            rowAffected = cmd1.ExecuteNonQuery();
                            // Commit sits in the same try as the execute, so a failing commit is
                            // rolled back and reported exactly like a failing delete.
                            Trans1.Commit();

                            llRetorno = true;

                            return "";
                        }
                        catch (Exception ex)
                        {
                            lerespuesta = ex.Message.ToString().ToUpper().Trim();

                            try { Trans1.Rollback(); } catch (Exception) { }

                            lerespuesta = ex.Message.ToString().ToUpper().Trim();

                            lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);

                            return lerespuesta;
                        }
                    }
                    catch (Exception e)
                    {

                        // Reached when Open, BeginTransaction or command setup throws; no
                        // transaction exists yet to roll back.
                        lerespuesta = e.Message.ToString().ToUpper().Trim();
                        lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);

                        return lerespuesta;

                    }
                }

            }
            catch (Exception e1)
            {
                // The outer catch covers failures while creating or disposing the connection
                // itself.
                lerespuesta = e1.Message.ToString().ToUpper().Trim();
                lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);
                return lerespuesta;


            }

        }
        
        /// <summary>
        /// Deletes a banca through D9003, with company and banca code as its two positional values.
        /// It uses the same commit, rollback and message handling as Delete_9005: "" on success, or
        /// the upper-cased, trimmed message passed through Borra_Char_Esp.
        /// </summary>
        public string Delete_9003(string ii_Banca)
        {
            var lerespuesta = "";
            var llRetorno = false;
            var llsalir = false;
            long rowAffected = 0;
            var lestr = "";

            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cone1.Open();

                        OleDbTransaction Trans1 = cone1.BeginTransaction();
                        var cmd1 = cone1.CreateCommand();
                        cmd1.Transaction = Trans1;


                        lestr = " D9003 ?" +
                                        ",?";
                        rowAffected = 0;
                        llRetorno = false;
                        cmd1.CommandText = lestr;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@banca", Valor_Sql(ii_Banca));
                        try
                        {
                            rowAffected = cmd1.ExecuteNonQuery();
                            // Committed only after ExecuteNonQuery returns, without looking at the
                            // number of rows it removed.
                            Trans1.Commit();

                            llRetorno = true;

                            return "";
                        }
                        catch (Exception ex)
                        {
                            lerespuesta = ex.Message.ToString().ToUpper().Trim();

                            try
                            {
                                Trans1.Rollback();
                            }
                            catch (Exception) { }

                            lerespuesta = ex.Message.ToString().ToUpper().Trim();

                            lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);

                            return lerespuesta;
                        }
                    }
                    catch (Exception e)
                    {

                        lerespuesta = e.Message.ToString().ToUpper().Trim();
                        lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);

                        return lerespuesta;

                    }
                }

            }
            catch (Exception e1)
            {
                lerespuesta = e1.Message.ToString().ToUpper().Trim();
                lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);
                return lerespuesta;


            }

        }
        
        /// <summary>
        /// Deletes a user-station row through D0201, with company, user and station bound in that
        /// order. It uses the same transaction and message handling as Delete_9005 and returns ""
        /// on success.
        /// </summary>
        public string Delete_0201(string ii_usuario,
            string  ii_estacion)
        {
            var lerespuesta = "";
             var llRetorno = false;
            var llsalir = false;
            long rowAffected = 0;
            var lestr = "";

            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cone1.Open();

                        OleDbTransaction Trans1 = cone1.BeginTransaction();
                        var cmd1 = cone1.CreateCommand();
                        cmd1.Transaction = Trans1;


                        lestr = " D0201 ?" +
                                        ",?" +
                                        ",?";
                        rowAffected = 0;
                        llRetorno = false;
                        cmd1.CommandText = lestr;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@usuario", Valor_Sql(ii_usuario));
                        cmd1.Parameters.AddWithValue("@estacion", Valor_Sql(ii_estacion));
                        try
                        {
                            // A failure here or in Commit below goes to the catch that rolls back
                            // and returns the cleaned message.
                            rowAffected = cmd1.ExecuteNonQuery();
                            Trans1.Commit();

                            llRetorno = true;

                            return "";
                        }
                        catch (Exception ex)
                        {
                            lerespuesta = ex.Message.ToString().ToUpper().Trim();

                            try
                            {
                                Trans1.Rollback();
                            }
                            catch (Exception) { }

                            lerespuesta = ex.Message.ToString().ToUpper().Trim();

                            lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);

                            return lerespuesta;
                        }
                    }
                    catch (Exception e)
                    {

                        lerespuesta = e.Message.ToString().ToUpper().Trim();
                        lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);

                        return lerespuesta;

                    }
                }

            }
            catch (Exception e1)
            {
                lerespuesta = e1.Message.ToString().ToUpper().Trim();
                lerespuesta = new Lib_BELRELOR().Borra_Char_Esp(lerespuesta);
                return lerespuesta;


            }
            


        }
        /// <summary>
        /// Returns the day's serial for a consorcio, creating it when missing. If the first
        /// LSDia_WS read finds a serial, that value is returned. Otherwise
        /// Genera_Serial_Del_Dia_Man is called; a non-empty result from it returns "" with no
        /// second read. An empty result leads to a second LSDia_WS read, whose value (possibly
        /// still "") is returned. A null ii_Consorcio throws in the first read.
        /// </summary>
        public string Lee_Serial_DDia_Esp(string ii_Consorcio)
        {

                var lser = Lee_Serial_Del_Dia_WS(ii_Consorcio);
                if (lser != "") return lser;


                var lerspuesta = Genera_Serial_Del_Dia_Man(ii_Consorcio);

                // Any non-empty text from the generator is discarded and the caller only sees "".
                if (lerspuesta != "") return "";

                lser = Lee_Serial_Del_Dia_WS(ii_Consorcio);
                return lser;
            
            


        }
        /// <summary>
        /// Runs LSDia_WS for the company and the trimmed consorcio and returns serial_9047a from
        /// the first row, trimmed. Returns "" when there are no rows or on any error.
        /// </summary>
        public string Lee_Serial_Del_Dia_WS(string ii_Consorcio)
        {
            var lser = "";
            // The Trim runs outside the try, so a null consorcio throws NullReferenceException to
            // the caller instead of returning "".
            ii_Consorcio = ii_Consorcio.ToString().Trim();

            var lest = " LSDia_WS ?" +
                ",?";

             var lDtt = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    try {
                        cone1.Open();
                        var cmd1 = cone1.CreateCommand();

                        cmd1.CommandText = lest;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@consorcio", Valor_Sql(ii_Consorcio));
                        OleDbDataAdapter dap1 = new OleDbDataAdapter();
                        dap1.SelectCommand = cmd1;

                        dap1.Fill(lDtt);

                    var liTot = lDtt.Rows.Count;
                    if (liTot <= 0) return "";

                    // The loop runs exactly once (i < 1), so only the first row is read and any
                    // further rows are ignored.
                    for (var i=0; i<1;i++)
                    {
                        lser = lDtt.Rows[i]["serial_9047a"].ToString().Trim();

                    }



                    }
                    catch (Exception) { lser = ""; }

                }


            } catch (Exception) { }

            return lser;

        }
        /// <summary>
        /// Same as Lee_Serial_Del_Dia_WS but runs LSDia_Local and reads serial_9047b from the first
        /// row. Neither reader upper-cases the consorcio, whereas Graba_Serial_Del_Dia_Local does
        /// before writing.
        /// </summary>
        public string Lee_Serial_Del_Dia_Local(string ii_Consorcio)
        {
            var lser = "";
            ii_Consorcio = ii_Consorcio.ToString().Trim();

            var lest = " LSDia_Local ?" +
                 ",?";

            var lDtt = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cone1.Open();
                        var cmd1 = cone1.CreateCommand();

                        cmd1.CommandText = lest;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@consorcio", Valor_Sql(ii_Consorcio));
                        OleDbDataAdapter dap1 = new OleDbDataAdapter();
                        dap1.SelectCommand = cmd1;

                        dap1.Fill(lDtt);

                        var liTot = lDtt.Rows.Count;
                        if (liTot <= 0) return "";

                        // Single pass over row 0 only, as in the WS reader.
                        for (var i = 0; i < 1; i++)
                        {
                            lser = lDtt.Rows[i]["serial_9047b"].ToString().Trim();

                        }



                    }
                    catch (Exception) { lser = ""; }

                }


            }
            catch (Exception) { }
            return lser;

        }
        /// <summary>
        /// Saves a serial for a consorcio through I9047b in a transaction. Both inputs are
        /// upper-cased and trimmed first, outside the try, so a null argument throws. Returns ""
        /// after Commit, or the exception message run through Borra_Char_Esp, without upper-casing,
        /// from whichever catch handles the failure.
        /// </summary>
        public string Graba_Serial_Del_Dia_Local(string ii_Consorcio, 
            string ii_Serial)
        {
            ii_Consorcio = ii_Consorcio.ToString().ToUpper().Trim();
            ii_Serial = ii_Serial.ToString().ToUpper().Trim();

            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    cone1.Open();
                    OleDbTransaction Trans1 = cone1.BeginTransaction();
                    var cmd1 = cone1.CreateCommand();
                    cmd1.Transaction = Trans1;

                    try
                    {
                        string lestr = " I9047b ?" +
                                       ",?" +
                                       ",?";

                        cmd1.CommandText = lestr;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@consorcio", Valor_Sql(ii_Consorcio));
                        cmd1.Parameters.AddWithValue("@serial", Valor_Sql(ii_Serial));

                        // The inner try separates a failing execute, which rolls back and returns
                        // its message, from a failing Commit, which the catch below handles the
                        // same way.
                        try
                        {
                             var r1 = cmd1.ExecuteNonQuery();

                        }
                        catch (Exception ex) {

                            try { Trans1.Rollback(); }
                            catch (Exception) { }
                            return new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                        }

                        Trans1.Commit();
                        return "";
                        

                    }
                    catch (Exception ex) {

                        try { Trans1.Rollback(); }
                        catch (Exception) { }
                        return new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                    }


                }
            } catch (Exception ex1) { return new Lib_BELRELOR().Borra_Char_Esp(ex1.Message); }
        }

         /// <summary>
         /// Calls GSDiaA for the company and the value Max_String returns for the trimmed consorcio
         /// with 4. Only success or failure is reported: "" after Commit, or the exception message
         /// run through Borra_Char_Esp. Trim and Max_String run before the try, so a null consorcio
         /// throws to the caller.
         /// </summary>
         public string Genera_Serial_Del_Dia_Aut(string ii_consorcio)
        {
            ii_consorcio = ii_consorcio.ToString().Trim();
            var lsconsorcio = new Lib_BELRELOR().Max_String(ii_consorcio, 4);

            var lbcontunua = false;
            try
            {
                using (var cone1 = new OleDbConnection(MyConnectionString_01))
                {
                    cone1.Open();
                    OleDbTransaction Trans1 = cone1.BeginTransaction();
                    var cmd1 = cone1.CreateCommand();
                    cmd1.Transaction = Trans1;

                    try
                    {
                        string lestr = " GSDiaA ?" +
                                       ",?";
                        long rowAffected = 0;
                        lbcontunua = false;
                        cmd1.CommandText = lestr;
                        cmd1.Parameters.AddWithValue("@compania", Valor_Sql(MyCompania));
                        cmd1.Parameters.AddWithValue("@consorcio", Valor_Sql(lsconsorcio));
                        try
                        {
                             // The procedure's row count and any result set are not read; the
                             // generated serial has to be fetched afterward with one of the
                             // Lee_Serial methods.
                             rowAffected = cmd1.ExecuteNonQuery();
                            lbcontunua = true;

                        }
                        catch (Exception ex) {

                            try { Trans1.Rollback(); }
                            catch (Exception) { }
                            return new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                        }

                        Trans1.Commit();
                        return "";
                        

                    }
                    catch (Exception ex) {

                        try { Trans1.Rollback(); }
                        catch (Exception) { }
                        return new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                    }


                }
            }
            catch (Exception ex1) { return new Lib_BELRELOR().Borra_Char_Esp(ex1.Message); }
        }

        /// <summary>
        /// Turns every parameter value into text: null becomes "", anything else its ToString(), so
        /// 5 becomes "5" and a string passes through unchanged. Every value therefore reaches the
        /// provider as a string and is never null.
        /// </summary>
        private static object Valor_Sql(object ii_Valor)
        {
            if (ii_Valor == null) return "";
            return ii_Valor.ToString();
        }
    }
}
