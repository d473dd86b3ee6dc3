/*
 * Calls company-scoped stored procedures through OleDb and turns their results into text replies
 * or typed records. Each method that reaches the database opens and disposes its own connection on
 * MyConnectionString_01, and sends MyCompania as the first positional parameter. The write methods
 * run one procedure inside a transaction and return "" on success, or the uppercased error text.
 * The read methods fill a DataTable and either map it onto a record or flatten it into
 * "|"-separated fields and "$"-separated records, framed as "@00#code#...%" or
 * "@01#code#message%". Lee_Gen_Datos chains many readers into one "^"-joined login reply, whose
 * segments the receiver reads by position. No-draw dates are gathered locally or from other
 * consortia's servers, then serialized beside the consortium and package lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.OleDb;
namespace TELVADEX
{
    public partial class CNL_DB
    {

        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //   Parte II
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------


        // 9013W Formato Cantidad de Loterias a emitir por mensaje
        public string Borra_9013w(string ii_Serial, string ii_Tipo)
        {
             
            // Runs D9013w for the current company, serial and type in its own transaction, and
            // reports the outcome only through the returned string. The result is "" when the call
            // commits, and also when the error text contains both the SInsert and SDuplicate
            // markers. Otherwise it is the uppercased error text after Borra_Char_Esp has
            // processed it. Callers therefore test the result for "" instead of catching
            // exceptions.
            string aa_ret = "";// No alcanza a generar Excepciones

            bool ccc = false;
            bool cccc = false;
            long dddd = 0;
            string cSql_I = "";

            try
            {
                // The connection lives only for this call. The using block disposes it on every
                // return path, including the early returns from inside the catch blocks.
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    // This inner try catches failures of Open, BeginTransaction and command setup,
                    // which happen before the procedure runs, and returns their message.
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans = cn.BeginTransaction();
                        OleDbCommand cm_I = cn.CreateCommand();
                        // OleDb requires a command on a connection with a pending local
                        // transaction to carry that transaction, so this assignment must come
                        // before execution.
                        cm_I.Transaction = trans;
                        
                        // OleDb binds "?" markers by position and ignores the "@" names. The three
                        // parameters below must therefore be added in the procedure's argument
                        // order: company, serial, type.
                        cSql_I = " D9013w ?, ?, ?";
                        dddd = 0;
                        cccc = false;
                        cm_I.CommandText = cSql_I;
                        // Null arguments are sent as empty strings, so the procedure always
                        // receives three values.
                        cm_I.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cm_I.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        cm_I.Parameters.AddWithValue("@tipo", ii_Tipo ?? "");
                        try
                        {
                            // The affected-row count is stored but not tested. A call that matches
                            // no row still commits and returns "".
                            dddd = cm_I.ExecuteNonQuery();
                            trans.Commit();
                            cccc = true;
                            return "";
                        }
                        catch (Exception excep)
                        {
                            // The message is uppercased and trimmed before the IndexOf searches
                            // below, which compare case-sensitively.
                            aa_ret = excep.Message.ToString().ToUpper().Trim();
                            //  Puede que uno quiera  actualizar
                            int k0 = 0;
                            int k1 = 0;

                            try
                            {
                                // Rollback failures are swallowed, for example when the failed
                                // command has already ended the transaction. The text reported is
                                // therefore always the procedure's error.
                                trans.Rollback();

                            }

                            catch (Exception)
                            {
                            }
                            k0 = aa_ret.IndexOf(SInsert);
                            k1 = aa_ret.IndexOf(SDuplicate);
                            //  Puede que uno quiera  actualizar
                            try
                            {
                                // A second Rollback under the same guard. If the transaction is
                                // already finished, its exception is swallowed as well.
                                trans.Rollback();
                            }

                            catch (Exception)
                            {
                            }
                            // The error counts as success only when both markers are present. A
                            // message containing SInsert and SDuplicate yields "". One containing
                            // only one of them, or neither, is cleaned and returned as the error.
                            if (k0 < 0 || k1 < 0)
                            {
                                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                                return aa_ret;
                            }
                            return "";
                        }
                    }
                    catch (Exception exce)
                    {
                        // Failures in opening the connection or starting the transaction come here
                        // and are returned as uppercased text processed by Borra_Char_Esp.
                        aa_ret = exce.Message.ToString().ToUpper().Trim();
                        aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                        return aa_ret;
                    }
                }
            }
            catch (Exception excep)
            {
                // Reached when the OleDbConnection itself cannot be built, for example from a
                // malformed connection string, because that happens outside the inner try.
                aa_ret = excep.Message.ToString().ToUpper().Trim();
                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                return aa_ret;
            }
        }

        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //9013Y Formato SMS Codigos Salida de Los Mensajes
        public string Inserta_9013y(string ii_Serial, string ii_Tipo)
        {
           
            // Inserts through I9013y with company, serial and type, using the same transaction
            // pattern as Borra_9013w. An execution error whose text contains both SInsert and
            // SDuplicate is reported as "", exactly like a committed insert, so the caller cannot
            // tell the two apart. Any other failure comes back as uppercased text processed by
            // Borra_Char_Esp.
            string aa_ret = "";// No alcanza a generar Excepciones

            bool ccc = false;
            bool cccc = false;
            long dddd = 0;
            string cSql_I = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans = cn.BeginTransaction();
                        OleDbCommand cm_I = cn.CreateCommand();
                        cm_I.Transaction = trans;

                        // The procedure name is followed by three positional markers, so the
                        // parameters below must stay in the order company, serial, tipo.
                        cSql_I = " I9013y ?, ?, ?";
                        dddd = 0;
                        cccc = false;
                        cm_I.CommandText = cSql_I;
                        cm_I.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cm_I.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        cm_I.Parameters.AddWithValue("@tipo", ii_Tipo ?? "");
                        try
                        {
                            // Commit follows only a successful ExecuteNonQuery. Any exception
                            // skips it and goes to the rollback path.
                            dddd = cm_I.ExecuteNonQuery();
                            trans.Commit();
                            cccc = true;
                            return "";
                        }
                        catch (Exception excep)
                        {
                            // The uppercased text is what the marker searches and the returned
                            // message both use.
                            aa_ret = excep.Message.ToString().ToUpper().Trim();
                            //  Puede que uno quiera  actualizar
                            int k0 = 0;
                            int k1 = 0;

                            try
                            {
                                trans.Rollback();

                            }

                            catch (Exception)
                            {
                            }
                            // IndexOf gives -1 when a marker is absent. The test below needs both
                            // positions to be non-negative to suppress the error.
                            k0 = aa_ret.IndexOf(SInsert);
                            k1 = aa_ret.IndexOf(SDuplicate);
                            //  Puede que uno quiera  actualizar
                            try
                            {
                                trans.Rollback();
                            }

                            catch (Exception)
                            {
                            }
                            // For example, a message containing SInsert but not SDuplicate leaves
                            // k1 at -1, so the cleaned text is returned to the caller.
                            if (k0 < 0 || k1 < 0)
                            {
                                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                                return aa_ret;
                            }
                            return "";
                        }
                    }
                    catch (Exception exce)
                    {
                        // Connection or transaction start failures are returned as cleaned text,
                        // without any marker check.
                        aa_ret = exce.Message.ToString().ToUpper().Trim();
                        aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                        return aa_ret;
                    }
                }
            }
            catch (Exception excep)
            {
                // Failures while constructing the connection land here and are returned in the
                // same cleaned form.
                aa_ret = excep.Message.ToString().ToUpper().Trim();
                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                return aa_ret;
            }
        }


        // 9013Y  Para Eliminar Los Mensaje de Err
        public string Borra_9013y(string ii_Serial, string ii_Tipo)
        {
           
            // Deletes through D9013y with the same three arguments and result rules as
            // Borra_9013w. It returns "" on commit or on an error naming both SInsert and
            // SDuplicate, otherwise the processed error text.
            string aa_ret = "";// No alcanza a generar Excepciones

            bool ccc = false;
            bool cccc = false;
            long dddd = 0;
            string cSql_I = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans = cn.BeginTransaction();
                        OleDbCommand cm_I = cn.CreateCommand();
                        cm_I.Transaction = trans;

                        // The arguments match I9013y in order and meaning, so a row inserted by
                        // Inserta_9013y is addressed here by the same company, serial and type.
                        cSql_I = " D9013y ?, ?, ?";
                        dddd = 0;
                        cccc = false;
                        cm_I.CommandText = cSql_I;
                        cm_I.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cm_I.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        cm_I.Parameters.AddWithValue("@tipo", ii_Tipo ?? "");
                        try
                        {
                            // The row count is not examined. Deleting nothing is reported as "".
                            dddd = cm_I.ExecuteNonQuery();
                            trans.Commit();
                            cccc = true;
                            return "";
                        }
                        catch (Exception excep)
                        {
                            aa_ret = excep.Message.ToString().ToUpper().Trim();
                            //  Puede que uno quiera  actualizar
                            int k0 = 0;
                            int k1 = 0;

                            try
                            {
                                trans.Rollback();

                            }

                            catch (Exception)
                            {
                            }
                            // The marker test runs on the delete's error text in the same way as
                            // for the inserts.
                            k0 = aa_ret.IndexOf(SInsert);
                            k1 = aa_ret.IndexOf(SDuplicate);
                            //  Puede que uno quiera  actualizar
                            try
                            {
                                trans.Rollback();
                            }

                            catch (Exception)
                            {
                            }
                            // Only when both markers are found is the error hidden. Every other
                            // message is returned after Borra_Char_Esp.
                            if (k0 < 0 || k1 < 0)
                            {
                                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                                return aa_ret;
                            }
                            return "";
                        }
                    }
                    catch (Exception exce)
                    {
                        aa_ret = exce.Message.ToString().ToUpper().Trim();
                        aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                        return aa_ret;
                    }
                }
            }
            catch (Exception excep)
            {
                aa_ret = excep.Message.ToString().ToUpper().Trim();
                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                return aa_ret;
            }
        }

        /// <summary>
        /// Inserts through I9013z with company, serial and ii_tipo, keeping the commit, rollback
        /// and two-marker rules of Inserta_9013y. Its counterpart Delete_9013z takes only company
        /// and serial.
        /// </summary>
        public string Inserta_9013z(string ii_Serial, string ii_tipo)
        {
           
            string aa_ret = "";// No alcanza a generar Excepciones

            bool ccc = false;
            bool cccc = false;
            long dddd = 0;
            string cSql_I = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans = cn.BeginTransaction();
                        OleDbCommand cm_I = cn.CreateCommand();
                        cm_I.Transaction = trans;

                        // 9013z Mienbros del correo
                        cSql_I = " I9013z ?, ?, ?";
                        dddd = 0;
                        cccc = false;
                        cm_I.CommandText = cSql_I;
                        cm_I.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cm_I.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        // ii_tipo goes third, with the same null-to-"" rule as the other
                        // arguments.
                        cm_I.Parameters.AddWithValue("@tipo", ii_tipo ?? "");
                        try
                        {
                            // ExecuteNonQuery runs inside the transaction set above, and the
                            // commit makes the insert visible.
                            dddd = cm_I.ExecuteNonQuery();
                            trans.Commit();
                            cccc = true;
                            return "";
                        }
                        catch (Exception excep)
                        {
                            aa_ret = excep.Message.ToString().ToUpper().Trim();
                            //  Puede que uno quiera  actualizar
                            int k0 = 0;
                            int k1 = 0;

                            try
                            {
                                trans.Rollback();

                            }

                            catch (Exception)
                            {
                            }
                            // As in the other inserts, the uppercased message is searched for both
                            // markers before deciding what to return.
                            k0 = aa_ret.IndexOf(SInsert);
                            k1 = aa_ret.IndexOf(SDuplicate);
                            //  Puede que uno quiera  actualizar
                            try
                            {
                                trans.Rollback();
                            }

                            catch (Exception)
                            {
                            }
                            // A message holding both markers returns "". Anything else returns the
                            // processed message.
                            if (k0 < 0 || k1 < 0)
                            {
                                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                                return aa_ret;
                            }
                            return "";
                        }
                    }
                    catch (Exception exce)
                    {
                        // Errors before execution are never checked for markers; they always
                        // return their text.
                        aa_ret = exce.Message.ToString().ToUpper().Trim();
                        aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                        return aa_ret;
                    }
                }
            }
            catch (Exception excep)
            {
                aa_ret = excep.Message.ToString().ToUpper().Trim();
                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                return aa_ret;
            }
        }
        /// <summary>
        /// Runs D9013z for the current company and serial in a transaction. Unlike the other
        /// writers it has no marker check: every execution error is rolled back and returned as
        /// uppercased text processed by Borra_Char_Esp. "" means the call committed.
        /// </summary>
        public string Delete_9013z(string ii_Serial)
        {
            
            string aa_ret = "";// No alcanza a generar Excepciones

            bool ccc = false;
            bool cccc = false;
            long dddd = 0;
            string cSql_I = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans = cn.BeginTransaction();
                        OleDbCommand cm_I = cn.CreateCommand();
                        cm_I.Transaction = trans;

                        // 9013z Mienbros del correo
                        cSql_I = " D9013z ?, ?";
                        dddd = 0;
                        cccc = false;
                        // There are only two markers, so exactly two parameters are added, company
                        // then serial.
                        cm_I.CommandText = cSql_I;
                        cm_I.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cm_I.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        try
                        {
                            // A successful call commits regardless of how many rows were removed.
                            dddd = cm_I.ExecuteNonQuery();
                            trans.Commit();
                            cccc = true;
                            return "";
                        }
                        catch (Exception excep)
                        {
                            aa_ret = excep.Message.ToString().ToUpper().Trim();
                            try
                            {
                                trans.Rollback();

                            }

                            catch (Exception)
                            {
                            }
                            // The message is taken again from the procedure's exception, so the
                            // text returned never comes from a failed rollback.
                            aa_ret = excep.Message.ToString().ToUpper().Trim();
                            aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                            return aa_ret; //No necesita recuperar
                        }
                    }
                    catch (Exception exce)
                    {
                        // Open or BeginTransaction failures are reported the same way as execution
                        // errors.
                        aa_ret = exce.Message.ToString().ToUpper().Trim();
                        aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                        return aa_ret;
                    }
                }
            }
            catch (Exception excep)
            {
                aa_ret = excep.Message.ToString().ToUpper().Trim();
                aa_ret = new Lib_BELRELOR().Borra_Char_Esp(aa_ret);
                return aa_ret;
            }
        }

        /// <summary>
        /// Reads the 9013a data for the company and serial through L9013a and maps its columns onto
        /// a ty_E9013a. The result is never null. With no rows it is the freshly constructed
        /// record. On any error it is the record in whatever state it had reached, with nothing to
        /// signal the failure.
        /// </summary>
        public ty_E9013a Lee_9013a(string int_Serial)
        {
            ty_E9013a ret = new ty_E9013a();
            string cnn = "";
            // The table name comes from Lee_DTName and only labels the DataTable.
            DataTable dt = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        cnn = "exec L9013a ?, ?";
                        OleDbCommand cm = cn.CreateCommand();
                        cm.CommandText = cnn;
                        cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cm.Parameters.AddWithValue("@serial", int_Serial ?? "");
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cm;
                        // Fill opens no connection of its own here, because the connection is
                        // already open, and it leaves the connection open for the using block to
                        // close.
                        da.Fill(dt);
                        long cuenta = dt.Rows.Count;
                        // With no rows the empty record is returned, and serial_9013a is not
                        // assigned by this method in that case.
                        if (cuenta <= 0) return ret;
                        // Each row overwrites the same fields, so when the procedure returns
                        // several rows the last one wins.
                        for (int i = 0; i < cuenta; i++)
                        {
                            // The serial is copied from the argument, not read from the row.
                            ret.serial_9013a = int_Serial;
                            ret.statu_9013a = dt.Rows[i]["statu_9013a"].ToString().Trim();
                            ret.consorcio_a_9013a = dt.Rows[i]["consorcio_a_9013a"].ToString().Trim();
                            // int.Parse on the trimmed text throws for a null column (which gives
                            // empty text) or a non-integer. The silent catch then returns the
                            // record with only the fields assigned before the failing one.
                            ret.gbanca_a_9013a = int.Parse(dt.Rows[i]["gbanca_a_9013a"].ToString().Trim());
                            ret.estacion_a_9013a = dt.Rows[i]["estacion_a_9013a"].ToString().Trim();
                            ret.sec_ticket_a_9013a = dt.Rows[i]["sec_ticket_a_9013a"].ToString().Trim();
                            ret.doc_ticket_a_9013a = dt.Rows[i]["doc_ticket_a_9013a"].ToString().Trim();
                            ret.serial_a_9013a = dt.Rows[i]["serial_a_9013a"].ToString().Trim();
                            ret.serial_anulado_9013a = dt.Rows[i]["serial_anulado_9013a"].ToString().Trim();
                            ret.aurorizacion_9013a = dt.Rows[i]["aurorizacion_9013a"].ToString().Trim();
                            ret.num_carta_a_9013a = int.Parse(dt.Rows[i]["num_carta_a_9013a"].ToString().Trim());
                            ret.num_serie_a_9013a = int.Parse(dt.Rows[i]["num_serie_a_9013a"].ToString().Trim());
                            // These are direct casts. A DBNull in fecha_juego_9013a, or a
                            // descuento_9013a column that is not decimal, throws
                            // InvalidCastException and is handled as above.
                            ret.fecha_juego_9013a = (DateTime)dt.Rows[i]["fecha_juego_9013a"];
                            ret.n_sorteo_9013a = int.Parse(dt.Rows[i]["n_sorteo_9013a"].ToString().Trim());
                            ret.descuento_9013a = (decimal)dt.Rows[i]["descuento_9013a"];
                        }
                        return ret;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached after any exception, returning the partially filled record.
            return ret;
        }

        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        // Para saber Si Loterias Necesita Autorizacion
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------

        #region "  Lee_Loteria_Del_Ticket "
        // Lee Loterias Del Ticket para Verificar si Les cambio El Limite
        public List<string> Lee_Loteria_Del_Ticket(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket)
        {
           
            // Returns the first column of every LLotTicketD row for the ticket, uppercased and
            // trimmed, in row order. No rows and any error both return null, never an empty list,
            // so callers must test for null.
            string cnn = "";
            string nombre_Tabla = Lee_DTName("");
            // Here "DT01" is concatenated in front of Lee_DTName("") rather than passed to it.
            DataTable dt = new DataTable("DT01" + nombre_Tabla);
            List<string> ret = new List<string>();
            // The document number is left-padded with zeros to twelve characters, so "123" becomes
            // "000000000123", while longer values pass unchanged. This runs before the try, so
            // ii_doc_ticket must not be null.
            string ii_doc_ticket_b = ii_doc_ticket.PadLeft(12, '0');

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    cnn = "exec LLotTicketD ?, ?, ?, ?";

                    OleDbCommand cm = cn.CreateCommand();
                    cm.CommandText = cnn;
                    cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cm.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                    cm.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                    // The padded value is the one sent, so the procedure always sees the
                    // fixed-width form.
                    cm.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket_b);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm;
                    da.Fill(dt);
                    long cuenta = dt.Rows.Count;
                    if (cuenta > 0)
                    {
                        Lib_BELRELOR olib = new Lib_BELRELOR();
                        string cValor = "";
                        for (int i = 0; i < cuenta; i++)
                        {
                            // Column 0 is read by position, not by name, so the procedure's first
                            // result column must hold the wanted value.
                            cValor = (dt.Rows[i][0]).ToString().ToUpper().Trim();
                            ret.Add(cValor);
                        }
                        return ret;
                    }
                    else
                    {
                        return null;
                    }

                }
            }
            catch (Exception exce)
            {
            }
            // Any exception, from Open through Fill, ends here with null.
            return null;
        }
        #endregion
        //
        // Busca_si_NecAutorizacion
        //
        #region "  Busca_if_NecAutorizacion "
        public bool Busca_if_NecAutorizacion(List<ty_ELoteria> ii_LELoteria)
        {

            // Returns true on the first lottery whose consorcio_a_9007b is not "", and a null
            // there also counts as not "". It returns false when every entry holds "", when the
            // list is empty, or when the list is null, because the foreach then throws and the
            // catch falls through.
            try
            {

                foreach (ty_ELoteria item in ii_LELoteria)
                {
                    if (item.consorcio_a_9007b!="")
                    {
                        return true ;
                    }

                }
            }
            catch (Exception exc)
            {

            }
            return false;
        }
        #endregion
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //----------------------------------------------------------------

        public string limpia_SColector(string ii_String, string ii_TConexion)
        {
            // Blanks a segment only for connection type "c", compared exactly, so "C" keeps it.
            // Lee_Gen_Datos still appends the "^" separator, so the blanked segment keeps its
            // position in the reply with empty content.
            if (ii_TConexion == "c") return "";
            return ii_String;
        }






        //----------------------------------------------------------------
        //----------------------------------------------------------------
        //  Para Lectura del Ticket
        //----------------------------------------------------------------
        //----------------------------------------------------------------

        // Lee Master

        public string Lee_Gen_Datos(
            string ii_TConexion,
            ty_EGlobales_00GN ii_EGlobales_00GN,
            List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
            List<ty_EGlobales_02GN> ii_LEGlobales_02GN,
            List<ty_EGlobales_07GN> ii_LEGlobales_07GN,
            List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
            List<E_Sorteo> ii_LESorteo,
            List<ty_ELoteria> ii_LELoteria,
            List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo,
            List<E_reg9224q> ii_Lreg9224q,
            DateTime ii_Fecha_Server,
            string ii_Usuario,
            string ii_Estacion,
            string ii_Cliente,
            int ii_GBanca
            )
        {
            // Builds the login reply. Each reader's text is appended after a "^" in a fixed order
            // that the receiver reads by position, so segments must not be reordered, added or
            // removed without changing that reader. The permissions, station, sequence and
            // maximum-play reads abort with an @01#LGN# frame when they return "". The other
            // segments are appended even when empty.
            string mret = "";
            string cret2 = "";


            // These are trimmed before the try, so a null station or client throws to the caller
            // instead of producing an error frame.
            string cEst = ii_Estacion.ToString().Trim();
            string cCliente = ii_Cliente.ToString().Trim();
            string ek = "";
            try
            {
                // The station's consortium, consorcio_9002, is used below to select the day's
                // lotteries and to pick the 19GN link for the LCSC segment.
                ty_EConBanEst conban_Est = Lee_ConBanDEst(cEst);

                cret2 = Lee_PermisosXUsuario(ii_Usuario, false);
                if (cret2 == "")
                {
                    mret = "@01#LGN#Error Al Leer Permisos del Usuario%";
                    //  en esto no puede haber ningun error
                    return mret;

                }
                // Permissions form the first segment with no leading "^". Every later segment is
                // prefixed by one.
                mret = cret2;
                // ek is passed by reference to Lee_Estacion_Default and placed in the error frame
                // just before the "%".
                cret2 = Lee_Estacion_Default(cEst, ii_GBanca, false, ref ek);
                if (cret2 == "")
                {
                    mret = "@01#LGN#Error Al Leer Estacion" + ek + "%";
                    //  en esto no puede haber ningun error
                    return mret;
                }
                mret = mret + "^" + cret2;

                // The client segment is appended unchecked, even when it is "".
                cret2 = Lee_Cliente(ii_Fecha_Server, cCliente, false);
                mret = mret + "^" + cret2;

                cret2 = Lee_Loteria_Del_Dia_Part(ii_LEGlobales_01GN, ii_LEGlobales_07GN, ii_LEGlobales_19GN, ii_LESorteo, ii_LELoteria, cEst, conban_Est.consorcio_9002, ii_Fecha_Server, false);
                // For connection type "c" the lottery segment becomes "" while its "^" remains.
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                cret2 = Lee_Servicios(false);
                cret2 =
                limpia_SColector(cret2, ii_TConexion);

                mret = mret + "^" + cret2;

                // Proveedores
                cret2 = Lee_Proveedores_C(false);
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                // Tipos de Documento Por Usuario_TipoDoc_XU
                cret2 = Lee_TipoDoc_XU(ii_Usuario, false);
                // The document-type segment is not passed through limpia_SColector, so it reaches
                // every connection type.
                mret = mret + "^" + cret2;

                // Cuadre Dia
                cret2 = Lee_CD_Dia_Part(ii_Fecha_Server, false);
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                cret2 = Lee_TJXGrupo_ParaImpTicket(false);
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                cret2 = Lee_TLot_Act_Part(false);
                // The TLOT$ tag is added before limpia_SColector runs, so for type "c" the whole
                // segment, tag included, is blank.
                cret2 = "TLOT$" + cret2;
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;


                cret2 = Lee_PLConf_Gen(false);
                // LCFG$ is never passed through limpia_SColector, so it is sent for every
                // connection type.
                cret2 = "LCFG$" + cret2;
                mret = mret + "^" + cret2;
                // The no-draw dates come from the caller's list, and every group is serialized.
                cret2 = Pasa_FechaNoSorteoTodas(ii_LEFechaNoSorteo);
                cret2 = "LFNS$" + cret2;
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                // Every consortium is included (filter "*"), each with the consortium that serves
                // the station's consortium according to 19GN.
                cret2 = Pasa_Consorcios_01GN(ii_LEGlobales_01GN, ii_LEGlobales_19GN, conban_Est.consorcio_9002, "*");
                cret2 = "LCSC$" + cret2;
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                // All 02GN serial prefixes are included, tagged LCSI$ and blanked for type "c".
                cret2 = Pasa_Consorcios_02GN(ii_LEGlobales_02GN, "*");
                cret2 = "LCSI$" + cret2;
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;

                cret2 = Pasa_Motivo_Anulacion(false);
                cret2 =
                limpia_SColector(cret2, ii_TConexion);
                mret = mret + "^" + cret2;


                    // The sequence, maximum-play, shift-change and package segments follow the
                    // tagged ones. Only the first two of these abort the reply when empty.
                    cret2 = Lee_SecuenciaXEstacion(cEst, false);
                    if (cret2 == "")
                    {
                        mret = "@01#LGN#Error Al Leer Secuencias del Usuario%";
                        //  en esto no puede haber ningun error
                        return mret;
                    }
                    mret = mret + "^" + cret2;


                    // A separate CNL_DB_03 instance answers this read, using the server date and
                    // the station.
                    cret2 = new CNL_DB_03().Busca_MaxJugada_Ticket_XGCN(
                    ii_Fecha_Server, cEst);
                    if (cret2 == "")
                    {
                        mret = "@01#LGN#Error Al Leer MaxJugada_Ticket_XGCN %";
                        //  en esto no puede haber ningun error
                        return mret;
                    }
                    mret = mret + "^" + cret2;




                    // The shift-change segment is appended as returned, even when "".
                    cret2 = lee_Cuadre_CambioTurno_DelDia(ii_Fecha_Server, ii_Usuario, cEst);
                    mret = mret + "^" + cret2;
                    // Packages are serialized from the caller's list, giving "" when it is empty.
                    cret2= Pasa_Paqueticos(ii_Lreg9224q);
                    mret = mret + "^" + cret2;

                // The whole joined text is wrapped once. With a permissions text P and a station
                // text S the reply starts "@00#LGN#P^S^" and ends with "%".
                mret = "@00#LGN#" + mret + "%";

                // After the reply is built, the station and the server time as yyyyMMddHHmmss go
                // to Pasa_Actualiza_Act_U. Its result does not change the reply, but an exception
                // from it reaches the catch and replaces the whole reply with the error frame.
                ty_EEntrada cParametro = new ty_EEntrada();
                cParametro.Estacion = ii_Estacion;
                cParametro.Data = ii_Fecha_Server.ToString("yyyyMMddHHmmss");
                string cRetorno = Pasa_Actualiza_Act_U(cParametro);

                // No necesita devolver nada


                return mret;
            } // try
            catch
            {
                // Any exception escaping the readers discards everything gathered so far and
                // returns this generic frame.
                mret = "@01#LGN#Tiene Problema Al Leer Configuracion General%";
                return mret;
            }

        } // Lee_Gen_Datos





        /// <summary>
        /// Maps a one-letter type, trimmed and uppercased, to the station's matching max_*_9005
        /// limit. R, B, P, E and U each pick one field, and any other value returns 0. A null
        /// ii_tipo throws.
        /// </summary>
        public decimal lee_Valor_Max(ty_EEstacion ii_EEstacion, string ii_tipo)
        {
            ii_tipo = ii_tipo.ToUpper().Trim();
            decimal r = 0;
            switch (ii_tipo)
            {
                case "R": r = ii_EEstacion.max_rt_9005; break;
                case "B": r = ii_EEstacion.max_bt_9005; break;
                case "P": r = ii_EEstacion.max_ps_9005; break;
                case "E": r = ii_EEstacion.max_el_9005; break;
                case "U": r = ii_EEstacion.max_ag_9005; break;
                default: break;

            }

            return r;
        }

        public string Lee_Grupo_Lot_TJ003(string ii_Grupo, bool ii_Directo)
        {
         
            string cret = "";
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            long cuanto = 0;
            string nerror = "@01#LGT#No Pudo Leer Los Calientes y Los Frios%";
            // The group is trimmed before the try, so a null group throws to the caller.
            ii_Grupo = ii_Grupo.ToString().Trim();
            //  Calientes
            string cret2 = "";
            string cret3 = "";

            cret = "exec LTJ003 ?, ?";


            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbCommand cm = cn.CreateCommand();
                        cm.CommandText = cret;
                        cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cm.Parameters.AddWithValue("@grupo", ii_Grupo);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cm;
                        da.Fill(dt);
                        cuanto = dt.Rows.Count;
                        // No rows is treated as a failure, not as an empty result.
                        if (cuanto <= 0)
                        {
                            if (ii_Directo) return nerror;
                            return "";
                        }
                    }
                    catch
                    {
                        if (ii_Directo) return nerror;
                        return "";
                    }
                }
                try
                {
                    // One tag plus twelve numbers. vector must hold exactly nn entries because the
                    // loop below reads all of them.
                    int nn = 13;// Es 13: Ojo Antes Numeros de Antes
                    string[] vector = null;
                    string separa = "";
                    bool buscando = false;
                    buscando = true;
                    int ipre = 0;
                    int i = 0;
                    vector = new string[nn];
                    string formato = "";
                    // Only group "NDC" pads to four digits. The value 7 gives "0007" there and "7"
                    // for any other group, whose empty format string uses the default integer
                    // form.
                    if (ii_Grupo == "NDC") formato = "0000";
                    vector[0] = "TJ3";
                    // Only the first row is read. The (int) cast throws if a column is null or not
                    // an int, and the inner catch turns that into the failure reply.
                    vector[1] = ((int)dt.Rows[ipre]["c_n01_tj003"]).ToString(formato);
                    vector[2] = ((int)dt.Rows[ipre]["c_n02_tj003"]).ToString(formato);
                    vector[3] = ((int)dt.Rows[ipre]["c_n03_tj003"]).ToString(formato);
                    vector[4] = ((int)dt.Rows[ipre]["c_n04_tj003"]).ToString(formato);
                    vector[5] = ((int)dt.Rows[ipre]["c_n05_tj003"]).ToString(formato);
                    vector[6] = ((int)dt.Rows[ipre]["c_n06_tj003"]).ToString(formato);
                    vector[7] = ((int)dt.Rows[ipre]["f_n01_tj003"]).ToString(formato); // se convirtio en string
                    vector[8] = ((int)dt.Rows[ipre]["f_n02_tj003"]).ToString(formato);
                    vector[9] = ((int)dt.Rows[ipre]["f_n03_tj003"]).ToString(formato);
                    vector[10] = ((int)dt.Rows[ipre]["f_n04_tj003"]).ToString(formato);
                    vector[11] = ((int)dt.Rows[ipre]["f_n05_tj003"]).ToString(formato);
                    vector[12] = ((int)dt.Rows[ipre]["f_n06_tj003"]).ToString(formato);

                    cret3 = "";
                    // For i equal to 0 the separator would be "$", but buscando is true only on
                    // the first pass and clears it. The tag therefore gets no separator and every
                    // later item gets "|", giving "TJ3|c1|...|f6".
                    for (i = 0; i < nn; i++)
                    {
                        separa = "|";
                        if (i == 0)
                        {
                            separa = "$";
                        }
                        if (buscando == true)
                        {
                            buscando = false;
                            separa = "";
                        }// if (buscando==true)
                        cret3 = cret3 + separa + vector[i];
                    } // for
                    
                    cret2 = cret2 + cret3;
                    // Without ii_Directo the bare text is returned for the caller to embed in a
                    // larger reply.
                    if (ii_Directo) cret2 = "@00#LGT#" + cret2 + "%";

                    return cret2;
                }
                catch
                {
                }

                if (ii_Directo) return nerror;
                else return "";
            }
            catch (Exception exc)
            {
                // Reached only by exceptions outside the inner blocks, such as building the
                // connection. This frame is returned even when ii_Directo is false, and it carries
                // the exception text processed by Borra_Char_Esp.
                nerror = new Lib_BELRELOR().Borra_Char_Esp(exc.Message);
                nerror = "@01#LGT#" + nerror.Trim() + "%";
                return nerror;
            }
        }

        public string Lee_Grupo_Lot_TJ005(string ii_Grupo, bool ii_Directo)
        {


            string cret = "";
       
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            long cuanto = 0;
            string nerror = "@01#LGP#No Pudo Leer La Fecha De Proximo Sorteo%";
            ii_Grupo = ii_Grupo.ToString().Trim();
            //  Calientes
            string cret2 = "";
            string cret3 = "";

            // The server time is read before the try, so a failure in Lee_Fecha_Servidor is not
            // turned into an LGP frame.
            DateTime fecha = Lee_Fecha_Servidor();
            cret = "exec LTJ005 ?, ?";

            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbCommand cm = cn.CreateCommand();
                        cm.CommandText = cret;
                        cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cm.Parameters.AddWithValue("@grupo", ii_Grupo);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cm;
                        da.Fill(dt);
                        cuanto = dt.Rows.Count;
                        if (cuanto <= 0)
                        {
                            if (ii_Directo) return nerror;
                            return "";
                        }
                    }
                    catch
                    {
                        if (ii_Directo) return nerror;
                        return "";
                    }
                }
                try
                {
                    int nn = 2;
                    string[] vector = null;
                    string separa = "";
                    bool buscando = false;
                    buscando = true;
                    int ipre = 0;
                    int i = 0;
                    vector = new string[nn];
                    vector[0] = "TJ5";
                    // Only the first row is used. A null proximo_tj005 or a non-numeric interval
                    // throws into the inner catch.
                    DateTime proximo_tj005 = (DateTime)dt.Rows[ipre]["proximo_tj005"];
                    int intervalo_9007b = int.Parse(dt.Rows[ipre]["intervalo_9007b"].ToString().Trim());
                    // Dif_En_Fecha_Dir with "S" compares the next draw with the server time. Its
                    // sign decides whether the 10 below is added.
                    long controlar = new Lib_BELRELOR().Dif_En_Fecha_Dir(proximo_tj005, fecha, "S");
                    long ss = controlar;
                    // An interval of 0 means no cap. With intervalo_9007b at 5 the cap is 300, so
                    // a difference of 1000 becomes 300 and then 310.
                    if (intervalo_9007b != 0)
                    {
                        if (ss > intervalo_9007b * 60)
                        {
                            ss = intervalo_9007b * 60;
                        }
                    }
                    // The 10 is added only for a non-negative difference, and after capping, so a
                    // difference of -20 is sent as -20.
                    if (controlar >= 0) ss += 10;
                    // The format prints a whole number with at least one digit, such as "0" or
                    // "-20".
                    vector[1] = ss.ToString("##########################0");
                    cret3 = "";
                    // This uses the same separator rule as TJ003, producing for example "TJ5|310".
                    for (i = 0; i < nn; i++)
                    {
                        separa = "|";
                        if (i == 0)
                        {
                            separa = "$";
                        }
                        if (buscando == true)
                        {
                            buscando = false;
                            separa = "";
                        }// if (buscando==true)
                        cret3 = cret3 + separa + vector[i];
                    } // for
                   
                    cret2 = cret2 + cret3;
                    if (ii_Directo) cret2 = "@00#LGP#" + cret2 + "%";

                    return cret2;
                }
                catch
                {
                }

                if (ii_Directo) return nerror;
                else return "";
            }
            catch (Exception exc)
            {
                // Only failures outside the inner blocks reach this frame, and it is returned
                // whatever ii_Directo is.
                nerror = new Lib_BELRELOR().Borra_Char_Esp(exc.Message);
                nerror = "@01#LGP#" + nerror.Trim() + "%";
                return nerror;
            }
        }


        public string Lee_reg03GN(string ii_Estacion, string ii_Codigo)
        {
         
            string cret = "";
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    cret = "exec L03GN ?, ?, ?";
                    OleDbCommand cm = cn.CreateCommand();
                    cm.CommandText = cret;
                    cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cm.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cm.Parameters.AddWithValue("@codigo", ii_Codigo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm;
                    da.Fill(dt);
                    long cuanto = dt.Rows.Count;

                    // Callers can tell an empty lookup from a database failure only by the message
                    // text, since both start with @01.
                    if (cuanto <= 0) return "@01#LEC#No Pudo Leer Estacion - Codigo%";

                    // Only the first row is used when the procedure returns several.
                    string strSecuencia = dt.Rows[0]["descr_03GN"].ToString().Trim();

                    return "@00#LEC#" + strSecuencia + "%";
                }
            }
            catch
            {
            }

            return "@01#LEC#Tiene Problema Al Leer Estacion - Codigo%";
        }

        /// <summary>
        /// Lists up to six rows of LNumGanaXGru_U06 for the group as
        /// "9021|sorteo|yyyyMMddHHmmss|p1|p2|p3|p4" records joined by "$", in the procedure's row
        /// order. The wrapper is L0S when ii_Directo is true.
        /// </summary>
        public string Lee_06Ult_Sorteo(string ii_Grupo, bool ii_Directo)
        {
       
            string mret = "";
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            string cret = "";
            string cret2 = "";
            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    mret = "exec LNumGanaXGru_U06 ?, ?";
                    OleDbCommand cm = cn.CreateCommand();
                    cm.CommandText = mret;
                    cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cm.Parameters.AddWithValue("@grupo", ii_Grupo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm;
                    da.Fill(dt);

                    long vcuantos = dt.Rows.Count;

                    if (vcuantos <= 0)
                    {
                        if (ii_Directo) return "@01#L0S#No Pudo Leer Los 06 Ultimos Sorteos%";
                        return "";
                    }

                    // Extra rows are ignored, so the procedure's ordering decides which six are
                    // kept.
                    if (vcuantos > 6) vcuantos = 6;

                    int veces = 7;
                    string[] vector = null;
                    string separador = "";
                    bool buscando2 = false;
                    // buscando2 is set once, before the row loop, so only the very first field of
                    // the whole reply loses its separator. The first field of each later row gets
                    // "$", which is what separates the records.
                    buscando2 = true;
                    int i = 0;
                    int k = 0;
                    int i0;
                    int i1;
                    int i2;
                    int i3;
                    DateTime fecha = new DateTime(1900, 1, 1);
                    for (i = 0; i < vcuantos; i++)
                    {
                        vector = new string[veces];
                        // The direct DateTime cast throws on a null date, which sends the whole
                        // call to the failure reply.
                        fecha = (DateTime)dt.Rows[i]["fecha_9021"];
                        vector[0] = "9021";
                        vector[1] = dt.Rows[i]["sorteo_9021"].ToString().Trim();
                        vector[2] = fecha.ToString("yyyyMMddHHmmss");
                        // int.Parse throws on a null or non-numeric prize. The catch then returns
                        // the L0S failure frame, or "", and discards the rows already built.
                        i0 = int.Parse(dt.Rows[i]["premio_01_9021"].ToString());
                        i1 = int.Parse(dt.Rows[i]["premio_02_9021"].ToString());
                        i2 = int.Parse(dt.Rows[i]["premio_03_9021"].ToString());
                        i3 = int.Parse(dt.Rows[i]["premio_04_9021"].ToString());
                        // A stored prize of 100 is sent as 0, then every prize is printed with two
                        // digits: 100 gives "00" and 7 gives "07".
                        if (i0 == 100) i0 = 0;
                        if (i1 == 100) i1 = 0;
                        if (i2 == 100) i2 = 0;
                        if (i3 == 100) i3 = 0;
                        vector[3] = i0.ToString("00");
                        vector[4] = i1.ToString("00");
                        vector[5] = i2.ToString("00");
                        vector[6] = i3.ToString("00");
                        cret2 = "";
                        for (k = 0; k < veces; k++)
                        {
                            separador = "|";
                            if (k == 0)
                            {
                                separador = "$";
                            } // if (k==0)
                            if (buscando2 == true)
                            {
                                buscando2 = false;
                                separador = "";
                            }// if (buscando==true)
                            cret2 = cret2 + separador + vector[k];
                        }
                        // Each record is appended as built, so the first record has no leading "$"
                        // and each later one has.
                        cret = cret + cret2;
                    }  // for 
                    if (ii_Directo) cret = "@00#L0S#" + cret + "%";
                    return cret;
                }
            }
            catch
            {
            }
            // Any exception returns this frame with ii_Directo, or "" without it.
            if (ii_Directo) return "@01#L0S#Tiene Problema Al Leer Servios Activa%";
            else return "";
        }
        // 
        // Lee 10 ultimas Recargas 0005
        public string Lee_10Ult_Recarga(string ii_Estacion, bool ii_Directo)
        {
           
            // Same layout as Lee_06Ult_Sorteo, over LU10Recarga rows for the station. It gives at
            // most ten "9223|sec|doc|dd/MM/yyyy|tipo|statu|proveedor|contrato|valor|descr_0005"
            // records joined by "$", wrapped with R10 when ii_Directo is true.
            string mret = "";
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            string cret = "";
            string cret2 = "";
            try
            {
                using (OleDbConnection cn = new OleDbConnection(this.MyConnectionString_01))
                {
                    cn.Open();
                    mret = "exec LU10Recarga ?, ?";
                    OleDbCommand cm = cn.CreateCommand();
                    cm.CommandText = mret;
                    cm.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cm.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cm;
                    da.Fill(dt);

                    long vcuantos = dt.Rows.Count;

                    if (vcuantos <= 0)
                    {
                        if (ii_Directo) return "@01#R10#No Pudo Leer Las 10 Ultimas Recargas%";
                        return "";
                    }
                    // The row cap and the field count are both ten but independent: vcuantos
                    // limits the rows, and each record's array has its own size.
                    if (vcuantos > 10) vcuantos = 10;
                    // se va para la consola
                    int veces = 10;
                    string[] vector = null;
                    string separador = "";
                    bool buscando2 = false;
                    // As in the draw list, only the first field of the first record has no
                    // separator, and each later record begins with "$".
                    buscando2 = true;
                    int i = 0;
                    int k = 0;
                    DateTime fecha = new DateTime(1900, 1, 1);
                    for (i = 0; i < vcuantos; i++)
                    {
                        vector = new string[veces];
                        // The DateTime cast throws on a null date, which drops every record built
                        // so far.
                        fecha = (DateTime)dt.Rows[i]["fecha_9223"];
                        vector[0] = "9223";
                        vector[1] = dt.Rows[i]["sec_ps_9223"].ToString().Trim();
                        vector[2] = dt.Rows[i]["doc_ps_9223"].ToString().Trim();
                        // The date is day-first without time, unlike the yyyyMMddHHmmss of the
                        // draw list.
                        vector[3] = fecha.ToString("dd/MM/yyyy");
                        vector[4] = dt.Rows[i]["tipo_doc_9223"].ToString().Trim();
                        vector[5] = dt.Rows[i]["statu_9223"].ToString().Trim();
                        vector[6] = dt.Rows[i]["proveedor_9223"].ToString().Trim();
                        vector[7] = dt.Rows[i]["contrato_9223"].ToString().Trim();
                        // valor_9223 is sent as its ToString() text, with no explicit format.
                        vector[8] = dt.Rows[i]["valor_9223"].ToString().Trim();
                        vector[9] = dt.Rows[i]["descr_0005"].ToString().Trim();
                        cret2 = "";
                        for (k = 0; k < veces; k++)
                        {
                            separador = "|";
                            if (k == 0)
                            {
                                separador = "$";
                            } // if (k==0)
                            if (buscando2 == true)
                            {
                                buscando2 = false;
                                separador = "";
                            }// if (buscando==true)
                            cret2 = cret2 + separador + vector[k];
                        }
                        cret = cret + cret2;
                    }  // for 
                    if (ii_Directo) cret = "@00#R10#" + cret + "%";
                    return cret;
                }
            }
            catch
            {
            }
            // The same failure text is used for a database error here as in Lee_06Ult_Sorteo,
            // under the R10 code.
            if (ii_Directo) return "@01#R10#Tiene Problema Al Leer Servios Activa%";
            else return "";
        }

        /// <summary>
        /// No-draw dates (reg9007f) from the server date on, for the groups of the day's
        /// lotteries. A local group, or one of the local network, takes its dates from L9007f_F.
        /// A group that belongs to another consortium in 01GN asks that consortium's server for
        /// them with the LFNS command. On an error the dates read so far are returned.
        /// </summary>
        public List<ty_EFechaNoSorteo> Lee_FechaNoSorteo(List<ty_ELoteria> ii_LELoteria, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, DateTime ii_FechaServer)
        {
            List<ty_EFechaNoSorteo> rr_LEFechaNoSorteo = new List<ty_EFechaNoSorteo>();
            ty_EFechaNoSorteo EFechaNoSorteo;
            Lib_BELRELOR oLib = new Lib_BELRELOR();
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();
                    OleDbCommand cmd = cn.CreateCommand();
                    // One local read serves every local group, and the using block closes the
                    // connection before any remote request is made.
                    cmd.CommandText = "exec L9007f_F ?,?";
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    // The date goes as yyyy/MM/dd text, without the time.
                    cmd.Parameters.AddWithValue("@fecha", ii_FechaServer.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(DT01);
                }

                List<string> LGrupo = new List<string>();
                foreach (ty_ELoteria ELoteria in ii_LELoteria)
                {
                    // Entries blanked by the lottery load have no group. Each group is read once.
                    if (ELoteria.grupo_9007 == "" || LGrupo.Contains(ELoteria.grupo_9007)) continue;
                    LGrupo.Add(ELoteria.grupo_9007);

                    if (ELoteria.consorcio_a_9007b == "" || ELoteria.consorcio_a_9007b == aa_Consorcio_LN)
                    {
                        for (int i = 0; i < DT01.Rows.Count; i++)
                        {
                            // The column is uppercased and trimmed, but grupo_9007 is compared as
                            // stored. A group held with lowercase letters or spaces therefore
                            // finds no local dates.
                            if (DT01.Rows[i]["grupo_9007f"].ToString().ToUpper().Trim() != ELoteria.grupo_9007) continue;
                            EFechaNoSorteo = new ty_EFechaNoSorteo();
                            EFechaNoSorteo.grupo_9007f = ELoteria.grupo_9007;
                            // Only the date counts; Tiene_FechaNoSorteo compares it with a
                            // midnight date.
                            EFechaNoSorteo.fecha_9007f = ((DateTime)DT01.Rows[i]["fecha_9007f"]).Date;
                            rr_LEFechaNoSorteo.Add(EFechaNoSorteo);
                        }
                        continue;
                    }

                    // Busca_EGlobales_01GN locates the consortium's 01GN entry. Without an
                    // approval URL the group is left without dates.
                    ty_EGlobales_01GN E01GN = Busca_EGlobales_01GN(ELoteria.consorcio_a_9007b, ii_LEGlobales_01GN);
                    if (E01GN.aprobar_p_url_01GN == "") continue;

                    // Same frame and credentials as the LNS request in Lee_Loteria_DeOtroConsorcio.
                    string ffecha = ii_FechaServer.ToString("yyMMdd.HHmmss");
                    string fhora = ii_FechaServer.ToString("HHmmss");
                    // The stored password is decoded with its key. Then user and password are each
                    // encoded with the time of day as HHmmss, which the frame also carries inside
                    // ffecha.
                    string p1 = oLib.Decodifica_Esp_P(E01GN.password_a_01GN, E01GN.key_a_01GN);
                    string p2 = oLib.Codifica_PWD_P(E01GN.usuario_a_01GN, fhora);
                    p1 = oLib.Codifica_PWD_P(p1, fhora);
                    // ciclo tags this exchange. The frame carries ciclo, the encoded user, the
                    // encoded password, ffecha, "QJM", the station assigned in 01GN and the group,
                    // in that order.
                    string ciclo = "QJM." + ffecha;
                    string datosTX = "@11#LFNS#" + ciclo + "#" + p2 + "#" + p1 + "#" + ffecha + "#QJM#" +
                        E01GN.estacion_a_01GN + "#" + ELoteria.grupo_9007 + "%";
                    // Each remote group costs one web-service call made inside the loop.
                    string sres = new CNL_WS().Ejecuta_WS_CMD(E01GN.aprobar_p_url_01GN, datosTX, ciclo, "LFNS");
                    // This inner try isolates each group. A reply shorter than three characters
                    // (Substring throws), a malformed frame or a bad date abandons only this
                    // group's remaining records, keeps those already added, and lets the loop
                    // continue.
                    try
                    {
                        // The reply is "@00#LFNS#grupo|yyyyMMdd$grupo|yyyyMMdd...%", as
                        // Pasa_FechaNoSorteoXGL builds it.
                        if (sres.Substring(0, 3) == "@00")
                        {
                            string[] sparame00 = sres.TrimEnd('%').Split('#');
                            // Exactly three parts are required, so a payload that itself contains
                            // "#" is ignored.
                            if (sparame00.Length == 3)
                            {
                                foreach (string sRegistro in sparame00[2].Split('$'))
                                {
                                    string[] sCampos = sRegistro.Split('|');
                                    // Records without exactly two fields are skipped. The group
                                    // named in the reply is not checked, and the requested group
                                    // is stored instead.
                                    if (sCampos.Length != 2) continue;
                                    EFechaNoSorteo = new ty_EFechaNoSorteo();
                                    EFechaNoSorteo.grupo_9007f = ELoteria.grupo_9007;
                                    // The date is parsed exactly as yyyyMMdd with the invariant
                                    // culture, and any other shape throws into the per-group
                                    // catch.
                                    EFechaNoSorteo.fecha_9007f = DateTime.ParseExact(sCampos[1].Trim(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                                    rr_LEFechaNoSorteo.Add(EFechaNoSorteo);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // A failure in the local read skips the whole loop, so the list comes back empty.
            return rr_LEFechaNoSorteo;
        }

        /// <summary>
        /// The no-draw dates of one group as "grupo|yyyyMMdd" records joined with "$"; "*" takes
        /// every group. "" when there is none.
        /// </summary>
        public string Pasa_FechaNoSorteoXGL(List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo, string ii_Grupo)
        {
            string mret = "";
            string sSeparador = "";
            try
            {
                // The filter is uppercased and trimmed, but the stored grupo_9007f is compared as
                // is. A null filter throws and returns "".
                ii_Grupo = ii_Grupo.ToString().ToUpper().Trim();
                foreach (ty_EFechaNoSorteo EFechaNoSorteo in ii_LEFechaNoSorteo)
                {
                    if (ii_Grupo != "*" && EFechaNoSorteo.grupo_9007f != ii_Grupo) continue;
                    mret = mret + sSeparador + EFechaNoSorteo.grupo_9007f + "|" + EFechaNoSorteo.fecha_9007f.ToString("yyyyMMdd");
                    // The separator goes in front of every record except the first, so two dates
                    // of group G give "G|d1$G|d2".
                    sSeparador = "$";
                }
            }
            catch (Exception)
            {
            }
            // A null list throws in the foreach and returns "". An exception partway returns the
            // records built so far.
            return mret;
        }

        /// <summary>
        /// Every no-draw date, in the format of Pasa_FechaNoSorteoXGL, for the LFNS segment of the
        /// general data.
        /// </summary>
        public string Pasa_FechaNoSorteoTodas(List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo)
        {
            // Used by Lee_Gen_Datos for its LFNS segment, which the caller prefixes with the tag.
            return Pasa_FechaNoSorteoXGL(ii_LEFechaNoSorteo, "*");
        }

        /// <summary>
        /// The other consortia of 01GN for the LCSC segment, one record each:
        /// consorcio|descr|c_aprobar_ip|c_aprobar_puerto|c_aprobar_url|consorcio that serves the
        /// station's consortium for it (19GN, "" when none). Records are joined with "$". "*"
        /// takes every consortium, any other filter only that one.
        /// </summary>
        public string Pasa_Consorcios_01GN(List<ty_EGlobales_01GN> ii_LEGlobales_01GN, List<ty_EGlobales_19GN> ii_LEGlobales_19GN, string ii_Consorcio_l, string ii_Filtro)
        {
            string mret = "";
            string sSeparador = "";
            try
            {
                foreach (ty_EGlobales_01GN E01GN in ii_LEGlobales_01GN)
                {
                    // The filter is compared exactly, without trimming or case change.
                    if (ii_Filtro != "*" && E01GN.consorcio_a_01GN != ii_Filtro) continue;
                    // Fields are joined without escaping, so none may contain "|" or "$". The port
                    // is written with its ToString() text.
                    mret = mret + sSeparador + E01GN.consorcio_a_01GN
                        + "|" + E01GN.descr_01GN
                        + "|" + E01GN.c_aprobar_ip_01GN
                        + "|" + E01GN.c_aprobar_puerto_01GN.ToString()
                        + "|" + E01GN.c_aprobar_url_01GN
                        + "|" + Busca_EGlobales_19GN(E01GN.consorcio_a_01GN, ii_Consorcio_l, ii_LEGlobales_19GN);
                    sSeparador = "$";
                }
            }
            catch (Exception)
            {
            }
            // If an entry throws partway, the records built before it are returned.
            return mret;
        }

        /// <summary>
        /// The serial prefixes of 02GN for the LCSI segment, "inicio_serial|consorcio" records
        /// joined with "$". "*" takes every prefix, any other filter only that consortium's.
        /// </summary>
        public string Pasa_Consorcios_02GN(List<ty_EGlobales_02GN> ii_LEGlobales_02GN, string ii_Filtro)
        {
            string mret = "";
            string sSeparador = "";
            try
            {
                foreach (ty_EGlobales_02GN E02GN in ii_LEGlobales_02GN)
                {
                    // The filter matches the consortium, so one consortium can contribute several
                    // prefixes.
                    if (ii_Filtro != "*" && E02GN.consorcio_a_02GN != ii_Filtro) continue;
                    // Each record puts the prefix first, so the receiver can match a serial's
                    // start against the first field.
                    mret = mret + sSeparador + E02GN.inicio_serial_02GN + "|" + E02GN.consorcio_a_02GN;
                    sSeparador = "$";
                }
            }
            catch (Exception)
            {
            }
            // A null list gives "".
            return mret;
        }

        /// <summary>
        /// The data packages as "proveedor|paquetico|descr|valor|moneda" records joined with "$".
        /// "" when the list is empty or null.
        /// </summary>
        public string Pasa_Paqueticos(List<E_reg9224q> ii_LReg9224q)
        {
            string mret = "";
            string sSeparador = "";
            try
            {
                foreach (E_reg9224q EReg9224q in ii_LReg9224q)
                {
                    // Fields are joined without escaping, and valor_9224q is written with its
                    // ToString() text.
                    mret = mret + sSeparador + EReg9224q.proveedor_9224q
                        + "|" + EReg9224q.paquetico_9224q
                        + "|" + EReg9224q.descr_9224q
                        + "|" + EReg9224q.valor_9224q.ToString()
                        + "|" + EReg9224q.moneda_9224q;
                    // After the first record the separator becomes "$", so records are "$"-joined
                    // with none leading.
                    sSeparador = "$";
                }
            }
            catch (Exception)
            {
            }
            // A null list makes the foreach throw, and the catch leaves "" to return.
            return mret;
        }
    }// class CNL_DB
} // namespace TELVADEX
