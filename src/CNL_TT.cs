/*
 * Sells, undoes and looks up lottery tickets sent as '|' and '$' delimited tramas, answering
 * "@code#type#text%" and logging the two-digit code in E_Reg9411. Inserta_Ticket_V03 checks the
 * whole ticket first. It then writes the ticket in one OleDb transaction: a header with a retried
 * document number, the client ledger, the detail procedures, the sequences and the discount. After
 * the commit it reports the sale to Hacienda and to an authorizing consortium through the
 * Autoriza_OConsorcio_* methods, and any later refusal is undone with AnulaTicket_Directo_V03.
 * Inserta_AnulaTicket_V03 also uses that method, after undoing the ticket remotely and in
 * Hacienda. Chequea_InsertoTicket and the listing methods read back what the sale stored, using
 * the same special serial and the same reply layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json;

namespace TELVADEX
{
    public partial class CNL_TT
    {
        /// <summary>
        /// Loaded once per instance by CNL_DB.LLena_EVGlobales. Every method here reads its
        /// connection strings, Compania and Consorcio_LN from it. Inserta_Ticket_V03 also looks for
        /// its SInsert, SDuplicate, SLock and SDeadLock fragments in database error messages, to
        /// tell a duplicate key from a lock conflict.
        /// </summary>
        public E_VGlobales aa_EVGlobales = new CNL_DB().LLena_EVGlobales();
        /// <summary>
        /// Copied from CNL_HA when the type is initialized, so it is a snapshot of that value. It
        /// caps how many times the Hacienda bet request is sent before the sale works with the last
        /// answer it got.
        /// </summary>
        public static int aa_NChequeo_HA = CNL_HA.aa_NChequeo_HA;
        /// <summary>
        /// Receives error text by reference from CNL_DB.EjecutaSQL_InsertUpdate and is shared by
        /// every call on this instance. Only the string each call returns decides whether the
        /// statement failed.
        /// </summary>
        private string rr_Error = "";

        public string Inserta_Ticket_V03(string ii_MyDB, bool ii_MyServerPasarela, ty_EGlobales_00GN ii_EGlobales_00GN, string ii_CodigoValidacionOffline,
            ty_EGlobales_01GN ii_EGlobales_01GN_H, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, List<ty_EGlobales_04GN> ii_LEGlobales_04GN,
            List<ty_EGlobales_05GN> ii_LEGlobales_05GN, List<ty_EGlobales_07GN> ii_LEGlobales_07GN, ty_EGlobales_17GN ii_EGlobales_17GN,
            List<NL_Est_HA.E_Globales_13GN> ii_LEGlobales_13GN, List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
            List<E_Sorteo> ii_LESorteo, List<E_Reg9047b> ii_LEReg9047b, List<ty_ELoteria> ii_LELoteria, List<ty_ECGeneral> ii_LECGeneral, 
            DateTime ii_Fecha, ty_EEntrada ii_EEntrada, int ii_TimeOut,
           ref E_Reg9411 rr_Reg9411)
        {
            // Fresh helper instances for each call; apart from the class fields, nothing here
            // carries state from one sale to the next.
            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            CNL_DB x_CNL_DB = new CNL_DB();
            CNL_HA x_CNL_HA = new CNL_HA();
            
            
            // Request time passed in by the caller. It stamps the sale (fecha_act and HHmmss) and
            // the LN ticket date, while ii_Fecha itself is compared with the play date, the draw
            // time and the undo window.
            DateTime x_Fecha = ii_Fecha;
            // These arrays only feed x_CNL_HA.Busca_EAM, which turns the extra number of qe, pe,
            // pde, te and tde lines into the text sent to Hacienda.
            string[] x_MyAExtra_Z = x_CNL_DB.aa_AExtra_Z;
            string[] x_MyAExtra_M = x_CNL_DB.aa_AExtra_M;

            // x_EQuiniela and x_EMLote_Comb form a one-entry cache for cd lines: the lottery
            // record is searched again only when a cd line names a different lottery than the
            // previous cd line. x_EMLote_CD holds the combination found for the current line.
            string x_EQuiniela = "";
            ty_ELoteria x_EMLote_Comb = null;
            ty_ELoteria_CD x_EMLote_CD = null;
            ty_EGlobales_01GN x_EGlobales_01GN_H = new ty_EGlobales_01GN();
            // Request body for the LN sale services. Its header is filled only when the authorizer
            // is Consorcio_LN. Each play line then adds one E_JuegoLN with the LN game code and
            // amount, and NoTicket and MontoJugada are set for real only after the header row
            // exists.
            E_LNEnviaTrama x_E_LNEnviaTrama = new E_LNEnviaTrama();
            x_E_LNEnviaTrama.Ticket = new E_Ticket();
            x_E_LNEnviaTrama.Ticket.Detalle = new E_Detalle();
            x_E_LNEnviaTrama.Ticket.Detalle.Juego = new List<E_JuegoLN>();
            E_JuegoLN x_E_DetalleJugada = new E_JuegoLN();
            // x_If_Jugada_Bingo is raised by bm, bc and bi lines. It makes the transaction skip
            // the pending detail procedures, because the bingo detail is written by
            // Autoriza_OConsorcio_Bingo once the card is known.
            bool x_If_Jugada_Bingo = false;
            bool x_If_Incluye_Bingo = false;
            bool FvIf_Es_Bingo = false;
            bool x_If_Incluye_Bingo_Estndar = false;
            // Set when the current draw number came from Grupo_Lot_Activo. It forces the draw to
            // be read again inside the transaction, so a draw that moves on between the checks and
            // the insert is caught before the commit.
            bool x_If_Salvador_Origen = false;

            // Sale timestamp text; for example, 09:05:07 on the request day gives "yyyy/MM/dd
            // 09:05:07". The same string goes to ITicket, I9202, I9015, the special serial and the
            // reply, and Inserta_AnulaTicket_V03 and Chequea_InsertoTicket rebuild the special
            // serial with the stored fecha_act formatted the same way.
            string x_GLocalesSQL_Loterias11GN = x_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            string x_FechaJuegaTrama = "";
            string x_FechaJuegaForv = "";
            // Time of day only; for example, 09:05:07 becomes "090507". It is passed as a separate
            // ITicket argument.
            string _time = x_Fecha.ToString("HHmmss");
            bool x_SiJuego = false;
            
            String x_Usuario = ii_EEntrada.Usuario.ToString().ToUpper().Trim() ;

            // x_EESQL collects one entry per detail procedure call: NL keeps the line's
            // correlativo for error text, PStore names the procedure and Data holds its arguments
            // after the common prefix. Nothing is written while lines are parsed, so a bad line
            // rejects the ticket without any database change.
            List<ty_EESQL> x_EESQL = new List<ty_EESQL>();
            ty_EESQL x_EESQL_Juego = new ty_EESQL();
            // x_EESQL_Fact is reused by every bingo line, so it ends up holding the last one. Its
            // Data (line index and lottery) and Data_F (value and price) are kept apart because
            // the card arguments go between them in the _C procedure.
            ty_EESQL x_EESQL_Fact = new ty_EESQL();
            string x_Error = "";

            long z_Cantidad = 0;

            // The whole trama: the header, then each play line, separated by '$'. Fields inside
            // each part are separated by '|'.
            string x_Trama = ii_EEntrada.Data.ToString().Trim();
            string w_G_Mensaje_number = "";
            string x_GMensaje_number = "";
            string x_SQL = "";

            // Parsed numbers live in method-wide variables that each case overwrites; every case
            // reads only the ones it has just set, and values left from an earlier line are never
            // stored for the current one.
            int x_GCorrelativo = 0;
            int x_GJugada = 0;
            int x_GJugada2 = 0;
            int x_GJugada3 = 0;
            int x_GJugada4 = 0;
            int x_GJugada5 = 0;
            int x_GJugada6 = 0;
            int x_GJugada7 = 0;
            int x_GJugada8 = 0;
            int x_GJugada9 = 0;
            int x_GJugada10 = 0;

            // Value and price of the current play line; most cases take them from their last two
            // fields.
            decimal x_Valor = 0;
            decimal x_Precio = 0;
            try
            {
                // x_xlinea[0] is the header and x_xlinea[1..] are the play lines. Fewer than two
                // parts means a ticket with no play line, which is answered @01 with repuesta_tipo
                // "01".
                string[] x_xlinea = x_Trama.Split('$');
                int x_len_dl = x_xlinea.Length;
                if (x_len_dl < 2)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama No Esta Completa%";
                }
                // The header must have exactly 20 fields: 0 "g", 1 station, 2 banca, 3 serial, 4
                // play date yyyyMMdd, 5 today flag, 6 sec_ticket, 7 the station sequence used for
                // the discount and as sec_comirifero, 8 grupo_c_numero, 9 total 01, 10 client, 11
                // ticket total, 12 and 13 totals 03 and 04, 14 token, 15 socio, 16 total 05, 17
                // lottery, 18 future draw number, 19 authorization request.
                string[] xxx_Juego = x_xlinea[0].Split('|');
                int x_Z_Cant_Campos_dl = xxx_Juego.Length;
                if (x_Z_Cant_Campos_dl !=  20)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama Genaral No Esta Completa%";
                }
                string x_Letra = "";

                // Valida Objeto
                xxx_Juego[0] = xxx_Juego[0].ToString().ToLower().Trim();

                // Field 0 was lowered and trimmed first, so "G" and " g " are accepted as well.
                if (xxx_Juego[0] != "g")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama Genaral No Empieza Completamente%";
                }
                // The banca number later chooses between TVenta_0 and TVenta_9 and feeds the
                // special serial; val_qui_I does the conversion.
                string x_GEstacion = xxx_Juego[1].ToString().ToUpper().Trim();
                int x_GBanca = x_Lib_BELRELOR.val_qui_I(xxx_Juego[2].ToString());
                string x_Serial = xxx_Juego[3].ToString().ToUpper().Trim();
                // The client serial goes into rr_Reg9411 before any further check, so even a
                // rejected request is logged with it.
                rr_Reg9411.peti_serial_9411 = x_Serial;
                // Only the length is checked here. Any eight characters that DateTime.Parse then
                // rejects also end with @02.
                x_FechaJuegaTrama = xxx_Juego[4].ToString().ToUpper().Trim();
                if (x_FechaJuegaTrama.Length != 8)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "02";
                    return "@02#IT#No Pudo Leer La Fecha De Juego%";
                }

                // yyyyMMdd becomes yyyy/MM/dd. x_FechaJuegaForv is reused as the play date literal
                // in the detail prefix, ICE and ICN_EA, the LN and pasarela replies, and ITicket.
                x_FechaJuegaForv = x_FechaJuegaTrama.Substring(0, 4) + "/" + x_FechaJuegaTrama.Substring(4, 2) + "/" + x_FechaJuegaTrama.Substring(6, 2);
                DateTime x_FechaJuegaTrama_D;
                try
                {
                    x_FechaJuegaTrama_D = DateTime.Parse(x_FechaJuegaForv);
                }
                catch (Exception) {
                    rr_Reg9411.repuesta_tipo_9411 = "02";
                    return "@02#IT#No Pudo Leer La Fecha De Juego%";
                }
                string x_Futurista = "";
                string x_Hoy = xxx_Juego[5].ToUpper();
                string x_PreVenta = "";
                // Compara_Fecha_Parte with "F" compares the request date with the play date. A
                // negative result is refused with @03; zero or more marks the sale as pre-sale.
                int x_Menor_Igual = x_Lib_BELRELOR.Compara_Fecha_Parte(ii_Fecha, x_FechaJuegaTrama_D, "F");
                if (x_Menor_Igual >= 0) x_PreVenta = "X";

                // Controla Preventa
                if ( x_Menor_Igual < 0)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "03";
                    return "@03#IT#La Fecha Del Ticket Es Menor Que La Fecha Del Servidor%";
                }
                // A future sale needs both the header's today flag "X" and a non-negative date
                // comparison. FvFutirista, converted by val_qui_B, then makes the sale use the
                // draw in field 18 and the limits loaded for the play date.
                if (x_Hoy == "X" && x_PreVenta == "X") x_Futurista = "X";
                bool FvFutirista = x_Lib_BELRELOR.val_qui_B(x_Futurista);
                string x_Fecha_Call = xxx_Juego[6].ToString().ToUpper().Trim();
                string x_GUsuario = xxx_Juego[7].ToString().ToUpper().Trim();
                string x_Grupo_c_numero = xxx_Juego[8].ToString().ToUpper().Trim();
                // Header totals are converted with val_qui_D. Only field 11 (x_V_Total_02) is
                // checked against the lines; 01, 03, 04 and 05 go unchanged into the forwarded
                // trama, and 05 also into ITicket.
                decimal x_V_Total_01 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[9]);
                string x_GCliente = xxx_Juego[10].ToString().ToUpper().Trim();
                decimal x_V_Total_02 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[11]);
                decimal x_V_Total_03 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[12]);
                decimal x_V_Total_04 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[13]);
                // Token and socio are only copied into the trama forwarded to another consortium.
                string x_GGtoken = xxx_Juego[14].ToString().ToUpper().Trim();
                string x_GSocio = xxx_Juego[15].ToString().ToUpper().Trim();
                decimal x_V_Total_05 = x_Lib_BELRELOR.val_qui_D(xxx_Juego[16]);
                string x_Juego_Parientes = xxx_Juego[17].ToString().ToUpper().Trim();
                // Field 18 is read only for future sales. Field 19 just has to be non-empty to ask
                // for authorization.
                int x_NSorteoFuturista = x_Lib_BELRELOR.val_qui_I(xxx_Juego[18]);
                string x_PideAutorizacion = xxx_Juego[19].ToString().ToUpper().Trim(); 
                bool FvNAutorizaTrama = false;

                // Valores de la trama para las sentencias SQL
                string x_SQL_Estacion = x_GEstacion.Replace("'", "''");
                string x_SQL_Serial = x_Serial.Replace("'", "''");
                string x_SQL_Sec_Ticket = x_Fecha_Call.Replace("'", "''");
                string x_SQL_GUsuario = x_GUsuario.Replace("'", "''");
                string x_SQL_Grupo = x_Grupo_c_numero.Replace("'", "''");
                string x_SQL_Usuario = ii_EEntrada.Usuario.ToString().Replace("'", "''");

                // A trama needs outside authorization when the global setting requires it and
                // header field 19 asks for it, and always when the lottery is a bingo one. This
                // flag decides whether the authorizer in x_EGlobales_01GN_H is looked up, whether
                // a 9013a row is written and whether an Autoriza_OConsorcio_* method runs after
                // the commit.
                if (ii_EGlobales_00GN.if_NecAutorizacion == true && x_PideAutorizacion != "") FvNAutorizaTrama = true;
                FvIf_Es_Bingo = if_Es_Bingo(x_Juego_Parientes);
                if (FvIf_Es_Bingo == true) FvNAutorizaTrama = true;

                long x_Sec_DocumentoForF =0 ;
                string x_SecParientesForF ="";
                // Reads the last document number used by this station and sec_ticket, and its
                // prefix. The header insert starts at that number plus one, and ESec_Est later
                // stores the number actually used. False means the sequence is not defined, which
                // is answered @04.
                x_SiJuego = x_CNL_DB.Lee_Sec_Est_E(  x_GEstacion, x_Fecha_Call , ref x_Sec_DocumentoForF, ref x_SecParientesForF );
                if(x_SiJuego == false)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "04";
                    return "@04#IT#La Secuencia " + x_Fecha_Call + " No Esta Definida en Esta Estacion %";
                }

                E_reg9201a x_EDescuento = new E_reg9201a();
                // Discount settings of the client for every group ("*"). The record for the
                // lottery's group is picked once the lottery is known; a null list means no
                // discount.
                List<E_reg9201a> x_LEDescuento = x_CNL_DB.Lee_Conf_Descuento_Cliente(x_GCliente, "*");

                List<ty_ELoteria> x_LEMLote = new List<ty_ELoteria>();
                ty_ECGeneral x_ECGral;
                // && binds tighter than ||, so this reads "bingo, or not future". Those sales use
                // the lottery and limit lists passed in. A future non-bingo sale reloads both for
                // the play date, so the draws, closing times and limits of that day apply.
                if (FvIf_Es_Bingo == true || FvIf_Es_Bingo == false && FvFutirista == false)
                {
                    x_LEMLote = x_CNL_DB.Pasa_LELoteria(ii_LELoteria);
                    x_ECGral = x_CNL_DB.Busca_ECGeneral(x_Grupo_c_numero, ii_LECGeneral);
                }
                else
                {
                    // Only "odb" and "pg" load anything; with any other value the lists stay
                    // empty.
                    if (ii_MyDB == "odb") x_LEMLote = x_CNL_DB.Lee_Loteria_Del_Dia_Local_odb( ii_EGlobales_00GN, ii_LEGlobales_01GN, ii_LEGlobales_07GN, ii_LESorteo , x_FechaJuegaTrama_D);
                    if (ii_MyDB == "pg") x_LEMLote = x_CNL_DB.Lee_Loteria_Del_Dia_Local_pg(ii_EGlobales_00GN, ii_LEGlobales_01GN, x_FechaJuegaTrama_D);

                    List<ty_ECGeneral> w_LECGeneral = new List<ty_ECGeneral>();

                    if (ii_MyDB == "odb") w_LECGeneral = LLena_VentaMax_X_Ticket_odb(x_FechaJuegaTrama_D);
                    if (ii_MyDB == "pg") w_LECGeneral = LLena_VentaMax_X_Ticket_pg(x_FechaJuegaTrama_D);
                    x_ECGral = x_CNL_DB.Busca_ECGeneral(x_Grupo_c_numero, w_LECGeneral);
                    // Pasa_Abre_HoraCierre adjusts the freshly loaded lottery list in place (by
                    // ref) before it is searched.
                    x_CNL_DB.Pasa_Abre_HoraCierre(ref x_LEMLote);
                }

                // A group with no limit record gets an empty one with no per-lottery maxima, so
                // the ticket minimum, maximum and later checks run on its default values.
                if (x_ECGral == null)
                {
                    x_ECGral = new ty_ECGeneral();
                    x_ECGral.LEGMaxCant = new List<ty_EGMaxCant>();
                }

                // Header field 11 must lie within the group's ticket minimum and maximum, both
                // ends inclusive. The limit is printed with no decimals, so 5.00 is shown as 5.
                if (x_V_Total_02 < x_ECGral.MinXTicket)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "05";
                    return "@05#IT#El Valor Minimo Del Ticket Debe Ser -> " + x_ECGral.MinXTicket.ToString("###########0") + "%";
                }
                if (x_V_Total_02 > x_ECGral.MaxXTicket)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "06";
                    return "@06#IT#El Valor Maximo Del Ticket Debe Ser -> " + x_ECGral.MaxXTicket.ToString("###########0") + "%";
                }

                // Station, banca and consortium statuses must all be "A". They are checked in that
                // order, so the first inactive level decides the code: 50, 51 or 52.
                ty_EConBanEst x_ConBanEst = x_CNL_DB.Lee_ConBanDEst(x_GEstacion);
                if (x_ConBanEst.statu_9005 != "A")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "50";
                    return "@50#IT#La Estacion No Esta Activa% ";
                }
                if (x_ConBanEst.statu_9003 != "A")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "51";
                    return "@51#IT#La Banca No Esta Activa% ";
                }
                if (x_ConBanEst.statu_9002 != "A")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "52";
                    return "@52#IT#El Consorcio No Esta Activo% ";
                }

                // Estacion de Trabajo
                ty_EEstacion x_EEstacion = x_CNL_DB.Lee_Estacion_Work(x_GEstacion, "T");
                if (x_EEstacion == null)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "07";
                    return "@07#IT#No Pudo Leer Los Controles De Esta Estacion%";
                }

                // w_LinkAlias and x_EGlobales_01GN are the link settings of the station's own
                // consortium. They are used only by the second draw lookup below.
                string w_LinkAlias = x_CNL_DB.Busca_EReg9047b(x_ConBanEst.consorcio_9002, ii_LEReg9047b);
                ty_EGlobales_01GN x_EGlobales_01GN = x_CNL_DB.Busca_EGlobales_01GN(x_ConBanEst.consorcio_9002, ii_LEGlobales_01GN);

                // One total per play type. Each valid line adds its value to its type's total. The
                // totals are compared with header field 11, multiplied by the client's discount
                // factors and sent to ITicket in their declaration order.
                decimal x_GOpcional = 0;
                // V_PreciTota_Q is assigned, not added: it keeps the price of the last quiniela
                // line. V_Total_Opcional adds the optional field of every quiniela line; both go
                // to ITicket.
                decimal V_PreciTota_Q = 0;
                decimal V_Total_Opcional = 0;
                decimal V_Total_Q = 0;
                decimal V_Total_P = 0;
                decimal V_Total_T = 0;
                decimal V_Total_TD = 0;
                decimal V_Total_P3C = 0;
                decimal V_Total_P3D = 0;
                decimal V_Total_P4C = 0;
                decimal V_Total_P4D = 0;
                decimal V_Total_CD = 0;

                decimal V_Total_PD = 0;
                decimal V_Total_L04 = 0;
                decimal V_Total_L05 = 0;
                decimal V_Total_L06 = 0;
                decimal V_Total_L07 = 0;
                decimal V_Total_L08 = 0;

                decimal V_Total_S6 = 0;

                decimal V_Total_CC = 0;
                decimal V_Total_JP = 0;

                decimal V_Total_QE = 0;
                decimal V_Total_PE = 0;
                decimal V_Total_PD_E = 0;
                decimal V_Total_TE = 0;
                decimal V_Total_TD_E = 0;
                decimal V_Total_BE = 0;
                decimal V_Total_SE = 0;

                decimal V_Total_BM = 0;
                decimal V_Total_BC = 0;
                decimal V_Total_BI = 0;

                bool if_Existe_Juego = false;

                int x_NJugadas = 0;
                List<ty_EJugada> x_LEJugada = new List<ty_EJugada>();
                ty_EJugada x_EJugada_D = new ty_EJugada();
                List<NL_Est_HA.E_Juego_H> x_NL_Est_HA_ELJuego_HA = new List<NL_Est_HA.E_Juego_H>();
                NL_Est_HA.E_Juego_H x_NL_Est_HA_EJuego_H = new NL_Est_HA.E_Juego_H();

                string w_LinkAlias_Quiniela = "";
                string x_ConsorcioAlias = "";
                // Only the header lottery is added. Since every line must name it, the quoted list
                // built later for Chequea_Jugadas holds a single code.
                List<string> xS_Loterias = new List<string>();
                int w_NJuegos = 0;
                ty_ELoteria x_EMLote = new ty_ELoteria();
                string x_ConsorcioAnte = "";
                // x_Salvador_F_NSorteo is the current draw and x_Salvador_Next_NSorteo the draw
                // the ticket plays (current plus one, or the future draw). x_ES_NSorteadoForF is
                // the date returned with the current draw and is used for the prize margin below.
                int x_Salvador_F_NSorteo = -1;
                DateTime x_ES_NSorteadoForF = new DateTime(1900, 1, 1);
                int x_Salvador_Next_NSorteo = -1;
                bool x_If_Jugada_Encontrada = false;
                int x_FvNS_NSorteo = -1;
                decimal x_Ante_Tiempo = 0;
                x_If_Jugada_Bingo = false;
                x_If_Incluye_Bingo = false;
                x_If_Incluye_Bingo_Estndar = false;

                xS_Loterias.Add(x_Juego_Parientes);
                // The header lottery (field 17) must exist in the list chosen above, or the sale
                // is refused with @08 naming it.
                x_EMLote = x_CNL_DB.Busca_ELoteria(x_Juego_Parientes, x_LEMLote);

                if (x_EMLote == null)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "08";
                    return "@08#IT#No Encontro Loteria, En La Pasarela " + x_Juego_Parientes.Trim() + "%";
                }
                // Lotteries whose group is listed in LGrupoLot_NoVentaLocal can only be sold
                // through authorization; a plain local sale of one is refused with @80.
                if (FvNAutorizaTrama == false)
                {
                    if (x_CNL_DB.Busca_GrupoLot_NoVentaLocal(x_EMLote.grupo_9007, ii_EGlobales_00GN.LGrupoLot_NoVentaLocal) == true)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "80";
                        return "@80#IT#Esta Loteria No Se Puede Vender Local " + x_Juego_Parientes.Trim() + "%";
                    }
                }

                // Descuento Cliente
                x_EDescuento = new E_reg9201a();

                // When the client has settings, Pasa_DeL_R9201a picks the record for the lottery's
                // group; otherwise the empty record created above stays in place.
                if (x_LEDescuento != null) x_EDescuento = x_CNL_DB.Pasa_DeL_R9201a(x_EMLote.grupo_9007, x_LEDescuento);
                // Bingo lotteries and lotteries without a partner consortium (consorcio_a_9007b
                // empty) fall through to the local draw read. A bingo lottery with a partner
                // consortium counts as found here but still gets its draw read locally, because
                // the next block also runs for every bingo lottery.
                if (FvIf_Es_Bingo == true || x_EMLote.consorcio_a_9007b == "")
                {
                    x_ConsorcioAlias = "";
                    x_If_Jugada_Encontrada = false;

                    if (x_EMLote.consorcio_a_9007b != "") 
                    { 
                        x_If_Jugada_Encontrada = true;
                    }

                    x_FvNS_NSorteo = -1;
                    x_Ante_Tiempo = 0;
                }
                else
                {
                    // x_ConsorcioAlias starts empty, so this runs for any lottery with a partner
                    // consortium. A partner other than Consorcio_LN provides the draw and lead
                    // time through Lee_Loteria_DeOtroConsorcio; a failed read or a draw of 0 or
                    // less ends with @09. For Consorcio_LN the draw stays -1 and the local read
                    // below replaces it.
                    if (x_ConsorcioAlias != x_EMLote.consorcio_a_9007b)
                    {
                        x_ConsorcioAlias = x_EMLote.consorcio_a_9007b;
                        x_If_Jugada_Encontrada = false;
                        x_FvNS_NSorteo = -1;
                        x_Ante_Tiempo = 0;

                        // Esta primera esta por consorcio
                        if (x_EMLote.consorcio_a_9007b != aa_EVGlobales.Consorcio_LN)
                        {
                            if (x_CNL_DB.Lee_Loteria_DeOtroConsorcio(x_EMLote, ii_LEGlobales_01GN, ref x_FvNS_NSorteo, ref x_Ante_Tiempo) == false || x_FvNS_NSorteo <= 0)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "09";
                                return "@09#IT#No Pudo Leer Esta Loteria De Otro Consorcio " + x_Juego_Parientes.Trim() + "%";
                            }
                        }

                        x_If_Jugada_Encontrada = true;
                        x_Salvador_F_NSorteo = x_FvNS_NSorteo;
                    }                    
                }

                // Busco el numero de sorteo local
                if (FvIf_Es_Bingo == true || x_If_Jugada_Encontrada == false || x_EMLote.consorcio_a_9007b == aa_EVGlobales.Consorcio_LN)
                {

                    x_Salvador_F_NSorteo = 0;
                    x_ES_NSorteadoForF = new DateTime(1900, 1, 1);
                    
                    if (FvIf_Es_Bingo == false)
                    {
                        // False means the group's draw is being processed, so the sale is refused
                        // with @10 and the client may retry in seconds. x_If_Salvador_Origen then
                        // makes the transaction read the draw again before committing.
                        if (x_CNL_DB.Grupo_Lot_Activo(x_EMLote.grupo_9007, ref x_Salvador_F_NSorteo, ref x_ES_NSorteadoForF) == false)
                        {
                            rr_Reg9411.repuesta_tipo_9411 = "10";
                            return "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos " + x_Juego_Parientes.Trim() + "%";
                        }
                        x_If_Salvador_Origen = true;
                    }
                    else
                    {
                        // Bingo draws come from the 07GN settings and the E_Sorteo list passed in,
                        // not from the database.
                        E_Sorteo x_ETNSorteo = x_CNL_DB.Busca_EGlobales_07GN(x_EMLote.grupo_9007, ii_LEGlobales_07GN, ii_LESorteo);
                        x_Salvador_F_NSorteo = x_ETNSorteo.numerosorteo;
                        x_ES_NSorteadoForF = x_ETNSorteo.fechasorteo;
                    }

                    if (x_Salvador_F_NSorteo < 1)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "11";
                        return "@11#IT#No Pudo Leer Numero De Sorteo % ";
                    }
                    // Except for group "LLR" and bingo, the draw date is pushed forward by
                    // seg_desp_premio_9007b seconds, and a sale before that moment is refused. For
                    // example, a draw date of 20:00:00 plus 120 seconds gives 20:02:00: a request
                    // at 20:01:30 gets @10 and one at 20:02:30 goes on.
                    if (x_EMLote.grupo_9007 != "LLR" && FvIf_Es_Bingo == false)
                    {
                        // Loto le doy un margen
                        x_ES_NSorteadoForF = x_ES_NSorteadoForF.AddSeconds(x_EMLote.seg_desp_premio_9007b);
                        if (x_ES_NSorteadoForF > ii_Fecha)
                        {
                            rr_Reg9411.repuesta_tipo_9411 = "10";
                            return "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos... " + x_Juego_Parientes.Trim() + "%";
                        }
                    }

                    x_If_Jugada_Encontrada = true;
                }

                // Quinielon Segundo busco nsorteo
                if (FvIf_Es_Bingo == false && x_If_Jugada_Encontrada == false && w_LinkAlias != "" && x_EGlobales_01GN.consorcio_a_01GN != "")
                {
                    x_ConsorcioAlias = x_EGlobales_01GN.consorcio_a_01GN;
                    x_If_Jugada_Encontrada = false;
                    x_FvNS_NSorteo = -1;
                    x_Ante_Tiempo = 0;

                    if (Lee_Loteria_Usa_9047b(x_EMLote, x_EGlobales_01GN, x_GEstacion, w_LinkAlias, ref x_FvNS_NSorteo, ref x_Ante_Tiempo) == false || x_FvNS_NSorteo <= 0)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "09";
                        return "@09#IT#No Pudo Leer Esta Loteria De Otro Consorcio " + x_Juego_Parientes.Trim() + "%";
                    }

                    x_If_Jugada_Encontrada = true;
                    x_Salvador_F_NSorteo = x_FvNS_NSorteo;
                }

                // Last guard on the current draw, whichever path set it.
                if (x_Salvador_F_NSorteo <= 0)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "11";
                    return "@11#IT#No Pudo Leer Numero De Sorteo % ";
                }

                // The ticket plays the draw after the current one: a current draw of 4521 gives
                // 4522. That number is stored in ITicket, put in the forwarded trama and compared
                // again inside the transaction.
                x_Salvador_Next_NSorteo = x_Salvador_F_NSorteo + 1;

                // Saber a que sorteo apuesta
                if (FvFutirista == true)
                {
                    if (x_NSorteoFuturista <= x_Salvador_F_NSorteo)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "12";
                        return "@12#IT#El Numero De Sorteo Futurista ( " + x_NSorteoFuturista + " )  Tiene Que Ser Mayor Al Actual: ( " + x_Salvador_F_NSorteo + ") % ";
                    }
                    x_Salvador_F_NSorteo = x_NSorteoFuturista - 1;
                    x_Salvador_Next_NSorteo = x_NSorteoFuturista;
                }
                x_GMensaje_number = x_xlinea[1];

                // Para busca el usuario para la venta
                if ( FvNAutorizaTrama == true)
                {
                    // Aqui eats cuando es que es por autorizacion
                    w_G_Mensaje_number = x_xlinea[1];

                    if (x_ConsorcioAnte == "" && x_EMLote.consorcio_a_9007b != "") x_ConsorcioAnte = x_EMLote.consorcio_a_9007b.Trim();

                    string x_Grupo_H_EGlobales;
                    x_Grupo_H_EGlobales = x_CNL_DB.Busca_EGlobales_19GN(x_ConsorcioAnte, x_ConBanEst.consorcio_9002, ii_LEGlobales_19GN);
                    if(x_Grupo_H_EGlobales != "") x_EGlobales_01GN_H = x_CNL_DB.Busca_EGlobales_01GN(x_Grupo_H_EGlobales, ii_LEGlobales_01GN);
                    else x_EGlobales_01GN_H = x_CNL_DB.Busca_EGlobales_01GN(x_ConsorcioAnte, ii_LEGlobales_01GN);

                    // When the authorizer is Consorcio_LN, the LN request header is filled now:
                    // the station is both agency and cashbox, the staff fields are "NA" and
                    // NoTicket is the request serial. NoTicket and MontoJugada get their real
                    // values after the header insert.
                    if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                    {

                        x_E_LNEnviaTrama.Ticket.CodigoConsorcio = x_EGlobales_01GN_H.consorcio_alla_01GN;
                        x_E_LNEnviaTrama.Ticket.CodigoAgencia = x_GEstacion;
                        x_E_LNEnviaTrama.Ticket.NombreAgencia = ii_EGlobales_00GN.Nombre_Banca;
                        x_E_LNEnviaTrama.Ticket.CodigoCaja = x_GEstacion;
                        x_E_LNEnviaTrama.Ticket.NombreSupervisor = "NA";
                        x_E_LNEnviaTrama.Ticket.CedulaSupervisor = "NA";
                        x_E_LNEnviaTrama.Ticket.NombreCajero = "NA";
                        x_E_LNEnviaTrama.Ticket.CedulaCajero = "NA";
                        x_E_LNEnviaTrama.Ticket.NoTicket = ii_EEntrada.Serial;
                        x_E_LNEnviaTrama.Ticket.MontoJugada = 0;
                        x_E_LNEnviaTrama.Ticket.Fecha = x_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }

                string x_GLoteria = "";
                string x_GCombDir = "";
                string w_TipoCorNuClN = "";

                // One pass per play line. w_NJuegos is the zero-based line index (the first line
                // after the header is 0) and is the first argument of every detail procedure
                // except ICE.
                for (int i = 1; i < x_len_dl; i++)
                {
                    w_NJuegos = i - 1;
                    x_EJugada_D = new ty_EJugada();
                    x_NL_Est_HA_EJuego_H = new NL_Est_HA.E_Juego_H();
                    w_LinkAlias_Quiniela = "";
                    // Every line needs at least 5 fields: type, correlativo, lottery and at least
                    // two more. Each case then requires its own exact count, except the bingo
                    // cases, which read only fields 1 to 4.
                    string[] xlinea = x_xlinea[i].Split('|');
                    int x_Cant_Campos = xlinea.Length;
                    if (x_Cant_Campos < 5)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return "@01#IT#La Trama En Detalle No Esta Completa%";
                    }

                    string xx = xlinea[0].ToLower().Trim();
                    if (xx == "bm" || xx == "bc" || xx == "bi") { x_If_Incluye_Bingo = true; x_If_Incluye_Bingo_Estndar = true; }
                    
                    // The trimmed, uppercased lottery of every line must equal header field 17, so
                    // one ticket covers one lottery; a mismatch is refused with @32.
                    x_GLoteria = xlinea[2].ToString().ToUpper().Trim();
                    if (x_Juego_Parientes != x_GLoteria)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "32";
                        return ("@32#IT#Problema Con La Loteria En La Jugada%");
                    }
                    if (i > 1) x_GMensaje_number = x_GMensaje_number + "$" + x_xlinea[i];
                    if (i > 1 && FvNAutorizaTrama == true) w_G_Mensaje_number = w_G_Mensaje_number + "$" + x_xlinea[i];

                    if_Existe_Juego = false;
                    // De acuerdo a la loteria, Proceso la tajugada
                    string tipo = xlinea[0].ToLower();
                        switch (tipo)
                        {
                            // Quiniela line, exactly 7 fields:
                            // type|correlativo|lottery|number|optional|value|price. It is refused
                            // with @13 when the station's activa_qui_9005 is empty.
                            case "q":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Quiniela, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_qui_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Quiniela, No Esta Activa Para Esta Estacion%";
                                }
                                // The correlativo only labels the line in error answers (NL). The
                                // number is read by LLeva_int_pasa_cero_a with 100 and the
                                // lottery's empieza_en_9007b, the same reading as the other
                                // 100-based numbers below.
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GOpcional = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                // x_LEJugada keeps every line for the duplicate merge and for
                                // Chequea_Jugadas. tipo, loteria, clave and N01 to N08 decide
                                // whether two lines count as the same play.
                                x_LEJugada.Add(x_EJugada_D);

                                // With Hacienda connected and the lottery mapped to a Hacienda
                                // group, Busca_EN13GN finds the bet type for that group and play
                                // type. An empty answer refuses the ticket with @25 only when
                                // if_v_conf_hacienda_00GN is set; otherwise the line is sold but
                                // not reported.
                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Quiniela, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Hacienda gets the number with two digits, so 7 is sent
                                        // as "07".
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                // Registro tags the pending call, but the transaction builds each
                                // statement from PStore and Data only.
                                x_EESQL_Juego.Registro = "9014f";
                                x_EESQL_Juego.PStore = "IQui";
                                // Arguments after the common prefix: line index, lottery literal,
                                // number, optional, value. For a first line on lottery ABC, number
                                // 7, optional 0 and value 50 this is "0,'ABC',7,0,50", later run
                                // as exec IQui preceded by company, station, sec_ticket, document,
                                // group and play date.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GOpcional.ToString() + "," + x_Valor.ToString();

                                // An LN detail entry is added only when the authorizer is
                                // Consorcio_LN. Busca_EN05GN maps the lottery group and play code
                                // ("Q" here) to the LN game code.
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "Q", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                // x_NJugadas goes to ITicket as the number of plays. The quiniela
                                // total adds the value, while V_PreciTota_Q just takes this line's
                                // price.
                                x_NJugadas += 1;
                                V_Total_Q = V_Total_Q + x_Valor;
                                V_PreciTota_Q = x_Precio;
                                V_Total_Opcional = V_Total_Opcional + x_GOpcional;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Pale line, 7 fields: type|correlativo|lottery|number 1|number
                            // 2|value|price. Both numbers use the 100-based reading and the flag
                            // checked is activa_pale_9005.
                            case "p":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Pale, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_pale_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Both pale numbers go to Hacienda joined by '-', so 7 and
                                        // 23 become "07-23".
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014g";

                                x_EESQL_Juego.PStore = "IPal";
                                // Pale arguments: index, lottery, both numbers, value and price. A
                                // second line on ABC, 7 and 23, value 25 and price 60 gives
                                // "1,'ABC',7,23,25,60". Unlike the quiniela, the price is passed.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "P", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P = V_Total_P + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Pale directo: the same 7-field layout and number reading as the
                            // pale, with its own flag activa_pd_9005, procedure IPD, tag 9014k, LN
                            // code "PD" and total V_Total_PD.
                            case "pd":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Pale Directo, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_pd_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale Directo, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale Directo, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Same Hacienda text as the pale: two padded numbers
                                        // joined by '-'.
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014k";

                                x_EESQL_Juego.PStore = "IPD";
                                // Same argument list as the pale, so IPD and IPal take the same
                                // shape.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "PD", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_PD = V_Total_PD + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Tripleta, 8 fields: three 100-based numbers, value and price;
                            // checked against activa_tri_9005.
                            case "t":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_tri_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta, No Esta Activa Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Hacienda gets the three numbers padded and joined, so 7,
                                        // 23 and 41 become "07-23-41".
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014h";

                                x_EESQL_Juego.PStore = "ITri";
                                // Tripleta arguments: index, lottery, three numbers, value and
                                // price, e.g. "2,'ABC',7,23,41,10,1500" for the third line.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "T", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_T = V_Total_T + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            // Tripleta directa: the same 8-field layout as the tripleta, with flag
                            // activa_td_9005, procedure ITD, tag 9014m, LN code "TD" and total
                            // V_Total_TD.
                            case "td":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta Directa No Esta Completa%";
                                }
                                if (x_EEstacion.activa_td_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta Directa, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta Directa, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014m";

                                x_EESQL_Juego.PStore = "ITD";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "TD", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_TD = V_Total_TD + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Pega 3 combinado, 8 fields: three single numbers read with 10
                            // instead of 100, still with the lottery's empieza_en_9007b, then
                            // value and price; checked against activa_p3c_9005.
                            case "3c":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Pega 3 Combinado, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p3c_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Tres Combinado, No Esta Activa Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Tres Combinado, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Single digits go to Hacienda without padding, so 4, 0
                                        // and 9 become "4-0-9".
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014i";

                                x_EESQL_Juego.PStore = "IP3C";
                                // Arguments: index, lottery, three digits, value and price, e.g.
                                // "0,'ABC',4,0,9,5,600".
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "3C", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P3C = V_Total_P3C + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            // Pega 3 directo: the same reading as 3c, with flag activa_p3d_9005,
                            // procedure IP3D, tag 9014j, LN code "3D" and total V_Total_P3D.
                            case "3d":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Pega 3 Directo, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p3d_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Tres Directo, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Tres Directo, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014j";

                                x_EESQL_Juego.PStore = "IP3D";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "3D", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P3D = V_Total_P3D + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            // Pega 4 combinado, 9 fields: four digits read with 10 and with 0 in
                            // place of the lottery's empieza_en_9007b, so that setting plays no
                            // part here; then value and price.
                            case "4c":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Pega Cuatro Combinado, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p4c_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Cuatro Combinado, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, 0);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, 0);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, 0);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 10, 0);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());
                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Cuatro Combinado, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Four unpadded digits joined by '-', e.g. "1-9-0-4".
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0") + "-" + x_GJugada4.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014n";

                                x_EESQL_Juego.PStore = "IP4C";
                                // Arguments: index, lottery, four digits, value and price, e.g.
                                // "0,'ABC',1,9,0,4,5,900".
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "4C", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P4C = V_Total_P4C + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            // Pega 4 directo: the same reading as 4c, with flag activa_p4d_9005,
                            // procedure IP4D, tag 9014o, LN code "4D" and total V_Total_P4D.
                            case "4d":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Pega Cuatro Directo, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p4d_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pega Cuatro Directo, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 10, 0);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 10, 0);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 10, 0);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 10, 0);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pega Cuatro Directo, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("0") + "-" + x_GJugada2.ToString("0") + "-" + x_GJugada3.ToString("0") + "-" + x_GJugada4.ToString("0");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014o";

                                x_EESQL_Juego.PStore = "IP4D";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "4D", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_P4D = V_Total_P4D + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                            // Combinacion directa, 6 fields: type|correlativo|lottery|combination
                            // key|value|price. The key names a combination defined for the lottery
                            // instead of carrying numbers, so no N01 fields are set and the merge
                            // compares the key (clave).
                            case "cd":
                                if (x_Cant_Campos != 6)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De Combinacion Directa, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_comb_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Combinaciones, No Estan Activas Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString().ToUpper();
                                x_GCombDir = xlinea[3].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());

                                // Cache de la loteria
                                if (x_EQuiniela != x_GLoteria)
                                {
                                    x_EQuiniela = x_GLoteria;
                                    x_EMLote_Comb = x_CNL_DB.Busca_ELoteria(x_GLoteria, x_LEMLote);
                                }
                                // Busca_ELoteria_CD finds the key's definition in the lottery
                                // record. A missing definition refuses the ticket with @01, naming
                                // the key and the line's correlativo.
                                x_EMLote_CD = x_CNL_DB.Busca_ELoteria_CD(x_GCombDir, x_EMLote_Comb);

                                if (x_EMLote_CD == null)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#No Pudo Leer Combinacion, " + x_GCombDir + " En Linea " + x_GCorrelativo.ToString() + "%";
                                }

                                // busca_MoM derives a type text from the definition's
                                // NJugada_9009ba. That text is kept on the play and sent to
                                // ICN_EA.
                                w_TipoCorNuClN = x_Lib_BELRELOR.busca_MoM(x_EMLote_CD.NJugada_9009ba);
                                x_NJugadas += 1;
                                V_Total_CD = V_Total_CD + x_Valor;

                                // A cd play carries the definition's prize, number range, CPI
                                // type, apostado, ganado and special query as well, for use by
                                // Chequea_Jugadas.
                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.clave = x_GCombDir;
                                x_EJugada_D.Premio = x_EMLote_CD.Premio_9009ba;
                                x_EJugada_D.NInicial = x_EMLote_CD.NInicial_9009ba;
                                x_EJugada_D.NFinal = x_EMLote_CD.NFinal_9009ba;
                                x_EJugada_D.tipo_MoM = w_TipoCorNuClN;
                                x_EJugada_D.tipo_CPI = x_EMLote_CD.tipo_CPI_9009ba;
                                x_EJugada_D.apostado = x_EMLote_CD.apostado_9009ba;
                                x_EJugada_D.ganado = x_EMLote_CD.ganado_9009ba;
                                x_EJugada_D.query_especial = x_EMLote_CD.query_especial_9009ba;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Combinaciones, No Estan Activas En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // For a combination, Hacienda gets the definition's
                                        // query_especial text as the played number.
                                        x_NL_Est_HA_EJuego_H.Jugada = x_EMLote_CD.query_especial_9009ba;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014e";
                                x_EESQL_Juego.PStore = "ICE";
                                // ICE gets no line index. Its arguments are lottery, group, play
                                // date, key and value, e.g. "'ABC','GRP','yyyy/MM/dd','K1',50",
                                // after the same common prefix as the other calls.
                                x_EESQL_Juego.Data = "'" + x_GLoteria.Replace("'", "''") + "','" + x_SQL_Grupo + "'" + "," + "'" + x_FechaJuegaForv + "','" + x_GCombDir.ToString().Replace("'", "''") + "'," + x_Valor.ToString();
                                x_EESQL.Add(x_EESQL_Juego);
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "CD", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                // Paso 2 insert intermedio 
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014d";
                                x_EESQL_Juego.PStore = "ICN";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + "'" + x_GCombDir.ToString().Replace("'", "''") + "'" + "," + "'" + x_EMLote_CD.tipo_CPI_9009ba + "'" + "," + "'" + x_EMLote_CD.query_especial_9009ba + "'" + "," + x_EMLote_CD.Premio_9009ba.ToString() + "," + x_EMLote_CD.NInicial_9009ba.ToString() + "," + x_EMLote_CD.NFinal_9009ba.ToString() + "," + x_Valor.ToString();
                                x_EESQL.Add(x_EESQL_Juego);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ea";
                                x_EESQL_Juego.PStore = "ICN_EA";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + "'" + x_SQL_Grupo + "','A','" + x_FechaJuegaForv + "'" + "," + "'" + x_GCombDir.ToString().Replace("'", "''") + "'" + "," + "'" + w_TipoCorNuClN.ToString() + "'" + "," + "'" + x_EMLote_CD.tipo_CPI_9009ba + "'" + "," + x_EMLote_CD.Premio_9009ba.ToString() + "," + x_Valor.ToString();
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Loto de 4, 9 fields: four 100-based numbers, value and price;
                            // checked against activa_L04_9005.
                            case "l4":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 4, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L04_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 4, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 4, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Four padded numbers joined by '-', e.g. "03-14-22-35".
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014p";
                                x_EESQL_Juego.PStore = "IL4";

                                // Loto arguments carry no price: index, lottery, four numbers and
                                // value, e.g. "0,'ABC',3,14,22,35,20".
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L4", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L04 = V_Total_L04 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Loto de 5, 10 fields: five 100-based numbers, value and price; the
                            // price again stays out of the IL5 arguments.
                            case "l5":
                                if (x_Cant_Campos != 10)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 5, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L05_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 5, No Esta Activo Para Esta Estacion%";
                                }

                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 5, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014q";
                                x_EESQL_Juego.PStore = "IL5";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L5", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L05 = V_Total_L05 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Loto de 6, 11 fields: six 100-based numbers, value and price; the
                            // IL6 arguments end with the value.
                            case "l6":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 6, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L06_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 6, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 6, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014r";
                                x_EESQL_Juego.PStore = "IL6";
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L6", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L06 = V_Total_L06 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Loto de 7, 12 fields: seven 100-based numbers, value and price.
                            case "l7":
                                if (x_Cant_Campos != 12)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 7, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L07_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 7, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada7 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[9], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[11].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.N07 = x_GJugada7;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 7, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00") + "-" + x_GJugada7.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014s";
                                x_EESQL_Juego.PStore = "IL7";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_GJugada7.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L7", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L07 = V_Total_L07 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Loto de 8, 13 fields: eight 100-based numbers, value and price. All
                            // eight are compared when merging equal plays.
                            case "l8":
                                if (x_Cant_Campos != 13)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Loto de 8, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_L08_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Loto de 8, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada7 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[9], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada8 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[10], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[11].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[12].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.N07 = x_GJugada7;
                                x_EJugada_D.N08 = x_GJugada8;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Loto de 8, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00") + "-" + x_GJugada7.ToString("00") + "-" + x_GJugada8.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014t";
                                x_EESQL_Juego.PStore = "IL8";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_GJugada7.ToString() + "," + x_GJugada8.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "L8", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_L08 = V_Total_L08 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Super loto de 6: the same 11-field layout as l6, with its own flag
                            // activa_s6_9005, procedure IS6, tag 9014v, LN code "S6" and total.
                            case "s6":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Super Loto de 6, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_s6_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Super Loto de 6, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Super Loto de 6, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014v";
                                x_EESQL_Juego.PStore = "IS6";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "S6", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_S6 = V_Total_S6 + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Cash club, 15 fields: ten 100-based numbers, value and price. N09
                            // and N10 are stored on the play, but the merge compares only N01 to
                            // N08.
                            case "cc":
                                if (x_Cant_Campos != 15)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Cash Club, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_cc_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Cash Club, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[6], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada5 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[7], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada6 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[8], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada7 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[9], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada8 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[10], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada9 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[11], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada10 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[12], 100, x_EMLote.empieza_en_9007b);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[13].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[14].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.N07 = x_GJugada7;
                                x_EJugada_D.N08 = x_GJugada8;
                                x_EJugada_D.N09 = x_GJugada9;
                                x_EJugada_D.N10 = x_GJugada10;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Cash Club, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00") + "-" + x_GJugada7.ToString("00") + "-" + x_GJugada8.ToString("00") + "-" + x_GJugada9.ToString("00") + "-" + x_GJugada10.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014u";
                                x_EESQL_Juego.PStore = "ICC";

                                // Cash club arguments: index, lottery, ten numbers and value, with
                                // no price.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_GJugada7.ToString() + "," + x_GJugada8.ToString() + "," + x_GJugada9.ToString() + "," + x_GJugada10.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "CC", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_CC = V_Total_CC + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Jack pot, 11 fields: six numbers read with plain val_qui_I, so the
                            // lottery's starting value is not applied; then value and price.
                            case "jp":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Jack Pot, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_jp_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Jack Pot, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.val_qui_I(xlinea[3]);
                                x_GJugada2 = x_Lib_BELRELOR.val_qui_I(xlinea[4]);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_GJugada5 = x_Lib_BELRELOR.val_qui_I(xlinea[7]);
                                x_GJugada6 = x_Lib_BELRELOR.val_qui_I(xlinea[8]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Jack Pot, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014y";
                                x_EESQL_Juego.PStore = "IJP";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "JP", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_JP = V_Total_JP + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Quiniela extra, 7 fields: a 100-based number, an extra number read
                            // with plain val_qui_I, value and price; checked against
                            // activa_q_e_9005.
                            case "qe":
                                if (x_Cant_Campos != 7)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Quiniela Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_q_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Quiniela Extra, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.val_qui_I(xlinea[4]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[5].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Quiniela Extra, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // Busca_EAM turns the extra number into text, using the
                                        // lottery group and the two CNL_DB arrays. Hacienda then
                                        // gets the padded number, a '-' and that text, e.g. "07-"
                                        // followed by it.
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada2, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014fa";
                                x_EESQL_Juego.PStore = "IQE";

                                // Arguments: index, lottery, number, extra number, value and
                                // price.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "QE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_QE = V_Total_QE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Pale extra, 8 fields: two 100-based numbers, the extra number
                            // (val_qui_I), value and price.
                            case "pe":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Pale Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_p_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale Extra, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale Extra, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // The third number is the extra one, so it goes through
                                        // Busca_EAM after the two padded pale numbers.
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada3, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ga";
                                x_EESQL_Juego.PStore = "IPE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "PE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_PE = V_Total_PE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Pale directo extra: the same layout as the pale extra, with flag
                            // activa_pd_e_9005, procedure IPDE, tag 9014ka, LN code "PDE" and
                            // total V_Total_PD_E.
                            case "pde":
                                if (x_Cant_Campos != 8)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Pale Directa Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_pd_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Pale Directo Extra, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4],100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[6].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Pale Directo Extra, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada3, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ka";
                                x_EESQL_Juego.PStore = "IPDE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "PDE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_PD_E = V_Total_PD_E + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Tripleta extra, 9 fields: three 100-based numbers, the extra number
                            // as the fourth, value and price.
                            case "te":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_t_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta Extra, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3],100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta Extra, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        // The fourth number is the extra one; Hacienda gets the
                                        // three padded numbers and then its text.
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada4, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ha";
                                x_EESQL_Juego.PStore = "ITE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "TE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_TE = V_Total_TE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Tripleta directa extra: the same layout as te, with flag
                            // activa_td_e_9005, procedure ITDE, tag 9014ma, LN code "TDE" and
                            // total V_Total_TD_E.
                            case "tde":
                                if (x_Cant_Campos != 9)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama De La Tripleta Directa Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_td_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#La Tripleta Directa Extra, No Esta Activa Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[3], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada2 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[4], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada3 = x_Lib_BELRELOR.LLeva_int_pasa_cero_a(xlinea[5], 100, x_EMLote.empieza_en_9007b);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[7].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[8].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#La Tripleta Directa Extra, No Esta Activa En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        string xAM = x_CNL_HA.Busca_EAM(x_EMLote.grupo_9007, x_GJugada4, x_MyAExtra_Z, x_MyAExtra_M);
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + xAM;
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ma";
                                x_EESQL_Juego.PStore = "ITDE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "TDE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_TD_E = V_Total_TD_E + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Billete extra, 11 fields: six numbers with plain val_qui_I, value
                            // and price; the IBE arguments keep the price.
                            case "be":
                                if (x_Cant_Campos != 11)
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "01";
                                    return "@01#IT#La Trama Del Billete Extra, No Esta Completa%";
                                }
                                if (x_EEstacion.activa_b_e_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Billete Extra, No Esta Activo Para Esta Estacion%";
                                }
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_GJugada = x_Lib_BELRELOR.val_qui_I(xlinea[3]);
                                x_GJugada2 = x_Lib_BELRELOR.val_qui_I(xlinea[4]);
                                x_GJugada3 = x_Lib_BELRELOR.val_qui_I(xlinea[5]);
                                x_GJugada4 = x_Lib_BELRELOR.val_qui_I(xlinea[6]);
                                x_GJugada5 = x_Lib_BELRELOR.val_qui_I(xlinea[7]);
                                x_GJugada6 = x_Lib_BELRELOR.val_qui_I(xlinea[8]);
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[9].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[10].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.N01 = x_GJugada;
                                x_EJugada_D.N02 = x_GJugada2;
                                x_EJugada_D.N03 = x_GJugada3;
                                x_EJugada_D.N04 = x_GJugada4;
                                x_EJugada_D.N05 = x_GJugada5;
                                x_EJugada_D.N06 = x_GJugada6;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && x_EMLote.grupo_h_9007b != "")
                                {
                                    w_LinkAlias_Quiniela = x_CNL_HA.Busca_EN13GN(x_EMLote.grupo_h_9007b, tipo, ii_LEGlobales_13GN);
                                    if (ii_EGlobales_00GN.if_v_conf_hacienda_00GN == true && w_LinkAlias_Quiniela == "")
                                    {
                                        rr_Reg9411.repuesta_tipo_9411 = "25";
                                        return "@25#IT#El Billete Extra, No Esta Activo En Hacienda%";
                                    }
                                    if (w_LinkAlias_Quiniela != "")
                                    {
                                        x_NL_Est_HA_EJuego_H.TipoJugadaID = w_LinkAlias_Quiniela;
                                        x_NL_Est_HA_EJuego_H.Codigo = x_EMLote.grupo_h_9007b;
                                        x_NL_Est_HA_EJuego_H.Monto = x_Valor;
                                        x_NL_Est_HA_EJuego_H.Jugada = x_GJugada.ToString("00") + "-" + x_GJugada2.ToString("00") + "-" + x_GJugada3.ToString("00") + "-" + x_GJugada4.ToString("00") + "-" + x_GJugada5.ToString("00") + "-" + x_GJugada6.ToString("00");
                                        x_NL_Est_HA_ELJuego_HA.Add(x_NL_Est_HA_EJuego_H);
                                    }
                                }
                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014ya";
                                x_EESQL_Juego.PStore = "IBE";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_GJugada.ToString() + "," + x_GJugada2.ToString() + "," + x_GJugada3.ToString() + "," + x_GJugada4.ToString() + "," + x_GJugada5.ToString() + "," + x_GJugada6.ToString() + "," + x_Valor.ToString() + "," + x_Precio.ToString();
                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BE", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }

                                x_NJugadas += 1;
                                V_Total_BE = V_Total_BE + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                    
                            // Bingo millonario: no exact field count is required and only fields 1
                            // to 4 (correlativo, lottery, value, price) are read. bm, bc and bi
                            // all check activa_bm_9005, and none of them adds a Hacienda entry.
                            case "bm":
                                if (x_EEstacion.activa_bm_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Bingo Millonario, No Esta Activa Para Esta Estacion%";
                                }
                                // Marks the ticket as bingo, so the pending x_EESQL calls are not
                                // run in the transaction; the bingo row is written later together
                                // with its card.
                                x_If_Jugada_Bingo = true;
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[3].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014wa";
                                x_EESQL_Juego.PStore = "IBM";

                                // Index, lottery, value and price; queued like the others but
                                // skipped by the transaction for bingo tickets.
                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_Valor.ToString() + "," + x_Precio.ToString();

                                // x_EESQL_Fact keeps the same procedure and tag, with the
                                // arguments split around the card. A first line of value 50 and
                                // price 50 gives Data "0,'ABC'" and Data_F "50,50".
                                x_EESQL_Fact.NL = x_GCorrelativo;
                                x_EESQL_Fact.Registro = "9014wa";
                                x_EESQL_Fact.PStore = "IBM";

                                x_EESQL_Fact.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'";
                                x_EESQL_Fact.Data_F = x_Valor.ToString() + "," + x_Precio.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BM", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }
                                x_NJugadas += 1;
                                V_Total_BM = V_Total_BM + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Bingo car: the same handling as bm, with procedure IBC, tag 9014wb,
                            // LN code "BC" and total V_Total_BC.
                            case "bc":
                                if (x_EEstacion.activa_bm_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Bingo Car, No Esta Activa Para Esta Estacion%";
                                }
                                x_If_Jugada_Bingo = true;
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[3].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014wb";
                                x_EESQL_Juego.PStore = "IBC";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_Valor.ToString() + "," + x_Precio.ToString();

                                x_EESQL_Fact.NL = x_GCorrelativo;
                                x_EESQL_Fact.Registro = "9014wb";
                                x_EESQL_Fact.PStore = "IBC";

                                x_EESQL_Fact.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'";
                                x_EESQL_Fact.Data_F = x_Valor.ToString() + "," + x_Precio.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BC", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }
                                x_NJugadas += 1;
                                V_Total_BC = V_Total_BC + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;

                            // Bingo inmobiliario: the same handling as bm, with procedure IBI, tag
                            // 9014wc, LN code "BI" and total V_Total_BI.
                            case "bi":
                                if (x_EEstacion.activa_bm_9005 == "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "13";
                                    return "@13#IT#El Bingo Inmobiliario, No Esta Activa Para Esta Estacion%";
                                }
                                x_If_Jugada_Bingo = true;
                                x_GCorrelativo = x_Lib_BELRELOR.val_qui_I(xlinea[1].ToString());
                                x_GLoteria = xlinea[2].ToString();
                                x_Valor = x_Lib_BELRELOR.val_qui_D(xlinea[3].ToString());
                                x_Precio = x_Lib_BELRELOR.val_qui_D(xlinea[4].ToString());

                                x_EJugada_D.tipo = xlinea[0];
                                x_EJugada_D.loteria = x_GLoteria;
                                x_EJugada_D.valor = x_Valor;
                                x_EJugada_D.precio = x_Precio;
                                x_LEJugada.Add(x_EJugada_D);

                                x_EESQL_Juego = new ty_EESQL();
                                x_EESQL_Juego.NL = x_GCorrelativo;
                                x_EESQL_Juego.Registro = "9014wc";
                                x_EESQL_Juego.PStore = "IBI";

                                x_EESQL_Juego.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'" + "," + x_Valor.ToString() + "," + x_Precio.ToString();

                                x_EESQL_Fact.NL = x_GCorrelativo;
                                x_EESQL_Fact.Registro = "9014wc";
                                x_EESQL_Fact.PStore = "IBI";

                                x_EESQL_Fact.Data = w_NJuegos.ToString() + "," + "'" + x_GLoteria.Replace("'", "''") + "'";
                                x_EESQL_Fact.Data_F = x_Valor.ToString() + "," + x_Precio.ToString();

                                if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                                {
                                    x_E_DetalleJugada = new E_JuegoLN();
                                    x_E_DetalleJugada.Codigo = x_CNL_DB.Busca_EN05GN(x_EMLote.grupo_9007, "BI", ii_LEGlobales_05GN);
                                    x_E_DetalleJugada.Monto = x_Valor;
                                    x_E_LNEnviaTrama.Ticket.Detalle.Juego.Add(x_E_DetalleJugada);
                                }
                                x_NJugadas += 1;
                                V_Total_BI = V_Total_BI + x_Valor;
                                x_EESQL.Add(x_EESQL_Juego);
                                if_Existe_Juego = true;
                                break;
                    }

                    // No case matched, so if_Existe_Juego stayed false; the answer quotes the
                    // unknown type.
                    if (!if_Existe_Juego)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return "@01#IT# ( " + xlinea[0] + " ), No Se Reconoce Esta Jugada%";
                    }
                }

                if (x_EESQL.Count() <= 0)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#IT#La Trama De Detalle, No Tiene Dato%";
                }
                string xNU3 = "";

                // Validar Totales
                decimal V_TotalFy = V_Total_Q + V_Total_P + V_Total_T + V_Total_TD + V_Total_P3C + V_Total_P3D + V_Total_P4C + V_Total_P4D + V_Total_CD + V_Total_PD;
                V_TotalFy += V_Total_L04 + V_Total_L05 + V_Total_L06 + V_Total_L07 + V_Total_L08 + V_Total_S6 + V_Total_CC + V_Total_JP + V_Total_QE + V_Total_PE;
                V_TotalFy += V_Total_PD_E + V_Total_TE + V_Total_TD_E + V_Total_BE + V_Total_SE + V_Total_BM + V_Total_BC + V_Total_BI;
                if (x_V_Total_02 != V_TotalFy)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return ("@01#IT#El Total del ticket, Es Diferente Al Genarado Por La Central%");
                }

                // Calculo el descuento
                decimal V_TotalDesc = 0;
                if (x_EDescuento != null)
                {
                    V_TotalDesc += V_Total_Q * x_EDescuento.p_desc_quiniela_9201a;
                    V_TotalDesc += V_Total_P * x_EDescuento.p_desc_pale_9201a;
                    V_TotalDesc += V_Total_T * x_EDescuento.p_desc_tripleta_9201a;

                    V_TotalDesc += V_Total_TD * x_EDescuento.p_desc_td_9201a;
                    V_TotalDesc += V_Total_P3C * x_EDescuento.p_desc_p3c_9201a;
                    V_TotalDesc += V_Total_P3D * x_EDescuento.p_desc_p3d_9201a;
                    V_TotalDesc += V_Total_P4C * x_EDescuento.p_desc_p4c_9201a;
                    V_TotalDesc += V_Total_P4D * x_EDescuento.p_desc_p4d_9201a;

                    V_TotalDesc += V_Total_CD * x_EDescuento.p_desc_combinado_9201a;
                    V_TotalDesc += V_Total_PD * x_EDescuento.p_desc_pd_9201a;

                    V_TotalDesc += V_Total_L04 * x_EDescuento.p_desc_L04_9201a;
                    V_TotalDesc += V_Total_L05 * x_EDescuento.p_desc_L05_9201a;
                    V_TotalDesc += V_Total_L06 * x_EDescuento.p_desc_L06_9201a;
                    V_TotalDesc += V_Total_L07 * x_EDescuento.p_desc_L07_9201a;
                    V_TotalDesc += V_Total_L08 * x_EDescuento.p_desc_L08_9201a;

                    V_TotalDesc += V_Total_S6 * x_EDescuento.p_desc_s6_9201a;

                    V_TotalDesc += V_Total_CC * x_EDescuento.p_desc_cc_9201a;
                    V_TotalDesc += V_Total_JP * x_EDescuento.p_desc_jp_9201a;

                    V_TotalDesc += V_Total_QE * x_EDescuento.p_desc_q_e_9201a;
                    V_TotalDesc += V_Total_PE * x_EDescuento.p_desc_p_e_9201a;
                    V_TotalDesc += V_Total_PD_E * x_EDescuento.p_desc_pd_e_9201a;
                    V_TotalDesc += V_Total_TE * x_EDescuento.p_desc_t_e_9201a;
                    V_TotalDesc += V_Total_TD_E * x_EDescuento.p_desc_td_e_9201a;
                    V_TotalDesc += V_Total_BE * x_EDescuento.p_desc_b_e_9201a;
                    V_TotalDesc += V_Total_SE * x_EDescuento.p_desc_s_e_9201a;

                    V_TotalDesc += V_Total_BM * x_EDescuento.p_desc_bm_9201a;
                    V_TotalDesc += V_Total_BC * x_EDescuento.p_desc_bc_9201a;
                    V_TotalDesc += V_Total_BI * x_EDescuento.p_desc_bi_9201a;
                }

                // calcula venta
                decimal x_VentaMax = x_EEstacion.TVenta_0;
                if (x_GBanca == 6 || x_GBanca == 11 || x_GBanca == 13 || x_GBanca == 15) x_VentaMax = x_EEstacion.TVenta_9;
                if (x_VentaMax + x_V_Total_02 > x_EEstacion.max_vt_9005)
                {
                    decimal x_Exceso_Venta = (x_VentaMax + x_V_Total_02) - x_EEstacion.max_vt_9005;
                    rr_Reg9411.repuesta_tipo_9411 = "14";
                    return ("@14#IT#En Esta Estacion, Con Esta Jugada, Excede La Venta Del Dia En: " + x_Exceso_Venta.ToString("####,###,##0") + "%");
                }

                // Equal plays are merged before the limits: the first copy keeps the sum of the
                // values, and later copies get tipo "" and value 0. For example, two quinielas on
                // 07 for 50 and 25 leave one play of 75, so Chequea_Jugadas sees 75 on that
                // number. Only valor is summed; precio stays the first line's.
                ty_EJugada[] xeJugadasAgrupar = x_LEJugada.ToArray();
                int x_NElementos = xeJugadasAgrupar.Length;
                for (int i = 0; i < x_NElementos - 1; i++)
                {
                    if (xeJugadasAgrupar[i].tipo != "")
                    {
                        for (int i1 = i + 1; i1 < x_NElementos; i1++)
                        {
                            if (xeJugadasAgrupar[i].tipo == xeJugadasAgrupar[i1].tipo && xeJugadasAgrupar[i].loteria == xeJugadasAgrupar[i1].loteria
                                && xeJugadasAgrupar[i].clave == xeJugadasAgrupar[i1].clave
                                && xeJugadasAgrupar[i].N01 == xeJugadasAgrupar[i1].N01
                                && xeJugadasAgrupar[i].N02 == xeJugadasAgrupar[i1].N02
                                && xeJugadasAgrupar[i].N03 == xeJugadasAgrupar[i1].N03
                                && xeJugadasAgrupar[i].N04 == xeJugadasAgrupar[i1].N04
                                && xeJugadasAgrupar[i].N05 == xeJugadasAgrupar[i1].N05
                                && xeJugadasAgrupar[i].N06 == xeJugadasAgrupar[i1].N06
                                && xeJugadasAgrupar[i].N07 == xeJugadasAgrupar[i1].N07
                                && xeJugadasAgrupar[i].N08 == xeJugadasAgrupar[i1].N08)
                            {

                                xeJugadasAgrupar[i].valor = xeJugadasAgrupar[i].valor + xeJugadasAgrupar[i1].valor;

                                xeJugadasAgrupar[i1].tipo = "";
                                xeJugadasAgrupar[i1].valor = 0;


                            }
                        }
                    }
                }

                // Builds a comma-separated list of distinct quoted lottery codes for
                // Chequea_Jugadas, such as 'ABC' or 'ABC','XYZ'; a repeated code is blanked so it
                // appears once.
                string[] xeLoterias = xS_Loterias.ToArray();
                string x_Loterias = "";

                x_NElementos = xeLoterias.Length;
                for (int i = 0; i < x_NElementos; i++)
                {
                    if (xeLoterias[i] != "")
                    {
                        for (int i1 = i + 1; i1 < x_NElementos; i1++)
                        {
                            if (xeLoterias[i] == xeLoterias[i1])
                            {
                                xeLoterias[i1] = "";
                            }
                        }
                        if (x_Loterias == "") x_Loterias = "'" + xeLoterias[i].Replace("'", "''") + "'";
                        else x_Loterias = x_Loterias + "," + "'" + xeLoterias[i].Replace("'", "''") + "'";
                    }
                }

                string w_Sec_pal = "";
                // Chequea_Jugadas receives the merged plays, station, group, dates, lottery list,
                // limits and ticket total, and returns error text, answered as @15 with "04 " in
                // front. A non-empty w_Sec_pal makes the transaction run PAMXTicket and BAMXTicket
                // afterwards.
                x_Error = Chequea_Jugadas(x_GBanca, x_GEstacion, x_Grupo_c_numero, ii_Fecha, x_FechaJuegaTrama_D, xeJugadasAgrupar, x_EEstacion, x_LEMLote, x_ECGral, ii_LEGlobales_04GN, x_Loterias, x_V_Total_02, ref w_Sec_pal);
                if (x_Error != "")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "15";
                    return ("@15#IT#04 " + x_Error.Trim() + "%");
                }

                string xTramax_Y = "";
                string xTramax_Y1 = "";
                // Forwarded tramas are built only for an authorizer other than Consorcio_LN.
                // xTramax_X is this ticket's header rewritten for that consortium: its station,
                // banca, sec_ticket and group replace the local ones, the client serial and totals
                // stay, and field 18 carries the draw this ticket plays.
                if (x_EGlobales_01GN_H.consorcio_a_01GN != "")
                {
                    if (x_EGlobales_01GN_H.consorcio_a_01GN != aa_EVGlobales.Consorcio_LN)
                    {
                        string xTramax_X = "g" + "|" + x_EGlobales_01GN_H.estacion_a_01GN + "|" + x_EGlobales_01GN_H.gbanca_a_01GN.ToString() + "|" + x_Serial
                        + "|" + x_FechaJuegaTrama + "|" + x_Futurista + "|" + x_EGlobales_01GN_H.sec_ticket_01GN + "|" + x_GUsuario + "|" + x_EGlobales_01GN_H.grupo_c_numero_01GN + "|" + x_V_Total_01.ToString() + "|" + x_GCliente + "|"
                        + x_V_Total_02.ToString() + "|" + x_V_Total_03.ToString() + "|" + x_V_Total_04.ToString() + "|" + x_GGtoken + "|" + x_GSocio + "|"
                        + x_V_Total_05.ToString() + "|" + x_Juego_Parientes + "|" + x_Salvador_Next_NSorteo.ToString() + "|";

                        // Aqui es Donde Autorizo con los datos del Ticket

                        string[] YF_fecha_call = ii_EEntrada.Fecha_C.Split('.');
                        string YF_time = YF_fecha_call[1];
                        string zy = x_Lib_BELRELOR.Decodifica_Esp_P(x_EGlobales_01GN_H.password_a_01GN, x_EGlobales_01GN_H.key_a_01GN);
                        string zx = x_Lib_BELRELOR.Codifica_PWD_P(x_EGlobales_01GN_H.usuario_a_01GN, YF_time);
                        zy = x_Lib_BELRELOR.Codifica_PWD_P(zy, YF_time);

                        string _lo_que_va = ii_EEntrada.cmd + "#" + ii_EEntrada.Tipo + "#" + ii_EEntrada.Serial + "#" + zx + "#" + zy + "#" + ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + x_EGlobales_01GN_H.estacion_a_01GN;
                        // xTramax_Y is the full IT request for the authorizer: command, type,
                        // serial, encoded user and password, Fecha_C, company and authorizer
                        // station, then the rewritten header, a '$' and the original play lines.
                        xTramax_Y = "@" + _lo_que_va + "#" + xTramax_X + "$" + w_G_Mensaje_number + "%";

                        string w_Mini_Letra = x_Lib_BELRELOR.Codigica_String(x_Serial);
                        string w_Letra = "CM";
                        string w_Texto1 = x_Serial + "|" + x_EGlobales_01GN_H.gbanca_a_01GN.ToString() + "|" + w_Mini_Letra;

                        // xTramax_Y1 is a CIT request in the format Chequea_InsertoTicket reads
                        // (serial|banca|Codigica_String of the serial). It is passed to
                        // Ejecuta_WS_CMD_Chequeo together with xTramax_Y.
                        xTramax_Y1 = "11#CIT#" + ii_EEntrada.Serial + "#" + zx + "#" + zy + "#" + ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + x_EGlobales_01GN_H.estacion_a_01GN + "#" + w_Texto1;
                        xTramax_Y1 = "@" + xTramax_Y1 + "%";
                    }
                }

                // Valida que elconsrcio que haya definido en hacienda si el que conecta hacienda
                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && (ii_EGlobales_01GN_H.consorcio_a_01GN == "" || x_NL_Est_HA_ELJuego_HA.Count <= 0))
                {
                    return "@28#IT#Hacienda No Esta Configurada En Este Consorcio%";
                }

                // Se empieza a mirar el documento
                string x_xO_Prefijo = x_Serial;
                rr_Reg9411.repuesta_serial_9411 = x_Serial;
                
                string xStringStr_0 = "";
                string xStringStr_1 = "";

                long x_xO_NroSerialTicket = 0;
                string x_xO_NroSerialTicket_Formateado = "";

                decimal x_SaldoGtosDep = 0;

                x_GCliente = x_GCliente.ToUpper().Trim();
                string x_SQL_Cliente = x_GCliente.Replace("'", "''");
                // Client sales (an empty client and "CG" mean no account) need a balance covering
                // the gross total, not the discounted one, and a readable ledger sequence for
                // sec_tck_local_17GN. Lee_Cliente_P returns a ready error answer, which is passed
                // on unchanged.
                if (x_GCliente != "" && x_GCliente != "CG")
                {
                    // Saco el balance del cliente
                    string ii = x_CNL_DB.Lee_Cliente_P(x_GCliente, ref x_SaldoGtosDep);
                    if (ii != "") return ii;

                    if (x_SaldoGtosDep < V_TotalFy) return "@28#IT#El Balance De Este Cliente Solo Es De " + x_SaldoGtosDep.ToString() + " %";

                    // Saco la sec_ticket
                    x_SiJuego = x_CNL_DB.Lee_Sec_Est_C(x_GCliente, ii_EGlobales_17GN.sec_tck_local_17GN, ref x_xO_NroSerialTicket, ref x_xO_NroSerialTicket_Formateado);
                    if (x_xO_NroSerialTicket == -1) return ("@28#IT#No Pudo Leer Secuencia De Hacer Ticket Para Este Cliente %");

                }
                // Iniciar Transaccion
                using (OleDbConnection z_Connection_01 = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    try
                    {
                        z_Connection_01.Open();
                        OleDbTransaction z_Transaction_01 = z_Connection_01.BeginTransaction();
                        OleDbCommand z_Command_01 = z_Connection_01.CreateCommand();
                        z_Command_01.Transaction = z_Transaction_01;
                        // A positive ii_TimeOut replaces the provider's default timeout for every
                        // statement run on this command.
                        if (ii_TimeOut > 0) z_Command_01.CommandTimeout = ii_TimeOut;

                        int xNcuantos = 0;
                        bool xIf10_Iserted;

                        if (ii_MyServerPasarela == true)
                        {
                            // GSQID01 runs inside the transaction and must return a row. Its
                            // Serial_G becomes the prefix stored in ITicket and the serial
                            // answered; with no row the sale stops with @23.
                            OleDbDataAdapter xda_10 = new OleDbDataAdapter();
                            DataTable d101 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
                            z_Command_01.CommandText = "GSQID01";
                            xda_10.SelectCommand = z_Command_01;
                            xda_10.Fill(d101);
                            z_Cantidad = d101.Rows.Count;
                            if (z_Cantidad <= 0)
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception)
                                {

                                }
                                rr_Reg9411.repuesta_tipo_9411 = "23";
                                return ("@23#IT#No Pudo Genaral Serial En El Servidor De Pasarelas%");
                            }

                            x_xO_Prefijo = d101.Rows[0]["Serial_G"].ToString().Trim();
                            rr_Reg9411.repuesta_serial_9411 = x_xO_Prefijo;
                        }

                        // Asigna el Documento y Prefijo
                        string x_SQL_Prefijo = x_xO_Prefijo.Replace("'", "''");
                        // xStringStr_0 is the ticket key (company, station, sec_ticket) that
                        // starts the ITicket, detail and ESec_Est argument lists; the document
                        // number goes right after it.
                        xStringStr_0 = "'" + aa_EVGlobales.Compania + "','" + x_SQL_Estacion + "','" + x_SQL_Sec_Ticket + "'";
                        // Remaining ITicket arguments in order: sale time, play date, lottery,
                        // draw played, client serial, prefix, sequence prefix, client, HHmmss,
                        // 'N', number of plays, last quiniela price, optional total, the per-type
                        // totals in declaration order, gross total, header total 05, 0, user and
                        // the sale time again.
                        xStringStr_1 = "'" + x_GLocalesSQL_Loterias11GN + "','" + x_FechaJuegaForv + "','" + x_Juego_Parientes.Replace("'", "''") + "'," + x_Salvador_Next_NSorteo.ToString() + ","
                            + "'" + x_SQL_Serial + "'," + "'" + x_SQL_Prefijo + "','" + x_SecParientesForF + "'"
                            + "," + "'" + x_SQL_Cliente + "'," + "'" + _time + "'," + "'N',"
                          + x_NJugadas.ToString() + "," + V_PreciTota_Q.ToString() + "," + V_Total_Opcional.ToString() + "," + V_Total_Q.ToString()
                          + "," + V_Total_P.ToString() + "," + V_Total_T.ToString() + "," + V_Total_TD.ToString()
                          + "," + V_Total_P3C.ToString() + "," + V_Total_P3D.ToString() + "," + V_Total_P4C.ToString()
                          + "," + V_Total_P4D.ToString() + "," + V_Total_CD.ToString() + "," + V_Total_PD.ToString()
                          + "," + V_Total_L04.ToString() + "," + V_Total_L05.ToString() + "," + V_Total_L06.ToString()
                          + "," + V_Total_L07.ToString() + "," + V_Total_L08.ToString() + "," + V_Total_S6.ToString()
                          + "," + V_Total_CC.ToString() + "," + V_Total_JP.ToString() + "," + V_Total_QE.ToString()
                          + "," + V_Total_PE.ToString() + "," + V_Total_PD_E.ToString() + "," + V_Total_TE.ToString()
                          + "," + V_Total_TD_E.ToString() + "," + V_Total_BE.ToString() + "," + V_Total_SE.ToString()
                          + "," + V_Total_BM.ToString() + "," + V_Total_BC.ToString() + "," + V_Total_BI.ToString()
                          + "," + V_TotalFy.ToString()
                          + "," + x_V_Total_05.ToString() + "," + "0" + ",'" + x_SQL_Usuario + "'" + ",'" + x_GLocalesSQL_Loterias11GN + "'";

                        // Each attempt takes the next document number, zero-padded to 12 digits: a
                        // last used 123 gives "000000000124". A retry after a conflict therefore
                        // never reuses a number.
                        do
                        {
                            z_Cantidad = 0;
                            xIf10_Iserted = false;
                            x_Sec_DocumentoForF = x_Sec_DocumentoForF + 1;
                            xNU3 = x_Sec_DocumentoForF.ToString("000000000000");
                            x_SQL = " ITicket " + xStringStr_0 + "," + "'" + xNU3 + "'" + "," + xStringStr_1;
                            z_Command_01.CommandText = x_SQL;

                            try
                            {
                                // The row count is not checked; reaching the next line is what
                                // marks the header as inserted.
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                                xIf10_Iserted = true;
                            }
                            catch (Exception eX4)
                            {
                                string xBus_1 = eX4.Message.ToString().ToUpper().Trim();
                                int xIns = xBus_1.IndexOf(aa_EVGlobales.SInsert);
                                int xDup = xBus_1.IndexOf(aa_EVGlobales.SDuplicate);
                                int xReg = xBus_1.IndexOf("IS_REG9014");

                                // A duplicate whose message does not name IS_REG9014 is treated as
                                // a repeated serial. The transaction is rolled back, the
                                // connection closed, and Lee_ticket_Control_Duplicate decides the
                                // answer: if it leaves xCaidoTicket empty its text is returned as
                                // is, otherwise @16.
                                if (xIns >= 0 && xDup >= 0 && xReg < 0)
                                {
                                    try
                                    {
                                        z_Transaction_01.Rollback();
                                    }
                                    catch (Exception) { }

                                    try
                                    {
                                        z_Connection_01.Close();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    string xCaidoTicket = "";
                                    string zMy_D = x_CNL_DB.Lee_ticket_Control_Duplicate(ii_Fecha, x_GBanca, x_Serial, x_GEstacion, FvNAutorizaTrama, ii_EEntrada, x_EGlobales_01GN_H, ref xCaidoTicket);
                                    if (xCaidoTicket == "")
                                    {
                                        return zMy_D;
                                    }
                                    rr_Reg9411.repuesta_tipo_9411 = "16";
                                    return ("@16#IT#Se Duplico El Serial, Trate De Nuevo%");
                                }
                                string xMsgError = eX4.Message;
                                string[] xBuscar = new string[3];
                                xBuscar[0] = xMsgError;
                                xBuscar[1] = aa_EVGlobales.SLock;
                                xBuscar[2] = aa_EVGlobales.SDeadLock;
                                // Other failures, including a duplicate naming IS_REG9014, are
                                // retried with the next number only while
                                // busca_combinacion_string_and accepts the message together with
                                // SLock and SDeadLock, for at most 51 retries. The 52nd failure,
                                // or any error it rejects, rolls back with @17.
                                if (xNcuantos > 50 || x_Lib_BELRELOR.busca_combinacion_string_and(xBuscar) == false)
                                {
                                    try
                                    {
                                        z_Transaction_01.Rollback();
                                    }
                                    catch (Exception) { }
                                    rr_Reg9411.repuesta_tipo_9411 = "17";
                                    return ("@17#IT#Tiene Problema Al Grabar El Encabezado del Ticket%");
                                }

                                xNcuantos += 1;
                            }
                        }
                        while (xIf10_Iserted == false);

                        // Client sale: an I9202 ledger row with the next ledger number (12 digits)
                        // and the gross total as its last amount, retried like the header. Then
                        // U9201_SB lowers the balance and ESec_Cli stores the ledger number used.
                        if (x_GCliente != "" && x_GCliente != "CG")
                        {
                            string xStrUpdate_0 = "'" + aa_EVGlobales.Compania + "'," + "'" + x_SQL_Cliente + "'," + "'" + ii_EGlobales_17GN.sec_tck_local_17GN + "'";
                            string xStrUpdate_1 = "'" + x_GLocalesSQL_Loterias11GN + "'," + "'" + x_xO_NroSerialTicket_Formateado + "'," + "'" + x_SQL_Serial + "'," + "'X'," + "'C'," + "''"
                                + "," + 0 + "," + V_TotalFy.ToString()
                                + ",'" + x_SQL_Usuario + "'" + ",'" + x_GLocalesSQL_Loterias11GN + "'";
                            string xNU2 = "";
                            xNcuantos = 0;
                            do
                            {
                                z_Cantidad = 0;
                                xIf10_Iserted = false;
                                x_xO_NroSerialTicket = x_xO_NroSerialTicket + 1;
                                xNU2 = x_xO_NroSerialTicket.ToString("000000000000");
                                x_SQL = " I9202 " + xStrUpdate_0 + "," + "'" + xNU2 + "'" + "," + xStrUpdate_1;
                                z_Command_01.CommandText = x_SQL;
                                try
                                {
                                    z_Cantidad = z_Command_01.ExecuteNonQuery();
                                    xIf10_Iserted = true;
                                }
                                catch (Exception eX4)
                                {
                                    string xBus_1 = eX4.Message.ToString().ToUpper().Trim();
                                    int xIns = xBus_1.IndexOf(aa_EVGlobales.SInsert);
                                    int xDup = xBus_1.IndexOf(aa_EVGlobales.SDuplicate);
                                    int xReg = xBus_1.IndexOf("IS_REG9202");
                                    // A duplicate not naming IS_REG9202 stops with @16. A
                                    // duplicate naming it matches neither branch, so the loop just
                                    // moves on to the next ledger number without counting the
                                    // attempt.
                                    if (xIns >= 0 && xDup >= 0 && xReg < 0)
                                    {
                                        try
                                        {
                                            z_Transaction_01.Rollback();
                                        }
                                        catch (Exception) { }
                                        try
                                        {
                                            z_Connection_01.Close();
                                        }
                                        catch (Exception){}
                                        rr_Reg9411.repuesta_tipo_9411 = "16";
                                        return ("@16#IT#Error Al Grabar 9202 , Trate De Nuevo%");

                                    }
                                    else if (xIns < 0 || xDup < 0)
                                    {
                                        string xMsgError = eX4.Message;
                                        string[] xBuscar = new string[3];
                                        xBuscar[0] = xMsgError;
                                        xBuscar[1] = aa_EVGlobales.SLock;
                                        xBuscar[2] = aa_EVGlobales.SDeadLock;
                                        if (xNcuantos > 50 || x_Lib_BELRELOR.busca_combinacion_string_and(xBuscar) == false)
                                        {
                                            rr_Reg9411.repuesta_tipo_9411 = "17";
                                            return ("@17#IT#Error Al Grabar 9202 , Trate De Nuevo%");
                                        }

                                        xNcuantos += 1;
                                    }
                                }
                            }
                            while (xIf10_Iserted == false);

                            // Actualizar Balance
                            xStrUpdate_0 = "'" + aa_EVGlobales.Compania + "'," + "'" + x_SQL_Cliente + "', -" + V_TotalFy.ToString();
                            x_SQL = " U9201_SB " + xStrUpdate_0;
                            // EjecutaSQL_InsertUpdate runs the text on the transaction's command
                            // and returns error text; any error rolls the sale back with @18.
                            string xErrorBd = x_CNL_DB.EjecutaSQL_InsertUpdate(ref z_Command_01, x_SQL, ref rr_Error);
                            if (xErrorBd != "")
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                rr_Reg9411.repuesta_tipo_9411 = "18";
                                return ("@18#IT#Tiene Problema Al Actualizar Balance Del Cliente %");
                            }
                            // Actualizar Sec_Ticket
                            xStrUpdate_0 = "'" + aa_EVGlobales.Compania + "'," + "'" + x_SQL_Cliente + "'," + "'" + ii_EGlobales_17GN.sec_tck_local_17GN + "'," + x_xO_NroSerialTicket.ToString();
                            // ESec_Cli stores the ledger number actually used, so the next client
                            // document starts after it even when retries skipped numbers.
                            x_SQL = " ESec_Cli " + xStrUpdate_0;
                            xErrorBd = x_CNL_DB.EjecutaSQL_InsertUpdate(ref z_Command_01, x_SQL, ref rr_Error);
                            if (xErrorBd != "")
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                rr_Reg9411.repuesta_tipo_9411 = "18";
                                return ("@18#IT#Tiene Problema Al Actualizar Balance Del Cliente %");
                            }
                        }

                        // The LN ticket number is the station, a '-', the sec_ticket and the
                        // document just inserted; station EST and sec_ticket A give
                        // "EST-A000000000124". The amount is the gross total. Hacienda gets the
                        // same NoTicket.
                        if (x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                        {
                            x_E_LNEnviaTrama.Ticket.NoTicket = x_GEstacion + "-" + x_Fecha_Call + xNU3;
                            x_E_LNEnviaTrama.Ticket.MontoJugada = V_TotalFy;
                        }

                        long z_Last_Inserted = -1;
                        // Non-bingo tickets run every pending call as exec PStore, then company,
                        // station, sec_ticket, document, group and play date, then its Data, e.g.
                        // "exec IQui
                        // 'CO','EST','A','000000000124','GRP','yyyy/MM/dd',0,'ABC',7,0,50". A
                        // failure rolls back the whole sale with @18, naming the line's
                        // correlativo.
                        if (x_If_Jugada_Bingo == false)
                        {
                            xStringStr_1 = xStringStr_0 + ",'" + xNU3 + "','" + x_SQL_Grupo + "','" + x_FechaJuegaForv + "'";
                            foreach (ty_EESQL k1 in x_EESQL)
                            {
                                x_SQL = "exec " + k1.PStore + " " + xStringStr_1 + "," + k1.Data;
                                string xErrorBd = x_CNL_DB.EjecutaSQL_InsertUpdate(ref z_Command_01, x_SQL, ref rr_Error);
                                if (xErrorBd != "")
                                {
                                    try
                                    {
                                        z_Transaction_01.Rollback();
                                    }
                                    catch (Exception) { }
                                    rr_Reg9411.repuesta_tipo_9411 = "18";
                                    return ("@18#IT#Tiene Problema Al Grabar Detalle Linea, " + k1.NL.ToString() + "%");
                                }
                            }
                        }
                        // ESec_Est stores the document number actually used as the station's last
                        // one for this sec_ticket, so the next sale starts after it even when
                        // retries skipped numbers; a failure rolls back with @19.
                        z_Last_Inserted = x_Lib_BELRELOR.val_qui_L(xNU3);

                        x_SQL = " exec ESec_Est " + xStringStr_0 + "," + z_Last_Inserted.ToString();
                        z_Command_01.CommandText = x_SQL;
                        try
                        {
                            z_Cantidad = z_Command_01.ExecuteNonQuery();
                            xIf10_Iserted = true;
                        }
                        catch (Exception)
                        {
                            try
                            {
                                z_Transaction_01.Rollback();
                            }
                            catch (Exception) { }

                            rr_Reg9411.repuesta_tipo_9411 = "19";
                            return ("@19#IT#Tiene Problema Al Grabar la secuencia Documento%");
                        }

                        // Quita cache de banca
                        w_Sec_pal = w_Sec_pal.Trim();
                        // The banca caches are refreshed only when Chequea_Jugadas asked for it.
                        // Errors here are ignored and never stop the sale.
                        if (w_Sec_pal != "")
                        {
                            x_SQL = " PAMXTicket " + "'" + aa_EVGlobales.Compania + "'" + "," + "'" + x_SQL_Estacion + "'";
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                            x_SQL = " BAMXTicket " + "'" + aa_EVGlobales.Compania + "'" + "," + "'" + x_SQL_Estacion + "'";
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Guardo de forma temporar el serial en caso que en la autocompra de un error
                        if (FvNAutorizaTrama == true && x_EGlobales_01GN_H.aprobar_p_url_01GN != "")
                        {
                            x_SQL = " I9013a " + "'" + aa_EVGlobales.Compania
                            + "'" + "," + "'" + x_SQL_Serial + "'" + "," + "'" + "P" + "'" + "," + "'" + x_EGlobales_01GN_H.consorcio_a_01GN + "',"
                            + x_EGlobales_01GN_H.gbanca_a_01GN.ToString() + "," + "'" + x_EGlobales_01GN_H.estacion_a_01GN + "'" + "," + "'" + x_EGlobales_01GN_H.sec_ticket_01GN
                            + "'" + "," + "''" + "," + "''" + "," + "''" + "," + "''" + ","
                            +  0 + "," + 0 + "," + "'1900-01-01'" + "," + -1 + "," + 0;
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception eX6)
                            {
                                string dBus = eX6.Message.ToString().ToUpper().Trim();
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                dBus = x_Lib_BELRELOR.Borra_Char_Esp(dBus);
                                rr_Reg9411.repuesta_tipo_9411 = "20";
                                return ("@20#IT#Error Al Grabar Serial, " + dBus + "%");
                            }
                        }

                        // Actualiza cache 
                        if (ii_MyServerPasarela == true || x_If_Salvador_Origen == true
                            || (FvIf_Es_Bingo == false && (x_If_Jugada_Encontrada == false || x_EMLote.consorcio_a_9007b == aa_EVGlobales.Consorcio_LN)))
                        {

                            string xsa = "";
                            int x_Salvador_F_NSorteo_Cache = 0;
                            DateTime x_Salvador_ES_NSorteadoForF_Cache = new DateTime(1900, 1, 1);
                            
                            // The same command is passed so that the read runs inside this
                            // transaction.
                            if (x_CNL_DB.Grupo_Lot_Activo_Open(z_Command_01, x_EMLote.grupo_9007, ref x_Salvador_F_NSorteo_Cache, ref x_Salvador_ES_NSorteadoForF_Cache) == false)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "01";
                                xsa = "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos " + x_GLoteria.Trim() + "%";
                            }
                            if (xsa == "" && x_Salvador_F_NSorteo_Cache < 1)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "11";
                                xsa = "@11#IT#No Pudo Leer Numero De Sorteo % ";
                            }
                            if (xsa == "" && x_Salvador_F_NSorteo_Cache <= 0)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "11";
                                xsa = "@11#IT#No Pudo Leer Numero De Sorteo % ";
                            }

                            if (xsa == "" && x_Salvador_Next_NSorteo != x_Salvador_F_NSorteo_Cache + 1)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "10";
                                xsa = "@10#IT#Se Esta Procesando Este Sorteo, Trate En Unos Segundos " + x_GLoteria.Trim() + "%";
                            }
                            if (xsa != "")
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }
                                return xsa;
                            }
                        }

                        if (V_TotalDesc > 0)
                        {
                            long x_NNSec_Estacion = -1;
                            string x_Prefijo_Secuencia_E = "";
                            x_SiJuego = x_CNL_DB.Lee_Sec_Est_E(x_GEstacion, x_GUsuario, ref x_NNSec_Estacion, ref x_Prefijo_Secuencia_E);
                            if (x_SiJuego == false)
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "04";
                                return ("@04#IT#La Secuencia " + x_GUsuario + " No Esta Definida en Esta Estacion %");
                            }
                            // The entry takes the sequence's last number plus one, zero-padded to
                            // 12 digits like the ticket document.
                            long x_NN_NuevaNumerosSec = x_NNSec_Estacion + 1;
                            string x_NN_DeleTicket = "Desc. Ticket " + x_SQL_Cliente + " " + x_SQL_Sec_Ticket + xNU3;
                            x_SQL = " I9015 " + "'" + aa_EVGlobales.Compania
                            + "'" + "," + "'" + x_SQL_Estacion + "'" + "," + "'" + x_SQL_GUsuario + "'" + ",'"
                            + x_NN_NuevaNumerosSec.ToString("000000000000") + "','" + x_GLocalesSQL_Loterias11GN + "','" + x_Prefijo_Secuencia_E + "','" + x_NN_DeleTicket
                             + "',"
                            +"'X'"+","+"'C'"+ ","+"''"+ ","+0+","+ V_TotalDesc.ToString() + "," + "'" + x_SQL_Estacion + "'";
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                            }
                            catch (Exception eXN)
                            {
                                string dBusN = eXN.Message.ToString().ToUpper().Trim();
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }

                                dBusN = x_Lib_BELRELOR.Borra_Char_Esp(dBusN);
                                rr_Reg9411.repuesta_tipo_9411 = "31";
                                return ("@31#IT#No Pudo Grabar Descuento de Cliente, " + dBusN + "%");
                            }
                            x_SQL = " exec ESec_Est " + "'" + aa_EVGlobales.Compania + "'" + ",'" + x_SQL_Estacion + "'"
                                + ",'" + x_SQL_GUsuario + "'," + x_NN_NuevaNumerosSec.ToString();
                            z_Command_01.CommandText = x_SQL;
                            try
                            {
                                z_Cantidad = z_Command_01.ExecuteNonQuery();
                                x_SiJuego = true;
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    z_Transaction_01.Rollback();
                                }
                                catch (Exception) { }

                                rr_Reg9411.repuesta_tipo_9411 = "19";
                                return ("@19#IT#Tiene Problema Al Grabar La Secuencia Documento%");
                            }
                        }
                        // Confirmo
                        z_Transaction_01.Commit();

                        // 06 Marcado de como autorizado sin ticket
                        x_CNL_DB.Inserta_9013y(x_Serial, "06");

                        bool xBorra_9013y = true;
                        bool SiKnAutor_Entre_04a12 = false;
                        string x_NS_Hacienda = "";
                        bool x_IF_9013w = false;

                        // Hacienda is told of the bet when it is connected, its settings name a
                        // consortium and at least one line was mapped. The only exception is a
                        // sale sent to an authorizer URL for a Consorcio_LN bingo.
                        if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && ii_EGlobales_01GN_H.consorcio_a_01GN != "" && x_NL_Est_HA_ELJuego_HA.Count > 0
                            && (x_EGlobales_01GN_H.aprobar_p_url_01GN == "" || !(x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN & FvIf_Es_Bingo == true)))
                        {
                            string x_JsontMsg_Error = "Error: No Definido En El MSG De Hacienda";

                            NL_Est_HA.E_Apuesta_H x_NL_Apuesta = new NL_Est_HA.E_Apuesta_H();
                            NL_Est_HA.E_Jugador_H x_NL_Jugador = new NL_Est_HA.E_Jugador_H();
                            NL_Est_HA.E_DesgloseOperacion_H x_NL_Desglose = new NL_Est_HA.E_DesgloseOperacion_H();
                            NL_Est_HA.E_Detalle_H x_NL_Detalle = new NL_Est_HA.E_Detalle_H();
                            x_NL_Apuesta.TipoOperacion = "Apuesta";
                            // The establishment is the Hacienda consortium code, the operation
                            // code is the client serial, and the station supplies local and
                            // terminal ids; the bet does not use an account.
                            x_NL_Apuesta.EstablecimientoID = ii_EGlobales_01GN_H.consorcio_alla_01GN;
                            x_NL_Apuesta.CodigoOperacion = x_Serial;
                            x_NL_Apuesta.DiaOperacion = ii_Fecha.ToString("yyyy-MM-dd");
                            x_NL_Apuesta.FechaHoraSolicitud = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
                            x_NL_Apuesta.Jugador = x_NL_Jugador;
                            x_NL_Apuesta.LocalID = x_EEstacion.local_id_9005;
                            x_NL_Apuesta.TerminalID = x_EEstacion.terminal_id_9005;
                            x_NL_Apuesta.UsaCuenta = false;
                            // MontoOperacion adds only the reported lines. With a quiniela of 50
                            // mapped and a pale of 25 not mapped, Hacienda gets 50 while the
                            // ticket total is 75.
                            decimal nn1 = 0;
                            foreach (NL_Est_HA.E_Juego_H xmm in x_NL_Est_HA_ELJuego_HA)
                            {
                                nn1 += xmm.Monto;
                            }
                            x_NL_Apuesta.MontoOperacion = nn1;
                            x_NL_Desglose.NoTicket = x_GEstacion + "-" + x_Fecha_Call + xNU3;
                            x_NL_Desglose.Fecha = ii_Fecha.ToString("yyyy-MM-dd HH:mm:ss");
                            x_NL_Detalle.Juego = x_NL_Est_HA_ELJuego_HA;
                            x_NL_Desglose.Detalle = x_NL_Detalle;
                            x_NL_Apuesta.DesgloseOperacion = x_NL_Desglose;

                            string x_Hacienda_NT = "";

                            string x_Json_Apuesta = JsonConvert.SerializeObject(x_NL_Apuesta);

                            // The 9013w "06" mark is written before the request, so a run cut off
                            // mid-request leaves a trace of a bet that may have been reported;
                            // each outcome path removes it.
                            x_IF_9013w = true;
                            x_CNL_DB.Inserta_9013w(x_Serial, "06");

                            bool xHaSeConectoH = false;
                            string x_voy_x = "";
                            // Up to aa_NChequeo_HA attempts. An empty return means the service
                            // answered, and x_Hacienda_NT then holds its JSON.
                            for (int y = 0; y < aa_NChequeo_HA; y++)
                            {
                                x_voy_x = new CNL_WS_GN().Hacer_Peticion_H(x_NL_Apuesta.TipoOperacion, x_Json_Apuesta, ii_EGlobales_01GN_H, ref x_Hacienda_NT);
                                if (x_voy_x == "")
                                {
                                    xHaSeConectoH =true;
                                    break;
                                }
                            }
                            
                            NL_Est_HA.E_Respuesta_Apuesta_H x_NL_RA = new NL_Est_HA.E_Respuesta_Apuesta_H();
                            if (xHaSeConectoH == true)
                            {
                                // An unreadable answer undoes the local sale with motive "99" and
                                // returns @30, naming the undo failure if there was one.
                                try
                                {
                                    x_NL_RA = JsonConvert.DeserializeObject<NL_Est_HA.E_Respuesta_Apuesta_H>(x_Hacienda_NT);
                                }
                                catch (Exception)
                                {
                                    string x_Msg_Anula = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_GEstacion, x_Fecha_Call,
                                        xNU3, x_GUsuario, false, false, x_Serial, "", "99", "");
                                    if (x_Msg_Anula != "") return "@30#IT#No Pudo Interpretar Trama De Hacienda y " + x_Msg_Anula + " %";
                                    x_CNL_DB.Borra_9013w(x_Serial, "06");
                                    return "@30#IT#No Pudo Interpretar Trama De Hacienda %";
                                }
                            }
                            else
                            {
                                // A request that failed with "EE" (the prefix Pide_Venta_LN
                                // reports as a communication problem) is taken as an offline
                                // approval: the code becomes "100" and GeneradorNAUTCalculado_H
                                // computes the authentication number from the Hacienda consortium,
                                // the serial and the offline validation code.
                                if (x_voy_x.Substring(0, 2) == "EE")
                                {
                                    x_voy_x = "";
                                    x_NL_RA.CodigoRespuesta = "100";
                                    string x_N32 = ii_EGlobales_01GN_H.consorcio_alla_01GN + x_Serial+ ii_CodigoValidacionOffline;
                                    string xNm = x_CNL_HA.GeneradorNAUTCalculado_H(x_N32, "T");
                                    x_NL_RA.NumeroAutentificacion = xNm;
                                }
                            }

                            x_voy_x = x_voy_x.ToString().Trim();
                            // Any error text left ends the sale with @26: "EE" text is returned as
                            // is, other text with "ND:" in front. Only text starting with "LL"
                            // also undoes the local sale; if that undo fails, an I9013g "ATD" log
                            // is written and the undo error is returned instead.
                            if (x_voy_x.Length >= 2)
                            {
                                if (x_voy_x.Substring(0, 2) == "LL")
                                {
                                    
                                    // No se pudo autorizar se elimina la sec_ticket
                                    xBorra_9013y = false;
                                    x_CNL_DB.Borra_9013w(x_Serial, "06");
                                    
                                    string xCanc = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_GEstacion, x_Fecha_Call,
                                        xNU3, x_GUsuario, false, false, x_Serial, "", "99", "");
                                    if (xCanc != "")
                                    {
                                        string x_QU_X_7 = " I9013g " + "'" + aa_EVGlobales.Compania
                                            + "'" + "," + "'" + "ATD" + "'" + "," + "'" + x_SQL_Serial
                                            + "'" + "," + "'IT, al anular tikect despues grabar 9013k, depues de autorizar en hacienda'";

                                        // Update_Insert_Auto runs the log through a separate
                                        // CNL_DB call, outside the committed transaction; its
                                        // result is not checked.
                                        string x_QU_X_8 = new CNL_DB().Update_Insert_Auto(x_QU_X_7);
                                        return "@26#IT#" + xCanc + " " + x_GLoteria.Trim() + " %";
                                    }
                                }
                                if (x_voy_x.Substring(0, 2) == "EE")
                                {
                                    return "@26#IT#" + x_voy_x + " " + x_GLoteria.Trim() + " %";
                                }
                                else
                                {
                                    return "@26#IT#ND:" + x_voy_x + " " + x_GLoteria.Trim() + " %";
                                }
                            }

                            // An answer without MensajeRespuesta returns @26 with the generic text
                            // before its code is looked at.
                            if (x_NL_RA.MensajeRespuesta == null) return "@26#IT#" + x_JsontMsg_Error  + " %";

                            // Hacienda must answer code "100". Any other code undoes the local
                            // sale with motive "99" and returns Hacienda's message, or the undo
                            // failure when there is one.
                            if (x_NL_RA.CodigoRespuesta != "100")
                            {
                                string x_Msg_Hacienda;
                                try
                                {
                                    x_Msg_Hacienda = x_NL_RA.MensajeRespuesta.ToString().Trim();
                                }
                                catch (Exception)
                                {
                                    x_Msg_Hacienda = x_JsontMsg_Error;
                                }
                                
                                string x_Msg_Anula = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_GEstacion, x_Fecha_Call,
                                    xNU3, x_GUsuario, false, false, x_Serial, "", "99", "");
                                if (x_Msg_Anula != "") return "@26#IT#Problema En Hacienda y " + x_Msg_Anula + " " + x_GLoteria.Trim() + " %";
                                // si produce error anulo la venta
                                xBorra_9013y = false;
                                x_CNL_DB.Borra_9013w(x_Serial, "06");
                                return "@26#IT#" + x_Msg_Hacienda + " " + x_GLoteria.Trim() + " %";
                            }

                            // The authentication number later replaces the serial in rr_Reg9411
                            // and goes in the reply.
                            x_NS_Hacienda = x_NL_RA.NumeroAutentificacion.ToString().Trim();

                            // Grabar Linea Jugada en Hacienda
                            x_Error = x_CNL_HA.I9013k_HA(xHaSeConectoH, x_Serial, x_NL_RA.NumeroAutentificacion, nn1);
                            if (x_Error != "")
                            {
                                string x_SQL_Log = " I9013g " + "'" + aa_EVGlobales.Compania
                                + "'" + "," + "'" + "NIH" + "'" + "," + "'" + x_SQL_Serial
                                + "'" + "," + "'IT, al grabar 9013k, depues de autorizar en hacienda'";


                                string x_Res_Log = new CNL_DB().Update_Insert_Auto(x_SQL_Log);
                            }
                        }

                        bool x_NecesitaAutorizacion = FvNAutorizaTrama;
                        // xTem_Prefix2 is the special serial given to the client, computed from
                        // banca, station, sec_ticket, document and sale time.
                        // Inserta_AnulaTicket_V03 and Chequea_InsertoTicket compute it again from
                        // the stored ticket and compare.
                        string xTem_Prefix2 = x_Lib_BELRELOR.Busca_Codigo_Serial_Ticket(x_GBanca, x_GEstacion, x_Fecha_Call, xNU3, x_GLocalesSQL_Loterias11GN, 12);
                        E_ITicket_OC _ITicket = new E_ITicket_OC();
                        // _ITicket carries what the authorization and undo helpers need: both
                        // tramas, serials, key fields, play date, sale time, draw played and
                        // group.
                        if (FvNAutorizaTrama == true)
                        {
                            _ITicket.Fecha = ii_Fecha;
                            _ITicket.GBanca = x_GBanca;

                            _ITicket.trama_New = xTramax_Y;
                            _ITicket.trama_C = xTramax_Y1;

                            _ITicket.Serial = x_Serial;
                            _ITicket.Serial_Esp = xTem_Prefix2;

                            _ITicket.Usuario = ii_EEntrada.Usuario;
                            _ITicket.Estacion = x_GEstacion;
                            _ITicket.sec_ticket = x_Fecha_Call;
                            _ITicket.Documento = xNU3;
                            _ITicket.sec_comirifero = x_GUsuario;

                            _ITicket.Fecha_Juego_D = x_FechaJuegaTrama_D;
                            _ITicket.Fecha_act = x_GLocalesSQL_Loterias11GN;
                            _ITicket.NSorteo = x_Salvador_Next_NSorteo;
                            _ITicket.grupo_c_numero = x_Grupo_c_numero;
                            _ITicket.if_Necesita_Autorizacion = x_NecesitaAutorizacion;
                            _ITicket.if_Borra_9013y = SiKnAutor_Entre_04a12;
                        }
                        
                        string xCFInal = "";
                        string x_Respuesta_Central = "";
                        bool x_OkGrabo_En_Central = false;

                        // Whenever the authorizer has a URL, exactly one branch runs, since
                        // non-Consorcio_LN, Consorcio_LN non-bingo and Consorcio_LN bingo cover
                        // every case. The helper's answer gets the discount before the closing
                        // '%', so "@00#IT#a|b%" with discount 10 becomes "@00#IT#a|b|10%". The
                        // non-LN branch changes only "@00" answers; the LN ones change any answer.
                        if (FvNAutorizaTrama == true && x_EGlobales_01GN_H.aprobar_p_url_01GN != "")
                        {
                            // Grabar en Central 
                            if (x_EGlobales_01GN_H.consorcio_a_01GN != aa_EVGlobales.Consorcio_LN)
                            {
                                x_OkGrabo_En_Central = true;
                                xCFInal = "";
                                x_Respuesta_Central = Autoriza_OConsorcio_No_LN(ii_MyDB, ii_EGlobales_00GN, x_EGlobales_01GN_H, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H,
                                    ii_LEGlobales_01GN,  x_IF_9013w, ref _ITicket, ref rr_Reg9411, ref xCFInal);

                                // The discount is also stored on the 9013a row; the error text of
                                // that update is not checked.
                                if (V_TotalDesc > 0) Update_9013a_Desc(x_Serial, V_TotalDesc);
                                string xReturnBi = x_Respuesta_Central;
                                if (x_Respuesta_Central.Length > 2 && x_Respuesta_Central.Substring(0, 3) == "@00") xReturnBi = x_Respuesta_Central.Substring(0, x_Respuesta_Central.Length - 1) + "|" + V_TotalDesc.ToString() + "%";

                                return xReturnBi;

                            }
                            if (FvIf_Es_Bingo == false && x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                            {
                                x_OkGrabo_En_Central = true;
                                xCFInal = "";
                                x_Respuesta_Central = Autoriza_OConsorcio_LN(ii_MyDB, ii_EGlobales_00GN, x_EGlobales_01GN_H, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H,
                                    ii_LEGlobales_01GN, x_E_LNEnviaTrama, x_IF_9013w, x_NS_Hacienda, ref _ITicket, ref rr_Reg9411, ref xCFInal);

                                return x_Respuesta_Central.Substring(0, x_Respuesta_Central.Length - 1) + "|" + V_TotalDesc.ToString() + "%";
                            }
                            if (FvIf_Es_Bingo == true && x_EGlobales_01GN_H.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                            {
                                x_OkGrabo_En_Central = true;
                                xCFInal = "";
                                x_Respuesta_Central = Autoriza_OConsorcio_Bingo(ii_MyDB, ii_EGlobales_00GN, x_EGlobales_01GN_H, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H,
                                    ii_LEGlobales_01GN, x_E_LNEnviaTrama, x_EESQL_Fact, x_IF_9013w, ref _ITicket, ref rr_Reg9411, ref xCFInal);
                                
                                return x_Respuesta_Central.Substring(0, x_Respuesta_Central.Length - 1) + "|" + V_TotalDesc.ToString() + "%";
                            }
                        }

                        // No habia podido grabar en central
                        if (FvNAutorizaTrama == true && x_OkGrabo_En_Central == false)
                        {

                            String My_T1 = AnulaTicket_Directo_V03(_ITicket.Fecha, _ITicket.Usuario, _ITicket.Estacion, _ITicket.sec_ticket,
                                _ITicket.Documento, _ITicket.sec_comirifero, false, false, _ITicket.Serial, "", "99", "");

                            string x_Hacienda_99_ND = "";
                            string x_Hacienda_NT = "";
                            if (x_IF_9013w == true)
                            {
                                bool xHaS3 = false;
                                bool xHaS4 = false;
                                bool xHaS5 = false;
                                x_Hacienda_99_ND = x_CNL_HA.AnulaTicket_HA(ii_MyDB, _ITicket.Fecha, _ITicket.Serial, _ITicket.Serial, "200",
                                    ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, ref x_Hacienda_NT, ref rr_Reg9411, ref xHaS3, ref xHaS4, ref xHaS5);
                                x_CNL_DB.Borra_9013w(_ITicket.Serial, "01");

                                if (x_Hacienda_99_ND != "")
                                {
                                    rr_Reg9411.repuesta_tipo_9411 = "99";
                                    return "@99#IT#NNL, No Pudo Anular Hacienda " + x_Hacienda_99_ND + "%";
                                }
                            }
                            // The 9013y mark is removed only if the local undo succeeded; the "06"
                            // 9013w mark is removed in any case.
                            if (My_T1 == "") x_CNL_DB.Borra_9013y(x_Serial, "06");
                            x_CNL_DB.Borra_9013w(x_Serial, "06");

                            rr_Reg9411.repuesta_tipo_9411 = "81";
                            return "@81#IT#Esta Loteria No Esta Configurada Para Vender En Otro Consorcio " + x_GLoteria.Trim() + " %";
                        }
                        if (SiKnAutor_Entre_04a12 == true)
                        {
                            x_CNL_DB.Borra_9013y(x_Serial, "06");
                        }

                        if (x_IF_9013w == true)
                        {
                            x_CNL_DB.Borra_9013w(x_Serial, "06");
                        }

                        // A local sale, or an authorization that returned nothing above, ends
                        // here; the serial answered is the prefix, or Hacienda's authentication
                        // number when there is one.
                        rr_Reg9411.repuesta_tipo_9411 = "00";
                        rr_Reg9411.repuesta_serial_9411 = x_xO_Prefijo;

                        if (x_NS_Hacienda != "") rr_Reg9411.repuesta_serial_9411 = x_NS_Hacienda;

                        string p10 = "";
                        // Pasarela reply: special serial|sec_ticket plus document|sale time|play
                        // date|draw played|discount. Otherwise: special serial|document|sale
                        // time|current draw (played minus one)|Hacienda number|discount.
                        // Chequea_InsertoTicket answers in these same two layouts.
                        if (ii_MyServerPasarela == true)
                        {
                            // Fecha Jugar Sec-Ticket Hora-Venta Sorteo Descuento
                            p10 = "@00#IT#" + xTem_Prefix2 + "|" + x_Fecha_Call + xNU3 + "|" + x_GLocalesSQL_Loterias11GN + "|" + x_FechaJuegaForv + "|" + x_Salvador_Next_NSorteo.ToString() + "|"
                                + V_TotalDesc.ToString() + "%";
                        }
                        else
                        {
                            p10 = "@00#IT#" + xTem_Prefix2 + "|" + xNU3 + "|" + x_GLocalesSQL_Loterias11GN + "|" + x_Salvador_F_NSorteo.ToString() + "|" + x_NS_Hacienda + "|"
                                + V_TotalDesc.ToString() + "%";
                        }
                        return p10;

                    }
                    catch (Exception eX)
                    {
                        // Any exception inside the connection block is answered @01 with the
                        // message uppercased and cleaned by Borra_Char_Esp. Before Commit the
                        // transaction stays uncommitted; after it, the sale remains written.
                        string xQU1 = eX.Message.ToString().ToUpper().Trim();
                        xQU1 = x_Lib_BELRELOR.Borra_Char_Esp(xQU1);
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return ("@01#IT#Tiene Problema Al Conectar DB " + xQU1 + "%");
                    }
                }
            }
            catch (Exception eX9)
            {
                // Outer catch for failures outside the connection block, such as a missing field
                // or record while parsing; the message follows the "03" tag.
                string xMIProble = eX9.Message;
                x_Lib_BELRELOR.Borra_Char(xMIProble, "#");
                x_Lib_BELRELOR.Borra_Char(xMIProble, "%");
                rr_Reg9411.repuesta_tipo_9411 = "01";
                return ("@01#IT#03" + xMIProble.Trim() + "%");
            }
        }

        // Una loteria es de bingo si su grupo esta en los grupos de bingo (07GN)
        public bool if_Es_Bingo(string ii_Loteria)
        {
            // The lottery code is trimmed and uppercased (null counts as empty) before its group
            // is read. Each 07GN group is trimmed and uppercased before the comparison, and a
            // missing lottery, an empty group or any exception gives false.
            try
            {
                CNL_DB x_CNL_DB = new CNL_DB();
                ty_ELoteria x_ELoteria = x_CNL_DB.lee_GrupoLoteria_DLot((ii_Loteria ?? "").ToUpper().Trim());
                if (x_ELoteria == null || x_ELoteria.grupo_9007 == "") return false;
                foreach (ty_EGlobales_07GN x in x_CNL_DB.Lee_Globales_07GN_odb_pg(aa_EVGlobales.MyDB))
                {
                    if (x.grupo_lot_07GN.ToUpper().Trim() == x_ELoteria.grupo_9007) return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        // Minimo y maximo por ticket de cada grupo c numero (9000xa) y maximo por jugada de cada loteria (9000w)
        // vigentes en la fecha
        public List<ty_ECGeneral> LLena_VentaMax_X_Ticket_odb(DateTime ii_Fecha)
        {
            // Errors are swallowed: a failed query, or a value that decimal.Parse rejects such as
            // an empty column, returns an empty list.
            List<ty_ECGeneral> x_LECGeneral = new List<ty_ECGeneral>();
            CNL_DB x_CNL_DB = new CNL_DB();
            DataTable x_DT01 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
            DataTable x_DT02 = new DataTable(x_CNL_DB.Lee_DTName("DT02"));
            try
            {
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    OleDbCommand x_Command = x_Connection.CreateCommand();
                    OleDbDataAdapter x_Adapter = new OleDbDataAdapter();
                    // OleDb binds '?' parameters by position, so the three values must stay in
                    // this order. The same day fills both bounds, selecting rows whose range
                    // contains it, and .Date drops the time.
                    x_Command.CommandText = " select reg9000xa.* from reg9000xa where compania_9000xa = ? and fecha_ini_9000xa <= ? and fecha_fin_9000xa >= ?";
                    x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("@fecha_ini", ii_Fecha.Date);
                    x_Command.Parameters.AddWithValue("@fecha_fin", ii_Fecha.Date);
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT01);

                    // Cleared because the same command and adapter are reused for the second
                    // query.
                    x_Command.Parameters.Clear();
                    x_Command.CommandText = " select reg9000w.* from reg9000w where compania_9000w = ? and fecha_ini_9000w <= ? and fecha_fin_9000w >= ?";
                    x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("@fecha_ini", ii_Fecha.Date);
                    x_Command.Parameters.AddWithValue("@fecha_fin", ii_Fecha.Date);
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT02);
                }

                // The list is built only after both tables are filled, so a failure in either
                // query leaves it empty.
                x_LECGeneral = Pasa_VentaMax_X_Ticket(x_DT01, x_DT02);
            }
            catch (Exception)
            {
            }
            return x_LECGeneral;
        }

        public List<ty_ECGeneral> LLena_VentaMax_X_Ticket_pg(DateTime ii_Fecha)
        {
            List<ty_ECGeneral> x_LECGeneral = new List<ty_ECGeneral>();
            CNL_DB x_CNL_DB = new CNL_DB();
            DataTable x_DT01 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
            DataTable x_DT02 = new DataTable(x_CNL_DB.Lee_DTName("DT02"));
            try
            {
                // The same two queries for PostgreSQL through Npgsql with named parameters. The
                // second query keeps the parameters of the first, which it needs unchanged.
                using (Npgsql.NpgsqlConnection x_Connection = new Npgsql.NpgsqlConnection(aa_EVGlobales.ConnectionString_PG_01))
                {
                    x_Connection.Open();
                    Npgsql.NpgsqlCommand x_Command = x_Connection.CreateCommand();
                    Npgsql.NpgsqlDataAdapter x_Adapter = new Npgsql.NpgsqlDataAdapter();
                    x_Command.CommandText = "select * from reg9000xa where compania_9000xa = @compania and fecha_ini_9000xa <= @fecha and fecha_fin_9000xa >= @fecha";
                    x_Command.Parameters.AddWithValue("compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("fecha", ii_Fecha.Date);
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT01);

                    x_Command.CommandText = "select * from reg9000w where compania_9000w = @compania and fecha_ini_9000w <= @fecha and fecha_fin_9000w >= @fecha";
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT02);
                }

                x_LECGeneral = Pasa_VentaMax_X_Ticket(x_DT01, x_DT02);
            }
            catch (Exception)
            {
            }
            return x_LECGeneral;
        }

        // Las filas de 9000xa (minimo y maximo por ticket) y de 9000w (maximo por jugada de cada loteria)
        private List<ty_ECGeneral> Pasa_VentaMax_X_Ticket(DataTable ii_DT9000xa, DataTable ii_DT9000w)
        {
            // One entry per 9000xa row, with the group trimmed and uppercased. Each 9000w row then
            // adds a set of per-lottery maxima to the entry of its group, found with
            // Busca_ECGeneral; rows whose group has no 9000xa entry are skipped.
            List<ty_ECGeneral> x_LECGeneral = new List<ty_ECGeneral>();
            foreach (DataRow x_Row in ii_DT9000xa.Rows)
            {
                ty_ECGeneral x_ECGeneral = new ty_ECGeneral();
                x_ECGeneral.LEGMaxCant = new List<ty_EGMaxCant>();
                x_ECGeneral.grupo_c_numero = x_Row["grupo_c_numero_9000xa"].ToString().ToUpper().Trim();
                // decimal.Parse of the column text throws on empty or non-numeric values; both
                // callers catch the exception and return an empty list.
                x_ECGeneral.MinXTicket = decimal.Parse(x_Row["minimo_x_ticket_9000xa"].ToString());
                x_ECGeneral.MaxXTicket = decimal.Parse(x_Row["maximo_x_ticket_9000xa"].ToString());
                x_LECGeneral.Add(x_ECGeneral);
            }
            foreach (DataRow x_Row in ii_DT9000w.Rows)
            {
                ty_ECGeneral x_ECGeneral = new CNL_DB().Busca_ECGeneral(x_Row["grupo_c_numero_9000w"].ToString(), x_LECGeneral);
                if (x_ECGeneral == null) continue;
                ty_EGMaxCant x_EGMaxCant = new ty_EGMaxCant();
                x_EGMaxCant.loteria = x_Row["loteria_9000w"].ToString().ToUpper().Trim();
                x_EGMaxCant.MaxQuiXTicket = decimal.Parse(x_Row["jugada_max_qui_9000w"].ToString());
                x_EGMaxCant.MaxPalXTicket = decimal.Parse(x_Row["jugada_max_pal_9000w"].ToString());
                x_EGMaxCant.MaxTriXTicket = decimal.Parse(x_Row["jugada_max_tri_9000w"].ToString());
                x_EGMaxCant.MaxTDXTicket = decimal.Parse(x_Row["jugada_max_td_9000w"].ToString());
                x_EGMaxCant.MaxP3CXTicket = decimal.Parse(x_Row["jugada_max_p3c_9000w"].ToString());
                x_EGMaxCant.MaxP3DXTicket = decimal.Parse(x_Row["jugada_max_p3d_9000w"].ToString());
                x_EGMaxCant.MaxP4CXTicket = decimal.Parse(x_Row["jugada_max_p4c_9000w"].ToString());
                x_EGMaxCant.MaxP4DXTicket = decimal.Parse(x_Row["jugada_max_p4d_9000w"].ToString());
                x_EGMaxCant.MaxCDXTicket = decimal.Parse(x_Row["jugada_max_comb_9000w"].ToString());
                x_EGMaxCant.MaxPDXTicket = decimal.Parse(x_Row["jugada_max_pd_9000w"].ToString());
                x_EGMaxCant.MaxL04XTicket = decimal.Parse(x_Row["jugada_max_L04_9000w"].ToString());
                x_EGMaxCant.MaxL05XTicket = decimal.Parse(x_Row["jugada_max_L05_9000w"].ToString());
                x_EGMaxCant.MaxL06XTicket = decimal.Parse(x_Row["jugada_max_L06_9000w"].ToString());
                x_EGMaxCant.MaxL07XTicket = decimal.Parse(x_Row["jugada_max_L07_9000w"].ToString());
                x_EGMaxCant.MaxL08XTicket = decimal.Parse(x_Row["jugada_max_L08_9000w"].ToString());
                x_EGMaxCant.MaxS6XTicket = decimal.Parse(x_Row["jugada_max_s6_9000w"].ToString());
                x_EGMaxCant.MaxCCXTicket = decimal.Parse(x_Row["jugada_max_cc_9000w"].ToString());
                x_EGMaxCant.MaxJPXTicket = decimal.Parse(x_Row["jugada_max_jp_9000w"].ToString());
                x_EGMaxCant.MaxQEXTicket = decimal.Parse(x_Row["jugada_max_q_e_9000w"].ToString());
                x_EGMaxCant.MaxPEXTicket = decimal.Parse(x_Row["jugada_max_p_e_9000w"].ToString());
                x_EGMaxCant.MaxPDEXTicket = decimal.Parse(x_Row["jugada_max_pd_e_9000w"].ToString());
                x_EGMaxCant.MaxTEXTicket = decimal.Parse(x_Row["jugada_max_t_e_9000w"].ToString());
                x_EGMaxCant.MaxTDEXTicket = decimal.Parse(x_Row["jugada_max_td_e_9000w"].ToString());
                x_EGMaxCant.MaxBEXTicket = decimal.Parse(x_Row["jugada_max_b_e_9000w"].ToString());
                x_EGMaxCant.MaxSEXTicket = decimal.Parse(x_Row["jugada_max_s_e_9000w"].ToString());
                x_EGMaxCant.MaxBMXTicket = decimal.Parse(x_Row["jugada_max_bm_9000w"].ToString());
                x_EGMaxCant.MaxBCXTicket = decimal.Parse(x_Row["jugada_max_bc_9000w"].ToString());
                x_EGMaxCant.MaxBIXTicket = decimal.Parse(x_Row["jugada_max_bi_9000w"].ToString());
                x_ECGeneral.LEGMaxCant.Add(x_EGMaxCant);
            }
            return x_LECGeneral;
        }

        // Pide el numero de sorteo de la loteria al consorcio enlazado (01GN de la estacion), con el serial
        // del enlace (9047b); devuelve el sorteo y el tiempo de anticipo que informe
        public bool Lee_Loteria_Usa_9047b(ty_ELoteria ii_ELoteria, ty_EGlobales_01GN ii_EGlobales_01GN, string ii_Estacion, string ii_LinkAlias,
            ref int rr_NumSorteo, ref decimal rr_Ante_Tiempo)
        {
            // The outputs start at -1 and 0, so an early return or an exception gives false with
            // those values. The linked consortium must have both a URL and a station.
            rr_NumSorteo = -1;
            rr_Ante_Tiempo = 0;
            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            try
            {
                if (ii_EGlobales_01GN.aprobar_p_url_01GN == "" || ii_EGlobales_01GN.estacion_a_01GN == "") return false;

                // Server time gives the cycle tag yyMMdd.HHmmss and the HHmmss salt for the
                // credentials.
                DateTime x_Fecha = new CNL_DB().Lee_Fecha_Servidor();
                string x_FFecha = x_Fecha.ToString("yyMMdd.HHmmss");
                string x_FHora = x_Fecha.ToString("HHmmss");

                string x_Password = x_Lib_BELRELOR.Decodifica_Esp_P(ii_EGlobales_01GN.password_a_01GN, ii_EGlobales_01GN.key_a_01GN);
                string x_Usuario = x_Lib_BELRELOR.Codifica_PWD_P(ii_EGlobales_01GN.usuario_a_01GN, x_FHora);
                x_Password = x_Lib_BELRELOR.Codifica_PWD_P(x_Password, x_FHora);

                // x_Ciclo (link, station and time) identifies the request. The LNS trama carries
                // the encoded user and password, the time, the link, the linked consortium's
                // station and the lottery group.
                string x_Ciclo = ii_LinkAlias + "." + ii_Estacion + "." + x_FFecha;
                string x_Trama = "@11#LNS#" + x_Ciclo + "#" + x_Usuario + "#" + x_Password + "#" + x_FFecha + "#" + ii_LinkAlias + "#"
                    + ii_EGlobales_01GN.estacion_a_01GN + "#" + ii_ELoteria.grupo_9007 + "%";

                string x_Respuesta = new CNL_WS().Ejecuta_WS_CMD(ii_EGlobales_01GN.aprobar_p_url_01GN, x_Trama, x_Ciclo, "LNS");
                // A valid answer starts with "@00" and, once '%' is removed, splits into exactly
                // three '#' parts, the last being draw|lead time. For example, "@00#LNS#4522|30%"
                // gives draw 4522 and lead time 30. Only a draw above 0 returns true.
                if (x_Respuesta.Length >= 3 && x_Respuesta.Substring(0, 3) == "@00")
                {
                    string[] x_Partes = x_Respuesta.Replace("%", "").Split('#');
                    if (x_Partes.Length == 3)
                    {
                        string[] x_Datos = x_Partes[2].Split('|');
                        rr_NumSorteo = x_Lib_BELRELOR.val_qui_I(x_Datos[0]);
                        if (x_Datos.Length > 1) rr_Ante_Tiempo = x_Lib_BELRELOR.val_qui_D(x_Datos[1]);
                    }
                }
            }
            catch (Exception)
            {
            }
            return rr_NumSorteo > 0;
        }

        // Guarda el descuento del cliente en el ticket autorizado en otro consorcio (9013a)
        public string Update_9013a_Desc(string ii_Serial, decimal ii_Descuento)
        {
            // Returns "" on success or the error text cleaned by Borra_Char_Esp.
            // Inserta_Ticket_V03 calls it after the authorization and does not look at the result.
            try
            {
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    OleDbCommand x_Command = x_Connection.CreateCommand();
                    x_Command.CommandText = " U9013a_Desc ?,?,?";
                    x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                    x_Command.Parameters.AddWithValue("@descuento", ii_Descuento);
                    x_Command.ExecuteNonQuery();
                }
            }
            catch (Exception eX)
            {
                return new Lib_BELRELOR().Borra_Char_Esp(eX.Message);
            }
            return "";
        }

        // Codigo de validacion offline del dia (9013h); "" si no hay
        public string Lee_Reg9013h_CVOL(DateTime ii_Fecha)
        {
            // L9013h gets the date as yyyy/MM/dd text. Only cvol_9013h of the first row is read;
            // no row or any error gives "".
            CNL_DB x_CNL_DB = new CNL_DB();
            DataTable x_DT01 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    OleDbCommand x_Command = x_Connection.CreateCommand();
                    x_Command.CommandText = "exec L9013h ?,?";
                    x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("@fecha", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter x_Adapter = new OleDbDataAdapter();
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT01);
                }
                if (x_DT01.Rows.Count > 0) return x_DT01.Rows[0]["cvol_9013h"].ToString().Trim();
            }
            catch (Exception)
            {
            }
            return "";
        }

        // Completa el 9013a del ticket con la respuesta de quien lo autoriza (statu A) o no (N), con el comando
        // que se le da (en la transaccion del que llama)
        private void Graba_9013a_OC(OleDbCommand ii_Command, string ii_Serial, string ii_Statu, string ii_Serial_A, string ii_Doc_A,
            string ii_Autorizacion, int ii_Num_Carta, int ii_Num_Serie, DateTime ii_Fecha_Juego, int ii_NSorteo)
        {
            // Parameters are cleared first because the command may have run earlier statements;
            // the ten '?' are bound by position in this order. The write joins whatever
            // transaction the command carries, and errors reach the caller, which lets
            // Autoriza_OConsorcio_Bingo commit the card and the status together.
            ii_Command.Parameters.Clear();
            ii_Command.CommandText = " U9013a ?,?,?,?,?,?,?,?,?,?";
            ii_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
            ii_Command.Parameters.AddWithValue("@serial", ii_Serial ?? "");
            ii_Command.Parameters.AddWithValue("@statu", ii_Statu);
            ii_Command.Parameters.AddWithValue("@serial_a", ii_Serial_A);
            ii_Command.Parameters.AddWithValue("@doc_ticket_a", ii_Doc_A);
            ii_Command.Parameters.AddWithValue("@aurorizacion", ii_Autorizacion);
            ii_Command.Parameters.AddWithValue("@num_carta_a", ii_Num_Carta);
            ii_Command.Parameters.AddWithValue("@num_serie_a", ii_Num_Serie);
            ii_Command.Parameters.AddWithValue("@fecha_juego", ii_Fecha_Juego);
            ii_Command.Parameters.AddWithValue("@n_sorteo", ii_NSorteo);
            ii_Command.ExecuteNonQuery();
        }

        // Lo mismo en su propia conexion; si no se puede grabar, la venta sigue su curso
        private void Graba_9013a_OC(E_ITicket_OC ii_ITicket, string ii_Statu, string ii_Serial_A, string ii_Doc_A,
            string ii_Autorizacion, int ii_Num_Carta, int ii_Num_Serie, DateTime ii_Fecha_Juego, int ii_NSorteo)
        {
            // Uses its own connection, so the status is written outside any caller transaction.
            // Errors are swallowed and leave the 'P' row as it was.
            try
            {
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    Graba_9013a_OC(x_Connection.CreateCommand(), ii_ITicket.Serial, ii_Statu, ii_Serial_A, ii_Doc_A, ii_Autorizacion,
                        ii_Num_Carta, ii_Num_Serie, ii_Fecha_Juego, ii_NSorteo);
                }
            }
            catch (Exception)
            {
            }
        }

        // Quien debia autorizar el ticket no lo hizo: se anula aqui (y en Hacienda, si alla se aprobo) y se
        // limpian sus marcas 06 de 9013y / 9013w. Devuelve ii_Msg, o el motivo por el que no se pudo anular
        private string Anula_No_Autorizado_OC(string ii_MyDB, bool ii_IF_9013w, string ii_CodigoValidacionOffline,
            ty_EGlobales_01GN ii_EGlobales_01GN_H, E_ITicket_OC ii_ITicket, ref E_Reg9411 rr_Reg9411, string ii_Msg)
        {
            // The undo uses motive "99" and no ledger sequence, so a client's balance is restored
            // without a ledger row. If Hacienda was told, the bet is cancelled there with motive
            // "200" and the "01" 9013w mark is removed.
            CNL_DB x_CNL_DB = new CNL_DB();
            string x_Anula = AnulaTicket_Directo_V03(ii_ITicket.Fecha, ii_ITicket.Usuario, ii_ITicket.Estacion, ii_ITicket.sec_ticket,
                ii_ITicket.Documento, ii_ITicket.sec_comirifero, false, false, ii_ITicket.Serial, "", "99", "");
            if (ii_IF_9013w == true)
            {
                string x_Hacienda_NT = ""; bool x_HaS3 = false; bool x_HaS4 = false; bool x_HaS5 = false;
                new CNL_HA().AnulaTicket_HA(ii_MyDB, ii_ITicket.Fecha, ii_ITicket.Serial, ii_ITicket.Serial, "200",
                    ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, ref x_Hacienda_NT, ref rr_Reg9411, ref x_HaS3, ref x_HaS4, ref x_HaS5);
                x_CNL_DB.Borra_9013w(ii_ITicket.Serial, "01");
            }
            // The 9013y mark stays when the undo failed, so the serial remains flagged; the "06"
            // 9013w mark is always removed.
            if (x_Anula == "") x_CNL_DB.Borra_9013y(ii_ITicket.Serial, "06");
            x_CNL_DB.Borra_9013w(ii_ITicket.Serial, "06");
            if (x_Anula != "") ii_Msg = "@99#IT#NNL, No Pudo Anular El Ticket " + x_Anula + "%";
            // The response code comes from characters 1 and 2 of the message, so "@99#IT#..."
            // gives "99"; every ii_Msg passed here starts with '@' and two digits.
            rr_Reg9411.repuesta_tipo_9411 = ii_Msg.Substring(1, 2);
            return ii_Msg;
        }

        // Pide a la LN la venta del ticket (ii_Servicio: VentaTicket o VentaBingo), enviado en JSON. La respuesta
        // viene en XML <string> con el JSON de E_Respuesta_IT; rr_Msg queda con el error si no la aprueba
        private E_Respuesta_IT Pide_Venta_LN(string ii_Servicio, ty_EGlobales_01GN ii_EGlobales_01GN, E_LNEnviaTrama ii_E_LNEnviaTrama,
            string ii_Serial, ref string rr_CFInal, ref string rr_Msg)
        {
            E_Respuesta_IT x_Respuesta_IT = new E_Respuesta_IT();
            // URL: the authorizer base, the service name, then consorcio, usuario, password, the
            // ticket as JSON and formatosalida=json. Only the ticket value is escaped.
            string x_Url = ii_EGlobales_01GN.aprobar_p_url_01GN + ii_Servicio + "/?consorcio=" + ii_EGlobales_01GN.consorcio_alla_01GN
                + "&usuario=" + ii_EGlobales_01GN.usuario_a_01GN + "&password=" + ii_EGlobales_01GN.password_a_01GN
                + "&ticket=" + Uri.EscapeDataString(JsonConvert.SerializeObject(ii_E_LNEnviaTrama)) + "&formatosalida=json";
            string x_SError = "";
            string x_Resultado = new CNL_WS_GN().Ejecuta_WS_GN(x_Url, ii_Serial, "IT", ref x_SError);
            rr_CFInal = x_Resultado;
            // The service answers XML whose first <string> element holds the JSON. A CodResp other
            // than "0" sets the message to DescResp, and a parse failure resets the answer and
            // sets a generic message. An approval leaves rr_Msg with the caller's default.
            if (x_Resultado.Length >= 2 && x_Resultado.Substring(0, 2) == "EE") rr_Msg = "@01#IT#Problema de Comunicacion%";
            else
            {
                try
                {
                    System.Xml.XmlDocument x_Xml = new System.Xml.XmlDocument();
                    x_Xml.LoadXml(x_Resultado);
                    x_Respuesta_IT = JsonConvert.DeserializeObject<E_Respuesta_IT>(x_Xml.GetElementsByTagName("string")[0].InnerXml);
                    if (x_Respuesta_IT.CodResp.ToString() != "0") rr_Msg = "@01#IT#" + x_Respuesta_IT.DescResp + "%";
                }
                catch (Exception)
                {
                    x_Respuesta_IT = new E_Respuesta_IT();
                    rr_Msg = "@01#IT#No Se Obtuvo Respuesta, Del Suplidor%";
                }
            }
            return x_Respuesta_IT;
        }

        // Ticket ya grabado aqui que se autoriza en otro consorcio (no LN): se le envia la trama IT
        // (y si no responde, la CIT) y con su respuesta se completa el 9013a. Si no lo autoriza, se anula aqui.
        public string Autoriza_OConsorcio_No_LN(string ii_MyDB, ty_EGlobales_00GN ii_EGlobales_00GN, ty_EGlobales_01GN ii_EGlobales_01GN,
            string ii_CodigoValidacionOffline, ty_EGlobales_01GN ii_EGlobales_01GN_H, List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
            bool ii_IF_9013w, ref E_ITicket_OC rr_ITicket, ref E_Reg9411 rr_Reg9411, ref string rr_CFInal)
        {
            CNL_DB x_CNL_DB = new CNL_DB();
            // Ejecuta_WS_CMD_Chequeo gets both the IT trama and the CIT trama prepared by
            // Inserta_Ticket_V03; the raw answer goes back through rr_CFInal.
            string x_Respuesta = new CNL_WS().Ejecuta_WS_CMD_Chequeo(ii_EGlobales_01GN.aprobar_p_url_01GN, rr_ITicket.trama_New, rr_ITicket.trama_C, rr_ITicket.Serial, "IT");
            rr_CFInal = x_Respuesta;

            string x_Serial_A = "";
            string x_Doc_A = "";
            string x_Msg = "@01#IT#No Pudo Autorizar En El Otro Consorcio%";
            // An answer starting with "EE" becomes the message. An "@...%" answer with exactly
            // three parts and code "00" gives the authorizer's serial|document, e.g.
            // "@00#IT#S123|000000000045%" gives S123 and 000000000045. Any other code is returned
            // as the message itself.
            if (x_Respuesta.Length >= 3 && x_Respuesta.Substring(0, 2) == "EE") x_Msg = "@01#IT#" + x_Respuesta + "%";
            else if (x_Respuesta.Length >= 3 && x_Respuesta[0] == '@' && x_Respuesta[x_Respuesta.Length - 1] == '%')
            {
                string[] x_Partes = x_Respuesta.Substring(1, x_Respuesta.Length - 2).Split('#');
                if (x_Partes.Length == 3 && x_Partes[0] == "00")
                {
                    string[] x_Datos = x_Partes[2].Split('|');
                    x_Serial_A = x_Datos[0].Trim();
                    if (x_Datos.Length > 1) x_Doc_A = x_Datos[1].Trim();
                }
                else if (x_Partes[0] != "00") x_Msg = x_Respuesta;
            }

            // 9013a gets status 'A' only when a serial came back, and stores the authorizer's
            // serial and document.
            Graba_9013a_OC(rr_ITicket, x_Serial_A != "" ? "A" : "N", x_Serial_A, x_Doc_A, "", 0, 0, rr_ITicket.Fecha_Juego_D, rr_ITicket.NSorteo);

            if (x_Serial_A == "")
            {
                // No lo autorizo el otro consorcio: se anula el ticket local
                return Anula_No_Autorizado_OC(ii_MyDB, ii_IF_9013w, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, rr_ITicket, ref rr_Reg9411, x_Msg);
            }

            if (rr_ITicket.if_Borra_9013y == true) x_CNL_DB.Borra_9013y(rr_ITicket.Serial, "06");
            if (ii_IF_9013w == true) x_CNL_DB.Borra_9013w(rr_ITicket.Serial, "06");

            rr_Reg9411.repuesta_tipo_9411 = "00";
            rr_Reg9411.repuesta_serial_9411 = x_Serial_A;
            // Reply: special serial|document|sale time|current draw (played minus one)|authorizer
            // serial|authorizer sequence|authorizer document. rr_Reg9411 answers with the
            // authorizer's serial.
            return "@00#IT#" + rr_ITicket.Serial_Esp + "|" + rr_ITicket.Documento + "|" + rr_ITicket.Fecha_act + "|" + (rr_ITicket.NSorteo - 1).ToString()
                + "|" + x_Serial_A + "|" + ii_EGlobales_01GN.sec_ticket_01GN + "|" + x_Doc_A + "%";
        }

        // Ticket ya grabado aqui que se autoriza en la LN: se envia el ticket (VentaTicket) y con la respuesta
        // se completa el 9013a. Si no lo autoriza, se anula aqui.
        public string Autoriza_OConsorcio_LN(string ii_MyDB, ty_EGlobales_00GN ii_EGlobales_00GN, ty_EGlobales_01GN ii_EGlobales_01GN,
            string ii_CodigoValidacionOffline, ty_EGlobales_01GN ii_EGlobales_01GN_H, List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
            E_LNEnviaTrama ii_E_LNEnviaTrama, bool ii_IF_9013w, string ii_NS_Hacienda,
            ref E_ITicket_OC rr_ITicket, ref E_Reg9411 rr_Reg9411, ref string rr_CFInal)
        {
            CNL_DB x_CNL_DB = new CNL_DB();
            string x_Msg = "@01#IT#No Pudo Aprobar, Este Ticket En Esta Loteria%";
            // An approval is CodResp "0". 9013a then takes the LN Referencia, NumeroTicketPozo and
            // Autorizacion, empty when missing.
            E_Respuesta_IT x_Respuesta_IT = Pide_Venta_LN("VentaTicket", ii_EGlobales_01GN, ii_E_LNEnviaTrama, rr_ITicket.Serial, ref rr_CFInal, ref x_Msg);
            bool x_Autorizado = x_Respuesta_IT.CodResp.ToString() == "0";

            Graba_9013a_OC(rr_ITicket, x_Autorizado ? "A" : "N", x_Respuesta_IT.Referencia ?? "", x_Respuesta_IT.NumeroTicketPozo ?? "",
                x_Respuesta_IT.Autorizacion ?? "", 0, 0, rr_ITicket.Fecha_Juego_D, rr_ITicket.NSorteo);

            if (!x_Autorizado)
            {
                // No lo autorizo la LN: se anula el ticket local
                return Anula_No_Autorizado_OC(ii_MyDB, ii_IF_9013w, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, rr_ITicket, ref rr_Reg9411, x_Msg);
            }

            if (rr_ITicket.if_Borra_9013y == true) x_CNL_DB.Borra_9013y(rr_ITicket.Serial, "06");
            if (ii_IF_9013w == true) x_CNL_DB.Borra_9013w(rr_ITicket.Serial, "06");

            rr_Reg9411.repuesta_tipo_9411 = "00";
            rr_Reg9411.repuesta_serial_9411 = rr_ITicket.Serial_Esp;
            if (ii_NS_Hacienda != "") rr_Reg9411.repuesta_serial_9411 = ii_NS_Hacienda;
            // Unlike the non-LN reply, this one repeats local values: the special serial, the
            // local sec_ticket and the document. rr_Reg9411 answers with the Hacienda number when
            // there is one.
            return "@00#IT#" + rr_ITicket.Serial_Esp + "|" + rr_ITicket.Documento + "|" + rr_ITicket.Fecha_act + "|" + (rr_ITicket.NSorteo - 1).ToString()
                + "|" + rr_ITicket.Serial_Esp + "|" + rr_ITicket.sec_ticket + "|" + rr_ITicket.Documento + "%";
        }

        // Ticket de bingo ya grabado aqui (encabezado) que se vende en la LN (VentaBingo): con el carton que
        // devuelve se graba el detalle (PStore de la jugada + "_C") y se completa el 9013a. Si no, se anula aqui.
        public string Autoriza_OConsorcio_Bingo(string ii_MyDB, ty_EGlobales_00GN ii_EGlobales_00GN, ty_EGlobales_01GN ii_EGlobales_01GN,
            string ii_CodigoValidacionOffline, ty_EGlobales_01GN ii_EGlobales_01GN_H, List<ty_EGlobales_01GN> ii_LEGlobales_01GN,
            E_LNEnviaTrama ii_E_LNEnviaTrama, ty_EESQL ii_EESQL_Fact, bool ii_IF_9013w,
            ref E_ITicket_OC rr_ITicket, ref E_Reg9411 rr_Reg9411, ref string rr_CFInal)
        {
            CNL_DB x_CNL_DB = new CNL_DB();
            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            string x_Msg = "@01#IT#No Pudo Aprobar, Este Ticket En Esta Loteria%";
            List<int> x_LCarton = new List<int>();

            E_Respuesta_IT x_Respuesta_IT = Pide_Venta_LN("VentaBingo", ii_EGlobales_01GN, ii_E_LNEnviaTrama, rr_ITicket.Serial, ref rr_CFInal, ref x_Msg);
            // A card is accepted only with exactly 25 numbers. The five lines are joined with
            // spaces and split on space, comma, dash or '|', so a line "3,17,32,48,61" gives five
            // numbers. Any other count turns the approval into a refusal, and a missing card
            // throws and counts as no answer.
            if (x_Respuesta_IT.CodResp.ToString() == "0")
            {
                try
                {
                    // Carton: 5 lineas de 5 numeros
                    string x_Lineas = x_Respuesta_IT.CartaBingo.linea1 + " " + x_Respuesta_IT.CartaBingo.linea2 + " " + x_Respuesta_IT.CartaBingo.linea3
                        + " " + x_Respuesta_IT.CartaBingo.linea4 + " " + x_Respuesta_IT.CartaBingo.linea5;
                    foreach (string x_Num in x_Lineas.Split(new char[] { ' ', ',', '-', '|' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        x_LCarton.Add(x_Lib_BELRELOR.val_qui_I(x_Num));
                    }
                    if (x_LCarton.Count != 25)
                    {
                        x_Respuesta_IT.CodResp = "-1";
                        x_Msg = "@01#IT#El Carton De Bingo No Esta Completo%";
                    }
                }
                catch (Exception)
                {
                    x_Respuesta_IT = new E_Respuesta_IT();
                    x_Msg = "@01#IT#No Se Obtuvo Respuesta, Del Suplidor%";
                }
            }
            bool x_Autorizado = x_Respuesta_IT.CodResp.ToString() == "0";

            E_CartaBingo x_Carta = x_Autorizado ? x_Respuesta_IT.CartaBingo : new E_CartaBingo();
            try
            {
                // The card and the status are written in one transaction: exec PStore_C with
                // company, station, sec_ticket, document, group and play date, then Data, then
                // card number, series and reference, then the 25 numbers, then Data_F. For a first
                // bm line this is "exec IBM_C ?,?,?,?,?,?,0,'ABC',?,?,?" followed by 25 more '?'
                // and ",50,50".
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    OleDbTransaction x_Transaction = x_Connection.BeginTransaction();
                    OleDbCommand x_Command = x_Connection.CreateCommand();
                    x_Command.Transaction = x_Transaction;
                    // When the sale was not approved nothing runs here, and the uncommitted
                    // transaction goes away with the connection.
                    if (x_Autorizado)
                    {
                        // Detalle de la jugada de bingo con su carton
                        x_Command.CommandText = "exec " + ii_EESQL_Fact.PStore + "_C ?,?,?,?,?,?," + ii_EESQL_Fact.Data + ",?,?,?"
                            + string.Concat(Enumerable.Repeat(",?", 25)) + "," + ii_EESQL_Fact.Data_F;
                        x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                        x_Command.Parameters.AddWithValue("@estacion", rr_ITicket.Estacion ?? "");
                        x_Command.Parameters.AddWithValue("@sec_ticket", rr_ITicket.sec_ticket ?? "");
                        x_Command.Parameters.AddWithValue("@doc_ticket", rr_ITicket.Documento ?? "");
                        x_Command.Parameters.AddWithValue("@grupo_c_numero", rr_ITicket.grupo_c_numero ?? "");
                        x_Command.Parameters.AddWithValue("@fecha_juego", rr_ITicket.Fecha_Juego_D.ToString("yyyy/MM/dd"));
                        x_Command.Parameters.AddWithValue("@num_carta", x_Carta.NumeroCarta);
                        x_Command.Parameters.AddWithValue("@num_serie", x_Carta.NumeroSerie);
                        x_Command.Parameters.AddWithValue("@referencia", x_Carta.ReferenciaBingo ?? "");
                        foreach (int x_Num in x_LCarton) x_Command.Parameters.AddWithValue("@numero", x_Num);
                        try
                        {
                            x_Command.ExecuteNonQuery();
                        }
                        catch (Exception eX)
                        {
                            try { x_Transaction.Rollback(); } catch (Exception) { }
                            x_Autorizado = false;
                            x_Msg = "@18#IT#Tiene Problema Al Grabar El Carton, " + new Lib_BELRELOR().Borra_Char_Esp(eX.Message) + "%";
                        }
                    }
                    // Graba_9013a_OC runs on the same command, so the 'A' status with card number,
                    // series, draw date and draw number commits together with the card or not at
                    // all.
                    if (x_Autorizado)
                    {
                        Graba_9013a_OC(x_Command, rr_ITicket.Serial, "A", x_Respuesta_IT.Referencia ?? "", x_Respuesta_IT.NumeroTicketPozo ?? "",
                            x_Respuesta_IT.Autorizacion ?? "", x_Carta.NumeroCarta, x_Carta.NumeroSerie, x_Carta.FechaSorteo, x_Carta.NumeroSorteo);
                        x_Transaction.Commit();
                    }
                }
            }
            catch (Exception eX)
            {
                x_Autorizado = false;
                x_Msg = "@18#IT#Tiene Problema Al Grabar El Carton, " + new Lib_BELRELOR().Borra_Char_Esp(eX.Message) + "%";
            }

            // A refusal or a failed write sets 9013a to 'N' on its own connection and then undoes
            // the local sale.
            if (!x_Autorizado)
            {
                // No se vendio en la LN: se anula el ticket local
                Graba_9013a_OC(rr_ITicket, "N", "", "", "", 0, 0, rr_ITicket.Fecha_Juego_D, rr_ITicket.NSorteo);
                return Anula_No_Autorizado_OC(ii_MyDB, ii_IF_9013w, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, rr_ITicket, ref rr_Reg9411, x_Msg);
            }

            if (rr_ITicket.if_Borra_9013y == true) x_CNL_DB.Borra_9013y(rr_ITicket.Serial, "06");
            if (ii_IF_9013w == true) x_CNL_DB.Borra_9013w(rr_ITicket.Serial, "06");

            string x_Carton = "";
            foreach (int x_Num in x_LCarton) x_Carton = x_Carton + (x_Carton == "" ? "" : ",") + x_Num.ToString("00");
            rr_Reg9411.repuesta_tipo_9411 = "00";
            rr_Reg9411.repuesta_serial_9411 = x_Respuesta_IT.Referencia;
            // The reply adds the LN authorization, card number and series, the draw date as
            // yyyyMMddHHmmss and the card as two-digit numbers joined by commas (3, 17 and 32 give
            // "03,17,32"). The draw here is the one played, not minus one.
            return "@00#IT#" + rr_ITicket.Serial_Esp + "|" + rr_ITicket.Documento + "|" + rr_ITicket.Fecha_act + "|" + rr_ITicket.NSorteo.ToString()
                + "|" + x_Respuesta_IT.Referencia + "|" + ii_EGlobales_01GN.sec_ticket_01GN + "|" + rr_ITicket.Documento + "|" + x_Respuesta_IT.Autorizacion
                + "|" + x_Carta.NumeroCarta.ToString() + "|" + x_Carta.NumeroSerie.ToString() + "|" + x_Carta.FechaSorteo.ToString("yyyyMMddHHmmss")
                + "|" + x_Carton + "%";
        }

        // Anula un ticket local (9014 statu N, 9010a motivo) en una transaccion y, si es de cliente, le
        // devuelve el valor al balance (con documento en la secuencia ii_Sec_Cliente si viene).
        // ii_IfConsulta: solo valida. ii_IfChequea_Statu: el ticket debe estar activo y en tiempo de anular.
        // Devuelve "" o el motivo por el que no anulo
        public string AnulaTicket_Directo_V03(DateTime ii_Fecha, string ii_Usuario, string ii_Estacion, string ii_Sec_Ticket,
            string ii_Documento, string ii_Sec_Comirifero, bool ii_IfConsulta, bool ii_IfChequea_Statu, string ii_Serial,
            string ii_Sec_Cliente, string ii_Motivo, string ii_Comentario)
        {
            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            CNL_DB x_CNL_DB = new CNL_DB();
            decimal x_Valor = 0;
            string x_Statu = "";
            DateTime x_Fecha_Act = new DateTime(1900, 1, 1);
            decimal x_Valor_L08 = 0;
            string x_Serial = "";
            string x_Serial_G = "";
            DateTime x_Fecha_Juego = new DateTime(1900, 1, 1);
            int x_NSorteo = 0;
            string x_Cliente = "";
            // Documents are compared as 12 digits, so "124" becomes "000000000124", the way
            // Inserta_Ticket_V03 formats them.
            string x_Documento = (ii_Documento ?? "").Trim().PadLeft(12, '0');

            // Lee_ticket_ParaAnular_9014 returns error text, or fills value, status, sale time,
            // serials, play date, draw and client; it also receives ii_IfChequea_Statu.
            string x_Error = x_CNL_DB.Lee_ticket_ParaAnular_9014(ii_IfChequea_Statu, ii_Estacion, ii_Sec_Ticket, x_Documento, ref x_Valor, ref x_Statu,
                ref x_Fecha_Act, ref x_Valor_L08, ref x_Serial, ref x_Serial_G, ref x_Fecha_Juego, ref x_NSorteo, ref x_Cliente);
            if (x_Error != "") return x_Error;
            // A given serial must match the stored one, ignoring case; an empty ii_Serial skips
            // this check.
            if (ii_Serial != "" && x_Serial.ToUpper() != ii_Serial.ToUpper().Trim()) return "El Serial No Corresponde A Este Ticket";
            if (ii_IfChequea_Statu == true)
            {
                // With lee_MyTiempoAnular above 0, a ticket can be undone only until its sale time
                // plus that many seconds. Sold at 10:00:00 with 300 seconds, a request at 10:05:01
                // is refused; 0 or less means no limit.
                int x_Segundos = x_CNL_DB.lee_MyTiempoAnular();
                if (x_Segundos > 0 && x_Fecha_Act.AddSeconds(x_Segundos) < ii_Fecha) return "Ya Paso El Tiempo Para Anular Este Ticket";
            }
            // Consult mode stops after the checks, before any connection is opened.
            if (ii_IfConsulta == true) return "";

            using (OleDbConnection z_Connection_01 = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                try
                {
                    z_Connection_01.Open();
                    OleDbTransaction z_Transaction_01 = z_Connection_01.BeginTransaction();
                    OleDbCommand z_Command_01 = z_Connection_01.CreateCommand();
                    z_Command_01.Transaction = z_Transaction_01;
                    long z_Cantidad = 0;
                    // One formatted time is used for the header undo, the ledger row and its
                    // creation date.
                    string x_SFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");

                    // Anula el encabezado
                    z_Command_01.CommandText = " ATicket ?,?,?,?,?,?";
                    z_Command_01.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    z_Command_01.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    z_Command_01.Parameters.AddWithValue("@sec_ticket", ii_Sec_Ticket ?? "");
                    z_Command_01.Parameters.AddWithValue("@doc_ticket", x_Documento);
                    z_Command_01.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                    z_Command_01.Parameters.AddWithValue("@fecha", x_SFecha);
                    z_Cantidad = z_Command_01.ExecuteNonQuery();
                    // ATicket must change at least one row; none means the ticket was not active,
                    // and the transaction is rolled back.
                    if (z_Cantidad < 1)
                    {
                        try { z_Transaction_01.Rollback(); } catch (Exception) { }
                        return "Este Ticket No Esta Activo Para Anularse";
                    }

                    // Motivo de la anulacion
                    z_Command_01.Parameters.Clear();
                    z_Command_01.CommandText = " I9010a ?,?,?,?,?,?,?";
                    z_Command_01.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    z_Command_01.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    z_Command_01.Parameters.AddWithValue("@sec_ticket", ii_Sec_Ticket ?? "");
                    z_Command_01.Parameters.AddWithValue("@doc_ticket", x_Documento);
                    z_Command_01.Parameters.AddWithValue("@motivo", ii_Motivo ?? "");
                    z_Command_01.Parameters.AddWithValue("@comentario", ii_Comentario ?? "");
                    z_Command_01.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                    z_Command_01.ExecuteNonQuery();

                    // Devuelve al cliente
                    if (x_Cliente != "" && x_Cliente != "CG")
                    {
                        z_Command_01.Parameters.Clear();
                        z_Command_01.CommandText = " U9201_SB ?,?,?";
                        z_Command_01.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                        z_Command_01.Parameters.AddWithValue("@cliente", x_Cliente);
                        z_Command_01.Parameters.AddWithValue("@valor", x_Valor);
                        z_Command_01.ExecuteNonQuery();

                        // With a ledger sequence, the refund also gets a ledger row: the next
                        // number, type "D", the value as debit and 0 as credit, mirroring the
                        // sale's row, which had 0 and the total in those places. ESec_Cli then
                        // stores the number.
                        if (ii_Sec_Cliente != "")
                        {
                            long x_NSec_Cliente = 0;
                            string x_Tipo_Doc = "";
                            if (x_CNL_DB.Lee_Sec_Est_C(x_Cliente, ii_Sec_Cliente, ref x_NSec_Cliente, ref x_Tipo_Doc) == false || x_NSec_Cliente == -1)
                            {
                                try { z_Transaction_01.Rollback(); } catch (Exception) { }
                                return "No Pudo Leer Secuencia " + ii_Sec_Cliente + " Para Este Cliente";
                            }
                            x_NSec_Cliente = x_NSec_Cliente + 1;
                            z_Command_01.Parameters.Clear();
                            z_Command_01.CommandText = " I9202 ?,?,?,?,?,?,?,?,?,?,?,?,?,?";
                            z_Command_01.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                            z_Command_01.Parameters.AddWithValue("@cliente", x_Cliente);
                            z_Command_01.Parameters.AddWithValue("@sec", ii_Sec_Cliente);
                            z_Command_01.Parameters.AddWithValue("@doc", x_NSec_Cliente.ToString("000000000000"));
                            z_Command_01.Parameters.AddWithValue("@fecha", x_SFecha);
                            z_Command_01.Parameters.AddWithValue("@tipo_doc", x_Tipo_Doc);
                            z_Command_01.Parameters.AddWithValue("@descr", x_Serial);
                            z_Command_01.Parameters.AddWithValue("@statu", "X");
                            z_Command_01.Parameters.AddWithValue("@tipo", "D");
                            z_Command_01.Parameters.AddWithValue("@referencia", "");
                            z_Command_01.Parameters.AddWithValue("@debito", x_Valor);
                            z_Command_01.Parameters.AddWithValue("@credito", 0);
                            z_Command_01.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                            z_Command_01.Parameters.AddWithValue("@fecha_cre", x_SFecha);
                            z_Command_01.ExecuteNonQuery();

                            z_Command_01.Parameters.Clear();
                            z_Command_01.CommandText = " ESec_Cli ?,?,?,?";
                            z_Command_01.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                            z_Command_01.Parameters.AddWithValue("@cliente", x_Cliente);
                            z_Command_01.Parameters.AddWithValue("@sec", ii_Sec_Cliente);
                            z_Command_01.Parameters.AddWithValue("@numero", x_NSec_Cliente);
                            z_Command_01.ExecuteNonQuery();
                        }
                    }
                    // Header undo, motive and client refund commit together, so a failure in any
                    // of them leaves the ticket as it was.
                    z_Transaction_01.Commit();
                    return "";
                }
                catch (Exception eX)
                {
                    // Errors come back as text; the uncommitted transaction goes away with the
                    // connection.
                    string xQU1 = x_Lib_BELRELOR.Borra_Char_Esp(eX.Message.ToString().ToUpper().Trim());
                    return "Tiene Problema Al Anular El Ticket " + xQU1;
                }
            }
        }

        // AT anula y LAT (ii_IfConsulta) solo valida un ticket de la estacion.
        // Trama: Serial|GBanca|sec_ticket|sec_comirifero|documento|serial especial|motivo[|comentario]
        public string Inserta_AnulaTicket_V03(string ii_MyDB, bool ii_MyServerPasarela, bool ii_IfConsulta, DateTime ii_Fecha,
            ty_EGlobales_00GN ii_EGlobales_00GN, ty_EGlobales_17GN ii_EGlobales_17GN, string ii_CodigoValidacionOffline,
            ty_EGlobales_01GN ii_EGlobales_01GN_H, List<ty_EGlobales_01GN> ii_LEGlobales_01GN, List<ty_EGlobales_19GN> ii_LEGlobales_19GN,
            List<ty_ELoteria> ii_LELoteria, ty_EEntrada ii_EEntrada, out E_Reg9411 rr_Reg9411)
        {
            // rr_Reg9411 is created and filled with the request before anything can fail, so every
            // answer is logged with its request.
            rr_Reg9411 = new E_Reg9411();
            rr_Reg9411.peti_fecha_9411 = ii_Fecha;
            rr_Reg9411.peti_tipo_9411 = ii_EEntrada.Tipo;
            rr_Reg9411.peti_serial_9411 = ii_EEntrada.Serial;
            rr_Reg9411.peti_contenido_9411 = ii_EEntrada.Data;

            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            CNL_DB x_CNL_DB = new CNL_DB();
            string x_Tipo = ii_EEntrada.Tipo;
            try
            {
                // At least 7 fields: serial|banca|sec_ticket|sec_comirifero|document|special
                // serial|motive, with an optional comment. The station comes from the request, not
                // from the trama.
                string[] x_Campos = ii_EEntrada.Data.ToString().Trim().Split('|');
                if (x_Campos.Length < 7)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#" + x_Tipo + "#La Trama No Esta Completa%";
                }
                string x_Serial_AT = x_Campos[0].ToUpper().Trim();
                int x_GBanca = x_Lib_BELRELOR.val_qui_I(x_Campos[1]);
                string x_Sec_Ticket = x_Campos[2].ToUpper().Trim();
                string x_Sec_Comirifero = x_Campos[3].ToUpper().Trim();
                string x_Documento = x_Campos[4].Trim().PadLeft(12, '0');
                string x_Serial_Esp = x_Campos[5].ToUpper().Trim();
                string x_Motivo = x_Campos[6].Trim();
                string x_Comentario = "";
                if (x_Campos.Length > 7) x_Comentario = x_Campos[7].Trim();
                string x_Estacion = ii_EEntrada.Estacion.ToUpper().Trim();
                rr_Reg9411.peti_serial_9411 = x_Serial_AT;

                // Same station, banca and consortium status rule as the sale, with the same codes
                // 50, 51 and 52.
                ty_EConBanEst x_ConBanEst = x_CNL_DB.Lee_ConBanDEst(x_Estacion);
                if (x_ConBanEst.statu_9005 != "A") { rr_Reg9411.repuesta_tipo_9411 = "50"; return "@50#" + x_Tipo + "#La Estacion No Esta Activa%"; }
                if (x_ConBanEst.statu_9003 != "A") { rr_Reg9411.repuesta_tipo_9411 = "51"; return "@51#" + x_Tipo + "#La Banca No Esta Activa%"; }
                if (x_ConBanEst.statu_9002 != "A") { rr_Reg9411.repuesta_tipo_9411 = "52"; return "@52#" + x_Tipo + "#El Consorcio No Esta Activo%"; }

                decimal x_Valor = 0;
                string x_Statu = "";
                DateTime x_Fecha_Act = new DateTime(1900, 1, 1);
                decimal x_Valor_L08 = 0;
                string x_Serial = "";
                string x_Serial_G = "";
                DateTime x_Fecha_Juego = new DateTime(1900, 1, 1);
                int x_NSorteo = 0;
                string x_Cliente = "";
                // The ticket is read with the status check on, and its special serial is rebuilt
                // from banca, station, sec_ticket, document and the stored sale time. It must
                // equal field 5, so the request has to present the serial printed for this ticket.
                string x_Error = x_CNL_DB.Lee_ticket_ParaAnular_9014(true, x_Estacion, x_Sec_Ticket, x_Documento, ref x_Valor, ref x_Statu,
                    ref x_Fecha_Act, ref x_Valor_L08, ref x_Serial, ref x_Serial_G, ref x_Fecha_Juego, ref x_NSorteo, ref x_Cliente);
                if (x_Error != "")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#" + x_Tipo + "#" + x_Error + "%";
                }

                string x_Codigo = x_Lib_BELRELOR.Busca_Codigo_Serial_Ticket(x_GBanca, x_Estacion, x_Sec_Ticket, x_Documento, x_Fecha_Act.ToString("yyyy/MM/dd HH:mm:ss"), 12);
                if (x_Codigo != x_Serial_Esp)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#" + x_Tipo + "#Serial Incorrecto Del Ticket%";
                }

                // Valida sin anular
                x_Error = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_Estacion, x_Sec_Ticket, x_Documento, x_Sec_Comirifero,
                    true, true, x_Serial, "", x_Motivo, x_Comentario);
                if (x_Error != "")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#" + x_Tipo + "#" + x_Error + "%";
                }
                if (ii_IfConsulta == true)
                {
                    rr_Reg9411.repuesta_tipo_9411 = "00";
                    return "@00#" + x_Tipo + "#" + x_Valor.ToString() + "%";
                }

                // Ticket autorizado en otro consorcio: se anula primero alla
                ty_E9013a x_E9013a = x_CNL_DB.Lee_9013a(x_Serial);
                if (x_E9013a.statu_9013a == "A")
                {
                    ty_EGlobales_01GN x_EGlobales_01GN_A;
                    string x_OtroKey = x_CNL_DB.Busca_EGlobales_19GN(x_E9013a.consorcio_a_9013a, x_ConBanEst.consorcio_9002, ii_LEGlobales_19GN);
                    if (x_OtroKey != "") x_EGlobales_01GN_A = x_CNL_DB.Busca_EGlobales_01GN(x_OtroKey, ii_LEGlobales_01GN);
                    else x_EGlobales_01GN_A = x_CNL_DB.Busca_EGlobales_01GN(x_E9013a.consorcio_a_9013a, ii_LEGlobales_01GN);
                    if (x_EGlobales_01GN_A.aprobar_p_url_01GN == "")
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "01";
                        return "@01#" + x_Tipo + "#No Encontro La Ruta Del Consorcio De Este Ticket%";
                    }

                    string x_Respuesta = "";
                    if (x_E9013a.consorcio_a_9013a == aa_EVGlobales.Consorcio_LN)
                    {
                        // For Consorcio_LN, the AnulaTicket service gets the LN serial stored in
                        // 9013a. A reply with CodResp other than "0", or one that cannot be read,
                        // returns its DescResp with @01.
                        string x_Url = x_EGlobales_01GN_A.aprobar_p_url_01GN + "AnulaTicket/?consorcio=" + x_EGlobales_01GN_A.consorcio_alla_01GN
                            + "&usuario=" + x_EGlobales_01GN_A.usuario_a_01GN + "&password=" + x_EGlobales_01GN_A.password_a_01GN
                            + "&ticket=" + x_E9013a.serial_a_9013a + "&formatosalida=json";
                        string x_SError = "";
                        string x_Resultado = new CNL_WS_GN().Ejecuta_WS_GN(x_Url, x_Serial_AT, "AT", ref x_SError);
                        if (x_Resultado.Length >= 2 && x_Resultado.Substring(0, 2) == "EE") return "@01#" + x_Tipo + "#Problema de Comunicacion%";
                        E_Respuesta_PT x_Anula_LN = new E_Respuesta_PT();
                        try
                        {
                            System.Xml.XmlDocument x_Xml = new System.Xml.XmlDocument();
                            x_Xml.LoadXml(x_Resultado);
                            x_Anula_LN = JsonConvert.DeserializeObject<E_Respuesta_PT>(x_Xml.GetElementsByTagName("string")[0].InnerXml);
                        }
                        catch (Exception)
                        {
                            x_Anula_LN.CodResp = "-1";
                            x_Anula_LN.DescResp = "No Se Obtuvo Respuesta, Del Suplidor ";
                        }
                        if (x_Anula_LN.CodResp.ToString() != "0")
                        {
                            rr_Reg9411.repuesta_tipo_9411 = "01";
                            return "@01#" + x_Tipo + "#" + x_Anula_LN.DescResp + "%";
                        }
                    }
                    else
                    {
                        // Other consortiums get an AT trama with credentials salted by the time
                        // part of Fecha_C, their station, and the authorizer's banca, sec_ticket,
                        // document and serial, in the field order this method reads, with
                        // sec_comirifero left empty. Any reply other than "@00" stops here, and
                        // '@' replies are passed on as they are.
                        string[] x_Fecha_C = ii_EEntrada.Fecha_C.Split('.');
                        string x_Time = x_Fecha_C[1];
                        string x_Password = x_Lib_BELRELOR.Decodifica_Esp_P(x_EGlobales_01GN_A.password_a_01GN, x_EGlobales_01GN_A.key_a_01GN);
                        string x_Usuario = x_Lib_BELRELOR.Codifica_PWD_P(x_EGlobales_01GN_A.usuario_a_01GN, x_Time);
                        x_Password = x_Lib_BELRELOR.Codifica_PWD_P(x_Password, x_Time);
                        string x_Trama = "@" + ii_EEntrada.cmd + "#" + x_Tipo + "#" + ii_EEntrada.Serial + "#" + x_Usuario + "#" + x_Password + "#"
                            + ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + x_E9013a.estacion_a_9013a + "#"
                            + x_Serial_AT + "|" + x_E9013a.gbanca_a_9013a.ToString() + "|" + x_E9013a.sec_ticket_a_9013a + "||" + x_E9013a.doc_ticket_a_9013a
                            + "|" + x_E9013a.serial_a_9013a + "|" + x_Motivo + "|" + x_Comentario + "%";
                        x_Respuesta = new CNL_WS().Ejecuta_WS_CMD(x_EGlobales_01GN_A.aprobar_p_url_01GN, x_Trama, x_Serial_AT, "AT");
                        if (x_Respuesta.Length < 3 || x_Respuesta.Substring(0, 3) != "@00")
                        {
                            rr_Reg9411.repuesta_tipo_9411 = "01";
                            if (x_Respuesta.Length >= 3 && x_Respuesta[0] == '@') return x_Respuesta;
                            return "@01#" + x_Tipo + "#No Pudo Anular En El Consorcio De Este Ticket " + x_Respuesta + "%";
                        }
                    }
                }

                // Hacienda
                string x_NS_Hacienda = "";
                // When the ticket has a 9013k row, Hacienda is asked to cancel with the request's
                // motive. x_U9013k false stops with @99 before the local undo.
                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN == true && ii_EGlobales_01GN_H.consorcio_a_01GN != ""
                    && new CNL_HA().Lee_9013k(x_Serial).serial_9013k != "")
                {
                    bool x_U9013k = false;
                    bool x_I9013w = false;
                    bool x_HaError = false;
                    string x_Hacienda = new CNL_HA().AnulaTicket_HA(ii_MyDB, ii_Fecha, x_Serial, x_Serial_AT, x_Motivo, ii_CodigoValidacionOffline,
                        ii_EGlobales_01GN_H, ref x_NS_Hacienda, ref rr_Reg9411, ref x_U9013k, ref x_I9013w, ref x_HaError);
                    if (x_U9013k == false)
                    {
                        rr_Reg9411.repuesta_tipo_9411 = "99";
                        return "@99#" + x_Tipo + "#No Pudo Anular En Hacienda " + x_Hacienda + "%";
                    }
                }

                // The real undo uses the status check and sec_at_local_17GN as the client ledger
                // sequence. If it fails now, the remote and Hacienda cancellations already made
                // stay in place.
                x_Error = AnulaTicket_Directo_V03(ii_Fecha, ii_EEntrada.Usuario, x_Estacion, x_Sec_Ticket, x_Documento, x_Sec_Comirifero,
                    false, true, x_Serial, ii_EGlobales_17GN.sec_at_local_17GN, x_Motivo, x_Comentario);
                if (x_Error != "")
                {
                    rr_Reg9411.repuesta_tipo_9411 = "01";
                    return "@01#" + x_Tipo + "#" + x_Error + "%";
                }

                // U9013a_N records on the 9013a row that the ticket was undone by this request's
                // serial.
                if (x_E9013a.statu_9013a == "A")
                {
                    using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                    {
                        x_Connection.Open();
                        OleDbCommand x_Command = x_Connection.CreateCommand();
                        x_Command.CommandText = " U9013a_N ?,?,?";
                        x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                        x_Command.Parameters.AddWithValue("@serial", x_Serial);
                        x_Command.Parameters.AddWithValue("@serial_anulado", x_Serial_AT);
                        x_Command.ExecuteNonQuery();
                    }
                }

                // rr_Reg9411 answers with the request serial, or with Hacienda's number when one
                // came back; the payload is the ticket value.
                rr_Reg9411.repuesta_tipo_9411 = "00";
                rr_Reg9411.repuesta_serial_9411 = x_Serial_AT;
                if (x_NS_Hacienda != "") rr_Reg9411.repuesta_serial_9411 = x_NS_Hacienda;
                return "@00#" + x_Tipo + "#" + x_Valor.ToString() + "%";
            }
            catch (Exception eX9)
            {
                string xMIProble = x_Lib_BELRELOR.Borra_Char_Esp(eX9.Message);
                rr_Reg9411.repuesta_tipo_9411 = "01";
                return "@01#" + x_Tipo + "#" + xMIProble.Trim() + "%";
            }
        }

        // CAT / CATE: el ticket fue anulado (9014 statu N). Trama como la de AT
        public string Chequea_Anulo_Ticket(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Only fields 2 (sec_ticket) and 4 (document, padded to 12 digits) are used. The
            // ticket is read without the status check and gets @00 with its value only when its
            // status is "N".
            CNL_DB x_CNL_DB = new CNL_DB();
            string x_Tipo = ii_EEntrada.Tipo;
            string[] x_Campos = ii_EEntrada.Data.ToString().Trim().Split('|');
            if (x_Campos.Length < 5) return "@01#" + x_Tipo + "#La Trama No Esta Completa%";
            string x_Sec_Ticket = x_Campos[2].ToUpper().Trim();
            string x_Documento = x_Campos[4].Trim().PadLeft(12, '0');

            decimal x_Valor = 0;
            string x_Statu = "";
            DateTime x_Fecha_Act = new DateTime(1900, 1, 1);
            decimal x_Valor_L08 = 0;
            string x_Serial = "";
            string x_Serial_G = "";
            DateTime x_Fecha_Juego = new DateTime(1900, 1, 1);
            int x_NSorteo = 0;
            string x_Cliente = "";
            string x_Error = x_CNL_DB.Lee_ticket_ParaAnular_9014(false, ii_EEntrada.Estacion.ToUpper().Trim(), x_Sec_Ticket, x_Documento, ref x_Valor, ref x_Statu,
                ref x_Fecha_Act, ref x_Valor_L08, ref x_Serial, ref x_Serial_G, ref x_Fecha_Juego, ref x_NSorteo, ref x_Cliente);
            if (x_Error != "") return "@01#" + x_Tipo + "#" + x_Error + "%";
            if (x_Statu.ToUpper() != "N") return "@01#" + x_Tipo + "#Este Ticket No Esta Anulado%";
            return "@00#" + x_Tipo + "#" + x_Valor.ToString() + "%";
        }

        // CIT: el ticket del serial se inserto; contesta como lo hubiera hecho IT.
        // Trama: Serial|GBanca|serial codificado
        public string Chequea_InsertoTicket(bool ii_IfConsulta, bool ii_MyServerPasarela, DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            Lib_BELRELOR x_Lib_BELRELOR = new Lib_BELRELOR();
            CNL_DB x_CNL_DB = new CNL_DB();
            string x_Tipo = ii_EEntrada.Tipo;
            string[] x_Campos = ii_EEntrada.Data.ToString().Trim().Split('|');
            // The third field must equal Codigica_String of the serial, the same value
            // Inserta_Ticket_V03 puts in its CIT trama.
            if (x_Campos.Length != 3) return "@01#" + x_Tipo + "#La Trama No Esta Completa%";
            string x_Serial = x_Campos[0].ToUpper().Trim();
            int x_GBanca = x_Lib_BELRELOR.val_qui_I(x_Campos[1]);
            if (x_Campos[2].Trim() != x_Lib_BELRELOR.Codigica_String(x_Serial)) return "@01#" + x_Tipo + "#El Codigo No Corresponde Al Serial%";

            DataTable x_DT01 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    OleDbCommand x_Command = x_Connection.CreateCommand();
                    // LTicket_ITDuplicate finds the ticket by serial. The first row is used, and
                    // it must belong to the requesting station and not be annulled.
                    x_Command.CommandText = "exec LTicket_ITDuplicate ?,?";
                    x_Command.Parameters.AddWithValue("@Compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("@Serial", x_Serial);
                    OleDbDataAdapter x_Adapter = new OleDbDataAdapter();
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT01);
                }
                if (x_DT01.Rows.Count <= 0) return "@01#" + x_Tipo + "#Este Ticket No Fue Insertado%";

                string x_Estacion = x_DT01.Rows[0]["estacion_9014"].ToString().ToUpper().Trim();
                string x_Sec_Ticket = x_DT01.Rows[0]["sec_ticket_9014"].ToString().Trim();
                string x_Documento = x_DT01.Rows[0]["doc_ticket_9014"].ToString().Trim();
                DateTime x_Fecha_Act = (DateTime)x_DT01.Rows[0]["fecha_act_9014"];
                DateTime x_Fecha_Juego = (DateTime)x_DT01.Rows[0]["fecha_juego_9014"];
                int x_NSorteo = int.Parse(x_DT01.Rows[0]["n_sorteo_9014"].ToString());
                string x_Statu = x_DT01.Rows[0]["statu_9014"].ToString().ToUpper().Trim();

                if (x_Estacion != ii_EEntrada.Estacion.ToUpper().Trim()) return "@01#" + x_Tipo + "#Este Ticket No Es De Esta Estacion%";
                if (x_Statu == "N") return "@01#" + x_Tipo + "#Este Ticket Esta Anulado%";

                string x_Fecha_Ticket = x_Fecha_Act.ToString("yyyy/MM/dd HH:mm:ss");
                // The special serial is recomputed from the stored sale time, formatted as at sale
                // time.
                string x_Codigo = x_Lib_BELRELOR.Busca_Codigo_Serial_Ticket(x_GBanca, x_Estacion, x_Sec_Ticket, x_Documento, x_Fecha_Ticket, 12);
                // The discount comes from 9013a. When that is 0, the I9015 entries with the
                // concept the sale wrote are summed, and isnull gives 0 when there are none.
                decimal x_Descuento = x_CNL_DB.Lee_9013a(x_Serial).descuento_9013a;
                // En la venta local el descuento del cliente es el que IT grabo en I9015 (Desc. Ticket cliente sec+doc)
                if (x_Descuento == 0)
                {
                    using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                    {
                        x_Connection.Open();
                        OleDbCommand x_Command = x_Connection.CreateCommand();
                        x_Command.CommandText = "select isnull(sum(valor_cre_9015), 0) from reg9015 where compania_9015 = ? and estacion_9015 = ? and concepto_9015 = ?";
                        x_Command.Parameters.AddWithValue("@Compania", aa_EVGlobales.Compania ?? "");
                        x_Command.Parameters.AddWithValue("@Estacion", x_Estacion);
                        x_Command.Parameters.AddWithValue("@Concepto", "Desc. Ticket " + x_DT01.Rows[0]["cliente_9014"].ToString().Trim() + " " + x_Sec_Ticket + x_Documento);
                        x_Descuento = (decimal)x_Command.ExecuteScalar();
                    }
                }

                // Replies mirror the two success layouts of Inserta_Ticket_V03. The non-pasarela
                // one answers the stored draw minus one and the Hacienda serial from 9013k.
                if (ii_MyServerPasarela == true)
                {
                    return "@00#" + x_Tipo + "#" + x_Codigo + "|" + x_Sec_Ticket + x_Documento + "|" + x_Fecha_Ticket + "|" + x_Fecha_Juego.ToString("yyyy/MM/dd")
                        + "|" + x_NSorteo.ToString() + "|" + x_Descuento.ToString() + "%";
                }
                string x_NS_Hacienda = new CNL_HA().Lee_9013k(x_Serial).serial_g_9013k;
                return "@00#" + x_Tipo + "#" + x_Codigo + "|" + x_Documento + "|" + x_Fecha_Ticket + "|" + (x_NSorteo - 1).ToString()
                    + "|" + x_NS_Hacienda + "|" + x_Descuento.ToString() + "%";
            }
            catch (Exception eX)
            {
                return "@01#" + x_Tipo + "#" + x_Lib_BELRELOR.Borra_Char_Esp(eX.Message).Trim() + "%";
            }
        }

        // LGLFD / LGLFR: los tickets de la estacion en una loteria y fecha. Trama: loteria|fecha (yyyyMMdd)
        // LGLFD: sec_ticket|doc_ticket|hora|valor|statu|serial por ticket; LGLFR: statu|cantidad|valor por statu; separados por $
        public string LTikectXLotFecha_Det(bool ii_Directo, DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            // Each row becomes sec_ticket|document|HH:mm:ss|value|status|serial.
            return LTikectXLotFecha("LTicketXLotFecha_Det", ii_Directo, ii_EEntrada, x_Row => x_Row["sec_ticket_9014"].ToString().Trim()
                + "|" + x_Row["doc_ticket_9014"].ToString().Trim() + "|" + ((DateTime)x_Row["fecha_act_9014"]).ToString("HH:mm:ss")
                + "|" + x_Row["valor_ticket_9014"].ToString().Trim() + "|" + x_Row["statu_9014"].ToString().Trim() + "|" + x_Row["serial_9014"].ToString().Trim());
        }

        /// <summary>
        /// Each row becomes status|count|value, and rows are joined by '$', e.g. two status groups
        /// give "&lt;s1&gt;|3|150$&lt;s2&gt;|1|50".
        /// </summary>
        public string LTikectXLotFecha_Res(bool ii_Directo, DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            return LTikectXLotFecha("LTicketXLotFecha_Res", ii_Directo, ii_EEntrada, x_Row => x_Row["statu_9014"].ToString().Trim()
                + "|" + x_Row["cantidad"].ToString().Trim() + "|" + x_Row["valor"].ToString().Trim());
        }

        private string LTikectXLotFecha(string ii_Proc, bool ii_Directo, ty_EEntrada ii_EEntrada, Func<DataRow, string> ii_Linea)
        {
            CNL_DB x_CNL_DB = new CNL_DB();
            string x_Tipo = ii_EEntrada.Tipo;
            string[] x_Campos = ii_EEntrada.Data.ToString().Trim().Split('|');
            if (x_Campos.Length != 2 || x_Campos[1].Trim().Length != 8)
            {
                if (ii_Directo) return "@01#" + x_Tipo + "#La Trama No Esta Completa%";
                return "";
            }
            string x_Loteria = x_Campos[0].ToUpper().Trim();
            string x_Fecha = x_Campos[1].Trim().Substring(0, 4) + "/" + x_Campos[1].Trim().Substring(4, 2) + "/" + x_Campos[1].Trim().Substring(6, 2);

            string x_Resultado = "";
            DataTable x_DT01 = new DataTable(x_CNL_DB.Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection x_Connection = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    x_Connection.Open();
                    OleDbCommand x_Command = x_Connection.CreateCommand();
                    x_Command.CommandText = "exec " + ii_Proc + " ?,?,?,?";
                    x_Command.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    x_Command.Parameters.AddWithValue("@estacion", ii_EEntrada.Estacion ?? "");
                    x_Command.Parameters.AddWithValue("@loteria", x_Loteria);
                    x_Command.Parameters.AddWithValue("@fecha", x_Fecha);
                    OleDbDataAdapter x_Adapter = new OleDbDataAdapter();
                    x_Adapter.SelectCommand = x_Command;
                    x_Adapter.Fill(x_DT01);
                }
                foreach (DataRow x_Row in x_DT01.Rows)
                {
                    // Rows are joined by '$' with no trailing separator.
                    if (x_Resultado != "") x_Resultado = x_Resultado + "$";
                    x_Resultado = x_Resultado + ii_Linea(x_Row);
                }
            }
            catch (Exception eX)
            {
                if (ii_Directo) return "@01#" + x_Tipo + "#" + new Lib_BELRELOR().Borra_Char_Esp(eX.Message).Trim() + "%";
                return "";
            }
            if (!ii_Directo) return x_Resultado;
            if (x_Resultado == "") return "@01#" + x_Tipo + "#No Hay Ticket En Esta Loteria Y Fecha%";
            return "@00#" + x_Tipo + "#" + x_Resultado + "%";
        }

    }
}
