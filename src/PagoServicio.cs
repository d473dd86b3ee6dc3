/*
 * Reads and writes the records of a service-payment and recharge module, and holds small helpers
 * used around those records. The database methods open their own OleDb connection from the
 * connection strings in aa_EVGlobales. They scope their rows by aa_EVGlobales.Compania and bind
 * positional "?" placeholders through Agrega_Param, so the order of the Agrega_Param calls must
 * match the order of the placeholders. Most writes run in a transaction that commits only when the
 * affected-row count is positive. Errors are caught inside the methods and come back as false, ""
 * or a default or partly filled object rather than as exceptions. Other helpers copy provider and
 * transaction records, reshape short codes, and fetch text over HTTP. Leer_reg9224q fetches
 * package offers through the MIDAS and UTD classes, builds one row per package, and can replace
 * the company's stored offers.
 */
using System;
using System.Xml;
using System.Net;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using static TELVADEX.NL_Est_LN;

namespace TELVADEX
{
    /// <summary>
    /// Holds one piece of shared state, aa_EVGlobales, which is filled by CNL_DB.LLena_EVGlobales
    /// when the instance is created. Every database method reads its connection strings and company
    /// code from that object, so those values are fixed for the life of the instance.
    /// </summary>
    public class PagoServicio
    {
        // Atributos de la Clase
        public E_VGlobales aa_EVGlobales = new TELVADEX.CNL_DB().LLena_EVGlobales();

        private static void Agrega_Param(OleDbCommand ii_Comm, object ii_Valor)
        {
            // Example: with two parameters already on the command, the new one is named "@p2" and
            // fills the third "?".
            ii_Comm.Parameters.AddWithValue("@p" + ii_Comm.Parameters.Count.ToString(), ii_Valor ?? "");
        }

