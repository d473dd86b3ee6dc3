/*
 * Answers text frames sent by stations for service payments, contract lookups, income and expense
 * entries and shift changes. Each method splits ii_EEntrada.Data on '|' and rejects a wrong field
 * count before doing any work. The write paths read a station or responsable counter, then insert
 * rows through stored procedures inside one OleDb transaction, moving the counter past
 * duplicate-key errors and saving the last number used. Values are bound by position through
 * Asigna_Parametros_Otros. Inserta_Pago_Servicio_V01 commits its ticket header before calling the
 * provider gateway and writes the reply in a second transaction, which Consulta_Pago_Servicio_V03
 * and Chequea_Pago_Proveedor later read back. Answers are mostly frames "@code#tag#text%", with
 * "00" on success paths and "01" on errors.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlClient;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Looks up a service payment by the single field sent and answers with its ticket data, or
        /// with the reply stored for it.
        /// </summary>
        public string Consulta_Pago_Servicio_V03(ty_EEntrada ii_EEntrada)
        {
            string Data = ii_EEntrada.Data.ToString().Trim();
            // An empty Data still splits into one empty field, so it passes the count check and
            // reaches the lookup with "".
            string[] Field = Data.Split('|');

            int nField = Field.Length;

            // Any '|' in the frame makes more than one field, e.g. "A|B" gives two, and gets the
            // incomplete-frame error.
            if (nField != 1) return "@01#PS#La Trama No Esta Completa%";

            string ii_Secuencia = Field[0].ToString().ToUpper().Trim();

            // An empty Estacion in the record that lee_reg9223_Serial returns is read as "no such
            // payment", so the station is told to try again.
            E_ARecarga lARecarga = lee_reg9223_Serial(ii_Secuencia);

            if(lARecarga.Estacion == "") return "@01#PS#No Se Ejecuto Esta Transaccion, Trate De Nuevo %";
            string Salida = "";
            // A non-empty serial_9223b means a ticket row exists for this sequence; then the
            // answer carries ticket data, otherwise the reply text kept in respu_por.
            NL_Est_LN.E_reg9223b eReg9223b = new PagoServicio().Lee_reg9223b(ii_Secuencia);

            if (eReg9223b.serial_9223b != "")
            {
            // Joins no_sorteo_9223b, boleto_9223b, no_ticket_9223b and numero_control_9223b with
            // '-', e.g. 5, 12, 7 and "AB" give "5-12-7-AB".
            Salida = eReg9223b.no_sorteo_9223b.ToString().Trim() + "-" + eReg9223b.boleto_9223b.ToString().Trim() + "-" + eReg9223b.no_ticket_9223b.ToString().Trim() + "-" + eReg9223b.numero_control_9223b.Trim();
                   // The reg9229c row is read by the Proveedor of the reg9223 record, not by
                   // anything in the 9223b row.
                   E_reg9229c lReg9229c = new PagoServicio().Lee_reg9229c(lARecarga.Proveedor);
                    // After '$' come vendedor_9229c and the eight comenta lines, nine values
                    // joined by '|', and '%' closes the frame.
                    Salida = "@00#PS#" + Salida + "$" + lReg9229c.vendedor_9229c + "|"
                    + lReg9229c.comenta_01_9229c + "|"
                + lReg9229c.comenta_02_9229c + "|"
                + lReg9229c.comenta_03_9229c + "|"
                + lReg9229c.comenta_04_9229c + "|"
                + lReg9229c.comenta_05_9229c + "|"
                + lReg9229c.comenta_06_9229c + "|"
                + lReg9229c.comenta_07_9229c + "|"
                + lReg9229c.comenta_08_9229c + "%";
                return Salida;
            }
            else
            {
                // With no 9223b row, respu_por is answered with code "00" and the tag "OK" instead
                // of "PS".
                Salida ="@00#OK#" + lARecarga.respu_por + "%";
                return Salida;
            }
        }

        /// <summary>
        /// Sells a service payment from a five-field frame. It checks the amount, provider, station
        /// limit and audit freshness, writes the ticket header with a new serial, sends the request
        /// to the provider gateway and records the gateway's answer.
        /// </summary>
        public string Inserta_Pago_Servicio_V01(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, List<ty_EProveedor> ii_LEProveedor, List<ty_EReg9224c> ii_LEReg9224c)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();

            DateTime Fecha = ii_Fecha;

            // ldEn is the server time as text; it is bound as the date of the header and of the
            // I9015 line.
            string ldEn = Fecha.ToString("yyyy/MM/dd HH:mm:ss");

            bool ok = false;
            bool ok1 = false;

            string ii_Usuario = ii_EEntrada.Usuario;
            string ii_Estacion = ii_EEntrada.Estacion;
            string Salida = "";
            long ln = 0;
            string ls = ii_EEntrada.Data.ToString().Trim();
            string lsCom = "";

            decimal ii_MontoBs = 0;
            decimal desc = 0;
                      
            string[] Field = ls.Split('|');

            int nField = Field.Length;

            // In order, the fields are: the sequence sent by the station, provider code, data to
            // request, amount and pin.
            if ( !(nField== 5 )) {
                Salida = "@01#PS#La Trama No Esta Completa%";
                return Salida;
            }
            string ii_Secuencia = Field[0].ToString().ToUpper().Trim();
            string ii_Proveedor = Field[1].ToString().ToUpper().Trim();
            string ii_datos_Pedir = Field[2].ToString().ToUpper().Trim();
            // The amount stays as text for the gateway frame and the stored rows; only its parsed
            // copy ii_MontoBs is used for the checks below.
            string ii_Monto = Field[3].ToString().ToUpper().Trim();
            string ii_pin = Field[4].ToString().ToUpper().Trim();

            ii_MontoBs = Lib_BELRELOR.val_qui_D(ii_Monto);
           
            // A zero or negative amount, or one that val_qui_D reads as zero, is refused before
            // any database access.
            if (ii_MontoBs <= 0)
            {
                Salida = "@01#PS#El Monto De La Transaccion Debe Ser Mayor Que Cero%";
                return Salida;
            }

            // The code returned by Busca_EProveedor_Adi replaces the requested one for this
            // station. That returned code is the one looked up, stored and sent to the gateway.
            ii_Proveedor = Busca_EProveedor_Adi(ii_LEReg9224c, ii_Estacion, ii_Proveedor);

            ty_EProveedor EProveedor = Busca_EProveedor_Ori(ii_LEProveedor, ii_Proveedor);

            if (EProveedor == null)
            {
                Salida = "@01#PS#Este Proveedor No Esta Disponible" + ii_Proveedor + "%";
                return Salida;
            } 

            long sec_num=0;
            string nuevo_serial = "";
            // Lee_Sec_Est_E reads the station's last number sec_num for the provider's sequence,
            // together with nuevo_serial; false means the sequence is not set up for this station.
            ok1 = Lee_Sec_Est_E(ii_Estacion, EProveedor.secuencia_9224a, ref sec_num, ref nuevo_serial);

            if (!ok1)
            {
                Salida = "@01#PS#La Secuencia " + EProveedor.secuencia_9224a + " No Esta Definida En Esta Estacion %";
                return Salida;
            }


            ok = false;
            string lsSQL = "";
            string lsV = "";
            string lsW = "";
            string lsSerial = "";
            string lsTD = EProveedor.tipo_doc_9224a.Trim();
            // Only the first letter of tipo_doc_9224a selects the station data and its limit; an
            // empty type stays "".
            if (lsTD.Length > 0) lsTD = lsTD.Substring(0, 1);

            // A null station from Lee_Estacion_Work is reported as inactive.
            ty_EEstacion EEstacion = Lee_Estacion_Work(ii_Estacion,lsTD);

            if ( EEstacion == null ) {
                Salida = "@01#PS#Esta Estacion Esta Inactiva%";
                return Salida;
            }

            // The day's sales TVenta_0 plus this amount may not pass the limit from lee_Valor_Max.
            // E.g. with 900 sold, 150 asked and a limit of 1000, the sum is 1050, so the sale is
            // refused with an excess of 50.
            decimal mtm = lee_Valor_Max(EEstacion, lsTD);
            decimal tvta = EEstacion.TVenta_0;
            
            if (tvta + ii_MontoBs > mtm)
            {
                decimal amt = (tvta + ii_MontoBs - mtm);
                // The format rounds to whole units with the culture's group separators, e.g.
                // 1234.6 shows as "1,235".
                Salida = "@01#PS#En Esta Estacion, Con Esta Transaccion, Excede La Venta Del Dia En: "+ amt.ToString("####,###,##0") + "%";
                return Salida;
            }


            // The gap in seconds between the last audit time and the request is taken without
            // sign, so a clock ahead or behind counts the same.
            DateTime ii_FAud = Lee_Aud_UFecha();
            long nsegundos = Lib_BELRELOR.Dif_En_Fecha(ii_FAud,ii_Fecha, "S");
            long diff = Math.Abs(nsegundos);
            int mn_max = 10;
            // More than 600 seconds, ten minutes, refuses the sale; e.g. an audit at 10:00:00 and
            // a request at 10:11:00 give 660.
            if (diff > (60 * mn_max))
            {
                Salida = "@01#PS#La Auditoria No Esta Trabajando %";
                return Salida;
            }

            try
            {
                // The header insert and the counter update share Tx and are committed before the
                // gateway is called, so the ticket row exists whatever the gateway answers. The
                // reply is written later in a second transaction on this same connection.
                using (var Conn = new OleDbConnection(MyConnectionString_01))
                {
                    Conn.Open();
                    OleDbTransaction Tx = Conn.BeginTransaction();

                    OleDbCommand Cmd = Conn.CreateCommand();
                    Cmd.Transaction = Tx;

       
                        try
                        {
                            // lsV binds company, station and sequence. With the serial and lsW,
                            // the insert has eleven '?' placeholders, filled in the order of the
                            // eleven values passed below.
                            lsV = "?,?,?";
                            lsW = "?,?,'',?,?,?,?,'','','','1900/01/01',?";

                        // Each pass takes the next number, e.g. a stored 41 gives serial
                        // "000000000041", and a duplicate-key error moves on to 42.
                        do
                        {
                            ln = 0;
                            ok = false;
                            ok1 = false;
                            sec_num = sec_num + 1;
                            lsSerial = sec_num.ToString("000000000000");

                            lsSQL = " IR9223 " + lsV + ",?," + lsW;

                            Cmd.CommandText = lsSQL;
                            Asigna_Parametros_Otros(Cmd, MyCompania, ii_Estacion, EProveedor.secuencia_9224a, lsSerial,
                                ldEn, nuevo_serial, ii_Proveedor, ii_datos_Pedir, ii_Monto, ii_Secuencia, ii_EEntrada.Usuario);
                            try
                            {
                                ln = Cmd.ExecuteNonQuery();
                                ok1 = true;
                            }
                            catch (Exception e)
                            {
                                // The message is upper-cased before the searches for SInsert,
                                // SDuplicate and "IS_REG9223".
                                string ErrorMsg = e.Message.ToString().ToUpper().Trim();

                                int i1 = ErrorMsg.IndexOf(SInsert);
                                int i2 = ErrorMsg.IndexOf(SDuplicate);
                                int i3 = ErrorMsg.IndexOf("IS_REG9223");
                            // Only an error that contains both SInsert and SDuplicate and not
                            // "IS_REG9223" leads to another pass; any other error rolls back and
                            // ends the request.
                            if (!((i1 >= 0) && (i2 >= 0)) || !(i3 < 0))
                                {

                                    // Rollback can itself throw; that error is ignored so the
                                    // error frame still goes out.
                                    try
                                    {
                                        Tx.Rollback();
                                    }
                                    catch (Exception e2)
                                    {
                                    }
                                    // An error naming IS_REG9223 gets its own message asking the
                                    // station to try again, apart from other header failures.
                                    if (!(i3 < 0))
                                    {
                                        Salida = "@01#PS#Se Duplico El Serial, Trate De Nuevo%";
                                        return Salida;
                                    }
                                    Salida = "@01#PS#Tiene Problema Al Grabar El Encabezado del Ticket%";
                                    return Salida;
                                }
                            }
                        } while (!ok1) ;

                        // ESec_Est saves the last number used, written into the command text. E.g.
                        // a read of 40 followed by two duplicates stores 43, and the next request
                        // starts from there.
                        lsSQL = " exec ESec_Est " + lsV + "," + sec_num.ToString();
                        Cmd.CommandText = lsSQL;
                        // The call clears the eleven insert values first, so only company, station
                        // and sequence are bound to the three placeholders left.
                        Asigna_Parametros_Otros(Cmd, MyCompania, ii_Estacion, EProveedor.secuencia_9224a);
                        try
                        {
                            ln = Cmd.ExecuteNonQuery();
                            ok1 = true;
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                Tx.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }

                            Salida = "@01#PS#Tiene Problema Al Grabar la secuencia Documento%";
                            return Salida;
                        }

  
                        // After this commit, the header and the counter stay even if the gateway
                        // call or the later update fails.
                        Tx.Commit();
      

                    }
                    catch (Exception e)
                    {

                        // Any other error inside the first transaction rolls it back and answers
                        // with the generic write error.
                        try
                        {
                            Tx.Rollback();
                        }
                        catch (Exception e2)
                        {
                        }
                            Salida = "@01#PS#Tiene Problema Al Grabar Detalle Linea, %" ;
                        return Salida;
                    }

                    // AQUI VOY A HACER EL PAGO RECARGA
                    lsCom = "@" + EProveedor.cmd_pedir_9224a + "#" + ii_Proveedor + "|" + ii_datos_Pedir + "#" + ii_Monto + "#User#PWD#" + ii_Estacion + "#" + ii_Secuencia + "%";

                    // The default frame is "@cmd#provider|data#amount#User#PWD#station#sequence%",
                    // e.g. "@PR#P1|0412#100#User#PWD#E1#S9%"; for "UTD" the provider code and its
                    // '|' are dropped.
                    if (EProveedor.prov_servicio_9224a == "UTD") 
                    {
                        lsCom = "@" + EProveedor.cmd_pedir_9224a + "#" + ii_datos_Pedir + "#" + ii_Monto + "#User#PWD#" + ii_Estacion + "#" + ii_Secuencia + "%";
                    }
            // "MAX" also drops the provider code and puts other fixed tokens where the default
            // frame has User and PWD.
            if (EProveedor.prov_servicio_9224a == "MAX")
            {
                lsCom = "@" + EProveedor.cmd_pedir_9224a + "#" + ii_datos_Pedir + "#" + ii_Monto + "#USUARIO_MAX#CLAVE_MAX#" + ii_Estacion + "#" + ii_Secuencia + "%";
            }
            string lsIPAD = EProveedor.ip_9224a;

            // IPAddress.Parse throws a FormatException on a malformed ip_9224a. That reaches the
            // outer catch, which answers "@01#PS#" with the message after the header was already
            // committed.
            IPAddress ii_IPAddress = IPAddress.Parse(lsIPAD);
            bool ok2 = false;
            bool ok3 = false;

                string lsSal = "";
                string l2Sal = "";
                string Vta_Fallo = "";
                string l4Sal = "";

                // Ejecuta_CMD_Pasarela sends lsCom to the provider's address and port with
                // seg_x_intervalo_9224a and returns the raw reply; a failure text comes back
                // through Vta_Fallo.
                lsSal = Ejecuta_CMD_Pasarela(ii_IPAddress, EProveedor.port_9224a,lsCom, EProveedor.seg_x_intervalo_9224a,ref Vta_Fallo);
                l2Sal = lsSal.ToString().Trim();
                // A reply of two characters or fewer ends here with Vta_Fallo as the message, and
                // the committed header is left without a result.
                if (((Vta_Fallo != "") && (lsSal == "")) || !(lsSal.Length > 2))
                {
                    lsSal = "@01#PS#" + Vta_Fallo + "%";
                    return lsSal;
                }



            // Characters 1 and 2 of the reply are its code, e.g. "@00#..." gives "00". "EE" marks
            // a gateway error, and cmd_exitoso_9224a is the success code.
            l4Sal = lsSal.Substring(1, 2);

                
                if (l4Sal =="EE")
                {
                    ok3 = true;
                }
                else {
                    if (l4Sal == EProveedor.cmd_exitoso_9224a) ok2 = true;
                }

               

                try
                {
                    // Sets the flag written to the header: "X" on success, "" on any other code
                    // and "K" for "EE". ok2 and ok3 cannot both hold, so the order of the two
                    // lines has no effect.
                    string ls_Obs_18a = "X";
                    int lnDel = 0;

                    if (!ok2) ls_Obs_18a = "";
                    if (ok3) ls_Obs_18a ="K";
                    // The result is written in its own transaction on the still-open connection,
                    // since Tx was already committed.
                    OleDbTransaction Txx = Conn.BeginTransaction();
                    OleDbCommand Cmdx = Conn.CreateCommand();
                    Cmdx.Transaction = Txx;
                        // lsW now holds four placeholders, so UR9223 takes six values and I9015
                        // takes nine; Salida holds command text for a while before it holds the
                        // answer.
                        lsW = lsV + ",?";
                        Salida = "UR9223 " + lsW + ",?,?";
                        Cmdx.CommandText = Salida;
                        // UR9223 receives the company, station, sequence and serial of the header,
                        // the reply code l4Sal and the flag.
                        Asigna_Parametros_Otros(Cmdx, MyCompania, ii_Estacion, EProveedor.secuencia_9224a, lsSerial, l4Sal, ls_Obs_18a);
                        try
                        {
                            lnDel = Cmdx.ExecuteNonQuery();
                            ok1 = true;
                        // Only a success adds the I9015 line, with the serial, date, amount and
                        // user of this sale.
                        if (ok2) {
                            Salida = "I9015 " + lsW + ",?,?,?,'X','D','',?,0,?";
                            Cmdx.CommandText = Salida;
                            Asigna_Parametros_Otros(Cmdx, MyCompania, ii_Estacion, EProveedor.secuencia_9224a, lsSerial,
                                ldEn, nuevo_serial, ii_Secuencia, ii_Monto, ii_EEntrada.Usuario);
                            lnDel = Cmdx.ExecuteNonQuery();
                            ok1 = true;
                        }
                            Txx.Commit();
                        string mmVch = "";
                        // A reply of exactly three '#' parts yields a voucher: "@00#PS#V123%_3_"
                        // splits into "@00", "PS" and "V123%_3_", and removing "%_3_" leaves
                        // "V123". Any other shape gives an empty voucher.
                        string[] l1Field = l2Sal.Split('#');
                        if (l1Field.Length == 3)
                        {
                            mmVch = l1Field[2].Replace("%_3_","");
                        }
                        // Success returns "@00#PS#" plus the voucher; any other code returns the
                        // whole raw reply inside an error frame.
                        if (ok2)
                            Salida = "@00#PS#" + mmVch + "%";
                        else
                            Salida = "@01#PS#" + lsSal + "%";
                            return Salida;
                        }
                        catch (Exception e)
                        {
                            string ControlMsg = e.Message.ToString().ToUpper().Trim();

                            try
                            {
                                Txx.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }

                            // If the update or the line insert fails, the result transaction is
                            // rolled back and the header keeps no result, even though the gateway
                            // already answered.
                            Salida = "@01#PS#Tiene Problema Al Grabar El Encabezado del Ticket%";
                            return Salida;
                        }
                }
                catch (Exception e)
                {
                    // Errors outside the inner try, such as failing to start Txx, end here.
                    Salida = "@01#PS#EE:25 Tiene Problema Al Grabar Detalle Linea%";
                    return Salida;
                }

            }
            }
            catch (Exception e)
            {
                // Reached when the connection cannot be opened or the gateway address cannot be
                // parsed; the exception message becomes the error text.
                Salida = e.Message;
                Lib_BELRELOR.Borra_Char(Salida, "#");
                Lib_BELRELOR.Borra_Char(Salida, "%");
                Salida = "@01#PS#" + Salida.Trim() + "%";
                return Salida;
            }
        }
        /// <summary>
        /// Asks the provider gateway about a contract with a two-field frame, provider|data, and
        /// relays its answer under the tag "LCP"; nothing is written to the database.
        /// </summary>
        public string lee_PostPagoContrato(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, List<ty_EProveedor> ii_LEProveedor, List<ty_EReg9224c> ii_LEReg9224c, E_Conf ii_EConf_PS, List<ty_EProveedor> ii_LProveedor_PS, List<ty_EServicio> ii_LServicio_PS, E_reg9500a[] ii_reg9500a_PS, E_Token ii_EToken_MIDAS, E_Token ii_EToken_LN)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();

            DateTime Fecha = ii_Fecha;

            string ldEn = Fecha.ToString("yyyy/MM/dd HH:mm:ss");

            string ii_Usuario = ii_EEntrada.Usuario;
            string ii_Estacion = ii_EEntrada.Estacion;

            string Salida = "";

            string ls = ii_EEntrada.Data.ToString().Trim();
            string[] Field = ls.Split('|');

            int nField = Field.Length;

            if (!(nField == 2))
            {
                Salida = "@01#LCP#La Trama No Esta Completa%";
                return Salida;
            }
            string ii_Proveedor = Field[0].ToString().ToUpper().Trim();
            string ii_datos_Pedir = Field[1].ToString().ToUpper().Trim();


            // Resolves the provider and station the same way as the payment, so unknown providers
            // and inactive stations get the same refusals under "LCP".
            ii_Proveedor = Busca_EProveedor_Adi(ii_LEReg9224c, ii_Estacion, ii_Proveedor);

            ty_EProveedor EProveedor = Busca_EProveedor_Ori(ii_LEProveedor, ii_Proveedor);

            if (EProveedor == null)
            {
                Salida = "@01#LCP#Este Proveedor No Esta Disponible" + ii_Proveedor + "%";
                return Salida;
            }

            string lsTD = EProveedor.tipo_doc_9224a.Trim();
            if (lsTD.Length > 0) lsTD = lsTD.Substring(0, 1);

            ty_EEstacion EEstacion = Lee_Estacion_Work(ii_Estacion, lsTD);

            if (EEstacion == null)
            {
                Salida = "@01#LCP#Esta Estacion Esta Inactiva%";
                return Salida;
            }
            


            try
            {
                // Unlike the payment frame, this one carries the provider's own usuario_9224a and
                // passwd_9224a and no amount or sequence, e.g. "@BC#P1|123#u#p#E1%".
                string lsCom = "@" + EProveedor.cmd_bcontrato_9224a + "#" + ii_Proveedor + "|" + ii_datos_Pedir + "#" + EProveedor.usuario_9224a 
            + "#" + EProveedor.passwd_9224a + "#" + ii_Estacion + "%";
                bool ok = false;
                bool ok1 = false;
                string lsSal = "";
                string l2Sal = "";
                string l4Sal = "";

                // MIDAS and UTD providers go through their own classes; any other
                // prov_servicio_9224a leaves lsSal empty, and the answer becomes "No Recibio
                // Respuesta".
                if (EProveedor.prov_servicio_9224a == "MIDAS")
                {
                    lsSal = new PagoServicio_MIDAS().Peticion_Midas(ii_EConf_PS,ii_LProveedor_PS,ii_reg9500a_PS,
                           ii_EToken_MIDAS,lsCom,ii_Fecha);
               
                }

                if (EProveedor.prov_servicio_9224a == "UTD")
                {
                    lsSal = new PagoServicio_UTD().Peticion_UTD(ii_EConf_PS, ii_LProveedor_PS, ii_reg9500a_PS,
                           ii_EToken_MIDAS, lsCom, ii_Fecha);

                }

                l2Sal = lsSal.ToString().Trim();
                // An empty reply, or one of two characters or fewer, counts as no answer.
                if (lsSal == "" || !(lsSal.Length > 2))
                {
                    lsSal = "@01#LCP#No Recibio Respuesta%";
                    return lsSal;
                }


                // The code and flag are worked out as in the payment, from characters 1 and 2 of
                // the reply.
                l4Sal = lsSal.Substring(1, 2);

                if (l4Sal == "EE")
                {
                    ok1 = true;
                }
                else {
                    if (l4Sal == EProveedor.cmd_exitoso_9224a) ok = true;
                }

                // En este caso no se debe insertar en la informacion de devolucion
                // la insertare en la postventa posteriormente
                string ls_Obs_18a = "X";
                int lnDel = 0;

                if (!ok) ls_Obs_18a = "";
                if (ok1) ls_Obs_18a = "K";
                   
                // "%_3_" becomes a plain closing '%'. Then only the first two '#' parts are kept,
                // with "LCP" between them, e.g. "@00#DATA%" gives "@00#LCP#DATA%". A reply with no
                // '#' is returned as it is, trimmed.
                lsSal = lsSal.Replace("%_3_","%");
                string mSal = lsSal.Trim();
                string[] l1Field = lsSal.Split('#');
                if (l1Field.Length > 1) mSal = l1Field[0].Trim() + "#LCP#" + l1Field[1].Trim();
                return mSal;
            }
            catch (Exception e)
            {
                Salida = e.Message;
                Lib_BELRELOR.Borra_Char(Salida, "#");
                Lib_BELRELOR.Borra_Char(Salida, "%");
                Salida = "@01#LCP#" + Salida.Trim() + "%";
                return Salida;
            }
        }
        /// <summary>
        /// Reads back a stored recharge by its serial, the one field of the frame, and answers with
        /// its saved reply only if its observation flag is "X".
        /// </summary>
        public string Chequea_Pago_Proveedor(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();

            DateTime Fecha = ii_Fecha;
            bool ok = false;
  

            string ii_Usuario = ii_EEntrada.Usuario;
            string ii_Estacion = ii_EEntrada.Estacion;
            string Salida = "";
            string ls = ii_EEntrada.Data.ToString().Trim();

            string[] Field = ls.Split('|');

            int nField = Field.Length;

            if (nField != 1)
            {
                Salida = "@01#RT#La Trama No Esta Completa%";
                return Salida;
            }


            string lsSerial = Field[0].ToString().ToUpper().Trim();
            string lsObs = "";
            string lsRespu = "";


            // Lee_Recarga_XS fills lsObs and lsRespu; false means no row for that serial.
            ok = Lee_Recarga_XS(lsSerial, ref lsObs, ref lsRespu);

            if (!ok ) {
                Salida = "@01#RT#No Ejecuto Esta Recarga %";
                return Salida;
                }

            // "X" is the value Inserta_Pago_Servicio_V01 passes to UR9223 on a success code; ""
            // and "K" both get the provider error.
            if (lsObs == "X")
            {
                Salida = "@00#RT#" + lsRespu + "%";
                return Salida;
            }
            else
            {
                Salida = "@01#RT#Error En El Proveedor%";
                return Salida;
            }
        }

        /// <summary>
        /// Books an income or expense of the station and, when the globals name a sequence, the
        /// mirror movement of its responsable, all in one transaction. It answers with the new
        /// serial.
        /// </summary>
        public string Inserta_Ingreso_Gasto(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, string ii_Data, ty_EGlobales_17GN ii_EGlobales_17GN)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();

            DateTime Fecha = ii_Fecha;

            bool ok = false;
            bool ok1 = false;

            string ii_Usuario = ii_EEntrada.Usuario;
            string ii_Estacion = ii_EEntrada.Estacion;
            string Salida = "";
            long ln = 0;
            string ls = ii_EEntrada.Data.ToString().Trim();

            string lsCom = "";
            string[] Field = ls.Split('|');

            int nField = Field.Length;

            // Frames are user|sequence|type|concept|debe-haber flag|amount|ref doc|ref no. The 9-
            // and 20-field forms add a station date after the sequence, and the 19- and 20-field
            // forms add eleven extra values.
            if (nField == 9 || nField == 8 || nField == 20 || nField == 19)
            {
            }
            else
            {

                Salida = "@01#IG#La Trama No Esta Completa%";
                return Salida;
            }

            DateTime ldEn = new DateTime();

            string ii_0202 = "";
            string ii_Secuencia = "";
            string ii_Id_Norma2 = "";
            string ii_Concepto = "";
            string ii_Debe_O_Haber = "";
            string ii_Monto = "";
            string ii_Id_Documento_Ref = "";
            string ii_Nro_Doc_Ref = "";
            string ii_Grupo_TipoDoc = "";
            string ii_V1 = "";
            string ii_V2 = "";
            string ii_V3 = "";
            string ii_V4 = "";
            string ii_V5 = "";
            string ii_V6 = "";
            string ii_V7 = "";
            string ii_V8 = "";
            string ii_V9 = "";
            string ii_V10 = "";
            string ii_V11 = "";

            // Without a date field, the entry is dated with ii_Fecha, the server time.
            if (nField == 8 || nField == 19)
            {
               

                ldEn = ii_Fecha;

                ii_0202 = Field[0].ToString().ToUpper().Trim();
                ii_Secuencia = Field[1].ToString().ToUpper().Trim();
                ii_Id_Norma2 = Field[2].ToString().ToUpper().Trim();
                ii_Concepto = Field[3].ToString().ToUpper().Trim();
                ii_Debe_O_Haber = Field[4].ToString().ToUpper().Trim();
                ii_Monto = Field[5].ToString().ToUpper().Trim();
                ii_Id_Documento_Ref = Field[6].ToString().ToUpper().Trim();
                ii_Nro_Doc_Ref = Field[7].ToString().ToUpper().Trim();

                if (nField == 19)
                {
                     ii_V1 = Field[8].ToString().ToUpper().Trim();
                    ii_V2 = Field[9].ToString().ToUpper().Trim();
                    ii_V3 = Field[10].ToString().ToUpper().Trim();
                    ii_V4 = Field[11].ToString().ToUpper().Trim();
                    ii_V5 = Field[12].ToString().ToUpper().Trim();
                    ii_V6 = Field[13].ToString().ToUpper().Trim();
                    ii_V7 = Field[14].ToString().ToUpper().Trim();
                    ii_V8 = Field[15].ToString().ToUpper().Trim();
                    ii_V9 = Field[16].ToString().ToUpper().Trim();
                    ii_V10 = Field[17].ToString().ToUpper().Trim();
                    ii_V11 = Field[18].ToString().ToUpper().Trim();

                }
            }
            if (nField == 9 || nField == 20)
            {
                ii_0202 = Field[0].ToString().ToUpper().Trim();
                ii_Secuencia = Field[1].ToString().ToUpper().Trim();
                ldEn = new DateTime();

                // The 9- and 20-field forms take the date from field 2; a date that cannot be read
                // ends the request.
                if (!Lib_BELRELOR.Busca_Fecha_DeString_Android(Field[2], ref ldEn))
                {
                    Salida = "@01#IG#Problema Al Traducir Fecha Act%";
                    return Salida;
                }
                ii_Id_Norma2 = Field[3].ToString().ToUpper().Trim();
                ii_Concepto = Field[4].ToString().ToUpper().Trim();
                ii_Debe_O_Haber = Field[5].ToString().ToUpper().Trim();
                ii_Monto = Field[6].ToString().ToUpper().Trim();
                ii_Id_Documento_Ref = Field[7].ToString().ToUpper().Trim();
                ii_Nro_Doc_Ref = Field[8].ToString().ToUpper().Trim();
                if (nField == 20)
                {
                    ii_V1 = Field[9].ToString().ToUpper().Trim();
                    ii_V2 = Field[10].ToString().ToUpper().Trim();
                    ii_V3 = Field[11].ToString().ToUpper().Trim();
                    ii_V4 = Field[12].ToString().ToUpper().Trim();
                    ii_V5 = Field[13].ToString().ToUpper().Trim();
                    ii_V6 = Field[14].ToString().ToUpper().Trim();
                    ii_V7 = Field[15].ToString().ToUpper().Trim();
                    ii_V8 = Field[16].ToString().ToUpper().Trim();
                    ii_V9 = Field[17].ToString().ToUpper().Trim();
                    ii_V10 = Field[18].ToString().ToUpper().Trim();
                    ii_V11 = Field[19].ToString().ToUpper().Trim();
                }
            }

            // Only the document type must be present at this point; concept, amount and references
            // are not checked here.
            if (ii_Id_Norma2 == "")
            {
                Salida = "@01#IG#El Tipo Doc No Puede Estar En Blanco%";
                return Salida;
            }

            // The reference rules apply only when at least one reference field is filled; then the
            // type must belong to a group.
            if (ii_Id_Documento_Ref != "" || ii_Nro_Doc_Ref != "")
            {

                ii_Grupo_TipoDoc = Lee_Grupo_TipoDocumento(ii_Id_Norma2);
                
                if (ii_Grupo_TipoDoc == "")
                {
                    Salida = "@01#IG#El Tipo Doc No Tiene Grupo Asignado%";
                    return Salida;
                }


                // fe_037 stays at 1900-01-01 unless lee_fecha_9037_ante sets it from the station's
                // cash-delivery data for the server date.
                DateTime fe_037 = new DateTime(1900, 01, 01);
                lee_fecha_9037_ante(ii_Estacion, ii_Fecha, ref fe_037);

                // With ref doc "X" and group "IM", an entry on the same day as fe_037 is refused;
                // only dates are compared, so times are ignored.
                if (ii_Id_Documento_Ref == "X" && ii_Grupo_TipoDoc.ToUpper() == "IM" && ii_Fecha.Date.CompareTo(fe_037.Date) == 0)
                {
                    Salida = "@01#IG#No Puede Realizar Ingreso: " + ii_Id_Norma2 + ", Despues del Alt F%";
                    return Salida;
                }

                // With ref no "X" and group "IT", an entry on a day after fe_037 is refused.
                if (ii_Nro_Doc_Ref == "X" && ii_Grupo_TipoDoc.ToUpper() == "IT" && ii_Fecha.Date.CompareTo(fe_037.Date) > 0)
                {
                    Salida = "@01#IG#No Puede Realizar Ingreso: " + ii_Id_Norma2 + ", Antes del Alt F%";
                    return Salida;
                }
            }

            // ii_Grupo_TipoDoc is only read when a reference field is set. With both references empty it
            // stays empty, and this RA check never applies.
            if (ii_Grupo_TipoDoc == "RA")
                 {
                // This check uses ldEn, the frame's date, where the two checks above use the
                // server date; e.g. an ldEn one day after fe_037 is refused.
                DateTime fe_037 = new DateTime(1900, 01, 01);
                lee_fecha_9037_ante(ii_Estacion, ldEn, ref fe_037);

                if (ldEn.Date.CompareTo(fe_037.Date) > 0)
                    {
                    Salida = "@01#IG#Debe Realizar Entrega De Efectivo%";
                    return Salida;
                    }
                }
            // Underscores turn into spaces and the user code leads, e.g. "U7" and "PAGO_LUZ" give
            // "@U7 PAGO LUZ".
            ii_Concepto = ii_Concepto.Replace('_', ' ');
            ii_Concepto = "@" + ii_0202 + " " + ii_Concepto;

            // Only "D" puts the amount in Debe; any other flag, including "", puts it in Haber,
            // and the other side stays "0".
            string ii_Debe = "0";
            string ii_Haber = "0";
            if (ii_Debe_O_Haber == "D") 
                ii_Debe = ii_Monto;
            else 
                ii_Haber = ii_Monto;
            long sec_num=0;
            string nuevo_serial = "";
            // The sequence named in the frame, not a provider's, is the station counter used for
            // the serial.
            ok1 = Lee_Sec_Est_E(ii_Estacion, ii_Secuencia, ref sec_num, ref nuevo_serial);

            if (!ok1)
            {
                Salida = "@01#IG#La Secuencia " + ii_Secuencia + " No Esta Definida En Esta Estacion %";
                return Salida;
            }


            bool ii_Control_Re = false;


            // The responsable comes from the connected user in ii_EEntrada, not from the user code
            // in field 0.
            ty_EReg0202_E lEReg0202_E = Lee_Usuario_DelColector(ii_EEntrada.Usuario);

            long sec_num_resp = 0;
            string nro_doc_resp = "";

            string lSec_Control_Resp;

            lSec_Control_Resp = "";

            E_reg9001d reg9001dResponsable = Lee_Responsable(lEReg0202_E.responsable_0202);

            decimal lMonto;
            // The amount must parse as a decimal in the current culture; an empty or malformed
            // amount is refused before any write.
            if (!decimal.TryParse(ii_Monto, out lMonto))
            {
                Salida = "@01#IG#El Monto De La Transaccion No Es Valido%";
                return Salida;
            }

            // The responsable sequence comes from the globals: one for debits, another for
            // everything else.
            if (ii_Debe_O_Haber == "D")
            {
                lSec_Control_Resp = ii_EGlobales_17GN.sec_entre_efe_resp_est_17GN;

                // ii_Monto was parsed into lMonto above, and a malformed amount was already
                // answered with an error frame. A debit must stay within the current balance and leave at
                // least the minimum cash. A credit must not push the balance past the maximum.
                if (lMonto> reg9001dResponsable.BalAct)
                    {
                    Salida = "@01#IG#El Responsable No Cuenta Con Balance Para Esta Transaccion%";
                    return Salida;
                    }
                // E.g. BalAct 500 and a debit of 450 leave 50; with min_efectivo_9001d at 100, the
                // debit is refused.
                decimal llBal = reg9001dResponsable.BalAct - lMonto;
                if (llBal < reg9001dResponsable.min_efectivo_9001d)
                    {
                    Salida = "@01#IG#El Responsable No Alcanza el Balance Minimo Permitido, Llame a la Central%";
                    return Salida;
                    }
                }
            else
            {
                lSec_Control_Resp = ii_EGlobales_17GN.sec_reci_efe_est_resp_17GN;
                // E.g. BalAct 900 and a credit of 200 give 1100; with max_efectivo_9001d at 1000,
                // the credit is refused.
                decimal llBal = lMonto + reg9001dResponsable.BalAct;
                if (llBal > reg9001dResponsable.max_efectivo_9001d)
                    {
                    Salida = "@01#IG#El Responsable Excede el Balance Maximo Permitido, Llame a la Central%";
                    return Salida;
                    }
            }

            // An empty sequence name in the globals skips the responsable posting, but the balance
            // checks above still apply.
            if (lSec_Control_Resp != "")
                {
                // Lee_Sec_Resp_E reads the responsable's counter and document number for that
                // sequence; false ends the request before any write.
                ok1 = Lee_Sec_Resp_E(lEReg0202_E.responsable_0202, lSec_Control_Resp, ref sec_num_resp, ref nro_doc_resp);

                if (!ok1)
                    {
                    Salida = "@01#IG#La Secuencia " + lSec_Control_Resp + " No Esta Definida En El Responsable %";
                    return Salida;
                    }
                ii_Control_Re = true;

                }

            ok = false;
            string lsSQL = "";
            string lsV = "";
            string lsW = "";
            try
            {
                // The entry, the counter, the breakdown, the responsable movement and its counter
                // all share Tx, so a failure rolls them back together.
                using (var Conn = new OleDbConnection(MyConnectionString_01))
                {
                    Conn.Open();
                    OleDbTransaction Tx = Conn.BeginTransaction();

                    OleDbCommand Cmd = Conn.CreateCommand();
                    Cmd.Transaction = Tx;

       
                    try
                    {
                        lsV = "?,?,?";
                        // Twelve placeholders, filled in the order of the twelve values passed
                        // below, with 'X' fixed in the fourth position of lsW.
                        lsW = "?,?,?,'X',?,?,?,?,?";

                        do
                        {
                            ln = 0;
                            ok = false;
                            ok1 = false;
                            sec_num = sec_num + 1;
                            // The padded number replaces the nuevo_serial that Lee_Sec_Est_E
                            // returned, and it is the serial sent back at the end.
                            nuevo_serial = sec_num.ToString("000000000000");

                            lsSQL = " IIngresoGasto " + lsV + ",?," + lsW;

                            Cmd.CommandText = lsSQL;
                            Asigna_Parametros_Otros(Cmd, MyCompania, ii_Estacion, ii_Secuencia, nuevo_serial,
                                ldEn.ToString("yyyy/MM/dd HH:mm:ss"), ii_Id_Norma2, ii_Concepto, ii_Debe_O_Haber, ii_Debe, ii_Haber,
                                ii_EEntrada.Usuario, Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                            try
                            {
                                ln = Cmd.ExecuteNonQuery();
                                ok1 = true;
                            }
                            catch (Exception e)
                            {
                                string ErrorMsg = e.Message.ToString().ToUpper().Trim();

                                int i1 = ErrorMsg.IndexOf(SInsert);
                                int i2 = ErrorMsg.IndexOf(SDuplicate);

                                // As in the payment, only a duplicate-key error moves on to the
                                // next number.
                                if (!((i1 >= 0) && (i2 >= 0)))
                                {

                                    try
                                    {
                                        Tx.Rollback();
                                    }
                                    catch (Exception e2)
                                    {
                                    }
                                    Salida = "@01#IG#Tiene Problema Al Grabar El Encabezado del Ticket%";
                                    return Salida;
                                }
                            }
                        } while (!ok1);

                        // Stores the last number used, so the next entry starts after it.
                        lsSQL = " exec ESec_Est " + lsV + "," + sec_num.ToString();
                        Cmd.CommandText = lsSQL;
                        Asigna_Parametros_Otros(Cmd, MyCompania, ii_Estacion, ii_Secuencia);
                        try
                        {
                            ln = Cmd.ExecuteNonQuery();
                            ok1 = true;
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                Tx.Rollback();
                            }
                            catch (Exception e2)
                            {
                            }
                            Salida = "@01#IG#Tiene Problema Al Grabar la secuencia Documento%";
                            return Salida;
                        }

   
   
                        // The 19- and 20-field forms also save their eleven values with I9015c
                        // under the same serial.
                        if (nField == 19 || nField == 20)
                        {

                            lsSQL = " Exec I9015c " + lsV + ",?,?,?,?,?,?,?,?,?,?,?,?";

                            Cmd.CommandText = lsSQL;
                            Asigna_Parametros_Otros(Cmd, MyCompania, ii_Estacion, ii_Secuencia, nuevo_serial,
                                ii_V1, ii_V2, ii_V3, ii_V4, ii_V5, ii_V6, ii_V7, ii_V8, ii_V9, ii_V10, ii_V11);
                            try
                            {
                                ln = Cmd.ExecuteNonQuery();
                                ok1 = true;
                            }
                            catch (Exception e)
                            {
                                try
                                {
                                    Tx.Rollback();
                                }
                                catch (Exception e2)
                                {
                                }
                                Salida = "@01#IG#Tiene Problema Al Grabar Desglose De Moneda%";
                                return Salida;
                            }

                        }

                        if (ii_Control_Re)
                        {
                            // lsN joins the responsable code and the entry date, as a 14-digit
                            // timestamp, with '-', and it fills both reference fields of the
                            // movement.
                            string lsN = lEReg0202_E.responsable_0202.Trim() + "-" + ldEn.ToString("yyyyMMddHHmmss");
                            string nroc = lsN.Trim();
                            // The responsable's type is the opposite of the station's: "C" gives
                            // "D", anything else gives "C". The Haber and Debe values are also
                            // passed swapped below.
                            string lsTip = "C";
                            if (ii_Debe_O_Haber == "C") lsTip = "D";

                            // With lsV and the serial, this gives fourteen placeholders, matching
                            // the fourteen values passed below.
                            lsW = "?,?,'ES',?,?,'EIE', ?,'','','A','','','',?,'',?,?,?,?";


                            int lnIntentos = 0;
                            string lsSecNumResp = "";
                            // As with the entry, each duplicate takes the next responsable number,
                            // but here the attempts are counted.
                            do
                            {

                                lnIntentos = lnIntentos + 1;
                                ln = 0;
                                ok = false;
                                ok1 = false;
                                sec_num_resp = sec_num_resp + 1;
                                lsSecNumResp= sec_num_resp.ToString("000000000000");

                                lsSQL = " I9051 " + lsV + ",?," + lsW;

                                Cmd.CommandText = lsSQL;
                                Asigna_Parametros_Otros(Cmd, MyCompania, lEReg0202_E.responsable_0202, lSec_Control_Resp, lsSecNumResp,
                                    ldEn.ToString("yyyy/MM/dd HH:mm:ss"), nro_doc_resp, lsN, nroc, ii_Concepto, lsTip, ii_Haber, ii_Debe,
                                    ii_EEntrada.Usuario, Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                                try
                                {
                                    ln = Cmd.ExecuteNonQuery();
                                    ok1 = true;
                                }
                                catch (Exception e)
                                {
                                    string ErrorMsg = e.Message.ToString().ToUpper().Trim();

                                    int i1 = ErrorMsg.IndexOf(SInsert);
                                    int i2 = ErrorMsg.IndexOf(SDuplicate);

                                    if (!((i1 >= 0) && (i2 >= 0)))
                                    {

                                        try
                                        {
                                            Tx.Rollback();
                                        }
                                        catch (Exception e2)
                                        {
                                        }
                                        Salida = "@01#IG#Tiene Problema Al Grabar 9051 %";
                                        return Salida;
                                    }
                                }
                            } while (!ok1 && !(lnIntentos > aa_Trata_Max));

                            // After more than aa_Trata_Max attempts, the whole transaction is
                            // rolled back, the entry included; this answer is plain text without
                            // the @ and % markers.
                            if (lnIntentos > aa_Trata_Max)
                            {
                                try
                                {
                                    Tx.Rollback();
                                }
                                catch (Exception e2) {
                                }
                                return "Tiene Problema Al Grabar 9051 Esta Transaccion, Trate De Nuevo";
                            }

                            // Saves the responsable's last number the same way ESec_Est does for
                            // the station.
                            lsSQL = " exec ESec_Resp " + lsV + "," + sec_num_resp.ToString();
                            Cmd.CommandText = lsSQL;
                            Asigna_Parametros_Otros(Cmd, MyCompania, lEReg0202_E.responsable_0202, lSec_Control_Resp);
                            try
                            {
                                ln = Cmd.ExecuteNonQuery();
                                ok1 = true;
                            }
                            catch (Exception e)
                            {
                                try
                                {
                                    Tx.Rollback();
                                }
                                catch (Exception e2)
                                {
                                }
                                Salida = "@01#IG#Tiene Problema Al Grabar la secuencia Documento - Responsable%";
                                return Salida;
                            }


                        }

                        // Commits everything at once; only after this is the new serial returned,
                        // e.g. "@00#IG#000000000043%".
                        Tx.Commit();

                        Salida = "@00#IG#"+nuevo_serial+"%";

                        return Salida;

                    }
                    catch (Exception e)
                    {
                        // Any other error within the transaction rolls back all writes done so
                        // far.
                        try
                        {
                            Tx.Rollback();
                        }
                        catch (Exception e2)
                        {
                        }
                        Salida = "@01#IG#Tiene Problema Al Grabar Detalle Linea, %";


                        return Salida;
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when the connection cannot be opened; the exception message becomes the
                // error text.
                Salida = e.Message;
                Lib_BELRELOR.Borra_Char(Salida, "#");
                Lib_BELRELOR.Borra_Char(Salida, "%");
                Salida = "@01#IG#" + Salida.Trim() + "%";
                return Salida;
            }
        }

        /// <summary>
        /// Confirms an income or expense entry of the station for the date in the third field; only
        /// that date is used for the lookup.
        /// </summary>
        public string Chequea_Ingreso_Gasto(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, string ii_Data)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();

            DateTime Fecha = ii_Fecha;
            bool ok = false;


            string ii_Usuario = ii_EEntrada.Usuario;
            string ii_Estacion = ii_EEntrada.Estacion;
            string Salida = "";
            string ls = ii_EEntrada.Data.ToString().Trim();

            string[] Field = ls.Split('|');

            int nField = Field.Length;

            if (nField != 3)
            {
                Salida = "@01#IG#La Trama No Esta Completa%";
                return Salida;
            }


            string lsId_18 = Field[0].ToString().ToUpper().Trim();
            string lsSecuencia = Field[1].ToString().ToUpper().Trim();
            DateTime ldEn = new DateTime();
            if (!Lib_BELRELOR.Busca_Fecha_DeString_Android(Field[2], ref ldEn))
            {
                Salida = "@01#IG#Problema Al Traducir Fecha Act%";
                return Salida;
            }

            string ldEn_B = ldEn.ToString("yyyy/MM/dd HH:mm:ss");

            string lsSerial = "";
            string lsSerial_2 = "";

            // Lee_IngresoyGastoXEF looks up by station, date and "CIGF" and returns two serials;
            // the answer carries the second one.
            ok = Lee_IngresoyGastoXEF(ii_Estacion, ldEn, "CIGF", ref lsSerial, ref lsSerial_2);

            if (!ok)
            {
                Salida = "@01#IG#No Pudo Leer Ingreso o Gasto%";
                return Salida;
            }

            Salida = "@00#IG#" + lsSerial_2 + "%";

            return Salida;

        }

        /// <summary>
        /// The date that a check frame (three fields, as in Chequea_Ingreso_Gasto) carries in its third
        /// field; "" when read, or the error frame of ii_Tipo.
        /// </summary>
        private string Lee_Fecha_Del_Chequeo(ty_EEntrada ii_EEntrada, string ii_Tipo, ref DateTime rr_Fecha)
        {
            // Only field 2 is read; fields 0 and 1 just count towards the three.
            string[] Field = ii_EEntrada.Data.ToString().Trim().Split('|');
            if (Field.Length != 3)
                return "@01#" + ii_Tipo + "#La Trama No Esta Completa%";
            if (!new Lib_BELRELOR().Busca_Fecha_DeString_Android(Field[2], ref rr_Fecha))
                return "@01#" + ii_Tipo + "#Problema Al Traducir Fecha Act%";
            return "";
        }

        /// <summary>
        /// Finds the cash delivery (reg9037) that the station recorded at the given date and
        /// returns its document. As in Chequea_Ingreso_Gasto, only the third of the three fields,
        /// the date, is used for the lookup.
        /// </summary>
        public string Chequea_EntregaEfectivoXEstacion(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string ii_Estacion = ii_EEntrada.Estacion;
            DateTime ldEn = new DateTime();
            // An empty result means the date was read into ldEn; anything else is already the
            // error frame to send.
            string Salida = Lee_Fecha_Del_Chequeo(ii_EEntrada, "CE", ref ldEn);
            if (Salida != "") return Salida;

            string lsDocumento = "";
            // Type "I" asks LReg9037 for the delivery at that date, not the one before it ("A").
            if (!lee_fecha_9037("I", ii_Estacion, ldEn, ref lsDocumento))
            {
                Salida = "@01#CE#No Pudo Leer La Entrega De Efectivo%";
                return Salida;
            }

            // On success, the answer carries the delivery's document.
            Salida = "@00#CE#" + lsDocumento + "%";
            return Salida;
        }

        /// <summary>
        /// Records a shift change of the station: usuario|secuencia|fecha|valor en caja. The date
        /// is the station's own, so Chequea_Cuadre_CambioTurno can later find the row by it.
        /// </summary>
        public string Inserta_Cuadre_CambioTurno(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            Lib_BELRELOR Lib_BELRELOR = new Lib_BELRELOR();

            string ii_Estacion = ii_EEntrada.Estacion;
            string Salida = "";
            string ls = ii_EEntrada.Data.ToString().Trim();

            string[] Field = ls.Split('|');

            if (Field.Length != 4)
            {
                Salida = "@01#ICCT#La Trama No Esta Completa%";
                return Salida;
            }

            string ii_0202 = Field[0].ToString().ToUpper().Trim();
            string ii_Secuencia = Field[1].ToString().ToUpper().Trim();
            DateTime ldEn = new DateTime();
            if (!Lib_BELRELOR.Busca_Fecha_DeString_Android(Field[2], ref ldEn))
            {
                Salida = "@01#ICCT#Problema Al Traducir Fecha Act%";
                return Salida;
            }
            // The cash value is bound as a decimal, not as the text sent.
            decimal ii_Valor_EnCaja = Lib_BELRELOR.val_qui_D(Field[3]);

            try
            {
                using (var Conn = new OleDbConnection(MyConnectionString_01))
                {
                    Conn.Open();
                    OleDbTransaction Tx = Conn.BeginTransaction();

                    OleDbCommand Cmd = Conn.CreateCommand();
                    Cmd.Transaction = Tx;

                    try
                    {
                        // Eight placeholders, in this order: company, station, station date, user
                        // code, sequence, cash value, user and server time.
                        Cmd.CommandText = " ICambioTurno ?,?,?,?,?,?,?,?";
                        Asigna_Parametros_Otros(Cmd, MyCompania, ii_Estacion, ldEn.ToString("yyyy/MM/dd HH:mm:ss"),
                            ii_0202, ii_Secuencia, ii_Valor_EnCaja, ii_EEntrada.Usuario, ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                        // A single insert with no retry; any error, a duplicate included, rolls
                        // back.
                        Cmd.ExecuteNonQuery();
                        Tx.Commit();

                        Salida = "@00#ICCT#Grabo El Cambio De Turno%";
                        return Salida;
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            Tx.Rollback();
                        }
                        catch (Exception e2)
                        {
                        }
                        Salida = "@01#ICCT#Tiene Problema Al Grabar El Cambio De Turno%";
                        return Salida;
                    }
                }
            }
            catch (Exception e)
            {
                // The message passes through Borra_Char_Esp before it is framed.
                Salida = Lib_BELRELOR.Borra_Char_Esp(e.Message);
                Salida = "@01#ICCT#" + Salida.Trim() + "%";
                return Salida;
            }
        }

        /// <summary>
        /// Tells whether the shift change sent with this date was recorded. As in the other
        /// checks, only the third of the three fields, the date, is used.
        /// </summary>
        public string Chequea_Cuadre_CambioTurno(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string ii_Estacion = ii_EEntrada.Estacion;
            DateTime ldEn = new DateTime();
            string Salida = Lee_Fecha_Del_Chequeo(ii_EEntrada, "ICCT", ref ldEn);
            if (Salida != "") return Salida;

            // lee_Cuadre_CambioTurno looks up by station and by the station date that
            // Inserta_Cuadre_CambioTurno stored.
            if (!lee_Cuadre_CambioTurno(ii_Estacion, ldEn))
            {
                Salida = "@01#ICCT#No Existe Este Cambio De Turno%";
                return Salida;
            }

            // The success text is the same one the insert returns.
            Salida = "@00#ICCT#Grabo El Cambio De Turno%";
            return Salida;
        }

        /// <summary>
        /// OleDb binds by position, so the order of ii_Valores must follow the '?' marks; the name
        /// "?" plays no part.
        /// </summary>
        private static void Asigna_Parametros_Otros(OleDbCommand ii_Cmd, params object[] ii_Valores)
        {
            // Clearing lets one command be reused for each statement in a transaction without
            // earlier values staying bound.
            ii_Cmd.Parameters.Clear();
            foreach (object lValor in ii_Valores)
            {
                // A null value is bound as "".
                ii_Cmd.Parameters.AddWithValue("?", lValor ?? "");
            }
        }

    }
}
