/*
 * Builds the text replies for lottery results, jackpots, the day's lotteries and direct
 * combinations, reading stored procedures over OleDb with the shared MyConnectionString_01 and
 * MyCompania. Most replies take the form "@code#command#payload%": @00 is success, @01 an error or
 * exception message, and @02 no data. Inside the payload the first field stands alone, each later
 * record begins with '$', and the fields of a record are joined by '|'. leeNumGanadores combines
 * local results with results fetched from other consortia, sending them the LNGG frame that
 * leeNumGanadoresXGrupo parses. The jackpot readers either read local tables or, for lotteries
 * assigned to another consortium, take the draw and jackpot from Lee_Loteria_DeOtroConsorcio.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Answers a request "lottery|yyyyMMdd" with the winning numbers of that lottery group on
        /// that day, one five-field record per row of LNumGanadoresXGru: order, lottery,
        /// description, draw and numbers. Any other field count gets the "No Entiende" frame, which
        /// is also written to the console.
        /// </summary>
        public string leeNumGanadoresXGrupo(string ii_Data)
        {

            Lib_BELRELOR myLib = new Lib_BELRELOR();
            string ss = "@01#LNGG#No Pudo Leer Premios%";
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            OleDbConnection conexion;
            conexion = new OleDbConnection(MyConnectionString_01);
            string retorno = "";
            string Linea = "";
            // This line runs before the try block, so a null ii_Data throws to the caller instead
            // of becoming an @01 frame.
            string Data = ii_Data.ToString().Trim();
            string[] Datos = Data.Split('|');
            int Lc = Datos.Length;
            if (Lc != 2) { string error2 = "@01#LNGG#No Entiende Esta Trama%"; Console.WriteLine(error2); return error2; }
            string Loteria = Datos[0].ToString().Trim();
            string Fecha = Datos[1].ToString().Trim();
            // The date must be exactly eight characters. It is rebuilt as yyyy/MM/dd so that
            // DateTime.Parse reads the year first. Text that is not a real day fails Parse and
            // gets the "Fecha" frame instead of an exception.
            if (Fecha.Length != 8) { ss = "@01#LNGG#No Pudo Leer La Fecha De Juego%"; return ss; }
            Fecha = Fecha.Substring(0, 4) + "/" + Fecha.Substring(4, 2) + "/" + Fecha.Substring(6, 2);
            DateTime MyFecha;
            try { MyFecha = DateTime.Parse(Fecha); } catch (Exception) { ss = "@01#LNGG#No Pudo Leer La Fecha%"; return ss; }
            try
            {

                // In a custom format, '/' stands for the current culture's date separator, so the
                // text sent to the procedure follows the culture of the running process.
                string fechaFormateada = MyFecha.ToString("yyyy/MM/dd");
                conexion.Open();
                // OleDb binds '?' markers by position and ignores the parameter names, so the
                // three AddWithValue calls must stay in the order Compania, Loteria, Fecha.
                ssql = "exec LNumGanadoresXGru ?,?,?";
                OleDbCommand myConn0 = conexion.CreateCommand();
                myConn0.CommandText = ssql;
                // A null company is sent as an empty string.
                myConn0.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                myConn0.Parameters.AddWithValue("@Loteria", Loteria);
                myConn0.Parameters.AddWithValue("@Fecha", fechaFormateada);
                OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                myCP0.SelectCommand = myConn0;
                myCP0.Fill(TB_Grid);
                long lc = TB_Grid.Rows.Count;
                // With no rows the reply is @02, before any column is parsed.
                if (lc <= 0) return "@02#LNGG#No Existen Premios%";
                const int lcmax = 5;
                string[] mivector;
                string MyDivisor = "";
                bool primeravez = false;
                primeravez = true;
                var registros = new List<ty_ENumGanadores>();

                for (int j = 0; j < lc; j++)
                {
                    // A DBNull column turns into "" and int.Parse throws FormatException. That
                    // ends the whole reply as an @01 frame carrying the exception message, not
                    // just the one row.
                    int orden_9007b = int.Parse(TB_Grid.Rows[j]["orden_9007b"].ToString().Trim());
                    string loteria_9021 = TB_Grid.Rows[j]["loteria_9021"].ToString().Trim();
                    string descr_9007 = TB_Grid.Rows[j]["descr_9007"].ToString().Trim();
                    int sorteo_9021 = int.Parse(TB_Grid.Rows[j]["sorteo_9021"].ToString().Trim());
                    int cantidad_num_9007 = int.Parse(TB_Grid.Rows[j]["cantidad_num_9007"].ToString().Trim());
                    int num_extra_9007 = int.Parse(TB_Grid.Rows[j]["num_extra_9007"].ToString().Trim());
                    // All ten prize columns are parsed for every row, even when fewer are printed,
                    // so a bad value in an unused column still fails the reply.
                    int[] itemsPremio = new int[]
                          {
                             int.Parse(TB_Grid.Rows[j]["premio_01_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_02_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_03_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_04_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_05_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_06_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_07_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_08_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_09_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_10_9021"].ToString().Trim())
                           };

                    string NumGan = "";
                    // Ten premio columns are read, so the count is capped at 10 before the extra
                    // number is added. With cantidad 10 and an extra number the loop asks for
                    // index 10, so the extra number is only added while fewer than ten numbers are
                    // read.
                    if (cantidad_num_9007 > 10) { cantidad_num_9007 = 10; }
                    if (num_extra_9007 > 0 && cantidad_num_9007 < 10) cantidad_num_9007++;
                    // Each number is padded to two digits and joined with spaces. With cantidad 5
                    // and an extra number, six columns 3,14,27,30,41,8 become "03 14 27 30 41 08".
                    // A cantidad of zero or below prints nothing.
                    for (int n = 0; n < cantidad_num_9007; n++) { NumGan += itemsPremio[n].ToString("00") + " "; }
                    NumGan = NumGan.Trim();
                    // A new five-slot array for each row keeps fields from leaking between rows.
                    mivector = new string[lcmax];
                    mivector[0] = orden_9007b.ToString("00");
                    mivector[1] = loteria_9021.ToString().ToUpper().Trim();
                    mivector[2] = descr_9007.ToString().Trim();
                    mivector[3] = sorteo_9021.ToString();
                    mivector[4] = NumGan.ToString();
                    // Linea is cleared for each row, but primeravez is set once before the loop.
                    // As a result only the very first field of the whole reply has no delimiter.
                    // Two rows give "01|A|D|55|05 12$02|B|E|56|07 09": each later row opens with
                    // '$' and its fields follow '|'.
                    Linea = "";
                    //  Este For Es Para Contactenar En Una Sola Fila
                    for (int i = 0; i < lcmax; i++)
                    {
                        // Este  If Es Para Que La Caractaristica Del Dato Varie En Cada Vez Que Se Concatena
                        // En La Primera Vez  Es único Se Hace Para Que El Cliente Sepa Que Es El Inicio De  Hilera Es Decir
                        // Es Como  GAME $nombre | Total Hilera. La Segunda Vez y Las demas Veces Se El valor Especial Y Despues El Total
                        //  Hilera.  Con El Metodo Ns.Read Del Cliente Se Puede Leer El Primero  Con El Metodo  ReadTokenWithDelimiters  Se Extrae
                        // El Resto.
                        MyDivisor = "|";
                        if (i == 0) { MyDivisor = "$"; }
                        if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                        Linea = Linea + MyDivisor + mivector[i];
                    }
                    retorno += Linea;
                }
                retorno = retorno.Trim();
                if (retorno == "")
                {
                   return "@02#LNGG#No Pudo Leer Premios%";
                }
                // The joined records are wrapped in the success frame with command code LNGG.
                retorno = "@00#LNGG#" + retorno + "%";
                return retorno;
            }
            catch (Exception oo)
            {
                // Any failure from opening the connection, Fill, parsing or casting is returned as
                // an @01 frame with the exception message. The finally block closes the connection
                // on every path.
                return "@01#LNGG#" + oo.Message + "%";
            }
            finally { conexion.Close(); }

           
        }
        /// <summary>
        /// Merges one result into the list, keyed by loteria_9021. The first entry with the same
        /// lottery gets its NumGan_P replaced and keeps its other fields; otherwise a new entry is
        /// appended. The method always returns "".
        /// </summary>
        public string Pasa_NumGanadores(ty_ENumGanadores ii_ENumGanadores,
                                  ref List<ty_ENumGanadores> rr_LENumGanadores)
        {
            // The method works on an array copy and then a fresh List, so the caller's variable
            // ends up pointing to a new list object. The list it passed in keeps its original
            // count.
            ty_ENumGanadores[] arr = rr_LENumGanadores.ToArray();
            Boolean Existe = false;
            for (int i = 0; i < arr.Length; i++)
            {
                // String == is ordinal and case-sensitive, so "ln" and "LN" are kept as two
                // separate entries.
                if (arr[i].loteria_9021 == ii_ENumGanadores.loteria_9021)
                {
                    Existe = true; arr[i].NumGan_P= ii_ENumGanadores.NumGan_P; break;
                }
            }
            List<ty_ENumGanadores> b = new List<ty_ENumGanadores>(arr);
            if (!Existe)
            {
                // Only order, lottery, description, draw and numbers are copied. fecha_9021,
                // grupo_9007 and seg_desp_premio_9007b are left at their defaults in the new
                // entry.
                ty_ENumGanadores i = new ty_ENumGanadores();
                i.orden_9007b = ii_ENumGanadores.orden_9007b;
                i.loteria_9021 = ii_ENumGanadores.loteria_9021;
                i.descr_9007= ii_ENumGanadores.descr_9007;
                i.sorteo_9021 = ii_ENumGanadores.sorteo_9021;
                i.NumGan_P= ii_ENumGanadores.NumGan_P;
                b.Add(i);
            }
            rr_LENumGanadores = b;
            return "";
        }

        /// <summary>
        /// Answers a request holding only a yyyyMMdd date with the winning numbers published so
        /// far. It takes local rows from LNumGanadoresXTL and adds the records returned by each
        /// other consortium that has a results URL, then builds the same five-field records as
        /// leeNumGanadoresXGrupo.
        /// </summary>
        public string leeNumGanadores(List<ty_ELoteria> ii_LELoteria,
                                 List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
                                 string ii_Data,
                                 DateTime ii_Fecha)
        {

            Lib_BELRELOR myLib = new Lib_BELRELOR();
            string ss = "@01#LNG#No Pudo Leer Premios%";
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            OleDbConnection conexion;
            conexion = new OleDbConnection(MyConnectionString_01);
            string retorno = "";

            string Linea = "";
            string Data = ii_Data.ToString().Trim();
            string[] Datos = Data.Split('|');
            int Lc = Datos.Length;
            // Exactly one field is accepted, so a request carrying '|' is rejected as not
            // understood.
            if (Lc != 1) { string error2 = "@01#LNG#No Entiende Esta Trama%"; Console.WriteLine(error2); return error2; }
            string Fecha = Datos[0].ToString().Trim();
            if (Fecha.Length != 8) { ss = "@01#LNG#No Pudo Leer La Fecha De Juego%"; return ss; }
            Fecha = Fecha.Substring(0, 4) + "/" + Fecha.Substring(4, 2) + "/" + Fecha.Substring(6, 2);
            DateTime MyFecha;
            try { MyFecha = DateTime.Parse(Fecha); } catch (Exception) { ss = "@01#LNG#No Pudo Leer La Fecha%"; return ss; }
            try
            {
                string fechaFormateada = MyFecha.ToString("yyyy/MM/dd");
                conexion.Open();
                ssql = "exec LNumGanadoresXTL '" + MyCompania + "','" + fechaFormateada + "'";
                OleDbCommand myConn0 = conexion.CreateCommand();
                myConn0.CommandText = ssql;
                OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                myCP0.SelectCommand = myConn0;
                myCP0.Fill(TB_Grid);
                long lc = TB_Grid.Rows.Count;
                var registros = new List<ty_ENumGanadores>();
                // When there are no local rows this block is skipped, but the remote pass below
                // still runs and can supply every record.
                if (lc > 0)
                {
                    // ii_Fecha acts as the current time that decides which local results may be
                    // shown.
                    DateTime FYHnow = ii_Fecha ;
                    DateTime FYH = FYHnow;
                    for (int j = 0; j < lc; j++)
                    {                       
                        ty_ENumGanadores ENumGanaores = new ty_ENumGanadores();
                        ENumGanaores.fecha_9021 = (DateTime)TB_Grid.Rows[j]["fecha_9021"];
                        ENumGanaores.loteria_9021 = TB_Grid.Rows[j]["loteria_9021"].ToString().Trim();
                        ENumGanaores.sorteo_9021 = int.Parse(TB_Grid.Rows[j]["sorteo_9021"].ToString().Trim());
                        ENumGanaores.orden_9007b = int.Parse(TB_Grid.Rows[j]["orden_9007b"].ToString().Trim());
                        ENumGanaores.grupo_9007 = TB_Grid.Rows[j]["grupo_9007"].ToString().Trim();
                        ENumGanaores.descr_9007 = TB_Grid.Rows[j]["descr_9007"].ToString().Trim();
                        ENumGanaores.seg_desp_premio_9007b= int.Parse(TB_Grid.Rows[j]["seg_desp_premio_9007b"].ToString().Trim());
                        int cantidad_num_9007 = int.Parse(TB_Grid.Rows[j]["cantidad_num_9007"].ToString().Trim());
                        int num_extra_9007 = int.Parse(TB_Grid.Rows[j]["num_extra_9007"].ToString().Trim());
                        // A result becomes visible at its draw time plus seg_desp_premio_9007b
                        // seconds. A draw at 12:00:00 with 300 seconds stays hidden until ii_Fecha
                        // reaches 12:05:00. The DateTime cast above throws on DBNull and fails the
                        // whole reply.
                        FYH = ENumGanaores.fecha_9021.AddSeconds(ENumGanaores.seg_desp_premio_9007b);
                        // validacion para no mostrar
                        if (FYH > FYHnow) { continue; }

                        // The prize columns are parsed only after the time filter, so a held-back
                        // row with bad prize values does not fail the reply.
                        int[] itemsPremio = new int[]
                              {
                             int.Parse(TB_Grid.Rows[j]["premio_01_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_02_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_03_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_04_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_05_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_06_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_07_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_08_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_09_9021"].ToString().Trim()),
                             int.Parse(TB_Grid.Rows[j]["premio_10_9021"].ToString().Trim())
                               };
                        string NumGan = "";
                        // This uses the same cap and extra-number rule as leeNumGanadoresXGrupo:
                        // at most ten numbers, plus one extra only while fewer than ten are taken.
                        if (cantidad_num_9007 > 10) { cantidad_num_9007 = 10; }
                        if (num_extra_9007 > 0 && cantidad_num_9007 < 10) cantidad_num_9007++;
                        for (int n = 0; n < cantidad_num_9007; n++) { NumGan += itemsPremio[n].ToString("00") + " "; }

                        ENumGanaores.NumGan_P  = NumGan.Trim();
                        registros.Add(ENumGanaores);
                    }
                }
                // This holds the configuration of the consortium being queried and is replaced for
                // each matching lottery.
                ty_EGlobales_01GN Mety_EGlobales_01GN = new ty_EGlobales_01GN();

                string lotAux = "";
                // The remote pass walks the configured lotteries in list order, and its records
                // are appended after the local ones.
                foreach (var item in ii_LELoteria)
                {
                    // Only lotteries assigned to another consortium and having intervalo_9007b
                    // zero are queried. Here "NA" counts as a consortium name; leeAcumuladoXLot
                    // blanks it instead.
                    if (item.consorcio_a_9007b != "" && item.intervalo_9007b == 0)
                    {
                        Mety_EGlobales_01GN = Busca_EGlobales_01GN(item.consorcio_a_9007b, ii_LEGlobales_01GN);

                        // The consortium needs both a non-empty URL and a non-empty results flag
                        // to be asked.
                        if (Mety_EGlobales_01GN.aprobar_p_url_01GN != "" &&
                            Mety_EGlobales_01GN.tiene_Num_Gana_a_01GN != "")
                        {
                            // Only a group equal to the one queried last is skipped, so
                            // consecutive lotteries of one group lead to a single call. A group
                            // that reappears after another one is queried again.
                            if (lotAux == item.grupo_9007) { continue; }
                            lotAux = item.grupo_9007;
                            // The timestamp yyMMdd.HHmmss goes into the transaction id and the
                            // frame. The time HHmmss is the second argument of both Codifica_PWD_P
                            // calls.
                            string GAME_TimeDate = ii_Fecha.ToString("yyMMdd.HHmmss");
                            string GAME_Time = ii_Fecha.ToString("HHmmss");                            
                            string password = myLib.Decodifica_Esp_P(Mety_EGlobales_01GN.password_a_01GN, Mety_EGlobales_01GN.key_a_01GN);
                            string usuario = myLib.Codifica_PWD_P(Mety_EGlobales_01GN.usuario_a_01GN, GAME_Time);
                            password = myLib.Codifica_PWD_P(password, GAME_Time);
                            // The transaction id "QJM." plus the timestamp is placed in the frame
                            // and also passed to Ejecuta_WS_CMD along with the command code.
                            string TransaccionWU = "QJM." + GAME_TimeDate;
                            string TransaccionWU2 = "LNGG";
                            // Creacion De La Tama
                            string Data_Ws = "11#" + TransaccionWU2 + "#" + TransaccionWU + "#" + usuario + "#" + password + "#" + GAME_TimeDate + "#QJM" +
                                             "#" + Mety_EGlobales_01GN.estacion_a_01GN + "#" + item.grupo_9007 + "|" + MyFecha.ToString("yyyyMMdd");
                            // The finished frame reads
                            // "@11#LNGG#QJM.ts#user#password#ts#QJM#station#group|yyyyMMdd%". The
                            // text after the last '#' is the two-field "lottery|date" that
                            // leeNumGanadoresXGrupo expects.
                            Data_Ws = "@" + Data_Ws + "%";

                            CNL_WS myWS = new CNL_WS();
                            string Retorno = myWS.Ejecuta_WS_CMD(Mety_EGlobales_01GN.aprobar_p_url_01GN, Data_Ws, TransaccionWU, TransaccionWU2);

                            try {
                                
                                // Only @00 replies are used; @01 and @02 replies add nothing. A
                                // null or shorter reply throws here, and the empty catch below
                                // absorbs it, so one failing consortium never fails the whole
                                // reply.
                                if (Retorno.Substring(0, 3) == "@00")
                                {
                                    // A reply "@00#LNGG#01|A|D|55|05 12$02|B|E|56|07%" loses its
                                    // '%' and splits into three parts on '#'. The third part then
                                    // splits on '$' into records.
                                    string[] ListaParametros1 = Retorno.Trim().TrimEnd('%').Split('#');
                                    int Lc1 = ListaParametros1.Length;
                                    // Anything other than exactly three '#'-separated parts is
                                    // ignored.
                                    if (Lc1 == 3)
                                    {
                                        string[] vlistaParametros0 = ListaParametros1[2].Split('$');
                                        foreach (var item0 in vlistaParametros0)
                                        {
                                            string[] vlistaParametros1 = item0.Split('|');
                                            int lv = vlistaParametros1.Length;
                                            // Records that do not have exactly five fields are
                                            // skipped one by one.
                                            if (lv == 5)
                                            {
                                                ty_ENumGanadores i = new ty_ENumGanadores();
                                                // A parse failure in one record ends the rest of
                                                // that reply through the empty catch. Records
                                                // already added from it stay in the list.
                                                i.orden_9007b = int.Parse(vlistaParametros1[0].ToString().Trim());
                                                i.loteria_9021 = vlistaParametros1[1].ToString().Trim();
                                                i.descr_9007 = vlistaParametros1[2].ToString().Trim();
                                                i.sorteo_9021 = int.Parse(vlistaParametros1[3].ToString().Trim());
                                                i.NumGan_P = vlistaParametros1[4].ToString().Trim();
                                                // Remote records are not checked against the
                                                // seg_desp_premio_9007b publish delay; they are
                                                // taken as the consortium sent them.
                                                registros.Add(i);
                                            }
                                        }
                                    }
                                }
                                   
                            }
                            catch (Exception ) { }
                        }
                    }
                }
                // @02 is returned only when neither the local rows nor any consortium produced a
                // record.
                if (registros.Count < 1)
                {
                    return "@02#LNG#No Existen Premios%";
                }



                // This uses the same record assembly as leeNumGanadoresXGrupo: the first field has
                // no delimiter, each later record begins with '$', and fields are joined by '|'.
                int lcmax = 5;
                string MyDivisor = "";
                bool primeravez = true;
                foreach (var item in registros)
                {
                    string[] mivector;
                    mivector = new string[lcmax];
                    mivector[0] = item.orden_9007b.ToString("00");
                    mivector[1] = item.loteria_9021.ToString().ToUpper().Trim();
                    mivector[2] = item.descr_9007.ToString().Trim();
                    mivector[3] = item.sorteo_9021.ToString();
                    mivector[4] = item.NumGan_P.ToString();
                    Linea = "";
                    //  Este For Es Para Contactenar En Una Sola Fila
                    for (int i = 0; i < lcmax; i++)
                    {
                        // Este  If Es Para Que La Caractaristica Del Dato Varie En Cada Vez Que Se Concatena
                        // En La Primera Vez  Es único Se Hace Para Que El Cliente Sepa Que Es El Inicio De  Hilera Es Decir
                        // Es Como  GAME $nombre | Total Hilera. La Segunda Vez y Las demas Veces Se El valor Especial Y Despues El Total
                        //  Hilera.  Con El Metodo Ns.Read Del Cliente Se Puede Leer El Primero  Con El Metodo  ReadTokenWithDelimiters  Se Extrae
                        // El Resto.
                        MyDivisor = "|";
                        if (i == 0) { MyDivisor = "$"; }
                        // codigo solo valioda la primera entrada diferente de "|"
                        if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                        Linea = Linea + MyDivisor + mivector[i];
                    }
                    retorno += Linea;
                }
                retorno = retorno.Trim();
                if (retorno == "")
                {
                    return "@02#LNG#No Pudo Leer Premios%";
                }
                // The command code here is LNG, while the frames sent to other consortia use LNGG.
                retorno = "@00#LNG#" + retorno + "%";
                return retorno;
            }
            catch (Exception oo)
            {
                // Exceptions from the local query or parsing end the reply as @01. Remote failures
                // were already absorbed above.
                return "@01#LNG#" + oo.Message + "%";
            }
            finally { conexion.Close(); }


        }

        /// <summary>
        /// Builds one five-field record per row of LAcumuladoLot: group, description, next draw
        /// number, current jackpot and interval. Lotteries of another consortium take the draw and
        /// jackpot from Lee_Loteria_DeOtroConsorcio.
        /// </summary>
        public string leeAcumuladoXLot(List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
                                 List<ty_ELoteria> ii_LELoteria,
                                 string ii_Data
                                )
        {

            Lib_BELRELOR myLib = new Lib_BELRELOR();
            string ss = "@01#LAL#No Pudo Leer Premios%";
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            DataTable subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
            OleDbConnection conexion;
            conexion = new OleDbConnection(MyConnectionString_01);

            string retorno = "";
            string Linea = "";
            string Data = ii_Data.ToString().Trim();
            string[] Datos = Data.Split('|');
            int Lc = Datos.Length;

            try
            {
                conexion.Open();
                ssql = "exec LAcumuladoLot '" + MyCompania + "'";
                OleDbCommand myConn0 = conexion.CreateCommand();
                myConn0.CommandText = ssql;
                OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                myCP0.SelectCommand = myConn0;
                myCP0.Fill(TB_Grid);
                long lc = TB_Grid.Rows.Count;
                // With no rows the reply is @02.
                if (lc <= 0) return "@02#No No Pudo Leer Los Acumulados%";
                const int lcmax = 5;
                string[] mivector;
                string MyDivisor = "";
                bool primeravez = false;
                long orden_9021 = 0;
                primeravez = true;
                for (int j = 0; j < lc; j++)
                {
                    mivector = new string[lcmax];
                    string grupo_9007b = TB_Grid.Rows[j]["grupo_9007b"].ToString().Trim();
                    string descr_9007b = TB_Grid.Rows[j]["descr_9007b"].ToString().Trim();
                    // A direct decimal cast needs a decimal column that is not null. Anything else
                    // throws InvalidCastException and the whole reply becomes @01.
                    decimal acumulado_act_9008e = (decimal)TB_Grid.Rows[j]["acumulado_act_9008e"];
                    // The interval is parsed as an integer and then widened, so it prints without
                    // a decimal part: 15 prints as "15".
                    decimal intervalo_9007b = (decimal)int.Parse(TB_Grid.Rows[j]["intervalo_9007b"].ToString().Trim());
                    string consorcio_a_9007b = TB_Grid.Rows[j]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                    // The consortium is upper-cased first, so "na" and "NA" both mean a local
                    // lottery.
                    if (consorcio_a_9007b == "NA") consorcio_a_9007b = "";
                    // The draw number is reset for each row, so a failed lookup shows 0 instead of
                    // the previous row's number.
                    orden_9021 = 0;
                    if (consorcio_a_9007b == "")
                    {
                        try
                        {
                            // Fill appends to an existing table, so a new table for each row keeps
                            // one group's draw from being read for another.
                            subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
                            ssql = "exec BNumSorteoAnte '" + MyCompania + "','" + grupo_9007b + "'";
                            // The same command object is reused on the connection that is already
                            // open, with only its text changed.
                            myConn0.CommandText = ssql;
                            myCP0 = new OleDbDataAdapter();
                            myCP0.SelectCommand = myConn0;
                            myCP0.Fill(subTB_Grid);
                            long sublc = TB_Grid.Rows.Count;
                            if (sublc > 0)
                            {
                                // The reply carries the next draw: a last sorteo_9021 of 1234 is
                                // sent as 1235. Any exception in this lookup is swallowed, and the
                                // draw stays 0.
                                orden_9021 = long.Parse(subTB_Grid.Rows[0]["sorteo_9021"].ToString());
                                orden_9021++;
                            }
                        }
                        catch (Exception) { }
                    }
                    else {
                        // busco la otra Loteria
                        ty_ELoteria myItem0 = Busca_ELoteriaXGrupo(grupo_9007b, ii_LELoteria);
                        // A group missing from ii_LELoteria keeps the local jackpot and draw 0.
                        if (myItem0 != null) {
                           
                            int orden_9021X = 0;
                            decimal acumulado_act_9008eX;
                            acumulado_act_9008eX = 0;
                            // The boolean result is not used. Only a positive draw number replaces
                            // both the draw and the jackpot, so a failed remote read keeps the
                            // locally stored jackpot.
                            Boolean leidoOk = Lee_Loteria_DeOtroConsorcio(myItem0, ii_LEGlobales_01GN, ref orden_9021X, ref acumulado_act_9008eX);
                            if (orden_9021X > 0)
                            {
                                orden_9021 = orden_9021X;
                                acumulado_act_9008e = acumulado_act_9008eX;
                            }
                        }
                    }
                    mivector[0] = grupo_9007b;
                    mivector[1] = descr_9007b;
                    mivector[2] = orden_9021.ToString();
                    // decimal.ToString() uses the current culture, so the decimal separator in the
                    // reply follows the running process.
                    mivector[3] = acumulado_act_9008e.ToString();
                    mivector[4] = intervalo_9007b.ToString(); ;
                    Linea = "";
                    //  Este For Es Para Contactenar En Una Sola Fila
                    for (int i = 0; i < lcmax; i++)
                    {
                        // Este  If Es Para Que La Caractaristica Del Dato Varie En Cada Vez Que Se Concatena
                        // En La Primera Vez  Es único Se Hace Para Que El Cliente Sepa Que Es El Inicio De  Hilera Es Decir
                        // Es Como  GAME $nombre | Total Hilera. La Segunda Vez y Las demas Veces Se El valor Especial Y Despues El Total
                        //  Hilera.  Con El Metodo Ns.Read Del Cliente Se Puede Leer El Primero  Con El Metodo  ReadTokenWithDelimiters  Se Extrae
                        // El Resto.
                        MyDivisor = "|";
                        if (i == 0) { MyDivisor = "$"; }
                        if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                        Linea = Linea + MyDivisor + mivector[i];
                    }
                    retorno += Linea;
                }
                retorno = retorno.Trim();
                if (retorno == "")
                {
                    return "@02#LAL#No Encontro Detalle Este Ticket%";
                }
                retorno = "@00#LAL#" + retorno + "%";
                return retorno;
            }
            catch (Exception oo)
            {
                // Any exception is returned as an @01 frame with command code LAL.
                return "@01#LAL#" + oo.Message + "%";
            }
            finally { conexion.Close(); }


        }


        /// <summary>
        /// Builds a single jackpot record for the lottery group in ii_Data. A local group reads
        /// LAcumuladoJP, and a group assigned to another consortium asks
        /// Lee_Loteria_DeOtroConsorcio. The fields match leeAcumuladoXLot, and the command code is
        /// LAJP.
        /// </summary>
        public string Lee_Acumulado_JP(List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
                                 List<ty_ELoteria> ii_LELoteria,
                                 string ii_Data
                                )
        {
            string Loteria = ii_Data;
            Lib_BELRELOR myLib = new Lib_BELRELOR();
            string ss = "@01#LAL#No Pudo Leer Premios%";
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            DataTable subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
            OleDbConnection conexion;
            conexion = new OleDbConnection(MyConnectionString_01);

            string retorno = "";
            string Linea = "";
            string Data = ii_Data.ToString().Trim();
            string[] Datos = Data.Split('|');
            int Lc = Datos.Length;
            try
            {
                // The configured lottery supplies the default group, description and interval. A
                // group that is not configured gets @02.
                ty_ELoteria LoteriaJP= Busca_ELoteriaXGrupo(Loteria, ii_LELoteria);
                if (LoteriaJP==null)
                {
                    return "@02#No No Pudo Leer Los Acumulados%";
                }
                string grupo_9007b = LoteriaJP.grupo_9007;
                string descr_9007b = LoteriaJP.descr_9007b;
                decimal acumulado_act_9008f = 0;
                decimal intervalo_9007b = (decimal)LoteriaJP.intervalo_9007b;
                long orden_9021 = 0;
                // An empty consortium or "NA" means the jackpot is kept locally. Unlike
                // leeAcumuladoXLot, this comparison is not upper-cased.
                if (LoteriaJP.consorcio_a_9007b == "" || LoteriaJP.consorcio_a_9007b == "NA")
                {
                    // The connection is opened only on this branch; the remote branch never uses
                    // it.
                    conexion.Open();
                    ssql = "exec LAcumuladoJP '" + MyCompania + "'";
                    OleDbCommand myConn0 = conexion.CreateCommand();
                    myConn0.CommandText = ssql;
                    OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                    myCP0.SelectCommand = myConn0;
                    myCP0.Fill(TB_Grid);
                    long lc = TB_Grid.Rows.Count;
                    if (lc <= 0) return "@02#No No Pudo Leer El Acumulado%";
                    int iAcumulado= 0;  // Acumulado 0, La Loteria Progresiva puede tener 3 Consorcios
                    // The group and description of row 0 replace the configured ones. The reply
                    // therefore carries the first jackpot row's group even when it differs from
                    // ii_Data.
                    grupo_9007b = TB_Grid.Rows[iAcumulado]["grupo_9007b"].ToString().Trim();
                    descr_9007b = TB_Grid.Rows[iAcumulado]["descr_9007b"].ToString().Trim();
                    // This reader takes the acumulado_act_9008f column, unlike the 9008e column
                    // used for the other lotteries.
                    acumulado_act_9008f = (decimal)TB_Grid.Rows[iAcumulado]["acumulado_act_9008f"];
                    intervalo_9007b = (decimal)int.Parse(TB_Grid.Rows[iAcumulado]["intervalo_9007b"].ToString().Trim());
                    orden_9021 = 0;
                    try
                    {
                        subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
                        ssql = "exec BNumSorteoAnte '" + MyCompania + "','" + grupo_9007b + "'";
                        myConn0.CommandText = ssql;
                        myCP0 = new OleDbDataAdapter();
                        myCP0.SelectCommand = myConn0;
                        myCP0.Fill(subTB_Grid);
                        long sublc = TB_Grid.Rows.Count;
                        if (sublc > 0)
                        {
                            // The last draw plus one is reported as the next draw, and any failure
                            // leaves it at 0.
                            orden_9021 = long.Parse(subTB_Grid.Rows[0]["sorteo_9021"].ToString());
                            orden_9021++;
                        }
                    }
                    catch (Exception) { }
                   
                }
                else
                {
                    if (LoteriaJP != null)
                    {
                        int orden_9021X = 0;
                        decimal acumulado_act_9008eX;
                        acumulado_act_9008eX = 0;
                        // Only a positive draw number replaces the draw and jackpot; otherwise
                        // both stay 0.
                        Boolean leidoOk = Lee_Loteria_DeOtroConsorcio(LoteriaJP, ii_LEGlobales_01GN, ref orden_9021X, ref acumulado_act_9008eX);
                        if (orden_9021X > 0)
                        {
                            orden_9021 = orden_9021X;
                            acumulado_act_9008f = acumulado_act_9008eX;
                        }
                    }
                }

                const int lcmax = 5;
                string[] mivector;
                string MyDivisor = "";
                Boolean primeravez = true;
                // There is only one record, so the reply payload has no '$' and reads like
                // "JP|Desc|1235|amount|0".
                mivector = new string[lcmax];
                mivector[0] = grupo_9007b;
                mivector[1] = descr_9007b;
                mivector[2] = orden_9021.ToString();
                mivector[3] = acumulado_act_9008f.ToString();
                mivector[4] = intervalo_9007b.ToString(); 
                Linea = "";
                for (int i = 0; i < lcmax; i++)
                {
                    // Este  If Es Para Que La Caractaristica Del Dato Varie En Cada Vez Que Se Concatena
                    // En La Primera Vez  Es único Se Hace Para Que El Cliente Sepa Que Es El Inicio De  Hilera Es Decir
                    // Es Como  GAME $nombre | Total Hilera. La Segunda Vez y Las demas Veces Se El valor Especial Y Despues El Total
                    //  Hilera.  Con El Metodo Ns.Read Del Cliente Se Puede Leer El Primero  Con El Metodo  ReadTokenWithDelimiters  Se Extrae
                    // El Resto.
                    MyDivisor = "|";
                    if (i == 0) { MyDivisor = "$"; }
                    if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                    Linea = Linea + MyDivisor + mivector[i];
                }
                retorno +=Linea;
                retorno = retorno.Trim();
                if (retorno == "")
                {
                    return "@02#LAJP#No Encontro Detalle Este Ticket%";
                }
                retorno = "@00#LAJP#" + retorno + "%";
                return retorno;
            }
            catch (Exception oo)
            {
                // Failures from the lookups, the cast or the queries return @01 with command code
                // LAJP.
                return "@01#LAJP#" + oo.Message + "%";
            }
            finally { conexion.Close(); }


        }

        /// <summary>
        /// Does the same as Lee_Acumulado_JP, but always for the configured group "LLR", reading
        /// LAcumuladoLR and its acumulado_act_9008e column. The reply uses command code LALR.
        /// </summary>
        public string Lee_Acumulado_LR(List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
                                      List<ty_ELoteria> ii_LELoteria,
                                      string ii_Data
                                      )
        {
            Lib_BELRELOR myLib = new Lib_BELRELOR();
            string ss = "@01#LAL#No Pudo Leer Premios%";
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            DataTable subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
            OleDbConnection conexion;
            conexion = new OleDbConnection(MyConnectionString_01);

            string retorno = "";
            string Linea = "";
            string Data = ii_Data.ToString().Trim();
            string[] Datos = Data.Split('|');
            int Lc = Datos.Length;
            try
            {
                // The group is fixed to "LLR" rather than taken from ii_Data. A missing
                // configuration answers @02.
                ty_ELoteria myLoteriaLR = Busca_ELoteriaXGrupo("LLR", ii_LELoteria);
                if (myLoteriaLR == null)
                {
                    return "@02#No No Pudo Leer Los Acumulados%";
                }
                string grupo_9007b = myLoteriaLR.grupo_9007;
                string descr_9007b = myLoteriaLR.descr_9007b;
                decimal acumulado_act_9008e = 0;
                decimal intervalo_9007b = (decimal)myLoteriaLR.intervalo_9007b;
                long orden_9021 = 0;



                // A local lottery reads its own table, and any other consortium is asked through
                // Lee_Loteria_DeOtroConsorcio.
                if (myLoteriaLR.consorcio_a_9007b == "" || myLoteriaLR.consorcio_a_9007b == "NA")
                {
                    conexion.Open();
                    ssql = "exec LAcumuladoLR '" + MyCompania + "'";
                    OleDbCommand myConn0 = conexion.CreateCommand();
                    myConn0.CommandText = ssql;
                    OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                    myCP0.SelectCommand = myConn0;
                    myCP0.Fill(TB_Grid);
                    long lc = TB_Grid.Rows.Count;
                    if (lc <= 0) return "@02#No No Pudo Leer Los Acumulados%";
                    int iAcumulado = 0;  // Acumulado 0, La Loteria Progresiva puede tener 3 Consorcios
                    grupo_9007b = TB_Grid.Rows[iAcumulado]["grupo_9007b"].ToString().Trim();
                    descr_9007b = TB_Grid.Rows[iAcumulado]["descr_9007b"].ToString().Trim();
                    // As in leeAcumuladoXLot, a null or non-decimal value throws and ends in the
                    // @01 frame.
                    acumulado_act_9008e = (decimal)TB_Grid.Rows[iAcumulado]["acumulado_act_9008e"];
                    intervalo_9007b = (decimal)int.Parse(TB_Grid.Rows[iAcumulado]["intervalo_9007b"].ToString().Trim());
                    orden_9021 = 0;
                    try
                    {
                        subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
                        ssql = "exec BNumSorteoAnte '" + MyCompania + "','" + grupo_9007b + "'";
                        myConn0.CommandText = ssql;
                        myCP0 = new OleDbDataAdapter();
                        myCP0.SelectCommand = myConn0;
                        myCP0.Fill(subTB_Grid);
                        long sublc = TB_Grid.Rows.Count;
                        if (sublc > 0)
                        {
                            // The next draw is the last stored draw plus one, and stays 0 if the
                            // lookup throws.
                            orden_9021 = long.Parse(subTB_Grid.Rows[0]["sorteo_9021"].ToString());
                            orden_9021++;
                        }
                    }
                    catch (Exception) { }
                }
                else
                {
                    int orden_9021X = 0;
                    decimal acumulado_act_9008eX;
                    acumulado_act_9008eX = 0;
                    // The draw and jackpot change only when the other consortium reports a
                    // positive draw number.
                    Boolean leidoOk = Lee_Loteria_DeOtroConsorcio(myLoteriaLR, ii_LEGlobales_01GN, ref orden_9021X, ref acumulado_act_9008eX);
                    if (orden_9021X > 0)
                    {
                        orden_9021 = orden_9021X;
                        acumulado_act_9008e = acumulado_act_9008eX;
                    }
                }

                const int lcmax = 5;
                string[] mivector;
                string MyDivisor = "";
                Boolean primeravez = true;
                mivector = new string[lcmax];
                mivector[0] = grupo_9007b;
                mivector[1] = descr_9007b;
                mivector[2] = orden_9021.ToString();
                mivector[3] = acumulado_act_9008e.ToString();
                mivector[4] = intervalo_9007b.ToString(); 
                Linea = "";
                for (int i = 0; i < lcmax; i++)
                {
                    // Este  If Es Para Que La Caractaristica Del Dato Varie En Cada Vez Que Se Concatena
                    // En La Primera Vez  Es único Se Hace Para Que El Cliente Sepa Que Es El Inicio De  Hilera Es Decir
                    // Es Como  GAME $nombre | Total Hilera. La Segunda Vez y Las demas Veces Se El valor Especial Y Despues El Total
                    //  Hilera.  Con El Metodo Ns.Read Del Cliente Se Puede Leer El Primero  Con El Metodo  ReadTokenWithDelimiters  Se Extrae
                    // El Resto.
                    MyDivisor = "|";
                    if (i == 0) { MyDivisor = "$"; }
                    if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                    Linea = Linea + MyDivisor + mivector[i];
                }
                retorno += Linea;
                retorno = retorno.Trim();
                if (retorno == "")
                {
                    return "@02#LALR#No Encontro Detalle Este Ticket%";
                }
                // The single record is wrapped with command code LALR.
                retorno = "@00#LALR#" + retorno + "%";

                return retorno;
            }
            catch (Exception oo)
            {
                return "@01#LALR#" + oo.Message + "%";
            }
            finally { conexion.Close(); }


        }

        /// <summary>
        /// Lists the lotteries configured for a day from LLotDelDiaGru_Rap, passing
        /// ii_EEntrada.Data as the second parameter. Each row becomes
        /// "9007_B|lottery|description|order". With ii_Directo true the list comes framed as LDR;
        /// otherwise the bare payload is returned, or "" on error.
        /// </summary>
        public string Lee_Loteria_Del_Dia_Rap(ty_EEntrada ii_EEntrada, Boolean ii_Directo)
        {
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            string ss2 = "";
            string myLinea = "";
            string myP001 = ii_EEntrada.Data;
            // Codigo Que Selecciona Y Coloca Los Datos En El Grid
            try
            {
                // The using block closes the connection on every return inside it, including the
                // early return for an empty result.
                using (OleDbConnection myConexion = new OleDbConnection(MyConnectionString_01))
                {
                    // Abro Conexion Y Paso Procedimiento "Select" A Memoria De La DB
                    myConexion.Open();
                    ssql = "exec LLotDelDiaGru_Rap ?,?";
                    OleDbCommand myConn0 = myConexion.CreateCommand();
                    myConn0.CommandText = ssql;
                    myConn0.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                    // A null Data is sent as an empty string. Binding follows the order of the two
                    // '?' markers.
                    myConn0.Parameters.AddWithValue("@P001", myP001 ?? "");
                    OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                    myCP0.SelectCommand = myConn0;
                    myCP0.Fill(TB_Grid);
                    long Lc = TB_Grid.Rows.Count;
                    // An empty result is an @01 frame when direct, and "" when not, so a caller
                    // embedding the list gets nothing added.
                    if (Lc ==0)
                    {
                        if (ii_Directo) return "@01#LDR#No Existen Loterias Configuradas, Para Este Dia El Dia%";
                        return ""; }
                    const int Lcmax = 4;
                    string[] mivector = new string[Lcmax];
                    string MyDivisor = "";
                    Boolean primeravez = false;
                    primeravez = true;
                    // Este Ciclo Recorre La Tabla 
                    for (int j = 0; j < Lc; j++)
                    {
                        mivector = new string[Lcmax];
                        // The literal tag "9007_B" opens each record, ahead of the three columns.
                        mivector[0] = "9007_B";
                        mivector[1] = TB_Grid.Rows[j]["loteria_9007"].ToString().ToUpper().Trim();
                        mivector[2] = TB_Grid.Rows[j]["descr_9007"].ToString().ToUpper().Trim();
                        mivector[3] = TB_Grid.Rows[j]["orden_9007b"].ToString().ToUpper().Trim();
                        ss2 = "";
                        //  Este For Recorre Las Columnas, Y Concatena
                        for (int i = 0; i < Lcmax; i++)
                        {
                            // Este  If Es Para Que La Caractaristica Del Dato Varie En Cada Vez Que Se Concatena
                            // En La Primera Vez  Es único Se Hace Para Que El Cliente Sepa Que Es El Inicio De  Hilera Es Decir
                            // Es Como  GAME $nombre | Total Hilera. La Segunda Vez y Las demas Veces Se El valor Especial Y Despues El Total
                            //  Hilera.  Con El Metodo Ns.Read Del Cliente Se Puede Leer El Primero  Con El Metodo  ReadTokenWithDelimiters  Se Extrae
                            // El Resto.
                            MyDivisor = "|";
                            // The delimiter rule is the same as in the other readers, so a bare
                            // payload can be appended after other records.
                            if (i == 0) { MyDivisor = "$"; }
                            // codigo solo valioda la primera entrada diferente de "|"
                            if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                            ss2 = ss2 + MyDivisor + mivector[i];
                        }
                        myLinea += ss2;
                    }
                    // Only the direct call gets the "@00#LDR#...%" wrapper.
                    if (ii_Directo) myLinea = "@00#LDR#" + myLinea + "%";
                    return myLinea;
                }
            }
            catch {  }
            // The bare catch turns any exception into the @01 LDR frame when direct, or ""
            // otherwise.
            if (ii_Directo) return "@01#LDR#No Pudo Leer Las Loterias Del Dia%"; else return "";
           
        }

        /// <summary>
        /// Lists the direct combinations configured for the server's weekday from
        /// LCD_DelDiaGru_Part as eleven-field records tagged "9009ba". Like the daily lottery list,
        /// it returns a framed LCD reply when direct and a bare payload otherwise.
        /// </summary>
        public string Lee_CD_Dia_Part(DateTime ii_fecha_server, Boolean ii_Directo)
        {
            string ssql = "";
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            string ss2 = "";
            string myLinea = "";
            // DayOfWeek Wednesday is 3, so the procedure receives 4.
            int diaNum = (int)ii_fecha_server.DayOfWeek + 1;
            string myP001 = diaNum.ToString();   // C# (0 = Domingo, ..., 6 = Sábado); SQL (1 = Domingo, ..., 7 = Sábado).
            // Codigo Que Selecciona Y Coloca Los Datos En El Grid
            try
            {
                using (OleDbConnection myConexion = new OleDbConnection(MyConnectionString_01))
                {
                    // Abro Conexion Y Paso Procedimiento "Select" A Memoria De La DB
                    myConexion.Open();
                    // The day number is appended without quotes as a numeric argument after the
                    // quoted company.
                    ssql = "exec LCD_DelDiaGru_Part '" + MyCompania + "'," + myP001;
                    OleDbCommand myConn0 = myConexion.CreateCommand();
                    myConn0.CommandText = ssql;
                    OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                    myCP0.SelectCommand = myConn0;
                    myCP0.Fill(TB_Grid);
                    long Lc = TB_Grid.Rows.Count;
                    if (Lc == 0)
                    {
                        // No combinations for the day give @01 when direct, and "" otherwise.
                        if (ii_Directo) return "@01#LCD#No Existen Combinacion Directa Configuradas, Para Este Dia El Dia%"; return "";
                    }
                    // Eleven fields per record: the tag followed by ten columns, all upper-cased
                    // and trimmed.
                    const int Lcmax = 11;
                    string[] mivector = new string[Lcmax];
                    string MyDivisor = "";
                    Boolean primeravez = false;
                    primeravez = true;
                    for (int j = 0; j < Lc; j++)
                    {
                        mivector = new string[Lcmax];
                        mivector[0] = "9009ba";
                        mivector[1] = TB_Grid.Rows[j]["loteria_9007"].ToString().ToUpper().Trim();
                        mivector[2] = TB_Grid.Rows[j]["grupo_9009ba"].ToString().ToUpper().Trim();
                        mivector[3] = TB_Grid.Rows[j]["NJugada_9009ba"].ToString().ToUpper().Trim();
                        mivector[4] = TB_Grid.Rows[j]["Premio_9009ba"].ToString().ToUpper().Trim();
                        mivector[5] = TB_Grid.Rows[j]["NInicial_9009ba"].ToString().ToUpper().Trim();
                        mivector[6] = TB_Grid.Rows[j]["NFinal_9009ba"].ToString().ToUpper().Trim();
                        mivector[7] = TB_Grid.Rows[j]["tipo_CPI_9009ba"].ToString().ToUpper().Trim();
                        mivector[8] = TB_Grid.Rows[j]["apostado_9009ba"].ToString().ToUpper().Trim();
                        mivector[9] = TB_Grid.Rows[j]["ganado_9009ba"].ToString().ToUpper().Trim();
                        mivector[10] = TB_Grid.Rows[j]["query_especial_9009ba"].ToString().ToUpper().Trim();
                        ss2 = "";
                        for (int i = 0; i < Lcmax; i++)
                        {
                            MyDivisor = "|";
                            if (i == 0) { MyDivisor = "$"; }
                            if (primeravez == true) { primeravez = false; MyDivisor = ""; }
                            ss2 = ss2 + MyDivisor + mivector[i];
                        }
                        myLinea += ss2;
                    }
                    // Only the direct call wraps the records in "@00#LCD#...%".
                    if (ii_Directo) myLinea = "@00#LCD#" + myLinea + "%";
                    return myLinea;
                }
            }
            catch { }
            // As in the daily lottery list, an exception yields an @01 frame, or "" when not
            // direct.
            if (ii_Directo) return "@01#LCD#No Pudo Leer Las Combinaciones Directas%"; else return "";
        }   // function

        /// <summary>
        /// Draw number and jackpot that the LNSJP command answers to another consortium for a
        /// jackpot group (ii_Data holds the group): the last draw of the group from BNumSorteoAnte
        /// and the group's jackpot from LAcumuladoJP, the same reads as Lee_Acumulado_JP. False when the
        /// group has no jackpot or it cannot be read.
        /// </summary>
        public bool Pasa_NumSorteo_JP(string ii_Data, out int rr_NumSorteo, out decimal rr_Acumulado)
        {
            // Both outputs are zeroed first, so an early false return leaves 0 and 0.
            rr_NumSorteo = 0;
            rr_Acumulado = 0;
            DataTable TB_Grid = new DataTable(this.Lee_DTName("DT01"));
            DataTable subTB_Grid = new DataTable(this.Lee_DTName("DT02"));
            try
            {
                // Both the requested group and each row's group are upper-cased and trimmed, so
                // matching ignores case and surrounding spaces.
                string grupo_9007b = ii_Data.ToString().ToUpper().Trim();
                using (OleDbConnection conexion = new OleDbConnection(MyConnectionString_01))
                {
                    conexion.Open();
                    OleDbCommand myConn0 = conexion.CreateCommand();
                    // LAcumuladoJP is called with a single positional parameter, the company.
                    myConn0.CommandText = "exec LAcumuladoJP ?";
                    myConn0.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                    OleDbDataAdapter myCP0 = new OleDbDataAdapter();
                    myCP0.SelectCommand = myConn0;
                    myCP0.Fill(TB_Grid);
                    // The jackpot of the group that Data names; a group without one is refused.
                    int fila = -1;
                    // The loop does not stop at a match, so when several rows share the group the
                    // last one wins.
                    for (int i = 0; i < TB_Grid.Rows.Count; i++)
                        if (TB_Grid.Rows[i]["grupo_9007b"].ToString().ToUpper().Trim() == grupo_9007b) fila = i;
                    if (fila < 0) return false;
                    // A null or non-decimal jackpot throws into the catch, and the method returns
                    // false.
                    rr_Acumulado = (decimal)TB_Grid.Rows[fila]["acumulado_act_9008f"];

                    myConn0.CommandText = "exec BNumSorteoAnte ?,?";
                    // The command is reused, so its parameters are cleared to leave exactly the
                    // two values that the two '?' markers bind, in order.
                    myConn0.Parameters.Clear();
                    myConn0.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                    myConn0.Parameters.AddWithValue("@Grupo", grupo_9007b);
                    myCP0 = new OleDbDataAdapter();
                    myCP0.SelectCommand = myConn0;
                    myCP0.Fill(subTB_Grid);
                    if (subTB_Grid.Rows.Count > 0)
                        rr_NumSorteo = int.Parse(subTB_Grid.Rows[0]["sorteo_9021"].ToString());
                    return true;
                }
            }
            catch (Exception) { }
            // A failure after the jackpot is read also lands here, returning false with
            // rr_Acumulado already filled.
            return false;
        }


    }   // Class
}
