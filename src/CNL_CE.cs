/*
 * Turns JSON requests from betting stations into delimited text frames for a back end, and turns
 * the back end's reply frames into JSON. Lee_Generas_JSON reads only the tipo field and then hands
 * the same JSON string to one builder per request kind. Each builder deserializes its own request
 * type, reads the server clock and station or ticket data through CNL_DB, rejects raw fields that
 * hold frame delimiters, and concatenates a frame shaped like
 * @cmd#tipo#id#user#password#yyMMdd.HHmmss#company#station#data%. The LL_Traduce_* methods undo
 * that framing on replies, splitting on '#' and then on '|' or '$'. Most failures come back as an
 * empty result plus a message in rr_Error rather than as exceptions, and the LL_Simula_JSON_*
 * methods produce sample requests in the accepted shape.
 */
using System;
using System.Collections.Generic;
namespace TELVADEX
{
    public class CNL_CE
    {
        private string aa_error = "Error En Trama";
        /// <summary>
        /// Characters that structure a frame: '@' opens it, '%' closes it, '#' separates sections,
        /// '|' separates fields and '$' separates play records. A client value containing any of
        /// them would shift every later field on the receiving side. For that reason, fields copied
        /// raw into a frame are checked against this set before the frame is built.
        /// </summary>
        private static readonly char[] aa_Delimitadores = new char[] { '@', '#', '|', '$', '%' };
        /// <summary>
        /// Returns true as soon as one field contains any delimiter. Null fields are skipped rather
        /// than rejected, and a call with no fields returns false.
        /// </summary>
        private static bool Tiene_Delimitador(params string[] ii_Campos)
        {
            foreach (string C in ii_Campos)
            {
                if (C != null && C.IndexOfAny(aa_Delimitadores) >= 0) return true;
            }
            return false;
        }
        /// <summary>
        /// Filled once per CNL_CE instance, when the object is constructed, through a new CNL_DB.
        /// Its Compania value fills the company section of every frame this class builds. That
        /// value is distinct from Lee_MyCompania, which some builders call separately for the
        /// identifier section.
        /// </summary>
        public E_VGlobales aa_EVGlobales = new CNL_DB().LLena_EVGlobales();
        /// <summary>
        /// Entry point for a raw JSON request. It returns the built frame; or "" with a message in
        /// rr_Error; or aa_error itself when the JSON can't be parsed or has no tipo, so a caller
        /// has to check both the return value and rr_Error. The lottery lists and no-draw dates are
        /// used only by the insert builder, and ii_Version_Act reaches a frame only in the
        /// serial-of-day data.
        /// </summary>
        public string Lee_Generas_JSON(string ii_json_CMD,// Chain Value of the json Data
                                       List<ty_ELoteria> ii_LELoteria, List<ty_ELotAct> ii_LELotAct, List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo,
                                       string ii_Version_Act,
                                       int ii_GBanca,
                                       ref string rr_Error)// String Value Received by the Json Data
        {
            string R="";
            rr_Error = "";
            E_Base aEBase = new E_Base();
            try
            {
                // The JSON is parsed here only to read tipo; each builder parses the same string
                // again into its own type. Deserializing the literal text "null" gives null, which
                // the check below turns into aa_error, just like a missing tipo.
                aEBase = Newtonsoft.Json.JsonConvert.DeserializeObject<E_Base>(ii_json_CMD);
            }
            catch (Exception)
            {
                return aa_error;
            }
            if (aEBase == null || aEBase.tipo == null) return aa_error;
            // The kind is matched after upper-casing and trimming, so " it" reaches the insert
            // builder, but the builders copy tipo into the frame exactly as received. An unknown
            // kind matches no case and ends with R "" and rr_Error "".
            switch (aEBase.tipo.ToUpper().Trim())
            {
                case "IT":// Insert Ticket
                    R = LL_Insertar_Ticket(ii_json_CMD, ii_LELoteria, ii_LELotAct, ii_LEFechaNoSorteo, ii_GBanca,  ref rr_Error);
                    // Only insert errors are translated here. An insert error such as
                    // "@34#IT#text%" becomes JSON with CodResp "34" and DError holding the text,
                    // while every other kind leaves rr_Error as the bare message.
                    if (rr_Error != "") rr_Error = LL_Traduce_IT(rr_Error);
                    break;
                case "CIT":// Check Ticket
                    R = LL_Chequea_Ticket(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "LGS":// Lee Ticket Gano si es Permitido Pagar
                    R = LL_Consulta_Ticket(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "AT":// Anula Ticket
                case "CAT":// Chequea Anula Ticket
                case "CATE":// Chequea Anula Ticket Rapido SIN Entregar Papel
                    // AT, CAT and CATE share one builder; inside it, the only difference is a
                    // trailing '|' added to the data for AT.
                    R = LL_Anulat_Ticket(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "PT":// Pago Ticket
                case "LPT":// Lee Pago Ticket
                    // PT and LPT share one builder and produce the same data layout; they differ
                    // only in the tipo copied into the frame.
                    R = LL_Pago_Ticket(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "CPT":// Chequea Pago Ticket
                    R = LL_Chequea_Pago_Ticket(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "LSD":// Serial Dia
                    R = LL_Lee_Serial_DDia(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "LNG":// Num GanadoresXFechaXGrupo
                    R = LL_NumGanadores(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
                case "LNGG":// Num GanadoresXFechaXLoteria
                    R = LL_NumGanadoresXGL(ii_json_CMD, ii_Version_Act, ii_GBanca, ref rr_Error);
                    break;
            }
            return R;
        }
        public string LL_Traduce_LSD(string ii_Respuesta)
        {
            E_QRespuesta_LSD aE_QRespuesta_LSD = new E_QRespuesta_LSD();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            // The ends are stripped only when both are present; "@00#LSD#123" keeps its '@', so
            // the code would read "@00" and not match "00".
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_LSD.CodResp = LStr_Verifica[0];
            aE_QRespuesta_LSD.DError = "";
            aE_QRespuesta_LSD.SerialDia = "";
            if (LStr_Verifica[0] == "00") aE_QRespuesta_LSD.SerialDia = LStr_Verifica[2];
            else aE_QRespuesta_LSD.DError = LStr_Verifica[2];
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_LSD);
            return R;
        }
        //*******************************************************************************
        //*******************************************************************************
        //*******************************************************************************
        public string LL_Insertar_Ticket(string ii_json_CMD,// Chain Value of the json Data
                                           List<ty_ELoteria> ii_LELoteria, List<ty_ELotAct> ii_LELotAct, List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo,
                                           int ii_GBanca,
                                           ref string rr_Error)// String Value Received by the Json Data
        {
            // Builds the insert-ticket frame. It checks the local serial against the station,
            // derives the draw number and play date from the lottery group, checks every raw field
            // for delimiters, and then assembles a long data section followed by one record per
            // play. Failures set rr_Error to a small frame such as "@33#IT#...%" and return "",
            // which Lee_Generas_JSON then turns into JSON with LL_Traduce_IT.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_IT aE_IT = new E_IT();
            aE_IT.jugadas = new List<E_jugada>();
            try
            {
                aE_IT = Newtonsoft.Json.JsonConvert.DeserializeObject<E_IT>(ii_json_CMD);
            }
            catch (Exception)
            {
                // Parse failures use code 99, the same code as the delimiter checks below, so a
                // caller can't tell those two cases apart by code.
                rr_Error = "@99#IT#" + aa_error + "%";
                return "";
            }
            //*******************************************
            int N_Sorteo = -1;
            DateTime FServidor = new DateTime(1900, 1, 1);
            // ELoteria supplies loteria_9007 for the play records, and supplies the group and
            // weekday data that calcula_Fecha_Juego works from.
            ty_ELoteria ELoteria = aCNL_DB.Pasa_DeLEGLoteria(aE_IT.grupolot, ii_LELoteria);
            bool ES = aCNL_DB.Grupo_Lot_Activo(aE_IT.grupolot, ref N_Sorteo, ref FServidor);
            // Grupo_Lot_Activo fills N_Sorteo for the group. When it reports the group active, the
            // number is raised by one, so a returned 5 is sent as 6; otherwise the returned number
            // is sent as it is.
            if (ES) N_Sorteo++;
            // The server clock is read once. The frame's date and time, the time passed with both
            // credentials, and the starting point of the play date all come from this one value,
            // so they agree with each other.
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            int AleaNum = aLib_BELRELOR.GeneraRandon(1, 999);
            //******************************************
            string Zona_Esp = "";
            string SN = "", Div = "";
            string EP_Desc = "", EP_Cli = "";
            // Fills five station outputs by position; Zona_Esp, SN and EP_Cli go into the data
            // section. The annul and pay builders call the same method with differently named
            // variables, so it is the order of the ref arguments that links, for example, Zona_Esp
            // here to estatusFisico there.
            ES = aCNL_DB.Lee_Est_PIT(aE_IT.estacion, ref Zona_Esp, ref SN, ref Div, ref EP_Desc, ref EP_Cli);
            //******************************************
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_IT.estacion, 4);
            // Upper-cases and trims the serial in place, so the checks below and the frame both
            // see the normalized value. A request without seriallocal throws here, before any
            // error code is set.
            aE_IT.seriallocal = aE_IT.seriallocal.ToString().ToUpper().Trim();
            // Only fewer than four characters is rejected; a serial of exactly four characters
            // passes and must then equal the station prefix.
            if (aE_IT.seriallocal.Length < 4)
            {
                rr_Error = "@33#IT#La Longitud del Serial Local, debe ser Mayor Que 4 Didito%";
                return "";
            }
            string Primer_4_serial = aE_IT.seriallocal.Substring(0, 4);
            // Example: with station "7301", a serial starting "7301" passes and one starting
            // "7302" fails with code 34. The prefix comes from Max_String on the station with 4,
            // and the compare is exact; the serial is upper-cased but the station is not.
            if (Primer_4_serial != Serial_Por_Estacion)
            {
                rr_Error = "@34#IT#En Serial Local, Los Primeros 4 Digitos Deben Ser Igual A la Estacion%";
                return "";
            }
            //*************************************************************
            string WFecha = FechaServer.ToString("yyMMdd");
            // yyMMdd and HHmmss are joined as yyMMdd.HHmmss in the frame, and WFecha is also
            // compared with the play date below.
            string WHora = FechaServer.ToString("HHmmss");
            //*************************************************************
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_IT.usuario, WHora);
            // Both the user name and the password go through Codifica_PWD_P with the same HHmmss
            // value that is also placed in the frame's time section.
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_IT.passwd, WHora);
            //*************************************************************
            DateTime WFecha_Juego = FechaServer;
            // The play date starts as the server date. calcula_Fecha_Juego may move it forward to
            // the group's next draw day that is not a listed no-draw date, and only the ref date
            // from this call is used.
            calcula_Fecha_Juego(ELoteria, ii_LEFechaNoSorteo, ii_LELotAct, FechaServer, ref WFecha_Juego);
            string W_hoy = "X";
            if (WFecha_Juego.ToString("yyMMdd").CompareTo(WFecha) > 0) W_hoy = "X";
            //*************************************************************
            if (Tiene_Delimitador(aE_IT.cmd, aE_IT.tipo, aE_IT.estacion, aE_IT.seriallocal, aE_IT.serialdia))
            {
                // This check runs after the serial checks, so a serial shorter than four
                // characters reports 33 even if it also holds a delimiter. It covers only fields
                // copied raw into the frame; usuario and passwd go through Codifica_PWD_P first.
                rr_Error = "@99#IT#" + aa_error + "%";
                return "";
            }
            // A null play list passes this check, but LL_trabaja_jugada loops over the list
            // without a null test, so a request must carry jugadas. Null entries, likewise, are
            // skipped here but not there.
            if (aE_IT.jugadas != null)
            {
                foreach (E_jugada aE_jugada in aE_IT.jugadas)
                {
                    if (aE_jugada != null && Tiene_Delimitador(aE_jugada.tj, aE_jugada.jugada))
                    {
                        rr_Error = "@99#IT#" + aa_error + "%";
                        return "";
                    }
                }
            }
            string trama_Jugada = "";
            // totalValor is the exact decimal sum of the play values, while trama_Jugada receives
            // the play records, each starting with '$'.
            decimal totalValor = LL_trabaja_jugada(aE_IT, ELoteria.loteria_9007, ref trama_Jugada);
            //*************************************************************
            string WData;
            // Example data for a total of 18, lottery L and draw 6:
            // "g|station|bank|serial|yyyyMMdd|X|zone|SN|EP_Cli|1|CG|18|18|0|||18|L|6|". The plays
            // then follow directly, as in "|6|$q|1|...". totalValor uses the current culture's
            // ToString, so a fractional total may print with a comma on some cultures.
            WData = "g|" +
                                         aE_IT.estacion + "|" +
                   ii_GBanca.ToString() + "|" +
                       aE_IT.seriallocal + "|" +
                                       WFecha_Juego.ToString("yyyyMMdd") + "|" +
                       W_hoy + "|" +
                                    Zona_Esp + "|" +
                                          SN + "|" +
                                           EP_Cli + "|" +
                                              "1|CG|" +
                                       totalValor.ToString() + "|" +// Monto_Jugado
                                       totalValor.ToString() + "|" +// Monto_Jugado
                                               "0|" +
                                                 "|" +
                                                 "|" +
                                   totalValor.ToString() + "|" +// Monto_Jugado
                           ELoteria.loteria_9007 + "|" +
                                  N_Sorteo.ToString() + "|";
            WData = WData + trama_Jugada;
            //*************************************************************
            //*************************************************************
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_IT.cmd + "#" + aE_IT.tipo + "#" + aE_IT.seriallocal + "|" +
                                                                       aE_IT.serialdia + "#" +
                                                                       WPasswd + "#" +
                                                                       WPWD + "#" +
                                                                       WFecha + "." +
                                                                       WHora + "#" +
                                                                       aa_EVGlobales.Compania + "#" +
                                                                       aE_IT.estacion + "#" +
                                                                       WData + "%";
            // Unlike the other kinds, the insert frame's identifier section is
            // seriallocal|serialdia, not a company.station.time identifier.
            return W_Trama;
        }
        /// <summary>
        /// Appends one record per play and returns the exact sum of the play values. Each record is
        /// '$' followed by tj|nl|lottery|numbers|amount, with the dash-separated numbers turned
        /// into '|' fields. A "q" play carries the amount twice and the others once, and each
        /// record ends in "1". With the plays from LL_Simula_JSON_IT and lottery L, the result is
        /// "$q|1|L|01|7|7|1$p|2|L|01|02|6|1$t|3|L|01|02|03|5|1" and the return value is 18.
        /// </summary>
        public decimal LL_trabaja_jugada(E_IT ii_EIT, string ii_loteria, ref string rr_trama_Jugada)
        {
            // ii_loteria must be non-null. It is trimmed so that any padding in the lottery value
            // does not enter the frame.
            ii_loteria = ii_loteria.ToString().Trim();
            rr_trama_Jugada = "";
            decimal R = 0;
            string Jugada_Campos;
            string WRelimitador = "$";
            foreach (E_jugada aE_jugada in ii_EIT.jugadas)
            {
                R = R + aE_jugada.valor;
                // jugada must be non-null. "01-02" becomes "01|02", so the field count of a record
                // grows with the count of numbers in the play.
                Jugada_Campos = aE_jugada.jugada.Replace('-', '|');
                // tj is compared case-sensitively, so a "Q" play takes the else branch and carries
                // the amount only once.
                if (aE_jugada.tj == "q")// Quiniela
                    rr_trama_Jugada = rr_trama_Jugada + WRelimitador +
                        aE_jugada.tj + "|" + aE_jugada.nl.ToString() + "|" + ii_loteria + "|" + Jugada_Campos + "|" +
                        aE_jugada.valor.ToString("#########0") + "|" + // Montojuagado
                        aE_jugada.valor.ToString("#########0") + "|" +// Monto premios
                                                              "1";
                else rr_trama_Jugada = rr_trama_Jugada + WRelimitador +
                    aE_jugada.tj + "|" + aE_jugada.nl.ToString() + "|" + ii_loteria + "|" + Jugada_Campos + "|" +
                    aE_jugada.valor.ToString("#########0") + "|" + // Montojuagado
                                                         "1";
            }
            return R;
        }
        /// <summary>
        /// Finds the play date. Starting at ii_Fecha_Work, it picks the group's draw day on or
        /// after the current weekday and shifts the date to it. While that date is a no-draw date
        /// for the group, it steps one day forward and searches again. The result is left in
        /// rr_Fecha_New; the returned string is "" on success, or a message after 365 passes.
        /// </summary>
        private string calcula_Fecha_Juego(ty_ELoteria ii_ELoteria,
                                           List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo, List<ty_ELotAct> ii_LELotAct,
                                           DateTime ii_Fecha_Work, ref DateTime rr_Fecha_New)
        {
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            string retorno = "";

            int NroDia = 0;
            int LoteriaDiaSemana;
            int N = 0;
            bool TieneErrorNoSorteo = false;
            bool DiaCambio = false;
            int NumVueltas = 0;
            bool dia_primero = true;

            // The date starts at the work date, so when the chosen draw day is today and today is
            // not a no-draw date, the date comes back unchanged.
            rr_Fecha_New = ii_Fecha_Work;
            //--------------------------
            NroDia = aLib_BELRELOR.Busca_DiaSemana(ii_Fecha_Work);

            LoteriaDiaSemana = ii_ELoteria.dia_semana_9007;
            while (true)
            {
                DiaCambio = false;
                TieneErrorNoSorteo = false;
                NumVueltas++;
                // The 365-pass cap ends the search when every candidate keeps landing on no-draw
                // dates; rr_Fecha_New then holds the last date reached.
                if (NumVueltas > 365) return "No Tiene Dias Diponibles Para Juego";
                //------
                ty_ELotAct ELotAct = Busca_AELotAct_Directo(ii_LELotAct, ii_ELoteria.grupo_9007, NroDia, dia_primero);
                // dia_primero is true only for the first lookup and is cleared right after it.
                dia_primero = false;

                LoteriaDiaSemana = ELotAct.DiaSemana;
                // When the chosen draw day differs from the current one, the offset from
                // DifDiaSemana is added to the date. NroDia is then read again from the new date
                // rather than set to the draw day, so the next pass works from the real weekday.
                if (LoteriaDiaSemana != NroDia)// Si el dia de la loteria es otro, se mueve la fecha
                {
                    N = aLib_BELRELOR.DifDiaSemana(LoteriaDiaSemana, NroDia);
                    rr_Fecha_New = rr_Fecha_New.AddDays(N);
                    NroDia = aLib_BELRELOR.Busca_DiaSemana(rr_Fecha_New);
                    LoteriaDiaSemana = NroDia;
                    DiaCambio = true;
                }
                //-----
                bool XFechaErrNoSorteo = Tiene_FechaNoSorteo(ii_LEFechaNoSorteo,
                                                    ii_ELoteria.grupo_9007, rr_Fecha_New);
                if (XFechaErrNoSorteo)
                {
                    TieneErrorNoSorteo = true;
                    // On a no-draw date, the weekday and the date both advance by one, with day 7
                    // wrapping to 1; weekdays therefore run from 1 to 7 here. When the search
                    // passes the group's last draw day of the week, Busca_AELotAct_Directo falls
                    // back to the first list entry.
                    if (NroDia < 7) NroDia++; else NroDia = 1;
                    rr_Fecha_New = rr_Fecha_New.AddDays(1);
                    continue;
                }
                break;
            }
            return retorno;
        }
        //-------------------------------------------------------------
        public List<ty_ELotAct> Pasa_AELotAct_Grupo(List<ty_ELotAct> ii_LELotAct, string ii_Grupo)
        {
            // Returns new copies of the entries whose Grupo equals ii_Grupo after it is
            // upper-cased and trimmed. Stored Grupo values are compared as they are, so they must
            // already be upper case and trimmed to match. An exception inside the loop is
            // swallowed and returns whatever was copied so far; a null list, for example, gives an
            // empty result. A null ii_Grupo throws before the try.
            ii_Grupo = ii_Grupo.ToString().ToUpper().Trim();
            List<ty_ELotAct> R = new List<ty_ELotAct>();
            ty_ELotAct ELotAct = new ty_ELotAct();
            try
            {
                foreach (ty_ELotAct aE in ii_LELotAct)
                {
                    if (aE.Grupo == ii_Grupo)
                    {
                        ELotAct = new ty_ELotAct();
                        ELotAct.Grupo = aE.Grupo;
                        ELotAct.DiaSemana = aE.DiaSemana;
                        ELotAct.Loteria = aE.Loteria;
                        ELotAct.descr_9007 = aE.descr_9007;
                        ELotAct.activa = aE.activa;
                        ELotAct.intervalo_9007b = aE.intervalo_9007b;
                        R.Add(ELotAct);
                    }
                }
            }
            catch (Exception)
            {
            }
            return R;
        }
        /// <summary>
        /// Returns a copy of the first entry, in list order, whose group matches and whose
        /// DiaSemana is at least ii_DiaSemana, so the list must be ordered by day for this to be
        /// the nearest draw day. If none qualifies, it copies the list's first entry whatever its
        /// group. For group entries on days 2, 4 and 6, a search from day 5 gives day 6, and a
        /// search from day 7 gives the first entry. An empty list returns a fresh, unfilled
        /// ty_ELotAct.
        /// </summary>
        public ty_ELotAct Busca_AELotAct_Directo(List<ty_ELotAct> ii_LELotAct, string ii_Grupo, int ii_DiaSemana, bool ii_dia_primero)
        {
            ty_ELotAct R = new ty_ELotAct();
            int n = ii_LELotAct.Count;
            if (n == 0) return R;
            // Only the argument is upper-cased and trimmed; stored Grupo values must already be in
            // that form to match.
            ii_Grupo = ii_Grupo.ToString().ToUpper().Trim();
            try
            {
                foreach (ty_ELotAct ELA in ii_LELotAct)
                {
                    if (ii_dia_primero)
                    {
                        if (ELA.Grupo == ii_Grupo && ELA.DiaSemana >= ii_DiaSemana)
                        {
                            R.Grupo = ELA.Grupo;
                            R.DiaSemana = ELA.DiaSemana;
                            R.Loteria = ELA.Loteria;
                            R.descr_9007 = ELA.descr_9007;
                            R.activa = ELA.activa;
                            R.intervalo_9007b = ELA.intervalo_9007b;
                            return R;
                        }
                    }
                    else
                    {
                        if (ELA.Grupo == ii_Grupo && ELA.DiaSemana >= ii_DiaSemana)
                        {
                            R.Grupo = ELA.Grupo;
                            R.DiaSemana = ELA.DiaSemana;
                            R.Loteria = ELA.Loteria;
                            R.descr_9007 = ELA.descr_9007;
                            R.activa = ELA.activa;
                            R.intervalo_9007b = ELA.intervalo_9007b;
                            return R;
                        }
                    }
                }
                R.Grupo = ii_LELotAct[0].Grupo;
                R.DiaSemana = ii_LELotAct[0].DiaSemana;
                R.Loteria = ii_LELotAct[0].Loteria;
                R.descr_9007 = ii_LELotAct[0].descr_9007;
                R.activa = ii_LELotAct[0].activa;
                R.intervalo_9007b = ii_LELotAct[0].intervalo_9007b;
            }
            catch (Exception)
            {
                // An exception returns R with whatever fields were copied before it.
                return R;
            }
            return R;
        }
        //-----------------------------------------------------------------------
        public bool Tiene_FechaNoSorteo(List<ty_EFechaNoSorteo> ii_LEFechaNoSorteo,
                                        string ii_Grupo, DateTime ii_Fecha)
        {
            // True when an entry's grupo_9007f equals the upper-cased group and its fecha_9007f
            // equals ii_Fecha at midnight, so stored dates must have no time part to match. The
            // group is upper-cased but, unlike in the lookups above, not trimmed. A null list
            // means there are no blocked dates, and exceptions inside the loop give false.
            ii_Grupo = ii_Grupo.ToString().ToUpper();
            DateTime FechaTmp = new DateTime(ii_Fecha.Year, ii_Fecha.Month, ii_Fecha.Day);
            if (ii_LEFechaNoSorteo == null) return false;
            try
            {
                foreach (ty_EFechaNoSorteo aE in ii_LEFechaNoSorteo)
                {
                    if (aE.grupo_9007f == ii_Grupo)
                    {
                        if (aE.fecha_9007f == FechaTmp) return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        //*******************************************************************************
        //*******************************************************************************
        //*******************************************************************************
        public string LL_Lee_Serial_DDia(string ii_json_CMD,// Chain Value of the json Data
                                         string ii_Version_Act,
                                         int ii_GBanca,
                                         ref string rr_Error)// String Value Received by the Json Data
        {
            // Builds the serial-of-day request. Its identifier section is
            // company.station.yyMMddHHmmss with no serialdia, and its data section is
            // station|version|bank; no ticket is read. Only cmd, tipo and estacion are checked for
            // delimiters, as they are the only request fields copied raw; a null estacion still
            // throws when the data is built.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_LSD aE_LSD = new E_LSD();
            try
            {
                aE_LSD = Newtonsoft.Json.JsonConvert.DeserializeObject<E_LSD>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //*********************************************
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            int AleaNum = aLib_BELRELOR.GeneraRandon(1, 999);
            //*******************************************
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_LSD.estacion, 4);
            //*************************************************************
            string W_Serial = Serial_Por_Estacion + FechaServer.ToString("yyMMddHHmmssfff") + AleaNum.ToString("000");
            //*************************************************************
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            // Example identifier for station "7301": the Lee_MyCompania value, then ".7301.", then
            // yyMMddHHmmss. The company in this identifier comes from Lee_MyCompania, while the
            // frame's company section uses aa_EVGlobales.Compania.
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            //*************************************************************
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_LSD.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_LSD.passwd, WHora);
            //*************************************************************
            DateTime WFecha_Juego = FechaServer;
            string W_hoy = "X";
            if (WFecha_Juego.ToString("yyMMdd").CompareTo(WFecha) > 0) W_hoy = "X";

            if (Tiene_Delimitador(aE_LSD.cmd, aE_LSD.tipo, aE_LSD.estacion))
            {
                rr_Error = aa_error;
                return "";
            }
            // ii_Version_Act must be non-null. This is the only builder that places the version in
            // a frame.
            string WData = aE_LSD.estacion.ToString() + "|" +
                                ii_Version_Act.ToString() + "|" +
                                ii_GBanca.ToString();
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_LSD.cmd + "#" + aE_LSD.tipo + "#" + WCId + "#" + WPasswd + "#" +
                                                                       WPWD + "#" +
                                                                       WFecha + "." +
                                                                       WHora + "#" +
                                                                       aa_EVGlobales.Compania + "#" +
                                                                       aE_LSD.estacion + "#" +
                                                                       WData + "%";
            return W_Trama;
        }
        /// <summary>
        /// Builds the check-ticket request. Its identifier section is the company.station.time
        /// identifier followed by |serialdia. Its data is
        /// seriallocal|bank|Codigica_String(seriallocal), so the ticket serial travels both plain
        /// and passed through Codigica_String. seriallocal is part of the delimiter check because
        /// it goes into the frame raw.
        /// </summary>
        public string LL_Chequea_Ticket(string ii_json_CMD,// Chain Value of the json Data
                                         string ii_Version_Act,
                                         int ii_GBanca,
                                         ref string rr_Error)// String Value Received by the Json Data
        {
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_CIT aE_CIT = new E_CIT();
            try
            {
                aE_CIT = Newtonsoft.Json.JsonConvert.DeserializeObject<E_CIT>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //*********************************************
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            //*******************************************
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_CIT.estacion, 4);
            //*************************************************************
            //*************************************************************
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            //*************************************************************
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_CIT.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_CIT.passwd, WHora);
            //*************************************************************
            DateTime WFecha_Juego = FechaServer;
            //*************************************************************
            if (Tiene_Delimitador(aE_CIT.cmd, aE_CIT.tipo, aE_CIT.estacion, aE_CIT.serialdia, aE_CIT.seriallocal))
            {
                rr_Error = aa_error;
                return "";
            }
            string WTicket_Codi = aLib_BELRELOR.Codigica_String(aE_CIT.seriallocal);
            string WData;
            // seriallocal is trimmed here but was passed to Codigica_String untrimmed, so padding
            // in the request affects only the third field.
            WData = aE_CIT.seriallocal.Trim() + "|" + ii_GBanca.ToString() + "|" + WTicket_Codi.ToString();
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_CIT.cmd + "#" + aE_CIT.tipo + "#" + WCId + "|" + aE_CIT.serialdia + "#" +
                                                                       WPasswd + "#" +
                                                                       WPWD + "#" +
                                                                       WFecha + "." +
                                                                       WHora + "#" +
                                                                       aa_EVGlobales.Compania + "#" +
                                                                       aE_CIT.estacion + "#" +
                                                                       WData + "%";
            return W_Trama;
        }
        /// <summary>
        /// Builds the ticket query for LGS. It has the same identifier and checks as the
        /// check-ticket builder, but its data is only seriallocal|bank. LL_Traduce_LGS reads
        /// replies whose payload holds seven '|' fields.
        /// </summary>
        public string LL_Consulta_Ticket(string ii_json_CMD,// Chain Value of the json Data
                                         string ii_Version_Act,
                                         int ii_GBanca,
                                         ref string rr_Error)// String Value Received by the Json Data
        {
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_CIT aE_CIT = new E_CIT();
            try
            {
                aE_CIT = Newtonsoft.Json.JsonConvert.DeserializeObject<E_CIT>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //*********************************************
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            //*******************************************
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_CIT.estacion, 4);
            //*************************************************************
            //*************************************************************
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            //*************************************************************
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_CIT.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_CIT.passwd, WHora);
            //*************************************************************
            //*************************************************************
            if (Tiene_Delimitador(aE_CIT.cmd, aE_CIT.tipo, aE_CIT.estacion, aE_CIT.serialdia, aE_CIT.seriallocal))
            {
                rr_Error = aa_error;
                return "";
            }
            string WTicket_Codi = aLib_BELRELOR.Codigica_String(aE_CIT.seriallocal);
            // The trimmed seriallocal must be non-null; the delimiter check above skips a null
            // value, so a null serial throws here instead.
            string WData = aE_CIT.seriallocal.Trim() + "|" + ii_GBanca.ToString();
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_CIT.cmd + "#" + aE_CIT.tipo + "#" + WCId + "|" + aE_CIT.serialdia + "#" +
                                                                      WPasswd + "#" +
                                                                      WPWD + "#" +
                                                                      WFecha + "." +
                                                                      WHora + "#" +
                                                                      aa_EVGlobales.Compania + "#" +
                                                                      aE_CIT.estacion + "#" +
                                                                      WData + "%";
            return W_Trama;
        }
        //******************************************************************
        //******************************************************************
        public string LL_Anulat_Ticket(string ii_json_CMD,// Chain Value of the json Data
                                         string ii_Version_Act,
                                         int ii_GBanca,
                                         ref string rr_Error)// String Value Received by the Json Data
        {
            // Builds annul requests for AT, CAT and CATE. It first looks the ticket up by
            // seriallocal, which supplies the ticket's sequence, document and sale time among
            // other values. It then derives a code from them with Busca_Codigo_Serial_Ticket and
            // reads station data with Lee_Est_PIT. The ticket serial itself never enters the
            // frame, which is why it is not in the delimiter check. In its place, the data carries
            // a new serial built from the station and the current time.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_AT aE_AT = new E_AT();
            try
            {
                aE_AT = Newtonsoft.Json.JsonConvert.DeserializeObject<E_AT>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //************************************************************************
            string estacionTicket = "";
            string secuenciaTicket = "";
            string documentoTicket = "";
            decimal valorGano = 0;
            decimal impuestoTicket = 0;
            string statuTicket = "";
            DateTime fechaAct = new DateTime(1900, 1, 1);
            DateTime fechaJuego = new DateTime(1900, 1, 1);
            string loteriaTicket = "";
            int nSorteo = 0;
            decimal valorL08 = 1;
            string regTicket = "";
            // The ref values start with defaults such as 1900-01-01 and 1; these defaults are what
            // the later steps see for any output the lookup leaves unset.
            string validado = aCNL_DB.Lee_ticket_XSerial_Dir(aE_AT.seriallocal, ref estacionTicket, ref secuenciaTicket
                                                           , ref documentoTicket, ref valorGano, ref impuestoTicket, ref statuTicket, ref fechaAct
                                                           , ref fechaJuego, ref loteriaTicket, ref nSorteo, ref valorL08, ref regTicket);
            // The date passed on as "Fecha_venta" is taken from fechaAct, not from
            // fechaJuego. The code generated from it depends on that choice.
            string Fecha_venta = fechaAct.ToString("yyyy/MM/dd HH:mm:ss");
            // The sale time is passed with the bank, the requesting station, the sequence and the
            // document, plus 12. In a .NET custom format, '/' is the culture's date separator, so
            // the text handed to Busca_Codigo_Serial_Ticket depends on the current culture.
            string WCodigoSerial = aLib_BELRELOR.Busca_Codigo_Serial_Ticket(ii_GBanca, aE_AT.estacion, secuenciaTicket, documentoTicket, Fecha_venta, 12);
            //------------
            string estatusFisico = "", impresora = "", puerto = "", cajero = "", documento = "";
            // Here the first two station outputs, estatusFisico and impresora, go into the data;
            // they occupy the same positions as Zona_Esp and SN in the insert builder.
            bool pitOK = aCNL_DB.Lee_Est_PIT(aE_AT.estacion, ref estatusFisico, ref impresora, ref puerto, ref cajero, ref documento);
            //---------------
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_AT.estacion, 4);
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_AT.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_AT.passwd, WHora);
            //*************************************************************
            DateTime FechaTicket = FechaServer;
            if (Tiene_Delimitador(aE_AT.cmd, aE_AT.tipo, aE_AT.estacion, aE_AT.serialdia))
            {
                rr_Error = aa_error;
                return "";
            }
            // The new serial is the full station followed by yyMMdd and HHmmss; for station "7301"
            // that is four characters plus twelve digits. It identifies this request, not the
            // ticket, and has no milliseconds or random suffix, unlike LL_Simula_JSON_IT's
            // serials.
            string WTSeriallocal = aE_AT.estacion + WFecha + WHora;
            // The data layout is newSerial|bank|estatusFisico|impresora|documentoTicket|code|99,
            // with the document and the code taken from the ticket lookup.
            string WData = WTSeriallocal + "|" + ii_GBanca.ToString() + "|" + estatusFisico + "|" +
                                                                                      impresora + "|" +
                                                                                      documentoTicket + "|" +
                                                                                      WCodigoSerial + "|" +
                                                                                      "99";
            // This compare is exact and case-sensitive. AT gets an extra empty trailing field and
            // CAT and CATE do not, while a tipo of "at" is dispatched as AT but gets no trailing
            // '|' here.
            if (aE_AT.tipo == "AT") WData = WData+"|";
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_AT.cmd + "#" + aE_AT.tipo + "#" + WCId + "|" + aE_AT.serialdia + "#" +
                                                                        WPasswd + "#" +
                                                                        WPWD + "#" +
                                                                        WFecha + "." +
                                                                        WHora + "#" +
                                                                        aa_EVGlobales.Compania + "#" +
                                                                        aE_AT.estacion + "#" +
                                                                        WData + "%";
            return W_Trama;
        }
        public string LL_Traduce_AT(string ii_Respuesta)
        {
            E_QRespuesta_AT aE_QRespuesta_AT = new E_QRespuesta_AT();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_AT.CodResp = LStr_Verifica[0];
            aE_QRespuesta_AT.DError = "";
            aE_QRespuesta_AT.valor = "0";
            if (LStr_Verifica[0] == "00") aE_QRespuesta_AT.valor = LStr_Verifica[2];
            else aE_QRespuesta_AT.DError = LStr_Verifica[2];
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_AT);
            return R;
        }
        //******************************************************************
        public string LL_Pago_Ticket(string ii_json_CMD,// Chain Value of the json Data
                                 string ii_Version_Act,
                                 int ii_GBanca,
                                 ref string rr_Error)// String Value Received by the Json Data
        {
            // Builds pay requests for PT and LPT. The ticket lookup and the derived code work as
            // in the annul builder, but the data also carries estacionTicket, the station read
            // with the ticket, next to the bank. It also uses the third and fourth station
            // outputs, puerto and cajero, instead of impresora.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_PT aE_PT = new E_PT();
            try
            {
                aE_PT = Newtonsoft.Json.JsonConvert.DeserializeObject<E_PT>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //************************************************************************
            string estacionTicket = "";
            string secuenciaTicket = "";
            string documentoTicket = "";
            decimal valorGano = 0;
            decimal impuestoTicket = 0;
            string statuTicket = "";
            DateTime fechaAct = new DateTime(1900, 1, 1);
            DateTime fechaJuego = new DateTime(1900, 1, 1);
            string loteriaTicket = "";
            int nSorteo = 0;
            decimal valorL08 = 1;
            string regTicket = "";
            string validado = aCNL_DB.Lee_ticket_XSerial_Dir(aE_PT.seriallocal, ref estacionTicket, ref secuenciaTicket
                                                           , ref documentoTicket, ref valorGano, ref impuestoTicket, ref statuTicket, ref fechaAct
                                                           , ref fechaJuego, ref loteriaTicket, ref nSorteo, ref valorL08, ref regTicket);
            string Fecha_venta = fechaAct.ToString("yyyy/MM/dd HH:mm:ss");
            // The code is derived with the requesting station from the request, not with
            // estacionTicket from the lookup.
            string WCodigoSerial = aLib_BELRELOR.Busca_Codigo_Serial_Ticket(ii_GBanca, aE_PT.estacion, secuenciaTicket, documentoTicket, Fecha_venta, 12);
            //------------
            string estatusFisico = "", impresora = "", puerto = "", cajero = "", documento = "";
            bool pitOK = aCNL_DB.Lee_Est_PIT(aE_PT.estacion, ref estatusFisico, ref impresora, ref puerto, ref cajero, ref documento);
            //---------------
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_PT.estacion, 4);
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_PT.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_PT.passwd, WHora);
            //*************************************************************
            DateTime FechaTicket = FechaServer;
            if (Tiene_Delimitador(aE_PT.cmd, aE_PT.tipo, aE_PT.estacion, aE_PT.serialdia))
            {
                rr_Error = aa_error;
                return "";
            }
            // As in the annul builder, this serial is the full station plus yyMMddHHmmss and names
            // the request, not the ticket.
            string WTSeriallocal = aE_PT.estacion  + WFecha + WHora ;
            // The data layout is
            // newSerial|estacionTicket|bank|estatusFisico|puerto|cajero|documentoTicket|code
            // followed by "||", so it ends with one empty field and an empty trailing position.
            string WData = WTSeriallocal + "|" + estacionTicket + "|" + ii_GBanca.ToString() + "|" + estatusFisico + "|" +
                                                                                      puerto + "|" +
                                                                                      cajero + "|" +
                                                                                      documentoTicket + "|" +
                                                                                      WCodigoSerial + "|"+"|";
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_PT.cmd + "#" + aE_PT.tipo + "#" + WCId + "|" + aE_PT.serialdia + "#" +
                                                                        WPasswd + "#" +
                                                                        WPWD + "#" +
                                                                        WFecha + "." +
                                                                        WHora + "#" +
                                                                        aa_EVGlobales.Compania + "#" +
                                                                        aE_PT.estacion + "#" +
                                                                        WData + "%";
            return W_Trama;
        }
        /// <summary>
        /// Builds the check-payment request. It does not read the station data. The body is new
        /// serial|estacionTicket|bank|special serial|document, and it sends the stored special serial
        /// directly instead of the generated code.
        /// </summary>
        public string LL_Chequea_Pago_Ticket(string ii_json_CMD,// Chain Value of the json Data
                         string ii_Version_Act,
                         int ii_GBanca,
                         ref string rr_Error)// String Value Received by the Json Data
        {
            // The ticket lookup has to come first, because estacionTicket, secuenciaTicket and
            // documentoTicket all come from it. The data placed in the frame is
            // newSerial|estacionTicket|bank|secuenciaTicket|documentoTicket, with the fourth field
            // being the sequence as read by Lee_ticket_XSerial_Dir.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_PT aE_PT = new E_PT();
            try
            {
                aE_PT = Newtonsoft.Json.JsonConvert.DeserializeObject<E_PT>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //************************************************************************
            string estacionTicket = "";
            string secuenciaTicket = "";
            string documentoTicket = "";
            decimal valorGano = 0;
            decimal impuestoTicket = 0;
            string statuTicket = "";
            DateTime fechaAct = new DateTime(1900, 1, 1);
            DateTime fechaJuego = new DateTime(1900, 1, 1);
            string loteriaTicket = "";
            int nSorteo = 0;
            decimal valorL08 = 1;
            string regTicket = "";
            string validado = aCNL_DB.Lee_ticket_XSerial_Dir(aE_PT.seriallocal, ref estacionTicket, ref secuenciaTicket
                                                           , ref documentoTicket, ref valorGano, ref impuestoTicket, ref statuTicket, ref fechaAct
                                                           , ref fechaJuego, ref loteriaTicket, ref nSorteo, ref valorL08, ref regTicket);
            string Fecha_venta = fechaAct.ToString("yyyy/MM/dd HH:mm:ss");
            string WCodigoSerial = aLib_BELRELOR.Busca_Codigo_Serial_Ticket(ii_GBanca, aE_PT.estacion, secuenciaTicket, documentoTicket, Fecha_venta, 12);
            //---------------
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_PT.estacion, 4);
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_PT.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_PT.passwd, WHora);
            //*************************************************************
            if (Tiene_Delimitador(aE_PT.cmd, aE_PT.tipo, aE_PT.estacion, aE_PT.serialdia))
            {
                rr_Error = aa_error;
                return "";
            }
            string WTSeriallocal = aE_PT.estacion  + WFecha + WHora ;
            string WData = WTSeriallocal + "|" + estacionTicket + "|" + ii_GBanca.ToString() + "|" + secuenciaTicket + "|" + documentoTicket;
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_PT.cmd + "#" + aE_PT.tipo + "#" + WCId + "|" + aE_PT.serialdia + "#" +
                                                                        WPasswd + "#" +
                                                                        WPWD + "#" +
                                                                        WFecha + "." +
                                                                        WHora + "#" +
                                                                        aa_EVGlobales.Compania + "#" +
                                                                        aE_PT.estacion + "#" +
                                                                        WData + "%";
            return W_Trama;
        }
        //------------
        public string LL_NumGanadores(string ii_json_CMD,// Chain Value of the json Data
                                         string ii_Version_Act,
                                         int ii_GBanca,
                                         ref string rr_Error)// String Value Received by the Json Data
        {
            // Builds the request for winning numbers by date. The data section is fecha exactly as
            // sent, not parsed or reformatted, and checked only for delimiters.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_NG aE_NG = new E_NG();
            try
            {
                aE_NG = Newtonsoft.Json.JsonConvert.DeserializeObject<E_NG>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //*********************************************
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            //*******************************************
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_NG.estacion, 4);
            //*************************************************************
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            //*************************************************************
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_NG.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_NG.passwd, WHora);
            //*************************************************************
            //*************************************************************
            if (Tiene_Delimitador(aE_NG.cmd, aE_NG.tipo, aE_NG.estacion, aE_NG.serialdia, aE_NG.fecha))
            {
                rr_Error = aa_error;
                return "";
            }
            string WData = aE_NG.fecha;
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_NG.cmd + "#" + aE_NG.tipo + "#" + WCId + "|" + aE_NG.serialdia + "#" +
                                                                      WPasswd + "#" +
                                                                      WPWD + "#" +
                                                                      WFecha + "." +
                                                                      WHora + "#" +
                                                                      aa_EVGlobales.Compania + "#" +
                                                                      aE_NG.estacion + "#" +
                                                                      WData + "%";
            return W_Trama;
        }
        //***********************************
        public string LL_NumGanadoresXGL(string ii_json_CMD,// Chain Value of the json Data
                                string ii_Version_Act,
                                int ii_GBanca,
                                ref string rr_Error)// String Value Received by the Json Data
        {
            // Builds the request for winning numbers by group and date. The data section is
            // grupolot|fecha, with both values checked for delimiters and copied unchanged.
            CNL_DB aCNL_DB = new CNL_DB();
            Lib_BELRELOR aLib_BELRELOR = new Lib_BELRELOR();
            rr_Error = "";
            E_NGG aE_NGG = new E_NGG();
            try
            {
                aE_NGG = Newtonsoft.Json.JsonConvert.DeserializeObject<E_NGG>(ii_json_CMD);
            }
            catch (Exception)
            {
                rr_Error = aa_error;
                return "";
            }
            //*********************************************
            DateTime FechaServer = aCNL_DB.Lee_Fecha_Servidor();
            //*******************************************
            string Serial_Por_Estacion = aLib_BELRELOR.Max_String(aE_NGG.estacion, 4);
            //*************************************************************
            string WFecha = FechaServer.ToString("yyMMdd");
            string WHora = FechaServer.ToString("HHmmss");
            string WCId = aCNL_DB.Lee_MyCompania() + "." + Serial_Por_Estacion + "." + WFecha + WHora;
            //*************************************************************
            string WPasswd = aLib_BELRELOR.Codifica_PWD_P(aE_NGG.usuario, WHora);
            string WPWD = aLib_BELRELOR.Codifica_PWD_P(aE_NGG.passwd, WHora);
            //*************************************************************
            //*************************************************************
            if (Tiene_Delimitador(aE_NGG.cmd, aE_NGG.tipo, aE_NGG.estacion, aE_NGG.serialdia, aE_NGG.grupolot, aE_NGG.fecha))
            {
                rr_Error = aa_error;
                return "";
            }
            string WData = aE_NGG.grupolot+"|"+aE_NGG.fecha;
            //*************************************************************
            //Creaccion de la trama
            string W_Trama = "@" + aE_NGG.cmd + "#" + aE_NGG.tipo + "#" + WCId + "|" + aE_NGG.serialdia + "#" +
                                                                      WPasswd + "#" +
                                                                      WPWD + "#" +
                                                                      WFecha + "." +
                                                                      WHora + "#" +
                                                                      aa_EVGlobales.Compania + "#" +
                                                                      aE_NGG.estacion + "#" +
                                                                      WData + "%";
            return W_Trama;
        }
        //***************************************************************
        //***************************************************************
        public string LL_Traduce_E2(string ii_Respuesta)
        {
            // Converts a generic reply. After the same framing checks, the code goes to CodResp
            // and the payload goes to DError whatever the code, so even a "00" reply carries its
            // payload in DError.
            E_QRespuesta_E2 aE_QRespuesta_E2 = new E_QRespuesta_E2();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_E2.CodResp = LStr_Verifica[0];
            aE_QRespuesta_E2.DError = LStr_Verifica[2];
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_E2);
            return R;
        }
        public string LL_Traduce_IT(string ii_Respuesta)
        {
            E_QRespuesta_IT aE_QRespuesta_IT = new E_QRespuesta_IT();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_IT.CodResp = LStr_Verifica[0];
            aE_QRespuesta_IT.DError = "";
            aE_QRespuesta_IT.SerialEsp = "";
            aE_QRespuesta_IT.Documento = "";
            aE_QRespuesta_IT.FechaAct = "";
            aE_QRespuesta_IT.FechaJuego = "";
            aE_QRespuesta_IT.NSorteo = "";
            aE_QRespuesta_IT.Descuento = "0";
            if (LStr_Verifica[0] != "00")
            {
                aE_QRespuesta_IT.DError = LStr_Verifica[2];
            }
            else
            {
                string[] LStr_Verifica_2 = LStr_Verifica[2].Split('|');
                if (LStr_Verifica_2.Length != 6) return ii_Respuesta;
                aE_QRespuesta_IT.SerialEsp = LStr_Verifica_2[0];
                aE_QRespuesta_IT.Documento = LStr_Verifica_2[1];
                aE_QRespuesta_IT.FechaAct = LStr_Verifica_2[2];
                aE_QRespuesta_IT.FechaJuego = LStr_Verifica_2[3];
                aE_QRespuesta_IT.NSorteo = LStr_Verifica_2[4];
                aE_QRespuesta_IT.Descuento = LStr_Verifica_2[5];
            }
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_IT);
            return R;
        }
        /// <summary>
        /// Converts a ticket-query reply. The code goes to CodResp but does not choose the branch;
        /// instead, a payload of exactly seven '|' fields fills the ticket fields with the seventh
        /// as DError. Any other payload is stored whole in DError, leaving the defaults of "0" for
        /// Documento, ValorGano and FechaTicket.
        /// </summary>
        public string LL_Traduce_LGS(string ii_Respuesta)
        {
            E_QRespuesta_LGS aE_QRespuesta_LGS = new E_QRespuesta_LGS();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_LGS.CodResp = LStr_Verifica[0];
            aE_QRespuesta_LGS.DError = "";
            aE_QRespuesta_LGS.Estacion = "";
            aE_QRespuesta_LGS.Documento = "0";
            aE_QRespuesta_LGS.ValorGano = "0";
            aE_QRespuesta_LGS.Impuesto = "";
            aE_QRespuesta_LGS.Statu = "";
            aE_QRespuesta_LGS.FechaTicket = "0";
            string[] LStr_Verifica_2 = LStr_Verifica[2].Split('|');

            if (LStr_Verifica_2.Length != 7)
            {
                aE_QRespuesta_LGS.DError = LStr_Verifica[2];
            }
            else
            {
                aE_QRespuesta_LGS.Estacion = LStr_Verifica_2[0];
                aE_QRespuesta_LGS.Documento = LStr_Verifica_2[1];
                aE_QRespuesta_LGS.ValorGano = LStr_Verifica_2[2];
                aE_QRespuesta_LGS.Impuesto = LStr_Verifica_2[3];
                aE_QRespuesta_LGS.Statu = LStr_Verifica_2[4];
                aE_QRespuesta_LGS.FechaTicket = LStr_Verifica_2[5];
                aE_QRespuesta_LGS.DError = LStr_Verifica_2[6];
            }
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_LGS);
            return R;
        }
        /// <summary>
        /// Converts a winning-numbers reply. With "00", the payload is split on '$' into records
        /// and each record on '|'; only records with exactly five fields become entries. A leading
        /// '$', which gives an empty first piece, or a malformed record is therefore skipped
        /// without error. With any other code, the payload goes to DError and LNumGan stays an
        /// empty list, not null.
        /// </summary>
        public string LL_Traduce_LNG(string ii_Respuesta)
        {
            E_QRespuesta_LNG aE_QRespuesta_LNG = new E_QRespuesta_LNG();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_LNG.CodResp = LStr_Verifica[0];
            aE_QRespuesta_LNG.DError = "";
            aE_QRespuesta_LNG.LNumGan = new List<E_NumGan>();
            if (LStr_Verifica[0] != "00")
            {
                aE_QRespuesta_LNG.DError = LStr_Verifica[2];
            }
            else
            {
                E_NumGan aE_NumGan = new E_NumGan();
                string[] LStr_Verifica_3 = LStr_Verifica[2].Split('$');
                for (int N = 0; N < LStr_Verifica_3.Length; N++)
                {
                    string[] LStr_Verifica_4 = LStr_Verifica_3[N].Split('|');
                    // Example: "$1|A|B|6|N$2|C" gives one entry, with orden "1", loteria "A",
                    // descr "B", sorteo "6" and NumGan_G "N"; the empty first piece and the
                    // two-field record are skipped.
                    if (LStr_Verifica_4.Length != 5) continue;
                    //----------------------------------------------
                    aE_NumGan = new E_NumGan();
                    aE_NumGan.orden = LStr_Verifica_4[0];
                    aE_NumGan.loteria = LStr_Verifica_4[1];
                    aE_NumGan.descr = LStr_Verifica_4[2];
                    aE_NumGan.sorteo = LStr_Verifica_4[3];
                    aE_NumGan.NumGan_G = LStr_Verifica_4[4];
                    aE_QRespuesta_LNG.LNumGan.Add(aE_NumGan);
                    //-------------------------------
                }
            }
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_LNG);
            return R;
        }
        /// <summary>
        /// Converts a pay reply. With "00", the payload needs at least three '|' fields, which
        /// become ValorReal, serialPago and GrupoLot; extra fields are ignored and fewer fields
        /// return the raw reply. With another code, the payload goes to DError and ValorReal stays
        /// "0".
        /// </summary>
        public string LL_Traduce_PT(string ii_Respuesta)
        {
            E_QRespuesta_PT aE_QRespuesta_PT = new E_QRespuesta_PT();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_PT.CodResp = LStr_Verifica[0];
            aE_QRespuesta_PT.DError = "";
            aE_QRespuesta_PT.ValorReal = "0";
            aE_QRespuesta_PT.serialPago = "";
            aE_QRespuesta_PT.GrupoLot = "";
            if (LStr_Verifica[0] != "00")
            {
                aE_QRespuesta_PT.DError = LStr_Verifica[2];
            }
            else
            {
                string[] LStr_Verifica_2 = LStr_Verifica[2].Split('|');
                if (LStr_Verifica_2.Length < 3) return ii_Respuesta;
                aE_QRespuesta_PT.ValorReal = LStr_Verifica_2[0];
                aE_QRespuesta_PT.serialPago = LStr_Verifica_2[1];
                aE_QRespuesta_PT.GrupoLot = LStr_Verifica_2[2];
            }
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_PT);
            return R;
        }
        /// <summary>
        /// Converts a pay-lookup reply in the same way as LL_Traduce_PT, except that the first two
        /// fields become ValorGano and Impuesto, both defaulting to "0".
        /// </summary>
        public string LL_Traduce_LPT(string ii_Respuesta)
        {
            E_QRespuesta_LPT aE_QRespuesta_LPT = new E_QRespuesta_LPT();
            string WTrama = ii_Respuesta.Trim();
            if (WTrama.Length < 3) return ii_Respuesta;
            if (WTrama[0] == '@' && WTrama[WTrama.Length - 1] == '%') WTrama = WTrama.Substring(1, WTrama.Length - 2);
            string[] LStr_Verifica = WTrama.Split('#');
            if (LStr_Verifica.Length != 3) return ii_Respuesta;
            aE_QRespuesta_LPT.CodResp = LStr_Verifica[0];
            aE_QRespuesta_LPT.DError = "";
            aE_QRespuesta_LPT.ValorGano = "0";
            aE_QRespuesta_LPT.Impuesto = "0";
            aE_QRespuesta_LPT.GrupoLot = "";
            if (LStr_Verifica[0] != "00")
            {
                aE_QRespuesta_LPT.DError = LStr_Verifica[2];
            }
            else
            {
                string[] LStr_Verifica_2 = LStr_Verifica[2].Split('|');
                if (LStr_Verifica_2.Length < 3) return ii_Respuesta;
                aE_QRespuesta_LPT.ValorGano = LStr_Verifica_2[0];
                aE_QRespuesta_LPT.Impuesto = LStr_Verifica_2[1];
                aE_QRespuesta_LPT.GrupoLot = LStr_Verifica_2[2];
            }
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_QRespuesta_LPT);
            return R;
        }
        //***************************************************************
        //***************************************************************
        public string LL_Simula_JSON_IT()
        {
            // Builds a sample insert request as JSON in the shape LL_Insertar_Ticket reads. The
            // three plays use '-' between numbers, as LL_trabaja_jugada expects. The request valor
            // of 18 equals 7 + 6 + 5, although the insert builder uses its own sum of the plays,
            // not this field.
            string W = "";
            DateTime FechaServer = new CNL_DB().Lee_Fecha_Servidor();
            int AleaNum = new Lib_BELRELOR().GeneraRandon(1, 999);

            E_IT aE_IT = new E_IT();
            aE_IT.jugadas = new List<E_jugada>();
            aE_IT.cmd = "01";
            aE_IT.tipo = "IT";
            aE_IT.estacion = "7301";
            aE_IT.usuario = "7301";
            aE_IT.passwd = "123456789987654321";
            aE_IT.serialdia = "0000000000000000004";
            // The serial is the station, then yyMMddHHmmssfff, then the random number padded to
            // three digits, so 27 becomes "027". For a four-character station that makes 22
            // characters, and the first four equal the station, so the prefix check in
            // LL_Insertar_Ticket passes.
            aE_IT.seriallocal = aE_IT.estacion + FechaServer.ToString("yyMMddHHmmssfff") + AleaNum.ToString("000");
            aE_IT.grupolot = "NN";
            aE_IT.valor = 18;
            //----------
            E_jugada aE_jugada = new E_jugada();
            aE_jugada.tj = "q";
            aE_jugada.nl = 1;
            aE_jugada.jugada = "01";
            aE_jugada.valor = 7;
            aE_IT.jugadas.Add(aE_jugada);
            //-----------
            aE_jugada = new E_jugada();
            aE_jugada.tj = "p";
            aE_jugada.nl = 2;
            aE_jugada.jugada = "01-02";
            aE_jugada.valor = 6;
            aE_IT.jugadas.Add(aE_jugada);
            //-----------
            aE_jugada = new E_jugada();
            aE_jugada.tj = "t";
            aE_jugada.nl = 3;
            aE_jugada.jugada = "01-02-03";
            aE_jugada.valor = 5;
            aE_IT.jugadas.Add(aE_jugada);
            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_IT);
            return R;
        }
        /// <summary>
        /// Builds a sample check-ticket request with fixed serials. These are copied into the frame
        /// by LL_Chequea_Ticket, so they contain no delimiter characters.
        /// </summary>
        public string LL_Simula_JSON_CIT()
        {
            string W = "";

            E_CIT aE_CIT = new E_CIT();
            aE_CIT.cmd = "11";
            aE_CIT.tipo = "CIT";
            aE_CIT.estacion = "7301";
            aE_CIT.usuario = "7301";
            aE_CIT.passwd = "123456789987654321";
            aE_CIT.serialdia = "0000000000000000003";
            aE_CIT.seriallocal = "7301210906100613440027";

            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_CIT);
            return R;
        }
        /// <summary>
        /// Builds a sample serial-of-day request. It has no serials, because LL_Lee_Serial_DDia
        /// reads only cmd, tipo, estacion and the credentials.
        /// </summary>
        public string LL_Simula_JSON_LSD()
        {
            string W = "";

            E_LSD aE_LSD = new E_LSD();
            aE_LSD.cmd = "11";
            aE_LSD.tipo = "LSD";
            aE_LSD.estacion = "7301";
            aE_LSD.usuario = "7301";
            aE_LSD.passwd = "123456789987654321";

            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_LSD);
            return R;
        }
        /// <summary>
        /// Builds a sample annul request. Its seriallocal is used by LL_Anulat_Ticket only for the
        /// ticket lookup, not copied into the frame.
        /// </summary>
        public string LL_Simula_JSON_AT()
        {
            string W = "";

            E_AT aE_AT = new E_AT();
            aE_AT.cmd = "01";
            aE_AT.tipo = "AT";
            aE_AT.estacion = "7301";
            aE_AT.usuario = "7301";
            aE_AT.passwd = "123456789987654321";
            aE_AT.serialdia = "0000000000000000004";
            aE_AT.seriallocal = "7301210907095952827250";

            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_AT);
            return R;
        }
        /// <summary>
        /// Builds a sample pay request with the same serial literal as the annul sample. In
        /// LL_Pago_Ticket that serial likewise serves only for the ticket lookup.
        /// </summary>
        public string LL_Simula_JSON_PT()
        {
            string W = "";

            E_PT aE_PT = new E_PT();
            aE_PT.cmd = "01";
            aE_PT.tipo = "PT";
            aE_PT.estacion = "7301";
            aE_PT.usuario = "7301";
            aE_PT.passwd = "123456789987654321";
            aE_PT.serialdia = "0000000000000000004";
            aE_PT.seriallocal = "7301210907095952827250";

            string R = Newtonsoft.Json.JsonConvert.SerializeObject(aE_PT);
            return R;
        }
        //***************************************************************
    }
}
