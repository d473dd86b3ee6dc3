/*
 * Reads game totals from the database. A family of stored procedures each return rows of value and
 * count, and the methods add those onto totals the caller supplies. Each public method picks a
 * procedure name from its group code and the ii_Work_Con_900 flag. It then opens a fresh
 * connection from MyConnectionString_01, binds the same four positional arguments through
 * Agrega_Param_Jugada_Total, fills a DataTable, and sums column 0 into tt_valor and column 1 into
 * tt_cant. Because the totals are ref parameters that are added to rather than overwritten, a
 * caller can run several of these methods in turn to build one combined total. Each method returns
 * true only when its procedure returned at least one row and the loop finished; every exception is
 * swallowed and reported as false.
 */
using System;
using System.Data;
using System.Data.OleDb;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Binds the four arguments in the order company, station, start date, end date. OleDb
        /// matches parameters to the ? markers by position, not by the @ names, so this order must
        /// match the first four ? in every command text below.
        /// </summary>
        private void Agrega_Param_Jugada_Total(OleDbCommand ii_command, String ii_estacion, String ii_fecha_ini, String ii_fecha_fin)
        {
            // MyCompania is a class field, so it is sent as the first argument of every query in
            // this file without callers passing it; a null value is sent as an empty string, as
            // are null station and dates below.
            ii_command.Parameters.AddWithValue("@compania", MyCompania ?? "");
            ii_command.Parameters.AddWithValue("@estacion", ii_estacion ?? "");
            // The dates go over as text, so their format is whatever the caller built; nothing
            // here parses or checks them before the procedure sees them.
            ii_command.Parameters.AddWithValue("@fecha_ini", ii_fecha_ini ?? "");
            ii_command.Parameters.AddWithValue("@fecha_fin", ii_fecha_fin ?? "");
        }

        /// <summary>
        /// Adds the totals returned by Lp4dJugadaTotalRes, or its _W9 variant, onto tt_valor and
        /// tt_cant. Both are ref and only incremented, so the caller must set them first; when no
        /// rows come back they are left unchanged.
        /// </summary>
        public Boolean lee_p4d_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            // Group codes 6, 11, 13 and 15 are the only ones that look at ii_Work_Con_900.
            // Example: code 11 with the flag true selects Lp4dJugadaTotalRes_W9, while code 7 with
            // the flag true still selects Lp4dJugadaTotalRes.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // The _W9 call takes a fifth argument, MyFDec. It is written straight into the
                    // command text with ToString() rather than bound as a parameter, so the text
                    // form of MyFDec is exactly what the procedure receives.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " Lp4dJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " Lp4dJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " Lp4dJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                // The using block closes and disposes the connection on every way out, including
                // the return false and return true inside it.
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        // Fill runs the procedure on the already open connection and loads every
                        // returned row into dt.
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        // An empty result returns false before touching the totals, so a caller
                        // can tell no data apart from rows that add up to zero.
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // Column 0 must hold a boxed Decimal. The cast is an unbox, so any
                            // other numeric type throws and ends in the catch below. A null or
                            // DBNull cell counts as 0.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            // MyValor is reset to 0 first so a DBNull count does not reuse the
                            // value just read from column 0. Example: rows (12.50, 3) and (DBNull,
                            // 2) add 12.50 to tt_valor and 5 to tt_cant.
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                            
                        }
                        // True means at least one row was read, even if every cell was DBNull and
                        // nothing was added.
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            // Reached only after an exception. The outer catch handles a failing connection
            // constructor, and the inner one handles Open, Fill or the casts. Rows already summed
            // before a failing cast stay in tt_valor and tt_cant.
            return false;
        }
        /// <summary>
        /// Same flow as lee_p4d_jugada_total_Res but against LCombDireJugadaTotalRes and
        /// LCombDireJugadaTotalRes_W9. Calling it after another total method on the same variables
        /// yields their combined total.
        /// </summary>
        public Boolean lee_comb_directa_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            // Changing which group codes honour ii_Work_Con_900 means editing this switch and
            // every other switch in this file alike, since each method carries its own copy.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // The _W9 text has four ? markers plus the inlined MyFDec, so the four
                    // parameters from Agrega_Param_Jugada_Total still line up one to one.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LCombDireJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LCombDireJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LCombDireJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        // Parameters are added after CommandText is set, and OleDb binds them to
                        // the ? markers in the order they were added.
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        // Rows.Count is never negative, so the <= 0 test fires only for an empty
                        // result.
                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // A multi-row result is added up row by row. Example: column 0 values
                            // 5, 7.25 and DBNull raise tt_valor by 12.25.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            // tt_cant is Decimal although column 1 is read as Int32, so the
                            // running count does not overflow Int32 inside this loop.
                            tt_cant = tt_cant + MyValor;


                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            // False here also covers an unreachable database or a missing procedure. The exception
            // object is dropped, so the caller cannot learn the reason.
            return false;
        }
        /// <summary>
        /// Sums the rows of LCombJugadaTotal onto tt_valor and tt_cant. LCombJugadaTotal_W9 is used
        /// instead for the four listed group codes when ii_Work_Con_900 is true.
        /// </summary>
        public Boolean lee_combinado_jugada_total(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // Example: code 13 with the flag false gives " LCombJugadaTotal ?,?,?,?". Code
                    // 13 with the flag true gives the _W9 name with a fifth argument from MyFDec.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LCombJugadaTotal ?,?,?,?"; }
                    else
                    { cabecera_sql = " LCombJugadaTotal_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LCombJugadaTotal ?,?,?,?";
                    break;
            }

            // A new DataTable per call keeps rows from an earlier call out of this sum.
            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Because the connection is opened here, Fill leaves it open after reading
                        // and the using block does the closing.
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        // Returning here skips the loop entirely, so tt_cant and tt_valor keep
                        // their incoming values.
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // A column 0 cell typed as Double, Int64 or Int32 fails this unbox
                            // even though it is numeric. The exception goes to the inner catch and
                            // the method returns false.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            // MyValor is Decimal, so the Int32 count is widened here with no
                            // rounding.
                            tt_cant = tt_cant + MyValor;

                            
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            // Both catch blocks fall through to this line; nothing is logged or rethrown.
            return false;
        }
        /// <summary>
        /// Reads the LL04JugadaTotal result set, or LL04JugadaTotal_W9, and adds its value and
        /// count columns onto the ref totals.
        /// </summary>
        public Boolean lee_L04_jugada_total(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            // Any group code outside 6, 11, 13 and 15, including 0 or a negative value, lands in
            // default and runs LL04JugadaTotal.
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LL04JugadaTotal ?,?,?,?"; }
                    else
                    { cabecera_sql = " LL04JugadaTotal_W9 ?,?,?,?," + MyFDec.ToString(); }
                    break;
                default:
                    cabecera_sql = " LL04JugadaTotal ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Open throws when the connection string or provider is wrong, and the
                        // inner catch turns that into a false return.
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // Columns are read by position, not by name, so the procedure must
                            // return the value first and the count second, whatever the columns
                            // are called.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                            
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Totals from LL05JugadaTotal or LL05JugadaTotal_W9 are summed onto tt_valor and tt_cant.
        /// Returns false when the procedure returns no rows or anything throws.
        /// </summary>
        public Boolean lee_L05_jugada_total(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // MyFDec is read when the command text is built, so changing it between calls
                    // affects only the fifth argument of later _W9 queries.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LL05JugadaTotal ?,?,?,?"; }
                    else
                    { cabecera_sql = " LL05JugadaTotal_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LL05JugadaTotal ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        // Station and dates are bound as parameters while MyFDec is part of the
                        // text, so only the first four ? are filled from the parameter list.
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        // cant comes from Rows.Count, an Int32, so the Int32 index j always covers
                        // every row.
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            // Example: tt_cant at 10 before the call, and rows with counts 4 and
                            // 6, leave tt_cant at 20.
                            tt_cant = tt_cant + MyValor;

                           
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Sums LL06JugadaTotal, or LL06JugadaTotal_W9, rows onto the ref totals, returning false
        /// for an empty result or any exception.
        /// </summary>
        public Boolean lee_L06_jugada_total(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LL06JugadaTotal ?,?,?,?"; }
                    else
                    { cabecera_sql = " LL06JugadaTotal_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    // The default branch never looks at ii_Work_Con_900, so passing true with
                    // other group codes has no effect.
                    cabecera_sql = " LL06JugadaTotal ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Each call opens its own connection. Calls to the methods in this file
                        // share only the fields read for company, connection string and MyFDec.
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // DBNull.Value is how a database NULL arrives in a DataRow. Both it
                            // and a null reference leave MyValor at 0 for this cell.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                           
                        }
                        // A true result with the totals unchanged means every returned cell was
                        // NULL or zero.
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Adds the LL07JugadaTotal or LL07JugadaTotal_W9 totals onto tt_valor and tt_cant.
        /// </summary>
        public Boolean lee_L07_jugada_total(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // Example: with the flag true and code 15, the text becomes "
                    // LL07JugadaTotal_W9 ?,?,?," followed by MyFDec.ToString().
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LL07JugadaTotal ?,?,?,?"; }
                    else
                    { cabecera_sql = " LL07JugadaTotal_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LL07JugadaTotal ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // Column 0 is summed into tt_valor before column 1 is read. If column
                            // 1's cast then throws, that row's value has already been added while
                            // its count has not.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                          
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Sums LL08JugadaTotal or LL08JugadaTotal_W9 rows onto the ref totals. Returns false on an
        /// empty result or any exception.
        /// </summary>
        public Boolean lee_L08_jugada_total(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LL08JugadaTotal ?,?,?,?"; }
                    else
                    { cabecera_sql = " LL08JugadaTotal_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LL08JugadaTotal ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        // Agrega_Param_Jugada_Total must run before Fill. Without its four
                        // parameters the ? markers have no values and the call fails into the
                        // catch.
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        // Example: zero rows return false here with the totals as they came in. A
                        // single row of (0, 0) returns true and adds nothing.
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                          
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Adds the LJPJugadaTotalRes or LJPJugadaTotalRes_W9 totals onto tt_valor and tt_cant.
        /// </summary>
        public Boolean lee_jp_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {


            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // ii_Work_Con_900 is compared with false explicitly, so true takes the else
                    // branch that builds the _W9 call.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LJPJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LJPJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LJPJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                // MyConnectionString_01 is a class field. Each call creates and disposes its own
                // connection rather than keeping one open between calls.
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            // A column 1 value stored as any type other than Int32, such as Int16
                            // or Decimal, fails this unbox and ends the method with false.
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                            
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Adds the LQEJugadaTotalRes or LQEJugadaTotalRes_W9 totals onto tt_valor and tt_cant,
        /// with the same empty and failure rules as the methods above.
        /// </summary>
        public Boolean lee_q_e_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {


            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LQEJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LQEJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LQEJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        // dt is new in this call, so Rows.Count afterwards is exactly the number
                        // of rows this procedure returned.
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            // Example: tt_cant of 0 and tt_valor of 0 with one row (40.00, 8) end
                            // at 8 and 40.00.
                            tt_cant = tt_cant + MyValor;

                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Adds the LPEJugadaTotalRes or LPEJugadaTotalRes_W9 totals onto tt_valor and tt_cant.
        /// </summary>
        public Boolean lee_p_e_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // Only the procedure name differs from the other methods here; the argument
                    // list and the two result columns are expected to have the same shape.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LPEJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LPEJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LPEJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        // No rows means no change and false, not an exception.
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                           
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        
        /// <summary>
        /// Adds the LPDEJugadaTotalRes or LPDEJugadaTotalRes_W9 totals onto tt_valor and tt_cant.
        /// </summary>
        public Boolean lee_pd_e_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {

            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // With the flag false, the four listed codes build the same text as the
                    // default branch.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LPDEJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LPDEJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LPDEJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            // Negative values in column 0 are added as they are, so a row can
                            // lower tt_valor.
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                      
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Adds the LTEJugadaTotalRes or LTEJugadaTotalRes_W9 totals onto tt_valor and tt_cant.
        /// </summary>
        public Boolean lee_t_e_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {


            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LTEJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LTEJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LTEJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        // A procedure that returns more than one result set fills dt from the
                        // first one only.
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            tt_cant = tt_cant + MyValor;

                        }
                        // Reached only after every row has been added to both totals.
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            return false;
        }
        /// <summary>
        /// Adds the LTDEJugadaTotalRes or LTDEJugadaTotalRes_W9 totals onto tt_valor and tt_cant.
        /// Like the rest of this file, it returns false and keeps its incoming totals when the
        /// result is empty.
        /// </summary>
        public Boolean lee_td_e_jugada_total_Res(String ii_estacion, String ii_fecha_ini, String ii_fecha_fin, Boolean ii_Work_Con_900, ref Decimal tt_cant, ref Decimal tt_valor, Int32 ii_MyGBanca)
        {


            Decimal MyValor;
            MyValor = 0;

            string cabecera_sql = "";
            switch (ii_MyGBanca)
            {
                case 6:
                case 11:
                case 13:
                case 15:
                    // Example: code 6 with the flag false runs " LTDEJugadaTotalRes ?,?,?,?", the
                    // same text the default branch uses.
                    if (ii_Work_Con_900 == false)
                    { cabecera_sql = " LTDEJugadaTotalRes ?,?,?,?"; }
                    else
                    { cabecera_sql = " LTDEJugadaTotalRes_W9 ?,?,?,?," + MyFDec.ToString(); }                    
                    break;
                default:
                    cabecera_sql = " LTDEJugadaTotalRes ?,?,?,?";
                    break;
            }

            System.Data.DataTable dt = new System.Data.DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection connection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand myCommand = connection.CreateCommand();

                        myCommand.CommandText = cabecera_sql;
                        Agrega_Param_Jugada_Total(myCommand, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = myCommand;
                        adapter.Fill(dt);

                        Int64 cant = dt.Rows.Count;
                        if (cant <= 0)
                            return false;
                        for (Int32 j = 0; j < cant; j++)
                        {
                            MyValor = 0;
                            if (dt.Rows[j][0] != null && dt.Rows[j][0] != DBNull.Value)
                            { MyValor = (Decimal)dt.Rows[j][0]; }
                            tt_valor = tt_valor + MyValor;

                            MyValor = 0;
                            if (dt.Rows[j][1] != null && dt.Rows[j][1] != DBNull.Value)
                            { MyValor = (Int32)dt.Rows[j][1]; }
                            // Because tt_cant and tt_valor come in by reference, the caller's own
                            // variables grow with each row, not a local copy.
                            tt_cant = tt_cant + MyValor;

                          
                        }
                        return true;

                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {
            }
            // False here means an exception occurred. Any rows summed before it are not rolled
            // back out of the totals.
            return false;
        }
    }
}
