/*
 * Records cash movements and reads the data they depend on: client and station entries, transfers
 * between responsables, ticket detail, and responsable records. The two writers,
 * Inserta_Transaccion_Cliente and Grabar_9051, first validate inputs and read the last used
 * sequence numbers outside any transaction. They then open one connection and transaction, insert
 * each document under the next free twelve-digit code, retry when the database reports a
 * duplicate, save the number actually used, and commit only after every step succeeds. Every
 * stored procedure call is built by Prepara_Cmd_Proc on one shared command, so all steps stay
 * inside the same transaction. The readers catch database errors and return null, an empty value
 * or false.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Security.Policy;


namespace TELVADEX
{
    public partial class CNL_DB
    {

        public string Inserta_Transaccion_Cliente(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, string ii_Secuencia,
                                                  string ii_cliente, String ii_Serial, string ii_valor, string ii_DoC, string ii_concepto, bool ii_incrementa)
        {

            // A General. Para Todo Documento
            // B Relacionado Con Cliente. Si el Documento tiene Cliente


            Lib_BELRELOR oLib_BELRELOR = new Lib_BELRELOR();

            // The entry date and the closing date parameter both come from the caller's ii_Fecha,
            // not from the server clock.
            DateTime MyHoy = ii_Fecha;

            // LLena_EVGlobales supplies the error-message markers and the company that the client
            // part below uses.
            E_VGlobales MyEVGlobales = LLena_EVGlobales();

            bool l_Traoazada = false;
            bool Exitoso = false;

            string MyUsuario = ii_EEntrada.Usuario;
            string MyEstacion = ii_EEntrada.Estacion;

            string MyMsj = "";


            long MyVr_Long = 0;
            string MySql = "";

            // Esta Trans Del Cliente
            string MyCliente = ii_cliente;

            string MySerial = ii_Serial;
            // MyFecha and MyHoy hold the same value, so both date slots in each insert get the
            // same timestamp.
            DateTime MyFecha = ii_Fecha;

            string MyDoC = ii_DoC;

            string sVr_Monto = ii_valor;
            string sVr_Concepto = ii_concepto;
            // Underscores become spaces, then the serial is put in front. For example, serial "A1"
            // with concept "PAGO_CAJA" gives "@A1 PAGO CAJA".
            sVr_Concepto = sVr_Concepto.Replace('_', ' ');


            // The serial prefix is stored with the station entry. The client movement below gets
            // the bare serial instead of this text.
            sVr_Concepto = "@" + MySerial + " " + sVr_Concepto;



            string MyVrDeb = "0";
            string MyVrCre = "0";

            // Only "D" puts the amount in the debit column. Any other value, including lowercase
            // "d", puts it in the credit column, and the unused side stays the text "0".
            if (MyDoC == "D") MyVrDeb = sVr_Monto;
            else MyVrCre = sVr_Monto;



            // Sec Esta
            Int64 LastSecEst = 0;
            string LastSecEst_String = "";

            // Sec Cliente
            Int64 LastSecCli = 0;
            string LastSecCli_String = "";

            // Primero, se Lee la Secuencia De Cliente
            // Y se Incrementa Un Numero Cualquiera. Ojo
            // Se Usa Solo de referencia De Incremento de esta sec
            // Como estamos Usando Compania + Estacion + SecEsta , 
            // Se puede hacer una Secuencia mas Cuadrada Tipo 
            // 00000000001, 000000000002 

            Exitoso = Lee_Sec_Est_C(MyCliente, ii_Secuencia, ref LastSecCli, ref LastSecCli_String);
            // A last number of -1 is reported as status 28 before Exitoso is looked at, so that
            // case never falls through to the "not defined" text.
            if (LastSecCli == -1)
                return "@28#RBC#No Pudo Leer Secuencia " + ii_Secuencia + " Para Este Cliente %";
            if (Exitoso == false)
            {
                MyMsj = "@01#RBC#La Secuencia " + ii_Secuencia + " No Esta Definida En Este Cliente %";
                return MyMsj;
            }

            // Both sequence reads happen before the transaction opens. Another writer can take the
            // same number in between, which is why each insert below moves to the next number when
            // it hits a duplicate.
            Exitoso = Lee_Sec_Est_E(MyEstacion, ii_Secuencia, ref LastSecEst, ref LastSecEst_String);
            if (Exitoso == false)
            {
                MyMsj = "@01#RBC#La Secuencia " + ii_Secuencia + " No Esta Definida En Esta Estacion %";
                return MyMsj;
            }




            l_Traoazada = false;
            string sCod = "";
            object[] Param1 = null;
            object[] Param2 = null;

            try
            {

                // All writes share this one connection and transaction. Each early return rolls
                // back first, and only the Commit near the end makes anything permanent.
                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();
                    OleDbTransaction Odb_Trans = cn.BeginTransaction();
                    // A single command carries the transaction for every step. Prepara_Cmd_Proc
                    // only replaces its text and parameters, so the transaction assignment must
                    // stay here.
                    OleDbCommand Cmd = cn.CreateCommand();
                    Cmd.Transaction = Odb_Trans;


                    try
                    {

                        // The code is placed between Param1 and Param2. The positional order is
                        // company, station, sequence, code, date, station sequence text, concept,
                        // "X", D/C flag, debit, credit, user, date.
                        Param1 = new object[] { MyCompania, MyEstacion, ii_Secuencia };
                        Param2 = new object[] { MyFecha.ToString("yyyy/MM/dd HH:mm:ss"),
                                LastSecEst_String, sVr_Concepto, "X", MyDoC, MyVrDeb, MyVrCre,
                                ii_EEntrada.Usuario, MyHoy.ToString("yyyy/MM/dd HH:mm:ss") };


                        string MyCodigo_InGa = "";

                        // The number is raised before each attempt, so the first try uses last+1.
                        // For example, with a last number of 41 it tries 42, and after a duplicate
                        // it tries 43.
                        do
                        {

                            MyVr_Long = 0;
                            Exitoso = false;

                            LastSecEst++;
                            // The twelve-zero format pads the number, so 42 becomes
                            // "000000000042".
                            MyCodigo_InGa = LastSecEst.ToString("000000000000");
                            Prepara_Cmd_Proc(Cmd, " IIngresoGasto", Param1.Concat(new object[] { MyCodigo_InGa }).Concat(Param2).ToArray());
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                                Exitoso = true;
                            }
                            catch (Exception Ex)
                            {
                                // The message is uppercased before searching, so SInsert and
                                // SDuplicate match only in their uppercase form. Only a message
                                // containing both keeps the loop going; any other error rolls back
                                // and returns status 01.
                                string MMSg = Ex.Message.ToString().ToUpper().Trim();
                                int i_Insert = MMSg.IndexOf(SInsert);
                                int i_Duplicate = MMSg.IndexOf(SDuplicate);
                                if (i_Insert < 0 || i_Duplicate < 0)
                                {

                                    try { Odb_Trans.Rollback(); }
                                    catch (Exception) { }
                                    MyMsj = "@01#RBC#Tiene Problema Al Grabar El Encabezado del Ticket%";
                                    return MyMsj;
                                }

                            }

                        } while (Exitoso == false);


                        // ESec_Est stores the number that was actually inserted, not the one read
                        // earlier. Numbers skipped over by duplicates are therefore not handed out
                        // again.
                        Prepara_Cmd_Proc(Cmd, " exec ESec_Est", Param1.Concat(new object[] { LastSecEst }).ToArray());
                        try
                        {
                            MyVr_Long = Cmd.ExecuteNonQuery();
                            Exitoso = true;
                        }
                        catch (Exception)
                        {

                            try { Odb_Trans.Rollback(); }
                            catch (Exception) { }
                            MyMsj = "@01#IG#Tiene Problema Al Grabar la secuencia Documento%";
                            return MyMsj;

                        }



                        

                        // CLIENTE ----
                        if (MyCliente != "" && MyCliente != "CG")
                        {
                            // This part runs only for a non-empty client other than "CG". For any
                            // other client value the station entry commits alone. The 9202
                            // parameters carry the bare serial, an empty text and a 0 in fixed
                            // positions, with the amount after them.
                            Param1 = new object[] { MyCompania, MyCliente, ii_Secuencia };
                            Param2 = new object[] { MyFecha.ToString("yyyy/MM/dd HH:mm:ss"),
                                    LastSecCli_String, MySerial, "X", MyDoC, "", 0, sVr_Monto.ToString(),
                                    ii_EEntrada.Usuario, MyFecha.ToString("yyyy/MM/dd HH:mm:ss") };


                            // Insert Moviento De 
                            string sCod_9202 = "";
                            // i_TrataIns counts retries for the lock/deadlock branch below, and
                            // its limit there is 50.
                            int i_TrataIns = 0;
                            do
                            {

                                MyVr_Long = 0;
                                Exitoso = false;

                                // Numbering works as in the station loop, but starts from the
                                // client's own last number read by Lee_Sec_Est_C.
                                LastSecCli++;
                                sCod_9202 = LastSecCli.ToString("000000000000");


                                Prepara_Cmd_Proc(Cmd, " I9202", Param1.Concat(new object[] { sCod_9202 }).Concat(Param2).ToArray());
                                try
                                {
                                    MyVr_Long = Cmd.ExecuteNonQuery();
                                    Exitoso = true;
                                }
                                catch (Exception exSql)
                                {
                                    // A retry happens only when the message holds both markers and
                                    // does not mention IS_REG9202. A duplicate that names
                                    // IS_REG9202, or any other error, rolls back, closes the
                                    // connection and returns status 16.
                                    string sMenError = exSql.Message.ToString().ToUpper().Trim();
                                    int i_Insert9202 = sMenError.IndexOf(MyEVGlobales.SInsert);
                                    int i_Duplicate9202 = sMenError.IndexOf(MyEVGlobales.SDuplicate);
                                    int i_Ip9202 = sMenError.IndexOf("IS_REG9202");
                                    if (!(i_Insert9202 >= 0 && i_Duplicate9202 >= 0 && i_Ip9202 < 0))
                                    {
                                        try { Odb_Trans.Rollback(); }
                                        catch (Exception) { }
                                        try { cn.Close(); }
                                        catch (Exception) { }
                                        return "@16#RBC#Error Al Grabar 9202 , Trate De Nuevo%";

                                    }



                                    if (i_Insert9202 < 0 && i_Duplicate9202 < 0)
                                    {

                                        string[] MsgParam = { exSql.Message, MyEVGlobales.SLock, MyEVGlobales.SDeadLock };
                                        if (i_TrataIns > 50 || oLib_BELRELOR.busca_combinacion_string_and(MsgParam) == false)
                                        {
                                            return "@17#RBC#Error Al Grabar 9202 , Trate De Nuevo%";
                                        }

                                        i_TrataIns++;


                                    }
                                    

                                }

                            } while (Exitoso == false);


                            // Actuaizar Balance Del Cliente
                            Prepara_Cmd_Proc(Cmd, " U9201_SB", MyEVGlobales.Compania, MyCliente,
                                             ii_incrementa ? sVr_Monto.ToString() : "-" + sVr_Monto.ToString());
                            // U9201_SB gets the amount text with "-" in front when ii_incrementa
                            // is false, so "150.00" becomes "-150.00". A failure rolls back the
                            // station entry as well.
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                                try { Odb_Trans.Rollback(); }
                                catch (Exception) { }
                                return "@18#RBC#Tiene Problema Al Actualizar Balance Del Cliente %";
                            }


                            // Update Secuencia 
                            Prepara_Cmd_Proc(Cmd, " ESec_Cli", MyEVGlobales.Compania, MyCliente, ii_Secuencia, LastSecCli);
                            // ESec_Cli saves the client number used by the 9202 insert, so the
                            // next call starts after it. This runs after the balance update in the
                            // same transaction.
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                                try { Odb_Trans.Rollback(); }
                                catch (Exception) { }
                                return "@18#RCB#Tiene Problema Al Actualizar Balance Del Cliente %";
                            }


                        } // 


                        // Commit happens only after every step above. The reply then carries the
                        // station code, for example "@00#RBC#000000000042%".
                        Odb_Trans.Commit();

                        MyMsj = "@00#RBC#" + MyCodigo_InGa + "%";
                        return MyMsj;
                    }
                    catch (Exception)
                    {

                        // This catches anything else thrown inside the transaction block, such as
                        // a failed Commit or parameter setup. It rolls back and returns status 01.
                        try { Odb_Trans.Rollback(); }
                        catch (Exception) { }
                        MyMsj = "@01#RCB#Tiene Problema Al Grabar Detalle Linea, %";
                        return MyMsj;
                    }
                }





            }
            catch (Exception exSql)
            {
                // This is reached when opening the connection or starting the transaction throws.
                // The exception text, trimmed, is placed between "@01#RCB#" and "%".
                MyMsj = exSql.Message;
                oLib_BELRELOR.Borra_Char(MyMsj, "#");
                oLib_BELRELOR.Borra_Char(MyMsj, "%");
                MyMsj = "@01#RCB#" + MyMsj.Trim() + "%";
                return MyMsj;
            }
        }




        /// <summary>
        /// Returns the rows of one ticket from LDet_Jug_Ticket_Hoy when ii_Hoy is exactly "X", and
        /// from LDet_Jug_Ticket_Hist otherwise. It returns null both for no rows and for any error,
        /// so callers must check for null and cannot tell the two apart.
        /// </summary>
        public DataTable Lee_JugadasHistorica(string ii_estacion, string ii_sec_ticket, string ii_doc_ticket, string ii_Hoy)
        {

            string MySql = "";
            if (ii_Hoy == "X")
            {
                // The four "?" placeholders are filled by position: company, station, ticket
                // sequence, ticket document. Null arguments are sent as "".
                MySql = " LDet_Jug_Ticket_Hoy ?,?,?,?";
            }
            else
            {
                MySql = " LDet_Jug_Ticket_Hist ?,?,?,?";
            }

            // The table name comes from Lee_DTName("DT01") and has no effect on the query.
            DataTable MyDTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection Con_Leer = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        Con_Leer.Open();
                        OleDbCommand mCmd = Con_Leer.CreateCommand();

                        mCmd.CommandText = MySql;
                        mCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        mCmd.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
                        mCmd.Parameters.AddWithValue("@sec_ticket", ii_sec_ticket ?? "");
                        mCmd.Parameters.AddWithValue("@doc_ticket", ii_doc_ticket ?? "");

                        OleDbDataAdapter mOleDbDataAdapter = new OleDbDataAdapter();
                        mOleDbDataAdapter.SelectCommand = mCmd;
                        mOleDbDataAdapter.Fill(MyDTable);

                        long iRows = MyDTable.Rows.Count;
                        // An empty result gives null rather than an empty table.
                        if (iRows <= 0) return (null);

                        int iRow = 0;

                        return (MyDTable);
                    }
                    catch (Exception z)
                    {
                        // Errors are discarded here, and control falls through to the final return
                        // of null.
                        z.ToString();
                        // Error al Conectar
                    }

                }
            }
            catch (Exception zz)
            {
                zz.ToString();
                // Error al Conectar
            }
            return (null);

        }




        /// <summary>
        /// Returns the nombre_9001d of one responsable, uppercased and trimmed, for the current
        /// company. An empty argument is returned unchanged without a query. No match or any error
        /// gives "".
        /// </summary>
        public string Lee_Nombre_9001d(string ii_Campo)
        {

            if (ii_Campo == "") return (ii_Campo);

            Lib_BELRELOR oLib_BELRELOR = new Lib_BELRELOR();

            string MySql;

            string MyDtt = Lee_DTName("");
            // The table is named "DT01" followed by whatever Lee_DTName("") returns.
            DataTable MyDTable = new DataTable("DT01" + MyDtt);

            try
            {

                using (OleDbConnection Con_Byscar = new OleDbConnection(MyConnectionString_01))
                {
                    Con_Byscar.Open();

                    MySql = " Select nombre_9001d from reg9001d "
                            + " where compania_9001d = ? "
                            + "and  responsable_9001d = ?";

                    OleDbCommand mCmd = Con_Byscar.CreateCommand();
                    mCmd.CommandText = MySql;
                    mCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    mCmd.Parameters.AddWithValue("@responsable", ii_Campo ?? "");

                    OleDbDataAdapter mOleDbDataAdapter = new OleDbDataAdapter();
                    mOleDbDataAdapter.SelectCommand = mCmd;
                    mOleDbDataAdapter.Fill(MyDTable);
                }

                // The rows are counted after the connection is disposed. This works because Fill
                // has already copied them into MyDTable.
                long iRows = MyDTable.Rows.Count;
                if (iRows <= 0) return ("");

                int iRow = 0;

                // Only the first row is used if several match.
                string Vr_Campo = MyDTable.Rows[iRow]["nombre_9001d"].ToString().ToUpper().Trim();

                return (Vr_Campo);


            }
            catch (Exception z)
            {
                z.ToString();
                // Error al Conectar
            }


            return ("");

        }




        /// <summary>
        /// Tells whether ii_TipoDoc appears in the array, using exact, case-sensitive matching. A
        /// null ii_TipoDoc throws before the loop.
        /// </summary>
        public bool If_Esta_TD_Resp_Est(string[] ii_ATD_Resp_Est, string ii_TipoDoc)
        {

            // Only the search value is normalized, not the array. For example, " ab " becomes "AB"
            // and matches only an element that is exactly "AB".
            ii_TipoDoc = ii_TipoDoc.ToUpper().Trim();
            for (int i = 0; i < ii_ATD_Resp_Est.Length; i++)
            {
                if (ii_ATD_Resp_Est[i] == ii_TipoDoc) return (true);
            }

            return (false);
        }

        /// <summary>
        /// Reads a responsable's sequence: the last used number goes into rr_NSecuencia and the
        /// document type into rr_tipo_doc. It returns true only when a row was found and both
        /// fields were read. Grabar_9051 uses the number as the start for its document codes.
        /// </summary>
        public bool Lee_Sec_Resp_E(string ii_Responsable, string ii_Secuencia, ref Int64 rr_NSecuencia, ref string rr_tipo_doc)
        {


            string MySql = "";

            // The outputs are set to failure values first, so every false return leaves -1 and ""
            // in them.
            rr_NSecuencia = -1;
            rr_tipo_doc = "";

            DataTable DT_TabTemp = new DataTable(Lee_DTName("DT01"));

            Int64 Vr_Campo = 0;

            ii_Responsable = ii_Responsable.ToString().Trim();

            ii_Secuencia = ii_Secuencia.ToString().Trim();

            // The three placeholders are bound by position: company, responsable, sequence. Both
            // arguments are trimmed first.
            MySql = "exec LSec_Resp_E ?,?,?";


            try
            {
                using (OleDbConnection Con_EBRI = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {

                        Con_EBRI.Open();
                        OleDbCommand mCmd = Con_EBRI.CreateCommand();
                        mCmd.CommandText = MySql;
                        mCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        mCmd.Parameters.AddWithValue("@responsable", ii_Responsable);
                        mCmd.Parameters.AddWithValue("@secuencia", ii_Secuencia);

                        OleDbDataAdapter mOleDbDataAdapter = new OleDbDataAdapter();
                        mOleDbDataAdapter.SelectCommand = mCmd;
                        mOleDbDataAdapter.Fill(DT_TabTemp);
                        // The row count goes into Vr_Campo; zero rows means the sequence is not
                        // defined for this responsable.
                        Vr_Campo = DT_TabTemp.Rows.Count;

                        if (Vr_Campo <= 0) return (false);


                    }
                    catch (Exception)
                    {
                        return false;
                        // Error al Conectar
                    }
                }


                try
                {

                    // Only the first row is read. tipo_doc_0005 is uppercased and trimmed, and
                    // numero_9019b goes through val_qui_L. A missing column throws, which is
                    // caught and returns false.
                    rr_tipo_doc = DT_TabTemp.Rows[0]["tipo_doc_0005"].ToString().ToUpper().Trim();
                    rr_NSecuencia = new Lib_BELRELOR().val_qui_L(DT_TabTemp.Rows[0]["numero_9019b"].ToString());

                }
                catch (Exception)
                {
                    return (false);
                }



            }
            catch (Exception)
            {
                // Error al Conectar
                return (false);
            }

            return (true);

        }


        /// <summary>
        /// Loads one responsable with its current balance and bank description. Callers treat an
        /// empty responsable_9001d in the result as "not found". A blank argument, no rows or any
        /// error all return without throwing once the connection step is reached.
        /// </summary>
        public E_reg9001d Lee_Responsable(string ii_responsable)
        {

            string MySql = "";
            E_reg9001d rRegresa = new E_reg9001d();
            // The key is uppercased and trimmed, so lookups ignore case and spaces around the
            // value.
            ii_responsable = ii_responsable.ToString().ToUpper().Trim();
            if (ii_responsable == "")
            {
                return (rRegresa);
            }


            DataTable DT_TabTemp = new DataTable("DT01");
            using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
            {
                try
                {

                    MyConn.Open();

                    // The left joins keep the responsable even when there is no balance row or
                    // bank row. In that case BalAct comes back as 0 and descr_0602_P as "".
                    MySql = " select reg9001d.*,  isnull(RBalAct, 0) as BalAct, isnull(descr_0602, '') as descr_0602_P "
                          + " from reg9001d "
                          + " left outer join reg_VRBalAct on "
                          + " compania_9051 = compania_9001d and "
                          + " responsable_9051 = responsable_9001d "
                          + " left outer join reg0602 on "
                          + " compania_0602 = compania_9001d and "
                          + " banco_0602 = banco_9001d "
                          + " where compania_9001d = ? and "
                          + " responsable_9001d = ?";

                    OleDbCommand mCmd = MyConn.CreateCommand();
                    // 108000 seconds is 30 hours, so this query effectively waits as long as the
                    // server takes.
                    mCmd.CommandTimeout = 108000;
                    mCmd.CommandText = MySql;
                    mCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    mCmd.Parameters.AddWithValue("@responsable", ii_responsable);

                    OleDbDataAdapter mOleDbDataAdapter = new OleDbDataAdapter();
                    mOleDbDataAdapter.SelectCommand = mCmd;
                    mOleDbDataAdapter.Fill(DT_TabTemp);

                    long iRows = DT_TabTemp.Rows.Count;
                    // No rows returns the freshly built, unfilled record.
                    if (iRows <= 0) return (rRegresa);


                    Lib_BELRELOR oLib_BELRELOR = new Lib_BELRELOR();


                    // Each row replaces rRegresa. If the joins produce several rows, the values of
                    // the last row are returned.
                    for (int iRow = 0; iRow < iRows; iRow++)
                    {

                        rRegresa = new E_reg9001d();
                        rRegresa.responsable_9001d = DT_TabTemp.Rows[iRow]["responsable_9001d"].ToString().ToUpper().Trim();



                        rRegresa.nombre_9001d = DT_TabTemp.Rows[iRow]["nombre_9001d"].ToString().Trim();

                        rRegresa.apodo_9001d = DT_TabTemp.Rows[iRow]["apodo_9001d"].ToString().Trim();

                        rRegresa.direccion_9001d = DT_TabTemp.Rows[iRow]["direccion_9001d"].ToString().Trim();
                        rRegresa.telefono_9001d = DT_TabTemp.Rows[iRow]["telefono_9001d"].ToString().Trim();               // telefono_9001d              nvarchar(50)  no
                        rRegresa.celular_9001d = DT_TabTemp.Rows[iRow]["celular_9001d"].ToString().Trim();                 // celular_9001d               nvarchar(50)  no
                        rRegresa.whatsapp_9001d = DT_TabTemp.Rows[iRow]["whatsapp_9001d"].ToString().Trim();               // whatsapp_9001d              nvarchar(50)  no
                        rRegresa.telegram_9001d = DT_TabTemp.Rows[iRow]["telegram_9001d"].ToString().Trim();               // telegram_9001d              nvarchar(50)  no
                        rRegresa.email_9001d = DT_TabTemp.Rows[iRow]["email_9001d"].ToString().Trim();                     // email_9001d                 nvarchar(80)  no
                        rRegresa.pais_9001d = DT_TabTemp.Rows[iRow]["pais_9001d"].ToString().Trim();                       // pais_9001d                  nvarchar(100) no
                        rRegresa.provincia_9001d = DT_TabTemp.Rows[iRow]["provincia_9001d"].ToString().Trim();             // provincia_9001d             nvarchar(100) no
                        rRegresa.municipio_9001d = DT_TabTemp.Rows[iRow]["municipio_9001d"].ToString().Trim();             // municipio_9001d             nvarchar(100) no
                        rRegresa.distrito_mun_9001d = DT_TabTemp.Rows[iRow]["distrito_mun_9001d"].ToString().Trim();       // distrito_mun_9001d          nvarchar(100) no
                        rRegresa.seccion_9001d = DT_TabTemp.Rows[iRow]["seccion_9001d"].ToString().Trim();                 // seccion_9001d               nvarchar(100) no
                        rRegresa.paraje_9001d = DT_TabTemp.Rows[iRow]["paraje_9001d"].ToString().Trim();                   // paraje_9001d                nvarchar(100) no
                        rRegresa.sub_barrio_9001d = DT_TabTemp.Rows[iRow]["sub_barrio_9001d"].ToString().Trim();           // sub_barrio_9001d            nvarchar(100) no
                        rRegresa.cedula_9001d = DT_TabTemp.Rows[iRow]["cedula_9001d"].ToString().Trim();                   // cedula_9001d                nvarchar(50)  no
                        rRegresa.sexo_9001d = DT_TabTemp.Rows[iRow]["sexo_9001d"].ToString().Trim();                       // sexo_9001d                  nvarchar(50)  no
                        rRegresa.esta_civil_9001d = DT_TabTemp.Rows[iRow]["esta_civil_9001d"].ToString().Trim();           // esta_civil_9001d            nvarchar(50)  no
                        rRegresa.tipo_9001d = DT_TabTemp.Rows[iRow]["tipo_9001d"].ToString().Trim();                       // tipo_9001d                  nvarchar(50)  no
                        rRegresa.categoria_9001d = DT_TabTemp.Rows[iRow]["categoria_9001d"].ToString().Trim();             // categoria_9001d             nvarchar(50)  no
                        rRegresa.clasifica_9001d = DT_TabTemp.Rows[iRow]["clasifica_9001d"].ToString().Trim();             // clasifica_9001d             nvarchar(50)  no
                        rRegresa.grupo_9001d = DT_TabTemp.Rows[iRow]["grupo_9001d"].ToString().Trim();                     // grupo_9001d                 nvarchar(50)  no
                        rRegresa.zona_9001d = DT_TabTemp.Rows[iRow]["zona_9001d"].ToString().Trim();                       // zona_9001d                  nvarchar(50)  no
                        rRegresa.responsable_p_9001d = DT_TabTemp.Rows[iRow]["responsable_p_9001d"].ToString().Trim();     // responsable_p_9001d         nvarchar(50)  no
                        rRegresa.statu_9001d = DT_TabTemp.Rows[iRow]["statu_9001d"].ToString().Trim();                     // statu_9001d                 nvarchar(50)  no
                        rRegresa.cuadra_caja_9001d = DT_TabTemp.Rows[iRow]["cuadra_caja_9001d"].ToString().Trim();         // cuadra_caja_9001d           nvarchar(50)  no
                        // Direct casts throw on DBNull or on a column of another type. The catch
                        // below then returns the record filled up to that field, with
                        // responsable_9001d already set, so a non-empty responsable does not prove
                        // that every field was loaded.
                        rRegresa.fecha_nac_9001d = (DateTime)DT_TabTemp.Rows[iRow]["fecha_nac_9001d"];                     // fecha_nac_9001d             datetime      no
                        rRegresa.porce_venta_9001d = (decimal)DT_TabTemp.Rows[iRow]["porce_venta_9001d"];                  // porce_venta_9001d           numeric(18,2) no
                        rRegresa.min_efectivo_9001d = (decimal)DT_TabTemp.Rows[iRow]["min_efectivo_9001d"];                // min_efectivo_9001d          numeric(18,2) no
                        rRegresa.max_efectivo_9001d = (decimal)DT_TabTemp.Rows[iRow]["max_efectivo_9001d"];                // max_efectivo_9001d          numeric(18,2) no
                        // This value is parsed from its text form rather than cast. A
                        // numeric(18,0) value such as 3 prints as "3" and parses to 3.
                        rRegresa.dia_sin_cuadra_9001d = int.Parse(DT_TabTemp.Rows[iRow]["dia_sin_cuadra_9001d"].ToString().Trim());           // dia_sin_cuadra_9001d        numeric(18,0) no
                        rRegresa.corte_ante_9001d = (DateTime)DT_TabTemp.Rows[iRow]["corte_ante_9001d"];                   // corte_ante_9001d            datetime      no
                        rRegresa.bal_ante_corte_9001d = (decimal)DT_TabTemp.Rows[iRow]["bal_ante_corte_9001d"];            // bal_ante_corte_9001d        numeric(18,2) no
                        rRegresa.banco_9001d = DT_TabTemp.Rows[iRow]["banco_9001d"].ToString().Trim();                     // banco_9001d                 nvarchar(50)  no
                        rRegresa.num_cuenta_9001d = DT_TabTemp.Rows[iRow]["num_cuenta_9001d"].ToString().Trim();           // num_cuenta_9001d            nvarchar(50)  no
                        // Latitude, longitude and altitude are read from their own coordinate
                        // columns.
                        rRegresa.latitud_9001d = (decimal)DT_TabTemp.Rows[iRow]["latitud_9001d"];                   // latitud_9001d               numeric(12,8) no
                        rRegresa.longitud_9001d = (decimal)DT_TabTemp.Rows[iRow]["longitud_9001d"];                  // longitud_9001d              numeric(12,8) no
                        rRegresa.altitud_9001d = (decimal)DT_TabTemp.Rows[iRow]["altitud_9001d"];                   // altitud_9001d               numeric(12,8) no
                        rRegresa.poligono_9001d = DT_TabTemp.Rows[iRow]["poligono_9001d"].ToString().Trim();               // poligono_9001d              nvarchar(150) no
                        rRegresa.comentario_1_9001d = DT_TabTemp.Rows[iRow]["comentario_1_9001d"].ToString().Trim();       // comentario_1_9001d          nvarchar(100) no
                        rRegresa.comentario_2_9001d = DT_TabTemp.Rows[iRow]["comentario_2_9001d"].ToString().Trim();       // comentario_2_9001d          nvarchar(100) no
                        rRegresa.comentario_3_9001d = DT_TabTemp.Rows[iRow]["comentario_3_9001d"].ToString().Trim();       // comentario_3_9001d          nvarchar(100) no
                        rRegresa.comentario_4_9001d = DT_TabTemp.Rows[iRow]["comentario_4_9001d"].ToString().Trim();       // comentario_4_9001d          nvarchar(100) no
                        rRegresa.max_gastos_sin_apro_9001d = (int)DT_TabTemp.Rows[iRow]["max_gastos_sin_apro_9001d"];                    // max_gastos_sin_apro_9001d   int           no
                        rRegresa.BalAct = (decimal)DT_TabTemp.Rows[iRow]["BalAct"];
                    }


                    return (rRegresa);
                }
                catch (Exception)
                {
                    return (rRegresa);

                }

            }
        }


        /// <summary>
        /// True when the station is linked to the responsable in reg_VEstXRep and also exists in
        /// reg9005 for the current company. It returns false for no match and for any error.
        /// </summary>
        public bool Existe_Estacion_DRes(string ii_Responsable, string ii_Estacion)
        {

            DataTable DT_TabTemp = new DataTable("DT01");
            using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
            {
                try
                {


                    MyConn.Open();

                    // Both tables are joined on company and station, so a link to a station
                    // missing from reg9005 does not count.
                    string MySql = " select estacion_esp, descr_9005 "
                            + " from reg_VEstXRep, reg9005 "
                            + " where compania_esp = ? "
                            + "and  responsable_esp = ? "
                            + "and  estacion_esp = ? "
                            + "and  compania_9005 = compania_esp "
                            + "and  estacion_9005 = estacion_esp "
                            + " order by estacion_esp ";

                    OleDbCommand mCmd = MyConn.CreateCommand();
                    mCmd.CommandText = MySql;
                    mCmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    mCmd.Parameters.AddWithValue("@responsable", ii_Responsable ?? "");
                    mCmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");

                    OleDbDataAdapter mOleDbDataAdapter = new OleDbDataAdapter();
                    mOleDbDataAdapter.SelectCommand = mCmd;
                    mOleDbDataAdapter.Fill(DT_TabTemp);

                    long iRows = DT_TabTemp.Rows.Count;
                    // One matching row is enough; the rows themselves are not read.
                    if (iRows > 0) return (true);

                }
                catch (Exception)
                {
                    // Error al Conectar
                }
                return (false);

            }
        }


        /// <summary>
        /// Records a cash delivery document for ii_reg9051.responsable_9051. It can also record the
        /// mirrored receipt document for ii_reg9051a_ATransf.responsable_9051a, a 9051a account row
        /// and a 9051b station row, all in one transaction. It returns "" on success and a Spanish
        /// message on any failure. Every validation happens before the transaction, so a rejected
        /// call writes nothing.
        /// </summary>
        public string Grabar_9051(string ii_Usuario, E_reg9051 ii_reg9051, E_reg9051a ii_reg9051a_ATransf, string ii_Estacio_AAsigna)
        {

            string MySql = "";
            string MyCompaniaLeida = Lee_MyCompania();

            // Calling ToString on a null station throws here, before any try block.
            ii_Estacio_AAsigna = ii_Estacio_AAsigna.ToString().ToUpper().Trim();

            if (ii_Estacio_AAsigna != "")
            {
                // A non-empty station must have a description in Lee_Descr_9005, or the call is
                // rejected at once.
                string vr_EStacXRes = Lee_Descr_9005(ii_Estacio_AAsigna);
                if (vr_EStacXRes == "") return ("No Encontro Estacion Asignada");
            }


            DateTime MyServer_Fecha = Lee_Fecha_Servidor();
            E_VGlobales MyEVGlobales = LLena_EVGlobales();


            // Leer Comportamiento
            ty_EGlobales_17GN EGlobales_17GN = Lee_Globales_17GN_odb_pg(MyEVGlobales.MyDB);


            // This one server timestamp fills every date parameter of both documents, so both
            // sides carry the same time.
            string MyServer_FechaX = MyServer_Fecha.ToString("yyyy-MM-dd HH:mm:ss");

            // The reference is the responsable, a dot, and the server time as twelve digits, for
            // example "R01." followed by yyMMddHHmmss. Each document stores its own reference and
            // the other side's, and MyResp1 stays "" when there is no receiver.
            string MyResp = ii_reg9051.responsable_9051 + "." + MyServer_Fecha.ToString("yyMMddHHmmss");
            string MyResp1 = "";

            // The giver must exist. Its bank and account are used later for the transfer row.
            E_reg9001d MyEReg9001d = Lee_Responsable(ii_reg9051.responsable_9051);
            if (MyEReg9001d.responsable_9001d == "") return ("No Encontro Responsable, Con Este Usuario");


            //UTIL - Secuencia De Entrega de Efectivo
            //UTIR - Secuencia de Recibe De Efectivo

            // Leer Secuencia De Entrega De Efectivo o Generar Error Si No Existe
            long MyVr_Long = 0;
            string MyTipoDoc = "";
            // The delivery sequence configured in EGlobales_17GN gives the giver's last used
            // number in MyVr_Long and the document type in MyTipoDoc.
            bool Exitoso = Lee_Sec_Resp_E(ii_reg9051.responsable_9051, EGlobales_17GN.sec_entre_efe_resp_resp_17GN, ref MyVr_Long, ref MyTipoDoc);
            if (Exitoso == false) return ("No Esta Definida, La Secuencia De Entrega De Efectivo");

            // Leer Codigo De Documento que Tiene Esta Secuencia
            ty_E0013 MyEDocumento_Entrega = Lee_TipoDocumento(MyTipoDoc);
            // The document type from the sequence must resolve through Lee_TipoDocumento.
            if (MyEDocumento_Entrega.tipo_doc_0013.Trim() == "") return ("El Tipo De Documento " + MyTipoDoc + " No Existe");

            //-- Leer Responsable de Recibe o Entrega Efectivo
            long MyVr_Long1 = 0;
            string MyTipoDoc1 = "";
            E_reg9001d MyEReg9001d1 = new E_reg9001d();



            // ============================================
            // SE GRABA PARA RESPONSABLE DE RECIBIR EFECTIVO
            // ============================================



            if (ii_reg9051a_ATransf.responsable_9051a != "")
            {



                // Dibujar Responsable de Recibe Para Trasnf
                MyResp1 = ii_reg9051a_ATransf.responsable_9051a + "." + MyServer_Fecha.ToString("yyMMddHHmmss");
                // The receiver is checked only when responsable_9051a is non-empty. It must exist,
                // have the receipt sequence defined and have a valid document type, all before any
                // write.
                MyEReg9001d1 = Lee_Responsable(ii_reg9051a_ATransf.responsable_9051a);
                if (MyEReg9001d1.responsable_9001d == "") return ("No Encontro Responsable, A Entregar Efectivo ");

                // Leer Secuencia De Recibe De Efectivo o Generar Error Si No Existe
                MyVr_Long1 = 0;
                MyTipoDoc1 = "";
                // This uses the receipt sequence from EGlobales_17GN, not the delivery one. The
                // receiver's last number is stored in MyVr_Long1.
                Exitoso = Lee_Sec_Resp_E(MyEReg9001d1.responsable_9001d, EGlobales_17GN.sec_reci_efe_resp_resp_17GN, ref MyVr_Long1, ref MyTipoDoc1);
                if (Exitoso == false) return ("No Esta Definida, La Secuencia De Recibe Efectivo");

                // Leer Codigo De Documento que Tiene Esta Secuencia
                ty_E0013 MyEDocumento_Recibe = Lee_TipoDocumento(MyTipoDoc1);
                if (MyEDocumento_Recibe.tipo_doc_0013.Trim() == "") return ("El Tipo De Documento " + MyTipoDoc1 + " No Existe");

            }

            bool l_Traoazada = false;
            string MyMsgError = "";
            string MyCodigo = "";
            object[] Param1 = null;
            object[] Param2 = null;

            try
            {

                using (OleDbConnection cn = new OleDbConnection(MyConnectionString_01))
                {
                    cn.Open();
                    // One connection, transaction and command cover both documents and their extra
                    // rows. Each failure rolls back and returns its message.
                    OleDbTransaction Odb_Trans = cn.BeginTransaction();
                    OleDbCommand Cmd = cn.CreateCommand();
                    Cmd.Transaction = Odb_Trans;


                    try
                    {

                        // The code is inserted between Param1 and Param2. The giver's reference
                        // comes before the receiver's, and the literal "E" is sent in the tenth
                        // slot of Param2.
                        Param1 = new object[] { MyCompania, ii_reg9051.responsable_9051,
                            EGlobales_17GN.sec_entre_efe_resp_resp_17GN };
                        Param2 = new object[] { MyServer_FechaX, MyTipoDoc, ii_reg9051.viene_de_9051, MyResp, MyResp1,
                            ii_reg9051.tipo_concepto_9051, ii_reg9051.concepto_9051,
                            ii_reg9051.conciliado_9051,
                            ii_reg9051.auditado_9051, "E",
                            ii_reg9051.autorizado_9051,
                            ii_reg9051.rechazado_9051,
                            ii_reg9051.reversado_9051,
                            ii_reg9051.d_o_c_9051, ii_reg9051.tipo_trans_9051,
                            ii_reg9051.valor_deb_9051,
                            ii_reg9051.valor_cre_9051,
                            ii_reg9051.responsable_9051, MyServer_FechaX };



                        // Grabar Origen Tipo de Documento UTIl Entrega de efectivo, y. Guarda secuencia del ocumento
                        E_reg9051a MyReg9051a = new E_reg9051a();
                        // The last number is copied out before MyVr_Long is reused for row counts.
                        Int64 LastSec_Doc = MyVr_Long;

                        int i_TrataIns = 0;
                        do
                        {
                            // The counter rises before each attempt, so the loop tries at most
                            // aa_Trata_Max + 1 times. For example, with aa_Trata_Max = 3 it ends
                            // once the count reaches 4.
                            i_TrataIns++;

                            MyVr_Long = 0;
                            Exitoso = false;

                            LastSec_Doc++;
                            MyCodigo = LastSec_Doc.ToString("000000000000");

                            Prepara_Cmd_Proc(Cmd, " I9051 ", Param1.Concat(new object[] { MyCodigo }).Concat(Param2).ToArray());
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                                Exitoso = true;
                            }
                            catch (Exception Ex)
                            {
                                // Only a message holding both uppercase markers leads to the next
                                // number. Any other error rolls back and returns immediately.
                                string MMSg = Ex.Message.ToString().ToUpper().Trim();
                                int i_Insert = MMSg.IndexOf(MyEVGlobales.SInsert);
                                int i_Duplicate = MMSg.IndexOf(MyEVGlobales.SDuplicate);
                                if (i_Insert < 0 || i_Duplicate < 0)
                                {

                                    try { Odb_Trans.Rollback(); }
                                    catch (Exception) { }
                                    string MMsj = "Tiene Problema Al Grabar 9051 Esta Transaccion, Trate De Nuevo";
                                    return MMsj;
                                }






                            }




                        } while (Exitoso == false && i_TrataIns <= aa_Trata_Max);

                        // A count above aa_Trata_Max after the loop rolls back and returns the
                        // retry message.
                        if (i_TrataIns > aa_Trata_Max)
                        {
                            try { Odb_Trans.Rollback(); }
                            catch (Exception) { }
                            string MMsj = "Tiene Problema Al Grabar 9051 Esta Transaccion, Trate De Nuevo";
                            return MMsj;
                        }
                        

                        // ESec_Resp stores the number actually used, under the giver's company,
                        // responsable and delivery sequence.
                        Prepara_Cmd_Proc(Cmd, " exec ESec_Resp", Param1.Concat(new object[] { LastSec_Doc }).ToArray());
                        try
                        {
                            MyVr_Long = Cmd.ExecuteNonQuery();
                            Exitoso = true;
                        }
                        catch (Exception)
                        {

                            try { Odb_Trans.Rollback(); }
                            catch (Exception) { }
                            return ("Tiene Problema Al Grabar la secuencia Documento - Responsable%");

                        }


                        // Si es Transferencia
                        if (ii_reg9051.tipo_trans_9051 == "T")
                        {

                            // For a transfer ("T"), the giver's bank and account from reg9001d are
                            // stored against the new code, together with the authorization number
                            // from ii_reg9051a_ATransf.
                            Prepara_Cmd_Proc(Cmd, " I9051a", MyCompania, MyEReg9001d.responsable_9001d,
                                EGlobales_17GN.sec_entre_efe_resp_resp_17GN, MyCodigo,
                                MyEReg9001d.banco_9001d,
                                MyEReg9001d.num_cuenta_9001d,
                                ii_reg9051a_ATransf.num_autorizacion_9051a);
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                                Exitoso = true;
                            }
                            catch (Exception exSql)
                            {
                                string sMenError = exSql.Message.ToString().ToUpper().Trim();

                                try { Odb_Trans.Rollback(); }
                                catch (Exception) { }
                                return ("Tiene Problema Al Grabar 9051a  Esta Transaccion, Trate De Nuevo");

                            }

                        }



                        // Guarda Estacion A Asignar El Responsable
                        if (ii_Estacio_AAsigna != "")
                        {

                            // Guarda en 9051b Estacion A Asignar

                            Prepara_Cmd_Proc(Cmd, " I9051b", MyCompania, MyEReg9001d.responsable_9001d,
                                EGlobales_17GN.sec_entre_efe_resp_resp_17GN, MyCodigo,
                                ii_Estacio_AAsigna);
                            // The I9051b row links the station to assign with the giver's new
                            // document code. It is written only when a station was given.
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                                Exitoso = true;
                            }
                            catch (Exception exSql)
                            {
                                string sMenError = exSql.Message.ToString().ToUpper().Trim();

                                try { Odb_Trans.Rollback(); }
                                catch (Exception) { }
                                return ("Tiene Problema Al Grabar 9051b  Esta Transaccion, Trate De Nuevo");

                            }

                        }




                        l_Traoazada = false;
                        // The receipt document is written only when a receiver record was loaded
                        // with a non-empty responsable.
                        if (MyEReg9001d1.responsable_9001d != "")
                        {



                            // En MyCodigo esta el número del documento generado por el responsable que entrega el efectivo


                            string MyDC = "D"; if (ii_reg9051.d_o_c_9051 == "D") MyDC = "C";

                            // This is the mirrored document. D becomes C and any other flag
                            // becomes D, credit and debit values are swapped, the references are
                            // reversed, "OR" and "P" are sent, and the creator field still holds
                            // the giver. For example, a giver debit of 500 becomes a receiver
                            // credit of 500.
                            Param1 = new object[] { MyCompania, MyEReg9001d1.responsable_9001d,
                                EGlobales_17GN.sec_reci_efe_resp_resp_17GN };
                            Param2 = new object[] { MyServer_FechaX, MyTipoDoc1, "OR", MyResp1, MyResp,
                                    ii_reg9051.tipo_concepto_9051, ii_reg9051.concepto_9051,
                                    ii_reg9051.conciliado_9051,
                                    ii_reg9051.auditado_9051, "P",
                                    ii_reg9051.autorizado_9051,
                                    ii_reg9051.rechazado_9051,
                                    ii_reg9051.reversado_9051,
                                    MyDC, ii_reg9051.tipo_trans_9051,
                                    ii_reg9051.valor_cre_9051,
                                    ii_reg9051.valor_deb_9051,
                                    ii_reg9051.responsable_9051, MyServer_FechaX };



                            // Numbering restarts from the receiver's own last number. MyCodigo is
                            // overwritten, so the giver's code is no longer held after this point.
                            LastSec_Doc = MyVr_Long1;

                            i_TrataIns = 0;
                            do
                            {
                                i_TrataIns++;

                                MyVr_Long = 0;
                                Exitoso = false;

                                LastSec_Doc++;
                                MyCodigo = LastSec_Doc.ToString("000000000000");


                                Prepara_Cmd_Proc(Cmd, " I9051 ", Param1.Concat(new object[] { MyCodigo }).Concat(Param2).ToArray());
                                try
                                {
                                    MyVr_Long = Cmd.ExecuteNonQuery();
                                    Exitoso = true;
                                }
                                catch (Exception Ex)
                                {
                                    string MMSg = Ex.Message.ToString().ToUpper().Trim();
                                    int i_Insert = MMSg.IndexOf(MyEVGlobales.SInsert);
                                    int i_Duplicate = MMSg.IndexOf(MyEVGlobales.SDuplicate);
                                    if (i_Insert < 0 || i_Duplicate < 0)
                                    {

                                        try { Odb_Trans.Rollback(); }
                                        catch (Exception) { }
                                        string MMsj = "Tiene Problema Al Grabar 9051 Esta Transaccion, Trate De Nuevo";
                                        return MMsj;
                                    }




                                }



                            } while (Exitoso == false && i_TrataIns <= aa_Trata_Max);

                            // This uses the same exhausted-retry check as for the giver's
                            // document.
                            if (i_TrataIns > aa_Trata_Max)
                            {
                                try { Odb_Trans.Rollback(); }
                                catch (Exception) { }
                                string MMsj = "Tiene Problema Al Grabar 9051 Esta Transaccion, Trate De Nuevo";
                                return MMsj;
                            }
                            

                            // The receiver's number is saved under its own receipt sequence.
                            Prepara_Cmd_Proc(Cmd, " exec ESec_Resp", Param1.Concat(new object[] { LastSec_Doc }).ToArray());
                            try
                            {
                                MyVr_Long = Cmd.ExecuteNonQuery();
                                Exitoso = true;
                            }
                            catch (Exception)
                            {

                                try { Odb_Trans.Rollback(); }
                                catch (Exception) { }
                                return ("Tiene Problema Al Grabar la secuencia Documento - Responsable%");

                            }


                            // Si Es Debito o Trnasferinceia, trae datos de Cuenta Responsable
                            // Si Es Crédito, se Buscaron por Comportamiento de entrega Efectivo
                            if (ii_reg9051.tipo_trans_9051 == "D" || ii_reg9051.tipo_trans_9051 == "T")
                            {

                                // For "D" or "T", the receiver's bank and account are stored
                                // against the receiver's new code. Other transaction types get no
                                // 9051a row for the receiver.
                                Prepara_Cmd_Proc(Cmd, " I9051a", MyCompania, MyEReg9001d1.responsable_9001d,
                                    EGlobales_17GN.sec_reci_efe_resp_resp_17GN, MyCodigo,
                                    MyEReg9001d1.banco_9001d,
                                    MyEReg9001d1.num_cuenta_9001d,
                                    ii_reg9051a_ATransf.num_autorizacion_9051a);
                                try
                                {
                                    MyVr_Long = Cmd.ExecuteNonQuery();
                                    Exitoso = true;
                                }
                                catch (Exception exSql)
                                {
                                    string sMenError = exSql.Message.ToString().ToUpper().Trim();

                                    try { Odb_Trans.Rollback(); }
                                    catch (Exception) { }
                                    return ("Tiene Problema Al Grabar 9051a  Esta Transaccion, Trate De Nuevo");

                                }

                            }



                            // Fin Doc Por Recibe efectivo
                        }



                        // Commit happens only after every step has succeeded, and the empty string
                        // tells the caller the call succeeded.
                        Odb_Trans.Commit();
                        return ("");




                    }
                    catch (Exception)
                    {

                        // Unexpected errors inside the transaction roll back and fall through to
                        // the generic message below.
                        try { Odb_Trans.Rollback(); }
                        catch (Exception) { }
                    }
                }





            }
            catch (Exception)
            {
            }


            // This generic message is returned for any exception that no earlier step turned into
            // its own message.
            return ("Tiene Problema Al Grabar Esta Transaccion, Trate De Nuevo");

        }


        /// <summary>
        /// Makes the shared command call a procedure with one positional placeholder per value.
        /// Parameters are cleared first, so nothing carries over from the previous step, and the
        /// command keeps its transaction.
        /// </summary>
        private static void Prepara_Cmd_Proc(OleDbCommand ii_Cmd, string ii_Proc, params object[] ii_Valores)
        {
            ii_Cmd.Parameters.Clear();
            // For example, " I9051b" with five values becomes " I9051b ?,?,?,?,?". The order of
            // values must match the procedure's parameter order.
            ii_Cmd.CommandText = ii_Proc + " " + string.Join(",", Enumerable.Repeat("?", ii_Valores.Length));
            for (int i = 0; i < ii_Valores.Length; i++)
            {
                // Null values are sent as "". The names "@p0", "@p1" and so on are only labels,
                // because OLE DB binds "?" placeholders by position.
                ii_Cmd.Parameters.AddWithValue("@p" + i.ToString(), ii_Valores[i] ?? "");
            }
        }
    }
}
