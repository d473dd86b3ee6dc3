/*
 * Deposits winning tickets under a numbered document sequence of the station, and checks whether a
 * ticket was already deposited. It also looks up winners by serial, either locally or through a
 * remote supplier, and detects and applies pending update, message and gateway changes. Every
 * method runs stored procedures over OLE DB on MyConnectionString_01, with MyCompania as the first
 * argument, and binds values by position through Asigna_Parametros_OleDb. The deposit methods
 * first read the last number of the sequence with Lee_Sec_Est_E. Then, inside one transaction,
 * they insert with I9018, mark the ticket with U9011_S and save the new last number with ESec_Est,
 * in that order. Most string replies take the form @code#tag#text%, with @00 for success or
 * nothing to do and @01 for errors.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.Data;
namespace TELVADEX
{
    public partial class CNL_DB
    {
        //***********************************************************************************
        //*  Esta rutina inserta y deposita el ticket en la tabla de depositados            *
        //*  Parametros Entrada	                                                              *
        //*   1. ii_IfConsulta Para saber si la oficina esta autorizada para hacer consultas  *
        //*   2. ii_Fecha Fecha de la Solicitud que hizo el cliente                          *
        //*   3. ii_EEntrada													                                *
        //*  Retorna: Un string                                                              *
        //***********************************************************************************
        public string Inserta_Deposita_Ticket_Auto(bool ii_IfConsulta, DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Parses the request, asks lee_ticket_gana_depositar_Manu for the station's winners to
            // deposit, and deposits all of them under one transaction. A failure on any ticket
            // therefore rolls back the tickets already written in this call.
            bool skip_W2;
            skip_W2 = false;
            Lib_BELRELOR LLib_BELRELOR = new Lib_BELRELOR();
            DateTime Fecha = ii_Fecha;
            string SFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");

            bool b_hay;
            bool b_si;
            string SW2_Usuario = ii_EEntrada.Usuario;
            string SW2_Estacion = ii_EEntrada.Estacion;
            string SW2_Data;
            long ll_rows;
            string SData_xx;
            SW2_Data = "";
            ll_rows = 0;
            SData_xx = ii_EEntrada.Data.ToString().Trim();
            string S_SQL;
            S_SQL = "";
            //*******************************************************
            //* 04-01-2010
            //* I9018 Deposita un Ticket en las bd locales
            //* ii_Data:   
            //* tipo|dias_atras|sec_serial|fecha_fin|deptos
            //*******************************************************
            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;

            // Split always yields at least one element, so an empty request gives a length of 1
            // and is refused here, like any count other than five. A stray '|' inside a field also
            // changes the count.
            if (MyDimensions != 5)
            {
                SW2_Data = "@01#DA#La Trama No Esta Completa%";
                return SW2_Data;
            }
            string SW2_gano_ticket = SArray_09[0].ToString().ToUpper().Trim();
            // int.Parse throws on empty or non-numeric text. This sits before any try, so such an
            // exception reaches the caller instead of becoming an @01 reply.
            int IW2_Dias_Atras = int.Parse(SArray_09[1].ToString().Trim());
            string SW2_Sec_Est_E = SArray_09[2].ToString().ToUpper().Trim();
            DateTime DW2_Fecha_Fin;
            DW2_Fecha_Fin = new DateTime();
            // The parsed end date comes back through ref and success through the return value. A
            // false result ends the request before any database read.
            bool bResp = LLib_BELRELOR.Busca_Fecha_DeString_Android(SArray_09[3].ToString(), ref DW2_Fecha_Fin);
            if (!bResp)
            {
                SW2_Data = "@01#DA#Problema Al Traducir Fecha Fin%";
                return SW2_Data;
            }
            // Same parse rule as the days-back field: bad text throws to the caller.
            int IW2_Deptos = int.Parse(SArray_09[4].ToString().Trim());

            // Fecha_Hora and SFecha hold the same text, the request time as yyyy/MM/dd HH:mm:ss.
            // I9018 receives it twice: as the fifth value and as the last value.
            string Fecha_Hora = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string Fecha_Fin = Fecha_Hora;

            //*******************************************************
            //* 30-12-2009
            //* Leer la tabla L9011e para ver los ganadores sin depositar
            //* 
            //*******************************************************

            ty_ETicket_G[] RETicket_G = new ty_ETicket_G[0];
            long ll_rows1 = 0;
            // Fills RETicket_G with the tickets and ll_rows1 with their count, for the given
            // station, end date, days back and deptos. The literal false, 1 and "d" are passed as
            // they stand. The returned amount is kept in Valor_a_Pagar and is not part of the
            // reply.
            decimal Valor_a_Pagar = lee_ticket_gana_depositar_Manu(SW2_Estacion, DW2_Fecha_Fin, IW2_Dias_Atras, IW2_Deptos, false, 1, "d", ref RETicket_G, ref ll_rows1);

            // Having nothing to deposit is not an error. The reply carries @00, the same code as a
            // completed deposit.
            if (ll_rows1 < 1)
            {
                SW2_Data = "@00#DA#No Tenian Ticket Para Depositar%";
                return SW2_Data;
            }

            //*  Primero busco si la secuencia esta definida en la estacion
            long ll_Ultimo_Registro = 0;
            string SW2_Statu = "";
            // Returns whether the sequence exists for the station, and gives its last used number
            // and its status. Numbering below continues from that number, and the status goes into
            // every I9018 call as the sixth value.
            b_hay = Lee_Sec_Est_E(SW2_Estacion, SW2_Sec_Est_E, ref ll_Ultimo_Registro, ref SW2_Statu);
            if (!b_hay)
            {
                SW2_Data = "@01#DA#La Secuencia " + SW2_Sec_Est_E + " No Esta Definida en Esta Estacion %";
                return SW2_Data;
            }
            b_si = false;
            string SW2_sec_documento;
            string SW2_Sec_W2;
            string SW2_Sql;
            SW2_sec_documento = "";
            SW2_Sec_W2 = "";
            SW2_Sql = "";
            try
            {
                // One connection and one transaction cover every ticket. Each error path below
                // rolls back before returning, so the tickets in RETicket_G are deposited together
                // or not at all.
                using (OleDbConnection cn_W2 = new OleDbConnection(MyConnectionString_01))
                {
                    cn_W2.Open();
                    OleDbTransaction tran_W2 = cn_W2.BeginTransaction();
                    OleDbCommand cmd_W2 = cn_W2.CreateCommand();
                    // The command must carry the open transaction. OleDbCommand refuses to run on
                    // a connection with a pending local transaction unless its Transaction is set.
                    cmd_W2.Transaction = tran_W2;
                    // For each ticket the three calls run in order. I9018 takes a new document
                    // number, U9011_S marks the ticket, and ESec_Est saves the number just used,
                    // so the stored last number moves forward ticket by ticket.
                    foreach (ty_ETicket_G e_Ticket_G in RETicket_G)
                    {
                        SW2_Sec_W2 = "?,?,?";
                        // Together with the ",?," joined in between, these lists make twelve '?'
                        // markers plus the literal 'X' as the seventh argument. They match the
                        // twelve values passed to Asigna_Parametros_OleDb, in the same order.
                        SW2_Sql = "?,?,'X',?,?,?,?,?,?";
                        try
                        {
                            SW2_sec_documento = "";

                            // Each pass tries the number after the last one and retries as long as
                            // the failure is a duplicate. For a last number of 41, the first
                            // attempt uses 000000000042, and a duplicate on it leads to
                            // 000000000043.
                            do
                            {
                                ll_rows = 0;
                                b_hay = false;
                                ll_Ultimo_Registro = ll_Ultimo_Registro + 1;
                                // Pads to twelve digits with zeros. A number longer than twelve
                                // digits is printed in full, since the custom format does not
                                // truncate.
                                SW2_sec_documento = ll_Ultimo_Registro.ToString("000000000000");
                                S_SQL = " exec I9018 " + SW2_Sec_W2 + ",?," + SW2_Sql;
                                cmd_W2.CommandText = S_SQL;
                                Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion, SW2_Sec_Est_E, SW2_sec_documento,
                                    Fecha_Hora, SW2_Statu, e_Ticket_G.sec_ticket, e_Ticket_G.doc_ticket, SW2_gano_ticket,
                                    e_Ticket_G.valor, ii_EEntrada.Usuario, SFecha);
                                try
                                {
                                    ll_rows = cmd_W2.ExecuteNonQuery();
                                    b_hay = true;
                                }
                                catch (Exception ex)
                                {
                                    string S_ERROR = ex.Message.ToString().ToUpper().Trim();
                                    // A failure counts as a duplicate only when the upper-cased
                                    // message contains both the SInsert and SDuplicate texts. Then
                                    // b_hay stays false and the loop takes the next number.
                                    // Because the message is upper-cased first, the match works
                                    // only if those texts are held in upper case.
                                    int li_p1 = S_ERROR.IndexOf(SInsert);
                                    int li_p2 = S_ERROR.IndexOf(SDuplicate);
                                    if (li_p1 < 0 || li_p2 < 0)
                                    {
                                        try
                                        {
                                            // Rollback errors are ignored, so the caller still
                                            // gets the error reply.
                                            tran_W2.Rollback();
                                        }
                                        catch (System.Exception e)
                                        {
                                        }
                                        SW2_Data = "@01#DA#Tiene Problema Al Depositar Ticket Automaticamente%";
                                        return SW2_Data;
                                    }
                                }
                            } while (b_hay == false);

                            // U9011_S gets company, station, ticket sequence and ticket document,
                            // plus the literal 'D' as fifth argument. The same command object is
                            // reused, and Asigna_Parametros_OleDb clears the I9018 values before
                            // adding these.
                            S_SQL = " exec U9011_S ?,?,?,?,'D'";
                            cmd_W2.CommandText = S_SQL;
                            Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion, e_Ticket_G.sec_ticket, e_Ticket_G.doc_ticket);

                            try
                            {
                                ll_rows = cmd_W2.ExecuteNonQuery();
                                b_hay = true;
                            }
                            catch (System.Exception e)
                            {
                                try
                                {
                                    tran_W2.Rollback();
                                }
                                catch (System.Exception e1)
                                {
                                }
                                SW2_Data = "@01#DA#Tiene Problema Al Grabar el Statu en el Ticket%";
                                return SW2_Data;
                            }
                            // Saves ll_Ultimo_Registro as the last number of the sequence. The
                            // next ticket in this loop, and later requests, continue after it.
                            S_SQL = " exec ESec_Est " + SW2_Sec_W2 + ",?";
                            cmd_W2.CommandText = S_SQL;
                            Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion, SW2_Sec_Est_E, ll_Ultimo_Registro);
                            try
                            {
                                ll_rows = cmd_W2.ExecuteNonQuery();
                                b_hay = true;
                            }
                            catch (System.Exception e)
                            {
                                try
                                {
                                    tran_W2.Rollback();
                                }
                                catch (System.Exception e1)
                                {
                                }
                                SW2_Data = "@01#DA#Tiene Problema Al Grabar la secuencia Documento%";
                                return SW2_Data;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches anything else thrown while handling this ticket outside the
                            // guarded ExecuteNonQuery calls, and rolls back the whole transaction.
                            try
                            {
                                tran_W2.Rollback();
                            }
                            catch (System.Exception e1)
                            {
                            }
                            SW2_Data = "@01#DA#Tiene Problema Al Depositar Automaticamente%";
                            return SW2_Data;
                        }
                    }

                    // Commit runs only after every ticket has passed all three calls.
                    tran_W2.Commit();
                    SW2_Data = "@00#DA#Ya Deposito Automaticamente%";
                    return SW2_Data;
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the connection, starting the transaction or committing
                // throws.
                SW2_Data = "@01#DA#Tiene Problema Al Depositar Automaticamente%";
                return SW2_Data;
            }
        }
        //***********************************************************************************
        //*  Esta rutina inserta y deposita el ticket en la tabla de depositados            *
        //*  Parametros Entrada	                                                              *
        //*   1. ii_IfConsulta Para saber si la oficina esta autorizada para hacer consultas *
        //*   2. ii_Fecha Fecha de la Solicitud que hizo el cliente                          *
        //*   3. ii_EEntrada													                                *
        //*  Retorna: Un string con                                                          *
        //*  02#Monto_Pago#Seriales#Estaciones_Propietarias#Statu
        //***********************************************************************************
        public string Inserta_Deposita_Ticket_Manual(bool ii_IfConsulta, DateTime ii_Fecha, ty_EEntrada ii_EEntrada, int ii_TimeOut)
        {

            // Deposits one ticket named in the request. It first checks locally that the ticket
            // exists, has winner flag 'X' and has status 'A'. The insert, mark and sequence save
            // then run as in the automatic deposit, under one transaction, and the success reply
            // carries the amount read from the ticket.
            bool skip_W2;
            skip_W2 = false;
            Lib_BELRELOR LLib_BELRELOR = new Lib_BELRELOR();
            DateTime Fecha = ii_Fecha;
            string SFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");

            bool b_hay;
            bool b_si;
            string SW2_Usuario = ii_EEntrada.Usuario;
            string SW2_Estacion = ii_EEntrada.Estacion;
            string SW2_Data;
            long ll_rows;
            string SData_xx;
            SW2_Data = "";
            ll_rows = 0;
            SData_xx = ii_EEntrada.Data.ToString().Trim();
            string S_SQL;
            S_SQL = "";
            //*******************************************************
            //* 04-01-2010
            //* I9018 Deposita un Ticket en las bd locales
            //* ii_Data:   
            //* tipo|sec_serial|serial|sec_ticket|doc_ticket
            //*******************************************************
            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;

            if (MyDimensions != 5)
            {
                SW2_Data = "@01#DM#La Trama No Esta Completa%";
                return SW2_Data;
            }

            string SW2_Statu = "";
            // Fields in code order are: 0 winner text, 1 sequence name, 2 serial, 3 ticket
            // sequence, 4 ticket document. The serial only goes into the description written by
            // I9018.
            string SW2_gano_ticket = SArray_09[0].ToString().ToUpper().Trim();
            string SW2_Sec_Est_E = SArray_09[1].ToString().ToUpper().Trim();
            string SSec_Ticket = SArray_09[3].ToString().ToUpper().Trim();
            string SDoc_Ticket = SArray_09[4].ToString().ToUpper().Trim();
            string SSerial = SArray_09[2].ToString().ToUpper().Trim();
            // Pads the document to twelve characters with zeros, so '1234' becomes '000000001234'.
            // A longer value is left unchanged. The padded text is used both for the local read
            // and for the writes.
            SDoc_Ticket = SDoc_Ticket.PadLeft(12, '0');

            DateTime DW2_Fecha_Fin;
            DW2_Fecha_Fin = new DateTime();

            string Fecha_Hora = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");

            string Fecha_Fin = Fecha_Hora;

            string SW2_gano_ticket_Loc = "";
            string SW2_Statu_Loc = "";
            string SW2_serial_Loc = "";

            string SW2_sec_ticket_Loc = "";
            decimal DW2_valor_Loc;
            DW2_valor_Loc = 0;
            // Returns an empty string on success and a message otherwise. That message reaches the
            // caller inside an @01 reply tagged with the request's Tipo.
            string SResp = Lee_ticket_Local_9011(SW2_Estacion, SSec_Ticket, SDoc_Ticket, ref SW2_gano_ticket_Loc, ref SW2_Statu_Loc, ref SW2_serial_Loc, ref SW2_sec_ticket_Loc, ref DW2_valor_Loc);
            if (SResp != "")
            {
                SW2_Data = "@01#" + ii_EEntrada.Tipo + "#" + SResp + "%";
                return SW2_Data;
            }

            // The reader upper-cases the winner flag but only trims the status. A stored status of
            // lower-case 'a' is therefore refused by the check below.
            if (SW2_gano_ticket_Loc != "X")
            {
                SW2_Data = "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Es Ganador%";
                return SW2_Data;
            }
            if (SW2_Statu_Loc != "A")
            {
                SW2_Data = "@01#" + ii_EEntrada.Tipo + "#No Puede Ser Depositado, Revise Status del Ticket!%";
                return SW2_Data;
            }

            long ll_Ultimo_Registro = 0;
            SW2_Statu = "";
            // Same sequence lookup as the automatic deposit. Numbering starts after the returned
            // last number, and the returned status goes to I9018.
            b_hay = Lee_Sec_Est_E(SW2_Estacion, SW2_Sec_Est_E, ref ll_Ultimo_Registro, ref SW2_Statu);
            if (!b_hay)
            {
                SW2_Data = "@01#DM#La Secuencia " + SW2_Sec_Est_E + " No Esta Definida en Esta Estacion %";
                return SW2_Data;
            }
            b_si = false;
            string SW2_sec_documento;
            string SW2_Sec_W2;
            string SW2_Sql;
            SW2_sec_documento = "";
            SW2_Sec_W2 = "";
            SW2_Sql = "";

            try
            {
                using (OleDbConnection cn_W2 = new OleDbConnection(MyConnectionString_01))
                {

                    cn_W2.Open();
                    OleDbTransaction tran_W2 = cn_W2.BeginTransaction();
                    OleDbCommand cmd_W2 = cn_W2.CreateCommand();

                    cmd_W2.Transaction = tran_W2;
                    // A positive ii_TimeOut sets the timeout, in seconds, for all three calls on
                    // this command. Zero or a negative value keeps the provider default.
                    if (ii_TimeOut > 0)
                        cmd_W2.CommandTimeout = ii_TimeOut;

                    SW2_Sec_W2 = "?,?,?";
                    SW2_Sql = "?,?,'X',?,?,?,?,?,?";
                    // This description goes where the automatic deposit passes the bare winner
                    // text, as the ninth I9018 value. The ticket sequence used comes from
                    // Lee_ticket_Local_9011, which sets it to the requested sequence.
                    string SW2_Descripcion = "G.Manual # " + SSerial + "  " + SW2_gano_ticket;
                    SW2_sec_documento = "";

                    try
                    {



                        // Same numbering and duplicate-retry loop as the automatic deposit, run
                        // once for the single ticket.
                        do
                        {
                            ll_rows = 0;
                            b_hay = false;
                            ll_Ultimo_Registro = ll_Ultimo_Registro + 1;
                            SW2_sec_documento = ll_Ultimo_Registro.ToString("000000000000");
                            S_SQL = " exec I9018 " + SW2_Sec_W2 + ",?," + SW2_Sql;
                            cmd_W2.CommandText = S_SQL;
                            Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion, SW2_Sec_Est_E, SW2_sec_documento,
                                Fecha_Hora, SW2_Statu, SW2_sec_ticket_Loc, SDoc_Ticket, SW2_Descripcion,
                                DW2_valor_Loc, ii_EEntrada.Usuario, SFecha);
                            try
                            {
                                ll_rows = cmd_W2.ExecuteNonQuery();
                                b_hay = true;
                            }
                            catch (Exception ex)
                            {
                                string S_ERROR = ex.Message.ToString().ToUpper().Trim();
                                int li_p1 = S_ERROR.IndexOf(SInsert);
                                int li_p2 = S_ERROR.IndexOf(SDuplicate);
                                if (li_p1 < 0 || li_p2 < 0)
                                {
                                    try
                                    {
                                        tran_W2.Rollback();
                                    }
                                    catch (System.Exception e)
                                    {
                                    }
                                    SW2_Data = "@01#DA#Tiene Problema Al Depositar Ticket Manualmente%";
                                    return SW2_Data;
                                }
                            }
                        } while (b_hay == false);
                        S_SQL = " exec U9011_S ?,?,?,?,'D'";
                        cmd_W2.CommandText = S_SQL;
                        Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion, SW2_sec_ticket_Loc, SDoc_Ticket);
                        try
                        {
                            ll_rows = cmd_W2.ExecuteNonQuery();
                            b_hay = true;
                        }
                        catch (System.Exception e)
                        {
                            try
                            {
                                tran_W2.Rollback();
                            }
                            catch (System.Exception e1)
                            {
                            }
                            SW2_Data = "@01#DM#Tiene Problema Al Grabar el Statu en el Ticket%";
                            return SW2_Data;
                        }
                        S_SQL = " exec ESec_Est " + SW2_Sec_W2 + ",?";
                        cmd_W2.CommandText = S_SQL;
                        Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion, SW2_Sec_Est_E, ll_Ultimo_Registro);
                        try
                        {
                            ll_rows = cmd_W2.ExecuteNonQuery();
                            b_hay = true;
                        }
                        catch (System.Exception e)
                        {
                            try
                            {
                                tran_W2.Rollback();
                            }
                            catch (System.Exception e1)
                            {
                            }
                            SW2_Data = "@01#DM#Tiene Problema Al Grabar la secuencia Documento%";
                            return SW2_Data;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            tran_W2.Rollback();
                        }
                        catch (System.Exception e)
                        {
                        }
                        SW2_Data = "@01#DM#Tiene Problema Al Depositar Manualmente%";
                        return SW2_Data;
                    }

                    // Commit runs once, after the insert, the mark and the sequence save have all
                    // succeeded.
                    tran_W2.Commit();
                    // The success reply puts the amount after the first '%'. A value of 150.50
                    // gives @00#Ya Deposito Manualmente%#150.50%, formatted by decimal.ToString in
                    // the current culture.
                    if(SW2_Data=="")
                    return "@00#Ya Deposito Manualmente%#" + DW2_valor_Loc.ToString() + "%";
                    return "@01##" + SW2_Data+"%";
                }
            }
            catch (Exception ex)
            {
                SW2_Data = "@01#DM#Tiene Problema Al Depositar Manualmente%";
                return SW2_Data;
            }
        }


        //***********************************************************************************
        //*  Esta rutina Chequea que no se halla Depositado el ticket ya manualmente         *
        //*  Parametros Entrada	                                                              *
        //*   2. ii_Fecha Fecha de la Solicitud que hizo el cliente                          *
        //*   3. ii_EEntrada													                                *
        //*  Retorna: Un string                                                              *
        //***********************************************************************************
        public string Chequea_Deposita_Ticket_Manual(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {


            // Only checks and writes nothing. From sequence|ticket sequence|ticket document, it
            // pads the document to twelve characters and asks Lee_reg9018XT whether a deposit row
            // exists.
            Lib_BELRELOR LLib_BELRELOR = new Lib_BELRELOR();
            DateTime Fecha = ii_Fecha;
            bool b_hay;
            string SW2_Usuario = ii_EEntrada.Usuario;
            string SW2_Estacion = ii_EEntrada.Estacion;
            string SW2_Data;
            SW2_Data = "";
            string SData_xx;
            SData_xx = ii_EEntrada.Data.ToString().Trim();

            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;

            if (MyDimensions != 3)
            {
                SW2_Data = "@01#DM#La Trama No Esta Completa%";
                return SW2_Data;
            }
            string SW2_Sec_Est_E = SArray_09[0].ToString().ToUpper().Trim();
            string SSec_Ticket = SArray_09[1].ToString().ToUpper().Trim();
            string SDoc_Ticket = SArray_09[2].ToString().ToUpper().Trim();
            SDoc_Ticket = SDoc_Ticket.PadLeft(12, '0');

            // The lookup uses station, ticket sequence and padded document. The sequence name from
            // the first field is not part of it. A read error also returns false, so it produces
            // the 'not deposited' reply.
            b_hay = Lee_reg9018XT(SW2_Estacion, SSec_Ticket, SDoc_Ticket);
            if (!b_hay)
            {
                SW2_Data = "@01#El Ticket No Esta Depositado %";
                return SW2_Data;
            }
            SW2_Data = "@00#DM#Ya Deposito Manualmente%";
            return SW2_Data;
        }
        //*******************************************************
        //*  Esta Funcion Si La Maquina ya depositó
        //*******************************************************

        public bool Lee_reg9018XT(string ii_Estacion, string ii_Secuencia, string int_Ticket)
        {
            // Runs LIFTicketDepto with company, station, ticket sequence and document. Returns
            // true when at least one row comes back. Zero rows, a failed open or a failed query
            // all give false, so false cannot tell "not deposited" from "could not read".
            string SQLString;
            SQLString = "";
            string SK_Compania;
            SK_Compania = MyCompania;
            System.Data.DataTable dt_11 = new System.Data.DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection myConnection_11 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_11.Open();
                        SQLString = "exec LIFTicketDepto ?,?,?,?";

                        OleDbCommand myCommand_11 = myConnection_11.CreateCommand();
                        myCommand_11.CommandText = SQLString;
                        Asigna_Parametros_OleDb(myCommand_11, SK_Compania, ii_Estacion, ii_Secuencia, int_Ticket);
                        OleDbDataAdapter myDataAdapter = new OleDbDataAdapter();
                        myDataAdapter.SelectCommand = myCommand_11;
                        myDataAdapter.Fill(dt_11);

                        long ll_rows = dt_11.Rows.Count;
                        if (ll_rows <= 0)
                            return false;
                        else
                            return true;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
            return false;
        }
        //*******************************************************
        //* Esta Funcion Lee un ticket para saber si es Ganador
        //*******************************************************

        public string Lee_ticket_Local_9011(string ii_Estacion, string ii_Secuencia, string int_Ticket,
          ref string rr_gano_ticket, ref string rr_Statu, ref string rr_serial, ref string rr_sec_ticket, ref decimal rr_valor)
        {


            // Reads the ticket through LTicket_PA and returns an empty string on success.
            // Otherwise it returns 'Este Ticket No Existe' when there are no rows, or the
            // exception text for any failure. Only rr_Statu and rr_serial are cleared first.
            // rr_gano_ticket, rr_valor and rr_sec_ticket keep the caller's values until a row is
            // read, so callers must judge success by the returned text, not by the refs.
            rr_Statu = "";
            rr_serial = "";
            decimal liPago;
            liPago = 0;




            decimal DW3_valor_L8;
            decimal DW3_impuesto_9011;
            DateTime DW3_Fecha_Act;

            DW3_valor_L8 = 0;
            DW3_impuesto_9011 = 0;
            DW3_Fecha_Act = new DateTime();
            string SQLString;
            string SK_Compania;
            SQLString = "";
            SK_Compania = MyCompania;

            string tb_reg;
            tb_reg = Lee_DTName("DT01");
            System.Data.DataTable dt_W3 = new System.Data.DataTable(tb_reg);

            try
            {
                using (OleDbConnection myConnection_W3 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        myConnection_W3.Open();
                        SQLString = "exec LTicket_PA ?,?,?,?";

                        OleDbCommand myCommand_W3 = myConnection_W3.CreateCommand();
                        myCommand_W3.CommandText = SQLString;
                        Asigna_Parametros_OleDb(myCommand_W3, SK_Compania, ii_Estacion, ii_Secuencia, int_Ticket);
                        OleDbDataAdapter myDataAdapter_W3 = new OleDbDataAdapter();
                        myDataAdapter_W3.SelectCommand = myCommand_W3;
                        myDataAdapter_W3.Fill(dt_W3);

                        long ll_rows = dt_W3.Rows.Count;
                        if (ll_rows <= 0)
                            return "Este Ticket No Existe";

                        // With several rows each pass overwrites the outputs, so the values of the
                        // last row are the ones returned.
                        for (int iFor = 0; iFor < ll_rows; iFor++)
                        {


                            rr_gano_ticket = dt_W3.Rows[iFor]["gano_ticket_9011"].ToString().Trim().ToUpper();
                            // decimal.Parse uses the current culture and throws on empty text,
                            // which is what a database NULL becomes through ToString. The catch
                            // below turns that into the returned message.
                            rr_valor = decimal.Parse(dt_W3.Rows[iFor]["valor_ganara_9011"].ToString().Trim());
                            rr_Statu = dt_W3.Rows[iFor]["statu_9011"].ToString().Trim();
                            // A NULL date fails this cast with InvalidCastException, which also
                            // ends in the returned message.
                            DW3_Fecha_Act = (DateTime)dt_W3.Rows[iFor]["fecha_act_9011"];
                            // These amounts and the date stay in locals and are not passed out. A
                            // bad value in any of them still fails the whole read.
                            DW3_valor_L8 = decimal.Parse(dt_W3.Rows[iFor]["valor_L08_9011"].ToString());
                            DW3_impuesto_9011 = decimal.Parse(dt_W3.Rows[iFor]["valor_impuesto_9011"].ToString());
                            rr_serial = dt_W3.Rows[iFor]["serial_9011"].ToString().Trim();
                            // rr_sec_ticket is set from the requested sequence, not from a column.
                            rr_sec_ticket = ii_Secuencia;
                        }

                        return "";
                    }
                    catch (Exception ex)
                    {
                        // Open, query and column errors return the exception text. Callers treat
                        // any non-empty text as a failure.
                        return ex.Message;
                    }
                }
            }
            catch (System.Exception ex)
            {

                return ex.Message;
            }
        }
        //***********************************************************************************
        //*  Esta rutina Consulta un ticket Ganador por Serial                              *
        //*  Parametros Entrada	                                                              *
        //*   1. ii_IfConsulta Para saber si la oficina esta autorizada para hacer consultas *
        //*   2. ii_Fecha Fecha y hora en que se esta haciendo la consulta                   *
        //*   3. ii_EEntrada													                                *
        //*  Retorna: Un string                                                              *
        //***********************************************************************************
        public string Consulta_TicketGanadorXSerial(bool ii_IfConsulta, bool ii_MyServerPasarela, DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Looks up a winner by serial in local data through Lee_ticket_Local_XSerial. The
            // reply code is the returned sorting type rather than a fixed @00 or @01. The second
            // request field must parse as an int. int.Parse is outside any try, so bad text throws
            // to the caller.
            bool skip_W2;
            skip_W2 = false;
            Lib_BELRELOR LLib_BELRELOR = new Lib_BELRELOR();
            DateTime Fecha = ii_Fecha;
            string SFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string Fecha_Hora_Txt = SFecha;

            string SW2_Usuario = ii_EEntrada.Usuario;
            string SW2_Estacion = ii_EEntrada.Estacion;
            string SW2_Data;
            SW2_Data = "";
            string SData_xx;
            SData_xx = ii_EEntrada.Data.ToString().Trim();
            //***  Primero se valida cuales son los campos que llegan
            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;



            if (MyDimensions != 2)
            {
                SW2_Data = "@01#LGS#La Trama No Esta Completa%";
                return SW2_Data;
            }
            string SW2_Serial = SArray_09[0].ToString().ToUpper().Trim();
            int iInter = int.Parse(SArray_09[1].ToString().Trim());

            string Rr_Secuencia = "";
            string Rr_Documento = "";
            string Rr_statu_9011 = "";
            decimal Rr_valor_9011 = 0;
            decimal Rr_valor_impuesto_9011 = 0;
            string Rr_gano_9011 = "";
            DateTime Rr_fecha_9011 = new DateTime(1900, 1, 1);
            decimal Rr_PremioMayorFijo = 0;
            string Rr_TipoSorteo = "";
            SW2_Data = Lee_ticket_Local_XSerial(SW2_Serial, ii_Fecha, ref Rr_Secuencia, ref Rr_Documento, ref Rr_statu_9011,
            ref Rr_valor_9011, ref Rr_valor_impuesto_9011, ref Rr_gano_9011, ref Rr_fecha_9011, ref Rr_PremioMayorFijo, ref Rr_TipoSorteo);
            // A message counts as an error only when the type is neither '00' nor '02'. For those
            // two types the message travels in the last field of the reply.
            if (SW2_Data != "" && Rr_TipoSorteo != "00" && Rr_TipoSorteo != "02")
            {
                SW2_Data = "@01#LGS#" + SW2_Data + "%";
                return SW2_Data;
            }

            // A type '00' ticket whose winner flag is P, M, O or T is reported as type '02' with
            // the text 'Este Ticket Ya Esta Pago'.
            if (Rr_TipoSorteo == "00")
            {
                if (Rr_gano_9011 == "P" || Rr_gano_9011 == "M" || Rr_gano_9011 == "O" || Rr_gano_9011 == "T")
                {
                    Rr_TipoSorteo = "02";
                    SW2_Data = "Este Ticket Ya Esta Pago";
                }
            }
            // Type '02' replies carry zero amount and tax. For example, type '00' with flag 'M'
            // and amount 500 gives a reply starting @02#LGS# with 0 in both amount fields.
            if (Rr_TipoSorteo == "02")
            {
                Rr_valor_9011 = 0;
                Rr_valor_impuesto_9011 = 0;
            }
            string SPasarela = "";
            // When ii_MyServerPasarela is true, the date is written as yyyy/MM/dd HH:mm:ss and
            // Rr_PremioMayorFijo is left out. Otherwise the date is yyyyMMddHHmmss and
            // Rr_PremioMayorFijo comes just before the message. Callers must parse the layout that
            // matches the flag.
            if (ii_MyServerPasarela)
                SPasarela = Rr_Secuencia + "|" + Rr_Documento + Rr_statu_9011 + "|" + Rr_valor_9011.ToString() + "|" + Rr_valor_impuesto_9011.ToString() + "|" + Rr_gano_9011 + "|" +
                    Rr_fecha_9011.ToString("yyyy/MM/dd HH:mm:ss") + "|" + SW2_Data;
            else
                SPasarela = Rr_Secuencia + "|" + Rr_Documento + "|" + Rr_statu_9011 + "|" + Rr_valor_9011.ToString() + "|" + Rr_valor_impuesto_9011.ToString() + "|" + Rr_gano_9011 + "|" +
                    Rr_fecha_9011.ToString("yyyyMMddHHmmss") + "|" + Rr_PremioMayorFijo.ToString() + "|" + SW2_Data;

            // The code after '@' is the type itself, for example @02#LGS#...% for a ticket already
            // paid.
            SW2_Data = "@" + Rr_TipoSorteo + "#LGS#" + SPasarela + "%";
            return SW2_Data;
        }
        //***********************************************************************************
        //*  Esta rutina Consulta un ticket Ganador por Serial                              *
        //*  Parametros Entrada	                                                              *
        //*   1. ii_IfConsulta Para saber si la oficina esta autorizada para hacer consultas *
        //*   2. ii_Fecha Fecha y hora en que se esta haciendo la consulta                   *
        //*   3. ii_EEntrada													                                *
        //*  Retorna: Un string                                                              *
        //***********************************************************************************
        public string Consulta_TicketGanadorXSerialOConsorcio(bool ii_IfConsulta, DateTime ii_Fecha, ty_EEntrada ii_EEntrada, ty_EGlobales_01GN ii_EGlobales_01GN)
        {
            // Asks a remote supplier about a ticket serial. It first checks that the consortium,
            // the supplier URL and the supplier station are configured. It then sends a
            // '#'-separated frame with encoded user and password through CNL_WS.Ejecuta_WS_CMD.
            // When Lee_ticket_XSerial also finds the ticket locally, it appends the local
            // sequence, document and status to the supplier's reply.
            Lib_BELRELOR LLib_BELRELOR = new Lib_BELRELOR();
            DateTime Fecha = ii_Fecha;
            string SFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string Fecha_Hora_Txt = SFecha;

            string SW2_Usuario = ii_EEntrada.Usuario;
            string SW2_Estacion = ii_EEntrada.Estacion;
            string SW2_Data;
            SW2_Data = "";
            string SData_xx;
            SData_xx = ii_EEntrada.Data.ToString().Trim();
            //***  Primero se valida cuales son los campos que llegan
            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;


            if (MyDimensions != 2)
            {
                SW2_Data = "@01#LGS#La Trama No Esta Completa%";
                return SW2_Data;
            }
            string SW2_Serial = SArray_09[0].ToString().ToUpper().Trim();
            int iInter = int.Parse(SArray_09[1].ToString().Trim());
            // The three checks run in this order and stop at the first empty setting. The third
            // reply is tagged with the request's Tipo, while the first two use LGS.
            if (ii_EGlobales_01GN.consorcio_a_01GN == "")
            {
                return "@01#LGS#No Pudo Leer Consorcio%";
            }
            if (ii_EGlobales_01GN.aprobar_p_url_01GN == "")
            {
                return "@01#LGS#No Encontro La Ruta Del Suplidor De Esta Loteria%";
            }
            if (ii_EGlobales_01GN.estacion_a_01GN == "")
            {
                return "@01#" + ii_EEntrada.Tipo + "#No Encontro La Estacion Del Suplidor De Esta Loteria%";
            }
            // Fecha_C must contain a '.'. The segment after the first dot, 'b' for 'a.b.c', is
            // passed to Codifica_PWD_P. Without a dot, sDate[1] throws IndexOutOfRangeException
            // before the try, so it reaches the caller.
            string[] sDate = ii_EEntrada.Fecha_C.Split('.');
            string SCadena = sDate[1];
            string MyUsuario_Sup = ii_EGlobales_01GN.usuario_a_01GN;
            // The stored password goes through Decodifica_Esp_P with the stored key. The user and
            // that result then each go through Codifica_PWD_P with SCadena before entering the
            // frame.
            string MyPWD_Sup = LLib_BELRELOR.Decodifica_Esp_P(ii_EGlobales_01GN.password_a_01GN, ii_EGlobales_01GN.key_a_01GN);
            string SPasarela_Sup = LLib_BELRELOR.Codifica_PWD_P(MyUsuario_Sup, SCadena);
            MyPWD_Sup = LLib_BELRELOR.Codifica_PWD_P(MyPWD_Sup, SCadena);
            // Frame layout is cmd#Tipo#Serial#user#password#Fecha_C#Compania#supplier
            // station#ticket serial|gbanca. It is then wrapped as @...%. The request's own Serial
            // and the ticket serial from Data are separate fields.
            string STrama_WS = ii_EEntrada.cmd + "#" + ii_EEntrada.Tipo + "#" + ii_EEntrada.Serial + "#" + SPasarela_Sup +
              "#" + MyPWD_Sup + "#" + ii_EEntrada.Fecha_C + "#"
              + ii_EEntrada.Compania + "#" + ii_EGlobales_01GN.estacion_a_01GN + "#" + SW2_Serial + "|" + ii_EGlobales_01GN.gbanca_a_01GN.ToString();
            STrama_WS = "@" + STrama_WS + "%";
            string SUrl = ii_EGlobales_01GN.aprobar_p_url_01GN;

            string MyResp = new CNL_WS().Ejecuta_WS_CMD(SUrl, STrama_WS, SW2_Serial, ii_EEntrada.Tipo);
            string SResp = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer En El Suplidor De Este Ticket%";
            try
            {
                // The reply is judged by its first characters. '@01' is returned as is, 'EE' is
                // wrapped into an @01 reply, and anything else is treated as an answer. A reply
                // shorter than three characters, or a null reply, throws here and ends in the
                // catch below.
                if (MyResp.Substring(0, 3) == "@01")
                {
                    return MyResp;
                }
                if (MyResp.Substring(0, 2) == "EE")
                {
                    SResp = "@01#" + ii_EEntrada.Tipo + "#" + MyResp + "%";
                    return SResp;
                }
                string Sec_Ticket;
                string DocTicket;
                string Statu_9011;
                decimal Valor_9011;
                decimal Impuesto_9011;
                DateTime LFecha_9011 = new DateTime(1900, 1, 1);
                DateTime LFecha_Sorteo = new DateTime(1900, 1, 1);
                string TipoSorteo;
                int Resp_Arl = -1;
                decimal PremioMayorFijo;
                string GanoTicket;
                Sec_Ticket = "";
                DocTicket = "";
                Statu_9011 = "";
                Valor_9011 = 0;
                Impuesto_9011 = 0;
                TipoSorteo = "";
                PremioMayorFijo = 0;
                GanoTicket = "";
                Resp_Arl = -1;
                string LData_1 = Lee_ticket_XSerial(SW2_Serial, ref Sec_Ticket, ref DocTicket,
                ref Statu_9011, ref Valor_9011, ref Impuesto_9011, ref TipoSorteo,
                ref LFecha_9011, ref LFecha_Sorteo, ref Resp_Arl, ref PremioMayorFijo, ref GanoTicket);
                // Local data is added only when the local read returns an empty string. Replace
                // removes every '%' in the reply, not only the closing one, and one '%' is put
                // back at the end. '@00#LGS#A|B%' with local 5, 000000000012 and A becomes
                // '@00#LGS#A|B|5|000000000012|A%'.
                if (LData_1 == "")
                {
                    MyResp = MyResp.Replace("%", "");
                    MyResp = MyResp + "|" + Sec_Ticket + "|" + DocTicket + "|" + Statu_9011 + "%";
                }

                return MyResp;
            }
            catch (Exception ex)
            {
                // The exception text is cleaned with Borra_Char_Esp before it goes into the @01
                // reply.
                SData_xx = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                SData_xx = "@01#" + ii_EEntrada.Tipo + "#" + SData_xx.Trim() + "%";
                return SData_xx;
            }
        }


        //*************************************************************************
        //* hay_que_actualizar_Act
        //* 
        //*************************************************************************
        public bool hay_que_actualizar_Act(string ii_Estacion, ref DateTime rr_fecha, ref string rr_tipo)
        {
            // Runs C9005e_M for the station and reports whether an update is pending. It returns
            // true with rr_fecha from fecha_Max and rr_tipo from TipoActualiza. Both outputs are
            // reset first, but a later failure can return false after they were already filled.
            string SW2_Sql;
            SW2_Sql = "";
            System.Data.DataTable dt_W2 = new System.Data.DataTable(Lee_DTName("DT01"));
            rr_fecha = new DateTime(1900, 1, 1);
            rr_tipo = "";
            string SW2_Estacion = ii_Estacion.ToString().Trim();


            try
            {
                //C9005e_M.SP
                using (OleDbConnection cn_W2 = new OleDbConnection(MyConnectionString_01))
                {

                    cn_W2.Open();
                    SW2_Sql = "exec C9005e_M ?,?";
                    OleDbCommand cmd_W2 = cn_W2.CreateCommand();
                    cmd_W2.CommandText = SW2_Sql;
                    Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion);
                    OleDbDataAdapter da_W2 = new OleDbDataAdapter();
                    da_W2.SelectCommand = cmd_W2;
                    da_W2.Fill(dt_W2);
                    long LiCuales = dt_W2.Rows.Count;
                    if (LiCuales <= 0)
                        return false;
                    // A database NULL arrives as DBNull.Value, not null, so it passes this test.
                    // It then fails the cast below, whose catch returns false.
                    if (dt_W2.Rows[0]["fecha_Max"] == null)
                        return false;
                    try
                    {
                        rr_fecha = (DateTime)dt_W2.Rows[0]["fecha_Max"];
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                    rr_tipo = dt_W2.Rows[0]["TipoActualiza"].ToString().ToUpper().Trim();
                    // Cantidad must be an integer. Cantidad 3 with TipoActualiza 'P' yields 'T',
                    // while Cantidad 1 keeps 'P'. A parse failure falls to the outer catch and
                    // returns false.
                    int liCantidad = int.Parse(dt_W2.Rows[0]["Cantidad"].ToString().Trim());
                    if (liCantidad > 1)
                        rr_tipo = "T";
                    return true;
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }
        //*************************************************************************
        //* hay_cambio_dia
        //* 
        //*************************************************************************
        public bool hay_cambio_dia(string ii_Estacion, DateTime ii_fecha_Act, ref DateTime rr_fecha)
        {
            // Reads ufecha_0201b through L0201b_F and reports whether the calendar day has changed
            // compared with ii_fecha_Act. No rows, a NULL value or a failed read give false.
            // rr_fecha holds the value read whenever the cast succeeded.
            string SW2_Sql;
            SW2_Sql = "";
            System.Data.DataTable dt_W2 = new System.Data.DataTable(Lee_DTName("DT01"));

            rr_fecha = new DateTime(1900, 1, 1);

            string SW2_Estacion = ii_Estacion.ToString().Trim();


            try
            {
                using (OleDbConnection cn_W2 = new OleDbConnection(MyConnectionString_01))
                {

                    cn_W2.Open();
                    SW2_Sql = "exec L0201b_F ?,?";
                    OleDbCommand cmd_W2 = cn_W2.CreateCommand();
                    cmd_W2.CommandText = SW2_Sql;
                    Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion);
                    OleDbDataAdapter da_W2 = new OleDbDataAdapter();
                    da_W2.SelectCommand = cmd_W2;
                    da_W2.Fill(dt_W2);
                    long LiCuales = dt_W2.Rows.Count;
                    if (LiCuales <= 0)
                        return false;
                    try
                    {
                        rr_fecha = (DateTime)dt_W2.Rows[0]["ufecha_0201b"];
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }

                    // Only the date parts are compared. 23:59 and 00:01 of the next day differ and
                    // give true, while two times on the same day give false.
                    if (ii_fecha_Act.Date != rr_fecha.Date)
                        return true;
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }


        //*************************************************************************
        //* hay_que_actualizar_MSG
        //* 
        //*************************************************************************
        public bool hay_que_actualizar_MSG(string ii_Estacion, ref DateTime rr_fecha, ref string rr_tipo, ref string rr_Msg)
        {


            // Returns the first row of C9005m_V as date, upper-cased type and trimmed text. Any
            // failure, including a NULL date failing the cast, is swallowed and gives false.
            string SW2_Sql;
            SW2_Sql = "";
            System.Data.DataTable dt_W2 = new System.Data.DataTable(Lee_DTName("DT01"));
            string LiMaxFecha = "";
            string SFecha = "";
            rr_fecha = new DateTime(1900, 1, 1);
            rr_tipo = "";

            rr_Msg = "";


            string SW2_Estacion = ii_Estacion.ToString().Trim();


            try
            {
                using (OleDbConnection cn_W2 = new OleDbConnection(MyConnectionString_01))
                {

                    cn_W2.Open();
                    SW2_Sql = "exec C9005m_V ?,?";
                    OleDbCommand cmd_W2 = cn_W2.CreateCommand();
                    cmd_W2.CommandText = SW2_Sql;
                    Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Estacion);
                    OleDbDataAdapter da_W2 = new OleDbDataAdapter();
                    da_W2.SelectCommand = cmd_W2;
                    da_W2.Fill(dt_W2);
                    long LiCuales = dt_W2.Rows.Count;
                    if (LiCuales <= 0)
                        return false;
                    rr_fecha = (DateTime)dt_W2.Rows[0]["fecha_9005m"];
                    rr_tipo = dt_W2.Rows[0]["tipo_msg_9005m"].ToString().ToUpper().Trim();
                    rr_Msg = dt_W2.Rows[0]["descr_9005m"].ToString().Trim();
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        //*************************************************************************
        //* hay_que_actualizar_Pas
        //* 
        //*************************************************************************
        public bool hay_que_actualizar_Pas(string ii_Pasarela, ref DateTime rr_fecha)
        {
            // Same pattern as hay_que_actualizar_Act, keyed by ii_Pasarela through C0023a_M. It
            // returns true with rr_fecha from fecha_Max of the first row, and false when there are
            // no rows, the date is NULL or the read fails.
            string SW2_Sql;
            SW2_Sql = "";
            System.Data.DataTable dt_W2 = new System.Data.DataTable(Lee_DTName("DT01"));
            rr_fecha = new DateTime(1900, 1, 1);
            string SW2_Pasarela = ii_Pasarela.ToString().Trim();


            try
            {
                //C0023a_M.sp
                using (OleDbConnection cn_W2 = new OleDbConnection(MyConnectionString_01))
                {

                    cn_W2.Open();
                    SW2_Sql = "exec C0023a_M ?,?";
                    OleDbCommand cmd_W2 = cn_W2.CreateCommand();
                    cmd_W2.CommandText = SW2_Sql;
                    Asigna_Parametros_OleDb(cmd_W2, MyCompania, SW2_Pasarela);
                    OleDbDataAdapter da_W2 = new OleDbDataAdapter();
                    da_W2.SelectCommand = cmd_W2;
                    da_W2.Fill(dt_W2);
                    long LiCuales = dt_W2.Rows.Count;
                    if (LiCuales <= 0)
                        return false;
                    if (dt_W2.Rows[0]["fecha_Max"] == null)
                        return false;
                    try
                    {
                        rr_fecha = (DateTime)dt_W2.Rows[0]["fecha_Max"];
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }

        //****************************************************************
        // Pasa_Actualiza_Act_U
        //****************************************************************       
        public string Pasa_Actualiza_Act_U(ty_EEntrada ii_EEntrada)
        {
            // Applies the station's pending updates up to a given time. The single field, a
            // 14-digit yyyyMMddHHmmss text, is rewritten as yyyy/MM/dd HH:mm:ss. P9005f (with 'T')
            // and then B9005e run in one transaction with company, station and that time.
            bool b_si = false;
            string SW1;
            string MyEstacio_G = ii_EEntrada.Estacion;
            string EGData;
            string SData_xx;
            SW1 = "";
            EGData = "";
            SData_xx = ii_EEntrada.Data.ToString().Trim();
            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;

            // A request containing '|' fails here. An empty one passes with one empty field and
            // then fails in Substring below.
            if (MyDimensions != 1)
            {
                EGData = "@01#PAC#La Trama No Esta Completa%";
                return EGData;
            }


            string SFecha = SArray_09[0].ToString().Trim();
            // The text is sliced by position: characters 0-3, 4-5 and 6-7 become the date, and
            // 8-9, 10-11 and 12-13 the time. '12345678901234' becomes '1234/56/78 90:12:34', with
            // no check that it is a real date. Fewer than 14 characters makes Substring throw
            // before the try, so the exception reaches the caller.
            SFecha = SFecha.Substring(0, 4) + "/" + SFecha.Substring(4, 2) + "/" + SFecha.Substring(6, 2) +
                " " + SFecha.Substring(8, 2) + ":" + SFecha.Substring(10, 2) + ":" + SFecha.Substring(12, 2);
            long ll_rows = 0;
            b_si = false;
            try
            {
                using (OleDbConnection cn_W1 = new OleDbConnection(MyConnectionString_01))
                {
                    cn_W1.Open();
                    OleDbTransaction tran_W1 = cn_W1.BeginTransaction();
                    OleDbCommand cmd_W1 = cn_W1.CreateCommand();
                    cmd_W1.Transaction = tran_W1;
                    try
                    {

                        // P9005f runs before B9005e. An exception from either rolls both back, and
                        // the method falls through to the @01 reply.
                        SW1 = " exec P9005f ?,?,?,'T'";
                        cmd_W1.CommandText = SW1;
                        Asigna_Parametros_OleDb(cmd_W1, MyCompania, MyEstacio_G, SFecha);
                        ll_rows = cmd_W1.ExecuteNonQuery();


                        SW1 = " exec B9005e ?,?,?";
                        cmd_W1.CommandText = SW1;
                        Asigna_Parametros_OleDb(cmd_W1, MyCompania, MyEstacio_G, SFecha);
                        ll_rows = cmd_W1.ExecuteNonQuery();

                        b_si = true;
                        //Hago un Commit Para grabar todo definitivamente 
                        tran_W1.Commit();
                        EGData = "@00#PAC#Todo OK%";
                        return EGData;

                    }
                    catch (Exception ex2)
                    {
                        //Vuelvo a Deshacer
                        try
                        {
                            tran_W1.Rollback();
                        }
                        catch (System.Exception ex1)
                        {
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
            // Reached after a rollback, or when the connection or transaction could not be set up.
            EGData = "@01#PAC#No Pudo Pasar La Actualizaciones%";
            return EGData;
        }
        //****************************************************************
        // Pasa_Actualiza_MSG_U
        //****************************************************************       
        public string Pasa_Actualiza_MSG_U(ty_EEntrada ii_EEntrada)
        {
            // Same flow as Pasa_Actualiza_Act_U, for messages, with P9005n and then B9005m. The
            // difference is that a duplicate-key error from P9005n is tolerated and B9005m still
            // runs.
            bool b_si = false;
            string SW1;
            string MyEstacio_G = ii_EEntrada.Estacion;
            string EGData;
            string SData_xx;
            SW1 = "";
            EGData = "";
            SData_xx = ii_EEntrada.Data.ToString().Trim();
            string[] SArray_09 = SData_xx.Split('|');
            int MyDimensions = SArray_09.Length;

            if (MyDimensions != 1)
            {
                EGData = "@01#PMS#La Trama No Esta Completa%";
                return EGData;
            }


            string SFecha = SArray_09[0].ToString().Trim();
            SFecha = SFecha.Substring(0, 4) + "/" + SFecha.Substring(4, 2) + "/" + SFecha.Substring(6, 2) +
                " " + SFecha.Substring(8, 2) + ":" + SFecha.Substring(10, 2) + ":" + SFecha.Substring(12, 2);
            long ll_rows = 0;
            b_si = false;
            try
            {
                using (OleDbConnection cn_W1 = new OleDbConnection(MyConnectionString_01))
                {
                    cn_W1.Open();
                    OleDbTransaction tran_W1 = cn_W1.BeginTransaction();
                    OleDbCommand cmd_W1 = cn_W1.CreateCommand();
                    cmd_W1.Transaction = tran_W1;
                    try
                    {

                        SW1 = " exec P9005n ?,?,?";
                        cmd_W1.CommandText = SW1;
                        Asigna_Parametros_OleDb(cmd_W1, MyCompania, MyEstacio_G, SFecha);
                        try
                        {
                            ll_rows = cmd_W1.ExecuteNonQuery();
                        }
                        catch (Exception exr1)
                        {
                            // Same duplicate test as in the deposits: both SInsert and SDuplicate
                            // must appear in the upper-cased message. Otherwise the transaction is
                            // rolled back and the @01 reply is returned at once.
                            string SE = exr1.Message.ToString().ToUpper().Trim();
                            int liOK = SE.IndexOf(SInsert);
                            int liOK2 = SE.IndexOf(SDuplicate);
                            if (liOK < 0 || liOK2 < 0)
                            {
                                try
                                {
                                    tran_W1.Rollback();
                                }
                                catch (System.Exception exr0)
                                {
                                }
                                EGData = "@01#PMS#No Pudo Pasar La Mensageria%";
                                return EGData;
                            }
                        }
                        // Runs after P9005n succeeded or hit a duplicate. Its own failure goes to
                        // the catch below, which rolls back both and falls through to @01.
                        SW1 = " exec B9005m ?,?,?";
                        cmd_W1.CommandText = SW1;
                        Asigna_Parametros_OleDb(cmd_W1, MyCompania, MyEstacio_G, SFecha);
                        ll_rows = cmd_W1.ExecuteNonQuery();
                        b_si = true;
                        //Hago un Commit Para grabar todo definitivamente 
                        tran_W1.Commit();
                        EGData = "@00#PMS#Todo OK%";
                        return EGData;

                    }
                    catch (Exception ex2)
                    {
                        //Vuelvo a Deshacer
                        try
                        {
                            tran_W1.Rollback();
                        }
                        catch (System.Exception ex1)
                        {
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
            EGData = "@01#PMS#No Pudo Pasar La Mensageria%";
            return EGData;
        }
        //****************************************************************
        // Pasa_Actualiza_Pas_U
        //****************************************************************
        public bool Pasa_Actualiza_Pas_U(string ii_Pasarela, DateTime ii_Fecha)
        {
            // Takes the gateway id and a DateTime directly instead of a request frame, and formats
            // the time as yyyy/MM/dd HH:mm:ss. P0023b (with 'T') then B0023a run in one
            // transaction. Returns true after commit, and false after any failure, which rolls
            // back when the transaction exists.
            string SW1;
            SW1 = "";
            long ll_rows;
            ll_rows = 0;
            string SW_Pasar = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");



            //*******************************************************
            //*                  Actualizar Tablas Locales
            //*******************************************************

            try
            {
                using (OleDbConnection cn_W1 = new OleDbConnection(MyConnectionString_01))
                {
                    cn_W1.Open();
                    OleDbTransaction tran_W1 = cn_W1.BeginTransaction();
                    OleDbCommand cmd_W1 = cn_W1.CreateCommand();
                    cmd_W1.Transaction = tran_W1;
                    try
                    {
                        SW1 = " exec P0023b ?,?,?,'T'";
                        cmd_W1.CommandText = SW1;
                        Asigna_Parametros_OleDb(cmd_W1, MyCompania, ii_Pasarela, SW_Pasar);
                        ll_rows = cmd_W1.ExecuteNonQuery();
                        SW1 = " exec B0023a ?,?,?";
                        cmd_W1.CommandText = SW1;
                        Asigna_Parametros_OleDb(cmd_W1, MyCompania, ii_Pasarela, SW_Pasar);
                        ll_rows = cmd_W1.ExecuteNonQuery();
                        //Hago un Commit Para grabar todo definitivamente 
                        tran_W1.Commit();
                        return true;
                    }
                    catch (Exception ex2)
                    {
                        //Vuelvo a Deshacer
                        try
                        {
                            tran_W1.Rollback();
                        }
                        catch (System.Exception ex1)
                        {
                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
            return false;
        }

        //****************************************************************
        // Asigna los valores como parametros posicionales del comando
        //****************************************************************
        private static void Asigna_Parametros_OleDb(OleDbCommand ii_Cmd, params object[] ii_Valores)
        {
            // Clearing first lets one command object run several procedures in a row, as the
            // deposits do, without earlier values staying bound.
            ii_Cmd.Parameters.Clear();
            // OLE DB binds '?' markers by position, not by name, so values must come in the same
            // order as the markers. AddWithValue infers each parameter's type from its value, and
            // a null value is sent as an empty string rather than a database NULL.
            foreach (object valor in ii_Valores)
                ii_Cmd.Parameters.AddWithValue("?", valor ?? "");
        }


    }
}
