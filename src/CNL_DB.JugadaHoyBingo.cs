/*
 * Reads play summaries, lottery settings, prize records, winning-ticket totals and a list of
 * sequence groups from the database for CNL_DB. Each method opens its own OleDbConnection from
 * MyConnectionString_01 and runs one stored procedure or SELECT with positional "?" parameters,
 * starting with MyCompania. It fills a DataTable and maps the rows into ref arguments, a returned
 * object, a sum or a list. The four jugada-hoy methods differ only in procedure prefix, and they
 * switch to a "_W9" variant with an extra MyFDec parameter for bank groups 6, 11, 13 and 15.
 * Exceptions raised inside the database work are caught, so in most methods a failure and an empty
 * result look alike to the caller.
 */
using Npgsql;
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Collections.Generic;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Sums two positional columns over the rows that LBEJugadaHoyRes, or its _W9 variant,
        /// returns: column 0 goes into tt_valor and column 1 into tt_cant. The sums are added to
        /// whatever the caller passes in, so a caller wanting a fresh total must zero both first.
        /// Passing earlier totals lets several calls accumulate. The method returns true when at
        /// least one row came back, and false on no rows or any exception.
        /// </summary>
        public bool lee_b_e_jugada_hoy_Res(string ii_estacion, string ii_Loteria, string ii_grupo,
           string ii_fecha_ini, string ii_fecha_fin, bool ii_Work_Con_900,
           ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            // This false is only reached when the try ends in an exception, because both normal
            // paths inside the using block return directly.
            bool iFun_Return = false;
            decimal iVal_tt_apu;
            iVal_tt_apu = 0;

            string iSql_Exe = "";
            bool iCon_W9 = false;

            // Only bank groups 6, 11, 13 and 15 can reach the _W9 procedure, and only when
            // ii_Work_Con_900 is true. Every other group, and those four with the flag false, use
            // the six-placeholder form.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    {
                        iSql_Exe = " LBEJugadaHoyRes ?,?,?,?,?,?";
                    }
                    else
                    {
                        // The _W9 text has seven placeholders. iCon_W9 records this so that a
                        // seventh parameter, MyFDec, is appended below. Changing the text without
                        // the flag, or the reverse, leaves placeholders and parameters out of
                        // step.
                        iSql_Exe = " LBEJugadaHoyRes_W9 ?,?,?,?,?,?,?";
                        iCon_W9 = true;
                    }


                    break;
                default:
                    iSql_Exe = " LBEJugadaHoyRes ?,?,?,?,?,?";

                    break;
            }






            // The table is created before the try with no columns; Fill adds whatever columns the
            // procedure returns.
            DataTable tableA = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The using block disposes the connection on every exit from inside it, including
                // the early false return and an exception.
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    iCConDat_01.Open();
                    OleDbCommand iCmd = iCConDat_01.CreateCommand();
                    // CommandText is the procedure name followed by placeholders, run with the
                    // default Text command type.
                    iCmd.CommandText = iSql_Exe;
                    // OLE DB binds "?" parameters by position, not by name, so these calls must
                    // follow the procedure's argument order: company, station, lottery, start
                    // date, end date, group. Nulls are sent as empty strings so every slot still
                    // receives a value.
                    iCmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_grupo ?? "");
                    if (iCon_W9)
                    {
                        iCmd.Parameters.AddWithValue("?", MyFDec);
                    }
                    OleDbDataAdapter iAdapter = new OleDbDataAdapter();
                    iAdapter.SelectCommand = iCmd;
                    // All result rows are loaded into tableA before any of them are summed.
                    iAdapter.Fill(tableA);

                    long iNumJug = tableA.Rows.Count;
                    // With no rows, false is returned and tt_cant and tt_valor keep the values the
                    // caller passed.
                    if (iNumJug <= 0)
                    {
                        return false;
                    }

                    for (int iJ = 0; iJ < iNumJug; iJ++)
                    {
                        iVal_tt_apu = 0;
                        // Column 0 is read by position as the amount, and a DBNull cell counts as
                        // 0. The (decimal) cast unboxes, so a non-null cell must come back exactly
                        // as decimal; any other type throws InvalidCastException into the catch.
                        if (tableA.Rows[iJ][0] != DBNull.Value)
                        {
                            iVal_tt_apu = (decimal)tableA.Rows[iJ][0];
                        }
                        tt_valor = tt_valor + iVal_tt_apu;

                        iVal_tt_apu = 0;
                        // Column 1 must unbox as int and is widened to decimal before it is added.
                        // Example: rows (150.00, 3) and (NULL, 2) add 150.00 to tt_valor and 5 to
                        // tt_cant.
                        if (tableA.Rows[iJ][1] != DBNull.Value)
                        {
                            iVal_tt_apu = (int)tableA.Rows[iJ][1];
                        }
                        // If a later row fails its cast, the catch leads to a false return, but
                        // the amounts already added from earlier rows stay in tt_valor and
                        // tt_cant.
                        tt_cant = tt_cant + iVal_tt_apu;
                    }
                    // True only means rows were found: a result whose cells are all null still
                    // returns true with the totals unchanged.
                    return true;

                }    //<--   using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
            }
            catch (Exception)
            {
            }
            return iFun_Return;
        }

        /// <summary>
        /// Same flow as lee_b_e_jugada_hoy_Res, run against LBMJugadaHoyRes or LBMJugadaHoyRes_W9.
        /// Column 0 accumulates into tt_valor and column 1 into tt_cant, on top of the caller's
        /// starting values. It returns true when rows exist and false on no rows or an exception.
        /// </summary>
        public bool lee_bm_jugada_hoy_Res(string ii_estacion, string ii_Loteria, string ii_grupo,
          string ii_fecha_ini, string ii_fecha_fin, bool ii_Work_Con_900,
          ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool iFun_Return = false;
            decimal iVal_tt_apu;
            iVal_tt_apu = 0;

            string iSql_Exe = "";
            bool iCon_W9 = false;

            // The _W9 procedure is chosen only for groups 6, 11, 13 and 15 with ii_Work_Con_900
            // true; all other cases get the six-placeholder call.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    {
                        iSql_Exe = " LBMJugadaHoyRes ?,?,?,?,?,?";
                    }
                    else
                    {
                        // The seventh placeholder here pairs with the MyFDec parameter that is
                        // added when iCon_W9 is set.
                        iSql_Exe = " LBMJugadaHoyRes_W9 ?,?,?,?,?,?,?";
                        iCon_W9 = true;
                    }
                    break;
                default:
                    iSql_Exe = " LBMJugadaHoyRes ?,?,?,?,?,?";

                    break;
            }






            DataTable tableA = new DataTable(Lee_DTName("DT01"));
            try
            {
                // The connection is opened and disposed within this call; nothing is kept between
                // calls.
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    iCConDat_01.Open();
                    OleDbCommand iCmd = iCConDat_01.CreateCommand();
                    iCmd.CommandText = iSql_Exe;
                    // Positional order: company, station, lottery, start date, end date, group,
                    // then MyFDec for the _W9 form only.
                    iCmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_grupo ?? "");
                    if (iCon_W9)
                    {
                        iCmd.Parameters.AddWithValue("?", MyFDec);
                    }
                    OleDbDataAdapter iAdapter = new OleDbDataAdapter();
                    iAdapter.SelectCommand = iCmd;
                    iAdapter.Fill(tableA);

                    long iNumJug = tableA.Rows.Count;
                    // No rows gives false, with tt_cant and tt_valor untouched.
                    if (iNumJug <= 0)
                    {
                        return false;
                    }

                    for (int iJ = 0; iJ < iNumJug; iJ++)
                    {
                        iVal_tt_apu = 0;
                        // A null cell counts as 0. Non-null cells must unbox as decimal in column
                        // 0 and int in column 1, or the catch returns false after earlier rows
                        // have already been added.
                        if (tableA.Rows[iJ][0] != DBNull.Value)
                        {
                            iVal_tt_apu = (decimal)tableA.Rows[iJ][0];
                        }
                        tt_valor = tt_valor + iVal_tt_apu;

                        iVal_tt_apu = 0;
                        if (tableA.Rows[iJ][1] != DBNull.Value)
                        {
                            iVal_tt_apu = (int)tableA.Rows[iJ][1];
                        }
                        tt_cant = tt_cant + iVal_tt_apu;
                    }
                    // Reached only after every row converted, so both ref totals include all rows.
                    return true;

                }    //<--   using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
            }
            catch (Exception)
            {
            }
            return iFun_Return;
        }

        /// <summary>
        /// Third form of the summing routine, calling LBCJugadaHoyRes or LBCJugadaHoyRes_W9 with
        /// the same parameter order and column layout. Example: a caller starting from tt_valor 10
        /// and tt_cant 1 who gets rows (20.00, 2) and (5.00, 1) ends with 35.00 and 4.
        /// </summary>
        public bool lee_bc_jugada_hoy_Res(string ii_estacion, string ii_Loteria, string ii_grupo,
           string ii_fecha_ini, string ii_fecha_fin, bool ii_Work_Con_900,
           ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool iFun_Return = false;
            decimal iVal_tt_apu;
            iVal_tt_apu = 0;

            string iSql_Exe = "";
            bool iCon_W9 = false;

            // The group switch and ii_Work_Con_900 together pick the procedure; iCon_W9 must be
            // true exactly when the seven-placeholder text is used.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    {
                        iSql_Exe = " LBCJugadaHoyRes ?,?,?,?,?,?";
                    }
                    else
                    {
                        iSql_Exe = " LBCJugadaHoyRes_W9 ?,?,?,?,?,?,?";
                        iCon_W9 = true;
                    }
                    break;
                default:
                    iSql_Exe = " LBCJugadaHoyRes ?,?,?,?,?,?";

                    break;
            }






            DataTable tableA = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    iCConDat_01.Open();
                    OleDbCommand iCmd = iCConDat_01.CreateCommand();
                    iCmd.CommandText = iSql_Exe;
                    // Order must match the procedure: company, station, lottery, start date, end
                    // date, group; MyFDec follows only for _W9.
                    iCmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_grupo ?? "");
                    if (iCon_W9)
                    {
                        iCmd.Parameters.AddWithValue("?", MyFDec);
                    }
                    OleDbDataAdapter iAdapter = new OleDbDataAdapter();
                    iAdapter.SelectCommand = iCmd;
                    iAdapter.Fill(tableA);

                    long iNumJug = tableA.Rows.Count;
                    // An empty result returns false before any ref argument changes.
                    if (iNumJug <= 0)
                    {
                        return false;
                    }

                    for (int iJ = 0; iJ < iNumJug; iJ++)
                    {
                        iVal_tt_apu = 0;
                        // Null cells add 0. An amount that is not decimal, or a count that is not
                        // int, throws and ends the loop through the catch.
                        if (tableA.Rows[iJ][0] != DBNull.Value)
                        {
                            iVal_tt_apu = (decimal)tableA.Rows[iJ][0];
                        }
                        tt_valor = tt_valor + iVal_tt_apu;

                        iVal_tt_apu = 0;
                        if (tableA.Rows[iJ][1] != DBNull.Value)
                        {
                            iVal_tt_apu = (int)tableA.Rows[iJ][1];
                        }
                        tt_cant = tt_cant + iVal_tt_apu;
                    }
                    return true;

                }    //<--   using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
            }
            catch (Exception)
            {
            }
            return iFun_Return;
        }

        /// <summary>
        /// Fourth form of the summing routine, using LBIJugadaHoyRes or LBIJugadaHoyRes_W9. It
        /// behaves like the other three: additive ref totals, true when rows exist, and false on no
        /// rows or any exception.
        /// </summary>
        public bool lee_bi_jugada_hoy_Res(string ii_estacion, string ii_Loteria, string ii_grupo,
          string ii_fecha_ini, string ii_fecha_fin, bool ii_Work_Con_900,
          ref decimal tt_cant, ref decimal tt_valor, int ii_MyGBanca)
        {
            bool iFun_Return = false;
            decimal iVal_tt_apu;
            iVal_tt_apu = 0;

            string iSql_Exe = "";
            bool iCon_W9 = false;

            // The W9 variant applies only to groups 6, 11, 13 and 15 with ii_Work_Con_900 true.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    {
                        iSql_Exe = " LBIJugadaHoyRes ?,?,?,?,?,?";
                    }
                    else
                    {
                        // Seven placeholders; the MyFDec parameter is added below because iCon_W9
                        // is set.
                        iSql_Exe = " LBIJugadaHoyRes_W9 ?,?,?,?,?,?,?";
                        iCon_W9 = true;
                    }
                    break;
                default:
                    iSql_Exe = " LBIJugadaHoyRes ?,?,?,?,?,?";

                    break;
            }






            DataTable tableA = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    iCConDat_01.Open();
                    OleDbCommand iCmd = iCConDat_01.CreateCommand();
                    iCmd.CommandText = iSql_Exe;
                    // Positional binding: company, station, lottery, start date, end date, group,
                    // and MyFDec last when iCon_W9 is true.
                    iCmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_ini ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_fecha_fin ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_grupo ?? "");
                    if (iCon_W9)
                    {
                        iCmd.Parameters.AddWithValue("?", MyFDec);
                    }
                    OleDbDataAdapter iAdapter = new OleDbDataAdapter();
                    iAdapter.SelectCommand = iCmd;
                    iAdapter.Fill(tableA);

                    long iNumJug = tableA.Rows.Count;
                    if (iNumJug <= 0)
                    {
                        return false;
                    }

                    for (int iJ = 0; iJ < iNumJug; iJ++)
                    {
                        iVal_tt_apu = 0;
                        // Column 0 adds to tt_valor and column 1 to tt_cant; DBNull counts as 0,
                        // and a type other than decimal or int throws to the catch.
                        if (tableA.Rows[iJ][0] != DBNull.Value)
                        {
                            iVal_tt_apu = (decimal)tableA.Rows[iJ][0];
                        }
                        tt_valor = tt_valor + iVal_tt_apu;

                        iVal_tt_apu = 0;
                        if (tableA.Rows[iJ][1] != DBNull.Value)
                        {
                            iVal_tt_apu = (int)tableA.Rows[iJ][1];
                        }
                        tt_cant = tt_cant + iVal_tt_apu;
                    }
                    return true;

                }    //<--   using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
            }
            catch (Exception)
            {
            }
            return iFun_Return;
        }

        /// <summary>
        /// Calls LRInicialGanadores for the company, lottery and date, and copies the ten premio
        /// columns of the result into a new ty_E9021a stored in rr_E9021a. It returns true when the
        /// procedure returns rows, and false on no rows or an exception.
        /// </summary>
        public bool Lee_Registro_Inicial_9021a(string ii_Loteria, DateTime ii_Fecha, ref ty_E9021a rr_E9021a)
        {

            string iSql_01;

            bool iFun_Return = false;
            DataTable tableA = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {

                    iCConDat_01.Open();

                    // Three placeholders, bound by position as company, lottery, date.
                    iSql_01 = " LRInicialGanadores ?, ?, ?";
                    OleDbCommand iCmd1 = iCConDat_01.CreateCommand();
                    iCmd1.CommandText = iSql_01;
                    iCmd1.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd1.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    // The date is sent as text with a four-digit year, two-digit month and
                    // two-digit day separated by slashes; the time of day is dropped.
                    iCmd1.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter iAdapter1 = new OleDbDataAdapter();
                    iAdapter1.SelectCommand = iCmd1;
                    iAdapter1.Fill(tableA);

                    long iNumReg = tableA.Rows.Count;

                    // With no rows, rr_E9021a is left exactly as the caller passed it.
                    if (iNumReg <= 0)
                    {
                        iFun_Return = false;
                    }
                    else
                    {
                        iFun_Return = true;
                        // Each row replaces rr_E9021a with a fresh object, so when several rows
                        // come back only the last row's values reach the caller.
                        for (int iJ = 0; iJ < iNumReg; iJ++)
                        {
                            rr_E9021a = new ty_E9021a();

                            // Each cell is turned to text, trimmed and parsed as an int. A null
                            // cell becomes an empty string that fails to parse and throws into the
                            // catch, which returns false. rr_E9021a may by then point to the new,
                            // partly filled object.
                            rr_E9021a.premio_01_9021a = int.Parse(tableA.Rows[iJ]["premio_01_9021a"].ToString().Trim());
                            rr_E9021a.premio_02_9021a = int.Parse(tableA.Rows[iJ]["premio_02_9021a"].ToString().Trim());
                            rr_E9021a.premio_03_9021a = int.Parse(tableA.Rows[iJ]["premio_03_9021a"].ToString().Trim());
                            rr_E9021a.premio_04_9021a = int.Parse(tableA.Rows[iJ]["premio_04_9021a"].ToString().Trim());
                            rr_E9021a.premio_05_9021a = int.Parse(tableA.Rows[iJ]["premio_05_9021a"].ToString().Trim());
                            rr_E9021a.premio_06_9021a = int.Parse(tableA.Rows[iJ]["premio_06_9021a"].ToString().Trim());
                            rr_E9021a.premio_07_9021a = int.Parse(tableA.Rows[iJ]["premio_07_9021a"].ToString().Trim());
                            rr_E9021a.premio_08_9021a = int.Parse(tableA.Rows[iJ]["premio_08_9021a"].ToString().Trim());
                            rr_E9021a.premio_09_9021a = int.Parse(tableA.Rows[iJ]["premio_09_9021a"].ToString().Trim());
                            rr_E9021a.premio_10_9021a = int.Parse(tableA.Rows[iJ]["premio_10_9021a"].ToString().Trim());


                        }

                    }

                    // Returned from inside the using block so the connection is disposed before
                    // the caller sees the result.
                    return iFun_Return;

                }

            }
            catch (Exception)
            {
                iFun_Return = false;
            }


            return iFun_Return;
        }

        /// <summary>
        /// Loads one lottery's configuration through LLoteria_L_Esp and maps the first row's
        /// columns into a ty_ELoteria. It returns null when no row comes back or any column fails
        /// to convert, so callers must check for null before use.
        /// </summary>
        public ty_ELoteria Lee_Loteria(string ii_Loteria)
        {
            string iSql_01 = "";

            string lpNameDT = Lee_DTName("");
            DataTable tableA = new DataTable("DT01" + lpNameDT);
            ty_ELoteria rRegLot = new ty_ELoteria();
            DateTime iCurrenDateTime = Lee_Fecha_Servidor();

            try
            {
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    iCConDat_01.Open();

                    // Two placeholders, bound by position as company then lottery.
                    iSql_01 = "LLoteria_L_Esp ?,?";


                    OleDbCommand iCmd1 = iCConDat_01.CreateCommand();
                    iCmd1.CommandText = iSql_01;
                    iCmd1.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd1.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    OleDbDataAdapter iAdapter1 = new OleDbDataAdapter();
                    iAdapter1.SelectCommand = iCmd1;
                    iAdapter1.Fill(tableA);

                    long iNumReg = tableA.Rows.Count;

                    // Null, rather than an empty object, is the signal that no configuration row
                    // exists for this lottery.
                    if (iNumReg <= 0)
                    {
                        return null;
                    }


                    // Only row 0 is mapped; any further rows the procedure returns are ignored.
                    int iJ = 0;

                    rRegLot = new ty_ELoteria();


                    // Text columns are trimmed. Code and flag columns are also upper-cased, while
                    // descr_9007 and the sec_ columns keep their original case.
                    rRegLot.loteria_9007 = tableA.Rows[iJ]["loteria_9007"].ToString().ToUpper().Trim();
                    rRegLot.descr_9007 = tableA.Rows[iJ]["descr_9007"].ToString().Trim();
                    rRegLot.sec_hacer_tick_9007 = tableA.Rows[iJ]["sec_hacer_tick_9007"].ToString().Trim();
                    rRegLot.sec_pago_tick_9007 = tableA.Rows[iJ]["sec_pago_tick_9007"].ToString().Trim();
                    rRegLot.sec_gana_ticket_9007 = tableA.Rows[iJ]["sec_gana_ticket_9007"].ToString().Trim();
                    rRegLot.sec_comirifero_9007 = tableA.Rows[iJ]["sec_comirifero_9007"].ToString().Trim();
                    rRegLot.grupo_9007 = tableA.Rows[iJ]["grupo_9007"].ToString().ToUpper().Trim();
                    rRegLot.grupo_h_9007b = tableA.Rows[iJ]["grupo_h_9007b"].ToString().ToUpper().Trim();
                    // int.Parse is applied to the untrimmed text. A null cell gives an empty
                    // string that fails to parse, so the whole method returns null instead of a
                    // partial object.
                    rRegLot.dia_semana_9007 = int.Parse(tableA.Rows[iJ]["dia_semana_9007"].ToString());
                    rRegLot.hora_inicio_9007 = tableA.Rows[iJ]["hora_inicio_9007"].ToString().ToUpper().Trim();
                    rRegLot.hora_cierre_9007 = tableA.Rows[iJ]["hora_cierre_9007"].ToString().ToUpper().Trim();
                    rRegLot.tipo_combinacion_9007 = tableA.Rows[iJ]["tipo_combinacion_9007"].ToString().ToUpper().Trim();
                    rRegLot.numeros_max_9007 = int.Parse(tableA.Rows[iJ]["numeros_max_9007"].ToString());
                    rRegLot.cantidad_num_9007 = int.Parse(tableA.Rows[iJ]["cantidad_num_9007"].ToString());
                    rRegLot.num_extra_9007 = int.Parse(tableA.Rows[iJ]["num_extra_9007"].ToString());
                    rRegLot.consorcio_a_9007b = tableA.Rows[iJ]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                    // The value "NA" is turned into an empty string. Example: a stored " na " is
                    // trimmed and upper-cased to "NA" and then stored as "".
                    if (rRegLot.consorcio_a_9007b == "NA") rRegLot.consorcio_a_9007b = "";
                    rRegLot.activa_qui_9007 = tableA.Rows[iJ]["activa_qui_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_pale_9007 = tableA.Rows[iJ]["activa_pale_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_tri_9007 = tableA.Rows[iJ]["activa_tri_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_td_9007 = tableA.Rows[iJ]["activa_td_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_p3c_9007 = tableA.Rows[iJ]["activa_p3c_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_p3d_9007 = tableA.Rows[iJ]["activa_p3d_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_p4c_9007 = tableA.Rows[iJ]["activa_p4c_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_p4d_9007 = tableA.Rows[iJ]["activa_p4d_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_comb_9007 = tableA.Rows[iJ]["activa_comb_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_pd_9007 = tableA.Rows[iJ]["activa_pd_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_L04_9007 = tableA.Rows[iJ]["activa_L04_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_L05_9007 = tableA.Rows[iJ]["activa_L05_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_L06_9007 = tableA.Rows[iJ]["activa_L06_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_L07_9007 = tableA.Rows[iJ]["activa_L07_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_L08_9007 = tableA.Rows[iJ]["activa_L08_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_s6_9007 = tableA.Rows[iJ]["activa_s6_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_cc_9007 = tableA.Rows[iJ]["activa_cc_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_jp_9007 = tableA.Rows[iJ]["activa_jp_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_q_e_9007 = tableA.Rows[iJ]["activa_q_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_p_e_9007 = tableA.Rows[iJ]["activa_p_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_pd_e_9007 = tableA.Rows[iJ]["activa_pd_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_t_e_9007 = tableA.Rows[iJ]["activa_t_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_td_e_9007 = tableA.Rows[iJ]["activa_td_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_b_e_9007 = tableA.Rows[iJ]["activa_b_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_s_e_9007 = tableA.Rows[iJ]["activa_s_e_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_bm_9007 = tableA.Rows[iJ]["activa_bm_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_bc_9007 = tableA.Rows[iJ]["activa_bc_9007"].ToString().ToUpper().Trim();
                    rRegLot.activa_bi_9007 = tableA.Rows[iJ]["activa_bi_9007"].ToString().ToUpper().Trim();
                    rRegLot.statu_9007 = tableA.Rows[iJ]["statu_9007"].ToString().ToUpper().Trim();
                    // Every decimal field uses an unboxing cast, so the column must be
                    // decimal-typed and non-null. A DBNull or another numeric type throws, and the
                    // method returns null.
                    rRegLot.cant_max_quini_9007 = (decimal)tableA.Rows[iJ]["cant_max_quini_9007"];
                    rRegLot.valor_max_pale_9007 = (decimal)tableA.Rows[iJ]["valor_max_pale_9007"];
                    rRegLot.valor_max_pale_9007 = (decimal)tableA.Rows[iJ]["valor_max_pale_9007"];
                    rRegLot.valor_max_tri_9007 = (decimal)tableA.Rows[iJ]["valor_max_tri_9007"];
                    rRegLot.valor_max_td_9007 = (decimal)tableA.Rows[iJ]["valor_max_td_9007"];
                    rRegLot.valor_max_p3c_9007 = (decimal)tableA.Rows[iJ]["valor_max_p3c_9007"];
                    rRegLot.valor_max_p3d_9007 = (decimal)tableA.Rows[iJ]["valor_max_p3d_9007"];
                    rRegLot.valor_max_p4c_9007 = (decimal)tableA.Rows[iJ]["valor_max_p4c_9007"];
                    rRegLot.valor_max_p4d_9007 = (decimal)tableA.Rows[iJ]["valor_max_p4d_9007"];
                    rRegLot.valor_max_comb_9007 = (decimal)tableA.Rows[iJ]["valor_max_comb_9007"];
                    rRegLot.valor_max_pd_9007 = (decimal)tableA.Rows[iJ]["valor_max_pd_9007"];
                    rRegLot.valor_max_L04_9007 = (decimal)tableA.Rows[iJ]["valor_max_L04_9007"];
                    rRegLot.valor_max_L05_9007 = (decimal)tableA.Rows[iJ]["valor_max_L05_9007"];
                    rRegLot.valor_max_L06_9007 = (decimal)tableA.Rows[iJ]["valor_max_L06_9007"];
                    rRegLot.valor_max_L07_9007 = (decimal)tableA.Rows[iJ]["valor_max_L07_9007"];
                    rRegLot.valor_max_L08_9007 = (decimal)tableA.Rows[iJ]["valor_max_L08_9007"];
                    rRegLot.valor_max_s6_9007 = (decimal)tableA.Rows[iJ]["valor_max_s6_9007"];
                    rRegLot.valor_max_cc_9007 = (decimal)tableA.Rows[iJ]["valor_max_cc_9007"];
                    rRegLot.valor_max_jp_9007 = (decimal)tableA.Rows[iJ]["valor_max_jp_9007"];
                    rRegLot.valor_max_q_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_q_e_9007"];
                    rRegLot.valor_max_p_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_p_e_9007"];
                    rRegLot.valor_max_pd_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_pd_e_9007"];
                    rRegLot.valor_max_t_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_t_e_9007"];
                    rRegLot.valor_max_td_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_td_e_9007"];
                    rRegLot.valor_max_b_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_b_e_9007"];
                    rRegLot.valor_max_s_e_9007 = (decimal)tableA.Rows[iJ]["valor_max_s_e_9007"];
                    rRegLot.valor_max_bm_9007 = (decimal)tableA.Rows[iJ]["valor_max_bm_9007"];
                    rRegLot.valor_max_bc_9007 = (decimal)tableA.Rows[iJ]["valor_max_bc_9007"];
                    rRegLot.valor_max_bi_9007 = (decimal)tableA.Rows[iJ]["valor_max_bi_9007"];
                    rRegLot.p_ventas_quiniela_9007 = (decimal)tableA.Rows[iJ]["p_ventas_quiniela_9007"];
                    rRegLot.p_ventas_pale_9007 = (decimal)tableA.Rows[iJ]["p_ventas_pale_9007"];
                    rRegLot.p_ventas_tripleta_9007 = (decimal)tableA.Rows[iJ]["p_ventas_tripleta_9007"];
                    rRegLot.p_ventas_td_9007 = (decimal)tableA.Rows[iJ]["p_ventas_td_9007"];
                    rRegLot.p_ventas_p3c_9007 = (decimal)tableA.Rows[iJ]["p_ventas_p3c_9007"];
                    rRegLot.p_ventas_p3d_9007 = (decimal)tableA.Rows[iJ]["p_ventas_p3d_9007"];
                    rRegLot.p_ventas_p4c_9007 = (decimal)tableA.Rows[iJ]["p_ventas_p4c_9007"];
                    rRegLot.p_ventas_p4d_9007 = (decimal)tableA.Rows[iJ]["p_ventas_p4d_9007"];
                    rRegLot.p_ventas_combinado_9007 = (decimal)tableA.Rows[iJ]["p_ventas_combinado_9007"];
                    rRegLot.p_ventas_pd_9007 = (decimal)tableA.Rows[iJ]["p_ventas_pd_9007"];
                    rRegLot.p_ventas_L04_9007 = (decimal)tableA.Rows[iJ]["p_ventas_L04_9007"];
                    rRegLot.p_ventas_L05_9007 = (decimal)tableA.Rows[iJ]["p_ventas_L05_9007"];
                    rRegLot.p_ventas_L06_9007 = (decimal)tableA.Rows[iJ]["p_ventas_L06_9007"];
                    rRegLot.p_ventas_L07_9007 = (decimal)tableA.Rows[iJ]["p_ventas_L07_9007"];
                    rRegLot.p_ventas_L08_9007 = (decimal)tableA.Rows[iJ]["p_ventas_L08_9007"];
                    rRegLot.p_ventas_s6_9007 = (decimal)tableA.Rows[iJ]["p_ventas_s6_9007"];
                    rRegLot.p_ventas_cc_9007 = (decimal)tableA.Rows[iJ]["p_ventas_cc_9007"];
                    rRegLot.p_ventas_jp_9007 = (decimal)tableA.Rows[iJ]["p_ventas_jp_9007"];
                    rRegLot.p_ventas_q_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_q_e_9007"];
                    rRegLot.p_ventas_p_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_p_e_9007"];
                    rRegLot.p_ventas_pd_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_pd_e_9007"];
                    rRegLot.p_ventas_t_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_t_e_9007"];
                    rRegLot.p_ventas_td_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_td_e_9007"];
                    rRegLot.p_ventas_b_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_b_e_9007"];
                    rRegLot.p_ventas_s_e_9007 = (decimal)tableA.Rows[iJ]["p_ventas_s_e_9007"];
                    rRegLot.p_ventas_bm_9007 = (decimal)tableA.Rows[iJ]["p_ventas_bm_9007"];
                    rRegLot.p_ventas_bc_9007 = (decimal)tableA.Rows[iJ]["p_ventas_bc_9007"];
                    rRegLot.p_ventas_bi_9007 = (decimal)tableA.Rows[iJ]["p_ventas_bi_9007"];
                    rRegLot.p_rifero_quiniela_9007 = (decimal)tableA.Rows[iJ]["p_rifero_quiniela_9007"];
                    rRegLot.p_rifero_pale_9007 = (decimal)tableA.Rows[iJ]["p_rifero_pale_9007"];
                    rRegLot.p_rifero_tripleta_9007 = (decimal)tableA.Rows[iJ]["p_rifero_tripleta_9007"];
                    rRegLot.p_rifero_td_9007 = (decimal)tableA.Rows[iJ]["p_rifero_td_9007"];
                    rRegLot.p_rifero_p3c_9007 = (decimal)tableA.Rows[iJ]["p_rifero_p3c_9007"];
                    rRegLot.p_rifero_p3d_9007 = (decimal)tableA.Rows[iJ]["p_rifero_p3d_9007"];
                    rRegLot.p_rifero_p4c_9007 = (decimal)tableA.Rows[iJ]["p_rifero_p4c_9007"];
                    rRegLot.p_rifero_p4d_9007 = (decimal)tableA.Rows[iJ]["p_rifero_p4d_9007"];
                    rRegLot.p_rifero_combinado_9007 = (decimal)tableA.Rows[iJ]["p_rifero_combinado_9007"];
                    rRegLot.p_rifero_pd_9007 = (decimal)tableA.Rows[iJ]["p_rifero_pd_9007"];
                    rRegLot.p_rifero_L04_9007 = (decimal)tableA.Rows[iJ]["p_rifero_L04_9007"];
                    rRegLot.p_rifero_L05_9007 = (decimal)tableA.Rows[iJ]["p_rifero_L05_9007"];
                    rRegLot.p_rifero_L06_9007 = (decimal)tableA.Rows[iJ]["p_rifero_L06_9007"];
                    rRegLot.p_rifero_L07_9007 = (decimal)tableA.Rows[iJ]["p_rifero_L07_9007"];
                    rRegLot.p_rifero_L08_9007 = (decimal)tableA.Rows[iJ]["p_rifero_L08_9007"];
                    rRegLot.p_rifero_s6_9007 = (decimal)tableA.Rows[iJ]["p_rifero_s6_9007"];
                    rRegLot.p_rifero_cc_9007 = (decimal)tableA.Rows[iJ]["p_rifero_cc_9007"];
                    rRegLot.p_rifero_jp_9007 = (decimal)tableA.Rows[iJ]["p_rifero_jp_9007"];
                    rRegLot.p_rifero_q_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_q_e_9007"];
                    rRegLot.p_rifero_p_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_p_e_9007"];
                    rRegLot.p_rifero_pd_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_pd_e_9007"];
                    rRegLot.p_rifero_t_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_t_e_9007"];
                    rRegLot.p_rifero_td_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_td_e_9007"];
                    rRegLot.p_rifero_b_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_b_e_9007"];
                    rRegLot.p_rifero_s_e_9007 = (decimal)tableA.Rows[iJ]["p_rifero_s_e_9007"];
                    rRegLot.p_rifero_bm_9007 = (decimal)tableA.Rows[iJ]["p_rifero_bm_9007"];
                    rRegLot.p_rifero_bc_9007 = (decimal)tableA.Rows[iJ]["p_rifero_bc_9007"];
                    rRegLot.p_rifero_bi_9007 = (decimal)tableA.Rows[iJ]["p_rifero_bi_9007"];
                    rRegLot.tchequea_ant_hcierre_9007 = (decimal)tableA.Rows[iJ]["tchequea_ant_hcierre_9007"];

                    // These four fields are not read from the result row; they leave this method
                    // as -1 and null.
                    rRegLot.sorteo_9021 = -1;
                    rRegLot.acumulado_act_9008e = -1;
                    rRegLot.LGN = null;
                    rRegLot.LCD = null;




                    return rRegLot;
                }
            }
            catch (Exception)
            {

            }


            return null;
        }

        /// <summary>
        /// Sums one money column over the rows that LReg9025XJugaEstLotGen returns for a station,
        /// lottery, date range and play type. Which column is summed depends on the bank group. The
        /// method returns 0 when there are no rows or when an exception occurs inside the try.
        /// </summary>
        public decimal Lee_Total_Ticket_GanaXJugaEstLot(string ii_estacion, string ii_Loteria, string ii_fecha_ini,
          string ii_fecha_fin, string ii_tipojugada, int ii_MyGBanca)
        {
            string vlSql_f1 = ""; string vlSql_f2 = "";

            bool iFun_Return = false;

            // The dates are parsed and rewritten as yyyy-MM-dd before the try. Unparseable date
            // text, or a null date or play type, therefore throws to the caller instead of
            // returning 0.
            vlSql_f1 = System.DateTime.Parse(ii_fecha_ini).ToString("yyyy-MM-dd");
            vlSql_f2 = System.DateTime.Parse(ii_fecha_fin).ToString("yyyy-MM-dd");
            // Leading and trailing spaces are removed from the play type before it is sent as the
            // sixth parameter.
            ii_tipojugada = ii_tipojugada.Trim();
            var viTotal_monto = 0M;


            // Six placeholders, bound in order: company, station, lottery, start date, end date,
            // play type.
            string iSql_Exe = " LReg9025XJugaEstLotGen ?,?,?,?,?,?";

            DataTable tableR = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection iCConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    iCConDat_01.Open();
                    OleDbCommand iCmd = iCConDat_01.CreateCommand();
                    iCmd.CommandText = iSql_Exe;
                    iCmd.Parameters.AddWithValue("?", MyCompania ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_estacion ?? "");
                    iCmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    iCmd.Parameters.AddWithValue("?", vlSql_f1);
                    iCmd.Parameters.AddWithValue("?", vlSql_f2);
                    iCmd.Parameters.AddWithValue("?", ii_tipojugada);
                    OleDbDataAdapter iAdapter = new OleDbDataAdapter();
                    iAdapter.SelectCommand = iCmd;
                    iAdapter.Fill(tableR);

                    long iNumReg = tableR.Rows.Count;
                    // No rows yields 0, the same value as an exception, so a zero total does not
                    // show which one happened.
                    if (iNumReg <= 0)
                    {
                        return 0;
                    }

                    iFun_Return = true;
                    for (int iM = 0; iM < iNumReg; iM++)
                    {
                        // Groups 6, 11, 13 and 15 sum column 1, and every other group sums column
                        // 0. Example: rows (100, 80) and (50, 40) give 120 for group 6 and 150 for
                        // group 2. Cells must unbox as decimal; a null cell throws and the method
                        // returns 0.
                        switch (ii_MyGBanca)
                        {
                            case 6:
                            case 11:
                            case 13:
                            case 15:
                                viTotal_monto = viTotal_monto + (decimal)tableR.Rows[iM][1];
                                break;
                            default:
                                viTotal_monto = viTotal_monto + (decimal)tableR.Rows[iM][0];
                                break;
                        }
                    }
                    // Returned only after every row has been added, so a failure partway through
                    // never yields a partial sum.
                    return viTotal_monto;
                }


            }
            catch (Exception) { }
            return 0;
        }

        /// <summary>
        /// Builds the sequence-group choice list. It starts with an "all sequences" entry whose
        /// s_codigo is empty, followed by one entry per reg0015 row for the company, in
        /// grupo_sec_0015 order.
        /// </summary>
        public List<ty_MyLista> llena_lista_grupo_sec()
        {
            var lista = new List<ty_MyLista> { };
            var objeto = new ty_MyLista { };
            string sSql_01 = "";

            string lpNameDT = Lee_DTName("");
            DataTable tableA = new DataTable("DT01" + lpNameDT);

            try
            {
                using (OleDbConnection vConDat_01 = new OleDbConnection(MyConnectionString_01))
                {
                    vConDat_01.Open();

                    // The company filter is a positional parameter rather than text pasted into
                    // the SQL; ordering by grupo_sec_0015 fixes the list order.
                    sSql_01 = "select grupo_sec_0015, descr_0015  from reg0015  "
                        + " where compania_0015 = ? "
                        + " order by  grupo_sec_0015 ";

                    OleDbCommand iCmd1 = vConDat_01.CreateCommand();
                    iCmd1.CommandText = sSql_01;
                    iCmd1.Parameters.AddWithValue("?", MyCompania ?? "");
                    OleDbDataAdapter iAdapter1 = new OleDbDataAdapter();
                    iAdapter1.SelectCommand = iCmd1;
                    iAdapter1.Fill(tableA);

                    long iNumReg = tableA.Rows.Count;
                    // The leading entry is added before the row-count check, so it is present even
                    // when the company has no groups.
                    objeto.s_list = "0.  Todas Las secuencia Usada En El Sistema ";
                    objeto.s_codigo = "";
                    lista.Add(objeto);
                    if (iNumReg <= 0)
                    {
                        return lista;
                    }


                    for (var iJ = 0; iJ < iNumReg; iJ++)
                    {
                        // Each label is the row index padded to four digits, then the upper-cased
                        // code and description. Example: row index 2 with code "ab" and
                        // description "caja" gives "0002.  AB--> CAJA", with s_codigo "AB".
                        objeto.s_list = iJ.ToString().PadLeft(4, '0') + ".  " + tableA.Rows[iJ]["grupo_sec_0015"].ToString().ToUpper().Trim() + "--> " + tableA.Rows[iJ]["descr_0015"].ToString().ToUpper().Trim();
                        objeto.s_codigo = tableA.Rows[iJ]["grupo_sec_0015"].ToString().ToUpper().Trim();
                        lista.Add(objeto);

                    }
                }
            }
            catch (Exception) { }
            // After an exception, the list built so far is returned. It may hold only the leading
            // entry, or be empty if the connection failed to open.
            return lista;
        }


    }
}
