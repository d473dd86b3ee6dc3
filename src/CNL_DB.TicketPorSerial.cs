/*
 * Looks up ticket rows through OleDb stored procedures and returns their fields through ref
 * parameters, with a message string as the result: empty means success, anything else is a Spanish
 * message or an exception's Message. The serial lookups query LTicket_PAxS first and fall back to
 * LTicket_PAxS_H when it returns no rows, recording in rr_Reg which one answered as "9011" or
 * "9014" so the column suffixes match. The duplicate-control method reads a ticket by serial,
 * enforces a five-minute window and a station match, then builds an '@'…'%' reply frame, in one
 * case after asking another consortium through a web-service call. The two annulment readers fetch
 * one row by station, sequence and document or by serial, and can require status "A". Every method
 * opens its own connection from MyConnectionString_01 and passes MyCompania as the first
 * positional parameter.
 */
using System;
using Npgsql;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {

        // Rev 01 : Lee_ticket_XSerial---------------------------------------
        public string Lee_ticket_XSerial(string ii_Serial,
                                                      ref string rr_Estacion,
                                                      ref string rr_Secuencia,
                                                      ref string rr_Documento,
                                                      ref decimal rr_ValorGano,
                                                      ref decimal rr_Impuesto,
                                                      ref string rr_Statu,
                                                      ref DateTime rr_fecha_act,
                                                      ref DateTime rr_fecha_juego,
                                                      ref int rr_n_sorteo,
                                                      ref decimal rr_valor_L08,
                                                      ref string rr_Reg
                                                      )
        {

            // Returns "" when a usable ticket is found for ii_Serial and fills the ref outputs;
            // otherwise it returns a message. Only the first row of whichever result set answered
            // is used. rr_Estacion, rr_Secuencia and rr_Documento are not reset here, so on any
            // failure they keep whatever the caller passed in. The numeric and date outputs below
            // start from zero, empty or 1900-01-01.
            int i = 0;

            rr_ValorGano = 0;
            rr_Impuesto = 0;
            rr_Statu = "";
            rr_fecha_act = new DateTime(1900, 1, 1);
            rr_fecha_juego = new DateTime(1900, 1, 1);
            rr_n_sorteo = 0;
            rr_valor_L08 = 0;
            DateTime xD01 = new DateTime(1900, 1, 1);

            // rr_Reg starts as "9014" and becomes "9011" only when the first procedure supplies
            // the ticket, so callers can read it to know which column family was used.
            rr_Reg = "9014";


            string xQ1 = "";
            string OleCadena = "";
            DataTable myDT_01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The outer try catches failures while creating the connection. The inner one
                // catches failures while opening, querying and parsing. Both return the
                // exception's Message as the result.
                using (OleDbConnection myConnection_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_01.Open();
                        // OleDb matches '?' placeholders by position, so the parameters must be
                        // added in this order: company first, serial second. The names given to
                        // AddWithValue play no part in matching. A null company or serial is sent
                        // as an empty string.
                        OleCadena = "exec LTicket_PAxS ?,?";
                        OleDbCommand myCommand = myConnection_01.CreateCommand();
                        myCommand.CommandText = OleCadena;
                        myCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@Serial", ii_Serial ?? "");
                        OleDbDataAdapter sda = new OleDbDataAdapter();
                        sda.SelectCommand = myCommand;
                        sda.Fill(myDT_01);
                        Int64 Num_Records = myDT_01.Rows.Count;
                        if (Num_Records > 0)
                        {
                            i = 0;
                            // rr_Statu is assigned before the checks, so a caller still sees the
                            // status letter when one of the rejection messages is returned.
                            rr_Statu = myDT_01.Rows[i]["statu_9011"].ToString().Trim().ToString();
                            // Status rules: N is annulled; P, O, M and T are paid; B and R are
                            // blocked; D is deposited. Any other letter, such as A or an empty
                            // value, falls through and the ticket is read in full.
                            if (rr_Statu == "N") { return "Este Tcket Esta Anulado"; }
                            if (rr_Statu == "P" || rr_Statu == "O" || rr_Statu == "M" || rr_Statu == "T")
                            {
                                return "Este Ticket Esta Pago";
                            }
                            if (rr_Statu == "B" || rr_Statu == "R")
                            {
                                return "Este Ticket Esta Bloqueado";
                            }
                            if (rr_Statu == "D")
                            {
                                return "Este Ticket Esta Depositado";
                            }

                            xQ1 = myDT_01.Rows[i]["gano_ticket_9011"].ToString().Trim().ToUpper();
                            rr_Estacion = myDT_01.Rows[i]["estacion_9011"].ToString().Trim();
                            rr_Secuencia = myDT_01.Rows[i]["sec_ticket_9011"].ToString().Trim();
                            rr_Documento = myDT_01.Rows[i]["doc_ticket_9011"].ToString().Trim();
                            // Values go through ToString and are re-parsed with the current
                            // culture. A NULL column becomes an empty string, so decimal.Parse or
                            // int.Parse throws FormatException and the inner catch returns its
                            // message, leaving earlier outputs already set. The DateTime casts
                            // likewise throw on NULL.
                            rr_ValorGano = decimal.Parse(myDT_01.Rows[i]["valor_ganara_9011"].ToString().Trim());
                            rr_fecha_act = (DateTime)myDT_01.Rows[i]["fecha_act_9011"];
                            rr_fecha_juego = (DateTime)myDT_01.Rows[i]["fecha_juego_9011"];
                            rr_n_sorteo = int.Parse(myDT_01.Rows[i]["n_sorteo_9011"].ToString().Trim());
                            rr_valor_L08 = decimal.Parse(myDT_01.Rows[i]["valor_L08_9011"].ToString());
                            rr_Impuesto = decimal.Parse(myDT_01.Rows[i]["valor_impuesto_9011"].ToString());
                            rr_Reg = "9011";
                            return "";
                        }
                        // Si no lo consigue es xQue puede ser un ticket anterior
                        //----------------------------
                        OleCadena = "exec LTicket_PAxS_H ?,?";
                        // The same command, connection and parameter pair are reused and only
                        // CommandText changes, so the fallback procedure receives the same company
                        // and serial. A fresh table keeps the first result's schema out of the
                        // second fill.
                        myDT_01 = new DataTable(Lee_DTName("DT01"));
                        myCommand.CommandText = OleCadena;
                        sda.SelectCommand = myCommand;
                        sda.Fill(myDT_01);
                        Num_Records = myDT_01.Rows.Count;
                        // When neither procedure finds the serial, the call ends here with rr_Reg
                        // still "9014" and the outputs at their reset values.
                        if (Num_Records <= 0) return "No Pudo Leer Este Ticket";
                        // Continua Lectura en Historico
                        i = 0;
                        // The same status rules as the first branch apply, now read from the _9014
                        // columns.
                        rr_Statu = myDT_01.Rows[i]["statu_9014"].ToString().Trim().ToString();
                        if (rr_Statu == "N") { return "Este Ticket Esta Anulado"; }
                        if (rr_Statu == "P" || rr_Statu == "O" || rr_Statu == "M" || rr_Statu == "T")
                        {
                            return "Este Ticket Esta Pago";
                        }
                        if (rr_Statu == "B" || rr_Statu == "R")
                        {
                            return "Este Ticket Esta Bloqueado";
                        }
                        if (rr_Statu == "D")
                        {
                            return "Este Ticket Esta Depositado";
                        }

                        xQ1 = myDT_01.Rows[i]["gano_ticket_9014"].ToString().Trim().ToUpper();
                        rr_Estacion = myDT_01.Rows[i]["estacion_9014"].ToString().Trim();
                        rr_Secuencia = myDT_01.Rows[i]["sec_ticket_9014"].ToString().Trim();
                        rr_Documento = myDT_01.Rows[i]["doc_ticket_9014"].ToString().Trim();
                        rr_ValorGano = decimal.Parse(myDT_01.Rows[i]["valor_ganara_9014"].ToString().Trim());
                        rr_fecha_act = (DateTime)myDT_01.Rows[i]["fecha_act_9014"];
                        rr_fecha_juego = (DateTime)myDT_01.Rows[i]["fecha_juego_9014"];
                        rr_n_sorteo = int.Parse(myDT_01.Rows[i]["n_sorteo_9014"].ToString().Trim());
                        rr_valor_L08 = decimal.Parse(myDT_01.Rows[i]["valor_L08_9014"].ToString());
                        rr_Impuesto = decimal.Parse(myDT_01.Rows[i]["valor_impuesto_9014"].ToString());
                        rr_Reg = "9014";
                        return "";
                    }
                    catch (Exception e)
                    {
                        return e.Message;
                    }
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        //-----------------------------------------------------

        // Rev 01 : Lee_ticket_XSerial_Dir -----------------------------------
        public string Lee_ticket_XSerial_Dir(string ii_Serial,
                                                      ref string rr_Estacion,
                                                      ref string rr_Secuencia,
                                                      ref string rr_Documento,
                                                      ref decimal rr_ValorGano,
                                                      ref decimal rr_Impuesto,
                                                      ref string rr_Statu,
                                                      ref DateTime rr_fecha_act,
                                                      ref DateTime rr_fecha_juego,
                                                      ref string rr_Loteria,
                                                      ref int rr_n_sorteo,
                                                      ref decimal rr_valor_L08,
                                                      ref string rr_Reg)
        {




            // Reads the same two procedures as Lee_ticket_XSerial but never rejects a ticket by
            // status: the status letter is simply returned in rr_Statu along with the other
            // fields, and rr_Loteria is also filled. Column names are built by appending rr_Reg,
            // so the "9011" or "9014" tag chosen below decides which column family is read.
            int i = 0;

            rr_ValorGano = 0;
            rr_Impuesto = 0;
            rr_Statu = "";
            rr_fecha_act = new DateTime(1900, 1, 1);
            rr_fecha_juego = new DateTime(1900, 1, 1);
            rr_n_sorteo = 0;
            rr_valor_L08 = 0;
            DateTime xD01 = new DateTime(1900, 1, 1);
            // rr_Reg stays empty only when no row is found or the first query fails.
            rr_Reg = "";

            string xQ1 = "";
            string OleCadena = "";
            DataTable myDT_01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection myConnection_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_01.Open();
                        OleCadena = "exec LTicket_PAxS ?,?";
                        OleDbCommand myCommand = myConnection_01.CreateCommand();
                        myCommand.CommandText = OleCadena;
                        myCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@Serial", ii_Serial ?? "");
                        OleDbDataAdapter sda = new OleDbDataAdapter();
                        sda.SelectCommand = myCommand;
                        sda.Fill(myDT_01);
                        Int64 Num_Records = myDT_01.Rows.Count;
                        // Rows from the first procedure set the suffix to "9011" and skip the
                        // fallback query entirely.
                        if (Num_Records > 0) { rr_Reg = "9011"; }
                        else
                        {
                            // Fallback query: the reused command keeps its company and serial
                            // parameters.
                            OleCadena = "exec LTicket_PAxS_H ?,?";
                            myDT_01 = new DataTable(Lee_DTName("DT01"));
                            myCommand.CommandText = OleCadena;
                            sda.SelectCommand = myCommand;
                            sda.Fill(myDT_01);
                            Num_Records = myDT_01.Rows.Count;
                            if (Num_Records <= 0) return "No Pudo Leer Este Ticket";
                            rr_Reg = "9014";
                        }
                        i = 0;
                        // Example: with rr_Reg "9014" this reads column "statu_9014". If a result
                        // set lacks a column with that suffix, the DataRow indexer throws
                        // ArgumentException, and the catch returns it as text.
                        rr_Statu = myDT_01.Rows[i]["statu_" + rr_Reg].ToString().Trim().ToString();
                        xQ1 = myDT_01.Rows[i]["gano_ticket_" + rr_Reg].ToString().Trim().ToUpper();
                        rr_Estacion = myDT_01.Rows[i]["estacion_" + rr_Reg].ToString().Trim();
                        rr_Secuencia = myDT_01.Rows[i]["sec_ticket_" + rr_Reg].ToString().Trim();
                        rr_Documento = myDT_01.Rows[i]["doc_ticket_" + rr_Reg].ToString().Trim();
                        rr_ValorGano = decimal.Parse(myDT_01.Rows[i]["valor_ganara_" + rr_Reg].ToString().Trim());
                        rr_fecha_act = (DateTime)myDT_01.Rows[i]["fecha_act_" + rr_Reg];
                        rr_fecha_juego = (DateTime)myDT_01.Rows[i]["fecha_juego_" + rr_Reg];
                        // rr_Loteria is not reset at entry, so it holds the caller's value
                        // whenever the method returns before this line.
                        rr_Loteria = myDT_01.Rows[i]["loteria_" + rr_Reg].ToString().Trim();
                        rr_n_sorteo = int.Parse(myDT_01.Rows[i]["n_sorteo_" + rr_Reg].ToString().Trim());
                        rr_valor_L08 = decimal.Parse(myDT_01.Rows[i]["valor_L08_" + rr_Reg].ToString());
                        rr_Impuesto = decimal.Parse(myDT_01.Rows[i]["valor_impuesto_" + rr_Reg].ToString());
                        return "";
                    }
                    catch (Exception e)
                    {
                        return e.Message;
                    }
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        // -------------------------------------------------------

        // Rev 01 : Lee_ticket_Control_Duplicate ---------------------------------
        public string Lee_ticket_Control_Duplicate(DateTime ii_Fecha,
                                                                      int ii_GBanca,
                                                                      string ii_Serial,
                                                                      string ii_Estacion,
                                                                      bool if_Por_Autorizacion,
                                                                      ty_EEntrada ii_EEntrada,
                                                                      ty_EGlobales_01GN ii_EGlobales_01GN,
                                                                      ref string rr_MyError
                                                                      )
        {
            // The return value is either "" or a reply frame of the form "@00#IT#" followed by
            // '|'-separated fields and "%". Whenever the return is "", rr_MyError carries the
            // reason. Steps run in this order: read the ticket by serial, check the five-minute
            // window, check the station, compute xSerial_BELRELOR, then pick a reply shape. The
            // shape depends on if_Por_Autorizacion, the approval URL, the consortium and whether a
            // carton record exists.
            rr_MyError = "";

            //-----
            Lib_BELRELOR oLibGen = new Lib_BELRELOR();
            // eTicket collects the row values that every reply below is built from.
            E_Duplicate_IT eTicket = new E_Duplicate_IT();
            E_Respuesta_IT eRsp = new E_Respuesta_IT();

            int i = 0;
            string OleCadena = "";

            DataTable myDT_01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection myConnection_01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_01.Open();
                        // Unlike the serial lookups, there is no fallback procedure here. Zero
                        // rows ends the call with "No Pudo Leer Ticket" in rr_MyError.
                        OleCadena = "exec LTicket_ITDuplicate ?,?";
                        OleDbCommand myCommand = myConnection_01.CreateCommand();
                        myCommand.CommandText = OleCadena;
                        myCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@Serial", ii_Serial ?? "");
                        OleDbDataAdapter sda = new OleDbDataAdapter();
                        sda.SelectCommand = myCommand;
                        sda.Fill(myDT_01);
                        Int64 Num_Records = myDT_01.Rows.Count;
                        if (Num_Records <= 0) { rr_MyError = "No Pudo Leer Ticket"; return ""; }
                    }
                    catch (Exception e)
                    {
                        rr_MyError = e.Message;
                        return "";
                    }
                }
                // The connection is closed at this point, and the remaining work uses only the
                // filled table. Reading the row has its own catch, so a missing or NULL column
                // reports through rr_MyError.
                i = 0;

                try
                {
                    eTicket.Estacion = myDT_01.Rows[i]["estacion_9014"].ToString().ToUpper().Trim();
                    eTicket.Secuencia = myDT_01.Rows[i]["sec_ticket_9014"].ToString().Trim();
                    eTicket.Documento = myDT_01.Rows[i]["doc_ticket_9014"].ToString().Trim();
                    eTicket.fecha_act = (DateTime)myDT_01.Rows[i]["fecha_act_9014"];
                    // 2023/12/21
                    eTicket.NSorteo = int.Parse(myDT_01.Rows[i]["n_sorteo_9014"].ToString());
                    // The stored draw number is decremented once here, so every reply that uses
                    // eTicket.NSorteo sends the previous draw. Example: a row with n_sorteo_9014 =
                    // 150 yields 149 in the reply.
                    eTicket.NSorteo--; // El Sorteo Anterior
                    //-------------
                    eTicket.Valor = decimal.Parse(myDT_01.Rows[i]["valor_ticket_9014"].ToString().Trim());
                    eTicket.grupo_9007 = myDT_01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                }
                catch (Exception e)
                {
                    rr_MyError = e.Message;
                    return "";
                }
                // The ticket passes while ii_Fecha is at most five minutes after fecha_act_9014.
                // Example: a ticket from 10:00:00 passes a check at 10:05:00, since that is not
                // strictly later, and fails one at 10:05:01.
                DateTime fecha5Min = eTicket.fecha_act.AddMinutes(5);
                if ((fecha5Min) < ii_Fecha)
                {
                    rr_MyError = "Paso La Hora De Chequeo";
                    return "";
                }
                // The caller's station is upper-cased and trimmed to compare with the likewise
                // normalized row value. A ticket with an empty station is always rejected. A null
                // ii_Estacion throws here and is caught below into rr_MyError.
                ii_Estacion = ii_Estacion.ToString().ToUpper().Trim();
                if (eTicket.Estacion == "" || ii_Estacion != eTicket.Estacion)
                {
                    rr_MyError = "Error De Estacion";
                    return "";
                }
                // Consorcio_LN from these globals is compared with consorcio_a_01GN to choose
                // between the other-consortium path and the local path.
                E_VGlobales oGlobales = LLena_EVGlobales();

                // In a custom format, '/' and ':' are replaced by the current culture's date and
                // time separators. This same string goes into every reply.
                string xFecha_Ticket = eTicket.fecha_act.ToString("yyyy/MM/dd HH:mm:ss");
                // xSerial_BELRELOR is the first field of every success reply in this method.
                string xSerial_BELRELOR = oLibGen.Busca_Codigo_Serial_Ticket(ii_GBanca,
                                                                                         eTicket.Estacion,
                                                                                         eTicket.Secuencia,
                                                                                         eTicket.Documento,
                                                                                         xFecha_Ticket, 12);
                // Ojo Puede ser local o No
                if (!if_Por_Autorizacion)
                {
                    // Without authorization, the reply is built at once from local data in five
                    // fields: xSerial_BELRELOR, document, timestamp, previous draw number and the
                    // caller's serial.
                    rr_MyError = "";
                    return "@00#IT#" + xSerial_BELRELOR + "|" +
                                    eTicket.Documento + "|" +
                                    xFecha_Ticket + "|" +
                                    eTicket.NSorteo.ToString() +
                                    "|" + ii_Serial +
                               "%";
                }
                // When authorization is requested but aprobar_p_url_01GN is empty, none of the
                // branches below run and the method ends with "No Pudo Leer Ticket".
                if (if_Por_Autorizacion && ii_EGlobales_01GN.aprobar_p_url_01GN != "")
                {
                    // Aqui Por Si-> No Lo Consigue En Ticket De 19
                    //------------------------------
                    if (ii_EGlobales_01GN.consorcio_a_01GN != oGlobales.Consorcio_LN)
                    {
                        // 2023-12-22
                        string[] xCadenaF = ii_EEntrada.Fecha_C.Split(new char[] { '.' });
                        // The key is the second '.'-separated piece of Fecha_C. A Fecha_C without
                        // a '.' makes this index throw, which the outer catch turns into
                        // rr_MyError.
                        string xKey = xCadenaF[1];
                        //--------
                        // Primero Se Busca En Otro Consorcio
                        // 2023-12-22
                        string Aurorizacion = oLibGen.Decodifica_Esp_P(ii_EGlobales_01GN.password_a_01GN, ii_EGlobales_01GN.key_a_01GN);
                        // 2023-12-22
                        string xUsuario = oLibGen.Codifica_PWD_P(ii_EGlobales_01GN.usuario_a_01GN, xKey);
                        // The stored password is first decoded with key_a_01GN. The user and the
                        // decoded password are then each encoded with the same xKey taken from
                        // Fecha_C.
                        string xPassword = oLibGen.Codifica_PWD_P(Aurorizacion, xKey);
                        // The request frame is '#'-separated: the literal 11 and CIT, the caller's
                        // serial, encoded user, encoded password, Fecha_C, company and
                        // estacion_a_01GN.
                        string xTrama1 = "11#CIT#"+ 
                                                    ii_EEntrada.Serial + "#" + 
                                                    xUsuario+ "#" + 
                                                    xPassword+ "#" + 
                                                    ii_EEntrada.Fecha_C + "#" +
                                                    ii_EEntrada.Compania + "#" +
                                                    ii_EGlobales_01GN.estacion_a_01GN  ;
                        string Serial_xCopy1 = oLibGen.Codigica_String(ii_Serial);
                        // The copy field joins, with '|', the plain serial, gbanca_a_01GN and an
                        // encoded form of the serial. The whole request is wrapped as "@" + frame
                        // + "#" + copy + "%".
                        string Serial_xCopy = ii_Serial + "|" +
                                                          ii_EGlobales_01GN.gbanca_a_01GN.ToString() + "|" +
                                                          Serial_xCopy1;
                        string xTrama = "@" + xTrama1+"#" + Serial_xCopy + "%";
                        CNL_WS oWS = new CNL_WS();
                        // Ejecuta_WS_CMD sends the frame to aprobar_p_url_01GN. Its text reply is
                        // checked below in order, and each failure ends the call with its own
                        // rr_MyError: shorter than 3 characters, starting with EE, not starting
                        // with @00, then not exactly three '#'-parts.
                        String xRespuesta1_from_WS = oWS.Ejecuta_WS_CMD(ii_EGlobales_01GN.aprobar_p_url_01GN, xTrama, ii_EEntrada.Serial, "IT");
                        Boolean Esta_EnOtroConsorcio = false;
                        if (xRespuesta1_from_WS.Length < 3)
                        {
                            rr_MyError ="No Pudo Leer De Otro Consorcio" ;
                            return "";
                        }
                        else
                        {
                            // Because the reply is at least 3 characters long here, both Substring
                            // calls stay in range.
                            if (xRespuesta1_from_WS.Substring(0, 2) == "EE") { rr_MyError = "No pudo Salir Al Otro Consorcio"; return ""; }
                            // Ya Esta En Otro Consorcio
                            if (xRespuesta1_from_WS.Substring(0, 3) != "@00")
                            {
                                rr_MyError = "No Este En Otro Consorcio";
                                return "";
                            }
                            string[] xTramaR = xRespuesta1_from_WS.Split(new char[] { '#' });
                            int cntV = xTramaR.Length;
                            if (cntV != 3)
                            {
                                rr_MyError = "No Pudo Leer La Trama Del En Otro Consorcio";
                                return "";
                            }
                            // The third '#'-part holds '|'-separated fields, and only the first
                            // three are read. If there are fewer than three, the indexing throws
                            // and the outer catch reports it.
                            string[] xTramaR1 = xTramaR[2].Split(new char[] { '|' });
                            int cntV1 = xTramaR1.Length;
                            string xSerial = xTramaR1[0].ToString().Trim();
                            string Est_Original = xTramaR1[1].ToString().Trim();
                            string ticket_Original = xTramaR1[2].ToString().Trim();
                            rr_MyError = "";
                            // The reply from the other consortium has seven fields:
                            // xSerial_BELRELOR, document, timestamp, previous draw, the serial
                            // from the remote reply, sec_ticket_01GN and the remote Est_Original.
                            return "@00#IT#" + xSerial_BELRELOR + "|" +
                                                 eTicket.Documento + "|" +
                                                 xFecha_Ticket + "|" +
                                                 eTicket.NSorteo.ToString() + "|" +
                                                 xSerial + "|" +
                                                 ii_EGlobales_01GN.sec_ticket_01GN + "|" +
                                                 Est_Original +
                                            "%";
                        }
                        //------------- Fin Busca en Otro Consorcio
                    }
                    // Reached only when consorcio_a_01GN equals the local Consorcio_LN, because
                    // every path through the block above returns or throws.
                    if (ii_EGlobales_01GN.consorcio_a_01GN == oGlobales.Consorcio_LN)
                    {
                        // Lee_9013a looks up the caller's serial. A positive num_carta_a_9013a
                        // marks the ticket as a carton and selects the longer reply.
                        ty_E9013a oE9013a = Lee_9013a(ii_Serial);
                        bool esCarton = false;
                        if (oE9013a.num_carta_a_9013a > 0) esCarton = true;
                        if (!esCarton)
                        {
                            rr_MyError = "";
                            // The non-carton reply has seven fields, with xSerial_BELRELOR
                            // repeated in fifth position followed by sequence and document.
                            return "@00#IT#" + xSerial_BELRELOR + "|" +
                                eTicket.Documento + "|" +
                                xFecha_Ticket + "|" +
                                eTicket.NSorteo.ToString() + "|" +
                                xSerial_BELRELOR + "|" +
                                eTicket.Secuencia + "|" +
                                eTicket.Documento +
                           "%";
                        }
                        if (esCarton)
                        {
                            string xSerial_Carton = "";
                            // The carton reply needs Lee_reg9014_Carton to return "" and a
                            // non-empty xSerial_Carton. Otherwise control falls to the end with
                            // "No Pudo Leer Ticket".
                            string Mensaje_Carton = Lee_reg9014_Carton(eTicket.Estacion,
                                                                                          eTicket.Secuencia,
                                                                                          eTicket.Documento,
                                                                                          ref xSerial_Carton);
                            if (Mensaje_Carton == "" && xSerial_Carton != "")
                            {
                                rr_MyError = "";
                                // The carton reply has twelve fields and adds 1 back to NSorteo,
                                // so it carries the row's own draw number (150 stays 150) instead
                                // of the previous one. It continues with the 9013a serial,
                                // sec_ticket_01GN, document, aurorizacion_9013a, card number,
                                // series, play date as yyyyMMddHHmmss and the carton serial.
                                return "@00#IT#" + xSerial_BELRELOR + "|" +
                                eTicket.Documento + "|" +
                                xFecha_Ticket + "|" +
                                (eTicket.NSorteo + 1).ToString() + "|" +
                                oE9013a.serial_a_9013a + "|" +
                                ii_EGlobales_01GN.sec_ticket_01GN + "|" +
                                eTicket.Documento + "|" +
                                oE9013a.aurorizacion_9013a + "|" +
                                oE9013a.num_carta_a_9013a.ToString() + "|" +
                                oE9013a.num_serie_a_9013a.ToString() + "|" +
                                oE9013a.fecha_juego_9013a.ToString("yyyyMMddHHmmss") + "|" +
                                xSerial_Carton +
                           "%";
                            }
                        }
                    }
                }
                // Rev 2024 03 08 : FIN ********************************
            }
            catch (Exception e)
            {
                // Any exception from the globals, the encoders, the web call, Lee_9013a or parsing
                // of the remote reply ends here. The return is "", so callers must read
                // rr_MyError.
                rr_MyError = e.Message;
                return "";
            }

            // This covers authorized requests with no approval URL, and carton tickets whose
            // carton serial could not be read.
            rr_MyError = "No Pudo Leer Ticket";
            return "";
        }
        //--------------------------------------------------

        // 2024 02 27 Lee_ticket_ParaAnular_9014 Igual a Lee_ticket_ParaAnular pero no set estación del cajero
        //                       solo lee a si le envian la estación

        public string Lee_ticket_ParaAnular_9014(bool if_Chequea_Statu,
                                                                       string ii_Estacion,
                                                                       string ii_Secuencia,
                                                                       string ii_Documento,
                                                                       ref decimal rr_Valor,
                                                                       ref string rr_Statu,
                                                                       ref DateTime rr_fecha_act,
                                                                       ref decimal rr_valor_L08,
                                                                       ref string rr_Serial,
                                                                       ref string rr_Serial_g,
                                                                       ref DateTime rr_fecha_juego,
                                                                       ref int rr_n_sorteo,
                                                                       ref string rr_Cliente
                                                                       )
        {

            // Looks up one ticket by station, sequence and document through LTicket_Anular and
            // returns "" with the fields filled. It returns "Este Ticket No Existe" for zero rows.
            // When if_Chequea_Statu is set and the status is not A, it returns the not-active
            // message. Any exception gives "No Pudo Leer Esta Ticket" and its details are dropped.
            // rr_Serial_g is not reset and keeps the caller's value if the call fails before it is
            // read.
            rr_Valor = 0;
            rr_Statu = "";
            rr_fecha_act = new DateTime(1900, 1, 1);
            rr_valor_L08 = 0;
            rr_Serial = "";
            rr_fecha_juego = new DateTime(1900, 1, 1);
            rr_n_sorteo = 0;
            rr_Cliente = "";

            string OleCadena = "";
            DataTable myDT_02 = new DataTable(Lee_DTName("DT01"));

            // The document is left-padded with zeros to twelve characters. Example: "345" becomes
            // "000000000345", while a value of twelve or more characters is sent unchanged. A null
            // ii_Documento throws here, outside both try blocks, so the exception reaches the
            // caller.
            string Documento_Busca = ii_Documento.PadLeft(12, '0');
            try
            {
                using (OleDbConnection myConnection_02 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_02.Open();
                        // The four positional parameters go in this order: company, station,
                        // sequence, padded document.
                        OleCadena = "exec LTicket_Anular ?,?,?,?";
                        OleDbCommand myCommand = myConnection_02.CreateCommand();
                        myCommand.CommandText = OleCadena;
                        myCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        myCommand.Parameters.AddWithValue("@Secuencia", ii_Secuencia ?? "");
                        myCommand.Parameters.AddWithValue("@Documento", Documento_Busca);
                        OleDbDataAdapter sda = new OleDbDataAdapter();
                        sda.SelectCommand = myCommand;
                        sda.Fill(myDT_02);
                        Int64 Num_Records = myDT_02.Rows.Count;
                        if (Num_Records <= 0) return "Este Ticket No Existe";
                        int i = 0;
                        // revisa si etsta activo el ticket
                        rr_Statu = myDT_02.Rows[i]["statu_9014"].ToString().Trim().ToUpper();
                        if (if_Chequea_Statu)
                        {
                            if (rr_Statu != "A") return "Este Ticket No Esta Activo Para Anularse";
                        }
                        rr_Valor = decimal.Parse(myDT_02.Rows[i]["valor_ticket_9014"].ToString().Trim());
                        rr_Statu = myDT_02.Rows[i]["statu_9014"].ToString().Trim();
                        //fecha_act_9014
                        rr_fecha_act = (DateTime)myDT_02.Rows[i]["fecha_act_9014"];
                        //valor_L08_9014
                        rr_valor_L08 = decimal.Parse(myDT_02.Rows[i]["valor_L08_9014"].ToString());
                        //serial_9014
                        rr_Serial = myDT_02.Rows[i]["serial_9014"].ToString().Trim();
                        rr_Serial_g = myDT_02.Rows[i]["serial_g_9014"].ToString().Trim();
                        //fecha_juego_9014
                        rr_fecha_juego = (DateTime)myDT_02.Rows[i]["fecha_juego_9014"];
                        //n_sorteo_9014
                        rr_n_sorteo = int.Parse(myDT_02.Rows[i]["n_sorteo_9014"].ToString());
                        rr_Cliente = myDT_02.Rows[i]["cliente_9014"].ToString().Trim().ToUpper();
                        return "";
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached only after an exception inside either try, because every success or no-row
            // path returns earlier.
            return "No Pudo Leer Esta Ticket";
        }
        // *********************************************

        // 2024 02 27 Lee_ticket_X_Serial_ParaAnular_9014

        public string Lee_ticket_X_Serial_ParaAnular_9014(bool if_Chequea_Statu,
                                                                                   string ii_Serial,
                                                                                   ref string rr_Estacion,
                                                                                   ref string rr_Secuencia,
                                                                                   ref string rr_Documento,
                                                                                   ref decimal rr_Valor,
                                                                                   ref string rr_Statu,
                                                                                   ref DateTime rr_fecha_act,
                                                                                   ref decimal rr_valor_L08,
                                                                                   ref DateTime rr_fecha_juego,
                                                                                   ref int rr_n_sorteo
                                                                                   )
        {
            // Serial-based counterpart of Lee_ticket_ParaAnular_9014. It reads one row from
            // LTicket_XSerial_Anular and applies the same A status rule when if_Chequea_Statu is
            // set. Station, sequence and document are returned instead of supplied. All outputs
            // are reset first, so on failure they hold empty strings, zeros and 1900-01-01.
            rr_Estacion = "";
            rr_Secuencia = "";
            rr_Documento = "";
            rr_Valor = 0;
            rr_Statu = "";
            rr_fecha_act = new DateTime(1900, 1, 1);
            rr_valor_L08 = 0;
            rr_fecha_juego = new DateTime(1900, 1, 1);
            rr_n_sorteo = 0;

            string OleCadena = "";
            DataTable myDT_02 = new DataTable(Lee_DTName("DT01"));
            // A null ii_Serial throws here, before any try block, so it reaches the caller instead
            // of becoming the generic message.
            string Serial_Busca = ii_Serial.ToString().Trim();
            try
            {
                using (OleDbConnection myConnection_02 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_02.Open();
                        OleCadena = "exec LTicket_XSerial_Anular ?,?";
                        OleDbCommand myCommand = myConnection_02.CreateCommand();
                        myCommand.CommandText = OleCadena;
                        myCommand.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        myCommand.Parameters.AddWithValue("@Serial", ii_Serial ?? "");
                        OleDbDataAdapter sda = new OleDbDataAdapter();
                        sda.SelectCommand = myCommand;
                        sda.Fill(myDT_02);
                        Int64 Num_Records = myDT_02.Rows.Count;
                        if (Num_Records <= 0) return "Este Ticket No Existe";
                        int i = 0;
                        // revisa si etsta activo el ticket
                        rr_Statu = myDT_02.Rows[i]["statu_9014"].ToString().Trim().ToUpper();
                        if (if_Chequea_Statu)
                        {
                            if (rr_Statu != "A") return "Este Ticket No Esta Activo Para Anularse";
                        }
                        rr_Estacion = myDT_02.Rows[i]["estacion_9014"].ToString().Trim();
                        rr_Secuencia = myDT_02.Rows[i]["sec_ticket_9014"].ToString().Trim();
                        rr_Documento = myDT_02.Rows[i]["doc_ticket_9014"].ToString().Trim();
                        rr_Valor = decimal.Parse(myDT_02.Rows[i]["valor_ticket_9014"].ToString().Trim());
                        rr_Statu = myDT_02.Rows[i]["statu_9014"].ToString().Trim();
                        //fecha_act_9014
                        rr_fecha_act = (DateTime)myDT_02.Rows[i]["fecha_act_9014"];
                        //valor_L08_9014
                        rr_valor_L08 = decimal.Parse(myDT_02.Rows[i]["valor_L08_9014"].ToString());
                        //fecha_juego_9014
                        rr_fecha_juego = (DateTime)myDT_02.Rows[i]["fecha_juego_9014"];
                        //n_sorteo_9014
                        rr_n_sorteo = int.Parse(myDT_02.Rows[i]["n_sorteo_9014"].ToString());

                        return "";
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception lands here, including a NULL column hit during parsing or casting, and
            // its details are dropped.
            return "No Pudo Leer Esta Ticket";
        }
        // *********************************************
    }
}
