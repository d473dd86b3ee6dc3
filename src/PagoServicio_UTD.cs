/*
 * Serves a text-protocol front end for bill payments and top-ups by turning '#'-separated request
 * frames into SOAP calls on the WR_UTD service or HTTP calls to a REST endpoint. Peticion_UTD
 * checks the selling window, logs the frame to a daily file, maps the command and dispatches to
 * one private helper per operation. Each helper opens its own service client, logs in with a
 * provider's credentials, makes one operation call and builds a reply of the form "@code#fields%".
 * Peticion_UTD must run first, because the helpers read the configuration, provider list and token
 * it stores in the aa_ fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Npgsql;

using System.Net;

using Newtonsoft.Json;

namespace TELVADEX
{
	/// <summary>
	/// Keeps the state of the current request in public fields that Peticion_UTD overwrites on each
	/// call and the helpers read back, so one instance carries the configuration, provider list,
	/// token and log name between calls.
	/// </summary>
	public class PagoServicio_UTD
	{
        /// <summary>
        /// Filled by a database read through CNL_DB each time an instance is created, before any
        /// other member runs.
        /// </summary>
        public E_VGlobales aa_EVGlobales = new CNL_DB().LLena_EVGlobales();
        /// <summary>
        /// Path of the file where Busca_Token saves "token|yyyy-MM-dd HH:mm:ss" and from which
        /// Lee_Token_DF reads it back.
        /// </summary>
        public string aa_FToken = "C:\\FRecarga17N5\\Token";
        /// <summary>
        /// Prefix of the daily log file; the yyMMdd value in aa_EConf.fecha_Esp is appended to it
        /// to form aa_FNombre_Real.
        /// </summary>
        public string aa_FNombre = "C:\\FRecarga17N5\\F";
        /// <summary>
        /// Starts as the bare prefix and is recomputed by Peticion_UTD and most helpers before they
        /// write; Busca_Token and Consulta_PagoServicio write to whatever value it last held.
        /// </summary>
        public string aa_FNombre_Real = "C:\\FRecarga17N5\\F";
        public bool aa_TieneToken = false;
        /// <summary>
        /// Handed to Borra_Char_Esp when Busca_Contrato cleans REST bodies, references and
        /// exception texts; it holds the delimiter characters of the reply frames ('@', '#', '%',
        /// '|', '^', '$') plus the single quote.
        /// </summary>
        public string aa_Char_esp = "@%^$#|'";
        public List<ty_EProveedor> aa_LProveedor;
        public E_Conf aa_EConf;
        public E_reg9501b aa_reg9501b;
        public E_reg9500a[] aa_reg9500a;
        public E_Token aa_EToken;
        /// <summary>
        /// Static, so this one value in milliseconds (60 seconds) is the timeout of every service
        /// client created by any instance.
        /// </summary>
        public static int aa_TimeOut = 60000;

        public ty_EEntrada aa_Entrada;

        /// <summary>
        /// Parses one request frame and returns the reply frame. The frame has every '%' removed
        /// and is split on '#'; m[0] must be '@' followed by the command text, and the other field
        /// positions depend on the command. An exception outside a case's own try returns "", while
        /// an exception inside a case is only printed and the reply keeps whatever value it had at
        /// that point.
        /// </summary>
        public string Peticion_UTD(E_Conf ii_EConf, List<ty_EProveedor> ii_LProveedor,
            E_reg9500a[] ii_reg9500a, E_Token ii_EToken, string ii_Entrada, DateTime ii_FechaServer)
        {
            // These are stored before anything else because the helpers read them from the fields:
            // the provider list in Consulta_PagoServicio and Anular_PagoServicio, and
            // aa_EConf.fecha_Esp for the log name.
            aa_EConf = ii_EConf;
            aa_LProveedor = ii_LProveedor;
            aa_reg9500a = ii_reg9500a;
            aa_EToken = ii_EToken;

            Lib_BELRELOR a = new Lib_BELRELOR();

            PagoServicio b = new PagoServicio();

            try
            {
                
                ty_EReg9223 e = new ty_EReg9223();
                
                // repuesta starts as "@99"; a frame whose command reaches no case in the switch
                // below is answered with this value unchanged.
                string seguir = "", repuesta = "@99", repuesta_mini = "@99", cmd = "", c_cmd = "", Proveedor = "", UltimaFechaHora = "",
                mensaje = "", statu = "", serial = "", titulo_cmd = "";


                decimal monto = 0;
                string estacion = "", Contrato = "", transactionId = "",
                            Paquete_ID = "";

                string TipoServicio = "";

                Console.WriteLine(ii_Entrada);

                // The server time passed in, not the local clock, drives the selling window, the
                // date rollover, the daily log name and the serials built for LCP.
                DateTime fechaHoy = ii_FechaServer;
                string fecha = fechaHoy.ToString("yyMMdd");


                // DayOfWeek gives 0 for Sunday through 6 for Saturday, so aa_reg9500a needs seven
                // entries in that order; a shorter array throws here and the outer catch returns
                // "".
                int diaSemana = (int)fechaHoy.DayOfWeek;
                string hora_actual = fechaHoy.ToString("HHmmss");

                string hora_i = aa_reg9500a[diaSemana].hora_i_9500a;
                string hora_f = aa_reg9500a[diaSemana].hora_f_9500a;


                // The times are fixed-width "HHmmss" digit strings, so string order matches time
                // order: with hora_i "080000" and hora_f "200000", "073000" gives i < 0 and
                // "200001" gives f > 0, both rejected, while both limits themselves are accepted.
                int i = String.Compare(hora_actual, hora_i);
                int f = String.Compare(hora_actual, hora_f);


                if (i < 0 || f > 0)
                {
                    repuesta = "@02#Fuera Del Horario De Venta De Recarga%";
                    return repuesta;
                }

                // On the first frame of a new day the stored date moves to the server date and
                // Conf_reg9501b runs once; later frames that day compare equal and skip this.
                if (aa_EConf.fecha_Esp != fecha)
                {
                    aa_EConf.fecha_D = ii_FechaServer;
                    aa_EConf.fecha_Esp = aa_EConf.fecha_D.ToString("yyMMdd");

                    bool borra_a = b.Conf_reg9501b();
                }

                // The raw frame is appended to the day's log before parsing, so malformed frames
                // are recorded too; frames outside the selling window have already returned and
                // are not logged.
                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                Lib_BELRELOR lib = new Lib_BELRELOR();
                lib.GrabaFile_NLF(aa_FNombre_Real, ii_Entrada, true);

                // Removing '%' drops the frame terminator and any '%' inside a field. For example
                // "@CMD#PROV|123#150.00%" splits into m[0] "@CMD", m[1] "PROV|123" and m[2]
                // "150.00".
                ii_Entrada = ii_Entrada.Replace("%", "");
                string[] m = ii_Entrada.Split('#');

                seguir = m[0].Trim();
                // An empty m[0] makes seguir[0] throw, and the outer catch turns that into an
                // empty reply.
                if (seguir[0] != '@')
                {
                    repuesta = "@02#Problema Al Leer Trama %";
                    return repuesta;
                }

                // Drops the leading '@' so the rest can be compared with the configured command
                // strings in Busca_CMD.
                seguir = seguir.Substring(1, seguir.Length - 1);

                cmd = Busca_CMD(seguir, aa_EConf);

                Contrato = ""; 
                Proveedor = "";
                statu = "";
                monto = 0;
                estacion = "";
                serial = "";
                transactionId = "";
                Paquete_ID = "";

                UltimaFechaHora = "";

                repuesta_mini = "";

                ty_EProveedor z_EProveedor = new ty_EProveedor();

                // Codes with no case here ("PQC", or "" when Busca_CMD matched nothing) skip every
                // branch, so the method logs the still-empty c_cmd and returns the initial "@99".
                switch (cmd)
                {
                    // LCP reads a contract's pending invoices; m[1] holds "provider|contract" and
                    // m[4] the station.
                    case "LCP":
                        try
                        {

                            titulo_cmd = " Leer Contrato ";
                            string buffer_seg = m[1].Trim();
                            string[] dato_seg = buffer_seg.Split('|');

                            // "PROV" without a '|' gives one element and is rejected; "PROV|123|x"
                            // passes and only the first two parts are used.
                            if (dato_seg.Length < 2)
                            {
                                repuesta = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return repuesta;
                            }

                            Proveedor = dato_seg[0].ToString().ToUpper().Trim();
                            Contrato = dato_seg[1].ToString().ToUpper().Trim();

                            // The station field loses its last character, so "ST01X" becomes
                            // "ST01"; an empty m[4] throws here and the case catch only prints it.
                            estacion = m[4].Trim();
                            estacion = estacion.Substring(0, estacion.Length - 1);

                            // The serial is the station followed by the server time as
                            // yyMMddHHmmss; it then goes through Busca_Parte with the provider's
                            // cant_dig_serial_9224a before it is sent.
                            serial = estacion.Trim() + fechaHoy.ToString("yyMMddHHmmss");

                            // The provider record found by the upper-cased name supplies the base
                            // URL, API key and serial length used by Busca_Contrato.
                            z_EProveedor = b.Pasa_LProveedor(Proveedor, aa_LProveedor);

                            serial = lib.Busca_Parte(serial, z_EProveedor.cant_dig_serial_9224a);

                            bool ok_buy4 = Busca_Contrato(z_EProveedor, aa_EToken, estacion, Contrato, serial, ref repuesta_mini);
                            c_cmd = serial + "#" + Proveedor + "#" + Contrato + "#" + repuesta;

                            // The helper's reply becomes the answer; when the helper left it
                            // empty, a fixed "@02" message is returned and also replaces the log
                            // line.
                            repuesta = repuesta_mini.ToString().Trim();
                            if (repuesta == "")
                            {
                                repuesta = "@02#No Pudo Consultar Este contrato%";
                                c_cmd = serial + "#" + repuesta;
                            }
                       
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("9" + exc.Message);
                        }
                        break;
                    // P is a bill payment or top-up whose serial is taken from the frame (m[6])
                    // instead of being built here; m[2] is the amount and m[5] the station.
                    case "P":
                        try
                        {
                            titulo_cmd = " La Recarga ";
                            string buffer_seg = m[1].Trim();
                            string[] dato_seg = buffer_seg.Split('|');

                            if (dato_seg.Length < 2)
                            {
                                repuesta = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return repuesta;
                            }

                            Proveedor = dato_seg[0].ToString().ToUpper().Trim();
                            Contrato = dato_seg[1].ToString().ToUpper().Trim();
                            seguir = m[0].Trim();
                            monto = a.val_qui_D(m[2]);
                            estacion = m[5].Trim();
                            // This serial is the reference sent to the provider with Buy and also
                            // the key of the pending record updated afterwards.
                            serial = m[6].ToString().ToUpper().Trim();

                            z_EProveedor = b.Pasa_LProveedor(Proveedor, aa_LProveedor);

                            bool ok_buy6 = Pago_Servicio(z_EProveedor, aa_EToken, estacion, Contrato, monto,
                                                  serial, ref repuesta_mini);

                            c_cmd = serial + "#" + Proveedor + "#" + Contrato + "#" + monto.ToString() + "#" + repuesta;
                            

                            repuesta = repuesta_mini.ToString().Trim();
                            if (repuesta == "")
                            {
                                repuesta = "@02#No Pudo Recargar Este contrato%";
                                c_cmd = serial + "#" + repuesta;
                            }
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("11" + exc.Message);
                        }
                        break;
                    // PQP buys a package; the contract field carries "contract&package", so
                    // "PROV|123456&77" gives Contrato "123456" and Paquete_ID "77".
                    case "PQP":
                        try
                        {
                            titulo_cmd = " La Recarga ";
                            string buffer_seg = m[1].Trim();
                            string[] dato_seg = buffer_seg.Split('|');

                            if (dato_seg.Length < 2)
                            {
                                repuesta = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return repuesta;
                            }

                            Proveedor = dato_seg[0].ToString().ToUpper().Trim();
                            Contrato = dato_seg[1].ToString().ToUpper().Trim();

                            string[] dato_seg_buff = Contrato.Split('&');
               

                            // Without '&' the split yields a single element and the frame is
                            // rejected before any provider call.
                            if (dato_seg_buff.Length < 2)
                            {
                                repuesta = "@02#Problema Al Div Prov - Servicio, Al Leer Trama %";
                                return repuesta;                                
                            }
                            
                            Contrato = dato_seg_buff[0].ToString().ToUpper().Trim();
                            Paquete_ID = dato_seg_buff[1].ToString().ToUpper().Trim();
                                                        
                            seguir = m[0].Trim();
                            monto = a.val_qui_D(m[2]);
                            estacion = m[5].Trim();
                            serial = m[6].ToString().ToUpper().Trim();

                            z_EProveedor = b.Pasa_LProveedor(Proveedor, aa_LProveedor);

                            bool ok_buy6 = Paga_Paquetico(z_EProveedor, aa_EToken, estacion, Contrato, monto,
                                                  serial, Paquete_ID, ref repuesta_mini);

                            // The log line tags the provider with the package id as
                            // "provider&package".
                            c_cmd = serial + "#" + Proveedor + "&" + Paquete_ID +
                                "#" + Contrato + "#" + monto.ToString() + "#" + repuesta;

                            repuesta = repuesta_mini.ToString().Trim();
                            if (repuesta == "")
                            {
                                repuesta = "@02#No Pudo Pagar Este Paquetico %";
                                c_cmd = serial + "#" + repuesta;
                            }
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("11" + exc.Message);
                        }
                        break;

                    // A voids a sale: m[3] is passed on as ii_Usuario and stored by Anula_Reg9223,
                    // and m[4] is the serial of the original sale.
                    case "A":
                        try
                        {

                            titulo_cmd = " La Anulación ";
                            UltimaFechaHora = m[3].Trim();
                            serial = m[4].Trim();

                            e = new CNL_DB().Lee_Pago_Servicio(serial);

                            // An empty estacion_9223 is treated as not found; the break skips the
                            // provider and returns this "@02" reply.
                            if (e.estacion_9223 == "")
                            {
                                repuesta = "@02#No Pudo Encontrar Esta Transaccion%";
                                c_cmd = serial + "#" + repuesta;
                                break;
                                
                            }

                            
                            // e is replaced by the record Anular_PagoServicio returns, with its
                            // void code and void reference filled in.
                            e = Anular_PagoServicio(aa_EToken, e,UltimaFechaHora,ref repuesta_mini);
                            repuesta = repuesta_mini.ToString().Trim();

                            if (repuesta == "")
                            {
                                repuesta = "@02#No Pudo Encontrar Este Serial%";
                                c_cmd = serial + "#" + repuesta;
                            }
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("12" + exc.Message);
                        }
                        break;
                    // CF reports the state of an earlier sale found by serial (m[4]); stored
                    // status "A" answers "@01", "R" or "P" answer "@00", each with respu_por_9223,
                    // and any other status asks the provider.
                    case "CF":
                        try
                        {

                            titulo_cmd = " La Consulta ";
                            serial = m[4].Trim();


                            e = new CNL_DB().Lee_Pago_Servicio(serial);

                            // An empty serial_9223 means no record was found; the case then leaves
                            // repuesta at "@99" and c_cmd empty.
                            if (e.serial_9223 != "")
                            {
                                Proveedor = e.proveedor_9223;
                                Contrato = e.contrato_9223;
                                monto = e.valor_9223;
                                estacion = e.estacion_9223;

                                UltimaFechaHora = e.respu_por_9223.Trim();
                                transactionId = e.serial_9223.Trim();


                                repuesta = "";
                                // The inner switch covers exactly these three values, so repuesta
                                // becomes non-empty precisely when the stored status is final.
                                if (e.statu_prov_9223 == "A" || e.statu_prov_9223 == "R" || e.statu_prov_9223 == "P")
                                {
                                    switch (e.statu_prov_9223)
                                    {
                                        case "A":
                                            repuesta = "@01#Ya Esta Anulada#" + UltimaFechaHora + "%";
                                            break;
                                        case "R":
                                        case "P":
                                            repuesta = "@00#Ya Esta Pago o Recargada#" + UltimaFechaHora + "%";
                                            break;
                                    }

                                    if (repuesta != "")
                                    {
                                        c_cmd = serial + "#" + repuesta;
                                    }

                                }
                                // Only records without a final stored status reach the provider;
                                // the placeholder log line is written first, and if
                                // Consulta_PagoServicio returns false the reply stays empty.
                                if (repuesta == "")
                                {
                                    repuesta = " ";
                                    c_cmd = "Hasta El Momento, No Tiene Respuesta#" + serial;
                                    repuesta = "";
                                    decimal v_monto = 0;
                                    // Consulta_PagoServicio returns true once the provider has
                                    // answered, and this branch then copies repuesta_mini into
                                    // the answer.
                                    if (Consulta_PagoServicio(aa_EToken, e.proveedor_9223, e.serial_9223,
                                    e.fecha_respu_9223.ToString("yyyy-MM-dd"),
                                    e.fecha_respu_9223.ToString("yyyy-MM-dd"), e.contrato_9223,
                                    ref repuesta_mini, ref statu,
                                    ref TipoServicio,
                                    ref v_monto))
                                    {
                                        repuesta = repuesta_mini;
                                    }
                                }

                            }             
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("13" + exc.Message);
                        }
                        break;

                    // B asks for the balance of the first special provider entry; no frame field
                    // beyond the command is read.
                    case "B":
                        try
                        {
                            titulo_cmd = " El Balance ";

                            Contrato = "";
                            monto = 0;
                            estacion = "";
                            serial = "";

                            bool okbalance = Pedir_Balance(aa_EToken, aa_LProveedor, ref repuesta_mini);

                            c_cmd = repuesta;

                            repuesta = repuesta_mini.ToString().Trim();

                            if (repuesta == "")
                            {
                                repuesta = "@02#No Pudo Buscar Balance#%";
                                c_cmd = repuesta;
                            }
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("14" + exc.Message);
                        }
                        break;

                    // Mirrors CF except that the record counts as found when proveedor_9223 is
                    // non-empty rather than serial_9223.
                    case "CS": //Consulta informacion de pago de servicio
                        try
                        {
                            titulo_cmd = " La Consulta ";

                            serial = m[4].Trim();

                            e = new CNL_DB().Lee_Pago_Servicio(serial);

                            if (e.proveedor_9223 != "")
                            {
                                Proveedor = e.proveedor_9223;
                                Contrato = e.contrato_9223;
                                monto = e.valor_9223;
                                estacion = e.estacion_9223;

                                UltimaFechaHora = e.respu_por_9223.Trim();
                                transactionId = e.serial_9223.Trim();
                                repuesta = "";
                                if (e.statu_prov_9223 == "A" || e.statu_prov_9223 == "R" || e.statu_prov_9223 == "P")
                                {
                                    switch (e.statu_prov_9223)
                                    {
                                        case "A":
                                            repuesta = "@01#Ya Esta Anulada#" + UltimaFechaHora + "%";
                                            break;
                                        case "P":
                                        case "R":
                                            repuesta = "@00#Ya Esta Pago o Recargada#" + UltimaFechaHora + "%";
                                            break;
                                    }

                                    if (repuesta != "")
                                    {
                                        c_cmd = serial + "#" + repuesta;
                                    }

                                }
                                if (repuesta == "")
                                {
                                    repuesta = " ";
                                    c_cmd = "Hasta El Momento, No Tiene Respuesta#" + serial;
                                    repuesta = "";
                                    decimal v_monto = 0;
                                    // As in CF, a false return from the query leaves the reply
                                    // empty.
                                    if (Consulta_PagoServicio(aa_EToken, e.proveedor_9223, e.serial_9223,
                                    e.fecha_respu_9223.ToString("yyyy-MM-dd"),
                                    e.fecha_respu_9223.ToString("yyyy-MM-dd"), e.contrato_9223, ref repuesta_mini,
                                    ref statu,
                                        ref TipoServicio,
                                        ref v_monto))
                                    {
                                        repuesta = repuesta_mini;
                                    }


                                }

                            }
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("15" + exc.Message);
                        }
                        break;

                    // m[3] is a product API key that ChequeaStatu_ProvServicio checks with
                    // ValidateProviderProduct under the first special provider's login.
                    case "CSPS"://Consulta statu proveedor de servicio

                        try
                        {

                            titulo_cmd = " Consultar Statu Proveedor de Servico ";

                            string key_api_9224a = m[3].Trim();

                            Contrato = "";
                            monto = 0;
                            estacion = "";
                            serial = "";

                            bool ok_sps = ChequeaStatu_ProvServicio(aa_EToken, aa_LProveedor, key_api_9224a, ref repuesta_mini);

                            c_cmd = repuesta;

                            repuesta = repuesta_mini.ToString().Trim();

                            if (repuesta == "")
                            {
                                repuesta = "@02#No Pudo Buscar Balance#%";
                                c_cmd = repuesta;
                            }
                        }
                        catch (Exception exc)
                        {
                            Console.WriteLine("16" + exc.Message);
                        }
                        break;

                }
                    
                mensaje = Proveedor + "#" + Contrato + "#" + monto.ToString()
                    + "#" + estacion + "#" + serial;


                e.estacion_9223 = estacion;
                e.serial_9223 = serial;

                // The closing log line is c_cmd, which each case sets to a summary or to the error
                // reply; it is written before the reply is returned.
                lib.GrabaFile_NLF(aa_FNombre_Real, c_cmd, true);

                return (repuesta);
            }
            catch (Exception)
            {
                return "";
            }
        }
        
        private bool Pago_Servicio(ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Estacion, string ii_Contrato,
                                  decimal ii_valor, string ii_Serial, ref string rr_Repuesta)
        {

            CNL_DB a = new CNL_DB();

            PagoServicio b = new PagoServicio();

            // Server time is read up front for the inactivation notice sent when the provider
            // answers "DB33".
            DateTime fechaServer = a.Lee_Fecha_Servidor();


            bool ok = false;
            rr_Repuesta = "";
            string respu = "";


            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                // If the client cannot be created, the method returns "@01" before any network
                // call.
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return false;
            }
            nc.Timeout = aa_TimeOut;

            try
            {
                string msg;
                ok = false;
                string a_msg = "";
                ty_ER_Trama resultado = new ty_ER_Trama();
                string cod_s, transactionId = "", serial_s;
                bool ok_c = false;

                NS_BELRELOR.WR_UTD.TransactionResult tr = new NS_BELRELOR.WR_UTD.TransactionResult();

                a_msg = "";
                ok_c = false;


                ty_EReg9223 z_reg9223;
                bool ok_update;


                try
                {
                    rr_Repuesta = "";

                    // A fresh cookie container keeps the session that Login sets, so the Buy call
                    // that follows runs inside it; every helper logs in again with its own
                    // container.
                    nc.CookieContainer = new CookieContainer();

                    NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(ii_EProveedor.usuario_9224a, ii_EProveedor.passwd_9224a, ii_EProveedor.api_account_9224a);


                    // A login failure returns at once; the pending record is not touched and keeps
                    // whatever status it had.
                    if (LoginResp.Code != "00")
                    {
                        cod_s = LoginResp.Code;
                        cod_s = b.Diferente_00(cod_s);
                        rr_Repuesta = "@" + b.Solo_Dos(cod_s) + "#" + LoginResp.Message + "#%";

                        nc.Dispose();
                        return false;
                    }

                    // "RT" providers get the amount with exactly two decimals (150m gives
                    // "150.00", 12.5m gives "12.50"); others get decimal's default text, which
                    // keeps the value's own scale (150m gives "150").
                    if (ii_EProveedor.tipo_9224p == "RT")
                    {
                        tr = nc.Buy(ii_Serial, "", ii_EProveedor.key_api_9224a, ii_valor.ToString("#############0.00"), ii_Contrato);
                    }
                    else
                    {
                        tr = nc.Buy(ii_Serial, "", ii_EProveedor.key_api_9224a, ii_valor.ToString(), ii_Contrato);
                    }

                    // respu keeps the raw upper-cased code for the "DB33" test below, while cod_s
                    // goes through Diferente_00 before it is compared with "00".
                    respu = tr.Code.ToString().ToUpper().Trim();
                    cod_s = tr.Code;
                    msg = tr.Message;
                    serial_s = tr.AuthorizationNumber;
                    transactionId = tr.TransactionId;

                    cod_s = b.Diferente_00(cod_s);
                }
                catch (Exception exe)
                {
                    // A transport or SOAP exception is answered with code "EE" and the upper-cased
                    // message run through Borra_Char with "#", the reply's field separator; the
                    // pending record is left unchanged.
                    ok_c = true;
                    ok = false;
                    string buffer_er = exe.Message.ToString().ToUpper().Trim();
                    a_msg = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                    cod_s = "EE";
                    msg = a_msg;
                    rr_Repuesta = "@" + cod_s + "#" + a_msg + "#%";

                    nc.Dispose();
                    return false;
                }


                z_reg9223 = new ty_EReg9223();
                ok_update = false;
                // Success marks the pending record "X" with the authorization number and status
                // "R"; the reply carries the message and the authorization number.
                if (cod_s == "00")
                {
                    ok_update = b.update_reg9223_Pendiente(ii_Serial, "X", cod_s, serial_s, "R");
                    rr_Repuesta = "@" + b.Solo_Dos(cod_s) + "#" + msg + "#" + serial_s + "%";

                    aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                    new Lib_BELRELOR().GrabaFile(aa_FNombre_Real, rr_Repuesta);

                    nc.Dispose();
                    return true;

                }

                // Any other code marks the record "T" with status "A" and no authorization number,
                // while the reply still carries serial_s as the provider returned it.
                ok_update = b.update_reg9223_Pendiente(ii_Serial, "T", cod_s, "", "A");
                rr_Repuesta = "@" + b.Solo_Dos(cod_s) + "#" + msg + "#" + serial_s + "%";

                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile(aa_FNombre_Real, rr_Repuesta);
                
                // A raw "DB33" answer also calls Inactiva_Sec_Telefonica for the provider and,
                // when it returns true, publishes the two notices through
                // actualiza_lectura_general_MSG_IR tagged "INACTIVACION".
                if (respu == "DB33")
                {
                    bool existe = b.Inactiva_Sec_Telefonica(ii_EProveedor.proveedor_9224a);

                    if (existe)
                    {

                        string Msg_Mostear_Voz = "POR EL MOMENTO, NO VENDER RECARGA DE ";
                        string Solo_Msg_Mostear_Voz = "POR EL MOMENTO, ESTA INACTIVA LA VENTA RECARGA DE ";


                        existe = b.actualiza_lectura_general_MSG_IR(fechaServer,
                        ii_EProveedor.proveedor_9224a, Msg_Mostear_Voz, Solo_Msg_Mostear_Voz, "INACTIVACION");

                    }
                }

                nc.Dispose();
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                rr_Repuesta = "@01#" + ex.Message + "#%";

                nc.Dispose();
                return false;
            }
        }


        // Anula un "Reg_9223"
        private ty_EReg9223 Anular_PagoServicio(E_Token ii_EToken, ty_EReg9223 ii_reg9223, string ii_Usuario,
                                ref string rr_Repuesta)
        {
            // Voids a sale with VoidByReference and returns the copy made by Pasa_Reg9223, with
            // respuesta_9223 and serial_anula_prov_9223 filled once the provider has answered;
            // every exit returns that copy and reports the outcome in rr_Repuesta.
            bool autorizado = false, FalloLuegodeError = false;

            string a_msg = "";

            PagoServicio b = new PagoServicio();
            ty_EReg9223 reg9223 = b.Pasa_Reg9223(ii_reg9223);


            string cod = "", respu_prev = "", serial_ant = "";

            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return reg9223;
            }
            nc.Timeout = aa_TimeOut;
            try
            {
                rr_Repuesta = "";

                bool ok_prev = false;
                string statu = "", respu_WU = "";

                // Credentials come from aa_LProveedor, which Peticion_UTD stores before calling
                // this method.
                ty_EProveedor ne_EProveedor = b.Pasa_LProveedor(ii_reg9223.proveedor_9223, aa_LProveedor);


                // Consulta Primero Antes
                autorizado = false;

                decimal monto = 0;

                // The provider is queried before the void; when the query returns true, the two
                // characters after '@' are taken from its reply, so "@00#...%" gives "00". The
                // void below runs whatever this query returned.
                if (

                    Consulta_PagoServicio(aa_EToken, reg9223.proveedor_9223, reg9223.serial_9223,
                    reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"),
                    reg9223.fecha_respu_9223.ToString("yyyy-MM-dd"), reg9223.contrato_9223,
                    ref rr_Repuesta, ref respu_prev, ref serial_ant, ref monto))
                {

                    try
                    {

                        respu_WU = rr_Repuesta.Trim();

                        // Substring(1, 2) throws on replies shorter than three characters, and the
                        // catch then clears both values.
                        statu = respu_WU.Substring(1, 2);
                    }
                    catch (Exception)
                    {
                        respu_WU = "";
                        statu = "";
                    }
                }


                // The counter row from Lee_reg9500b supplies the number for the void reference; a
                // count of zero or less stops with "@02" before the void is sent.
                E_reg9500b ne_Reg9500b = b.Lee_reg9500b(reg9223.serial_9223);


                if (ne_Reg9500b.contador_9500b <= 0)
                {
                    rr_Repuesta = "@02#No Pudo Buscar En Contador del Nuevo Serial#%";
                    return reg9223;
                }

                DateTime unServer = new CNL_DB().Lee_Fecha_Servidor();

                // The void reference is the server time as yyMMddHHmmss plus the counter padded to
                // at least two digits: counter 7 adds "07", counter 123 adds "123".
                string serial_prov = unServer.ToString("yyMMddHHmmss") + ne_Reg9500b.contador_9500b.ToString("00");

                autorizado = false;

                ty_ER_Trama resultado = new ty_ER_Trama();

                int Cantenido = 0;

                string buffer_net = "";


                NS_BELRELOR.WR_UTD.Response tr = new NS_BELRELOR.WR_UTD.Response();

                cod = "";
                buffer_net = "";

                
                FalloLuegodeError = false;

                try
                {
                    rr_Repuesta = "";
                    nc.CookieContainer = new CookieContainer();

                    NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(ne_EProveedor.usuario_9224a,
                                                                ne_EProveedor.passwd_9224a, ne_EProveedor.api_account_9224a);


                    if (LoginResp.Code != "00")
                    {
                        cod = b.Diferente_00(LoginResp.Code);
                        rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + LoginResp.Message + "#%";
                        rr_Repuesta = "@01#Error Creando Servicio #%";
                        nc.Dispose();
                        return reg9223;
                    }

                    // The amount is always sent with exactly two decimals, so 150m gives "150.00".
                    string monto_v = reg9223.valor_9223.ToString("############0.00");

                    if (ne_EProveedor.tipo_9224p == "RT")

                        tr = nc.VoidByReference(reg9223.serial_9223, serial_prov, monto_v, reg9223.contrato_9223);
                    else
                        tr = nc.VoidByReference(reg9223.serial_9223, serial_prov, monto_v, reg9223.contrato_9223);



                    cod = tr.Code;
                    cod = b.Diferente_00(cod);
                    buffer_net = tr.Message;



                }
                catch (Exception exe)
                {
                    FalloLuegodeError = true;
                    autorizado = false;

                    string buffer_er = exe.Message.ToString().ToUpper().Trim();
                    buffer_er = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                    cod = "EE";
                    buffer_net = buffer_er;
                    rr_Repuesta = "@" + cod + "#" + buffer_er + "#%";

                    nc.Dispose();
                    return reg9223;
                }


                // Both fields are set from the provider's answer whatever the code, so a refused
                // void still returns the new reference and its code.
                reg9223.respuesta_9223 = cod;
                reg9223.serial_anula_prov_9223 = serial_prov;

                // Only code "00" marks the stored record as voided, passing ii_Usuario, which
                // Peticion_UTD takes from field m[3] of the frame.
                if (cod == "00")
                {
                    ok_prev = b.Anula_Reg9223(reg9223.serial_9223, reg9223.serial_anula_prov_9223,
                                                        ii_Usuario);
                }


                rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + buffer_net + "%";

                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile(aa_FNombre_Real, rr_Repuesta);

                nc.Dispose();
                return reg9223;
            }
            catch (Exception aw)
            {
                a_msg = new Lib_BELRELOR().Borra_Char(aw.Message, "#");
                rr_Repuesta = "@EE#" + a_msg + "#%";
                nc.Dispose();
                return reg9223;
            }
        }

        /// <summary>
        /// Fetches a token from the Auth_Access REST endpoint and stores it in rr_Token and in the
        /// token file. rr_Token is first reset to an empty token with the sentinel expiry, so every
        /// failure path leaves that sentinel behind.
        /// </summary>
        public bool Busca_Token(ref E_Token rr_Token)
        {
            PagoServicio b = new PagoServicio();
            rr_Token.token = "";
            rr_Token.fecha_vence = new DateTime(1900, 1, 1);
            bool ok_c = false;
            string respu = "";

            try
            {
                ok_c = false;

                 // The URL is built from the token record's base URL, user and key, followed by a
                 // fixed 1440 segment.
                 string buffer_URL = rr_Token.url_1_9500d + "/Auth_Access.api2/" + rr_Token.usuario_9500d + "/" + rr_Token.key_9500d + "/1440/";
                
                string respu_U = "";

                // At most three attempts: one is repeated only when Lee_URL gives no body or
                // reports an error text, or when JSON parsing throws; a parsed code other than
                // "00" returns false at once.
                for (int i = 0; i < 3 && ok_c == false; i++)
                {
                    respu_U = "";
                    
                    respu = b.Lee_URL(buffer_URL, ref respu_U);

                    // Lee_URL reports errors through its ref output, so a call counts as answered
                    // only when that text is empty and the body is not.
                    if (respu_U == "" && respu != "")
                    {

                        try
                        {

                            EW_Token ew = JsonConvert.DeserializeObject<EW_Token>(respu);

                            string cod_bi = ew.cod.ToString().Trim();
                            cod_bi = b.Solo_Dos(cod_bi);

                            if (cod_bi == "00")
                            {
                                rr_Token.token = ew.token.Trim();
                                try
                                {
                                    // If DateTime.Parse rejects the expiry, the sentinel date
                                    // stays while the token itself is kept and saved.
                                    rr_Token.fecha_vence = DateTime.Parse(ew.expira_en.ToString().Trim());
                                }
                                catch (Exception exc_cof)
                                {
                                    Console.WriteLine("17" + exc_cof.Message);
                                }
                                // Saved as "token|yyyy-MM-dd HH:mm:ss", the two-part form that
                                // Lee_Token_DF splits on '|'.
                                new Lib_BELRELOR().GrabaFile_Update(aa_FToken, rr_Token.token + "|" + rr_Token.fecha_vence.ToString("yyyy-MM-dd HH:mm:ss"), false);
                            }
                            else
                            {
                                // The log name is aa_FNombre_Real as last set, which is the bare
                                // prefix until Peticion_UTD or a helper has recomputed it.
                                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, "No Pudo Leer El Token" + respu.ToString(), true);
                                return false;
                            }

                            return true;
                        }
                        catch (Exception exc_cof)
                        {
                            Console.WriteLine("18" + exc_cof.Message);
                        }
                    }
   
                    
                }
                


            }
            catch (Exception exc)
            {
                Console.WriteLine("19" + exc.Message);
            }
            return false;
        }
    
        private bool Pedir_Balance(E_Token ii_EToken, List<ty_EProveedor> ii_LProveedor, ref string rr_Repuesta)
        {

            PagoServicio b = new PagoServicio();


            bool ok = false;

            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return false;
            }
            nc.Timeout = aa_TimeOut;

            // The lookup runs outside the try, so an exception from it reaches the case catch in
            // Peticion_UTD.
            ty_EProveedor nt_EProveedor = b.Pasa_LProveedor_1ER_Esp(ii_LProveedor);

            try
            {
                NS_BELRELOR.WR_UTD.BalanceResponse buffer = new NS_BELRELOR.WR_UTD.BalanceResponse();


                ok = false;
                string respu = "";

                rr_Repuesta = "";

                nc.CookieContainer = new CookieContainer();

                NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(nt_EProveedor.usuario_9224a,
                                                            nt_EProveedor.passwd_9224a, nt_EProveedor.api_account_9224a);

                if (LoginResp.Code != "00")
                {
                    respu = LoginResp.Code;
                    respu = b.Diferente_00(respu);
                    rr_Repuesta = "@" + b.Solo_Dos(respu) + "#" + LoginResp.Message + "#%";

                    nc.Dispose();
                    return false;
                }

                buffer = nc.GetBalance();
                respu = b.Diferente_00(buffer.Code);

                rr_Repuesta = "@" + b.Solo_Dos(respu) + "#" +
                                        buffer.Message.ToString().Trim() + "#" +
                                        buffer.Balance.ToString().Trim() + "%";

                nc.Dispose();
                return true;
            }
            catch (Exception exe)
            {
                ok = false;
                string buffer_er = exe.Message.ToString().ToUpper().Trim();
                buffer_er = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                string cod_s = "EE";
                string msg = buffer_er;
                rr_Repuesta = "@" + cod_s + "#" + buffer_er + "#%";

                nc.Dispose();
                return false;
            }

        }

        /// <summary>
        /// Maps the frame's command text to an internal code by comparing it, in a fixed order,
        /// with the command strings configured in E_Conf; the first equal one wins, so if cmd_pedir
        /// and cmd_confirmar held the same text, "P" would be returned. No match or an exception
        /// gives "".
        /// </summary>
        private string Busca_CMD(string ii_cmd, E_Conf ii_EConf)
        {

            try
            {

                if (ii_EConf.cmd_pedir == ii_cmd)
                    return "P";

                if (ii_EConf.cmd_confirmar == ii_cmd)
                    return "CF";

                if (ii_EConf.cmd_anular == ii_cmd)
                    return "A";

                if (ii_EConf.cmd_Consultar == ii_cmd)
                    return "CS";


                if (ii_EConf.cmd_BContrato == ii_cmd)
                    return "LCP";


                if (ii_EConf.cmd_balance == ii_cmd)
                    return "B";
                

                if (ii_EConf.cmd_BStatu == ii_cmd)
                    return "CSPS";

                if (ii_EConf.cmd_PaqueticoPedir_UTD == ii_cmd)
                    return "PQP";

                if (ii_EConf.cmd_PaqueticoConsulta_UTD == ii_cmd)
                    return "PQC";


            }

            catch (Exception exc)
            {
                Console.WriteLine("21" + exc.Message);
            }

            return "";

        }


        private bool Consulta_PagoServicio(E_Token ii_EToken, string ii_Proveedor, string ii_Serial,
                                               string ii_SFecha_Ini, string ii_SFecha_Fin, string ii_Contrato,
                                               ref string rr_Repuesta, 
                                               ref string rr_TransactionId,
                                               ref string rr_Serial_Prov,
                                                    ref decimal rr_monto

                                        )
        {
            
            PagoServicio b = new PagoServicio();

            bool ok = false;

            // All outputs are reset first, so callers see empty values and a zero amount on every
            // early return.
            rr_Repuesta = "";

            rr_TransactionId = "";
            rr_Serial_Prov = "";
            rr_monto = 0;


            string cod_s = "", respu = "", serial_prov = "";


            ty_EReg9223 reg9223 = new ty_EReg9223();


            // The serial is upper-cased and trimmed before it is sent, matching the upper-cased
            // serials Peticion_UTD takes from frames.
            ii_Serial = ii_Serial.ToString().ToUpper().Trim();
            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return false;
            }
            nc.Timeout = aa_TimeOut;

            try
            {
                NS_BELRELOR.WR_UTD.AccountTransactionResponse buffer_at = new NS_BELRELOR.WR_UTD.AccountTransactionResponse();

                // Uses aa_LProveedor, so Peticion_UTD must already have stored the provider list.
                ty_EProveedor nt_EProveedor = b.Pasa_LProveedor(ii_Proveedor, aa_LProveedor);

                Lib_BELRELOR n_Lib = new Lib_BELRELOR();

                ok = false;

                int Cantenido = 0;

                bool statu_error = false;

                rr_Repuesta = "";
                nc.CookieContainer = new CookieContainer();

                NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(nt_EProveedor.usuario_9224a, nt_EProveedor.passwd_9224a, nt_EProveedor.api_account_9224a);
                

                if (LoginResp.Code != "00")
                {
                    cod_s = LoginResp.Code;
                    cod_s = b.Diferente_00(cod_s);
                    rr_Repuesta = "@" + b.Solo_Dos(cod_s) + "#" + LoginResp.Message + "#%";

                    nc.Dispose();
                    return false;
                }

               

                serial_prov = "";


                if (nt_EProveedor.tipo_9224p == "RT")

                    buffer_at = nc.QueryTransactionsByReference(ii_Serial);

                else

                    buffer_at = nc.QueryTransactionsByReference(ii_Serial);


                cod_s = buffer_at.Code;
                cod_s = b.Diferente_00(cod_s);
                respu = buffer_at.Message;
                ok = true;

                
                string TipoServicio_t = "";

                // Only the first transaction is read; an empty or missing list throws inside this
                // try, the empty catch swallows it, and the code and message of the response
                // stand.
                try
                {
                    TipoServicio_t = buffer_at.AccountTransactions[0].TransationTypeId.ToString().Trim();

                    rr_TransactionId = buffer_at.AccountTransactions[0].Id.ToString().Trim();

                    serial_prov = buffer_at.AccountTransactions[0].AuthorizationNumber.ToString().Trim();

                    // The authorization number must parse as a positive long; "0", "" and "ABC"
                    // all leave l at 0.
                    long l = 0;
                    try
                    {
                        serial_prov = serial_prov.Trim();

                        l = long.Parse(serial_prov);
                    }
                    catch (Exception)
                    {
                        l = 0;
                    }

                    // A "00" answer is downgraded to "01" unless the first transaction has type id
                    // "1" and a positive authorization number; type "2" with authorization
                    // "123456" gives "01".
                    if (cod_s == "00")
                    {
                        if ((TipoServicio_t != "1") || (l <= 0))
                        {
                            cod_s = "01";
                            respu = "No Esta Activa, Esta Recarga";
                        }
                    }

                }
                catch (Exception)
                {
                }

                
            }
            catch (Exception exe)
            {
                string buffer_er = exe.Message.ToString().ToUpper().Trim();
                buffer_er = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                cod_s = "EE";
                respu = buffer_er;
                rr_Repuesta = "@" + cod_s + "#" + buffer_er + "#%";

                nc.Dispose();
                return false;
            }


            // serial_prov is "" when the transaction list could not be read; the reply is also
            // appended to the current log file.
            rr_Repuesta = "@" + b.Solo_Dos(cod_s) + "#" + respu +
                        "#" + serial_prov + "%";


            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

            nc.Dispose();

            return ok;
            

        }


        /// <summary>
        /// Reads a contract's pending invoices from the REST endpoint and flattens them into one
        /// reply. Up to three HTTP attempts are made, and the first attempt that gets a body
        /// decides the result.
        /// </summary>
        private bool Busca_Contrato(ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Estacion, string ii_Contrato, string ii_Serial, ref string rr_Repuesta)
        {
            PagoServicio b = new PagoServicio();

            bool ok = false;
            rr_Repuesta = "";
            string entra = "", respu = "";

            Lib_BELRELOR v_Lib_belrelor = new Lib_BELRELOR();


            try
            {
                // The URL path carries the provider API key, the request serial, the token, the
                // contract, the fixed "cons" segment and "DOP".
                string buffer_URL = ii_EProveedor.url_1_9224a + "/PagaFacil.api2/" + ii_EProveedor.key_api_9224a + "/" + ii_Serial + "/0Auth/"
+ ii_EToken.token + "/" + ii_Contrato + "/cons" +
                               "/DOP";




                ok = false;

                string respu_U = "";

                for (int yp = 0; yp < 3 && ok == false; yp++)
                {
                    respu_U = "";
                    respu = b.Lee_URL(buffer_URL, ref respu_U);

                    // A body with no error text counts as answered; setting yp to 4 makes this the
                    // last pass even where no return is reached.
                    if ((respu_U == "" && respu != "" && respu != null))
                    {

                        yp = 4;


                        // Arregla la referencia de "Ref"  ya que no se puede usar Ref como Campo
                        respu = respu.Replace("ref", "ref_R");

                        // After the rename, the body passes through Borra_Char_Esp with
                        // aa_Char_esp before JSON parsing.
                        respu = v_Lib_belrelor.Borra_Char_Esp(respu, aa_Char_esp);

                        ty_EPP_Trama resultado = JsonConvert.DeserializeObject<ty_EPP_Trama>(respu);

                        // The Solo_Dos result is what is compared with "00", while the error reply
                        // quotes resultado.cod as received, only trimmed.
                        string cod = resultado.cod.ToString().Trim();

                        cod = b.Solo_Dos(cod);

                        if (cod != "00")
                        {
                            // Code "14" clears the shared aa_EToken to an empty token with the
                            // sentinel expiry, so later calls on this instance see no token.
                            if (cod == "14")
                            {
                                aa_EToken.token = "";
                                aa_EToken.fecha_vence = new DateTime(1900, 1, 1);
                            }

                            rr_Repuesta = "@" + resultado.cod.Trim() +
                                            "#" + resultado.msg + "%";

                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resultado.msg, true);
                            
                            return false;
                        }


                        // The header is "serial|nombre|apellidos|fact_pendientes|total_pagar"
                        // followed by "^"; the invoices follow separated by "$", each as eight '|'
                        // fields, so two invoices give "@00#header^inv1$inv2%".
                        entra = ii_Serial + "|" +
                                            resultado.Cliente.nombre.Trim() + "|" +
                                            resultado.Cliente.apellidos.Trim() + "|" +
                                            resultado.fact_pendientes.Trim() + "|" +
                                            resultado.total_pagar.Trim();

                        entra = entra + "^";
                        string sep_buffer = "";

                        // With no invoice list the reply is "@02" even though the header was
                        // parsed.
                        if (resultado.facturas == null)
                        {

                            rr_Repuesta = "@02#No Encontro Balance Pendiente %";
                            new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, resultado.msg, true);
                            return false;
                        }

                        foreach (ty_EPP_Factura buffer_reg in resultado.facturas)
                        {
                            // Both dates pass through Borra_Char_Esp with " -" and the reference
                            // with aa_Char_esp; sep_buffer is empty for the first invoice and "$"
                            // afterwards, so no separator leads the list.
                            entra = entra + sep_buffer +
                            v_Lib_belrelor.Borra_Char_Esp(buffer_reg.fecha_fact, " -").Trim() + "|" +
                            v_Lib_belrelor.Borra_Char_Esp(buffer_reg.fecha_venc, " -").Trim() + "|" +
                            v_Lib_belrelor.Borra_Char_Esp(buffer_reg.ref_R, aa_Char_esp).Trim() + "|" +
                            buffer_reg.total.Trim() + "|" +
                            buffer_reg.pago_min.Trim() + "|" +
                            buffer_reg.pago_total.Trim() + "|" +
                            buffer_reg.pago_reconex.Trim() + "|" +
                            buffer_reg.pago_atraso.Trim();
                            sep_buffer = "$";
                        }

                        rr_Repuesta = "@00#" + entra + "%";

                        aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                        new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);
                        return true;
                    }
                }


                // Reached when all three attempts got no body or an error text; the reply is "@EE"
                // and the log notes that no answer arrived.
                rr_Repuesta = "@EE#Problema de Coneccion%";
                Console.WriteLine(rr_Repuesta);

                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta + " No Tiene Respuesta", true);
                

                return false;
            }
            catch (Exception eee)
            {
                // An exception is answered as "@EE#Error: ...%" using the message cleaned with
                // aa_Char_esp, and that reply is logged.
                string buffer_e = v_Lib_belrelor.Borra_Char_Esp(eee.Message, aa_Char_esp).Trim();
                rr_Repuesta = "@EE#Error: " + buffer_e + "%";

                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile_NLF(aa_FNombre_Real, rr_Repuesta, true);

                return true;
            }

        }

      
        /// <summary>
        /// Reads back the file written by Busca_Token. All lines are joined without separators, and
        /// the result must split on '|' into exactly two parts, the token and an expiry for
        /// DateTime.Parse; "abc|x|y" has three parts and gives false with the empty token and
        /// sentinel date.
        /// </summary>
        public bool Lee_Token_DF(ref string rr_Token, ref DateTime rr_Fecha_vence)
        {

            rr_Token = "";
            rr_Fecha_vence = new DateTime(1900, 1, 1);
            int c = 0;
            string buffer_1 = "";
            try
            {
                string line;
                // A missing file throws here, and the outer catch prints it and returns false.
                StreamReader Fsalida = new StreamReader(aa_FToken);

                while ((line = Fsalida.ReadLine()) != null)
                {
                    buffer_1 = buffer_1 + line;
                    ++c;
                }

                if (c == 0)
                    return false;

                Fsalida.Close();

                string[] m;
                m = buffer_1.Split('|');

                if (m.Length != 2)
                    return false;

                try
                {

                    rr_Token = m[0].ToString().Trim();
                    rr_Fecha_vence = DateTime.Parse(m[1].ToString().Trim());

                    return true;
                }
                catch (Exception exc_cof)
                {
                    Console.WriteLine("26" + exc_cof.Message);
                }


            }
            catch (Exception exc)
            {
                Console.WriteLine("27" + exc.Message);
            }

            return false;
        }

        private bool ChequeaStatu_ProvServicio(E_Token ii_EToken, List<ty_EProveedor> ii_LProveedor,
                                      string ii_key_api_9224a, ref string rr_Repuesta)
        {

            PagoServicio b = new PagoServicio();

            string cod = "";


            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return false;
            }
            nc.Timeout = aa_TimeOut;


            // The lookup runs outside the try, so an exception from it reaches the case catch in
            // Peticion_UTD.
            ty_EProveedor nt_EProveedor = b.Pasa_LProveedor_1ER_Esp(ii_LProveedor);


            try
            {
                NS_BELRELOR.WR_UTD.Result buffer = new NS_BELRELOR.WR_UTD.Result();
                


                rr_Repuesta = "";

                nc.CookieContainer = new CookieContainer();

                NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(nt_EProveedor.usuario_9224a, nt_EProveedor.passwd_9224a,
                    nt_EProveedor.api_account_9224a);

                if (LoginResp.Code != "00")
                {
                    cod = LoginResp.Code;
                    cod = b.Diferente_00(cod);
                    rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + LoginResp.Message + "#%";

                    nc.Dispose();
                    return false;
                }

                buffer = nc.ValidateProviderProduct(ii_key_api_9224a);
                cod = b.Diferente_00(buffer.Code);

                rr_Repuesta = "@" + b.Solo_Dos( cod) + "#" +
                                        buffer.Message.ToString().Trim() + "%";
                nc.Dispose();
                return true;
            }
            catch (Exception exe)
            {
                string buffer_er = exe.Message.ToString().ToUpper().Trim();
                buffer_er = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                cod = "EE";
                rr_Repuesta = "@" + cod + "#" + buffer_er + "#%";

                nc.Dispose();
                return false;
            }
        }


        // Lee Paquetico
        public E_Paqueticos Lee_Paqueticos_Gen(ty_EProveedor ii_EProveedor, E_Conf ii_EConf, ref string rr_Repuesta)
        {
            // Lists the packages offered for the provider's fixed contract and carrier as
            // E_Paqueticos; on any failure an empty E_Paqueticos comes back. It takes ii_EConf
            // instead of reading aa_EConf, so it does not depend on Peticion_UTD for the log name.
            E_Paqueticos v_paqueticos = new E_Paqueticos();

            DateTime fechaServer = new CNL_DB().Lee_Fecha_Servidor();

            bool ok = false;
            rr_Repuesta = "";
            

            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return v_paqueticos;
            }
            nc.Timeout = aa_TimeOut;

            string respu="", respu_2="", cod="";

            bool Servicio = false;
            string ProxDiaHorario = "";

            NS_BELRELOR.WR_UTD.TransactionResult tr = new NS_BELRELOR.WR_UTD.TransactionResult();

            NS_BELRELOR.WR_UTD.PaqueticoResult tp = new NS_BELRELOR.WR_UTD.PaqueticoResult();

            try
            {
                ok = false;

                string a_msg = "";


                ty_ER_Trama resultado = new ty_ER_Trama();


                rr_Repuesta = "";

                nc.CookieContainer = new CookieContainer();

                NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(ii_EProveedor.usuario_9224a,
                                                            ii_EProveedor.passwd_9224a, ii_EProveedor.api_account_9224a);


                // A failed login returns the empty list and leaves rr_Repuesta as "".
                if (LoginResp.Code != "00")
                {
                    respu_2 = LoginResp.Code;
                    respu_2 = "";
                    
                    nc.Dispose();
                    return v_paqueticos;
                }


                
                a_msg = "";
                Servicio = false;

                // The carrier id stored as text is converted with val_qui_I before GetPaquetico is
                // called.
                int num_carrier = new Lib_BELRELOR().val_qui_I(ii_EProveedor.carrier_id_9224a);
                tp = nc.GetPaquetico(ii_EProveedor.contrato_fijo_9224a, num_carrier);

                cod = tp.Code.ToString().ToUpper().Trim();

                respu_2 = tp.Code;
                respu = tp.Message;
            }
            catch (Exception exe)
            {

                string buffer_er = exe.Message.ToString().ToUpper().Trim();

                string v_msg = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                respu_2 = "EE";

                rr_Repuesta = "@" + respu_2 + "#" + v_msg + "#%";

                nc.Dispose();
                return v_paqueticos;
            }

            // The raw code, not passed through Diferente_00, must equal "00" for the list to be
            // filled.
            if (respu_2 == "00")
            {


                v_paqueticos = new E_Paqueticos();
                E_Paquetico reg = new E_Paquetico();


                v_paqueticos.cod = respu_2;

                Lib_BELRELOR v_Lib19 = new Lib_BELRELOR();
                foreach (NS_BELRELOR.WR_UTD.PaqueteData buffer in tp.ListaPaqueteData)
                {
                    reg = new E_Paquetico();
                    reg.id = buffer.IdOferta;
                    reg.nombre = buffer.Desripcion;
                    reg.precio = buffer.Precio;

                    // Package names pass through Borra_Char_Esp with "$|^@!%", characters that
                    // also act as separators in reply frames.
                    reg.nombre = v_Lib19.Borra_Char_Esp(reg.nombre, "$|^@!%");
                                
                    v_paqueticos.paquetes.Add(reg);
                }

                rr_Repuesta = "@" + respu_2 + "#OK#%";
                nc.Dispose();
                return v_paqueticos;
            }

            aa_FNombre_Real = aa_FNombre + ii_EConf.fecha_Esp;
            new Lib_BELRELOR().GrabaFile(aa_FNombre_Real, rr_Repuesta);



            if (cod == "DB33")
            {
                rr_Repuesta = "@01#" + ProxDiaHorario + "#%";
            }

            // This assignment comes last, so every code other than "00" ends with "@01#No Tiene
            // Respuesta#%", "DB33" included.
            rr_Repuesta = "@01#No Tiene Respuesta#%";

            nc.Dispose();
            return v_paqueticos;

        }

        // Envia el Paquetico
        private bool Paga_Paquetico(ty_EProveedor ii_EProveedor, E_Token ii_EToken, string ii_Estacion,
                   string ii_Contrato, decimal ii_valor, string ii_Serial, string ii_Paquete_ID,
                   ref string rr_Repuesta)
        {


            // Buys package ii_Paquete_ID for a contract through BuyPaquetico and records the
            // result in the pending record keyed by ii_Serial, the same way Pago_Servicio does;
            // returns true only for code "00".
            CNL_DB a = new CNL_DB();

            PagoServicio b = new PagoServicio();

            DateTime fechaServer = a.Lee_Fecha_Servidor();

            bool ok = false;
            rr_Repuesta = "";
            string cod = "", respu = "";

            NS_BELRELOR.WR_UTD.Service nc;
            try
            {
                nc = new NS_BELRELOR.WR_UTD.Service();
            }
            catch (Exception)
            {
                rr_Repuesta = "@01#Error Creando Servicio #%";
                return false;
            }
            nc.Timeout = aa_TimeOut;

            string serial, transactionId;

            bool okx = false;

            serial = "";
            transactionId = "";
            okx = false;


            string UltimaFechaHora = "";

            try
            {
                string a_msg = "";
                ok = false;
                ty_ER_Trama resultado = new ty_ER_Trama();

                NS_BELRELOR.WR_UTD.TransactionResult tr = new NS_BELRELOR.WR_UTD.TransactionResult();


                UltimaFechaHora = "";
                okx = false;

                rr_Repuesta = "";


                nc.CookieContainer = new CookieContainer();

                NS_BELRELOR.WR_UTD.Response LoginResp = nc.Login(ii_EProveedor.usuario_9224a,
                                                            ii_EProveedor.passwd_9224a, ii_EProveedor.api_account_9224a);


                if (LoginResp.Code != "00")
                {
                    cod = LoginResp.Code;
                    cod = b.Diferente_00(cod);
                    rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + LoginResp.Message + "#%";
                    nc.Dispose();
                    return false;
                }


                // The amount is always sent with two decimals here, whereas Pago_Servicio uses
                // that format only for "RT" providers.
                tr = nc.BuyPaquetico(ii_Serial, "", ii_EProveedor.key_api_9224a, ii_valor.ToString("#############0.00"),
                                                ii_Contrato, ii_Paquete_ID);
                respu = tr.Code.ToString().ToUpper().Trim();
                cod = tr.Code;
                // rr_Repuesta briefly holds the provider message, which the reply lines below wrap
                // into "@code#message#authorization%".
                rr_Repuesta = tr.Message;
                serial = "";
                transactionId = "";
                cod = b.Diferente_00(cod);
              

                ok = true;
                serial = tr.AuthorizationNumber;
                transactionId = tr.TransactionId;
            }
            catch (Exception exe)
            {
                string buffer_er = exe.Message.ToString().ToUpper().Trim();
                string a_msg = new Lib_BELRELOR().Borra_Char(buffer_er, "#");
                cod = "EE";
                rr_Repuesta = a_msg;
                rr_Repuesta = "@" + cod + "#" + a_msg + "#%";

                nc.Dispose();
                return false;
            }

            ty_EReg9223 reg9223;
            bool ok_update;


            reg9223 = new ty_EReg9223();
            ok_update = false;
            // As in Pago_Servicio, "00" marks the record "X" with status "R" and any other code
            // marks it "T" with status "A".
            if (cod == "00")
            {
                ok_update = b.update_reg9223_Pendiente(ii_Serial, "X", cod, serial, "R");
                rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + rr_Repuesta + "#" + serial + "%";

                aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
                new Lib_BELRELOR().GrabaFile(aa_FNombre_Real, rr_Repuesta);


                nc.Dispose();
                return true;

            }
            ok_update = b.update_reg9223_Pendiente(ii_Serial, "T", cod, "", "A");
            rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + rr_Repuesta + "#" + serial + "%";

            aa_FNombre_Real = aa_FNombre + aa_EConf.fecha_Esp;
            new Lib_BELRELOR().GrabaFile(aa_FNombre_Real, rr_Repuesta);


            
            // On a raw "DB33" the reply is rebuilt as "@code#notice#%", where the notice is empty
            // unless Inactiva_Sec_Telefonica returned true.
            if (respu == "DB33")
            {
                bool v_inac = b.Inactiva_Sec_Telefonica(ii_EProveedor.proveedor_9224a);

                string Msg_Mostear_Voz = ""; 
                string Solo_Msg_Mostear_Voz = "";


                if (v_inac)
                {

                    Msg_Mostear_Voz = "POR EL MOMENTO, NO VENDER RECARGA DE ";
                    Solo_Msg_Mostear_Voz = "POR EL MOMENTO, ESTA INACTIVA LA VENTA RECARGA DE ";


                    v_inac = b.actualiza_lectura_general_MSG_IR(fechaServer,
                   ii_EProveedor.proveedor_9224a, Msg_Mostear_Voz, Solo_Msg_Mostear_Voz, "INACTIVACION");

                }

                rr_Repuesta = "@" + b.Solo_Dos(cod) + "#" + Solo_Msg_Mostear_Voz + "#%";
            }

            
            nc.Dispose();
            return false;

        }
    }
}
