/*
 * Reads, creates and fetches a daily serial for each consorcio of the company held in MyCompania,
 * and maintains rows in REG9000, reg0201 and the lottery procedures over OLE DB.
 * Genera_Serial_Del_Dia_Man, UpdateInsert_9000, Delete_9000 and Inserta_Loteria each open their
 * own connection from MyConnectionString_01 and start a transaction. They build command text with
 * "?" placeholders through Agrega_Param, then commit or roll back. Database failures come back as
 * a cleaned message string, false or an empty object instead of an exception. Lee_Serial_DDia puts
 * a web-service read in front of local generation. Lee_Seriales_DDia_Local walks the consorcio
 * rows and either reuses a stored serial or asks each consorcio's configured URL for one and saves
 * it locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Npgsql;
using System.Security.Cryptography;
using System.Timers;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Adds the value as an unnamed positional parameter, turning null into an empty string,
        /// and returns the "?" placeholder for it. OLE DB binds "?" by position, so parameters must
        /// be added in the order their placeholders appear. Calling this left to right inside one
        /// string concatenation keeps the two in step, so reordering the pieces of a concatenation
        /// also reorders the bound values.
        /// </summary>
        private String Agrega_Param(OleDbCommand ii_cmd, Object ii_Valor)
        {
            ii_cmd.Parameters.AddWithValue("?", ii_Valor ?? "");
            return "?";
        }

        /// <summary>
        /// Returns "" when the insert is committed and otherwise the exception message passed
        /// through Borra_Char_Esp. Callers such as Lee_Serial_DDia therefore treat any non-empty
        /// result as a failure.
        /// </summary>
        public String Genera_Serial_Del_Dia_Man(String ii_consorcio)
        {
            // This runs before any try block, so a null consorcio throws straight to the caller
            // instead of becoming a returned message.
            ii_consorcio = ii_consorcio.ToString().Trim();
            DateTime v_fecha_servidor = this.Lee_Fecha_Servidor();
            String lo_d_0_aux = "";
            DateTime fecha_act = new CNL_DB().Lee_Fecha_Servidor();
            Int32 numeroRAndom = new Lib_BELRELOR().GeneraRandon(1, 99999);

            // The serial is the timestamp from Lee_Fecha_Servidor in 15 digits (yyMMddHHmmssfff)
            // followed by the random number padded to five digits, giving 20 characters. A random
            // value of 42 adds "00042".
            String serial = v_fecha_servidor.ToString("yyMMddHHmmssfff")
                + numeroRAndom.ToString("00000");

            Boolean result01;
            try
            {


                using (OleDbConnection conn = new OleDbConnection(this.MyConnectionString_01))
                {
                    conn.Open();
                    // The write runs in a transaction so a failed procedure call can be rolled
                    // back. Commit happens only after ExecuteNonQuery returns.
                    OleDbTransaction myTrans = conn.BeginTransaction();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = myTrans;

                    try
                    {
                        // The text becomes " GSDiaM ?,?,?", with company, consorcio and serial
                        // bound in that order.
                        String myCmd = " GSDiaM " +
                                Agrega_Param(cmd, MyCompania) + "," +
                                Agrega_Param(cmd, ii_consorcio) + "," +
                                Agrega_Param(cmd, serial);

                        long me_Filas = 0;
                        result01 = false;

                        cmd.CommandText = myCmd;
                        // Only ExecuteNonQuery is guarded here. Its failure rolls back and returns
                        // the cleaned message immediately, so the Commit below is never reached.
                        try
                        {
                            me_Filas = cmd.ExecuteNonQuery();
                            result01 = true;
                        }
                        catch (Exception e)
                        {
                          
                            // The rollback has its own try so that a failing rollback cannot
                            // replace the original error message that is returned.
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }

                            return new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                        }


                        // A failing Commit is caught by the enclosing catch, which attempts a
                        // rollback and returns that message.
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception e2)
                        {
                        }
                        return new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                        
                    }



                }

                
            }
            catch (Exception ErrorCatch)
            {
                // This outermost catch covers failures of Open and BeginTransaction, where no
                // transaction exists to roll back.
                return new Lib_BELRELOR().Borra_Char_Esp(ErrorCatch.Message);
               
            }

        }

        public String Lee_Serial_DDia(String ii_Tipo, String ii_Consorcio)
        {
            String lv_serial = Lee_Serial_Del_Dia_WS(ii_Consorcio);
            if (lv_serial != "")
            {
                // For tipo "T" and serial "S1" this gives "@00#T#S1%".
                return "@00#" + ii_Tipo + "#" + lv_serial+"%";
            }

            // Genera_Serial_Del_Dia_Man returns "" on success, so a non-empty value here is an
            // error text, which is sent back under "@20".
            String lv_serial_genera = Genera_Serial_Del_Dia_Man(ii_Consorcio);
            if (lv_serial_genera != "")
            {
                return "@20#" + ii_Tipo + "#" + lv_serial_genera + "%";
            }


            // A second read picks up the serial that the generator just stored.
            lv_serial = Lee_Serial_Del_Dia_WS(ii_Consorcio);
            if (lv_serial != "")
            {
                return "@00#" + ii_Tipo + "#" + lv_serial+"%";
            }

            // Reached only after a successful generation followed by an empty read.
            // lv_serial_genera is "" here, so the reply has an empty value field, for example
            // "@21#T#%".
            return "@21#" + ii_Tipo + "#" + lv_serial_genera + "%";

        }

        /// <summary>
        /// Builds one E_Reg9047b for each consorcio that has or obtains a serial for the day. A
        /// serial already found by Lee_Serial_DDia_Esp is reused. Otherwise one is requested from
        /// the consorcio's configured URL and is added only if Graba_Serial_Del_Dia_Local reports
        /// success. Every failure is swallowed, and the list gathered up to that point is returned.
        /// </summary>
        public List<E_Reg9047b> Lee_Seriales_DDia_Local(
           String ii_MyDB,
           Boolean ii_MyServerPasarela,
           Boolean ii_MyNecesitaSerial,
           DateTime ii_Fecha_Act,
           String ii_Pasarela_Name,
           String ii_MyVersion_Act,
           int ii_MyGBanca,
           List<ty_EGlobales_01GN> ii_LEGlobales_01GN)
        {


            List<E_Reg9047b> misLE_Reg9047b = new List<E_Reg9047b>();
            E_Reg9047b miE_Reg9047b = new E_Reg9047b();

            // A gateway server, or a caller that needs no serial, gets an empty list without
            // touching the database.
            if (ii_MyServerPasarela) return misLE_Reg9047b;
            if (!ii_MyNecesitaSerial) return misLE_Reg9047b;

            DataTable dtLEst = new DataTable(this.Lee_DTName("DT01"));

            ty_EGlobales_00GN lv_ty_EGlobales_00GN = new ty_EGlobales_00GN();

            try
            {
                // Both a stored-procedure form and a table-function form of the consorcio query
                // are handed to Traduce_Db_lee together with ii_MyDB, which runs the read.
                String StoreProc = "L9002 " +
                "'" + MyCompania + "'";

                String querySQL01 =
                " select * from LGlobales_00GN(" +
                "'" + MyCompania + "')";

                dtLEst = this.Traduce_Db_lee(ii_MyDB, StoreProc, querySQL01);

                long numFilas = dtLEst.Rows.Count;
                // With no consorcio rows a fresh empty list is returned.
                if (numFilas <= 0) return new List<E_Reg9047b>();

                Lib_BELRELOR lv_Lib_BELRELOR = new Lib_BELRELOR();
                ty_EGlobales_01GN lv_ty_EGlobales_01GN = new ty_EGlobales_01GN();

                String lv_Consorcio_01 = "";
                String lv_serial = "";

                Boolean lv_Existe_en_db = false;



                for (int i = 0; i < numFilas; i++)
                {


                    // A new object is needed for each row because every added entry is kept in the
                    // list. Reusing one instance would make all entries show the last row's
                    // values.
                    miE_Reg9047b = new E_Reg9047b();
                    lv_Existe_en_db = false;

                    lv_Consorcio_01 = dtLEst.Rows[i]["consorcio_9002"].ToString().Trim();
                    // A non-empty serial already recorded for this consorcio is taken as is, and
                    // no remote request is made.
                    lv_serial = this.Lee_Serial_DDia_Esp(lv_Consorcio_01);

                    if (lv_serial != "")
                    {

                        lv_Existe_en_db = true;

                        miE_Reg9047b.consorcio_9047b = lv_Consorcio_01;
                        miE_Reg9047b.serial_9047b = lv_serial;
                        // Only the date part of ii_Fecha_Act is stored. This field is set only in
                        // this branch.
                        miE_Reg9047b.fecha_9047b = ii_Fecha_Act.Date;

                        misLE_Reg9047b.Add(miE_Reg9047b);
                        continue;
                    }


                    // Finds this consorcio's settings in the passed-in list. An empty
                    // aprobar_p_url_01GN means there is nowhere to ask, so the consorcio is
                    // skipped and gets no entry.
                    lv_ty_EGlobales_01GN = this.Busca_EGlobales_01GN(lv_Consorcio_01, ii_LEGlobales_01GN);

                    if (lv_ty_EGlobales_01GN.aprobar_p_url_01GN == "")
                    {
                        continue;
                    }

                    
                    // All three strings come from the same ii_Fecha_Act value, so the request
                    // line, the serial seed and the credential encoding share one instant.
                    String lv_FechaCD = ii_Fecha_Act.ToString("yyMMdd.HHmmss");
                    String lv_serial0 = ii_Fecha_Act.ToString("yyMMddHHmmssfff");
                    String lv_fecha_pwd = ii_Fecha_Act.ToString("HHmmss");

                    String lv_PWD = "";


                    // The stored password is first decoded with its key. It is then encoded again
                    // together with the user name using the HHmmss string, so the credentials sent
                    // depend on the time of the request.
                    lv_PWD = lv_Lib_BELRELOR.Decodifica_Esp_P(lv_ty_EGlobales_01GN.password_a_01GN, lv_ty_EGlobales_01GN.key_a_01GN);

                    String lv_u = lv_Lib_BELRELOR.Codifica_PWD_P(lv_ty_EGlobales_01GN.usuario_a_01GN, lv_fecha_pwd);
                    lv_PWD = lv_Lib_BELRELOR.Codifica_PWD_P(lv_PWD, lv_fecha_pwd);

                    // The consorcio code is prefixed to the 15-digit timestamp. Consorcio "7"
                    // gives a 16-character value, which is used both in the line and as an
                    // argument to Ejecuta_WS_CMD.
                    String lv_serialnew = lv_Consorcio_01 + lv_serial0;

                    String lo_comando = "LSD";

                    // Fields are joined with "#" and the last field packs gateway name, version,
                    // GBanca number and consorcio with "|". The sequence is
                    // "11#LSD#serial#user#pwd#yyMMdd.HHmmss#QJM#estacion#pasarela|version|gbanca|consorcio".
                    String myLinea = "11" + "#" + lo_comando + "#" +
                        lv_serialnew + "#" + lv_u + "#" + lv_PWD + "#" +
                        lv_FechaCD + "#" +
                        "QJM" + "#" +
                        lv_ty_EGlobales_01GN.estacion_a_01GN + "#" +
                        ii_Pasarela_Name + "|" + ii_MyVersion_Act + "|" +
                        ii_MyGBanca.ToString() + "|" + lv_Consorcio_01
                        + "";

                    // The line is wrapped as "@s...%", giving "@s11#LSD#...%".
                    myLinea = "@s" + myLinea + "%";

                    String miCliente_Aprobar_Retorna = new CNL_WS().Ejecuta_WS_CMD(
                        lv_ty_EGlobales_01GN.aprobar_p_url_01GN, myLinea,
                        lv_serialnew, lo_comando);


                    // A reply shorter than three characters makes Substring throw. The outer catch
                    // then ends the loop, and the consorcios after this one are not processed.
                    if (miCliente_Aprobar_Retorna.Substring(0, 3) == "@00")
                    {
                        String[] Lineas = miCliente_Aprobar_Retorna.Split('#');
                        // Only a reply that splits into exactly three "#" fields is used, and the
                        // third field is the serial. For example, "@00#X#ABC" yields "ABC". Any
                        // other shape adds nothing for this consorcio.
                        if (Lineas.Length == 3)
                        {
                            lv_Existe_en_db = true;

                            String lc_serialNew =
                                new Lib_BELRELOR().Borra_Char_Esp(Lineas[2].ToString().Trim());
                            miE_Reg9047b.consorcio_9047b = lv_Consorcio_01;
                            miE_Reg9047b.serial_9047b = lc_serialNew;


                            // The received serial is saved locally first. It enters the returned
                            // list only when the save returns "", so the list never holds a serial
                            // that failed to save.
                            String ll_result = this.Graba_Serial_Del_Dia_Local(
                                miE_Reg9047b.consorcio_9047b,
                                miE_Reg9047b.serial_9047b);

                            if (ll_result == "")
                            {
                                misLE_Reg9047b.Add(miE_Reg9047b);
                            }
                        }
                        continue;
                    }
                }

            }

            catch (Exception ErrorCatch)
            {
            }

            // After an exception this may be a partial list, holding only the consorcios handled
            // before the failure.
            return misLE_Reg9047b;
        }


        /// <summary>
        /// Returns station, banca and consorcio codes with their status values, all upper-cased and
        /// trimmed, from the first row of LConBanDEst. A default ty_EConBanEst comes back when
        /// nothing is found or on any error, so the two cases look the same to the caller.
        /// </summary>
        public ty_EConBanEst Lee_ConBanDEst(String ii_Estacion)
        {
            ty_EConBanEst MyEConBanEst = new ty_EConBanEst();

            String querySQL;
            DataTable dt = new DataTable(this.Lee_DTName("DT01"));
            String mdl = ii_Estacion.ToString().Trim();

            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.MyConnectionString_01))
                {
                    conn.Open();

                    OleDbCommand cmd = conn.CreateCommand();
                    // Text " LConBanDEst ?,?" with company then station bound by position.
                    querySQL = " LConBanDEst " +
                        Agrega_Param(cmd, MyCompania.ToString()) + "," +
                        Agrega_Param(cmd, ii_Estacion.ToString());



                    cmd.CommandText = querySQL;
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dt);


                    long numFilas = dt.Rows.Count;
                    if (numFilas <= 0) return MyEConBanEst;


                    // Only row 0 is read, so any further rows are ignored.
                    int conta = 0;
                    MyEConBanEst.estacion_9005 =
                    dt.Rows[conta]["estacion_9005"].ToString().ToUpper().Trim();
                    MyEConBanEst.statu_9005 =
                    dt.Rows[conta]["statu_9005"].ToString().ToUpper().Trim();
                    MyEConBanEst.banca_9003 =
                    dt.Rows[conta]["banca_9003"].ToString().ToUpper().Trim();
                    MyEConBanEst.statu_9003 = dt.Rows[conta]["statu_9003"].ToString().ToUpper().Trim();
                    MyEConBanEst.consorcio_9002 =
                    dt.Rows[conta]["consorcio_9002"].ToString().ToUpper().Trim();
                    MyEConBanEst.statu_9002 =
                    dt.Rows[conta]["statu_9002"].ToString().ToUpper().Trim();

                    return MyEConBanEst;

                }

            }
            catch (Exception ErrorCatch)
            {
                // Any failure, including Open, returns the default object, the same result as an
                // empty query.
                return MyEConBanEst;
            }
        }

        /// <summary>
        /// Inserts a REG9000 group when ii_modo is "a" in any letter case, and otherwise updates
        /// description and status for the company and group number. The result is true only after a
        /// commit. Every exception, including a null ii_modo, ends in false.
        /// </summary>
        public Boolean UpdateInsert_9000(EGrupoControl ii_EGrupoControl, String ii_usuario, String ii_modo)
        {

            String querySQL;
            Boolean someErrorOccurred = false;


            Boolean result01;
            long insertcount = 0;
            String MyCMD = "";

            // The timestamp is the local machine clock as "yyyy/MM/dd HH:mm:ss" text, not the
            // database server time.
            DateTime lv_fechaact = DateTime.Now;
            String lv_fechaacts = "";
            lv_fechaacts = lv_fechaact.ToString("yyyy/MM/dd HH:mm:ss");


            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        OleDbTransaction myTrans = conn.BeginTransaction();
                        OleDbCommand cmd = conn.CreateCommand();
                        cmd.Transaction = myTrans;


                        if (ii_modo.ToLower() == "a")
                        {
                            // The VALUES list has no column names, so the eight placeholders must
                            // match REG9000's column order. User and timestamp are bound twice, in
                            // the sixth to eighth positions after company, group, description and
                            // status.
                            MyCMD = " INSERT INTO REG9000 VALUES(" +
                                Agrega_Param(cmd, MyCompania.ToString()) + "," +
                                Agrega_Param(cmd, ii_EGrupoControl.grupo_c_numero_9000) + "," +
                                Agrega_Param(cmd, ii_EGrupoControl.descr_9000) + "," +
                                Agrega_Param(cmd, ii_EGrupoControl.statu_9000) + "," +
                                Agrega_Param(cmd, ii_usuario) + "," +
                                Agrega_Param(cmd, lv_fechaacts) + "," +
                                Agrega_Param(cmd, ii_usuario) + "," +
                                Agrega_Param(cmd, lv_fechaacts) +
                                ")";
                        }
                        else
                        {
                            // The WHERE clause binds company and group number last. This matches
                            // their placement at the end of the concatenation, which keeps
                            // positional binding correct.
                            MyCMD = " UPDATE REG9000 SET " +
                                " descr_9000= " +
                                Agrega_Param(cmd, ii_EGrupoControl.descr_9000) + ", " +
                                " statu_9000= " +
                                Agrega_Param(cmd, ii_EGrupoControl.statu_9000) + ", " +
                                " modifi_por_9000= " +
                                Agrega_Param(cmd, ii_usuario) + ", " +
                                " fecha_mod_9000= " +
                                Agrega_Param(cmd, lv_fechaacts) +
                                " Where compania_9000 = " +
                                Agrega_Param(cmd, MyCompania) + " and " +
                                " grupo_c_numero_9000 = " +
                                Agrega_Param(cmd, ii_EGrupoControl.grupo_c_numero_9000);

                        }


                        insertcount = 0;
                        result01 = false;

                        cmd.CommandText = MyCMD;
                        try
                        {
                            // The affected row count is not checked, so an update that matches no
                            // row still commits and returns true.
                            insertcount = cmd.ExecuteNonQuery();
                            myTrans.Commit();
                            result01 = true;
                            return true;
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            // Execute or commit failures attempt a rollback and report only false.
                            // The error text is discarded.
                            return false;


                        }




                    }
                    catch (Exception e)
                    {
                        // Catches failures of Open, BeginTransaction and the ToLower call on a
                        // null mode.
                        return false;
                        

                    }



                }


            }
            catch (Exception ErrorCatch)
            {
                return false;
                

            }
        }



        /// <summary>
        /// Deletes the REG9000 row for the company and the given group number. It returns "" after
        /// commit, or the upper-cased, trimmed exception message cleaned by Borra_Char_Esp.
        /// Deleting a group that does not exist also returns "", because the row count is not
        /// checked.
        /// </summary>
        public String Delete_9000(String ii_Campo)
        {

            Boolean someErrorOccurred = false;
            String querySQL;


            Boolean result01;
            long insertcount = 0;
            String MyCMD = "";

            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        conn.Open();
                        OleDbTransaction myTrans = conn.BeginTransaction();
                        OleDbCommand cmd = conn.CreateCommand();
                        cmd.Transaction = myTrans;


                        MyCMD = " Delete Reg9000 where compania_9000= " +
                            Agrega_Param(cmd, MyCompania) + " and grupo_c_numero_9000 =" +
                            Agrega_Param(cmd, ii_Campo);




                        insertcount = 0;
                        result01 = false;

                        cmd.CommandText = MyCMD;
                        try
                        {
                            insertcount = cmd.ExecuteNonQuery();
                            myTrans.Commit();
                            result01 = true;
                            return "";
                        }
                        catch (Exception e)
                        {
                            querySQL = e.Message.ToString().ToUpper().Trim();
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }

                            // The message is normalised the same way in all three catch blocks, so
                            // callers see one format whichever step failed.
                            querySQL = e.Message.ToString().ToUpper().Trim();
                            querySQL = new Lib_BELRELOR().Borra_Char_Esp(querySQL);
                            return querySQL;
                        }





                    }
                    catch (Exception ErrorCatch)
                    {
                        // Covers Open and BeginTransaction failures. No rollback is attempted
                        // because the transaction may not exist.
                        querySQL = ErrorCatch.Message.ToString().ToUpper().Trim();
                        querySQL = new Lib_BELRELOR().Borra_Char_Esp(querySQL);
                        return querySQL;
                    }



                }


            }
            catch (Exception ErrorCatch)
            {
                querySQL = ErrorCatch.Message.ToString().ToUpper().Trim();
                querySQL = new Lib_BELRELOR().Borra_Char_Esp(querySQL);

                return querySQL;


            }
        }


        /// <summary>
        /// True only when at least one reg0201 row matches the company and user. An empty user
        /// returns false without a query. A null user passes this check and is bound as "" by
        /// Agrega_Param.
        /// </summary>
        public Boolean Lee_Existe_reg0201(String ii_Campo)
        {
            Lib_BELRELOR lv_Lib_BELRELOR;
            String querySQL;
            String nomDT;
            DataTable dt;
            Boolean result;

            // Only the empty string is short-circuited. Whitespace-only input still runs the
            // query.
            if (ii_Campo == "")
            {
                return false;
            }
            lv_Lib_BELRELOR = new Lib_BELRELOR();
            querySQL = "";
            nomDT = this.Lee_DTName("");
            dt = new DataTable("DT01" + nomDT);
            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.MyConnectionString_01))
                {
                    conn.Open();

                    OleDbCommand cmd = conn.CreateCommand();
                    querySQL = " Select * from reg0201 " +
                        " where " +
                        "compania_0201 = " +
                        Agrega_Param(cmd, MyCompania) + " and " +
                        "usuario_0201 = " +
                        Agrega_Param(cmd, ii_Campo);

                    cmd.CommandText = querySQL;
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dt);

                }
                // The connection is disposed when the using block ends, but the DataTable was
                // already filled, so counting rows afterwards is fine.
                long numFilas = dt.Rows.Count;

                if (numFilas <= 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ErrorCatch)
            {
                // A database error returns false, which cannot be told apart from "no such user".
                return false;
            }
        }


        public String Inserta_Loteria(Ety_Loteria_9007 ii_Ety_Loteria_9007, String ii_usuario, String ii_mode)
        {
            Boolean someErrorOccurred = false;


            Boolean result01;
            long insertcount = 0;
            String myLinea = "";
            String Accion = "I9007";

            // The comparison is case-sensitive, so "A" selects U9007. UpdateInsert_9000, by
            // contrast, lower-cases its mode.
            if (ii_mode == "a")
            {
                Accion = "I9007";
            }
            else
            {
                Accion = "U9007";
            }

            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.MyConnectionString_01))
                {
                    conn.Open();
                    OleDbTransaction myTrans = conn.BeginTransaction();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.Transaction = myTrans;

                    try
                    {


                        // The bound order must match the procedure's parameter list exactly. It is
                        // company and lottery key, then description, sequence and day flags,
                        // "activa" flags, status and schedule fields, "valor_max" limits,
                        // "p_ventas" values and "p_rifero" values, with the user last. Inserting
                        // or moving one Agrega_Param line shifts every value after it.
                        myLinea = "EXEC " + Accion + " " +
                            Agrega_Param(cmd, MyCompania) + "," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.loteria_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.descr_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.sec_hacer_tick_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.sec_pago_tick_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.sec_gana_ticket_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.sec_comirifero_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_domi_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_lune_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_mart_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_mier_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_juev_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_vier_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_saba_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_qui_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_pale_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_tri_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_td_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_p3c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_p3d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_p4c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_p4d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_comb_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_pd_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_L04_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_L05_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_L06_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_L07_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_L08_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_s6_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_cc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_jp_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_q_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_p_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_pd_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_t_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_td_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_b_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_s_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_bm_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_bc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.activa_bi_9007) + " ," +


                            Agrega_Param(cmd, ii_Ety_Loteria_9007.statu_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.grupo_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.dia_semana_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.hora_inicio_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.hora_cierre_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.tchequea_ant_hcierre_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.tipo_combinacion_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.numeros_max_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.cantidad_num_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.num_extra_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.cant_max_quini_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_pale_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_tri_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_td_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_p3c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_p3d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_p4c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_p4d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_comb_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_pd_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_L04_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_L05_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_L06_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_L07_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_L08_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_s6_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_cc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_jp_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_q_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_p_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_pd_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_t_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_td_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_b_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_s_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_bm_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_bc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.valor_max_bi_9007) + " ," +


                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_quiniela_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_pale_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_tripleta_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_td_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_p3c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_p3d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_p4c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_p4d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_combinado_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_pd_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_L04_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_L05_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_L06_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_L07_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_L08_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_s6_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_cc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_jp_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_q_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_p_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_pd_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_t_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_td_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_b_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_s_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_bm_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_bc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_ventas_bi_9007) + " ," +


                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_quiniela_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_pale_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_tripleta_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_td_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_p3c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_p3d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_p4c_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_p4d_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_combinado_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_pd_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_L04_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_L05_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_L06_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_L07_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_L08_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_s6_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_cc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_jp_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_q_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_p_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_pd_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_t_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_td_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_b_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_s_e_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_bm_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_bc_9007) + " ," +
                            Agrega_Param(cmd, ii_Ety_Loteria_9007.p_rifero_bi_9007) + " ," +

                            Agrega_Param(cmd, ii_usuario)
                            ;

                        insertcount = 0;
                        result01 = false;

                        cmd.CommandText = myLinea;
                        try
                        {
                            // Only the execute step is guarded here. Its failure rolls back and
                            // returns the cleaned message at once.
                            insertcount = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            myLinea = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            return myLinea;
                        }


                        // A failing Commit jumps to the catch below, which rolls back but does not
                        // return.
                        myTrans.Commit();
                        return "";




                    }
                    catch (Exception e)
                    {
                        try
                        {
                            // After this rollback, control leaves the using block and falls
                            // through to the fixed "@01" message.
                            myTrans.Rollback();
                        }
                        catch (Exception e2)
                        {
                        }
                    }



                }


            }
            catch (Exception ErrorCatch)
            {
                // Reached when Open, BeginTransaction or CreateCommand throws, before the inner
                // try starts.
                myLinea = new Lib_BELRELOR().Borra_Char_Esp(ErrorCatch.Message);
                return myLinea;


            }

            // Reached only through the inner catch that swallows the exception, in practice a
            // failed commit.
            myLinea = "@01#MSG#No Actualizo La Loteria%";
            return myLinea;
        }



    }
}
