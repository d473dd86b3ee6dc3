/*
 * Turns one incoming '#'-separated request frame into a reply frame for contract lookup, payment
 * or top-up, package purchase or query, annulment, status query, pending send or balance.
 * Peticion_Midas is the entry point: it checks the weekday's sales hours, rolls the configuration
 * date and daily log name over, refuses an empty or expired token, maps the command code through
 * Busca_CMD and dispatches to a worker method. Each worker builds a provider URL, reads it with
 * PagoServicio.Lee_URL, deserializes the JSON with Newtonsoft.Json, updates stored records through
 * PagoServicio and hands back an "@code#text%" frame through a ref string. The fields aa_EConf,
 * aa_LProveedor and aa_EToken are set by Peticion_Midas and read by the workers, and several
 * workers empty the token in aa_EToken when the provider answers "14". Busca_Token writes the
 * token file in a "token|expiry" layout that Lee_Token_DF reads back.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;
using System.IO;

namespace TELVADEX
{
    /// <summary>
    /// Holds the state the workers share between calls: the token, configuration and provider list
    /// last given to Peticion_Midas, plus the path of the daily log that every GrabaFile_NLF call
    /// in this class appends to.
    /// </summary>
    public class PagoServicio_MIDAS
    {
        /// <summary>
        /// Path of the token file; Busca_Token rewrites it as "token|yyyy-MM-dd HH:mm:ss" and
        /// Lee_Token_DF parses that same layout.
        /// </summary>
        public string aa_FToken = "C:\\FRecarga19N\\Token_MIDAS";
        /// <summary>
        /// Prefix of the daily log; the name for a day is this prefix followed by
        /// aa_EConf.fecha_Esp in yyMMdd form.
        /// </summary>
        public string aa_FNombre = "C:\\FRecarga19N\\F";
        /// <summary>
        /// Log file actually written, rebuilt as aa_FNombre + aa_EConf.fecha_Esp before most
        /// writes; until the first rebuild it equals the bare prefix, so a Busca_Token failure
        /// logged before any request goes there.
        /// </summary>
        public string aa_FNombre_Real = "C:\\FRecarga19N\\F";
        public bool aa_TieneToken = false;
        public List<ty_EProveedor> aa_LProveedor;
        /// <summary>
        /// Field initializer, so CNL_DB.LLena_EVGlobales runs each time an instance of this class
        /// is constructed.
        /// </summary>
        public E_VGlobales aa_EVGlobales = new CNL_DB().LLena_EVGlobales();
        public E_Conf aa_EConf;
        public E_reg9500a[] aa_reg9500a;
        public E_Token aa_EToken;
        public ty_EEntrada aa_Entrada;
        /// <summary>
        /// Passed with every provider JSON body to Borra_Char_Esp before deserialization; the set
        /// contains the '@', '#', '%' and '|' characters that the reply frames use as delimiters.
        /// </summary>
        public string aa_Char_esp = "@%^$#|'";
        /// <summary>
        /// Stores the configuration, provider list and token in the shared fields, validates sales
        /// hours, date and token, then decodes ii_Entrada and runs one command, returning its reply
        /// frame. ii_reg9500a must be indexable by DayOfWeek, from 0 for Sunday to 6 for Saturday.
        /// An exception outside the per-case handlers makes the method return an empty string.
        /// </summary>
        public string Peticion_Midas(E_Conf ii_EConf, List<ty_EProveedor> ii_LProveedor, E_reg9500a[] ii_reg9500a, E_Token ii_EToken, string ii_Entrada, DateTime ii_FechaServer)
        {
            aa_EConf = ii_EConf;
            aa_LProveedor = ii_LProveedor;
            // Kept in the field because the workers empty aa_EToken, not their ii_EToken argument,
            // when the provider answers "14".
            aa_EToken = ii_EToken;

            Lib_BELRELOR lib = new Lib_BELRELOR();
            PagoServicio bs = new PagoServicio();

            try
            {
                ty_EReg9223 reg9223;
                reg9223 = new ty_EReg9223();

                string Respuesta_rr = "";
                string comando = "";
                // Starting reply; the caller receives "@99" when the command matches no case, when
                // a case throws before assigning cmd, or when CF or CS find no stored record.
                string cmd = "@99";
                string cmd_r = "@99";

                string estacion = "";
                string proveedor_ID = "";
                string contrato = "";
                string canal_VELP = "";
                string Serial_Estacion = "";

                string Serial_Prov = "";
                string usuario = "";
                decimal valor_do;
                valor_do = 0;
                string Serial_Paquetico = "";
                string tipo_cmd = "";
                string Respuesta_Final = "";
                string id_Transaccion = "";
                string serial_Prov_r = "";

                Console.WriteLine(ii_Entrada);
                DateTime fecha_Ahora = ii_FechaServer;
                string fecha_Hoy = fecha_Ahora.ToString("yyMMdd");
                // Casting DayOfWeek gives 0 for Sunday through 6 for Saturday, which selects that
                // day's sales window in ii_reg9500a.
                int dia = (int)fecha_Ahora.DayOfWeek;
                string hora = fecha_Ahora.ToString("HHmmss");
                string hora_I = ii_reg9500a[dia].hora_i_9500a;
                string hora_F = ii_reg9500a[dia].hora_f_9500a;
                // Bounds are compared as strings with the six-digit HHmmss time, which orders like
                // numbers for equal-length digit strings: at 083000 with bounds 070000 and 220000,
                // Hora_i is positive and Hora_f negative, so the request goes on; at 230000 Hora_f
                // is positive and the out-of-hours frame is returned.
                int Hora_i = String.Compare(hora, hora_I);
                int Hora_f = String.Compare(hora, hora_F);
                if (Hora_i < 0 || Hora_f > 0)
                {
                    cmd = "@02#Fuera Del Horario De Venta De Recarga%";
                    return cmd;
                }
                // On the first request of a new server day the configuration date moves to today
                // and PagoServicio.Conf_reg9501b runs; this has to happen before the log name is
                // built below so that the new day's log file is used.
                if (aa_EConf.fecha_Esp != fecha_Hoy)
                {
                    aa_EConf.fecha_D = ii_FechaServer;
                    aa_EConf.fecha_Esp = aa_EConf.fecha_D.ToString("yyMMdd");

                    bool error_Conf = bs.Conf_reg9501b();
                }

                // An empty token, or one whose expiry is at or before the server time, is refused
                // without contacting the provider; workers that receive "14" set a far-past
                // expiry, so every later request stops here until the token is replaced.
                if (fecha_Ahora >= aa_EToken.fecha_vence || aa_EToken.token == "")
                {
                    cmd = "@02#Problema Al Leer Token, Intentelo De Nuevo%";
                    return cmd;
                }
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                // The raw frame, '%' included, is appended to the daily log before any parsing.
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, ii_Entrada, true);

                ii_Entrada = ii_Entrada.Replace("%", ""); //Ya se valido que tenga aqui, borrando aqui para no confundir con tag
                string[] subString = ii_Entrada.Split('#');

                comando = subString[0].Trim();
                // An empty first field makes comando[0] throw, which the outer catch turns into an
                // empty reply.
                if (comando[0] != '@')
                {
                    cmd = "@02#Problema Al Leer Trama %";
                    return cmd;
                }

                comando = comando.Substring(1, comando.Length - 1);
                // Busca_CMD returns "" for an unknown code; no case matches "", so the reply stays
                // "@99" and the log line is empty.
                tipo_cmd = Busca_CMD(comando, aa_EConf);
                estacion = "";
                contrato = "";
                Serial_Paquetico = "";
                valor_do = 0;
                proveedor_ID = "";
                Serial_Estacion = "";
                usuario = "";
                cmd_r = "";
                ty_EProveedor reg9224p = new ty_EProveedor();
                switch (tipo_cmd) //LCP es Pedir Contrato: @LCP#LOC|9998|1234567|B#|97|201228170124#%
                {

                    // Contract lookup: field 1 is "provider|contract" and field 4 the station with
                    // one trailing character that is cut off. The serial is the station followed
                    // by the server time as yyMMddHHmmss, so station "97" gives "97" plus twelve
                    // digits, and two lookups from one station in the same second share a serial.
                    case "LCP":
                        try
                        {
                            canal_VELP = " Leer Contrato ";
                            string Tram_ = subString[1].Trim();
                            string[] subString_ = Tram_.Split('|');
                            // A field 1 without '|' yields one part and is refused before any
                            // provider call.
                            if (subString_.Length < 2)
                            {
                                cmd = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return cmd;
                            }
                            proveedor_ID = subString_[0].ToString().ToUpper().Trim();
                            contrato = subString_[1].ToString().ToUpper().Trim();
                            estacion = subString[4].Trim();
                            estacion = estacion.Substring(0, estacion.Length - 1);
                            Serial_Estacion = estacion.Trim() + ii_FechaServer.ToString("yyMMddHHmmss");
                            // Provider settings for the ID come from aa_LProveedor through
                            // Pasa_LProveedor; Busca_Contrato puts its frame into cmd_r.
                            reg9224p = bs.Pasa_LProveedor(proveedor_ID, aa_LProveedor);
                            bool buscar_contrato = Busca_Contrato(reg9224p, aa_EToken, estacion, contrato, Serial_Estacion, ref cmd_r);
                            Respuesta_rr = Serial_Estacion + "#" + proveedor_ID + "#" + contrato + "#" + cmd;
                            cmd = cmd_r.ToString().Trim();
                            // An empty worker frame is replaced by a generic failure, and the log
                            // line is cut down to serial and that frame.
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Consultar Este contrato%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("9" + E.Message);
                        }
                        break;

                    // Payment or top-up: field 1 is "provider|contract", field 2 the amount read
                    // through val_qui_D, field 5 the station and field 6 the serial, upper-cased,
                    // which is sent to the provider and passed to update_reg9223_Pendiente.
                    case "P":
                        try
                        {
                            canal_VELP = " La Recarga ";
                            string Tram_ = subString[1].Trim();
                            string[] subString_ = Tram_.Split('|');
                            if (subString_.Length < 2)
                            {
                                cmd = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return cmd;
                            }
                            proveedor_ID = subString_[0].ToString().ToUpper().Trim();
                            contrato = subString_[1].ToString().ToUpper().Trim();
                            comando = subString[0].Trim();
                            valor_do = new Lib_BELRELOR().val_qui_D(subString[2]);
                            estacion = subString[5].Trim();
                            Serial_Estacion = subString[6].ToString().ToUpper().Trim();
                            reg9224p = bs.Pasa_LProveedor(proveedor_ID, aa_LProveedor);
                            bool buscar_contrato = Pago_Servicio(reg9224p, aa_EToken, estacion, contrato, valor_do, Serial_Estacion, ref cmd_r);
                            Respuesta_rr = Serial_Estacion + "#" + proveedor_ID + "#" + contrato + "#" + valor_do + "#" + cmd;
                            cmd = cmd_r.ToString().Trim();
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Recargar Este contrato%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("11" + E.Message);
                        }
                        break;

                    // Package purchase: like P, but the contract part of field 1 is
                    // "contract&package" split on '&', and both parts are required; "LOC|C100&PK7"
                    // gives provider "LOC", contract "C100" and package serial "PK7".
                    case "PQP":
                        try
                        {
                            canal_VELP = " La Recarga ";
                            string Tram_ = subString[1].Trim();
                            string[] subString_ = Tram_.Split('|');
                            if (subString_.Length < 2)
                            {
                                cmd = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return cmd;
                            }
                            proveedor_ID = subString_[0].ToString().ToUpper().Trim();
                            contrato = subString_[1].ToString().ToUpper().Trim();
                            string[] subString_c = contrato.Split('&');
                            if (subString_c.Length < 2)
                            {
                                cmd = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return cmd;
                            }
                            contrato = subString_c[0].ToString().ToUpper().Trim();
                            Serial_Paquetico = subString_c[1].ToString().ToUpper().Trim();
                            comando = subString[0].Trim();
                            valor_do = new Lib_BELRELOR().val_qui_D(subString[2]);
                            estacion = subString[5].Trim();
                            Serial_Estacion = subString[6].ToString().ToUpper().Trim();
                            reg9224p = bs.Pasa_LProveedor(proveedor_ID, aa_LProveedor);
                            bool buscar_contrato = Paga_Paquetico(reg9224p, aa_EToken, contrato, valor_do, Serial_Estacion, Serial_Paquetico, ref cmd_r);
                            // The log line joins provider and package with '&', following the
                            // incoming layout.
                            Respuesta_rr = Serial_Estacion + "#" + proveedor_ID + "&" + Serial_Paquetico + "#" + contrato + "#" + valor_do + "#" + cmd;
                            cmd = cmd_r.ToString().Trim();
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Recargar Este contrato%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("11" + E.Message);
                        }
                        break;

                    // Annulment: field 3 is the user and field 4 the serial used to read the
                    // stored record; a record with an empty station counts as not found, and break
                    // leaves the switch at once.
                    case "A":
                        try
                        {
                            canal_VELP = " La Anulación ";
                            usuario = subString[3].Trim();
                            Serial_Estacion = subString[4].Trim();
                            reg9223 = new CNL_DB().Lee_Pago_Servicio(Serial_Estacion);
                            if (reg9223.estacion_9223 == "")
                            {
                                cmd = "@02#No Pudo Encontrar Esta Transaccion%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                                break;
                            }
                            // The worker returns a record built by Pasa_Reg9223 and delivers the
                            // frame through cmd_r.
                            reg9223 = Anular_PagoServicio(aa_EToken, reg9223, usuario, ref cmd_r);
                            cmd = cmd_r.ToString().Trim();
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Encontrar Este Serial%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("12" + E.Message);
                        }
                        break;

                    // Status query: reads the stored record by serial, answers from its provider
                    // status when that status is already final, and otherwise asks the provider.
                    case "CF":
                        try
                        {
                            canal_VELP = " La Consulta ";
                            Serial_Estacion = subString[4].Trim();
                            reg9223 = new CNL_DB().Lee_Pago_Servicio(Serial_Estacion);
                            if (reg9223.serial_9223 != "")
                            {
                                proveedor_ID = reg9223.proveedor_9223;
                                contrato = reg9223.contrato_9223;
                                valor_do = reg9223.valor_9223;
                                estacion = reg9223.estacion_9223;
                                usuario = reg9223.respu_por_9223.Trim();
                                Serial_Prov = reg9223.serial_9223.Trim();
                                cmd = "";
                                // Letters P and R give an @00 already-paid frame and A an @01
                                // already-annulled frame, each carrying respu_por_9223; these are
                                // the letters Pago_Servicio and Paga_Paquetico pass last to
                                // update_reg9223_Pendiente.
                                if (reg9223.statu_prov_9223 == "P" || reg9223.statu_prov_9223 == "A" || reg9223.statu_prov_9223 == "R")
                                {
                                    switch (reg9223.statu_prov_9223)
                                    {
                                        case "A":
                                            cmd = "@01#Ya Esta Anulada#" + usuario + "%";
                                            break;

                                        case "R":
                                            cmd = "@00#Ya Esta Pago o Recargada#" + usuario + "%";
                                            break;

                                        case "P":
                                            cmd = "@00#Ya Esta Pago o Recargada#" + usuario + "%";
                                            break;
                                    }
                                    if (cmd != "")
                                    {
                                        Respuesta_rr = Serial_Estacion + "#" + cmd;
                                    }
                                }
                                // For any other status the provider is searched with the record's
                                // response date as both start and end of the range; only an active
                                // result becomes the reply, otherwise cmd is returned empty.
                                if (cmd == "")
                                {
                                    cmd = " ";
                                    Respuesta_rr = "Hasta El Momento, No Tiene Respuesta#" + Serial_Estacion;
                                    cmd = "";
                                    decimal monto = 0;
                                    if (Consulta_PagoServicio(aa_EToken, reg9223.proveedor_9223, reg9223.serial_9223, reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.contrato_9223, ref cmd_r, ref id_Transaccion, ref serial_Prov_r, ref monto))
                                    {
                                        cmd = cmd_r;
                                    }
                                }
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("13" + E.Message);
                        }
                        break;

                    // Balance: no frame fields are read; the provider comes from
                    // Pasa_LProveedor_1ER inside Pedir_Balance.
                    case "B":
                        try
                        {
                            canal_VELP = " El Balance ";

                            contrato = "";
                            valor_do = 0;
                            estacion = "";
                            Serial_Estacion = "";
                            bool bal = Pedir_Balance(aa_EToken, aa_LProveedor, ref cmd_r);
                            Respuesta_rr = cmd;
                            cmd = cmd_r.ToString().Trim();
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Buscar Balance#%";
                                Respuesta_rr = cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("14" + E.Message);
                        }
                        break;

                    // Same flow as CF, except that the record counts as found when proveedor_9223,
                    // not serial_9223, is non-empty.
                    case "CS":
                        try
                        {
                            canal_VELP = " La Consulta ";
                            Serial_Estacion = subString[4].Trim();
                            reg9223 = new CNL_DB().Lee_Pago_Servicio(Serial_Estacion);
                            if (reg9223.proveedor_9223 != "")
                            {
                                proveedor_ID = reg9223.proveedor_9223;
                                contrato = reg9223.contrato_9223;
                                valor_do = reg9223.valor_9223;
                                estacion = reg9223.estacion_9223;
                                usuario = reg9223.respu_por_9223.Trim();
                                Serial_Prov = reg9223.serial_9223.Trim();
                                cmd = "";
                                if (reg9223.statu_prov_9223 == "P" || reg9223.statu_prov_9223 == "A" || reg9223.statu_prov_9223 == "R")
                                {
                                    switch (reg9223.statu_prov_9223)
                                    {
                                        case "A":
                                            cmd = "@01#Ya Esta Anulada#" + usuario + "%";
                                            break;

                                        case "P":
                                            cmd = "@00#Ya Esta Pago o Recargada#" + usuario + "%";
                                            break;

                                        case "R":
                                            cmd = "@00#Ya Esta Pago o Recargada#" + usuario + "%";
                                            break;
                                    }
                                    if (cmd != "")
                                    {
                                        Respuesta_rr = Serial_Estacion + "#" + cmd;
                                    }
                                }
                                if (cmd == "")
                                {
                                    cmd = " ";
                                    Respuesta_rr = "Hasta El Momento, No Tiene Respuesta#" + Serial_Estacion;
                                    cmd = "";
                                    decimal valordo = 0;
                                    if (Consulta_PagoServicio(aa_EToken, reg9223.proveedor_9223, reg9223.serial_9223, reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.contrato_9223, ref cmd_r, ref id_Transaccion, ref serial_Prov_r, ref valordo))
                                    {
                                        cmd = cmd_r;
                                    }
                                }
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("15" + E.Message);
                        }
                        break;

                    // Sends a pending transaction; "EP" is recognized without any configured code,
                    // and the field layout and not-found test match A.
                    case "EP"://enviar pendiente
                        try
                        {
                            canal_VELP = " El Envio telefono pendiente :";
                            usuario = subString[3].Trim();
                            Serial_Estacion = subString[4].Trim();
                            reg9223 = new CNL_DB().Lee_Pago_Servicio(Serial_Estacion);
                            if (reg9223.estacion_9223 == "")
                            {
                                cmd = "@02#No Pudo Encontrar Esta Transaccion%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                                break;
                            }
                            reg9223 = EnviaPendiente_PagoServicio(aa_EToken, reg9223, usuario, ref cmd_r);
                            cmd = cmd_r.ToString().Trim();
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Encontrar Este Serial%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("12" + E.Message);
                        }
                        break;

                    // Package query: field 3 is the user and field 4 the serial; the stored record
                    // is passed to EnviaPendiente_PagoServicio, which sends the CFR request for
                    // it.
                    case "PQC"://consulta paquetico
                        try
                        {
                            canal_VELP = " Consulta Paquetico :";
                            usuario = subString[3].Trim();
                            Serial_Estacion = subString[4].Trim();
                            // Here reg9223 is the record read from storage for the serial.
                            reg9223 = new CNL_DB().Lee_Pago_Servicio(Serial_Estacion);
                            reg9223 = EnviaPendiente_PagoServicio(aa_EToken, reg9223, usuario, ref cmd_r);
                            cmd = cmd_r.ToString().Trim();
                            if (cmd == "")
                            {
                                cmd = "@02#No Pudo Encontrar Este Serial%";
                                Respuesta_rr = Serial_Estacion + "#" + cmd;
                            }
                        }
                        catch (Exception E)
                        {
                            Console.WriteLine("12" + E.Message);
                        }
                        break;
                }

                Respuesta_Final = proveedor_ID + "#" + contrato + "#" + valor_do.ToString() + "#" + estacion + "#" + Serial_Estacion;
                reg9223.estacion_9223 = estacion;
                reg9223.serial_9223 = Serial_Estacion;

                // Each dispatched command ends by appending its log line; paths that returned
                // earlier in this method skip it.
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, Respuesta_rr, true);

                return cmd;
            }
            catch (Exception)
            {
                // Reached, for example, when ii_reg9500a has no entry for the weekday or
                // subString[0] is empty.
                return "";
            }
        }

        private bool Pago_Servicio(ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Estacion, string ii_Contrato, decimal ii_valor, string ii_Serial, ref string rr_Repuesta)
        {
            CNL_DB lib_DB = new CNL_DB();
            PagoServicio bs = new PagoServicio();

            bool busca = false;
            rr_Repuesta = "";
            string repu = "";
            bool update = false;

            try
            {
                string txt_url = "";

                // Provider types RT and BL use the Recarga API with the recargar action; any other
                // type uses PagaFacil with the pago action and a trailing 0 segment. Serial and
                // contract are escaped with Uri.EscapeDataString, key and token go in unescaped,
                // and the amount uses decimal.ToString() under the current culture, so 150.5m
                // becomes "150.5" or "150,5" depending on the decimal separator.
                if (ii_EProveedor.tipo_9224p == "RT" || ii_EProveedor.tipo_9224p == "BL")
                {
                    txt_url = ii_EProveedor.url_1_9224a + "/Recarga.api2/" + ii_EProveedor.key_api_9224a + "/" + Uri.EscapeDataString(ii_Serial) + "/0Auth/" + ii_EToken.token + "/" + Uri.EscapeDataString(ii_Contrato) + "/recargar/DOP/" + ii_valor.ToString() + "/";
                }
                else
                {
                    txt_url = ii_EProveedor.url_1_9224a + "/PagaFacil.api2/" + ii_EProveedor.key_api_9224a + "/" + Uri.EscapeDataString(ii_Serial) + "/0Auth/" + ii_EToken.token + "/" + Uri.EscapeDataString(ii_Contrato) + "/pago/DOP/" + ii_valor.ToString()+"/0/";
                }              

                busca = false;
                string cmd = "";

                ty_ER_Trama resp = new ty_ER_Trama();
                string cod = "";
                int Reintentar = 0;
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    cmd = "";

                    repu = bs.Lee_URL(txt_url, ref cmd);

                    // Lee_URL returns the body and puts any error text in cmd; error text or an
                    // empty or null body ends the call with "@EE#<error>#%", the error text first
                    // passed through Borra_Char with "#".
                    if (cmd != "" || repu == null || repu == "")
                    {
                        cmd = new Lib_BELRELOR().Borra_Char(cmd, "#");
                        rr_Repuesta = "@EE#" + cmd + "#%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                        return false;
                    }
                    Reintentar = 4;
                    // The body goes through Borra_Char_Esp before it is parsed as ty_ER_Trama; the
                    // code is trimmed and passed through Solo_Dos before it is compared with "00".
                    repu = new Lib_BELRELOR().Borra_Char_Esp(repu, aa_Char_esp);
                    resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_ER_Trama>(repu);
                    cod = resp.cod.ToString().Trim();
                    cod = bs.Solo_Dos(cod);

                    // Any code other than "00" stores "T", the code and letter "A"; "14" also
                    // empties aa_EToken so later requests fail the token check. The reply shows
                    // resp.cod as received, not the Solo_Dos form.
                    if (cod != "00")
                    {
                        if (cod == "14")
                        {
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 01, 01);
                        }
                        update = bs.update_reg9223_Pendiente(ii_Serial, "T", cod, "", "A");
                        rr_Repuesta = "@" + resp.cod.Trim() + "#Intentelo De Nuevo, " + resp.msj + "%";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resp.msj, true);
                        return false;
                    }

                    busca = true;

                    // Success stores "X", the code, the provider's aut_cod and letter "R" for the
                    // serial.
                    update = bs.update_reg9223_Pendiente(ii_Serial, "X", cod, resp.aut_cod, "R");

                    //ya tenemos la variable de respuesta final se le manda la estacion que es el id unico // se le puede pasar algun segundo dato de repuesta // trabajo del, cmd
                    rr_Repuesta = "@" + cod + "#" + resp.msj.Trim()+ "#" + resp.aut_cod + "%";
                    aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                    new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                    return true;
                }
                cmd = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + cmd + "#%";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Annuls the provider transaction behind a stored record and returns the record
        /// Pasa_Reg9223 builds from the input, with respu_por_9223 and serial_anula_prov_9223 taken
        /// from the provider reply. The stored row is changed through Anula_Reg9223 only when the
        /// code is "00".
        /// </summary>
        private ty_EReg9223 Anular_PagoServicio(E_Token ii_EToken, ty_EReg9223 ii_reg9223, string ii_Usuario, ref string rr_Repuesta)
        {
            bool busca = false;
            string Mens_local = "";
            PagoServicio bs = new PagoServicio();
            ty_EReg9223 reg9223 = bs.Pasa_Reg9223(ii_reg9223);
            string repu = "";
            string id_Transaccion = "";
            string serial_Prov = "";

            try
            {
                rr_Repuesta = "";
                bool edit = false;
                string cod = "";
                string respuesta = "";
                ty_EProveedor provedor = bs.Pasa_LProveedor(reg9223.proveedor_9223, aa_LProveedor);
                busca = false;
                decimal monto = 0;
                // The transaction search runs first; on an active result the two characters after
                // '@' become cod, so "@00#Activo #X9%" gives "00", and a frame shorter than three
                // characters leaves both values empty. Every later path overwrites rr_Repuesta, so
                // the caller sees only the annulment outcome.
                if (Consulta_PagoServicio(aa_EToken, reg9223.proveedor_9223, reg9223.serial_9223, reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.contrato_9223, ref rr_Repuesta, ref id_Transaccion, ref serial_Prov, ref monto))
                {
                    try
                    {
                        respuesta = rr_Repuesta.Trim();
                        cod = respuesta.Substring(1, 2);
                    }
                    catch (Exception)
                    {
                        respuesta = "";
                        cod = "";
                    }
                }

                string txt_url = "";

                // RT and BL providers annul by serial alone on the Recarga API; others also send
                // the escaped contract on PagaFacil.
                if (provedor.tipo_9224p == "RT" || provedor.tipo_9224p == "BL")
                {
                    txt_url = provedor.url_1_9224a + "/Recarga.api2/" + provedor.key_api_9224a + "/" + Uri.EscapeDataString(reg9223.serial_9223) + "/0Auth/" + ii_EToken.token + "/anular/";
                }
                else
                {
                    txt_url = provedor.url_1_9224a + "/PagaFacil.api2/" + provedor.key_api_9224a + "/" + Uri.EscapeDataString(reg9223.serial_9223) + "/0Auth/" + ii_EToken.token + "/" + Uri.EscapeDataString(reg9223.contrato_9223) + "/anular/";
                }                

                busca = false;
                ty_ER_Trama resp = new ty_ER_Trama();
                int Reintentar = 0;
                string json = "";
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";

                    json = bs.Lee_URL(txt_url, ref Mens_local);

                    // A transport error or empty body clears respu_por_9223 and returns an @EE
                    // frame without touching the stored row.
                    if (Mens_local != "" || json == null || json == "")
                    {
                        Mens_local = new Lib_BELRELOR().Borra_Char(Mens_local, "#");
                        rr_Repuesta = "@EE#" + Mens_local + "#%";
                        reg9223.respu_por_9223 = "";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return reg9223;
                    }
                    Reintentar = 4;
                    json = new Lib_BELRELOR().Borra_Char_Esp(json, aa_Char_esp);
                    resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_ER_Trama>(json);
                    // The code and aut_cod are written into the returned record before the success
                    // test, so a refused annulment still carries the provider's code.
                    repu = resp.cod.ToString().Trim();
                    repu = bs.Solo_Dos(repu);
                    reg9223.respu_por_9223 = repu;
                    reg9223.serial_anula_prov_9223 = resp.aut_cod.ToString();
                    if (repu != "00")
                    {
                        if (repu == "14")
                        {
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                        }
                        rr_Repuesta = "@" + resp.cod.Trim() + "#Intentelo De Nuevo, " + resp.msj + "%";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resp.msj, true);
                        return reg9223;
                    }

                    busca = true;
                    // The stored row is found by the input record's serial and receives the
                    // provider's annul reference and the requesting user.
                    edit = bs.Anula_Reg9223(ii_reg9223.serial_9223, reg9223.serial_anula_prov_9223, ii_Usuario);

                    //ya tenemos la variable de respuesta final se le manda la estacion que es el id unico // se le puede pasar algun segundo dato de repuesta // trabajo del, cmd
                    rr_Repuesta = "@" + repu + "#" + resp.msj.Trim() + "%";
                    aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                    new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                    return reg9223;
                }
                Mens_local = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + Mens_local + "#%";
                reg9223.respu_por_9223 = "";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                return reg9223;
            }
            catch (Exception e)
            {
                // The message, passed through Borra_Char with "#", becomes the text of the @EE
                // frame set after the catch.
                Mens_local = new Lib_BELRELOR().Borra_Char(e.Message, "#");
                Console.WriteLine(e.Message);
            }
            rr_Repuesta = "@EE#" + Mens_local + "#%";
            return reg9223;
        }

        /// <summary>
        /// Sends the CFR request for a stored record and, on "00", marks it through
        /// EnviaPendiente_Reg9223 with the user. Returns the Pasa_Reg9223 record with
        /// respu_por_9223 and serial_anula_prov_9223 set from the reply, as Anular_PagoServicio
        /// does; aa_EToken is not touched whatever code comes back.
        /// </summary>
        private ty_EReg9223 EnviaPendiente_PagoServicio(E_Token ii_EToken, ty_EReg9223 ii_reg9223, string ii_Usuario, ref string rr_Repuesta)
        {
            bool busca = false;
            string Mens_local = "";
            PagoServicio bs = new PagoServicio();
            ty_EReg9223 reg9223 = bs.Pasa_Reg9223(ii_reg9223);
            string repu = "";

            try
            {
                rr_Repuesta = "";
                bool edit = false;
                ty_EProveedor provedor = bs.Pasa_LProveedor(reg9223.proveedor_9223, aa_LProveedor);
                decimal monto = 0;
                string txt_url = "";

                // Both branches build the same Recarga URL with the CFR action.
                if (provedor.tipo_9224p == "RT" || provedor.tipo_9224p == "BL")
                {
                    txt_url = provedor.url_1_9224a + "/Recarga.api2/" + provedor.key_api_9224a + "/" + Uri.EscapeDataString(reg9223.serial_9223) + "/0Auth/" + ii_EToken.token + "/CFR/";
                }
                else
                {
                    txt_url = provedor.url_1_9224a + "/Recarga.api2/" + provedor.key_api_9224a + "/" + Uri.EscapeDataString(reg9223.serial_9223) + "/0Auth/" + ii_EToken.token + "/CFR/";
                }
                busca = false;
                ty_ER_Trama resp = new ty_ER_Trama();
                int Reintentar = 0;
                string json = "";
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";

                    json = bs.Lee_URL(txt_url, ref Mens_local);

                    if (Mens_local != "" || json == null || json == "")
                    {
                        Mens_local = new Lib_BELRELOR().Borra_Char(Mens_local, "#");
                        rr_Repuesta = "@EE#" + Mens_local + "#%";
                        reg9223.respu_por_9223 = "";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return reg9223;
                    }
                    Reintentar = 4;
                    json = new Lib_BELRELOR().Borra_Char_Esp(json, aa_Char_esp);
                    resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_ER_Trama>(json);
                    repu = resp.cod.ToString().Trim();
                    repu = bs.Solo_Dos(repu);
                    reg9223.respu_por_9223 = repu;
                    reg9223.serial_anula_prov_9223 = resp.aut_cod.ToString();
                    // A code other than "00" returns at once with the provider message and no
                    // stored-row change.
                    if (repu != "00")
                    {
                        rr_Repuesta = "@" + resp.cod.Trim() + "#Intentelo De Nuevo, " + resp.msj + "%";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resp.msj, true);
                        return reg9223;
                    }

                    busca = true;
                    edit = bs.EnviaPendiente_Reg9223(ii_reg9223.serial_9223, ii_Usuario);

                    //ya tenemos la variable de respuesta final se le manda la estacion que es el id unico // se le puede pasar algun segundo dato de repuesta // trabajo del, cmd
                    rr_Repuesta = "@" + repu + "#" + resp.msj.Trim() + "%";
                    aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                    new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                    return reg9223;
                }
                Mens_local = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + Mens_local + "#%";
                reg9223.respu_por_9223 = "";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                return reg9223;
            }
            catch (Exception e)
            {
                Mens_local = new Lib_BELRELOR().Borra_Char(e.Message, "#");
                Console.WriteLine(e.Message);
            }
            rr_Repuesta = "@EE#" + Mens_local + "#%";
            return reg9223;
        }

        /// <summary>
        /// Fetches the provider's package catalogue as E_Paqueticos; the parsed object is returned
        /// only when its code is "00", and on a transport error, a refusal or an exception the
        /// caller gets a new empty E_Paqueticos, with rr_Repuesta telling which. The log name is
        /// built from aa_EConf.fecha_Esp, so aa_EConf needs to be set, as Peticion_Midas does.
        /// </summary>
        public E_Paqueticos Lee_Paqueticos(E_Token ii_EToken, ty_EProveedor ii_EProveedor, E_Conf ii_EConf_PS, ref string rr_Repuesta)
        {
            bool busca = false;
            string Mens_local = "";
            E_Paqueticos EPaq = new E_Paqueticos();
            try
            {
                rr_Repuesta = "";

                string txt_url = "";
                busca = false;
                // Token comes before the consultar action and the key after it, the reverse of the
                // Recarga and PagaFacil URLs, which put the key first.
                txt_url = ii_EProveedor.url_1_9224a + "/Paqueticos.api2/0Auth/" + ii_EToken.token + "/consultar/" + ii_EProveedor.key_api_9224a;                
                busca = false;
                int Reintentar = 0;
                string json = "";

                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";

                    json = new PagoServicio().Lee_URL(txt_url, ref Mens_local);

                    if (Mens_local != "" || json == null || json == "")
                    {
                        Mens_local = new Lib_BELRELOR().Borra_Char(Mens_local, "#");
                        rr_Repuesta = "@EE#" + Mens_local + "#%";

                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                        return EPaq;
                    }
                    Reintentar = 4;
                    json = new Lib_BELRELOR().Borra_Char_Esp(json, aa_Char_esp);
                    EPaq = Newtonsoft.Json.JsonConvert.DeserializeObject<E_Paqueticos>(json);

                    // A code other than "00" discards the parsed object, and only the code is
                    // logged.
                    if (EPaq.cod != "00")
                    {                        
                        rr_Repuesta = "@" + EPaq.cod.Trim() + "#Intentelo De Nuevo %";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, EPaq.cod, true);
                        return new E_Paqueticos(); 
                    }                    

                    return EPaq;
                }
                Mens_local = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + Mens_local + "#%";

                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                return new E_Paqueticos();
            }
            catch (Exception e)
            {
                Mens_local = new Lib_BELRELOR().Borra_Char(e.Message, "#");
                Console.WriteLine(e.Message);
            }
            rr_Repuesta = "@EE#" + Mens_local + "#%";
            return new E_Paqueticos();
        }

        /// <summary>
        /// Buys package ii_Paquete_ID for a contract, with ii_Serial as the transaction serial;
        /// outcomes, reply frames and record updates follow Pago_Servicio, except that the
        /// authorization comes from cod_auto rather than aut_cod.
        /// </summary>
        public bool Paga_Paquetico(ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Contrato, decimal ii_valor, string ii_Serial, string ii_Paquete_ID, ref string rr_Repuesta)
        {
            bool busca = false;
            string mens_local = "";
            CNL_DB lib_DB = new CNL_DB();
            PagoServicio bs = new PagoServicio();
            ty_ER_Trama resp = new ty_ER_Trama();
            bool update = false;

            try
            {
                rr_Repuesta = "";
                bool edit = false;
                busca = false;
                decimal monto = 0;

                // Order is token, comprar action, key, then the escaped contract, package and
                // serial.
                string txt_url = ii_EProveedor.url_1_9224a + "/Paqueticos.api2/0Auth/" 
                    + ii_EToken.token + "/comprar/" + ii_EProveedor.key_api_9224a + "/" + Uri.EscapeDataString(ii_Contrato) + "/" + Uri.EscapeDataString(ii_Paquete_ID) + "/" + Uri.EscapeDataString(ii_Serial) + "/";

                busca = false;
                ty_ER_Trama rep = new ty_ER_Trama();
                int Reintentar = 0;
                string cmd = "";
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    cmd = "";

                    string repu = bs.Lee_URL(txt_url, ref cmd);

                    if (cmd != "" || repu == null || repu == "")
                    {
                        cmd = new Lib_BELRELOR().Borra_Char(cmd, "#");
                        rr_Repuesta = "@EE#" + cmd + "#%";
                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);

                        return false;
                    }
                    Reintentar = 4;
                    repu = new Lib_BELRELOR().Borra_Char_Esp(repu, aa_Char_esp);
                    rep = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_ER_Trama>(repu);
                    string cod = rep.cod.ToString().Trim();
                    cod = bs.Solo_Dos(cod);
                    // Refusal stores "T" and letter "A" for the serial, and "14" also empties
                    // aa_EToken.
                    if (cod != "00")
                    {
                        if (cod == "14")
                        {
                            aa_EToken.token = "";
                            aa_EToken.fecha_vence = new DateTime(1900, 01, 01);
                        }
                        update = bs.update_reg9223_Pendiente(ii_Serial, "T", cod, "", "A");
                        rr_Repuesta = "@" + rep.cod.Trim() + "#Intentelo De Nuevo, " + rep.msj + "%";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rep.msj, true);
                        return false;
                    }

                    busca = true;

                    // Success stores "X", the code, cod_auto and letter "R"; the reply is
                    // "@00#msj#cod_auto%".
                    update = bs.update_reg9223_Pendiente(ii_Serial, "X", cod, rep.cod_auto, "R");

                    //ya tenemos la variable de respuesta final se le manda la estacion que es el id unico // se le puede pasar algun segundo dato de repuesta // trabajo del, cmd
                    rr_Repuesta = "@" + cod + "#" + rep.msj.Trim() + "#" + rep.cod_auto + "%";
                    aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                    new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                    return true;
                }
                cmd = "No Tiene Respuesta";
                rr_Repuesta = "@EE#" + cmd + "#%";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Requests a new access token with the user and key held in rr_Token; on "00" it stores
        /// token and expiry in rr_Token and rewrites the token file. rr_Token is first reset to an
        /// empty token with a far-past expiry, so any failure leaves it in the state Peticion_Midas
        /// refuses.
        /// </summary>
        public bool Busca_Token(ref E_Token rr_Token)
        {
            PagoServicio bs = new PagoServicio();
            rr_Token.token = "";
            rr_Token.fecha_vence = new DateTime(1900, 1, 1);

            bool busca = false;
            string json = "";

            try
            {
                busca = false;
                // User and key come from the token record's own 9500d fields, not from a provider
                // entry.
                string txt_url = rr_Token.url_1_9500d + "/Auth_Access.api2/" + rr_Token.usuario_9500d + "/" + rr_Token.key_9500d + "/1440/";
                string Mens_local = "";
                int Reintentar = 0;
                // A Lee_URL error, an empty body or a parse exception moves on to the next of
                // three attempts; any parsed reply, accepted or refused, ends the method.
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";
                    json = bs.Lee_URL(txt_url, ref Mens_local);
                    if (Mens_local == "" && json != "")
                    {
                        try
                        {
                            EW_Token resp = Newtonsoft.Json.JsonConvert.DeserializeObject<EW_Token>(json);
                            string cod = resp.cod.ToString().Trim();
                            cod = bs.Solo_Dos(cod);
                            if (cod == "00")
                            {
                                rr_Token.token = resp.token.Trim();
                                try
                                {
                                    // If expira_en does not parse, fecha_vence keeps the far-past
                                    // value set at entry, and that value is what gets written to
                                    // the file.
                                    rr_Token.fecha_vence = DateTime.Parse(resp.expira_en.ToString().Trim());
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("17" + e.Message);
                                }
                                // Written in the "token|expiry" layout Lee_Token_DF splits on '|'
                                // and parses back.
                                new Lib_BELRELOR().GrabaFile_Update(aa_FToken, rr_Token.token + "|" + rr_Token.fecha_vence.ToString("yyyy-MM-dd HH:mm:ss"), false);
                            }
                            else
                            {
                                // A refusal logs the raw JSON and ends without further attempts.
                                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "No Pudo Leer El Token" + json.ToString(), true);
                                return false;
                            }
                            return true;
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("18" + e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("19" + e.Message);
            }
            return false;
        }

        private bool Pedir_Balance(E_Token ii_EToken, List<ty_EProveedor> ii_LProveedor, ref string rr_Repuesta)
        {
            PagoServicio bs = new PagoServicio();
            bool busca = false;
            rr_Repuesta = "";

            string json = "";
            string txt_url = "";

            Lib_BELRELOR lib = new Lib_BELRELOR();

            ty_EProveedor reg9224p = bs.Pasa_LProveedor_1ER(ii_LProveedor);

            try
            {
                txt_url = reg9224p.url_1_9224a + "/Balance.api2//0Auth/" + ii_EToken.token + "/DOP/";

                busca = false;
                string Mens_local = "";
                int Reintentar = 0;
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";
                    json = bs.Lee_URL(txt_url, ref Mens_local);
                    if (Mens_local == "" && json != "" && json != null)
                    {
                        Reintentar = 4;
                        // Replace changes every "ref" in the text, keys and values alike, so a
                        // value "preferente" becomes "pref_Rerente".
                        json = json.Replace("ref", "ref_R"); // Es porque ref es palabra reservada. No borrar
                        json = lib.Borra_Char_Esp(json, aa_Char_esp);

                        ty_EB_Trama resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_EB_Trama>(json);
                        // The code is normalized with Solo_Dos only for the comparison; the reply
                        // frame uses resp.cod as received.
                        string cod = resp.cod.ToString().Trim();
                        cod = bs.Solo_Dos(cod);
                        if (cod != "00")
                        {
                            if (cod == "14")
                            {
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 01, 01);
                            }
                            rr_Repuesta = "@" + resp.cod.Trim() + "#" + resp.msg + "%";
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resp.msg, true);
                            return false;
                        }
                        rr_Repuesta = "@00#" + resp.msg.ToString().Trim() + "#" + resp.balance.ToString().Trim() + "%";

                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("20" + e.Message);
            }

            rr_Repuesta = "@EE#Problema de Coneccion%";
            Console.WriteLine(rr_Repuesta);
            aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
            return false;
        }

        /// <summary>
        /// Maps a bare command code to the case label Peticion_Midas switches on. "EP" is fixed;
        /// the rest are compared in order with codes configured in E_Conf, so if two settings hold
        /// the same code the earlier test wins, e.g. cmd_pedir over cmd_confirmar. No match, or an
        /// exception while reading ii_EConf, gives "", which matches no case.
        /// </summary>
        private string Busca_CMD(string ii_cmd, E_Conf ii_EConf)
        {
            try
            {
                if (ii_cmd == "EP") return "EP";
                if (ii_EConf.cmd_pedir == ii_cmd) return "P";
                if (ii_EConf.cmd_confirmar == ii_cmd) return "CF";
                if (ii_EConf.cmd_anular == ii_cmd) return "A";
                if (ii_EConf.cmd_Consultar == ii_cmd) return "CS";
                if (ii_EConf.cmd_BContrato == ii_cmd) return "LCP";
                if (ii_EConf.cmd_balance == ii_cmd) return "B";
                if (ii_EConf.cmd_PaqueticoPedir_MIDAS == ii_cmd) return "PQP";
                if (ii_EConf.cmd_PaqueticoConsulta_MIDAS == ii_cmd) return "PQC";
            }
            catch (Exception e)
            {
                Console.WriteLine("21" + e.Message);
            }

            return "";
        }

        private bool Consulta_PagoServicio(E_Token ii_EToken, string ii_Proveedor, string ii_Serial, string ii_SFecha_Ini, string ii_SFecha_Fin, string ii_Contrato, ref string rr_Repuesta, ref string rr_TransactionId, ref string rr_Serial_Prov, ref decimal rr_monto)
        {
            PagoServicio bs = new PagoServicio();
            bool busca = false;
            rr_Repuesta = "";
            rr_TransactionId = "";
            rr_Serial_Prov = "";
            rr_monto = 0;
            string cod = "";
            ty_EReg9223 reg9223 = new ty_EReg9223();

            // Upper-cased and trimmed before the try, so an exception here reaches the caller.
            ii_Serial = ii_Serial.ToString().ToUpper().Trim();
            try
            {
                ty_EProveedor provedor = bs.Pasa_LProveedor(ii_Proveedor, aa_LProveedor);
                string txt_url = "";

                // Both branches build the same gettransac URL: token, key, start and end dates as
                // yyyy-MM-dd, the escaped serial and two 0 segments.
                if (provedor.tipo_9224p == "RT" || provedor.tipo_9224p == "BL")
                {
                    txt_url = provedor.url_1_9224a + "/Serv_Servicios.api2/gettransac/0Auth/" + ii_EToken.token + "/" + provedor.key_api_9224a + "/" + ii_SFecha_Ini + "/" + ii_SFecha_Fin + "/" + Uri.EscapeDataString(ii_Serial) + "/0/0/";
                }
                else
                {
                    txt_url = provedor.url_1_9224a + "/Serv_Servicios.api2/gettransac/0Auth/" + ii_EToken.token + "/" + provedor.key_api_9224a + "/" + ii_SFecha_Ini + "/" + ii_SFecha_Fin + "/" + Uri.EscapeDataString(ii_Serial) + "/0/0/";
                }
                                
                Lib_BELRELOR lib = new Lib_BELRELOR();
                busca = false;
                string Mens_local = "";
                string json = "";
                ty_EVT_Trama resp = new ty_EVT_Trama();
                int Reintentar = 0;
                // Up to three attempts while Lee_URL fails or returns nothing; a parsed reply
                // returns at once.
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";

                    json = bs.Lee_URL(txt_url, ref Mens_local);
                    if (Mens_local == "" && json != "" && json != null)
                    {
                        Reintentar = 4;

                        json = lib.Borra_Char_Esp(json, aa_Char_esp);

                        resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_EVT_Trama>(json);
                        // Code "14" empties aa_EToken, and the failure frame repeats the raw code
                        // in its text.
                        cod = resp.cod.ToString().Trim();
                        cod = bs.Solo_Dos(cod);
                        if (cod != "00")
                        {
                            if (cod == "14")
                            {
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                            }
                            rr_Repuesta = "@" + resp.cod.Trim() + "#Intentelo De Nuevo, Cod: " + resp.cod + "%";
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "Cod: " + resp.cod.Trim(), true);
                            return false;
                        }
                        busca = true;
                        bool Activa = false;
                        string Serial_Prov = "";
                        // Worked case: entries (A1, estado 1, monto 100) and (B2, estado 0, monto
                        // 50) give rr_monto 100, id B2 and "@00#Activo #B2%"; an empty list gives
                        // "@01#No Activo #%". The sum is kept in a float and cast to decimal at
                        // the end.
                        float Valor_local = 0;
                        foreach (ty_EVTD_Trama TransD in resp.transac)//leyendo cada transacción
                        {
                            Serial_Prov = TransD.x_id;
                            if(TransD.estado==1)
                            {
                                Activa = true;
                                Valor_local = Valor_local + TransD.monto;
                            }
                        }
                        rr_monto = (decimal)Valor_local;
                        rr_TransactionId = Serial_Prov;
                        rr_Serial_Prov = Serial_Prov;
                        if (!Activa)
                        {
                            rr_Repuesta = "@01#No Activo #" + Serial_Prov + "%";
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "No Activo: " + Serial_Prov, true);
                            return false;
                        }
                        rr_Repuesta = "@00#Activo #" + Serial_Prov + "%";
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "Activo: " + Serial_Prov, true);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions, including a null transac list, give "@EE#message#%" and no log
                // write.
                busca = false;
                string Mens_local = e.Message.ToString().Trim();
                Mens_local = new Lib_BELRELOR().Borra_Char(Mens_local, "#");
                cod = "EE";
                rr_Repuesta = "@" + cod + "#" + Mens_local + "#%";
                return false;
            }
            // Reached after three attempts without a usable body.
            rr_Repuesta = "@01#No Tuvo Respuesta #%";
            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
            return false;
        }

        private bool Busca_Contrato(ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Estacion, string ii_Contrato, string ii_Serial, ref string rr_Repuesta)
        {
            PagoServicio bs = new PagoServicio();
            bool busca = false;
            rr_Repuesta = "";
            string json = "";
            string repu = "";

            Lib_BELRELOR lib = new Lib_BELRELOR();

            try
            {
                string txt_url = ii_EProveedor.url_1_9224a + "/PagaFacil.api2/" + ii_EProveedor.key_api_9224a + "/" + Uri.EscapeDataString(ii_Serial) + "/0Auth/" + ii_EToken.token + "/" + Uri.EscapeDataString(ii_Contrato) + "/cons/";

                busca = false;
                string Mens_local = "";
                int Reintentar = 0;
                while (Reintentar < 3 && busca == false)
                {
                    Reintentar = Reintentar + 1;
                    Mens_local = "";
                    json = bs.Lee_URL(txt_url, ref Mens_local);
                    if (Mens_local == "" && json != "" && json != null)
                    {
                        Reintentar = 4;

                        // The renamed key is what ty_EPP_Factura exposes as ref_R.
                        json = json.Replace("ref", "ref_R"); // Es porque ref es palabra reservada. No borrar
                        json = lib.Borra_Char_Esp(json, aa_Char_esp);

                        ty_EPP_Trama resp = Newtonsoft.Json.JsonConvert.DeserializeObject<ty_EPP_Trama>(json);
                        // Code "14" empties aa_EToken; any other refusal passes resp.msg through
                        // unchanged.
                        string cod = resp.cod.ToString().Trim();
                        cod = bs.Solo_Dos(cod);
                        if (cod != "00")
                        {
                            if (cod == "14")
                            {
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                            }
                            rr_Repuesta = "@" + resp.cod.Trim() + "#" + resp.msg + "%";
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resp.msg, true);
                            return false;
                        }

                        repu = ii_Serial + "|" + resp.Cliente.nombre.Trim() + "|" + resp.Cliente.apellidos.Trim() + "|" + resp.fact_pendientes.Trim() + "|" + resp.total_pagar.Trim();
                        repu = repu + "^";
                        string nn = "";
                        // A null invoice list gets "@02#No Encontro Balance Pendiente %" even
                        // though the lookup code was "00".
                        if (resp.facturas == null)
                        {
                            rr_Repuesta = "@02#No Encontro Balance Pendiente %";
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resp.msg, true);
                            return false;
                        }
                        else
                        {
                            foreach (ty_EPP_Factura factura in resp.facturas)
                            {
                                // Invoice dates go through Borra_Char_Esp with " -" and the
                                // reference with aa_Char_esp; nn is empty before the first record
                                // and '$' after it.
                                repu = repu + nn + lib.Borra_Char_Esp(factura.fecha_fact, " -").Trim() + "|" + lib.Borra_Char_Esp(factura.fecha_venc, " -").Trim() + "|" + lib.Borra_Char_Esp(factura.ref_R,aa_Char_esp).Trim() + "|" + factura.total.Trim() + "|" + factura.pago_min.Trim() + "|" + factura.pago_total.Trim() + "|" + factura.pago_reconex.Trim() + "|" + factura.pago_atraso.Trim();
                                nn = "$";
                            }
                            rr_Repuesta = "@00#" + repu + "%";
                            aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                            return true;
                        }
                    }
                }
                // Reached when three attempts produced no usable body.
                rr_Repuesta = "@EE#Problema de Coneccion%";
                Console.WriteLine(rr_Repuesta);
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                return false;
            }
            catch (Exception e)
            {
                string err = lib.Borra_Char_Esp(e.Message, aa_Char_esp).Trim();

                rr_Repuesta = "@EE#Error: " + err + "%";
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                return true;
            }
        }

        /// <summary>
        /// Reads the token file written by Busca_Token. All lines are joined with no separator, and
        /// the text must split on '|' into exactly two parts: the token and an expiry that
        /// DateTime.Parse accepts. An empty or missing file, another part count or an unparsable
        /// date returns false with a far-past expiry; after a failed date parse rr_Token still
        /// holds the token already read.
        /// </summary>
        public bool Lee_Token_DF(ref string rr_Token, ref DateTime rr_Fecha_vence)
        {
            rr_Token = "";
            rr_Fecha_vence = new DateTime(1900, 1, 1);

            int Cnt = 0;
            string Texto = "";
            try
            {
                string t;
                StreamReader sr = new StreamReader(aa_FToken);
                while ((t = sr.ReadLine()) != null)
                {
                    Texto = Texto + t;
                    Cnt++;
                }
                if (Cnt == 0) return false;
                sr.Close();
                string[] subtrama;
                subtrama = Texto.Split('|');
                // "abc|date|x" has three parts and is refused, as is a file without any '|'.
                if (subtrama.Length != 2) return false;
                try
                {
                    rr_Token = subtrama[0].ToString().Trim();
                    rr_Fecha_vence = DateTime.Parse(subtrama[1].ToString().Trim());
                    return true;
                }
                catch (Exception e)
                {
                    Console.WriteLine("26" + e.Message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("27" + e.Message);
            }
            return false;
        }
    }
}
