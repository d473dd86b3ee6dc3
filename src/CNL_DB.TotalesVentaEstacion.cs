/*
 * Runs reporting queries against stored procedures through OleDb and turns the result rows into
 * ref totals, a Boolean, a status letter or a '$'-separated text list. Every method follows one
 * path: pick a procedure name and a positional parameter array with MyCompania first, open a new
 * connection from MyConnectionString_01, fill a DataTable through an OleDbDataAdapter, then read
 * the rows. Most totals methods use ii_GBanca and ii_Work_Con_900 to choose between a plain
 * procedure and its _W9 twin, which takes ii_FDec as an extra last argument. Each call opens and
 * disposes its own connection, so the methods need no call order and keep no state between calls.
 * Exceptions are caught and reported as false, "" or "N".
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace TELVADEX
{
    public partial class CNL_DB
    {

        /// <summary>
        /// Sums column 0 of every returned row into rr_tt_valor and column 1 into rr_tt_cant, for
        /// one station and lottery over a date-time range. Returns true only when the procedure
        /// yields at least one row. With zero rows it returns false with both totals at 0. Example:
        /// rows (150.00, 3) and (DBNull, 2) give rr_tt_valor 150.00 and rr_tt_cant 5.
        /// </summary>
        public Boolean lee_BE_jugada_total_EstXLot(String ii_Estacion, String ii_Loteria,
                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                      Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            // The totals are zeroed first, so an early false leaves them at 0. A parse failure
            // partway through the row loop still returns false, but with the sums gathered up to
            // that row.
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Only ii_GBanca 6, 11, 13 or 15 together with ii_Work_Con_900 false use the
            // five-argument procedure. Any other bank value, or ii_Work_Con_900 true, takes the
            // _W9 procedure. Example: 11 with false goes plain, while 11 with true, or 7 with
            // false, goes to _W9.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LBEJugadaTotal_EstXLot ?,?,?,?,?";
                // OleDb binds "?" markers by position, not by name, so this array's order must
                // match the procedure's argument order. In a custom date format, "/" and ":" stand
                // for the current culture's date and time separators, so the text sent follows
                // that culture.
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                S_S = " LBEJugadaTotal_EstXLot_W9 ?,?,?,?,?,?";
                // The _W9 call adds ii_FDec as a sixth positional argument after the two dates.
                // The placeholder list in the command text and this array must stay the same
                // length.
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The using block disposes, and so closes, the connection on every exit, including
                // the returns inside the inner try. The outer catch handles exceptions thrown
                // while constructing the connection, which the inner try does not enclose.
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        // A null element is sent as an empty string, because "" is handed to
                        // AddWithValue in its place. The "?" name plays no part in positional
                        // binding.
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            Decimal _M_02;
                            _M_02 = 0;
                            for (int _x_02 = 0; _x_02 < _t_02; _x_02++)
                            {
                                // DBNull cells are skipped, so they add nothing instead of failing
                                // in Decimal.Parse.
                                if (dataTable.Rows[_x_02][0] != DBNull.Value)
                                {
                                    // The cell goes through ToString and Decimal.Parse, both
                                    // culture-dependent, rather than a direct cast. Any numeric
                                    // column type is accepted as long as its text parses back to a
                                    // Decimal.
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][0].ToString());
                                    rr_tt_valor = rr_tt_valor + _M_02;
                                }
                                if (dataTable.Rows[_x_02][1] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][1].ToString());
                                    rr_tt_cant = rr_tt_cant + _M_02;
                                }
                            }
                            // Reached only after every row has been added to both totals.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        // Open, Fill and Parse failures all arrive here as a plain false, which
                        // the caller cannot tell apart from an empty result.
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            // Reached only when the procedure returned no rows; both totals are still 0.
            return false;
        }

        /// <summary>
        /// Works like lee_BE_jugada_total_EstXLot but calls LBMJugadaTotal_EstXLot or its _W9 twin.
        /// Column 0 of all rows sums into rr_tt_valor and column 1 into rr_tt_cant, and true needs
        /// at least one row.
        /// </summary>
        public Boolean lee_BM_jugada_total_EstXLot(String ii_Estacion, String ii_Loteria,
                                      DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                      Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                                      ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // The same bank rule applies: 6, 11, 13 or 15 with ii_Work_Con_900 false pick the
            // five-argument procedure, and every other combination picks the six-argument _W9 one.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LBMJugadaTotal_EstXLot ?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                // ii_FDec travels as the last positional argument only on this path.
                S_S = " LBMJugadaTotal_EstXLot_W9 ?,?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        // Binding is positional, so the array order is the procedure's argument
                        // order. Nulls become "".
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            Decimal _M_02;
                            _M_02 = 0;
                            for (int _x_02 = 0; _x_02 < _t_02; _x_02++)
                            {
                                // A null cell adds nothing. A non-null cell whose text does not
                                // parse as a Decimal throws and ends the method with false.
                                if (dataTable.Rows[_x_02][0] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][0].ToString());
                                    rr_tt_valor = rr_tt_valor + _M_02;
                                }
                                if (dataTable.Rows[_x_02][1] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][1].ToString());
                                    rr_tt_cant = rr_tt_cant + _M_02;
                                }
                            }
                            // True here means at least one row was summed, even if every cell was
                            // DBNull.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            // Zero rows give false with both totals still 0.
            return false;
        }

        /// <summary>
        /// Works like lee_BE_jugada_total_EstXLot against LBCJugadaTotal_EstXLot or its _W9 twin,
        /// summing all rows. Example: a single row (0, 0) still returns true with both totals 0, so
        /// true signals that a row came back, not that anything was sold.
        /// </summary>
        public Boolean lee_BC_jugada_total_EstXLot(String ii_Estacion, String ii_Loteria,
                              DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                              Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                              ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // A plain procedure is used only for banks 6, 11, 13 or 15 with ii_Work_Con_900 false.
            // Every other case adds ii_FDec and calls _W9.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LBCJugadaTotal_EstXLot ?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                // The sixth placeholder pairs with ii_FDec at the end of the array.
                S_S = " LBCJugadaTotal_EstXLot_W9 ?,?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        // Parameters are added in array order, with null sent as "".
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            Decimal _M_02;
                            _M_02 = 0;
                            for (int _x_02 = 0; _x_02 < _t_02; _x_02++)
                            {
                                // Column 0 feeds rr_tt_valor and column 1 feeds rr_tt_cant. Nulls
                                // are skipped, and an unparsable cell throws into the inner catch.
                                if (dataTable.Rows[_x_02][0] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][0].ToString());
                                    rr_tt_valor = rr_tt_valor + _M_02;
                                }
                                if (dataTable.Rows[_x_02][1] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][1].ToString());
                                    rr_tt_cant = rr_tt_cant + _M_02;
                                }
                            }
                            // Returned only after the loop has covered every row.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            // No rows: false, totals 0.
            return false;
        }

        /// <summary>
        /// Works like lee_BE_jugada_total_EstXLot against LBIJugadaTotal_EstXLot or its _W9 twin.
        /// Rows are summed per column into the two ref totals, and the method returns true only
        /// when at least one row arrived.
        /// </summary>
        public Boolean lee_BI_jugada_total_EstXLot(String ii_Estacion, String ii_Loteria,
                                  DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                  Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                                  ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // The bank and flag test chooses the five-argument procedure for 6, 11, 13 or 15 with
            // ii_Work_Con_900 false, and _W9 otherwise.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LBIJugadaTotal_EstXLot ?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                // Only this path passes ii_FDec.
                S_S = " LBIJugadaTotal_EstXLot_W9 ?,?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            Decimal _M_02;
                            _M_02 = 0;
                            for (int _x_02 = 0; _x_02 < _t_02; _x_02++)
                            {
                                // Each row adds its non-null column 0 to the value total and its
                                // non-null column 1 to the count total.
                                if (dataTable.Rows[_x_02][0] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][0].ToString());
                                    rr_tt_valor = rr_tt_valor + _M_02;
                                }
                                if (dataTable.Rows[_x_02][1] != DBNull.Value)
                                {
                                    _M_02 = Decimal.Parse(dataTable.Rows[_x_02][1].ToString());
                                    rr_tt_cant = rr_tt_cant + _M_02;
                                }
                            }
                            // At least one row was read.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            // The procedure returned no rows.
            return false;
        }

        /// <summary>
        /// Returns a '$'-separated list of winning tickets with their prize amounts. It also fills
        /// the count and value totals through ref. It returns "" with both totals at 0 when nothing
        /// matched, when opening the connection fails or when a row cannot be read.
        /// </summary>
        public String lee_Ticket_Ganadores_XTrama(String ii_Estacion, String ii_Loteria,
                             DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
                             Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                             ref Decimal rr_cant_ticket_gano, ref Decimal rr_valor_ticket_gano)
        {

            String S_S = "";
            // DD_S_Factor divides every reported amount. It stays 1 unless the bank and factor
            // test in the row loop sets it.
            Decimal DD_S_Factor = 1;
            Boolean B_S_Work_Horas = false;
            rr_cant_ticket_gano = 0;
            rr_valor_ticket_gano = 0;

            String _S_sec_ticket = "";
            String _S_doc_ticket = "";
            String _S_Tipo_jugada = "";
            Decimal _N_Factor = 0;
            DateTime _D_Fecha = DateTime.Now;
            String _AX_S = "";

            String _S_Query_01 = "";
            Object[] _P_S;
            Decimal _N_Valor_Acertado = 0;
            Decimal _N_Valor_Apostado = 0;
            Decimal _N_Valor_Gano = 0;


            // A non-empty ii_Loteria calls LTicketGanaXLot with the lottery as third argument and
            // sends "N" rows to per-lottery lookups further down. An empty one calls
            // LTicketGanaXGen with three arguments. Only ii_Fecha_Ini is sent, formatted as a date
            // without time.
            if (ii_Loteria != "")
            {
                _S_Query_01 = " LTicketGanaXLot ?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Loteria, ii_Fecha_Ini.ToString("yyyy/MM/dd") };
            }
            else
            {
                _S_Query_01 = " LTicketGanaXGen ?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd") };
            }

            DataTable dataTable = new DataTable(Lee_DTName("DT02"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = _S_Query_01;
                        // Positional binding: the array order must match the chosen procedure's
                        // argument list.
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            // The separator goes before each entry, so a non-empty result always
                            // starts with "$". Example: two rows give "$A1|D1|200.00$A2|D2|50.00".
                            String _S_separador = "$";
                            S_S = "";
                            for (int _x_02 = 0; _x_02 < _t_02; _x_02++)
                            {
                                // Reset for each row so a factor computed for one ticket does not
                                // carry into the next.
                                DD_S_Factor = 1;
                                // Sequence and document are trimmed and upper-cased before being
                                // written into the list and passed to the per-ticket lookups.
                                _S_sec_ticket = dataTable.Rows[_x_02]["sec_ticket_9011"].ToString().Trim().ToUpper();
                                _S_doc_ticket = dataTable.Rows[_x_02]["doc_ticket_9011"].ToString().Trim().ToUpper();
                                _S_Tipo_jugada = dataTable.Rows[_x_02]["tipo_jugada_9011"].ToString().Trim().ToUpper();
                                // These direct casts throw InvalidCastException when a cell is
                                // DBNull or of another type. The inner catch then zeroes both
                                // totals and returns "".
                                _D_Fecha = (DateTime)dataTable.Rows[_x_02]["fecha_act_9011"];
                                _N_Factor = (Decimal)dataTable.Rows[_x_02]["valor_L08_9011"];

                                _N_Valor_Apostado = (Decimal)(dataTable.Rows[_x_02]["valor_ticket_9011"]);
                                _N_Valor_Gano = (Decimal)(dataTable.Rows[_x_02]["valor_ganara_9011"]);

                                // Scaling needs all three conditions at once: a bank of 6, 11, 13
                                // or 15, a positive stored factor, and ii_Work_Con_900 true. That
                                // flag value is the one that sends the totals methods to their _W9
                                // procedures.
                                if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && _N_Factor > 0 && ii_Work_Con_900 == true)
                                {
                                    // Example: with a stored factor of 200 and ii_FDec of 100,
                                    // DD_S_Factor is 2, so a 50.00 bet and a 400.00 prize are
                                    // reported as 25.00 and 200.00. A zero ii_FDec here throws
                                    // DivideByZeroException, which the inner catch turns into "".
                                    DD_S_Factor = _N_Factor / ii_FDec;
                                }

                                // _AX_S is cleared for each row and set to "X" when the ticket's
                                // fecha_act_9011 is earlier than ii_Fecha_Ini.
                                _AX_S = "";
                                if (_D_Fecha < ii_Fecha_Ini)
                                {
                                    _AX_S = "X";
                                }

                                // Every row counts toward rr_cant_ticket_gano whatever its play
                                // type, while only "C" and "N" rows add to rr_valor_ticket_gano.
                                rr_cant_ticket_gano = rr_cant_ticket_gano + 1;
                                // For "C" rows the bet and prize stored in the row are used, each
                                // divided by DD_S_Factor. Example: a prize of 400.00 with factor 2
                                // adds 200.00 to the value total.
                                if (_S_Tipo_jugada == "C")
                                {
                                    _N_Valor_Apostado = _N_Valor_Apostado / DD_S_Factor;
                                    _N_Valor_Gano = _N_Valor_Gano / DD_S_Factor;
                                    rr_valor_ticket_gano = rr_valor_ticket_gano + _N_Valor_Gano;
                                }
                                // For "N" rows the row's own amounts are replaced by per-ticket
                                // lookups, and only then scaled.
                                if (_S_Tipo_jugada == "N")
                                {

                                    // With a lottery, bet and prize come from two separate calls
                                    // keyed by station, ticket sequence, document and lottery,
                                    // each divided by the same factor.
                                    if (ii_Loteria != "")
                                    {
                                        _N_Valor_Apostado = Lee_Tiket_X_Loteria_Valor(ii_Estacion, _S_sec_ticket, _S_doc_ticket, ii_Loteria);
                                        _N_Valor_Apostado = _N_Valor_Apostado / DD_S_Factor;
                                        _N_Valor_Gano = Lee_Tiket_X_Loteria_Gano(ii_Estacion, _S_sec_ticket, _S_doc_ticket, ii_Loteria);
                                        _N_Valor_Gano = _N_Valor_Gano / DD_S_Factor;
                                        rr_valor_ticket_gano = rr_valor_ticket_gano + _N_Valor_Gano;
                                    }
                                    else
                                    {
                                        // Without a lottery, one call fills both amounts through
                                        // ref. Its Boolean result goes into B_S_Work_Horas, and
                                        // the division and sum run whatever that result is.
                                        B_S_Work_Horas = Lee_Tiket_X_Gen_Valor(ii_Estacion, _S_sec_ticket, _S_doc_ticket, ref _N_Valor_Apostado, ref _N_Valor_Gano);
                                        _N_Valor_Apostado = _N_Valor_Apostado / DD_S_Factor;
                                        _N_Valor_Gano = _N_Valor_Gano / DD_S_Factor;
                                        rr_valor_ticket_gano = rr_valor_ticket_gano + _N_Valor_Gano;
                                    }
                                }

                                if (_S_Tipo_jugada == "C")
                                {
                                    _N_Valor_Acertado = _N_Valor_Acertado + (_N_Valor_Gano / DD_S_Factor);
                                }
                                // Rows of any other play type still get an entry, carrying the
                                // unscaled valor_ganara_9011. The amount format always shows two
                                // decimals and no group separators: 1234.5 becomes "1234.50" and
                                // 0.5 becomes "0.50". The decimal mark follows the current
                                // culture.
                                S_S = S_S + _S_separador + _S_sec_ticket + "|" + _S_doc_ticket + "|" + _N_Valor_Gano.ToString("############0.00");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failure on any row discards the whole list and the totals built from
                        // earlier rows.
                        rr_cant_ticket_gano = 0;
                        rr_valor_ticket_gano = 0;
                        return "";
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
            return S_S;
        }


        /// <summary>
        /// Lists the entries LIngresoGasto returns for a station, date range and ii_Tipo, as
        /// "$type|description|amount" entries. Returns "" when the procedure yields no rows or
        /// anything fails.
        /// </summary>
        public String lee_Ingresos(String ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
           String ii_Tipo, ref Decimal rr_tt_ingreso)
        {

            rr_tt_ingreso = 0;
            Boolean B_S = false;
            String _S_tipo_doc = "";
            String _S_descr = "";
            Decimal _N_cantidad;
            _N_cantidad = 0;
            String _S_Query_01 = "";
            _S_Query_01 = " LIngresoGasto ?,?,?,?,?";
            // Both dates go as date-only strings. Lee_IngresoyGastoXEF calls the same procedure
            // with full timestamps instead.
            Object[] _P_S = new Object[] { MyCompania, ii_Estacion, ii_Fecha_Ini.ToString("yyyy/MM/dd"),
             ii_Fecha_Fin.ToString("yyyy/MM/dd"),
             ii_Tipo };
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = _S_Query_01;
                        // Positional binding: company, station, start, end, type.
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            String _S_32_Res = "";
                            String _S_separador = "$";
                            for (int _x_02 = 0; _x_02 < _t_02; _x_02++)
                            {
                                // The document type is upper-cased, but the description is only
                                // trimmed, so its letter case reaches the caller unchanged.
                                _S_tipo_doc = (dataTable.Rows[_x_02]["tipo_doc_9015"].ToString().Trim().ToUpper());
                                _S_descr = (dataTable.Rows[_x_02]["descr_0013"].ToString().Trim());
                                // A DBNull or non-decimal valor_deb_9015 fails this cast, and the
                                // whole result becomes "".
                                _N_cantidad = (Decimal)(dataTable.Rows[_x_02]["valor_deb_9015"]);
                                // Each entry is prefixed with "$" and its amount formatted with
                                // two decimals. Example: two rows give "$T1|desc
                                // one|1500.00$T2|desc two|20.00".
                                _S_32_Res = _S_32_Res + _S_separador + _S_tipo_doc + "|" + _S_descr + "|" + _N_cantidad.ToString("############0.00");
                            }
                            // Returned only after every row has been appended.
                            return _S_32_Res;
                        }
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
            return "";

        }

        /// <summary>
        /// Looks up the LIngresoGasto entry recorded at the moment ii_Fecha_act for a station and
        /// type, and returns its transaction sequence and document through ref. True means at least
        /// one row came back.
        /// </summary>
        public Boolean Lee_IngresoyGastoXEF(String ii_Estacion, DateTime ii_Fecha_act, String ii_Tipo,
        ref String rr_Sec_Cargo, ref String rr_Doc_Cargo)
        {

            Boolean B_S = false;
            rr_Sec_Cargo = "";
            rr_Doc_Cargo = "";
            String _S_tipo_doc = "";
            String _S_descr = "";
            Decimal _N_cantidad;
            _N_cantidad = 0;
            String _S_Query_01 = "";
            _S_Query_01 = " LIngresoGasto ?,?,?,?,?";
            // The same timestamp is sent as both start and end, so the range passed is that single
            // second.
            Object[] _P_S = new Object[] { MyCompania, ii_Estacion, ii_Fecha_act.ToString("yyyy/MM/dd HH:mm:ss"),
             ii_Fecha_act.ToString("yyyy/MM/dd HH:mm:ss"),
             ii_Tipo };
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = _S_Query_01;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            // Only row 0 is read and any further rows are ignored. The inner
                            // braces just form a scope.
                            Int32 _x_02 = 0;
                            {
                                // The sequence is trimmed and upper-cased, while the document is
                                // only trimmed.
                                rr_Sec_Cargo = (dataTable.Rows[_x_02]["sec_tra_9015"].ToString().Trim().ToUpper());
                                rr_Doc_Cargo = (dataTable.Rows[_x_02]["doc_tra_9015"].ToString().Trim());
                                return true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // On any failure both ref strings are still "", as set at entry.
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            // No rows: false with empty sequence and document.
            return false;
        }
        /// <summary>
        /// Looks up a record by serial through LRecargaXS and returns the first row's status,
        /// trimmed and upper-cased, through rr_statu.
        /// </summary>
        public Boolean Lee_Recarga_XS(String ii_Serial
                               , ref String rr_statu, ref String rr_Serial_Tel)
        {

            Boolean B_S = false;
            rr_statu = "";
            rr_Serial_Tel = "";
            String _S_Query_01 = "";
            _S_Query_01 = " LRecargaXS ?,?";
            // Two positional arguments: company, then the serial as given.
            Object[] _P_S = new Object[] { MyCompania, ii_Serial };

            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = _S_Query_01;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            // Only row 0 is examined.
                            Int32 _x_02 = 0;
                            {
                                rr_statu = (dataTable.Rows[_x_02]["statu_9223"].ToString().Trim().ToUpper());
                                // Whenever a row is found, rr_Serial_Tel gets the fixed text "No
                                // Disponible". With no row or an error, both ref strings stay "".
                                rr_Serial_Tel = "No Disponible";
                                return true;
                            }
                        }

                    }
                    catch (Exception)
                    {
                        // Errors return false with both outputs empty, like the no-row case.
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true when LCambioTurno yields at least one row for the station at ii_Fecha_act.
        /// A query error also returns false, so false means either no row or a failure.
        /// </summary>
        public Boolean lee_Cuadre_CambioTurno(String ii_Estacion, DateTime ii_Fecha_act)

        {

            Boolean B_S = false;

            String _S_Query_01 = "";
            _S_Query_01 = " LCambioTurno ?,?,?";
            // The full timestamp is sent, down to seconds.
            Object[] _P_S = new Object[] { MyCompania, ii_Estacion, ii_Fecha_act.ToString("yyyy/MM/dd HH:mm:ss") };

            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = _S_Query_01;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        // Only the row count matters; no column is read.
                        if (_t_02 <= 0)
                        {
                            return false;
                        }
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "X" or "N" for a station's day, after a user check.
        /// </summary>
        public String lee_Cuadre_CambioTurno_DelDia(DateTime ii_Fecha_act, String ii_Usuario, String ii_Estacion)
        {

            Boolean B_S = false;
            String _S_Res = "N";
            // clave_ready_Esp runs first with the user, "A-PRCT" and "o". When it returns false,
            // "X" comes back without any query.
            if (clave_ready_Esp(ii_Usuario, "A-PRCT", "o") == false)
                return "X";

            String _S_Query_01 = "";
            _S_Query_01 = " LCambioTurnoDD ?,?,?";
            // Only the date part of ii_Fecha_act is sent.
            Object[] _P_S = new Object[] { MyCompania, ii_Estacion,
             ii_Fecha_act.ToString("yyyy/MM/dd") };

            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = _S_Query_01;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        // "N" when no rows came back, "X" when at least one did; errors also give
                        // "N". Because a failed user check also returns "X", the result alone does
                        // not tell a refused user from a found row.
                        if (_t_02 <= 0)
                        {
                            return "N";
                        }
                        return "X";
                    }
                    catch (Exception)
                    {
                        return "N";
                    }
                }
            }
            catch (Exception)
            {
                return "N";
            }
        }

        /// <summary>
        /// Reads totals for one ticket sequence from the first returned row only; unlike the
        /// lottery methods, nothing is summed across rows.
        /// </summary>
        public Boolean Lee_total_VentaXSec(String ii_Estacion, String ii_sec_ticket,
                              DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                              Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                              ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Same bank rule: 6, 11, 13 or 15 with ii_Work_Con_900 false use LTVentaTicketXSec,
            // anything else uses the _W9 variant with ii_FDec.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LTVentaTicketXSec ?,?,?,?,?";
                // ii_sec_ticket is the third positional argument, ahead of the two timestamps.
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_sec_ticket,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                S_S = " LTVentaTicketXSec_W9 ?,?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_sec_ticket,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            // rr_tt_valor comes from column 0 of row 0 when it is not null.
                            if (dataTable.Rows[0][0] != DBNull.Value)
                            {
                                rr_tt_valor = Decimal.Parse(dataTable.Rows[0][0].ToString());
                            }
                            // The count is read only when the value is positive. Examples: a first
                            // row of (0, 4) or (DBNull, 4) returns true with both totals 0, while
                            // (80.00, 4) gives 80.00 and 4.
                            if (rr_tt_valor > 0)
                            {
                                if (dataTable.Rows[0][1] != DBNull.Value)
                                {
                                    rr_tt_cant = Decimal.Parse(dataTable.Rows[0][1].ToString());
                                }
                            }
                            // True for any returned row, even when both totals stay 0.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            // No rows: false, totals 0.
            return false;
        }

        /// <summary>
        /// Reads one ticket sequence's totals from the first row of LTicketGanadoresXSec or its _W9
        /// twin. The count is taken only when the value is positive.
        /// </summary>
        public Boolean Lee_total_TicketGanadoresXSec(String ii_Estacion, String ii_sec_ticket,
                              DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                              Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                              ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // The bank and flag test matches the other totals methods, and the sixth argument
            // ii_FDec is sent only on the _W9 path.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LTicketGanadoresXSec ?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_sec_ticket,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                S_S = " LTicketGanadoresXSec_W9 ?,?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion, ii_sec_ticket,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            // Column 0 of row 0 becomes the value. A DBNull leaves it at 0, which
                            // also blocks the count below.
                            if (dataTable.Rows[0][0] != DBNull.Value)
                            {
                                rr_tt_valor = Decimal.Parse(dataTable.Rows[0][0].ToString());
                            }
                            // Example: a row of (0, 2) returns true with both totals 0; (35.00, 2)
                            // gives 35.00 and 2.
                            if (rr_tt_valor > 0)
                            {
                                if (dataTable.Rows[0][1] != DBNull.Value)
                                {
                                    rr_tt_cant = Decimal.Parse(dataTable.Rows[0][1].ToString());
                                }
                            }
                            // True as soon as a row exists; extra rows are ignored.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Reads station-wide totals over a date-time range from the first row of LTicketFutuXGen
        /// or its _W9 twin. It takes no lottery or sequence argument, so the calls carry four or
        /// five placeholders instead of five or six.
        /// </summary>
        public Boolean lee_ticket_futurista_xGen(String ii_Estacion,
                              DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                              Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                              ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Plain procedure only for banks 6, 11, 13 or 15 with ii_Work_Con_900 false.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LTicketFutuXGen ?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                // ii_FDec is the fifth and last argument here.
                S_S = " LTicketFutuXGen_W9 ?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            if (dataTable.Rows[0][0] != DBNull.Value)
                            {
                                rr_tt_valor = Decimal.Parse(dataTable.Rows[0][0].ToString());
                            }
                            // The count is read only when the value from column 0 is above 0, so a
                            // zero or null value leaves both totals at 0.
                            if (rr_tt_valor > 0)
                            {
                                if (dataTable.Rows[0][1] != DBNull.Value)
                                {
                                    rr_tt_cant = Decimal.Parse(dataTable.Rows[0][1].ToString());
                                }
                            }
                            // True for any returned row, including one whose totals stay 0.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Reads station sales totals over a date-time range from the first row of LTVentaTicket or
        /// its _W9 twin, with the same value-then-count rule as the other single-row methods.
        /// </summary>
        public Boolean lee_ventas_ticket(String ii_Estacion,
                              DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                              Int32 ii_GBanca, Boolean ii_Work_Con_900, Decimal ii_FDec,
                              ref Decimal rr_tt_cant, ref Decimal rr_tt_valor)
        {

            String S_S = "";
            Object[] _P_S;

            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // The bank and flag choice between the four-argument and five-argument procedures
            // matches lee_ticket_futurista_xGen.
            if ((ii_GBanca == 6 || ii_GBanca == 11 || ii_GBanca == 13 || ii_GBanca == 15) && ii_Work_Con_900 == false)
            {
                S_S = " LTVentaTicket ?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss") };
            }
            else
            {
                S_S = " LTVentaTicket_W9 ?,?,?,?,?";
                _P_S = new Object[] { MyCompania, ii_Estacion,
                 ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"), ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"), ii_FDec };
            }
            DataTable dataTable = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (
                  OleDbConnection oleConn_01 =
                    new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        oleConn_01.Open();
                        OleDbCommand cmd = oleConn_01.CreateCommand();
                        cmd.CommandText = S_S;
                        foreach (Object _P_x in _P_S)
                            cmd.Parameters.AddWithValue("?", _P_x ?? "");
                        OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                        dataAdapter.SelectCommand = cmd;
                        dataAdapter.Fill(dataTable);
                        Int64 _t_02 = dataTable.Rows.Count;
                        if (_t_02 > 0)
                        {
                            // Column 0 of row 0 is parsed through its text; a value that does not
                            // parse throws into the inner catch, returning false.
                            if (dataTable.Rows[0][0] != DBNull.Value)
                            {
                                rr_tt_valor = Decimal.Parse(dataTable.Rows[0][0].ToString());
                            }
                            // Example: a first row of (1200.00, 48) gives 1200.00 and 48, while
                            // (0, 48) leaves the count at 0.
                            if (rr_tt_valor > 0)
                            {
                                if (dataTable.Rows[0][1] != DBNull.Value)
                                {
                                    rr_tt_cant = Decimal.Parse(dataTable.Rows[0][1].ToString());
                                }
                            }
                            // True once any row came back.
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            // No rows: false with both totals 0.
            return false;
        }
    }

}
