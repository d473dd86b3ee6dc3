/*
 * Reads station-by-lottery totals for one play type per method. Each public lee_*_EstXLot method
 * runs its own query over OLE DB and returns two figures through ref decimals. Every method first
 * sets both totals to zero. It then picks a five-marker query text or, for GBanca 6, 11, 13 or 15
 * with ii_Work_Con_900 set, a six-marker _W9 variant, and has Agrega_Param_EstXLot bind the
 * positional parameters in the order the markers expect. The result fills a DataTable whose first
 * row gives column 0 as the value total and column 1 as the count. The method returns true once
 * that row is read, and false on an empty result or on any exception, which it discards. All
 * methods share MyCompania, MyConnectionString_01 and Lee_DTName.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using StringDictionary = System.Collections.Specialized.StringDictionary;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Web.Services;
using System.Xml.Serialization;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Binds the parameters for every query in this class. OLE DB matches ? markers by
        /// position, not by name, so the order of the AddWithValue calls must match the query text:
        /// company, station, lottery, start, end, and then ii_FDec as a sixth value only when
        /// ii_Con_FDec is true. The caller must pass ii_Con_FDec as true exactly when its command
        /// text has six markers.
        /// </summary>
        private static void Agrega_Param_EstXLot(OleDbCommand ii_CMD,
                                                 string ii_Estacion,
                                                 string ii_Loteria,
                                                 DateTime ii_fecha_ini,
                                                 DateTime ii_fecha_fin,
                                                 bool ii_Con_FDec,
                                                 decimal ii_FDec)
        {
            // A null company, station or lottery is sent as an empty string rather than as DBNull,
            // so the query always receives a string in these three positions.
            ii_CMD.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
            ii_CMD.Parameters.AddWithValue("?", ii_Estacion ?? "");
            ii_CMD.Parameters.AddWithValue("?", ii_Loteria ?? "");
            // Dates go out as text, not as DateTime values, in year-month-day order with 24-hour
            // time to the second. In .NET custom formats the '/' is replaced by the current
            // culture's date separator, so under a culture whose separator is '-' the sent text
            // uses dashes. No check is made that ii_fecha_ini comes before ii_fecha_fin; the pair
            // is sent as given.
            ii_CMD.Parameters.AddWithValue("?", ii_fecha_ini.ToString("yyyy/MM/dd HH:mm:ss"));
            ii_CMD.Parameters.AddWithValue("?", ii_fecha_fin.ToString("yyyy/MM/dd HH:mm:ss"));

            // Only the _W9 texts have a sixth marker. Each caller sets this flag in the same
            // branch where it picks the query, which keeps the flag and the marker count in step.
            if (ii_Con_FDec)
            {
                ii_CMD.Parameters.AddWithValue("?", ii_FDec);
            }
        }

        /// <summary>
        /// Fills rr_tt_valor and rr_tt_cant from the quiniela query for one station, lottery and
        /// date range. The two ref totals are the real result; the bool only says whether a row was
        /// read. ii_FDec reaches the database only on the _W9 path and is ignored on every other
        /// path.
        /// </summary>
        public bool lee_quiniela_jugada_EstXLot(string ii_Estacion,
                                                string ii_Loteria,
                                                DateTime ii_fecha_ini,
                                                DateTime ii_fecha_fin,
                                                int ii_GBanca,
                                                bool ii_Work_Con_900,
                                                decimal ii_FDec,
                                                ref decimal rr_tt_cant,
                                                ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            // Must stay in step with sqlquery. It is true only where a six-marker _W9 text is
            // chosen, because it tells Agrega_Param_EstXLot to add the sixth parameter.
            bool con_FDec = false;

            // The totals are reset before any database work, so a false return usually leaves both
            // at 0. The exception is an error after column 0 was added, for example a parse
            // failure on column 1: rr_tt_valor then still holds the first row's column 0.
            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Only GBanca 6, 11, 13 and 15 can reach the _W9 query. Any other value, for example
            // 7, falls to default and uses the five-marker text whatever ii_Work_Con_900 says.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        // With ii_Work_Con_900 false, these GBanca values get the same text as the
                        // default branch.
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LQuiJugadaEstXLotRes  ?,?,?,?,?";
                        }
                        else
                        {
                            // The _W9 text carries a sixth ? for ii_FDec, so con_FDec is set on
                            // the next line to make the helper bind that value.
                            sqlquery = " LQuiJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LQuiJugadaEstXLotRes  ?,?,?,?,?";
                        break;
                    }
            }

            // The table name comes from Lee_DTName. Fill adds the columns from the result set, so
            // the loop below reads them by index, not by name.
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            // The outer try catches failures outside the inner one, such as building the
            // OleDbConnection from MyConnectionString_01. Both catches discard the exception and
            // fall through to return false.
            try
            {
                // The using block disposes the connection on every exit, including the early
                // return true inside the loop.
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    // Failures while opening, binding or filling, and any decimal.Parse error on
                    // the row, land in the inner catch and end as a false return.
                    try
                    {
                        MyConnection01.Open();

                        // CommandType stays at its default of Text, so the procedure name and
                        // markers are sent as written and the markers are bound by position.
                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        // The connection is already open here, so Fill uses it as is and leaves it
                        // open for the using block to close.
                        MyDA01.Fill(DT01);

                        // n counts the rows of the first result set. With zero rows the loop is
                        // skipped and the method returns false with both totals at 0.
                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            // The return true at the end of the loop body runs on the first pass,
                            // so only row 0 counts. A first row of (250.00, 12) gives rr_tt_valor
                            // 250.00 and rr_tt_cant 12, and no later row is read.
                            for (var i = 0; i < n; i++)
                            {
                                // Column 0 feeds the value total. A DBNull there leaves
                                // rr_tt_valor at 0, but the row still counts as read.
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    // The cell goes through ToString and then decimal.Parse with
                                    // the current culture, so its text must match that culture's
                                    // number format. A mismatch throws FormatException, which the
                                    // inner catch turns into a false return.
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                // Column 1 feeds the count total. This is the reverse of the order
                                // rr_tt_cant and rr_tt_valor have in the signature.
                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Reached even when both cells are DBNull. So true with two zero
                                // totals means a row came back empty, while false means no row or
                                // an error.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Reached on an empty result and after either catch. The return value alone cannot
            // tell these cases apart.
            return  false;
        }

        /// <summary>
        /// Pale version of lee_quiniela_jugada_EstXLot, with the same parameters, reset, branch
        /// choice and reading of the first row; only the procedure named in the text differs.
        /// Column 0 of that row becomes rr_tt_valor and column 1 becomes rr_tt_cant.
        /// </summary>
        public bool lee_pale_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // GBanca 6, 11, 13 or 15 with ii_Work_Con_900 true selects LPaleJugadaEstXLotRes_W9
            // and its sixth marker. Every other combination uses the five-marker text, so with
            // GBanca 2, for example, ii_FDec is never sent.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LPaleJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LPaleJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LPaleJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        // con_FDec was set together with the query text above, so the helper adds
                        // ii_FDec exactly when that text has six markers.
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Runs on the first pass of the loop, so the totals come from row
                                // 0 alone.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Also the result of a parse failure or a connection error, since both catches above
            // discard the exception.
            return false;
        }

        /// <summary>
        /// Same flow as the quiniela and pale readers, calling the LPDJugadaEstXLotRes procedures.
        /// rr_tt_valor takes column 0 and rr_tt_cant takes column 1 of the first returned row, and
        /// both stay 0 when nothing comes back.
        /// </summary>
        public bool lee_pd_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Selects the six-marker _W9 text only for GBanca 6, 11, 13 or 15 with ii_Work_Con_900
            // set. Every other input gets the five-marker text and binds no ii_FDec.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LPDJugadaEstXLotRes  ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LPDJugadaEstXLotRes_W9  ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LPDJugadaEstXLotRes  ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        // The parameter order fixed in Agrega_Param_EstXLot must match the marker
                        // order that LPDJugadaEstXLotRes and its _W9 variant expect.
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    // As in the other readers, a cell whose text does not parse as
                                    // a decimal under the current culture throws here and ends in
                                    // the inner catch.
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Ends the method after the first row. A true return therefore
                                // means one row was read, even if its cells were DBNull.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Reached with zero rows or after an exception. In the exception case, rr_tt_valor may
            // already hold column 0 of the first row.
            return false;
        }

        /// <summary>
        /// Tripleta reader, built on the same pattern as the readers above. It calls
        /// LTriJugadaEstXLotRes, or its _W9 form when the branch rules allow it, and takes its
        /// totals from the first row of the result.
        /// </summary>
        public bool lee_tripleta_jugada_EstXLot(string ii_Estacion,
                                                string ii_Loteria,
                                                DateTime ii_fecha_ini,
                                                DateTime ii_fecha_fin,
                                                int ii_GBanca,
                                                bool ii_Work_Con_900,
                                                decimal ii_FDec,
                                                ref decimal rr_tt_cant,
                                                ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Case values 6, 11, 13 and 15 are the only ones whose query depends on
            // ii_Work_Con_900. For example, GBanca 13 with ii_Work_Con_900 true yields the _W9
            // text and six bound values.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LTriJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LTriJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LTriJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        // Binds five or six values depending on con_FDec, which was chosen
                        // together with the text above.
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Leaves after the first row, with the connection disposed by the
                                // using block.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // False on an empty table or on any swallowed error; the caller's ref totals still
            // reflect the reset to 0 done at the start.
            return false;
        }

        /// <summary>
        /// TD reader, sharing the flow of the other methods here. It calls LTDJugadaEstXLotRes or
        /// LTDJugadaEstXLotRes_W9 and returns the value and count totals of the first result row
        /// through the two ref parameters.
        /// </summary>
        public bool lee_td_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
         {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // The default branch gives the same five-marker text as the non-_W9 case branch, so
            // ii_Work_Con_900 only matters for the four listed GBanca values.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LTDJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LTDJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LTDJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            // Only row 0 is read because of the return at the end of the body.
                            // With (80.50, DBNull), for example, the result is rr_tt_valor 80.50,
                            // rr_tt_cant 0 and true.
                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Any failure before the return true ends here as false.
            return false;
        }


        /// <summary>
        /// P3C reader, sharing the flow of the readers above. It calls LP3CJugadaEstXLotRes, or its
        /// _W9 form with ii_FDec as a sixth value, and fills the two ref totals from the first
        /// returned row.
        /// </summary>
        public bool lee_p3c_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Same selection rule as every reader in this class: _W9 only for GBanca 6, 11, 13 or
            // 15 when ii_Work_Con_900 is true.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LP3CJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LP3CJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LP3CJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        // Called after the command text is set; con_FDec tells the helper whether
                        // this text expects the sixth value.
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Returns on the first pass, so a multi-row result contributes
                                // only its first row.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Also returned if decimal.Parse or the database call throws, because both catches
            // discard the exception.
            return false;
        }

        /// <summary>
        /// P3D reader, sharing the flow of the readers above. It queries LP3DJugadaEstXLotRes or
        /// its _W9 variant, then sets rr_tt_valor from column 0 and rr_tt_cant from column 1 of the
        /// first row.
        /// </summary>
        public bool lee_p3d_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // A GBanca outside 6, 11, 13 and 15 always takes the default five-marker text, and
            // ii_FDec goes unused.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LP3DJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LP3DJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LP3DJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                // A DBNull cell leaves its total at the 0 set at the start rather
                                // than raising an error.
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Reached once, on the first row, which ends the method.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Covers both the empty result and the error paths.
            return false;
        }

        /// <summary>
        /// P4C reader, sharing the flow of the readers above. It calls LP4CJugadaEstXLotRes or its
        /// _W9 form and reports the value and count of the first row through the ref parameters,
        /// returning false when no row is read.
        /// </summary>
        public bool lee_p4c_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Only the four listed GBanca values, combined with ii_Work_Con_900, can select the
            // six-marker text and send ii_FDec.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LP4CJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LP4CJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LP4CJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        // The marker count of the chosen text and con_FDec agree, as the helper
                        // requires.
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Exits after the first row.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Returned for zero rows or a swallowed exception.
            return false;
        }

        /// <summary>
        /// P4D reader, sharing the flow of the readers above. It calls LP4DJugadaEstXLotRes or
        /// LP4DJugadaEstXLotRes_W9 and fills rr_tt_valor and rr_tt_cant from the first result row,
        /// after resetting both to 0.
        /// </summary>
        public bool lee_p4d_jugada_EstXLot(string ii_Estacion,
                                            string ii_Loteria,
                                            DateTime ii_fecha_ini,
                                            DateTime ii_fecha_fin,
                                            int ii_GBanca,
                                            bool ii_Work_Con_900,
                                            decimal ii_FDec,
                                            ref decimal rr_tt_cant,
                                            ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // Same branch rule as the other readers: _W9 and a sixth parameter only for GBanca 6,
            // 11, 13 or 15 with ii_Work_Con_900 true.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LP4DJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LP4DJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LP4DJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            // As elsewhere, the return inside the body limits the read to row 0.
                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // False when no row comes back or when an exception is swallowed above.
            return false;
        }

        /// <summary>
        /// Reader for the LCombDireJugadaEstXLotRes procedures, sharing the flow of the methods
        /// above. It sets the value and count totals from the first row, and ii_FDec is bound only
        /// when the _W9 text is chosen.
        /// </summary>
        public bool lee_comb_directa_jugada_EstXLot(string ii_Estacion,
                                                    string ii_Loteria,
                                                    DateTime ii_fecha_ini,
                                                    DateTime ii_fecha_fin,
                                                    int ii_GBanca,
                                                    bool ii_Work_Con_900,
                                                    decimal ii_FDec,
                                                    ref decimal rr_tt_cant,
                                                    ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // GBanca 6, 11, 13 and 15 are the only values for which ii_Work_Con_900 changes the
            // query; the default branch ignores it.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LCombDireJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LCombDireJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LCombDireJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // The first row sets the totals and ends the method.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Reached on an empty result or after an error, in which case rr_tt_valor may already
            // hold column 0.
            return false;
        }


        /// <summary>
        /// Reader for the LCombJugadaEstXLotRes procedures, sharing the flow of the methods above.
        /// Column 0 of the first row becomes rr_tt_valor and column 1 becomes rr_tt_cant; the
        /// method returns true once that row is read.
        /// </summary>
        public bool lee_combinado_jugada_EstXLot(string ii_Estacion,
                                                    string ii_Loteria,
                                                    DateTime ii_fecha_ini,
                                                    DateTime ii_fecha_fin,
                                                    int ii_GBanca,
                                                    bool ii_Work_Con_900,
                                                    decimal ii_FDec,
                                                    ref decimal rr_tt_cant,
                                                    ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // The _W9 form with six markers is chosen only for GBanca 6, 11, 13 or 15 with
            // ii_Work_Con_900 true. Otherwise, ii_FDec is not sent.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LCombJugadaEstXLotRes ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LCombJugadaEstXLotRes_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LCombJugadaEstXLotRes ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Leaves on the first pass, with totals taken from that single
                                // row.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Also the outcome of any exception, since the catches return no detail.
            return false;
        }

        /// <summary>
        /// Reads the totals of the LL04JugadaTotal_EstXLot procedure, or its _W9 variant. The
        /// procedure naming differs from the other readers, but the parameters, branch rule,
        /// binding and first-row read are the same, with column 0 as the value and column 1 as the
        /// count.
        /// </summary>
        public bool lee_L04_jugada_total_EstXLot(string ii_Estacion,
                                                    string ii_Loteria,
                                                    DateTime ii_fecha_ini,
                                                    DateTime ii_fecha_fin,
                                                    int ii_GBanca,
                                                    bool ii_Work_Con_900,
                                                    decimal ii_FDec,
                                                    ref decimal rr_tt_cant,
                                                    ref decimal rr_tt_valor)
        {
            string sqlquery = "";
            bool con_FDec = false;

            rr_tt_cant = 0;
            rr_tt_valor = 0;

            // As in the other readers, only GBanca 6, 11, 13 and 15 with ii_Work_Con_900 set lead
            // to the six-marker LL04JugadaTotal_EstXLot_W9 text and a bound ii_FDec.
            switch (ii_GBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    {
                        if ((ii_Work_Con_900 == false))
                        {
                            sqlquery = " LL04JugadaTotal_EstXLot ?,?,?,?,?";
                        }
                        else
                        {
                            sqlquery = " LL04JugadaTotal_EstXLot_W9 ?,?,?,?,?,?";
                            con_FDec = true;
                        }
                        break;
                    }

                default:
                    {
                        sqlquery = " LL04JugadaTotal_EstXLot ?,?,?,?,?";
                        break;
                    }
            }

            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConnection01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConnection01.Open();

                        OleDbCommand MyCMD01 = MyConnection01.CreateCommand();
                        MyCMD01.CommandText = sqlquery;
                        // Binds company, station, lottery and both dates, plus ii_FDec when
                        // con_FDec is true, matching the markers in the chosen text.
                        Agrega_Param_EstXLot(MyCMD01, ii_Estacion, ii_Loteria, ii_fecha_ini, ii_fecha_fin, con_FDec, ii_FDec);

                        OleDbDataAdapter MyDA01 = new OleDbDataAdapter();
                        MyDA01.SelectCommand = (OleDbCommand)MyCMD01;

                        MyDA01.Fill(DT01);

                        long n = DT01.Rows.Count;

                        if (n > 0)
                        {
                            decimal var_xx;
                            var_xx = 0;

                            for (var i = 0; i < n; i++)
                            {
                                if (DT01.Rows[i][0] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][0].ToString());
                                    rr_tt_valor = rr_tt_valor + var_xx;
                                }

                                if (DT01.Rows[i][1] != DBNull.Value)
                                {
                                    var_xx = decimal.Parse(DT01.Rows[i][1].ToString());
                                    rr_tt_cant = rr_tt_cant + var_xx;
                                }

                                // Ends the method after the first row, so any further rows are not
                                // added.
                                return true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Returned for zero rows and for any exception caught above.
            return false;
        }
    }
}
