/*
 * Reports one company's lottery operations to an external web service the code calls Hacienda, and
 * records each answer in the local database. Voids and prize payments go out live through
 * AnulaTicket_HA and PagoTicket_HA; when every attempt fails with an error starting "EE", they
 * store a number computed locally by GeneradorNAUTCalculado_H, and Genera_SerialCalculado later
 * resends such records through the SerialCalculado_* methods. Genara_CierreSorteo and
 * Genara_CierreDia ping the service, then send one closing per draw or day still listed, with
 * totals gathered by the Lee_CS_* and Lee_CD_* readers. Each send serializes a request with
 * Newtonsoft.Json, tries Hacer_Peticion_H up to aa_NChequeo_HA times, then branches on the
 * "LL"/"EE" prefix of the error and on the response code. Database writes are stored-procedure
 * call strings whose text values pass through Sql_Txt.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Text;

namespace TELVADEX
{
    /// <summary>
    /// All state is per instance except the two static fields. Methods create fresh CNL_DB,
    /// CNL_WS_GN and sometimes CNL_HA objects on each call, and each new CNL_HA runs the
    /// aa_EVGlobales initializer again.
    /// </summary>
    public class CNL_HA
    {
        /// <summary>
        /// Instance field initializer, so it runs once for every new CNL_HA, including the extra
        /// instances created inside this class. It supplies Compania, which is placed in every
        /// command string without going through Sql_Txt. It also supplies ConnectionString_01 for
        /// the OleDb methods and the two special group names that Busca_EAM compares against.
        /// </summary>
        public E_VGlobales aa_EVGlobales = new CNL_DB().LLena_EVGlobales();
        /// <summary>
        /// Number of attempts for each Hacienda request. Every send loop stops at the first attempt
        /// that returns an empty error text. With the value 2, one failure is followed by exactly
        /// one retry. Two failures leave the second error text as the one the caller inspects.
        /// Because the field is public and static, changing it affects every instance and every
        /// operation in this class.
        /// </summary>
        public static int aa_NChequeo_HA = 2;
        /// <summary>
        /// HMAC-MD5 key used by GeneradorNAUTCalculado_H, encoded as ASCII bytes. Every offline
        /// authentication number depends on it. Changing the key changes every number generated
        /// from then on, while numbers already stored keep the old values.
        /// </summary>
        public static string aa_HACIENDA_LOTERIAS_RD_KEY = "HACIENDA_HMAC_KEY_PLACEHOLDER";

        /// <summary>
        /// Receives error text by reference from CNL_DB.EjecutaSQL_InsertUpdate in the three
        /// transaction writers. It is shared by the whole instance, so consecutive writes on one
        /// object overwrite each other's value. Inside AnulaTicket_HA, the bool parameter with the
        /// same name hides this field.
        /// </summary>
        private string rr_Error = "";
        /// <summary>
        /// Voids a ticket with Hacienda and returns "" or a message. The out flags tell the caller
        /// which local records were written. The ticket must have local status "A" and a 9013k
        /// registration, whose Hacienda serial and stored amount become the void's reference and
        /// amount. A "02" marker is written in 9013w before sending; it is removed on "LL" and
        /// after a stored success. Codes 100 and 5022 are accepted. When all attempts fail with
        /// "EE", code 100 is assumed and an "A"-prefixed number is computed locally.
        /// </summary>
        public string AnulaTicket_HA(string ii_MyDB, DateTime ii_Fecha, string ii_Serial,
            string ii_Serial_Anulacion,
            string ii_Motivo_Anulacion,
            string ii_CodigoValidacionOffline,
            ty_EGlobales_01GN ii_EGlobales_01GN_H,
            ref string rr_NumeroAutentificacion,
            ref E_Reg9411 rr_Reg9411,
            ref bool rr_U9013k,
            ref bool rr_I9013w,
            ref bool rr_Error)
        {
            // Out values are reset first, so any early return leaves them empty or false.
            // rr_Reg9411 is changed only when the station can't be read. Here rr_Error is the bool
            // parameter, not the instance field.
            rr_NumeroAutentificacion = "";
            rr_Error = false;
            rr_U9013k = false;
            rr_I9013w = false;

            var w_return = "";
            CNL_DB w_CL_DB = new CNL_DB();
            var w_Fecha = ii_Fecha;
            string w_Estacion_Nula = "";
            string w_Secuencia_Nula = "";
            string w_Documento_Nula = "";
            decimal w_Valor_anula_9014;
            w_Valor_anula_9014 = 0;
            string w_Status_9014 = "";
            var w_ffinsorteo = new DateTime(1900, 1, 1);
            decimal w_Valor_Ganador_9014;
            w_Valor_Ganador_9014 = 0;
            var w_ffinsorteo_9014 = new DateTime(1900, 1, 1);
            int w_cantidad_aceptados_g_9014 = 0;
            var w_ffinsorteo_9011f = new DateTime(1900, 1, 1);


            // Reads the local ticket for voiding. A non-empty return is an error message and goes
            // straight back to the caller. The station and status it fills drive the next two
            // checks; the other ref values are only filled.
            w_return = w_CL_DB.Lee_ticket_X_Serial_ParaAnular_9014(true,
              ii_Serial, ref w_Estacion_Nula, ref w_Secuencia_Nula, ref w_Documento_Nula,
              ref w_Valor_anula_9014, ref w_Status_9014, ref w_ffinsorteo,
              ref w_Valor_Ganador_9014, ref w_ffinsorteo_9014, ref w_cantidad_aceptados_g_9014);
            // A read error takes precedence over the status check. Any status other than "A" stops
            // the void before anything is sent or written, so a ticket already voided locally is
            // never sent again from here.
            if (w_return != "") return w_return;
            else if (w_Status_9014 != "A")
            {
                return "Este Ticket No Esta Activo";
            }

            // Station controls supply LocalID and TerminalID for the request. A null station ends
            // the call with response type "07" recorded in rr_Reg9411, so the caller can tell this
            // failure apart from the others.
            ty_EEstacion w_EEstacion = w_CL_DB.Lee_Estacion_Work(w_Estacion_Nula, "T");
            if (w_EEstacion == null)
            {
                rr_Reg9411.repuesta_tipo_9411 = "07";
                return "No Pudo Leer Los Controles De Esta Estacion";
            }


            // The 9013k registration is required because the void must point at the sale's
            // Hacienda serial (serial_g_9013k) and its registered amount. Callers in this class
            // treat an empty serial_9013k as "not registered", which is what Lee_9013k returns on
            // no row or on failure.
            NL_Est_HA.E_reg9013k w_reg9013k = Lee_9013k(ii_Serial);
            if (w_reg9013k.serial_9013k == "") return "Este Ticket No Esta Registra En Hacienda"; 

            bool w_Resuesta_OK = false;
            bool w_No_Busca_Mas = true;
            string w_ToString = "Error: No Definido En El MSG De Hacienda";

            // CodigoOperacion is the new void serial, while NumeroAutenticacionReferencia and
            // CodigoOperacionReferencia identify the original sale. Both date fields come from
            // ii_Fecha, one as a day only and one with the time.
            NL_Est_HA.E_Anulacion_H w_Anulacion_H = new NL_Est_HA.E_Anulacion_H();
            w_Anulacion_H.TipoOperacion = "Anulacion";
            w_Anulacion_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            w_Anulacion_H.CodigoOperacion = ii_Serial_Anulacion;
            w_Anulacion_H.DiaOperacion = ii_Fecha.ToString("yyyy-MM-dd");
            w_Anulacion_H.FechaHoraSolicitud = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
            w_Anulacion_H.NumeroAutenticacionReferencia = w_reg9013k.serial_g_9013k;
            w_Anulacion_H.CodigoOperacionReferencia = w_reg9013k.serial_9013k;
            w_Anulacion_H.CodigoRazonAnulacion = ii_Motivo_Anulacion;

            // The voided amount is the one stored when the sale was registered, not the local
            // ticket value read above, so the two agree even if local values changed later.
            w_Anulacion_H.MontoOperacion = w_reg9013k.valor_g_9013k;
            w_Anulacion_H.LocalID = w_EEstacion.local_id_9005;
            w_Anulacion_H.TerminalID = w_EEstacion.terminal_id_9005;
            // Left empty on the live path. The resend path in SerialCalculado_Anula_H fills this
            // field with the calculated void number stored in 9013k.
            w_Anulacion_H.NumeroAutentificacionCalculado = "";

            try
            {
                var rjson = "";
                // Serialized once before the loop, so every attempt sends the same body.
                var Newtonsoft_JsonConvert_SerializeObject_w_Anulacion = Newtonsoft.Json.JsonConvert.SerializeObject(w_Anulacion_H);
                // The "02" marker is written before the first attempt, so a void cut off during
                // the call still leaves a trace. The "LL" branch and the success branch below
                // remove it again.
                w_CL_DB.Inserta_9013w(ii_Serial, "02");
                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                // Each attempt builds a new CNL_WS_GN, and rjson is filled by reference. Only the
                // last attempt's error survives the loop. With aa_NChequeo_HA = 2: fail then
                // succeed gives w_Conecto_OK true and an empty error; fail twice keeps the second
                // error; succeed at once means the loop runs once.
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_Anulacion_H.TipoOperacion, Newtonsoft_JsonConvert_SerializeObject_w_Anulacion, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                var w_Respuesta = new NL_Est_HA.E_Respuesta_Anula_H();
                // Only a connected call is parsed. Otherwise w_Respuesta keeps the fresh object
                // created above, unless the "EE" branch fills in a code and a number.
                if (w_Conecto_OK)
                {
                    w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_Anula_H>(rjson);
                }
                else
                {
                    // For "EE" the void is treated as accepted: the error is cleared, code "100"
                    // is set, and the number is computed as the HMAC of establishment ID + void
                    // serial + ii_CodigoValidacionOffline, with "A" in front. Any other prefix is
                    // left for the checks below.
                    if (w_rr_Error.Substring(0, 2) == "EE")
                    {
                        w_rr_Error = "";
                        w_Respuesta.CodigoRespuesta = "100";
                        string Cadena_A_Encriptar = ii_EGlobales_01GN_H.consorcio_alla_01GN + ii_Serial_Anulacion + ii_CodigoValidacionOffline;
                        // A separate CNL_HA instance is created just to compute the hash, which
                        // also reloads aa_EVGlobales for that instance.
                        string w_NeuevoAuth = new CNL_HA().GeneradorNAUTCalculado_H(Cadena_A_Encriptar, "A");
                        w_Respuesta.NumeroAutentificacion = w_NeuevoAuth;
                    }
                }



                // Length is checked before Substring, so an empty error from a connected or
                // offline call skips both prefix tests and processing moves on to the response
                // code.
                w_rr_Error = w_rr_Error.ToString().Trim();
                if (w_rr_Error.Length >= 2)
                {
                    // On "LL" nothing has been stored, so both flags stay false. The "02" marker
                    // written before sending is removed, which leaves 9013w as it was before the
                    // call.
                    if (w_rr_Error.Substring(0, 2) == "LL")
                    {
                        rr_U9013k = false;
                        rr_I9013w = false;
                        w_CL_DB.Borra_9013w(ii_Serial, "02");
                        return "No Pudo Comunicarse Con Hacienda";
                    }
                    else
                        if (w_rr_Error.Substring(0, 2) == "EE")
                        {
                            rr_Error = true;
                            return w_rr_Error;
                        }
                }

                var w_Mensaje_En_Cero = "";
                // Code 100 is success, and 5022 is accepted as well. A connected call is stored
                // through U9013kSA and an offline one through U9013kSAC, so the two cases go to
                // different procedures.
                if (w_Respuesta.CodigoRespuesta == "100" || w_Respuesta.CodigoRespuesta == "5022")
                {
                    rr_NumeroAutentificacion = w_Respuesta.NumeroAutentificacion;
                    var wu_9013Sa = "U9013kSA";
                    if (!w_Conecto_OK) wu_9013Sa = "U9013kSAC";
                    // The call string holds the company, the ticket serial, the literal 'N', the
                    // void serial and the authentication number. Every text value except the
                    // company goes through Sql_Txt; for example, a serial containing ab'c is
                    // written as 'ab''c'.
                    w_Mensaje_En_Cero = wu_9013Sa + " '" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Serial) + "','N','" + Sql_Txt(ii_Serial_Anulacion) + "','" + Sql_Txt(w_Respuesta.NumeroAutentificacion) + "'";
                    w_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);
                    // If the update reports an error, a log row tagged "ATHA" is written through
                    // I9013g. The log's own result replaces w_return and is not checked, and the
                    // later steps still run.
                    if (w_return != "") 
                    {
                        var Serial_Log = " I9013g " + "'" + aa_EVGlobales.Compania + "','ATHA','" + Sql_Txt(ii_Serial) + "','ATHA, update 9013k, depues anular en hacienda'";
                        w_return = new CNL_DB().Update_Insert_Auto(Serial_Log);
                    }

                    // Inserts the final '01' entry through I9013W, then removes the pending '02'
                    // marker. After this point only the final entry remains, and both flags report
                    // that it was written.
                    w_Mensaje_En_Cero = " I9013W " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Serial) + "','01'";
                    w_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);
                    w_CL_DB.Borra_9013w(ii_Serial, "02");
                    rr_U9013k = true;
                    rr_I9013w = true;
                }


                // Success also ends here, returning the server's message text. For offline codes
                // MensajeRespuesta was never set, so an empty string is returned.
                return (w_Respuesta.MensajeRespuesta ?? "").ToString().Trim();
            }
            catch (Exception w_Ex)
            {
                // Any exception, including a failed JSON parse of the server's answer, returns its
                // message upper-cased, trimmed and passed through Borra_Char_Esp. The out flags
                // keep whatever values they had reached.
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
        }

        /// <summary>
        /// Reports a prize payment to Hacienda. The body is built from the ticket's winning lines,
        /// each mapped by Busca_Lista_JuegoPago_H; lines that can't be mapped are skipped. The
        /// request amount is the sum of MontoPagado over the lines kept. A "03" marker is written
        /// before sending and rr_I9013w is set at once. "LL" removes the marker and resets both
        /// flags. Codes 100 and 5013 return "", and any other code returns the server's message.
        /// </summary>
        public string PagoTicket_HA(string ii_MyDB,
          string ii_TEstacionT,
          string ii_sec_ticket,
          string ii_doc_ticket,
          DateTime ii_Fecha,
          decimal ii_ValorGano, DateTime ii_fecha_ticket, 
          string ii_Serial,      
          string ii_Serial_PagoGanador,
          ty_EGlobales_00GN ii_EGlobales_00GN,
          string ii_CodigoValidacionOffline,
          ty_EGlobales_01GN ii_EGlobales_01GN_H,
          List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN,
          ty_EEstacion ii_EEstacion,
          ty_ELoteria ii_ELoteria,
          ref string rr_NumeroAutentificacion,
          ref E_Reg9411 rr_Reg9411,
          ref bool rr_U9013k,
          ref bool rr_I9013w,
          ref decimal ii_Impuesto,
          ref bool rr_If_Error)
        {
            CNL_DB w_CL_DB = new CNL_DB();
            rr_NumeroAutentificacion = "";
            rr_If_Error = false;
            rr_U9013k = false;
            rr_I9013w = false;
            var w_ToString = "";
            var w_return = "";


            var w_Fecha = ii_Fecha;
            // The ticket must have a 9013k registration. Its Hacienda serial and its own serial
            // become the payment's two reference fields.
            NL_Est_HA.E_reg9013k w_reg9013k = Lee_9013k(ii_Serial);
            if (w_reg9013k.serial_9013k == "") return "Este Ticket No Esta Registra En Hacienda";

            bool w_Resuesta_OK = false;
            bool w_No_Busca_Mas = true;
         

            NL_Est_HA.E_PagoGanador_H w_PagoGanador_H = new NL_Est_HA.E_PagoGanador_H();
            w_PagoGanador_H.TipoOperacion = "PagoGanador";
            w_PagoGanador_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            w_PagoGanador_H.CodigoOperacion = ii_Serial_PagoGanador;
            w_PagoGanador_H.DiaOperacion = ii_Fecha.ToString("yyyy-MM-dd");
            w_PagoGanador_H.FechaHoraSolicitud = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");


            NL_Est_HA.E_Jugador_H w_Jugador_H = new NL_Est_HA.E_Jugador_H();
            w_PagoGanador_H.LocalID = ii_EEstacion.local_id_9005;
            w_PagoGanador_H.TerminalID = ii_EEstacion.terminal_id_9005;
            w_PagoGanador_H.NumeroAutenticacionReferencia = w_reg9013k.serial_g_9013k;
            w_PagoGanador_H.CodigoOperacionReferencia = w_reg9013k.serial_9013k;
            // Placeholder only: the summed total replaces it before the request is serialized.
            w_PagoGanador_H.MontoOperacion = 0;

            NL_Est_HA.E_DesglosePago_H w_DesglosePago_H = new NL_Est_HA.E_DesglosePago_H();
            // The ticket label is the station, a hyphen, then the sequence and document joined
            // with no separator. For station "T1", sequence "0005" and document "A" it is
            // "T1-0005A".
            w_DesglosePago_H.NoTicket = ii_TEstacionT + "-" + ii_sec_ticket + ii_doc_ticket;  
            w_DesglosePago_H.Fecha = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");


            NL_Est_HA.E_DetallePago_H w_DetallePago_H = new NL_Est_HA.E_DetallePago_H();
            List<NL_Est_HA.E_JuegoPago_H> w_JuegoPago_H_Ls = new List<NL_Est_HA.E_JuegoPago_H>();

            // Winning lines of the ticket. Each one becomes at most one payment entry.
            var w_LG_9025_11_Fijos = w_CL_DB.lee_TGanador_9025_11(ii_TEstacionT, ii_sec_ticket, ii_doc_ticket);

            NL_Est_HA.E_JuegoPago_H w_JuegoPago_H = new NL_Est_HA.E_JuegoPago_H();
            decimal w_TotalPago = 0;

            // Example: lines paying 100 and 50, plus one whose play type has no Hacienda mapping,
            // give w_TotalPago 150 and two entries. If no line maps, the total is 0 and the ticket
            // is rejected below without any contact with Hacienda.
            foreach (var w_E9025_11 in w_LG_9025_11_Fijos)
            {
                w_JuegoPago_H = Busca_Lista_JuegoPago_H(ii_EGlobales_00GN, ii_ELoteria, ii_LEGlobales_13GN, w_E9025_11);
                if (w_JuegoPago_H == null)
                {
                    continue;
                }
                w_TotalPago = w_TotalPago + w_JuegoPago_H.MontoPagado;
                w_JuegoPago_H_Ls.Add(w_JuegoPago_H);
            }

            // A total of zero or less returns before the try block, so no marker is written and
            // nothing is sent.
            if (w_TotalPago <= 0) return "No Pudo Leer El Ticket Con Las Parametros de Hacienda";

            w_PagoGanador_H.MontoOperacion = w_TotalPago;
            w_DetallePago_H.Juego = w_JuegoPago_H_Ls;
            w_DesglosePago_H.Detalle = w_DetallePago_H;
            w_PagoGanador_H.DesglosePago = w_DesglosePago_H;

            try
            {
                var rjson = "";
                var Newtonsoft_JsonConvert_SerializeObject_w_Anulacion = Newtonsoft.Json.JsonConvert.SerializeObject(w_PagoGanador_H);
                // Unlike the void path, rr_I9013w becomes true as soon as the marker is written,
                // before any answer is known. This tells the caller the "03" entry exists.
                w_CL_DB.Inserta_9013w(ii_Serial, "03");
                rr_I9013w = true;

                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                // Same retry loop as the void: stops on the first empty error and keeps only the
                // last error text.
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_PagoGanador_H.TipoOperacion, Newtonsoft_JsonConvert_SerializeObject_w_Anulacion, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                var w_Respuesta = new NL_Est_HA.E_Respuesta_PagoGana_H();

                if (w_Conecto_OK)
                {
                    w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_PagoGana_H>(rjson);
                }
                else
                { 
                    // For "EE" the offline number is built like the void's, but from the payment
                    // serial and with prefix "P". This instance's own method computes it.
                    if (w_rr_Error.Substring(0, 2) == "EE")
                    {
                        w_rr_Error = "";
                        w_Respuesta.CodigoRespuesta = "100";
                        string Cadena_A_Encriptar = ii_EGlobales_01GN_H.consorcio_alla_01GN + ii_Serial_PagoGanador + ii_CodigoValidacionOffline;
                        var w_NeuevoAuth = GeneradorNAUTCalculado_H(Cadena_A_Encriptar, "P");
                        w_Respuesta.NumeroAutentificacion = w_NeuevoAuth;
                    }
                }



                // Trimmed, then its length is checked, so an empty error skips both prefix tests.
                w_rr_Error = w_rr_Error.ToString().Trim();
                if (w_rr_Error.Length >= 2)
                {
                    // On "LL" both flags are reset and the "03" marker is removed, so the caller
                    // sees nothing recorded for this payment.
                    if (w_rr_Error.Substring(0, 2) == "LL")
                    {
                        rr_U9013k = false;
                        rr_I9013w = false;
                        w_CL_DB.Borra_9013w(ii_Serial, "03");
                        return "No Pudo Comunicarse Con Hacienda";
                    }
                    else
                        if (w_rr_Error.Substring(0, 2) == "EE")
                        {
                        rr_If_Error = true;
                        return w_rr_Error;
                    }
                }


                // Accepted codes here are 100 and 5013. The number is stored through U9013kSP, or
                // through U9013kSPC when it was computed offline.
                if (w_Respuesta.CodigoRespuesta == "100" || w_Respuesta.CodigoRespuesta == "5013")
                {
                    rr_NumeroAutentificacion = w_Respuesta.NumeroAutentificacion;

               
                    var wu_9013Sa = "U9013kSP";
                    if (!w_Conecto_OK) wu_9013Sa="U9013kSPC";
                    var w_Serial_Txt = Sql_Txt(ii_Serial);
                    var w_Serial_PagoGanador_Txt = Sql_Txt(ii_Serial_PagoGanador);

                    // Besides the serials and the number, the call carries the paid total and the
                    // answer's MontoISR, both unquoted and written with decimal.ToString(). On the
                    // offline path, MontoISR is whatever a new E_Respuesta_PagoGana_H holds,
                    // because no answer was parsed.
                    w_return = wu_9013Sa + " '" + aa_EVGlobales.Compania + "','"+w_Serial_Txt+"','P','"+ w_Serial_PagoGanador_Txt
                        + "','" + Sql_Txt(w_Respuesta.NumeroAutentificacion) + "',"+ w_TotalPago.ToString() + "," + w_Respuesta.MontoISR.ToString();
                    w_return = new CNL_DB().Update_Insert_Auto(w_return);
                    // A failed update writes an "ATHA" log row through I9013g. The method still
                    // reports success to the caller.
                    if (w_return != "") 
                        {
                        var Serial_Log = " I9013g " + "'" + aa_EVGlobales.Compania + "','ATHA','" + w_Serial_Txt + "','ATHA, update 9013k, depues Pago en hacienda'";
                        w_return = new CNL_DB().Update_Insert_Auto(Serial_Log);
                        }

                    // On success the "03" marker stays in place, and rr_I9013w, already true,
                    // tells the caller it exists.
                    rr_U9013k = true;
                    return ""; 
                }

                // Any other code returns the server's message text, with null treated as empty.
                // rr_U9013k stays false and the marker stays in place.
                return (w_Respuesta.MensajeRespuesta ?? "").ToString().Trim();
            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
        }

        /// <summary>
        /// Runs U9014_HA for a ticket serial and its Hacienda serial in one OleDb transaction.
        /// Returns "" after a commit, the executor's error text after a rollback, or a cleaned
        /// exception message. The command carries only the company and the two serials.
        /// </summary>
        public string Update_9014_HA(string ii_Serial, 
                                string ii_Serial_g, 
                                decimal ii_valor_g)
        {
            var rr_MyError = "";
            bool rr_Transaccion_Realizada = false;
            long rr_idTrans = 0;
            var rr_sql_01 = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection((aa_EVGlobales.ConnectionString_01)))
                {
                    try
                    {
                        cn.Open();
                        // The command is bound to the transaction before it runs. OleDb refuses to
                        // execute a command on a connection with a pending local transaction
                        // unless the command is enlisted in it.
                        OleDbTransaction transaction = cn.BeginTransaction();
                        OleDbCommand w_cmd = cn.CreateCommand();
                        w_cmd.Transaction = transaction;

                        rr_sql_01 = " U9014_HA " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Serial)
                                                 +"','"+Sql_Txt(ii_Serial_g)+ "'";
                        rr_idTrans = 0;
                        rr_Transaccion_Realizada = false;

                        // EjecutaSQL_InsertUpdate returns "" on success. rr_Error is passed by
                        // reference, so the executor can also write into the instance field.
                        var rr_2 = new CNL_DB().EjecutaSQL_InsertUpdate(ref w_cmd, rr_sql_01, ref rr_Error);
                        if (rr_2 != "")
                        {
                            // A failing rollback is ignored, so the caller receives the original
                            // error text rather than the rollback's.
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception) { }
                            return rr_2;
                        }


                        // Commit runs only after an empty result from the executor.
                        transaction.Commit();
                        rr_Transaccion_Realizada = true;


                            return "";
                        }
                    catch (Exception w_Ex)
                    {
                        // The inner catch covers open, begin and execute failures. The outer catch
                        // covers anything thrown while creating or disposing the connection. Both
                        // return the message upper-cased and cleaned by Borra_Char_Esp.
                        rr_MyError = w_Ex.Message.ToString().ToUpper().Trim();
                        rr_MyError = new Lib_BELRELOR().Borra_Char_Esp(rr_MyError);
                        return rr_MyError;
                    }
                }

            }
            catch (Exception ex)
            {
                rr_MyError = ex.Message.ToString().ToUpper().Trim();
                rr_MyError = new Lib_BELRELOR().Borra_Char_Esp(rr_MyError);
                return rr_MyError;
            }
        }

        /// <summary>
        /// Inserts a 9013k registration with status 'A' for a ticket in one transaction. The flag
        /// decides which of two argument slots receives the given serial. The remaining arguments
        /// are fixed empty strings and zeros, and their order must match the procedure's parameter
        /// list.
        /// </summary>
        public string I9013k_HA(bool ii_if_Busco_HA, string ii_Serial, 
                                string ii_Serial_g,
                                decimal ii_valor_g)
        {
         
            var rr_MyError = "";
            bool rr_Transaccion_Realizada = false;
            long rr_idTrans = 0;
            var rr_sql_01 = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection((aa_EVGlobales.ConnectionString_01)))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction transaction = cn.BeginTransaction();
                        OleDbCommand w_cmd = cn.CreateCommand();
                        w_cmd.Transaction = transaction;

                        var rr_sg = ii_Serial_g;
                        var rr_sg_o = "";
                        // With ii_if_Busco_HA false, the two slots swap. For example, serial_g
                        // "X9" gives '','X9' instead of 'X9',''.
                        if (!ii_if_Busco_HA)
                        {
                            rr_sg = "";
                            rr_sg_o = ii_Serial_g;
                        }
                        // ii_valor_g is written unquoted with decimal.ToString(), followed by six
                        // empty strings and two zeros in fixed positions.
                        rr_sql_01 = " I9013k " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Serial)
                                                 + "','A','" + Sql_Txt(rr_sg) + "','"+ Sql_Txt(rr_sg_o) + "'," + ii_valor_g.ToString()+",'','','','','','',0,0";
                        rr_idTrans = 0;
                        rr_Transaccion_Realizada = false;

                        var rr_2 = new CNL_DB().EjecutaSQL_InsertUpdate(ref w_cmd, rr_sql_01, ref rr_Error);
                        if (rr_2 != "")
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception) { }
                            return rr_2;
                        }


                        transaction.Commit();
                        rr_Transaccion_Realizada = true;


                        return "";
                    }
                    catch (Exception w_Ex)
                    {
                        rr_MyError = w_Ex.Message.ToString().ToUpper().Trim();
                        rr_MyError = new Lib_BELRELOR().Borra_Char_Esp(rr_MyError);
                        return rr_MyError;
                    }
                }

            }
            catch (Exception ex)
            {
                rr_MyError = ex.Message.ToString().ToUpper().Trim();
                rr_MyError = new Lib_BELRELOR().Borra_Char_Esp(rr_MyError);
                return rr_MyError;
            }
        }

        /// <summary>
        /// Writes the offline validation code for the day of ii_Fecha through I9013h, in its own
        /// transaction. The return contract is the same as the other two writers: "" on commit,
        /// otherwise an error text.
        /// </summary>
        public string I9013h_HA(DateTime ii_Fecha,
              string ii_CodigoValidacionOffline)
                  {

            var rr_MyError = "";
            bool rr_Transaccion_Realizada = false;
            long rr_idTrans = 0;
            var rr_sql_01 = "";

            try
            {
                using (OleDbConnection cn = new OleDbConnection((aa_EVGlobales.ConnectionString_01)))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction transaction = cn.BeginTransaction();
                        OleDbCommand w_cmd = cn.CreateCommand();
                        w_cmd.Transaction = transaction;


                        // Only the date part of ii_Fecha is sent, formatted yyyy/MM/dd. The
                        // validation code goes through Sql_Txt.
                        rr_sql_01 = " I9013h " + "'" + aa_EVGlobales.Compania + "','" + ii_Fecha.ToString("yyyy/MM/dd")
                                               + "','" + Sql_Txt(ii_CodigoValidacionOffline) + "'";
                        rr_idTrans = 0;
                        rr_Transaccion_Realizada = false;

                        var rr_2 = new CNL_DB().EjecutaSQL_InsertUpdate(ref w_cmd, rr_sql_01, ref rr_Error);
                        if (rr_2 != "")
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception) { }
                            return rr_2;
                        }


                        transaction.Commit();
                        rr_Transaccion_Realizada = true;


                        return "";
                    }
                    catch (Exception w_Ex)
                    {
                        rr_MyError = w_Ex.Message.ToString().ToUpper().Trim();
                        rr_MyError = new Lib_BELRELOR().Borra_Char_Esp(rr_MyError);
                        return rr_MyError;
                    }
                }

            }
            catch (Exception ex)
            {
                rr_MyError = ex.Message.ToString().ToUpper().Trim();
                rr_MyError = new Lib_BELRELOR().Borra_Char_Esp(rr_MyError);
                return rr_MyError;
            }
        }

        /// <summary>
        /// Turns one winning line into a Hacienda payment entry. Returns null, which the caller
        /// skips, when the line can't be reported. The play type is first translated through the
        /// 13GN mapping for the lottery's Hacienda group. The drawn numbers are then joined with
        /// "-" in a shape chosen by the local play type.
        /// </summary>
        public NL_Est_HA.E_JuegoPago_H Busca_Lista_JuegoPago_H(ty_EGlobales_00GN ii_EGlobales_00GN,
                                                          ty_ELoteria ii_ELoteria,
             List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN,
             ty_9025_11 ii_E9025_11)
        {
            // Null when Hacienda is switched off in 00GN or when the lottery has no Hacienda
            // group, so every line of such a ticket is dropped.
            if (!ii_EGlobales_00GN.if_conecta_hacienda_00GN || ii_ELoteria.grupo_h_9007b=="") return null;

            var w_EJuego_H = new NL_Est_HA.E_JuegoPago_H();
            var w_Jugada_Hacienda = "";
            CNL_DB w_CL_DB = new CNL_DB();

            // Lower-cased for the switch below. Busca_EN13GN upper-cases it again for its own
            // comparison, so the case of TJ doesn't matter for the lookup.
            var w_TJ = ii_E9025_11.TJ.ToLower();
            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TJ, ii_LEGlobales_13GN);
            // A group and type pair with no 13GN mapping means the line is not reported at all.
            if (w_Jugada_Hacienda == "") return null;



            w_EJuego_H.TipoJugadaID = w_Jugada_Hacienda;        // aqui es el corazon de busca en combinaciones para reconertir loteria local a hacienda
            w_EJuego_H.Codigo = ii_ELoteria.grupo_h_9007b;

            // MontoApostado is the stake and MontoPagado the prize. The payment callers sum
            // MontoPagado to get the request amount.
            w_EJuego_H.MontoApostado = ii_E9025_11.Valor;
            w_EJuego_H.MontoPagado = ii_E9025_11.valor_ganado_9025;
            w_EJuego_H.Jugada = "";
            // Prebuilt four-number label shared by several types. N01..N04 = 3, 14, 7, 22 gives
            // "03-14-07-22".
            var w_NombreLoteria = ii_E9025_11.N01.ToString("00") + "-" +
            ii_E9025_11.N02.ToString("00") + "-" +
            ii_E9025_11.N03.ToString("00") + "-" +
            ii_E9025_11.N04.ToString("00");
            // Number games pad each number to two digits. The digit games "3c", "3d", "4c" and
            // "4d" use format "0", so 3, 0, 9 becomes "3-0-9".
            switch (w_TJ)
            {
                // Single number: N01 = 5 gives "05".
                case "q":
                    w_EJuego_H.Jugada = ii_E9025_11.N01.ToString("00");
                    return w_EJuego_H;

                case "qe":
                    w_EJuego_H.Jugada = ii_E9025_11.N01.ToString("00") + "-" +
                                        ii_E9025_11.N02.ToString("00");
                    return w_EJuego_H;
                case "p":
                case "pd":
                    w_EJuego_H.Jugada = ii_E9025_11.N01.ToString("00") + "-" +
                                        ii_E9025_11.N02.ToString("00");
                    return w_EJuego_H;

                case "pe":
                case "pde":
                case "t":
                case "td":
                    w_EJuego_H.Jugada = ii_E9025_11.N01.ToString("00") + "-" +
                                            ii_E9025_11.N02.ToString("00") + "-" +
                                            ii_E9025_11.N03.ToString("00");
                    return w_EJuego_H;

                case "3c":
                case "3d":
                    w_EJuego_H.Jugada = ii_E9025_11.N01.ToString("0") + "-" +
                        ii_E9025_11.N02.ToString("0") + "-" +
                        ii_E9025_11.N03.ToString("0");
                    return w_EJuego_H;

                case "4c":
                case "4d":
                    w_EJuego_H.Jugada = ii_E9025_11.N01.ToString("0") + "-" +
                       ii_E9025_11.N02.ToString("0") + "-" +
                       ii_E9025_11.N03.ToString("0") + "-" +
                       ii_E9025_11.N04.ToString("0");
                    return w_EJuego_H;

                // Combination plays send the stored clave text instead of numbers.
                case "cd":
                    w_EJuego_H.Jugada = ii_E9025_11.clave;
                    return w_EJuego_H;

                // te, tde and l4 send exactly four numbers, N01 to N04.
                case "te":
                case "tde":
                case "l4":
                    w_EJuego_H.Jugada = w_NombreLoteria;
                    return w_EJuego_H;

                case "l5":
                    w_EJuego_H.Jugada = w_NombreLoteria + "-" +
                        ii_E9025_11.N05.ToString("00");
                    return w_EJuego_H;

                // be, jp, s6 and l6 send six numbers, N01 to N06.
                case "be":
                case "jp":
                case "s6":
                case "l6":
                    w_EJuego_H.Jugada = w_NombreLoteria + "-" +
                            ii_E9025_11.N05.ToString("00") + "-" +
                            ii_E9025_11.N06.ToString("00");
                    return w_EJuego_H;

                case "l7":
                    w_EJuego_H.Jugada = w_NombreLoteria + "-" +
                        ii_E9025_11.N05.ToString("00") + "-" +
                        ii_E9025_11.N06.ToString("00") + "-" +
                        ii_E9025_11.N07.ToString("00");
                    return w_EJuego_H;

                case "l8":
                    w_EJuego_H.Jugada = w_NombreLoteria + "-" +
                      ii_E9025_11.N05.ToString("00") + "-" +
                      ii_E9025_11.N06.ToString("00") + "-" +
                      ii_E9025_11.N07.ToString("00") + "-" +
                      ii_E9025_11.N08.ToString("00");
                    return w_EJuego_H;

                // cc sends ten numbers, N01 to N10. For example, N09 = 9 and N10 = 10 make the
                // label end in "-09-10".
                case "cc":
                    w_EJuego_H.Jugada = w_NombreLoteria + "-" +
                                       ii_E9025_11.N05.ToString("00") + "-" +
                                       ii_E9025_11.N06.ToString("00") + "-" +
                                       ii_E9025_11.N07.ToString("00") + "-" +
                                       ii_E9025_11.N08.ToString("00") + "-" +
                                       ii_E9025_11.N09.ToString("00") + "-" +
                                       ii_E9025_11.N10.ToString("00");
                    return w_EJuego_H;

                // bi, bc and bm are never reported, the same as any unknown type that falls out of
                // the switch.
                case "bi":
                case "bc":
                case "bm":
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling every quote, so ab'c
        /// becomes ab''c. Null becomes an empty string. Only text values go through it; callers
        /// format numbers and dates directly.
        /// </summary>
        private static string Sql_Txt(string ii_Valor)
        {
            return (ii_Valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Writes two uppercase hex digits per byte, in order: {0x0A, 0xFF} gives "0AFF". An empty
        /// array gives an empty string.
        /// </summary>
        public string BytesToString_H(byte[] buff)
        {
            string sbinary = string.Empty;
            for (int i = 0; i < buff.Length; i++)
                sbinary += buff[i].ToString("X2");
            return sbinary;
        }

        /// <summary>
        /// The key and the text are both encoded as ASCII bytes, and characters outside ASCII
        /// become '?' before hashing. The HMAC-MD5 digest has 16 bytes, so its hex form has 32
        /// characters; Substring(18) keeps the last 14, and the type letter makes 15. Example: with
        /// letter "P", the result is "P" followed by hex characters 18 to 31 of the digest. The
        /// same inputs always give the same number.
        /// </summary>
        public string GeneradorNAUTCalculado_H(string ii_TextoCombinado, string ii_LetraTipoOperacion)
        {
            byte[] byteA = System.Text.Encoding.ASCII.GetBytes(aa_HACIENDA_LOTERIAS_RD_KEY);
            var myhmacmd5 = new HMACMD5(byteA);
            var byteF = System.Text.Encoding.ASCII.GetBytes(ii_TextoCombinado);
            byte[] aa_Generador_Auth_Compute;
            aa_Generador_Auth_Compute = myhmacmd5.ComputeHash(byteF);
            var w_Auth_Orig = BytesToString_H(aa_Generador_Auth_Compute);

            return ii_LetraTipoOperacion + w_Auth_Orig.Substring(18);
        }

        /// <summary>
        /// Reads the mapping from local lottery group to Hacienda group. Both the LGrupo_L_H
        /// command and a select form are passed, and Traduce_Db_lee chooses between them from
        /// ii_MyDB. A row that fails to convert is skipped; any other failure returns the rows
        /// collected so far, possibly none.
        /// </summary>
        public List<NL_Est_HA.E_Grupo_L_H> Lee_Grupo_L_H(string ii_MyDB)
        {
            var w_CL_DB = new CNL_DB();
            var w_LEd = new List<NL_Est_HA.E_Grupo_L_H>();
            var w_Ed = new NL_Est_HA.E_Grupo_L_H();
            var w_rr_Error = "";
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "LGrupo_L_H " + "'" + aa_EVGlobales.Compania + "'";
               var ww_sql_postgres = "select * from LGrupo_L_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                // No rows gives an empty list, which Genara_CierreSorteo reports as a
                // configuration problem.
                if (w_Count <= 0) return w_LEd;


                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_Ed = new NL_Est_HA.E_Grupo_L_H();

                        w_Ed.grupo_9007b = w_tableFill.Rows[w_x]["grupo_9007b"].ToString().Trim();
                        w_Ed.grupo_h_9007b = w_tableFill.Rows[w_x]["grupo_h_9007b"].ToString().Trim();

                        w_LEd.Add(w_Ed);
                    }
                    catch (Exception) { }
                }


                return w_LEd;
            }
            catch (Exception) { }
            return w_LEd;
        }

        /// <summary>
        /// Reads the last recorded draw closing of one group, first row only. Any failure returns
        /// the record filled up to the point of failure.
        /// </summary>
        public NL_Est_HA.E_reg9020a Lee_CS_UltSorteo_HA(string ii_MyDB, string ii_Grupo)
        {
            var w_CL_DB = new CNL_DB();
            var w_reg9020a = new NL_Est_HA.E_reg9020a();
            var w_rr_Error = "";
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));


            try
            {
                var ww_sql_txt = "LCS_UltSorteo_HA " + "'" + aa_EVGlobales.Compania + "','"+Sql_Txt(ii_Grupo)+"'";
                var ww_sql_postgres = "select * from LCS_UltSorteo_HA " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return w_reg9020a;

                int w_x = 0;

                    try
                    {
                        w_reg9020a = new NL_Est_HA.E_reg9020a();

                        // grupo_9020a is set from the argument only when a row exists.
                        // Genara_CierreSorteo treats an empty value as "this group has no earlier
                        // closing".
                        w_reg9020a.grupo_9020a = ii_Grupo;

                        // Direct casts require the columns to come back exactly as int, DateTime
                        // and decimal. A mismatch or a null throws, is swallowed, and leaves the
                        // record filled up to that column.
                        w_reg9020a.sorteo_9020a = (int)w_tableFill.Rows[w_x]["sorteo_9020a"];
                        w_reg9020a.loteria_9020a = w_tableFill.Rows[w_x]["loteria_9020a"].ToString().Trim();
                        w_reg9020a.fecha_9020a = (DateTime)w_tableFill.Rows[w_x]["fecha_9020a"];
                        w_reg9020a.serial_l_9020a = w_tableFill.Rows[w_x]["serial_l_9020a"].ToString().Trim();
                        w_reg9020a.serial_g_9020a = w_tableFill.Rows[w_x]["serial_g_9020a"].ToString().Trim();
                        w_reg9020a.cantidad_9020a = (int)w_tableFill.Rows[w_x]["cantidad_9020a"];
                        w_reg9020a.valor_9020a = (decimal)w_tableFill.Rows[w_x]["valor_9020a"];

                    }
                    catch (Exception) { }
                

                return w_reg9020a;
            }
            catch (Exception) { }
            return w_reg9020a;
        }

        /// <summary>
        /// Returns the last day-closing record, first row only, with count and amount pairs for the
        /// a, n, p, fc, mc, mv, mp and mb categories. With no row the record stays as constructed,
        /// and Genara_CierreDia compares its date with 1900-01-01.
        /// </summary>
        public NL_Est_HA.E_reg9020b Lee_CD_Ult_HA(string ii_MyDB)
        {
            var w_CL_DB = new CNL_DB();
            var w_reg9020b = new NL_Est_HA.E_reg9020b();
            var w_rr_Error = "";
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));


            try
            {
                var ww_sql_txt = "LCD_Ult_HA " + "'" + aa_EVGlobales.Compania + "'";
                var ww_sql_postgres = "select * from LCD_Ult_HA " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return w_reg9020b;

                int w_x = 0;

                try
                {
                    w_reg9020b = new NL_Est_HA.E_reg9020b();

                    w_reg9020b.fecha_9020b = (DateTime)w_tableFill.Rows[w_x]["fecha_9020b"];
                    w_reg9020b.serial_l_9020b = w_tableFill.Rows[w_x]["serial_l_9020b"].ToString().Trim();
                    w_reg9020b.serial_g_9020b = w_tableFill.Rows[w_x]["serial_g_9020b"].ToString().Trim();
                    w_reg9020b.a_cantidad_9020b = (int)w_tableFill.Rows[w_x]["a_cantidad_9020b"];
                    w_reg9020b.a_valor_9020b = (decimal)w_tableFill.Rows[w_x]["a_valor_9020b"];
                    w_reg9020b.n_cantidad_9020b = (int)w_tableFill.Rows[w_x]["n_cantidad_9020b"];
                    w_reg9020b.n_valor_9020b = (decimal)w_tableFill.Rows[w_x]["n_valor_9020b"];
                    w_reg9020b.p_cantidad_9020b = (int)w_tableFill.Rows[w_x]["p_cantidad_9020b"];
                    w_reg9020b.p_valor_9020b = (decimal)w_tableFill.Rows[w_x]["p_valor_9020b"];
                    w_reg9020b.fc_cantidad_9020b = (int)w_tableFill.Rows[w_x]["fc_cantidad_9020b"];
                    w_reg9020b.fc_valor_9020b = (decimal)w_tableFill.Rows[w_x]["fc_valor_9020b"];
                    w_reg9020b.mc_cantidad_9020b = (int)w_tableFill.Rows[w_x]["mc_cantidad_9020b"];
                    w_reg9020b.mc_valor_9020b = (decimal)w_tableFill.Rows[w_x]["mc_valor_9020b"];
                    w_reg9020b.mv_cantidad_9020b = (int)w_tableFill.Rows[w_x]["mv_cantidad_9020b"];
                    w_reg9020b.mv_valor_9020b = (decimal)w_tableFill.Rows[w_x]["mv_valor_9020b"];
                    w_reg9020b.mp_cantidad_9020b = (int)w_tableFill.Rows[w_x]["mp_cantidad_9020b"];
                    w_reg9020b.mp_valor_9020b = (decimal)w_tableFill.Rows[w_x]["mp_valor_9020b"];
                    w_reg9020b.mb_cantidad_9020b = (int)w_tableFill.Rows[w_x]["mb_cantidad_9020b"];
                    w_reg9020b.mb_valor_9020b = (decimal)w_tableFill.Rows[w_x]["mb_valor_9020b"];
                }
                catch (Exception) { }


                return w_reg9020b;
            }
            catch (Exception) { }
            return w_reg9020b;
        }

        /// <summary>
        /// Lists the draws that the LCS_Faltan_H procedure returns for one group between two
        /// moments. Genara_CierreSorteo turns each item into one CierreSorteo request. A row that
        /// fails to convert is skipped.
        /// </summary>
        public List<NL_Est_HA.E_CS_Faltan_H> Lee_CS_Faltan_H(string ii_MyDB, string ii_Grupo,
        DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            var w_CL_DB = new CNL_DB();
            var w_CS_Faltan_H = new NL_Est_HA.E_CS_Faltan_H();
            var w_LCS_Faltan_H = new List<NL_Est_HA.E_CS_Faltan_H>();
            var w_rr_Error = "";
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                // Both limits are sent with their time, formatted yyyy/MM/dd HH:mm:ss. This is why
                // the caller's one-second shift on the start value matters.
                var ww_sql_txt = "LCS_Faltan_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Grupo) + "'," +
                    "'" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "'," +
                    "'" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                var ww_sql_postgres = "select * from LCS_Faltan_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return w_LCS_Faltan_H;


                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_CS_Faltan_H = new NL_Est_HA.E_CS_Faltan_H();

                        w_CS_Faltan_H.sorteo_9021 = (int)w_tableFill.Rows[w_x]["sorteo_9021"];
                        w_CS_Faltan_H.loteria_9021 = w_tableFill.Rows[w_x]["loteria_9021"].ToString().Trim();
                        w_CS_Faltan_H.fecha_9021 = (DateTime)w_tableFill.Rows[w_x]["fecha_9021"];

                        w_LCS_Faltan_H.Add(w_CS_Faltan_H);
                    }
                    catch (Exception) { }
                }


                return w_LCS_Faltan_H;
            }
            catch (Exception) { }
            return w_LCS_Faltan_H;
        }

        /// <summary>
        /// Builds one entry per day from ii_Fecha_Ini up to ii_Fecha_Fin without touching the
        /// database. Start day 8 and end day 9, both at midnight, give two entries; equal values
        /// give one; a start after the end returns an empty list. The comparison includes the time:
        /// start day 8 at 10:00 and end day 9 at 00:00 give only day 8, and that time of day
        /// carries into every entry.
        /// </summary>
        public List<NL_Est_HA.E_CD_Faltan_H> Lee_CD_Faltan_H(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin)
        {
            var w_LCD_Faltan_H = new List<NL_Est_HA.E_CD_Faltan_H>();

            if (ii_Fecha_Ini > ii_Fecha_Fin) return w_LCD_Faltan_H;

            DateTime rr_Fecha_Sam_Plus_1= ii_Fecha_Ini;
            DateTime rr_Fecha_Fin = ii_Fecha_Fin;


            var w_CD_Faltan_H = new NL_Est_HA.E_CD_Faltan_H();

            // A do-while is enough because the guard above ensures at least one day.
            do {
                w_CD_Faltan_H = new NL_Est_HA.E_CD_Faltan_H();
                w_CD_Faltan_H.fecha_9020b = rr_Fecha_Sam_Plus_1;
                w_LCD_Faltan_H.Add(w_CD_Faltan_H);
                rr_Fecha_Sam_Plus_1 = rr_Fecha_Sam_Plus_1.AddDays(1);
            } while (rr_Fecha_Sam_Plus_1<= ii_Fecha_Fin);
            return w_LCD_Faltan_H;
        }

        /// <summary>
        /// Loads the table mapping a Hacienda group plus a local play type to Hacienda's play-type
        /// ID. All three fields are upper-cased so Busca_EN13GN can compare them after upper-casing
        /// its own inputs. Rows with an empty Hacienda play type are dropped.
        /// </summary>
        public List<NL_Est_HA.E_Globales_13GN> Lee_Globales_13GN_odb_pg(string ii_MyDB)
        {
            var rr_ConectionString = "";
            var w_CL_DB = new CNL_DB();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));
            var w_LEGlobales_13GN = new List<NL_Est_HA.E_Globales_13GN>();
            var w_EGlobales_13GN = new NL_Est_HA.E_Globales_13GN();
            try
            {
                var ww_sql_txt = "LGlobales_13GN " + "'" + aa_EVGlobales.Compania + "'";
                var ww_sql_postgres = "select * from LGlobales_13GN " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = new CNL_DB().Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);

                long w_Count = w_tableFill.Rows.Count;

                // With no rows, the list holds one new, unfilled entry instead of being empty.
                // Busca_EN13GN's empty-list test therefore doesn't fire, and the search runs
                // against that entry.
                if (w_Count <= 0)
                {
                    w_LEGlobales_13GN.Add(w_EGlobales_13GN);
                    return w_LEGlobales_13GN;
                }

                for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try{
                                w_EGlobales_13GN = new   NL_Est_HA.E_Globales_13GN();

         
    
                    w_EGlobales_13GN.grupo_h_13GN = w_tableFill.Rows[w_x]["grupo_h_13GN"].ToString().ToUpper().Trim();
                    w_EGlobales_13GN.jugada_qjm_13GN = w_tableFill.Rows[w_x]["jugada_qjm_13GN"].ToString().ToUpper().Trim();
                    w_EGlobales_13GN.jugada_h_13GN = w_tableFill.Rows[w_x]["jugada_h_13GN"].ToString().ToUpper().Trim();


                    if (w_EGlobales_13GN.jugada_h_13GN != "") w_LEGlobales_13GN.Add(w_EGlobales_13GN);
                } catch (Exception) { }
            }


                return w_LEGlobales_13GN;
            }
            catch (Exception) { }
 
            return w_LEGlobales_13GN;
        }

        /// <summary>
        /// Reads the 9013k registration of one ticket through the L9013k procedure. OleDb binds '?'
        /// placeholders by position, so the values must be added as company then serial; the names
        /// passed to AddWithValue play no part in binding. Only the first row is read. No row or
        /// any failure returns the record as built so far.
        /// </summary>
        public NL_Est_HA.E_reg9013k Lee_9013k(string int_Serial)
        {
            var w_reg9013k = new NL_Est_HA.E_reg9013k();
            var w_Sql = "";
            var w_tableFill = new DataTable(new CNL_DB().Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cn = new OleDbConnection((aa_EVGlobales.ConnectionString_01)))
                {
                    try
                    {
                        cn.Open();
                        w_Sql = "exec L9013k ?,?";
                        OleDbCommand command = cn.CreateCommand();
                        command.CommandText = w_Sql;
                        command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                        command.Parameters.AddWithValue("@serial", int_Serial ?? "");
                        OleDbDataAdapter w_adapter = new OleDbDataAdapter();
                        w_adapter.SelectCommand = command;

                        w_adapter.Fill(w_tableFill);
                        long W_Count = w_tableFill.Rows.Count;
                        if (W_Count <= 0) return w_reg9013k;

                        for (int w_Ind = 0; w_Ind < W_Count; w_Ind++)
                        {

                            // serial_9013k comes from the argument, not the row, and is set before
                            // any cast. A cast failure later in the same row therefore still
                            // returns a record with the serial filled in.
                            w_reg9013k.serial_9013k = int_Serial;
                            w_reg9013k.statu_9013k = w_tableFill.Rows[w_Ind]["statu_9013k"].ToString().Trim();
                            w_reg9013k.serial_g_9013k = w_tableFill.Rows[w_Ind]["serial_g_9013k"].ToString().Trim();
                            w_reg9013k.serial_c_9013k = w_tableFill.Rows[w_Ind]["serial_c_9013k"].ToString().Trim();
                            // valor_g_9013k and pago_ISR_g_9013k must be decimal columns. A null
                            // or another type throws here, and the catch ends the read.
                            w_reg9013k.valor_g_9013k = (decimal)w_tableFill.Rows[w_Ind]["valor_g_9013k"];
                            w_reg9013k.serial_anulado_l_9013k = w_tableFill.Rows[w_Ind]["serial_anulado_l_9013k"].ToString().Trim();
                            w_reg9013k.serial_anulado_g_9013k = w_tableFill.Rows[w_Ind]["serial_anulado_g_9013k"].ToString().Trim();
                            w_reg9013k.serial_anulado_c_9013k = w_tableFill.Rows[w_Ind]["serial_anulado_c_9013k"].ToString().Trim();
                            w_reg9013k.serial_pago_l_9013k = w_tableFill.Rows[w_Ind]["serial_pago_l_9013k"].ToString().Trim();
                            w_reg9013k.serial_pago_g_9013k = w_tableFill.Rows[w_Ind]["serial_pago_g_9013k"].ToString().Trim();
                            w_reg9013k.serial_pago_c_9013k = w_tableFill.Rows[w_Ind]["serial_pago_c_9013k"].ToString().Trim();
                            w_reg9013k.pago_ISR_g_9013k    = (decimal)w_tableFill.Rows[w_Ind]["pago_ISR_g_9013k"];


                            return w_reg9013k;
                        }


                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            return w_reg9013k;
        }

        /// <summary>
        /// Reads every 9013k row that L9013k_C returns for the company, for Genera_SerialCalculado
        /// to scan. Unlike Lee_9013k, the serial comes from each row. A row that fails to convert
        /// ends the read, and the rows already collected are returned.
        /// </summary>
        public List<NL_Est_HA.E_reg9013k> Lee_9013k_C()
        {
            var w_Ls_reg9013k = new List<NL_Est_HA.E_reg9013k>();
            var w_reg9013k = new NL_Est_HA.E_reg9013k();
            var w_Sql = "";
            var w_tableFill = new DataTable(new CNL_DB().Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cn = new OleDbConnection((aa_EVGlobales.ConnectionString_01)))
                {
                    try
                    {
                        cn.Open();
                        w_Sql = "exec L9013k_C ?";
                        OleDbCommand command = cn.CreateCommand();
                        command.CommandText = w_Sql;
                        command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                        OleDbDataAdapter w_adapter = new OleDbDataAdapter();
                        w_adapter.SelectCommand = command;

                        w_adapter.Fill(w_tableFill);
                        long W_Count = w_tableFill.Rows.Count;
                        if (W_Count <= 0) return w_Ls_reg9013k;

                        for (int w_Ind = 0; w_Ind < W_Count; w_Ind++)
                        {
                            w_reg9013k = new NL_Est_HA.E_reg9013k();
                            w_reg9013k.serial_9013k = w_tableFill.Rows[w_Ind]["serial_9013k"].ToString().Trim();
                            w_reg9013k.statu_9013k = w_tableFill.Rows[w_Ind]["statu_9013k"].ToString().Trim();
                            w_reg9013k.serial_g_9013k = w_tableFill.Rows[w_Ind]["serial_g_9013k"].ToString().Trim();
                            w_reg9013k.serial_c_9013k = w_tableFill.Rows[w_Ind]["serial_c_9013k"].ToString().Trim();
                            w_reg9013k.valor_g_9013k = (decimal)w_tableFill.Rows[w_Ind]["valor_g_9013k"];
                            w_reg9013k.serial_anulado_l_9013k = w_tableFill.Rows[w_Ind]["serial_anulado_l_9013k"].ToString().Trim();
                            w_reg9013k.serial_anulado_g_9013k = w_tableFill.Rows[w_Ind]["serial_anulado_g_9013k"].ToString().Trim();
                            w_reg9013k.serial_anulado_c_9013k = w_tableFill.Rows[w_Ind]["serial_anulado_c_9013k"].ToString().Trim();

                            w_reg9013k.serial_pago_l_9013k = w_tableFill.Rows[w_Ind]["serial_pago_l_9013k"].ToString().Trim();
                            w_reg9013k.serial_pago_g_9013k = w_tableFill.Rows[w_Ind]["serial_pago_g_9013k"].ToString().Trim();
                            w_reg9013k.serial_pago_c_9013k = w_tableFill.Rows[w_Ind]["serial_pago_c_9013k"].ToString().Trim();
                            w_reg9013k.pago_ISR_g_9013k = (decimal)w_tableFill.Rows[w_Ind]["pago_ISR_g_9013k"];

                          w_Ls_reg9013k.Add(w_reg9013k);
                        }
                        return w_Ls_reg9013k;


                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            return w_Ls_reg9013k;
        }

        /// <summary>
        /// Returns Hacienda's play-type ID for a Hacienda group and a local play type. The first
        /// match wins. The result is "" when the list is null or empty, when nothing matches, or
        /// when either input is null, because the resulting exception is caught.
        /// </summary>
        public string Busca_EN13GN(string ii_Grupo_H, string ii_Jugada_QJM,
            List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN)
        {
            try
            {
                if (ii_LEGlobales_13GN == null) return "";
                if (ii_LEGlobales_13GN.Count <= 0) return "";
                // Inputs are upper-cased and trimmed to match the loaded table. Group "abc" with
                // type "qe" is compared as "ABC" and "QE".
                ii_Grupo_H = ii_Grupo_H.ToString().ToUpper().Trim();
                ii_Jugada_QJM = ii_Jugada_QJM.ToString().ToUpper().Trim();

                foreach (var w_13GN in ii_LEGlobales_13GN)
                {
                    if (w_13GN.grupo_h_13GN == ii_Grupo_H && w_13GN.jugada_qjm_13GN == ii_Jugada_QJM)
                    {
                        return w_13GN.jugada_h_13GN;
                    }
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// For the two special groups held in aa_EVGlobales and an index from 1 to 12, returns the
        /// entry of the Z or M array at that exact index, so entry 0 is never read. Any other group
        /// or index returns the number padded to two digits: 7 gives "07", 15 gives "15". An array
        /// too short for the index throws, and the catch falls back to the padded number.
        /// </summary>
        public string Busca_EAM(string ii_GrupoLot, int ii_index,
    string[] ii_AExtra_Z, string[] ii_AExtra_M)
        {
            try{
           if (ii_index >= 1 && ii_index <= 12)
            {
                if (ii_GrupoLot == aa_EVGlobales.ZodiacoMillonario) return ii_AExtra_Z[ii_index];
                if (ii_GrupoLot == aa_EVGlobales.MascotaMillonaria) return ii_AExtra_M[ii_index];
            }
            } catch (Exception) { }
            return ii_index.ToString("00");
        }

        /// <summary>
        /// Appends one breakdown entry per L9011f_H row for one lottery and draw: the number
        /// formatted by cambia_de_cien_a_cero_S, plus bet count and amount. The list belongs to the
        /// caller and is shared with the other readers in Cierre_Sorteo_H. Returns true whenever
        /// rows came back, even if every row failed to convert.
        /// </summary>
        public bool Lee_CS_9011f_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "L9011f_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
                var ww_sql_postgres = "select * from L9011f_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return false;

                var w_00 = 0;

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                        // A row whose numero_01, Cant or Monto isn't exactly int, int and decimal
                        // is skipped by the inner catch.
                        w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];

                        w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1);
                        w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                        w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];

                        rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                    }
                    catch (Exception) { }
                }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Two-number extra breakdown. The first number goes through cambia_de_cien_a_cero_S; the
        /// second becomes a Busca_EAM result, which is a symbol for the special groups or a padded
        /// number otherwise. The two are joined by "-".
        /// </summary>
        public bool Lee_CS_9011fa_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
            string ii_Grupo, string[] ii_AExtra_Z, string[] ii_AExtra_M,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try{
           var ww_sql_txt = "L9011fa_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
            var ww_sql_postgres = "select * from L9011fa_H " + "'" + aa_EVGlobales.Compania + "')";
            w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
            long w_Count = w_tableFill.Rows.Count;

            if (w_Count <= 0) return false;

            var w_00 = 0;
            var w_01 = 0;

            for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try
                {
                    w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                    w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                    w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];

                    var w_1 = Busca_EAM(ii_Grupo, w_01, ii_AExtra_Z, ii_AExtra_M);

                    w_DesglosesTotales_H.Jugada =  w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1) + "-" + w_1;
                    w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                    rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                }
                catch (Exception) { }
            }

            if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Two-number breakdown from L9011g_H, with both numbers formatted by
        /// cambia_de_cien_a_cero_S and joined by "-".
        /// </summary>
        public bool Lee_CS_9011g_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "L9011g_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
                var ww_sql_postgres = "select * from L9011g_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return false;

                var w_00 = 0;
                var w_01 = 0;

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                        w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                        w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];

                        w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1)+"-"+ w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_01, 1);
                        w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                        w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                        rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                    }
                    catch (Exception) { }
                }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Three-number breakdown from L9011h_H. Each number is formatted by
        /// cambia_de_cien_a_cero_S.
        /// </summary>
        public bool Lee_CS_9011h_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
                 ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "L9011h_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
                var ww_sql_postgres = "select * from L9011h_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return false;

                var w_00 = 0;
                var w_01 = 0;
                var w_02 = 0;

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try {
                    w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                    w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                    w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];
                    w_02 = (int)w_tableFill.Rows[w_x]["numero_03"];

                    w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_01, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_02, 1);
                    w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                    rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                    }
                    catch (Exception) { }
                }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Four-part breakdown from L9011ha_H: three formatted numbers, with the fourth replaced by
        /// its Busca_EAM result.
        /// </summary>
        public bool Lee_CS_9011ha_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
            string ii_Grupo, string[] ii_AExtra_Z, string[] ii_AExtra_M,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try{
           var ww_sql_txt = "L9011ha_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
            var ww_sql_postgres = "select * from L9011ha_H " + "'" + aa_EVGlobales.Compania + "')";
            w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
            long w_Count = w_tableFill.Rows.Count;

            if (w_Count <= 0) return false;

            var w_00 = 0;
            var w_01 = 0;
            var w_02 = 0;
            var w_03 = 0;

            for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try
                {
                    w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                    w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                    w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];
                    w_02 = (int)w_tableFill.Rows[w_x]["numero_03"];
                    w_03 = (int)w_tableFill.Rows[w_x]["numero_04"];

                    var w_4 = Busca_EAM(ii_Grupo, w_03, ii_AExtra_Z, ii_AExtra_M);

                    w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_01, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_02, 1) + "-" + w_4;
                    w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                    rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                }
                catch (Exception) { }
            }

            if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Three-part breakdown from L9011ga_H: two formatted numbers, with the third replaced by
        /// its Busca_EAM result.
        /// </summary>
        public bool Lee_CS_9011ga_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
                    string ii_Grupo, string[] ii_AExtra_Z, string[] ii_AExtra_M,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "L9011ga_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
                var ww_sql_postgres = "select * from L9011ga_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return false;

                var w_00 = 0;
                var w_01 = 0;
                var w_02 = 0;

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                        w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                        w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];
                        w_02 = (int)w_tableFill.Rows[w_x]["numero_03"];

                        var w_3 = Busca_EAM(ii_Grupo, w_02, ii_AExtra_Z, ii_AExtra_M);

                        w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_01, 1) + "-" + w_3;
                        w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                        w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                        rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                    }
                    catch (Exception) { }
                }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same layout as the previous reader, but the rows come from L9011ka_H.
        /// </summary>
        public bool Lee_CS_9011ka_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
            string ii_Grupo, string[] ii_AExtra_Z, string[] ii_AExtra_M,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "L9011ka_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
                var ww_sql_postgres = "select * from L9011ka_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return false;

                var w_00 = 0;
                var w_01 = 0;
                var w_02 = 0;

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                        w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                        w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];
                        w_02 = (int)w_tableFill.Rows[w_x]["numero_03"];

                        var w_3 = Busca_EAM(ii_Grupo, w_02, ii_AExtra_Z, ii_AExtra_M);

                        w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_01, 1) + "-" + w_3;
                        w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                        w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                        rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                    }
                    catch (Exception) { }
                }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same four-part layout as the L9011ha_H reader, but the rows come from L9011ma_H.
        /// </summary>
        public bool Lee_CS_9011ma_H(string ii_MyDB, string ii_loteria, int ii_n_sorteo,
            string ii_Grupo, string[] ii_AExtra_Z, string[] ii_AExtra_M,
              ref List<NL_Est_HA.E_DesglosesTotales_H> rr_LDesglosesTotales_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            var w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try
            {
                var ww_sql_txt = "L9011ma_H " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_loteria) + "'," + ii_n_sorteo.ToString();
                var ww_sql_postgres = "select * from L9011ma_H " + "'" + aa_EVGlobales.Compania + "')";
                w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
                long w_Count = w_tableFill.Rows.Count;

                if (w_Count <= 0) return false;

                var w_00 = 0;
                var w_01 = 0;
                var w_02 = 0;
                var w_03 = 0;

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    try
                    {
                        w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();

                        w_00 = (int)w_tableFill.Rows[w_x]["numero_01"];
                        w_01 = (int)w_tableFill.Rows[w_x]["numero_02"];
                        w_02 = (int)w_tableFill.Rows[w_x]["numero_03"];
                        w_03 = (int)w_tableFill.Rows[w_x]["numero_04"];

                        var w_4 = Busca_EAM(ii_Grupo, w_03, ii_AExtra_Z, ii_AExtra_M);

                        w_DesglosesTotales_H.Jugada = w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_00, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_01, 1) + "-" + w_Lib_BELRELOR.cambia_de_cien_a_cero_S(w_02, 1) + "-" + w_4;
                        w_DesglosesTotales_H.CantidadApuestas = (int)w_tableFill.Rows[w_x]["Cant"];
                        w_DesglosesTotales_H.Monto = (decimal)w_tableFill.Rows[w_x]["Monto"];


                        rr_LDesglosesTotales_H.Add(w_DesglosesTotales_H);

                    }
                    catch (Exception) { }
                }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Reads Apuesta totals for the whole day of ii_Fecha and appends one 'Apuesta' entry per
        /// row to the shared list. rr_cantidad and rr_valor are zeroed first and then overwritten
        /// by each row, so they end with the last row's figures, or with zero when nothing comes
        /// back.
        /// </summary>
        public bool Lee_CD_Apuesta_H(  string ii_MyDB, DateTime ii_Fecha,
           ref List<NL_Est_HA.E_DesgloseTotalesCierreDia_H> rr_LDesgloseTotalesCierreDia_H,
           ref int rr_cantidad, ref Decimal rr_valor)
        {
            var w_CL_DB = new CNL_DB();
            rr_cantidad = 0;
            rr_valor = 0;
            var w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try{
           // Only the date of ii_Fecha is used. The range runs from that day at midnight to
           // 23:59:59 of the same day, whatever time ii_Fecha carries.
           var ww_sql_txt = "LCD_Apuesta_H " + "'" + aa_EVGlobales.Compania + "','" + ii_Fecha.ToString("yyyy-MM-dd") + "','" + ii_Fecha.ToString("yyyy-MM-dd") + " 23:59:59'";
            var ww_sql_postgres = "select * from LCD_Apuesta_H " + "'" + aa_EVGlobales.Compania + "')";
            w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
            long w_Count = w_tableFill.Rows.Count;

            if (w_Count <= 0) return false;

            for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try
                {
                    w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();

                    w_DesgloseTotalesCierreDia_H.Tipo = "Apuesta"; 
                    w_DesgloseTotalesCierreDia_H.CantidadOperaciones = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesgloseTotalesCierreDia_H.MontoOperaciones = (decimal)w_tableFill.Rows[w_x]["Monto"];


                        rr_cantidad = w_DesgloseTotalesCierreDia_H.CantidadOperaciones;
                        rr_valor = w_DesgloseTotalesCierreDia_H.MontoOperaciones;

                    rr_LDesgloseTotalesCierreDia_H.Add(w_DesgloseTotalesCierreDia_H);

                }
                catch (Exception) { }
            }

            if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same pattern as the Apuesta reader, for 'Anulacion' totals of the day from
        /// LCD_Anulacion_H. The ref values also end with the last row's figures.
        /// </summary>
        public bool Lee_CD_Anulacion_H(string ii_MyDB, DateTime ii_Fecha,
           ref List<NL_Est_HA.E_DesgloseTotalesCierreDia_H> rr_LDesgloseTotalesCierreDia_H,
           ref int rr_cantidad, ref Decimal rr_valor)
        {
            var w_CL_DB = new CNL_DB();
            rr_cantidad = 0;
            rr_valor = 0;
            var w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try{
           var ww_sql_txt = "LCD_Anulacion_H " + "'" + aa_EVGlobales.Compania + "','" + ii_Fecha.ToString("yyyy-MM-dd") + "','" + ii_Fecha.ToString("yyyy-MM-dd") + " 23:59:59'";
            var ww_sql_postgres = "select * from LCD_Anulacion_H " + "'" + aa_EVGlobales.Compania + "')";
            w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
            long w_Count = w_tableFill.Rows.Count;

            if (w_Count <= 0) return false;

            for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try
                {
                    w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();

                    w_DesgloseTotalesCierreDia_H.Tipo = "Anulacion";
                    w_DesgloseTotalesCierreDia_H.CantidadOperaciones = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesgloseTotalesCierreDia_H.MontoOperaciones = (decimal)w_tableFill.Rows[w_x]["Monto"];

                    rr_cantidad = w_DesgloseTotalesCierreDia_H.CantidadOperaciones;
                    rr_valor = w_DesgloseTotalesCierreDia_H.MontoOperaciones;

                    rr_LDesgloseTotalesCierreDia_H.Add(w_DesgloseTotalesCierreDia_H);

                }
                catch (Exception) { }
            }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same pattern, for 'PagoGanador' totals of the day from LCD_Pago_H.
        /// </summary>
        public bool Lee_CD_Pago_H(string ii_MyDB, DateTime ii_Fecha,
   ref List<NL_Est_HA.E_DesgloseTotalesCierreDia_H> rr_LDesgloseTotalesCierreDia_H,
   ref int rr_cantidad, ref Decimal rr_valor)
        {
            var w_CL_DB = new CNL_DB();
            rr_cantidad = 0;
            rr_valor = 0;
            var w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try{
           var ww_sql_txt = "LCD_Pago_H " + "'" + aa_EVGlobales.Compania + "','" + ii_Fecha.ToString("yyyy-MM-dd") + "','" + ii_Fecha.ToString("yyyy-MM-dd") + " 23:59:59'";
            var ww_sql_postgres = "select * from LCD_Pago_H " + "'" + aa_EVGlobales.Compania + "')";
            w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
            long w_Count = w_tableFill.Rows.Count;

            if (w_Count <= 0) return false;

            for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try
                {
                    w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();

                    w_DesgloseTotalesCierreDia_H.Tipo = "PagoGanador";
                    w_DesgloseTotalesCierreDia_H.CantidadOperaciones = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesgloseTotalesCierreDia_H.MontoOperaciones = (decimal)w_tableFill.Rows[w_x]["Monto"];

                    rr_cantidad = w_DesgloseTotalesCierreDia_H.CantidadOperaciones;
                    rr_valor = w_DesgloseTotalesCierreDia_H.MontoOperaciones;

                    rr_LDesgloseTotalesCierreDia_H.Add(w_DesgloseTotalesCierreDia_H);

                }
                catch (Exception) { }
            }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same pattern, for 'CierreSorteo' totals of the day from LCD_CierreSorteo_H.
        /// </summary>
        public bool Lee_CD_CierreSorteo_H(string ii_MyDB, DateTime ii_Fecha,
   ref List<NL_Est_HA.E_DesgloseTotalesCierreDia_H> rr_LDesgloseTotalesCierreDia_H,
   ref int rr_cantidad, ref Decimal rr_valor)
        {
            var w_CL_DB = new CNL_DB();
            rr_cantidad = 0;
            rr_valor = 0;
            var w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));

            try{
           var ww_sql_txt = "LCD_CierreSorteo_H " + "'" + aa_EVGlobales.Compania + "','" + ii_Fecha.ToString("yyyy-MM-dd") + "','" + ii_Fecha.ToString("yyyy-MM-dd") + " 23:59:59'";
            var ww_sql_postgres = "select * from LCD_CierreSorteo_H  " + "'" + aa_EVGlobales.Compania + "')";
            w_tableFill = w_CL_DB.Traduce_Db_lee(ii_MyDB, ww_sql_txt, ww_sql_postgres);
            long w_Count = w_tableFill.Rows.Count;

            if (w_Count <= 0) return false;

            for (int w_x = 0; w_x < w_Count; w_x++)
            {
                try
                {
                    w_DesgloseTotalesCierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();

                    w_DesgloseTotalesCierreDia_H.Tipo = "CierreSorteo";
                    w_DesgloseTotalesCierreDia_H.CantidadOperaciones = (int)w_tableFill.Rows[w_x]["Cant"];
                    w_DesgloseTotalesCierreDia_H.MontoOperaciones = (decimal)w_tableFill.Rows[w_x]["Monto"];

                    rr_cantidad = w_DesgloseTotalesCierreDia_H.CantidadOperaciones;
                    rr_valor = w_DesgloseTotalesCierreDia_H.MontoOperaciones;

                    rr_LDesgloseTotalesCierreDia_H.Add(w_DesgloseTotalesCierreDia_H);

                }
                catch (Exception) { }
            }

                if (w_Count > 0) return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Checks that Hacienda answers. Returns "" and the server's Autentificacion on code 100.
        /// Other codes return the code and message text. "LL" returns a fixed message, and "EE"
        /// returns the error itself with rr_If_Error set. Every batch job in this class calls it
        /// first and stops on any non-empty result.
        /// </summary>
        public string LPing_H(    DateTime ii_Fecha_Server,
            string ii_Serial_Ping,
            ty_EGlobales_01GN ii_EGlobales_01GN_H,
            ref string rr_NumeroAutentificacion,
            ref bool rr_If_Error)
        {
            CNL_DB w_CL_DB = new CNL_DB();
            rr_NumeroAutentificacion = "";
            rr_If_Error = false;

            NL_Est_HA.E_Ping_H w_Ping_H = new NL_Est_HA.E_Ping_H();
            w_Ping_H.TipoOperacion             ="Ping";
            w_Ping_H.EstablecimientoID         = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            w_Ping_H.CodigoOperacion           =ii_Serial_Ping;
            w_Ping_H.FechaHoraSolicitud        =ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");

            try
            {
                var rjson = "";
                var w_conv = Newtonsoft.Json.JsonConvert.SerializeObject(w_Ping_H);

                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_Ping_H.TipoOperacion, w_conv, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK= true;
                        break;
                    }
                }

    // The response is parsed before the error prefix is checked. Any exception from parsing goes
    // to the catch and is returned as a cleaned message.
    var w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_Ping_H>(rjson);

               w_rr_Error = w_rr_Error.ToString().Trim();
                if (w_rr_Error.Length >= 2)
                {
                    if (w_rr_Error.Substring(0, 2) == "LL") return "No Pudo Comunicarse Con Hacienda";
                    else
                        if (w_rr_Error.Substring(0, 2) == "EE")
                    {
                        rr_If_Error = true;
                        return w_rr_Error;
                    }
                }

                var w_4 = "";
                // Only code 100 counts as a good ping. The authentication number is read from
                // Autentificacion here, not from NumeroAutentificacion as in the other responses.
                if (w_Respuesta.CodigoRespuesta == "100")
                {  
                    rr_NumeroAutentificacion = w_Respuesta.Autentificacion;
                    return "";
                }
                return w_Respuesta.CodigoRespuesta + " " + w_Respuesta.MensajeRespuesta;
            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
        }

        /// <summary>
        /// Sends the closing of one lottery draw. Each play type with a 13GN mapping for the
        /// Hacienda group adds its breakdown rows from the matching Lee_CS_9011*_H reader, and the
        /// request carries the summed bet count and amount. Codes 100, 5013, 902 and 905 are stored
        /// through I9020a. The method returns "" in every case except connection errors and
        /// exceptions.
        /// </summary>
        public string Cierre_Sorteo_H(string ii_MyDB,
              DateTime ii_Fecha_Server,
              string ii_Serial_CierreSorteo,
              ty_EGlobales_01GN ii_EGlobales_01GN_H,
              List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN,
              NL_Est_HA.E_Grupo_L_H ii_EGrupo_L_H,
              NL_Est_HA.E_CS_Faltan_H ii_ECS_Faltan_H,
                ref string rr_NumeroAutentificacion,
                ref bool rr_I9020a,
              ref bool rr_If_Error)
        {
            CNL_DB w_CL_DB = new CNL_DB();
            // The Z and M symbol arrays from CNL_DB are handed to the extra-play readers, which
            // pass them on to Busca_EAM.
            var w_SerieZ = w_CL_DB.aa_AExtra_Z;
            var w_SerieM = w_CL_DB.aa_AExtra_M;

            rr_NumeroAutentificacion = "";
            rr_If_Error = false;
            rr_I9020a = false;
            var w_return = "";
            var w_ToString = "Error: No Definido En El MSG De Hacienda";

            NL_Est_HA.E_CierreSorteo_H w_CierreSorteo_H = new NL_Est_HA.E_CierreSorteo_H();
            w_CierreSorteo_H.TipoOperacion = "CierreSorteo";
            w_CierreSorteo_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            w_CierreSorteo_H.CodigoOperacion = ii_Serial_CierreSorteo;
            // DiaOperacion and FechaCierre are both the draw's date. Only FechaHoraSolicitud uses
            // the server clock.
            w_CierreSorteo_H.DiaOperacion = ii_ECS_Faltan_H.fecha_9021.ToString("yyyy-MM-dd");
            w_CierreSorteo_H.FechaHoraSolicitud = ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");
            w_CierreSorteo_H.IdentificadorJuegoDeAzar = ii_EGrupo_L_H.grupo_h_9007b;
            w_CierreSorteo_H.FechaCierre = ii_ECS_Faltan_H.fecha_9021.ToString("yyyy-MM-dd");


            var w_LDesglosesTotales_H = new List<NL_Est_HA.E_DesglosesTotales_H>();
            NL_Est_HA.E_DesglosesTotales_H w_DesglosesTotales_H = new NL_Est_HA.E_DesglosesTotales_H();
            var w_JugadaH = "";


            var w_LDesglosesTotales_H_Total = new List<NL_Est_HA.E_DesglosesTotales_H>();

            // Each lookup uses an upper-case local type. A type missing from 13GN contributes no
            // rows. The order of these calls sets the order of entries in DesglosesTotales.
            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "Q", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011f_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "P", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011g_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "T", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011h_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "QE", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011fa_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ii_EGrupo_L_H.grupo_9007b, w_SerieZ, w_SerieM, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "PE", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011ga_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ii_EGrupo_L_H.grupo_9007b, w_SerieZ, w_SerieM, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "PDE", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011ka_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ii_EGrupo_L_H.grupo_9007b, w_SerieZ, w_SerieM, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "TE", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011ha_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ii_EGrupo_L_H.grupo_9007b, w_SerieZ, w_SerieM, ref w_LDesglosesTotales_H_Total);

            w_JugadaH = Busca_EN13GN(ii_EGrupo_L_H.grupo_h_9007b, "TDE", ii_LEGlobales_13GN);
            if (w_JugadaH != "") Lee_CS_9011ma_H(ii_MyDB, ii_ECS_Faltan_H.loteria_9021, ii_ECS_Faltan_H.sorteo_9021, ii_EGrupo_L_H.grupo_9007b, w_SerieZ, w_SerieM, ref w_LDesglosesTotales_H_Total);

            int w_rr_cantidad = 0;
            decimal w_rr_valor = 0;

            // Example: rows (3 bets, 150) and (2 bets, 40) give CantidadTotalOperacionesExitosas 5
            // and MontoTotalApuestas 190. With no mapped type or no rows, both are 0 and the
            // closing is still sent.
            foreach (var w_L in w_LDesglosesTotales_H_Total)
            {
                w_rr_cantidad = w_rr_cantidad + w_L.CantidadApuestas;
                w_rr_valor = w_rr_valor + w_L.Monto;
            }

            w_CierreSorteo_H.CantidadTotalOperacionesExitosas = w_rr_cantidad;
            w_CierreSorteo_H.MontoTotalApuestas = w_rr_valor;
            w_CierreSorteo_H.DesglosesTotales = w_LDesglosesTotales_H_Total;

            try
            {
                var rjson = "";
                var Newtonsoft_JsonConvert_SerializeObject_w_Anulacion = Newtonsoft.Json.JsonConvert.SerializeObject(w_CierreSorteo_H);

                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                // Same retry loop as the other sends. No offline number exists for closings, so
                // only "LL" and "EE" are acted on below.
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_CierreSorteo_H.TipoOperacion,
                        Newtonsoft_JsonConvert_SerializeObject_w_Anulacion, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                var w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_CierreSorteo_H>(rjson);


                w_rr_Error = w_rr_Error.ToString().Trim();
                if (w_rr_Error.Length >= 2)
                {
                    if (w_rr_Error.Substring(0, 2) == "LL")
                    {
                        return "No Pudo Comunicarse Con Hacienda";
                    }
                    else
                        if (w_rr_Error.Substring(0, 2) == "EE")
                    {
                        rr_If_Error = true;
                        return w_rr_Error;
                    }
                }

                var w_Mensaje_En_Cero = "";
                // Other codes store nothing and still return "", so callers learn only about
                // connection errors and exceptions.
                if (w_Respuesta.CodigoRespuesta == "100" || w_Respuesta.CodigoRespuesta == "5013" || w_Respuesta.CodigoRespuesta == "902" || w_Respuesta.CodigoRespuesta == "905")
                {
                    rr_NumeroAutentificacion = w_Respuesta.NumeroAutentificacion;
                    // I9020a receives the local group, draw, lottery, draw date with time, closing
                    // serial, number and the two totals. Text values go through Sql_Txt.
                    w_Mensaje_En_Cero = " I9020a " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_EGrupo_L_H.grupo_9007b) +
                        "'," + ii_ECS_Faltan_H.sorteo_9021.ToString() +
                        ",'" + Sql_Txt(ii_ECS_Faltan_H.loteria_9021) + "','" + ii_ECS_Faltan_H.fecha_9021.ToString("yyyy/MM/dd HH:mm:ss") +
                        "','" + Sql_Txt(ii_Serial_CierreSorteo) +
                        "','" + Sql_Txt(rr_NumeroAutentificacion) + "'," +
                        w_CierreSorteo_H.CantidadTotalOperacionesExitosas.ToString() + "," +
                        w_CierreSorteo_H.MontoTotalApuestas.ToString();
                    w_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);
                }


                return "";
            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
        }

        /// <summary>
        /// Sends the closing of one day. Four readers supply the day's Apuesta, Anulacion,
        /// PagoGanador and CierreSorteo totals. Codes 100, 5013, 903 and 904 are stored through
        /// I9020b together with the per-category figures. The method returns "" except on
        /// connection errors and exceptions.
        /// </summary>
        public string Cierre_Dia_H(string ii_MyDB,
                  DateTime ii_Fecha_Server,
                  string ii_Serial_CierreDia,
                  ty_EGlobales_01GN ii_EGlobales_01GN_H,
                  NL_Est_HA.E_CD_Faltan_H ii_ECD_Faltan_H,
                    ref string rr_NumeroAutentificacion,
                    ref bool rr_I9020b,
                  ref bool rr_If_Error)
        {
            CNL_DB w_CL_DB = new CNL_DB();

            rr_NumeroAutentificacion = "";
            rr_If_Error = false;
            rr_I9020b = false;
            var w_return = "";
            var w_ToString = "Error: No Definido En El MSG De Hacienda";

            NL_Est_HA.E_CierreDia_H w_CierreDia_H = new NL_Est_HA.E_CierreDia_H();
            w_CierreDia_H.TipoOperacion = "CierreDia";
            w_CierreDia_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            w_CierreDia_H.CodigoOperacion = ii_Serial_CierreDia;
            w_CierreDia_H.DiaOperacion = ii_ECD_Faltan_H.fecha_9020b.ToString("yyyy-MM-dd");
            w_CierreDia_H.FechaHoraSolicitud = ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");
            w_CierreDia_H.DiaDeCierre = ii_ECD_Faltan_H.fecha_9020b.ToString("yyyy-MM-dd");
            w_CierreDia_H.CantidadTotalOperacionesExitosas = 0;
            w_CierreDia_H.MontoTotalOperaciones = 0;


            var w_LDesgloseTotalesCierreDia_H = new List<NL_Est_HA.E_DesgloseTotalesCierreDia_H>();
            NL_Est_HA.E_DesgloseTotalesCierreDia_H w_GNHacienda__R_CierreDia_H = new NL_Est_HA.E_DesgloseTotalesCierreDia_H();

            var w_LDesgloseTotalesCierreDia_H_Total = new List<NL_Est_HA.E_DesgloseTotalesCierreDia_H>();

            var w_9020b = new NL_Est_HA.E_reg9020b();

            // Each reader writes its count and amount straight into the matching fields of w_9020b
            // by reference, and appends its entries to the shared list. That record then supplies
            // the I9020b columns below.
            Lee_CD_Apuesta_H(ii_MyDB, ii_ECD_Faltan_H.fecha_9020b, ref w_LDesgloseTotalesCierreDia_H_Total, ref w_9020b.a_cantidad_9020b, ref w_9020b.a_valor_9020b);
            Lee_CD_Anulacion_H(ii_MyDB, ii_ECD_Faltan_H.fecha_9020b, ref w_LDesgloseTotalesCierreDia_H_Total, ref w_9020b.n_cantidad_9020b, ref w_9020b.n_valor_9020b);
            Lee_CD_Pago_H(ii_MyDB, ii_ECD_Faltan_H.fecha_9020b, ref w_LDesgloseTotalesCierreDia_H_Total, ref w_9020b.p_cantidad_9020b, ref w_9020b.p_valor_9020b);
            Lee_CD_CierreSorteo_H(ii_MyDB, ii_ECD_Faltan_H.fecha_9020b, ref w_LDesgloseTotalesCierreDia_H_Total, ref w_9020b.fc_cantidad_9020b, ref w_9020b.fc_valor_9020b);




            int w_rr_cantidad = 0;
            decimal w_rr_valor = 0;

            // Example: Apuesta (10, 500), Anulacion (1, 20) and PagoGanador (2, 300) sum to 13
            // operations and 820. The amounts are simply added, whatever the category.
            foreach (var w_L in w_LDesgloseTotalesCierreDia_H_Total)
            {
                w_rr_cantidad = w_rr_cantidad + w_L.CantidadOperaciones;
                w_rr_valor = w_rr_valor + w_L.MontoOperaciones;
            }

            w_CierreDia_H.CantidadTotalOperacionesExitosas = w_rr_cantidad;
            w_CierreDia_H.MontoTotalOperaciones = w_rr_valor;
            w_CierreDia_H.DesgloseTotalesCierreDia = w_LDesgloseTotalesCierreDia_H_Total;

            try
            {
                var rjson = "";
                var Newtonsoft_JsonConvert_SerializeObject_w_Anulacion = Newtonsoft.Json.JsonConvert.SerializeObject(w_CierreDia_H);

                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_CierreDia_H.TipoOperacion, Newtonsoft_JsonConvert_SerializeObject_w_Anulacion, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                // The answer is parsed with the draw-closing response type. Only CodigoRespuesta
                // and NumeroAutentificacion are read from it.
                var w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_CierreSorteo_H>(rjson);


                w_rr_Error = w_rr_Error.ToString().Trim();
                if (w_rr_Error.Length >= 2)
                {
                    if (w_rr_Error.Substring(0, 2) == "LL")
                    {
                        return "No Pudo Comunicarse Con Hacienda";
                    }
                    else
                        if (w_rr_Error.Substring(0, 2) == "EE")
                    {
                        rr_If_Error = true;
                        return w_rr_Error;
                    }
                }

                var w_Mensaje_En_Cero = "";
                // The accepted codes differ from the draw closing: 903 and 904 here, instead of
                // 902 and 905.
                if (w_Respuesta.CodigoRespuesta == "100" || w_Respuesta.CodigoRespuesta == "5013" || w_Respuesta.CodigoRespuesta == "903" || w_Respuesta.CodigoRespuesta == "904")
                {
                    rr_NumeroAutentificacion = w_Respuesta.NumeroAutentificacion;
                    var w_Serial_CierreDia_Txt = Sql_Txt(ii_Serial_CierreDia);
                    // The mc, mv, mp and mb pairs are not filled by any reader here, so they are
                    // sent as a new E_reg9020b holds them.
                    w_Mensaje_En_Cero = " I9020b " + "'" + aa_EVGlobales.Compania + "','" + 
                                             ii_ECD_Faltan_H.fecha_9020b.ToString("yyyy/MM/dd HH:mm:ss") +
                        "','" + w_Serial_CierreDia_Txt +
                       "','" + Sql_Txt(rr_NumeroAutentificacion) + "'," +
                       w_9020b.a_cantidad_9020b.ToString() + "," +
                       w_9020b.a_valor_9020b.ToString() + "," +
                       w_9020b.n_cantidad_9020b.ToString() + "," +
                       w_9020b.n_valor_9020b.ToString() + "," +
                       w_9020b.p_cantidad_9020b.ToString() + "," +
                       w_9020b.p_valor_9020b.ToString() + "," +
                       w_9020b.fc_cantidad_9020b.ToString() + "," +
                       w_9020b.fc_valor_9020b.ToString() + "," +
                       w_9020b.mc_cantidad_9020b.ToString() + "," +
                       w_9020b.mc_valor_9020b.ToString() + "," +
                       w_9020b.mv_cantidad_9020b.ToString() + "," +
                       w_9020b.mv_valor_9020b.ToString() + "," +
                       w_9020b.mp_cantidad_9020b.ToString() + "," +
                       w_9020b.mp_valor_9020b.ToString() + "," +
                       w_9020b.mb_cantidad_9020b.ToString() + "," +
                       w_9020b.mb_valor_9020b.ToString();
                    w_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);
                }


                return "";
            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
        }

        /// <summary>
        /// Builds the Hacienda play list of one ticket from its detail rows. With
        /// if_v_conf_hacienda_00GN set, an unmapped play type stops the whole ticket with a message
        /// naming the game; otherwise the row is just left out. Returns "" when the list is
        /// complete, or when Hacienda is switched off or the lottery has no Hacienda group, in
        /// which case the list stays empty.
        /// </summary>
        public string Lee_ticket_Detalle_H(string ii_Estacion,
            string ii_Secuencia,
            string ii_Documento,
            string ii_reg,
        ty_EGlobales_00GN ii_EGlobales_00GN,
        List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN,
        ty_ELoteria ii_ELoteria,
        string[] ii_AExtra_Z, string[] ii_AExtra_M, 
        ref List<NL_Est_HA.E_Juego_H> rr_LEJuego_H)
        {
            var w_CL_DB = new CNL_DB();
            var w_Lib_BELRELOR = new Lib_BELRELOR();
            // The list is replaced at the start, so nothing from a previous call survives. An
            // early return leaves it holding only the entries built before that point.
            rr_LEJuego_H = new List<NL_Est_HA.E_Juego_H>();
            string w_Sql = "";
            var w_tableFill = new DataTable(w_CL_DB.Lee_DTName("DT01"));
            var rr_conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01);

            // The procedure name and the column names depend on ii_reg. With ii_reg "9025", the
            // call is "exec L9025_D ?,?,?,?" and the columns are numero_01_9025d through
            // numero_25_9025d and valor_9025d.
            w_Sql = "exec L" + ii_reg + "_D ?,?,?,?";

            try
            {
                rr_conn.Open();
                OleDbCommand command = rr_conn.CreateCommand();
                command.CommandText = w_Sql;
                command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                command.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                command.Parameters.AddWithValue("@secuencia", ii_Secuencia ?? "");
                command.Parameters.AddWithValue("@documento", ii_Documento ?? "");
                OleDbDataAdapter adapter = new OleDbDataAdapter();
                adapter.SelectCommand = command;

                adapter.Fill(w_tableFill);
                long w_Count = w_tableFill.Rows.Count;
                // An empty detail is an error. The Hacienda switches are checked only after rows
                // are found.
                if (w_Count <= 0) return "No Tiene Detalle Este Ticket";

                var w_r = new NL_Est_HA.E_Juego_H();
                var w_TG = "";
                var w_TGPL = "";

                if (!ii_EGlobales_00GN.if_conecta_hacienda_00GN) return "";
                if (ii_ELoteria.grupo_h_9007b == "") return "";

                var w_Jugada_Hacienda = "";

                for (int w_x = 0; w_x < w_Count; w_x++)
                {
                    w_r = new NL_Est_HA.E_Juego_H();

                    w_TG = w_tableFill.Rows[w_x]["TG"].ToString().ToLower().Trim();

                    var r_grupo_9007 = w_tableFill.Rows[w_x]["grupo_9007"].ToString().ToUpper().Trim();
                    var r_orden_9003b = (int)w_tableFill.Rows[w_x]["orden_9007b"];

                    // The first three numbers go through text and decimal.Parse and are then
                    // truncated to int. The other twenty-two are cast directly. A column of
                    // another type makes the cast throw, and the method returns that exception's
                    // message.
                    var rr_00 = decimal.Parse(w_tableFill.Rows[w_x]["numero_01_" + ii_reg + "d"].ToString());
                    var rr_01 = decimal.Parse(w_tableFill.Rows[w_x]["numero_02_" + ii_reg + "d"].ToString());
                    var rr_02 = decimal.Parse(w_tableFill.Rows[w_x]["numero_03_" + ii_reg + "d"].ToString());

                    var w_00 = (int)rr_00;
                    var w_01 = (int)rr_01;
                    var w_02 = (int)rr_02;
                    var w_03 = (int)w_tableFill.Rows[w_x]["numero_04_" + ii_reg + "d"];

                    var w_04 = (int)w_tableFill.Rows[w_x]["numero_05_" + ii_reg + "d"];
                    var w_05 = (int)w_tableFill.Rows[w_x]["numero_06_" + ii_reg + "d"];
                    var w_06 = (int)w_tableFill.Rows[w_x]["numero_07_" + ii_reg + "d"];
                    var w_07 = (int)w_tableFill.Rows[w_x]["numero_08_" + ii_reg + "d"];

                    var w_08 = (int)w_tableFill.Rows[w_x]["numero_09_" + ii_reg + "d"];
                    var w_09 = (int)w_tableFill.Rows[w_x]["numero_10_" + ii_reg + "d"];
                    var w_10 = (int)w_tableFill.Rows[w_x]["numero_11_" + ii_reg + "d"];
                    var w_11 = (int)w_tableFill.Rows[w_x]["numero_12_" + ii_reg + "d"];

                    var w_12 = (int)w_tableFill.Rows[w_x]["numero_13_" + ii_reg + "d"];
                    var w_13 = (int)w_tableFill.Rows[w_x]["numero_14_" + ii_reg + "d"];
                    var w_14 = (int)w_tableFill.Rows[w_x]["numero_15_" + ii_reg + "d"];
                    var w_15 = (int)w_tableFill.Rows[w_x]["numero_16_" + ii_reg + "d"];

                    var w_16 = (int)w_tableFill.Rows[w_x]["numero_17_" + ii_reg + "d"];
                    var w_17 = (int)w_tableFill.Rows[w_x]["numero_18_" + ii_reg + "d"];
                    var w_18 = (int)w_tableFill.Rows[w_x]["numero_19_" + ii_reg + "d"];
                    var w_19 = (int)w_tableFill.Rows[w_x]["numero_20_" + ii_reg + "d"];

                    var w_20 = (int)w_tableFill.Rows[w_x]["numero_21_" + ii_reg + "d"];
                    var w_21 = (int)w_tableFill.Rows[w_x]["numero_22_" + ii_reg + "d"];
                    var w_22 = (int)w_tableFill.Rows[w_x]["numero_23_" + ii_reg + "d"];
                    var w_23 = (int)w_tableFill.Rows[w_x]["numero_24_" + ii_reg + "d"];
                    var w_24 = (int)w_tableFill.Rows[w_x]["numero_25_" + ii_reg + "d"];

                    decimal w_valor = (decimal)w_tableFill.Rows[w_x]["valor_" + ii_reg + "d"];

                    // Each case looks up the Hacienda play type for the row's TG and, when found,
                    // adds one entry with the row's value as Monto and its numbers formatted for
                    // that game.
                    switch (w_TG)
                    {
                        case "q":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Quiniela, No Esta Activa En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                // Pasa_Max_a_Cero gets the number, a maximum (100 for number
                                // games, 10 for digit games), the lottery's empieza_en_9007b and a
                                // pad format.
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "p":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pale, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "pd":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pale Directo, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {

                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "t":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Tripleta, No Esta Activa En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {

                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;
                        case "td":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Tripleta Directa, No Esta Activa En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {

                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                                             w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                                             w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "3c":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pega Tres Combinado, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {

                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                // Digit games use maximum 10 and format "0", so each position is a
                                // single digit.
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 10, ii_ELoteria.empieza_en_9007b, "0");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "3d":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pega Tres Directo, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {

                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 10, ii_ELoteria.empieza_en_9007b, "0");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "4c":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pega Cuatro Combinado, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {

                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                                                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                                                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                                                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 10, ii_ELoteria.empieza_en_9007b, "0");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "4d":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pega Cuatro Directo, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                                                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                                                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 10, ii_ELoteria.empieza_en_9007b, "0") + "-" +
                                                                    w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 10, ii_ELoteria.empieza_en_9007b, "0");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "cd":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Combinaciones, No Estan Activas En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                // Combination rows send the row's query_especial text, upper-cased
                                // and trimmed, as the play.
                                var rr_query_especial = w_tableFill.Rows[w_x]["query_especial_" + ii_reg + "d"].ToString().ToUpper().Trim();


                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = rr_query_especial;
                                rr_LEJuego_H.Add(w_r);

                            }
                            break;

                        case "l4":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Loto de 4, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;
                        case "l5":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Loto de 5, No Esta Activo En Hacienda";


                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "l6":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Loto de 6, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_05, 100, ii_ELoteria.empieza_en_9007b, "00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "l7":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Loto de 7, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_05, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_06, 100, ii_ELoteria.empieza_en_9007b, "00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "l8":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Loto de 8, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_05, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_06, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_07, 100, ii_ELoteria.empieza_en_9007b, "00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "s6":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Super Loto de 6, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_05, 100, ii_ELoteria.empieza_en_9007b, "00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "cc":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Cash Club, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_05, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_06, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_07, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_08, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_09, 100, ii_ELoteria.empieza_en_9007b, "00");

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "jp":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Jack Pot, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_03, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_04, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_05, 100, ii_ELoteria.empieza_en_9007b, "00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "qe":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Quiniela Extra, No Esta Activa En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                // Extra plays replace their last number with a Busca_EAM result
                                // keyed on the local group grupo_9007. The second number is used
                                // here; pe and pde use the third, te and tde the fourth.
                                var w_1 = Busca_EAM(ii_ELoteria.grupo_9007, w_01, ii_AExtra_Z, ii_AExtra_M);
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" + w_1;

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "pe":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pale Extra, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                var w_3 = Busca_EAM(ii_ELoteria.grupo_9007, w_02, ii_AExtra_Z, ii_AExtra_M);
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                                        w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" + w_3;

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "pde":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Pale Directo Extra, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                var w_3 = Busca_EAM(ii_ELoteria.grupo_9007, w_02, ii_AExtra_Z, ii_AExtra_M);
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                                      w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" + w_3;

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "te":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Tripleta Extra, No Esta Activa En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                var w_4 = Busca_EAM(ii_ELoteria.grupo_9007, w_03, ii_AExtra_Z, ii_AExtra_M);
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" + w_4;

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;
                        case "tde":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);

                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "La Tripleta Directa Extra, No Esta Activa En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                var w_4 = Busca_EAM(ii_ELoteria.grupo_9007, w_03, ii_AExtra_Z, ii_AExtra_M);
                                w_r.Jugada = w_Lib_BELRELOR.Pasa_Max_a_Cero(w_00, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_01, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" +
                          w_Lib_BELRELOR.Pasa_Max_a_Cero(w_02, 100, ii_ELoteria.empieza_en_9007b, "00") + "-" + w_4;

                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        case "be":
                            w_Jugada_Hacienda = Busca_EN13GN(ii_ELoteria.grupo_h_9007b, w_TG, ii_LEGlobales_13GN);
                            if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN && w_Jugada_Hacienda == "") return "El Billete Extra, No Esta Activo En Hacienda";

                            if (w_Jugada_Hacienda != "")
                            {
                                w_r.TipoJugadaID = w_Jugada_Hacienda;
                                w_r.Codigo = ii_ELoteria.grupo_h_9007b;
                                w_r.Monto = w_valor;
                                // be pads with plain ToString("00") and does not go through
                                // Pasa_Max_a_Cero.
                                w_r.Jugada = w_00.ToString("00") + "-" +
                                  w_01.ToString("00") + "-" +
                                  w_02.ToString("00") + "-" +
                                  w_03.ToString("00") + "-" +
                                  w_04.ToString("00") + "-" +
                                  w_05.ToString("00");
                                rr_LEJuego_H.Add(w_r);
                            }
                            break;

                        // bm, bc and bi rows add nothing. Unknown types also pass through without
                        // an entry.
                        case "bm":
                            break;

                        case "bc":
                            break;

                        case "bi":
                            break;
                    }
                }


                return "";
            }
            catch (Exception w_ex)
            {
                // Errors return the raw exception message, unlike the other methods, which
                // upper-case and clean it.
                return w_ex.Message;
            }
            finally
            {
                // The connection is opened outside a using block, so finally disposes it on every
                // exit, including the early returns inside the loop.
                rr_conn.Dispose();
            }
        }

        /// <summary>
        /// Sends every pending draw closing. It checks the 00GN switch and the group mapping, pings
        /// Hacienda, then for each mapped group lists the draws between the group's last closing
        /// and the current draw's end and closes each one. Per-group problems are written to
        /// w_rr_Error, and the loop moves on to the next group. Once the ping passes, the method
        /// returns "".
        /// </summary>
        public string Genara_CierreSorteo()
        {
            CNL_DB w_CL_DB = new CNL_DB();
            CNL_HA w_BL = new CNL_HA();

            ty_EGlobales_00GN w_EGlobales_00GN = w_CL_DB.Lee_Globales_00GN_odb_pg(aa_EVGlobales.MyDB, false);
            if (!w_EGlobales_00GN.if_conecta_hacienda_00GN) return "Hacienda No Esta Bien Configurada 00GN";

            List<NL_Est_HA.E_CS_Faltan_H> w_LCC_Faltan_H = new List<NL_Est_HA.E_CS_Faltan_H>();
            List<NL_Est_HA.E_Grupo_L_H> w_LEGrupo_L_H = w_BL.Lee_Grupo_L_H(aa_EVGlobales.MyDB);
            NL_Est_HA.E_reg9020a w_reg9020a = new NL_Est_HA.E_reg9020a();
            if (w_LEGrupo_L_H.Count <= 0) return "Hacienda No Esta Bien Configurada 07b";

            DateTime w_Fecha_Server = w_CL_DB.Lee_Fecha_Servidor();
            var w_Serial_CierreSorteo = "";
            E_VGlobales w_EVGlobales = w_CL_DB.LLena_EVGlobales();

            // The Hacienda connection settings are read for the consortium named in the freshly
            // loaded globals.
            ty_EGlobales_01GN w_EGlobales_01GN_H = w_CL_DB.Lee_01GN_odb_pg(aa_EVGlobales.MyDB, w_EVGlobales.Consorcio_Hacienda);
            var w_LEGlobales_13GN = new CNL_HA().Lee_Globales_13GN_odb_pg(aa_EVGlobales.MyDB);

            var rr_NumeroAutentificacion = "";
            var rr_If_Error = false;
            // The ping serial is "PING" followed by the server time to the second: 14 digits in
            // yyyyMMddHHmmss.
            var w_Serial_Ping = "PING" + w_Fecha_Server.ToString("yyyyMMddHHmmss");
            var w_rr_Error = w_BL.LPing_H(w_Fecha_Server, w_Serial_Ping, w_EGlobales_01GN_H, ref rr_NumeroAutentificacion, ref rr_If_Error);
            if (w_rr_Error != "") return "Hacienda No Contesto El Ping";
            var w_sorteo = 0;
            DateTime w_ffinsorteo;
            w_ffinsorteo = new DateTime();
            w_rr_Error = "";

            foreach (var w_Item in w_LEGrupo_L_H)
            {
                w_reg9020a = w_BL.Lee_CS_UltSorteo_HA(aa_EVGlobales.MyDB, w_Item.grupo_9007b);
                // An empty group on the last-closing record means no initial closing exists yet,
                // so nothing is sent for this group.
                if (w_reg9020a.grupo_9020a == "")
                {
                    w_rr_Error = w_Item.grupo_9007b + " Necesita Un Corte IniciaL";
                }
                else if (!w_CL_DB.Grupo_Lot_Activo(w_Item.grupo_9007b, ref w_sorteo, ref w_ffinsorteo))
                {
                    w_rr_Error = w_Item.grupo_9007b + " Necesita Digitar Numero Ganadores De Sorteo";
                }
                else if (w_reg9020a.fecha_9020a > w_ffinsorteo)
                {
                    w_rr_Error = w_Item.grupo_9007b + " Fecha Ini es Mayor Fecha Fin";
                }
                else
                {
                    // One second is added so the range starts just after the last recorded
                    // closing.
                    w_reg9020a.fecha_9020a = w_reg9020a.fecha_9020a.AddSeconds(1);
                    w_LCC_Faltan_H = w_BL.Lee_CS_Faltan_H(aa_EVGlobales.MyDB, w_Item.grupo_9007b, w_reg9020a.fecha_9020a, w_ffinsorteo);
                    if (w_LCC_Faltan_H.Count == 0)
                    {
                        continue;
                    }

                    rr_NumeroAutentificacion = "";
                    rr_If_Error = false;

                    bool w_I9020a = false;
                    foreach (var w_ECS_Faltan_H in w_LCC_Faltan_H)
                    {
                        // The serial is "CS" + group + lottery + draw number padded to 12 digits +
                        // "-" + server HHmmss. Group "G1", lottery "L2", draw 45 at 14:05:09 gives
                        // "CSG1L2000000000045-140509".
                        w_Serial_CierreSorteo = "CS" + w_Item.grupo_9007b.Trim() + w_ECS_Faltan_H.loteria_9021.Trim() +
                            w_ECS_Faltan_H.sorteo_9021.ToString("000000000000") + "-" + w_Fecha_Server.ToString("HHmmss");

                        // Each closing's result overwrites w_rr_Error and is not checked, so one
                        // failed draw doesn't stop the others.
                        w_rr_Error = w_BL.Cierre_Sorteo_H(aa_EVGlobales.MyDB, w_Fecha_Server, w_Serial_CierreSorteo, w_EGlobales_01GN_H,
                            w_LEGlobales_13GN, w_Item, w_ECS_Faltan_H,
                            ref rr_NumeroAutentificacion, ref w_I9020a, ref rr_If_Error);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Same flow as Genara_CierreDia, except the server date is moved one day ahead.
        /// w_Fecha_Hasta then becomes today at midnight instead of yesterday, so today is included
        /// in the days sent.
        /// </summary>
        public string Genara_CierreDia_Prueba()
        {
            CNL_DB w_CL_DB = new CNL_DB();
            CNL_HA w_BL = new CNL_HA();

            ty_EGlobales_00GN w_EGlobales_00GN = w_CL_DB.Lee_Globales_00GN_odb_pg(aa_EVGlobales.MyDB, false);
            if (!w_EGlobales_00GN.if_conecta_hacienda_00GN) return "Hacienda No Esta Bien Configurada 00GN";

            List<NL_Est_HA.E_CD_Faltan_H> w_LCD_Faltan_H = new List<NL_Est_HA.E_CD_Faltan_H>();
            NL_Est_HA.E_reg9020b w_reg9020b = new NL_Est_HA.E_reg9020b();
       
            var w_rr_Error_CD = "";

            DateTime w_Fecha_Server = w_CL_DB.Lee_Fecha_Servidor();
            w_Fecha_Server = w_Fecha_Server.AddDays(1); //<------ Prueba Esto Es Para Que El Cierre No Se Dispare x dia 
            var w_Serial_CierreDia = "";
            E_VGlobales w_EVGlobales = w_CL_DB.LLena_EVGlobales();

            ty_EGlobales_01GN w_EGlobales_01GN_H = w_CL_DB.Lee_01GN_odb_pg(aa_EVGlobales.MyDB, w_EVGlobales.Consorcio_Hacienda);


            w_reg9020b = w_BL.Lee_CD_Ult_HA(aa_EVGlobales.MyDB);
            // A last closing date of 1900-01-01 is taken to mean no initial day closing exists
            // yet.
            if (w_reg9020b.fecha_9020b.ToString("yyyyMMdd") == "19000101") return "Se Debe Hacer Un Corte Inicial, Cierre De Dia";

            // Example: a server day of 10 gives w_Fecha_Hasta day 10 at 00:00 here. A last closing
            // on day 7 gives days 8, 9 and 10.
            var w_Fecha_Sam_Plus_1 = w_reg9020b.fecha_9020b.AddDays(1);

            var w_Fecha_Ayer= w_Fecha_Server.AddDays(-1);
            var w_Fecha_Hasta = new DateTime(w_Fecha_Ayer.Year, w_Fecha_Ayer.Month, w_Fecha_Ayer.Day);

            if (w_Fecha_Sam_Plus_1 > w_Fecha_Hasta) return " Fecha Ini: "+ w_Fecha_Sam_Plus_1.ToString("yyyy-MM-dd") + " es Mayor Fecha Fin: "+ w_Fecha_Hasta.ToString("yyyy-MM-dd");

            w_LCD_Faltan_H = w_BL.Lee_CD_Faltan_H(w_Fecha_Sam_Plus_1, w_Fecha_Hasta);
                if (w_LCD_Faltan_H.Count == 0)
                {
                return "";
                 }

                var rr_NumeroAutentificacion = "";
                var rr_If_Error = false;
 
                var w_Serial_Ping = "PING" + w_Fecha_Server.ToString("yyyyMMddHHmmss");
                var  w_rr_Error = w_BL.LPing_H(w_Fecha_Server, w_Serial_Ping, w_EGlobales_01GN_H, ref rr_NumeroAutentificacion, ref rr_If_Error);
                if (w_rr_Error != "") return "Hacienda No Contesto El Ping";

                bool w_I9020a = false;
                foreach (var w_ECD_Faltan_H in w_LCD_Faltan_H)
                {
                    // The serial is "CD" + closed day as yyyyMMdd + '-' + server HHmmss.
                    w_Serial_CierreDia = "CD" + w_ECD_Faltan_H.fecha_9020b.ToString("yyyyMMdd") + '-' + w_Fecha_Server.ToString("HHmmss");


                    w_rr_Error_CD = w_BL.Cierre_Dia_H(aa_EVGlobales.MyDB, w_Fecha_Server, w_Serial_CierreDia, w_EGlobales_01GN_H, w_ECD_Faltan_H,
                        ref rr_NumeroAutentificacion, ref w_I9020a, ref rr_If_Error);
                }
                return "";
            
        }



        /// <summary>
        /// Sends every pending day closing, from the day after the last one recorded up to
        /// yesterday. The ping runs only when at least one day is pending. Each day's result is not
        /// checked, and the method returns "" after the loop.
        /// </summary>
        public string Genara_CierreDia()
        {
            CNL_DB w_CL_DB = new CNL_DB();
            CNL_HA w_BL = new CNL_HA();

            ty_EGlobales_00GN w_EGlobales_00GN = w_CL_DB.Lee_Globales_00GN_odb_pg(aa_EVGlobales.MyDB, false);
            if (!w_EGlobales_00GN.if_conecta_hacienda_00GN) return "Hacienda No Esta Bien Configurada 00GN";

            List<NL_Est_HA.E_CD_Faltan_H> w_LCD_Faltan_H = new List<NL_Est_HA.E_CD_Faltan_H>();
            NL_Est_HA.E_reg9020b w_reg9020b = new NL_Est_HA.E_reg9020b();

            var w_rr_Error_CD = "";

            DateTime w_Fecha_Server = w_CL_DB.Lee_Fecha_Servidor();
            var w_Serial_CierreDia = "";
            E_VGlobales w_EVGlobales = w_CL_DB.LLena_EVGlobales();

            ty_EGlobales_01GN w_EGlobales_01GN_H = w_CL_DB.Lee_01GN_odb_pg(aa_EVGlobales.MyDB, w_EVGlobales.Consorcio_Hacienda);


            // The last day closing sets the start of the range. A missing record stops the job
            // with a request for an initial closing.
            w_reg9020b = w_BL.Lee_CD_Ult_HA(aa_EVGlobales.MyDB);
            if (w_reg9020b.fecha_9020b.ToString("yyyyMMdd") == "19000101") return "Se Debe Hacer Un Corte Inicial, Cierre De Dia";

            var w_Fecha_Sam_Plus_1 = w_reg9020b.fecha_9020b.AddDays(1);

            // Yesterday is truncated to midnight. A server clock on day 10 at 14:00 gives
            // w_Fecha_Hasta day 9 at 00:00.
            var w_Fecha_Ayer = w_Fecha_Server.AddDays(-1);
            var w_Fecha_Hasta = new DateTime(w_Fecha_Ayer.Year, w_Fecha_Ayer.Month, w_Fecha_Ayer.Day);

            // Example: a last closing on day 9 gives start day 10, which is later than day 9, so
            // the message is returned and nothing is sent. A last closing on day 7 gives days 8
            // and 9.
            if (w_Fecha_Sam_Plus_1 > w_Fecha_Hasta) return " Fecha Ini: " + w_Fecha_Sam_Plus_1.ToString("yyyy-MM-dd") + " es Mayor Fecha Fin: " + w_Fecha_Hasta.ToString("yyyy-MM-dd");

            w_LCD_Faltan_H = w_BL.Lee_CD_Faltan_H(w_Fecha_Sam_Plus_1, w_Fecha_Hasta);
            if (w_LCD_Faltan_H.Count == 0)
            {
                return "";
            }

            var rr_NumeroAutentificacion = "";
            var rr_If_Error = false;

            var w_Serial_Ping = "PING" + w_Fecha_Server.ToString("yyyyMMddHHmmss");
            var w_rr_Error = w_BL.LPing_H(w_Fecha_Server, w_Serial_Ping, w_EGlobales_01GN_H, ref rr_NumeroAutentificacion, ref rr_If_Error);
            if (w_rr_Error != "") return "Hacienda No Contesto El Ping";

            bool w_I9020a = false;
            // One CierreDia request per day, in date order. Each result is not checked, so a
            // failed day doesn't stop the following ones.
            foreach (var w_ECD_Faltan_H in w_LCD_Faltan_H)
            {
                w_Serial_CierreDia = "CD" + w_ECD_Faltan_H.fecha_9020b.ToString("yyyyMMdd") + '-' + w_Fecha_Server.ToString("HHmmss");


                w_rr_Error_CD = w_BL.Cierre_Dia_H(aa_EVGlobales.MyDB, w_Fecha_Server, w_Serial_CierreDia, w_EGlobales_01GN_H, w_ECD_Faltan_H,
                    ref rr_NumeroAutentificacion, ref w_I9020a, ref rr_If_Error);
            }
            return "";

        }

        /// <summary>
        /// Resends records that carry a calculated number, in three passes over one list read at
        /// the start: bets, then voids, then payments. Because the list isn't reread, a bet
        /// confirmed in the first pass still shows an empty serial_g in memory. Its void or payment
        /// is therefore sent on a later run.
        /// </summary>
        public string Genera_SerialCalculado()
        {
            CNL_DB w_CL_DB = new CNL_DB();
            CNL_HA w_BL = new CNL_HA();

            ty_EGlobales_00GN w_EGlobales_00GN = w_CL_DB.Lee_Globales_00GN_odb_pg(aa_EVGlobales.MyDB, false);
            if (!w_EGlobales_00GN.if_conecta_hacienda_00GN) return "Hacienda No Esta Bien Configurada 00GN";

            List<NL_Est_HA.E_reg9013k> w_Ls_reg9013k = w_BL.Lee_9013k_C();
            if (w_Ls_reg9013k.Count<=0) return "";

            DateTime w_Fecha_Server = w_CL_DB.Lee_Fecha_Servidor();
            var w_Serial = "";
            E_VGlobales w_EVGlobales = w_CL_DB.LLena_EVGlobales();

            ty_EGlobales_01GN w_EGlobales_01GN_H = w_CL_DB.Lee_01GN_odb_pg(aa_EVGlobales.MyDB, w_EVGlobales.Consorcio_Hacienda);
            var w_LEGlobales_13GN = new CNL_HA().Lee_Globales_13GN_odb_pg(aa_EVGlobales.MyDB);

            var rr_NumeroAutentificacion = "";
            var rr_If_Error = false;
            var w_Serial_Ping = "PING" + w_Fecha_Server.ToString("yyyyMMddHHmmss");
            var w_rr_Error = w_BL.LPing_H(w_Fecha_Server, w_Serial_Ping, w_EGlobales_01GN_H, ref rr_NumeroAutentificacion, ref rr_If_Error);
            if (w_rr_Error != "") return "Hacienda No Contesto El Ping, Para Liberar Las Trans. Calculada";

            //poner 0 y calculado Apuesta Hacienda -----------------------
            w_rr_Error = "";

            // First pass: bets with no Hacienda number but with a calculated one are resent as
            // Apuesta.
            foreach (var w_9013k in w_Ls_reg9013k)
                {
                // Each result overwrites w_rr_Error and is not checked, so one failing record
                // doesn't stop the rest.
                if (w_9013k.serial_g_9013k == "" && w_9013k.serial_c_9013k != "")
                    w_rr_Error = w_BL.SerialCalculado_Apuesta_H(w_Fecha_Server, w_9013k.serial_9013k, w_EGlobales_00GN, w_EGlobales_01GN_H, w_LEGlobales_13GN,
                     ref rr_NumeroAutentificacion);
                }

            //poner 0 y calculado Anula Hacienda -----------------------
            w_rr_Error = "";

            // Second pass: voids of bets that hold a Hacienda number other than "NA", with a
            // calculated void number but no Hacienda void number yet.
            foreach (var w_9013k in w_Ls_reg9013k)
            {
                if (w_9013k.serial_g_9013k != "" && w_9013k.serial_g_9013k != "NA" && w_9013k.serial_anulado_g_9013k == "")
                    if (w_9013k.serial_anulado_c_9013k != "")
                    w_rr_Error = w_BL.SerialCalculado_Anula_H(w_Fecha_Server, w_9013k.serial_9013k, w_EGlobales_01GN_H,
                     ref rr_NumeroAutentificacion);
            }

            //poner 0 y calculado Pagar Hacienda -----------------------
            w_rr_Error = "";

            // Third pass: payments selected by the same rule, using the payment fields.
            foreach (var w_9013k in w_Ls_reg9013k)
            {
                if (w_9013k.serial_g_9013k != "" && w_9013k.serial_g_9013k != "NA" && w_9013k.serial_pago_g_9013k == "")
                    if (w_9013k.serial_pago_c_9013k != "")
                        w_rr_Error = w_BL.SerialCalculado_Pago_H(w_Fecha_Server, w_9013k.serial_9013k, w_EGlobales_00GN, w_EGlobales_01GN_H, w_LEGlobales_13GN,
                     ref rr_NumeroAutentificacion);
            }

            return "";

        }


        /// <summary>
        /// Resends one ticket's bet as Apuesta, carrying the stored calculated number. The ticket,
        /// lottery, station, Hacienda play list and 9013k registration must all be readable. There
        /// is no offline fallback here. The answer's number, or "NA" when it is empty, is stored
        /// together with the amount through U9013k_AC.
        /// </summary>
        public string SerialCalculado_Apuesta_H(DateTime ii_Fecha_Server,
            string ii_Serial,
            ty_EGlobales_00GN ii_EGlobales_00GN,
            ty_EGlobales_01GN ii_EGlobales_01GN_H,
            List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN,
             ref string rr_NumeroAutentificacion)
            {
            if (!ii_EGlobales_00GN.if_conecta_hacienda_00GN) return "";

            CNL_DB w_CL_DB = new CNL_DB();
            string[] w_sz_z_a = w_CL_DB.aa_AExtra_Z;
            string[] w_sz_m_a = w_CL_DB.aa_AExtra_M;

            List<NL_Est_HA.E_Juego_H> w_LEJuego_H = new List<NL_Est_HA.E_Juego_H>();

            var rr_Estacion = "";
            var rr_Secuencia = "";
            var rr_Documento = "";
            decimal rr_valor;
            rr_valor = 0;
            decimal rr_Premio;
            rr_Premio = 0;
            var rr_codbarra = "";
            DateTime rr_fsorteo = new DateTime(1900, 1, 1);
            DateTime rr_ffinsorteo = new DateTime(1900, 1, 1);
            var rr_t_articulo = "";
            int rr_estado = 0;
            decimal rr_val_ganador;
            rr_val_ganador = 0;
            var rr_t_articulo_ganador = "";

            var w_return = w_CL_DB.Lee_ticket_XSerial_Dir(ii_Serial,
            ref rr_Estacion,
            ref rr_Secuencia,
            ref rr_Documento,
            ref rr_valor,
            ref rr_Premio,
            ref rr_codbarra,
            ref rr_fsorteo,
            ref rr_ffinsorteo,
            ref rr_t_articulo,
            ref rr_estado,
            ref rr_val_ganador,
            ref rr_t_articulo_ganador);
            // An empty station after the read means the ticket wasn't found.
            if (rr_Estacion == "") return "No Pudo Leer Este Ticket";

            ty_ELoteria w_ELoteria = w_CL_DB.Lee_Loteria(rr_t_articulo);
            if (w_ELoteria == null) return "No Pudo Leer Loteria";


            ty_EEstacion w_EEstacion = w_CL_DB.Lee_Estacion_Work(rr_Estacion, "T");
            if (w_EEstacion == null)
            {
                return "No Pudo Leer Los Controles De Esta Estacion";
            }

            // The ticket's t_articulo_ganador value from the read above is passed as ii_reg, so it
            // picks the detail procedure and the column names.
            w_return = Lee_ticket_Detalle_H(rr_Estacion, rr_Secuencia, rr_Documento, rr_t_articulo_ganador,
             ii_EGlobales_00GN, ii_LEGlobales_13GN, w_ELoteria, w_sz_z_a, w_sz_m_a, ref w_LEJuego_H);
            if (w_return != "") return w_return;

            // An empty list, for example when Hacienda is switched off or nothing maps, stops the
            // resend.
            if (w_LEJuego_H.Count <= 0) return "No Encontro Datos";


            NL_Est_HA.E_reg9013k w_reg9013k= Lee_9013k(ii_Serial);
            if (w_reg9013k.serial_9013k == "") return "Este Ticket No Esta Registra En Hacienda";

            rr_NumeroAutentificacion = "";
            NL_Est_HA.E_Apuesta_H E_Apuesta_H = new NL_Est_HA.E_Apuesta_H();
            NL_Est_HA.E_Jugador_H E_Jugador_H = new NL_Est_HA.E_Jugador_H();
            NL_Est_HA.E_DesgloseOperacion_H E_DesgloseOperacion_H = new NL_Est_HA.E_DesgloseOperacion_H();
            NL_Est_HA.E_Detalle_H E_Detalle_H = new NL_Est_HA.E_Detalle_H();
           

            E_Apuesta_H.TipoOperacion = "Apuesta";
            E_Apuesta_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            E_Apuesta_H.CodigoOperacion = ii_Serial;
            E_Apuesta_H.DiaOperacion = rr_fsorteo.ToString("yyyy-MM-dd");
            E_Apuesta_H.FechaHoraSolicitud = ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");
            E_Apuesta_H.Jugador = E_Jugador_H;

            E_Apuesta_H.LocalID = w_EEstacion.local_id_9005;
            E_Apuesta_H.TerminalID = w_EEstacion.terminal_id_9005;
            E_Apuesta_H.UsaCuenta = false;

            decimal w_valor;
            w_valor = 0;
            // MontoOperacion is the sum of the entries actually reported, so rows left out of the
            // list are also left out of the amount.
            foreach (var r_e in w_LEJuego_H) w_valor = w_valor + r_e.Monto;

            E_Apuesta_H.MontoOperacion = w_valor;

            E_DesgloseOperacion_H.NoTicket = rr_Estacion + "-" + rr_Secuencia + rr_Documento;
            E_DesgloseOperacion_H.Fecha = rr_fsorteo.ToString("yyyy-MM-dd HH:mm:ss");


            E_Detalle_H.Juego = w_LEJuego_H;

            E_DesgloseOperacion_H.Detalle = E_Detalle_H;

            E_Apuesta_H.DesgloseOperacion = E_DesgloseOperacion_H;
            // The request carries the calculated number stored when the sale was registered.
            E_Apuesta_H.NumeroAutentificacionCalculado = w_reg9013k.serial_c_9013k;

            var rjson = "";
            var w_conv = Newtonsoft.Json.JsonConvert.SerializeObject(E_Apuesta_H);

            bool w_Conecto_OK = false;
            var w_rr_Error = "";

            try
            {
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(E_Apuesta_H.TipoOperacion, w_conv, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                // Any failed set of attempts returns a message and stores nothing, so the record
                // stays selected for the next run.
                if (!w_Conecto_OK || w_rr_Error != "") return "No Pudo Recibir Respuesata De Hacienda";

                var w_Respuesta = new NL_Est_HA.E_Respuesta_Apuesta_H();
                try 
                {
                    w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_Apuesta_H>(rjson);
                }
                catch (Exception)
                {
                    return "No Pudo Interpretar Trama De Hacienda";
                }

                    // A missing value from the answer is read as an empty string before the check
                    // below.
                    rr_NumeroAutentificacion = (w_Respuesta.NumeroAutentificacion ?? "").ToString().Trim();

                    // An empty number is stored as "NA" rather than left blank.
                    if (rr_NumeroAutentificacion == null || rr_NumeroAutentificacion == "") rr_NumeroAutentificacion = "NA";

                    // U9013k_AC receives the serial, the number and the reported amount. Its
                    // return text becomes this method's result.
                    var w_Mensaje_En_Cero = " U9013k_AC " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Serial) + "','" + Sql_Txt(rr_NumeroAutentificacion) + "'," + w_valor.ToString();
                    w_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);
                    return w_return;
            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
        }

        /// <summary>
        /// Resends one ticket's void with its stored calculated void number. The ticket must be
        /// marked "N" locally and have a 9013k registration. The answer's number, or "NA", is
        /// stored through U9013k_NC. Returns "" after storing, or a message on the first failed
        /// step.
        /// </summary>
        public string SerialCalculado_Anula_H(DateTime ii_Fecha_Sevidor,
            string ii_Serial,
            ty_EGlobales_01GN ii_EGlobales_01GN_H,
            ref string rr_NumeroAutentificacion)
        {
            rr_NumeroAutentificacion = "";
            string w_return = "";

            CNL_DB w_CL_DB = new CNL_DB();
              var rr_Estacion = "";
            var rr_Secuencia = "";
            var rr_Documento = "";
            decimal rr_valor;
            rr_valor = 0;
            decimal rr_Premio;
            rr_Premio = 0;
            var rr_codbarra = "";
            DateTime rr_fsorteo = new DateTime(1900, 1, 1);
            DateTime rr_ffinsorteo = new DateTime(1900, 1, 1);
            var rr_t_articulo = "";
            int rr_estado = 0;
            decimal rr_val_ganador;
            rr_val_ganador = 0;
            var rr_t_articulo_ganador = "";

            var rr_return = w_CL_DB.Lee_ticket_XSerial_Dir(ii_Serial,
            ref rr_Estacion,
            ref rr_Secuencia,
            ref rr_Documento,
            ref rr_valor,
            ref rr_Premio,
            ref rr_codbarra,
            ref rr_fsorteo,
            ref rr_ffinsorteo,
            ref rr_t_articulo,
            ref rr_estado,
            ref rr_val_ganador,
            ref rr_t_articulo_ganador);
            if (rr_Estacion == "") return "No Pudo Leer Este Ticket";

            // Only a ticket whose codbarra value is "N" is resent as a void.
            if (rr_codbarra != "N") return "Este Ticket No Esta Nulo, En La Local";

            ty_EEstacion w_EEstacion = w_CL_DB.Lee_Estacion_Work(rr_Estacion, "T");
            if (w_EEstacion == null) return "No Pudo Leer Los Controles De Esta Estacion";

            NL_Est_HA.E_reg9013k w_reg9013k = Lee_9013k(ii_Serial);
            if (w_reg9013k.serial_9013k == "") return "Este Ticket No Esta Registra En Hacienda";

            // The void reason comes from the ticket's 9010a record. When there is no record or its
            // reason is empty, "100" is sent.
            NL_Est_HA.E_reg9010a w_9010a= w_CL_DB.Lee_9010a(rr_Estacion, rr_Secuencia, rr_Documento);
            var w_Motivo = "";
            if (w_9010a!=null) w_Motivo = w_9010a.motivo_9010a;
            if (w_Motivo == "") w_Motivo = "100";


            NL_Est_HA.E_Anulacion_H w_Anulacion_H = new NL_Est_HA.E_Anulacion_H();
            w_Anulacion_H.TipoOperacion = "Anulacion";
            w_Anulacion_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            // The operation code is the void serial saved in 9013k, not a new one, so the resend
            // repeats the original operation's code.
            w_Anulacion_H.CodigoOperacion = w_reg9013k.serial_anulado_l_9013k;
            w_Anulacion_H.DiaOperacion = rr_fsorteo.ToString("yyyy-MM-dd");
            w_Anulacion_H.FechaHoraSolicitud = ii_Fecha_Sevidor.ToString("yyyy-MM-dd HH:mm:ss");
            w_Anulacion_H.NumeroAutenticacionReferencia = w_reg9013k.serial_g_9013k;
            w_Anulacion_H.CodigoOperacionReferencia = w_reg9013k.serial_9013k;
            w_Anulacion_H.CodigoRazonAnulacion = w_Motivo;

            w_Anulacion_H.MontoOperacion = w_reg9013k.valor_g_9013k;
            w_Anulacion_H.LocalID = w_EEstacion.local_id_9005;
            w_Anulacion_H.TerminalID = w_EEstacion.terminal_id_9005;
            // The calculated void number stored at the time of the void goes with the request.
            w_Anulacion_H.NumeroAutentificacionCalculado = w_reg9013k.serial_anulado_c_9013k;

            try
            {
                var rjson = "";
                var Newtonsoft_JsonConvert_SerializeObject_w_Anulacion = Newtonsoft.Json.JsonConvert.SerializeObject(w_Anulacion_H);

                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_Anulacion_H.TipoOperacion, Newtonsoft_JsonConvert_SerializeObject_w_Anulacion, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                // No connection returns a message and stores nothing.
                if (!w_Conecto_OK) return "No Tuvo respuesta de Hacienda";

                var w_Respuesta = new NL_Est_HA.E_Respuesta_Anula_H();

                w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_Anula_H>(rjson);

                rr_NumeroAutentificacion = (w_Respuesta.NumeroAutentificacion ?? "").ToString().Trim();

                if (rr_NumeroAutentificacion == null || rr_NumeroAutentificacion == "") rr_NumeroAutentificacion = "NA";

                var w_Mensaje_En_Cero = " U9013k_NC " + "'" + aa_EVGlobales.Compania + "','" + Sql_Txt(ii_Serial) + "','" + Sql_Txt(rr_NumeroAutentificacion) + "'";
                rr_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);
            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
            return "";
        }

        /// <summary>
        /// Resends one ticket's prize payment with its stored calculated number. The body is built
        /// from the winning lines, as in PagoTicket_HA. The answer's number, or "NA", is stored
        /// with the paid total and MontoISR through U9013k_PC.
        /// </summary>
        public string SerialCalculado_Pago_H(DateTime ii_Fecha_Server,
            string ii_Serial,
            ty_EGlobales_00GN ii_EGlobales_00GN,
            ty_EGlobales_01GN ii_EGlobales_01GN_H,
            List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN,
            ref string rr_NumeroAutentificacion)
        {
          if (!ii_EGlobales_00GN.if_conecta_hacienda_00GN) return "";


            string w_Estacion = "";
            string w_Secuencia = "";
            string w_Documento = "";
            decimal rr_05_valor;
            rr_05_valor = 0;
            decimal rr_07_Premio;
            rr_07_Premio = 0;
            string rr_05_codbarra = "";
            DateTime rr_fsorteo = new DateTime(1900, 1, 1);
            DateTime rr_ffinsorteo = new DateTime(1900, 1, 1);
            string rr_t_articulo = "";
            int rr_estado = 0;
            decimal rr_val_ganador;
            rr_val_ganador = 0;
            string rr_t_articulo_ganador = "";
            CNL_DB w_CL_DB = new CNL_DB();

            var w_return = w_CL_DB.Lee_ticket_XSerial_Dir(ii_Serial,
            ref w_Estacion,
            ref w_Secuencia,
            ref w_Documento,
            ref rr_05_valor,
            ref rr_07_Premio,
            ref rr_05_codbarra,
            ref rr_fsorteo,
            ref rr_ffinsorteo,
            ref rr_t_articulo,
            ref rr_estado,
            ref rr_val_ganador,
            ref rr_t_articulo_ganador);
            if (w_Estacion == "") return "No Pudo Leer Este Ticket";

            ty_ELoteria w_ELoteria = w_CL_DB.Lee_Loteria(rr_t_articulo);
            if (w_ELoteria == null) return "No Pudo Leer Loteria";


            ty_EEstacion w_EEstacion = w_CL_DB.Lee_Estacion_Work(w_Estacion, "T");
            

            if (w_EEstacion == null)
            {
                return "No Pudo Leer Los Controles De Esta Estacion";
            }

            var w_Loteria = "";
            decimal w_ganado = 0;
            decimal w_fraccion = 0;
            var w_Letra_Enc_2 = "";
            var w_Fecha = new DateTime(1900, 1, 1);
            decimal w_Valor_Extra = 0;
            var w_Nombre_Extra = "";
            var w_Detalle_Apuesta = "";
            var w_Magico_Sorteo = "";
            w_return = w_CL_DB.Lee_ticket_Local_9011_Gano(w_Estacion, w_Secuencia, w_Documento,
       ref  w_Loteria,
       ref  w_ganado,
       ref  w_fraccion,
       ref  w_Letra_Enc_2,
       ref  w_Fecha,
       ref  w_Valor_Extra,
       ref w_Nombre_Extra,
       ref w_Detalle_Apuesta,
       ref  w_Magico_Sorteo);

            // The ticket's 9017 record supplies the payment day. Without it, nothing is sent.
            NL_Est_HA.E_9017 w_9017_Para_Hacienda_SP = w_CL_DB.Lee_9017_XTicket(w_Estacion, w_Secuencia, w_Documento);
            if (w_9017_Para_Hacienda_SP == null) return "No Pudo Leer Ticket Ganador";

            rr_NumeroAutentificacion = "";

            NL_Est_HA.E_reg9013k w_reg9013k = Lee_9013k(ii_Serial);
            if (w_reg9013k.serial_9013k == "") return "Este Ticket No Esta Registra En Hacienda";

            NL_Est_HA.E_PagoGanador_H w_PagoGanador_H = new NL_Est_HA.E_PagoGanador_H();
            w_PagoGanador_H.TipoOperacion = "PagoGanador";
            w_PagoGanador_H.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
            // The operation code is the payment serial saved in 9013k.
            w_PagoGanador_H.CodigoOperacion = w_reg9013k.serial_pago_l_9013k;
            // DiaOperacion is the 9017 date, while FechaHoraSolicitud and the breakdown date use
            // the server time.
            w_PagoGanador_H.DiaOperacion = w_9017_Para_Hacienda_SP.fecha_9017.ToString("yyyy-MM-dd");
            w_PagoGanador_H.FechaHoraSolicitud = ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");


            NL_Est_HA.E_Jugador_H w_Jugador_H = new NL_Est_HA.E_Jugador_H(); 
            w_PagoGanador_H.LocalID = w_EEstacion.local_id_9005;
            w_PagoGanador_H.TerminalID = w_EEstacion.terminal_id_9005;
            w_PagoGanador_H.NumeroAutenticacionReferencia = w_reg9013k.serial_g_9013k;
            w_PagoGanador_H.CodigoOperacionReferencia = w_reg9013k.serial_9013k;
            w_PagoGanador_H.MontoOperacion = 0;

            NL_Est_HA.E_DesglosePago_H w_DesglosePago_H = new NL_Est_HA.E_DesglosePago_H();
            w_DesglosePago_H.NoTicket = w_Estacion + "-" + w_Secuencia + w_Documento;
            w_DesglosePago_H.Fecha = ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");


            NL_Est_HA.E_DetallePago_H w_DetallePago_H = new NL_Est_HA.E_DetallePago_H();
            List<NL_Est_HA.E_JuegoPago_H> w_JuegoPago_H_Ls = new List<NL_Est_HA.E_JuegoPago_H>();

            var w_LG_9025_11_Fijos = w_CL_DB.lee_TGanador_9025_11(w_Estacion, w_Secuencia, w_Documento);

            NL_Est_HA.E_JuegoPago_H w_JuegoPago_H = new NL_Est_HA.E_JuegoPago_H();
            decimal w_TotalPago = 0;

            // Same mapping and summing as PagoTicket_HA. Lines that can't be mapped are skipped,
            // and a total of zero or less stops before anything is sent.
            foreach (var w_E9025_11 in w_LG_9025_11_Fijos)
            {
                w_JuegoPago_H = Busca_Lista_JuegoPago_H(ii_EGlobales_00GN, w_ELoteria, ii_LEGlobales_13GN, w_E9025_11);
                if (w_JuegoPago_H == null)
                {
                    continue;
                }
                w_TotalPago = w_TotalPago + w_JuegoPago_H.MontoPagado;
                w_JuegoPago_H_Ls.Add(w_JuegoPago_H);
            }

            if (w_TotalPago <= 0) return "No Pudo Leer El ticket Con Las Parametros de Hacienda";

            w_PagoGanador_H.MontoOperacion = w_TotalPago;
            w_DetallePago_H.Juego = w_JuegoPago_H_Ls;
            w_DesglosePago_H.Detalle = w_DetallePago_H;
            w_PagoGanador_H.DesglosePago = w_DesglosePago_H;
            w_PagoGanador_H.NumeroAutentificacionCalculado = w_reg9013k.serial_pago_c_9013k;

            try
            {
                var rjson = "";
                var Newtonsoft_JsonConvert_SerializeObject_w_Anulacion = Newtonsoft.Json.JsonConvert.SerializeObject(w_PagoGanador_H);
                // The "03" marker is written before sending, as on the live payment path.
                w_CL_DB.Inserta_9013w(ii_Serial, "03");

                bool w_Conecto_OK = false;
                var w_rr_Error = "";
                for (int w_chequeo = 0; w_chequeo < aa_NChequeo_HA; w_chequeo++)
                {
                    w_rr_Error = new CNL_WS_GN().Hacer_Peticion_H(w_PagoGanador_H.TipoOperacion, Newtonsoft_JsonConvert_SerializeObject_w_Anulacion, ii_EGlobales_01GN_H, ref rjson);
                    if (w_rr_Error == "")
                    {
                        w_Conecto_OK = true;
                        break;
                    }
                }

                // Without a connection, a message is returned and the calculated record stays for
                // a later run.
                if (!w_Conecto_OK) return "No Tuvo Respueta De Hacienda";

                var w_Respuesta = new NL_Est_HA.E_Respuesta_PagoGana_H();

                w_Respuesta = Newtonsoft.Json.JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_PagoGana_H>(rjson);

                rr_NumeroAutentificacion = (w_Respuesta.NumeroAutentificacion ?? "").ToString().Trim();

                if (rr_NumeroAutentificacion == null || rr_NumeroAutentificacion == "") rr_NumeroAutentificacion = "NA";

                // MontoISR from the answer is stored with the paid total. Both values are written
                // unquoted with decimal.ToString().
                var w_ISR = w_Respuesta.MontoISR;

                var w_Mensaje_En_Cero = " U9013k_PC " + "'" + aa_EVGlobales.Compania + "','" +
                    Sql_Txt(ii_Serial) + "','" + Sql_Txt(rr_NumeroAutentificacion) + "'," + w_TotalPago.ToString() + "," + w_ISR.ToString();
                w_return = new CNL_DB().Update_Insert_Auto(w_Mensaje_En_Cero);

            }
            catch (Exception w_Ex)
            {
                var w_ToString_ex = w_Ex.Message.ToString().ToUpper().Trim();
                return new Lib_BELRELOR().Borra_Char_Esp(w_ToString_ex);
            }
            return "";
        }

    }
}
