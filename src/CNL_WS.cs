/*
 * Sends a command string through the NS_BELRELOR.WS_QJM.WSNL web service proxy and returns its
 * reply. Each call is bracketed by CNL_DB calls keyed by the serial: Inserta_9013z before the
 * request, and Delete_9013z after a successful reply for types IT, AT and PT. Both methods build a
 * new proxy per call and give it a 90-second timeout. A failure is not thrown to the caller; it is
 * returned as text made of "EE" plus the exception message, passed through Borra_Char_Esp.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace TELVADEX
{
    public class CNL_WS
    {
        public string Ejecuta_WS_CMD(string ii_URL, string ii_cmd, string ii_serial, string ii_tipo)
        {
            bool vL_respuesta = false;
            NS_BELRELOR.WS_QJM.WSNL ws = new NS_BELRELOR.WS_QJM.WSNL();
            string vL_resultado = "";
            string respuesta = "";
            bool vL_db = false;
            // Only these three types lead to Delete_9013z. Inserta_9013z is called for every type,
            // so for other types it is never followed by a delete.
            if ((ii_tipo == "IT") || (ii_tipo == "AT") || (ii_tipo == "PT")) { vL_db = true; }
            try
            {
                int i = 0;
                // With a bound of 1 the loop makes a single attempt. A failure records its error
                // text and falls out to the return after the loop.
                while ((i < 1) && (!vL_respuesta))
                {
                    i++;
                    vL_resultado = "";                    
                    vL_respuesta = false;
                    try
                    {
                        ws.Url = ii_URL;
                        ws.Timeout = 90000;
                        // Runs before the service call. When RecibeCMD throws, the Delete_9013z
                        // call below is skipped.
                        new CNL_DB().Inserta_9013z(ii_serial , ii_tipo);
                        
                        respuesta = ws.RecibeCMD(ii_cmd);

                        if (vL_db) new CNL_DB().Delete_9013z(ii_serial);

                        vL_respuesta = true;

                        try { ws.Dispose(); } catch (Exception Fex) { }

                        return respuesta;
                    }
                    catch (Exception ex1)
                    {
                        // Holds the error from the last attempt, which is what gets returned after
                        // the loop.
                        vL_resultado = "EE" + ex1.Message.Trim();
                        vL_resultado = new Lib_BELRELOR().Borra_Char_Esp(vL_resultado);
                        try { ws.Dispose(); } catch (Exception Aex) { }
                    }
                }

                try { ws.Dispose(); } catch (Exception Hex) { }

                // Only reached after the attempt failed, so this is the error text and not a
                // reply.
                return vL_resultado;

            }
            catch (Exception ex3)
            {
                // Catches failures outside the inner handler, such as an exception raised while
                // the error text is being built.
                vL_resultado = "EE" + ex3.Message.Trim();
                vL_resultado = new Lib_BELRELOR().Borra_Char_Esp(vL_resultado);
                try { ws.Dispose(); } catch (Exception Iex) { }
                return vL_resultado;
            }           

        }
        /// <summary>
        /// Same flow as Ejecuta_WS_CMD but with up to two attempts: pass one sends ii_cmd, and only
        /// if that throws, pass two sends ii_cmd_c. For example, if ii_cmd fails and ii_cmd_c
        /// succeeds, the ii_cmd_c reply is returned; if both fail, the error text from the second
        /// pass is returned.
        /// </summary>
        public string Ejecuta_WS_CMD_Chequeo(string ii_URL, string ii_cmd , string ii_cmd_c, string ii_serial, string ii_tipo)
        {
            bool vL_respuesta = false;
            NS_BELRELOR.WS_QJM.WSNL ws = new NS_BELRELOR.WS_QJM.WSNL();
            string vL_resultado = "";
            string respuesta = "";
            bool vL_db = false;
            if ((ii_tipo == "IT") || (ii_tipo == "AT") || (ii_tipo == "PT")) { vL_db = true; }
            string vL_cmd = "";
            try
            {
                int i = 0;
                while ((i < 2) && (!vL_respuesta))
                {
                    i++;
                    vL_resultado = "";
                    vL_respuesta = false;
                    vL_cmd = ii_cmd;
                    if (i > 1) vL_cmd = ii_cmd_c;
                    try
                    {
                        ws.Url = ii_URL;
                        ws.Timeout = 90000;
                        // Runs on each pass, so a failed first pass leads to two Inserta_9013z
                        // calls for the same serial.
                        new CNL_DB().Inserta_9013z(ii_serial, ii_tipo);

                        respuesta = ws.RecibeCMD(vL_cmd);

                        if (vL_db) new CNL_DB().Delete_9013z(ii_serial);

                        vL_respuesta = true;

                        try { ws.Dispose(); } catch (Exception Eex) { }

                        return respuesta;
                    }
                    catch (Exception ex1)
                    {
                        vL_resultado = "EE" + ex1.Message.Trim();
                        vL_resultado = new Lib_BELRELOR().Borra_Char_Esp(vL_resultado);
                        try { ws.Dispose(); } catch (Exception Dex) { }
                    }
                }

                try { ws.Dispose(); } catch (Exception Cex) { }

                return vL_resultado;

            }
            catch (Exception ex3)
            {
                vL_resultado = "EE" + ex3.Message.Trim();
                vL_resultado = new Lib_BELRELOR().Borra_Char_Esp(vL_resultado);
                try { ws.Dispose(); } catch (Exception Bex) { }
                return vL_resultado;
            }

        }
    }
}
