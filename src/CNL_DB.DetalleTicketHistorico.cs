/*
 * Reads lottery ticket data through OleDb stored procedures and one remote call.
 * Lee_ticket_Detalle_9011 checks that a ticket exists with one query and loads its detail rows
 * with a second. It turns each row into a record of '|'-separated fields, joins the records with
 * '$', and wraps the result in an "@00#LTD#...%" frame. Lee_ticket_Detalle_OConsorcio takes the
 * same five-field input and forwards it to the remote service named in the globals instead. The
 * other three methods return "" on success or a message on failure, and pass their data back
 * through ref parameters: a group's sequence and document type, a ticket's prize data by station,
 * sequence and document, and a payout check by serial that falls back to a history query. Each
 * database method opens its own connection from MyConnectionString_01 and sends MyCompania as the
 * first procedure parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Returns the ticket's plays as one frame whose code is 00 on success, 01 on error and 02
        /// when nothing is found. The input is estacion|secuencia|documento|serial plus a fifth
        /// field, which this method does not read. L9011_Q also filters by serial and acts only as
        /// a gate: its rows are discarded. L9011_D, called without the serial, supplies the rows
        /// that get formatted. For most TG codes, each row's play string also depends on the
        /// lottery record found for its group in ii_LELoteria.
        /// </summary>
        public string Lee_ticket_Detalle_9011(List<ty_ELoteria> ii_LELoteria, string ii_Entrada)

        {

            Lib_BELRELOR Fu_N = new Lib_BELRELOR();
            string xResul = "@01#LTD#No Pudo Leer Este Ticket%";
            string MySQL_ = "";
            System.Data.DataTable DataTable01 = new System.Data.DataTable(Lee_DTName("DT01"));
            // The connection is created before the try and disposed in finally, so every return
            // inside the try closes it, including the early "@02" returns.
            OleDbConnection OleDbMyConnectionBD = new OleDbConnection(MyConnectionString_01);
            string xTicket = "";
            string MyRegistro = "";

            // A null ii_Entrada throws here, before the try, so the exception reaches the caller
            // instead of becoming an "@01" frame.
            string MyData_ = ii_Entrada.ToString().Trim();
            string[] ElemeData = MyData_.Split('|');
            long MyNumElem = ElemeData.Length;
            // Split keeps empty fields. "A|1|55||" therefore passes with five fields and an empty
            // serial, while one extra trailing '|' makes six fields and is rejected.
            if (MyNumElem != 5)
            {
                string xResul3 = "@01#LTD#No Entiende Esta Trama En Lee Detalle del Ticket%";
               
                Console.WriteLine(xResul3);
                return xResul3;
            }

            string xEstacion9011 = ElemeData[0].ToString().Trim();
            string xSecuencia9011 = ElemeData[1].ToString().Trim();
            string xDocumento9011 = ElemeData[2].ToString().Trim();
            string xSerial9011 = ElemeData[3].ToString().Trim();
            // The document is left-padded with zeros to 12 characters, so "4521" becomes
            // "000000004521". Lee_ticket_Local_9011_Gano pads the same way before its own query.
            xDocumento9011 = xDocumento9011.PadLeft(12,'0');
            try
            {
                
                OleDbMyConnectionBD.Open();

                // OleDb binds '?' placeholders by position, not by the @ names given to
                // AddWithValue, so the order of the Add calls must match the procedure's parameter
                // order.
                MySQL_ = "exec L9011_Q ";
                MySQL_ = MySQL_ + "?,?,?,?,?";

                OleDbCommand OleDbMyConmand1 = OleDbMyConnectionBD.CreateCommand();
                OleDbMyConmand1.CommandText = MySQL_;
                // A null company is sent as an empty string rather than as a null parameter.
                OleDbMyConmand1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                OleDbMyConmand1.Parameters.AddWithValue("@Estacion", xEstacion9011);
                OleDbMyConmand1.Parameters.AddWithValue("@Secuencia", xSecuencia9011);
                OleDbMyConmand1.Parameters.AddWithValue("@Documento", xDocumento9011);
                OleDbMyConmand1.Parameters.AddWithValue("@Serial", xSerial9011);
                OleDbDataAdapter OleDbMyAdap = new OleDbDataAdapter();
                OleDbMyAdap.SelectCommand = OleDbMyConmand1;
                OleDbMyAdap.Fill(DataTable01);
                long Num_Rows = DataTable01.Rows.Count;
                // No rows from the gate query ends the call here, and the detail query never runs.
                if (Num_Rows <= 0) return "@02#LTD#No Tiene Detalle Este Ticket%";

                int num_elementos = 0;
                string[] elementos;
                string elem_anterior = "";
                bool xPrimera = false;
                xPrimera = true;
                try
                {
                    // Fill appends to any rows already in the table, so the gate rows are removed
                    // first. Without this they would be read as detail rows by the loop below. Any
                    // exception from Clear is ignored.
                    DataTable01.Clear();
                }
                catch { }

                MySQL_ = "exec L9011_D ";
                MySQL_ = MySQL_ + "?,?,?,?";

                OleDbMyConmand1.CommandText = MySQL_;
                // The parameter list is rebuilt because L9011_D takes four values and no serial,
                // while the old list holds five values including the serial.
                OleDbMyConmand1.Parameters.Clear();
                OleDbMyConmand1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                OleDbMyConmand1.Parameters.AddWithValue("@Estacion", xEstacion9011);
                OleDbMyConmand1.Parameters.AddWithValue("@Secuencia", xSecuencia9011);
                OleDbMyConmand1.Parameters.AddWithValue("@Documento", xDocumento9011);
                OleDbMyAdap.SelectCommand = OleDbMyConmand1;
                OleDbMyAdap.Fill(DataTable01);
                Num_Rows = DataTable01.Rows.Count;
                // A ticket that passes the gate but has no detail rows also yields "@02".
                if (Num_Rows <= 0) return "@02#LTD#No Tiene Detalle Este Ticket%";

                // Nine fields per record, matching the elementos indices 0 to 8 filled below.
                // xPrimera marks the very first field of the whole output, which gets no leading
                // separator.
                num_elementos = 9;
                elem_anterior = "";
                xPrimera = true;

                string xGrupo_9007 = "";
                string xTG = "";
                ty_ELoteria mi_ELoteria = new ty_ELoteria();
                // Holds the group of the last lookup. It starts empty, so the first non-empty
                // group triggers a lookup. If the first rows have an empty group, the lookup is
                // skipped for them and they use the default ty_ELoteria created above.
                string ELoteria_xGrupo_9007 = "";
                for (long i = 0; i < Num_Rows; i++)
                {
                    elementos = new string[num_elementos];

                    // TG is lowercased to match the lowercase case labels of the switch below.
                    xTG = DataTable01.Rows[(int)i]["TG"].ToString().ToLower().Trim();
                    xGrupo_9007 = DataTable01.Rows[(int)i]["grupo_9007"].ToString().ToUpper().Trim();

                    //Busco El El Grupo Para Buscar la Ficha de La Loteria
                    if (ELoteria_xGrupo_9007 != xGrupo_9007)
                    {
                        // The lookup runs only when the group differs from the previous row's.
                        // Consecutive rows of one group share a single lookup, while groups A, A,
                        // B, A need three lookups.
                        ELoteria_xGrupo_9007 = xGrupo_9007;
                        mi_ELoteria = Busca_ELoteriaXGrupo(xGrupo_9007, ii_LELoteria);
                        // An unknown group aborts the whole ticket, and the records already built
                        // for earlier rows are discarded.
                        if (mi_ELoteria == null)
                        {
                            xResul = "@01#LTD#No Encontro Grupo Loteria, En La Pasarela " + xGrupo_9007.Trim() + "%";
                            return xResul;
                        }

                    }

                    // The order, the 25 numbers and the value are parsed from the column text. A
                    // null column gives "" and a FormatException, which the outer catch turns into
                    // an "@01#LTD#<message>%" frame.
                    int xOrden_9011d = int.Parse(DataTable01.Rows[(int)i]["orden_9007b"].ToString().Trim());
                    // The first three numbers keep their parsed decimal values because case "c"
                    // prints those. Every number is also cast to int, which truncates, so "7.9"
                    // becomes 7.
                    decimal xNumero_01_9011d = decimal.Parse(DataTable01.Rows[(int)i]["numero_01_9011d"].ToString().Trim());
                    decimal xNumero_02_9011d = decimal.Parse(DataTable01.Rows[(int)i]["numero_02_9011d"].ToString());
                    decimal xNumero_03_9011d = decimal.Parse(DataTable01.Rows[(int)i]["numero_03_9011d"].ToString());
                    int Num01 = (int)xNumero_01_9011d;
                    int Num02 = (int)xNumero_02_9011d;
                    int Num03 = (int)xNumero_03_9011d;

                    int Num04 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_04_9011d"].ToString());
                    int Num05 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_05_9011d"].ToString());
                    int Num06 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_06_9011d"].ToString());
                    int Num07 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_07_9011d"].ToString());
                    int Num08 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_08_9011d"].ToString());
                    int Num09 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_09_9011d"].ToString());
                    int Num10 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_10_9011d"].ToString());
                    int Num11 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_11_9011d"].ToString());
                    int Num12 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_12_9011d"].ToString());
                    int Num13 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_13_9011d"].ToString());
                    int Num14 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_14_9011d"].ToString());
                    int Num15 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_15_9011d"].ToString());
                    int Num16 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_16_9011d"].ToString());
                    int Num17 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_17_9011d"].ToString());
                    int Num18 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_18_9011d"].ToString());
                    int Num19 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_19_9011d"].ToString());
                    int Num20 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_20_9011d"].ToString());
                    int Num21 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_21_9011d"].ToString());
                    int Num22 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_22_9011d"].ToString());
                    int Num23 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_23_9011d"].ToString());
                    int Num24 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_24_9011d"].ToString());
                    int Num25 = (int)decimal.Parse(DataTable01.Rows[(int)i]["numero_25_9011d"].ToString());

                    // The ticket line value, printed later with up to six decimals.
                    decimal xValor_LD = decimal.Parse(DataTable01.Rows[(int)i]["valor_9011d"].ToString());

                    //Armo La Jugada
                    string xJugada = "";
                    // An unknown TG code leaves xJugada empty, and the row is skipped without
                    // error below. Several codes format identically: p/pd, t/td, 3c/3d, 4c/4d,
                    // pe/pde, te/tde and l6/s6.
                    switch (xTG)
                    {
                        case "c":
                            // Case "c" joins the decimal text of the first three numbers with
                            // dots, with no padding and no Pasa_Max_a_Cero. For example, 5, 12 and
                            // 3 give "5.12.3".
                            xJugada = "" + xNumero_01_9011d.ToString() + "." + xNumero_02_9011d.ToString() + "." + xNumero_03_9011d.ToString();
                            break;
                        case "q":
                            // Case "q" uses only the second number; Num01 is ignored.
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "p":
                            // In the two-digit cases, each number passes through Pasa_Max_a_Cero
                            // with 100, the lottery's empieza_en_9007b and the format "00". The
                            // pieces are concatenated with no separator.
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "t":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "3c":
                            // The three-number one-digit cases pass 10 and the format "0" instead
                            // of 100 and "00".
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 10, mi_ELoteria.empieza_en_9007b, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 10, mi_ELoteria.empieza_en_9007b, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 10, mi_ELoteria.empieza_en_9007b, "0");
                            break;
                        case "3d":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 10, mi_ELoteria.empieza_en_9007b, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 10, mi_ELoteria.empieza_en_9007b, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 10, mi_ELoteria.empieza_en_9007b, "0");
                            break;
                        case "4c":
                            // 4c and 4d pass 0 where the other cases pass empieza_en_9007b, so
                            // their output does not depend on the lottery record.
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 10, 0, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 10, 0, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 10, 0, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 10, 0, "0");
                            break;
                        case "4d":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 10, 0, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 10, 0, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 10, 0, "0") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 10, 0, "0");
                            break;
                        case "pd":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "td":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "l4":
                            // l4 to l8 take the first four to eight numbers in order, each
                            // formatted as a two-digit piece.
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "l5":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num05, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "l6":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num05, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num06, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "l7":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num05, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num06, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num07, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "l8":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num05, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num06, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num07, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num08, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "s6":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num05, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num06, 100, mi_ELoteria.empieza_en_9007b, "00");

                            break;
                        case "cc":
                            // cc takes the first ten numbers, each formatted as a two-digit piece.
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num05, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num06, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num07, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num08, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num09, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num10, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;

                        case "jp":
                            // jp sends six numbers through Pasa_UnDigito, which takes no lottery
                            // setting.
                            xJugada = Fu_N.Pasa_UnDigito(Num01) +
                                      Fu_N.Pasa_UnDigito(Num02) +
                                      Fu_N.Pasa_UnDigito(Num03) +
                                      Fu_N.Pasa_UnDigito(Num04) +
                                      Fu_N.Pasa_UnDigito(Num05) +
                                      Fu_N.Pasa_UnDigito(Num06);

                            break;
                        case "qe":
                            // In the "E" cases a literal "E" goes before the last piece. qe gives
                            // piece(Num01) + "E" + piece(Num02), and pe, pde, te and tde work the
                            // same way with more leading pieces.
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      "E" +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "pe":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      "E" +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "pde":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      "E" +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "te":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      "E" +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "tde":
                            xJugada = Fu_N.Pasa_Max_a_Cero(Num01, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num02, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      Fu_N.Pasa_Max_a_Cero(Num03, 100, mi_ELoteria.empieza_en_9007b, "00") +
                                      "E" +
                                      Fu_N.Pasa_Max_a_Cero(Num04, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;
                        case "be":
                            // be gives five Pasa_UnDigito pieces, then "E", then one two-digit
                            // Pasa_Max_a_Cero piece from Num06.
                            xJugada = Fu_N.Pasa_UnDigito(Num01) +
                                      Fu_N.Pasa_UnDigito(Num02) +
                                      Fu_N.Pasa_UnDigito(Num03) +
                                      Fu_N.Pasa_UnDigito(Num04) +
                                      Fu_N.Pasa_UnDigito(Num05) +
                                      "E" +
                                      Fu_N.Pasa_Max_a_Cero(Num06, 100, mi_ELoteria.empieza_en_9007b, "00");
                            break;

                        case "bm":
                        case "bc":
                        case "bi":
                            // bm, bc and bi format all 25 numbers directly with ToString("00") and
                            // ignore the lottery record. For example, 7 becomes "07", so 25 values
                            // under 100 give 50 characters. A value of 100 or more prints all its
                            // digits and lengthens the string.
                            xJugada = Num01.ToString("00") +
                                      Num02.ToString("00") +
                                      Num03.ToString("00") +
                                      Num04.ToString("00") +
                                      Num05.ToString("00") +
                                      Num06.ToString("00") +
                                      Num07.ToString("00") +
                                      Num08.ToString("00") +
                                      Num09.ToString("00") +
                                      Num10.ToString("00") +
                                      Num11.ToString("00") +
                                      Num12.ToString("00") +
                                      Num13.ToString("00") +
                                      Num14.ToString("00") +
                                      Num15.ToString("00") +
                                      Num16.ToString("00") +
                                      Num17.ToString("00") +
                                      Num18.ToString("00") +
                                      Num19.ToString("00") +
                                      Num20.ToString("00") +
                                      Num21.ToString("00") +
                                      Num22.ToString("00") +
                                      Num23.ToString("00") +
                                      Num24.ToString("00") +
                                      Num25.ToString("00");
                            break;
                    }

                    //Armo el Registro
                    if (xJugada != "")
                    {
                        // The field order is fixed: record tag, TG, lottery code, order, play,
                        // value, clave, CPI and query especial.
                        elementos[0] = "9011D";                                         //Tipo Registro
                        elementos[1] = xTG;                                             //Tipo Jugada
                        elementos[2] = DataTable01.Rows[(int)i]["loteria_9011d"].ToString().ToUpper().Trim();//CodLoteria
                        // The order is printed as two digits, so 3 becomes "03".
                        elementos[3] = xOrden_9011d.ToString("00");   //Orden Datos Para Las Variables
                        elementos[4] = xJugada.Trim();         //Jugada
                        // The format drops trailing zeros and the decimal point when it has
                        // nothing after it. For example, 25.50 gives "25.5", 100 gives "100" and
                        // 0.125 gives "0.125".
                        elementos[5] = xValor_LD.ToString("########0.######");
                        elementos[6] = DataTable01.Rows[(int)i]["clave_9011d"].ToString().ToUpper().Trim();//Guardo La Clave Secuencia
                        elementos[7] = DataTable01.Rows[(int)i]["tipo_CPI_9011d"].ToString().ToUpper().Trim();//Guardo CPI
                        elementos[8] = DataTable01.Rows[(int)i]["query_especial_9011d"].ToString().ToUpper().Trim();//Guardo Query_especial

                        MyRegistro = "";
                        // Field 0 of each record is preceded by '$' and the other fields by '|',
                        // except the very first field of the output, which gets nothing. Two
                        // records give "9011D|c|...$9011D|q|...".
                        for (int j = 0; j < num_elementos; j++)
                        {
                            string xSeparador = "";
                            xSeparador = "|";
                            if (j == 0)
                            {
                                xSeparador = "$";
                            }
                            if (xPrimera)
                            {
                                // xPrimera is cleared only once, so only the first record starts
                                // without a '$'.
                                xPrimera = false;
                                xSeparador = "";
                            }
                            MyRegistro = MyRegistro + xSeparador + elementos[j];
                        }
                        xTicket = xTicket + MyRegistro;
                    }
                }

                xTicket = xTicket.Trim();

                // This is reached when every row was skipped for an unknown TG. It is reported as
                // "@02" but with different text from the zero-row returns.
                if (xTicket == "")
                {
                    return "@02#LTD#No Encontro Detalle Este Ticket%";
                }
                
                // Success frame: "@00#LTD#", then the records, then "%".
                xTicket = "@00#LTD#" + xTicket + "%";
                return xTicket;


            }
            catch (Exception loggingException)
            {

                // Any exception from opening, querying, parsing or a missing column becomes an
                // "@01" frame carrying the exception text.
                return "@01#LTD#" + loggingException.Message + "%";
            }
            finally
            {
                // Runs after every return in the try and after the catch, so the connection is
                // released on all paths.
                OleDbMyConnectionBD.Dispose();
            }
        }

        /// <summary>
        /// Sends the ticket-detail request to the supplier set up in the globals and passes its
        /// reply back. Only a reply starting with "EE" or too short to check is rewritten into an error frame.
        /// </summary>
        public string Lee_ticket_Detalle_OConsorcio(DateTime ii_Fecha, ty_EEntrada ii_EEntrada, ty_EGlobales_01GN ii_EGlobales_01GN)

        {
            Lib_BELRELOR Fu_N = new Lib_BELRELOR();
            DateTime xFecha_JPS = ii_Fecha;
            string xFecha_JPS_str = ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"); 
            string ii_Fecha_JPS = xFecha_JPS_str;
            string xUsuario = ii_EEntrada.Usuario;
            string xEstacion = ii_EEntrada.Estacion;

            //Voy a Validar los Datos De Entrada

            string xResul_Glo = "";
            // The input must have the same five '|' fields as Lee_ticket_Detalle_9011. A wrong
            // count returns an error frame that carries ii_EEntrada.Tipo where that method uses
            // LTD.
            string MyData_ = ii_EEntrada.Data.ToString().Trim();
            string[] ElemeData = MyData_.Split('|');
            long MyNumElem = ElemeData.Length;
            if (MyNumElem != 5)
            {
                xResul_Glo = "@01#" + ii_EEntrada.Tipo + " #La Trama No Esta Completa%";
                return xResul_Glo;
            }

            //Cargo las Variables de Entrada
            xEstacion = ElemeData[0].ToString().Trim();
            string xSecuencia = ElemeData[1].ToString().Trim();
            string xDocumento = ElemeData[2].ToString().Trim();
            string xSerial = ElemeData[3].ToString().Trim();
            // The fifth field must be an integer. int.Parse runs before the try, so text such as
            // "x" throws FormatException to the caller. Its value is not forwarded: gbanca_a_01GN
            // takes its place in MyParametros.
            int xAlgoEnGlobal = int.Parse(ElemeData[4].ToString().Trim());
            string xSerial_Usado = ii_EEntrada.Serial;

            // The three globals are only compared with "". Each empty one returns its own error
            // frame before any remote call is made.
            if (ii_EGlobales_01GN.consorcio_a_01GN == "")
            {
                xResul_Glo = "@01#" + ii_EEntrada.Tipo + " #No Pudo Leer Consorcio%";
                return xResul_Glo;
            }

            if (ii_EGlobales_01GN.aprobar_p_url_01GN == "")
            {
                xResul_Glo = "@01#" + ii_EEntrada.Tipo + " #No Encontro La Ruta Del Suplidor De Esta Loteria%";
                return xResul_Glo;
            }

            if (ii_EGlobales_01GN.estacion_a_01GN == "")
            {
                xResul_Glo = "@01#" + ii_EEntrada.Tipo + "#No Encontro La Estacion Del Suplidor De Esta Loteria%";
                return xResul_Glo;
            }
            string[] ss;
            // Fecha_C is split on '.' and its second piece becomes the key used to encode both
            // credentials, so "A.B.C" gives "B". A value without a '.' throws
            // IndexOutOfRangeException here, outside the try.
            ss = ii_EEntrada.Fecha_C.Split('.');
            string MyFechaAux = ss[1];

            // The stored password is first decoded with key_a_01GN. Then the user name and the
            // decoded password are each encoded with the date piece before being placed in the
            // frame.
            string xPassword = Fu_N.Decodifica_Esp_P(ii_EGlobales_01GN.password_a_01GN, ii_EGlobales_01GN.key_a_01GN);
            string xPSU = Fu_N.Codifica_PWD_P(ii_EGlobales_01GN.usuario_a_01GN, MyFechaAux);
            string xPSJ = Fu_N.Codifica_PWD_P(xPassword, MyFechaAux);
            // The same four ticket fields as the input, with gbanca_a_01GN appended as the fifth.
            string MyParametros = xEstacion + "|" + xSecuencia + "|" + xDocumento + "|" + xSerial + "|" + ii_EGlobales_01GN.gbanca_a_01GN.ToString();

            // The request frame is
            // "@cmd#Tipo#Serial#user#password#Fecha_C#Compania#estacion_a_01GN#estacion|secuencia|documento|serial|gbanca%".
            string MyPasa_1 = ii_EEntrada.cmd + "#" + ii_EEntrada.Tipo + "#" + ii_EEntrada.Serial + "#" + xPSU + "#" + xPSJ + "#" + ii_EEntrada.Fecha_C + "#" + ii_EEntrada.Compania + "#" + ii_EGlobales_01GN.estacion_a_01GN + "#" + MyParametros;
            MyPasa_1 = "@" + MyPasa_1 + "%";

            //Leo El ticket En El Consorcio 
            string Resultado_Consorcio = new CNL_WS().Ejecuta_WS_CMD(ii_EGlobales_01GN.aprobar_p_url_01GN, MyPasa_1, xSerial_Usado, ii_EEntrada.Tipo);
            string xResul = "@01#" + ii_EEntrada.Tipo + "#No Pudo Leer En El Suplidor De Este Ticket%";
            //Voy a Validar El Retorno del Consorcio
            try
            {
                // Substring(0, 3) throws on a null reply or one shorter than three characters, and
                // the catch then builds the error frame. A bare "EE" reply therefore takes the
                // catch path, not the "EE" branch.
                if (Resultado_Consorcio.Substring(0, 3) == "@01")
                {
                    return Resultado_Consorcio;
                }

                // An "EE" reply is wrapped whole, so "EE05" becomes "@01#<Tipo>#EE05%".
                if (Resultado_Consorcio.Substring(0, 2) == "EE")
                {
                    xResul = "@01#" + ii_EEntrada.Tipo + "#" + Resultado_Consorcio + "%";
                    return xResul;
                }

                // Any other reply that is not "@01" is returned to
                // the caller unchanged.
                return Resultado_Consorcio;
            }
            catch (Exception Me)
            {
                // The exception text passes through Borra_Char_Esp before being framed with Tipo.
                xResul_Glo = new Lib_BELRELOR().Borra_Char_Esp(Me.Message);
                xResul_Glo = "@01#" + ii_EEntrada.Tipo + "#" + xResul_Glo.Trim() + "%";
                return xResul_Glo;
            }
        }

        /// <summary>
        /// Looks up a group's sequence and document type through LSecDGrupo. On success it returns
        /// "" and fills both ref values from the first row; any extra rows are ignored. Both ref
        /// values are cleared first, so they stay "" on every failure.
        /// </summary>
        public string Lee_SecDGrupo(string ii_Grupo, ref string rr_Secuencia, ref string rr_TipoDoc)
        {
            // A null ii_Grupo throws here, before any try, so the exception reaches the caller.
            ii_Grupo = ii_Grupo.ToUpper().Trim();
            rr_Secuencia = "";
            rr_TipoDoc = "";

            string xResul = "";
            System.Data.DataTable DataTable01 = new System.Data.DataTable(Lee_DTName("DT01"));

            try
            {
                // The using block closes the connection on every return. The outer catch handles
                // exceptions raised outside the inner try, such as a connection string rejected by
                // the OleDbConnection constructor.
                using (OleDbConnection OleDbMyConnectionBD = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        //Connecto la DB

                        OleDbMyConnectionBD.Open();
                        // xResul is reused here to hold the procedure text.
                        xResul = "exec LSecDGrupo ";
                        xResul = xResul + "?,?";

                        OleDbCommand OleDbMyConmand1 = OleDbMyConnectionBD.CreateCommand();
                        OleDbMyConmand1.CommandText = xResul;
                        OleDbMyConmand1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        OleDbMyConmand1.Parameters.AddWithValue("@Grupo", ii_Grupo);
                        OleDbDataAdapter OleDbMyAdap = new OleDbDataAdapter();
                        OleDbMyAdap.SelectCommand = OleDbMyConmand1;
                        OleDbMyAdap.Fill(DataTable01);
                        long i = DataTable01.Rows.Count;
                        // The message includes the group after uppercasing and trimming.
                        if (i <= 0) return "No Existe Secuencia Para Este Grupo : " + ii_Grupo;

                        rr_Secuencia = DataTable01.Rows[0]["secuencia_0005"].ToString().ToUpper().Trim();
                        rr_TipoDoc = DataTable01.Rows[0]["tipo_doc_0005"].ToString().ToUpper().Trim();

                        return "";

                    }
                    catch (Exception loggingException)
                    {

                        return loggingException.Message;
                    }

                }
            }
            catch (Exception Using_Error)
            {
                return Using_Error.Message;
            }
        }

        /// <summary>
        /// Reads a ticket's prize data by station, sequence and document through LTicket_PA,
        /// returning "" on success or a message. The ref outputs are reset first, except
        /// rr_gano_ticket, which keeps its incoming value unless a row is read. With several rows
        /// the loop overwrites the outputs, so the last row's values are returned.
        /// </summary>
        public string Lee_ticket_Local_9011_Gano(string ii_Estacion, string ii_Secuencia, string ii_Documento, ref string rr_gano_ticket, ref decimal rr_ValorGano,
                                                 ref decimal rr_Impuesto, ref string rr_Statu, ref DateTime rr_fecha_act, ref decimal rr_valor_L08,
                                                 ref string rr_serial, ref string rr_Grupo_Lot, ref string rr_Loteria)
        {
            rr_ValorGano = 0;
            rr_Impuesto = 0;
            rr_Statu = "";
            // 1 January 1900 stands for "no date read" if the call fails before this output is
            // assigned.
            rr_fecha_act = new DateTime(1900, 1, 1);
            rr_valor_L08 = 0;
            rr_serial = "";
            rr_Grupo_Lot = "";
            rr_Loteria = "";

            string xResul = "";
            string MySQL_ = "";
            System.Data.DataTable DataTable01 = new System.Data.DataTable(Lee_DTName("DT01"));

            // Padded to 12 characters as in Lee_ticket_Detalle_9011, so "123" becomes
            // "000000000123". A null ii_Documento throws here, before the try.
            string MyDocu = ii_Documento.PadLeft(12, '0');

            try
            {
                using (OleDbConnection OleDbMyConnectionBD = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        //Connecto la DB

                        OleDbMyConnectionBD.Open();
                        MySQL_ = "exec LTicket_PA ";
                        MySQL_ = MySQL_ + "?,?,?,?";

                        OleDbCommand OleDbMyConmand1 = OleDbMyConnectionBD.CreateCommand();
                        OleDbMyConmand1.CommandText = MySQL_;
                        OleDbMyConmand1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        // A null station or sequence is sent as an empty string.
                        OleDbMyConmand1.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        OleDbMyConmand1.Parameters.AddWithValue("@Secuencia", ii_Secuencia ?? "");
                        OleDbMyConmand1.Parameters.AddWithValue("@Documento", MyDocu);
                        OleDbDataAdapter OleDbMyAdap = new OleDbDataAdapter();
                        OleDbMyAdap.SelectCommand = OleDbMyConmand1;
                        OleDbMyAdap.Fill(DataTable01);
                        long Num_Rows = DataTable01.Rows.Count;
                        if (Num_Rows <= 0) return "Este Ticket No Existe";

                        for (int i = 0; i < Num_Rows; i++)
                        {
                            //Cargo el Registro
                            rr_gano_ticket = DataTable01.Rows[i]["gano_ticket_9011"].ToString().Trim().ToUpper();
                            // decimal.Parse needs non-empty text, so a null column throws and the
                            // catch returns the exception text.
                            rr_ValorGano = decimal.Parse(DataTable01.Rows[i]["valor_ganara_9011"].ToString().Trim());
                            rr_Statu = DataTable01.Rows[i]["statu_9011"].ToString().Trim();
                            // The direct cast throws InvalidCastException on a null date. The
                            // message is then returned, but outputs already assigned from that row
                            // stay set.
                            rr_fecha_act = (DateTime)DataTable01.Rows[i]["fecha_act_9011"];
                            rr_valor_L08 = decimal.Parse(DataTable01.Rows[i]["valor_L08_9011"].ToString());
                            rr_Impuesto = decimal.Parse(DataTable01.Rows[i]["valor_impuesto_9011"].ToString());
                            rr_serial = DataTable01.Rows[i]["serial_9011"].ToString().Trim();
                            rr_Grupo_Lot = DataTable01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                            rr_Loteria = DataTable01.Rows[i]["loteria_9011"].ToString().ToUpper().Trim();
                        }

                        return "";
                        
                    }
                    catch (Exception loggingException)
                    {
                        return loggingException.Message;
                    }
                }
            }
            catch(Exception Using_Error)
            {
                return Using_Error.Message;
            }



        }


        /// <summary>
        /// Decides whether the ticket with this serial can be paid as of ii_fecha. It returns ""
        /// with rr_Error_Esp "00" when it can. Otherwise it returns a message, with "02" for a
        /// ticket that was found but rejected and "01" when none was found or an exception
        /// occurred. LTicket_PAxS is read first (columns ending in _9011); if it has no rows,
        /// LTicket_PAxS_H is tried (columns ending in _9014).
        /// </summary>
        public string Lee_ticket_Local_XSerial(string ii_Serial, DateTime ii_fecha, ref string rr_Estacion, ref string rr_Secuencia, ref string rr_Documento, ref decimal rr_ValorGano,
                                               ref decimal rr_Impuesto, ref string rr_Statu, ref DateTime rr_fecha_act, ref decimal rr_valor_L08, ref string rr_Error_Esp)
        {
            // Selects which column set the loop reads: true for the first query's _9011 columns,
            // false after the fallback.
            bool xPendientes = true;
            rr_ValorGano = 0;
            rr_Impuesto = 0;
            rr_Statu = "";
            rr_fecha_act = new DateTime(1900, 1, 1);
            rr_valor_L08 = 0;
            string xResul = "";
            // Starts at "01", so any return that does not set a code reports not found or error.
            rr_Error_Esp = "01";
            DateTime xfecha = new DateTime(1900, 1, 1);
            string gano_ticket = "";
            string MySQL_ = "";
            System.Data.DataTable DataTable01 = new System.Data.DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection OleDbMyConnectionBD = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        //Connecto la DB

                        OleDbMyConnectionBD.Open();
                        MySQL_ = "exec LTicket_PAxS ";
                        MySQL_ = MySQL_ + "?,?";

                        OleDbCommand OleDbMyConmand1 = OleDbMyConnectionBD.CreateCommand();
                        OleDbMyConmand1.CommandText = MySQL_;
                        OleDbMyConmand1.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        OleDbMyConmand1.Parameters.AddWithValue("@Serial", ii_Serial ?? "");
                        OleDbDataAdapter OleDbMyAdap = new OleDbDataAdapter();
                        OleDbMyAdap.SelectCommand = OleDbMyConmand1;
                        OleDbMyAdap.Fill(DataTable01);
                        long Num_Rows = DataTable01.Rows.Count;
                        if (Num_Rows <= 0)
                        {
                            //Veo En Tck Historico
                            xPendientes = false;

                            // The fallback keeps the same command and parameters, so the same
                            // company and serial go to the history procedure and only CommandText
                            // changes.
                            MySQL_ = "exec LTicket_PAxS_H ";
                            MySQL_ = MySQL_ + "?,?";

                            // A fresh table is used because the old one already holds the first
                            // query's columns. The new one contains only the history query's
                            // columns.
                            DataTable01 = new System.Data.DataTable(Lee_DTName("DT01")); ;
                            OleDbMyConmand1.CommandText = MySQL_;
                            OleDbMyAdap.SelectCommand = OleDbMyConmand1;
                            OleDbMyAdap.Fill(DataTable01);
                            Num_Rows = DataTable01.Rows.Count;
                            // Neither query found the serial.
                            if (Num_Rows <= 0)
                            {
                                rr_Error_Esp = "01";
                                return "No Leyo Correctamente, Repita Lectura";
                            }

                            // If statu_9014 is missing, the error is caught and the status becomes
                            // "".
                            try
                            {
                                rr_Statu = DataTable01.Rows[0]["statu_9014"].ToString().Trim().ToUpper();
                            }
                            catch (Exception)
                            {
                                rr_Statu = "";
                            }

                            // These messages go into xResul. The loop below reads each row again
                            // and makes the actual return decision.
                            if (rr_Statu == "N")
                            {
                                rr_Error_Esp = "02";
                                xResul = "Este Tcket Esta Anulado";
                            }
                            else
                            {
                                rr_Error_Esp = "02";
                                xResul = "A Espera Del Sorteo";
                            }

                        }

                        // Each row is checked in a fixed order, and the first failing check
                        // returns: voided, draw not yet due, already paid, not a winner. The order
                        // decides the message; a voided ticket whose draw is still ahead reports
                        // the voided message.
                        for (int i = 0; i < Num_Rows; i++)
                        {
                            if (xPendientes)
                            {
                                // In the loop the status is trimmed but not uppercased, so the
                                // comparisons with "N", "P", "O", "M" and "T" are case-sensitive.
                                // gano_ticket is uppercased, so "x" also counts as a winner.
                                rr_Statu = DataTable01.Rows[i]["statu_9011"].ToString().Trim().ToString();
                                xfecha = (DateTime)DataTable01.Rows[i]["fecha_juego_9011"];
                                gano_ticket = DataTable01.Rows[i]["gano_ticket_9011"].ToString().Trim().ToUpper();
                                rr_Estacion = DataTable01.Rows[i]["estacion_9011"].ToString().Trim();
                                rr_Secuencia = DataTable01.Rows[i]["sec_ticket_9011"].ToString().Trim();
                                rr_Documento = DataTable01.Rows[i]["doc_ticket_9011"].ToString().Trim();
                                rr_ValorGano = decimal.Parse(DataTable01.Rows[i]["valor_ganara_9011"].ToString().Trim());
                                rr_fecha_act = (DateTime)DataTable01.Rows[i]["fecha_act_9011"];
                                rr_valor_L08 = decimal.Parse(DataTable01.Rows[i]["valor_L08_9011"].ToString());
                                rr_Impuesto = decimal.Parse(DataTable01.Rows[i]["valor_impuesto_9011"].ToString());
                            }
                            else
                            {
                                rr_Statu = DataTable01.Rows[i]["statu_9014"].ToString().Trim().ToString();
                                xfecha = (DateTime)DataTable01.Rows[i]["fecha_juego_9014"];
                                gano_ticket = DataTable01.Rows[i]["gano_ticket_9014"].ToString().Trim().ToUpper();
                                rr_Estacion = DataTable01.Rows[i]["estacion_9014"].ToString().Trim();
                                rr_Secuencia = DataTable01.Rows[i]["sec_ticket_9014"].ToString().Trim();
                                rr_Documento = DataTable01.Rows[i]["doc_ticket_9014"].ToString().Trim();
                                rr_ValorGano = decimal.Parse(DataTable01.Rows[i]["valor_ganara_9014"].ToString().Trim());
                                rr_fecha_act = (DateTime)DataTable01.Rows[i]["fecha_act_9014"];
                                rr_valor_L08 = decimal.Parse(DataTable01.Rows[i]["valor_L08_9014"].ToString());
                                rr_Impuesto = decimal.Parse(DataTable01.Rows[i]["valor_impuesto_9014"].ToString());
                            }
                            if (rr_Statu == "N")
                            {
                                rr_Error_Esp = "02";
                                return "Este Tcket Esta Anulado";
                            }

                            // The full DateTime is compared, including the time. A draw exactly at
                            // ii_fecha passes; only a later one means the draw is still pending.
                            if (xfecha > ii_fecha)
                            {
                                rr_Error_Esp = "02";
                                return "A Espera Del Sorteo";
                            }

                            // Statuses P, O, M and T are all treated as already paid.
                            if (rr_Statu == "P" || rr_Statu == "O" || rr_Statu == "M" || rr_Statu == "T")
                            {
                                rr_Error_Esp = "02";
                                return "Este Tcket Ya Esta Pago";
                            }

                            // Only "X" marks a winning ticket; any other value, including empty,
                            // is rejected.
                            if (gano_ticket != "X")
                            {
                                rr_Error_Esp = "02";
                                return "Este Ticket No Es Ganador";
                            }
                        }
                        // Every row passed. The ref outputs hold the last row's values.
                        rr_Error_Esp = "00";
                        return "";
                    }
                    catch (Exception loggingException)
                    {
                        // Exceptions from opening, querying or parsing return their text with the
                        // error code "01".
                        rr_Error_Esp = "01";
                        return loggingException.Message;
                    }
                }
            }
            catch (Exception Using_Error)
            {
                rr_Error_Esp = "01";
                return Using_Error.Message;
            }
        }


    }
}
