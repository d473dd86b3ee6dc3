/*
 * Pays out, or with ii_IfConsulta only looks up, a winning ticket named in a ten-field,
 * pipe-separated payload, and answers with a framed string "@code#tipo#body%" where "@00" means
 * success. Inserta_PagoTicketXApro records a cash-out for a ticket that was settled elsewhere. Its
 * callers are the path that forwards the request to another consortium's supplier, the bingo
 * provider path and the Consorcio_LN service path, the last through Inserta_PagoBillete_LN.
 * Tickets that match none of these go down the local path. That path checks the ticket row and its
 * serial, then writes the payment, status, cashier and deposit records in one OleDb transaction.
 * Every sequence number is read first, incremented in memory, retried on duplicate-key errors and
 * written back through ESec_Est inside the same transaction. Chequea_PagoTicket answers for a
 * ticket whose row already shows a paid status.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data.OleDb;
using static TELVADEX.NL_Est_HA;
using static TELVADEX.NL_Est_LN;

namespace TELVADEX
{
    public partial class CNL_TT
    {
        //========================================================================================then Inserta_PagoTicket_V03.
        public string Inserta_PagoTicket_V03(
           string ii_MyDB
           , bool ii_MyServerPasarela
           , bool ii_IfConsulta
           , DateTime ii_Fecha
           , ty_EEntrada ii_EEntrada
           , E_Conf ii_EConf
           , ty_EGlobales_00GN ii_EGlobales_00GN
           , string ii_CodigoValidacionOffline
           , ty_EGlobales_01GN ii_EGlobales_01GN_H
           , List<ty_EGlobales_01GN> ii_LEGlobales_01GN
           , List<ty_EGlobales_02GN> ii_LEGlobales_02GN
           , List<ty_EGlobales_05GN> ii_LEGlobales_05GN
           , List<E_Globales_13GN> ii_LEGlobales_13GN
           , List<ty_EGlobales_19GN> ii_LEGlobales_19GN
           , List<ty_ELoteria> ii_LELoteria
           , List<ty_EGrupoLot> ii_LEGrupoLot
           , List<ty_ECGeneral> ii_LECGeneral
           , List<E_Reg9047b> ii_LEReg9047b
           , E_Token ii_EToken_MIDAS
           , E_Token ii_EToken_LN
           , int ii_TimeOut            
           , ref E_Reg9411 rr_Reg9411
           )
        {
            // The outer catch turns any exception that is not handled further down into an "@01"
            // reply carrying the cleaned exception text. Examples are a non-numeric type field or
            // a Substring on a short reply.
            try
            {
                //-----------------------então CNL_TT->Começo Inserta_PagoTicket_V03.
                Lib_BELRELOR oLib_BELRELOR = new Lib_BELRELOR();
                // One CNL_DB instance serves every lookup and sequence read in this method,
                // including Lee_Sec_Max calls that run on the transaction's command.
                CNL_DB oCNL_DB = new CNL_DB();

                DateTime Fecha = ii_Fecha;
                string lsFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
                // lsFecha8 starts equal to the request time. For types 7 and 19 paid with status M
                // or T, it may later be replaced by an earlier date read from lee_fecha_9037_ante,
                // and it becomes the date of the payment record.
                string lsFecha8 = lsFecha;

                // IfOk is reused as the success flag for every sequence read and for each insert
                // retry loop below.
                bool IfOk = false;

                string lsUsuario = ii_EEntrada.Usuario;
                string lsEstacion = ii_EEntrada.Estacion;
                string lsMsgRtn = "";


                // liCount holds the rows affected by the last ExecuteNonQuery. Any value below 1
                // is treated as a failed write.
                long liCount = 0;

                string lsSql;
                string lsQuery = ii_EEntrada.Data.ToString().Trim();

                string[] arrayTrama = (lsQuery).Split('|');
                // The payload must split into exactly ten fields. For example
                // "A|B|C|D|E|F|G|H|I|J" passes, while the same text with a trailing "|" yields
                // eleven fields and is rejected.
                int cont = arrayTrama.Length;

                List<ty_ELoteria> liLELoteria = oCNL_DB.Pasa_LELoteria(ii_LELoteria);

                //...........................then Valido Trama.
                if (cont != 10) { return "@01#" + ii_EEntrada.Tipo + "#La Trama No Esta Completa%"; }
                //...........................ifend Valido Trama.

                //..........................then Asigno Trama.
                string Pedido = arrayTrama[0].ToString().ToUpper().Trim();
                string Tag = arrayTrama[1].ToString().ToUpper().Trim();
                // int.Parse throws on a non-numeric type field, and the outer catch returns that
                // as an "@01" reply.
                int iTipo = int.Parse(arrayTrama[2].ToString().Trim());
                string GrupoLoteria = arrayTrama[3].ToString().Trim();
                string Sorteo = arrayTrama[4].ToString().Trim();
                string FechaUS = arrayTrama[5].ToString().Trim();
                string Boleto = arrayTrama[6].ToString().ToUpper().Trim();
                string Serial = arrayTrama[7].ToString().ToUpper().Trim();
                // IfConsorcio equal to "X" later skips the serial comparison and caps the payable
                // amount instead.
                string IfConsorcio = arrayTrama[8].ToString().ToUpper().Trim();
                // Consorcio (field 9) picks the route. When it is empty, the consortium may still
                // be derived from the first two characters of Tag.
                string Consorcio = arrayTrama[9].ToString().ToUpper().Trim();
                //...........................ifend Asigno Trama.

                //...........................then Valida Desde XFreezer.
                ty_EConBanEst oty_EConBanEst = oCNL_DB.Lee_ConBanDEst(lsEstacion);
                // The station, bank and consortium status checks run in this order, so the first
                // inactive one decides the reply. Each sets repuesta_tipo_9411 in the caller's
                // record ("50", "51" or "52") before returning.
                if (oty_EConBanEst.statu_9005 != "A") { rr_Reg9411.repuesta_tipo_9411 = "50"; return "@50#PT#La Estacion No Esta Activa% "; }
                if (oty_EConBanEst.statu_9003 != "A") { rr_Reg9411.repuesta_tipo_9411 = "51"; return "@51#PT#La Banca No Esta Activa% "; }
                if (oty_EConBanEst.statu_9002 != "A") { rr_Reg9411.repuesta_tipo_9411 = "52"; return "@52#PT#El Consorcio No Esta Activo% "; }
                //...........................ifend Valida Desde XFreezer.

                //...........................then Valida Consorcio en Estacion.
                if (Consorcio != aa_EVGlobales.Consorcio_LN && Consorcio != "")
                {
                    // The cross-consortium check only runs when both the station and the ticket
                    // station are longer than two characters. Otherwise it is skipped without an
                    // error.
                    if (ii_EEntrada.Estacion.Length > 2 && Tag.Length > 2)
                    {
                        // A ticket whose station shares the paying station's two-character prefix
                        // belongs to the home consortium, so the request is refused and the user
                        // is told to pay it from the home screen.
                        if ((ii_EEntrada.Estacion).Substring(0, 2) == (Tag).Substring(0, 2)) { return "@01#" + ii_EEntrada.Tipo + "#Pulse El Boton De La Casita, Este Pago De Ticket No Necesita Otro Consorcio%"; }
                        string lsKey = (Tag).Substring(0, 2).Trim();
                        // The two-character ticket prefix is looked up in the 02GN list. An empty
                        // consorcio_a_02GN means no other consortium is configured for that
                        // prefix.
                        ty_EGlobales_02GN oty_EGlobales_02 = oCNL_DB.Busca_EGlobales_02GN(lsKey, ii_LEGlobales_02GN);
                        if (oty_EGlobales_02.consorcio_a_02GN == "") { return "@01#" + ii_EEntrada.Tipo + "#No Existe Otro Consorcio Configurado Para La Estacion De Este Ticket%"; }
                        // When the requested consortium differs from the one configured for the
                        // prefix, codes "01" to "03" get a named message and any other code gets a
                        // generic one.
                        if (Consorcio != oty_EGlobales_02.consorcio_a_02GN)
                        {
                            if (Consorcio == "01") { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Pertenece A Grupo Alfa%"; }
                            if (Consorcio == "02") { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Pertenece A Grupo Beta%"; }
                            if (Consorcio == "03") { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Pertenece A Grupo Gamma%"; }
                            return "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Pertenece A Este Consorcio%";
                        }

                    }
                }
                //...........................ifend Valida Consorcio en Estacion.

                string lsBoletoPasarela = Boleto;
                // The local rows use a 12-character, zero-padded document number, so "345" becomes
                // "000000000345". Text already 12 or more characters long is unchanged. The
                // unpadded value is kept for the Consorcio_LN service calls.
                Boleto = Boleto.PadLeft(12, '0');

                //...........................then Lee Anticipo.
                bool Iflee9018 = false;
                // Iflee9018 records whether a deposit row already exists for this ticket. When
                // true, the deposit insert near the end of the transaction is skipped.
                Iflee9018 = oCNL_DB.Lee_reg9018XT(Tag, GrupoLoteria, Boleto);
                //...........................ifend Lee Anticipo.

                //...........................then Lee_ticket_Local_9011_Gano.
                string lsStatu = "";
                // These locals are filled by Lee_ticket_Local_9011_Gano through ref parameters.
                // Until then they hold neutral defaults, which the supplier and Consorcio_LN
                // replies use as they stand.
                decimal ldMonto = 0;
                decimal ldPagado = 0;
                string lsConfigurado = "";
                DateTime ldFecapostado = new DateTime(1900, 1, 1);
                decimal ldCredito = 0;
                string lsReferencia = "";
                string lsSorteo = "";
                string lsLoteria = "";

                // These two flags choose among the branches for tickets whose consortium is
                // Consorcio_LN.
                bool lbPasarelaConPagador = true;
                bool lbEsTerceroPasa = false;
                // Iflotnolocal becomes true once a 01GN consortium record is found, either from
                // the explicit Consorcio field or from the Tag prefix. While it is false, only the
                // local path runs.
                bool Iflotnolocal = false;

                ty_EGlobales_01GN oty_EGlobales_01 = new ty_EGlobales_01GN();

                if (Consorcio != "")
                {
                    // An explicit consortium code must exist in the 01GN list, otherwise the
                    // request is refused.
                    oty_EGlobales_01 = oCNL_DB.Busca_EGlobales_01GN(Consorcio, ii_LEGlobales_01GN);
                    if (oty_EGlobales_01.consorcio_a_01GN == "") { return "@01#" + ii_EEntrada.Tipo + "#No Encontro Consorcio En La Pasarela%"; }
                    Iflotnolocal = true;
                }
                else
                {
                    // With no consortium given, the Tag prefix is mapped first through 02GN and
                    // then through 01GN. If either lookup comes back empty, oty_EGlobales_01 stays
                    // a blank record and the ticket is handled locally.
                    string lsPuntoEstacion = Tag.ToString().Trim();
                    if (lsPuntoEstacion.Length > 2)
                    {
                        string lsKeyId = (lsPuntoEstacion).Substring(0, 2).ToString().ToUpper().Trim();
                        oty_EGlobales_01 = new ty_EGlobales_01GN();
                        ty_EGlobales_02GN oty_EGlobales_02 = oCNL_DB.Busca_EGlobales_02GN(lsKeyId, ii_LEGlobales_02GN);
                        if (oty_EGlobales_02.consorcio_a_02GN != "")
                        {
                            oty_EGlobales_01 = oCNL_DB.Busca_EGlobales_01GN(oty_EGlobales_02.consorcio_a_02GN, ii_LEGlobales_01GN);
                            if (oty_EGlobales_01.consorcio_a_01GN != "") { Iflotnolocal = true; }
                        }
                    }
                }


                // The paying station must have a work record read with mode "P". Its max_pt_9005
                // limit is used later, and the record is passed to the Hacienda step.
                ty_EEstacion oEstacion = oCNL_DB.Lee_Estacion_Work(lsEstacion, "P");
                if (oEstacion == null) { return "@01#" + ii_EEntrada.Tipo + "#Esta Estacion Esta Inactiva%"; }

                bool Ifpagosuplidor = false;

                string lsMsgLocal = "";
                string lsMsgGano = "";

                if (Iflotnolocal)
                {
                    ty_EGlobales_01GN oty_EGlobales_01GN_A = new ty_EGlobales_01GN();
                    // The 19GN list may map the ticket's consortium and the paying station's
                    // consortium to another 01GN key. That record (_A) then supplies the endpoint,
                    // station and credentials, while oty_EGlobales_01 still supplies gbanca and
                    // sec_ticket for the payload.
                    string lsOtroKey = oCNL_DB.Busca_EGlobales_19GN(oty_EGlobales_01.consorcio_a_01GN, oty_EConBanEst.consorcio_9002, ii_LEGlobales_19GN);
                    if (lsOtroKey != "")
                    {
                        oty_EGlobales_01GN_A = oCNL_DB.Busca_EGlobales_01GN(lsOtroKey, ii_LEGlobales_01GN);
                    }
                    else
                    {
                        oty_EGlobales_01GN_A = oCNL_DB.Busca_EGlobales_01GN(oty_EGlobales_01.consorcio_a_01GN, ii_LEGlobales_01GN);
                    }


                    // Any consortium other than Consorcio_LN is forwarded to its supplier. Every
                    // path inside this block returns, so such tickets never reach the local
                    // payment code.
                    if (oty_EGlobales_01.consorcio_a_01GN != aa_EVGlobales.Consorcio_LN)
                    {
                        Ifpagosuplidor = true;

                        //...........................then Lee Ruta Suplidor.
                        if (oty_EGlobales_01GN_A.aprobar_p_url_01GN == "") { return "@01#" + ii_EEntrada.Tipo + "#No Encontro La Ruta Del Suplidor De Esta Loteria%"; }
                        if (oty_EGlobales_01GN_A.estacion_a_01GN == "") { return "@01#" + ii_EEntrada.Tipo + "#No Encontro La Estacion Del Suplidor De Esta Loteria%"; }
                        //...........................ifend Lee Ruta Suplidor.

                        //...........................then Arma Datos para pasarela.
                        string[] temp = ii_EEntrada.Fecha_C.Split('.');
                        // Fecha_C must contain a '.', because the part after it is the key used to
                        // encode the credentials. Without it the index throws and the outer catch
                        // answers "@01".
                        string FechaCodificada = temp[1];
                        // The stored password is first decoded with its own key. Both the user and
                        // the password are then encoded with the date-derived key before being
                        // sent.
                        string Password_c = oLib_BELRELOR.Decodifica_Esp_P(oty_EGlobales_01GN_A.password_a_01GN, oty_EGlobales_01GN_A.key_a_01GN);
                        string Usuario_c = oLib_BELRELOR.Codifica_PWD_P(oty_EGlobales_01GN_A.usuario_a_01GN, FechaCodificada);
                        Password_c = oLib_BELRELOR.Codifica_PWD_P(Password_c, FechaCodificada);
                        //...........................ifend Arma Datos para pasarela.


                        //............................then Inserto 9013.
                        if (!ii_IfConsulta) { oCNL_DB.Inserta_9013y(Pedido, "03"); }
                        //............................ifend Inserto 9013.

                        string lsCadena = ii_EEntrada.cmd + "#"
                           + ii_EEntrada.Tipo + "#"
                           + ii_EEntrada.Serial + "#"
                           + Usuario_c + "#"
                           + Password_c + "#"
                           + ii_EEntrada.Fecha_C + "#"
                           + ii_EEntrada.Compania + "#"
                           + oty_EGlobales_01GN_A.estacion_a_01GN + "#"
                           + Pedido + "|" + Tag + "|" + oty_EGlobales_01.gbanca_a_01GN.ToString() + "|" + oty_EGlobales_01.sec_ticket_01GN + "|"
                           + Sorteo + "|" + FechaUS + "|" + Boleto + "|" + Serial + "|" + IfConsorcio + "|";

                        // The request is framed
                        // "@cmd#tipo#serial#user#password#fecha#compania#supplierStation#data%".
                        // In the data part, the type and group fields are replaced by gbanca and
                        // sec_ticket, the padded Boleto is used, and the Consorcio field is
                        // dropped.
                        lsCadena = "@" + lsCadena + "%";

                        // Ejecuta_WS_CMD sends the framed request to the supplier's
                        // aprobar_p_url_01GN, and its raw reply drives everything that follows.
                        lsMsgLocal = new CNL_WS().Ejecuta_WS_CMD(oty_EGlobales_01GN_A.aprobar_p_url_01GN, lsCadena, Pedido, ii_EEntrada.Tipo);

                        string lsMsg = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer En El Suplidor De Este Ticket%";

                        try
                        {
                            if (!(lsMsgLocal != "" && lsMsgLocal[0] == '@' && lsMsgLocal[lsMsgLocal.Length - 1] == '%') || (lsMsgLocal).Substring(0, 2) == "EE")
                            {
                                lsMsg = "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLocal + "%";
                            }

                            // Only a reply starting with "@00" counts as approval. Any other reply
                            // is returned to the caller as it is, after the marker is removed. A
                            // reply shorter than three characters makes Substring throw, and the
                            // catch below answers "@01".
                            if ((lsMsgLocal).Substring(0, 3) != "@00")
                            {
                                //............................then Borro 9013.
                                if (!ii_IfConsulta) { oCNL_DB.Borra_9013y(Pedido, "03"); }
                                //............................ifend ifend Borro 9013.
                                return lsMsgLocal;
                            }

                            // A lookup returns the supplier's approval unchanged and records
                            // nothing locally.
                            if (ii_IfConsulta) { return lsMsgLocal; }

                            // The expected reply is "@00#tipo#amount|x|sorteo|message%". If it
                            // does not split into three '#' parts and then four '|' parts, it is
                            // returned unchanged and no local cash-out is written. For example
                            // "@00#PT#150.00|R1|S9|A7%" gives an amount parsed from "150.00",
                            // sorteo "S9" and message "A7", with the trailing '%' stripped.
                            string[] arralsMsgLoc = lsMsgLocal.Split('#');
                            int contlsMsgLoc = arralsMsgLoc.Length;
                            if (!(contlsMsgLoc == 3)) { return lsMsgLocal; }

                            string[] arralsMsgCab = arralsMsgLoc[2].Split('|');
                            int contlsMsgCab = arralsMsgCab.Length;
                            string Tipodope = "";
                            if (!(contlsMsgCab == 4)) { return lsMsgLocal; }
                            ldMonto = oLib_BELRELOR.val_qui_D(arralsMsgCab[0]);
                            lsSorteo = arralsMsgCab[2].ToString().Trim().Replace("%", "");
                            lsMsgGano = arralsMsgCab[3].ToString().Trim().Replace("%", "");

                            //...........................then Lee_Globales_15GN_pg.
                            ty_EGlobales_15GN oty_EGlobales_15 = oCNL_DB.Lee_Globales_15GN_odb_pg(ii_MyDB, oty_EGlobales_01.consorcio_a_01GN, lsSorteo);
                            if (oty_EGlobales_15.sec_pago_15GN == "") { oty_EGlobales_15 = new ty_EGlobales_15GN(); }
                            Tipodope = oty_EGlobales_15.sec_pago_15GN.Trim();
                            //...........................ifend Lee_Globales_15GN_pg.

                            if (Tipodope == "")
                            {
                                ty_EGrupoLot oty_EGrupoLot1 = oCNL_DB.Busca_EGrupoLot(lsSorteo, ii_LEGrupoLot);
                                if (oty_EGrupoLot1 == null) { oty_EGrupoLot1 = new ty_EGrupoLot(); }
                                Tipodope = oty_EGrupoLot1.sec_pago_9007b.ToString().Trim();
                            }

                            // The supplier has already approved at this point, so this records the
                            // local cash-out of ldMonto. A non-empty return is error text, and the
                            // reply then tells the user to call the central office.
                            string lsErrorPTApasa = Inserta_PagoTicketXApro(oEstacion, ii_Fecha, lsEstacion, Tag, GrupoLoteria, Boleto, ldMonto, Pedido, ii_EEntrada.Usuario, Tipodope, ii_TimeOut);
                            if (lsErrorPTApasa != "") { return "@01#" + ii_EEntrada.Tipo + "#Llame A La Central, " + lsMsgRtn.Trim() + "%"; }

                            // In this branch lsReferencia is still empty, so the second field of
                            // the reply is blank.
                            return "@00#" + ii_EEntrada.Tipo
                    + "#" + ldMonto.ToString()
                    + "|" + lsReferencia.ToString()
                    + "|" + lsSorteo.ToString()
                    + "|" + lsMsgGano
                    + "%";
                        }
                        catch (Exception e)
                        {
                            // The exception text goes through Borra_Char_Esp before it is placed
                            // inside the reply frame.
                            lsMsgRtn = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            return "@01#" + ii_EEntrada.Tipo + "#" + lsMsgRtn.Trim() + "%";
                        }

                        //...........................ifend Proceso Pasarela Pagar.
                    }

                    //.... .............................then Pasarela Con Pagador.
                    if (lbPasarelaConPagador && oty_EGlobales_01.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                    {
                        //************** PROCEDIMIENTO LOTERIA NACIONAL *********************************

                        if (ii_EEntrada.Estacion != Tag) { return "@01#" + ii_EEntrada.Tipo + "#Las Estaciones Deben de Ser Iguales -> " + ii_EEntrada.Estacion + " y " + Tag + " %"; }

                        // The Consorcio_LN branch is only reached when the paying station equals
                        // the ticket station. lsMsgLN receives the framed reply from the service
                        // calls.
                        string lsMsgLN = "";
                        // The payment and prize containers are created with non-null header and
                        // list members before the service calls replace them.
                        E_PBoleto_LN oPBoleto_LN = new E_PBoleto_LN();
                        oPBoleto_LN.cab_pago = new E_PCabBoleto_LN();
                        oPBoleto_LN.det_pago = new List<E_PDetBoleto_LN>();

                        E_CBillete_LN oEBilletePremio_LN = new E_CBillete_LN();
                        oEBilletePremio_LN.consulta = new E_DConsultaB_LN();
                        oEBilletePremio_LN.resultados = new List<E_DResultadoB_LN>();


                        // A lookup sends the unpadded ticket number and the serial to the
                        // prize-query call and returns its message. ldPagado and lsSorteo are
                        // still at their defaults here.
                        if (ii_IfConsulta)
                        {
                            //Consulta de Premio del Billete
                            oEBilletePremio_LN = new PagoServicio_LN().Consulta_Billete_LN(ii_EConf, ii_EEntrada.Tipo, ii_EToken_LN, lsBoletoPasarela, Serial, Pedido, ldPagado, lsSorteo, ref lsMsgLN);
                            return lsMsgLN;

                        }

                        decimal monto = 0;
                        string Tag_Result = "";
                        //Pago de Billete
                        oPBoleto_LN = new PagoServicio_LN().Pago_Billete_LN(ii_EConf, ii_EEntrada.Tipo, ii_EToken_LN, lsBoletoPasarela, Serial, Pedido, ldPagado, lsSorteo, ref monto, ref Tag_Result, ref lsMsgLN);

                        // Payment is refused only when the service message has at least three
                        // characters and does not start with "@00". An empty or shorter message
                        // goes on to recording.
                        if (lsMsgLN.Length >= 3 && lsMsgLN.Substring(0, 3) != "@00") { return lsMsgLN; }
                        // The amount that comes back through the ref parameter is recorded as a
                        // cash-out under the consortium's 01GN payment sequence. Any error text
                        // aborts with "@01".
                        string lsMsgLN_reg9011 = Inserta_PagoBillete_LN(oty_EGlobales_01, oPBoleto_LN, ii_Fecha, lsEstacion, Pedido, ii_EEntrada.Usuario, monto);
                        if (lsMsgLN_reg9011 != "") { return "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLN_reg9011.Trim() + "%"; }

                        // The success reply carries the service's paid amount, its transaction
                        // code cod_trans, the sorteo and the Tag_Result text.
                        lsMsgLocal = ("@00#" + ii_EEntrada.Tipo +
                        "#" + monto.ToString()
                        + "|" + oPBoleto_LN.cab_pago.cod_trans.ToString()
                        + "|" + lsSorteo.ToString() + "|" + Tag_Result
                        + "%");

                        return lsMsgLocal;


                    }

                    //...........................then Pasarela Sin Pagador.
                    if (!lbPasarelaConPagador && oty_EGlobales_01.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN)
                    {                        
                        //************* PASARELA *******************************************************

                        //...........................then Lee_ticket_Local_9011_Gano.
                        lsMsgLocal = oCNL_DB.Lee_ticket_Local_9011_Gano(Tag, GrupoLoteria, Boleto, ref lsStatu, ref ldMonto, ref ldPagado, ref lsConfigurado, ref ldFecapostado, ref ldCredito, ref lsReferencia, ref lsSorteo, ref lsLoteria);
                        // In this branch the local ticket row is read first, so that its lottery
                        // code can show whether a bingo provider must settle the ticket.
                        if (lsMsgLocal != "") { return "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLocal + "%"; }
                        //...........................ifend Lee_ticket_Local_9011_Gano.

                        lbEsTerceroPasa = if_Es_Bingo(lsLoteria);

                        // Only bingo lotteries are settled here. Any other lottery leaves this
                        // block and continues to the local path, which reads the ticket row again.
                        if (lbEsTerceroPasa)
                        {
                            //...........................then Aprueba ticket al proveedor.
                            E_Respuesta_CT ticket = new E_Respuesta_CT();
                            ticket.Ganador = new List<E_Ganador>();
                            // The provider is called through query-string parameters built from
                            // oty_EGlobales_01's URL, remote consortium code and credentials, with
                            // JSON requested as the output format.
                            string url = oty_EGlobales_01.aprobar_p_url_01GN + "GanadorBingoPorTicket/?consorcio=" + oty_EGlobales_01.consorcio_alla_01GN
                                    + "&usuario=" + oty_EGlobales_01.usuario_a_01GN + "&password=" + oty_EGlobales_01.password_a_01GN
                                    + "&ticket=" + Serial + "&formatosalida=json";
                            string lsResult = "";
                            int reintentos = 0;
                            // The call is tried up to five times while the reply starts with "EE".
                            // A reply shorter than two characters makes Substring throw, which
                            // reaches the outer catch.
                            do
                            {

                                string TramoXML = "";
                                lsResult = new CNL_WS_GN().Ejecuta_WS_GN(url, Pedido, ii_EEntrada.Tipo, ref TramoXML);
                                reintentos++;

                            } while (reintentos < 5 && (lsResult).Substring(0, 2) == "EE");

                            string lsMsg = "@01#" + ii_EEntrada.Tipo + "#No Pudo Aprobar, Este Ticket En Esta Lotaria%";

                            // A reply still starting with "EE" after five attempts is reported as
                            // a communication problem.
                            if ((lsResult).Substring(0, 2) == "EE")
                            {
                                ticket = new E_Respuesta_CT();
                                return "@01#" + ii_EEntrada.Tipo + "#Problema de Comunicacion%";
                            }

                            try
                            {
                                // The reply is XML whose first "string" element holds JSON. Any
                                // load, index or deserialize failure is mapped to CodResp "-1"
                                // with a fixed description, so it is rejected below.
                                XmlDocument xmlRespuesta = new XmlDocument();
                                xmlRespuesta.LoadXml(lsResult);
                                XmlNodeList List = xmlRespuesta.GetElementsByTagName("string");
                                string textoContenido = List[0].InnerXml;
                                ticket = Newtonsoft.Json.JsonConvert.DeserializeObject<E_Respuesta_CT>(textoContenido);
                            }
                            catch (Exception e)
                            {
                                ticket.CodResp = "-1";
                                ticket.DescResp = "No Se Obtuvo Respuesta, Del Suplidor ";
                            }

                            // Any CodResp other than "0" refuses the payment, and the reply type
                            // in the caller's record is set to "01".
                            if (ticket.CodResp.ToString() != "0")
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "01";
                                return "@01#" + ii_EEntrada.Tipo + "#" + ticket.DescResp + "%";
                            }

                            // TotalaPagar from the provider replaces the local amount before the
                            // lookup reply and the payment request.
                            ldMonto = oLib_BELRELOR.val_qui_D(ticket.TotalaPagar);

                            // The lookup reply uses the literal type "LPT" and reports the amount,
                            // the already-paid value and the sorteo.
                            if (ii_IfConsulta) { return "@00#LPT#" + ldMonto.ToString() + "|" + ldPagado.ToString() + "|" + lsSorteo + "%"; }

                            //************** PagoTicketBingo **************************************************
                            oCNL_DB.Inserta_9013y(lsReferencia, "03");

                            E_Respuesta_PT pago = new E_Respuesta_PT();
                            // The payment request sends the approved amount as valorpagado and
                            // uses the same retry rule and reply parsing as the approval call.
                            url = oty_EGlobales_01.aprobar_p_url_01GN + "PagoTicketBingo/?consorcio=" + oty_EGlobales_01.consorcio_alla_01GN
                                    + "&usuario=" + oty_EGlobales_01.usuario_a_01GN + "&password=" + oty_EGlobales_01.password_a_01GN
                                    + "&ticket=" + Serial + "&valorpagado=" + ldMonto.ToString() + "&formatosalida=json";
                            lsResult = "";
                            reintentos = 0;
                            do
                            {
                                string TramoXML = "";
                                lsResult = new CNL_WS_GN().Ejecuta_WS_GN(url, lsReferencia, ii_EEntrada.Tipo, ref TramoXML);
                                reintentos++;
                            } while (reintentos < 5 && (lsResult).Substring(0, 2) == "EE");


                            if ((lsResult).Substring(0, 2) == "EE")
                            {
                                pago = new E_Respuesta_PT();
                                return "@01#" + ii_EEntrada.Tipo + "#Problema de Comunicacion%";
                            }

                            try
                            {
                                XmlDocument xmlRespuesta = new XmlDocument();
                                xmlRespuesta.LoadXml(lsResult);
                                XmlNodeList List = xmlRespuesta.GetElementsByTagName("string");
                                string textoContenido = List[0].InnerXml;
                                pago = Newtonsoft.Json.JsonConvert.DeserializeObject<E_Respuesta_PT>(textoContenido);
                            }
                            catch (Exception e)
                            {
                                pago.CodResp = "-1";
                                pago.DescResp = "No Se Obtuvo Respuesta, Del Suplidor ";
                            }

                            if (pago.CodResp.ToString() != "0")
                            {
                                rr_Reg9411.repuesta_tipo_9411 = "01";
                                return "@01#" + ii_EEntrada.Tipo + "#" + pago.DescResp + "%";
                            }

                            // The provider's authentication number becomes the message field of
                            // the reply.
                            lsMsgGano = pago.NumeroAutentificacion;

                            string lsSecPagoPasa = "";
                            // The cash-out sequence comes from the lottery group whose key matches
                            // the sorteo. A missing group yields a default record.
                            ty_EGrupoLot oty_EGrupoLot = oCNL_DB.Busca_EGrupoLot(lsSorteo, ii_LEGrupoLot);
                            if (oty_EGrupoLot == null) { oty_EGrupoLot = new ty_EGrupoLot(); }
                            lsSecPagoPasa = oty_EGrupoLot.sec_pago_9007b.ToString().Trim();
                            string lsErrorPTApasa = Inserta_PagoTicketXApro(oEstacion, ii_Fecha, lsEstacion, Tag, GrupoLoteria, Boleto, ldMonto, Pedido, ii_EEntrada.Usuario, lsSecPagoPasa, ii_TimeOut);
                            if (lsErrorPTApasa != "") { return "@01#" + ii_EEntrada.Tipo + "#Llame A La Central, " + lsMsgLocal.Trim() + "%"; }

                            lsMsgLocal = "@00#" + ii_EEntrada.Tipo + "#"
                            + ldMonto.ToString()
                            + "|" + lsReferencia.ToString()
                            + "|" + lsSorteo.ToString()
                            + "|" + lsMsgGano
                            + "%";
                            //...........................ifend Aprueba ticket al proveedor.

                            return lsMsgLocal;
                        }
                    }
                }

                //...........................then Lee_ticket_Local_9011_Gano.
                lsMsgLocal = oCNL_DB.Lee_ticket_Local_9011_Gano(Tag, GrupoLoteria, Boleto, ref lsStatu, ref ldMonto, ref ldPagado, ref lsConfigurado, ref ldFecapostado, ref ldCredito, ref lsReferencia, ref lsSorteo, ref lsLoteria);
                if (lsMsgLocal != "") { return "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLocal + "%"; }
                //...........................ifend Lee_ticket_Local_9011_Gano.


                //................................then Valida Ticket.
                if (lsConfigurado == "N") { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket Esta Nulo%"; }
                // The order of these checks matters. A voided flag "N" is reported before the
                // winner status, and only a winner ("X") goes on to the expired, blocked or
                // distributed, and already-paid checks. The paid codes P, M, O and T match the
                // statuses written below.
                if (lsStatu != "X") { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Es Ganador%"; }
                if (lsConfigurado == "E") { return "@01#" + ii_EEntrada.Tipo + "#Ticket Expirado%"; }//.....anulado, enviado
                if (lsConfigurado == "B" || lsConfigurado == "R") { return "@01#" + ii_EEntrada.Tipo + "#LLame A La Central, Para Pago%"; }//........bloqueado, repartido.
                if (lsConfigurado == "P" || lsConfigurado == "M" || lsConfigurado == "O" || lsConfigurado == "T") { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket Ya Esta Pago%"; }//................pagado
                // ldSoloPlay is the amount still owed. For example 500 won with 200 already paid
                // leaves 300, and that value is checked against the station limit and written in
                // every record.
                decimal ldSoloPlay = ldMonto - ldPagado;

                // Amounts above the paying station's max_pt_9005 must be paid at the main office.
                if (ldSoloPlay > oEstacion.max_pt_9005) { return "@01#" + ii_EEntrada.Tipo + "#Pasar Por La Oficina Principal%"; }

                //******************* Proceso Cajero Local ******************************************
                string lsSecPagoPT = "";
                string lsdesPT = "";
                long lgSecuenciaBanquero = 0;
                string lsSecPagoSD = "";
                // When the paying station is not the ticket's station, a cashier record is needed.
                // Its sequence code comes from the "PTO" group, and its current number is read
                // from the paying station.
                if (lsEstacion != Tag)
                {
                    lsMsgLocal = oCNL_DB.Lee_SecDGrupo("PTO", ref lsSecPagoPT, ref lsdesPT);

                    if (lsMsgLocal != "")
                    {
                        lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLocal + "%";
                        return lsMsgLocal;
                    }

                    IfOk = oCNL_DB.Lee_Sec_Est_E(lsEstacion, lsSecPagoPT, ref lgSecuenciaBanquero, ref lsdesPT);
                    if (!IfOk) { return "@01#" + ii_EEntrada.Tipo + "#La Secuencia " + lsSecPagoPT + " No Esta Definida en Esta Estacion %"; }
                }

                //******************** Proceso Banquero **********************************************
                string lsTipoDocDeposito = "";
                long lgSecDeposito = 0;
                if (lsEstacion != Tag)
                {
                    // For a cross-station payment, the ticket station's sequence named by field 5
                    // (FechaUS) supplies the current deposit number and its document type.
                    IfOk = oCNL_DB.Lee_Sec_Est_E(Tag, FechaUS, ref lgSecDeposito, ref lsTipoDocDeposito);
                    if (!IfOk) { return "@01#" + ii_EEntrada.Tipo + "#La Secuencia " + FechaUS + " No Esta Definida en Esta Estacion %"; }
                }

                //************ Fecha del Pago
                string lsFechaStore = ldFecapostado.ToString("yyyy/MM/dd HH:mm:ss");
                // The type used for the serial check starts as the payload type. If the ticket
                // station's consortium code can be read, "02" turns it into 19 and "03" into 7.
                // Later checks still use the payload type iTipo.
                int Tipo = iTipo;

                //cuando Tipo = 7 (talonario) / 19 (electronico)
                string Con_Est = "";

                if (new CNL_DB().Lee_Consorcio_Estacion(Tag, ref Con_Est))
                {
                    switch (Con_Est)
                    {
                        case "02"://Pedazo electronico
                            Tipo = 19;

                            break;
                        case "03"://Pedazo de Talonario
                            Tipo = 7;
                            break;
                        default:
                            Tipo = iTipo;
                            break;
                    }
                }
                else
                {
                    Tipo = iTipo;
                }

                //***************Fin cuando Tipo = 7 (talonario)        
                string lsSerialLocal = oLib_BELRELOR.Busca_Codigo_Serial_Ticket(Tipo, Tag, GrupoLoteria, Boleto, lsFechaStore, 12);

                // With IfConsorcio "X" the serial is not compared, but the owed amount may not
                // exceed max_pago_tss_00GN. Otherwise the 12-character serial recomputed from the
                // ticket data must equal the submitted one exactly.
                if (IfConsorcio != "X")
                {
                    if (lsSerialLocal != Serial) { return "@01#" + ii_EEntrada.Tipo + "#Serial Incorrecto Del Ticket %"; }
                }
                else
                {
                    //--------- Valida Tope Serial para pagar.  
                    if (ldSoloPlay > ii_EGlobales_00GN.max_pago_tss_00GN) { return "@01#" + ii_EEntrada.Tipo + "#Debe Digitar Serial, Para Pagar Este Ticket%"; }
                }
                //***************Fin Proceso Banquero******************************************


                //*************** Fin Proceso Cajero Local *****************************************


                //...........................then Arma Data del Local.
                if (ii_IfConsulta) { return "@00#LPT#" + ldMonto.ToString() + "|" + ldPagado.ToString() + "|" + lsSorteo + "%"; }
                //...........................ifend Arma Data del Local.

                //...........................then Pago_Ticket Ok.
                //Lee Secuencia de Pago de la Estacion
                long lgSecPago = 0;
                string sTipoDocumento = "";
                // The payment document sequence at the paying station is the one named by the
                // Sorteo field. lgSecPago receives its last number, and the loop below increments
                // it.
                IfOk = oCNL_DB.Lee_Sec_Est_E(lsEstacion, Sorteo, ref lgSecPago, ref sTipoDocumento);
                if (!IfOk) { return "@01#" + ii_EEntrada.Tipo + "#La Secuencia " + Sorteo + " No Esta Definida En Esta Estacion %"; }

                //Arma Tipo de Etatus para Cajero o Bandanero
                string lsStatuPago = "";
                // The status written to the ticket is P for the same station and O for another
                // station. When the ticket's flag is "D", these become M and T, which also marks
                // the record description with "@".
                if (lsEstacion == Tag) { lsStatuPago = "P"; if (lsConfigurado == "D") { lsStatuPago = "M"; } }
                else { lsStatuPago = "O"; if (lsConfigurado == "D") { lsStatuPago = "T"; } }
                //...........................ifend Pago_Ticket Ok.

                //...........................then Arma fecha cuando permito que sea mayor.
                DateTime Fecha8 = new DateTime(1900, 1, 1);

                // Only types 7 and 19 paid with status M or T may be recorded under the earlier
                // date returned by lee_fecha_9037_ante.
                if ((iTipo == 7 || iTipo == 19) && (lsStatuPago == "M" || lsStatuPago == "T"))
                {
                    if (oCNL_DB.lee_fecha_9037_ante(lsEstacion, ii_Fecha, ref Fecha8)) { lsFecha8 = Fecha8.ToString("yyyy/MM/dd HH:mm:ss"); }
                }
                //...........................ifend Arma fecha cuando permito que sea mayor..

                //...........................then Calcula Monto de Acuerdo a la Mano.
                decimal ldMontoAcuerdo = ldMonto;
                bool Ifacuerdo = false;
                // A share counts only when ldCredito is neither zero nor equal to FDec. For types
                // 6, 11, 13 and 15 with a positive share, the amount is scaled by ldCredito/FDec,
                // so a share of half of FDec halves it.
                if (ldCredito != decimal.Zero && ldCredito != aa_EVGlobales.FDec) { Ifacuerdo = true; }
                switch (iTipo)
                {
                    case E_VGlobales.TipotaliPedazo_6:
                    case E_VGlobales.TipotaliParcial_11:
                    case E_VGlobales.TipotaliCuadre_13:
                    case E_VGlobales.Tipotalriocaribe_15:
                        if (Ifacuerdo && ldCredito > decimal.Zero) { ldMontoAcuerdo = ldMonto * ldCredito / aa_EVGlobales.FDec; }
                        break;
                }
                //...........................ifend Calcula Monto de Acuerdo a la Mano.

                //...........................then Busca Datos del ticket Producto.
                ty_ELoteria GrupLot = oCNL_DB.lee_GrupoLoteria_DLot(lsLoteria);
                // The lottery group of the ticket's lottery must exist, because it is passed to
                // the Hacienda step.
                if (GrupLot == null) { return "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Grupo-Lot De Hacienda %"; }
                //...........................ifend Busca Datos del ticket Producto.


                bool lbHacienda = false;
                bool lbU9013k = false;
                decimal ldImpuesto = 0;
                bool lbI9013w = false;
                bool lbIfError = false;

                //****************** Proceso Agencia Hacienda *************************************************    
                if (ii_EGlobales_00GN.if_conecta_hacienda_00GN && ii_EGlobales_01GN_H.consorcio_a_01GN != ""
                    && (oty_EGlobales_01.aprobar_p_url_01GN == "" ||
                    !(oty_EGlobales_01.consorcio_a_01GN == aa_EVGlobales.Consorcio_LN && lbEsTerceroPasa))
                    )
                {
                    // The Hacienda step runs when it is enabled globally and a Hacienda consortium
                    // is configured, unless the ticket's consortium has an approval URL and was
                    // settled as a Consorcio_LN bingo ticket.
                    lbHacienda = true;

                    // PagoTicket_HA runs before the local transaction and may set lsMsgGano and
                    // the caller's reply record through ref parameters. Any message it returns
                    // aborts the payment before the local writes.
                    lsMsgLocal = new CNL_HA().PagoTicket_HA(ii_MyDB, Tag, GrupoLoteria, Boleto, ii_Fecha, ldMonto, ldFecapostado, lsReferencia, Pedido, ii_EGlobales_00GN, ii_CodigoValidacionOffline, ii_EGlobales_01GN_H, ii_LEGlobales_13GN, oEstacion, GrupLot, ref lsMsgGano, ref rr_Reg9411, ref lbU9013k, ref lbI9013w, ref ldImpuesto, ref lbIfError);
                    if (lsMsgLocal != "") { return "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLocal + " %"; }
                }

                //****************** Fin Proceso Agencia Hacienda ********************************************


                //.....................................then Arma salida 9011.                
                string lsSecPago = "";
                string campo2 = "";
                string campo3 = "";
                string cxtr = "";
                string SeqPT = "";
                if (lsStatuPago == "M" || lsStatuPago == "T")
                {
                    // SeqPT puts "@" at the start of the description for status M or T.
                    SeqPT = "@";
                }

                if ((iTipo == 7 || iTipo == 19) && (lsStatuPago == "M" || lsStatuPago == "T"))
                {
                    // The description reads "[@]FechaTick dd/MM/yyyy HH:mm:ss #order". campo2
                    // holds company, station and sorteo, and campo3 holds the record date,
                    // document type, 'X', ticket key, description, owed amount, user and request
                    // time. All text goes through Sql_Texto, so "AB'1" becomes "AB''1".
                    cxtr = SeqPT + "FechaTick " + ldFecapostado.ToString("dd/MM/yyyy HH:mm:ss") + " #" + Pedido;
                    campo2 = "'" + aa_EVGlobales.Compania + "','" + Sql_Texto(lsEstacion) + "','" + Sql_Texto(Sorteo) + "'";
                    campo3 = "'" + lsFecha8 + "','" + Sql_Texto(sTipoDocumento) + "','X','" + Sql_Texto(Tag) + "','" + Sql_Texto(GrupoLoteria) + "','" + Sql_Texto(Boleto)
                    + "','" + Sql_Texto(cxtr) + "'," + ldSoloPlay.ToString() + ",'" + Sql_Texto(ii_EEntrada.Usuario) + "','" + lsFecha + "'";
                }
                else
                {
                    cxtr = SeqPT + "FechaTick " + ldFecapostado.ToString("dd/MM/yyyy HH:mm:ss") + " #" + Pedido;
                    campo2 = "'" + aa_EVGlobales.Compania + "','" + Sql_Texto(lsEstacion) + "','" + Sql_Texto(Sorteo) + "'";
                    campo3 = "'" + lsFecha8 + "','" + Sql_Texto(sTipoDocumento) + "','X','" + Sql_Texto(Tag) + "','" + Sql_Texto(GrupoLoteria) + "','" + Sql_Texto(Boleto)
                    + "','" + Sql_Texto(cxtr) + "'," + ldSoloPlay.ToString() + ",'" + Sql_Texto(ii_EEntrada.Usuario) + "','" + lsFecha + "'";
                }
                //...............................ifend Arma salida

                bool Ifprocesado = false;

                // Ifprocesado is read only for cross-station payments that have a PTO sequence. It
                // allows the deposit write for type 18 tickets.
                if (lsEstacion != Tag && lsSecPagoPT != "")
                {
                    Ifprocesado = oCNL_DB.Lee_Estacion_0121(Tag);
                }

                int cont_grabe = 0;
                // t1 marks the start of the write phase. The elapsed seconds are compared with
                // max_tiempo_Trans just before commit.
                DateTime t1 = DateTime.Now;


                // All writes share this connection and transaction. Every failure path rolls back
                // and returns, and only a full run reaches Commit.
                using (OleDbConnection cnn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction tran = cnn.BeginTransaction();

                    OleDbCommand dbCmd = cnn.CreateCommand();
                    dbCmd.Transaction = tran;
                    try
                    {

                        // A non-positive timeout leaves the provider's default command timeout in
                        // place.
                        if (ii_TimeOut > 0) { dbCmd.CommandTimeout = ii_TimeOut; }

                        cont_grabe = 0;
                        int t3 = 0;
                        do
                        {
                            cont_grabe += 1;

                            // After max_count_sec + 2 attempts the loop gives up. From attempt
                            // max_count_sec onward, it also reads the highest stored number and
                            // jumps ahead of it. With max_count_sec of 3, attempts 1 and 2 only
                            // increment, attempts 3 to 5 also consult the maximum, and attempt 6
                            // aborts.
                            if (cont_grabe > aa_EVGlobales.max_count_sec + 2)
                            {
                                try { tran.Rollback(); }
                                catch (Exception) { }
                                lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Secuencia De Pago De Ticket%";
                                return lsMsgLocal;
                            }

                            if (cont_grabe >= aa_EVGlobales.max_count_sec)
                            {
                                long ii = oCNL_DB.Lee_Sec_Max(ref dbCmd, "9017", lsEstacion, Sorteo);
                                if (ii > lgSecPago) { lgSecPago = ii; }
                            }

                            liCount = 0;
                            IfOk = false;
                            lgSecPago = lgSecPago + 1;
                            // Numbers are stored as 12 zero-padded digits, so 41 becomes
                            // "000000000041".
                            lsSecPago = lgSecPago.ToString("000000000000");
                            lsSql = " I9017 " + campo2 + ",'" + lsSecPago + "'," + campo3;

                            dbCmd.CommandText = lsSql;
                            try
                            {
                                liCount = dbCmd.ExecuteNonQuery();
                                if (liCount < 1)
                                {
                                    try { tran.Rollback(); }
                                    catch (Exception) { }
                                    return "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Pago De Ticket%";
                                }

                                IfOk = true;
                            }
                            catch (Exception e)
                            {
                                // A failure whose uppercased message contains both SInsert and
                                // SDuplicate, but does not name ir_reg9017a, is treated as a taken
                                // number and retried with the next one. Any other error rolls back
                                // and aborts.
                                string lsEsdup = e.Message.ToString().ToUpper().Trim();
                                int ii = lsEsdup.IndexOf(aa_EVGlobales.SInsert);
                                int jj = lsEsdup.IndexOf(aa_EVGlobales.SDuplicate);
                                int x = lsEsdup.IndexOf("ir_reg9017a");
                                if (ii >= 0 && jj >= 0 && x < 0)
                                {

                                }
                                else
                                {
                                    try { tran.Rollback(); }
                                    catch (Exception) { }
                                    lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Pago De Ticket%";
                                    return lsMsgLocal;
                                }


                            }

                        } while (!IfOk);

                        //**** Update Status.
                        lsSql = " exec U9011_S '" + aa_EVGlobales.Compania + "','" + Sql_Texto(Tag) + "','" + Sql_Texto(GrupoLoteria) + "','" + Sql_Texto(Boleto) + "','" + lsStatuPago + "'";

                        // U9011_S writes the chosen paid status (P, M, O or T) to the ticket row,
                        // so a later request fails the already-paid check.
                        dbCmd.CommandText = lsSql;
                        try
                        {
                            liCount = dbCmd.ExecuteNonQuery();
                            if (liCount < 1)
                            {
                                try { tran.Rollback(); }
                                catch (Exception) { }
                                return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Actualizar El Ticket%";
                            }

                            IfOk = true;
                        }
                        catch (Exception e)
                        {
                            try { tran.Rollback(); }
                            catch (Exception) { }
                            lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar el Statu en el Ticket%";
                            return lsMsgLocal;
                        }

                        //*** Actualiza Secuencia estacion carga.
                        lsSql = " exec ESec_Est " + campo2 + "," + lgSecPago.ToString();
                        // ESec_Est stores the last payment number used for the station and sorteo
                        // in campo2, so the next payment starts after it.
                        dbCmd.CommandText = lsSql;
                        try
                        {
                            liCount = dbCmd.ExecuteNonQuery();
                            if (liCount < 1)
                            {
                                try { tran.Rollback(); }
                                catch (Exception) { }
                                return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Actualizar Sec Pago%";
                            }

                            IfOk = true;
                        }
                        catch (Exception e)
                        {
                            try { tran.Rollback(); }
                            catch (Exception) { }
                            lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar la secuencia Documento%";
                            return lsMsgLocal;
                        }

                        if (lsEstacion != Tag)
                        {
                            // A cross-station payment cannot write the cashier record without a
                            // PTO sequence code, so an empty code rolls everything back.
                            if (lsSecPagoPT == "")
                            {
                                try { tran.Rollback(); }
                                catch (Exception) { }
                                lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer La Sec De Pago PTO%";
                                return lsMsgLocal;
                            }

                            // campo2 and campo3 are rebuilt for the cashier record. It uses the
                            // PTO sequence at the paying station, a "Tag-Group-Boleto"
                            // description, fixed 'X', 'C', empty and zero fields, and the owed
                            // amount.
                            campo2 = "'" + aa_EVGlobales.Compania + "','" + Sql_Texto(lsEstacion) + "','" + Sql_Texto(lsSecPagoPT) + "'";
                            campo3 = "'" + lsFecha + "','" + Sql_Texto(lsdesPT) + "','" + Sql_Texto(Tag.Trim() + "-" + GrupoLoteria.Trim() + "-" + Boleto.Trim())
                            + "','X','C','',0," + ldSoloPlay.ToString() + ",'" + Sql_Texto(ii_EEntrada.Usuario) + "'";

                            cont_grabe = 0;
                            do
                            {
                                // Same retry rule as the payment loop, except that any
                                // insert-duplicate message is retried, with no index name
                                // excluded.
                                cont_grabe += 1;

                                if (cont_grabe > aa_EVGlobales.max_count_sec + 2)
                                {
                                    try { tran.Rollback(); }
                                    catch (Exception) { }
                                    lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Secuencia De Pago PTO%";
                                    return lsMsgLocal;
                                }

                                if (cont_grabe >= aa_EVGlobales.max_count_sec)
                                {
                                    long ii = oCNL_DB.Lee_Sec_Max(ref dbCmd, "9015", lsEstacion, lsSecPagoPT);
                                    if (ii > lgSecuenciaBanquero) { lgSecuenciaBanquero = ii; }
                                }

                                liCount = 0;
                                IfOk = false;
                                lgSecuenciaBanquero = lgSecuenciaBanquero + 1;
                                lsSecPagoSD = lgSecuenciaBanquero.ToString("000000000000");

                                lsSql = " I9015 " + campo2 + ",'" + lsSecPagoSD + "'," + campo3;
                                dbCmd.CommandText = lsSql;

                                try
                                {
                                    liCount = dbCmd.ExecuteNonQuery();
                                    if (liCount < 1)
                                    {
                                        try { tran.Rollback(); }
                                        catch (Exception) { }
                                        return "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Descargo De Caja%";
                                    }

                                    IfOk = true;
                                }
                                catch (Exception e)
                                {
                                    string lsEsdup = e.Message.ToString().ToUpper().Trim();
                                    int ii = lsEsdup.IndexOf(aa_EVGlobales.SInsert);
                                    int jj = lsEsdup.IndexOf(aa_EVGlobales.SDuplicate);
                                    if (ii >= 0 && jj >= 0)
                                    {

                                    }
                                    else
                                    {
                                        try { tran.Rollback(); }
                                        catch (Exception) { }
                                        return "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Descargo De Caja%";
                                    }
                                }

                            } while (!IfOk);

                            //*** Actualiza reg9015a.
                            lsSql = " I9015b '" + aa_EVGlobales.Compania + "','" + Sql_Texto(lsEstacion) + "','" + Sql_Texto(lsSecPagoPT) + "','"
                            + lsSecPagoSD + "','" + Sql_Texto(Tag.Trim()) + "','" + Sql_Texto(GrupoLoteria.Trim()) + "','" + Sql_Texto(Boleto.Trim()) + "','" + Sql_Texto(ii_EEntrada.Usuario) + "'";
                            // I9015b links the new cashier document to the ticket's station, group
                            // and document.
                            dbCmd.CommandText = lsSql;
                            try
                            {
                                liCount = dbCmd.ExecuteNonQuery();
                                if (liCount < 1)
                                {
                                    try { tran.Rollback(); }
                                    catch (Exception) { }
                                    return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Insertar 9015b%";
                                }

                                IfOk = true;
                            }
                            catch (Exception e)
                            {
                                try { tran.Rollback(); }
                                catch (Exception) { }
                                return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Insertar 9015b%";
                            }

                            //*** Actualiza Secuencia estacion carga.
                            lsSql = " exec ESec_Est " + campo2 + "," + lgSecuenciaBanquero.ToString();
                            // The last cashier number is written back under the PTO sequence in
                            // campo2.
                            dbCmd.CommandText = lsSql;
                            try
                            {
                                liCount = dbCmd.ExecuteNonQuery();
                                if (liCount < 1)
                                {
                                    try { tran.Rollback(); }
                                    catch (Exception) { }
                                    return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Actualizar Sec PTO%";
                                }

                                IfOk = true;
                            }
                            catch (Exception e)
                            {
                                try { tran.Rollback(); }
                                catch (Exception) { }
                                return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Actualizar Sec PTO%";
                            }


                            //*** Actualiza Secuencia de Deposito.
                            if (iTipo != 18 || (iTipo == 18 && Ifprocesado))
                            {
                                // The deposit record is written when the type is not 18, or when
                                // it is 18 and the ticket station is marked as processed. It is
                                // skipped when a deposit row was found before the transaction.
                                if (!Iflee9018)
                                {

                                    // The deposit belongs to the ticket's station and its FechaUS
                                    // sequence, not to the paying station.
                                    campo2 = "'" + aa_EVGlobales.Compania + "','" + Sql_Texto(Tag) + "','" + Sql_Texto(FechaUS) + "'";
                                    campo3 = "'" + lsFecha + "','" + Sql_Texto(lsTipoDocDeposito) + "','X','" + Sql_Texto(GrupoLoteria) + "','" + Sql_Texto(Boleto) + "','" + Sql_Texto(cxtr)
               + "'," + ldSoloPlay.ToString() + ",'" + Sql_Texto(ii_EEntrada.Usuario) + "','" + lsFecha + "'";


                                    cont_grabe = 0;
                                    do
                                    {
                                        cont_grabe += 1;

                                        if (cont_grabe > aa_EVGlobales.max_count_sec + 2)
                                        {
                                            try { tran.Rollback(); }
                                            catch (Exception) { }
                                            lsMsgLocal = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer Secuencia Deposito%";
                                            return lsMsgLocal;
                                        }

                                        if (cont_grabe >= aa_EVGlobales.max_count_sec)
                                        {
                                            // Past the attempt threshold, the highest stored
                                            // deposit number for that station and sequence is used
                                            // as the base.
                                            long ii = oCNL_DB.Lee_Sec_Max(ref dbCmd, "9018", Tag, FechaUS);
                                            if (ii > lgSecDeposito) { lgSecDeposito = ii; }
                                        }

                                        liCount = 0;
                                        IfOk = false;
                                        lgSecDeposito = lgSecDeposito + 1;
                                        // lsSecPago is reused here for the deposit document
                                        // number.
                                        lsSecPago = lgSecDeposito.ToString("000000000000");

                                        lsSql = " I9018 " + campo2 + ",'" + lsSecPago + "'," + campo3;

                                        dbCmd.CommandText = lsSql;
                                        try
                                        {
                                            liCount = dbCmd.ExecuteNonQuery();
                                            if (liCount < 1)
                                            {
                                                try { tran.Rollback(); }
                                                catch (Exception) { }
                                                return "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Pago De Ticket%";
                                            }

                                            IfOk = true;
                                        }
                                        catch (Exception e)
                                        {
                                            string lsEsdup = e.Message.ToString().ToUpper().Trim();
                                            int ii = lsEsdup.IndexOf(aa_EVGlobales.SInsert);
                                            int jj = lsEsdup.IndexOf(aa_EVGlobales.SDuplicate);
                                            if (ii >= 0 && jj >= 0)
                                            {

                                            }
                                            else
                                            {
                                                try { tran.Rollback(); }
                                                catch (Exception) { }
                                                return "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar El Pago De Ticket%";
                                            }
                                        }

                                    } while (!IfOk);

                                    //*** Actualiza Secuencia estacion carga.
                                    lsSql = " exec ESec_Est " + campo2 + "," + lgSecDeposito.ToString();
                                    // The last deposit number is written back under the ticket
                                    // station's sequence.
                                    dbCmd.CommandText = lsSql;
                                    try
                                    {
                                        liCount = dbCmd.ExecuteNonQuery();
                                        if (liCount < 1)
                                        {
                                            try { tran.Rollback(); }
                                            catch (Exception) { }
                                            return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Actualizar Sec DEP%";
                                        }

                                        IfOk = true;
                                    }
                                    catch (Exception e)
                                    {

                                        try { tran.Rollback(); }
                                        catch (Exception) { }
                                        return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, No Pudo Actualizar Sec DEP%";
                                    }
                                }
                            }
                        }

                        // If the writes took longer than max_tiempo_Trans seconds, everything is
                        // rolled back even though each step succeeded.
                        t3 = oLib_BELRELOR.Dif_En_Fecha_Fin_Ini(t1, DateTime.Now, "S");
                        if (t3 > aa_EVGlobales.max_tiempo_Trans)
                        {
                            try { tran.Rollback(); }
                            catch (Exception) { }
                            return "@01#" + ii_EEntrada.Tipo + "#Trate De Nuevo, Excedio Tiempo Realizar Transaccion, De Pago%";
                        }


                        // Commit makes the payment, status, cashier, deposit and sequence writes
                        // visible together.
                        tran.Commit();

                        // The reported amount is the owed amount ldSoloPlay, followed by the
                        // reference, the sorteo and any message set by the Hacienda step.
                        return "@00#" + ii_EEntrada.Tipo
                    + "#" + ldSoloPlay.ToString()
                    + "|" + lsReferencia.ToString()
                    + "|" + lsSorteo
                    + "|" + lsMsgGano
                    + "%";
                    }
                    catch (Exception e)
                    {
                        // Any unexpected exception inside the transaction rolls back and returns a
                        // generic message without the exception text.
                        try { tran.Rollback(); }
                        catch (Exception) { }
                        return "@01#" + ii_EEntrada.Tipo + "#Tiene Problema Al Grabar%";
                    }




                }
            }
            catch (Exception e)
            {
                // The exception text is cleaned before it is framed into the "@01" reply.
                string lsMensaje = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                return "@01#" + ii_EEntrada.Tipo + "#" + lsMensaje.Trim() + "%";
            }

        }

        // CPT / CPTE: el ticket fue pagado (statu del 9011 P, M, O o T). Contesta como PT.
        // Trama: Serial|estacion del ticket|GBanca|sec_ticket|documento
        public string Chequea_PagoTicket(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            CNL_DB oCNL_DB = new CNL_DB();
            // The payload must have exactly five fields. Only the ticket station (1), ticket
            // sequence (3) and document (4) are used, and the document is padded to 12 characters
            // as in the payment path.
            string[] arrayTrama = ii_EEntrada.Data.ToString().Trim().Split('|');
            if (arrayTrama.Length != 5) { return "@01#" + ii_EEntrada.Tipo + "#La Trama No Esta Completa%"; }
            string Tag = arrayTrama[1].ToString().ToUpper().Trim();
            string SecTicket = arrayTrama[3].ToString().Trim();
            string Boleto = arrayTrama[4].ToString().ToUpper().Trim().PadLeft(12, '0');

            string lsGano = "";
            decimal ldMonto = 0;
            decimal ldImpuesto = 0;
            string lsStatu = "";
            DateTime ldFecapostado = new DateTime(1900, 1, 1);
            decimal ldValorL08 = 0;
            string lsReferencia = "";
            string lsSorteo = "";
            string lsLoteria = "";
            // The ref arguments line up by position with those in Inserta_PagoTicket_V03. The
            // sixth receives the value that method calls ldPagado, and the seventh the flag it
            // checks for P, M, O and T. The reported amount is therefore total minus already paid.
            string lsMsgLocal = oCNL_DB.Lee_ticket_Local_9011_Gano(Tag, SecTicket, Boleto, ref lsGano, ref ldMonto, ref ldImpuesto, ref lsStatu, ref ldFecapostado, ref ldValorL08, ref lsReferencia, ref lsSorteo, ref lsLoteria);
            if (lsMsgLocal != "") { return "@01#" + ii_EEntrada.Tipo + "#" + lsMsgLocal + "%"; }
            // Only the paid statuses written by the payment path count. Any other value means the
            // ticket is reported as unpaid.
            if (!(lsStatu == "P" || lsStatu == "M" || lsStatu == "O" || lsStatu == "T")) { return "@01#" + ii_EEntrada.Tipo + "#Este Ticket No Esta Pago%"; }

            // The message field of the reply is the payment serial stored in the 9013k record for
            // the ticket's reference.
            string lsMsgGano = new CNL_HA().Lee_9013k(lsReferencia).serial_pago_g_9013k;
            return "@00#" + ii_EEntrada.Tipo
                    + "#" + (ldMonto - ldImpuesto).ToString()
                    + "|" + lsReferencia
                    + "|" + lsSorteo
                    + "|" + lsMsgGano
                    + "%";
        }

        // Pago de un ticket que pago (aprobo) otro consorcio: se graba aqui la salida de caja (9017) en la
        // secuencia de pago ii_SecPago de la estacion que paga
        public string Inserta_PagoTicketXApro(ty_EEstacion ii_EEstacion, DateTime ii_Fecha, string ii_Estacion, string ii_Tag, string ii_SecTicket,
            string ii_Boleto, decimal ii_Monto, string ii_Pedido, string ii_Usuario, string ii_SecPago, int ii_TimeOut)
        {
            // Returns an empty string on success and error text otherwise, which callers wrap in
            // their own reply frame.
            CNL_DB oCNL_DB = new CNL_DB();
            string lsFecha = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss");
            long lgSecPago = 0;
            string sTipoDocumento = "";
            // The sequence code ii_SecPago must be defined at the paying station. Its last number
            // is the starting point for the insert loop.
            if (!oCNL_DB.Lee_Sec_Est_E(ii_Estacion, ii_SecPago, ref lgSecPago, ref sTipoDocumento)) { return "La Secuencia " + ii_SecPago + " No Esta Definida En Esta Estacion"; }

            using (OleDbConnection cnn = new OleDbConnection(aa_EVGlobales.ConnectionString_01))
            {
                // The catch returns the cleaned exception text for any failure in opening,
                // inserting or updating. Rollback is only called explicitly on the handled paths.
                try
                {
                    cnn.Open();
                    OleDbTransaction tran = cnn.BeginTransaction();
                    OleDbCommand dbCmd = cnn.CreateCommand();
                    dbCmd.Transaction = tran;
                    if (ii_TimeOut > 0) { dbCmd.CommandTimeout = ii_TimeOut; }

                    bool IfOk = false;
                    int cont_grabe = 0;
                    do
                    {
                        cont_grabe += 1;
                        // Same limit as in the main method: give up after max_count_sec + 2
                        // attempts, and from attempt max_count_sec onward jump past the highest
                        // stored number.
                        if (cont_grabe > aa_EVGlobales.max_count_sec + 2)
                        {
                            try { tran.Rollback(); } catch (Exception) { }
                            return "No Pudo Leer Secuencia De Pago De Ticket";
                        }
                        if (cont_grabe >= aa_EVGlobales.max_count_sec)
                        {
                            long ii = oCNL_DB.Lee_Sec_Max(ref dbCmd, "9017", ii_Estacion, ii_SecPago);
                            if (ii > lgSecPago) { lgSecPago = ii; }
                        }
                        lgSecPago = lgSecPago + 1;
                        // The command object is reused for every attempt, so parameters are
                        // cleared before the fourteen are added again.
                        dbCmd.Parameters.Clear();
                        // OleDb binds "?" placeholders by position, so the order of the
                        // AddWithValue calls below must match the procedure's parameter order. The
                        // names are not used for binding.
                        dbCmd.CommandText = " I9017 ?,?,?,?,?,?,?,?,?,?,?,?,?,?";
                        dbCmd.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                        dbCmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        dbCmd.Parameters.AddWithValue("@sec_pago", ii_SecPago ?? "");
                        dbCmd.Parameters.AddWithValue("@doc_pago", lgSecPago.ToString("000000000000"));
                        dbCmd.Parameters.AddWithValue("@fecha", lsFecha);
                        dbCmd.Parameters.AddWithValue("@tipo_doc", sTipoDocumento);
                        dbCmd.Parameters.AddWithValue("@statu", "X");
                        dbCmd.Parameters.AddWithValue("@estacion_r", ii_Tag ?? "");
                        dbCmd.Parameters.AddWithValue("@sec_ticket_r", ii_SecTicket ?? "");
                        dbCmd.Parameters.AddWithValue("@doc_ticket_r", ii_Boleto ?? "");
                        // The description records the order number that was approved elsewhere.
                        dbCmd.Parameters.AddWithValue("@descr", "Aprobado #" + ii_Pedido);
                        dbCmd.Parameters.AddWithValue("@valor", ii_Monto);
                        dbCmd.Parameters.AddWithValue("@usuario", ii_Usuario ?? "");
                        dbCmd.Parameters.AddWithValue("@fecha_cre", lsFecha);
                        try
                        {
                            if (dbCmd.ExecuteNonQuery() < 1)
                            {
                                try { tran.Rollback(); } catch (Exception) { }
                                return "Tiene Problema Al Grabar El Pago De Ticket";
                            }
                            IfOk = true;
                        }
                        catch (Exception e)
                        {
                            string lsEsdup = e.Message.ToString().ToUpper().Trim();
                            // Only a message containing both SInsert and SDuplicate leads to a
                            // retry with the next number. Anything else rolls back and returns an
                            // error.
                            if (!(lsEsdup.IndexOf(aa_EVGlobales.SInsert) >= 0 && lsEsdup.IndexOf(aa_EVGlobales.SDuplicate) >= 0))
                            {
                                try { tran.Rollback(); } catch (Exception) { }
                                return "Tiene Problema Al Grabar El Pago De Ticket";
                            }
                        }
                    } while (!IfOk);

                    //*** Actualiza Secuencia estacion.
                    dbCmd.Parameters.Clear();
                    // The last number used is written back for the station and sequence. An
                    // exception here goes to the outer catch.
                    dbCmd.CommandText = " exec ESec_Est ?,?,?,?";
                    dbCmd.Parameters.AddWithValue("@compania", aa_EVGlobales.Compania ?? "");
                    dbCmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    dbCmd.Parameters.AddWithValue("@sec", ii_SecPago ?? "");
                    dbCmd.Parameters.AddWithValue("@numero", lgSecPago);
                    if (dbCmd.ExecuteNonQuery() < 1)
                    {
                        try { tran.Rollback(); } catch (Exception) { }
                        return "Trate De Nuevo, No Pudo Actualizar Sec Pago";
                    }

                    // An empty string is the success signal checked by both callers.
                    tran.Commit();
                    return "";
                }
                catch (Exception e)
                {
                    return new Lib_BELRELOR().Borra_Char_Esp(e.Message).Trim();
                }
            }
        }

        // Pago de un billete de la LN ya pagado por la LN: se graba la salida de caja en la secuencia de
        // pago del consorcio LN (01GN) de la estacion
        public string Inserta_PagoBillete_LN(ty_EGlobales_01GN ii_EGlobales_01GN, E_PBoleto_LN ii_PBoleto_LN, DateTime ii_Fecha,
            string ii_Estacion, string ii_Pedido, string ii_Usuario, decimal ii_Monto)
        {
            // The paying station is passed as both station arguments, the sorteo and ticket number
            // come from the payment header, and the sequence comes from the consortium's
            // sec_pago_01GN. A timeout of 0 keeps the default. The consortium record and cab_pago
            // are dereferenced without null checks.
            return Inserta_PagoTicketXApro(null, ii_Fecha, ii_Estacion, ii_Estacion, ii_PBoleto_LN.cab_pago.sorteo.ToString(),
                ii_PBoleto_LN.cab_pago.boleto, ii_Monto, ii_Pedido, ii_Usuario, ii_EGlobales_01GN.sec_pago_01GN, 0);
        }

        /// <summary>
        /// Doubles single quotes so that text can sit inside a quoted SQL literal, and maps null to
        /// an empty string. For example "AB'C" becomes "AB''C".
        /// </summary>
        private static string Sql_Texto(string ii_Valor)
        {
            return (ii_Valor ?? "").Replace("'", "''");
        }
    }


}
