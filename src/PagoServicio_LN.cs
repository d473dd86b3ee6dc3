/*
 * Handles point-of-sale request frames for recharges, service payments, package purchases,
 * annulments, status queries and balance, plus ticket sale, prize query and prize payment against
 * HTTP JSON services. Peticion_LN is the dispatcher. It checks the day's sales window and the
 * cached token, logs the raw frame to a per-day file, maps the frame's first field to an internal
 * command through Busca_CMD, and calls one helper. That helper builds a URL, calls the service,
 * parses the JSON answer and writes status rows through PagoServicio. Replies are frames of the
 * form @code#text...%: '#' splits fields and '%' ends the frame, so provider text is stripped of
 * delimiter characters before it is embedded. The fields carry state shared by all calls: the
 * configuration whose fecha_Esp names the log file, the provider list, and the token, which
 * helpers invalidate when a service rejects it and Busca_Token refreshes together with the current
 * draw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography;
using Npgsql;
using Newtonsoft.Json;
namespace TELVADEX
{
    /// <summary>
    /// Keeps configuration, provider list and token in fields so every helper can reach them
    /// without parameters. The path and character-set fields at the end of the class are set when
    /// an instance is created. Peticion_LN overwrites aa_EConf, aa_LProveedor and aa_EToken on
    /// every call, and the billete methods overwrite aa_EConf, so the fields always reflect the
    /// latest caller.
    /// </summary>
    public class PagoServicio_LN
    {
        /// <summary>
        /// Provider list searched by Pasa_LProveedor with a provider code. The annulment, resend
        /// and status helpers read it from here rather than from a parameter, so it must be set
        /// before they run.
        /// </summary>
        public List<ty_EProveedor>      aa_LProveedor;
        /// <summary>
        /// Configuration whose fecha_Esp (yyMMdd) is appended to aa_FNombre to name the day's log
        /// file. Peticion_LN moves fecha_Esp forward when the server date changes.
        /// </summary>
        public E_Conf                   aa_EConf;
        public E_reg9500a[]             aa_reg9500a;
        /// <summary>
        /// Token shared by the helpers. A service can answer with its token-rejected code: 204 from
        /// the ApiLn endpoints, 14 from the .api2 endpoints. The helper then empties token and sets
        /// fecha_vence to an old sentinel date. The next Peticion_LN call fails its token check
        /// until Busca_Token supplies a new token.
        /// </summary>
        public E_Token                  aa_EToken;
        public ty_EEntrada              aa_Entrada;

        /// <summary>
        /// Processes one request frame and returns the reply frame, or an empty string if an
        /// exception escapes the dispatcher. The frame is split on '#'. Field 0 is '@' plus a
        /// command code, and the other positions depend on the command. For P, field 1 is
        /// provider|contract, 2 the amount, 5 the station and 6 the transaction serial. ii_reg9500a
        /// needs an entry for every DayOfWeek value, indexes 0 to 6.
        /// </summary>
        public string Peticion_LN(
            E_Conf ii_EConf, List<ty_EProveedor> ii_LProveedor, List<ty_EReg9229a> ii_LETipoEvento, E_reg9500a[] ii_reg9500a,
            List<ty_EReg9229d> ii_LReg9229d, E_Token ii_EToken, string ii_Entrada, DateTime ii_FechaServer
        )
        {
            // The helpers called from the switch read these fields, not the parameters, so they
            // are assigned before anything else happens.
            aa_EConf                = ii_EConf;
            aa_LProveedor           = ii_LProveedor;
            aa_EToken               = ii_EToken;
            Lib_BELRELOR lib             = new Lib_BELRELOR();
            PagoServicio cLGral     = new PagoServicio();
            try
            {
                ty_EReg9223 ER9223  = new ty_EReg9223();
                // Default reply. An unrecognized command matches no case of the switch, so this
                // value reaches the final return unchanged.
                string Error        = "@99";
                string Regreso              = "";
                string respuesta            = "";
                string Proveedor            = "";
                string Contrato             = "";
                string IP                   = "";
                decimal valor               = 0;
                string Cajero               = "";
                string Factura              = "";
                string Serial               = "";
                string NoTicket             = "";
                string SerialT              = "";
                DateTime Fecha              = new DateTime();
                string fecha_txt            = "";
                Console.WriteLine(ii_Entrada);
                Fecha                   = ii_FechaServer;
                fecha_txt               = Fecha.ToString("yyMMdd");
                // DayOfWeek counts from Sunday as 0, so ii_reg9500a[0] holds Sunday's sales window
                // and ii_reg9500a[6] Saturday's.
                int diaSolicitud       = (int)Fecha.DayOfWeek;
                string SHoraS_00        = Fecha.ToString("HHmmss");
                string hora_DesdeLV     = ii_reg9500a[diaSolicitud].hora_i_9500a;
                string hora_HastaLV     = ii_reg9500a[diaSolicitud].hora_f_9500a;
                // Times are compared as HHmmss text, which orders correctly because both sides
                // have six digits. Example: at 14:30:00 with a window of 080000 to 220000, compa1
                // is positive and compa2 negative, so the request proceeds. At 23:00:00 compa2 is
                // positive and the frame is refused with @02.
                int compa1              = String.Compare(SHoraS_00, hora_DesdeLV);
                int compa2              = String.Compare(SHoraS_00, hora_HastaLV);
                if ( compa1 < 0 || compa2 > 0)
                {
                    Error = "@02#Fuera Del Horario De Venta De Recarga%";
                    return Error;
                }

                // On the first request of a new server day the configuration date moves forward.
                // This also switches logging to a new file and runs Conf_reg9501b once for that
                // day; its result is not checked.
                if (aa_EConf.fecha_Esp != fecha_txt)
                {
                    aa_EConf.fecha_D = ii_FechaServer;
                    aa_EConf.fecha_Esp = aa_EConf.fecha_D.ToString("yyMMdd");

                    bool bError = cLGral.Conf_reg9501b();
                }

                // The token is not refreshed here. An expired or emptied token makes the caller
                // receive an error frame, and Busca_Token has to run before requests succeed
                // again.
                if (Fecha >= aa_EToken.fecha_vence || aa_EToken.token == "")
                {
                    Error = "@02#Problema Al Leer Token, Intentelo De Nuevo%";
                    return Error;
                }    

                // Every log write for this request, including those inside the helpers, goes to
                // this day-specific name. The raw frame is logged before any parsing, so malformed
                // input is still recorded.
                aa_FNombre_Real         = aa_FNombre + aa_EConf.fecha_Esp;
                var objA                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, ii_Entrada, true);
                // Every '%' is removed, not only the terminator, so the last field carries no
                // trailing '%' after the split on '#'.
                ii_Entrada              = ii_Entrada.Replace("%", "");
                String[] Entradas       = ii_Entrada.Split('#');
                Serial                  = Entradas[0].Trim();
                // The first field must start with '@'. An empty first field makes Serial[0] throw,
                // and the outer catch then turns the request into an empty reply.
                if (Serial[0] != '@')
                {
                    Error = "@02#Problema Al Leer Trama %";
                    return Error;
                }
                // Drops the leading '@', leaving the command code. Example: frame
                // '@R1#ABC|123#...' gives Serial 'R1', which Busca_CMD compares with the
                // configured command codes.
                Serial          = Serial.Substring(1, Serial.Length-1);

                //leer insfo de la comunicacion
                string Comando          = Busca_CMD(Serial, aa_EConf);

                // Working values are reset before the switch, and each case fills only those it
                // uses. The log line and the ER9223 assignments after the switch read whatever the
                // chosen case left.
                Regreso                 = "";
                Contrato                = "";
                Factura                 = "";
                valor                   = 0;
                Cajero                  = "";
                NoTicket                = "";
                SerialT                 = "";
                respuesta               = "";
                string Paquete_ID       = "";
                string Estacion         = "";
                string mensaje          = "";
                string Operacion        = "";

                ty_EProveedor li_Ep     = new ty_EProveedor();
                // Each case catches its own exceptions, prints them with a numeric tag and breaks.
                // A failure inside a case therefore still reaches the log write after the switch,
                // and returns whatever Error held at that moment.
                switch (Comando)
                {
                    // Contract lookup: field 1 is provider|contract and field 4 is the station.
                    case "LCP":
                        try
                        {
                            Operacion                   = " Leer Contrato ";
                            string eProvServ            = Entradas[1].Trim();
                            String[] eProvServ_Div      = eProvServ.Split('|');
                            // Without a '|' the frame is refused at once, before any reply line is
                            // logged.
                            if (eProvServ_Div.Length    < 2)
                            { 
                                Error                   = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return Error;
                            }
                            Proveedor                   = eProvServ_Div[0].ToString().ToUpper().Trim();
                            Contrato                    = eProvServ_Div[1].ToString().ToUpper().Trim();
                            Estacion                    = Entradas[4].Trim();

                            // Drops the last character of field 4. Example: 'CAJ01X' becomes
                            // 'CAJ01'. An empty field makes Substring throw, which the case's
                            // catch absorbs.
                            Estacion                    = Estacion.Substring(0, Estacion.Length - 1);
                            // A lookup frame carries no transaction serial, so one is built from
                            // the station plus the server time. Station CAJ01 gives 'CAJ01'
                            // followed by the 12 digits of yyMMddHHmmss.
                            SerialT                     = Estacion.Trim() + Fecha.ToString("yyMMddHHmmss");

                            li_Ep                       = cLGral.Pasa_LProveedor(Proveedor, aa_LProveedor);
                            bool lError                 = Busca_Contrato(
                                                                li_Ep, aa_EToken, Estacion, Contrato,
                                                                SerialT, ref respuesta
                                                            );

                            mensaje                     = SerialT + "#" + Proveedor + "#" + Contrato + "#" + Error;
                            // The helper's reply frame becomes the return value. An empty reply is
                            // replaced by a generic @02 frame so the caller always receives a
                            // frame.
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Consultar Este contrato%";
                                mensaje                 = SerialT + "#" + Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("9" + andy.Message);
                        }
                        break;
                    // Payment or recharge. Field 1 is provider|contract, field 2 the amount parsed
                    // with val_qui_D, field 5 the station, and field 6 the caller's serial,
                    // upper-cased.
                    case "P":
                        try
                        {
                            Operacion                   = " La Recarga ";
                            string eProvServ            = Entradas[1].Trim();
                            String[] eProvServ_Div      = eProvServ.Split('|');
                            if (eProvServ_Div.Length    < 2)
                            { 
                                Error                   = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return Error;
                            }
                            Proveedor                   = eProvServ_Div[0].ToString().ToUpper().Trim();
                            Contrato                    = eProvServ_Div[1].ToString().ToUpper().Trim();
                            Serial                      = Entradas[0].Trim();
                            valor                       = lib.val_qui_D(Entradas[2]);
                            Estacion                    = Entradas[5].Trim();
                            SerialT                     = Entradas[6].ToString().ToUpper().Trim();

                            li_Ep                       = cLGral.Pasa_LProveedor(Proveedor, aa_LProveedor);
                            // For tipo BL providers the contract field stands for the quantity,
                            // and only '1' is accepted. This matches the cant_cantidad=1 that
                            // Pago_Servicio sends.
                            if (li_Ep.tipo_9224p == "BL")
                            {
                                if (Contrato != "1")
                                {
                                    Error                   = "@02#Debe Digitar Uno En El Boleto%";
                                    return Error;
                                }
                            }

                            // Pago_Servicio accepts only BL providers. Any other tipo gets an @EE
                            // reply from it rather than a sale.
                            bool lError                 = Pago_Servicio(
                                                                li_Ep, aa_EToken, ii_LETipoEvento, ii_LReg9229d,
                                                                Estacion, Contrato, valor,
                                                                SerialT, ref respuesta
                                                            );

                            mensaje                     = SerialT + "#" + Proveedor + "#" + Contrato + "#" + valor.ToString() +"#" + Error;
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Recargar Este contrato%";
                                mensaje                 = SerialT + "#" + Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("11" + andy.Message);
                        }
                        break;

                    // Package purchase. The contract part has the form contract&package:
                    // 'ABC|12345&P10' gives provider ABC, contract 12345 and package P10. A
                    // contract part without '&' is refused.
                    case "PQP":
                        try
                        {
                            Operacion                   = " La Recarga ";
                            string eProvServ            = Entradas[1].Trim();
                            String[] eProvServ_Div      = eProvServ.Split('|');
                            if (eProvServ_Div.Length < 2)
                            { 
                                Error                   = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return Error;
                            }

                            Proveedor                   = eProvServ_Div[0].ToString().ToUpper().Trim();
                            Contrato                    = eProvServ_Div[1].ToString().ToUpper().Trim();

                            String[] eCon_Paq_Div       = Contrato.Split('&');
                            if (eCon_Paq_Div.Length < 2)
                            { 
                                Error                   = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return Error;
                            }

                            Contrato                    = eCon_Paq_Div[0].ToString().ToUpper().Trim();
                            Paquete_ID                  = eCon_Paq_Div[1].ToString().ToUpper().Trim();

                            Serial                      = Entradas[0].Trim();
                            valor                       = lib.val_qui_D(Entradas[2]);
                            Estacion                    = Entradas[5].Trim();
                            SerialT                     = Entradas[6].ToString().ToUpper().Trim();

                            li_Ep                       = cLGral.Pasa_LProveedor(Proveedor, aa_LProveedor);

                            bool lError                 = Paga_Paquetico(
                                                                li_Ep, aa_EToken, Contrato, valor, SerialT, Paquete_ID,
                                                                ref respuesta
                                                            );

                            // The log line joins provider and package with '&', mirroring the form
                            // in which they arrived.
                            mensaje                     = SerialT + "#" + Proveedor + "&" + Paquete_ID + "#" + Contrato + "#" + valor.ToString() +"#" + Error;
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Recargar Este contrato%";
                                mensaje                 = SerialT + "#" + Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("11" + andy.Message);
                        }
                        break;

                    // Annulment. Field 3 is passed on as the user recorded with the annulment, and
                    // field 4 is the serial of the stored transaction.
                    case "A":
                        try
                        {
                            Operacion                   = " La Anulación ";
                            IP                          = Entradas[3].Trim();

                            SerialT                     = Entradas[4].Trim();
                            

                            // An empty station on the record read back is treated as 'transaction
                            // not found'. The annulment itself takes its provider and transaction
                            // numbers from this record.
                            ER9223                       = new CNL_DB().Lee_Pago_Servicio(SerialT);
                            if (ER9223.estacion_9223 == "")
                            {
                                Error                       = "@02#No Pudo Encontrar Esta Transaccion%";
                                mensaje                     = SerialT + "#" + Error;
                                break;
                            }

                            // The helper returns the record with provider codes filled in, and it
                            // replaces ER9223 here.
                            ER9223                      = Anular_PagoServicio_LN(
                                                                aa_EToken, ER9223, IP,
                                                                ref respuesta
                                                            );
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Encontrar Este Serial%";
                                mensaje                 = SerialT + "#" + Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("12" + andy.Message);
                        }
                        break;
                    // CF and CS answer from the stored status when it is final and ask the
                    // provider otherwise. They differ only in the field that signals a found
                    // record: serial_9223 here, proveedor_9223 in CS.
                    case "CF":
                        try
                        {
                            Operacion                   = " La Consulta ";
                            SerialT                     = Entradas[4].Trim();
                            ER9223                       = new CNL_DB().Lee_Pago_Servicio(SerialT);
                            if (ER9223.serial_9223 != "")
                            {
                                Proveedor               = ER9223.proveedor_9223;
                                Contrato                = ER9223.contrato_9223;
                                valor                   = ER9223.valor_9223;
                                Estacion                = ER9223.estacion_9223;
                                Regreso                 = ER9223.respu_por_9223.Trim();
                                NoTicket                = ER9223.serial_9223.Trim();

                                Error                       = "";
                                // Stored status A means annulled and gives @01. R or P gives @00
                                // with the stored provider reply appended. Any other status falls
                                // through to a live query.
                                if (    ER9223.statu_prov_9223 == "A" ||
                                        ER9223.statu_prov_9223 == "R" ||
                                        ER9223.statu_prov_9223 == "P" 
                                    )
                                {
                                    Error                       = ER9223.statu_prov_9223 == "A" ? "@01#Ya Esta Anulada#" + Regreso + "%" : "@00#Ya Esta Pago o Recargada#" + Regreso + "%";
                                    if (Error != "")    mensaje                     = SerialT + "#" + Error;
                                }                    

                                if (Error == "")
                                {
                                    Error                   = " ";
                                    // This message is what gets logged when the live query does
                                    // not confirm an active transaction.
                                    mensaje                 = "Hasta El Momento, No Tiene Respuesta#" + SerialT;
                                    Error                   = "";
                                    decimal impu            = 0;                 
                                    // The query window is one day, with the stored response date
                                    // used as both start and end. Consulta_PagoServicio returns
                                    // false when nothing is active. In that case Error stays empty
                                    // and an empty string is returned.
                                    bool eError             = Consulta_PagoServicio(
                                                                    aa_EToken, ER9223.proveedor_9223, ER9223.serial_9223, ER9223.fecha_respu_9223.ToString("yyyy-MM-dd"), 
                                                                    ER9223.fecha_respu_9223.ToString("yyyy-MM-dd"), ER9223.contrato_9223, ref respuesta, ref Cajero, ref Factura, ref impu
                                                                );
                                    if (eError) Error       = respuesta;
                                }
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("13" + andy.Message);
                        }
                        break;
                    // Balance. No frame fields are read; Pedir_Balance queries the first provider
                    // of the list, and its reply frame is returned as it is.
                    case "B":
                        try
                        {
                            Operacion                   = " El Balance ";
                            Contrato                    = "";
                            valor                       = 0;
                            Estacion                    = "";
                            SerialT                     = "";
                            bool lError                 = Pedir_Balance(aa_EToken, aa_LProveedor, ref respuesta);

                            mensaje                     = Error;
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Buscar Balance#%";
                                mensaje                 = Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("14" + andy.Message);
                        }
                        break;
                    // Same flow as CF. The only difference is that a record counts as found when
                    // its provider field is non-empty.
                    case "CS":
                        try
                        {
                            Operacion                   = " La Consulta ";
                            SerialT                     = Entradas[4].Trim();
                            ER9223                       = new CNL_DB().Lee_Pago_Servicio(SerialT);
                            if (ER9223.proveedor_9223 != "")
                            {
                                Proveedor               = ER9223.proveedor_9223;
                                Contrato                = ER9223.contrato_9223;
                                valor                   = ER9223.valor_9223;
                                Estacion                = ER9223.estacion_9223;
                                Regreso                 = ER9223.respu_por_9223.Trim();
                                NoTicket                = ER9223.serial_9223.Trim();

                                Error                       = "";
                                if (    ER9223.statu_prov_9223 == "A" ||
                                        ER9223.statu_prov_9223 == "R" ||
                                        ER9223.statu_prov_9223 == "P" 
                                    )
                                {
                                    Error                       = ER9223.statu_prov_9223 == "A" ? "@01#Ya Esta Anulada#" + Regreso + "%" : "@00#Ya Esta Pago o Recargada#" + Regreso + "%";
                                    if (Error != "")    mensaje                     = SerialT + "#" + Error;
                                }                    

                                if (Error == "")
                                {
                                    Error                   = " ";
                                    mensaje                 = "Hasta El Momento, No Tiene Respuesta#" + SerialT;
                                    Error                   = "";
                                    decimal impu            = 0;                 
                                    bool eError             = Consulta_PagoServicio(
                                                                    aa_EToken, ER9223.proveedor_9223, ER9223.serial_9223, ER9223.fecha_respu_9223.ToString("yyyy-MM-dd"), 
                                                                    ER9223.fecha_respu_9223.ToString("yyyy-MM-dd"), ER9223.contrato_9223, ref respuesta, ref Cajero, ref Factura, ref impu
                                                                );
                                    if (eError) Error       = respuesta;
                                }
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("15" + andy.Message);
                        }
                        break;
                    // Resend of a pending transaction. It uses the same record lookup and
                    // not-found rule as the annulment, then calls EnviaPendiente_PagoServicio with
                    // field 3 as the user.
                    case "EP":
                        try
                        {
                            Operacion                   = " El Envio telefono pendiente :";
                            IP                          = Entradas[3].Trim();

                            SerialT                     = Entradas[4].Trim();
                            

                            ER9223                       = new CNL_DB().Lee_Pago_Servicio(SerialT);
                            if (ER9223.estacion_9223 == "")
                            {
                                Error                       = "@02#No Pudo Encontrar Esta Transaccion%";
                                mensaje                     = SerialT + "#" + Error;
                                break;
                            }

                            ER9223                      = EnviaPendiente_PagoServicio(
                                                                aa_EToken, ER9223, IP,
                                                                ref respuesta
                                                            );
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Encontrar Este Serial%";
                                mensaje                 = SerialT + "#" + Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("12" + andy.Message);
                        }
                        break;
                    // Package status query. It goes through the same provider call as EP, so its
                    // reply has the same @code#message% form.
                    case "PQC":
                        try
                        {
                            Operacion                   = " Consulta Paquetico :";
                            IP                          = Entradas[3].Trim();

                            SerialT                     = Entradas[4].Trim();

                            // PQC passes the stored record read for SerialT.
                            ER9223                      = new CNL_DB().Lee_Pago_Servicio(SerialT);
                            ER9223                      = EnviaPendiente_PagoServicio(
                                                                aa_EToken, ER9223, IP,
                                                                ref respuesta
                                                            );
                            Error                       = respuesta.ToString().Trim();
                            if (Error =="")
                            {
                                Error                   = "@02#No Pudo Encontrar Este Serial%";
                                mensaje                 = SerialT + "#" + Error;
                                break;
                            }
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("12" + andy.Message);
                        }
                        break;
                }

                string entra            = Proveedor + "#" + Contrato + "#" + valor.ToString() + "#" + Estacion + "#" + SerialT;

                ER9223.estacion_9223    = Estacion;
                ER9223.serial_9223      = SerialT;
                // One log line per request: the mensaje built by the case, written to the same
                // daily file as the raw frame. For an unknown command mensaje is empty.
                var objM                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, mensaje, true);
                
                return Error;
            }
            catch (System.Exception)
            {
                // Exceptions outside the cases, such as an empty first field or a missing day
                // entry in ii_reg9500a, end here with an empty reply.
                return "";
            }
        }

        private bool Pago_Servicio(
            ty_EProveedor ii_EProveedor, E_Token ii_EToken, List<ty_EReg9229a> ii_LEReg9229a, List<ty_EReg9229d> ii_LReg9229d,
            string ii_Estacion, string ii_Contrato, decimal ii_valor, string ii_Serial,
            ref string rr_Repuesta
        )
        {
            CNL_DB                          cDB     = new CNL_DB();
            PagoServicio                    cLGral  = new PagoServicio();

            // Finds the event-type row for this provider. Its sorteo_9229a must match the draw
            // cached on the token.
            ty_EReg9229a                    LTE     = new CNL_DB().Busca_Ereg9229a(ii_LEReg9229a, ii_EProveedor.proveedor_9224a);

            // A token draw that differs from the local one refuses the sale and logs the reason. A
            // token left with draw 0, because no open draw was found, also fails here unless the
            // local value is 0 as well.
            if (ii_EToken.sorteo_billete_P != LTE.sorteo_9229a)
            {
                rr_Repuesta         = "@01#El Sorteo Y Fecha Juego No Esta Configurado Localmente#%";
                aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                var objA            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                return false;
            }

            bool lError     = false;
            rr_Repuesta     = "";
            string sReg     = "";
            bool lErrorB    = false;

            if (ii_EProveedor.tipo_9224p != "BL")
            {
                rr_Repuesta         = "@EE#" + ii_EProveedor.tipo_9224p + "#Esta Configuracion Esta Diseñada Solo Para Billete#%";
                return false;
            }


            try
            {   
                // The ticket is requested with invoice, quantity 1 and search type 0 for the
                // token's draw. User, API key and token travel in the query string.
                string url = ii_EToken.url_1_9500d + "/ApiLnFacturaOther?apikey=" + ii_EToken.key_9500d 
                    + "&user=" + ii_EToken.usuario_9500d + "&token=" + ii_EToken.token  
                    + "&factura=true&cant_cantidad=1&tipo_busqueda=0&sorteo=" + ii_EToken.sorteo_billete_P.ToString();

                lError = false;

                int iInt = 0;
                string sResp = "";
                NL_Est_LN.E_Boleto_LN ErespL = new NL_Est_LN.E_Boleto_LN();
                string code = "";
                // Every branch inside this loop returns, so the request is sent once per call.
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sReg = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    // A transport error text or an empty body ends the sale with @EE. '#' is
                    // removed from the error text so it cannot split the reply frame.
                    if (sResp != "" || sReg == null || sReg == "")
                    {
                        sResp = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta = "@EE#" + sResp + "#%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return false;
                    }
                    iInt = 4;
                    ErespL = JsonConvert.DeserializeObject<NL_Est_LN.E_Boleto_LN>(sReg);
                    // 201 is the success code of the ApiLn endpoints. 204 marks the token as
                    // rejected, and clearing it makes Peticion_LN refuse requests until a new
                    // token is fetched.
                    code = ErespL.codigo.ToString().Trim();
                    if (code != "201")
                    {   
                        if (code == "204"){
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }
                        // Any non-201 code records the serial with 'T', the code and status 'A',
                        // and then returns @code#... to the caller.
                        lErrorB = cLGral.update_reg9223_Pendiente(ii_Serial, "T", code, "", "A");
                        rr_Repuesta = "@"+ ErespL.codigo.ToString() +"#Intentelo De Nuevo, " +  ErespL.Mensaje + " %";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, code.ToString(), true);

                        return false;
                    }
                    lError = true;
                    NL_Est_LN.E_BCabFactura_LN cabfac = new NL_Est_LN.E_BCabFactura_LN();
                    // Only the first invoice header is used, because the loop copies it and
                    // breaks. With an empty cab_factura, cabfac stays as constructed.
                    foreach (NL_Est_LN.E_BCabFactura_LN L in ErespL.cab_factura)
                    {
                        cabfac.no_trans = L.no_trans;
                        cabfac.proveedor = L.proveedor.Trim();
                        cabfac.facturador = L.facturador.Trim();
                        cabfac.cod_facturador = L.cod_facturador.Trim();
                        cabfac.nombre_sorteo = L.nombre_sorteo.Trim();
                        cabfac.tipo_sorteo = L.tipo_sorteo;
                        cabfac.total_factura = L.total_factura.Trim();
                        cabfac.no_sorteo = L.no_sorteo;
                        cabfac.cod_transaccion = L.cod_transaccion.Trim();
                        cabfac.f_pago = L.f_pago.Trim();
                        break;
                    }
                    NL_Est_LN.E_BDetFactura_LN detfac = new NL_Est_LN.E_BDetFactura_LN();
                    // Likewise only the first detail line, that is the first ticket, is kept.
                    foreach (NL_Est_LN.E_BDetFactura_LN L in ErespL.det_factura)
                    {
                        detfac.no_ticket = L.no_ticket;
                        detfac.boleto = L.boleto;
                        detfac.numero_control = L.numero_control.Trim();
                        detfac.fracc_desde = L.fracc_desde;
                        detfac.fracc_hasta = L.fracc_hasta;
                        detfac.cant_fracc = L.cant_fracc;
                        detfac.precio_fraccion = L.precio_fraccion.Trim();
                        detfac.codigo_barra = L.codigo_barra.Trim();
                        break;
                    }
                    // The success update stores the service's transaction code with status 'R'.
                    lErrorB = cLGral.update_reg9223_Pendiente(ii_Serial, "X", code, cabfac.cod_transaccion, "R");

                    NL_Est_LN.E_reg9223b LErBD = new NL_Est_LN.E_reg9223b();
                    LErBD.serial_9223b = ii_Serial;
                    LErBD.no_trans_9223b = cabfac.no_trans;
                    LErBD.no_sorteo_9223b = cabfac.no_sorteo;
                    LErBD.cod_transaccion_9223b = cabfac.cod_transaccion;
                    LErBD.no_ticket_9223b = detfac.no_ticket;
                    LErBD.boleto_9223b = detfac.boleto;
                    LErBD.numero_control_9223b = detfac.numero_control;
                    LErBD.codigo_barra_9223b = detfac.codigo_barra;
                    // Ticket identifiers are kept by serial in reg9223b. The second
                    // Pago_Billete_LN overload later reads numero_control back by draw and ticket
                    // through Lee_reg9223b_XSN.
                    var objE = cLGral.update_reg9223b(LErBD);

                    string sortSer = "";
                    string feha = "";
                    // Extracts the draw date from nombre_sorteo. The text goes through
                    // DivideStringEnDos around 'No. <draw>' and then around the draw number, and
                    // feha keeps the remainder.
                    new Lib_BELRELOR().DivideStringEnDos(cabfac.nombre_sorteo, "No. " + cabfac.no_sorteo.ToString(), ref sortSer, ref feha);
                    new Lib_BELRELOR().DivideStringEnDos(feha, cabfac.no_sorteo.ToString(), ref sortSer, ref feha);
                    feha = feha.Trim();
                    // Only a remainder of two or three space-separated words yields a date, and
                    // the date is its last word. 'del X' gives 'X'; any other word count leaves
                    // feha empty.
                    string[] sep = feha.Split(' ');
                    feha = "";
                    if (sep.Length == 2) feha = sep[1].Trim();
                    if (sep.Length == 3) feha = sep[2].Trim();

                    // The control string is draw-boleto-ticket-control-date. Example: draw 4321,
                    // boleto 17, ticket 9, control C88 and date D give '4321-17-9-C88-D'.
                    string numControl = LErBD.no_sorteo_9223b.ToString().Trim() + "-" + LErBD.boleto_9223b.ToString().Trim()
                        + "-" + LErBD.no_ticket_9223b.ToString().Trim() + "-" + LErBD.numero_control_9223b.Trim() + "-" + feha;

                    rr_Repuesta = "@00#" + ii_Serial + "#" + numControl + "%"; ;
                    aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                    var objB = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return true;
                }

                sResp = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + sResp + "#%";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                var objC = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return false;
            }
            catch (System.Exception andy)
            {
                Console.WriteLine(andy.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends command CFR for a stored transaction to the provider's Recarga.api2 endpoint. It
        /// returns the record from Pasa_Reg9223, carrying the provider's code in respu_por_9223 and
        /// its authorization number in serial_anula_prov_9223. The database row is updated through
        /// EnviaPendiente_Reg9223 only when the provider answers 00.
        /// </summary>
        private ty_EReg9223 EnviaPendiente_PagoServicio(
            E_Token ii_EToken, ty_EReg9223 ii_reg9223, 
            string ii_Usuario,
            ref string rr_Repuesta
        )
        {
            bool lError = false;
            string sError = "";

            PagoServicio cLGral     = new PagoServicio();
            ty_EReg9223 regAnula    = cLGral.Pasa_Reg9223(ii_reg9223);

            string sRespu_Cod       = "";

            try
            {
                rr_Repuesta = "";
                bool lErrorU = false;

                // The provider is looked up from the record's own provider code, not from anything
                // in the frame.
                ty_EProveedor LTE                   = cLGral.Pasa_LProveedor(regAnula.proveedor_9223, aa_LProveedor);

                lError = false;
                string url = "";
                if (LTE.tipo_9224p == "RT" || LTE.tipo_9224p == "BL")
                {
                    url             = LTE.url_1_9224a + "/Recarga.api2/" + LTE.key_api_9224a + "/" + regAnula.serial_9223
                                        + "/0Auth/" + ii_EToken.token + "/CFR/";
                }
                else
                {
                    url             = LTE.url_1_9224a + "/Recarga.api2/" + LTE.key_api_9224a + "/" + regAnula.serial_9223
                                        + "/0Auth/" + ii_EToken.token + "/CFR/";
                }

                lError = false;

                ty_ER_Trama Er_Tama = new ty_ER_Trama();
                int iInt = 0;
                string sRespu = "";
                
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sError = "";
                    sRespu = cLGral.Lee_URL(url, ref sError);

                    // On a transport failure respu_por_9223 is blanked on the returned record. The
                    // reply carries the error text with '#' removed.
                    if (sError != "" || sRespu == null || sRespu == "")
                    {
                        sError = new Lib_BELRELOR().Borra_Char(sError, "#");
                        rr_Repuesta = "@EE#" + sError + "#%";
                        regAnula.respu_por_9223 = "";
                        aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                        return regAnula;
                    }
                    iInt                = 4;
                    // Characters in aa_Char_esp are stripped from the raw JSON before parsing, so
                    // provider text copied into the reply cannot carry frame delimiters. The set
                    // contains no double quote, so the JSON structure survives.
                    sRespu              = new Lib_BELRELOR().Borra_Char_Esp(sRespu, aa_Char_esp);
                    Er_Tama             = JsonConvert.DeserializeObject<ty_ER_Trama>(sRespu);
                    sRespu_Cod          = Er_Tama.cod.ToString().Trim();
                    // The code is normalized with Solo_Dos and compared with 00, the success code
                    // of the .api2 endpoints.
                    sRespu_Cod          = cLGral.Solo_Dos(sRespu_Cod);
                    regAnula.respu_por_9223         = sRespu_Cod;
                    regAnula.serial_anula_prov_9223 = Er_Tama.aut_cod.ToString();
                    if (sRespu_Cod != "00")
                    {
                        rr_Repuesta     = "@" + Er_Tama.cod.Trim() + "#Intentelo De Nuevo, " + Er_Tama.msj + "%";
                        var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, Er_Tama.msj, true);

                        return regAnula;
                    }

                    lError              = true;
                    // Only on 00 is the stored row updated. The IP taken from the frame is passed
                    // as the user.
                    lErrorU             = cLGral.EnviaPendiente_Reg9223(ii_reg9223.serial_9223, ii_Usuario);

                    rr_Repuesta         = "@" + sRespu_Cod + "#" + Er_Tama.msj.Trim() + "%";
                    aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                    var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return regAnula;
                }

                sError = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + sError + "#%";
                regAnula.respu_por_9223 = "";
                aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                var objD                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return regAnula;
            }
            catch (System.Exception andy)
            {
                sError              = new Lib_BELRELOR().Borra_Char(andy.Message, "#");
                Console.WriteLine(andy.Message);
                rr_Repuesta         = "@EE#" + sError + "#%";
                return regAnula;
            }
        }

        /// <summary>
        /// Fetches the provider's package list and returns it. On failure it returns an empty
        /// E_Paqueticos and puts an error frame in rr_Repuesta. No method in this class calls it.
        /// Its log writes therefore use the aa_EConf and aa_FNombre_Real the instance last held.
        /// </summary>
        public E_Paqueticos Lee_Paqueticos(
            E_Token ii_EToken, ty_EProveedor ii_EProveedor, E_Conf ii_EConf_PS,
            ref string rr_Repuesta
        )
        {
            bool lError = false;

            E_Paqueticos ls_Pqt     = new E_Paqueticos();

            string sRespu           = "";
            string Terminal         = "";
            string url              = "";

            try
            {
                rr_Repuesta = "";
                lError = false;
                sRespu = "";

                url = ii_EProveedor.url_1_9224a + "/Paqueticos.api2/0Auth/" + ii_EToken.token + "/consultar/" + ii_EProveedor.key_api_9224a;

                lError = false;

                int iInt = 0;
                string sResp = "";

                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sRespu = new PagoServicio().Lee_URL(url, ref sResp);

                    // A transport error or empty body returns the still-empty list, with the error
                    // text in rr_Repuesta and '#' removed.
                    if (sResp != "" || sRespu == null || sRespu == "")
                    {
                        sResp = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta = "@EE#" + sResp + "#%";
                        aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                        return ls_Pqt;
                    }
                    iInt                = 4;


                    sRespu              = new Lib_BELRELOR().Borra_Char_Esp(sRespu, aa_Char_esp);
                    ls_Pqt              = JsonConvert.DeserializeObject<E_Paqueticos>(sRespu);

                    // Any cod other than 00 discards the parsed list and returns a fresh empty
                    // one, so callers cannot mistake a partial answer for data.
                    if (ls_Pqt.cod != "00")
                    {
                        rr_Repuesta     = "@" + ls_Pqt.cod.Trim() + "#Intentelo De Nuevo %";
                        var objW        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, ls_Pqt.cod, true);

                        return new E_Paqueticos();
                    }

                    return ls_Pqt;
                }

                sResp = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + sResp + "#%";
                aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                var objB                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return new E_Paqueticos();
            }
            catch (System.Exception andy)
            {
                Terminal            = new Lib_BELRELOR().Borra_Char(andy.Message, "#");
                Console.WriteLine(andy.Message);
                rr_Repuesta         = "@EE#" + Terminal + "#%";
                return new E_Paqueticos();
            }
        }

        public bool Paga_Paquetico(
            ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Contrato, decimal ii_valor, string ii_Serial, string ii_Paquete_ID,
            ref string rr_Repuesta
        )
        {
            bool lError = false;
            string sError = "";

            CNL_DB cDB              = new CNL_DB();
            PagoServicio cLGral     = new PagoServicio();
            ty_ER_Trama Er_Tama     = new ty_ER_Trama();

            string sRespu           = "";

            bool lErrorB            = false;

            try
            {
                rr_Repuesta = "";
                bool lErrorU = false;
                decimal valor = 0;
                lError = false;

                // Path order is key, contract, package, serial. Contract 12345, package P10 and
                // serial S1 end the URL with /12345/P10/S1/.
                string url              = ii_EProveedor.url_1_9224a + "/Paqueticos.api2/0Auth/" + ii_EToken.token + "/comprar/" 
                                            + ii_EProveedor.key_api_9224a + "/" + ii_Contrato + "/" + ii_Paquete_ID + "/" + ii_Serial + "/";

                lError = false;

                int iInt = 0;
                string sResp = "";
                
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sRespu = cLGral.Lee_URL(url, ref sResp);

                    if (sResp != "" || sRespu == null || sRespu == "")
                    {
                        sResp = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta = "@EE#" + sResp + "#%";
                        aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return false;
                    }
                    iInt                = 4;
                    sRespu              = new Lib_BELRELOR().Borra_Char_Esp(sRespu, aa_Char_esp);
                    Er_Tama             = JsonConvert.DeserializeObject<ty_ER_Trama>(sRespu);
                    string code         = Er_Tama.cod.ToString().Trim();
                    code                = cLGral.Solo_Dos(code);
                    if (code != "00")
                    {   
                        // On the .api2 endpoints, 14 is treated as a rejected token and clears the
                        // cached token.
                        if (code == "14"){
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }
                        lErrorB         = cLGral.update_reg9223_Pendiente(ii_Serial, "T", code, "", "A");
                        rr_Repuesta     = "@" + Er_Tama.cod.Trim()+ "#Intentelo De Nuevo, " + Er_Tama.msj + "%";
                        var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, Er_Tama.msj, true);
                        return false;
                    }

                    lError              = true;

                    lErrorB             = cLGral.update_reg9223_Pendiente(ii_Serial, "X", code, Er_Tama.cod_auto, "R");

                    rr_Repuesta         = "@" + code + "#" + Er_Tama.msj.Trim() + "#" + Er_Tama.cod_auto + "%";
                    aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                    var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return true;
                }

                sResp = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + sResp + "#%";
                aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                var objD                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return false;
            }
            catch (System.Exception andy)
            {
                Console.WriteLine(andy.Message);
                return false;
            }
        }

        /// <summary>
        /// Refreshes the token, then the current draw, whose URL needs the new token. It stamps the
        /// token with today's date and saves it through update_reg9500d. The step results are not
        /// passed on, and it returns true regardless; a failed step shows up as an empty token or a
        /// draw of 0.
        /// </summary>
        public bool Busca_Token(
            DateTime ii_fecha_act, List<ty_EProveedor> ii_LEProveedor, ref E_Token rr_Token
        )
        {
            bool lError = Busca_Token_LN(ref rr_Token);
            lError = Busca_Sorteo_LN(ii_LEProveedor, ref rr_Token);
            rr_Token.fecha = ii_fecha_act.Date;
            var objA = new PagoServicio().update_reg9500d(rr_Token);
            return true;
        }

        /// <summary>
        /// Logs in to ApiLnUserPt with the stored user and password. On code 201 it stores the
        /// token and its expiry on rr_Token and in the aa_FToken file as 'token|yyyy-MM-dd
        /// HH:mm:ss', the layout Lee_Token_DF reads back.
        /// </summary>
        public bool Busca_Token_LN(ref E_Token rr_Token)
        {
            // The token is cleared first, so any failure leaves it empty and expired, and
            // Peticion_LN then rejects requests.
            rr_Token.token = "";
            rr_Token.fecha_vence = new DateTime(1900, 1, 1);

            PagoServicio cLGral     = new PagoServicio();
            bool lError = false;
            string sRepu = "";

            try
            {
            
                lError = false;

                string url = rr_Token.url_1_9500d + "/ApiLnUserPt?apikey=" + rr_Token.key_9500d 
                        + "&user=" + rr_Token.usuario_9500d + "&pasw=" + rr_Token.password;

                int iInt = 0;
                string sResp = "";
                // This loop retries. A transport error, an empty body or a JSON parse error caught
                // inside starts the next of up to three attempts. A non-201 code stops at once.
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sRepu = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    if (sResp == "" && sRepu != "")
                    {
                        try
                        {
                            NL_Est_LN.E_Token_LN ErespL = JsonConvert.DeserializeObject<NL_Est_LN.E_Token_LN>(sRepu);
                            string Cod = ErespL.codigo.ToString().Trim();
                            if (Cod == "201")
                            {
                                rr_Token.token = ErespL.token.Trim();
                                try
                                {
                                    // If the expiry cannot be converted, the token is kept with
                                    // the sentinel expiry, which Peticion_LN treats as already
                                    // expired.
                                    rr_Token.fecha_vence = new Lib_BELRELOR().PasaDeLongADatetime(ErespL.f_final);
                                }
                                catch (System.Exception andy)
                                {
                                    Console.WriteLine("17" + andy.Message);
                                }
                                var objB = new Lib_BELRELOR().GrabaFile_Update(aa_FToken, rr_Token.token + "|" + rr_Token.fecha_vence.ToString("yyyy-MM-dd HH:mm:ss"), false);
                            }
                            else
                            {
                                // A non-201 answer stops without retrying and logs the raw body
                                // after the message.
                                var objB = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "No Pudo Leer El Token" + sRepu.ToString(), true);
                                return false;
                            }

                            return true;
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("18" + andy.Message);
                        }

                    }
                }
            }
            catch (System.Exception andy)
            {
                Console.WriteLine("19" + andy.Message);
            }
            return false;
        }

        /// <summary>
        /// Reads the draws from ApiLnSorteo and takes the first entry with a positive draw number.
        /// It stores that entry's details for every provider whose prov_servicio_9224a is LN, and
        /// caches the draw and price on the token. Any 201 answer returns true, even when no entry
        /// qualified; draw and price then stay 0.
        /// </summary>
        public bool Busca_Sorteo_LN(
            List<ty_EProveedor> ii_LEProveedor, ref E_Token rr_Token
        )
        {
            // Reset first, so a failure leaves draw and price at 0. Pago_Servicio then compares
            // that 0 with the locally stored draw.
            rr_Token.sorteo_billete_P = 0;
            rr_Token.precio_billete_P = 0;
            PagoServicio cLGral = new PagoServicio();
            bool lError = false;
            string sRepu = "";
            try
            {
                lError = false;

                string url = rr_Token.url_1_9500d + "/ApiLnSorteo?apikey=" + rr_Token.key_9500d + "&user=" + rr_Token.usuario_9500d + "&token=" + rr_Token.token + "&sorteo=re_sorteo";

                int iInt = 0;
                string sResp = "";
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sRepu = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    if (sResp == "" && sRepu != "")
                    {
                        try
                        {
                            NL_Est_LN.E_LEncabeTicket_LN ErespL = JsonConvert.DeserializeObject<NL_Est_LN.E_LEncabeTicket_LN>(sRepu);
                            string Cod = ErespL.Codigo.ToString().Trim();
                            if (Cod == "201")
                            {
                                long sorT = 0;
                                decimal prec_B = 0;
                                DateTime f_final = new DateTime(1900, 1, 1);
                                string sfechaT = "";
                                DateTime f_cierreT = new DateTime(1900, 1, 1);
                                var lib = new Lib_BELRELOR();
                                foreach (NL_Est_LN.Datum L in ErespL.Data)
                                {
                                    // Entries with a draw number of 0 or less are skipped. The
                                    // loop breaks after the first match, so later draws in the
                                    // answer are ignored.
                                    if (L.no_sorteo > 0)
                                    {
                                        sorT = L.no_sorteo;
                                        prec_B = new Lib_BELRELOR().val_qui_D(L.precio_b);
                                        E_reg9229c LTa = new E_reg9229c();
                                        LTa.comenta_02_9229c = L.Descripcion.ToString().Trim();
                                        sfechaT = lib.Borra_Char_Esp(L.fecha_cierre_sorteo.ToString().Trim(), "/");
                                        LTa.proveedor_9229c = "";
                                        // The closing date is stripped of '/', space, ':' and '-'
                                        // and parsed as ddMMyyyyHHmmss. It is then stored as
                                        // yyyy/MM/dd HH:mm:ss.
                                        sfechaT = new Lib_BELRELOR().Borra_Char_XGrupo(L.fecha_cierre_sorteo, "/ :-");
                                        f_cierreT = new Lib_BELRELOR().busca_Fecha_ddMMyyyyHHmmss(sfechaT);
                                        LTa.comenta_03_9229c = f_cierreT.ToString("yyyy/MM/dd HH:mm:ss");
                                        LTa.comenta_04_9229c = "1er Premio: " + L.PrimerPremio.ToString().Trim();
                                        LTa.comenta_05_9229c = "2do Premio: " + L.SegundoPremio.ToString().Trim();
                                        LTa.comenta_06_9229c = "3er Premio: " + L.TercerPremio.ToString().Trim();
                                        // When the first special prize is empty, both
                                        // special-prize lines are stored as '-'. Otherwise
                                        // PremioEspecial2 is copied along with the first.
                                        if (!string.IsNullOrEmpty(L.PremioEspecial1))
                                        {
                                            LTa.comenta_07_9229c = L.PremioEspecial1.ToString().Trim();
                                            LTa.comenta_08_9229c = L.PremioEspecial2.ToString().Trim();
                                        }
                                        else { 
                                            LTa.comenta_07_9229c = "-";
                                            LTa.comenta_08_9229c = "-";
                                        }

                                        bool lx  = false;
                                        bool lxb = false;
                                        // The same LTa object is written once per LN provider,
                                        // with only proveedor_9229c changed. Every LN provider
                                        // therefore gets identical draw rows tied to sorT.
                                        foreach (ty_EProveedor E in ii_LEProveedor)
                                        {
                                            if (E.prov_servicio_9224a == "LN")
                                            {
                                                LTa.proveedor_9229c = E.proveedor_9224a;
                                                lxb = cLGral.update_reg9229a(sorT, LTa);
                                                lx = cLGral.update_reg9229c(LTa);
                                            }

                                        }
                                        break;
                                    }
                                }
                                rr_Token.sorteo_billete_P = sorT;
                                rr_Token.precio_billete_P = prec_B;
                            }
                            else
                            {
                                var objB = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "No Pudo Leer El Sorteo" + sRepu.ToString(), true);
                                return false;
                            }

                            return true;
                        }
                        catch (System.Exception andy)
                        {
                            Console.WriteLine("18" + andy.Message);
                        }

                    }
                }
            }
            catch (System.Exception andy)
            {
                Console.WriteLine("19" + andy.Message);
            }
            return false;
        }

        private bool Pedir_Balance(
            E_Token ii_EToken,
            List<ty_EProveedor> ii_LProveedor,
            ref string rr_Repuesta
        )
        {
            PagoServicio cLGral             = new PagoServicio();
            bool lError                     = false;
            rr_Repuesta                     = "";
            string sRepuesta                = "";
            string Repuesta1                = "";
            Lib_BELRELOR lib                     = new Lib_BELRELOR();
            ty_EProveedor ProveedorT        = cLGral.Pasa_LProveedor_1ER(ii_LProveedor);
            try
            {
                // The path has a double slash after Balance.api2; the token and the DOP currency
                // code follow 0Auth.
                string url                  = ProveedorT.url_1_9224a + "/Balance.api2//0Auth/" + ii_EToken.token + "/DOP/";

                lError = false;

                int iInt = 0;
                string sResp = "";
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp               = "";
                    Repuesta1           = cLGral.Lee_URL(url, ref sResp);
                    // Here a transport error or empty body leads to another attempt, up to three,
                    // instead of returning at once.
                    if (sResp == "" && Repuesta1 != null && Repuesta1 != "")
                    {
                        iInt            = 4;
                        // 'ref' is a C# keyword, so a JSON field named ref is renamed before
                        // parsing, matching members named ref_R such as the one on ty_EPP_Factura.
                        // The replacement changes every occurrence of the text 'ref' in the body.
                        Repuesta1       = Repuesta1.Replace("ref", "ref_R");
                        Repuesta1       = lib.Borra_Char_Esp(Repuesta1, aa_Char_esp);
                        ty_EB_Trama Er_Tama = JsonConvert.DeserializeObject<ty_EB_Trama>(Repuesta1);

                        string code         = Er_Tama.cod.ToString().Trim();
                        code                = cLGral.Solo_Dos(code);
                        if (code != "00")
                        {
                            if (code == "14"){
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                            }
                            // A non-00 code returns the provider's code and message as the reply,
                            // after clearing the token on 14.
                            rr_Repuesta     = "@" + Er_Tama.cod.Trim()+ "#" + Er_Tama.msg + "%";
                            var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, Er_Tama.msg, true);
                            return false;
                        }

                        rr_Repuesta     = "@00#" + Er_Tama.msg.ToString().Trim() + "#" + Er_Tama.balance.ToString().Trim() + "%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        var objW        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                        return true;
                    }
                }
            }
            catch (System.Exception andy)
            {
                Console.WriteLine("20" + andy.Message);
            }

            rr_Repuesta         = "@EE#Problema de Coneccion%";
            Console.WriteLine(rr_Repuesta);
            aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
            var objB1        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
            return false;
        }

        /// <summary>
        /// Maps the frame's command code to an internal command. EP is fixed; the others come from
        /// the configuration and are tested in order, so if two configured codes were equal the
        /// earlier test wins. No match, or an exception such as a null configuration, gives an
        /// empty string, which matches no case in Peticion_LN.
        /// </summary>
        private string Busca_CMD(string ii_cmd, E_Conf ii_EConf)
        {
            try
            {
                if (ii_cmd == "EP") return "EP";
                if (ii_EConf.cmd_pedir          == ii_cmd)  return "P";
                if (ii_EConf.cmd_confirmar      == ii_cmd)  return "CF";
                if (ii_EConf.cmd_anular         == ii_cmd)  return "A";
                if (ii_EConf.cmd_Consultar      == ii_cmd)  return "CS";
                if (ii_EConf.cmd_BContrato      == ii_cmd)  return "LCP";
                if (ii_EConf.cmd_balance        == ii_cmd)  return "B";
                if (ii_EConf.cmd_PaqueticoPedir_MIDAS    == ii_cmd)  return "PQP";
                if (ii_EConf.cmd_PaqueticoConsulta_MIDAS == ii_cmd)  return "PQC";
            }
            catch (System.Exception andy)
            {
                Console.WriteLine("21" + andy.Message);
            }
            return "";
        }

        private bool Consulta_PagoServicio(
            E_Token ii_EToken,
            string ii_Proveedor,
            string ii_Serial,
            string ii_SFecha_Ini, 
            string ii_SFecha_Fin,
            string ii_Contrato,
            ref string rr_Repuesta,
            ref string rr_TransactionId,
            ref string rr_Serial_Prov,
            ref decimal rr_monto
        )
        {
            PagoServicio cLGral     = new PagoServicio();
            bool lError             = false;
            rr_Repuesta             = "";
            rr_TransactionId        = "";
            rr_Serial_Prov          = "";
            rr_monto                = 0;
            string sStatus          = "";
            ty_EReg9223 regRt       = new ty_EReg9223();
            // The serial is upper-cased and trimmed before it goes into the URL path, so stored
            // and sent forms match.
            ii_Serial               = ii_Serial.ToString().ToUpper().Trim();
            try
            {
                ty_EProveedor LTE   = cLGral.Pasa_LProveedor(ii_Proveedor, aa_LProveedor);

                string url          = "";
                if (LTE.tipo_9224p == "RT" || LTE.tipo_9224p == "BL")
                {
                    url             = LTE.url_1_9224a + "/Serv_Servicios.api2/gettransac/0Auth/" + ii_EToken.token + "/" + LTE.key_api_9224a
                                        + "/" + ii_SFecha_Ini + "/" + ii_SFecha_Fin + "/" + ii_Serial + "/0/0/";
                }
                else
                {
                    url             = LTE.url_1_9224a + "/Serv_Servicios.api2/gettransac/0Auth/" + ii_EToken.token + "/" + LTE.key_api_9224a
                                        + "/" + ii_SFecha_Ini + "/" + ii_SFecha_Fin + "/" + ii_Serial + "/0/0/";
                }


                var lib             = new Lib_BELRELOR();

                lError              = false;

                int iInt            = 0;
                string sRepu        = "";
                string sResp        = "";
                ty_EVT_Trama Er_Tama = new ty_EVT_Trama();
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp           = "";
                    sRepu           = cLGral.Lee_URL(url, ref sResp);
                    // A transport error or empty body starts another attempt. After three failures
                    // the method falls through to @01#No Tuvo Respuesta #%.
                    if (sResp == "" && sRepu != null && sRepu != "")
                    {
                        iInt        = 4;
                        sRepu       = lib.Borra_Char_Esp(sRepu, aa_Char_esp);
                        Er_Tama     = JsonConvert.DeserializeObject<ty_EVT_Trama>(sRepu);

                        sStatus     = Er_Tama.cod.ToString().Trim();
                        sStatus     = cLGral.Solo_Dos(sStatus);
                        if (sStatus != "00")
                        {   
                            if (sStatus == "14"){
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                            }
                            rr_Repuesta     = "@" + Er_Tama.cod.Trim()+ "#Intentelo De Nuevo, Cod: " + Er_Tama.cod + "%";
                            var objA        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "Cod: " + Er_Tama.cod.Trim(), true); ;
                            return false;
                        }

                        lError              = true;
                        bool lActivo        = false;
                        string cx_id        = "";
                        float t_monto       = 0;

                        // Example: entries (T1, estado 1, 100) and (T2, estado 0, 40) give
                        // rr_monto 100, lActivo true and id T2. The id is taken from every entry,
                        // not only from active ones.
                        foreach (ty_EVTD_Trama E in Er_Tama.transac)
                        {
                            cx_id           = E.x_id;
                            if (E.estado == 1)
                            {
                                lActivo     = true;
                                t_monto     += E.monto;
                            }
                        }
                        rr_monto            = (decimal)t_monto;
                        rr_TransactionId    = cx_id;
                        rr_Serial_Prov      = cx_id;
                        if (!lActivo)
                        {
                            rr_Repuesta     = "@01#No Activo #" + cx_id + "%";
                            var objA        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "No Activo: " + cx_id, true); ;
                            return false;
                        }

                        rr_Repuesta         = "@00#Activo #" + cx_id + "%";
                        var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "Activo: " + cx_id, true); ;
                            
                        return true;
                    }
                }
            }
            catch (System.Exception andy)
            {
                lError      = false;
                string tRepu= andy.Message.ToString().Trim();
                tRepu       = new Lib_BELRELOR().Borra_Char(tRepu, "#");
                sStatus     = "EE";
                rr_Repuesta = "@" + sStatus + "#" + tRepu + "#%";
                return false;
            }

            rr_Repuesta = "@01#No Tuvo Respuesta #%";
            var objB    = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
            return false;
        }
        
        private bool Busca_Contrato(
            ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Estacion, string ii_Contrato, string ii_Serial,
            ref string rr_Repuesta
        )
        {
            PagoServicio cLGral     = new PagoServicio();
            bool lError             = false;
            rr_Repuesta             = "";
            string sRepuesta        = "";
            string Repuesta1        = "";
            Lib_BELRELOR lib             = new Lib_BELRELOR();

            try
            {
                string url = ii_EProveedor.url_1_9224a + "/PagaFacil.api2/" + ii_EProveedor.key_api_9224a + "/" + ii_Serial + "/0Auth/" 
                                + ii_EToken.token + "/" + ii_Contrato + "/cons/";

                lError = false;

                int iInt = 0;
                string sResp = "";
                // A transport error or empty body leads to another of up to three attempts. After
                // that the reply is @EE#Problema de Coneccion%.
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp               = "";
                    Repuesta1           = cLGral.Lee_URL(url, ref sResp);
                    if (sResp == "" && Repuesta1 != null && Repuesta1 != "")
                    {
                        iInt            = 4;
                        Repuesta1       = Repuesta1.Replace("ref", "ref_R");
                        Repuesta1       = lib.Borra_Char_Esp(Repuesta1, aa_Char_esp);
                        ty_EPP_Trama Er_Tama = JsonConvert.DeserializeObject<ty_EPP_Trama>(Repuesta1);

                        string code         = Er_Tama.cod.ToString().Trim();

                        code                = cLGral.Solo_Dos(code);
                        if (code != "00")
                        {   
                            if (code == "14"){
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                            }
                            rr_Repuesta     = "@" + Er_Tama.cod.Trim()+ "#" + Er_Tama.msg + "%";
                            var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, Er_Tama.msg, true);
                            return false;
                        }

                        // Example with two invoices:
                        // '@00#S1|N|A|2|300^f1|v1|r1|150|50|150|0|0$f2|v2|r2|150|50|150|0|0%'. No
                        // separator comes before the first invoice, and '$' precedes each later
                        // one.
                        sRepuesta       = ii_Serial + "|" + Er_Tama.Cliente.nombre.Trim() + "|" + Er_Tama.Cliente.apellidos.Trim() 
                                            + "|" + Er_Tama.fact_pendientes.Trim() + "|" + Er_Tama.total_pagar.Trim();
                        sRepuesta       = sRepuesta + "^";
                        string sSep     = "";

                        // A missing facturas list is answered as 'no pending balance' even though
                        // the header was already built.
                        if (Er_Tama.facturas == null)
                        {
                            rr_Repuesta = "@02#No Encontro Balance Pendiente %";
                            var objB    = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, Er_Tama.msg, true);
                            return false;
                        }

                        foreach (ty_EPP_Factura L in Er_Tama.facturas)
                        {
                            // The reference is stripped of the frame delimiters because it is
                            // provider text placed inside a '|'-separated field.
                            sRepuesta = sRepuesta + sSep + lib.Borra_Char_Esp(L.fecha_fact, " -").Trim() + "|" + lib.Borra_Char_Esp(L.fecha_venc, " -").Trim() 
                                        + "|" + lib.Borra_Char_Esp(L.ref_R, aa_Char_esp).Trim() + "|" + L.total.Trim() + "|" + L.pago_min.Trim()
                                        + "|" + L.pago_total.Trim() + "|" + L.pago_reconex.Trim() + "|" + L.pago_atraso.Trim();
                            sSep = "$";
                        }

                        rr_Repuesta = "@00#" + sRepuesta + "%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                        return true;
                    }
                }
                rr_Repuesta = "@EE#Problema de Coneccion%";
                Console.WriteLine(rr_Repuesta);
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                var objB1 = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return false;
            }
            catch (System.Exception andy)
            {
                // An exception message is stripped of delimiter characters and returned as
                // @EE#Error: ...%.
                string mensaje2 = lib.Borra_Char_Esp(andy.Message, aa_Char_esp).Trim();
                rr_Repuesta = "@EE#Error: " + mensaje2 + "%";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                var objB = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                return true;
            }
        }

        /// <summary>
        /// Reads the token saved by Busca_Token_LN from aa_FToken. All lines are joined without
        /// separators, and the result must split on '|' into exactly two parts, token and expiry.
        /// An empty file, a different part count, an unparsable expiry or a read error returns
        /// false, leaving the token empty and the sentinel expiry.
        /// </summary>
        public bool Lee_Token_DF(ref string rr_Token, ref DateTime rr_Fecha_vence)
        {
            string path     = aa_FToken;
            rr_Token        = "";
            rr_Fecha_vence  = new DateTime(1900, 1, 1);
            int x           = 0;
            string spn      = "";
            try
            {
                StreamReader sw     = new StreamReader(path);
                string line;
                while ((line = sw.ReadLine()) != null)
                {
                    spn         = spn + line;
                    x++;
                }

                sw.Close();
                // A file with no lines counts as 'no saved token'.
                if (x == 0) return false;

                String[] orden                  = spn.Split('|');
                // Example: 'abc|<expiry>' splits into two parts and is accepted; a token that
                // itself contained '|' would give three parts and be rejected.
                if (orden.Length != 2) return false;

                try
                {
                    rr_Token                    = orden[0].ToString().Trim();
                    // DateTime.Parse follows the current culture, which must accept the yyyy-MM-dd
                    // HH:mm:ss layout written by Busca_Token_LN.
                    rr_Fecha_vence              = DateTime.Parse(orden[1].ToString().Trim());
                    return true;
                }
                catch (System.Exception andy)
                {
                    Console.WriteLine("26" + andy.Message);
                }
            }
            catch (System.Exception andy)
            {
                Console.WriteLine("27" + andy.Message);
            }
            return false;
        }

        /// <summary>
        /// Pays or queries a ticket prize through ApiLnPagoBxS, using the host and credentials in
        /// ii_EGlobales_01GN but the token from ii_EToken. With if_consulta false (tipo_cmd p) it
        /// inserts a 9223c row in status P before calling, then sets it to N on a rejected code or
        /// to A with the paid details on success. With if_consulta true (tipo_cmd c) no row is
        /// written. The parsed response is returned in every case.
        /// </summary>
        public NL_Est_LN.E_PagoB_LN Pago_Billete_QJM_Esp(bool if_consulta, E_Conf ii_EConf,
            string ii_Tipo, ty_EGlobales_01GN ii_EGlobales_01GN,
            E_Token ii_EToken, string ii_NumTicket, string ii_Sorteo, string ii_Serial, ref string rr_Repuesta
        )
        {
            CNL_DB cDB                          = new CNL_DB();
            PagoServicio cLGral                 = new PagoServicio();
            NL_Est_LN.E_PagoB_LN ErespL         = new NL_Est_LN.E_PagoB_LN();
            ErespL.DPagoB_LN                    = new NL_Est_LN.E_DPagoB_LN();
            aa_EConf                            = ii_EConf;

            bool lError                         = false;
            string sTipoCmd                        = "p";
            if (if_consulta) sTipoCmd              = "c";
            rr_Repuesta                         = "";
            string sReg                         = "";
            NL_Est_LN.E_reg9223c LEr            = new NL_Est_LN.E_reg9223c();
            bool lErrorB                        = false;

            if (sTipoCmd == "p")
            {
                LEr                             = new NL_Est_LN.E_reg9223c();
                LEr.serial_9223c                = ii_Serial;
                LEr.sorteo_9223c                = 0;
                LEr.ticket_9223c                = "";
                LEr.numero_control_9223c        = "";
                LEr.valor_9223c                 = 0;
                LEr.cod_transaccion_9223c       = "";
                LEr.statu_9223c                 = "P";
                // The control row is written before the network call, so an interrupted payment
                // still leaves a P row for the serial. If the insert fails, no request is sent at
                // all.
                lErrorB                         = cLGral.insert_reg9223c(LEr);
                if (!lErrorB)
                {
                    rr_Repuesta =   "@01#" + ii_Tipo + "#No Pudo Grabar Tabla Control 9223c %";
                    return ErespL;
                }
            }

            try
            {
                string url = ii_EGlobales_01GN.aprobar_p_url_01GN + "/ApiLnPagoBxS?apikey=" + ii_EGlobales_01GN.key_a_01GN 
                                    + "&user=" + ii_EGlobales_01GN.usuario_a_01GN +"&token="+ ii_EToken.token 
                                    + "&sorteo=" + ii_Sorteo + "&num_ticket=" + ii_NumTicket + "&serial_e=" + ii_Serial + "&tipo_cmd=" + sTipoCmd; 

                lError = false;

                int iInt = 0;
                string sResp = "";
                string code = "";
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sReg = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    if (sResp != "" || sReg == null || sReg == "")
                    {
                        sResp           = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta     = "@EE#" + ii_Tipo + "#" + sResp + "#%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return ErespL;
                    }
                    iInt                = 4;
                    ErespL              = JsonConvert.DeserializeObject<NL_Est_LN.E_PagoB_LN>(sReg);
                    code                = ErespL.codigo.ToString().Trim();
                    // 201 is success. Any other code marks the row N in pay mode, clears the token
                    // on 204, and returns the service message.
                    if (code != "201")
                    {
                        if (code == "204")
                        {
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }

                        if (sTipoCmd == "p")
                        {
                            LEr                             = new NL_Est_LN.E_reg9223c();
                            LEr.serial_9223c                = ii_Serial;
                            LEr.sorteo_9223c                = 0;
                            LEr.ticket_9223c                = "";
                            LEr.numero_control_9223c        = "";
                            LEr.valor_9223c                 = 0;
                            LEr.cod_transaccion_9223c       = "";
                            LEr.statu_9223c                 = "N";
                            lErrorB                         = cLGral.update_reg9223c(LEr);
                        }
                        rr_Repuesta     = "@01#" + ii_Tipo + "#Intentelo De Nuevo, " +  ErespL.Mensaje + " %";
                        var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, code.ToString(), true);

                        return ErespL;
                    }

                    lError              = true;

                    if (sTipoCmd == "p")
                    {
                        LEr                             = new NL_Est_LN.E_reg9223c();
                        LEr.serial_9223c                = ii_Serial;
                        LEr.sorteo_9223c                = ErespL.DPagoB_LN.sorteo;
                        LEr.ticket_9223c                = ErespL.DPagoB_LN.ticket;
                        LEr.numero_control_9223c        = ErespL.DPagoB_LN.numero_control;
                        LEr.valor_9223c                 = ErespL.DPagoB_LN.valor;
                        LEr.cod_transaccion_9223c       = ErespL.DPagoB_LN.cod_transaccion;
                        LEr.statu_9223c                 = "A";
                        lErrorB                         = cLGral.update_reg9223c(LEr);
                    }

                    // The control string is draw, two dashes, ticket, dash, control number. Draw
                    // 4321, ticket 17 and control C88 give '4321--17-C88'.
                    string numControl = LEr.sorteo_9223c.ToString().Trim() + "--" 
                        +LEr.ticket_9223c.ToString().Trim() + "-" + LEr.numero_control_9223c.Trim();

                    rr_Repuesta         = "@00#" + ii_Serial + "#" + numControl + "%"; ;
                    aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                    var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return ErespL;
                }

                sResp                   = "No Tiene Respuesta";
                rr_Repuesta             = "@EE#" + ii_Tipo + "#" + sResp + "%";
                aa_FNombre_Real         = aa_FNombre + aa_EConf.fecha_Esp;
                var objD                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return ErespL;
            }
            catch (System.Exception andy)
            {
                Console.WriteLine(andy.Message);
                rr_Repuesta = "@01#" + ii_Tipo + "# Error No Definido %";
                return ErespL;
            }
        }


        public NL_Est_LN.E_CBillete_LN Consulta_Billete_LN(
            E_Conf ii_EConf,
            string ii_Tipo, E_Token ii_EToken, string ii_NSorteo_NumBille, string ii_SerialT, string ii_Serial,
            decimal ii_Impuesto, string ii_Grupo_Lot,
            ref string rr_Repuesta
        )
        {
            CNL_DB cDB                      = new CNL_DB();
            PagoServicio cLGral             = new PagoServicio();

            ii_NSorteo_NumBille             = ii_NSorteo_NumBille.Trim();
            String[] txt_NSorteo_NumBille   = ii_NSorteo_NumBille.Split('-');
            NL_Est_LN.E_CBillete_LN ErespL  = new NL_Est_LN.E_CBillete_LN();
            ErespL.consulta                 = new NL_Est_LN.E_DConsultaB_LN();
            ErespL.resultados               = new List<NL_Est_LN.E_DResultadoB_LN>();
            string errorLocal               = "@01#" + ii_Tipo + "# ( NSorteo-NumeroBillete ), Es El Formato Del Billete %";

            // ii_NSorteo_NumBille must be 'draw-ticket' with both parts non-empty. '4321-17'
            // passes; '4321-' or '4321-17-2' is refused with the format message before any
            // request.
            if (txt_NSorteo_NumBille.Length != 2)
            {
                rr_Repuesta                 = errorLocal;
                return ErespL;
            }
            string nsorteo                  = txt_NSorteo_NumBille[0].Trim();
            string numBilletra              = txt_NSorteo_NumBille[1].Trim();
            if (nsorteo == "" || numBilletra == "")
            {
                rr_Repuesta                 = errorLocal;
                return ErespL;
            }

            aa_EConf                        = ii_EConf;
            bool lError                     = false;

            rr_Repuesta                     = "";
            string sReg                     = "";

            try
            {
                string url                  = ii_EToken.url_1_9500d + "/ApiLnConsultarPremios?apikey=" + ii_EToken.key_9500d 
                                                + "&user=" + ii_EToken.usuario_9500d +"&token="+ ii_EToken.token 
                                                + "&sorteo=" + nsorteo + "&no_boleto=" + numBilletra; 

                lError = false;

                int iInt = 0;
                string sResp = "";
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sReg = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    if (sResp != "" || sReg == null || sReg == "")
                    {
                        sResp = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta = "@EE#" + ii_Tipo + "#" + sResp + "#%";
                        aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return ErespL;
                    }
                    iInt                = 4;
                    ErespL              = JsonConvert.DeserializeObject<NL_Est_LN.E_CBillete_LN>(sReg);

                    string code         = ErespL.codigo.ToString().Trim();
                    // A non-201 code returns the parsed object as received, with a generic retry
                    // message; 204 also clears the token.
                    if (code != "201")
                    {   
                        if (code == "204"){
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }

                        rr_Repuesta     = "@01#" + ii_Tipo + "#Intentelo De Nuevo, Problema Con La Comunicacion %";
                        var objB        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, code.ToString(), true);

                        return ErespL;
                    }

                    lError              = true;

                    rr_Repuesta         = "@00#LPT#" + ErespL.suma_total.ToString() + "|" + ii_Impuesto.ToString() + "|" + ii_Grupo_Lot + "%";
                    aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                    var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return ErespL;
                }

                sResp                   = "No Tiene Respuesta";
                rr_Repuesta             = "@EE#" + ii_Tipo + "#" + sResp + "%";
                aa_FNombre_Real         = aa_FNombre + aa_EConf.fecha_Esp;
                var objD                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return ErespL;
            }
            catch (System.Exception andy)
            {
                Console.WriteLine(andy.Message);
                rr_Repuesta = "@01#" + ii_Tipo + "# Error No Definido %";
                return ErespL;
            }
        }

        /// <summary>
        /// Pays the prizes of a ticket given as 'draw-ticket', sending ii_SerialT as no_control. A
        /// 9223c row is inserted in status P before the call. It is updated to N on a rejected
        /// code, or to A with draw, ticket, transaction code, control number and total on success.
        /// rr_ValorAPagar and rr_NumeroControl receive that total and control number.
        /// </summary>
        public NL_Est_LN.E_PBoleto_LN Pago_Billete_LN(
            E_Conf ii_EConf,
            string ii_Tipo, E_Token ii_EToken, string ii_NSorteo_NumBille, string ii_SerialT, string ii_Serial,
            decimal ii_Impuesto, string ii_Grupo_Lot,
            ref decimal rr_ValorAPagar, ref string rr_NumeroControl, ref string rr_Repuesta
        )
        {
            rr_ValorAPagar                  = 0;
            rr_NumeroControl                = "";
            CNL_DB cDB                      = new CNL_DB();
            PagoServicio cLGral             = new PagoServicio();

            ii_NSorteo_NumBille             = ii_NSorteo_NumBille.Trim();
            String[] txt_NSorteo_NumBille   = ii_NSorteo_NumBille.Split('-');
            NL_Est_LN.E_PBoleto_LN ErespL   = new NL_Est_LN.E_PBoleto_LN();
            ErespL.cab_pago                 = new NL_Est_LN.E_PCabBoleto_LN();
            ErespL.det_pago                 = new List<NL_Est_LN.E_PDetBoleto_LN>();
            string errorLocal               = "@01#" + ii_Tipo + "# ( NSorteo-NumeroBillete ), Es El Formato Del Billete %";

            if (txt_NSorteo_NumBille.Length != 2)
            {
                rr_Repuesta                 = errorLocal;
                return ErespL;
            }
            string nsorteo                  = txt_NSorteo_NumBille[0].Trim();
            string numBilletra              = txt_NSorteo_NumBille[1].Trim();
            if (nsorteo == "" || numBilletra == "")
            {
                rr_Repuesta                 = errorLocal;
                return ErespL;
            }

            aa_EConf                        = ii_EConf;
            bool lError                     = false;
            rr_Repuesta                     = "";
            string sReg                     = "";
            NL_Est_LN.E_reg9223c LEr        = new NL_Est_LN.E_reg9223c();
            bool lErrorB                    = false;
            LEr.serial_9223c                = ii_Serial;
            LEr.sorteo_9223c                = 0;
            LEr.ticket_9223c                = "";
            LEr.numero_control_9223c        = "";
            LEr.valor_9223c                 = 0;
            LEr.cod_transaccion_9223c       = "";
            LEr.statu_9223c                 = "P";
            // The insert happens after the format check, so malformed input leaves no control row.
            // A failed insert stops before any request.
            lErrorB                         = cLGral.insert_reg9223c(LEr);
            if (!lErrorB)
            {
                rr_Repuesta = "@01#" + ii_Tipo + "#No Pudo Grabar Tabla Control 9223c %";
                return ErespL;
            }

            try
            {
                string url                  = ii_EToken.url_1_9500d + "/ApiLnPagarPremios?apikey=" + ii_EToken.key_9500d 
                                                + "&user=" + ii_EToken.usuario_9500d +"&token="+ ii_EToken.token 
                                                + "&sorteo=" + nsorteo + "&no_boleto=" + numBilletra + "&no_control="+ ii_SerialT; 

                lError = false;

                int iInt = 0;
                string sResp = "";
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sReg = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    if (sResp != "" || sReg == null || sReg == "")
                    {
                        sResp = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta = "@EE#" + ii_Tipo + "#" + sResp + "#%";
                        aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return ErespL;
                    }
                    iInt                = 4;
                    ErespL              = JsonConvert.DeserializeObject<NL_Est_LN.E_PBoleto_LN>(sReg);

                    string code         = ErespL.codigo.ToString().Trim();
                    if (code != "201")
                    {
                        if (code =="204"){
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }

                        LEr                     = new NL_Est_LN.E_reg9223c();
                        LEr.serial_9223c        = ii_Serial;
                        LEr.sorteo_9223c        = 0;
                        LEr.ticket_9223c        = "";
                        LEr.numero_control_9223c        = "";
                        LEr.valor_9223c                 = 0;
                        LEr.cod_transaccion_9223c       = "";
                        LEr.statu_9223c                 = "N";
                        lErrorB                 = cLGral.update_reg9223c(LEr);
                        rr_Repuesta             = "@01#" + ii_Tipo + "#" + ErespL.Mensaje + " %";
                        var objB                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, code.ToString(), true);

                        return ErespL;
                    }

                    lError                  = true;

                    LEr                         = new NL_Est_LN.E_reg9223c();
                    LEr.serial_9223c            = ii_Serial;
                    LEr.sorteo_9223c            = ErespL.cab_pago.sorteo;
                    LEr.ticket_9223c            = ErespL.cab_pago.boleto;
                    LEr.numero_control_9223c    = "";
                    LEr.valor_9223c             = 0;
                    LEr.cod_transaccion_9223c   = ErespL.cab_pago.cod_trans;
                    LEr.statu_9223c             = "A";

                    string num_Control      = "";
                    decimal p_Pago          = 0;
                    // The total is the sum of total_pagado over all detail lines, and the control
                    // number is the last non-empty one. Lines (500, '') and (250, 'C9') give 750
                    // and 'C9'.
                    foreach (NL_Est_LN.E_PDetBoleto_LN L in ErespL.det_pago)
                    {
                        if (L.numero_control.Trim() != "")
                        {
                            num_Control = L.numero_control.Trim();
                        }
                        p_Pago          = p_Pago + L.total_pagado;
                    }
                    rr_ValorAPagar          = p_Pago;
                    rr_NumeroControl        = num_Control;
                    LEr.numero_control_9223c    = num_Control;
                    LEr.valor_9223c             = p_Pago;
                    lErrorB                     = cLGral.update_reg9223c(LEr);

                    string numControl = LEr.sorteo_9223c.ToString().Trim() + "--" 
                        +LEr.ticket_9223c.ToString().Trim() + "-" + LEr.numero_control_9223c.Trim();
                    rr_Repuesta         = "@00#" + ii_Serial + "#" + numControl + "%"; ;
                    aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                    var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return ErespL;
                }

                sResp                   = "No Tiene Respuesta";
                rr_Repuesta             = "@EE#" + ii_Tipo + "#" + sResp + "%";
                aa_FNombre_Real         = aa_FNombre + aa_EConf.fecha_Esp;
                var objD                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return ErespL;
            }
            catch (System.Exception andy)
            {
                Console.WriteLine(andy.Message);
                rr_Repuesta = "@01#" + ii_Tipo + "# Error No Definido %";
                return ErespL;
            }
        }


        /// <summary>
        /// Pays a ticket sold through Pago_Servicio. The control number stored in reg9223b for the
        /// draw and ticket is sent as no_control to ApiLnPagarPremios on the ii_EGlobales_01GN
        /// host. A ticket without a stored control number is refused before any row is written.
        /// After that, the P, N and A row handling matches Pago_Billete_QJM_Esp in pay mode.
        /// </summary>
        public NL_Est_LN.E_PagoB_LN Pago_Billete_LN(
            E_Conf ii_EConf,
            string ii_Tipo, ty_EGlobales_01GN ii_EGlobales_01GN, 
            E_Token ii_EToken, string ii_NumTicket, string ii_Sorteo, string ii_Serial, ref string rr_Repuesta
        )
        {
            CNL_DB cDB                          = new CNL_DB();
            PagoServicio cLGral                 = new PagoServicio();
            NL_Est_LN.E_PagoB_LN ErespL         = new NL_Est_LN.E_PagoB_LN();
            ErespL.DPagoB_LN                    = new NL_Est_LN.E_DPagoB_LN();
            aa_EConf                            = ii_EConf;
            
            bool lError                         = false;

            //el ticket en realidad es el serial de consultar billete principal para el ticket

            NL_Est_LN.E_reg9223b LEr_B  = cLGral.Lee_reg9223b_XSN(ii_Sorteo, ii_NumTicket);
            // An empty numero_control on the row read back means no sale of this draw and ticket
            // was recorded locally.
            if (LEr_B.numero_control_9223b == "")
            {
                rr_Repuesta = "@01#" + ii_Tipo + "#Este Boleto No Se Vendio En Este Consorcio%";
                return ErespL;
            }

            rr_Repuesta                         = "";
            string sReg                         = "";
            NL_Est_LN.E_reg9223c LEr            = new NL_Est_LN.E_reg9223c();
            bool lErrorB                        = false;
            LEr                                 = new NL_Est_LN.E_reg9223c();
            LEr.serial_9223c                    = ii_Serial;
            LEr.sorteo_9223c                    = 0;
            LEr.ticket_9223c                    = "";
            LEr.numero_control_9223c            = "";
            LEr.valor_9223c                     = 0;
            LEr.cod_transaccion_9223c           = "";
            LEr.statu_9223c                     = "P";
            lErrorB                             = cLGral.insert_reg9223c(LEr);
            if (!lErrorB)
            {
                rr_Repuesta = "@01#" + ii_Tipo + "#No Pudo Grabar Tabla Control 9223c %";
                return ErespL;
            }

            try
            {
                //primero busca el numero control; con el serial que significa el ticket

                string url                  = ii_EGlobales_01GN.aprobar_p_url_01GN + "/ApiLnPagarPremios?apikey=" + ii_EGlobales_01GN.key_a_01GN 
                                                + "&user=" + ii_EGlobales_01GN.usuario_a_01GN +"&token="+ ii_EToken.token 
                                                + "&sorteo=" + ii_Sorteo + "&no_boleto=" + ii_NumTicket + "&no_control="+ LEr_B.numero_control_9223b; 

                lError = false;

                int iInt = 0;
                string sResp = "";
                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sResp = "";
                    sReg = cLGral.Lee_URL_LN_Esp(url, ref sResp);
                    if (sResp != "" || sReg == null || sReg == "")
                    {
                        sResp           = new Lib_BELRELOR().Borra_Char(sResp, "#");
                        rr_Repuesta     = "@EE#" + ii_Tipo + "#" + sResp + "#%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return ErespL;
                    }

                    iInt                = 4;
                    ErespL              = JsonConvert.DeserializeObject<NL_Est_LN.E_PagoB_LN>(sReg);
                    string code         = ErespL.codigo.ToString().Trim();
                    if (code != "201")
                    {   
                        if (code == "204"){
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }

                        LEr                             = new NL_Est_LN.E_reg9223c();
                        LEr.serial_9223c                = ii_Serial;
                        LEr.sorteo_9223c                = 0;
                        LEr.ticket_9223c                = "";
                        LEr.numero_control_9223c        = "";
                        LEr.valor_9223c                 = 0;
                        LEr.cod_transaccion_9223c       = "";
                        LEr.statu_9223c                 = "N";
                        lErrorB                         = cLGral.update_reg9223c(LEr);
                        rr_Repuesta                     = "@01#" + ii_Tipo + "#Intentelo De Nuevo, " +  ErespL.Mensaje + " %";
                        var objB                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, code.ToString(), true);
                        return ErespL;
                    }

                    lError              = true;

                    LEr                             = new NL_Est_LN.E_reg9223c();
                    LEr.serial_9223c                = ii_Serial;
                    // On success the row takes draw, ticket, control number, amount and
                    // transaction code from DPagoB_LN, and its status becomes A.
                    LEr.sorteo_9223c                = ErespL.DPagoB_LN.sorteo;
                    LEr.ticket_9223c                = ErespL.DPagoB_LN.ticket;
                    LEr.numero_control_9223c        = ErespL.DPagoB_LN.numero_control;
                    LEr.valor_9223c                 = ErespL.DPagoB_LN.valor;
                    LEr.cod_transaccion_9223c       = ErespL.DPagoB_LN.cod_transaccion;
                    LEr.statu_9223c                 = "A";
                    lErrorB                         = cLGral.update_reg9223c(LEr);

                    string numControl = LEr.sorteo_9223c.ToString().Trim() + "--" 
                        +LEr.ticket_9223c.ToString().Trim() + "-" + LEr.numero_control_9223c.Trim();

                    rr_Repuesta         = "@00#" + ii_Serial + "#" + numControl + "%"; ;
                    aa_FNombre_Real     = aa_FNombre + aa_EConf.fecha_Esp;
                    var objC            = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                    return ErespL;
                }

                sResp                   = "No Tiene Respuesta";
                rr_Repuesta             = "@EE#" + ii_Tipo + "#" + sResp + "%";
                aa_FNombre_Real         = aa_FNombre + aa_EConf.fecha_Esp;
                var objD                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return ErespL;
            }
            catch (System.Exception andy)
            {
                Console.WriteLine(andy.Message);
                rr_Repuesta = "@01#" + ii_Tipo + "# Error No Definido %";
                return ErespL;
            }
        }

        private ty_EReg9223 Anular_PagoServicio_LN(
            E_Token ii_EToken, ty_EReg9223 ii_reg9223, string ii_Usuario,
            ref string rr_Repuesta
        )
        {
            bool lError = false;
            string sError = "";

            PagoServicio cLGral     = new PagoServicio();
            ty_EReg9223 regAnula    = cLGral.Pasa_Reg9223(ii_reg9223);

            DateTime fecha          = new CNL_DB().Lee_Fecha_Servidor();
            string statu            = "";
            string msj              = "";

            try
            {
                rr_Repuesta         = "";
                bool lErrorA        = false;

                ty_EProveedor PrTR  = cLGral.Pasa_LProveedor(regAnula.proveedor_9223, aa_LProveedor);

                // The draw is the text before the first '-' of respu_por_9223, while the whole
                // value is sent as no_trans. '4321-77' sends sorteo 4321 and no_trans 4321-77; a
                // value without '-' is sent whole for both.
                string[] sep        = ii_reg9223.respu_por_9223.Split('-');
                string sorteo_s     = sep[0];

                lError = false;

                string url = ii_EToken.url_1_9500d + "/ApiLnCancelTrans?apikey=" + ii_EToken.key_9500d.Trim() 
                    + "&user=" + ii_EToken.usuario_9500d.Trim()
                    + "&token=" + ii_EToken.token.Trim() + "&sorteo=" + sorteo_s.Trim() + "&no_trans=" + ii_reg9223.respu_por_9223.Trim();

                lError = false;

                ty_ER_Trama Er_Tama = new ty_ER_Trama();
                int iInt = 0;
                string sRespu = "";

                while (iInt < 3 && lError == false)
                {
                    ++iInt;
                    sError = "";
                    sRespu = cLGral.Lee_URL(url, ref sError);
                    if (sError != "" || sRespu == null || sRespu == "")
                    {
                        sError = new Lib_BELRELOR().Borra_Char(sError, "#");
                        rr_Repuesta = "@EE#" + sError + "#%";
                        regAnula.respu_por_9223 = "";
                        aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                        var objA                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                        return regAnula;
                    }
                    iInt                = 4;

                    NL_Est_LN.E_RespuestaGen_M respGen = new NL_Est_LN.E_RespuestaGen_M();
                    statu = "";
                    msj = "";

                    NL_Est_LN.E_Anula_LN ErespL = JsonConvert.DeserializeObject<NL_Est_LN.E_Anula_LN>(sRespu);
                    statu = ErespL.codigo.ToString().Trim();
                    msj = ErespL.Mensaje;
                    // 201 is success. Any other code returns the service message as @01, and 204
                    // also clears the token.
                    if (statu != "201")
                    {   
                        if (statu == "204"){
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }

                        rr_Repuesta = "@01#" + msj + " %";
                        var objz                = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, msj, true);

                        return regAnula;
                    }

                    NL_Est_LN.E_DataAnula_LN EAnLb = new NL_Est_LN.E_DataAnula_LN();
                    // Only the first data entry of the answer is used.
                    foreach (NL_Est_LN.E_DataAnula_LN L in ErespL.data)
                    {
                        EAnLb = L;
                        break;
                    }

                    // With a non-empty cancellation code the reply text names it; otherwise the
                    // service message is kept as the reply text.
                    if (EAnLb.cod_cancelacion.Trim() != "") msj = "Codigo De Anulacion : " + EAnLb.cod_cancelacion;

                    lError              = true;
                    regAnula.respu_por_9223           = statu;
                    regAnula.serial_anula_prov_9223   = EAnLb.cod_transaccion + "-" + EAnLb.cod_cancelacion;
                    var objW            = cLGral.Anula_Reg9223(ii_reg9223.serial_9223, regAnula.serial_anula_prov_9223, ii_Usuario);

                    rr_Repuesta = "@" + statu + "#" + Er_Tama.msj.Trim() + "%";
                    // The reply actually returned is @00# followed by that text, ending with ' %'.
                    rr_Repuesta = "@00#" + msj + " %";
                    aa_FNombre_Real                 = aa_FNombre + aa_EConf.fecha_Esp;
                    var objB                        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                    return regAnula;
                }

                sError          = "No Tiene Respuesta";
                rr_Repuesta     = "@EE#" + sError + "#%";
                regAnula.respu_por_9223 = "";
                aa_FNombre_Real           = aa_FNombre + aa_EConf.fecha_Esp;
                var objC        = new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return regAnula;
            }
            catch (System.Exception andy)
            {
                sError      = new Lib_BELRELOR().Borra_Char(andy.Message, "#");
                Console.WriteLine(andy.Message);
                rr_Repuesta = "@EE#" + sError + "#%";
                return regAnula;
            }
        }

        /// <summary>
        /// Filled by a CNL_DB call each time an instance is constructed.
        /// </summary>
        public E_VGlobales aa_EVGlobales    = new CNL_DB().LLena_EVGlobales();
        /// <summary>
        /// File that holds the last token as 'token|expiry'; Busca_Token_LN writes it and
        /// Lee_Token_DF reads it.
        /// </summary>
        public string aa_FToken             = "C:\\FRecarga19N\\Token_LN";
        public string aa_FToken_G19         = "C:\\FRecarga19N\\Token_LN_G19";
        /// <summary>
        /// Log-file prefix. The daily file name is this prefix plus the configuration's fecha_Esp.
        /// </summary>
        public string aa_FNombre            = "C:\\FRecarga19N\\F";
        /// <summary>
        /// Current log-file name. It starts as the bare prefix and is reset to prefix plus
        /// fecha_Esp before most writes. Writes that do not reset it, such as those on rejected
        /// codes, use the name last set; Peticion_LN sets it before dispatching.
        /// </summary>
        public string aa_FNombre_Real       = "C:\\FRecarga19N\\F";
        public bool aa_TieneToken           = false;
        /// <summary>
        /// Characters removed from provider text. '@', '#', '%', '|', '$' and '^' are the
        /// delimiters of the reply frames, and the single quote is added. No double quote is
        /// included, so JSON bodies stay parsable after stripping.
        /// </summary>
        public string aa_Char_esp           = "@%^$#|'";
    }
}
