/*
 * Calls remote HTTP endpoints in several ways and reduces each outcome to strings: a plain request
 * whose first reply line is the answer, a request whose body can be narrowed by Saca_XML,
 * token-authorised JSON calls, and a JSON POST sent with a client certificate and Basic
 * credentials. Caught errors come back either as the return value or through a ref string, with
 * prefixes "EE", "EEE: " and "LL: " marking where they arose. Ejecuta_WS_GN brackets its request
 * with CNL_DB Inserta_9013z and Delete_9013z calls. Hacer_Peticion_H changes process-wide
 * ServicePointManager settings, and those settings also apply to the requests made by the other
 * methods afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;


namespace TELVADEX
{
    public class CNL_WS_GN
    {
        /// <summary>
        /// Fills aa_EVGlobales through CNL_DB on every construction, even when only the HTTP
        /// helpers are used.
        /// </summary>
        public CNL_WS_GN()
        {
            aa_EVGlobales = new CNL_DB().LLena_EVGlobales();
        }
        public E_VGlobales aa_EVGlobales;
        /// <summary>
        /// Returns the trimmed first line of the response. When the HTTP call itself fails, the
        /// result is "" and the error is in rr_SError, so an empty result alone cannot tell a
        /// failed request from an empty reply.
        /// </summary>
        public string Ejecuta_WS_GN(string ii_URL_CMD, string ii_serial, string ii_tipo, ref string rr_SError)
        {
            bool vL_respuesta = false;
            string vL_resultado = "";
            bool vL_db = false;
            rr_SError = "";
            if ((ii_tipo == "IT") || (ii_tipo == "AT") || (ii_tipo == "PT")) { vL_db = true; }
            try
            {
                int i = 0;
                while ((i < 3) && (!vL_respuesta))
                {
                    i++;
                    rr_SError = "";
                    vL_respuesta = false;
                    try
                    {
                        if (vL_db)
                        {
                            new CNL_DB().Inserta_9013z(ii_serial, ii_tipo);
                        }

                        // Crea WebRequest
                        HttpWebRequest lL_wr = (HttpWebRequest)HttpWebRequest.Create(ii_URL_CMD);
                        try
                        {
                            lL_wr.KeepAlive = false;
                            lL_wr.Timeout = 300000;//5 minutos
                            using (HttpWebResponse lL_response = (HttpWebResponse)lL_wr.GetResponse())
                            {
                                using (var lL_reader = new StreamReader(lL_response.GetResponseStream()))
                                {
                                    // Only the first line is kept. An empty body makes ReadLine
                                    // return null, so Trim throws into the catch below and the
                                    // result stays "".
                                    vL_resultado = lL_reader.ReadLine().Trim();
                                    rr_SError = "";
                                }
                            }
                        }
                        catch (Exception ex1)
                        {
                            // HTTP errors, timeouts included, are recorded here and not rethrown,
                            // so control still reaches the return below with vL_resultado empty.
                            rr_SError = "EEE: " + new Lib_BELRELOR().Borra_Char(ex1.Message,"#");
                        }

                        vL_respuesta = true;
                        // Delete_9013z needs both a non-empty reply and one of the IT, AT or PT
                        // types; a failed or empty reply skips it.
                        if ((vL_resultado != "") & (vL_db))
                            new CNL_DB().Delete_9013z(ii_serial);
                        return vL_resultado;
                    }
                    catch (Exception ex2)
                    {
                        // Errors from the database or from request creation are prefixed "EE" and
                        // stripped of special characters. The loop then tries again unless the
                        // request was already sent.
                        rr_SError = "EE" + ex2.Message.Trim();
                        rr_SError = new Lib_BELRELOR().Borra_Char_Esp(rr_SError);
                    }
                }
            }
            catch (Exception ex3)
            {
                rr_SError = "EE" + ex3.Message.Trim();
                rr_SError = new Lib_BELRELOR().Borra_Char_Esp(rr_SError);
            }
            // Reached when every pass failed before the request, or when clearing the mark
            // failed. The error text is returned
            // as the result.
            return rr_SError;
        }
        /// <summary>
        /// Each child's parent is the root element, so this compares ii_node, without regard to
        /// case, with the root's name and returns the trimmed text of the root's first child node
        /// on a match. Example: "&lt;Res&gt;&lt;a&gt;1&lt;/a&gt;&lt;b&gt;2&lt;/b&gt;&lt;/Res&gt;"
        /// with "res" gives "1", while with "a" it gives back the whole input. Unparsable XML also
        /// returns the input, and a null ii_node throws before the try.
        /// </summary>
        public string Saca_XML(string ii_XML, string ii_node)
        {
            string vL_respuesta = ii_XML;
            string vL_node = ii_node.ToString().ToUpper().Trim();
            try
            {
                XmlDocument vL_xml = new XmlDocument();
                vL_xml.LoadXml(ii_XML);

                string vL_parentNodeName = "";
                string vL_childNodeName = "";
                foreach (XmlNode lL_nodo in vL_xml.DocumentElement.ChildNodes)
                {
                    vL_parentNodeName = lL_nodo.ParentNode.Name.ToString().ToUpper();
                    if (vL_parentNodeName == vL_node)
                    {
                        return lL_nodo.InnerText.ToString().Trim();
                    }
                }
                return vL_respuesta;
            }
            catch (Exception) { }
            return ii_XML;
        }
        /// <summary>
        /// Makes up to three attempts, retrying only when an exception is raised. After three
        /// failures it returns "" with the last error in rr_SError. rr_SError is cleared only on
        /// entry, so a success after a failure still leaves the earlier error there.
        /// </summary>
        public string Lee_URL_Gen(string ii_url, string ii_XML_nodo, ref string rr_SError)
        {
            rr_SError = "";
            bool vL_res = false;
            int i = 0;
            while ((i < 3) && (!vL_res))
            {
                vL_res = true;
                i++;
                try
                {
                    // Crear WebRequest
                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(ii_url);
                    request.KeepAlive = false;
                    request.Timeout = 300000;//5 minutos
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            vL_res = true;
                            string vL_respuesta = reader.ReadToEnd().Trim();
                            // An empty node name returns the whole body. Otherwise Saca_XML falls
                            // back to the body when the name does not match the root.
                            if (ii_XML_nodo != "")
                            {
                                vL_respuesta = Saca_XML(vL_respuesta, ii_XML_nodo);
                            }
                            return vL_respuesta.Trim();
                        }
                    }
                }
                catch (Exception ex1)
                {
                    vL_res = false;
                    rr_SError = "EEE: " + new Lib_BELRELOR().Borra_Char(ex1.Message, "#");
                }
            }
            return "";
        }
        /// <summary>
        /// Sends ii_Trama as the body for any method other than GET, with a "Token" Authorization
        /// header, and returns the raw response body. Both the URL and the token are lowercased. On
        /// an HTTP error response, rr_SError gets the "message" field of its JSON body and null is
        /// returned. Any other exception, including one raised while reading the error body, is
        /// returned as its message text in place of a body.
        /// </summary>
        public string Lee_URL_SDom(string ii_Metodo, string ii_Url, string ii_Trama, string ii_Token, string ii_XML_nodo, ref string rr_SError)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(ii_Url.ToLower());
                httpRequest.KeepAlive = false;
                httpRequest.Timeout = 300000;//5 minutos
                httpRequest.Method = ii_Metodo;
                Byte[] bytes = Encoding.UTF8.GetBytes(ii_Trama);
                httpRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                httpRequest.Headers.Add("Authorization", "Token " + ii_Token.ToLower());
                httpRequest.ContentType = "application/json; charset=UTF-8";
                httpRequest.Accept = "application/json";

                // HttpWebRequest does not allow a request body on GET, so the body is written only
                // for other methods.
                if (ii_Metodo.ToString().Trim() != "GET")
                {
                    using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(ii_Trama);
                    }
                }
                try
                {
                    var httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    string result;
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        result = streamReader.ReadToEnd();
                    }
                    return result;
                }
                catch (WebException ex)
                {
                    string vL_mesajeError = "";

                    // ex.Response is null when no reply arrived, for example on a timeout. The
                    // resulting exception is caught by the outer handler.
                    using (var errorResponse = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(errorResponse))
                        {
                            string vL_respuesta = reader.ReadToEnd().ToString();

                            dynamic jsonResponse = JsonConvert.DeserializeObject(vL_respuesta);
                            rr_SError = jsonResponse.message;
                        }
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Same as Lee_URL_SDom, except that error bodies are read from an "errores" object and
        /// flattened to "field,first message|" pairs.
        /// </summary>
        public string Lee_URL_SDom_Get(string ii_Metodo, string ii_Url, string ii_Trama, string ii_Token, string ii_XML_nodo, ref string rr_SError)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(ii_Url.ToLower());
                httpRequest.KeepAlive = false;
                httpRequest.Timeout = 300000;//5 minutos
                httpRequest.Method = ii_Metodo;
                Byte[] bytes = Encoding.UTF8.GetBytes(ii_Trama);
                httpRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                httpRequest.Headers.Add("Authorization", "Token " + ii_Token.ToLower());
                httpRequest.ContentType = "application/json; charset=UTF-8";
                httpRequest.Accept = "application/json";

                if (ii_Metodo.ToString().Trim() != "GET")
                {
                    using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
                    {
                        streamWriter.Write(ii_Trama);
                    }
                }
                try
                {
                    var httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    string result;
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        result = streamReader.ReadToEnd();
                    }
                    return result;
                }
                catch (WebException ex)
                {
                    string vL_mesajeError = "";

                    using (var errorResponse = ex.Response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(errorResponse))
                        {
                            string vL_respuesta = reader.ReadToEnd().ToString();

                            dynamic jsonResponse = JsonConvert.DeserializeObject(vL_respuesta);

                            // Each entry of "errores" is a JSON property: its Name is the field,
                            // and iterating it yields its value, whose first element is taken.
                            // Example: {"errores":{"amount":["required","too low"]}} gives
                            // "amount,required|".
                            foreach (dynamic dato in jsonResponse.errores)
                            {
                                string vL_nombre = dato.Name;
                                foreach (var msg in dato)
                                {
                                    vL_mesajeError = vL_mesajeError + vL_nombre + "," + msg[0] + "|";
                                }
                            }
                        }
                    }
                    // Assigned even when no entries were found; rr_SError is then "" and only the
                    // null return shows the failure.
                    rr_SError = vL_mesajeError;
                    return null;
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Encodes the UTF-8 bytes as Base64 for the Basic credentials header; for example "a:b"
        /// becomes "YTpi".
        /// </summary>
        public string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }
        /// <summary>
        /// POSTs ii_json_CMD to aprobar_p_url_01GN plus ii_TipoOperacion. A return of "" means HTTP
        /// 200, with the body in rr_jsonResultOperacion. "EE" means some other non-error status,
        /// "EE: " a WebException, and "LL: " a failure while attaching the certificate. Exceptions
        /// of other types, such as those from loading the certificate file, reach the caller.
        /// </summary>
        public string Hacer_Peticion_H(string ii_TipoOperacion, string ii_json_CMD, ty_EGlobales_01GN ii_EGlobales_01GN_H, ref string rr_jsonResultOperacion)
        {
            rr_jsonResultOperacion = "";

            // Starts in DSO mode, which uses a certificate from the LocalMachine personal store.
            // It switches to AL, which uses the certificate file, when the store holds none from
            // the expected issuer.
            string vL_accesLocalOIE = "DSO";

            string vL_userName = ii_EGlobales_01GN_H.usuario_a_01GN;
            string vL_password = ii_EGlobales_01GN_H.password_a_01GN;
            string vL_cert_file = ii_EGlobales_01GN_H.cert_file_name_01GN;
            string vL_keypass = ii_EGlobales_01GN_H.key_a_01GN;

            try
            {
                X509Store certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                certStore.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certCollection = certStore.Certificates;
                X509Certificate2Collection signingCert = certCollection.Find(X509FindType.FindByIssuerName, "autorizaciones.loteriasrd.gob.do", false);

                // Find returns an empty collection rather than null, so the Count test alone
                // decides the switch to AL.
                if((vL_accesLocalOIE == "DSO") && (signingCert != null ) && (!(signingCert.Count > 0 )))
                    vL_accesLocalOIE = "AL";

                // Loaded in both modes, so a missing file or wrong key password throws even when
                // the store certificate would be used.
                X509Certificate2 certificate = new X509Certificate2(vL_cert_file, vL_keypass);

                // These ServicePointManager settings are process-wide. The callback accepts a
                // server only when there are no SSL policy errors, and it governs every later
                // HttpWebRequest in the process.
                ServicePointManager.CheckCertificateRevocationList = false;
                    ServicePointManager.ServerCertificateValidationCallback = (a, b, c, d) => d == SslPolicyErrors.None;
                ServicePointManager.Expect100Continue = true;


                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(ii_EGlobales_01GN_H.aprobar_p_url_01GN + ii_TipoOperacion);
                request.PreAuthenticate = true;
                request.AllowAutoRedirect = true;

                bool vL_certificado = false;
                try
                {
                    if (vL_accesLocalOIE == "DSO")
                    {
                        vL_certificado = true;
                        // When several store certificates match, only the first in store order is
                        // sent.
                        request.ClientCertificates.Add(signingCert[0]);
                    }
                    if (vL_accesLocalOIE == "AL")
                    {
                        vL_certificado = true;
                        request.ClientCertificates.Add(certificate);
                    }
                }
                catch (Exception ex)
                {
                    return "LL: " + ex.Message;
                }

                request.UserAgent = ii_EGlobales_01GN_H.descr_01GN;
                request.ContentType = "application/json";
                request.Accept = "application/json";
                request.Headers.Add("Authorization", "Basic " + this.Base64Encode(vL_userName + ":" + vL_password));
                request.Method = "POST";
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(ii_json_CMD);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();


                // Error statuses throw from GetResponse into the WebException handler, so this
                // test only separates 200 from other non-error codes, which fall through to "EE".
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    using (StreamReader Reader = new StreamReader(response.GetResponseStream()))
                    {
                        rr_jsonResultOperacion = Reader.ReadToEnd();
                        return "";
                    }
                }

            }
            catch (WebException ex)
            {
                return "EE: " + ex.Message;
            }

            return "EE";
        }


    }
}
