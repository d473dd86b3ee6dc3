/*
 * Reads play totals for twelve game kinds, each through its own pair of stored procedures. Every
 * method follows the same path: clear the two ref totals, decide from ii_GBanca whether
 * ii_Work_Con_900 may stay set, pick the plain procedure or its _W9 variant, then bind company,
 * station and date range by position over a fresh OleDb connection. The first result row's column
 * 0 goes into rr_tt_valor and column 1 into rr_tt_cant. The bool result tells the caller whether a
 * row was read. The methods share only MyConnectionString_01, MyCompania and Lee_DTName, and can
 * be called in any order.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX {
    public partial class CNL_DB {

        //---------------------------
        public bool lee_S6_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor){
            // Totals the value and count returned by LS6JugadaTotal for one station and date range
            // into the two ref outputs. The result is true only when a row was read; on false the
            // outputs are normally 0.
            String _select = "";
            // Both outputs are cleared before anything can fail, so an empty result or an early
            // exception leaves 0 in them instead of the caller's earlier values.
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Only ii_GBanca values 6, 11, 13 and 15 may keep ii_Work_Con_900; every other value
            // forces it to false. Example: GBanca 13 with the flag true selects the _W9 procedure,
            // while GBanca 7 with the flag true falls to default, runs the four-argument procedure
            // and ignores ii_FDec.
            switch (ii_GBanca){ // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // From here on the flag controls two things that must agree: the number of ?
            // placeholders in the EXEC text and whether the fifth parameter is added below. Four
            // placeholders with five parameters, or five with four, would not line up.
            if (!ii_Work_Con_900){
                _select = " EXEC LS6JugadaTotal ?,?,?,?";
            }
            else{
                _select = " EXEC LS6JugadaTotal_W9 ?,?,?,?,?";
            }
            // The table is created outside the try blocks and filled inside them; its name comes
            // from Lee_DTName and plays no part in the totals.
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            // The outer catch covers failures the inner one cannot reach, such as the
            // OleDbConnection constructor rejecting a malformed connection string. Both catches
            // fall through to return false.
            try{
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)){
                    try{
                        // The using block disposes the connection on every exit path, including
                        // the early returns inside the loop.
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        // OleDb binds ? placeholders by position, not by name, so these names are
                        // ignored and the order company, station, start, end and then fdec must
                        // match the procedure's parameter order. A null company or station is sent
                        // as an empty string.
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // Dates are sent as text, not as DateTime values. In a .NET custom format,
                        // '/' and ':' are replaced by the current culture's date and time
                        // separators, so the text follows that culture. The layout is a four-digit
                        // year, month, day and 24-hour time.
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        // The connection is already open, so Fill runs the EXEC and loads the rows
                        // into dt, and it leaves the connection open for the using block to close.
                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // When no row comes back, the outputs stay 0 and the method reports false.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++){
                            // Column 0 feeds the value total and column 1 feeds the count total. A
                            // DBNull cell is skipped, so a null sum leaves that output at 0. Each
                            // cell goes through its string form and then current-culture
                            // Decimal.Parse.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // This return sits inside the loop, so true comes back right after row
                            // 0. Only that row's two columns reach the outputs, and later rows are
                            // never read.
                            return true;
                        }
                    }
                    catch (Exception Dato){}
                }
            }
            catch (Exception Dato){}

            // This line is reached after any caught exception. If column 0 parsed but column 1
            // threw, rr_tt_valor keeps row 0's value while the method returns false, so a false
            // result does not guarantee that both outputs are 0.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_CC_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Same procedure as lee_S6_jugada_total, but backed by LCCJugadaTotal and
            // LCCJugadaTotal_W9. rr_tt_valor gets column 0 and rr_tt_cant gets column 1 of the
            // first result row.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Cases 6, 11, 13 and 15 keep the caller's flag as given. Example: GBanca 15 with the
            // flag false still runs the plain procedure, because the switch can only clear the
            // flag and never sets it.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The _W9 text carries a fifth placeholder, filled by ii_FDec further down; the plain
            // text takes four.
            if (!ii_Work_Con_900) {
                _select = " EXEC LCCJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LCCJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        // The order of these calls is the contract with the procedure, because
                        // OleDb matches ? by position.
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // An empty result returns false with both totals still 0 from the reset
                        // above.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // Returning here stops after the first row, so the outputs reflect row
                            // 0 only.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // Any exception swallowed by either catch ends here with false.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_JP_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Reads the first row of LJPJugadaTotal, or of its _W9 form, into value and count
            // totals for the given station and interval.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // The default branch rewrites the parameter copy only; the caller's own bool is not
            // changed because it is passed by value.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // With the flag false, the EXEC takes exactly company, station, start and end.
            if (!ii_Work_Con_900) {
                _select = " EXEC LJPJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LJPJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // The fifth argument is added only on the _W9 path, keeping the parameter
                        // count equal to the placeholder count chosen above.
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // A zero row count means nothing to total, so the method reports false.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // Example: if row 0 holds 1500.00 and 12, rr_tt_valor becomes 1500.00
                            // and rr_tt_cant becomes 12. If column 1 is DBNull, rr_tt_cant stays 0
                            // and the result is still true.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // This is the exit for exceptions from Open, Fill or Decimal.Parse.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_QE_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Totals for LQEJugadaTotal, with the same flag rules, parameter order and first-row
            // reading as the methods above.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Four GBanca values allow the _W9 path; for any other value the plain procedure is
            // always used.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The chosen string is passed to the command below unchanged, so the procedure name
            // and the placeholders are fixed here.
            if (!ii_Work_Con_900) {
                _select = " EXEC LQEJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LQEJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // Start and end go in as formatted strings, so the database side converts
                        // them back to dates.
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // With no rows, the outputs keep the 0 set at entry.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // Control leaves on the first iteration, so the loop bound matters
                            // only in deciding whether row 0 exists.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // This false covers both an exception and a connection that could not be built.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_PE_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Fills rr_tt_valor and rr_tt_cant from LPEJugadaTotal or LPEJugadaTotal_W9 for one
            // station and date range.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Example: GBanca 6 with the flag true keeps it and sends ii_FDec as the fifth
            // argument; GBanca 0 clears it.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The two EXEC texts differ only in the _W9 suffix and the extra placeholder.
            if (!ii_Work_Con_900) {
                _select = " EXEC LPEJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LPEJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        // Parameter names are labels only; the position of each AddWithValue call
                        // is what the procedure sees.
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // Returning here inside the using still disposes the connection.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // A non-null cell is added to the running total, which starts at 0
                            // from the reset, so the output equals row 0's cell.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // True is returned after row 0 is handled; any further rows are not
                            // examined.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // Any caught exception lands here; partial values may remain in the outputs.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_PDE_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Same pattern as the other readers, backed by LPDEJugadaTotal and its _W9 form.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // ii_GBanca acts as a gate only: any value outside 6, 11, 13 and 15 disables the _W9
            // path.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The four-placeholder text goes with the four parameters added unconditionally below.
            if (!ii_Work_Con_900) {
                _select = " EXEC LPDEJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LPDEJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // ii_FDec is sent as a Decimal and, unlike the dates, is not turned into
                        // text.
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // An empty table gives false and both totals at 0.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // Cells are converted through ToString and Decimal.Parse, both under
                            // the current culture, so the decimal separator round-trips
                            // consistently.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // The first row decides the result; later rows make no difference.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // This is the fallback false after an exception in either try.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_TE_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Reads value and count totals from LTEJugadaTotal, or from LTEJugadaTotal_W9 when
            // GBanca permits and the flag is set.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Only GBanca 6, 11, 13 or 15 with the flag true produces the five-argument call.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // Procedure chosen: plain for the flag false, _W9 for the flag true.
            if (!ii_Work_Con_900) {
                _select = " EXEC LTEJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LTEJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        // A null station becomes an empty string instead of a null parameter
                        // value.
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // No rows gives false with the outputs left at 0.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // Column 0 is the value side and column 1 the count side, in that
                            // fixed position order.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // The method exits after row 0, so only the first row counts.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // This false is reached only through a caught exception.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_TDE_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Totals from LTDEJugadaTotal or its _W9 variant, read the same way as the other
            // methods in this file.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Example: GBanca 11 with the flag true gives a call to LTDEJugadaTotal_W9 with five
            // arguments.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The placeholder count here and the conditional fdec add below must change together.
            if (!ii_Work_Con_900) {
                _select = " EXEC LTDEJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LTDEJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        // The company comes from the shared MyCompania, not from a parameter, so
                        // every reader here filters on the same company.
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // A procedure that returns no rows gives false, not zero totals with true.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // A DBNull cell leaves its total at the 0 set at entry instead of
                            // throwing during parsing.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // Only row 0 is read before the method returns true.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // An exception in either try block makes the method return false here.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_BE_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Reads the first row of LBEJugadaTotal, or of its _W9 form, into the value and count
            // outputs.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // A GBanca outside the four listed cases silently turns off the _W9 path for this
            // call.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The text starts with a space before EXEC, as in every method in this file.
            if (!ii_Work_Con_900) {
                _select = " EXEC LBEJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LBEJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // The fifth parameter exists only on the path where the _W9 text has five
                        // placeholders.
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // Zero rows returns false, and the reset leaves both outputs at 0.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // Example: column 0 is DBNull and column 1 is 3, so rr_tt_valor stays
                            // 0, rr_tt_cant becomes 3, and the method returns true.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // The method returns after handling the first row.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // Any exception from opening, filling or parsing ends here.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_BM_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Same procedure as the other methods, using LBMJugadaTotal and LBMJugadaTotal_W9.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // The four listed cases keep the flag as passed; every other GBanca forces the plain
            // procedure.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The plain EXEC has four placeholders, matched by the four parameters always added
            // below.
            if (!ii_Work_Con_900) {
                _select = " EXEC LBMJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LBMJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        // The end date is formatted the same way as the start; the interval bounds
                        // are whatever the caller passes, unchanged.
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // Empty result: false, with both totals at 0.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // Values are summed into outputs that start at 0, so row 0's cells
                            // become the totals.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // The result is decided on the first iteration.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // This false is the catch-all after a swallowed exception.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_BC_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Totals from LBCJugadaTotal or LBCJugadaTotal_W9 for one station and date range.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // Example: GBanca 4 with the flag true hits default, so the flag becomes false and the
            // plain four-argument call runs.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // The flag chosen above also decides whether ii_FDec is bound below.
            if (!ii_Work_Con_900) {
                _select = " EXEC LBCJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LBCJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        // These are positional bindings; inserting a parameter anywhere but at the
                        // end shifts every later ? by one.
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // An empty table gives false.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // DBNull checks guard each column separately, so one null column does
                            // not stop the other from being read.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // After row 0, the method returns true.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // Exceptions from the inner work or from building the connection reach this false.
            return false;
        }
        //---------------------------

        //---------------------------
        public bool lee_BI_jugada_total(String ii_Estacion, DateTime ii_fecha_ini, DateTime ii_fecha_fin,
                                                                           int ii_GBanca, bool ii_Work_Con_900, Decimal ii_FDec,
                                               ref Decimal rr_tt_cant,
                                               ref Decimal rr_tt_valor) {
            // Reads LBIJugadaTotal, or its _W9 form, into rr_tt_valor and rr_tt_cant from the
            // first result row.
            String _select = "";
            rr_tt_cant = 0;
            rr_tt_valor = 0;
            // GBanca 6, 11, 13 or 15 is required for the _W9 path.
            switch (ii_GBanca) { // consorcios
                case 6:
                    break;
                case 11:
                    break;
                case 13:
                    break;
                case 15:
                    break;
                default:
                    ii_Work_Con_900 = false;
                    break;
            }
            // Four placeholders for the plain procedure and five for _W9, matching the parameters
            // bound below.
            if (!ii_Work_Con_900) {
                _select = " EXEC LBIJugadaTotal ?,?,?,?";
            } else {
                _select = " EXEC LBIJugadaTotal_W9 ?,?,?,?,?";
            }
            DataTable dt = new DataTable(Lee_DTName("DT01"));
            try {
                using (OleDbConnection MyConnection_21 = new OleDbConnection(MyConnectionString_01)) {
                    try {
                        MyConnection_21.Open();
                        OleDbCommand cmd_21 = MyConnection_21.CreateCommand();
                        cmd_21.CommandText = _select;
                        cmd_21.Parameters.AddWithValue("@compania", MyCompania ?? "");
                        cmd_21.Parameters.AddWithValue("@estacion", ii_Estacion ?? "");
                        cmd_21.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
                        cmd_21.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));
                        // Added last, so it fills the fifth ? of the _W9 text.
                        if (ii_Work_Con_900) cmd_21.Parameters.AddWithValue("@fdec", ii_FDec);
                        OleDbDataAdapter da_21 = new OleDbDataAdapter();
                        da_21.SelectCommand = cmd_21;

                        da_21.Fill(dt);
                        long registros = dt.Rows.Count;
                        // No rows gives false with zero totals.
                        if (registros <= 0) return false;
                        Decimal campo_nu;
                        campo_nu = 0;
                        for (int ii = 0; ii < registros; ii++) {
                            // Column 0 is parsed into the value total, and column 1 follows into
                            // the count total.
                            if (dt.Rows[ii][0] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][0].ToString());
                                rr_tt_valor = rr_tt_valor + campo_nu;
                            }
                            if (dt.Rows[ii][1] != System.DBNull.Value) {
                                campo_nu = Decimal.Parse(dt.Rows[ii][1].ToString());
                                rr_tt_cant = rr_tt_cant + campo_nu;
                            }
                            // The method returns once the first row is read.
                            return true;
                        }
                    } catch (Exception Dato) { }
                }
            } catch (Exception Dato) { }

            // This false is the shared exit for any exception caught above.
            return false;
        }
        //---------------------------
    }
}
