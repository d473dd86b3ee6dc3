/*
 * Reads lottery ticket detail, message lists and report dates through OleDb stored procedures, and
 * turns the rows into delimited reply frames or plain values for the caller. Each method opens its
 * own connection from MyConnectionString_01, sends the static CNL_DB.MyCompania as the first
 * parameter, and fills a DataTable named through Lee_DTName("DT01"). Framed replies start with
 * "@00#" plus a short code on success and "@01#" on failure, and end with "%". Records inside a
 * frame are joined by "$" and fields by "|". Ticket detail also needs the lottery list the caller
 * passes in and the Lib_BELRELOR helpers that render bet numbers.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        // **************************************************************************************************************************
        // DB - Tickets
        // **************************************************************************************************************************

        public string Lee_ticket_Detalle_9014(List<ty_ELoteria> ii_LELoteria, string ii_Entrada)
        {
            // One helper instance renders the numbers of every row in the loop below, through
            // Pasa_Max_a_Cero and Pasa_UnDigito.
            Lib_BELRELOR l = new Lib_BELRELOR();

            // Stays as set unless a row's lottery group is missing from the caller's list, where
            // it is rebuilt with the group name.
            string Err = "@01#LTD#No Pudo Leer Este Ticket%";
            string MyQuery = "";

            // One table serves both stored procedures. L9014_Q fills it first, and it is cleared
            // and refilled by L9014_D.
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            // The connection is not in a using block. The finally at the end of the try disposes
            // it on every path that starts inside the try, early returns included.
            OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01);

            string MiStr = "";
            string MiStr_2 = "";
            string Resultado = "";


            // @00#TG#ESTACION|SECUENCIA|DOCUMENTO 
            string MyStr_2 = ii_Entrada.ToString().Trim();
            // The reply is an error frame unless the trimmed input splits on '|' into exactly five
            // fields. For example "E1|S1|123|A|X" passes, and "E1|S1|123" does not.
            string[] MyBuffer_2 = MyStr_2.Split('|');
            int MyN_2 = MyBuffer_2.Length;
            // Nothing has been opened at this point, so the error is only written to the console
            // and returned.
            if (MyN_2 != 5)
            {
                string Err_2 = "@01#LTD#No Entiende Esta Trama En Lee Detalle del Ticket%";
                Console.WriteLine(Err_2);
                return Err_2;
            }

            string MyEstacion = MyBuffer_2[0].ToString().Trim();
            string MySecuencia = MyBuffer_2[1].ToString().Trim();
            string MyDocumento = MyBuffer_2[2].ToString().Trim();
            // The status field is sent only to L9014_Q. The detail query below takes four
            // parameters and leaves it out.
            string MyEstatus = MyBuffer_2[3].ToString().Trim();


            // Documents are matched as 12 characters padded with zeros on the left, so "123"
            // becomes "000000000123". Longer values are left unchanged.
            MyDocumento = MyDocumento.PadLeft(12, '0');

            try
            {
                MyConn01.Open();

                // The first query only decides whether the ticket has detail. Its row count is
                // checked, and its rows are then cleared.
                MyQuery = "exec L9014_Q ?,?,?,?,?";

                OleDbCommand cmd = MyConn01.CreateCommand();
                cmd.CommandText = MyQuery;
                // OleDb binds '?' placeholders by position, so the order of AddWithValue calls
                // must match the procedure's argument order. The parameter names are not used for
                // matching.
                cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                cmd.Parameters.AddWithValue("@estacion", MyEstacion);
                cmd.Parameters.AddWithValue("@secuencia", MySecuencia);
                cmd.Parameters.AddWithValue("@documento", MyDocumento);
                cmd.Parameters.AddWithValue("@estatus", MyEstatus);
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(DT);
                long n01 = DT.Rows.Count;
                // If no rows come back, the reply is a failure frame and the detail query never
                // runs.
                if (n01 <= 0) { return ("@01#LTD#No Tiene Detalle Este Ticket%"); };

                int MyN = 0;
                string[] MyResult;
                string mystr = "";
                bool FLAG = false;
                // While FLAG is true, the next field is the first one in the whole reply and gets
                // no separator in front of it. It is set to false after that single use.
                FLAG = true;
                int t01 = 0;
                int t02 = 0;

                try
                {
                    // Clearing the table keeps the detail rows from piling onto the rows of the
                    // first query. Any exception from Clear is swallowed and the code goes on.
                    DT.Clear();
                }
                catch
                {
                }
                MyQuery = "exec L9014_D ?,?,?,?";
                cmd.CommandText = MyQuery;
                // The old parameter list is dropped because L9014_D has four placeholders, not
                // five. Leaving the old list would send the status as an extra value.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                cmd.Parameters.AddWithValue("@estacion", MyEstacion);
                cmd.Parameters.AddWithValue("@secuencia", MySecuencia);
                cmd.Parameters.AddWithValue("@documento", MyDocumento);
                da.SelectCommand = cmd;
                da.Fill(DT);

                n01 = DT.Rows.Count;
                if (n01 <= 0) { return ("@01#LTD#No Tiene Detalle Este Ticket%"); };

                // Each output record has nine fields, filling MyResult[0] through MyResult[8].
                MyN = 9;
                mystr = "";
                FLAG = true;
                string TG = "";
                string tg_m = "";
                ty_ELoteria Cual = new ty_ELoteria();
                string TG_Anterior = "";
                for (t01 = 0; t01 < n01; t01++)
                {
                    MyResult = new string[MyN];

                    TG = DT.Rows[t01]["TG"].ToString().ToLower().Trim();

                    String GRUPO_MI_9014 = DT.Rows[t01]["grupo_9007"].ToString().ToUpper().Trim();

                    // The lottery lookup runs again only when the group differs from the previous
                    // row. Rows with groups A, A, B, A therefore cause three lookups, and Cual
                    // carries over between them.
                    if (TG_Anterior != GRUPO_MI_9014)
                    {
                        TG_Anterior = GRUPO_MI_9014;
                        Cual = Busca_ELoteriaXGrupo(GRUPO_MI_9014, ii_LELoteria);
                        // A group that is not in the caller's list stops the whole ticket, and no
                        // partial result is returned.
                        if (Cual == null)
                        {
                            Err = "@01#LTD#No Encontro Grupo Loteria, En La Pasarela " + GRUPO_MI_9014.Trim() + "%";
                            return Err;
                        }

                    }

                    // A missing or non-numeric value makes int.Parse throw. The outer catch turns
                    // that into "@01#LTD#" followed by the exception message.
                    int Orden_9007 = int.Parse(DT.Rows[t01]["orden_9007b"].ToString().Trim());
                    // Numbers arrive as text and go through decimal.Parse, using the current
                    // culture. The int casts below drop any fraction, so 12.9 becomes 12. The
                    // first three are also kept as decimals for the "c" case.
                    decimal Num_01_9014 = decimal.Parse(DT.Rows[t01]["numero_01_9014d"].ToString());
                    decimal Num_02_9014 = decimal.Parse(DT.Rows[t01]["numero_02_9014d"].ToString());
                    decimal Num_03_9014 = decimal.Parse(DT.Rows[t01]["numero_03_9014d"].ToString());
                    int numero_01_9014 = (int)Num_01_9014;
                    int numero_02_9014 = (int)Num_02_9014;
                    int numero_03_9014 = (int)Num_03_9014;
                    int numero_04_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_04_9014d"].ToString());
                    int numero_05_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_05_9014d"].ToString());
                    int numero_06_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_06_9014d"].ToString());
                    int numero_07_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_07_9014d"].ToString());
                    int numero_08_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_08_9014d"].ToString());
                    int numero_09_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_09_9014d"].ToString());
                    int Num_10_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_10_9014d"].ToString());
                    int numero_11_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_11_9014d"].ToString());
                    int numero_12_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_12_9014d"].ToString());
                    int numero_13_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_13_9014d"].ToString());
                    int numero_14_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_14_9014d"].ToString());
                    int numero_15_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_15_9014d"].ToString());
                    int numero_16_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_16_9014d"].ToString());
                    int numero_17_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_17_9014d"].ToString());
                    int numero_18_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_18_9014d"].ToString());
                    int numero_19_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_19_9014d"].ToString());
                    int numero_20_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_20_9014d"].ToString());
                    int numero_21_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_21_9014d"].ToString());
                    int numero_22_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_22_9014d"].ToString());
                    int numero_23_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_23_9014d"].ToString());
                    int numero_24_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_24_9014d"].ToString());
                    int numero_25_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_25_9014d"].ToString());
                    // The stake stays a decimal so that its fraction reaches the output.
                    decimal Valor_9014 = decimal.Parse(DT.Rows[t01]["valor_9014d"].ToString());



                    // Definiendo apuesta

                    MiStr = "";
                    // The type code, lower-cased, picks how many numbers form the bet and how they
                    // are written. A code with no case leaves MiStr empty, and that row adds
                    // nothing to the reply.
                    switch (TG)
                    {
                        case "c":
                            // Type "c" writes the three parsed decimals as they are, joined by
                            // dots. Values 1, 2 and 3 give "1.2.3", and a parsed scale such as
                            // "1.00" is kept.
                            MiStr = Num_01_9014.ToString() + "." + Num_02_9014.ToString() + "." + Num_03_9014.ToString();
                            break;
                        case "q":
                            // Type "q" uses only the second number, with limit 100, the lottery's
                            // empieza_en_9007b and the two-digit pattern.
                            MiStr = l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        // Types "p" and "pd" are written the same way: the first two numbers, each
                        // with limit 100 and the "00" pattern, with no separator.
                        case "p":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "pd":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        // Types "t" and "td" are written the same way, from three numbers with
                        // limit 100.
                        case "t":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "td":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        // Types "3c" and "3d" use limit 10 and the one-digit pattern "0", so three
                        // numbers give three characters through the helper.
                        case "3c":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 10, Cual.empieza_en_9007b, "0") + l.Pasa_Max_a_Cero(numero_02_9014, 10, Cual.empieza_en_9007b, "0") + l.Pasa_Max_a_Cero(numero_03_9014, 10, Cual.empieza_en_9007b, "0");
                            break;
                        case "3d":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 10, Cual.empieza_en_9007b, "0") + l.Pasa_Max_a_Cero(numero_02_9014, 10, Cual.empieza_en_9007b, "0") + l.Pasa_Max_a_Cero(numero_03_9014, 10, Cual.empieza_en_9007b, "0");
                            break;
                        // Types "4c" and "4d" pass 0 instead of the lottery's empieza_en_9007b, so
                        // the lottery settings do not affect these four numbers.
                        case "4c":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 10, 0, "0") + l.Pasa_Max_a_Cero(numero_02_9014, 10, 0, "0") + l.Pasa_Max_a_Cero(numero_03_9014, 10, 0, "0") + l.Pasa_Max_a_Cero(numero_04_9014, 10, 0, "0");
                            break;
                        case "4d":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 10, 0, "0") + l.Pasa_Max_a_Cero(numero_02_9014, 10, 0, "0") + l.Pasa_Max_a_Cero(numero_03_9014, 10, 0, "0") + l.Pasa_Max_a_Cero(numero_04_9014, 10, 0, "0");
                            break;

                        // Types l4 through l8 take four to eight numbers with limit 100 and the
                        // lottery's start value, with no separator.
                        case "l4":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "l5":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_05_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "l6":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_05_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_06_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "l7":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_05_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_06_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_07_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "l8":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_05_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_06_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_07_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_08_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        // Type "s6" is written exactly like "l6", from six numbers.
                        case "s6":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_05_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_06_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        // Type "cc" uses ten numbers, including Num_10_9014, with the same limit
                        // and pattern.
                        case "cc":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_05_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_06_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_07_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_08_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_09_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(Num_10_9014, 100, Cual.empieza_en_9007b, "00");
                            break;

                        // Type "jp" writes six numbers through Pasa_UnDigito and does not use the
                        // lottery settings.
                        case "jp":
                            MiStr = l.Pasa_UnDigito(numero_01_9014) + l.Pasa_UnDigito(numero_02_9014) + l.Pasa_UnDigito(numero_03_9014) + l.Pasa_UnDigito(numero_04_9014) + l.Pasa_UnDigito(numero_05_9014) + l.Pasa_UnDigito(numero_06_9014);
                            break;

                        // The "e" variants put a literal "E" before the last number. "qe" has one
                        // number before it, "pe" and "pde" have two, and "te" and "tde" have
                        // three.
                        case "qe":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + "E" + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "pe":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + "E" + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "pde":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + "E" + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "te":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + "E" + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        case "tde":
                            MiStr = l.Pasa_Max_a_Cero(numero_01_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_02_9014, 100, Cual.empieza_en_9007b, "00") + l.Pasa_Max_a_Cero(numero_03_9014, 100, Cual.empieza_en_9007b, "00") + "E" + l.Pasa_Max_a_Cero(numero_04_9014, 100, Cual.empieza_en_9007b, "00");
                            break;
                        // In type "be", the first number is written with the plain "00" format (7
                        // becomes "07"). The next four go through Pasa_UnDigito, then comes "E"
                        // and the sixth through Pasa_Max_a_Cero.
                        case "be":
                            MiStr = numero_01_9014.ToString("00") + l.Pasa_UnDigito(numero_02_9014) + l.Pasa_UnDigito(numero_03_9014) + l.Pasa_UnDigito(numero_04_9014) + l.Pasa_UnDigito(numero_05_9014) + "E" + l.Pasa_Max_a_Cero(numero_06_9014, 100, Cual.empieza_en_9007b, "00");
                            break;

                        // Types bm, bc and bi write all 25 numbers with the "00" format and no
                        // separator. Values 1 to 25 give "0102…25", 50 characters, and a value of
                        // 100 or more adds a digit.
                        case "bm":
                            // 1. - 01 a 25
                            MiStr = numero_01_9014.ToString("00") + numero_02_9014.ToString("00") + numero_03_9014.ToString("00") + numero_04_9014.ToString("00") + numero_05_9014.ToString("00") + numero_06_9014.ToString("00") + numero_07_9014.ToString("00") + numero_08_9014.ToString("00") + numero_09_9014.ToString("00") + Num_10_9014.ToString("00") + numero_11_9014.ToString("00") + numero_12_9014.ToString("00") + numero_13_9014.ToString("00") + numero_14_9014.ToString("00") + numero_15_9014.ToString("00") + numero_16_9014.ToString("00") + numero_17_9014.ToString("00") + numero_18_9014.ToString("00") + numero_19_9014.ToString("00") + numero_20_9014.ToString("00") + numero_21_9014.ToString("00") + numero_22_9014.ToString("00") + numero_23_9014.ToString("00") + numero_24_9014.ToString("00") + numero_25_9014.ToString("00");
                            break;
                        case "bc":
                            // 1. - 01 a 25
                            MiStr = numero_01_9014.ToString("00") + numero_02_9014.ToString("00") + numero_03_9014.ToString("00") + numero_04_9014.ToString("00") + numero_05_9014.ToString("00") + numero_06_9014.ToString("00") + numero_07_9014.ToString("00") + numero_08_9014.ToString("00") + numero_09_9014.ToString("00") + Num_10_9014.ToString("00") + numero_11_9014.ToString("00") + numero_12_9014.ToString("00") + numero_13_9014.ToString("00") + numero_14_9014.ToString("00") + numero_15_9014.ToString("00") + numero_16_9014.ToString("00") + numero_17_9014.ToString("00") + numero_18_9014.ToString("00") + numero_19_9014.ToString("00") + numero_20_9014.ToString("00") + numero_21_9014.ToString("00") + numero_22_9014.ToString("00") + numero_23_9014.ToString("00") + numero_24_9014.ToString("00") + numero_25_9014.ToString("00");
                            break;

                        case "bi":
                            // 1. - 01 a 25
                            MiStr = numero_01_9014.ToString("00") + numero_02_9014.ToString("00") + numero_03_9014.ToString("00") + numero_04_9014.ToString("00") + numero_05_9014.ToString("00") + numero_06_9014.ToString("00") + numero_07_9014.ToString("00") + numero_08_9014.ToString("00") + numero_09_9014.ToString("00") + Num_10_9014.ToString("00") + numero_11_9014.ToString("00") + numero_12_9014.ToString("00") + numero_13_9014.ToString("00") + numero_14_9014.ToString("00") + numero_15_9014.ToString("00") + numero_16_9014.ToString("00") + numero_17_9014.ToString("00") + numero_18_9014.ToString("00") + numero_19_9014.ToString("00") + numero_20_9014.ToString("00") + numero_21_9014.ToString("00") + numero_22_9014.ToString("00") + numero_23_9014.ToString("00") + numero_24_9014.ToString("00") + numero_25_9014.ToString("00");
                            break;
                    }



                    // Rows whose type matched no case are skipped here, so unknown types drop out
                    // without an error.
                    if (MiStr != "")
                    {
                        // @LTD|9014D|TG|LOT|ORD|BET|TE|CPN|MON10|CLAVE_TICKET|QUERY_ESPECIAL
                        MyResult[0] = "9014D";
                        // Every field except the order, bet and stake is copied from the row as
                        // text, upper-cased and trimmed. The type code stays lower-case as read.
                        MyResult[1] = TG;
                        MyResult[2] = DT.Rows[t01]["loteria_9014d"].ToString().ToUpper().Trim();
                        // The order always has at least two digits, so 3 becomes "03" and 12 stays
                        // "12".
                        MyResult[3] = Orden_9007.ToString("00");
                        MyResult[4] = MiStr.Trim();
                        // The stake drops trailing zeros, keeps up to six decimals and has no
                        // grouping. For example, 5 becomes "5", 12.50 becomes "12.5" and 0.25
                        // becomes "0.25".
                        MyResult[5] = Valor_9014.ToString("########0.######");

                        MyResult[6] = DT.Rows[t01]["clave_9014d"].ToString().ToUpper().Trim();


                        MyResult[7] = DT.Rows[t01]["tipo_CPI_9014d"].ToString().ToUpper().Trim();

                        MyResult[8] = DT.Rows[t01]["query_especial_9014d"].ToString().ToUpper().Trim();

                        MiStr_2 = "";
                        // The first field of each record gets "$" and the rest get "|", but FLAG
                        // removes the mark from the first field of the whole reply. Two records
                        // give "9014D|c|…$9014D|q|…".
                        for (t02 = 0; t02 < MyN; t02++)
                        {
                            tg_m = "|";
                            if (t02 == 0) { tg_m = "$"; };
                            if (FLAG == true)
                            {
                                FLAG = false;
                                tg_m = "";
                            }

                            MiStr_2 += tg_m + MyResult[t02];
                        }
                        Resultado += MiStr_2;
                    }
                }



                // If every row was skipped for an unknown type, the reply uses the "@02#" code and
                // carries no "LTD#" segment.
                Resultado = Resultado.Trim();
                if (Resultado == "")
                {
                    return ("@02#No Encontro Detalle Este Ticket%");

                }
                // The records are wrapped in the success frame, for example "@00#LTD#9014D|p|…%".
                Resultado = "@00#LTD#" + Resultado + "%";

                return Resultado;
            }
            catch (Exception e02)
            {
                // Any failure inside the try, including connection, query, column lookup or
                // parsing, returns the exception message inside a failure frame.
                return ("@01#LTD#" + e02.Message + "%");
            }
            finally
            {
                // Dispose closes the connection whether the method returned normally, returned
                // early or passed through the catch.
                MyConn01.Dispose();
            }

        }

        /// <summary>
        /// Reads only the first detail row of a ticket and, when its type is bm, bc or bi, puts its
        /// 25 numbers into rr_Jugada as two-digit values joined by commas. It returns "" on success
        /// and the plain MyError text otherwise, and on failure rr_Jugada keeps what the caller
        /// passed.
        /// </summary>
        public string Lee_reg9014_Carton(string ii_Estacion, string ii_Secuencia, string ii_Documento, ref string rr_Jugada)
        {

            Lib_BELRELOR l = new Lib_BELRELOR();

            string TG;
            string MyError = "No Pudo Leer Datelle De Este Ticket";
            string MyQuery = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConn01.Open();
                    OleDbCommand cmd = MyConn01.CreateCommand();
                    // CommandText is set here to an empty string and replaced below before the
                    // command runs.
                    cmd.CommandText = MyQuery;
                    OleDbDataAdapter da = new OleDbDataAdapter();

                    MyQuery = "exec L9014_D ?,?,?,?";
                    cmd.CommandText = MyQuery;
                    cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                    // Null arguments are sent as empty strings. The document is sent as given,
                    // without the 12-character zero padding used by the other ticket reads.
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@secuencia", ii_Secuencia ?? "");
                    cmd.Parameters.AddWithValue("@documento", ii_Documento ?? "");
                    da.SelectCommand = cmd;
                    da.Fill(DT);
                    long n01 = DT.Rows.Count;
                    if (n01 <= 0) { return MyError; };

                    string MiStr = "";

                    ty_ELoteria Cual = new ty_ELoteria();
                    string MyGrupo9007 = "";
                    int t01 = 0;
                    // Only row 0 decides the result. Any further detail rows of the ticket are
                    // ignored.
                    TG = DT.Rows[t01]["TG"].ToString().ToLower().Trim();

                    // Any other ticket type returns the error text before any number is parsed.
                    if (TG != "bm" && TG != "bc" && TG != "bi") return MyError;

                    String GRUPO_MI_9012 = DT.Rows[t01]["grupo_9007"].ToString().ToUpper().Trim();
                    int Orden_9007 = int.Parse(DT.Rows[t01]["orden_9007b"].ToString().Trim());
                    decimal Num_01_9014 = decimal.Parse(DT.Rows[t01]["numero_01_9014d"].ToString());
                    decimal Num_02_9014 = decimal.Parse(DT.Rows[t01]["numero_02_9014d"].ToString());
                    decimal Num_03_9014 = decimal.Parse(DT.Rows[t01]["numero_03_9014d"].ToString());
                    int numero_01_9014 = (int)Num_01_9014;
                    int numero_02_9014 = (int)Num_02_9014;
                    int numero_03_9014 = (int)Num_03_9014;
                    int numero_04_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_04_9014d"].ToString());
                    int numero_05_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_05_9014d"].ToString());
                    int numero_06_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_06_9014d"].ToString());
                    int numero_07_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_07_9014d"].ToString());
                    int numero_08_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_08_9014d"].ToString());
                    int numero_09_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_09_9014d"].ToString());
                    int Num_10_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_10_9014d"].ToString());
                    int numero_11_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_11_9014d"].ToString());
                    int numero_12_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_12_9014d"].ToString());
                    int numero_13_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_13_9014d"].ToString());
                    int numero_14_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_14_9014d"].ToString());
                    int numero_15_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_15_9014d"].ToString());
                    int numero_16_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_16_9014d"].ToString());
                    int numero_17_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_17_9014d"].ToString());
                    int numero_18_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_18_9014d"].ToString());
                    int numero_19_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_19_9014d"].ToString());
                    int numero_20_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_20_9014d"].ToString());
                    int numero_21_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_21_9014d"].ToString());
                    int numero_22_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_22_9014d"].ToString());
                    int numero_23_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_23_9014d"].ToString());
                    int numero_24_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_24_9014d"].ToString());
                    int numero_25_9014 = (int)decimal.Parse(DT.Rows[t01]["numero_25_9014d"].ToString());
                    decimal Valor_9014 = decimal.Parse(DT.Rows[t01]["valor_9014d"].ToString());

                    // 1. - 01 a 25
                    MiStr = numero_01_9014.ToString("00") + "," + numero_02_9014.ToString("00") + "," + numero_03_9014.ToString("00") + "," + numero_04_9014.ToString("00") + "," + numero_05_9014.ToString("00") + "," + numero_06_9014.ToString("00") + "," + numero_07_9014.ToString("00") + "," + numero_08_9014.ToString("00") + "," + numero_09_9014.ToString("00") + "," + Num_10_9014.ToString("00") + "," + numero_11_9014.ToString("00") + "," + numero_12_9014.ToString("00") + "," + numero_13_9014.ToString("00") + "," + numero_14_9014.ToString("00") + "," + numero_15_9014.ToString("00") + "," + numero_16_9014.ToString("00") + "," + numero_17_9014.ToString("00") + "," + numero_18_9014.ToString("00") + "," + numero_19_9014.ToString("00") + "," + numero_20_9014.ToString("00") + "," + numero_21_9014.ToString("00") + "," + numero_22_9014.ToString("00") + "," + numero_23_9014.ToString("00") + "," + numero_24_9014.ToString("00") + "," + numero_25_9014.ToString("00");


                    // The result is 25 two-digit values and 24 commas, such as "01,02,…,25", which
                    // is 74 characters when every value is below 100.
                    rr_Jugada = MiStr;
                    return "";
                }
            }
            catch (Exception) { };

            // Reached after any exception, such as a failed open, a missing column or a parse
            // error, because the catch swallows it. The caller gets the plain error text, not a
            // frame.
            return MyError;
        }

        // **************************************************************************************************************************
        // DB - Mensaje
        // **************************************************************************************************************************

        public string Lee_MSG_Grupo()
        {
            string MyQuery = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            string Resultado = "";
            string MiStr_2 = "";

            try
            {

                // The using block disposes the connection on every return path, including the
                // early return for an empty result.
                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {

                    MyConn01.Open();

                    // @LMG|9204|grupo_msg|msg|prioridad
                    MyQuery = "exec LMSG_G ?";


                    // LMSG_G takes only the company, so every message group for that company is
                    // listed.
                    OleDbCommand cmd = MyConn01.CreateCommand();
                    cmd.CommandText = MyQuery;
                    cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(DT);
                    long n01 = DT.Rows.Count;
                    // Having no groups is reported as a failure frame, not as an empty success
                    // frame.
                    if (n01 <= 0) { return ("@01#LMG#No Existen Grupo De Mensaje%"); };


                    // Each group record has four fields: the tag "9204", the group, the
                    // description and the priority, all upper-cased.
                    int MyN_1 = 4;
                    string[] MyResult_1 = new string[MyN_1];
                    string tg = "";
                    bool FLAG = false;
                    FLAG = true;
                    for (int i = 0; i < n01; i++)
                    {
                        MyResult_1 = new string[MyN_1];
                        MyResult_1[0] = "9204";
                        MyResult_1[1] = DT.Rows[i]["grupo_msg_9204"].ToString().ToUpper().Trim();
                        MyResult_1[2] = DT.Rows[i]["descr_9204"].ToString().ToUpper().Trim();
                        MyResult_1[3] = DT.Rows[i]["prioridad_9204"].ToString().ToUpper().Trim();
                        MiStr_2 = "";
                        for (int j = 0; j < MyN_1; j++)
                        {
                            tg = "|";
                            if (j == 0) { tg = "$"; };
                            // The same separator rule as the ticket detail applies. Two groups
                            // give "9204|A|X|1$9204|B|Y|2", with no mark before the very first
                            // field.
                            if (FLAG == true)
                            {
                                FLAG = false;
                                tg = "";
                            }

                            MiStr_2 += tg + MyResult_1[j];
                        }
                        Resultado += MiStr_2;
                    }


                    // Even a single group is wrapped as "@00#LMG#…%".
                    Resultado = "@00#LMG#" + Resultado + "%";
                    return (Resultado);

                }
            }
            catch
            {
                // Every failure gives the same fixed text. The exception message is not passed on,
                // unlike the ticket detail read.
                return ("@01#LMG#Tiene Problema Al Leer Grupo De Mensaje%");
            }
        }

        public string Lee_MSG_Detalle(DateTime ii_fecha_server, string ii_Datos)
        {
            string MyQuery = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            string Resultado = "";
            string MiStr_2 = "";
            // DayOfWeek counts from Sunday as 0, so adding 1 turns Sunday into "1" and Saturday
            // into "7".
            string dia = ((int)ii_fecha_server.DayOfWeek + 1).ToString();
            string grupo = ii_Datos;

            try
            {

                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {

                    MyConn01.Open();

                    // @LMD|9203|tipo_msg|msg
                    MyQuery = "exec LMSG_D ?,?";

                    OleDbCommand cmd = MyConn01.CreateCommand();
                    cmd.CommandText = MyQuery;
                    cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                    // LMSG_D's second placeholder receives the group, and a null group is sent as
                    // an empty string.
                    cmd.Parameters.AddWithValue("@grupo", grupo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(DT);
                    long n01 = DT.Rows.Count;
                    // An empty result returns a failure frame worded the same way as the group
                    // listing, under the LMD code.
                    if (n01 <= 0) { return ("@01#LMD#No Existen Grupo De Mensaje%"); };


                    // Three fields per record: the tag "9203", the message type and the
                    // description.
                    int MyN_1 = 3;
                    string[] MyResult_1 = new string[MyN_1];
                    string tg = "";
                    bool FLAG = false;
                    FLAG = true;
                    for (int i = 0; i < n01; i++)
                    {
                        MyResult_1 = new string[MyN_1];
                        MyResult_1[0] = "9203";
                        MyResult_1[1] = DT.Rows[i]["tipo_msg_9203"].ToString().ToUpper().Trim();
                        MyResult_1[2] = DT.Rows[i]["descr_9203"].ToString().ToUpper().Trim();

                        MiStr_2 = "";
                        for (int j = 0; j < MyN_1; j++)
                        {
                            tg = "|";
                            if (j == 0) { tg = "$"; };
                            // FLAG is shared across all records, so only the very first field of
                            // the reply has no leading separator.
                            if (FLAG == true)
                            {
                                FLAG = false;
                                tg = "";
                            }

                            MiStr_2 += tg + MyResult_1[j];
                        }
                        Resultado += MiStr_2;
                    }


                    // For example, two messages give "@00#LMD#9203|T1|HOLA$9203|T2|ADIOS%".
                    Resultado = "@00#LMD#" + Resultado + "%";
                    return (Resultado);

                }
            }
            catch
            {
                // Any exception, including a failed open, gives this fixed failure frame.
                return ("@01#LMD#Tiene Problema Al Leer Grupo De Mensaje%");
            }
        }

        /// <summary>
        /// The station's own messages (reg9215, written by Inserta_Mensaje) with the state and
        /// the answer that the central office gave to each. A null station is sent as an empty
        /// string.
        /// </summary>
        public string Lee_MSG_Interna(string ii_Estacion)
        {
            string MyQuery = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            string Resultado = "";
            
            try
            {

                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {

                    MyConn01.Open();

                    // @LMI|9215|tipo_msg|fecha|msg|realizacion|repuesta
                    MyQuery = "exec LMSG_I ?,?";

                    OleDbCommand cmd = MyConn01.CreateCommand();
                    cmd.CommandText = MyQuery;
                    cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(DT);
                    long n01 = DT.Rows.Count;
                    // A station with no messages gets a failure frame, not an empty list.
                    if (n01 <= 0) { return ("@01#LMI#No Existen Mensajes%"); };


                    for (int i = 0; i < n01; i++)
                    {
                        // Six fields per record. If fecha_9215 is DBNull, the DateTime cast two
                        // lines down throws and the whole call returns the failure frame below.
                        string[] MyResult_1 = new string[6];
                        MyResult_1[0] = "9215";
                        MyResult_1[1] = DT.Rows[i]["tipo_msg_9215"].ToString().ToUpper().Trim();
                        // The date goes as 14 digits, yyyyMMddHHmmss.
                        MyResult_1[2] = ((DateTime)DT.Rows[i]["fecha_9215"]).ToString("yyyyMMddHHmmss");
                        MyResult_1[3] = DT.Rows[i]["descr_9215"].ToString().ToUpper().Trim();
                        MyResult_1[4] = DT.Rows[i]["realizacion_9215"].ToString().ToUpper().Trim();
                        MyResult_1[5] = DT.Rows[i]["repuesta_9215"].ToString().ToUpper().Trim();
                        // Fields joined by '|', records by '$'
                        Resultado += (Resultado == "" ? "" : "$") + string.Join("|", MyResult_1);
                    }


                    // The reply looks like
                    // "@00#LMI#9215|TIPO|yyyyMMddHHmmss|TEXTO|REALIZACION|REPUESTA%", with "$"
                    // between records.
                    Resultado = "@00#LMI#" + Resultado + "%";
                    return (Resultado);

                }
            }
            catch
            {
                return ("@01#LMI#Tiene Problema Al Leer Mensajes%");
            }
        }

        // **************************************************************************************************************************
        // DB - Reporte Loterias
        // **************************************************************************************************************************
        public bool lee_fecha_9037_ante(string ii_Estacion, DateTime ii_fecha_act, ref DateTime rr_fecha_ant)
        {
            // The default is January 1 of ii_fecha_act's year. It is set before the query, so a
            // caller that gets false still receives this value.
            rr_fecha_ant = new DateTime(ii_fecha_act.Year, 1, 1);

            string MyQuery = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        MyConn01.Open();

                        // L9037_FAnt takes company, station and date, in that order.
                        MyQuery = "exec L9037_FAnt ?,?,?";

                        OleDbCommand cmd = MyConn01.CreateCommand();
                        cmd.CommandText = MyQuery;
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // In a custom DateTime format, '/' and ':' are replaced by the current
                        // culture's date and time separators, so the exact text sent depends on
                        // the culture.
                        cmd.Parameters.AddWithValue("@fecha", ii_fecha_act.ToString("yyyy/MM/dd HH:mm:ss"));
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(DT);
                        long n01 = DT.Rows.Count;
                        // With no rows, the method returns false and leaves the default date in
                        // place.
                        if (n01 <= 0) { return false; };

                        // The loop returns during its first pass, so only the first row is ever
                        // read.
                        for (int i = 0; i < n01; i++)
                        {
                            // If the column is not a DateTime, the cast throws before the
                            // assignment. The catch then leads to false, and the default date is
                            // kept.
                            rr_fecha_ant = (DateTime)DT.Rows[i]["fecha_9037"];
                            return true;
                        }
                    }
                    catch (Exception) { };
                }
            }
            catch (Exception) { };

            // Reached only after an exception. Both catches swallow it, so the caller sees false
            // and no error text.
            return false;
        }

        /// <summary>
        /// Looks up the transaction document of type ii_Tipo for a station and date, and on success
        /// places the first row's doc_tra_9037, upper-cased and trimmed, in rr_Documento. If it
        /// returns false, rr_Documento is unchanged.
        /// </summary>
        public bool lee_fecha_9037(string ii_Tipo, string ii_Estacion, DateTime ii_fecha_act, ref string rr_Documento)
        {
            string MyQuery = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        MyConn01.Open();

                        MyQuery = "exec LReg9037 ?,?,?,?";

                        OleDbCommand cmd = MyConn01.CreateCommand();
                        cmd.CommandText = MyQuery;
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // The date is sent as text in the culture-dependent "yyyy/MM/dd HH:mm:ss"
                        // form, the same as the previous-date lookup.
                        cmd.Parameters.AddWithValue("@fecha", ii_fecha_act.ToString("yyyy/MM/dd HH:mm:ss"));
                        // The type goes fourth to match the last placeholder of LReg9037, after
                        // the date.
                        cmd.Parameters.AddWithValue("@tipo", ii_Tipo ?? "");
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(DT);
                        long n01 = DT.Rows.Count;
                        // An empty result returns false without touching rr_Documento.
                        if (n01 <= 0) { return false; };

                        for (int i = 0; i < n01; i++)
                        {
                            // Only the first row counts, because the method returns during the
                            // first pass of the loop.
                            rr_Documento = DT.Rows[i]["doc_tra_9037"].ToString().ToUpper().Trim();
                            return true;
                        }
                    }
                    catch (Exception) { };
                }
            }
            catch (Exception) { };

            // Reached only after an exception. Failures inside both try blocks are reported only
            // as false.
            return false;
        }

        // **************************************************************************************************************************
        // DB - Utilitarios
        // **************************************************************************************************************************

        public string Lee_ticket_Menor_Hora(string ii_Estacion, string ii_Secuencia, string ii_Documento)
        {

            string MyQuery = "";
            // The search starts from "235959", so any six-digit closing hour below it replaces it.
            // If no row is lower, "235959" itself is returned.
            string MyHora_Menor = "235959";
            string MyHora_Leida = "";
            string Datos_tmp = "";
            DataTable DT = new DataTable(Lee_DTName("DT01"));
            // PadLeft runs before the try, so a null ii_Documento throws here and the exception
            // reaches the caller.
            string MyDocumento = ii_Documento.PadLeft(12, '0');
            try
            {
                using (OleDbConnection MyConn01 = new OleDbConnection(this.MyConnectionString_01))
                {
                    try
                    {
                        MyConn01.Open();

                        MyQuery = "exec LTicket_HCierre ?,?,?,?";

                        OleDbCommand cmd = MyConn01.CreateCommand();
                        cmd.CommandText = MyQuery;
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd.Parameters.AddWithValue("@secuencia", ii_Secuencia ?? "");
                        cmd.Parameters.AddWithValue("@documento", MyDocumento);
                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(DT);
                        long n01 = DT.Rows.Count;
                        // This message is plain text with no frame, returned when the ticket has
                        // no rows.
                        if (n01 <= 0) { return ("Este Ticket No Existe"); };

                        int MyN_2 = 0;
                        // Rows with hours "180000", "120000" and "150000" move the minimum to
                        // "180000", then "120000", and it stays there. The string comparison
                        // matches time order only while every hour is six digits long.
                        for (int i = 0; i < n01; i++)
                        {
                            MyHora_Leida = DT.Rows[i]["hora_cierre_9007"].ToString().Trim();
                            // An empty hour, which is what DBNull gives through ToString, compares
                            // lower than any digits and becomes the result.
                            MyN_2 = MyHora_Leida.CompareTo(MyHora_Menor);
                            if (MyN_2 < 0)
                            {
                                // Actualiza
                                Datos_tmp = MyHora_Leida;
                                MyHora_Leida = MyHora_Menor;
                                MyHora_Menor = Datos_tmp;
                            }

                        }

                        // The value returned is the earliest closing hour read across all rows,
                        // kept in MyHora_Menor by the swap above.
                        return MyHora_Menor;
                    }
                    catch (Exception) { };
                }
            }
            catch (Exception) { };

            // Reached only when an exception was swallowed, so an empty string here means the read
            // failed.
            return "";
        }

    }
}
