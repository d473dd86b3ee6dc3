/*
 * Reads totals and settings from the database through OleDb stored-procedure calls and queries,
 * and sends email. Each method opens its own connection from MyConnectionString_01 and passes
 * MyCompania as the first positional parameter. Six methods add an amount and a count for a
 * station and date range into ref totals, picking a procedure variant by bank code. Other methods
 * return one commission total, run a caller-supplied statement in a transaction, read the previous
 * draw for a lottery group, and list the lotteries active on a weekday. The last method mails
 * files to addresses loaded by Lee_Reg9601. Most failures are caught inside the method and
 * reported through its return value.
 */
using System;
using System.Data;
using System.Net.Mail;
using TELVADEX;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Data.OleDb ;

namespace TELVADEX
{
    public partial class CNL_DB
    {
       
        /// <summary>
        /// Adds column 0 of each row to tt_valor as an amount and column 1 to tt_cant as a count,
        /// across every row the chosen procedure returns for the station and date range. The ref
        /// totals are added to, not reset, so a caller can chain this with the sibling methods to
        /// build one grand total. For example, with tt_valor at 100 on entry, rows with amounts 20
        /// and DBNull leave it at 120. Returns true only when at least one row was read and summed.
        /// </summary>
        public Boolean lee_b_e_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            Boolean existe = false;
            decimal wm_valor;
            wm_valor = 0;

            String myconsul = "";
            // Bank codes 6, 11, 13 and 15 with ii_Work_Con_900 set switch to the _W9 procedure,
            // which takes MyFDec as a fifth argument written into the command text rather than
            // bound as a parameter. Any other code, or a false flag, uses the four-argument
            // procedure.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900) //Este parametro me dice sino tiene la que tiene reg9002_900 = X y toca llamar al procedimiento que le saca el 9% de IPOconsumo
                        myconsul = " LBEJugadaTotalRes ?,?,?,?";
                    else
                        myconsul = " LBEJugadaTotalRes_W9 ?,?,?,?" + "," + MyFDec;
                    break;

                default:
                    myconsul = " LBEJugadaTotalRes ?,?,?,?";
                    break;
            }

            // Carga DataTable wm_dt_01   
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                // The using block closes the connection on every exit path, including the returns
                // inside it.
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        wm_conex.Open();

                        OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                        wm_cmd_t.CommandText = myconsul;
                        // OleDb binds ? markers by position, not by name, so these four
                        // AddWithValue calls must stay in the order compania, estacion, fecha_ini,
                        // fecha_fin. Null inputs are sent as empty strings.
                        wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
                        OleDbDataAdapter wm_da = new OleDbDataAdapter();
                        wm_da.SelectCommand = wm_cmd_t;
                        wm_da.Fill(wm_dt_01);

                        long wm_c = wm_dt_01.Rows.Count;
                        // An empty result gives false and leaves both ref totals untouched.
                        if (wm_c <= 0) return false;

                        for (int i = 0; i < wm_c; i++)
                        { wm_valor = 0;
                          // DBNull counts as zero. A non-null value must arrive boxed as decimal,
                          // or the cast throws and the catch below makes the method return false.
                          if (wm_dt_01.Rows[i][0] != System.DBNull.Value) {wm_valor = (decimal)wm_dt_01.Rows[i][0];}
                          tt_valor = tt_valor + wm_valor;
                            
                           wm_valor = 0;
                          // The count column is unboxed as int, so the procedure must return it
                          // with an integer type before it is added to the decimal total.
                          if (wm_dt_01.Rows[i][1] != System.DBNull.Value) { wm_valor = (int)wm_dt_01.Rows[i][1]; }
                          tt_cant = tt_cant + wm_valor;
                        }


