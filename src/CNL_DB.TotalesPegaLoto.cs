/*
 * Reads a pair of totals, a value and a count, for one station and date range from a database
 * procedure, with one method per procedure family. Every method follows the same path. It chooses
 * the plain procedure or its _W9 form from the banca group and the 900 flag. It binds company,
 * station and both dates, plus the decimal factor for _W9. It then fills a DataTable and copies
 * the first row's two columns into the two ref totals. The methods share only the instance's
 * connection string and company value and keep no state between calls. Each zeroes the totals at
 * entry and returns true when a row was read, and false on no rows or on any exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json;
using System.Web.Configuration;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Fills rr_tt_valor and rr_tt_cant from the LTDJugadaTotalRes procedure pair and reports
        /// whether a result row came back. Callers must check the bool before trusting the totals.
        /// False means there was no row or an exception occurred, and the ref values then hold zero
        /// unless the failure struck between the two column reads.
        /// </summary>
        public bool lee_td_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            // Both totals are zeroed before any database work, so every exit, including the catch,
            // starts from zero rather than from whatever the caller passed in.
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Las bancas 6, 11, 13 y 15 que trabajan con 900 van con _W9; el resto usa el SP simple
            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                // The command text is the procedure name followed by positional ? markers. The
                // four markers match the four parameters bound below, so adding or removing a
                // parameter means changing the marker count too.
                s_query = " LTDJugadaTotalRes ?,?,?,?";
            }
            else
            {
                // The _W9 form takes a fifth marker for the decimal factor. b_con_fdec is the only
                // thing that makes the binding below add it, so it must stay in step with this
                // branch.
                s_query = " LTDJugadaTotalRes_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            // The result table is named through Lee_DTName and is only filled and read inside the
            // try below.
            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The using block closes the connection on every exit, including the return from
                // inside the loop and any thrown exception.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    // OLE DB binds by position, not by name. The @ names are ignored, so the order
                    // company, station, start, end, factor must match the procedure's parameter
                    // order. A null company or station is sent as an empty string.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    // Dates travel as text in year/month/day 24-hour form, so a start at 9:05 in
                    // the morning ends in 09:05:00. In .NET custom formats the / and : stand for
                    // the current culture's date and time separators, so the exact text follows
                    // the thread culture.
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    // The factor is bound only for the _W9 procedure. Binding it for the
                    // four-marker form would leave a parameter with no marker to receive it.
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    // Because conn is already open, Fill uses it as is and leaves it open. It
                    // reads every row the procedure returns into _dt.
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    // With no rows this block is skipped, and the method falls through to return
                    // false with both totals still zero.
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            // A NULL in either column is skipped, so that total stays zero instead
                            // of failing the parse.
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                // The cell is turned to text and parsed back under the current
                                // culture, so a numeric column round-trips. A cell whose text is
                                // not a number throws FormatException, which the catch turns into
                                // false.
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                // Column 0 feeds the value total and column 1 the count total, the
                                // reverse of the order of the ref parameters.
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // Returns true as soon as row 0 has been read. With a first row of
                            // 1500.00 and 12, the result is true, with rr_tt_valor 1500.00 and
                            // rr_tt_cant 12. With a first row of NULL and 3, it is true with 0 and
                            // 3.
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            // Reached on an empty result or after any exception from opening, executing, filling
            // or parsing. The exception itself is discarded, so false is the only sign of failure.
            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LP3CJugadaTotalRes procedure pair, with the
        /// same parameters, branch rule and result handling as lee_td_jugada_total.
        /// </summary>
        public bool lee_p3c_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Example: ii_GBanca 11 with ii_Work_Con_900 true fails both sides of the test and
            // takes the _W9 branch. ii_GBanca 11 with the flag false, or ii_GBanca 7 with it true,
            // takes the plain procedure.
            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LP3CJugadaTotalRes  ?,?,?,?";
            }
            else
            {
                s_query = " LP3CJugadaTotalRes_W9  ?,?,?,?,?";
                // This flag alone decides whether the fifth parameter is bound below.
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    // n is the count of rows Fill returned, and only n greater than zero can lead
                    // to a true result.
                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                // If column 0 has already been added and this parse then throws,
                                // rr_tt_valor keeps that amount while the method returns false. A
                                // false result therefore does not promise zero totals.
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            // No rows, or a caught exception, lands here.
            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LP3DJugadaTotalRes procedure pair, following
        /// the same steps as the methods above.
        /// </summary>
        public bool lee_p3d_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LP3DJugadaTotalRes ?,?,?,?";
            }
            else
            {
                // The _W9 procedure expects five values, the last being ii_FDec as a decimal
                // parameter rather than text.
                s_query = " LP3DJugadaTotalRes_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                // Each call opens its own connection from MyConnectionString_01 and holds it only
                // for the length of the call.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            // Columns are read by index, so the procedure must return the value
                            // first and the count second. A result with fewer than two columns
                            // throws and yields false.
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LP4CJugadaTotalRes procedure pair. It has the
        /// same contract as the other methods: zeroed totals, first row only, and false on empty or
        /// failure.
        /// </summary>
        public bool lee_p4c_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LP4CJugadaTotalRes  ?,?,?,?";
            }
            else
            {
                // Chosen only for bancas 6, 11, 13 and 15 when ii_Work_Con_900 is true. Every
                // other combination uses the four-marker procedure.
                s_query = " LP4CJugadaTotalRes_W9  ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    // ii_FDec is passed as given. It is ignored on the plain path, so its value
                    // there has no effect.
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                // The parse sees the cell's text under the current culture, so a
                                // count column returned as a whole number such as 12 becomes 12 in
                                // rr_tt_cant.
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LP4DJugadaTotalRes procedure pair in the same
        /// way as the methods above.
        /// </summary>
        public bool lee_p4d_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LP4DJugadaTotalRes ?,?,?,?";
            }
            else
            {
                // Five markers here against four on the plain path; the binding below must produce
                // exactly as many parameters.
                s_query = " LP4DJugadaTotalRes_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    // Only this conditional differs between the two paths once the query text is
                    // chosen.
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                // DBNull is checked first because ToString on DBNull gives an
                                // empty string, which decimal.Parse would reject.
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LCombDireJugadaTotalRes procedure pair. It
        /// returns true only when a row came back and was parsed without error.
        /// </summary>
        public bool lee_comb_directa_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LCombDireJugadaTotalRes ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LCombDireJugadaTotalRes_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    // An empty result, such as a station with nothing recorded in the range,
                    // leaves both totals at zero and returns false rather than true with zeros.
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                // A NULL count column leaves rr_tt_cant at zero even when the
                                // value column was read.
                                rr_tt_cant += valor;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LCombJugadaTotal procedure pair. Unlike
        /// several others, the name carries no Res suffix, so the query text must be kept as
        /// written.
        /// </summary>
        public bool lee_combinado_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LCombJugadaTotal  ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LCombJugadaTotal_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    // The start and end dates are sent in the same text form, so the procedure
                    // receives both bounds as strings to convert on its side.
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // True here means one row was read, not that its columns were
                            // non-null. A row of two NULLs still returns true with both totals
                            // zero.
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LL04JugadaTotal procedure pair with the shared
        /// branch rule and result handling.
        /// </summary>
        public bool lee_L04_jugada_Total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LL04JugadaTotal ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LL04JugadaTotal_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    // Position three in the parameter list; the names on these lines play no part
                    // in binding.
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // Ends the call with true after the first row's columns have been
                            // added.
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LL05JugadaTotal procedure pair, following the
        /// same steps as the methods above.
        /// </summary>
        public bool lee_L05_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LL05JugadaTotal ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LL05JugadaTotal_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    // Any provider error from the procedure surfaces here as an exception and ends
                    // in the catch with false.
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // Returns true once row 0 has been taken into the totals.
                            return true;

                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LL06JugadaTotal procedure pair, following the
        /// same steps as the methods above.
        /// </summary>
        public bool lee_L06_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LL06JugadaTotal ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LL06JugadaTotal_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    // A null MyCompania is sent as an empty string, so the procedure always
                    // receives a text value in the first position.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // Returns true once row 0 has been taken into the totals.
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LL07JugadaTotal procedure pair, following the
        /// same steps as the methods above.
        /// </summary>
        public bool lee_L07_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LL07JugadaTotal ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LL07JugadaTotal_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                // A value column holding 250.75 gives the text 250.75 under a
                                // culture with a point separator, and parses back to 250.75 for
                                // rr_tt_valor.
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // Returns true once row 0 has been taken into the totals.
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Reads the value and count totals from the LL08JugadaTotal procedure pair, following the
        /// same steps as the methods above.
        /// </summary>
        public bool lee_L08_jugada_total(
            string ii_Estacion,
            DateTime ii_fecha_ini, DateTime ii_fecha_fin,
            int ii_GBanca,
            bool ii_Work_Con_900, decimal ii_FDec,
            ref decimal rr_tt_cant, ref decimal rr_tt_valor)
        {
            string s_query = "";
            bool b_con_fdec = false;
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            if ((ii_GBanca != 6 && ii_GBanca != 11 && ii_GBanca != 13 && ii_GBanca != 15) || !ii_Work_Con_900)
            {
                s_query = " LL08JugadaTotal ?,?,?,?";
            }
            else
            {
                // Uses the _W9 procedure with the decimal factor as the fifth value.
                s_query = " LL08JugadaTotal_W9 ?,?,?,?,?";
                b_con_fdec = true;
            }

            DataTable _dt = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                    cmd.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                    if (b_con_fdec)
                        cmd.Parameters.AddWithValue("@fdec", ii_FDec);
                    OleDbDataAdapter adap = new OleDbDataAdapter { SelectCommand = cmd };
                    // Fill leaves _dt empty when the procedure returns no rows, which leads to the
                    // false result below.
                    adap.Fill(_dt);

                    long n = _dt.Rows.Count;
                    if (n > 0)
                    {
                        decimal valor = 0;

                        for (int i = 0; i < n; i++)
                        {
                            if (_dt.Rows[i][0] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][0].ToString());
                                rr_tt_valor += valor;
                            }
                            if (_dt.Rows[i][1] != DBNull.Value)
                            {
                                valor = decimal.Parse(_dt.Rows[i][1].ToString());
                                rr_tt_cant += valor;
                            }
                            // Returns true once row 0 has been taken into the totals.
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { }

            // Reached on no rows or any caught exception, with the totals as they stood at that
            // point.
            return false;
        }
    }
}
