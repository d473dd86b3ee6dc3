/*
 * Holds data-access methods of the CNL_DB partial class that work through OleDb. Each method opens
 * its own connection from MyConnectionString_01 and passes values positionally through
 * Agrega_Parametro. The two decision methods validate input, read the record with
 * Lee_trans_9051_D, and then, in one OleDb transaction, set the status of that record and of the
 * row it links to, adding a rejection-concept row when the decision is R. The other methods read
 * responsible images, station consortium and sequence settings, ticket totals and ticket
 * existence, mostly through stored procedures; they also save images and ticket allocations, and
 * turn a provider's package list into a reply string. Most methods catch every exception and
 * report failure through a return value (empty string, null, false, zero or a message) instead of
 * throwing, and the provider reply uses a '@NN#CODE#text%' frame with @00 for success and @01 for
 * an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {

        /// <summary>
        /// Records an approve (A) or reject (R) decision on a record in status P and returns "" on
        /// success or a message otherwise. After validation and lookup, one OleDb transaction sets
        /// statu_9051, modifi_por_9051 and fecha_mod_9051 on the row whose serial_9051 matches the
        /// record's serial_9051, then on the row whose serial_9051 matches the record's
        /// serial_de_9051. A reject also inserts a reg9051c concept row. If any statement throws,
        /// the transaction is rolled back, so none of the changes remain.
        /// </summary>
        public string SuDecision_9051_AR(string ii_responsable, string ii_sec_trans, string ii_doc_trans, string ii_Decision
          , string ii_TipoConcepto_new, string ii_Concepto_new)
        {

          
            string MyString01 = "";           

            // Calling ToString on a string returns that same string, so a null argument throws
            // NullReferenceException here, before any try block. Uppercasing and trimming make "a
            // " and "A" equal for the checks below and match the normalisation in
            // Lee_trans_9051_D.
            ii_responsable = ii_responsable.ToString().ToUpper().Trim();
            ii_sec_trans = ii_sec_trans.ToString().ToUpper().Trim();
            ii_doc_trans = ii_doc_trans.ToString().ToUpper().Trim();
            ii_Decision = ii_Decision.ToString().ToUpper().Trim();
            ii_TipoConcepto_new = ii_TipoConcepto_new.ToString().ToUpper().Trim();
            ii_Concepto_new = ii_Concepto_new.ToString().ToUpper().Trim();

            string ss0 = ii_Decision;
            // Only A or R pass after normalisation; an empty or any other value returns the prompt
            // message without touching the database.
            if (ss0 != "A" && ss0 != "R") return "Tiene Que Elegir Su Decision, De Aprobar o Rechazar";

            // A rejection needs a concept type; ii_Concepto_new may still be empty and is stored
            // as given.
            if (ii_Decision == "R" && ii_TipoConcepto_new == "") return "Para Rechazar, Debe Elegir Tipo Concepto";

            // aa_hoy is later written into fecha_mod_9051 as text in the form yyyy-MM-dd HH:mm:ss,
            // for both updated rows.
            DateTime aa_hoy = Lee_Fecha_Servidor();
            E_VGlobales my_vgl = LLena_EVGlobales();


            // Callers of Lee_trans_9051_D treat an empty responsable_9051 as not found. Only a
            // record still in status P can be decided here, so repeating a call after a decision
            // has been saved is refused at this check.
            E_reg9051 aa_Ereg9051 = Lee_trans_9051_D(ii_responsable, ii_sec_trans, ii_doc_trans);
            if (aa_Ereg9051.responsable_9051 == "") return "No Encontro Transaccion, Trate De Nuevo";
            if (aa_Ereg9051.statu_9051 != "P") return "No Encontro Transaccion, Para Aprobar";


           

            try
            {
                // Connection, transaction and command are created per call; leaving the using
                // block, by return or by exception, disposes and closes the connection.
                using (OleDbConnection my_connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    my_connection01.Open();
                    OleDbTransaction transaction = my_connection01.BeginTransaction();
                    //******************************************
                    OleDbCommand myCommand01 = my_connection01.CreateCommand();
                    // The command must carry the transaction, because OleDb refuses to execute a
                    // command on a connection with a pending local transaction unless the command
                    // is enlisted in it.
                    myCommand01.Transaction = transaction;
                    long nRecords01 = 0;
                    try
                    {
                        // First update: the record itself, keyed by company and serial_9051.
                        // modifi_por_9051 receives the record's own responsable_9051 as read by
                        // the lookup.
                        MyString01 = "Update reg9051 set statu_9051 = ?, modifi_por_9051 = ?, fecha_mod_9051 = ?"
                        + " where compania_9051 = ? and  serial_9051 = ?";

                        myCommand01.CommandText = MyString01;
                        // Parameters are cleared and re-added in the order of the ? markers,
                        // because OleDb binds them by position and not by name.
                        myCommand01.Parameters.Clear();
                        Agrega_Parametro(myCommand01, ii_Decision);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.responsable_9051);
                        Agrega_Parametro(myCommand01, aa_hoy.ToString("yyyy-MM-dd HH:mm:ss"));
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.serial_9051);
                        try
                        {
                            // The affected-row count is stored, but the flow does not depend on
                            // it; only an exception diverts to the rollback path.
                            nRecords01 = myCommand01.ExecuteNonQuery();
                        }
                        catch (System.Exception obje)
                        {

                            try
                            {
                                // Rollback sits in its own try so that a failing rollback still
                                // lets the method return its message.
                                transaction.Rollback();
                            }
                            catch (System.Exception er)
                            {

                            }

                            return "No Pudo Activar Esta Transacccio, P";
                        }

                        // Second update: same values, applied to the row whose serial_9051 equals
                        // this record's serial_de_9051, so the linked row takes the same status,
                        // modifier and date. If serial_de_9051 matches no row, the statement
                        // affects nothing and the method goes on.
                        MyString01 = "Update reg9051 set statu_9051 = ?, modifi_por_9051 = ?, fecha_mod_9051 = ?"
                        + " where compania_9051 = ? and  serial_9051 = ?";

                        myCommand01.CommandText = MyString01;
                        myCommand01.Parameters.Clear();
                        Agrega_Parametro(myCommand01, ii_Decision);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.responsable_9051);
                        Agrega_Parametro(myCommand01, aa_hoy.ToString("yyyy-MM-dd HH:mm:ss"));
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.serial_de_9051);
                        try
                        {
                            nRecords01 = myCommand01.ExecuteNonQuery();
                        }
                        catch (System.Exception obje)
                        {

                            try
                            {
                                transaction.Rollback();
                            }
                            catch (System.Exception er)
                            {

                            }

                            return "No Pudo Activar Esta Transacccio, P";
                        }

                        // Only a rejection writes a reg9051c row. Its six values go in table
                        // column order, since the insert names no columns: company, responsable,
                        // sequence, document, concept type, concept.
                        if (ii_Decision == "R")
                        {
                            MyString01 = "insert reg9051c values (?,?,?,?,?,?)";

                            myCommand01.CommandText = MyString01;
                            myCommand01.Parameters.Clear();
                            Agrega_Parametro(myCommand01, MyCompania);
                            Agrega_Parametro(myCommand01, ii_responsable);
                            Agrega_Parametro(myCommand01, ii_sec_trans);
                            Agrega_Parametro(myCommand01, ii_doc_trans);
                            Agrega_Parametro(myCommand01, ii_TipoConcepto_new);
                            Agrega_Parametro(myCommand01, ii_Concepto_new);
                            try
                            {
                                nRecords01 = myCommand01.ExecuteNonQuery();
                            }
                            catch (System.Exception obje)
                            {

                                try
                                {
                                    transaction.Rollback();
                                }
                                catch (System.Exception er)
                                {

                                }

                                return "No Pudo Grabar El Concelto de Rechazo 9051c";
                            }
                        }

                        // Commit happens only after every statement has succeeded; "" is the
                        // success value that callers test for.
                        transaction.Commit();

                        return "";
                    }
                    catch (System.Exception x)
                    {
                        // Catches failures outside the per-statement handlers, such as adding
                        // parameters. After the rollback, control falls through to the generic
                        // message at the end.
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (System.Exception er)
                        {

                        }

                    }
                }
            }
            catch (System.Exception z)
            {
            }

            // Also returned when opening the connection or starting the transaction throws, since
            // the outer handler swallows that exception.
            return "Tiene Problema Al Grabar Esta Transaccion, Trate De Nuevo";
        }

        /// <summary>
        /// Same flow as SuDecision_9051_AR, for records in a different state: the record must have
        /// statu_9051 "E" instead of "P", and the not-found messages differ. In one transaction,
        /// status, modifier and date are set on the record and on its linked row, and a rejection
        /// adds a reg9051c concept row; any failing step rolls back all of them.
        /// </summary>
        public string SuDecision_9051_GASTO_AR(string ii_responsable, string ii_sec_trans, string ii_doc_trans, string ii_Decision
          , string ii_TipoConcepto_new, string ii_Concepto_new)
        {


            string MyString01 = "";

            // As in the sibling method, a null argument throws here; the uppercase and trim make
            // the comparisons below case- and space-insensitive.
            ii_responsable = ii_responsable.ToString().ToUpper().Trim();
            ii_sec_trans = ii_sec_trans.ToString().ToUpper().Trim();
            ii_doc_trans = ii_doc_trans.ToString().ToUpper().Trim();
            ii_Decision = ii_Decision.ToString().ToUpper().Trim();
            ii_TipoConcepto_new = ii_TipoConcepto_new.ToString().ToUpper().Trim();
            ii_Concepto_new = ii_Concepto_new.ToString().ToUpper().Trim();

            string ss0 = ii_Decision;
            // Returns before any database access unless the normalised decision is exactly A or R.
            if (ss0 != "A" && ss0 != "R") return "Tiene Que Elegir Su Decision, De Aprobar o Rechazar";

            if (ii_Decision == "R" && ii_TipoConcepto_new == "") return "Para Rechazar, Debe Elegir Tipo Concepto";

            DateTime aa_hoy = Lee_Fecha_Servidor();
            E_VGlobales my_vgl = LLena_EVGlobales();


            // Reuses Lee_trans_9051_D with the normalised key, so both decision methods read the
            // same joined record shape.
            E_reg9051 aa_Ereg9051 = Lee_trans_9051_D(ii_responsable, ii_sec_trans, ii_doc_trans);
            if (aa_Ereg9051.responsable_9051 == "") return "No Encontro Gasto, Trate De Nuevo";
            // Only status E qualifies here; a record in status P is refused by this check.
            if (aa_Ereg9051.statu_9051 != "E") return "No Encontro Gasto Para Aprobar";




            try
            {
                using (OleDbConnection my_connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    my_connection01.Open();
                    OleDbTransaction transaction = my_connection01.BeginTransaction();
                    //******************************************
                    OleDbCommand myCommand01 = my_connection01.CreateCommand();
                    myCommand01.Transaction = transaction;
                    long nRecords01 = 0;
                    try
                    {
                        // Update of the record itself, keyed by company and serial_9051, with the
                        // decision as the new status.
                        MyString01 = "Update reg9051 set statu_9051 = ?, modifi_por_9051 = ?, fecha_mod_9051 = ?"
                        + " where compania_9051 = ? and  serial_9051 = ?";

                        myCommand01.CommandText = MyString01;
                        myCommand01.Parameters.Clear();
                        Agrega_Parametro(myCommand01, ii_Decision);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.responsable_9051);
                        Agrega_Parametro(myCommand01, aa_hoy.ToString("yyyy-MM-dd HH:mm:ss"));
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.serial_9051);
                        try
                        {
                            nRecords01 = myCommand01.ExecuteNonQuery();
                        }
                        catch (System.Exception obje)
                        {

                            try
                            {
                                transaction.Rollback();
                            }
                            catch (System.Exception er)
                            {

                            }

                            return "No Pudo Activar Esta Transacccio, P";
                        }

                        // Update of the linked row, whose serial_9051 equals this record's
                        // serial_de_9051; it receives the same status, modifier and date.
                        MyString01 = "Update reg9051 set statu_9051 = ?, modifi_por_9051 = ?, fecha_mod_9051 = ?"
                        + " where compania_9051 = ? and  serial_9051 = ?";

                        myCommand01.CommandText = MyString01;
                        myCommand01.Parameters.Clear();
                        Agrega_Parametro(myCommand01, ii_Decision);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.responsable_9051);
                        Agrega_Parametro(myCommand01, aa_hoy.ToString("yyyy-MM-dd HH:mm:ss"));
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, aa_Ereg9051.serial_de_9051);
                        try
                        {
                            nRecords01 = myCommand01.ExecuteNonQuery();
                        }
                        catch (System.Exception obje)
                        {

                            try
                            {
                                transaction.Rollback();
                            }
                            catch (System.Exception er)
                            {

                            }

                            return "No Pudo Activar Esta Transacccio, P";
                        }

                        // Rejection concept row, in the same six-value column order as in
                        // SuDecision_9051_AR.
                        if (ii_Decision == "R")
                        {
                            MyString01 = "insert reg9051c values (?,?,?,?,?,?)";

                            myCommand01.CommandText = MyString01;
                            myCommand01.Parameters.Clear();
                            Agrega_Parametro(myCommand01, MyCompania);
                            Agrega_Parametro(myCommand01, ii_responsable);
                            Agrega_Parametro(myCommand01, ii_sec_trans);
                            Agrega_Parametro(myCommand01, ii_doc_trans);
                            Agrega_Parametro(myCommand01, ii_TipoConcepto_new);
                            Agrega_Parametro(myCommand01, ii_Concepto_new);
                            try
                            {
                                nRecords01 = myCommand01.ExecuteNonQuery();
                            }
                            catch (System.Exception obje)
                            {

                                try
                                {
                                    transaction.Rollback();
                                }
                                catch (System.Exception er)
                                {

                                }

                                return "No Pudo Grabar El Concelto de Rechazo 9051c";
                            }
                        }

                        // Commit only after both updates and any concept insert have succeeded.
                        transaction.Commit();

                        return "";
                    }
                    catch (System.Exception x)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (System.Exception er)
                        {

                        }

                    }
                }
            }
            catch (System.Exception z)
            {
            }

            return "Tiene Problema Al Grabar Esta Transaccion, Trate De Nuevo";
        }


        /// <summary>
        /// Reads one record by company, responsable, sequence and document and returns it with
        /// extra fields from left joins. The joins add bb, the row whose serial_de_9051 equals this
        /// record's serial_9051, plus that row's responsable name from reg9001d and the concept
        /// description from reg0607; isnull turns a missing name or description into "". An
        /// unfilled E_reg9051 is returned when no row matches or anything throws.
        /// </summary>
        public E_reg9051 Lee_trans_9051_D(string ii_responsable, string ii_sec_trans, string ii_doc_trans)
        {


            E_reg9051 Ereg9051 = new E_reg9051();


            // Normalised the same way as in the decision methods, so values compared by the query
            // have the same case and spacing.
            ii_responsable = ii_responsable.ToString().ToUpper().Trim();
            ii_sec_trans = ii_sec_trans.ToString().ToUpper().Trim();
            ii_doc_trans = ii_doc_trans.ToString().ToUpper().Trim();


            DataTable dtResult01 = new DataTable("DT01");
            using (OleDbConnection myConnection01 = new OleDbConnection(MyConnectionString_01))
            {
                try
                {
                    myConnection01.Open();
                    string myString01 = " select "
          + " aa.responsable_9051 as aa_responsable_9051,  "
          + " aa.sec_tra_9051 as aa_sec_tra_9051,  "
          + " aa.doc_tra_9051 as aa_doc_tra_9051,  "
          + " aa.fecha_9051 as aa_fecha_9051,  "
          + " aa.tipo_doc_9051 as aa_tipo_doc_9051,  "
          + " aa.viene_de_9051 as aa_viene_de_9051,  "
          + " aa.serial_9051 as aa_serial_9051,  "
          + " aa.serial_de_9051 as aa_serial_de_9051,  "
          
          + " aa.tipo_concepto_9051 as aa_tipo_concepto_9051,  "
          + " aa.concepto_9051 as aa_concepto_9051,  "
          + " aa.conciliado_9051 as aa_conciliado_9051,  "
          + " aa.auditado_9051 as aa_auditado_9051,  "
          + " aa.statu_9051 as aa_statu_9051,  "
          + " aa.autorizado_9051 as aa_autorizado_9051,  "
          + " aa.rechazado_9051 as aa_rechazado_9051,  "
          + " aa.reversado_9051 as aa_reversado_9051,  "
          + " aa.d_o_c_9051 as aa_d_o_c_9051,  "
          + " aa.tipo_trans_9051 as aa_tipo_trans_9051,  "
          + " aa.valor_deb_9051 as aa_valor_deb_9051,  "
          + " aa.valor_cre_9051 as aa_valor_cre_9051,  "
          + " bb.responsable_9051 as bb_responsable_9051,  "
          + " isnull(dd.nombre_9001d, '') as dd_nombre_9001d,  "
          + " isnull(descr_0607, '') as descr_0607_P  "
          + " from reg9051 aa  "
          + " left outer join reg9051 bb on  "
          + " bb.compania_9051 = aa.compania_9051 and  "
          + " bb.serial_de_9051 = aa.serial_9051  "
                    //==========================================


          + " left outer join reg9001d dd on  "
          + " dd.compania_9001d = bb.compania_9051 and  "
          + " dd.responsable_9001d = bb.responsable_9051  "
          + " left outer join reg0607 on  "
          + " compania_0607 = aa.compania_9051 and  "
          + " tipo_concepto_0607 = aa.tipo_concepto_9051  "                    
                    //==========================================
          + " where aa.compania_9051 = ? and  "
          + " aa.responsable_9051 = ? and  "
          + " aa.sec_tra_9051 = ? and  "
          + " aa.doc_tra_9051 = ?";

                    
                    OleDbCommand myCommand01 = myConnection01.CreateCommand();
                    // CommandTimeout is in seconds: 108000 seconds is 30 hours before the query is
                    // abandoned.
                    myCommand01.CommandTimeout = 108000;
                    myCommand01.CommandText = myString01;
                    Agrega_Parametro(myCommand01, MyCompania);
                    Agrega_Parametro(myCommand01, ii_responsable);
                    Agrega_Parametro(myCommand01, ii_sec_trans);
                    Agrega_Parametro(myCommand01, ii_doc_trans);
                    OleDbDataAdapter MyOleDB = new OleDbDataAdapter();
                    MyOleDB.SelectCommand = myCommand01;
                    MyOleDB.Fill(dtResult01);

                    long nr01 = dtResult01.Rows.Count;
                    // No match returns the freshly created, unfilled instance.
                    if (nr01 <= 0) return Ereg9051;

                    // When several bb rows link back to the record, the join yields one row per
                    // link. Each pass replaces Ereg9051, so the last row returned is the one kept.
                    for (int ii = 0; ii < nr01; ii++)
                    {

                        Ereg9051 = new E_reg9051();
                        Ereg9051.responsable_9051 = dtResult01.Rows[ii]["aa_responsable_9051"].ToString().ToUpper().Trim();
                        Ereg9051.sec_tra_9051 = dtResult01.Rows[ii]["aa_sec_tra_9051"].ToString().ToUpper().Trim();
                        Ereg9051.doc_tra_9051 = dtResult01.Rows[ii]["aa_doc_tra_9051"].ToString().ToUpper().Trim();
                        // Direct cast: a NULL fecha_9051 (DBNull) throws InvalidCastException, and
                        // the catch then returns the instance of the current pass with only the
                        // fields set before this line.
                        Ereg9051.fecha_9051 = (DateTime)dtResult01.Rows[ii]["aa_fecha_9051"];
                        Ereg9051.tipo_doc_9051 = dtResult01.Rows[ii]["aa_tipo_doc_9051"].ToString().ToUpper().Trim();
                        Ereg9051.viene_de_9051 = dtResult01.Rows[ii]["aa_viene_de_9051"].ToString().ToUpper().Trim();

                        Ereg9051.serial_9051 = dtResult01.Rows[ii]["aa_serial_9051"].ToString().ToUpper().Trim();
                        Ereg9051.serial_de_9051 = dtResult01.Rows[ii]["aa_serial_de_9051"].ToString().ToUpper().Trim();
                        
                        
                        
                        Ereg9051.tipo_concepto_9051 = dtResult01.Rows[ii]["aa_tipo_concepto_9051"].ToString().ToUpper().Trim();
                        Ereg9051.concepto_9051 = dtResult01.Rows[ii]["aa_concepto_9051"].ToString().ToUpper().Trim();
                        Ereg9051.conciliado_9051 = dtResult01.Rows[ii]["aa_conciliado_9051"].ToString().ToUpper().Trim();
                        Ereg9051.auditado_9051 = dtResult01.Rows[ii]["aa_auditado_9051"].ToString().ToUpper().Trim();
                        Ereg9051.statu_9051 = dtResult01.Rows[ii]["aa_statu_9051"].ToString().ToUpper().Trim();
                        Ereg9051.autorizado_9051 = dtResult01.Rows[ii]["aa_autorizado_9051"].ToString().ToUpper().Trim();
                        Ereg9051.rechazado_9051 = dtResult01.Rows[ii]["aa_rechazado_9051"].ToString().ToUpper().Trim();
                        Ereg9051.reversado_9051 = dtResult01.Rows[ii]["aa_reversado_9051"].ToString().ToUpper().Trim();
                        Ereg9051.d_o_c_9051 = dtResult01.Rows[ii]["aa_d_o_c_9051"].ToString().ToUpper().Trim();
                        Ereg9051.tipo_trans_9051 = dtResult01.Rows[ii]["aa_tipo_trans_9051"].ToString().ToUpper().Trim();

                        // Decimal casts need the columns to arrive as decimal values; a NULL or
                        // another numeric type takes the same exception path.
                        Ereg9051.valor_deb_9051 = (decimal)dtResult01.Rows[ii]["aa_valor_deb_9051"];
                        Ereg9051.valor_cre_9051 = (decimal)dtResult01.Rows[ii]["aa_valor_cre_9051"];

                        
                        // From the left joins: bb_responsable_9051 is DBNull when no row links
                        // back, and DBNull's text is "", so responsable_entre and nombre_entre are
                        // then empty.
                        Ereg9051.responsable_entre = dtResult01.Rows[ii]["bb_responsable_9051"].ToString().ToUpper().Trim();
                        Ereg9051.nombre_entre = dtResult01.Rows[ii]["dd_nombre_9001d"].ToString().ToUpper().Trim();
                        Ereg9051.descr_0607 = dtResult01.Rows[ii]["descr_0607_P"].ToString().ToUpper().Trim();
                    }

                    return Ereg9051;
                }
                catch (System.Exception xxx) { return Ereg9051; }
            }                                  
        }


        /// <summary>
        /// Public string field with a fixed default station code; any holder of the instance can
        /// reassign it.
        /// </summary>
        public string My_Estacion = "8099";






        /************** PASARELAS *******************/
       

        public string[] ATD_Resp_Est =  new string[] {"IT","IM"};

        private string aa_MyDB = "odb";




        /// <summary>
        /// Read from aa_AppSettings by key when the instance is built. Every connection opened in
        /// this part of the class uses MyConnectionString_01.
        /// </summary>
        public string MyConnectionString_01 = aa_AppSettings["MyConnectionString_01"];

        public string MyConnectionString_02 = aa_AppSettings["MyConnectionString_02"];

        /// <summary>
        /// Empty by default; unlike the neighbouring connection strings, it is not filled from
        /// settings.
        /// </summary>
        public string MyConnectionString_01_OtroConsorcio = "";
        
        public string MyConnectionString_NL_SP = aa_AppSettings["MyConnectionString_NL_SP"];







        /// <summary>
        /// Shared settings. SLock and SDeadLock are passed, together with an error message, to
        /// busca_combinacion_string_and by Lee_Est_PIT to decide whether a failed read is retried.
        /// </summary>
        public int aa_Trata_Max = 5;
        public string SLock = "Transaction";
        public string SDeadLock = "DeadLock";
        public string STimeOut = "TimeOut";
        public string SExpire = "Expire";

        /// <summary>
        /// Plain integer timeout defaults; their unit depends on where callers apply them.
        /// </summary>
        public int MyTimeOut_Defect = 15;

        public int MyTimeOut_Entre_AgentePasarela = 20;






        /************** PASARELAS *******************/






        /*****************************************************************/

        public List<ty_EResponsableImagen> Lee_ImagenResponsable(string ii_MySQL)
        {
            // Runs the caller's SQL text as is and maps each row to a ty_EResponsableImagen, so
            // the query must return responsable_9001i and foto_9001i columns. It returns null both
            // when no row comes back and when anything throws, so the result alone does not tell
            // absence from failure.
            DataTable dtResult01 = new DataTable(Lee_DTName("DT01"));
            List<ty_EResponsableImagen> my_responsable = new List<ty_EResponsableImagen>();
            try
            {
                ty_EResponsableImagen my_imagen;

                using (OleDbConnection myConnection01 = new OleDbConnection(MyConnectionString_01))
                {

                    myConnection01.Open();

                    OleDbCommand myCommand01 = myConnection01.CreateCommand();
                    myCommand01.CommandText = ii_MySQL;
                    OleDbDataAdapter MyOleDB = new OleDbDataAdapter();
                    MyOleDB.SelectCommand = myCommand01;
                    MyOleDB.Fill(dtResult01);

                    long nr01 = dtResult01.Rows.Count;
                    if (nr01 <= 0)
                    {

                        return null;
                    }

                    for (int ii = 0; ii < nr01; ii++)
                    {

                       
                        my_imagen = new ty_EResponsableImagen();
                        my_imagen.responsable_9001i = dtResult01.Rows[ii]["responsable_9001i"].ToString().Trim();
                        // A NULL photo column becomes a null byte array instead of failing the
                        // cast; a non-binary value would throw and give null for the whole list.
                        my_imagen.foto_9001i = dtResult01.Rows[ii]["foto_9001i"] == System.DBNull.Value ? null : (byte[])dtResult01.Rows[ii]["foto_9001i"];

                        my_responsable.Add(my_imagen);
                    }

                    return my_responsable;

                }
            }
            catch (System.Exception z)
            {

                return null;
            }
        }


        public string Inserta_ImagenResponsable(ty_EResponsableImagen ii_Eresponsable, string ii_usuario, string ii_mode)
        {
            string My_Sp = "I9001i";
            // Single quotes are doubled before the values are placed inside the SQL literals, so
            // AB'C becomes 'AB''C'; a null company or responsable becomes ''.
            string MyStr01 = "select * from reg9001i where compania_9001i = '"
                        + (MyCompania ?? "").Replace("'", "''") + "' and responsable_9001i = '"
                        + (ii_Eresponsable.responsable_9001i ?? "").Replace("'", "''") + "'";

            List<ty_EResponsableImagen> aa_EResponsableImagen = Lee_ImagenResponsable(MyStr01);
            // null from Lee_ImagenResponsable (no row, or a read failure) selects mode a and the
            // I9001i procedure; any returned list selects mode m and U9001i.
            if (aa_EResponsableImagen == null)
            {
                ii_mode = "a";

            }
            else
            {
                ii_mode = "m";
            }

            string MyStr = "";
            long result = 0;
            string MyString01 = "";
            if (ii_mode == "a")
            {
                My_Sp = "I9001i";
            }
            else
            {
                My_Sp = "U9001i";
            }

            try
            {
                using (OleDbConnection my_connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    my_connection01.Open();
                    OleDbTransaction transaction = my_connection01.BeginTransaction();
                    //******************************************
                    OleDbCommand myCommand01 = my_connection01.CreateCommand();
                    myCommand01.Transaction = transaction;
                    try
                    {

                        // Three positional markers: company, responsable and the image parameter,
                        // in that order.
                        MyString01 = "EXEC " + My_Sp + " ?,? ,?";


                        result = 0;
                        myCommand01.CommandText = MyString01;
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, ii_Eresponsable.responsable_9001i);

                        // Binary parameter sized to the image length. With no image, DBNull is
                        // sent with size 1, because the third marker still needs a parameter.
                        if (ii_Eresponsable.foto_9001i != null)
                        {
                            OleDbParameter p = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, ii_Eresponsable.foto_9001i.Length);
                            p.Value = ii_Eresponsable.foto_9001i;
                            myCommand01.Parameters.Add(p);
                        }
                        else
                        {
                            OleDbParameter p = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, 1);
                            p.Value = DBNull.Value;
                            myCommand01.Parameters.Add(p);
                        }

                        try
                        {
                            result = myCommand01.ExecuteNonQuery();
                        }
                        catch (System.Exception errOra01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (System.Exception ex02) { }


                            // Returns the procedure's error text after rollback, passed through
                            // Borra_Char_Esp, instead of a fixed message.
                            MyStr = new Lib_BELRELOR().Borra_Char_Esp(errOra01.Message);
                            return MyStr;
                        }

                        transaction.Commit();
                        return "";

                    }
                    catch (System.Exception er1)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (System.Exception ex2) { }
                    }
                }
            }
            catch (System.Exception zz1)
            {

                // Covers failures to open the connection or begin the transaction, reported the
                // same way.
                MyStr = new Lib_BELRELOR().Borra_Char_Esp(zz1.Message);
                return MyStr;
            }

            // Reached when the inner catch swallowed a failure after rollback.
            MyStr = "@01#MSG#No Actualizo la imagen de responsable" + "%";
            return MyStr;


        }

        //==================================================================================
        public bool Lee_Consorcio_Estacion(string ii_estacion, ref string rr_consorcio)
        {
            // Runs LConsorcio_Est with company and station and copies consorcio_9003 of the first
            // row into rr_consorcio, then returns true. No rows, a failed call or a missing column
            // return false and leave rr_consorcio as the caller passed it.
            string MyStr01 = "";
            DataTable dtResult01 = new DataTable(Lee_DTName("DT01"));

            long nr = 0;
            MyStr01 = "LConsorcio_Est ?,?";
            try
            {
                using (OleDbConnection myConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection01.Open();
                        OleDbCommand myCommand01 = myConnection01.CreateCommand();
                        myCommand01.CommandText = MyStr01;
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, ii_estacion);
                        OleDbDataAdapter MyOleDB = new OleDbDataAdapter();
                        MyOleDB.SelectCommand = myCommand01;
                        MyOleDB.Fill(dtResult01);


                        nr = dtResult01.Rows.Count;
                        if (nr <= 0) return false;


                    }
                    catch (System.Exception ex)
                    {
                        return false;
                    }
                }

                try
                {
                    // Read after the connection's using block has ended; the DataTable keeps its
                    // rows after the connection is disposed.
                    rr_consorcio = dtResult01.Rows[0]["consorcio_9003"].ToString().Trim();
                }
                catch (System.Exception wwss) { return false; }
            }
            catch (System.Exception ex02)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Reads a station's ticket sequence settings and its group through LEstPIT and returns
        /// them in ref strings. All outputs are cleared first, so they are empty whenever false
        /// comes back before any is assigned. A failed read is retried only while
        /// busca_combinacion_string_and accepts the error message together with SLock and
        /// SDeadLock; any other error returns false at once.
        /// </summary>
        public bool Lee_Est_PIT(string ii_estacion, ref string rr_sec_hacer_tick,  ref string rr_sec_comirifero,
            ref string rr_sec_pago_tick, ref string rr_sec_depo_ticket,
            ref string rr_grupo_c_numero)
        {


            rr_sec_hacer_tick = "";
            rr_sec_comirifero = "";
            rr_sec_pago_tick = "";
            rr_sec_depo_ticket = "";
            rr_grupo_c_numero = "";
                              

            DataTable dtResult01 = new DataTable(Lee_DTName("DT01"));

            long nr = 0;
            ii_estacion = ii_estacion.ToString().Trim();

           
            string MyStr01 = "LEstPIT ?,?";

            try
            {
                using (OleDbConnection myConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    myConnection01.Open();
                    OleDbCommand myCommand01 = myConnection01.CreateCommand();
                    myCommand01.CommandText = MyStr01;
                    Agrega_Parametro(myCommand01, MyCompania);
                    Agrega_Parametro(myCommand01, ii_estacion);
                    OleDbDataAdapter MyOleDB = new OleDbDataAdapter();
                    MyOleDB.SelectCommand = myCommand01;

                    bool MyOk01 = false;
                    int MyIntentos01 = 0;
                    do
                    {
                        try
                        {
                            MyOleDB.Fill(dtResult01);
                            MyOk01 = true;
                        }
                        catch (System.Exception errOra01)
                        {

                            string MyDato01 = errOra01.Message;
                            string[] MyVector01 = new string[] { MyDato01, SLock, SDeadLock };
                            // Traced: MyIntentos01 runs from 0 upward, and a failure seen with it
                            // at 51 returns false. The fill is therefore tried at most 52 times,
                            // with no pause between tries.
                            if (MyIntentos01 > 50) return false;
                                                        
                             if (!new Lib_BELRELOR().busca_combinacion_string_and(MyVector01)) return false;
                            MyIntentos01++;
                        }
                    } while (MyOk01 == false);

                    nr = dtResult01.Rows.Count;
                    // Only row 0 is read below; further rows are ignored.
                    if (nr <= 0) return false;

                    int ii = 0;

                    /***********************************************/

                    rr_sec_hacer_tick = dtResult01.Rows[ii]["sec_hacer_tick_9005"].ToString().Trim();
                    rr_sec_comirifero = dtResult01.Rows[ii]["sec_comirifero_9005"].ToString().Trim();
                    rr_sec_pago_tick = dtResult01.Rows[ii]["sec_pago_tick_9005"].ToString().Trim();
                    rr_sec_depo_ticket = dtResult01.Rows[ii]["sec_depo_ticket_9005"].ToString().Trim();                                       
                     
                    // grupo_c_numero_9003 comes from the same result row as the 9005 sequence
                    // columns.
                    rr_grupo_c_numero = dtResult01.Rows[ii]["grupo_c_numero_9003"].ToString().Trim();


                    return true;
                }

            }
            catch (System.Exception ex02)
            {
            }

            // Reached when an exception escapes, for example on open or on a missing column. Any
            // ref outputs assigned before the throw keep their new values.
            return false;

        }

        //============================================
        public decimal lee_total_ticket_vendidoAntyGagoDesp(string ii_Estacion, DateTime ii_Fecha_Corte)
        {
            // Calls LTotalGanadorVentaAnt_GanoDesp with company, station and cut date, and returns
            // the first column of the first row as a decimal. No rows, text that decimal.Parse
            // rejects (DBNull gives empty text) and any database failure all give 0, so zero does
            // not separate an empty total from an error.
            decimal rr_total;
            rr_total = 0;
            string oraS01 = " LTotalGanadorVentaAnt_GanoDesp ?,?,?";

            DataTable dtResult01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection myConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection01.Open();
                        OleDbCommand myCommand01 = myConnection01.CreateCommand();
                        myCommand01.CommandText = oraS01;
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, ii_Estacion);
                        // The cut date is sent as text in the form yyyy/MM/dd HH:mm:ss, so the
                        // server side interprets that text.
                        Agrega_Parametro(myCommand01, ii_Fecha_Corte.ToString("yyyy/MM/dd HH:mm:ss"));
                        OleDbDataAdapter MyOleDB = new OleDbDataAdapter();
                        MyOleDB.SelectCommand = myCommand01;

                        //***********************************************************


                        MyOleDB.Fill(dtResult01);

                        long nr01 = dtResult01.Rows.Count;
                        if (nr01 <= 0) return decimal.Zero;


                        try
                        {
                            // decimal.Parse follows the current culture: with '.' as decimal
                            // separator, "1500.25" gives 1500.25, while a culture using ',' could
                            // read the same text differently.
                            rr_total = decimal.Parse(dtResult01.Rows[0][0].ToString().Trim());
                        }
                        catch (System.Exception are)
                        {
                            rr_total = 0;
                        }

                    }
                    catch (System.Exception qq)
                    {
                        rr_total = 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                rr_total = 0;
            }

            return rr_total;
        }

        /********* PASARELASSSSSS ****************/

        public string lee_ProveedorPaqueticosPagoContrato(DateTime ii_Fecha, ty_EEntrada ii_EEntrada,
           List<ty_EProveedor> ii_LEProveedor, E_Conf ii_EConf_PS, List<ty_EProveedor> ii_LProveedor_PS, E_reg9500a[] ii_reg9500a_PS,
           E_Token ii_EToken_PS)
        {
            // Builds the package-list reply for a provider and contract. ii_EEntrada.Data must
            // hold exactly provider|contract. The provider must be found in ii_LEProveedor, the
            // station must be active for the first letter of the provider's tipo_doc_9224a, and
            // the provider's consult command must match one of the two configured commands.
            // Packages from the MIDAS or UTD service class are mapped to E_reg9224q rows and
            // serialized by Pasa_Paqueticos into @00#LPPQ#...%; every failure returns
            // @01#LPPQ#...%.
            Lib_BELRELOR aa_lib_BELRELOR = new Lib_BELRELOR();

            DateTime xEntTxn_MyTime = ii_Fecha;
            string really_now = xEntTxn_MyTime.ToString("yyyy/MM/dd HH:mm:ss");
            // *************************************
            string MyExtra = ii_EEntrada.Usuario;
            // *************************************

            string MyStr = "";
           

            string ii_Estacion = ii_EEntrada.Estacion;            

            string Entrada01 = ii_EEntrada.Data.ToString().Trim();
            
            // Example: "P7|ABC" splits into two parts and passes; "P7" or "P7|ABC|X" give one or
            // three parts and return the incomplete-frame message. Both parts are then uppercased
            // and trimmed.
            string[] Vector01 = Entrada01.Split('|');
            int index01 = Vector01.Length;
            if (index01 != 2)
            {
                MyStr = "@01#LPPQ#La Trama No Esta Completa%";
                return MyStr;
            }

            string ii_proveedor = Vector01[0].ToString().ToUpper().Trim();
            string ii_contrato = Vector01[1].ToString().ToUpper().Trim();
                        
            // A null result from the lookup means the provider code is not in the supplied list;
            // the code is appended to the message.
            ty_EProveedor my_proveedor = Busca_EProveedor_Ori(ii_LEProveedor, ii_proveedor);
            if (my_proveedor == null)
            {
                MyStr = "@01#LPPQ#Este Proveedor No Esta Disponible" + ii_proveedor + "%";
                return MyStr;
            }

            string MyTipoDoc01 = my_proveedor.tipo_doc_9224a.Trim();
            // Only the first character of the document type reaches Lee_Estacion_Work; an empty
            // tipo_doc_9224a is passed as "".
            if (MyTipoDoc01.Length > 0) MyTipoDoc01 = MyTipoDoc01.Substring(0, 1);
            ty_EEstacion my_estacion = Lee_Estacion_Work(ii_Estacion, MyTipoDoc01);
            if (my_estacion == null)
            {
                MyStr = "@01#LPPQ#Esta Estacion Esta Inactiva%";
                return MyStr;
            }

            try
            {
                
                string MyStr01 = "";

                PagoServicio_MIDAS paga_MIDAS = new PagoServicio_MIDAS();
                PagoServicio_UTD paga_UTD = new PagoServicio_UTD();
                
                string MyStrMsg99 = "";
                // The provider must use one of the two package-consult commands held in
                // ii_EConf_PS; any other command gives the not-found reply before a service is
                // called.
                if (my_proveedor.cmd_paquetico_consulta_9224a != ii_EConf_PS.cmd_PaqueticoConsulta_MIDAS
                 && my_proveedor.cmd_paquetico_consulta_9224a != ii_EConf_PS.cmd_PaqueticoConsulta_UTD)
                {
                    MyStr = "@01#LPPQ#No Encontro Paqueticos%";
                    return MyStr;
                }


                //***********************************************
                MyStrMsg99 = "";
                E_Paqueticos my_paquetico = new E_Paqueticos();
                // prov_servicio_9224a selects the service: MIDAS gets the token, UTD needs a
                // non-empty contract. If neither applies, my_paquetico stays the new instance;
                // should its paquetes be null, the foreach throws and the catch returns the
                // exception text as an @01 reply.
                if (my_proveedor.prov_servicio_9224a == "MIDAS") my_paquetico = paga_MIDAS.Lee_Paqueticos(ii_EToken_PS, my_proveedor,
                    ii_EConf_PS, ref MyStrMsg99);

                // The contract is assigned on the provider object returned by the lookup, and
                // after the MIDAS call, so only the UTD path reads it here.
                my_proveedor.contrato_fijo_9224a = ii_contrato;
                if (my_proveedor.prov_servicio_9224a == "UTD"
                  && my_proveedor.contrato_fijo_9224a != "") my_paquetico = paga_UTD.Lee_Paqueticos_Gen(my_proveedor,
                    ii_EConf_PS, ref MyStrMsg99);
                //***********************************************

                List<E_reg9224q> My_LReg9224q = new List<E_reg9224q>();
                E_reg9224q MyReg9224q = new E_reg9224q();

                foreach (var p in my_paquetico.paquetes)
                {
                    // Each package becomes its own row with status A, currency RD, an empty
                    // creator and a 1900-01-01 creation date; the price text goes through
                    // val_qui_D.
                    MyReg9224q = new E_reg9224q();
                    MyReg9224q.compania_9224q = MyCompania;
                    MyReg9224q.proveedor_9224q = my_proveedor.proveedor_9224a;
                    MyReg9224q.paquetico_9224q = p.id;
                    MyReg9224q.descr_9224q = p.nombre;
                    MyReg9224q.statu_9224q = "A";
                    MyReg9224q.valor_9224q = aa_lib_BELRELOR.val_qui_D(p.precio);
                    MyReg9224q.moneda_9224q = "RD";
                    MyReg9224q.creado_por_9224q = "";
                    MyReg9224q.fecha_cre_9224q = new DateTime(1900,1,1);

                    My_LReg9224q.Add(MyReg9224q);
                }

                MyStr01 = Pasa_Paqueticos(My_LReg9224q);
                // Pasa_Paqueticos returning "" is answered with the same not-found reply as an
                // unsupported command.
                if (MyStr01 == "")
                {
                    MyStr = "@01#LPPQ#No Encontro Paqueticos%";
                    return MyStr;
                }
                 

                // Success frame: @00, the LPPQ code, the serialized packages, and the closing %.
                MyStr = "@00#LPPQ#" + MyStr01 + "%";
                return MyStr;
            }
            catch (System.Exception wv) { 

                  MyStr = wv.Message;
                  aa_lib_BELRELOR.Borra_Char(MyStr, "#");
                  aa_lib_BELRELOR.Borra_Char(MyStr, "%");


                  // Any exception text is trimmed and framed as an @01#LPPQ# reply ending in %.
                  MyStr = "@01#LPPQ#" + MyStr.Trim() + "%";
                  return MyStr;
            }
        }
                
        //=======================================================
        public bool Lee_ticket_VendidoAnteAltF(string ii_Estacion,
            string ii_Secuencia, string ii_Documento)
        {

            // Returns true when L9010a_VAAF, called with company, station, sequence and document
            // in that order, yields at least one row; no rows and any exception both give false.
            DataTable dtResult01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection myConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection01.Open();


                        string MyStr = "exec L9010a_VAAF ?,?,?,?";

                        OleDbCommand myCommand01 = myConnection01.CreateCommand();
                        myCommand01.CommandText = MyStr;
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, ii_Estacion);
                        Agrega_Parametro(myCommand01, ii_Secuencia);
                        Agrega_Parametro(myCommand01, ii_Documento);
                        OleDbDataAdapter MyOleDB = new OleDbDataAdapter();
                        MyOleDB.SelectCommand = myCommand01;
                        MyOleDB.Fill(dtResult01);


                        long nRecords = dtResult01.Rows.Count;
                        if (nRecords <= 0) return false;

                        return true;

                    }
                    catch (System.Exception ex)
                    {
                    }

                }
            }
            catch (System.Exception ex02)
            {
            }

            return false;
        }


        //***********************************

        public bool Inseta_Billete_9224s(string ii_Usuario, string ii_Tipo, NL_Est_LN.TicketAllocateXML ii_TicketAllocateXML)
        {
            // Stores a ticket allocation in one transaction: one reg9224s header row with the
            // allocation's raffle fields, the type, the user and the local time, then one
            // reg9224sa row per allocation number. Returns true after commit. If anything throws,
            // the transaction is rolled back and false is returned, so on failure neither the
            // header nor any number remains.
            bool BRes01 = false;
            long nRecords = 0;
            string MyStr = "";

            try
            {
                using (OleDbConnection my_connection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        my_connection01.Open();
                        OleDbTransaction transaction = my_connection01.BeginTransaction();
                        //******************************************
                        OleDbCommand myCommand01 = my_connection01.CreateCommand();
                        myCommand01.Transaction = transaction;

                        // Twelve markers, filled by the twelve parameters below in table column
                        // order, since no column list is given.
                        MyStr = " insert reg9224s values (?,?,?,?,?,?,?,?,?,?,?,?)";

                        nRecords = 0;
                        BRes01 = false;

                        myCommand01.CommandText = MyStr;
                        Agrega_Parametro(myCommand01, MyCompania);
                        Agrega_Parametro(myCommand01, ii_Tipo);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.RaffleId);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.RaffleDate);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.RaffleName);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.FractionPrice);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.TicketPrice);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.StopSales);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.CreateDate);
                        Agrega_Parametro(myCommand01, ii_TicketAllocateXML.Allocation);
                        Agrega_Parametro(myCommand01, ii_Usuario);
                        // Creation stamp from the local clock of the machine running this code,
                        // formatted yyyy/MM/dd HH:mm:ss.
                        Agrega_Parametro(myCommand01, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
                        try
                        {
                            nRecords = myCommand01.ExecuteNonQuery();
                            // Detail rows are written only when the header insert reports affected
                            // rows; with zero, the loop is skipped and the transaction is still
                            // committed with true returned.
                            if (nRecords > 0)
                            {
                                foreach (var nn in ii_TicketAllocateXML.TicketAllocationNumbers)
                                {
                                    // Seven values per number; the last three columns are fixed in
                                    // the SQL text as '', '' and 1900-01-01. Parameters are
                                    // cleared on each pass, otherwise the header's twelve values
                                    // would stay bound ahead of these.
                                    MyStr = " insert reg9224sa values (?,?,?,?,?,?,?,'','','1900-01-01')";

                                    nRecords = 0;
                                    BRes01 = false;

                                    myCommand01.CommandText = MyStr;
                                    myCommand01.Parameters.Clear();
                                    Agrega_Parametro(myCommand01, MyCompania);
                                    Agrega_Parametro(myCommand01, ii_Tipo);
                                    Agrega_Parametro(myCommand01, nn.TicketNumber);
                                    Agrega_Parametro(myCommand01, nn.FractionFrom);
                                    Agrega_Parametro(myCommand01, nn.FractionTo);
                                    Agrega_Parametro(myCommand01, nn.ControlNumber);
                                    Agrega_Parametro(myCommand01, nn.IdNumber);
                                    nRecords = myCommand01.ExecuteNonQuery();

                                }
                            }

                            // Commit only after the header and every number insert have succeeded;
                            // a throw in the loop skips it and goes to the rollback.
                            transaction.Commit();
                            return true;
                        }
                        catch (System.Exception errOra01)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (System.Exception ex02) { }

                        }

                        /******************************/

                    }
                    catch (System.Exception ex)
                    {
                      
                    }

                }
            }
            catch (System.Exception ex02)
            {
              
            }

            return false;
        }

        /// <summary>
        /// Returns the first entry whose tipo_9224s equals the uppercased, trimmed ii_Tipo; the
        /// match is exact, so entries stored in lowercase never match. When nothing matches, or
        /// when ii_Tipo or the list is null and the exception is caught, a new empty E_Reg9224s is
        /// returned, so the result is never null.
        /// </summary>
        public NL_Est_LN.E_Reg9224s Busca_EReg9224s(string ii_Tipo, List<NL_Est_LN.E_Reg9224s> ii_LEReg9224s)
        {
            try
            {
                ii_Tipo = ii_Tipo.ToString().ToUpper().Trim();
                foreach (NL_Est_LN.E_Reg9224s pp in ii_LEReg9224s)
                {
                    if (pp.tipo_9224s == ii_Tipo) return pp;
                }
            }
            catch (System.Exception wss) { }

            return new NL_Est_LN.E_Reg9224s();


        }
        /****************************************************/


     

        public string[] aa_AExtra_Z = new string[] {"ARIES", "TAURO", "GEMINIS", "CANCER",
    "LEO", "VIRGO", "LIBRA", "ESCORPIO", "SAGITARIO", "CAPRICORNIO", "ACUARIO", "PISCIS"};
        /// <summary>
        /// Twelve animal names in a fixed order, the same length as the twelve sign names in
        /// aa_AExtra_Z.
        /// </summary>
        public string[] aa_AExtra_M = new string[] {"GATO", "TORTUGA", "PERRO", "CERDO",
    "COTORRA", "PEZ", "CABALLO", "VACA", "CONEJO", "GALLINA", "PATO", "AVE"};


    }


}