        /// <summary>
        /// Builds a new ty_EProveedor and copies each listed field across one by one, so the caller
        /// gets a separate object to change. A null input gives a default-constructed instance
        /// instead of null. A field added to ty_EProveedor later is lost in the copy unless it is
        /// also added here.
        /// </summary>
        public ty_EProveedor Pasa_EProveedor(ty_EProveedor ii_EProveedor)
        {
            ty_EProveedor vloc_retorna = new ty_EProveedor();
            // Null input returns the empty instance, so callers never have to check for null.
            if (ii_EProveedor == null)
                return vloc_retorna;

            vloc_retorna.proveedor_9224a = ii_EProveedor.proveedor_9224a;
            vloc_retorna.descr_9224a = ii_EProveedor.descr_9224a;
            vloc_retorna.orden_9224a = ii_EProveedor.orden_9224a;
            vloc_retorna.secuencia_9224a = ii_EProveedor.secuencia_9224a;
            vloc_retorna.tipo_doc_9224a = ii_EProveedor.tipo_doc_9224a;
            vloc_retorna.usuario_9224a = ii_EProveedor.usuario_9224a;
            vloc_retorna.passwd_9224a = ii_EProveedor.passwd_9224a;
            vloc_retorna.key_api_9224a = ii_EProveedor.key_api_9224a;
            vloc_retorna.api_account_9224a = ii_EProveedor.api_account_9224a;
            vloc_retorna.valor_min_9224a = ii_EProveedor.valor_min_9224a;
            vloc_retorna.valor_max_9224a = ii_EProveedor.valor_max_9224a;
            vloc_retorna.seg_x_intervalo_9224a = ii_EProveedor.seg_x_intervalo_9224a;
            vloc_retorna.cant_Intento_9224a = ii_EProveedor.cant_Intento_9224a;
            vloc_retorna.ip_9224a = ii_EProveedor.ip_9224a;
            vloc_retorna.port_9224a = ii_EProveedor.port_9224a;
            vloc_retorna.cmd_pedir_9224a = ii_EProveedor.cmd_pedir_9224a;
            vloc_retorna.cmd_confirmar_9224a = ii_EProveedor.cmd_confirmar_9224a;
            vloc_retorna.cmd_anular_9224a = ii_EProveedor.cmd_anular_9224a;
            vloc_retorna.cmd_balance_9224a = ii_EProveedor.cmd_balance_9224a;
            vloc_retorna.cmd_consultar_9224a = ii_EProveedor.cmd_consultar_9224a;
            vloc_retorna.cmd_bcontrato_9224a = ii_EProveedor.cmd_bcontrato_9224a;
            vloc_retorna.cmd_exitoso_9224a = ii_EProveedor.cmd_exitoso_9224a;
            vloc_retorna.cmd_paquetico_pedir_9224a = ii_EProveedor.cmd_paquetico_pedir_9224a;
            vloc_retorna.cmd_paquetico_consulta_9224a = ii_EProveedor.cmd_paquetico_consulta_9224a;
            vloc_retorna.carrier_id_9224a = ii_EProveedor.carrier_id_9224a;
            vloc_retorna.contrato_fijo_9224a = ii_EProveedor.contrato_fijo_9224a;
            vloc_retorna.trabaja_en_9224a = ii_EProveedor.trabaja_en_9224a;
            vloc_retorna.cant_num_9224a = ii_EProveedor.cant_num_9224a;
            vloc_retorna.ip_2_9224a = ii_EProveedor.ip_2_9224a;
            vloc_retorna.port_2_9224a = ii_EProveedor.port_2_9224a;
            vloc_retorna.cargo_estacion_9224a = ii_EProveedor.cargo_estacion_9224a;
            vloc_retorna.cargo_tipo_doc_9224a = ii_EProveedor.cargo_tipo_doc_9224a;
            vloc_retorna.servicio_9224aP = ii_EProveedor.servicio_9224aP;
            vloc_retorna.tipo_comision_9224a = ii_EProveedor.tipo_comision_9224a;
            vloc_retorna.prov_servicio_9224a = ii_EProveedor.prov_servicio_9224a;
            vloc_retorna.cant_dig_serial_9224a = ii_EProveedor.cant_dig_serial_9224a;
            vloc_retorna.url_1_9224a = ii_EProveedor.url_1_9224a;
            vloc_retorna.url_2_9224a = ii_EProveedor.url_2_9224a;
            vloc_retorna.url_3_9224a = ii_EProveedor.url_3_9224a;
            vloc_retorna.url_4_9224a = ii_EProveedor.url_4_9224a;
            vloc_retorna.longitud_9224p = ii_EProveedor.longitud_9224p;
            vloc_retorna.tipo_9224p = ii_EProveedor.tipo_9224p;
            return vloc_retorna;
        }
        /// <summary>
        /// Copies each field of a ty_EReg9223 into a new instance, one by one, in the same way as
        /// Pasa_EProveedor. A null input gives a default-constructed record.
        /// </summary>
        public ty_EReg9223 Pasa_Reg9223(ty_EReg9223 ii_reg9223)
        {
            ty_EReg9223 vloc_retorna = new ty_EReg9223();
            // Null input returns the empty record rather than null.
            if (ii_reg9223 == null)
                return vloc_retorna;

            vloc_retorna.estacion_9223 = ii_reg9223.estacion_9223;
            vloc_retorna.sec_ps_9223 = ii_reg9223.sec_ps_9223;
            vloc_retorna.doc_ps_9223 = ii_reg9223.doc_ps_9223;
            vloc_retorna.fecha_9223 = ii_reg9223.fecha_9223;
            vloc_retorna.tipo_doc_9223 = ii_reg9223.tipo_doc_9223;
            vloc_retorna.statu_9223 = ii_reg9223.statu_9223;
            vloc_retorna.proveedor_9223 = ii_reg9223.proveedor_9223;
            vloc_retorna.contrato_9223 = ii_reg9223.contrato_9223;
            vloc_retorna.valor_9223 = ii_reg9223.valor_9223;
            vloc_retorna.serial_9223 = ii_reg9223.serial_9223;
            vloc_retorna.respuesta_9223 = ii_reg9223.respuesta_9223;
            vloc_retorna.aceptacion_9223 = ii_reg9223.aceptacion_9223;
            vloc_retorna.respu_por_9223 = ii_reg9223.respu_por_9223;
            vloc_retorna.fecha_respu_9223 = ii_reg9223.fecha_respu_9223;
            vloc_retorna.statu_prov_9223 = ii_reg9223.statu_prov_9223;
            vloc_retorna.serial_anula_prov_9223 = ii_reg9223.serial_anula_prov_9223;
            vloc_retorna.creado_por_9223 = ii_reg9223.creado_por_9223;
            vloc_retorna.fecha_cre_9223 = ii_reg9223.fecha_cre_9223;
            vloc_retorna.modifi_por_9223 = ii_reg9223.modifi_por_9223;
            vloc_retorna.fecha_mod_9223 = ii_reg9223.fecha_mod_9223;
            return vloc_retorna;
        }
        /// <summary>
        /// Finds a provider by code and returns a copy of the first match. If nothing matches, it
        /// returns a default instance. ii_Proveedor is dereferenced before the try, so it must not
        /// be null. A null list throws inside the try, which is caught, logged with the "22"
        /// prefix, and returns the default instance.
        /// </summary>
        public ty_EProveedor Pasa_LProveedor(string ii_Proveedor, List<ty_EProveedor> ii_LProveedor)
        {
            // Only the argument is upper-cased and trimmed. The stored proveedor_9224a values are
            // compared exactly as they are.
            ii_Proveedor = ii_Proveedor.ToString().ToUpper().Trim();
            ty_EProveedor vloc_retorna = new ty_EProveedor();
            try
            {
                foreach (ty_EProveedor vloc_Prov in ii_LProveedor)
                {
                    // The string == comparison is ordinal and case-sensitive. For example, a
                    // stored " abc" never matches the argument " ABC ", because the argument
                    // becomes "ABC" after upper-casing and trimming.
                    if (vloc_Prov.proveedor_9224a == ii_Proveedor)
                    {
                        // Returns a copy, so changes made by the caller do not reach the list
                        // element.
                        vloc_retorna = Pasa_EProveedor(vloc_Prov);
                        return vloc_retorna;
                    }
                }
            }
            catch (Exception excep)
            {
                // The numeric prefix marks which helper wrote the console line.
                Console.WriteLine("22" + excep.Message);
            }
            return vloc_retorna;
        }
        /// <summary>
        /// Returns a copy of the first provider whose url_1_9224a is not the empty string. A null
        /// url_1_9224a also passes the test, because null != "" is true in C#. A null element
        /// throws, and that is caught and logged with "23".
        /// </summary>
        public ty_EProveedor Pasa_LProveedor_1ER(List<ty_EProveedor> ii_LProveedor)
        {
            ty_EProveedor vloc_retorna = new ty_EProveedor();
            try
            {
                foreach (ty_EProveedor vloc_Prov in ii_LProveedor)
                {
                    // Only an exactly empty string is skipped. A URL made only of spaces is still
                    // chosen.
                    if (vloc_Prov.url_1_9224a != "")
                    {
                        vloc_retorna = Pasa_EProveedor(vloc_Prov);
                        return vloc_retorna;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine("23" + excep.Message);
            }
            return vloc_retorna;
        }
        /// <summary>
        /// Returns a copy of the first non-null provider in the list. An empty or all-null list
        /// gives a default instance. A null list is caught and logged with "23", the same prefix
        /// that Pasa_LProveedor_1ER uses.
        /// </summary>
        public ty_EProveedor Pasa_LProveedor_1ER_Esp(List<ty_EProveedor> ii_LProveedor)
        {
            ty_EProveedor vloc_retorna = new ty_EProveedor();
            try
            {
                foreach (ty_EProveedor vloc_Prov in ii_LProveedor)
                {
                    if (vloc_Prov != null)
                    {
                        vloc_retorna = Pasa_EProveedor(vloc_Prov);
                        return vloc_retorna;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine("23" + excep.Message);
            }
            return vloc_retorna;
        }
        /// <summary>
        /// Reshapes a code. Codes shorter than two characters are padded with 'Z'. Otherwise
        /// leading characters are dropped one at a time while the code starts with "00" and is
        /// longer than two characters, and the result is then cut to at most four characters.
        /// Examples: "" becomes "ZZ", "7" becomes "7Z", "000123" becomes "0123", "0000" becomes
        /// "00", and "ABCDEF" becomes "ABCD".
        /// </summary>
        public string Diferente_00(string ii_Codigo)
        {
            string vloc_ZZ = "ZZ";
            // ii_Codigo is dereferenced outside the try, so a null argument throws to the caller.
            string vloc_codigo = ii_Codigo.ToString().Trim();
            Boolean vloc_fin = false;
            if (vloc_codigo.Length < 2)
            {
                // Substring(0, 2 - length) takes two 'Z's for an empty code and one 'Z' for a
                // one-character code.
                vloc_codigo += vloc_ZZ.Substring(0, 2 - vloc_codigo.Length);
                vloc_fin = true;
                return vloc_codigo;
            }
            try
            {
                while (!vloc_fin)
                {
                    // This guard stops the stripping at two characters, so a run of zeros is never
                    // reduced below "00".
                    if (vloc_codigo.Length <= 2)
                    {
                        vloc_fin = true;
                        break;
                    }
                    // Stripping continues only while the first two characters are both '0'. "0123"
                    // stops at once because it starts with "01".
                    if (vloc_codigo.Substring(0, 2) != "00")
                    {
                        vloc_fin = true;
                        break;
                    }
                    // Drops a single character, not two. Trace for "000123": it becomes "00123",
                    // then "0123", and the loop stops.
                    vloc_codigo = vloc_codigo.Substring(1, vloc_codigo.Length - 1);
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine("24" + excep.Message);
            }
            // The four-character cap applies after stripping. For example, "00ABCDE" becomes
            // "0ABCDE" and then "0ABC".
            if (vloc_codigo.Length > 4)
            {
                vloc_codigo = vloc_codigo.Substring(0, 4);
            }
            return vloc_codigo;
        }
        /// <summary>
        /// Forces a code to exactly two characters after trimming. Shorter codes are padded with
        /// 'Z' and longer ones are cut. Examples: "A" becomes "AZ", "AB" stays "AB", and " ABC "
        /// becomes "AB". A null argument throws before the try.
        /// </summary>
        public string Solo_Dos(string ii_Codigo)
        {
            string vloc_ZZ = "ZZ";
            string vloc_codigo = ii_Codigo.ToString().Trim();
            try
            {
                if (vloc_codigo.Length == 2)
                    return vloc_codigo;
                if (vloc_codigo.Length < 2)
                {
                    // Same padding rule as Diferente_00: one 'Z' for a one-character code, two for
                    // an empty one.
                    vloc_codigo += vloc_ZZ.Substring(0, 2 - vloc_codigo.Length);
                    return vloc_codigo;
                }
                vloc_codigo = vloc_codigo.Substring(0, 2);
                return vloc_codigo;
            }
            catch (Exception excep)
            {
                Console.WriteLine("25" + excep.Message);
            }
            return vloc_codigo;
        }
        /// <summary>
        /// Issues a request to ii_url and returns the whole response body, trimmed. On any failure
        /// it returns "" and puts "EEE: " plus the exception message, passed through
        /// Lib_BELRELOR.Borra_Char with "#", into rr_SError. A successful empty body also returns
        /// "", so callers must check rr_SError to tell the two cases apart. HTTP error statuses
        /// raise WebException from GetResponse and so end in the catch.
        /// </summary>
        public string Lee_URL(string ii_url, ref string rr_SError)
        {
            // Cleared first so that a caller reusing the same variable does not see an error from
            // an earlier call.
            rr_SError = "";
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ii_url);
                req.KeepAlive = false;
                // The timeout is in milliseconds, so 300000 allows five minutes for the response.
                req.Timeout = 300000;
                // Disposing the response and the reader releases the connection. KeepAlive is off,
                // so each call opens a fresh connection.
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    using (StreamReader sreader = new StreamReader(response.GetResponseStream()))
                    {
                        string result = sreader.ReadToEnd().Trim();
                        return result;
                    }
                }
            }
            catch (Exception excep)
            {
                rr_SError = "EEE: " + new TELVADEX.Lib_BELRELOR().Borra_Char(excep.Message, "#");
                return "";
            }
        }
        /// <summary>
        /// Same request and error contract as Lee_URL, except that it first sets the process-wide
        /// security protocol to TLS 1.2. The body is copied into vSresp and returned only after
        /// both using blocks have closed the response.
        /// </summary>
        public string Lee_URL_LN_Esp(string ii_url, ref string rr_SError)
        {
            rr_SError = "";
            try
            {
                // ServicePointManager.SecurityProtocol is static, so this setting also applies to
                // later requests made by any other code in the process, including Lee_URL.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ii_url);
                req.KeepAlive = false;
                req.Timeout = 300000;
                string vSresp = "";
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    using (StreamReader sreader = new StreamReader(response.GetResponseStream()))
                    {
                        vSresp = sreader.ReadToEnd().Trim();
                    }
                }
                return vSresp;
            }
            catch (Exception excep)
            {
                rr_SError = "EEE: " + new TELVADEX.Lib_BELRELOR().Borra_Char(excep.Message, "#");
                return "";
            }
        }
        /// <summary>
        /// Fetches the response like Lee_URL and then treats the body as an XML document. It
        /// returns the InnerXml of the first element named "string". If the body is not well-formed
        /// XML, or has no such element, the exception is caught and the result is "" with rr_SError
        /// set.
        /// </summary>
        public string Lee_URL_LN_WELRATEC(string ii_url, ref string rr_SError)
        {
            rr_SError = "";
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ii_url);
                req.KeepAlive = false;
                req.Timeout = 300000;
                string vSresp = "";
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    using (StreamReader sreader = new StreamReader(response.GetResponseStream()))
                    {
                        vSresp = sreader.ReadToEnd().Trim();
                    }
                }

