/*
 * Reads and writes per-company configuration rows through OLE DB, opening a new connection on each
 * call. Each Inserta_ method picks an insert procedure for mode "a" and the matching update
 * procedure for any other mode. It builds one EXEC text with Texto_Sql quoting and runs it in its
 * own transaction, committing on success and rolling back on failure. Most writers return "" on
 * success and an error text otherwise; two return a bool instead. The Lee_ readers fill a
 * DataTable and turn the first row, or every row, into a string. Every statement is scoped by
 * MyCompania and uses MyConnectionString_01.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Web;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Prepares a value to sit between single quotes in SQL text: null becomes "", anything
        /// else goes through ToString with each single quote doubled, so D'A becomes D''A and the
        /// literal stays closed where the caller put it. Callers add the surrounding quotes
        /// themselves; numbers and formatted dates in this class are spliced in without this
        /// helper.
        /// </summary>
        private static string Texto_Sql(object valor)
        {
            return valor == null ? "" : valor.ToString().Replace("'", "''");
        }

        //Grupo Precio Pago
        public  string Inserta_GPrecioPago_Loto(ty_EPago_9008b ii_EPago_9008b, string ii_usuario, string ii_mode)
        {
            // Saves a price-and-payout group by calling I9008b or U9008b, returning "" once the
            // call and the commit succeed. An execution failure returns the exception message
            // after Lib_BELRELOR.Borra_Char_Esp, and so does a failure to open the connection or
            // begin the transaction (outer catch). Other failures inside the transaction block are
            // rolled back and end with the fixed text at the bottom. These include a null
            // ii_EPago_9008b while building the text and a failed Commit.
            Boolean boo01 = false;
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            // The test is exact and case-sensitive: only "a" selects the insert procedure, while
            // "A", "m", "" or null all select the update one; the first assignment is overwritten
            // on both branches.
            ls_sql = "I9008b";
            if (ii_mode == "a")
            {
                ls_sql = "I9008b";
            }
            else
            {
                ls_sql = "U9008b";     //Actualiza
            }
            try
            {
                // The using block closes the connection on every exit path, including the early
                // returns from inside the nested try blocks.
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    // The command has to be bound to the transaction before it runs, because OLE
                    // DB refuses to execute a command on a connection with a pending local
                    // transaction unless Command.Transaction is set.
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Arguments are positional, so their order must match the procedure's
                        // parameter list: company, group, status, play value, bets, paga_01n
                        // through paga_08n, then the user. The four strings are quoted through
                        // Texto_Sql; the nine numbers are written bare with ToString(), so they
                        // reach SQL as numeric literals, 14 arguments in all.
                        sql = "EXEC " + ls_sql + " " 
                               + "'" + Texto_Sql(MyCompania)       + "'"
                               + ",'" + Texto_Sql(ii_EPago_9008b.grupo_9008b) + "'" 
                               + ",'"    + Texto_Sql(ii_EPago_9008b.statu_9008b)      + "'"
                               + ","  + ii_EPago_9008b.valor_jugada_9008b.ToString() + ""
                               + ",'" + Texto_Sql(ii_EPago_9008b.apuestas_9008b) + "'"                                
                               + ","  + ii_EPago_9008b.paga_01n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_02n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_03n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_04n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_05n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_06n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_07n_9008b.ToString()   + ""
                               + ","  + ii_EPago_9008b.paga_08n_9008b.ToString()   + ""
                               
                               + ",'" + Texto_Sql(ii_usuario) + "'";
                        // Success is decided only by whether ExecuteNonQuery throws; the row count
                        // stored in ll_rows plays no part, so a procedure that touches zero rows
                        // still yields "".
                        ll_rows = 0;
                        boo01 = false;
                        commandTrans.CommandText = sql;
                        try
                        {
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            // The rollback is attempted and any error from it is discarded, so the
                            // caller receives the original execution error rather than a rollback
                            // failure.
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            // Callers tell success from failure only by the empty string, so any
                            // non-empty text here counts as an error for them.
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        // Commit runs only after the statement succeeded; if Commit throws,
                        // control moves to the catch below and the method ends with the fixed text
                        // rather than the exception message.
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        // This catch returns nothing itself: after the rollback attempt, control
                        // leaves the using block and falls through to the fixed message at the end
                        // of the method.
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                // Reached when the connection cannot be created or opened, or the transaction
                // cannot begin; the message is cleaned the same way as an execution error.
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            // Returned only after the inner catch swallowed an exception, so this text means the
            // failure happened while building the statement or committing, not while executing it.
            ls_error = "@01#MSG#No Actualizo El Grupo de Precio y Pago Loto%";
            return ls_error;
        }
        //Grupo Mensaje
        public string Inserta_GrupoMensaje(ty_E9204 ii_E9204, string ii_usuario, string ii_mode)
        {
            // Saves a message group through I9204 or U9204 with the same flow as
            // Inserta_GPrecioPago_Loto: "" on success, the cleaned exception text for open or
            // execution failures, and the fixed text at the end for build or commit failures.
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I9204";
            // Only the exact lower-case "a" inserts; every other value, null included, updates.
            if (ii_mode == "a")
            {
                ls_sql = "I9204";
            }
            else
            {
                ls_sql = "U9204";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01)) 
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Five quoted arguments in order: company, message group, description,
                        // priority, user; priority is passed as text like the others.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E9204.grupo_msg_9204) + "'"
                               + ",'" + Texto_Sql(ii_E9204.descr_9204) + "'"
                               + ",'" + Texto_Sql(ii_E9204.prioridad_9204) + "'"
                                + ",'" + Texto_Sql(ii_usuario) + "'";
                        ll_rows = 0;
                        commandTrans.CommandText = sql;
                        try
                        {
                            // As in the other writers, only an exception counts as failure; the
                            // number of affected rows is not checked.
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        // A Commit failure is caught below, rolled back, and produces the fixed
                        // text instead of an error message.
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            // Reached only when the inner catch swallowed an error from building the text or from
            // Commit.
            ls_error = "@01#MSG#No actualizo el grupo de mensaje%";
            return ls_error;
        }
        //Tipo Mensaje
        public string Inserta_TipoMensaje(ty_E9203 ii_E9203, string ii_usuario, string ii_mode)
        {
            // Saves a message type through I9203 or U9203 with the shared Inserta_ transaction and
            // return conventions; mode matching is case-sensitive, so only "a" inserts.
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I9203";
            if (ii_mode == "a")
            {
                ls_sql = "I9203";
            }
            else
            {
                ls_sql = "U9203";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Six quoted arguments: company, type, description, priority, owning
                        // message group, user. The group comes fifth here, after priority, while
                        // in Inserta_GrupoMensaje it is second; moving these lines would shift
                        // values between procedure parameters without any error.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E9203.tipo_msg_9203) + "'"
                               + ",'" + Texto_Sql(ii_E9203.descr_9203) + "'"
                               + ",'" + Texto_Sql(ii_E9203.prioridad_9203) + "'"
                                + ",'" + Texto_Sql(ii_E9203.grupo_msg_9203)  + "'"
                                + ",'" + Texto_Sql(ii_usuario) + "'";
                        ll_rows = 0;
                        commandTrans.CommandText = sql;
                        try
                        {
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            // The cleaned execution message is returned as is; the caller must
                            // treat any non-empty value as failure.
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            // This fallback text is word for word the one Inserta_GrupoMensaje returns.
            ls_error = "@01#MSG#No actualizo el grupo de mensaje%";
            return ls_error;
        }
        //Aseguradora
        public string Inserta_Aseguradora(ty_E9225a ii_E9225a, string ii_usuario, string ii_mode)
        {
            // Saves an insurer record through I9225a or U9225a; the transaction handling and
            // return values follow the other Inserta_ methods, with "" meaning success.
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I9225a";
            if (ii_mode == "a")
            {
                ls_sql = "I9225a";
            }
            else
            {
                ls_sql = "U9225a";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Sixteen positional arguments. After the company come insurer code,
                        // description, provider, status, URL, user_9225a and key_9225a, then four
                        // bare numeric limits (min/max quantity, min/max value), phone, email,
                        // ii_usuario and a timestamp. The timestamp comes from DateTime.Now on the
                        // application host, not the database clock. In .NET format strings / and :
                        // stand for the culture's date and time separators, so it reads yyyy/MM/dd
                        // HH:mm:ss only when those separators are a slash and a colon.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.aseguradora_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.descr_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.proveedor_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.statu_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.url_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.user_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.key_9225a) + "'"                               
                               +  "," + ii_E9225a.cantidad_min_9225a.ToString() + ""
                               +  "," + ii_E9225a.cantidad_max_9225a.ToString() + ""
                               +  "," + ii_E9225a.valor_min_9225a.ToString() + ""
                               +  "," + ii_E9225a.valor_max_9225a.ToString() + ""
                               + ",'" + Texto_Sql(ii_E9225a.telefono_9225a) + "'"
                               + ",'" + Texto_Sql(ii_E9225a.email_9225a) + "'"
                                + ",'" + Texto_Sql(ii_usuario) + "'"
                                + ",'" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                                + "'";
                        ll_rows = 0;
                        commandTrans.CommandText = sql;
                        try
                        {
                            // The number of affected rows is not examined; only an exception makes
                            // this call fail.
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        // Commit failures fall to the catch below and end in the fixed text.
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            // Same fallback text as Inserta_TipoConcepto, so the message alone does not show which
            // of the two produced it.
            ls_error = "@01#MSG#No actualizo el grupo de concepto%";
            return ls_error;
        }
        //Tipo Concepto
        public string Inserta_TipoConcepto(ty_E0607 ii_E0607, string ii_usuario, string ii_mode)
        {
            // Saves a concept type through I0607 or U0607 with the shared Inserta_ flow; "a"
            // inserts and every other mode value updates.
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I0607";
            if (ii_mode == "a")
            {
                ls_sql = "I0607";
            }
            else
            {
                ls_sql = "U0607";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Six quoted arguments in order: company, concept type, description,
                        // status, group, user.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E0607.tipo_concepto_0607) + "'"
                               + ",'" + Texto_Sql(ii_E0607.descr_0607) + "'"
                               + ",'" + Texto_Sql(ii_E0607.statu_0607) + "'"
                                + ",'" + Texto_Sql(ii_E0607.grupo_0607) + "'"
                                + ",'" + Texto_Sql(ii_usuario) + "'";
                        ll_rows = 0;
                        commandTrans.CommandText = sql;
                        try
                        {
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            // Open and execution failures both surface as the cleaned exception
                            // message; only build or commit failures use the fixed text below.
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            ls_error = "@01#MSG#No actualizo el grupo de concepto%";
            return ls_error;
        }
        //Grupo Mensaje
        public string Lee_Descr_9204(string ii_Campo)
        {
            // Looks up a message group's description for the company and returns it upper-cased
            // and trimmed, or "" otherwise. An empty code returns "" without touching the
            // database; a null code passes that check and is queried as an empty string through
            // Texto_Sql.
            Lib_BELRELOR lib01;

            string ls_sql;
            string path_DT;
            DataTable DT01;

            if (ii_Campo == "")  return "";
            
            lib01 = new Lib_BELRELOR();
            
            
            ls_sql = "";
            // The resulting name only labels the in-memory DataTable; it has no effect on the
            // query or the rows filled.
            path_DT = Lee_DTName("");
            DT01 = new DataTable("DT01" + path_DT);
            {
                try
                {
                    using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                    {
                        con.Open();
                        // A plain SELECT rather than a stored procedure; both filter values are
                        // quoted through Texto_Sql.
                        ls_sql = " Select descr_9204 from reg9204 " 
                                + " where compania_9204 = '" + Texto_Sql(MyCompania) + "' and " 
                                + " grupo_msg_9204 = '" + Texto_Sql(ii_Campo) + "'";
                        OleDbCommand command = con.CreateCommand();
                        command.CommandText = ls_sql;
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = command;
                        // The connection is already open, so Fill leaves it open and the using
                        // block closes it afterwards.
                        adapter.Fill(DT01);
                    }
                 
                    // Only the first row is used: the loop body returns on its first pass. With
                    // rows "alta " and "Baja" the result is "ALTA", taken from whichever row the
                    // database returned first.
                    long rows = DT01.Rows.Count;
                    if (rows > 0)
                    {
                        int ii = 0;
                        while (ii < rows)
                        {                            
                            return DT01.Rows[ii]["descr_9204"].ToString().ToUpper().Trim();
                        }                        
                    }
                    return "";
                }
                catch
                {
                    // Any exception, including a failed connection or a missing descr_9204 column,
                    // is swallowed and reported as "", the same value an empty code or a missing
                    // row gives.
                    return "";
                }
            }
        }
        //Cambio Lot
        public string Lee_Cambio_Lot(int ii_DiaSemana, string ii_GrupoLot)
        {
            // Returns loteria_9007 from the first row the LCambio_Lot procedure yields for a day
            // number and group, upper-cased and trimmed. Day 0 or an empty group returns "" before
            // any connection is made; any other day number, negative included, is sent as is.
            Lib_BELRELOR lib01;

            string ls_sql;
            string path_DT;
            DataTable DT01;

            if (ii_DiaSemana == 0 || ii_GrupoLot == "") return "";

            lib01 = new Lib_BELRELOR();


            ls_sql = "";
            path_DT = Lee_DTName("");
            DT01 = new DataTable("DT01" + path_DT);
            {
                try
                {
                    using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                    {
                        con.Open();
                        // The batch starts with the procedure name and no EXEC keyword, which SQL
                        // Server accepts only because the call is the first statement of the
                        // batch. Arguments are company, day number unquoted, group, and a fixed
                        // empty string as the fourth.
                        ls_sql = " LCambio_Lot '" + Texto_Sql(MyCompania) + "'," + ii_DiaSemana.ToString() + ",'"  + Texto_Sql(ii_GrupoLot) + "',''";
                        OleDbCommand command = con.CreateCommand();
                        command.CommandText = ls_sql;
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = command;
                        adapter.Fill(DT01);
                    }

                    long rows = DT01.Rows.Count;
                    if (rows > 0)
                    {
                        int ii = 0;
                        while (ii < rows)
                        {
                            // As in Lee_Descr_9204, the loop returns on its first pass, so extra
                            // rows are ignored.
                            return DT01.Rows[ii]["loteria_9007"].ToString().ToUpper().Trim();
                        }
                    }
                    return "";
                }
                catch
                {
                    // Errors of any kind collapse into "", indistinguishable from no match or a
                    // rejected input.
                    return "";
                }
            }

        }

        public string Inserta_AcumuladoLoto(ty_E9008e ii_E9008e, string ii_usuario, string ii_mode)
        {
            // Saves the ty_E9008e values for a group through I9008e or U9008e with the shared
            // Inserta_ flow and return convention.
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I9008e";
            if (ii_mode == "a")
            {
                ls_sql = "I9008e";
            }
            else
            {
                ls_sql = "U9008e";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Thirteen positional arguments. Company and group come first, then nine
                        // bare numbers: acumulado_ini, porci_para_acu, porci_05n down to
                        // porci_01n, acumulado_act and venta_sorteo_ant. The quoted status and
                        // user come last. The five porci values run from 05 down to 01, the
                        // reverse of the paga order in Inserta_GPrecioPago_Loto.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E9008e.grupo_9008e) + "'"
                               + "," + ii_E9008e.acumulado_ini_9008e.ToString() + ""
                               + "," + ii_E9008e.porci_para_acu_9008e.ToString()   + ""
                               + "," + ii_E9008e.porci_05n_9008e.ToString()  + ""
                               + "," + ii_E9008e.porci_04n_9008e.ToString()  + ""
                               + "," + ii_E9008e.porci_03n_9008e.ToString()  + ""
                                + "," + ii_E9008e.porci_02n_9008e.ToString()  + ""
                                + "," + ii_E9008e.porci_01n_9008e.ToString()  + ""
                                + "," + ii_E9008e.acumulado_act_9008e.ToString()  + ""
                                + "," + ii_E9008e.venta_sorteo_ant_9008e.ToString()  + ""

                                + ",'" + Texto_Sql(ii_E9008e.statu_9008e) + "'"
                                + ",'" + Texto_Sql(ii_usuario) + "'";
                        ll_rows = 0;
                        commandTrans.CommandText = sql;
                        try
                        {
                            // Affected rows are not checked; only an exception means failure.
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            // Same fallback text as Inserta_GrupoMensaje.
            ls_error = "@01#MSG#No actualizo el grupo de mensaje%";
            return ls_error;
        }
        public  bool Bloquea_DesbloqueaEstacion(string ii_Estacion, string ii_Accion, string ii_usuario)
        {
            // Sets one station's status for the company to ii_Accion, stamping the modifier and
            // the database's GETDATE() time. It returns true when the UPDATE and commit raise no
            // exception, even if no row matched an unknown station. Every failure, from creating
            // the connection to executing, returns false with no message.
            bool boo1 = false;
            long rowstrns = 0;
            string ls_sql = "";
            DateTime Fecha1 = DateTime.Now;
            string Fecha01 = "";
            Fecha01 = Fecha1.ToString("yyyy/MM/dd HH:mm:ss");
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        con.Open();
                        OleDbTransaction transaction = con.BeginTransaction();
                        OleDbCommand commandTrans = con.CreateCommand();
                        commandTrans.Transaction = transaction;

                        // Whatever text the caller passes in ii_Accion becomes the new statu_9005
                        // value. The WHERE limits the change to the company and station code, and
                        // every row sharing that pair is updated.
                        ls_sql = " UPDATE REG9005 SET statu_9005= '" + Texto_Sql(ii_Accion) + "',"
                                + "modifi_por_9005= '" + Texto_Sql(ii_usuario) + "',"
                                + "fecha_mod_9005= GETDATE()" 
                                + " Where compania_9005 = '" + Texto_Sql(MyCompania) + "' and  " +
                                "estacion_9005 = '" + Texto_Sql(ii_Estacion) + "'";
                        rowstrns = 0;
                        boo1 = false;
                        commandTrans.CommandText = ls_sql;
                        try
                        {
                            // Commit sits in the same try as the execute, so a Commit failure also
                            // goes to the rollback catch and returns false.
                            rowstrns = commandTrans.ExecuteNonQuery();
                            transaction.Commit();
                            boo1 = true;
                            return true;
                        }
                        catch (Exception eee)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            return false;
                        }

                    }
                    catch (Exception ex2)
                    {
                        // Reached when Open or BeginTransaction fails.
                        return false;
                    }



                }
            }
            catch (Exception ffr)
            {
                // Reached when the connection object itself cannot be created, for example from a
                // malformed connection string.
                return false;
            }
        }
        public string Inserta_9007f(ty_E9007f ii_E9007f, string ii_usuario, string ii_mode)
        {
            // Saves a dated entry for a group through I9007f or U9007f; the flow and returns match
            // the other Inserta_ methods, with "" on success.
            Boolean boo01 = false;
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I9007f";
            if (ii_mode == "a")
            {
                ls_sql = "I9007f";
            }
            else
            {
                ls_sql = "U9007f";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // Five arguments in order: company, group, fecha_9007f formatted
                        // yyyy/MM/dd with no time part, description, user. descr_9007f.ToString()
                        // is called before Texto_Sql, so a null description throws here. The inner
                        // catch then rolls back and the method returns the fixed text at the end
                        // rather than an error message.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E9007f.grupo_9007f) + "'"
                               + ",'" + ii_E9007f.fecha_9007f.ToString("yyyy/MM/dd") + "'"
                               + ",'" + Texto_Sql(ii_E9007f.descr_9007f.ToString()) + "'"
                               + ",'" + Texto_Sql(ii_usuario) + "'";
                        ll_rows = 0;
                        boo01 = false;
                        commandTrans.CommandText = sql;
                        try
                        {
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        // Commit only after the procedure succeeded; a Commit exception is rolled
                        // back below and ends in the fixed text.
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            ls_error = "@01#MSG#No Actualizo EL Dia Feriado%";
            return ls_error;
        }
        public bool UpdateInsert_0024(ty_Ereg0024 ii_reg0024, string ii_usuario, string ii_modo)
        {
            // Writes the company's six range bands to REG0024 with plain SQL: mode "a" inserts a
            // new row, any other mode updates every row of the company. It returns true when
            // statement and commit raise no exception and false on any failure. Row counts are not
            // checked, so an update for a company without a row still returns true.
            long rowstrns = 0;
            string ls_sql = "";
            DateTime Fecha1 = DateTime.Now;
            string Fecha01 = "";
            // Fixed once per call from the host's local time, so the insert writes the same text
            // into both of its time columns.
            Fecha01 = Fecha1.ToString("yyyy/MM/dd HH:mm:ss");
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        con.Open();
                        OleDbTransaction transaction = con.BeginTransaction();
                        OleDbCommand commandTrans = con.CreateCommand();
                        commandTrans.Transaction = transaction;

                        if ( ii_modo == "a")
                        {
                            // The INSERT names no columns, so the VALUES order must match the
                            // table's column order. That order is the company, then ini, fin and
                            // porce for bands 1 to 6, then user, time, user, time: 23 values.
                            // InvariantCulture keeps the decimal point a dot, so 12.5 is written
                            // as 12.5 whatever the thread culture.
                            ls_sql = " INSERT INTO REG0024 VALUES('" + Texto_Sql(MyCompania.ToString()) + "'" 
                                    + "," + ii_reg0024.r1_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r1_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.porce_1_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r2_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r2_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.porce_2_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r3_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r3_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.porce_3_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r4_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r4_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.porce_4_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r5_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r5_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.porce_5_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r6_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.r6_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + "," + ii_reg0024.porce_6_0024.ToString(CultureInfo.InvariantCulture) + ""
                                                                 + ",'" + Texto_Sql(ii_usuario) + "'"
                                                                 + ",'" + Fecha01 + "'"
                                                                 + ",'" + Texto_Sql(ii_usuario) + "'"
                                                                 + ",'" + Fecha01 + "')";
                        }
                        else
                        {
                            // Sets the same 18 numbers by column name, and among the audit columns
                            // only modifi_por_0024 and fecha_mod_0024. The WHERE filters by
                            // company alone. Each \t is a tab inside the SQL text and acts as
                            // whitespace.
                            ls_sql = " UPDATE REG0024 SET  r1_ini_0024\t=" +  ii_reg0024.r1_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r1_fin_0024\t=" + ii_reg0024.r1_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", porce_1_0024\t=" + ii_reg0024.porce_1_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r2_ini_0024\t=" + ii_reg0024.r2_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r2_fin_0024\t=" + ii_reg0024.r2_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", porce_2_0024\t=" + ii_reg0024.porce_2_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r3_ini_0024\t=" + ii_reg0024.r3_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r3_fin_0024\t=" + ii_reg0024.r3_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", porce_3_0024\t=" + ii_reg0024.porce_3_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r4_ini_0024\t=" + ii_reg0024.r4_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r4_fin_0024\t=" + ii_reg0024.r4_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", porce_4_0024\t=" + ii_reg0024.porce_4_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r5_ini_0024\t=" + ii_reg0024.r5_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r5_fin_0024\t=" + ii_reg0024.r5_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", porce_5_0024\t=" + ii_reg0024.porce_5_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r6_ini_0024\t=" + ii_reg0024.r6_ini_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", r6_fin_0024\t=" + ii_reg0024.r6_fin_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", porce_6_0024\t=" + ii_reg0024.porce_6_0024.ToString(CultureInfo.InvariantCulture) + ""
                                    + ", modifi_por_0024= '" + Texto_Sql(ii_usuario) + "'"
                                    + ", fecha_mod_0024= '" + Fecha01 + "'"
                                    + " Where compania_0024 = '" + Texto_Sql(MyCompania) + "'";
                        }
                        rowstrns = 0;
                        commandTrans.CommandText = ls_sql;
                        try
                        {
                            // Commit follows the execute in the same try, so either failing leads
                            // to the rollback and false.
                            rowstrns = commandTrans.ExecuteNonQuery();
                            transaction.Commit();
                            return true;
                        }
                        catch (Exception eee)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            // Any failure in execute or commit reports false with no detail; the
                            // exception is discarded.
                            return false;
                        }

                    }
                    catch (Exception ex2)
                    {
                        return false;
                    }



                }
            }
            catch (Exception ffr)
            {
                return false;
            }
        }

        public string Inserta_AcumuladoJackPot(ty_E9008f ii_E9008f, string ii_usuario, string ii_mode)
        {
            // Saves the ty_E9008f values for a group through I9008f or U9008f with the shared
            // Inserta_ flow. It returns "" on success, the cleaned exception text on open or
            // execution failure, and the fixed text on build or commit failure.
            string ls_error;
            long ll_rows;
            string ls_sql, sql;

            ls_sql = "I9008f";
            if (ii_mode == "a")
            {
                ls_sql = "I9008f";
            }
            else
            {
                ls_sql = "U9008f";     //Actualiza
            }
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    con.Open();
                    OleDbTransaction transaction = con.BeginTransaction();
                    OleDbCommand commandTrans = con.CreateCommand();
                    commandTrans.Transaction = transaction;
                    try
                    {
                        // 44 positional arguments; only the last two, status and user, are quoted.
                        // After company, group and acumulado_ini come sixteen porci_para_acu_
                        // values (qui, pal, tri, td, p3c, p3d, cd, pd, jp, then the _e ones). Then
                        // porci_05n down to porci_01n, acumulado_act and venta_sorteo_ant. Last
                        // come sixteen venta_ant_ values in the same suffix order. A new field has
                        // to go in at the matching position here and in the procedure.
                        sql = "EXEC " + ls_sql + " "
                               + "'" + Texto_Sql(MyCompania) + "'"
                               + ",'" + Texto_Sql(ii_E9008f.grupo_9008f) + "'"
                               + "," + ii_E9008f.acumulado_ini_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_qui_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_pal_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_tri_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_td_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_p3c_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_p3d_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_cd_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_pd_9008f.ToString() + ""

                               + "," + ii_E9008f.porci_para_acu_jp_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_q_e_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_p_e_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_pd_e_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_t_e_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_td_e_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_b_e_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_para_acu_s_e_9008f.ToString() + ""

                               + "," + ii_E9008f.porci_05n_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_04n_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_03n_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_02n_9008f.ToString() + ""
                               + "," + ii_E9008f.porci_01n_9008f.ToString() + ""
                               + "," + ii_E9008f.acumulado_act_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_sorteo_ant_9008f.ToString() + ""

                                + "," + ii_E9008f.venta_ant_qui_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_pal_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_tri_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_td_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_p3c_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_p3d_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_cd_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_pd_9008f.ToString() + ""
                                
                                + "," + ii_E9008f.venta_ant_jp_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_q_e_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_p_e_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_pd_e_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_t_e_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_td_e_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_b_e_9008f.ToString() + ""
                                + "," + ii_E9008f.venta_ant_s_e_9008f.ToString() + ""


                                + ",'" + Texto_Sql(ii_E9008f.statu_9008f) + "'"
                                + ",'" + Texto_Sql(ii_usuario) + "'";
                        ll_rows = 0;
                        commandTrans.CommandText = sql;
                        try
                        {
                            // The affected-row count is ignored; success means no exception.
                            ll_rows = commandTrans.ExecuteNonQuery();
                        }
                        catch (Exception eer01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer01.Message);
                            return ls_error;
                        }
                        transaction.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception ex3)
                        {
                        }
                    }
                }
            }
            catch (Exception eer)
            {
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(eer.Message);
                return ls_error;
            }
            // Same fallback text as Inserta_GrupoMensaje and Inserta_AcumuladoLoto.
            ls_error = "@01#MSG#No actualizo el grupo de mensaje%";
            return ls_error;
        }

        public string Delete_0024()
        {
            // Removes every REG0024 row of the company inside a transaction, returning "" on
            // success, including when there was nothing to delete. Every failure path returns the
            // exception message upper-cased, trimmed and passed through
            // Lib_BELRELOR.Borra_Char_Esp. This method has no fixed fallback text.
            string ls_error = "";
            Boolean boo1 = false;
            long rowstrns = 0;
            string ls_sql = "";
            try
            {
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        con.Open();
                        OleDbTransaction transaction = con.BeginTransaction();
                        OleDbCommand commandTrans = con.CreateCommand();
                        commandTrans.Transaction = transaction;
                        // T-SQL accepts DELETE without FROM; the only filter is the company, so
                        // all of that company's bands go at once.
                        ls_sql = " DELETE REG0024 WHERE compania_0024='" + Texto_Sql(MyCompania) + "'";
                        rowstrns = 0;
                        boo1 = false;
                        commandTrans.CommandText = ls_sql;
                        try
                        {
                            // Commit sits in the same try, so its failure is rolled back and
                            // reported like an execution error.
                            rowstrns = commandTrans.ExecuteNonQuery();
                            transaction.Commit();
                            boo1 = true;
                            return "";
                        }
                        catch (Exception ed)
                        {
                            ls_error = ed.Message.ToString().ToUpper().Trim();
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception ex3)
                            {
                            }
                            ls_error = ed.Message.ToString().ToUpper().Trim();
                            ls_error = new Lib_BELRELOR().Borra_Char_Esp(ls_error);
                            return ls_error;
                        }



                    }
                    catch (Exception ex2)
                    {
                        // Reached when Open or BeginTransaction fails; the message goes through
                        // the same upper-case, trim and clean steps.
                        ls_error = ex2.Message.ToString().ToUpper().Trim();
                        ls_error = new Lib_BELRELOR().Borra_Char_Esp(ls_error);
                        return ls_error;
                    }



                }
            }
            catch (Exception ffr)
            {
                // Reached when the connection object cannot be created.
                ls_error = ffr.Message.ToString().ToUpper().Trim();
                ls_error = new Lib_BELRELOR().Borra_Char_Esp(ls_error);
                return ls_error;
            }
        }
        // Secuencia Por Estaciones
        public string Lee_SecuenciaXEstacion(string ii_Estacion, Boolean ii_Directo)
        {
            // Builds a list from the secuencia_9019 values that LSecuenciaDxE returns for a
            // station, headed by the fixed tag 9019_9. When ii_Directo is true, failures and empty
            // results return the default failure text and success is wrapped as "@00#LSE#...%".
            // When false, those cases return "" and success returns the bare list.
            string cadsql = "";

            DataTable DT01;
            long rows;
            string ls_Error;

            int ii;
            int jj;

            string ls_Destino;

            Boolean iBoo1;


            DT01 = new DataTable(Lee_DTName("DT01"));
            rows = 0;
            // This runs before any try block, so a null ii_Estacion throws NullReferenceException
            // out of the method instead of producing a coded reply.
            ii_Estacion = ii_Estacion.ToString().Trim();
            // ls_Error holds the default failure text until a successful build overwrites it near
            // the end.
            ls_Error = "@01#LPU#No Pudo Leer Las Secuencias De Esta Estacion%";
            ls_Destino = "";
            cadsql = "exec LSecuenciaDxE '" + Texto_Sql(MyCompania) + "','" + Texto_Sql(ii_Estacion) + "'";
            
            try
            {
                
                
                // Creating the connection is covered only by the outer try, so a malformed
                // connection string reaches the last catch and returns "@01#IG#...%" whatever
                // ii_Directo is.
                using (OleDbConnection con = new OleDbConnection(MyConnectionString_01))
                {
                    
                    try
                    {
                        con.Open();
                        OleDbCommand command = con.CreateCommand();
                        command.CommandText = cadsql;
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = command;
                        adapter.Fill(DT01);
                        rows = DT01.Rows.Count;
                        // An empty result is treated as a failure and answered according to
                        // ii_Directo.
                        if (rows <= 0)
                        {
                            if (ii_Directo) return ls_Error;
                            return "";
                        }
                    }
                    catch
                    {
                        // Open, execute and fill errors are swallowed here and answered exactly
                        // like an empty result.
                        if (ii_Directo) return ls_Error;
                        return "";
                    }
                }
                try
                {


                    // One extra slot holds the header. For two rows "a " and "b", li_prys_rows is
                    // 3 and Plano becomes {"9019_9","A","B"}.
                    long li_prys_rows = rows + 1;
                    string[] Plano;
                    string ls_Sep = "";
                    iBoo1 = false;

                    iBoo1= true;
                    Plano = new string[li_prys_rows];
                    Plano[0] = "9019_9";
                    for (ii = 0; ii < rows; ii++)
                    {
                        // Each value is upper-cased and trimmed before joining.
                        Plano[ii + 1] = DT01.Rows[ii]["secuencia_9019"].ToString().ToUpper().Trim();
                    }

                    ls_Destino = "";
                    for (jj = 0; jj < li_prys_rows; jj++)
                    {
                        ls_Sep = "|";
                        if (jj == 0)
                            ls_Sep = "$";
                        if (iBoo1)
                        {
                            iBoo1 = false;
                            ls_Sep = "";
                        }
                        // The first element is never preceded by a separator because iBoo1 starts
                        // true and blanks ls_Sep on the first pass, so the "$" branch for jj == 0
                        // never reaches the output. With Plano = {"9019_9","A","B"} the result is
                        // "9019_9|A|B".
                        ls_Destino = ls_Destino + ls_Sep + Plano[jj];
                    }
                    if (ls_Destino.Trim() == "")
                    {
                        if (ii_Directo) return ls_Error;
                        return "";
                    }
                    else
                    {
                        ls_Error = ls_Destino;
                        // Continuing the example, ii_Directo true returns "@00#LSE#9019_9|A|B%"
                        // and false returns "9019_9|A|B".
                        if (ii_Directo) ls_Error = "@00#LSE#" + ls_Error + "%";
                        return ls_Error;
                    }




                }
                catch
                {
                }
                // Reached only when building the list threw, for instance on a result without a
                // secuencia_9019 column; ls_Error still holds the default failure text at that
                // point.
                if (ii_Directo) return ls_Error;
                return "";
            }
            catch (Exception er)
            {
                // The cleaned message is wrapped in "@01#IG#...%" regardless of ii_Directo, so
                // even callers passing false get a non-empty reply here.
                ls_Error = new Lib_BELRELOR().Borra_Char_Esp(er.Message);
                ls_Error = "@01#IG#" + ls_Error.Trim() + "%";
                return ls_Error;
            }
        }
    }
}