                        return true;

                    }
                    catch (Exception exq)
                    {
                    }


                }
            }
            catch (Exception ex)
            {
            }

            // Reached only after an exception while opening the connection or reading rows. Any
            // amounts added to the ref totals before the failure stay added.
            return false;
        }

        /// <summary>
        /// Same summing as lee_b_e_jugada_total_Res but against the LBMJugadaTotalRes procedures.
        /// The ref totals keep growing from their incoming values, and true means at least one row
        /// was summed.
        /// </summary>
        public Boolean lee_bm_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            Boolean existe = false;
            decimal wm_valor;
            wm_valor = 0;

            String myconsul = "";
            // Same bank-code rule as the b_e variant: the W9 procedure with MyFDec appended is
            // used only for codes 6, 11, 13 and 15 when ii_Work_Con_900 is true.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900) //Este parametro me dice sino tiene la que tiene reg9002_900 = X y toca llamar al procedimiento que le saca el 9% de IPOconsumo
                        myconsul = " LBMJugadaTotalRes ?,?,?,?";
                    else
                        myconsul = " LBMJugadaTotalRes_W9 ?,?,?,?" + "," + MyFDec;
                    break;

                default:
                    myconsul = " LBMJugadaTotalRes ?,?,?,?";
                    break;
            }

            // Carga DataTable wm_dt_01   
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        wm_conex.Open();

                        OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                        wm_cmd_t.CommandText = myconsul;
                        // The positional order here must match the procedure's argument order,
                        // because the parameter names are not used for binding.
                        wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
                        OleDbDataAdapter wm_da = new OleDbDataAdapter();
                        wm_da.SelectCommand = wm_cmd_t;
                        wm_da.Fill(wm_dt_01);

                        long wm_c = wm_dt_01.Rows.Count;
                        // No rows means false, with tt_cant and tt_valor unchanged.
                        if (wm_c <= 0) return false;

                        for (int i = 0; i < wm_c; i++)
                        { wm_valor = 0;
                          if (wm_dt_01.Rows[i][0] != System.DBNull.Value) {wm_valor = (decimal)wm_dt_01.Rows[i][0];}
                          tt_valor = tt_valor + wm_valor;
                            
                           wm_valor = 0;
                          // Example: two rows with counts 3 and 5 add 8 to tt_cant. A DBNull count
                          // adds nothing.
                          if (wm_dt_01.Rows[i][1] != System.DBNull.Value) { wm_valor = (int)wm_dt_01.Rows[i][1]; }
                          tt_cant = tt_cant + wm_valor;
                        }


                        return true;

                    }
                    catch (Exception exq)
                    {
                    }


                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Sums amount and count rows from the LBCJugadaTotalRes procedures into the caller's
        /// running totals, in the same way as the other jugada_total_Res readers.
        /// </summary>
        public Boolean lee_bc_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            Boolean existe = false;
            decimal wm_valor;
            wm_valor = 0;

            String myconsul = "";
            // Only the procedure name differs from the sibling methods. The bank-code and flag
            // test that picks the W9 form is the same.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900) //Este parametro me dice sino tiene la que tiene reg9002_900 = X y toca llamar al procedimiento que le saca el 9% de IPOconsumo
                        myconsul = " LBCJugadaTotalRes ?,?,?,?";
                    else
                        myconsul = " LBCJugadaTotalRes_W9 ?,?,?,?" + "," + MyFDec;
                    break;

                default:
                    myconsul = " LBCJugadaTotalRes ?,?,?,?";
                    break;
            }

            // Carga DataTable wm_dt_01   
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        wm_conex.Open();

                        OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                        wm_cmd_t.CommandText = myconsul;
                        wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
                        OleDbDataAdapter wm_da = new OleDbDataAdapter();
                        wm_da.SelectCommand = wm_cmd_t;
                        wm_da.Fill(wm_dt_01);

                        long wm_c = wm_dt_01.Rows.Count;
                        // The count is read from the filled table after Fill has copied every row
                        // into memory.
                        if (wm_c <= 0) return false;

                        for (int i = 0; i < wm_c; i++)
                        { wm_valor = 0;
                          // Example: tt_valor at 0 on entry, with row amounts 10.50 and 4.25, ends
                          // at 14.75.
                          if (wm_dt_01.Rows[i][0] != System.DBNull.Value) {wm_valor = (decimal)wm_dt_01.Rows[i][0];}
                          tt_valor = tt_valor + wm_valor;
                            
                           wm_valor = 0;
                          if (wm_dt_01.Rows[i][1] != System.DBNull.Value) { wm_valor = (int)wm_dt_01.Rows[i][1]; }
                          tt_cant = tt_cant + wm_valor;
                        }


                        return true;

                    }
                    catch (Exception exq)
                    {
                    }


                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Sums amount and count rows from the LBIJugadaTotalRes procedures into the ref totals. It
        /// returns false on no rows or on any read failure.
        /// </summary>
        public Boolean lee_bi_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            Boolean existe = false;
            decimal wm_valor;
            wm_valor = 0;

            String myconsul = "";
            // The W9 variant is chosen only when both conditions hold: the bank code is in the
            // listed set and ii_Work_Con_900 is true.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900) //Este parametro me dice sino tiene la que tiene reg9002_900 = X y toca llamar al procedimiento que le saca el 9% de IPOconsumo
                        myconsul = " LBIJugadaTotalRes ?,?,?,?";
                    else
                        myconsul = " LBIJugadaTotalRes_W9 ?,?,?,?" + "," + MyFDec;
                    break;

                default:
                    myconsul = " LBIJugadaTotalRes ?,?,?,?";
                    break;
            }

            // Carga DataTable wm_dt_01   
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Because the open sits inside the inner try, a failed open is caught
                        // there and the method ends with false.
                        wm_conex.Open();

                        OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                        wm_cmd_t.CommandText = myconsul;
                        wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
                        OleDbDataAdapter wm_da = new OleDbDataAdapter();
                        wm_da.SelectCommand = wm_cmd_t;
                        wm_da.Fill(wm_dt_01);

                        long wm_c = wm_dt_01.Rows.Count;
                        if (wm_c <= 0) return false;

                        for (int i = 0; i < wm_c; i++)
                        { wm_valor = 0;
                          if (wm_dt_01.Rows[i][0] != System.DBNull.Value) {wm_valor = (decimal)wm_dt_01.Rows[i][0];}
                          tt_valor = tt_valor + wm_valor;
                            
                           wm_valor = 0;
                          if (wm_dt_01.Rows[i][1] != System.DBNull.Value) { wm_valor = (int)wm_dt_01.Rows[i][1]; }
                          tt_cant = tt_cant + wm_valor;
                        }


                        return true;

                    }
                    catch (Exception exq)
                    {
                    }


                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Sums amount and count rows from the LCCJugadaTotalRes procedures into the ref totals.
        /// The result rules match the other jugada_total_Res readers.
        /// </summary>
        public Boolean lee_cc_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            Boolean existe = false;
            decimal wm_valor;
            wm_valor = 0;

            String myconsul = "";
            // Codes outside 6, 11, 13 and 15 always use the plain procedure, whatever the flag
            // says.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900) //Este parametro me dice sino tiene la que tiene reg9002_900 = X y toca llamar al procedimiento que le saca el 9% de IPOconsumo
                        myconsul = " LCCJugadaTotalRes ?,?,?,?";
                    else
                        myconsul = " LCCJugadaTotalRes_W9 ?,?,?,?" + "," + MyFDec;
                    break;

                default:
                    myconsul = " LCCJugadaTotalRes ?,?,?,?";
                    break;
            }

            // Carga DataTable wm_dt_01   
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        wm_conex.Open();

                        OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                        wm_cmd_t.CommandText = myconsul;
                        wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
                        OleDbDataAdapter wm_da = new OleDbDataAdapter();
                        wm_da.SelectCommand = wm_cmd_t;
                        wm_da.Fill(wm_dt_01);

                        long wm_c = wm_dt_01.Rows.Count;
                        // A zero row count returns here, before any addition.
                        if (wm_c <= 0) return false;

                        for (int i = 0; i < wm_c; i++)
                        { wm_valor = 0;
                          // Column 0 is summed as an amount and column 1 as a count. Both are read
                          // by index, so the procedure's column order matters.
                          if (wm_dt_01.Rows[i][0] != System.DBNull.Value) {wm_valor = (decimal)wm_dt_01.Rows[i][0];}
                          tt_valor = tt_valor + wm_valor;
                            
                           wm_valor = 0;
                          if (wm_dt_01.Rows[i][1] != System.DBNull.Value) { wm_valor = (int)wm_dt_01.Rows[i][1]; }
                          tt_cant = tt_cant + wm_valor;
                        }


                        return true;

                    }
                    catch (Exception exq)
                    {
                    }


                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Sums amount and count rows from the LS6JugadaTotalRes procedures into the caller's
        /// accumulating totals.
        /// </summary>
        public Boolean lee_s6_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            Boolean existe = false;
            decimal wm_valor;
            wm_valor = 0;

            String myconsul = "";
            // The plain or W9 procedure is chosen by the same bank-code and flag test used in
            // every sibling reader.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (!ii_Work_Con_900) //Este parametro me dice sino tiene la que tiene reg9002_900 = X y toca llamar al procedimiento que le saca el 9% de IPOconsumo
                        myconsul = " LS6JugadaTotalRes ?,?,?,?";
                    else
                        myconsul = " LS6JugadaTotalRes_W9 ?,?,?,?" + "," + MyFDec;
                    break;

                default:
                    myconsul = " LS6JugadaTotalRes ?,?,?,?";
                    break;
            }

            // Carga DataTable wm_dt_01   
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        wm_conex.Open();

                        OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                        wm_cmd_t.CommandText = myconsul;
                        wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                        wm_cmd_t.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
                        OleDbDataAdapter wm_da = new OleDbDataAdapter();
                        wm_da.SelectCommand = wm_cmd_t;
                        wm_da.Fill(wm_dt_01);

                        long wm_c = wm_dt_01.Rows.Count;
                        // An empty table returns false without changing the totals.
                        if (wm_c <= 0) return false;

                        for (int i = 0; i < wm_c; i++)
                        { wm_valor = 0;
                          if (wm_dt_01.Rows[i][0] != System.DBNull.Value) {wm_valor = (decimal)wm_dt_01.Rows[i][0];}
                          tt_valor = tt_valor + wm_valor;
                            
                           wm_valor = 0;
                          // An int count is added to the decimal total. A count stored with
                          // another numeric type fails the unboxing and ends the read with false.
                          if (wm_dt_01.Rows[i][1] != System.DBNull.Value) { wm_valor = (int)wm_dt_01.Rows[i][1]; }
                          tt_cant = tt_cant + wm_valor;
                        }


                        return true;

                    }
                    catch (Exception exq)
                    {
                    }


                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }



        /// <summary>
        /// Returns the commission total for a station and date range from LTotalComiVenta_Est,
        /// taken from the first column of the first result row. No rows, or any exception such as a
        /// DBNull failing the decimal cast, gives 0. A caller therefore cannot tell a real zero
        /// total from a failed read.
        /// </summary>
        public decimal TotalDeComiVenta(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin)
        {
            Lib_BELRELOR wm_lib_N = new Lib_BELRELOR();

            String myconsul = "";
            String wm_keyDT = Lee_DTName("");
            DataTable wm_dt_10 = new DataTable("DT01" + wm_keyDT);

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    wm_conex.Open();
                    myconsul = " LTotalComiVenta_Est ?,?,?,?";

                    OleDbCommand wm_cmd = wm_conex.CreateCommand();
                    wm_cmd.CommandText = myconsul;
                    wm_cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    wm_cmd.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    wm_cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
                    wm_cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");

                    OleDbDataAdapter wm_da = new OleDbDataAdapter();
                    wm_da.SelectCommand = wm_cmd;
                    wm_da.Fill(wm_dt_10);
                }

                // The table is read after the using block has closed the connection, which works
                // because Fill has already copied the rows into memory.
                long wm_nfila = wm_dt_10.Rows.Count;

                if (wm_nfila > 0)
                {
                    for (int i = 0; i < wm_nfila; i++)
                    {
                        return (decimal)wm_dt_10.Rows[i][0];
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
            }
            return 0;
        }


        /// <summary>
        /// Runs ii_Query as written inside a transaction and reports the outcome as a string. An
        /// empty string means the statement ran and was committed; any other text is an error
        /// message passed through Borra_Char_Esp. The affected-row count is kept but does not
        /// change the result, so a statement touching zero rows still returns an empty string.
        /// </summary>
        public string Inserta_9007g(String ii_Query)
        {
            Boolean wm_error = false;
            String wm_MSGerror = "";
            long wm_filas = 0;

            String wm_sql = "";

            try
            {

                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))
                {
                    wm_conex.Open();
                    OleDbTransaction wm_tran = wm_conex.BeginTransaction();
                    OleDbCommand wm_cmd = wm_conex.CreateCommand();
                    // The command is bound to the transaction because OleDb requires a command on
                    // a connection with a pending transaction to carry that transaction.
                    wm_cmd.Transaction = wm_tran;
                    try
                    {
                        wm_sql = null;

                        wm_sql = ii_Query;

                        wm_filas = 0;
                        wm_error = false;
                        wm_cmd.CommandText = wm_sql;

                        try
                        {
                            wm_filas = wm_cmd.ExecuteNonQuery();
                        }
                        catch (Exception excep)
                        {
                            // A failed rollback is ignored, so the execution error is the message
                            // returned.
                            try
                            {
                                wm_tran.Rollback();
                            }
                            catch (Exception)
                            {
                            }

                            wm_MSGerror = new Lib_BELRELOR().Borra_Char_Esp(excep.Message);
                            return wm_MSGerror;
                        }

                        // Commit runs only after ExecuteNonQuery succeeds. If Commit itself
                        // throws, the catch below rolls back and control falls through to the
                        // fixed message at the end.
                        wm_tran.Commit();
                        return "";

                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            wm_tran.Rollback();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Errors from opening the connection or starting the transaction land here and are
                // cleaned the same way as execution errors.
                wm_MSGerror = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return wm_MSGerror; ;
            }

            // Reached only when something after ExecuteNonQuery failed, such as Commit. The caller
            // then gets this fixed text instead of the exception message.
            wm_MSGerror = "@01#MSG#Error al Guardar/Actualizar Informacion: Reg9007g %";
            return wm_MSGerror; ;
        }


        /// <summary>
        /// Looks up the previous draw for a lottery group through BNumSorteoAnte and returns its
        /// date and number through the ref parameters, using only the first row. Returns false when
        /// no row comes back or a read fails. In that case the ref values keep what the caller
        /// passed in, except as noted below.
        /// </summary>
        public Boolean Lee_Sorteo_Anterior(String ii_Grupo_Lot, ref int rr_Sorteo, ref DateTime rr_Fecha)
        {
            ty_EFechaSorteoAnte wm_F_Sorteo_Ant = new ty_EFechaSorteoAnte();
            DataTable wm_dt_01 = new DataTable(Lee_DTName("DT01"));
            long wm_c = 0;
            // Trimming happens before the try, so a null group throws to the caller instead of
            // giving false.
            ii_Grupo_Lot = ii_Grupo_Lot.ToString().Trim();
            String myconsul = " BNumSorteoAnte ?,?";

            try
            {
                using (OleDbConnection wm_conex = new OleDbConnection(MyConnectionString_01))

                {
                    wm_conex.Open();
                    OleDbCommand wm_cmd_t = wm_conex.CreateCommand();
                    wm_cmd_t.CommandText = myconsul;
                    wm_cmd_t.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    wm_cmd_t.Parameters.AddWithValue("@grupo", ii_Grupo_Lot);
                    OleDbDataAdapter wm_da = new OleDbDataAdapter();
                    wm_da.SelectCommand = wm_cmd_t;
                    wm_da.Fill(wm_dt_01);

                    wm_c = wm_dt_01.Rows.Count;

                    if (wm_c <= 0)
                    {
                        return false;
                    }

                    int wm_i = 0;
                    // The date column must hold a non-null DateTime, or the cast throws and the
                    // method returns false.
                    rr_Fecha = (DateTime)wm_dt_01.Rows[wm_i]["fecha_9021"];
                    // The number goes through its text form and int.Parse, so any column type
                    // whose text is an integer works. A DBNull gives an empty string and a parse
                    // failure, and the method returns false with rr_Fecha already assigned.
                    rr_Sorteo = int.Parse(wm_dt_01.Rows[wm_i]["sorteo_9021"].ToString());

                    return true;
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }


        /// <summary>
        /// Builds the list of active lotteries for the weekday of ii_FechaJuego by joining reg9007
        /// with reg9007b on company and group. It keeps rows where both have status 'A' and either
        /// dia_semana_9007 equals the day number or that day's flag column is 'X'. Results come
        /// ordered by orden_9007b, then loteria_9007. Returns null, not an empty list, when no rows
        /// match or any field fails to convert.
        /// </summary>
        public List<ty_ELoteria> Lee_Loteria_Del_Dia_Esp(DateTime ii_FechaJuego)
        {
            String myconsul = "";

            String wm_keyDT = Lee_DTName("");
            DataTable wm_dt_10 = new DataTable("DT01" + wm_keyDT);

            List<ty_ELoteria> wm_tt_Loteria = new List<ty_ELoteria>();
            ty_ELoteria wm_itemL;

            String wm_diaSemana = "";
            // DayOfWeek runs from Sunday=0 to Saturday=6, so adding 1 gives '1' for Sunday through
            // '7' for Saturday. For example, a Wednesday has DayOfWeek 3, becomes '4' and selects
            // dia_mier_9007.
            String wm_dia_fecha_juego = ((int)ii_FechaJuego.DayOfWeek + 1).ToString();

            //Pregunta si dia semana esta en la loterias que deben activarse   
            switch (wm_dia_fecha_juego)
            {
                case "1":
                    wm_diaSemana = " dia_domi_9007='X' ";
                    break;
                case "2":
                    wm_diaSemana = " dia_lune_9007='X' ";
                    break;
                case "3":
                    wm_diaSemana = " dia_mart_9007='X' ";
                    break;
                case "4":
                    wm_diaSemana = " dia_mier_9007='X' ";
                    break;
                case "5":
                    wm_diaSemana = " dia_juev_9007='X' ";
                    break;
                case "6":
                    wm_diaSemana = " dia_vier_9007='X' ";
                    break;
                case "7":
                    wm_diaSemana = " dia_saba_9007='X' ";
                    break;
            }



            try
            {
                using (OleDbConnection conex = new OleDbConnection(MyConnectionString_01))

                {
                    conex.Open();

                    // The day number and flag condition are concatenated into the SQL text from
                    // the computed day and the fixed switch strings. Only the company is a bound
                    // parameter.
                    myconsul = " select reg9007.*, reg9007b.* from reg9007, reg9007b " +
                               " where compania_9007 = compania_9007b and " +
                                     " grupo_9007 = grupo_9007b and " +
                                     " compania_9007 = ? and " +
                                     " statu_9007 = 'A' and " +
                                     " statu_9007b = 'A' and " +
                                     "( dia_semana_9007 = '" + wm_dia_fecha_juego + "' or " + wm_diaSemana + ")" +
                               " order by orden_9007b, loteria_9007";

                    OleDbCommand wm_cmd = conex.CreateCommand();
                    wm_cmd.CommandText = myconsul;
                    wm_cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");

                    OleDbDataAdapter wm_da = new OleDbDataAdapter();
                    wm_da.SelectCommand = wm_cmd;
                    wm_da.Fill(wm_dt_10);

                    // Zero rows falls through to the null return after the try.
                    long wm_n = wm_dt_10.Rows.Count;
                    if (wm_n > 0)
                    {
                        for (int i = 0; i < wm_n; i++)
                        {
                            wm_itemL = new ty_ELoteria();

                            // Integer fields go through ToString and int.Parse, so a DBNull
                            // becomes an empty string and the parse throws, which makes the method
                            // return null.
                            wm_itemL.orden_9007b = int.Parse(wm_dt_10.Rows[i]["orden_9007b"].ToString());
                            // Text fields are upper-cased and trimmed, so a stored value such as
                            // 'x ' arrives as 'X'.
                            wm_itemL.loteria_9007 = wm_dt_10.Rows[i]["loteria_9007"].ToString().ToUpper().Trim();
                            wm_itemL.descr_9007 = wm_dt_10.Rows[i]["descr_9007"].ToString().ToUpper().Trim();
                            wm_itemL.grupo_9007 = wm_dt_10.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                            wm_itemL.dia_semana_9007 = int.Parse(wm_dt_10.Rows[i]["dia_semana_9007"].ToString());

                            wm_itemL.hora_inicio_9007 = wm_dt_10.Rows[i]["hora_inicio_9007"].ToString().ToUpper().Trim();
                            wm_itemL.hora_cierre_9007 = wm_dt_10.Rows[i]["hora_cierre_9007"].ToString().ToUpper().Trim();
                            wm_itemL.tipo_combinacion_9007 = wm_dt_10.Rows[i]["tipo_combinacion_9007"].ToString().ToUpper().Trim();

                            wm_itemL.empieza_en_9007b = int.Parse(wm_dt_10.Rows[i]["empieza_en_9007b"].ToString());
                            wm_itemL.numeros_max_9007 = int.Parse(wm_dt_10.Rows[i]["numeros_max_9007"].ToString());
                            wm_itemL.cantidad_num_9007 = int.Parse(wm_dt_10.Rows[i]["cantidad_num_9007"].ToString());
                            wm_itemL.num_extra_9007 = int.Parse(wm_dt_10.Rows[i]["num_extra_9007"].ToString());

                            wm_itemL.repite_num_9007b = wm_dt_10.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim();
                            wm_itemL.consorcio_a_9007b = wm_dt_10.Rows[i]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                            wm_itemL.dig_num_gana_9007b = wm_dt_10.Rows[i]["dig_num_gana_9007b"].ToString().ToUpper().Trim();

                            wm_itemL.descr_9007b = wm_dt_10.Rows[i]["descr_9007b"].ToString().ToUpper().Trim();
                            wm_itemL.intervalo_9007b = int.Parse(wm_dt_10.Rows[i]["intervalo_9007b"].ToString().Trim());
                            wm_itemL.jp_cant_x_ticket_9007b = int.Parse(wm_dt_10.Rows[i]["jp_cant_x_ticket_9007b"].ToString().Trim());
                            // Decimal fields are unboxed directly, so each column must be stored
                            // as decimal and be non-null. Otherwise the whole read fails and null
                            // is returned.
                            wm_itemL.jp_v_min_9007b = (decimal)(wm_dt_10.Rows[i])["jp_v_min_9007b"];
                            wm_itemL.jp_v_min_gratis_9007b = (decimal)(wm_dt_10.Rows[i])["jp_v_min_gratis_9007b"];

                            wm_itemL.seg_desp_premio_9007b = int.Parse(wm_dt_10.Rows[i]["seg_desp_premio_9007b"].ToString());

                            wm_itemL.grupo_h_9007b = wm_dt_10.Rows[i]["grupo_h_9007b"].ToString().ToUpper().Trim();



                            // Each activa_ field is copied as normalized text and matched further
                            // down by a valor_max_ limit with the same suffix.
                            wm_itemL.activa_qui_9007 = wm_dt_10.Rows[i]["activa_qui_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_pale_9007 = wm_dt_10.Rows[i]["activa_pale_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_tri_9007 = wm_dt_10.Rows[i]["activa_tri_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_td_9007 = wm_dt_10.Rows[i]["activa_td_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_p3c_9007 = wm_dt_10.Rows[i]["activa_p3c_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_p3d_9007 = wm_dt_10.Rows[i]["activa_p3d_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_p4c_9007 = wm_dt_10.Rows[i]["activa_p4c_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_p4d_9007 = wm_dt_10.Rows[i]["activa_p4d_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_comb_9007 = wm_dt_10.Rows[i]["activa_comb_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_pd_9007 = wm_dt_10.Rows[i]["activa_pd_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_L04_9007 = wm_dt_10.Rows[i]["activa_L04_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_L05_9007 = wm_dt_10.Rows[i]["activa_L05_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_L06_9007 = wm_dt_10.Rows[i]["activa_L06_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_L07_9007 = wm_dt_10.Rows[i]["activa_L07_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_L08_9007 = wm_dt_10.Rows[i]["activa_L08_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_s6_9007 = wm_dt_10.Rows[i]["activa_s6_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_cc_9007 = wm_dt_10.Rows[i]["activa_cc_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_jp_9007 = wm_dt_10.Rows[i]["activa_jp_9007"].ToString().ToUpper().Trim();

                            wm_itemL.activa_q_e_9007 = wm_dt_10.Rows[i]["activa_q_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_p_e_9007 = wm_dt_10.Rows[i]["activa_p_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_pd_e_9007 = wm_dt_10.Rows[i]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_t_e_9007 = wm_dt_10.Rows[i]["activa_t_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_td_e_9007 = wm_dt_10.Rows[i]["activa_td_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_b_e_9007 = wm_dt_10.Rows[i]["activa_b_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_s_e_9007 = wm_dt_10.Rows[i]["activa_s_e_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_bm_9007 = wm_dt_10.Rows[i]["activa_bm_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_bc_9007 = wm_dt_10.Rows[i]["activa_bc_9007"].ToString().ToUpper().Trim();
                            wm_itemL.activa_bi_9007 = wm_dt_10.Rows[i]["activa_bi_9007"].ToString().ToUpper().Trim();

                            wm_itemL.cant_max_quini_9007 = (decimal)(wm_dt_10.Rows[i])["cant_max_quini_9007"];
                            wm_itemL.valor_max_pale_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_pale_9007"];
                            wm_itemL.valor_max_pale_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_pale_9007"];
                            wm_itemL.valor_max_tri_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_tri_9007"];
                            wm_itemL.valor_max_td_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_td_9007"];
                            wm_itemL.valor_max_p3c_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_p3c_9007"];
                            wm_itemL.valor_max_p3d_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_p3d_9007"];
                            wm_itemL.valor_max_p4c_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_p4c_9007"];
                            wm_itemL.valor_max_p4d_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_p4d_9007"];
                            wm_itemL.valor_max_comb_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_comb_9007"];
                            wm_itemL.valor_max_pd_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_pd_9007"];
                            wm_itemL.valor_max_L04_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_L04_9007"];
                            wm_itemL.valor_max_L05_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_L05_9007"];
                            wm_itemL.valor_max_L06_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_L06_9007"];
                            wm_itemL.valor_max_L07_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_L07_9007"];
                            wm_itemL.valor_max_L08_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_L08_9007"];
                            wm_itemL.valor_max_s6_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_s6_9007"];
                            wm_itemL.valor_max_cc_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_cc_9007"];
                            wm_itemL.valor_max_jp_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_jp_9007"];

                            //informacion extra
                            wm_itemL.valor_max_q_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_q_e_9007"];
                            wm_itemL.valor_max_p_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_p_e_9007"];
                            wm_itemL.valor_max_pd_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_pd_e_9007"];
                            wm_itemL.valor_max_t_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_t_e_9007"];
                            wm_itemL.valor_max_td_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_td_e_9007"];
                            wm_itemL.valor_max_b_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_b_e_9007"];
                            wm_itemL.valor_max_s_e_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_s_e_9007"];
                            wm_itemL.valor_max_bm_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_bm_9007"];
                            wm_itemL.valor_max_bc_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_bc_9007"];
                            wm_itemL.valor_max_bi_9007 = (decimal)(wm_dt_10.Rows[i])["valor_max_bi_9007"];

                            // Each row yields a new ty_ELoteria, so list entries never share an
                            // instance.
                            wm_tt_Loteria.Add(wm_itemL);
                        }

                        return wm_tt_Loteria;
                    }
                }

            }
            catch (Exception ex)
            {
            }

            return null;
        }


        /// <summary>
        /// Sends a message over SMTP from the desde account to every address returned by
        /// Lee_Reg9601, with optional file attachments. Returns true when Send completes. Any
        /// failure before or during sending sets Error to the exception message and returns false.
        /// An attachment error also sets Error but does not stop the send, so a true result can
        /// come with a non-empty Error.
        /// </summary>
        public bool EnviaCorreo(string desde, string clave, string asunto, string cuerpoMensaje, string host, List<string> listaAdjuntos, ref string Error)
        {
            try
            {
                List<string> mails = new List<string>();
                // Recipients come only from Lee_Reg9601, and the caller cannot add addresses. An
                // empty list adds no recipient.
                mails = Lee_Reg9601(); //Obtiene los mails de envio enviar copia.

                System.Net.Mail.MailMessage _Message = new System.Net.Mail.MailMessage();
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();

                // Port 587 with EnableSsl set means the client upgrades the connection with
                // STARTTLS and authenticates with desde and clave.
                smtp.Port = 587;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.Credentials = new System.Net.NetworkCredential(desde, clave);
                smtp.EnableSsl = true;
                smtp.Host = host;
                // Timeout is in milliseconds, so 360000 allows six minutes for the send.
                smtp.Timeout = 360000;

                _Message.From = new System.Net.Mail.MailAddress(desde);

                for (int i = 0; i < mails.Count; i++)
                {
                    // MailAddress throws on a malformed address, which skips the send and returns
                    // false.
                    _Message.To.Add(new System.Net.Mail.MailAddress(mails[i])); //Envia Copia
                }

                _Message.Subject = asunto;
                _Message.Body = cuerpoMensaje;
                try
                {
                    // A null or empty attachment list sends the message with no attachments.
                    if (listaAdjuntos != null)
                    {
                        if (listaAdjuntos.Count > 0)
                        {
                            foreach (string item in listaAdjuntos)
                            {
                                System.Net.Mail.Attachment attachment;
                                // Each path is attached as a generic binary stream. If one path
                                // fails, attachments added before it stay on the message, later
                                // ones are skipped, and the send still goes ahead.
                                attachment = new System.Net.Mail.Attachment(item, System.Net.Mime.MediaTypeNames.Application.Octet);
                                _Message.Attachments.Add(attachment);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Error = ex.Message;
                }

                smtp.Send(_Message);
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                return false;
            }

            return true;
        }





    }
}
