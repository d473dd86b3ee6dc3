/*
 * Serves event-ticket requests for CNL_DB: it reads insurer rows and an event-type list from the
 * database, queries a remote JSON service for events, sections and seat reservations, and records
 * a completed sale through several OleDb stored-procedure calls. Most public methods answer with a
 * framed string: "@00#" + Tipo + "#" + payload + "%" on success, or "@01#" + Tipo + "#" + message
 * + "%" on failure. Payload records are joined by "$" and their fields by "|". Pasa_TipoEvento is
 * the shared lookup: each remote call takes its base url, merchant key (user_9229a) and limits
 * from the matching event-type entry. Lee_Eventos_UT fills a caller-owned event list through
 * LEEvento_Add, and Factura_UT later reads that list via Lee_LEEvento to store an event that
 * Existe_9229b does not find.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Web;
using Newtonsoft.Json;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Runs LAseguradoras for the current company and maps each row into a ty_Ereg9225a,
        /// uppercasing and trimming every text column, including url, user and key. The four limit
        /// columns go through int.Parse, so an empty or non-numeric value throws. The catch then
        /// returns the rows mapped before the failing one, or an empty list when the query itself
        /// fails.
        /// </summary>
        public List<ty_Ereg9225a> Lee_Aseguradora_GN()
        {
            string MyStr = "";
            List<ty_Ereg9225a> LEAseguradora = new List<ty_Ereg9225a>();
            ty_Ereg9225a EAseguradora = new ty_Ereg9225a();
            DataTable MyDataTable = new System.Data.DataTable(this.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection MySQLConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MySQLConnection.Open();
                    MyStr = " exec LAseguradoras ?";
                    OleDbCommand MySQLCommand = MySQLConnection.CreateCommand();
                    MySQLCommand.CommandText = MyStr;
                    // OleDb binds parameters by position, not by name, so each "?" in the command
                    // text is filled by the AddWithValue calls in the order they are made; a null
                    // company is sent as "".
                    MySQLCommand.Parameters.AddWithValue("?", MyCompania ?? "");
                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MySQLCommand;
                    MyDataAdapter.Fill(MyDataTable);
                }
                // The connection is already closed here; rows are read from the filled DataTable.
                long MyResultCount = MyDataTable.Rows.Count;
                if (MyResultCount > 0)
                {
                    for (int i = 0; i < MyResultCount; i++)
                    {
                        // A fresh instance per row is needed because the list holds references;
                        // reusing one object would make every entry show the last row.
                        EAseguradora = new ty_Ereg9225a();
                        EAseguradora.aseguradora_9225a = MyDataTable.Rows[i]["aseguradora_9225a"].ToString().ToUpper().Trim();
                        EAseguradora.descr_9225a = MyDataTable.Rows[i]["descr_9225a"].ToString().ToUpper().Trim();
                        EAseguradora.proveedor_9225a = MyDataTable.Rows[i]["proveedor_9225a"].ToString().ToUpper().Trim();
                        EAseguradora.url_9225a = MyDataTable.Rows[i]["url_9225a"].ToString().ToUpper().Trim();
                        EAseguradora.user_9225a = MyDataTable.Rows[i]["user_9225a"].ToString().ToUpper().Trim();
                        EAseguradora.key_9225a = MyDataTable.Rows[i]["key_9225a"].ToString().ToUpper().Trim();
                        // For example, "250" parses to 250, but "250.5", or a DBNull column (whose
                        // ToString is ""), throws FormatException and ends the loop through the
                        // catch.
                        EAseguradora.cantidad_min_9225a = int.Parse(MyDataTable.Rows[i]["cantidad_min_9225a"].ToString());
                        EAseguradora.cantidad_max_9225a = int.Parse(MyDataTable.Rows[i]["cantidad_max_9225a"].ToString());
                        EAseguradora.valor_min_9225a = int.Parse(MyDataTable.Rows[i]["valor_min_9225a"].ToString());
                        EAseguradora.valor_max_9225a = int.Parse(MyDataTable.Rows[i]["valor_max_9225a"].ToString());
                        EAseguradora.telefono_9225a = MyDataTable.Rows[i]["telefono_9225a"].ToString().ToUpper().Trim();
                        EAseguradora.email_9225a = MyDataTable.Rows[i]["email_9225a"].ToString().ToUpper().Trim();
                        LEAseguradora.Add(EAseguradora);
                    }
                    return LEAseguradora;
                }
            }
            catch (Exception ex)
            {
            }
            return LEAseguradora;
        }

        /// <summary>
        /// Finds the first entry whose tipo_evento_9229a exactly and case-sensitively equals the
        /// trimmed key. It returns a new object with the fields copied, so callers can change the
        /// result without touching the list. With no match, or if walking the list throws, it
        /// returns a new ty_EReg9229a with nothing copied; callers test tipo_evento_9229a against
        /// "" to decide whether it matched.
        /// </summary>
        public ty_EReg9229a Pasa_TipoEvento(List<ty_EReg9229a> ii_LETipoEvento, string ii_TipoEvento)
        {

            // Only the key is trimmed; list values are compared as stored, so a list entry " A"
            // never matches "A".
            ii_TipoEvento = ii_TipoEvento.ToString().Trim();
            ty_EReg9229a EReg9229a = new ty_EReg9229a();

            try
            {
                foreach (ty_EReg9229a W_EReg9229aa in ii_LETipoEvento)
                {
                    if (W_EReg9229aa.tipo_evento_9229a == ii_TipoEvento)
                    {
                        EReg9229a.tipo_evento_9229a = W_EReg9229aa.tipo_evento_9229a;
                        EReg9229a.descr_9229a = W_EReg9229aa.descr_9229a;
                        EReg9229a.tipo_9229a = W_EReg9229aa.tipo_9229a;
                        EReg9229a.proveedor_9229a = W_EReg9229aa.proveedor_9229a;
                        EReg9229a.url_9229a = W_EReg9229aa.url_9229a;
                        EReg9229a.user_9229a = W_EReg9229aa.user_9229a;
                        EReg9229a.key_9229a = W_EReg9229aa.key_9229a;
                        EReg9229a.cantidad_min_9229a = W_EReg9229aa.cantidad_min_9229a;
                        EReg9229a.cantidad_max_9229a = W_EReg9229aa.cantidad_max_9229a;
                        EReg9229a.valor_min_9229a = W_EReg9229aa.valor_min_9229a;
                        EReg9229a.valor_max_9229a = W_EReg9229aa.valor_max_9229a;
                        EReg9229a.label_9229a = W_EReg9229aa.label_9229a;
                        EReg9229a.formato_9229a = W_EReg9229aa.formato_9229a;
                        EReg9229a.sorteo_9229a = W_EReg9229aa.sorteo_9229a;
                        EReg9229a.fecha_9229a = W_EReg9229aa.fecha_9229a;
                        return EReg9229a;
                    }
                }
            }
            catch
            {
            }
            return EReg9229a;
        }
        /// <summary>
        /// Same first-match copy lookup as Pasa_TipoEvento, over insurer entries keyed by
        /// aseguradora_9225a. When the list comes from Lee_Aseguradora_GN those keys are uppercase,
        /// so a lowercase argument such as "abc" finds nothing and yields a new ty_Ereg9225a with
        /// nothing copied.
        /// </summary>
        public ty_Ereg9225a Pasa_Aseguradora(List<ty_Ereg9225a> ii_LEAseguradora, string ii_Aseguradora)
        {

            ii_Aseguradora = ii_Aseguradora.ToString().Trim();
            ty_Ereg9225a EAseguradora = new ty_Ereg9225a();

            try
            {
                foreach (ty_Ereg9225a EAse in ii_LEAseguradora)
                {
                    if (EAse.aseguradora_9225a == ii_Aseguradora)
                    {
                        EAseguradora.aseguradora_9225a = EAse.aseguradora_9225a;
                        EAseguradora.descr_9225a = EAse.descr_9225a;
                        EAseguradora.proveedor_9225a = EAse.proveedor_9225a;
                        EAseguradora.url_9225a = EAse.url_9225a;
                        EAseguradora.user_9225a = EAse.user_9225a;
                        EAseguradora.key_9225a = EAse.key_9225a;
                        EAseguradora.cantidad_min_9225a = EAse.cantidad_min_9225a;
                        EAseguradora.cantidad_max_9225a = EAse.cantidad_max_9225a;
                        EAseguradora.valor_min_9225a = EAse.valor_min_9225a;
                        EAseguradora.valor_max_9225a = EAse.valor_max_9225a;
                        EAseguradora.telefono_9225a = EAse.telefono_9225a;
                        EAseguradora.email_9225a = EAse.email_9225a;
                        return EAseguradora;
                    }
                }
            }
            catch
            {
            }
            return EAseguradora;
        }
        /// <summary>
        /// Adds a field-by-field copy of the event to the caller's list and reports whether it did.
        /// It returns false for an empty id, for an id already in the list, or on any exception, so
        /// repeated event queries never add duplicates. Because a copy is stored, later edits to
        /// the passed object do not change the stored entry.
        /// </summary>
        public bool LEEvento_Add(ty_EEvento ii_EEvento, ref List<ty_EEvento> rr_LEEvento)
        {
            // This trims the caller's own object in place, so its id stays trimmed even when the
            // add is rejected.
            ii_EEvento.EventID  = ii_EEvento.EventID.Trim();
            if (ii_EEvento.EventID.Trim() == "") return false;

            try
            {
                foreach (ty_EEvento EEvento in rr_LEEvento)
                {
                    if (EEvento.EventID == ii_EEvento.EventID) return false;
                }
                ty_EEvento EEventoA = new ty_EEvento();
                EEventoA.EventID = ii_EEvento.EventID;
                EEventoA.Event_Name = ii_EEvento.Event_Name;
                EEventoA.Event_Date = ii_EEvento.Event_Date;
                EEventoA.Venue_Name = ii_EEvento.Venue_Name;
                EEventoA.EventTypeCode = ii_EEvento.EventTypeCode;
                EEventoA.Event_Comments = ii_EEvento.Event_Comments;
                EEventoA.URL_Map = ii_EEvento.URL_Map;
                EEventoA.BeginDateTime = ii_EEvento.BeginDateTime;
                EEventoA.EndDateTime = ii_EEvento.EndDateTime;
                rr_LEEvento.Add(EEventoA);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the stored list element itself, not a copy, for the first exact EventID match
        /// after trimming the argument. An empty id, no match or an exception gives a new
        /// ty_EEvento, which Factura_UT then passes on to Graba_EVento.
        /// </summary>
        public ty_EEvento Lee_LEEvento(string ii_EventID, List<ty_EEvento> ii_LEEvento)
        {
            ii_EventID = ii_EventID.Trim();
            if (ii_EventID.Trim() == "") return new ty_EEvento();
            try
            {
                foreach (ty_EEvento EEvento in ii_LEEvento)
                {
                    if (EEvento.EventID == ii_EventID) return EEvento;
                }
            }
            catch (Exception ex)
            {
            }
            return new ty_EEvento();
        }

        public string Lee_Eventos_UT(ty_EEntrada ii_EEntrada, List<ty_EReg9229a> ii_LETipoEvento, ref List<ty_EEvento> rr_LEEvento)
        {
            string MyStr = "";
            string MyResult = "";

            string MyTipoEve = ii_EEntrada.Data;

            ty_EReg9229a EReg9229aA = this.Pasa_TipoEvento(ii_LETipoEvento, MyTipoEve);
            if (EReg9229aA.tipo_evento_9229a == "")
                return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer En Tipo De Evento %";

            try
            {
                // Forms base url + "/Evento_Disponibles_JSON", with pMerchantKey taken from
                // user_9229a and pEventTypeCode from tipo_9229a. The service therefore sees the
                // configured type code, not the key the client sent.
                string MyURLr = EReg9229aA.url_9229a + "/Evento_Disponibles_JSON?pMerchantKey=" + EReg9229aA.user_9229a + "&pEventTypeCode=" + EReg9229aA.tipo_9229a;
                CNL_WS_GN 
                    MyWS = new CNL_WS_GN();
                 string MyOE = MyWS.Lee_URL_Gen(MyURLr, "anyType", ref MyStr);

                // A null body from Lee_URL_Gen is reported as a read failure; MyStr, passed by
                // ref, is not used in this reply.
                if (MyOE == null) return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Los Eventos%";

                string MyWSResult = MyOE.ToString();
                // Deserialization works on the text returned by Borra_Char_Esp with the shared
                // aa_Char_esp table, not on the raw body.
                string MyOED = new Lib_BELRELOR().Borra_Char_Esp(MyOE,TELVADEX.CNL_DB.aa_Char_esp);
                ty_EEventos EEventosD = JsonConvert.DeserializeObject<ty_EEventos>(MyOED);
                // When the body deserializes to null (for example, the JSON literal null), a
                // placeholder with code "MN" is built so the check below fails the same way as a
                // service error. The reply becomes "@01#" + Tipo + "#MN No Pudo Leer Datos%".
                if (EEventosD == null)
                {
                    EEventosD = new ty_EEventos();
                    EEventosD.Events = new List<ty_EEvento>();
                    EEventosD.MessageCode = "MN";
                    EEventosD.MessageDescription = "No Pudo Leer Datos";
                }
                // Only MessageCode "100" counts as success; any other code is returned together
                // with its description as the failure message.
                if (EEventosD.MessageCode != "100")
                {
                    MyStr = EEventosD.MessageCode.Trim() + " " + EEventosD.MessageDescription.Trim();
                    return "@01#" + ii_EEntrada.Tipo + "#" + MyStr + "%";
                }

                string MyV1 = "";
                string MyVc = "";
                
                foreach (ty_EEvento MyEneveD in EEventosD.Events)
                {
                    // One record per event:
                    // EventID|Event_Name|Event_Date|Venue_Name|EventTypeCode|||BeginDateTime|EndDateTime,
                    // with dates as yyyyMMddHHmm and two empty fields after the type code. MyVc is
                    // "" before the first record and "$" after it, so two events give "rec1$rec2"
                    // and no events give an empty payload.
                    MyV1 = MyV1 + MyVc + MyEneveD.EventID.Trim() + "|" + MyEneveD.Event_Name.Trim() + "|" + MyEneveD.Event_Date.ToString("yyyyMMddHHmm") + "|" + MyEneveD.Venue_Name.Trim() + "|" + MyEneveD.EventTypeCode.Trim() + "|||" + MyEneveD.BeginDateTime.ToString("yyyyMMddHHmm") + "|" + MyEneveD.EndDateTime.ToString("yyyyMMddHHmm");
                    MyVc = "$";
                    // The return value is ignored: an event already cached by an earlier call is
                    // not added again but still appears in the reply.
                    this.LEEvento_Add(MyEneveD, ref rr_LEEvento);
                }
                MyResult = "@00#" + ii_EEntrada.Tipo + "#" + MyV1 + "%";
            }

             
            catch (Exception ex)
            {
                // The one-argument Borra_Char_Esp overload is applied to the exception text before
                // it is framed.
                MyStr = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                MyResult = "@01#" + ii_EEntrada.Tipo + "#" + MyStr.Trim() + "%";
            }
            return MyResult;
        }

        public string Lee_Seccion_UT(ty_EEntrada ii_EEntrada, List<ty_EReg9229a> ii_LETipoEvento)
        {
            string MyStr = "";
            string MyResult = "";

            // For example, "T1|E55" splits into two fields and is accepted; "T1|E55|X" (three
            // fields) and "T1" (one field) are both rejected.
            string[] MyTrama = ii_EEntrada.Data.Split('|');
            if (MyTrama.Length != 2)
                return "@01#" + ii_EEntrada.Tipo + "#De Trama, No Pudo Leer Tipo, Evento %";
            

            string MyTipoEve = MyTrama[0].ToString();
            string MyIDEvento = MyTrama[1].ToString();

            ty_EReg9229a EReg9229aA = this.Pasa_TipoEvento(ii_LETipoEvento, MyTipoEve);
            if (EReg9229aA.tipo_evento_9229a == "")
                return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer En Tipo De Evento %";

            try
            {
                // Uri.EscapeDataString keeps characters such as "&" or spaces in the event id from
                // altering the query string.
                string MyURLr = EReg9229aA.url_9229a + "/Evento_Secciones_JSON?pMerchantKey=" + EReg9229aA.user_9229a + "&pIDEvento=" + Uri.EscapeDataString(MyIDEvento);
                CNL_WS_GN
                    MyWS = new CNL_WS_GN();
                string MyOE = MyWS.Lee_URL_Gen(MyURLr, "anyType", ref MyStr);

                if (MyOE == null) return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Las Secciones %";
                string MyWSResult = MyOE.ToString();
                string MyOED = new Lib_BELRELOR().Borra_Char_Esp(MyOE,TELVADEX.CNL_DB.aa_Char_esp);
                ty_ESecciones ESecciones = JsonConvert.DeserializeObject<ty_ESecciones>(MyOED);
                if (ESecciones.MessageCode != "100")
                {
                    MyStr = ESecciones.MessageCode.Trim() + " " + ESecciones.MessageDescription.Trim();
                    return "@01#" + ii_EEntrada.Tipo + "#" + MyStr + "%";
                }
                string MyV1 = "";
                string MyVc = "";
                foreach (ty_ESeccion MyEneveD in ESecciones.Sections)
                {
                    // Record fields:
                    // Section_Id|Section_Name|Section_Order|price|begin|end|Section_PriceType. The
                    // price format prints at least one integer digit and exactly two decimals,
                    // with no grouping: 1500 becomes "1500.00" and 0.5 becomes "0.50".
                    MyV1 = MyV1 + MyVc  + MyEneveD.Section_Id.Trim() + "|" + MyEneveD.Section_Name.Trim() + "|" + MyEneveD.Section_Order.Trim() + "|" + MyEneveD.Section_Price1.ToString("###########0.00").Trim() + "|" + MyEneveD.Section_BeginDateTime.ToString("yyyyMMddHHmm") + "|" + MyEneveD.Section_EndDateTime.ToString("yyyyMMddHHmm") + "|" + MyEneveD.Section_PriceType.Trim();
                    MyVc = "$";
                }

                MyResult = "@00#" + ii_EEntrada.Tipo + "#" + MyV1 + "%";
            }

             
            catch (Exception ex)
            {
                MyStr = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                MyResult = "@01#" + ii_EEntrada.Tipo + "#" + MyStr.Trim() + "%";
            }
            return MyResult;
        }
        /// <summary>
        /// Reserves seats. Data must be exactly "type|eventId|sectionId|quantity"; the quantity is
        /// sent as text without a check here, and the delivery option is always 1. The success
        /// payload is the reservation id, a "^", then "row|seat" pairs joined by "$", for example
        /// "R9^A|1$A|2" for two seats. That reservation id is the kind Factura_UT expects in its
        /// third field.
        /// </summary>
        public string Reservacion_UT(ty_EEntrada ii_EEntrada, List<ty_EReg9229a> ii_LETipoEvento)
        {
            string MyStr = "";
            string MyResult = "";

            string[] MyTrama = ii_EEntrada.Data.Split('|');
            if (MyTrama.Length != 4)
                return "@01#" + ii_EEntrada.Tipo + "#De Trama, No Pudo Obtener Reservacion %";
            

            string MyTipoEve = MyTrama[0].ToString();
            string MyIDEvento = MyTrama[1].ToString();
            string MyIDSeccion = MyTrama[2].ToString();
            string MyCantidad = MyTrama[3].ToString();

            ty_EReg9229a EReg9229aA = this.Pasa_TipoEvento(ii_LETipoEvento, MyTipoEve);
            if (EReg9229aA.tipo_evento_9229a == "")
                return "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Reservacion %";

            try
            {
                // Section, quantity and event id are escaped into the query; the merchant key
                // comes from user_9229a as stored.
                string MyURLr = EReg9229aA.url_9229a + "/Reservar_Asientos_JSON?pMerchantKey=" + EReg9229aA.user_9229a + "&pIDSeccion=" + Uri.EscapeDataString(MyIDSeccion) + "&pCantidad=" + Uri.EscapeDataString(MyCantidad) + "&pDeliveryOption=1&pEvent_ID=" + Uri.EscapeDataString(MyIDEvento);
                CNL_WS_GN
                    MyWS = new CNL_WS_GN();
                string MyOE = MyWS.Lee_URL_Gen(MyURLr, "anyType", ref MyStr);

                if (MyOE == null) return "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Reservacion %";
                string MyWSResult = MyOE.ToString();
                string MyOED = new Lib_BELRELOR().Borra_Char_Esp(MyOE,TELVADEX.CNL_DB.aa_Char_esp);
                ty_EReservacion EReservacionD = JsonConvert.DeserializeObject<ty_EReservacion>(MyOED);
                if (EReservacionD.MessageCode != "100")
                {
                    MyStr = EReservacionD.MessageCode.Trim() + " " + EReservacionD.MessageDescription.Trim();
                    return "@01#" + ii_EEntrada.Tipo + "#" + MyStr + "%";
                }
                string MyVc = "";
                // A reservation with no seats still succeeds and gives just "id^".
                string MyRe = EReservacionD.IDReservacion.Trim() + "^";
                foreach (ty_ESeat MyEneveD in EReservacionD.Seats)
                {
                    MyRe = MyRe + MyVc + MyEneveD.Row_Name.Trim() + "|" + MyEneveD.Seat_Number.Trim();
                    MyVc = "$";
                }

                MyResult = "@00#" + ii_EEntrada.Tipo + "#" + MyRe + "%";
            }

             
            catch (Exception ex)
            {
                MyStr = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                MyResult = "@01#" + ii_EEntrada.Tipo + "#" + MyStr.Trim() + "%";
            }
            return MyResult;
        }

        /// <summary>
        /// Runs "LEvento ?,?" with the company and the trimmed id, and returns true if any row
        /// comes back. An empty id or any exception yields false, which Factura_UT reads as "not
        /// stored" before calling Graba_EVento.
        /// </summary>
        public bool Existe_9229b(string ii_EventID)
        {
            ii_EventID = ii_EventID.Trim();
            if (ii_EventID == "") return false;

            string MyStr = " LEvento ?,?";
            DataTable MyData = new System.Data.DataTable(this.Lee_DTName("DT01"));
            
            try
            {
                using (OleDbConnection MySQLConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MySQLConnection.Open();
                    OleDbCommand MySQLCommand = MySQLConnection.CreateCommand();
                    MySQLCommand.CommandText = MyStr;
                    MySQLCommand.Parameters.AddWithValue("?", MyCompania ?? "");
                    MySQLCommand.Parameters.AddWithValue("?", ii_EventID);
                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MySQLCommand;
                    MyDataAdapter.Fill(MyData);
                    long MyCount = MyData.Rows.Count;
                    if (MyCount > 0) return true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Inserts one event through I9229b inside its own transaction, on MyConnectionString_02
        /// rather than the connection the sale is written on. The ten positional values are:
        /// company, EventID, Event_Name, Event_Date, Venue_Name, EventTypeCode, Event_Comments,
        /// URL_Map, BeginDateTime, EndDateTime. Null text fields are sent as "" and dates as
        /// "yyyy-MM-dd HH:mm:ss" strings. Returns true after commit and false on any failure.
        /// </summary>
        public bool Graba_EVento(ty_EEvento ii_EEvento)
        {

            DataTable MyDataTable = new System.Data.DataTable(this.Lee_DTName("DT01"));
            
            long MyResult = 0;

            string MySQL1 = " exec I9229b ?,?,?,?,?,?,?,?,?,?";

            try
            {
                using (OleDbConnection MySQLConnection = new OleDbConnection(this.MyConnectionString_02))
                {
                    try
                    {
                        MyResult = 0;
                        MySQLConnection.Open();
                        OleDbTransaction MyTrans = MySQLConnection.BeginTransaction();
                        OleDbCommand MySQLCommand = MySQLConnection.CreateCommand();
                        MySQLCommand.Transaction = MyTrans;
                        try
                        {
                            OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                            MySQLCommand.CommandText = MySQL1;
                            MySQLCommand.Parameters.AddWithValue("?", MyCompania ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.EventID ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.Event_Name ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.Event_Date.ToString("yyyy-MM-dd HH:mm:ss"));
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.Venue_Name ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.EventTypeCode);
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.Event_Comments ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.URL_Map ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.BeginDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEvento.EndDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            MyResult = MySQLCommand.ExecuteNonQuery();
                            MyTrans.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // Rollback covers a failed command or commit; a failure while opening
                            // the connection or starting the transaction reaches the outer catches
                            // without one.
                            MyTrans.Rollback();
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Completes a sale for a reserved order. Data must be
        /// "orderId|type|reservationId|amount|eventId". The event is stored if missing. The station
        /// and event type must exist, the amount must lie within the type's limits and fit under
        /// the station cap, and the type's provider must have a sequence at this station. Next it
        /// commits a ticket header under the next free number together with the advanced sequence.
        /// It then asks the service to complete the reservation, and finally updates the header and
        /// writes the detail and I9015 rows in a second transaction.
        /// </summary>
        public string Factura_UT(DateTime ii_Fecha_Server, ty_EEntrada ii_EEntrada, List<ty_EReg9229a> ii_LETipoEvento, List<ty_EProveedor>  ii_LEProveedor, List<ty_EEvento> ii_LEEvento, int ii_MyGBanca)
        {
            String MyStr = "";
            String MyResult = "";
            long MyResult1 = 0;
            string MyV2 = "";
            ty_EFactura EFactura = new ty_EFactura();
            EFactura.Details = new List<Detail>();

            string[] MyTrama = ii_EEntrada.Data.Split('|');
            if (MyTrama.Length != 5)
                return "@01#" + ii_EEntrada.Tipo + "#De Trama, No Pudo Obtener Reservacion %";
            

            string MyEstacion = ii_EEntrada.Estacion;
            // Field order differs from the other requests: the order id comes first and the event
            // type second.
            string MyTipoEve = MyTrama[1].ToString();
            string MyID = MyTrama[0].ToString();
            string MyIDReservacion = MyTrama[2].ToString();
            string MyVenta = MyTrama[3].ToString();
            string MyIDEvento = MyTrama[4].ToString();

            // The event is looked up in the list filled by Lee_Eventos_UT; if it is absent there,
            // an empty ty_EEvento is passed on. Graba_EVento's result is ignored, so a failed
            // store does not stop the sale.
            if (this.Existe_9229b(MyIDEvento) == false)
            {
                ty_EEvento EEvento = this.Lee_LEEvento(MyIDEvento, ii_LEEvento);
                this.Graba_EVento(EEvento);
            }

            string MyTerminal = ii_MyGBanca.ToString();

            ty_EReg9229a EReg9229aA = this.Pasa_TipoEvento(ii_LETipoEvento, MyTipoEve);
            if (EReg9229aA.tipo_evento_9229a == "")
            {
                MyStr = "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Reservacion %";
                return MyStr;
            }
            // Lee_Estacion_Work with "B" supplies max_bt_9005 and TVenta_0, which the cap test
            // below compares; a null result stops the sale.
            ty_EEstacion EEstacion = this.Lee_Estacion_Work(MyEstacion, "B");
            if (EEstacion == null)
            {
                MyStr = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Control Maximo De Estacion %";
                return MyStr;

            }
            // The amount text is converted by val_qui_D for the checks; the original text MyVenta,
            // not this decimal, is what gets written to the database later.
            decimal MyValorD = new Lib_BELRELOR().val_qui_D(MyVenta);
            if (MyValorD < EReg9229aA.valor_min_9229a)
            {
                MyStr = "@01#" + ii_EEntrada.Tipo + "#Esta Transaccion No Alcanza el Minimo de:  " + EReg9229aA.valor_min_9229a.ToString("####,###,##0") + " Permitido Para Este Tipo de Eventos(9229a) %";
                return MyStr;
            }
            // Both limits are inclusive. With valor_min 100 and valor_max 5000, amounts 100 and
            // 5000 pass, 99 fails, and 5200 fails with a reported excess of 200.
            if (MyValorD > EReg9229aA.valor_max_9229a)
            {
                MyStr = "@01#" + ii_EEntrada.Tipo + "#Excede En " + (MyValorD - EReg9229aA.valor_max_9229a).ToString("####,###,##0") + " El Maximo Permitido Para Este Tipo de Eventos(9229a) %";
                return MyStr;
            }
            decimal MyMaxBt = EEstacion.max_bt_9005;
            decimal MyTVenta = EEstacion.TVenta_0;
            // The cap test adds this sale to TVenta_0. With TVenta_0 = 900, amount 200 and
            // max_bt_9005 = 1000, the total of 1100 exceeds the cap and the reply reports 100; a
            // total exactly equal to the cap passes.
            if (MyTVenta + MyValorD > MyMaxBt)
            {
                decimal MyValorX = MyTVenta + MyValorD - MyMaxBt;
                MyStr = "@01#" + ii_EEntrada.Tipo + "#Excede Maximo Permitido En La Estacion Por : " + MyValorX.ToString("####,###,##0") + " %";
                return MyStr;
            }

            string MyPor9224b = EReg9229aA.proveedor_9229a;
            // The provider comes from the event type's proveedor_9229a; its secuencia_9224a names
            // the numbering sequence used for the ticket key and for every row written below.
            ty_EProveedor EProveedorF = this.Busca_EProveedor_Ori(ii_LEProveedor, MyPor9224b);

             
            if (EProveedorF == null)
            {
                MyStr = "@01#" + ii_EEntrada.Tipo + "#Este Proveedor No Esta Disponible" + MyPor9224b + "%";
                return MyStr;
            }

            long MyLE = 0; // Numerador en la estacion
            string MyLocal = "";


            // Lee_Sec_Est_E fills MyLE with the starting number, which is incremented before its
            // first use, and MyLocal, which is written into the header and I9015 rows. False means
            // the sequence is not defined at this station.
            bool MySecOK = this.Lee_Sec_Est_E(MyEstacion, EProveedorF.secuencia_9224a, ref MyLE, ref MyLocal);
             
            if (MySecOK == false)
            {
                MyStr = "@01#" + ii_EEntrada.Tipo + "#La Secuencia " + EProveedorF.secuencia_9224a + " No Esta Definida En Esta Estacion %";
                return MyStr;
            }
            bool MyOkFlag = false;
            string MyKey1 = "";
            string MySQL1 = "";
            String MySQL2 = "";
            // One server timestamp is used for both the header and the I9015 row.
            string MyFecha = ii_Fecha_Server.ToString("yyyy/MM/dd HH:mm:ss");


            try
            {
                // Inicio transaccion de Cajero_DB
                using (OleDbConnection MySQLConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MySQLConnection.Open();
                    OleDbTransaction MyTrans = MySQLConnection.BeginTransaction();
                    OleDbCommand MySQLCommand = MySQLConnection.CreateCommand();
                    MySQLCommand.Transaction = MyTrans;
                    try
                    {
                        // MySQL2 holds the three shared placeholders (company, station, sequence)
                        // reused by the ESec_Est call; MySQL1 supplies the rest of IR9223's
                        // argument list, with several columns fixed as literals.
                        MySQL2 = "?,?,?";
                        MySQL1 = "?,?,'',?,?,?,?,'','','','1900/01/01','','',?";

                        // Claims the next free number. Each pass increments MyLE, pads it to
                        // twelve digits and tries the header insert. An error containing both
                        // SInsert and SDuplicate but not "IS_REG9223" means the key is taken, so
                        // continue jumps to the while test, which sees MyOkFlag false and tries
                        // the next number. For example, starting at 41, key "000000000042" is
                        // tried first, then "000000000043" if 42 is taken. Any other error rolls
                        // back and returns.
                        do
                        {
                            MyResult1 = 0;
                            MyOkFlag = false;
                            MyLE = MyLE + 1;
                            MyKey1 = MyLE.ToString("000000000000");
                            MyStr = " IR9223 ?,?,?,?," + MySQL1;
                            MySQLCommand.CommandText = MyStr;
                            MySQLCommand.Parameters.Clear();
                            // Eleven values fill the eleven placeholders in positional order:
                            // company, station, sequence, key, date, local, provider, reservation,
                            // amount text, order id, user.
                            MySQLCommand.Parameters.AddWithValue("?", MyCompania ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", MyEstacion ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", EProveedorF.secuencia_9224a);
                            MySQLCommand.Parameters.AddWithValue("?", MyKey1);
                            MySQLCommand.Parameters.AddWithValue("?", MyFecha);
                            MySQLCommand.Parameters.AddWithValue("?", MyLocal ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", MyPor9224b ?? "");
                            MySQLCommand.Parameters.AddWithValue("?", MyIDReservacion);
                            MySQLCommand.Parameters.AddWithValue("?", MyVenta);
                            MySQLCommand.Parameters.AddWithValue("?", MyID);
                            MySQLCommand.Parameters.AddWithValue("?", ii_EEntrada.Usuario ?? "");
                            try
                            {
                                MyResult1 = MySQLCommand.ExecuteNonQuery();
                                MyOkFlag = true;
                            }
                            catch (Exception ex)
                            {
                                string MyError = ex.Message.ToString().ToUpper().Trim();
                                int MyP01 = MyError.IndexOf(SInsert);
                                int MyP02 = MyError.IndexOf(SDuplicate);
                                int MyP03 = MyError.IndexOf("IS_REG9223");
                                if (MyP01 >= 0 && MyP02 >= 0 && (MyP03 < 0))
                                {
                                    continue;
                                }
                                try
                                {
                                    MyTrans.Rollback();
                                }
                                catch (Exception ex1)
                                {
                                }
                                // "IS_REG9223" in the error marks a duplicate case that is not
                                // retried; the reply asks the client to try again.
                                if (MyP03 >= 0)
                                {
                                    MyStr = "@01#" + ii_EEntrada.Tipo + "#Se Duplico El Serial, Trate De Nuevo%"; 
                                    return MyStr;
                                }
                                else
                                {
                                    MyStr = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Encabezado del Ticket%"; 
                                    return MyStr;
                                }
                            }
                        } while (MyOkFlag == false);

                        // ESec_Est stores the final MyLE for the sequence in the same transaction,
                        // so the header and the advanced counter are committed together or not at
                        // all.
                        MyStr = " exec ESec_Est " + MySQL2 + ",?";
                        MySQLCommand.CommandText = MyStr;
                        MySQLCommand.Parameters.Clear();
                        MySQLCommand.Parameters.AddWithValue("?", MyCompania ?? "");
                        MySQLCommand.Parameters.AddWithValue("?", MyEstacion ?? "");
                        MySQLCommand.Parameters.AddWithValue("?", EProveedorF.secuencia_9224a);
                        MySQLCommand.Parameters.AddWithValue("?", MyLE);
                        try
                        {
                            MyResult1 = MySQLCommand.ExecuteNonQuery();
                            MyOkFlag = true;
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                MyTrans.Rollback();
                            }
                            catch (Exception ex1)
                            {
                            }
                            MyStr = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar la secuencia Documento%"; 
                            return MyStr;
                        }

                        // Commit is reached only after both the header and the sequence update
                        // succeed; any other exception in this block rolls back and returns a
                        // detail-line error.
                        MyTrans.Commit();
                        // Ok termina la transaccion
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            MyTrans.Rollback();
                        }
                        catch (Exception ex1)
                        {
                        }
                        MyStr = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar Detalle Linea, %";
                        return MyStr;
                    }

                    // Completo la reservacion en E-Ticket

                    try
                    {
                        // Asks the service to complete the reservation, passing the order id as
                        // pOrderID and ii_MyGBanca as pName, with the other buyer fields sent
                        // empty. The header and sequence are already committed at this point, so
                        // failure replies from this block return without undoing them.
                        string MyURLr = EReg9229aA.url_9229a + "/Completar_Reservacion_JSON?pMerchantKey=" + EReg9229aA.user_9229a + "&pIDReservacion=" + Uri.EscapeDataString(MyIDReservacion) + "&pOrderID=" + Uri.EscapeDataString(MyID)+ "&pName="+ ii_MyGBanca.ToString() + "&pLastName=&pEmail=&pDocumentNumber=&pBeneficiaryName=&pBeneficiaryDocument=";

                        CNL_WS_GN
                            MyWS = new CNL_WS_GN();
                        string MyOE = MyWS.Lee_URL_Gen(MyURLr, "anyType", ref MyStr);

                        if (MyOE == null) return "@01#" + ii_EEntrada.Tipo + "#No Pudo Obtener Reservacion %";
                        string MyWSResult = MyOE.ToString();
                        string MyOED = new Lib_BELRELOR().Borra_Char_Esp(MyOE,TELVADEX.CNL_DB.aa_Char_esp);
                         EFactura = JsonConvert.DeserializeObject<ty_EFactura>(MyOED);
                        
                        // Success again requires MessageCode "100"; this result's NumeroFactura,
                        // MontoTotal, MontoPagar and Details feed the writes and the reply below.
                        if (EFactura.MessageCode != "100")
                        {
                            MyStr = EFactura.MessageCode.Trim() + " " + EFactura.MessageDescription.Trim();
                            return "@01#" + ii_EEntrada.Tipo + "#" + MyStr + "%";
                        }


                    }
                    catch (Exception ex)
                    {
                        MyStr = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                        return "@01#" + ii_EEntrada.Tipo + "#" + MyStr.Trim() + "%";
                    }

                    try
                    {
                        // A second transaction on the same open connection covers the header
                        // update, the detail rows and the I9015 row, so they are committed
                        // together.
                        OleDbTransaction MyTrans1 = MySQLConnection.BeginTransaction();
                        OleDbCommand MySQLCommand1 = MySQLConnection.CreateCommand();
                        MySQLCommand1.Transaction = MyTrans1;
                        try
                        {
                            MySQL2 = MySQL2 + ",?";
                            // Updates the header identified by company, station, sequence and
                            // MyKey1, with 'X' fixed and the service's code, invoice number and
                            // total.
                            MyStr = " U9223_UT ?,?,?,?,'X',?,?,?"; 
                            MySQLCommand1.CommandText = MyStr;
                            MySQLCommand1.Parameters.Clear();
                            MySQLCommand1.Parameters.AddWithValue("?", MyCompania ?? "");
                            MySQLCommand1.Parameters.AddWithValue("?", MyEstacion ?? "");
                            MySQLCommand1.Parameters.AddWithValue("?", EProveedorF.secuencia_9224a);
                            MySQLCommand1.Parameters.AddWithValue("?", MyKey1);
                            MySQLCommand1.Parameters.AddWithValue("?", EFactura.MessageCode);
                            MySQLCommand1.Parameters.AddWithValue("?", EFactura.NumeroFactura);
                            MySQLCommand1.Parameters.AddWithValue("?", EFactura.MontoTotal);
                            MyResult1 = MySQLCommand1.ExecuteNonQuery();

                            MyResult = ""; 
                            // Header part of the reply:
                            // secuencia|key|NumeroFactura|MontoTotal|MontoPagar followed by "^".
                            // From here MyResult is reused as the "$" separator between ticket
                            // records.
                            MyV2 = EProveedorF.secuencia_9224a.ToString().Trim() + "|" + MyKey1.ToString().Trim() + "|" + EFactura.NumeroFactura.Trim() + "|" + EFactura.MontoTotal.ToString().Trim() + "|" + EFactura.MontoPagar.ToString().Trim() + "^";

                            Lib_BELRELOR MyLib = new Lib_BELRELOR();
                            // Line numbers start at -1 and are incremented before each insert, so
                            // the first detail row gets 0.
                            int MyNumLinea = -1;
                            foreach (TELVADEX.Detail MyEneveD in EFactura.Details)
                            {
                                // Each text field of a ticket goes through Borra_Char_Esp before
                                // being written both to the reply and to the I9223a row;
                                // ticket_code is used as received.
                                string MyP1 = MyLib.Borra_Char_Esp(MyEneveD.event_name,TELVADEX.CNL_DB.aa_Char_esp);
                                string MyP2 = MyLib.Borra_Char_Esp(MyEneveD.section_name,TELVADEX.CNL_DB.aa_Char_esp);
                                string MyP3 = MyLib.Borra_Char_Esp(MyEneveD.row_name,TELVADEX.CNL_DB.aa_Char_esp);
                                string MyP4 = MyLib.Borra_Char_Esp(MyEneveD.seat_number,TELVADEX.CNL_DB.aa_Char_esp);
                                // For example, two tickets give
                                // "hdr^name|section|row|seat|code$name|section|row|seat|code".
                                MyV2 = MyV2 + MyResult + MyP1.Trim() + "|" + MyP2.Trim() + "|" + MyP3.Trim() + "|" + MyP4.Trim() + "|" + MyEneveD.ticket_code.Trim();
                                MyResult = "$";
                                MyNumLinea++;
                                MyStr = " I9223a ?,?,?,?,?,?,?,?,?,?,?";

                                MySQLCommand1.CommandText = MyStr;
                                MySQLCommand1.Parameters.Clear();
                                MySQLCommand1.Parameters.AddWithValue("?", MyCompania ?? "");
                                MySQLCommand1.Parameters.AddWithValue("?", MyEstacion ?? "");
                                MySQLCommand1.Parameters.AddWithValue("?", EProveedorF.secuencia_9224a);
                                MySQLCommand1.Parameters.AddWithValue("?", MyKey1);
                                MySQLCommand1.Parameters.AddWithValue("?", MyNumLinea);
                                MySQLCommand1.Parameters.AddWithValue("?", MyP1);
                                MySQLCommand1.Parameters.AddWithValue("?", MyP2);
                                MySQLCommand1.Parameters.AddWithValue("?", MyP3);
                                MySQLCommand1.Parameters.AddWithValue("?", MyP4);
                                MySQLCommand1.Parameters.AddWithValue("?", MyEneveD.ticket_code);
                                MySQLCommand1.Parameters.AddWithValue("?", MyIDEvento);
                                MyResult1 = MySQLCommand1.ExecuteNonQuery();
                            }

                            // Nine positional values fill the nine placeholders; the order id and
                            // the amount text go in the seventh and eighth.
                            MyStr = "I9015 ?,?,?,?,?,?,?,'X','D','',?,0,?";
                            MySQLCommand1.CommandText = MyStr;
                            MySQLCommand1.Parameters.Clear();
                            MySQLCommand1.Parameters.AddWithValue("?", MyCompania ?? "");
                            MySQLCommand1.Parameters.AddWithValue("?", MyEstacion ?? "");
                            MySQLCommand1.Parameters.AddWithValue("?", EProveedorF.secuencia_9224a);
                            MySQLCommand1.Parameters.AddWithValue("?", MyKey1);
                            MySQLCommand1.Parameters.AddWithValue("?", MyFecha);
                            MySQLCommand1.Parameters.AddWithValue("?", MyLocal ?? "");
                            MySQLCommand1.Parameters.AddWithValue("?", MyID);
                            MySQLCommand1.Parameters.AddWithValue("?", MyVenta);
                            MySQLCommand1.Parameters.AddWithValue("?", ii_EEntrada.Usuario ?? "");
                            MyResult1 = MySQLCommand1.ExecuteNonQuery();
                            MyOkFlag = true;

                            MyTrans1.Commit();
                            // Ok termina la transaccion
                        }
                        catch (Exception ex1)
                        {
                            string mySimilNum = ex1.Message.ToString().ToUpper().Trim();

                            try
                            {
                                MyTrans1.Rollback();
                            }
                            catch (Exception ex2)
                            {
                            }

                            MyStr = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Encabezado del Ticket%";
                            return MyStr;
                        }
                    }
                    catch (Exception ex)
                    {
                        MyStr = "@01#" + ii_EEntrada.Tipo + "#25 Tiene Problema Al Grabar Detalle Linea%";
                        return MyStr;
                    }
                }


                // Reached only after both transactions commit and the service confirms; an empty
                // Details list gives a payload ending in "^".
                return  "@00#" + ii_EEntrada.Tipo + "#" + MyV2 + "%";


            }
            catch (Exception ex)
            {

                // Exceptions from opening the connection or starting the first transaction end
                // here, with the message passed through Borra_Char_Esp.
                MyStr = new Lib_BELRELOR().Borra_Char_Esp(ex.Message, TELVADEX.CNL_DB.aa_Char_esp);
                MyStr = "@01#" + ii_EEntrada.Tipo + "#" + MyStr.Trim() + "%";
                return MyStr;
            }




        }
        public string Lee_TipoEventos_Directo(bool ii_Directo,string ii_Data, List<ty_EReg9229a> ii_LETipoEvento)
        {
            try
            {

                int MyMaxCampos = 13;
                string[] MyCampos = new string[MyMaxCampos];

                // Variables obligatorias
                Boolean MyFirstTime = true;
                string MyLinea = "";
                String MyOutS = "";
                String MyDivisor = "";
                String MyData = ii_Data;
                string MyBaseIn = "";

                // "NEE" is turned into an empty filter plus the EE exclusion, so the test below
                // that keeps only "EE" entries does not apply to it.
                if (MyData == "NEE")
                {
                    MyData = "";
                    MyBaseIn = "EE";
                }


                foreach (ty_EReg9229a EReg9229aA in ii_LETipoEvento)
                {

                    if (MyBaseIn == "EE" && EReg9229aA.tipo_9229a == "EE")
                        continue;

                    if (MyData != "" && EReg9229aA.tipo_9229a != "EE")
                        continue;

                    MyCampos = new string[MyMaxCampos];
                    MyCampos[0] = "9229a";
                    MyCampos[1] = EReg9229aA.tipo_evento_9229a.ToString();
                    MyCampos[2] = EReg9229aA.descr_9229a;
                    MyCampos[3] = EReg9229aA.tipo_9229a;
                    MyCampos[4] = EReg9229aA.proveedor_9229a;
                    MyCampos[5] = EReg9229aA.cantidad_min_9229a.ToString();
                    MyCampos[6] = EReg9229aA.cantidad_max_9229a.ToString();
                    MyCampos[7] = EReg9229aA.valor_min_9229a.ToString();
                    MyCampos[8] = EReg9229aA.valor_max_9229a.ToString();
                    MyCampos[9] = EReg9229aA.label_9229a.ToString();
                    MyCampos[10] = EReg9229aA.formato_9229a.ToString();
                    MyCampos[11] = EReg9229aA.sorteo_9229a.ToString();
                    MyCampos[12] = EReg9229aA.fecha_9229a.ToString("yyyy/MM/dd HH:mm:ss");

                    // Carga la trama
                    MyLinea = "";
                    int MyIndice = 0;
                    // Separators: the first field of the whole output has none, the first field of
                    // each later record gets "$", and every other field gets "|", giving for
                    // example "9229a|A|...$9229a|B|...". MyFirstTime is set once outside the loop,
                    // so only the very first field is unprefixed.
                    for (; MyIndice < MyMaxCampos; MyIndice++)
                    {
                        MyDivisor = "|";
                        if (MyIndice == 0)
                        {
                            MyDivisor = "$";
                        }
                        if (MyFirstTime)
                        {
                            MyFirstTime = false;
                            MyDivisor = "";
                        }
                        MyLinea = MyLinea + MyDivisor + MyCampos[MyIndice];
                    }


                    MyOutS = MyOutS + MyLinea;

                }
                if (ii_Directo) MyOutS = "@00#TEV#" + MyOutS + "%";

                return MyOutS;
            }
            catch
            {
                if (ii_Directo) return "@01#TEV#Tiene Problema Al Leer Tipo De Eventos%";
                else
                    return "";
            }
        }

        /// <summary>
        /// Returns the provider from the first row of LProvDEst for the company and the uppercased,
        /// trimmed station, itself uppercased and trimmed. An empty station, no rows or any
        /// exception gives "".
        /// </summary>
        public string Lee_ProvDEst(string ii_Estacion)
        {

            ii_Estacion = ii_Estacion.ToString().ToUpper().Trim();

            if (ii_Estacion == "")
                return "";

            string MyStr = "";
            DataTable MyDataTable = new System.Data.DataTable(this.Lee_DTName("DT01"));


            try
            {

                using (OleDbConnection MySQLConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MySQLConnection.Open();
                    MyStr = " exec LProvDEst ?,?";

                    OleDbCommand MySQLCommand = MySQLConnection.CreateCommand();
                    MySQLCommand.CommandText = MyStr;
                    MySQLCommand.Parameters.AddWithValue("?", MyCompania ?? "");
                    MySQLCommand.Parameters.AddWithValue("?", ii_Estacion);
                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter();
                    MyDataAdapter.SelectCommand = MySQLCommand;
                    MyDataAdapter.Fill(MyDataTable);
                }
                long MyResultCount = MyDataTable.Rows.Count;
                if (MyResultCount <= 0)
                    return "";
                
                int MyPos = 0;
                // Any extra rows are ignored; only row 0 is read.
                string MyProv = MyDataTable.Rows[MyPos]["proveedor_9224b"].ToString().ToUpper().Trim();
                return MyProv;
            }
            catch (Exception ex)
            {
            }
            return "";
        }


    }
}
