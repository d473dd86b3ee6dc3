/*
 * Reads company-scoped configuration rows through Traduce_Db_lee and maps each DataTable row into
 * typed entities, trimming every text value and upper-casing some of them. Traduce_Db_lee gets the
 * database name plus an exec-style string and a select-style string. A second group runs
 * positional OleDb commands, scoped by MyCompania, to read sequence numbers and an audit date, and
 * reports failure through return values. The rest are linear lookups over lists that earlier reads
 * produced, a station-hours check, and a web-service call that returns draws as JSON wrapped in
 * XML. MyCompania scopes every database query, and most exceptions are caught locally so callers
 * receive defaults instead of errors.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Builds one list entry per returned row, reading inicio_serial_02GN and consorcio_a_02GN,
        /// and returns the list even when the query or a row fails.
        /// </summary>
        public List<ty_EGlobales_02GN> Lee_Globales_02GN_odb_pg(string ii_MyDB)
        {
            string MyFileNameSource = "";
            // Replaced by the result of Traduce_Db_lee below, so this empty named table is what
            // remains only if that call throws.
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            List<ty_EGlobales_02GN> LEGlobales_02GN = new List<ty_EGlobales_02GN>();
            ty_EGlobales_02GN EGlobales_02GN = new ty_EGlobales_02GN();

            try
            {
                string Qry_exec = $"LGlobales_02GN '{MyCompania}'";
                string Qry_Sql = $"select * from LGlobales_02GN '{MyCompania}')";
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long RegistrosDT1 = DTCN.Rows.Count;

                // When the query returns no rows, a single default entity is added, so callers get
                // a one-element list instead of an empty one; zero rows gives Count == 1 with
                // default field values.
                if ( RegistrosDT1 <= 0) LEGlobales_02GN.Add(EGlobales_02GN); //.. Debo Continuar
                 
                for (int t = 0; t < RegistrosDT1; ++t)
                {
                    // A row that fails to map, for example because a column is missing, is skipped
                    // and the loop goes on, so the list can hold fewer entries than the table has
                    // rows.
                    try
                    {
                        // A fresh instance for each row is required; reusing the earlier object
                        // would make every list entry point to the same data.
                        EGlobales_02GN = new ty_EGlobales_02GN();
                        EGlobales_02GN.inicio_serial_02GN = DTCN.Rows[t]["inicio_serial_02GN"].ToString().Trim();
                        EGlobales_02GN.consorcio_a_02GN=DTCN.Rows[t]["consorcio_a_02GN"].ToString().Trim();
                        LEGlobales_02GN.Add(EGlobales_02GN);
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }

                return LEGlobales_02GN;
            }
            catch (Exception ex)
            {
                
            }

            // Reached only through the outer catch, and returns whatever entries were collected
            // before the failure.
            return LEGlobales_02GN;
        }
        /// <summary>
        /// Same pattern as the 02GN reader: one placeholder entry when there are no rows, and one
        /// entry per row otherwise.
        /// </summary>
        public List<ty_EGlobales_04GN> Lee_Globales_04GN_odb_pg(string ii_MyDB)
        {
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            List<ty_EGlobales_04GN> LEGlobales_04GN = new List<ty_EGlobales_04GN>();
            ty_EGlobales_04GN EGlobales_04GN = new ty_EGlobales_04GN();

            try
            {
                string Qry_exec = $"LGlobales_04GN '{MyCompania}'";
                string Qry_Sql = $"select * from LGlobales_04GN '{MyCompania}')";
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);
                long RegistrosDT1 = DTCN.Rows.Count;

                if (RegistrosDT1 <= 0) LEGlobales_04GN.Add(EGlobales_04GN); //.. Debo Continuar

                for (int t = 0; t < RegistrosDT1; ++t)
                {
                    try
                    {
                        EGlobales_04GN = new ty_EGlobales_04GN();
                        // Upper-casing here matches If_EGrupo_04GN, which upper-cases its argument
                        // before it compares with grupo_04GN.
                        EGlobales_04GN.grupo_04GN = DTCN.Rows[t]["grupo_04GN"].ToString().ToUpper().Trim();
                        LEGlobales_04GN.Add(EGlobales_04GN);
                        }
                    catch (Exception ex)
                    {

                    }
                }

                return LEGlobales_04GN;
            }
            catch (Exception ex)
            {

            }

            return LEGlobales_04GN;
        }
        /// <summary>
        /// Loads the group/play/code triples that Busca_EN05GN searches, with a placeholder entry
        /// when there are no rows.
        /// </summary>
        public List<ty_EGlobales_05GN> Lee_Globales_05GN_odb_pg(string ii_MyDB)
        {
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            List<ty_EGlobales_05GN> LEGlobales_05GN = new List<ty_EGlobales_05GN>();
            ty_EGlobales_05GN EGlobales_05GN = new ty_EGlobales_05GN();

            try
            {
                string Qry_exec = $"LGlobales_05GN '{MyCompania}'";
                string Qry_Sql = $"select * from LGlobales_05GN '{MyCompania}')";
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);
                long RegistrosDT1 = DTCN.Rows.Count;

                if (RegistrosDT1 <= 0) LEGlobales_05GN.Add(EGlobales_05GN); //.. Debo Continuar

                for (int t = 0; t < RegistrosDT1; ++t)
                {
                    try
                    {
                        EGlobales_05GN = new ty_EGlobales_05GN();
                        // All three columns are upper-cased and trimmed, because Busca_EN05GN
                        // normalizes both of its keys the same way and compares them with ==.
                        EGlobales_05GN.grupo_lot_05GN = DTCN.Rows[t]["grupo_lot_05GN"].ToString().ToUpper().Trim();
                        EGlobales_05GN.jugada_05GN = DTCN.Rows[t]["jugada_05GN"].ToString().ToUpper().Trim();
                        EGlobales_05GN.codigo_05GN = DTCN.Rows[t]["codigo_05GN"].ToString().ToUpper().Trim();
                        LEGlobales_05GN.Add(EGlobales_05GN);
                    }
                    catch (Exception ex)
                    {

                    }
                }

                return LEGlobales_05GN;
            }
            catch (Exception ex)
            {

            }

            return LEGlobales_05GN;
        }
        /// <summary>
        /// Reads the start and close times for the weekday of ii_Fecha from the first returned row.
        /// The result is the fallback that Chequea_Hora_Cierre_Est uses when a station has no hours
        /// of its own.
        /// </summary>
        public ty_EGlobales_06GN Lee_Globales_06GN_odb_pg(string ii_MyDB, DateTime ii_Fecha)
        {
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so adding 1 gives 1..7; for example,
            // a Wednesday (3) is passed as 4.
            int xDiaSem = (int)ii_Fecha.DayOfWeek + 1;
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            ty_EGlobales_06GN EGlobales_06GN = new ty_EGlobales_06GN();

            try
            {
                string Qry_exec = $"LGlobales_06GN '{MyCompania}'," + xDiaSem.ToString();
                string Qry_Sql = $"select * from LGlobales_06GN '{MyCompania}'," + xDiaSem.ToString()+")";
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);
                long RegistrosDT1 = DTCN.Rows.Count;
                // With no rows the default entity is returned, so the caller cannot tell a missing
                // row from a failed query.
                if (RegistrosDT1 <= 0) return EGlobales_06GN;

                int t = 0;
                // Only the first row is used; any further rows for the same day are ignored.
                EGlobales_06GN.hora_inicio_06GN = DTCN.Rows[t]["hora_inicio_06GN"].ToString().ToUpper().Trim();
                EGlobales_06GN.hora_cierre_06GN = DTCN.Rows[t]["hora_cierre_06GN"].ToString().ToUpper().Trim();

                return EGlobales_06GN;
            }
            catch (Exception ex)
            {

            }

            return EGlobales_06GN;
        }
        /// <summary>
        /// Unlike the 05GN reader, this one only trims the values and keeps their stored case, so
        /// lookups against them must match case exactly.
        /// </summary>
        public List<ty_EGlobales_07GN> Lee_Globales_07GN_odb_pg(string ii_MyDB)
        {
            string MyFileNameSource = "";
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            List<ty_EGlobales_07GN> LEGlobales_07GN = new List<ty_EGlobales_07GN>();
            ty_EGlobales_07GN EGlobales_07GN = new ty_EGlobales_07GN();

            try
            {
                string Qry_exec = $"LGlobales_07GN '{MyCompania}'";
                string Qry_Sql = $"select * from LGlobales_07GN '{MyCompania}')";
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long RegistrosDT1 = DTCN.Rows.Count;

                // The same zero-row placeholder rule as the 02GN, 04GN and 05GN readers.
                if (RegistrosDT1 <= 0) LEGlobales_07GN.Add(EGlobales_07GN); //.. Debo Continuar

                for (int t = 0; t < RegistrosDT1; ++t)
                {
                    try
                    {
                        EGlobales_07GN = new ty_EGlobales_07GN();
                        EGlobales_07GN.grupo_lot_07GN = DTCN.Rows[t]["grupo_lot_07GN"].ToString().Trim();
                        EGlobales_07GN.jugada_07GN = DTCN.Rows[t]["jugada_07GN"].ToString().Trim();
                        LEGlobales_07GN.Add(EGlobales_07GN);
                    }
                    catch (Exception ex)
                    {

                    }
                }

                return LEGlobales_07GN;
            }
            catch (Exception ex)
            {

            }

            return LEGlobales_07GN;
        }
        /// <summary>
        /// Reads a single flag for one lottery group from the first returned row.
        /// </summary>
        public ty_EGlobales_08GN Lee_Globales_08GN_odb_pg(string ii_MyDB, string ii_Grupo_Lot)
        {
            string MyFileNameSource = "";
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            ty_EGlobales_08GN EGlobales_08GN = new ty_EGlobales_08GN();
            try
            {
                // The group is passed through Literal_Sql before it is placed between quotes in
                // both query strings.
                ii_Grupo_Lot = Literal_Sql(ii_Grupo_Lot);
                string Qry_exec = $"LGlobales_08GN '{MyCompania}','" + ii_Grupo_Lot + "'";
                string Qry_Sql = $"select * from LGlobales_08GN('{MyCompania}','" + ii_Grupo_Lot + "')"; 
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long RegistrosDT1 = DTCN.Rows.Count;
                if (RegistrosDT1 <= 0) return EGlobales_08GN;

                int t = 0;
                // The inner try means a missing column leaves the field at its default but still
                // returns the entity instead of reaching the outer catch.
                try
                {
                    EGlobales_08GN.no_puede_anulat_08GN = DTCN.Rows[t]["no_puede_anulat_08GN"].ToString().ToUpper().Trim();
                }
                catch (Exception ex)
                {

                }

                return EGlobales_08GN;
            }
            catch (Exception ex)
            {

            }

            return EGlobales_08GN;
        }
        /// <summary>
        /// Reads consortium, group, payment sequence and commission percentage for a
        /// consortium/group pair from the first row only.
        /// </summary>
        public ty_EGlobales_15GN Lee_Globales_15GN_odb_pg(string ii_MyDB, string ii_consorcio, string ii_grupo_lot)
        {
            // Both arguments must be non-null: they are trimmed and passed through Literal_Sql
            // outside the try, so a null throws to the caller.
            ii_consorcio = Literal_Sql(ii_consorcio.ToString().Trim()); ii_grupo_lot = Literal_Sql(ii_grupo_lot.ToString().Trim());
            ty_EGlobales_15GN EGlobales_15GN = new ty_EGlobales_15GN();

            try
            {
                DataTable DTCN = new DataTable(Lee_DTName("DT01"));
                string Qry_exec = $"LGlobales_15GN '{MyCompania}', '{ii_consorcio}','{ii_grupo_lot}'";
                string Qry_Sql = $" select * from LGlobales_15GN('{MyCompania}', '{ii_consorcio}','{ii_grupo_lot}'"; 
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);
                long RegistrosDT1 = DTCN.Rows.Count;
                if (RegistrosDT1 > 0)
                {
                    try
                    {
                        EGlobales_15GN.consorcio_15GN = DTCN.Rows[0]["consorcio_15GN"].ToString().Trim();
                        EGlobales_15GN.grupo_lot_15GN = DTCN.Rows[0]["grupo_lot_15GN"].ToString().Trim();
                        EGlobales_15GN.sec_pago_15GN = DTCN.Rows[0]["sec_pago_15GN"].ToString().Trim();
                        // The direct cast requires a decimal column value; DBNull or any other
                        // type throws, and then the three fields already set keep their values
                        // while the commission keeps its default.
                        EGlobales_15GN.por_comision_15GN = (decimal)DTCN.Rows[0]["por_comision_15GN"];

                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex)
            {

            }
            return EGlobales_15GN;
        }
        /// <summary>
        /// Maps the many sequence and group fields of the first returned row into one entity.
        /// </summary>
        public ty_EGlobales_17GN Lee_Globales_17GN_odb_pg(string ii_MyDB)
        {
            string MyFileNameSource = "";
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            ty_EGlobales_17GN EGlobales_17GN = new ty_EGlobales_17GN();

            try
            {
                string Qry_exec = $"LGlobales_17GN '{MyCompania}'";
                string Qry_Sql = $"select * from LGlobales_17GN '{MyCompania}')"; 
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long RegistrosDT1 = DTCN.Rows.Count;
                if (RegistrosDT1 <= 0) return EGlobales_17GN;

                int t = 0;

                // There is no per-field try, so the first missing column stops the mapping; the
                // outer catch then returns the entity with only the fields assigned before that
                // column.
                EGlobales_17GN.sec_rec_bal_17GN = DTCN.Rows[t]["sec_rec_bal_17GN"].ToString().Trim();
                EGlobales_17GN.sec_ret_efec_17GN = DTCN.Rows[t]["sec_ret_efec_17GN"].ToString().Trim();
                EGlobales_17GN.sec_tck_web_17GN = DTCN.Rows[t]["sec_tck_web_17GN"].ToString().Trim();
                EGlobales_17GN.sec_tck_local_17GN = DTCN.Rows[t]["sec_tck_local_17GN"].ToString().Trim();
                EGlobales_17GN.sec_tras_mont_gano_17GN = DTCN.Rows[t]["sec_tras_mont_gano_17GN"].ToString().Trim();
                EGlobales_17GN.sec_ps_local_17GN = DTCN.Rows[t]["sec_ps_local_17GN"].ToString().Trim();
                EGlobales_17GN.sec_at_local_17GN = DTCN.Rows[t]["sec_at_local_17GN"].ToString().Trim();
                EGlobales_17GN.sec_apro_17GN = DTCN.Rows[t]["sec_apro_17GN"].ToString().Trim();
                EGlobales_17GN.sec_rechazo_17GN = DTCN.Rows[t]["sec_rechazo_17GN"].ToString().Trim();
                EGlobales_17GN.sec_reversa_17GN = DTCN.Rows[t]["sec_reversa_17GN"].ToString().Trim();
                EGlobales_17GN.sec_reci_cuadre_est_resp_17GN = DTCN.Rows[t]["sec_reci_cuadre_est_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_entre_cuadre_resp_17GN = DTCN.Rows[t]["sec_entre_cuadre_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_reci_cuadre_resp_17GN = DTCN.Rows[t]["sec_reci_cuadre_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_entre_cuadre_resp_17GN = DTCN.Rows[t]["sec_entre_cuadre_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_reci_efe_est_resp_17GN = DTCN.Rows[t]["sec_reci_efe_est_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_reci_efe_resp_est_17GN = DTCN.Rows[t]["sec_reci_efe_resp_est_17GN"].ToString().Trim();
                EGlobales_17GN.sec_reci_efe_resp_resp_17GN = DTCN.Rows[t]["sec_reci_efe_resp_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_entre_efe_est_resp_17GN = DTCN.Rows[t]["sec_entre_efe_est_resp_17GN"].ToString().Trim();
                EGlobales_17GN.sec_entre_efe_resp_est_17GN = DTCN.Rows[t]["sec_entre_efe_resp_est_17GN"].ToString().Trim();
                EGlobales_17GN.sec_entre_efe_resp_resp_17GN = DTCN.Rows[t]["sec_entre_efe_resp_resp_17GN"].ToString().Trim();
                EGlobales_17GN.para_uso_de_resp_17GN = DTCN.Rows[t]["para_uso_de_resp_17GN"].ToString().Trim();
                EGlobales_17GN.grupo_gasto_17GN = DTCN.Rows[t]["grupo_gasto_17GN"].ToString().Trim();

                return EGlobales_17GN;
            }
            catch (Exception ex)
            {

            }

            return EGlobales_17GN;
        }
        /// <summary>
        /// Unlike the other list readers, this one returns an empty list when there are no rows
        /// instead of adding a placeholder entry.
        /// </summary>
        public List<ty_EGlobales_19GN> Lee_Globales_19GN_odb_pg(string ii_MyDB)
        {
            List<ty_EGlobales_19GN> LEGlobales_19GN = new List<ty_EGlobales_19GN>();
            ty_EGlobales_19GN EGlobales_19GN = new ty_EGlobales_19GN();

            try
            {
                DataTable DTCN = new DataTable(Lee_DTName("DT01"));
                string Qry_exec = $"LGlobales_19GN '{MyCompania}'";
                string Qry_Sql = $" select * from LGlobales_19GN('{MyCompania}'"; 
                DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);

                long RegistrosDT1 = DTCN.Rows.Count;
                if (RegistrosDT1 < 1) return LEGlobales_19GN;


                for (int t = 0; t < RegistrosDT1; ++t)
                {
                    try
                    {
                        // A new object for each row keeps the list entries separate; a row that
                        // fails to map is skipped.
                        EGlobales_19GN = new ty_EGlobales_19GN();
                        EGlobales_19GN.consorcio_e_19GN = DTCN.Rows[t]["consorcio_e_19GN"].ToString().Trim();
                        EGlobales_19GN.consorcio_l_19GN = DTCN.Rows[t]["consorcio_l_19GN"].ToString().Trim();
                        EGlobales_19GN.consorcio_s_19GN = DTCN.Rows[t]["consorcio_s_19GN"].ToString().Trim();
                        LEGlobales_19GN.Add(EGlobales_19GN);
                    }
                    catch (Exception ex)
                    {

                    }
                }

            }
            catch (Exception ex)
            {

            }
            return LEGlobales_19GN;
        }
        /// <summary>
        /// Calls the remote draws service for the consortium aa_Consorcio_LN and returns its draws
        /// after Acomoda_Sorteo has adjusted them to ii_FechaServer. On every failure path it
        /// returns an empty list.
        /// </summary>
        public List<E_Sorteo> Lee_Sorteos_LN_URL(List<ty_EGlobales_01GN> ii_LEGlobales_01GN, DateTime ii_FechaServer)
        {
            List<E_Sorteo> LSorteo = new List<E_Sorteo>();
            E_Sorteos ESorteos = new E_Sorteos();
            ESorteos.Sorteos = new List<E_Sorteo>();

            // The connection data for that consortium comes from the list the caller passes in; an
            // empty consorcio_a_01GN is the not-found result and ends the call with an empty list.
            ty_EGlobales_01GN OEGlobales_01GN = Busca_EGlobales_01GN(aa_Consorcio_LN, ii_LEGlobales_01GN);
            if (OEGlobales_01GN.consorcio_a_01GN == "") return LSorteo; //.. No Se Encontro


            try
            {
                // The query string carries the remote consortium id, the user, the password and
                // formatosalida=json, appended to the entry's base URL.
                string xurl = OEGlobales_01GN.aprobar_p_url_01GN + "SorteosBingo/?" +
                "consorcio=" + OEGlobales_01GN.consorcio_alla_01GN +
                "&usuario=" + OEGlobales_01GN.usuario_a_01GN +
                "&password=" + OEGlobales_01GN.password_a_01GN +
                "&formatosalida=json";

                // A 15-character timestamp from two-digit year down to milliseconds, passed with
                // the type code "IT" to Ejecuta_WS_GN.
                string MyFecha_yymmddhhmmssfff = ii_FechaServer.ToString("yyMMddHHmmssfff");

                string xSError = "";
                string xRespuesta = new CNL_WS_GN().Ejecuta_WS_GN(xurl, MyFecha_yymmddhhmmssfff, "IT", ref xSError);

                bool xerror = false; string MensajeNL0011 = "@01#IT#No Pudo Aprobar, Este Ticket En Esta Loteria%";
                // A response that begins with "EE" is treated as an error and parsing is skipped,
                // so the method returns the empty list. A response shorter than two characters
                // makes Substring throw, and the outer catch gives the same result.
                if (xRespuesta.Substring(0, 2) == "EE") { MensajeNL0011 = "@01#IT#" + xRespuesta + "%"; xerror = true; }

                if (xerror == false)
                {
                    try
                    {
                        //para portal

                        XmlDocument doc = new XmlDocument();
                        // The service returns XML whose first <string> element holds the JSON
                        // text, which is then deserialized into E_Sorteos.
                        doc.LoadXml(xRespuesta);
                        XmlNodeList result = doc.GetElementsByTagName("string");
                        string xmensaje = result[0].InnerXml;
                        ESorteos = Newtonsoft.Json.JsonConvert.DeserializeObject<E_Sorteos>(xmensaje);
                        LSorteo = ESorteos.Sorteos;
                        // Acomoda_Sorteo works on the list by reference, so the list returned here
                        // is the adjusted one.
                        Acomoda_Sorteo(ii_FechaServer, ref LSorteo);
                        return LSorteo;
                    }
                    catch (Exception ex)
                    {
                        // LSorteo is still empty if loading or deserializing failed; only a
                        // failure inside Acomoda_Sorteo leaves it holding the deserialized draws,
                        // which are then returned at the end.
                        ESorteos = new E_Sorteos(); ESorteos.Sorteos = new List<E_Sorteo>();
                    }
                }

            }
            catch (Exception ex)
            {
            }

            return LSorteo;
        }

        public string Chequea_Hora_Cierre_Est(string ii_MyDB, string ii_Estacion, DateTime ii_Fecha, ty_EGlobales_06GN ii_EGlobales_06GN, ref E_Reg9411 rr_Reg9411)
        {

                string xHoraIni = ""; string xHoraFin = "";
                int xDiaSem = (int)ii_Fecha.DayOfWeek + 1;

                DataTable DTCN = new DataTable(Lee_DTName("DT01"));
                ty_EGlobales_06GN EGlobales_06GN = new ty_EGlobales_06GN();

                try
                {
                    ii_Estacion = Literal_Sql(ii_Estacion);
                    // Station hours are looked up for the same 1..7 weekday number that
                    // Lee_Globales_06GN_odb_pg uses.
                    string Qry_exec = $"L9005p '{MyCompania}','{ii_Estacion}'," + xDiaSem.ToString();
                    string Qry_Sql = $"select * from L9005p '{MyCompania}','{ii_Estacion}'," + xDiaSem.ToString()+ ")"; 
                    DTCN = Traduce_Db_lee(ii_MyDB, Qry_exec, Qry_Sql);
                    long RegistrosDT1 = DTCN.Rows.Count;
                    if (RegistrosDT1 > 0)
                    {
                        int t = 0;
                        xHoraIni = DTCN.Rows[t]["hora_inicio_9005p"].ToString().ToUpper().Trim();
                        xHoraFin = DTCN.Rows[t]["hora_cierre_9005p"].ToString().ToUpper().Trim();
                        // A station row with both times empty is set to start "999999" and close
                        // "000000". Every HHmmss value sorts below "999999", so such a station
                        // always gets code 63; for example, "123000" compared with "999999" is
                        // negative.
                        if (xHoraIni == "" && xHoraFin == "") { xHoraIni = "999999"; xHoraFin = "000000"; }
                    }

                }
                catch (Exception ex)
                {

                }


                // The global hours are used only when the station query returned no row or failed.
                // The sentinel above keeps a blank station row from falling back to them.
                if (xHoraIni == "" && xHoraFin == "")
                {
                    xHoraIni = ii_EGlobales_06GN.hora_inicio_06GN; xHoraFin = ii_EGlobales_06GN.hora_cierre_06GN;
                }

                // Both sides are fixed-width HHmmss digit strings, so ordinal string order matches
                // time order. For example, 08:15:00 gives "081500": it is after a start of
                // "070000" and before a close of "180000", so the method returns "".
                string MyHora = ii_Fecha.ToString("HHmmss"); int IndexVer = 0;

                IndexVer = MyHora.CompareTo(xHoraIni);
                // A time before the start gives code 63; it is checked first, so an inverted
                // window reports 63 rather than 64.
                if (IndexVer < 0) { rr_Reg9411.repuesta_tipo_9411 = "63"; return ("@63#HIE#Debe Esperar La Hora De Inicio%"); }

                IndexVer = MyHora.CompareTo(xHoraFin);
                // A time after the close gives code 64; a time exactly equal to the close still
                // passes, because CompareTo returns 0.
                if (IndexVer > 0) { rr_Reg9411.repuesta_tipo_9411 = "64"; return ("@64#HIE#Ya Paso La Hora De Trabajo De Esta estacion%"); }

                return "";

        }
        /// <summary>
        /// Reads the document type and sequence number for a station/sequence pair through its own
        /// OleDb connection, and returns true only when a row was found and both values mapped.
        /// </summary>
        public bool Lee_Sec_Est_E(string ii_Estacion, string ii_Secuencia, ref long rr_NSecuencia, ref string rr_tipo_doc)
        {
            string MyFileNameSource = ""; string MyMemo = "";
            // The out values are reset first, so failures before the mapping leave them at -1 and
            // "".
            rr_NSecuencia = -1; rr_tipo_doc = "";
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            long Registros = 0;

            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_Secuencia = ii_Secuencia.ToString().Trim(); 
            // OleDb binds ? placeholders by position, not by name, so the three AddWithValue calls
            // below must stay in the procedure's parameter order.
            MyMemo = "exec LSec_Est_E ?,?,?";

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                

                    try
                    {
                        cnn.Open();
                        OleDbCommand MyOleDbCommand = cnn.CreateCommand();
                        MyOleDbCommand.CommandText = MyMemo;
                        // A null MyCompania is sent as an empty string.
                        MyOleDbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyOleDbCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        MyOleDbCommand.Parameters.AddWithValue("@secuencia", ii_Secuencia);
                        OleDbDataAdapter DA = new OleDbDataAdapter();
                        DA.SelectCommand = MyOleDbCommand;
                        DA.Fill(DTCN);

                        Registros = DTCN.Rows.Count;
                        if (Registros <= 0) return false;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
              
                // The using statement covers only the inner try, so this mapping runs after the
                // connection is disposed; Fill has already copied the rows into DTCN.
                try
                {
                    rr_tipo_doc = DTCN.Rows[0]["tipo_doc_0005"].ToString().ToUpper().Trim();
                    // The number column is converted to long by Lib_BELRELOR.val_qui_L; if that
                    // throws, rr_tipo_doc keeps the value just read while the method returns
                    // false.
                    rr_NSecuencia = new Lib_BELRELOR().val_qui_L(DTCN.Rows[0]["numero_9019"].ToString());
                }
                catch (Exception ex)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a maximum sequence through the caller's command, so it runs on whatever connection
        /// and transaction the caller attached to that command. It returns -1 when there are no
        /// rows or on any error.
        /// </summary>
        public long Lee_Sec_Max(ref OleDbCommand rr_OleDbCommand, string ii_Reg, string ii_Estacion, string ii_Secuencia)
        {
            string MyFileNameSource = ""; string MyMemo = "";
            long rr_NSecuencia = -1;
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            long Registros = 0;

            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_Secuencia = ii_Secuencia.ToString().Trim();
            // The procedure name is built from ii_Reg; for example, "X" gives "exec LSec_Max_X
            // ?,?,?".
            MyMemo = "exec LSec_Max_" + ii_Reg + " ?,?,?";
            try
            {
                rr_OleDbCommand.CommandText = MyMemo;
                // Clearing the parameters matters because the command is shared: parameters left
                // from an earlier use would shift the positional binding.
                rr_OleDbCommand.Parameters.Clear();
                rr_OleDbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                rr_OleDbCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                rr_OleDbCommand.Parameters.AddWithValue("@secuencia", ii_Secuencia);
                OleDbDataAdapter DA = new OleDbDataAdapter();
                DA.SelectCommand = rr_OleDbCommand;
                DA.Fill(DTCN);
                Registros = DTCN.Rows.Count;
                if (Registros <= 0) return -1;

                // A DBNull MaxSec becomes "" through ToString, so Convert.ToInt32 throws and -1 is
                // returned; a value outside the int range also ends in -1.
                rr_NSecuencia = Convert.ToInt32(DTCN.Rows[0]["MaxSec"].ToString());

            }
            catch (Exception ex)
            {
                return -1;
            }

            return rr_NSecuencia;
        }
        /// <summary>
        /// Same flow as Lee_Sec_Est_E, but keyed by client and reading the number from
        /// numero_9019a.
        /// </summary>
        public bool Lee_Sec_Est_C(string ii_Cliente, string ii_Secuencia, ref long rr_NSecuencia, ref string rr_tipo_doc)
        {
            string MyFileNameSource = ""; string MyMemo = "";
            rr_NSecuencia = -1; rr_tipo_doc = "";
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            long Registros = 0;

            ii_Cliente = ii_Cliente.ToString().Trim();
            ii_Secuencia = ii_Secuencia.ToString().Trim(); 
            MyMemo = "exec LSec_Est_C ?,?,?";

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                

                    try
                    {
                        cnn.Open();
                        OleDbCommand MyOleDbCommand = cnn.CreateCommand();
                        MyOleDbCommand.CommandText = MyMemo;
                        MyOleDbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyOleDbCommand.Parameters.AddWithValue("@cliente", ii_Cliente);
                        MyOleDbCommand.Parameters.AddWithValue("@secuencia", ii_Secuencia);
                        OleDbDataAdapter DA = new OleDbDataAdapter();
                        DA.SelectCommand = MyOleDbCommand;
                        DA.Fill(DTCN);

                        Registros = DTCN.Rows.Count;
                        if (Registros <= 0) return false;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
              
                try
                {
                    rr_tipo_doc = DTCN.Rows[0]["tipo_doc_0005"].ToString().ToUpper().Trim();
                    rr_NSecuencia = new Lib_BELRELOR().val_qui_L(DTCN.Rows[0]["numero_9019a"].ToString());
                }
                catch (Exception ex)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads the last audit date for the company. It returns the default DateTime built at the
        /// start when there are no rows or on any error.
        /// </summary>
        public DateTime Lee_Aud_UFecha()
        {
            string MyFileNameSource = ""; string MyMemo = "";
            DateTime rr_NSecuencia = new DateTime(1900, 1, 1);
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            long Registros = 0;

            MyMemo = "exec LUFAud ?";
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbCommand MyOleDbCommand = cnn.CreateCommand();
                    MyOleDbCommand.CommandText = MyMemo;
                    MyOleDbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    OleDbDataAdapter DA = new OleDbDataAdapter();
                    DA.SelectCommand = MyOleDbCommand;
                    DA.Fill(DTCN);

                    Registros = DTCN.Rows.Count;
                    if (Registros <= 0) return rr_NSecuencia;
                }

                // The direct cast needs a DateTime column value; DBNull throws, and the catch
                // returns the default.
                rr_NSecuencia = (DateTime)DTCN.Rows[0]["ult_fecha_9224z"];

            }
            catch (Exception ex)
            {
                return rr_NSecuencia;
            }

            return rr_NSecuencia;
        }
        /// <summary>
        /// Same flow as Lee_Sec_Est_E, and it also returns descr_0013 upper-cased; any mapping
        /// failure returns false.
        /// </summary>
        public bool Lee_Sec_Est_NTyDT(string ii_Estacion, string ii_Secuencia, ref long rr_NSecuencia, ref string rr_tipo_doc, ref string rr_descr_0013)
        {
            string MyFileNameSource = ""; string MyMemo = "";
            rr_NSecuencia = -1; rr_tipo_doc = ""; rr_descr_0013 = "";
            DataTable DTCN = new DataTable(Lee_DTName("DT01"));
            long Registros = 0;

            ii_Estacion = ii_Estacion.ToString().Trim();
            ii_Secuencia = ii_Secuencia.ToString().Trim();
            MyMemo = "exec LSec_Est_NTyDT ?,?,?";

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                

                    try
                    {
                        cnn.Open();
                        OleDbCommand MyOleDbCommand = cnn.CreateCommand();
                        MyOleDbCommand.CommandText = MyMemo;
                        MyOleDbCommand.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        MyOleDbCommand.Parameters.AddWithValue("@estacion", ii_Estacion);
                        MyOleDbCommand.Parameters.AddWithValue("@secuencia", ii_Secuencia);
                        OleDbDataAdapter DA = new OleDbDataAdapter();
                        DA.SelectCommand = MyOleDbCommand;
                        DA.Fill(DTCN);

                        Registros = DTCN.Rows.Count;
                        if (Registros <= 0) return false;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                
                try
                {
                    rr_tipo_doc = DTCN.Rows[0]["tipo_doc_0005"].ToString().ToUpper().Trim();
                    rr_NSecuencia = new Lib_BELRELOR().val_qui_L(DTCN.Rows[0]["numero_9019"].ToString());
                    rr_descr_0013 = DTCN.Rows[0]["descr_0013"].ToString().ToUpper().Trim();
                }
                catch
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns the first lottery whose loteria_9007 equals the normalized argument, or null. A
        /// null argument or list throws inside the try and also yields null.
        /// </summary>
        public ty_ELoteria Busca_ELoteria(string ii_Loteria, List<ty_ELoteria> ii_LELoteria)
        {
            try
            {
                // Only the argument is upper-cased and trimmed, so list values must already be
                // stored in that form to match.
                ii_Loteria = ii_Loteria.ToString().ToUpper().Trim();

                foreach (ty_ELoteria x in ii_LELoteria)
                {
                    if (x.loteria_9007 == ii_Loteria)
                    {
                        return x;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return null;
        }
        /// <summary>
        /// Returns true when the normalized group appears in the list; a null or empty list gives
        /// false.
        /// </summary>
        public bool Busca_GrupoLot_NoVentaLocal(string ii_GrupoLot, List<string> ii_LGrupoLot_NoVentaLocal)
        {
            try
            {
                if (ii_LGrupoLot_NoVentaLocal == null) return false;
                if (ii_LGrupoLot_NoVentaLocal.Count <= 0) return false;

                ii_GrupoLot = ii_GrupoLot.ToString().ToUpper().Trim();

                foreach (string ELote in ii_LGrupoLot_NoVentaLocal) 
                {
                    if (ELote == ii_GrupoLot)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }
        /// <summary>
        /// Returns codigo_05GN of the first entry matching both group and play, or "" when there is
        /// no match or an error occurs. Both keys are normalized the same way
        /// Lee_Globales_05GN_odb_pg stores them.
        /// </summary>
        public string Busca_EN05GN(string ii_GrupoLot, string ii_Jugada, List<ty_EGlobales_05GN> ii_LEGlobales_05GN)
        {
            try
            {
                ii_GrupoLot = ii_GrupoLot.ToString().ToUpper().Trim();
                ii_Jugada = ii_Jugada.ToString().ToUpper().Trim();

                foreach (ty_EGlobales_05GN x in ii_LEGlobales_05GN)
                {
                    if (x.grupo_lot_05GN == ii_GrupoLot && x.jugada_05GN == ii_Jugada)
                    {
                        return x.codigo_05GN;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return "";
        }
        /// <summary>
        /// Returns true when the group is in the list that Lee_Globales_04GN_odb_pg loaded, whose
        /// values are already upper-case.
        /// </summary>
        public bool If_EGrupo_04GN(string ii_Grupo_04GN, List<ty_EGlobales_04GN> ii_LEGlobales_04GN)
        {
            try
            {
                ii_Grupo_04GN = ii_Grupo_04GN.ToString().ToUpper().Trim();

                foreach (ty_EGlobales_04GN x in ii_LEGlobales_04GN)
                {
                    if (x.grupo_04GN == ii_Grupo_04GN)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return false;
        }
        /// <summary>
        /// Like Busca_ELoteria, but it matches on grupo_9007 and returns the first lottery of that
        /// group or null.
        /// </summary>
        public ty_ELoteria Busca_ELoteriaXGrupo(string ii_Grupo, List<ty_ELoteria> ii_LELoteria)
        {
            try
            {
                ii_Grupo = ii_Grupo.ToString().ToUpper().Trim();

                foreach (ty_ELoteria x in ii_LELoteria)
                {
                    if (x.grupo_9007 == ii_Grupo)
                    {
                        return x;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return null;
        }
        /// <summary>
        /// Matches grupo_9007b against the normalized argument and returns the first match or null.
        /// </summary>
        public ty_EGrupoLot Busca_EGrupoLot(string ii_Grupo, List<ty_EGrupoLot> ii_LEGrupoLot)
        {
            try
            {
                ii_Grupo = ii_Grupo.ToString().ToUpper().Trim();

                foreach (ty_EGrupoLot x in ii_LEGrupoLot)
                {
                    if (x.grupo_9007b == ii_Grupo)
                    {
                        return x;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return null;
        }
        /// <summary>
        /// Copies draw number and current jackpot from each accumulated entry into every lottery of
        /// the same group.
        /// </summary>
        public void Actualiza_LELoteria(List<ty_ESorteoAcumulado> ii_LESorteoAcumulado, ref List<ty_ELoteria> rr_LELoteria)
        {
            // The count is taken outside the try, so ii_LESorteoAcumulado must not be null; an
            // empty list returns without changes.
            int Cantidad = ii_LESorteoAcumulado.Count();

            if (Cantidad < 1) return;

            // ToArray copies only references; ty_ELoteria is a reference type (its lookups return
            // null), so writes through the array change the objects held in rr_LELoteria.
            ty_ELoteria[] rr_LELoteria_AR = rr_LELoteria.ToArray(); int rr_LELoteria_AR_Max = rr_LELoteria_AR.Length;

            try
            {
                foreach (var ficha in ii_LESorteoAcumulado)
                {
                    for (int t = 0; t < rr_LELoteria_AR_Max; t++) 
                    {
                        // Every lottery with a matching group is updated, not only the first. When
                        // several accumulated entries share a group, the last one processed wins.
                        if (rr_LELoteria_AR[t].grupo_9007 == ficha.grupo_9007)
                        {
                            rr_LELoteria_AR[t].sorteo_9021 = ficha.sorteo_9021;
                            rr_LELoteria_AR[t].acumulado_act_9008e = ficha.acumulado_act_9008e; 
                        }
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Searches the LCD list of the given lottery for the normalized play number; a null
        /// lottery or a null LCD list yields null through the catch.
        /// </summary>
        public ty_ELoteria_CD Busca_ELoteria_CD(string ii_NJugada, ty_ELoteria ii_ELoteria)
        {
            try
            {
                ii_NJugada = ii_NJugada.ToString().ToUpper().Trim();

                foreach (ty_ELoteria_CD x in ii_ELoteria.LCD)
                {
                    if (x.NJugada_9009ba == ii_NJugada)
                    {
                        return x;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return null;
        }
        /// <summary>
        /// Returns the first entry whose loteria_9007 equals the normalized argument, or null.
        /// </summary>
        public ty_EEstLoteria Busca_EEstLoteria(string ii_Loteria, List<ty_EEstLoteria> ii_LEEstLoteria)
        {
            try
            {
                ii_Loteria = ii_Loteria.ToString().ToUpper().Trim();

                foreach (ty_EEstLoteria x in ii_LEEstLoteria)
                {
                    if (x.loteria_9007 == ii_Loteria)
                    {
                        return x;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return null;
        }
        /// <summary>
        /// Returns the first entry whose grupo_c_numero equals the normalized argument, or null.
        /// </summary>
        public ty_ECGeneral Busca_ECGeneral(string ii_grupo_c_numero, List<ty_ECGeneral> ii_LECGeneral)
        {
            try
            {
                ii_grupo_c_numero = ii_grupo_c_numero.ToString().ToUpper().Trim();

                foreach (ty_ECGeneral x in ii_LECGeneral)
                {
                    if (x.grupo_c_numero == ii_grupo_c_numero)
                    {
                        return x;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return null;
        }
        /// <summary>
        /// The consortium is compared as given, with no trimming or upper-casing, so only an exact,
        /// case-sensitive match returns its serial; otherwise the result is "".
        /// </summary>
        public string Busca_EReg9047b(string ii_Consorcio, List<E_Reg9047b> ii_LEReg9047b)
        {
            try
            {
                foreach (E_Reg9047b x in ii_LEReg9047b)
                {
                    if (x.consorcio_9047b == ii_Consorcio) return x.serial_9047b;

                }
            }
            catch (Exception ex)
            {

            }
            return "";
        }
        /// <summary>
        /// Same exact match as Busca_EReg9047b, but when nothing matches it returns a new empty
        /// E_Reg9047b instead of null.
        /// </summary>
        public E_Reg9047b Busca_EReg9047b_E(string ii_Consorcio, List<E_Reg9047b> ii_LEReg9047b)
        {
            try
            {
                foreach (E_Reg9047b x in ii_LEReg9047b)
                {
                    if (x.consorcio_9047b == ii_Consorcio) return x;

                }
            }
            catch (Exception ex)
            {

            }
            return new E_Reg9047b();      
        }

    }

}
