/*
 * Serves one ASMX web method, RecibeCMD. It takes a text frame wrapped as @...% or @...!, strips
 * the wrapper and opens a session for a station, a collector or a consortium. It then dispatches
 * on the parsed command and type to database, ticket, payment and insurance helpers, and replies
 * with frames such as @00#...% for success or @01#...% for errors. Reference data lives in static
 * fields and is shared by every call in the process: lottery lists, global settings, providers,
 * payment tokens and the offline validation code. Chequea_Act fills those fields, and RecibeCMD
 * calls it on the first request, when the server date changes and when timers run out. Replies may
 * be translated for gateway mode, and are logged to a file before they are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using Npgsql;
using Newtonsoft.Json;

using TELVADEX;

namespace TELREVIO
{
    /// <summary>
    /// Descripción breve de WSNL
    /// </summary>
    [WebService(Namespace = "http://localhost/sys_BELRELOR/WEB_BELRELOR")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WSNL : System.Web.Services.WebService
    {
        // variables para el funcionamiento de Pasarela.
        private bool aa_MyServerPasarela = false; // pasarela o no
        /// <summary>
        /// Gateway name given to Chequea_Act. There it asks hay_que_actualizar_Pas whether a reload
        /// is due, and Pasa_Actualiza_Pas_U records the update under it; it is also passed to
        /// Lee_Seriales_DDia_Local.
        /// </summary>
        public static string aa_Pasarela_Name = "TELREVIO-001"; // nombre 
        /// <summary>
        /// Read only by Chequea_Act, which passes it to Lee_Seriales_DDia_Local when the serial
        /// list is loaded.
        /// </summary>
        bool aa_MyNecesitaSerial = false; // si perimito colocar serial

        // globales de pago de servicios
        public static List<ty_EProveedor> aa_LProveedor_PS = new List<ty_EProveedor>();
        public static List<ty_EServicio> aa_LServicio_PS = new List<ty_EServicio>();
        /// <summary>
        /// Filled by Leer_reg9500a inside Chequea_Act, so it stays null until that step of the
        /// first load has run.
        /// </summary>
        public static E_reg9500a[] aa_Areg9500a_PS;
        /// <summary>
        /// Replaced on each full load with fecha_D set to the load's server time and fecha_Esp set
        /// to that date as yyMMdd.
        /// </summary>
        public static E_Conf aa_EConf_PS = new E_Conf();
        public E_Token aa_EToken_PS = new E_Token();

        // M I D A S
        public static bool aa_UsaMIDAS = false;
        public static bool aa_UsaUTD = false;
        public static bool aa_UsaLN = false;
        /// <summary>
        /// Each token carries token, fecha and fecha_vence. Busca_Token receives it by ref and may
        /// replace it, so the static field always holds the latest one for all callers.
        /// </summary>
        public static E_Token aa_EToken_LN = new E_Token();
        public static E_Token aa_EToken_MIDAS = new E_Token();


        // globales de la pagina
        public static string aa_MyMSG = "";                      // lo uso para mensaje de error
        /// <summary>
        /// Timeout table loaded by Lee_conf_TimeOutXAll. Lee_D9401 looks it up with the keys DM,
        /// IT, PS and PT, and the integer it returns goes to the matching insert routine.
        /// </summary>
        public static Dictionary<string, int> aa_D9401 = new Dictionary<string, int>();
        /// <summary>
        /// Serials for the day, loaded by Lee_Seriales_DDia_Local in Chequea_Act and passed to the
        /// ticket insert and ticket payment routines.
        /// </summary>
        private static List<E_Reg9047b> aa_LEReg9047b = new List<E_Reg9047b>(); // registro de seriales
        private static List<NL_Est_LN.E_Reg9224s> aa_LEReg9224s = new List<NL_Est_LN.E_Reg9224s>(); // registro de rifas paqueticos
        /// <summary>
        /// Paquetico records read by Leer_reg9224q during a full load; LGNN passes them to
        /// Lee_Gen_Datos.
        /// </summary>
        private static List<E_reg9224q> aa_LEPaquetico = new List<E_reg9224q>();                  // registro seriales y codigos

        public static string aa_FNombre = @"C:\File_V19N\FWS";
        
        /// <summary>
        /// Log file path used by every GrabaFile and GrabaFile_Disco call in this class.
        /// </summary>
        public static string aa_FNombre_Real = @"C:\File_V19N\FWS";

        /// <summary>
        /// Same-day request seconds allowed after aa_FechaDia before RecibeCMD asks Chequea_Act to
        /// check for updates.
        /// </summary>
        public static long aa_MaxSegundo = 600;  // 10 minutos entre ip

        // globales para el buen funcionamiento de la pagina
        private int aa_MyGBanca = 18;    // numero Mantis de cyteto
        
        /// <summary>
        /// Both version strings are passed unchanged to the session openers; the current one also
        /// goes to Lee_Generas_JSON and Lee_Seriales_DDia_Local.
        /// </summary>
        private string aa_MyVersion_Ante = "221113";   // version anterior
        private string aa_MyVersion_Act = "221113";    // version de la tabla de maquinaria 

        /// <summary>
        /// Chooses the backend. Every odb/pg pair of branches compares this value with the exact
        /// strings "odb" and "pg".
        /// </summary>
        private string aa_MyDB = "odb";                // odb para de magia blanca | pg para postgres

        /// <summary>
        /// Lists cached by Chequea_Act. aa_LELoteria is also rebuilt when an LGA or LGAP lookup
        /// misses and by ALNS, and LDA merges accumulated amounts into it.
        /// </summary>
        private static List<ty_EProveedor> aa_LEProveedor = new List<ty_EProveedor>();
        private static List<ty_ELoteria> aa_LELoteria = new List<ty_ELoteria>();
        private static List<ty_ELotAct> aa_LELotAct = new List<ty_ELotAct>();
        private static List<ty_EReg9224c> aa_LEReg9224c = new List<ty_EReg9224c>();
        private static List<ty_EGrupoLot> aa_LEGrupoLot = new List<ty_EGrupoLot>();
        /// <summary>
        /// Global settings. graba_transaccional_00GN picks the logging route,
        /// if_conecta_hacienda_00GN controls the 13GN load and the offline code request, and
        /// if_NecAutorizacion is overwritten after the lottery list is built.
        /// </summary>
        private static ty_EGlobales_00GN aa_EGlobales_00GN = new ty_EGlobales_00GN();
        private static List<ty_EGlobales_01GN> aa_LEGlobales_01GN = new List<ty_EGlobales_01GN>();
        /// <summary>
        /// Record of the consortium named Consorcio_Hacienda. Its consorcio_alla_01GN becomes the
        /// EstablecimientoID of the offline code request, and an empty consorcio_a_01GN skips that
        /// request.
        /// </summary>
        private static ty_EGlobales_01GN aa_EGlobales_01GN_H = new ty_EGlobales_01GN();
        private static List<ty_EGlobales_02GN> aa_LEGlobales_02GN = new List<ty_EGlobales_02GN>();
        private static List<ty_EGlobales_04GN> aa_LEGlobales_04GN = new List<ty_EGlobales_04GN>();
        private static List<ty_EGlobales_05GN> aa_LEGlobales_05GN = new List<ty_EGlobales_05GN>();
        /// <summary>
        /// Read with the server date during a load; Chequea_Hora_Cierre_Est uses it to decide
        /// whether a station is closed.
        /// </summary>
        private static ty_EGlobales_06GN aa_EGlobales_06GN = new ty_EGlobales_06GN();
        private static List<ty_EGlobales_07GN> aa_LEGlobales_07GN = new List<ty_EGlobales_07GN>();
        private static List<NL_Est_HA.E_Globales_13GN> aa_LEGlobales_13GN = new List<NL_Est_HA.E_Globales_13GN>();
        private static ty_EGlobales_17GN aa_EGlobales_17GN = new ty_EGlobales_17GN();
        private static List<ty_EGlobales_19GN> aa_LEGlobales_19GN = new List<ty_EGlobales_19GN>();
        private static List<ty_ECGeneral> aa_LECGeneral = new List<ty_ECGeneral>();
        private static List<ty_EFechaNoSorteo> aa_LEFechaNoSorteo = new List<ty_EFechaNoSorteo>();
        /// <summary>
        /// A year of 1900 means nothing has been loaded yet. RecibeCMD sets it to the server time
        /// after each of its Chequea_Act calls.
        /// </summary>
        private static DateTime aa_FechaDia = new DateTime(1900, 1, 1);
        private static List<ty_EReg9229a> aa_LETipoEvento = new List<ty_EReg9229a>();
        private static List<ty_EReg9229d> aa_LReg9229d = new List<ty_EReg9229d>();
        private static List<ty_EEvento> aa_LEEvento = new List<ty_EEvento>();
        private static List<ty_Ereg9225a> aa_LEAseguradora = new List<ty_Ereg9225a>();
        private static List<E_reg9401> aa_LEReg9401 = new List<E_reg9401>();
        private static List<E_reg9403> aa_LEReg9403 = new List<E_reg9403>();

        /// <summary>
        /// Draws from Lee_Sorteos_LN_URL. They feed the odb build of aa_LELoteria and
        /// Lee_Loteria_Del_Dia_Part.
        /// </summary>
        private static List<E_Sorteo> aa_LESorteo = new List<E_Sorteo>();    // lista de sorteos para los mismos de Red de El Salvador

        /// <summary>
        /// Seconds allowed since aa_Fecha_Chequea before another update check runs, even inside the
        /// 600-second window.
        /// </summary>
        static long aa_MaxChequeaAct = 300; // 5 minutos
        /// <summary>
        /// After an LGA or LGAP miss, the lottery list is not reloaded again until this many
        /// seconds have passed since the last reload.
        /// </summary>
        static long aa_MaxChequeaOC = 90;   // 90 segundo para chequear Loterias de otros consorcios
        /// <summary>
        /// Time of the last miss-driven lottery reload. aa_Fecha_Chequea is stamped at the start of
        /// every Chequea_Act, even one that returns early.
        /// </summary>
        private static DateTime aa_Fecha_CQ_OC = new DateTime(1900, 1, 1);
        private static DateTime aa_Fecha_Chequea = new DateTime(1900, 1, 1);

        /// <summary>
        /// Seconds that must separate two IT replies of type 80 or 81 before such a reply forces a
        /// full reload.
        /// </summary>
        static long aa_MaxChequea_C_GL_NVL = 180;
        private static DateTime aa_Fecha_C_GL_NVL = new DateTime(1900, 1, 1);
        /// <summary>
        /// Offline validation code. Chequea_Act fills it and it goes to the ticket insert, ticket
        /// payment and cancellation routines.
        /// </summary>
        private static string aa_CodigoValidacionOffline = "";

        /// <summary>
        /// Passed to Lee_Globales_00GN_odb_pg as ii_Web on every load.
        /// </summary>
        static bool aa_Web = true;

        [WebMethod]
        public string RecibeCMD(string ID)
        {
            bool If_Actualiza = false;
            bool If_Chequea = false;

            String r01;      // lo que respondo
            string MyTrama;  // lo que recibo
            String MyFPago;  // forma de pago
            // Connection is the general database helper, Conn covers cash-square and block-value
            // reads, and Conn_02 handles the ticket insert, payment, cancellation and check calls.
            var Connection = new CNL_DB();

            ty_EEntrada LEntrada;
            Boolean MyB;

            DateTime Fecha_De_Solo_Uno = new DateTime(1900, 1, 1);
            DateTime FechaTransaccion = new DateTime(1900, 1, 1);
            DateTime FechaServer = new DateTime(1900, 1, 1);

            string Estacion_V = "";            // estacion de quien me envio trama
            string str_error = "";             // error
            string MyCMD = "";                 // comando Leido            

            string MyCMDData = "";             // el resto de la trama
            string MyCMD_Data = "";            // tipo de transaccion
            
            string mycond = ""; // la condicion

            string ExtraMSG = "";              // complemento de un msg de error

            MyTrama = ID.Trim();
            r01 = "";

            var Conn = new CNL_DB_03();
            var Conn_02 = new CNL_TT();
            var MyLib = new Lib_BELRELOR();
            // The caller's IP goes only to the odb station and odb collector session openers.
            string MyIP = MyLib.GetIPAddress();   // ip de quien me envio trama
            var MySeguro = new SeguroVehiculo();

            // First call in the process: a forced full load fills every static cache before
            // anything else uses them.
            if (aa_FechaDia.Year == 1900)
            {
                FechaServer = Connection.Lee_Fecha_Servidor();
                Chequea_Act(aa_Pasarela_Name, FechaServer, true, aa_Web);
                aa_FechaDia = FechaServer;
            }

            // recibo comandos de Vs y de PHP
            if (MyTrama == "" || (MyTrama[0] == '@' && (MyTrama[MyTrama.Length - 1] == '%' || MyTrama[MyTrama.Length - 1] == '!'))==false)
            {

                // Reached when the input is empty or not framed as @...% or @...!. In gateway mode
                // Lee_Generas_JSON rewrites the input using the cached lottery data, and a
                // non-empty FNombre_JSON ends the call: that value is logged and returned as the
                // reply.
                if (aa_MyServerPasarela)
                {
                    string FNombre_JSON = "";
                    MyTrama = new CNL_CE().Lee_Generas_JSON(MyTrama, aa_LELoteria, aa_LELotAct, aa_LEFechaNoSorteo, aa_MyVersion_Act, aa_MyGBanca, ref FNombre_JSON);
                    if (FNombre_JSON != "")
                    {
                        r01 = FNombre_JSON;
                        Console.WriteLine(r01);
                        MyB = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);
                        return r01;
                    }
                }
                // Only an empty frame is rejected here. A non-empty unframed frame outside gateway
                // mode carries on to the stripping step below.
                if (MyTrama == "")
                {
                    try
                    {
                        r01 = "@01#NET#No Entiende Esta Trama%";
                        Console.WriteLine(r01);
                        MyB = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);
                        if (aa_MyServerPasarela)
                            r01 = new CNL_CE().LL_Traduce_E2(r01);
                        return r01;
                    }
                    catch (Exception er)
                    {
                        // Fallback when logging or translation throws. The message is written
                        // against Estacion_V, which is still empty at this point.
                        r01 = " No Pudo Responder Este Serial " + r01 + ExtraMSG;
                        MyB = Connection.Graba_MSG_A_Est(Estacion_V, "C", r01);
                        if (aa_MyServerPasarela)
                            r01 = new CNL_CE().LL_Traduce_E2(r01);
                        return r01;
                    }
                }
            }

            // Acomoda LEntrada
            MyTrama = MyTrama.Substring(1, MyTrama.Length - 2);
            // The first and last characters have just been cut, and any @ left inside becomes #.
            // For example "@AB@CD%" becomes "AB#CD".
            MyTrama = MyTrama.Replace("@", "#");

            // A fresh server time is read for this request and used as its timestamp everywhere
            // below.
            FechaServer = Connection.Lee_Fecha_Servidor();

            E_Reg9411 LSalida = new E_Reg9411();
            // LSalida gathers request details for the transactional log. Session openers and
            // several handlers fill it by ref or replace it with out.
            LSalida.peti_fecha_9411 = FechaServer;

            // Lee_Fecha_Servidor returning 1900-01-01 counts as failure to read the server clock,
            // so the request stops here.
            if (FechaServer == Fecha_De_Solo_Uno)
            {
                r01 = "@01#PHS#No Pudo Leer La Hora Del Servidor%";
                Console.WriteLine(r01);
                MyB = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);
                if (aa_MyServerPasarela)
                    r01 = new CNL_CE().LL_Traduce_E2(r01);
                return r01;
            }

            // ademas de lo que me manda el sistema (emul5), trato de inventar el CMD
            string MyCONSC = "a"; // conection consorcio o estacion
            ty_EReg0201_E MyLReg_0201_E = null;
            // Both prefix tests run in turn, so "csXYZ" first becomes "sXYZ" with c, then "XYZ"
            // with s. Indexing an empty frame, such as one left by "@%", throws; the exception is
            // swallowed and the source stays "a".
            try
            {
                if (MyTrama[0] == 'c') // es de un colector
                {
                    MyTrama = MyTrama.Substring(1, MyTrama.Length - 1);
                    MyCONSC = "c";
                }

                if (MyTrama[0] == 's') // es de un consorcio
                {
                    MyTrama = MyTrama.Substring(1, MyTrama.Length - 1);
                    MyCONSC = "s";
                }
            }
            catch (Exception)
            {
            }

            // Each source and backend pair calls its own session opener. The opener returns the
            // parsed entry (cmd, Tipo, Estacion, Usuario, Data, Version, SError) and fills
            // MyLReg_0201_E by ref; the consortium openers take neither LSalida nor the IP.
            ty_EEntrada LEntrada_E = new ty_EEntrada();
            if (MyCONSC == "a")
            {
                if (aa_MyDB == "odb")
                    LEntrada_E = Connection.IniciaConection_Est_odb(aa_MyServerPasarela, MyTrama, FechaServer, FechaTransaccion, aa_MyVersion_Ante, aa_MyVersion_Act, aa_MyGBanca, MyIP, aa_EGlobales_00GN, ref MyLReg_0201_E, ref LSalida);

                if (aa_MyDB == "pg")
                    LEntrada_E = Connection.IniciaConection_Est_pg(aa_MyServerPasarela, MyTrama, FechaServer, FechaTransaccion, aa_MyVersion_Ante, aa_MyVersion_Act, aa_MyGBanca, ref MyLReg_0201_E, ref LSalida);
            }

            if (MyCONSC == "c")
            {
                if (aa_MyDB == "odb")
                    LEntrada_E = Connection.IniciaConection_Colector_odb(aa_MyServerPasarela, MyTrama, FechaServer, FechaTransaccion, aa_MyVersion_Ante, aa_MyVersion_Act, aa_MyGBanca, MyIP, ref MyLReg_0201_E, ref LSalida);

                if (aa_MyDB == "pg")
                    LEntrada_E = Connection.IniciaConection_Colector_pg(aa_MyServerPasarela, MyTrama, FechaServer, FechaTransaccion, aa_MyVersion_Ante, aa_MyVersion_Act, aa_MyGBanca, ref MyLReg_0201_E, ref LSalida);
            }

            if (MyCONSC == "s")
            {
                if (aa_MyDB == "odb")
                    LEntrada_E = Connection.IniciaConection_Consorcio_odb(aa_MyServerPasarela, MyTrama, FechaServer, FechaTransaccion, aa_MyVersion_Ante, aa_MyVersion_Act, aa_MyGBanca, ref MyLReg_0201_E);

                if (aa_MyDB == "pg")
                    LEntrada_E = Connection.IniciaConection_Consorcio_pg(aa_MyServerPasarela, MyTrama, FechaServer, FechaTransaccion, aa_MyVersion_Ante, aa_MyVersion_Act, aa_MyGBanca, ref MyLReg_0201_E);
            }

            // Any SError that does not start with @00 ends the request with that text as the
            // reply; an empty SError lets the request go on.
            if (LEntrada_E.SError != "" && LEntrada_E.SError.Substring(0, 3) != "@00")
            {
                r01 = LEntrada_E.SError;
                Console.WriteLine(r01);
                string MyMsg = "";
                bool bMsg = false;
                // When transactional logging is set, GrabaFile stores the frame, the reply and
                // LSalida; otherwise only the reply goes to disk.
                if (aa_EGlobales_00GN.graba_transaccional_00GN!="")
                    MyMsg = Connection.GrabaFile(aa_FNombre_Real, MyTrama, r01, LSalida);
                else
                    bMsg = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);

                if (aa_MyServerPasarela)
                    r01 = new CNL_CE().LL_Traduce_E2(r01);
                return r01;
            }

            // verifico si debo actualizar algo
            If_Actualiza = false;
            If_Chequea = false;
            if (aa_FechaDia.Year == 1900 || FechaServer.ToString("yyyyMMdd") != aa_FechaDia.ToString("yyyyMMdd"))
            {
                If_Actualiza = true;
            }
            else
            {
                if ((FechaServer - aa_FechaDia).TotalSeconds > aa_MaxSegundo) // si ya pasaron 10 minutos, paso a chequear
                {
                    If_Chequea = true;
                }
            }

            // Second timer: 400 s after aa_FechaDia but 350 s after aa_Fecha_Chequea still
            // triggers a check, because 350 is greater than 300.
            if (!If_Actualiza && !If_Chequea) // si no hay que actualizar, y no ha pasado el tiempo de chequeo
            {
                if ((FechaServer - aa_Fecha_Chequea).TotalSeconds > aa_MaxChequeaAct)
                    If_Chequea = true;
            }

            // aa_FechaDia is reset even when Chequea_Act finds nothing to update, so the
            // 600-second window restarts at every check.
            if (If_Actualiza || If_Chequea)
            {
                Chequea_Act(aa_Pasarela_Name, FechaServer, If_Actualiza, aa_Web);
                aa_FechaDia = FechaServer;
            }

            string myC;
            // A non-empty result means the station is past its closing hour; that text becomes the
            // reply and is logged.
            mycond = Connection.Chequea_Hora_Cierre_Est(aa_MyDB, LEntrada_E.Estacion, FechaServer, aa_EGlobales_06GN, ref LSalida);
            if (mycond != "")
            {
                LEntrada_E.SError = mycond; // esta cerrada la estacion
                r01 = LEntrada_E.SError;

                string MyMsg = "";
                bool bMsg = false;
                if (aa_EGlobales_00GN.graba_transaccional_00GN != "")
                    MyMsg = Connection.GrabaFile(aa_FNombre_Real, MyTrama, r01, LSalida);
                else
                    bMsg = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);

                Console.WriteLine(r01);
                if (aa_MyServerPasarela)
                    r01 = new CNL_CE().LL_Traduce_E2(r01);
                return r01;
            }

            // sigo
            try
            {
                string MyData; // si tiene informacion extra

                // primero todas las de escritura
                switch (LEntrada_E.cmd)
                {
                    // Writing operations: inserts of tickets, cancellations, deposits, payments,
                    // messages and station dates.
                    case "01": // busco y si no esta la inserto
                        string MyData_01 = "";
                        ty_EGlobales_01GN MyLEvalida_01GN = new ty_EGlobales_01GN();
                        ty_EGlobales_02GN MyReg_02GN_01 = new ty_EGlobales_02GN();
                        string MyData_01_vendedor = "";

                        switch (LEntrada_E.Tipo)
                        {
                            // The false flag marks a real cancellation; LAT calls the same method
                            // with true. With out LSalida, the method supplies a new LSalida.
                            case "AT": // Anulacion de Ticket
                                r01 = Conn_02.Inserta_AnulaTicket_V03(aa_MyDB, aa_MyServerPasarela, false, FechaServer, aa_EGlobales_00GN, aa_EGlobales_17GN, aa_CodigoValidacionOffline, aa_EGlobales_01GN_H, aa_LEGlobales_01GN, aa_LEGlobales_19GN, aa_LELoteria, LEntrada_E, out LSalida);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_AT(r01);
                                break;
                            case "CE": //Cuadre por Estacion
                                r01 = Conn.Inserta_Cuadre_EfectivoXEstacion(FechaServer, aa_EGlobales_17GN, LEntrada_E);
                                break;
                            case "ICCT": // Inserta Cuadre por Cambio de Turno
                                r01 = Connection.Inserta_Cuadre_CambioTurno(FechaServer, LEntrada_E);
                                break;
                            case "DA": // Deposito Automatico
                                r01 = Connection.Inserta_Deposita_Ticket_Auto(false, FechaServer, LEntrada_E);
                                break;
                            case "DM": // Deposito Manual
                                // The timeout value from aa_D9401 is looked up under the key for
                                // this operation type.
                                int MyD_9401_V1 = Connection.Lee_D9401("DM",aa_D9401);
                                r01 = Connection.Inserta_Deposita_Ticket_Manual(false, FechaServer, LEntrada_E,MyD_9401_V1);
                                break;
                            case "IT": // Inserta Ticket
                                int MyD_9401_V2 = Connection.Lee_D9401("IT", aa_D9401);
                                r01 = Conn_02.Inserta_Ticket_V03(aa_MyDB, aa_MyServerPasarela, aa_EGlobales_00GN, aa_CodigoValidacionOffline,aa_EGlobales_01GN_H, aa_LEGlobales_01GN, aa_LEGlobales_04GN, aa_LEGlobales_05GN, aa_LEGlobales_07GN, aa_EGlobales_17GN, aa_LEGlobales_13GN, aa_LEGlobales_19GN, aa_LESorteo, aa_LEReg9047b, aa_LELoteria, aa_LECGeneral, FechaServer, LEntrada_E,MyD_9401_V2, ref LSalida);

                                // Reply types 80 and 81 reload the caches only if more than 180 s
                                // passed since the previous such reply, and the stamp moves on
                                // every one. Replies at t=0, 100 and 200 s therefore reload at
                                // most at t=0.
                                if (LSalida.repuesta_tipo_9411 == "80" || LSalida.repuesta_tipo_9411 == "81")
                                {
                                    TimeSpan de = FechaServer - aa_Fecha_C_GL_NVL;
                                    if (de.TotalSeconds > aa_MaxChequea_C_GL_NVL)
                                    {
                                        Chequea_Act(aa_Pasarela_Name, FechaServer, true, aa_Web);
                                    }
                                    aa_Fecha_C_GL_NVL = FechaServer;
                                }
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_IT(r01);
                                break;
                            // PSE and PS share one handler.
                            case "PSE": // Pago de Servicios Estructurado
                            case "PS": // Pago de Servicios
                                // The MIDAS and LN blocks refresh their cached tokens in place
                                // before the insert uses them. The LN token is refreshed when the
                                // server time reaches fecha_vence, when its fecha falls on another
                                // day, or when the token is empty.
                                if (aa_UsaMIDAS)
                                {
                                    if (FechaServer >= aa_EToken_MIDAS.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_MIDAS.token == "")
                                        new PagoServicio_MIDAS().Busca_Token(ref aa_EToken_MIDAS);
                                }

                                if (aa_UsaLN)
                                {
                                    if (FechaServer >= aa_EToken_LN.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_LN.token == "")
                                        new PagoServicio_LN().Busca_Token(FechaServer, aa_LEProveedor, ref aa_EToken_LN);
                                }

                                int MyD_9401_V3 = Connection.Lee_D9401("PS", aa_D9401);
                                r01 = Connection.Inserta_Pago_Servicio_V03(FechaServer, LEntrada_E, aa_LEProveedor,aa_LETipoEvento, aa_LEReg9224c, aa_EConf_PS, aa_LProveedor_PS, aa_LServicio_PS, aa_Areg9500a_PS, aa_EToken_MIDAS, aa_EToken_LN, aa_EGlobales_17GN, aa_LReg9229d,MyD_9401_V3);
                                break;
                            case "IG": // ingreso o gasto
                                r01 = Connection.Inserta_Ingreso_Gasto(FechaServer, LEntrada_E, LEntrada_E.Data, aa_EGlobales_17GN);
                                break;
                            case "RBC": // Recarga Balance Cliente 
                                r01 = Connection.Inserta_Recarga_Balance_Cliente(aa_EGlobales_17GN, FechaServer, LEntrada_E, LEntrada_E.Data);
                                break;
                            // The same token refresh runs before the ticket payment, which gets
                            // both tokens and the PT timeout.
                            case "PT": // Pago Ticket
                                if (aa_UsaMIDAS)
                                {
                                    if (FechaServer >= aa_EToken_MIDAS.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_MIDAS.token == "")
                                        new PagoServicio_MIDAS().Busca_Token(ref aa_EToken_MIDAS);
                                }

                                if (aa_UsaLN)
                                {
                                    if (FechaServer >= aa_EToken_LN.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_LN.token == "")
                                        new PagoServicio_LN().Busca_Token(FechaServer, aa_LEProveedor, ref aa_EToken_LN);
                                }
                                int MyD_9401_V4 = Connection.Lee_D9401("PT", aa_D9401);
                                r01 = Conn_02.Inserta_PagoTicket_V03(aa_MyDB, aa_MyServerPasarela,false, FechaServer, LEntrada_E, aa_EConf_PS, aa_EGlobales_00GN, aa_CodigoValidacionOffline, aa_EGlobales_01GN_H, aa_LEGlobales_01GN, aa_LEGlobales_02GN, aa_LEGlobales_05GN, aa_LEGlobales_13GN, aa_LEGlobales_19GN, aa_LELoteria, aa_LEGrupoLot, aa_LECGeneral, aa_LEReg9047b, aa_EToken_MIDAS, aa_EToken_LN,MyD_9401_V4, ref LSalida);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_PT(r01);
                                break;
                            case "MSG": // Mensaje desde Supervisor o Gerente
                                r01 = Connection.Inserta_Mensaje(FechaServer, LEntrada_E);
                                break;
                            case "VED": // lee ultima conexion de la estacion
                                // VED and FES take the station from the session record instead of
                                // LEntrada_E.Estacion.
                                r01 = Connection.Lee_Ult_Fecha_ES_Estacion(LEntrada_E, MyLReg_0201_E.estacion_0201);
                                break;
                            case "FES":
                                r01 = Connection.Inserta_FEntSal(LEntrada_E, MyLReg_0201_E.estacion_0201);
                                break;
                            case "PAC":
                                r01 = Connection.Pasa_Actualiza_Act_U(LEntrada_E);
                                break;
                            case "PMS":
                                r01 = Connection.Pasa_Actualiza_MSG_U(LEntrada_E);
                                break;
                        }
                        break;

                    // Proceso ejecutado por las Estaciones   
                    case "BT14":  /// borra temporal 
                        // Deletes the station's temporary 9014 rows and returns a fixed OK frame.
                        Connection.BorraTemporal_9014(LEntrada_E.Estacion, FechaServer);
                        r01 = "@00#BT14# OK %";
                        break;

                    // Pasa Sorteos
                    case "02":
                        break;

                    // Pasa Matriz
                    case "03":
                        break;

                    // Consultas de Informacion
                    case "11":
                        // Query commands. Most only read, but LPT, LAT, ALNS, LGNN, LDA and LGA
                        // also call the insert methods in preview mode or rebuild caches.
                        switch (LEntrada_E.Tipo)
                        {
                            case "CCE": // Chequea Cuadre por Estacion
                                r01 = Connection.Chequea_EntregaEfectivoXEstacion(FechaServer, LEntrada_E);
                                break;
                            case "CDM": // Chequea Deposito Manual
                                r01 = Connection.Chequea_Deposita_Ticket_Manual(FechaServer, LEntrada_E);
                                break;
                            case "CIG":  // Chequea Ingreso Gasto
                                r01 = Connection.Chequea_Ingreso_Gasto(FechaServer, LEntrada_E, LEntrada_E.Data);
                                break;
                            case "CRBC": // Chequea Recarga Balance Cliente
                                r01 = Connection.Chequea_Recarga_Balance_Cliente(aa_EGlobales_00GN, aa_EGlobales_17GN, FechaServer, LEntrada_E, LEntrada_E.Data);
                                break;
                            case "CICCT": // Chequea Cuadre por Cambio de Turno
                                r01 = Connection.Chequea_Cuadre_CambioTurno(FechaServer, LEntrada_E);
                                break;
                            case "CMSG": // Chequea Mensaje
                                r01 = Connection.Chequea_Mensaje(FechaServer, LEntrada_E);
                                break;
                            // CPT and CPTE share one check, whose reply is translated like a
                            // ticket payment in gateway mode.
                            case "CPT": // Chequea Ticket Pagado
                            case "CPTE":
                                r01 = Conn_02.Chequea_PagoTicket(FechaServer, LEntrada_E);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_PT(r01);
                                break;
                            case "CRT": // Chequea Recarga
                                r01 = Connection.Chequea_Pago_Proveedor(FechaServer, LEntrada_E);
                                break;
                            case "CUS": // Actualiza Conexiones
                                // CUS returns the session's SError as it is, unless that starts
                                // with @00 and the station is 0000; only then is a
                                // connection-settings reply built.
                                r01 = LEntrada_E.SError;
                                if (r01.Substring(0, 3) == "@00" && LEntrada_E.Estacion == "0000") // ya se toma solo LEntrada_E.Estacion)
                                {
                                    ty_EReg0201_C MyReg_0201_E_01 = new ty_EReg0201_C();
                                    if (MyCONSC == "a")
                                    {
                                        // For stations, the temporary 9014 rows of the session
                                        // station are cleared before its connection settings are
                                        // read by user; collectors are read by MAC address.
                                        Connection.BorraTemporal_9014(MyLReg_0201_E.estacion_0201, FechaServer);
                                        MyReg_0201_E_01 = Connection.LConfConection_Est(MyLReg_0201_E.usuario_0201);
                                    }

                                    if (MyCONSC == "c")
                                        MyReg_0201_E_01 = Connection.LConfConection_Colector(MyLReg_0201_E.mac_address_0201);

                                    // Reply layout: station|timestamp, then four groups of
                                    // ip|port|url|net_tipo (nl, rt, va, sg). The 16 group fields
                                    // are trimmed and joined with |.
                                    r01 = "@00#CUS#" + MyLReg_0201_E.estacion_0201 + "|" + FechaServer.ToString("yyyyMMddHHmmss") + "#" + MyReg_0201_E_01.nl_ip_0201.Trim() + "|" + MyReg_0201_E_01.nl_port_0201.Trim() + "|" + MyReg_0201_E_01.nl_url_0201.Trim() + "|" + MyReg_0201_E_01.nl_net_tipo_0201.Trim() +
                                                                                   "|" + MyReg_0201_E_01.rt_ip_0201.Trim() + "|" + MyReg_0201_E_01.rt_port_0201.Trim() + "|" + MyReg_0201_E_01.rt_url_0201.Trim() + "|" + MyReg_0201_E_01.rt_net_tipo_0201.Trim() +
                                                                                   "|" + MyReg_0201_E_01.va_ip_0201.Trim() + "|" + MyReg_0201_E_01.va_port_0201.Trim() + "|" + MyReg_0201_E_01.va_url_0201.Trim() + "|" + MyReg_0201_E_01.va_net_tipo_0201.Trim() +
                                                                                   "|" + MyReg_0201_E_01.sg_ip_0201.Trim() + "|" + MyReg_0201_E_01.sg_port_0201.Trim() + "|" + MyReg_0201_E_01.sg_url_0201.Trim() + "|" + MyReg_0201_E_01.sg_net_tipo_0201.Trim();

                                    // Version "" or 220904 gets the four groups only; any other
                                    // version gets a fifth bt group before the closing %.
                                    if (LEntrada_E.Version == "" || LEntrada_E.Version == "220904")
                                        r01 = r01 + "%";
                                    else
                                        r01 = r01 + "|" + MyReg_0201_E_01.bt_ip_0201.Trim() + "|" + MyReg_0201_E_01.bt_port_0201.Trim() + "|" + MyReg_0201_E_01.bt_url_0201.Trim() + "|" + MyReg_0201_E_01.bt_net_tipo_0201.Trim() + "%";
                                }
                                break;
                            case "LEC": // Lee Estacion Colector
                                r01 = Connection.Lee_reg03GN(LEntrada_E.Estacion, LEntrada_E.Data);
                                break;

                            case "LFS": // Lee Fecha de Sorteos
                                DateTime MyFecha_Fs = new DateTime(1900, 1, 1);
                                string MyActualiza_Fs = "";
                                string MyIfActualiza_Fs = "";
                                // When hay_que_actualizar_Act reports pending updates for the
                                // station, the LFS reply carries "A" after the timestamp;
                                // otherwise that field is empty.
                                if (Connection.hay_que_actualizar_Act(LEntrada_E.Estacion, ref MyFecha_Fs, ref MyActualiza_Fs))
                                {
                                    MyIfActualiza_Fs = "A";
                                }

                                r01 = "@00#LFS#" + FechaServer.ToString("yyyyMMddHHmmss") + "|" + MyIfActualiza_Fs + "%";
                                break;

                            case "LSFS": // Lee Fecha de Sorteos
                                r01 = "@00#LSFS#" + FechaServer.ToString("yyyyMMddHHmmss") + "%";
                                break;
                            case "LPU":
                                r01 = Connection.Lee_PermisosXUsuario(LEntrada_E.Usuario, true);
                                break;
                            case "LMA":
                                r01 = Connection.Lee_MSG_Act(LEntrada_E.Usuario, LEntrada_E.Estacion, FechaServer, aa_MyGBanca);
                                break;
                            case "LTD1":   // lee tiket detalle de la tabla 9011
                            case "LTD4":   // leer tiket detalle de la tabla 9014
                                // LTD1 and LTD4 need at least two characters of data, because the
                                // first two name the issuing consortium.
                                MyData = LEntrada_E.Data.ToString().Trim();
                                if (MyData.Length < 2)
                                {
                                    r01 = "@01#" + LEntrada_E.Tipo + "#La Trama No Esta Completa%";
                                    break;
                                }

                                // For data "ab123" the key is "AB". It is mapped through 02GN to a
                                // consortium, then through 01GN to that consortium's record.
                                MyData_01 = MyData.Substring(0, 2).ToString().ToUpper().Trim();
                                MyLEvalida_01GN = new ty_EGlobales_01GN();
                                MyReg_02GN_01 = Connection.Busca_EGlobales_02GN(MyData_01, aa_LEGlobales_02GN);
                                if (MyReg_02GN_01.consorcio_a_02GN != "")
                                {
                                    MyLEvalida_01GN = Connection.Busca_EGlobales_01GN(MyReg_02GN_01.consorcio_a_02GN, aa_LEGlobales_01GN);
                                }

                                // No matching consortium record means the ticket is local, and it
                                // is read from table 9011 or 9014 by type; otherwise the other
                                // consortium is queried.
                                if (MyLEvalida_01GN.consorcio_a_01GN == "")
                                {
                                    if (LEntrada_E.Tipo == "LTD1")
                                        r01 = Connection.Lee_ticket_Detalle_9011(aa_LELoteria, LEntrada_E.Data);

                                    if (LEntrada_E.Tipo == "LTD4")
                                        r01 = Connection.Lee_ticket_Detalle_9014(aa_LELoteria, LEntrada_E.Data);
                                }
                                else
                                {
                                    r01 = Connection.Lee_ticket_Detalle_OConsorcio(FechaServer, LEntrada_E, MyLEvalida_01GN);
                                }

                                break;

                            case "LNG": // Lee Numeros Ganadores
                                r01 = Connection.leeNumGanadores(aa_LELoteria, aa_LEGlobales_01GN, LEntrada_E.Data, FechaServer);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_LNG(r01);
                                break;
                            case "LNGJE": // Lee Numeros Ganadores JUGADAS ESPERIALES
                                r01 = Connection.leeNumGanadores_Jugadas_Rapidas(aa_LELoteria, aa_LEGlobales_01GN, LEntrada_E.Data, FechaServer);
                                break;
                            case "LNGG": // Lee Numeros Ganadores X Grupo
                                r01 = Connection.leeNumGanadoresXGrupo(LEntrada_E.Data);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_LNG(r01);
                                break;

                            case "LAL": // Lee Acumulados
                                r01 = Connection.leeAcumuladoXLot(aa_LEGlobales_01GN, aa_LELoteria, LEntrada_E.Data);
                                break;
                            case "LALR": // Lee Acumulados de LR
                                r01 = Connection.Lee_Acumulado_LR(aa_LEGlobales_01GN, aa_LELoteria, LEntrada_E.Data);
                                break;
                            case "LAJP": // Lee Acumulados de JP
                                r01 = Connection.Lee_Acumulado_JP(aa_LEGlobales_01GN, aa_LELoteria, LEntrada_E.Data);
                                break;

                            case "LDP":    // lee loteria del dia desde el momento del juego  (parciales) 
                                ty_EConBanEst MyEst_Di_P = Connection.Lee_ConBanDEst(LEntrada_E.Estacion);
                                // The station's consortium comes from Lee_ConBanDEst and drives
                                // the partial lottery-of-the-day read.
                                r01 = Connection.Lee_Loteria_Del_Dia_Part(aa_LEGlobales_01GN, aa_LEGlobales_07GN, aa_LEGlobales_19GN, aa_LESorteo, aa_LELoteria, LEntrada_E.Estacion, MyEst_Di_P.consorcio_9002, FechaServer, true);
                                break;
                            case "LDG":    // lee loteria del dia con sus combinados para buscar en la red
                                r01 = Connection.Lee_LoteriaDelMismoDiaXGrupoRed(aa_LELoteria, LEntrada_E, FechaServer);
                                break;
                            case "LDA":    // lee loteria  del dia con  sus Acumulados 
                                List<ty_ESorteoAcumulado> MySorteosAcumulados_RED = new List<ty_ESorteoAcumulado>();
                                // Accumulated amounts gathered while reading are merged back into
                                // the cached lottery list, so later calls see them.
                                r01 = Connection.Lee_LoteriaDelMismoDiaRed(aa_LELoteria, aa_LEGlobales_01GN, aa_LEGlobales_19GN, LEntrada_E, FechaServer, ref MySorteosAcumulados_RED);
                                if (MySorteosAcumulados_RED.Count > 0)
                                {
                                    Connection.Actualiza_LELoteria(MySorteosAcumulados_RED, ref aa_LELoteria);
                                }
                                break;
                            case "LDR":  // Lee Loteria Del Dia para Rapidas
                                r01 = Connection.Lee_Loteria_Del_Dia_Rap(LEntrada_E, true);
                                break;
                            case "LPC":
                                r01 = Connection.Lee_Loterias_Procesada(LEntrada_E, true);
                                break;

                            case "LED": // Lee Estacion Default
                                string Lee_Estacion_Default_cond = "";
                                r01 = Connection.Lee_Estacion_Default(LEntrada_E.Data, aa_MyGBanca, true, ref Lee_Estacion_Default_cond);
                                break;
                            case "LCL":  // Lee Cliente
                                r01 = Connection.Lee_Cliente(FechaServer, LEntrada_E.Data, true);
                                break;
                            case "LCJ":   // Lee Combina Jugada por combinado
                                r01 = Connection.lee_Combina_Jugada_x_LNJ(LEntrada_E.Data);
                                break;
                            case "LGS": // consulto ticket ganador por serial
                                MyData = LEntrada_E.Data.ToString().Trim();
                                // LGS uses the same two-character consortium routing as LTD1 and
                                // LTD4; only local results are translated in gateway mode.
                                if (MyData.Length < 2)
                                {
                                    r01 = "@01#LGS#La Trama No Esta Completa%";
                                    break;
                                }

                                MyData_01 = MyData.Substring(0, 2).ToString().ToUpper().Trim();
                                MyLEvalida_01GN = new ty_EGlobales_01GN();
                                MyReg_02GN_01 = Connection.Busca_EGlobales_02GN(MyData_01, aa_LEGlobales_02GN);
                                if (MyReg_02GN_01.consorcio_a_02GN != "")
                                    MyLEvalida_01GN = Connection.Busca_EGlobales_01GN(MyReg_02GN_01.consorcio_a_02GN, aa_LEGlobales_01GN);

                                if (MyLEvalida_01GN.consorcio_a_01GN == "")
                                {
                                    r01 = Connection.Consulta_TicketGanadorXSerial(true, aa_MyServerPasarela, FechaServer, LEntrada_E);
                                    if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_LGS(r01);
                                }
                                else
                                {
                                    r01 = Connection.Consulta_TicketGanadorXSerialOConsorcio(true, FechaServer, LEntrada_E, MyLEvalida_01GN);
                                }
                                break;


                            case "CIT": // chequea si se inserto el ticket
                                r01 = Conn_02.Chequea_InsertoTicket(true, aa_MyServerPasarela, FechaServer, LEntrada_E);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_IT(r01);
                                break;

                            case "LTE": // Lee Tipos de pago de Servicios
                                r01 = Connection.Lee_Proveedores_C(true);
                                break;

                            case "LTD":  // Lee Tipo Documento X Grupo
                                r01 = Connection.Lee_TipoDoc_XG(LEntrada_E.Data, true);
                                break;
                            case "LMG": // Lee Mensaje Grupo
                                r01 = Connection.Lee_MSG_Grupo();
                                break;
                            case "LMD":  // Lee Mensaje Detallado
                                r01 = Connection.Lee_MSG_Detalle(FechaServer, LEntrada_E.Data);
                                break;

                            case "TEV": // Tipos de Eventos
                                r01 = Connection.Lee_TipoEventos_Directo(true, LEntrada_E.Data, aa_LETipoEvento);
                                break;
                            case "TEV1": // Eventos del Tipo
                                r01 = Connection.Lee_Eventos_UT(LEntrada_E, aa_LETipoEvento, ref aa_LEEvento);
                                break;
                            case "TEV2": // Secciones del Evento
                                r01 = Connection.Lee_Seccion_UT(LEntrada_E, aa_LETipoEvento);
                                break;
                            case "TEV3": // Evento Reservado
                                r01 = Connection.Reservacion_UT(LEntrada_E, aa_LETipoEvento);
                                break;
                            case "TEV4": // Evento Factura
                                r01 = Connection.Factura_UT(FechaServer, LEntrada_E, aa_LETipoEvento, aa_LEProveedor, aa_LEEvento, aa_MyGBanca);
                                break;

                            case "LAS":
                                r01 = Connection.Lee_Aseguradora_Directo(true, aa_LEAseguradora);
                                break;
                            case "LAS1":
                                r01 = Connection.Lee_Plan_Aseguradora_Local(LEntrada_E);
                                break;
                            case "LAS2":
                                r01 = Connection.Lee_Tipo_Vehiculo_Local(true);
                                break;
                            case "LAS3":
                                r01 = Connection.Lee_Marcas_Local(LEntrada_E);
                                break;
                            case "LAS4":
                                r01 = Connection.Lee_Modelos_Local(LEntrada_E);
                                break;
                            case "LAS5":
                                r01 = Connection.Lee_Datos_Cedula_Local(LEntrada_E);
                                break;
                            case "LAS6":
                                r01 = Connection.Lee_Tarifa_Local(LEntrada_E);
                                break;
                            case "LAS7":
                                r01 = MySeguro.Factura_SV(FechaServer, LEntrada_E, aa_LEAseguradora, aa_LEProveedor, aa_MyGBanca);
                                break;
                            case "LAS8":
                                r01 = Connection.Lee_Productos(LEntrada_E);
                                break;
                            case "LAS9":
                                r01 = MySeguro.Lee_ReImpresoSeguro(FechaServer, LEntrada_E, aa_LEAseguradora, aa_LEProveedor, aa_MyGBanca);
                                break;
                            case "LAS10":
                                r01 = MySeguro.Lee_Poliza(FechaServer, LEntrada_E, aa_LEAseguradora, aa_LEProveedor, aa_MyGBanca);
                                break; 
                            case "LAS11":
                                r01 = Connection.Lee_Color_Vehiculo(LEntrada_E);
                                break;                               

                            case "LMI": // Lee Mensaje Interno 
                                r01 = Connection.Lee_MSG_Interna(LEntrada_E.Estacion);
                                break;

                            case "LPT":  // lee pago de ticket
                                int MyD_9401_V5 = Connection.Lee_D9401("PT", aa_D9401);
                                // Same payment routine as PT with the preview flag set to true,
                                // using the PT timeout.
                                r01 = Conn_02.Inserta_PagoTicket_V03(aa_MyDB, aa_MyServerPasarela, true, FechaServer, LEntrada_E, aa_EConf_PS, aa_EGlobales_00GN, aa_CodigoValidacionOffline, aa_EGlobales_01GN_H, aa_LEGlobales_01GN, aa_LEGlobales_02GN, aa_LEGlobales_05GN, aa_LEGlobales_13GN, aa_LEGlobales_19GN, aa_LELoteria, aa_LEGrupoLot, aa_LECGeneral, aa_LEReg9047b, aa_EToken_MIDAS, aa_EToken_LN, MyD_9401_V5, ref LSalida);
                                if (aa_MyServerPasarela)
                                    r01 = new CNL_CE().LL_Traduce_LPT(r01);
                                break;
                            case "LAT":  // lee anular ticket
                                r01 = Conn_02.Inserta_AnulaTicket_V03(aa_MyDB, aa_MyServerPasarela, true, FechaServer, aa_EGlobales_00GN, aa_EGlobales_17GN, aa_CodigoValidacionOffline, aa_EGlobales_01GN_H, aa_LEGlobales_01GN, aa_LEGlobales_19GN, aa_LELoteria, LEntrada_E, out LSalida);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_AT(r01);
                                break;

                            case "CAT":  // pregunto si el ticket fue anulado
                            case "CATE":
                                r01 = Conn_02.Chequea_Anulo_Ticket(FechaServer, LEntrada_E);
                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_AT(r01);
                                break;

                            case "LGNN":      // Lee datos generales
                                // The insurer cache is refreshed before the general data reply is
                                // built.
                                aa_LEAseguradora = Connection.Lee_Aseguradora_GN();
                                r01 = Connection.Lee_Gen_Datos(MyCONSC, aa_EGlobales_00GN, aa_LEGlobales_01GN, aa_LEGlobales_02GN, aa_LEGlobales_07GN, aa_LEGlobales_19GN, aa_LESorteo, aa_LELoteria, aa_LEFechaNoSorteo, aa_LEPaquetico, FechaServer, LEntrada_E.Usuario, LEntrada_E.Estacion, LEntrada_E.Data, aa_MyGBanca);
                                break;
                            case "LGA":
                            case "LGAP": // Lee generas Autorizar Parte Usa  LOTERIA
                                ty_ELoteria MyLocLeGA = new ty_ELoteria();
                                // Data is group[|extra]. Only the first part, trimmed, is used; an
                                // empty group returns an incomplete-frame error.
                                string[] tr_GL = LEntrada_E.Data.Split('|');
                                int Total_GL = tr_GL.Length;
                                if (!(Total_GL == 1 || Total_GL == 2))
                                    r01 = "@01#" + LEntrada_E.Tipo + "#La Trama No Esta Completa%";

                                string vcGrupo_01 = tr_GL[0].ToString().Trim();
                                if (vcGrupo_01 == "")
                                {
                                    r01 = "@01#" + LEntrada_E.Tipo + "#La Trama No Esta Completa%";
                                    break;
                                }
                                MyLocLeGA = Connection.Busca_ELoteriaXGrupo(vcGrupo_01, aa_LELoteria);
                                // On a miss, a reload within 90 s of the last one returns error
                                // "a" at once. Otherwise draws and lotteries are reloaded and the
                                // lookup retried, and a second miss returns error "b".
                                if (MyLocLeGA == null)
                                {
                                    if ((FechaServer - aa_Fecha_CQ_OC).TotalSeconds <= aa_MaxChequeaOC)
                                    {
                                        r01 = "@01#" + LEntrada_E.Tipo + "#No Pudo Leer Loteria De " + vcGrupo_01 + " a%";
                                        break;
                                    }

                                    // The stamp is set before reloading, so even a reload that
                                    // still misses blocks further reloads for 90 s.
                                    aa_Fecha_CQ_OC = FechaServer;
                                    aa_LESorteo = Connection.Lee_Sorteos_LN_URL(aa_LEGlobales_01GN, FechaServer);
                                    if (aa_MyDB == "odb")
                                        aa_LELoteria = Connection.Lee_Loteria_Del_Dia_Local_odb(aa_EGlobales_00GN, aa_LEGlobales_01GN, aa_LEGlobales_07GN, aa_LESorteo, FechaServer);

                                    if (aa_MyDB == "pg")
                                        aa_LELoteria = Connection.Lee_Loteria_Del_Dia_Local_pg(aa_EGlobales_00GN, aa_LEGlobales_01GN, FechaServer);

                                    MyLocLeGA = Connection.Busca_ELoteriaXGrupo(vcGrupo_01, aa_LELoteria);
                                    if (MyLocLeGA == null)
                                    {
                                        r01 = "@01#" + LEntrada_E.Tipo + "#No Pudo Leer Loteria De " + vcGrupo_01 + " b%";
                                        break;
                                    }
                                }

                                ty_EGlobales_01GN MyGL_01GN_C = new ty_EGlobales_01GN();
                                // A lottery with consorcio_a_9007b set whose consortium is in 01GN
                                // is served by the other consortium; otherwise LGA or LGAP reads
                                // it locally.
                                if (MyLocLeGA.consorcio_a_9007b != "")
                                {
                                    MyGL_01GN_C = Connection.Busca_EGlobales_01GN(MyLocLeGA.consorcio_a_9007b, aa_LEGlobales_01GN);
                                }

                                if (MyGL_01GN_C.consorcio_a_01GN == "")
                                {
                                    if (LEntrada_E.Tipo == "LGA")
                                        r01 = Connection.Lee_Datos_Grupo_Lot_Aut(LEntrada_E.Estacion, vcGrupo_01);

                                    if (LEntrada_E.Tipo == "LGAP")
                                        r01 = Connection.Lee_Datos_Grupo_Lot_Aut_Parte(LEntrada_E.Usuario, aa_MyGBanca, FechaServer, LEntrada_E.Estacion, vcGrupo_01);
                                }
                                else
                                {
                                    r01 = Connection.Lee_Datos_Grupo_Lot_Aut_OConsorcio(FechaServer, LEntrada_E, MyGL_01GN_C);
                                }

                                break;

                            case "LCE": // Lee Cuadre por Estacion
                                r01 = Conn.Lee_Cuadre_EfectivoXEstacionHastaElMomento("LCE", true, FechaServer, LEntrada_E, "X");
                                break;
                            case "LCT": // Lee Cuadre por Cambio de Turno
                                r01 = Conn.Lee_Cuadre_EfectivoXEstacionHastaElMomento("LCT", true, FechaServer, LEntrada_E, aa_EGlobales_00GN.usa_cuadre_dia_act_00GN);
                                break;
                            case "CVR": // Lee Cuadre de Venta Por Colector Resumen
                                r01 = Connection.Lee_Cuadre_VentasXEstCorteRes(FechaServer, LEntrada_E);
                                break;
                            case "CVRR": // Lee Cuadre de Venta Por Colector Resumen Resultados
                                r01 = Connection.Lee_Cuadre_VentasXEstCorteRes_PR(FechaServer, LEntrada_E);
                                break;
                            case "CVRRH": // Lee Cuadre de Venta Por Colector Resumen Resultados Hoy
                                r01 = Connection.Lee_Cuadre_VentasXEstCorteRes_Hoy(FechaServer, LEntrada_E);
                                break;
                            case "CVDR": // Lee Cuadre de Venta Por Colector Detalle de Resultados
                                r01 = Connection.Lee_Cuadre_VentasXEstCorteDet_PR(FechaServer, LEntrada_E);
                                break;
                            case "CVDRH": // Lee Cuadre de Venta Por Colector Detalle de Resultados Hoy
                                r01 = Connection.Lee_Cuadre_VentasXEstCorteDet_Hoy(FechaServer, LEntrada_E);
                                break;
                            case "CVD": // Lee Cuadre de Venta Por Colector Detalle
                                r01 = Connection.Lee_Cuadre_VentasXEstCorteDet(FechaServer, LEntrada_E);
                                break;
                            case "CBPC": // Lee Cuadre Beneficio  por Colector Resumen
                                r01 = Connection.Lee_Cuadre_BenPerColectorRes(FechaServer, LEntrada_E);
                                break;
                            case "CBPCD": // Lee Cuadre Beneficio  por Colector Detallado
                                r01 = Connection.Lee_Cuadre_BenPerColectorDet(FechaServer, LEntrada_E);
                                break;

                            case "LFNS":
                                // An empty result from Pasa_FechaNoSorteoXGL is reported as an
                                // error; anything else is wrapped as @00#LFNS#...%.
                                r01 = Connection.Pasa_FechaNoSorteoXGL(aa_LEFechaNoSorteo, LEntrada_E.Data);
                                if (r01 == "")
                                    r01 = "@01#LFNS#No Pudo Leer Fechas de No sorteo%";
                                else
                                    r01 = "@00#LFNS#" + r01 + "%";
                                break;
                            case "LNS":
                                int NumSR_LNS = 0;
                                decimal Acumulado_LNS = 0;
                                bool Bo_LNS = false;
                                // Reply is number|accumulated on success, for example
                                // "@00#LNS#12|500.00%" when 12 and 500.00 come back.
                                Bo_LNS = Connection.Pasa_NumSorteo(aa_LELoteria, LEntrada_E.Data, out NumSR_LNS, out Acumulado_LNS);
                                if (!Bo_LNS)
                                    r01 = "@01#LNS#No Pudo Leer NumSorteo%";
                                else
                                    r01 = "@00#LNS#" + NumSR_LNS.ToString() + "|" + Acumulado_LNS.ToString() + "%";
                                break;
                            case "ALNS":
                                // Reads a fresh server time and rebuilds the cached lottery list
                                // with the odb reader.
                                DateTime MyFecha_ALNS = Connection.Lee_Fecha_Servidor();

                                aa_LELoteria = Connection.Lee_Loteria_Del_Dia_Local_odb(aa_EGlobales_00GN, aa_LEGlobales_01GN, aa_LEGlobales_07GN, aa_LESorteo, MyFecha_ALNS);

                                r01 = "@00#ALNS#TODO OK%";
                                break;
                            case "LNSJP":
                                int NumSRJp_LNS = 0;
                                decimal Acumulado_LNSJp = 0;
                                bool Bo_LNSJp = false;
                                Bo_LNSJp = Connection.Pasa_NumSorteo_JP(LEntrada_E.Data, out NumSRJp_LNS, out Acumulado_LNSJp);
                                if (!Bo_LNSJp)
                                    r01 = "@01#LNSJP#No Pudo Leer NumSorteo%";
                                else
                                    r01 = "@00#LNSJP#" + NumSRJp_LNS.ToString() + "|" + Acumulado_LNSJp.ToString() + "%";
                                break;
                            case "RREC":
                                r01 = Connection.Lee_RetiroEfectivoColector(FechaServer, LEntrada_E);
                                break;
                            case "RALV":
                                r01 = Connection.Lee_AlternoVentaColector(FechaServer, LEntrada_E);
                                break;
                            case "REL": // Estaciones con cambio de turno sin cuadrar
                                r01 = Connection.Lee_Estaciones_Logueadas(FechaServer, LEntrada_E);
                                break;
                            case "LTR":
                                r01 = Connection.lee_Detalle_Recarga(FechaServer, LEntrada_E);
                                break;
                            case "LCP":
                                if (aa_UsaMIDAS)
                                {
                                    if (FechaServer >= aa_EToken_MIDAS.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_MIDAS.token == "")
                                        new PagoServicio_MIDAS().Busca_Token(ref aa_EToken_MIDAS);
                                }

                                if (aa_UsaLN)
                                {
                                    if (FechaServer >= aa_EToken_LN.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_LN.token == "")
                                        new PagoServicio_LN().Busca_Token(FechaServer, aa_LEProveedor, ref aa_EToken_LN);
                                }
                                r01 = Connection.lee_PostPagoContrato(FechaServer, LEntrada_E, aa_LEProveedor, aa_LEReg9224c, aa_EConf_PS, aa_LProveedor_PS, aa_LServicio_PS, aa_Areg9500a_PS, aa_EToken_MIDAS, aa_EToken_LN);
                                break;
                            case "CPS":
                                if (aa_UsaMIDAS)
                                {
                                    if (FechaServer >= aa_EToken_MIDAS.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_MIDAS.token == "")
                                        new PagoServicio_MIDAS().Busca_Token(ref aa_EToken_MIDAS);
                                }

                                if (aa_UsaLN)
                                {
                                    if (FechaServer >= aa_EToken_LN.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_LN.token == "")
                                        new PagoServicio_LN().Busca_Token(FechaServer, aa_LEProveedor, ref aa_EToken_LN);
                                }
                                r01 = Connection.Consulta_Pago_Servicio_V03(LEntrada_E);
                                break;
                            case "CUR":
                                r01 = Connection.Lee_10Ult_Recarga(LEntrada_E.Estacion, true);
                                break;
                            case "LSD":
                                // The data must split into exactly three |-separated parts, and
                                // only the first is used as the serial: "A1|x|y" gives "A1".
                                string[] tr_SD1 = LEntrada_E.Data.Split('|');
                                if (tr_SD1.Count() != 3)
                                    r01 = "@01#" + LEntrada_E.Tipo + "#EU: Error En Trama%";
                                else
                                {
                                    var MySerial_SD1 = tr_SD1[0].ToString().Trim();
                                    r01 = Connection.Lee_Serial_DDia(LEntrada_E.Tipo, MySerial_SD1);
                                }

                                if (aa_MyServerPasarela) r01 = new CNL_CE().LL_Traduce_LSD(r01);
                                break;


                            case "LGLFD":
                                r01 = Conn_02.LTikectXLotFecha_Det(true, FechaServer, LEntrada_E);
                                break;

                            case "LGLFR":
                                r01 = Conn_02.LTikectXLotFecha_Res(true, FechaServer, LEntrada_E);
                                break;

                            case "LBV":    // lee Bloque Valor
                                r01 = Conn.Lee_BloqueValor(FechaServer, LEntrada_E);
                                break;

                            // Tokens are refreshed as in the payment commands, but only the MIDAS
                            // token is passed to the paquetico provider read.
                            case "LPPQ":    // Lee Proveedores Para Paqueticos
                                if (aa_UsaMIDAS)
                                {
                                    if (FechaServer >= aa_EToken_MIDAS.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_MIDAS.token == "")
                                        new PagoServicio_MIDAS().Busca_Token(ref aa_EToken_MIDAS);
                                }

                                if (aa_UsaLN)
                                {
                                    if (FechaServer >= aa_EToken_LN.fecha_vence || FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_LN.token == "")
                                        new PagoServicio_LN().Busca_Token(FechaServer, aa_LEProveedor, ref aa_EToken_LN);
                                }
                                r01 = Connection.lee_ProveedorPaqueticosPagoContrato(FechaServer, LEntrada_E, aa_LEProveedor, aa_EConf_PS, aa_LProveedor_PS, aa_Areg9500a_PS, aa_EToken_MIDAS);
                                break;

                            // Unhandled query types leave r01 empty and end as the NET error.
                            default: // comandos que aun no hago en el Web
                                break;

                        }

                        break;
                    // Consultas de Informacion - fin de comandos

                    // mensajes del sistema
                    case "20": // mensajes a estacion
                        break;

                    default:
                        break;
                }

            }
            catch (Exception erh)
            {
                // Any exception during dispatch discards any partial reply and answers with the
                // NET error.
                r01 = "@01#NET#No Entiende Esta Trama%";
                // If logging or translation fails, the fallback NPR message is written against
                // Estacion_V and returned.
                try
                {
                    Console.WriteLine(r01);
                    MyB = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);
                    if (aa_MyServerPasarela)
                        r01 = new CNL_CE().LL_Traduce_E2(r01);
                    return r01;
                }
                catch (Exception e)
                {
                    r01 = "@01#NPR#No Pudo Responder Este Serial " + r01 + ExtraMSG; ;
                    MyB = Connection.Graba_MSG_A_Est(Estacion_V, "C", r01);
                    if (aa_MyServerPasarela)
                        r01 = new CNL_CE().LL_Traduce_E2(r01);
                    return r01;
                }
            }

            try
            {
                // An empty reply becomes the NET error and is returned without being logged.
                if (r01 == "")
                {
                    r01 = "@01#NET#No Entiende Esta Trama%";
                    if (aa_MyServerPasarela)
                        r01 = new CNL_CE().LL_Traduce_E2(r01);
                    return r01;
                }

                Console.WriteLine(r01);
                string MyMsg = "";
                bool bMsg = false;
                // Reply logging uses the same rule as the early exits: transactional GrabaFile
                // when set, plain disk write otherwise.
                if (aa_EGlobales_00GN.graba_transaccional_00GN != "")
                    MyMsg = Connection.GrabaFile(aa_FNombre_Real, MyTrama, r01, LSalida);
                else
                    bMsg = MyLib.GrabaFile_Disco(aa_FNombre_Real, r01);

                return r01;
            }
            catch (Exception e)
            {
                // Reached only if logging the reply throws; the caller then gets the NPR message.
                r01 = "@01#NPR#No Pudo Responder Este Serial " + r01 + ExtraMSG; ;
                MyB = Connection.Graba_MSG_A_Est(Estacion_V, "C", r01);
                if (aa_MyServerPasarela)
                    r01 = new CNL_CE().LL_Traduce_E2(r01);
                return r01;
            }

            // fin de enviar

        }   // fin del RecibeCMD

        /// <summary>
        /// Reloads all static caches. With ii_If_Actualiza false, it first asks
        /// hay_que_actualizar_Pas and returns if no update is pending. The order matters because
        /// later reads take earlier results: 00GN before 13GN, 01GN before draws, draws before
        /// lotteries, lotteries before authorization and no-draw dates, providers before the
        /// MIDAS/LN flags, and flags before tokens.
        /// </summary>
        private void Chequea_Act(string ii_Pasarela_Name, DateTime ii_FechaServer, bool ii_If_Actualiza, bool ii_Web)
        {
            // Stamped first, so a check that finds nothing still restarts the 300-second timer.
            aa_Fecha_Chequea = ii_FechaServer;
            bool MyB = ii_If_Actualiza;
            var Conn_01 = new CNL_DB();
            var Conn = new CNL_DB_03();
            var Conn_02 = new CNL_TT();

            DateTime FechaMomento = ii_FechaServer;
            // hay_que_actualizar_Pas may change FechaMomento by ref; that value is later recorded
            // by Pasa_Actualiza_Pas_U.
            if (!MyB)
            {
                if (Conn_01.hay_que_actualizar_Pas(ii_Pasarela_Name, ref FechaMomento))
                    MyB = true;
            }

            if (!MyB)
                return;

            // From here every cache is replaced wholesale with the new lists.
            aa_D9401 = Conn_01.Lee_conf_TimeOutXAll();
            aa_EGlobales_00GN = Conn_01.Lee_Globales_00GN_odb_pg(aa_MyDB, ii_Web);
            aa_LEGlobales_01GN = Conn_01.Lee_Globales_01GN_odb_pg(aa_MyDB);
            E_VGlobales My00GN_VGlobales = Conn_01.LLena_EVGlobales();
            // Uses the consortium named in Consorcio_Hacienda, which LLena_EVGlobales reports.
            aa_EGlobales_01GN_H = Conn_01.Lee_01GN_odb_pg(aa_MyDB, My00GN_VGlobales.Consorcio_Hacienda);
            aa_LEGlobales_02GN = Conn_01.Lee_Globales_02GN_odb_pg(aa_MyDB);
            aa_LEGlobales_04GN = Conn_01.Lee_Globales_04GN_odb_pg(aa_MyDB);
            aa_LEGlobales_05GN = Conn_01.Lee_Globales_05GN_odb_pg(aa_MyDB);
            aa_EGlobales_06GN = Conn_01.Lee_Globales_06GN_odb_pg(aa_MyDB, ii_FechaServer);
            aa_LEGlobales_07GN = Conn_01.Lee_Globales_07GN_odb_pg(aa_MyDB);

            // Cleared on every load and filled only when the settings say to connect to Hacienda.
            aa_LEGlobales_13GN = new List<NL_Est_HA.E_Globales_13GN>();
            if (aa_EGlobales_00GN.if_conecta_hacienda_00GN)
                aa_LEGlobales_13GN = new CNL_HA().Lee_Globales_13GN_odb_pg(aa_MyDB);

            aa_EGlobales_17GN = Conn_01.Lee_Globales_17GN_odb_pg(aa_MyDB);
            aa_LEGlobales_19GN = Conn_01.Lee_Globales_19GN_odb_pg(aa_MyDB);
            aa_LEProveedor = Conn_01.Lee_Proveedores_odb_pg(aa_MyDB);
            // Each flag tests the provider list just loaded for one code.
            aa_UsaMIDAS = Conn.Lee_Proveedores_odb_pg("MIDAS", aa_LEProveedor);
            aa_UsaUTD = Conn.Lee_Proveedores_odb_pg("UTD", aa_LEProveedor);
            aa_UsaLN = Conn.Lee_Proveedores_odb_pg("LN", aa_LEProveedor);
            aa_LReg9229d = Conn_01.Lee_reg9229d(aa_MyGBanca);
            // Event types are built from the 9229d records read on the line above.
            aa_LETipoEvento = Conn_01.Lee_TipoEventos_GN(aa_LReg9229d);
            // The event cache is emptied here; TEV1 refills it by ref.
            aa_LEEvento = new List<ty_EEvento>();
            aa_LEAseguradora = Conn_01.Lee_Aseguradora_GN();

            aa_LEReg9401 = new List<E_reg9401>();
            aa_LEReg9403 = new List<E_reg9403>();

            // The 9401 and 9403 tables are read only when bitacora or transactional logging is
            // set, and stay empty otherwise.
            if (aa_EGlobales_00GN.graba_bitacora_00GN != "" || aa_EGlobales_00GN.graba_transaccional_00GN != "")
            {
                aa_LEReg9401 = Conn_01.Lee_Reg9401();
                aa_LEReg9403 = Conn_01.Lee_Reg9403();
            }
            // Draws must be loaded before the odb lottery build that consumes them; the pg build
            // does not take them.
            aa_LESorteo = Conn_01.Lee_Sorteos_LN_URL(aa_LEGlobales_01GN, ii_FechaServer);
            if (aa_MyDB == "odb")
                aa_LELoteria = Conn_01.Lee_Loteria_Del_Dia_Local_odb(aa_EGlobales_00GN, aa_LEGlobales_01GN, aa_LEGlobales_07GN, aa_LESorteo, ii_FechaServer);

            if (aa_MyDB == "pg")
                aa_LELoteria = Conn_01.Lee_Loteria_Del_Dia_Local_pg(aa_EGlobales_00GN, aa_LEGlobales_01GN, ii_FechaServer);

            aa_LELotAct = Conn_01.Lee_TLot_Act_XGLot();
            if (aa_MyDB == "odb")
                aa_LEGrupoLot = Conn_01.Lee_LEGrupoLot_odb();
            if (aa_MyDB == "pg")
                aa_LEGrupoLot = Conn_01.Lee_LEGrupoLot_pg();

            // Depends on the lottery list built just above.
            aa_EGlobales_00GN.if_NecAutorizacion = Conn_01.Busca_if_NecAutorizacion(aa_LELoteria);
            if (aa_MyDB == "odb")
                aa_LECGeneral = Conn_02.LLena_VentaMax_X_Ticket_odb(ii_FechaServer);
            if (aa_MyDB == "pg")
                aa_LECGeneral = Conn_02.LLena_VentaMax_X_Ticket_pg(ii_FechaServer);
            aa_LEFechaNoSorteo = Conn_01.Lee_FechaNoSorteo(aa_LELoteria, aa_LEGlobales_01GN, ii_FechaServer);
            // Records that this gateway is updated, using FechaMomento as returned by the check.
            Conn_01.Pasa_Actualiza_Pas_U(ii_Pasarela_Name, FechaMomento);
            aa_LEReg9224c = Conn_01.Lee_Reg9224c();
            aa_LEReg9047b = Conn_01.Lee_Seriales_DDia_Local(aa_MyDB, aa_MyServerPasarela, aa_MyNecesitaSerial, ii_FechaServer ,aa_Pasarela_Name, aa_MyVersion_Act, aa_MyGBanca, aa_LEGlobales_01GN); // este lo dejo en consola solamente

            // para pagar los paqueticos 
            PagoServicio MyLPS = new PagoServicio();
            // Fresh payment configuration dated at this load.
            aa_EConf_PS = new E_Conf();
            aa_EConf_PS.fecha_D = ii_FechaServer;
            aa_EConf_PS.fecha_Esp = aa_EConf_PS.fecha_D.ToString("yyMMdd");
            aa_LProveedor_PS = Conn_01.Lee_Proveedores_odb_pg(aa_MyDB);
            aa_LServicio_PS = MyLPS.Leer_Servicios();
            aa_Areg9500a_PS = MyLPS.Leer_reg9500a();

            // Both tokens start empty. A provider whose flag is off keeps an empty token until the
            // next load.
            aa_EToken_MIDAS = new E_Token();
            aa_EToken_LN = new E_Token();

            if (aa_UsaMIDAS)
            {
                // Starts from the stored token for MIDAS and fetches a new one only when the
                // stored one fails the check below.
                aa_EToken_MIDAS = MyLPS.Leer_reg9500d(ii_FechaServer, "MIDAS");

                if (ii_FechaServer >= aa_EToken_MIDAS.fecha_vence || ii_FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_MIDAS.token == "")
                    new PagoServicio_MIDAS().Busca_Token(ref aa_EToken_MIDAS);
            }

            if (aa_UsaLN)
            {
                aa_EToken_LN = MyLPS.Leer_reg9500d(ii_FechaServer, "LN");

                // The LN token is kept if it expires later, belongs to today and is not empty;
                // otherwise Busca_Token fetches it again.
                if (ii_FechaServer >= aa_EToken_LN.fecha_vence || ii_FechaServer.Date != aa_EToken_LN.fecha.Date || aa_EToken_LN.token == "")
                    new PagoServicio_LN().Busca_Token(ii_FechaServer, aa_LEProveedor, ref aa_EToken_LN);
            }

            aa_LEPaquetico = new List<E_reg9224q>();
            // The paquetico read uses the MIDAS token chosen above.
            aa_LEPaquetico = MyLPS.Leer_reg9224q(true, ii_FechaServer, aa_LProveedor_PS, aa_EToken_MIDAS, aa_EGlobales_17GN, aa_EConf_PS, aa_Areg9500a_PS);

            // An empty code triggers a new start-of-day request to Hacienda.
            aa_CodigoValidacionOffline = new CNL_TT().Lee_Reg9013h_CVOL(ii_FechaServer); // Consigo el Codigo de Validacion Offline opr inicio
            if (aa_CodigoValidacionOffline == "")
            {
                // With bank 18 the operation code is "018" followed by the 14-digit yyMMddHHmmssff
                // server time, 17 characters in all.
                string myenviar = aa_MyGBanca.ToString("000") + ii_FechaServer.ToString("yyMMddHHmmssff");
                string mycond_hacienda = "";

                NL_Est_HA.E_InicioDia_H MyH = new NL_Est_HA.E_InicioDia_H();
                MyH.TipoOperacion = "Inicio";
                MyH.EstablecimientoID = aa_EGlobales_01GN_H.consorcio_alla_01GN;
                MyH.CodigoOperacion = myenviar;
                MyH.DiaOperacion = ii_FechaServer.ToString("yyyy-MM-dd");
                MyH.FechaHoraSolicitud = ii_FechaServer.ToString("yyyy-MM-dd HH:mm:ss");

                // The start-of-day request is sent as JSON text built from these five fields.
                var MyJSON = JsonConvert.SerializeObject(MyH);
                
                // Sent only when Hacienda is enabled and the Hacienda consortium record exists.
                if (aa_EGlobales_00GN.if_conecta_hacienda_00GN)
                    if (aa_EGlobales_01GN_H.consorcio_a_01GN != "")
                    {
                        // Hacer_Peticion_H sends operation "Inicio" with the JSON body and the
                        // Hacienda record, and writes the reply text into mycond_hacienda.
                        string mycond = new CNL_WS_GN().Hacer_Peticion_H(MyH.TipoOperacion, MyJSON, aa_EGlobales_01GN_H, ref mycond_hacienda);
                        // An empty mycond means the call worked, and the response JSON is in
                        // mycond_hacienda. A null or empty code in the response, or a reply that is
                        // not JSON, is not stored.
                        if (mycond == "")
                        {
                            NL_Est_HA.E_Respuesta_IniDia_H MyH_01 = new NL_Est_HA.E_Respuesta_IniDia_H();
                            try { MyH_01 = JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_IniDia_H>(mycond_hacienda); } catch (Exception) { }
                            if (MyH_01.CodigoValidacionOffline != null && MyH_01.CodigoValidacionOffline != "")
                            {
                                // The received code is stored with I9013h_HA and used from now on.
                                string mine_01 = new CNL_HA().I9013h_HA(ii_FechaServer, MyH_01.CodigoValidacionOffline);
                                // The code is also kept in the static field, so later ticket calls
                                // use it without another read.
                                aa_CodigoValidacionOffline = MyH_01.CodigoValidacionOffline;
                            }
                        }
                    }
            }
        }

    }
}