                XmlDocument xDoc = new XmlDocument();
                // With a null resolver, LoadXml does not fetch any external DTD or entity
                // referenced by the response.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(vSresp);
                // Matches elements by qualified name anywhere in the document, not only the root,
                // and collects them in document order.
                XmlNodeList all = xDoc.GetElementsByTagName("string");
                // XmlNodeList returns null for a missing index, so an absent element fails here
                // with a null reference. InnerXml returns markup, so escaped characters such as
                // &amp; stay escaped in the result.
                vSresp = all[0].InnerXml;
                return vSresp;
            }
            catch (Exception excep)
            {
                rr_SError = "EEE: " + new TELVADEX.Lib_BELRELOR().Borra_Char(excep.Message, "#");
                return "";
            }
        }
        /// <summary>
        /// Cancels a transaction row. In one transaction it runs U9223A with company, serial, the
        /// provider's cancel serial and user. Only if that reports at least one affected row does
        /// it also run B9015_9223 with company and serial, and then it commits both. A zero count
        /// rolls back and returns false. An exception in either call rolls back and returns false.
        /// The outer catches return false when the connection or the transaction cannot be opened.
        /// </summary>
        public Boolean Anula_Reg9223(string ii_serial, string ii_serial_anula_prov_9223, string ii_Usuario)
        {
            long vloc_Act = 0;
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        // Four placeholders, filled by the four Agrega_Param calls below in this
                        // exact order.
                        string vloc_Cmd = " exec U9223A ?,?,?,?";
                        vloc_Act = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_serial);
                            Agrega_Param(vloc_Comm, ii_serial_anula_prov_9223);
                            Agrega_Param(vloc_Comm, ii_Usuario);
                            vloc_Act = vloc_Comm.ExecuteNonQuery();
                            // A positive count gates the second procedure, so B9015_9223 never
                            // runs for a serial that U9223A did not update.
                            if (vloc_Act > 0)
                            {
                                vloc_Cmd = " exec B9015_9223 ?,?";
                                vloc_Comm.CommandText = vloc_Cmd;
                                // Clear is needed because Agrega_Param names by count and OleDb
                                // binds by position. Without it, the four earlier values would
                                // still occupy the first two "?" of the new command.
                                vloc_Comm.Parameters.Clear();
                                Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                                Agrega_Param(vloc_Comm, ii_serial);
                                // This count is not tested. The commit follows whatever number of
                                // rows B9015_9223 reports.
                                vloc_Act = vloc_Comm.ExecuteNonQuery();
                                vloc_Transac.Commit();
                                return true;
                            }

                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Update Anulada");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Runs U9223_EP with company, serial and user in a transaction and commits whatever the
        /// affected-row count is. It returns true even when no row matched the serial. It returns
        /// false only when an exception occurs.
        /// </summary>
        public Boolean EnviaPendiente_Reg9223(string ii_serial, string ii_Usuario)
        {
            long vloc_Act = 0;
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        string vloc_Cmd = " exec U9223_EP ?,?,?";
                        vloc_Act = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_serial);
                            Agrega_Param(vloc_Comm, ii_Usuario);
                            vloc_Act = vloc_Comm.ExecuteNonQuery();
                            // No row-count check here, unlike Anula_Reg9223. Any successful
                            // execution is committed.
                            vloc_Transac.Commit();
                            return true;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Resets the per-company terminal counters in one transaction. It marks the reg_lock row,
        /// stamps reg9500 with today's local date, replaces the company's reg9501b rows with a
        /// single new row, and raises stan_cont_9501b to the highest stan recorded in reg9501c for
        /// today. It returns true after the commit and false on any exception.
        /// </summary>
        public Boolean Conf_reg9501b()
        {
            // Both values come from the local machine clock. The date is written as "yyyy/MM/dd",
            // and the terminal id is the same day formatted as the six-digit "yyMMdd".
            string ii_fecha = System.DateTime.Now.ToString("yyyy/MM/dd");
            string ii_teminal_id = System.DateTime.Now.ToString("yyMMdd");
            string vloc_teminal_id = "";
            long vloc_stan_max = 0;
            TELVADEX.E_reg9501b vloc_reg9501b = new TELVADEX.E_reg9501b();

            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            long vl_existe = 0;

            vloc_reg9501b.teminal_id = "";
            vloc_reg9501b.stan_cont = 0;

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        // Writing the reg_lock row is the first step inside the transaction, the
                        // same way Lee_reg9500b begins, before the counter tables are touched.
                        string vloc_Cmd = " update reg_lock set contador_lock = 1  where compania_lock = ?";
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        vl_existe = 0;
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;
                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            vloc_Cmd = "update reg9500 set fecha_9500 = ? where compania_9500 = ?";
                            vloc_Comm.CommandText = vloc_Cmd;
                            vloc_Comm.Parameters.Clear();
                            Agrega_Param(vloc_Comm, ii_fecha);
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            // Removes every reg9501b row of this company before the fresh row is
                            // inserted, so the company is left with exactly one row when the
                            // insert succeeds.
                            vloc_Cmd = "delete reg9501b  where compania_9501b = ?";
                            vloc_Comm.CommandText = vloc_Cmd;
                            vloc_Comm.Parameters.Clear();
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            vl_existe = vloc_Comm.ExecuteNonQuery();

                            // No column list is given, so the four values must follow the table's
                            // column order. The last two values are written into the SQL text as
                            // literals: 999999999 and 0.
                            vloc_Cmd = "insert reg9501b values (?,?," + 999999999 + "," + 0 + ")";
                            vloc_Comm.CommandText = vloc_Cmd;
                            vloc_Comm.Parameters.Clear();
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_teminal_id);
                            vl_existe = vloc_Comm.ExecuteNonQuery();

                            // Returns one row per terminal with its highest stan for today's date,
                            // restricted to this company.
                            vloc_Cmd = "select teminal_id_9501c, max(stan_9501c) as MaxStan from reg9501c  where compania_9501c = ? and  fecha_9501c = ? group by teminal_id_9501c";
                            vloc_Comm.CommandText = vloc_Cmd;
                            vloc_Comm.Parameters.Clear();
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_fecha);
                            OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                            vloc_Adap.SelectCommand = vloc_Comm;
                            vloc_Adap.Fill(vloc_DT);
                            // The row count is read once. The loop reuses the same command and
                            // clears its parameters on each pass.
                            int vloc_a = vloc_DT.Rows.Count;
                            if (vloc_DT.Rows.Count > 0)
                            {
                                for (int i = 0; i < vloc_a; i++)
                                {
                                    vloc_teminal_id = vloc_DT.Rows[i]["teminal_id_9501c"].ToString().ToUpper().Trim();
                                    // The cast requires MaxStan to come back as a 32-bit integer.
                                    // Any other type throws InvalidCastException, and the method
                                    // then returns false.
                                    vloc_stan_max = (int)vloc_DT.Rows[i]["MaxStan"];
                                    // Blank terminal ids and non-positive maxima are skipped
                                    // without writing anything.
                                    if (vloc_teminal_id == "" || vloc_stan_max <= 0)
                                        continue;
                                    // The update can only change rows already in reg9501b, which
                                    // after the delete is just the row inserted above. Only a
                                    // terminal id equal to that "yyMMdd" text gets its counter
                                    // set.
                                    vloc_Cmd = "update reg9501b set stan_cont_9501b = ? from reg9501b  where compania_9501b = ? and  teminal_id_9501b = ?";
                                    vloc_Comm.CommandText = vloc_Cmd;
                                    vloc_Comm.Parameters.Clear();
                                    Agrega_Param(vloc_Comm, vloc_stan_max);
                                    Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                                    Agrega_Param(vloc_Comm, vloc_teminal_id);
                                    vl_existe = vloc_Comm.ExecuteNonQuery();
                                }
                            }
                            // The reset, delete, insert and counter updates are committed together
                            // only after the loop finishes.
                            vloc_Transac.Commit();
                            return true;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Records the provider's answer for a pending transaction through U9223P, with company,
        /// serial, local status, provider response, provider serial and provider status. It uses
        /// ConnectionString_02, not _01. It commits only when at least one row is affected.
        /// Otherwise it rolls back, writes a console note and returns false.
        /// </summary>
        public Boolean update_reg9223_Pendiente(string ii_serial, string ii_statu_local, string ii_respuesta_prov, string ii_serial_prov, string ii_statu_prov)
        {
            long vl_existe = 0;
            // The string arguments except ii_statu_local are upper-cased and trimmed here, outside
            // the try, so any of them being null throws to the caller.
            ii_serial = ii_serial.ToString().ToUpper().Trim();
            ii_statu_prov = ii_statu_prov.ToString().ToUpper().Trim();
            ii_respuesta_prov = ii_respuesta_prov.ToString().ToUpper().Trim();
            ii_serial_prov = ii_serial_prov.ToString().ToUpper().Trim();

            // A blank serial returns false without opening a connection.
            if (ii_serial == "")
                return false;

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_02))
                {
                    try
                    {
                        // Six placeholders, matching the six Agrega_Param calls below in order.
                        string vloc_Cmd = " exec U9223P ?,?" +
                                          ",?,?,?,?";
                        vl_existe = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_serial);
                            Agrega_Param(vloc_Comm, ii_statu_local);
                            Agrega_Param(vloc_Comm, ii_respuesta_prov);
                            Agrega_Param(vloc_Comm, ii_serial_prov);
                            Agrega_Param(vloc_Comm, ii_statu_prov);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            // Zero affected rows means no matching serial, so the transaction is
                            // rolled back rather than committed.
                            if (vl_existe > 0)
                            {
                                vloc_Transac.Commit();
                                return true;
                            }

                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Grabar Pendiente");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception excep)
                    {
                        Console.WriteLine(excep.Message.ToString().Trim());
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message.ToString().Trim());
                return false;
            }
        }
        /// <summary>
        /// Writes a detail row through the I9223b procedure on ConnectionString_02, using company,
        /// serial, transaction number, draw, transaction code, ticket, ticket text, control number
        /// and barcode. It returns true only when the procedure reports affected rows. A blank
        /// serial returns false before any database work.
        /// </summary>
        public Boolean update_reg9223b(NL_Est_LN.E_reg9223b ii_reg9223b)
        {
            long vl_existe = 0;
            // Normalises the serial in place, so the caller's object also ends up upper-cased and
            // trimmed. A null serial throws here, outside the try.
            ii_reg9223b.serial_9223b = ii_reg9223b.serial_9223b.ToString().ToUpper().Trim();

            if (ii_reg9223b.serial_9223b == "")
                return false;

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_02))
                {
                    try
                    {
                        // Nine placeholders, matching the nine Agrega_Param calls below in order.
                        string vloc_Cmd = " exec I9223b ?,?" +
                                           ",?,?" +
                                          ",?,?,?" +
                                          ",?,?";
                        vl_existe = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_reg9223b.serial_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.no_trans_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.no_sorteo_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.cod_transaccion_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.no_ticket_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.boleto_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.numero_control_9223b);
                            Agrega_Param(vloc_Comm, ii_reg9223b.codigo_barra_9223b);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            if (vl_existe > 0)
                            {
                                vloc_Transac.Commit();
                                return true;
                            }
                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Grabar reg9223b ");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception excep)
                    {
                        Console.WriteLine(excep.Message.ToString().Trim());
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message.ToString().Trim());
                return false;
            }
        }
        /// <summary>
        /// Inserts a row through I9223c on ConnectionString_02, using company, serial, draw,
        /// ticket, control number, value, transaction code and status. It returns true only when
        /// rows are affected. The serial is normalised in place on the caller's object, and a blank
        /// serial returns false.
        /// </summary>
        public Boolean insert_reg9223c(NL_Est_LN.E_reg9223c ii_reg9223c)
        {
            long vl_existe = 0;
            ii_reg9223c.serial_9223c = ii_reg9223c.serial_9223c.ToString().ToUpper().Trim();

            if (ii_reg9223c.serial_9223c == "")
                return false;

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_02))
                {
                    try
                    {
                        // Eight placeholders, filled in the same order as the Agrega_Param calls
                        // below.
                        string vloc_Cmd = " exec I9223c ?,?" +
                                           ",?" +
                                          ",?,?" +
                                           ",?,?" +
                                          ",?";
                        vl_existe = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_reg9223c.serial_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.sorteo_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.ticket_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.numero_control_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.valor_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.cod_transaccion_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.statu_9223c);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            if (vl_existe > 0)
                            {
                                vloc_Transac.Commit();
                                return true;
                            }
                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Grabar reg9223b ");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception excep)
                    {
                        Console.WriteLine(excep.Message.ToString().Trim());
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message.ToString().Trim());
                return false;
            }
        }
        /// <summary>
        /// Same parameters and flow as insert_reg9223c, but it calls U9223c. Zero affected rows
        /// rolls back and returns false, so a serial with no existing row is not created here.
        /// </summary>
        public Boolean update_reg9223c(NL_Est_LN.E_reg9223c ii_reg9223c)
        {
            long vl_existe = 0;
            ii_reg9223c.serial_9223c = ii_reg9223c.serial_9223c.ToString().ToUpper().Trim();

            if (ii_reg9223c.serial_9223c == "")
                return false;

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_02))
                {
                    try
                    {
                        // Eight placeholders, in the same order as in insert_reg9223c.
                        string vloc_Cmd = " exec U9223c ?,?" +
                                           ",?" +
                                          ",?,?" +
                                           ",?,?" +
                                          ",?";
                        vl_existe = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_reg9223c.serial_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.sorteo_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.ticket_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.numero_control_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.valor_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.cod_transaccion_9223c);
                            Agrega_Param(vloc_Comm, ii_reg9223c.statu_9223c);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            if (vl_existe > 0)
                            {
                                vloc_Transac.Commit();
                                return true;
                            }
                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Grabar reg9223b ");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception excep)
                    {
                        Console.WriteLine(excep.Message.ToString().Trim());
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message.ToString().Trim());
                return false;
            }
        }
        /// <summary>
        /// Saves a provider's comment lines through U9229c on ConnectionString_02. comenta_03_9229c
        /// is not sent as given. It is parsed as a date with the current culture, rewritten in the
        /// es-MX culture as "d MMMM yyyy" (day without a leading zero, full Spanish month name,
        /// four-digit year), and prefixed with "Fecha Sorteo: ". A blank provider returns false.
        /// </summary>
        public Boolean update_reg9229c(E_reg9229c ii_reg9229c)
        {
            long vl_existe = 0;

            if (ii_reg9229c.proveedor_9229c == "")
                return false;
            // The parsing runs before the try, so text that Convert.ToDateTime cannot read throws
            // FormatException to the caller instead of returning false.
            string vloc_comenta_03_9229c = System.Convert.ToDateTime(ii_reg9229c.comenta_03_9229c).ToString("d MMMM yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("es-MX"));
            vloc_comenta_03_9229c = "Fecha Sorteo: " + vloc_comenta_03_9229c;
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_02))
                {
                    try
                    {
                        // Nine placeholders: company, provider, comenta_02, the reformatted
                        // comenta_03, and comenta_04 through comenta_08, in that order.
                        string vloc_Cmd = " exec U9229c ?,?" +
                                          ",?,?,?" +
                                          ",?,?,?" +
                                          ",?";
                        vl_existe = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_reg9229c.proveedor_9229c);
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_02_9229c);
                            Agrega_Param(vloc_Comm, vloc_comenta_03_9229c);
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_04_9229c);
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_05_9229c);
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_06_9229c);
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_07_9229c);
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_08_9229c);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            if (vl_existe > 0)
                            {
                                vloc_Transac.Commit();
                                return true;
                            }
                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Grabar reg9229c ");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception excep)
                    {
                        Console.WriteLine(excep.Message.ToString().Trim());
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message.ToString().Trim());
                return false;
            }
        }
        /// <summary>
        /// Calls U9229a on ConnectionString_02 with company, provider, the draw number as text, and
        /// comenta_03_9229c exactly as stored, without the date reformatting that update_reg9229c
        /// applies. It commits only when rows are affected. A blank provider returns false.
        /// </summary>
        public Boolean update_reg9229a(long ii_sorteo, E_reg9229c ii_reg9229c)
        {
            long vl_existe = 0;

            if (ii_reg9229c.proveedor_9229c == "")
                return false;

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_02))
                {
                    try
                    {
                        string vloc_Cmd = " exec U9229a ?,?,?,?";
                        vl_existe = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_reg9229c.proveedor_9229c);
                            // The draw is passed as a string, not as a number.
                            Agrega_Param(vloc_Comm, ii_sorteo.ToString());
                            Agrega_Param(vloc_Comm, ii_reg9229c.comenta_03_9229c);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            if (vl_existe > 0)
                            {
                                vloc_Transac.Commit();
                                return true;
                            }
                            vloc_Transac.Rollback();
                            Console.WriteLine("No Pudo Grabar reg9229a ");
                            return false;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return false;
                        }
                    }
                    catch (Exception excep)
                    {
                        Console.WriteLine(excep.Message.ToString().Trim());
                        return false;
                    }
                }
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message.ToString().Trim());
                return false;
            }
        }
        /// <summary>
        /// Reads the detail row for a serial through L9223b on ConnectionString_01, with no
        /// transaction, and maps only the first returned row. No rows gives a default E_reg9223b.
        /// Any exception is swallowed, and the object is returned with whatever fields were set
        /// before the failure.
        /// </summary>
        public NL_Est_LN.E_reg9223b Lee_reg9223b(string ii_serial)
        {
            string vloc_select = "";
            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            long vl_existe = 0;
            NL_Est_LN.E_reg9223b vloc_reg9223b = new NL_Est_LN.E_reg9223b();
            // The procedure name is sent without "exec". The adapter runs it as plain command
            // text.
            vloc_select = "L9223b ?,?";

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        vloc_Conn.Open();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.CommandText = vloc_select;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_serial);
                        OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                        vloc_Adap.SelectCommand = vloc_Comm;
                        vloc_Adap.Fill(vloc_DT);
                        vl_existe = vloc_DT.Rows.Count;
                        if (vl_existe <= 0)
                            return vloc_reg9223b;

                        vloc_reg9223b.serial_9223b = vloc_DT.Rows[0]["serial_9223b"].ToString().Trim();
                        // Int64.Parse on a NULL column receives "" and throws FormatException. The
                        // caught result then has only serial_9223b filled.
                        vloc_reg9223b.no_trans_9223b = Int64.Parse(vloc_DT.Rows[0]["no_trans_9223b"].ToString().Trim());
                        vloc_reg9223b.no_sorteo_9223b = Int64.Parse(vloc_DT.Rows[0]["no_sorteo_9223b"].ToString().Trim());
                        vloc_reg9223b.cod_transaccion_9223b = vloc_DT.Rows[0]["cod_transaccion_9223b"].ToString().Trim();
                        vloc_reg9223b.no_ticket_9223b = vloc_DT.Rows[0]["no_ticket_9223b"].ToString().Trim();
                        vloc_reg9223b.boleto_9223b = vloc_DT.Rows[0]["boleto_9223b"].ToString().Trim();
                        vloc_reg9223b.numero_control_9223b = vloc_DT.Rows[0]["numero_control_9223b"].ToString().Trim();
                        vloc_reg9223b.codigo_barra_9223b = vloc_DT.Rows[0]["codigo_barra_9223b"].ToString().Trim();
                        return vloc_reg9223b;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return vloc_reg9223b;
        }
        /// <summary>
        /// Same mapping as Lee_reg9223b, but the row is found by draw and ticket number through
        /// L9223bXSN, and the first row is used when several match.
        /// </summary>
        public NL_Est_LN.E_reg9223b Lee_reg9223b_XSN(string ii_Sorteo, string ii_NumTicket)
        {
            string vloc_select = "";
            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            long vl_existe = 0;
            NL_Est_LN.E_reg9223b vloc_reg9223b = new NL_Est_LN.E_reg9223b();
            vloc_select = "L9223bXSN ?,?,?";

            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        vloc_Conn.Open();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.CommandText = vloc_select;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_Sorteo);
                        Agrega_Param(vloc_Comm, ii_NumTicket);
                        OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                        vloc_Adap.SelectCommand = vloc_Comm;
                        vloc_Adap.Fill(vloc_DT);
                        vl_existe = vloc_DT.Rows.Count;
                        if (vl_existe <= 0)
                            return vloc_reg9223b;

                        vloc_reg9223b.serial_9223b = vloc_DT.Rows[0]["serial_9223b"].ToString().Trim();
                        vloc_reg9223b.no_trans_9223b = Int64.Parse(vloc_DT.Rows[0]["no_trans_9223b"].ToString().Trim());
                        vloc_reg9223b.no_sorteo_9223b = Int64.Parse(vloc_DT.Rows[0]["no_sorteo_9223b"].ToString().Trim());
                        vloc_reg9223b.cod_transaccion_9223b = vloc_DT.Rows[0]["cod_transaccion_9223b"].ToString().Trim();
                        vloc_reg9223b.no_ticket_9223b = vloc_DT.Rows[0]["no_ticket_9223b"].ToString().Trim();
                        vloc_reg9223b.boleto_9223b = vloc_DT.Rows[0]["boleto_9223b"].ToString().Trim();
                        vloc_reg9223b.numero_control_9223b = vloc_DT.Rows[0]["numero_control_9223b"].ToString().Trim();
                        vloc_reg9223b.codigo_barra_9223b = vloc_DT.Rows[0]["codigo_barra_9223b"].ToString().Trim();
                        return vloc_reg9223b;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return vloc_reg9223b;
        }
        /// <summary>
        /// Loads the service catalogue for the company through LServicios. Each row becomes a
        /// ty_EServicio with its text fields upper-cased and trimmed. An exception part-way returns
        /// the services added before it. An empty result or an exception before the first row
        /// returns an empty list, never null.
        /// </summary>
        public List<ty_EServicio> Leer_Servicios()
        {
            List<ty_EServicio> vloc_Serv = new List<ty_EServicio>();
            ty_EServicio vloc_1Serv = new ty_EServicio();

            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        vloc_Conn.Open();

                        string vloc_Cmd = " LServicios ?";

                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.CommandText = vloc_Cmd;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                        vloc_Adap.SelectCommand = vloc_Comm;
                        vloc_Adap.Fill(vloc_DT);
                        long vloc_N = vloc_DT.Rows.Count;
                        if (vloc_N <= 0)
                            return vloc_Serv;

                        for (int i = 0; i < vloc_N; i++)
                        {
                            // A new instance is made for every row. Reusing one object would fill
                            // the list with references to the last row.
                            vloc_1Serv = new ty_EServicio();
                            vloc_1Serv.servicio_9224p = vloc_DT.Rows[i]["servicio_9224p"].ToString().ToUpper().Trim();
                            vloc_1Serv.descr_9224p = vloc_DT.Rows[i]["descr_9224p"].ToString().ToUpper().Trim();
                            vloc_1Serv.formato_9224p = vloc_DT.Rows[i]["formato_9224p"].ToString().ToUpper().Trim();
                            // longitude is parsed from its text form. A NULL or non-numeric value
                            // throws, and the list built so far is returned.
                            vloc_1Serv.longitud_9224p = int.Parse(vloc_DT.Rows[i]["longitud_9224p"].ToString());
                            vloc_1Serv.tipo_9224p = vloc_DT.Rows[i]["tipo_9224p"].ToString().ToUpper().Trim();
                            vloc_Serv.Add(vloc_1Serv);
                        }
                        return vloc_Serv;
                    }
                    catch (Exception)
                    {
                        return vloc_Serv;
                    }
                }
            }
            catch (Exception)
            {
            }
            return vloc_Serv;
        }
        /// <summary>
        /// Returns seven time windows, one per day code 1 to 7, stored at index dia - 1. Each
        /// starts as "000000" to "235959", covering the whole day as HHmmss. Rows from reg9500a
        /// then overwrite the days they name. For example, a row with dia 3 replaces index 2. With
        /// duplicate days, the later row in the result wins.
        /// </summary>
        public E_reg9500a[] Leer_reg9500a()
        {
            E_reg9500a[] vloc_Sema = new E_reg9500a[7];
            int vloc_dia = 0;

            for (int i = 0; i < 7; i++)
            {
                vloc_Sema[i] = new E_reg9500a();
                vloc_Sema[i].hora_i_9500a = "000000";
                vloc_Sema[i].hora_f_9500a = "235959";
            }

            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        // The connection is never opened explicitly. DataAdapter.Fill opens a
                        // closed connection for the query and closes it again afterwards.
                        string vloc_Cmd = " select dia_9500a, hora_i_9500a, hora_f_9500a  from reg9500a  where compania_9500a = ? order by dia_9500a ";

                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.CommandText = vloc_Cmd;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                        vloc_Adap.SelectCommand = vloc_Comm;
                        vloc_Adap.Fill(vloc_DT);
                        long vloc_N = vloc_DT.Rows.Count;
                        if (vloc_N <= 0)
                            return vloc_Sema;

                        for (int i = 0; i < vloc_N; i++)
                        {
                            // The day must come back as a 32-bit integer between 1 and 7. Any
                            // other value throws, and the array is returned with the earlier rows
                            // already applied.
                            vloc_dia = (int)vloc_DT.Rows[i]["dia_9500a"];
                            vloc_Sema[vloc_dia - 1].hora_i_9500a = vloc_DT.Rows[i]["hora_i_9500a"].ToString().ToUpper().Trim();
                            vloc_Sema[vloc_dia - 1].hora_f_9500a = vloc_DT.Rows[i]["hora_f_9500a"].ToString().ToUpper().Trim();
                        }
                        return vloc_Sema;
                    }
                    catch (Exception)
                    {
                        return vloc_Sema;
                    }
                }
            }
            catch (Exception)
            {
            }
            return vloc_Sema;
        }
        /// <summary>
        /// Loads the stored access data for a service provider through L9500d and uses the first
        /// row only. Provider, user, password, key and URL are always filled when a row exists. The
        /// cached token, its dates, the draw and the price are copied only while the token is still
        /// usable. If they are left at their defaults, the caller has to obtain a new token. No
        /// row, or any exception, returns the object as filled so far.
        /// </summary>
        public E_Token Leer_reg9500d(DateTime ii_fecha_act, string ii_prov_servicio)
        {
            E_Token vloc_E_Token = new E_Token();

            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    // Writes a fixed marker to the console on every call, before connecting.
                    Console.WriteLine("Conectandose V19N.001 -------------------");
                    vloc_Conn.Open();
                    string vloc_Cmd = " L9500d ?, ?";
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.CommandText = vloc_Cmd;
                    Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                    Agrega_Param(vloc_Comm, ii_prov_servicio);
                    OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                    vloc_Adap.SelectCommand = vloc_Comm;
                    vloc_Adap.Fill(vloc_DT);
                    long vloc_N = vloc_DT.Rows.Count;
                    if (vloc_N <= 0)
                        return vloc_E_Token;

                    int vloc_f = 0;

                    vloc_E_Token.prov_servicio_9500d = ii_prov_servicio;
                    vloc_E_Token.usuario_9500d = vloc_DT.Rows[vloc_f]["usuario_9500d"].ToString().Trim();
                    vloc_E_Token.password = vloc_DT.Rows[vloc_f]["password_9500d"].ToString().Trim();
                    string vloc_X = vloc_DT.Rows[vloc_f]["key_9500d"].ToString().Trim();
                    // Keeps the key's middle, dropping the first and last characters.
                    vloc_E_Token.key_9500d = vloc_X.Substring(1, vloc_X.Length - 2);
                    // Puts the last character in front and the first character at the end, so the
                    // two ends swap. Example: "ABCD" has middle "BC" and becomes "DBCA". A key
                    // shorter than two characters throws at the Substring, and the result then
                    // holds only provider, user and password.
                    vloc_E_Token.key_9500d = vloc_X[vloc_X.Length - 1].ToString() + vloc_E_Token.key_9500d + vloc_X[0].ToString();

                    vloc_E_Token.url_1_9500d = vloc_DT.Rows[vloc_f]["url_1_9500d"].ToString().Trim();
                    System.DateTime vloc_fecha = (DateTime)vloc_DT.Rows[vloc_f]["fecha_9500d"];
                    System.DateTime vloc_fecha_vence = (DateTime)vloc_DT.Rows[vloc_f]["fecha_vence_9500d"];
                    string vloc_token = vloc_DT.Rows[vloc_f]["token_9500d"].ToString().Trim();

                    // The draw must come back as a 32-bit integer, which is then widened to long.
                    // The price must come back as decimal, or the cast throws.
                    long vloc_sorteo = (int)vloc_DT.Rows[vloc_f]["sorteo_9500d"];
                    decimal vloc_precio = (decimal)vloc_DT.Rows[vloc_f]["precio_9500d"];

                    // All three conditions must hold: the token was issued on the same calendar
                    // day as ii_fecha_act, it is not empty, and ii_fecha_act is strictly before
                    // the expiry. For example, a token expiring later today is reused, while one
                    // issued yesterday is not, even if it has not expired.
                    if (vloc_fecha.Date == ii_fecha_act.Date && vloc_token != "" && ii_fecha_act < vloc_fecha_vence)
                    {
                        vloc_E_Token.fecha = vloc_fecha;
                        vloc_E_Token.fecha_vence = vloc_fecha_vence;
                        vloc_E_Token.token = vloc_token;

                        vloc_E_Token.sorteo_billete_P = vloc_sorteo;
                        vloc_E_Token.precio_billete_P = vloc_precio;
                    }
                    return vloc_E_Token;
                }
            }
            catch (Exception)
            {
            }
            return vloc_E_Token;
        }
        /// <summary>
        /// Saves a provider's token data through U9500d. Leer_reg9500d later compares these stored
        /// dates to decide whether the token can be reused. The provider code is trimmed in place
        /// on the caller's object, and a blank code returns false. It commits only when rows are
        /// affected.
        /// </summary>
        public Boolean update_reg9500d(E_Token ii_EToken)
        {
            long vl_existe = 0;
            // A null provider code throws here, before any try.
            ii_EToken.prov_servicio_9500d = ii_EToken.prov_servicio_9500d.Trim();
            if (ii_EToken.prov_servicio_9500d == "")
                return false;
            using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                try
                {
                    string vloc_Cmd = " exec U9500d ?" +
                                      ",?,?" +
                                      ",?" +
                                      ",?,?" +
                                      ",?";

                    vl_existe = 0;
                    vloc_Conn.Open();
                    OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.Transaction = vloc_Transac;

                    try
                    {
                        vloc_Comm.CommandText = vloc_Cmd;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_EToken.prov_servicio_9500d);
                        // The issue day is sent as "yyyy-MM-dd" with no time. The expiry keeps a
                        // 24-hour "HH:mm:ss" time, because the reader compares expiry against the
                        // current moment.
                        Agrega_Param(vloc_Comm, ii_EToken.fecha.ToString("yyyy-MM-dd"));
                        Agrega_Param(vloc_Comm, ii_EToken.fecha_vence.ToString("yyyy-MM-dd HH:mm:ss"));
                        Agrega_Param(vloc_Comm, ii_EToken.token.ToString().Trim());
                        // Draw and price are sent as text, using each value's default ToString.
                        Agrega_Param(vloc_Comm, ii_EToken.sorteo_billete_P.ToString());
                        Agrega_Param(vloc_Comm, ii_EToken.precio_billete_P.ToString());
                        vl_existe = vloc_Comm.ExecuteNonQuery();
                        if (vl_existe > 0)
                        {
                            vloc_Transac.Commit();
                            return true;
                        }
                        vloc_Transac.Rollback();
                        return false;
                    }
                    catch (Exception)
                    {
                        vloc_Transac.Rollback();
                        return false;
                    }
                }
                catch (Exception excep)
                {
                    Console.WriteLine(excep.Message.ToString().Trim());
                    return false;
                }
            }
        }
        /// <summary>
        /// Runs U9223SF for one serial on ConnectionString_01. It commits only when at least one
        /// row is affected, otherwise it rolls back and returns false. A blank serial returns false
        /// before connecting.
        /// </summary>
        public Boolean update_reg9223_SF_Mod(string ii_serial)
        {
            long vl_existe = 0;
            ii_serial = ii_serial.ToString().ToUpper().Trim();
            if (ii_serial == "")
                return false;

            using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                try
                {
                    string vloc_Cmd = " exec U9223SF ?,?";
                    vl_existe = 0;
                    vloc_Conn.Open();
                    OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.Transaction = vloc_Transac;

                    try
                    {
                        vloc_Comm.CommandText = vloc_Cmd;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_serial);
                        vl_existe = vloc_Comm.ExecuteNonQuery();
                        if (vl_existe > 0)
                        {
                            vloc_Transac.Commit();
                            return true;
                        }
                        vloc_Transac.Rollback();
                        return false;
                    }
                    catch (Exception)
                    {
                        vloc_Transac.Rollback();
                        return false;
                    }
                }
                catch (Exception excep)
                {
                    Console.WriteLine(excep.Message.ToString().Trim());
                    return false;
                }
            }

        }
        /// <summary>
        /// Runs ISRT with company and the upper-cased, trimmed provider code. It commits and
        /// returns true only when rows are affected. A blank code returns false.
        /// Activa_Sec_Telefonica runs ASRT with the same two parameters.
        /// </summary>
        public Boolean Inactiva_Sec_Telefonica(string ii_Proveedor)
        {
            long vl_existe = 0;
            ii_Proveedor = ii_Proveedor.ToString().ToUpper().Trim();
            if (ii_Proveedor == "")
                return false;

            using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                try
                {
                    string vloc_Cmd = " exec ISRT ?,?";
                    vl_existe = 0;
                    vloc_Conn.Open();
                    OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.Transaction = vloc_Transac;

                    try
                    {
                        vloc_Comm.CommandText = vloc_Cmd;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_Proveedor);
                        vl_existe = vloc_Comm.ExecuteNonQuery();
                        if (vl_existe > 0)
                        {
                            vloc_Transac.Commit();
                            return true;
                        }
                        vloc_Transac.Rollback();
                        return false;
                    }
                    catch (Exception)
                    {
                        vloc_Transac.Rollback();
                        return false;
                    }
                }
                catch (Exception excep)
                {
                    Console.WriteLine(excep.Message.ToString().Trim());
                    return false;
                }
            }
        }
        /// <summary>
        /// Notifies about a provider. It looks up the provider's description, inserts one message
        /// for each station returned by L9005_SE, then emails the recipients from
        /// CNL_DB.Lee_Reg9601 and returns the result of the mail send. It returns false when the
        /// provider is blank or unknown, or when no stations are listed, and in both cases nothing
        /// is inserted or sent. There is no transaction, so station messages already inserted stay
        /// in place even if a later insert or the mail fails.
        /// </summary>
        public Boolean actualiza_lectura_general_MSG_IR(DateTime ii_Fecha, string ii_Proveedor, string ii_MSG_Estaciones, string ii_MSG_Responsables, string ii_Accion)
        {
            ii_Proveedor = ii_Proveedor.ToString().ToUpper().Trim();

            if (ii_Proveedor == "")
                return false;

            string vloc_descr_9224a = "";
            // The ii_Fecha argument is replaced by the server time from CNL_DB.Lee_Fecha_Servidor,
            // so the value the caller passes has no effect.
            ii_Fecha = new TELVADEX.CNL_DB().Lee_Fecha_Servidor();

            DataTable vloc_DT = new DataTable("DT01");
            try
            {
                string vloc_Cmd;
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    int vl_existe = 0;
                    vloc_Conn.Open();
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Cmd = "L9224a_DProv ?, ?";
                    vloc_Comm.CommandText = vloc_Cmd;
                    Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                    Agrega_Param(vloc_Comm, ii_Proveedor);
                    OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                    vloc_Adap.SelectCommand = vloc_Comm;
                    vloc_Adap.Fill(vloc_DT);
                    long vloc_N = vloc_DT.Rows.Count;
                    if (vloc_N <= 0)
                        return false;
                    // Each row overwrites the description, so if several rows come back, the last
                    // one is used.
                    for (int i = 0; i < vloc_N; i++)
                    {
                        vloc_descr_9224a = vloc_DT.Rows[i]["descr_9224a"].ToString().Trim();
                    }

                    // A fresh table keeps the station rows from being merged into the
                    // provider-description columns of the first query.
                    vloc_DT = new DataTable("DT01");
                    vloc_Cmd = "L9005_SE ?";
                    vloc_Comm.CommandText = vloc_Cmd;
                    // Clear so that the single company parameter lands on the one "?" of L9005_SE.
                    vloc_Comm.Parameters.Clear();
                    Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                    vloc_Adap = new OleDbDataAdapter();
                    vloc_Adap.SelectCommand = vloc_Comm;
                    vloc_Adap.Fill(vloc_DT);
                    vloc_N = vloc_DT.Rows.Count;
                    if (vloc_N <= 0)
                        return false;

                    string vloc_mensaje1 = ii_MSG_Estaciones + vloc_descr_9224a.ToUpper();
                    string vloc_estacion = "";
                    for (int i = 0; i < vloc_N; i++)
                    {
                        vloc_estacion = vloc_DT.Rows[i]["estacion_9005"].ToString().Trim();
                        // The message type is fixed in the SQL text as 'AV'. The three other
                        // values are bound as company, station, timestamp and text, in that order.
                        vloc_Cmd = "EXEC I9005m ?,?,?,'AV',?";
                        vloc_Comm.CommandText = vloc_Cmd;
                        vloc_Comm.Parameters.Clear();
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, vloc_estacion);
                        // Each station gets the same server timestamp, in 24-hour "yyyy/MM/dd
                        // HH:mm:ss" form.
                        Agrega_Param(vloc_Comm, ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));
                        Agrega_Param(vloc_Comm, vloc_mensaje1);
                        vl_existe = vloc_Comm.ExecuteNonQuery();
                    }

                    List<string> vloc_Reg9601 = new TELVADEX.CNL_DB().Lee_Reg9601();
                    string vloc_Email_Env = "notificaciones@correo.example";
                    string vloc_Email_Env_Cont = "<SMTP_PASSWORD>";
                    // The mail host comes from the "SmtpHost" application setting read through
                    // CNL_DB.aa_AppSettings.
                    string vloc_Email_Env_Host = CNL_DB.aa_AppSettings["SmtpHost"];
                    vloc_mensaje1 = ii_MSG_Responsables + vloc_descr_9224a.ToUpper();
                    // The subject is ii_Accion followed by " RECARGA", and the body is
                    // ii_MSG_Responsables followed by the upper-cased description. The method
                    // returns whatever EnviaCorreo reports.
                    bool vloc_resul = new TELVADEX.Lib_BELRELOR().EnviaCorreo(vloc_Email_Env, vloc_Email_Env_Cont, ii_Accion + " RECARGA", vloc_mensaje1, vloc_Email_Env_Host, vloc_Reg9601);
                    return vloc_resul;

                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Issues the next number of the counter named ii_gen_serial for the company. Inside one
        /// transaction it first updates the company's reg_lock row, then reads reg9500b. A missing
        /// counter is inserted at 1 and 1 is returned. An existing counter is incremented, written
        /// back and returned. For example, a stored 41 is saved and returned as 42. The returned
        /// contador_9500b starts at 0.
        /// </summary>
        public E_reg9500b Lee_reg9500b(string ii_gen_serial)
        {
            E_reg9500b vloc_reg9500b = new E_reg9500b();

            string vloc_Cmd = "";
            vloc_reg9500b.gen_serial_9500b = ii_gen_serial;
            vloc_reg9500b.contador_9500b = 0;
            DataTable vloc_DT = new DataTable("DT01");
            long vl_existe = 0;

            using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                try
                {
                    vloc_Conn.Open();
                    OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                    vl_existe = 0;
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.Transaction = vloc_Transac;
                    vloc_Cmd = " UPDATE reg_lock set contador_lock = 1  WHERE compania_lock = ?";
                    vloc_Comm.CommandText = vloc_Cmd;
                    Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                    vl_existe = vloc_Comm.ExecuteNonQuery();
                    // The counter is read and written only when the reg_lock update touches
                    // exactly one row. Otherwise nothing else runs and the final return gives
                    // contador 0.
                    if (vl_existe == 1)
                    {
                        vloc_Cmd = "select contador_9500b  from reg9500b  where compania_9500b = ? and  gen_serial_9500b = ?";
                        vloc_Comm.CommandText = vloc_Cmd;
                        vloc_Comm.Parameters.Clear();
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_gen_serial);
                        OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                        vloc_Adap.SelectCommand = vloc_Comm;
                        vloc_Adap.Fill(vloc_DT);
                        if (vloc_DT.Rows.Count <= 0)
                        {
                            // A positional insert of company, serial and the literal 1, so the
                            // table's column order must be those three.
                            vloc_Cmd = "insert reg9500b values (?,?,1)";
                            try
                            {
                                vloc_Comm.CommandText = vloc_Cmd;
                                vloc_Comm.Parameters.Clear();
                                Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                                Agrega_Param(vloc_Comm, ii_gen_serial);
                                vl_existe = vloc_Comm.ExecuteNonQuery();
                                vloc_reg9500b.contador_9500b = 0;
                                // The counter is reported as 1 only if the insert affected exactly
                                // one row. The transaction is committed either way.
                                if (vl_existe == 1)
                                {
                                    vloc_reg9500b.gen_serial_9500b = ii_gen_serial;
                                    vloc_reg9500b.contador_9500b = 1;
                                }
                                vloc_Transac.Commit();
                                return vloc_reg9500b;
                            }
                            catch (Exception)
                            {
                                vloc_Transac.Rollback();
                                return vloc_reg9500b;
                            }
                        }
                        // The stored counter must come back as a 32-bit integer for this cast.
                        vloc_reg9500b.contador_9500b = (int)vloc_DT.Rows[0]["contador_9500b"];
                        vloc_reg9500b.contador_9500b = vloc_reg9500b.contador_9500b + 1;
                        vloc_Cmd = "update reg9500b set contador_9500b = ? from reg9500b  where compania_9500b = ? and  gen_serial_9500b = ?";
                        try
                        {
                            vloc_Comm.CommandText = vloc_Cmd;
                            vloc_Comm.Parameters.Clear();
                            Agrega_Param(vloc_Comm, vloc_reg9500b.contador_9500b);
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            Agrega_Param(vloc_Comm, ii_gen_serial);
                            vl_existe = vloc_Comm.ExecuteNonQuery();
                            // The write must affect exactly one row, otherwise the transaction is
                            // rolled back and 0 is returned.
                            if (vl_existe == 1)
                            {
                                vloc_Transac.Commit();
                                return vloc_reg9500b;
                            }
                            vloc_Transac.Rollback();
                            vloc_reg9500b.contador_9500b = 0;
                            return vloc_reg9500b;
                        }
                        catch (Exception)
                        {
                            vloc_Transac.Rollback();
                            return vloc_reg9500b;
                        }
                    }
                }
                catch (Exception)
                {
                    return vloc_reg9500b;
                }
            }
            return vloc_reg9500b;
        }
        /// <summary>
        /// Runs ASRT with company and the upper-cased, trimmed provider code. It commits and
        /// returns true only when rows are affected, and a blank code returns false, mirroring
        /// Inactiva_Sec_Telefonica.
        /// </summary>
        public Boolean Activa_Sec_Telefonica(string ii_Proveedor)
        {
            long vl_existe = 0;
            ii_Proveedor = ii_Proveedor.ToString().ToUpper().Trim();
            if (ii_Proveedor == "")
                return false;
            using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                try
                {
                    string vloc_Cmd = " exec ASRT ?,?";
                    vl_existe = 0;
                    vloc_Conn.Open();
                    OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.Transaction = vloc_Transac;

                    try
                    {
                        vloc_Comm.CommandText = vloc_Cmd;
                        Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                        Agrega_Param(vloc_Comm, ii_Proveedor);
                        vl_existe = vloc_Comm.ExecuteNonQuery();
                        if (vl_existe > 0)
                        {
                            vloc_Transac.Commit();
                            return true;
                        }
                        vloc_Transac.Rollback();
                        return false;
                    }
                    catch (Exception)
                    {
                        vloc_Transac.Rollback();
                        return false;
                    }
                }
                catch (Exception excep)
                {
                    Console.WriteLine(excep.Message.ToString().Trim());
                    return false;
                }
            }
        }
        /// <summary>
        /// Reads the comment record of a provider through LPSE and maps the first row. Unlike the
        /// other readers, it trims only trailing spaces, so leading spaces are kept. No row, or any
        /// exception, returns a default E_reg9229c. update_reg9229c later expects comenta_03_9229c
        /// to be text that can be parsed as a date.
        /// </summary>
        public E_reg9229c Lee_reg9229c(string ii_proveedor)
        {
            E_reg9229c vloc_reg9229c = new E_reg9229c();
            string vloc_Cmd = "";
            DataTable vloc_DT = new DataTable(new TELVADEX.CNL_DB().Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    vloc_Conn.Open();

                    vloc_Cmd = " exec LPSE ?,?";
                    OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                    vloc_Comm.CommandText = vloc_Cmd;
                    Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                    Agrega_Param(vloc_Comm, ii_proveedor);
                    OleDbDataAdapter vloc_Adap = new OleDbDataAdapter();
                    vloc_Adap.SelectCommand = vloc_Comm;
                    vloc_Adap.Fill(vloc_DT);
                    long vloc_N = vloc_DT.Rows.Count;
                    if (vloc_N <= 0)
                        return vloc_reg9229c;

                    vloc_reg9229c.proveedor_9229c = vloc_DT.Rows[0]["proveedor_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.statu_9229c = vloc_DT.Rows[0]["statu_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.vendedor_9229c = vloc_DT.Rows[0]["vendedor_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_01_9229c = vloc_DT.Rows[0]["comenta_01_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_02_9229c = vloc_DT.Rows[0]["comenta_02_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_03_9229c = vloc_DT.Rows[0]["comenta_03_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_04_9229c = vloc_DT.Rows[0]["comenta_04_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_05_9229c = vloc_DT.Rows[0]["comenta_05_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_06_9229c = vloc_DT.Rows[0]["comenta_06_9229c"].ToString().TrimEnd();

                    vloc_reg9229c.comenta_07_9229c = vloc_DT.Rows[0]["comenta_07_9229c"].ToString().TrimEnd();
                    vloc_reg9229c.comenta_08_9229c = vloc_DT.Rows[0]["comenta_08_9229c"].ToString().TrimEnd();
                }
            }
            catch
            {
            }
            return vloc_reg9229c;
        }

        /// <summary>
        /// Builds the list of package offers. For each provider whose package-query command equals
        /// the MIDAS or UTD command in ii_EConf, it fetches packages and turns each one into an
        /// E_reg9224q row. If the list is not empty and ii_IfGraba is true, it replaces the
        /// company's rows in reg9224q within one transaction. The built list is returned in every
        /// case, so the return value does not show whether the save succeeded.
        /// </summary>
        public List<E_reg9224q> Leer_reg9224q(Boolean ii_IfGraba, DateTime ii_Fecha_Server, List<ty_EProveedor> ii_LProveedor, E_Token ii_EToken
                                          , ty_EGlobales_17GN ii_EGlobales_17GN, E_Conf ii_EConf, E_reg9500a[] ii_Areg9500a)
        {
            List<E_reg9224q> vloc_Serv = new List<E_reg9224q>();
            E_reg9224q vloc_1Serv = new E_reg9224q();
            PagoServicio_MIDAS vloc_PS_MIDAS = new PagoServicio_MIDAS();
            PagoServicio_UTD vloc_PS_UTD = new PagoServicio_UTD();
            TELVADEX.Lib_BELRELOR vloc_BELRELOR = new TELVADEX.Lib_BELRELOR();
            string MSG_Resp = "";

            foreach (ty_EProveedor vloc_Prov in ii_LProveedor)
            {
                // Providers whose package-query command matches neither configured command are
                // skipped before any remote call.
                if (vloc_Prov.cmd_paquetico_consulta_9224a != ii_EConf.cmd_PaqueticoConsulta_MIDAS
                  && vloc_Prov.cmd_paquetico_consulta_9224a != ii_EConf.cmd_PaqueticoConsulta_UTD)
                {
                    continue;
                }

                MSG_Resp = "";
                E_Paqueticos vloc_Paqs = new E_Paqueticos();
                // Which service fetches the packages depends on prov_servicio_9224a. MIDAS needs
                // the token, while UTD is queried only when the provider has a fixed contract. For
                // any other value, vloc_Paqs stays as the new, unfilled E_Paqueticos.
                if (vloc_Prov.prov_servicio_9224a == "MIDAS")
                    vloc_Paqs = vloc_PS_MIDAS.Lee_Paqueticos(ii_EToken, vloc_Prov, ii_EConf, ref MSG_Resp);
                if (vloc_Prov.prov_servicio_9224a == "UTD" && vloc_Prov.contrato_fijo_9224a != "")
                    vloc_Paqs = vloc_PS_UTD.Lee_Paqueticos_Gen(vloc_Prov, ii_EConf, ref MSG_Resp);
                foreach (E_Paquetico vloc_Pq in vloc_Paqs.paquetes)
                {
                    vloc_1Serv = new E_reg9224q();
                    vloc_1Serv.compania_9224q = aa_EVGlobales.Compania;
                    vloc_1Serv.proveedor_9224q = vloc_Prov.proveedor_9224a;
                    vloc_1Serv.paquetico_9224q = vloc_Pq.id;
                    vloc_1Serv.descr_9224q = vloc_Pq.nombre;
                    // Every stored offer gets status "A", currency "RD", creator "WELRATEC" and
                    // the server time passed in.
                    vloc_1Serv.statu_9224q = "A";

                    // The package price is converted through Lib_BELRELOR.val_qui_D before it is
                    // stored.
                    vloc_1Serv.valor_9224q = vloc_BELRELOR.val_qui_D(vloc_Pq.precio);
                    vloc_1Serv.moneda_9224q = "RD";
                    vloc_1Serv.creado_por_9224q = "WELRATEC";
                    vloc_1Serv.fecha_cre_9224q = ii_Fecha_Server;
                    vloc_Serv.Add(vloc_1Serv);
                }
            }
            // When no packages were collected, the method returns before touching the database, so
            // the stored offers are left as they were.
            if (vloc_Serv.Count == 0)
                return vloc_Serv;
            // The creation time is formatted once with a 24-hour clock, and every inserted row
            // uses that same text.
            string vloc_fecha = ii_Fecha_Server.ToString("yyyy-MM-dd HH:mm:ss");

            // With ii_IfGraba false the method only reports the offers and saves nothing.
            if (ii_IfGraba == false)
                return vloc_Serv;

            long vloc_ll = 0;
            try
            {
                using (OleDbConnection vloc_Conn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        vloc_ll = 0;
                        vloc_Conn.Open();
                        OleDbTransaction vloc_Transac = vloc_Conn.BeginTransaction();
                        OleDbCommand vloc_Comm = vloc_Conn.CreateCommand();
                        vloc_Comm.Transaction = vloc_Transac;

                        try
                        {
                            // This delete is limited to the current company, so it clears only
                            // that company's rows in reg9224q. The delete and the inserts share one
                            // transaction, so any failure rolls back to the previous offers.
                            string vloc_Cmd = " delete reg9224q  where compania_9224q = ?";
                            vloc_Comm.CommandText = vloc_Cmd;
                            Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                            vloc_ll = vloc_Comm.ExecuteNonQuery();
                            foreach (E_reg9224q vl_reg9224q in vloc_Serv)
                            {
                                // A positional insert of nine values, so the order of the
                                // Agrega_Param calls below must follow the column order of
                                // reg9224q.
                                vloc_Cmd = " insert reg9224q values (?,?,?,?,?,?,?,?,?)";
                                vloc_Comm.CommandText = vloc_Cmd;
                                vloc_Comm.Parameters.Clear();
                                Agrega_Param(vloc_Comm, aa_EVGlobales.Compania);
                                Agrega_Param(vloc_Comm, vl_reg9224q.proveedor_9224q);
                                Agrega_Param(vloc_Comm, vl_reg9224q.paquetico_9224q);
                                Agrega_Param(vloc_Comm, vl_reg9224q.descr_9224q);
                                Agrega_Param(vloc_Comm, vl_reg9224q.statu_9224q);
                                Agrega_Param(vloc_Comm, vl_reg9224q.valor_9224q);
                                Agrega_Param(vloc_Comm, vl_reg9224q.moneda_9224q);
                                Agrega_Param(vloc_Comm, vl_reg9224q.creado_por_9224q);
                                // The formatted server time is used here, not each row's
                                // fecha_cre_9224q field.
                                Agrega_Param(vloc_Comm, vloc_fecha);
                                vloc_ll = vloc_Comm.ExecuteNonQuery();
                            }
                            // The delete and all inserts are committed together.
                            vloc_Transac.Commit();
                            return vloc_Serv;
                        }
                        catch (Exception)
                        {
                            // On failure the whole replacement is rolled back, but the list is
                            // still returned to the caller.
                            vloc_Transac.Rollback();
                            return vloc_Serv;
                        }
                    }
                    catch (Exception)
                    {
                        return vloc_Serv;
                    }
                }
            }
            catch (Exception)
            {
            }
            return vloc_Serv;
        }
    }
}
