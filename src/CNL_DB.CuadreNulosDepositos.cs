/*
 * Reads ticket, void, deposit and top-up data for a station through OLE DB and turns the returned
 * rows into totals, record lists or delimited strings. Most calls are stored-procedure commands
 * built by joining quoted arguments, with each text value first escaped by Sql_Texto. Each reader
 * fills a fresh DataTable and walks its rows, parsing text columns into decimals or dates. Values
 * can be scaled down by a per-row divisor derived from a column and ii_FDec. Detail-mode readers
 * fill ty_ETicket_G arrays, which Codifica_ty_ETicket_G encodes as '$'-separated records;
 * lee_Detalle_Recarga passes its rows through Codifica_ty_ERecarga in the same way. The readers
 * share MyCompania and MyConnectionString_01, and Calcula_Comisiones is separate arithmetic over
 * one ty_EVenta.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between the single quotes of the built
        /// command text; for example O'Neil becomes O''Neil. A null input is returned as null
        /// rather than as an empty string.
        /// </summary>
        private static string Sql_Texto(string ii_Valor)
        {
            return ii_Valor == null ? ii_Valor : ii_Valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds the list of winning-ticket records due for deposit in two stages. The first query
        /// lists the company's rows with status 'A', optionally narrowed by station and
        /// responsible. For each of those stations, LTicketGanaADepAuto is called with a cutoff
        /// date, and each row it returns that passes the date test becomes a ty_9018 with status
        /// "X". The method returns null when the first query finds nothing, or when a sequence
        /// lookup fails; in that case any records already gathered are dropped.
        /// </summary>
        public System.Collections.Generic.List<ty_9018> lee_ticket_gana_depositar_Auto(string ii_Estacion_P, string ii_Responsable, DateTime ii_Fecha_Depo)

        {
            // Upper-casing and trimming here make a blank or all-space filter drop its condition
            // further down. A null argument throws at this point, before any try block, so the
            // exception reaches the caller.
            ii_Estacion_P = ii_Estacion_P.ToString().ToUpper().Trim();
            ii_Responsable = ii_Responsable.ToString().ToUpper().Trim();

            string lv_ConnString = Lee_MyConnectionString(1);
            DataTable lr_dt01 = new DataTable(Lee_DTName("DT01"));

            string lv_sql;

            ty_9018 le_9018 = new ty_9018();
            ty_9018 le_9018_1 = new ty_9018();
            ty_9018_esp le_9018esp_1 = new ty_9018_esp();

            System.Collections.Generic.List<ty_9018_esp> le_9018esp = new System.Collections.Generic.List<ty_9018_esp>();
            System.Collections.Generic.List<ty_9018> le_9018det = new System.Collections.Generic.List<ty_9018>();


            ty_ETicket_G le_ticket_Gana01 = new ty_ETicket_G();
            ty_E0005 le_E0005 = new ty_E0005();
            ty_E0013 le_E0013 = new ty_E0013();

            string sql2 = "";
            // Example: a station argument of " ab " becomes "AB" and adds and estacion_9005 =
            // 'AB'. An empty value adds nothing, so every station is read.
            if (ii_Estacion_P != "") sql2 = " and estacion_9005 = '" + Sql_Texto(ii_Estacion_P) + "'";

            string sql3 = "";
            if (ii_Responsable != "") sql3 = " and responsable_c_9003 = '" + Sql_Texto(ii_Responsable) + "'";


            // Joins the two tables on company and banca. Ordering by station makes the output list
            // come out grouped station by station in that order.
            lv_sql = "select estacion_9005, sec_depo_ticket_9005, dia_vence_ticket_9003  from reg9005, reg9003 " +
                    " where compania_9005 = compania_9003 and " +
                    " banca_9005 =  banca_9003 and " +
                    " compania_9005 = '" + Lee_MyCompania() + "' and " +
                    " statu_9005 = 'A'" + sql2 + sql3 + " order by estacion_9005 ";

            try
            {
                using (OleDbConnection lr_Conn = new OleDbConnection(lv_ConnString))
                {
                    lr_Conn.Open();

                    OleDbCommand lr_ODB_Cmd = lr_Conn.CreateCommand();
                    lr_ODB_Cmd.CommandText = lv_sql;
                    OleDbDataAdapter lr_ODB_DataAdapter = new OleDbDataAdapter();
                    lr_ODB_DataAdapter.SelectCommand = lr_ODB_Cmd;
                    lr_ODB_DataAdapter.Fill(lr_dt01);

                    // No rows gives null rather than an empty list. Callers get an empty list only
                    // when stations exist but no ticket qualifies, so they must handle both cases.
                    long ll_num0 = lr_dt01.Rows.Count;
                    if (ll_num0 <= 0)
                    {
                        return null;
                    }


                    // The deposit date stays fixed for every station and every ticket. Each
                    // station applies its own day count to it.
                    DateTime ld_opago = ii_Fecha_Depo;
                    string lv_opago;

                    le_9018det = new System.Collections.Generic.List<ty_9018>();

                    for (int ll_var = 0; ll_var < ll_num0; ll_var++)
                    {
                        le_9018 = new ty_9018();
                        string sql4 = "";


                        string lv_estacion = lr_dt01.Rows[ll_var]["estacion_9005"].ToString().Trim();
                        string lv_Secuencia1 = lr_dt01.Rows[ll_var]["sec_depo_ticket_9005"].ToString().Trim();
                        // This parse is outside the per-station try. A non-numeric day count ends
                        // the whole loop through the outer catch, and the records gathered up to
                        // that station are returned.
                        int li_dia_vence = int.Parse(lr_dt01.Rows[ll_var]["dia_vence_ticket_9003"].ToString().Trim());

                        // The cutoff is the deposit date minus the station's day count, written as
                        // yyyy/MM/dd, so the time of day is dropped. Example: with a day count of
                        // 30, the procedure gets the date 30 days before ii_Fecha_Depo.
                        sql4 = " LTicketGanaADepAuto '" + MyCompania + "','" + Sql_Texto(lv_estacion) + "','" +
                            ld_opago.AddDays(-li_dia_vence).ToString("yyyy/MM/dd") + "','A'";

                        // A new table for each station keeps one station's rows out of the next
                        // station's loop.
                        DataTable lr_dt = new DataTable(Lee_DTName("DT01"));
                        try
                        {

                            // A separate connection is opened and disposed for every station,
                            // built from MyConnectionString_01 rather than from the string used by
                            // the first query.
                            using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                            {
                                try
                                {
                                    lrr_Conn.Open();

                                    OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                                    lrr_ODB_Cmd.CommandText = sql4;
                                    OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                                    lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                                    lrr_ODB_DataAdapter.Fill(lr_dt);

                                    long ll_num = lr_dt.Rows.Count;
                                    if (ll_num > 0)
                                    {
                                        for (int ll_var1 = 0; ll_var1 < ll_num; ll_var1++)
                                        {
                                            try
                                            {
                                                // A row is kept only if its fecha_act_9011 minus the
                                                // day count is on or before the deposit date, with
                                                // time included. Example: with a 5-day count, a row
                                                // stamped 3 days after the deposit date shifts to 2
                                                // days before it and is kept. A row whose date will
                                                // not parse is skipped by the catch below, and the
                                                // loop goes on to the next row.
                                                DateTime ld_opago1 = DateTime.Parse(lr_dt.Rows[ll_var1]["fecha_act_9011"].ToString().Trim());
                                                DateTime ld_opago2 = ld_opago1.AddDays(-li_dia_vence);
                                                if (ld_opago2 <= ld_opago)
                                                {
                                                    lv_sql = "";

                                                    // Runs for each qualifying row. A null result ends
                                                    // the whole method with null, discarding the list
                                                    // built so far.
                                                    le_E0005 = Lee_Secuencia(lv_Secuencia1);
                                                    if (le_E0005 == null)
                                                    {
                                                        return null;
                                                    }

                                                    long ll_secuen = -1;
                                                    string lv_secuen = "";
                                                    // Reads the base sequence number for this station
                                                    // and sequence into the two ref variables. A false
                                                    // result also makes the whole method return null.
                                                    if (!Lee_Sec_Est_E(lv_estacion, lv_Secuencia1, ref ll_secuen, ref lv_secuen))
                                                        return null;

                                                    // The offset is the row's index among all rows
                                                    // returned for the station, including skipped rows.
                                                    // Example: with base 100, if only rows 0 and 2
                                                    // qualify they get 101 and 103, so the numbers can
                                                    // have gaps.
                                                    ll_secuen = ll_secuen + ll_var1 + 1;

                                                    le_9018_1 = new ty_9018();
                                                    // The record's station comes from the procedure row,
                                                    // while the description below uses the station from
                                                    // the first query.
                                                    le_9018_1.estacion_9018 = lr_dt.Rows[ll_var1]["estacion_9011"].ToString().Trim();
                                                    DateTime ld_fecha_act_9018 = DateTime.Now;
                                                    le_9018_1.sec_depo_9018 = lv_Secuencia1;
                                                    // Pads the number to twelve digits; for example, 103
                                                    // becomes "000000000103".
                                                    le_9018_1.doc_depo_9018 = ll_secuen.ToString("000000000000");
                                                    le_9018_1.fecha_9018 = ld_fecha_act_9018;
                                                    le_9018_1.tipo_doc_9018 = le_E0005.tipo_doc_0005;
                                                    le_9018_1.status_9018 = "X";
                                                    le_9018_1.status_9011 = lr_dt.Rows[ll_var1]["statu_9011"].ToString().Trim();
                                                    le_9018_1.sec_ticket_9018 = lr_dt.Rows[ll_var1]["sec_ticket_9011"].ToString().Trim();
                                                    le_9018_1.doc_ticket_9018 = lr_dt.Rows[ll_var1]["doc_ticket_9011"].ToString().Trim();
                                                    // The description is the station code followed by
                                                    // the current local time as a 14-digit
                                                    // yyyyMMddHHmmss stamp.
                                                    string valor1 = lv_estacion + ld_fecha_act_9018.ToString("yyyyMMddHHmmss");
                                                    le_9018_1.descr_9018 = valor1;
                                                    // If the value will not parse, the exception skips
                                                    // the Add below, so the row is left out entirely
                                                    // rather than listed with zero.
                                                    le_9018_1.valor_ganado_9018 = decimal.Parse(lr_dt.Rows[ll_var1]["valor_ganara_9011"].ToString().Trim());

                                                    le_9018det.Add(le_9018_1);


                                                }
                                            }
                                            catch (Exception e)
                                            {

                                            }

                                        }
                                    }

                                }
                                catch (Exception e)
                                {

                                }
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }
            }
            catch (Exception e)
            {

            }


            // Also reached after any swallowed exception, returning whatever was gathered up to
            // that point. The list may be empty.
            return le_9018det;
        }
        /// <summary>
        /// Sums valor_ganado_9018 over the rows that LReg9018 returns for the station and date
        /// range, and reports the row count through rr_Cantidad. The result is 0 when there are no
        /// rows and -1 when the query or the row loop throws. Only a lowercase "d" in ii_Tipo
        /// selects detail mode. In detail mode each row is also written to rr_ETicket_GD; in any
        /// other mode the ref array is not touched.
        /// </summary>
        public decimal lee_total_ticket_depositado(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_GD, ref long rr_Cantidad)

        {
            decimal ld_cantdec;
            ld_cantdec = 0;

            decimal ld_valor;
            ld_valor = 0;

            decimal ld_total;
            ld_total = 0;

            rr_Cantidad = 0;
            ty_ETicket_G le_det;

            // Detail mode starts with a one-item array holding an empty entry. The caller
            // therefore gets a non-null array even when no rows come back or the connection fails.
            if (ii_Tipo == "d")
            {
                rr_ETicket_GD = new ty_ETicket_G[1];
                le_det = new ty_ETicket_G();
                rr_ETicket_GD[0] = le_det;
            }

            // This replaces the type sent to the procedure. ii_Tipo itself is kept, so detail mode
            // still fills the per-ticket array when ii_Work_Con_900 is set.
            string lv_Tipo = ii_Tipo;
            if (ii_Work_Con_900)
                lv_Tipo = "9";

            // The type goes out upper-cased, so "d" is sent as "D". Both dates keep their time to
            // the second.
            string lv_sql = " LReg9018 '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Texto(lv_Tipo.ToUpper()) + "'";


            DataTable lr_dt = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();

                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt);

                        long ll_num = lr_dt.Rows.Count;
                        // Returns with rr_Cantidad still 0 and, in detail mode, the one-item
                        // placeholder array.
                        if (ll_num <= 0) return 0;

                        if (ii_Tipo == "d")
                        {
                            // Replaces the placeholder with an array holding exactly one slot per
                            // row.
                            rr_ETicket_GD = new ty_ETicket_G[ll_num];
                        }

                        rr_Cantidad = ll_num;
                        ld_total = 0;

                        for (int ll_var1 = 0; ll_var1 < ll_num; ll_var1++)
                        {
                            try
                            {
                                // A value that will not parse counts as 0. The row is still
                                // counted and, in detail mode, still listed.
                                ld_valor = decimal.Parse(lr_dt.Rows[ll_var1]["valor_ganado_9018"].ToString().Trim());
                            }
                            catch (Exception e)
                            {
                                ld_valor = 0;
                            }

                            // The divisor is 1 unless ii_Work_Con_900 is set. In that case it is
                            // valor_L08_9011 divided by ii_FDec when that column is positive, and
                            // 1 when the column is zero, negative or unreadable. Example: a value
                            // of 500, a column of 200 and ii_FDec of 100 give a divisor of 2, so
                            // 250 is added. An ii_FDec of 0 throws here and makes the result -1.
                            ld_cantdec = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    ld_cantdec = decimal.Parse(lr_dt.Rows[ll_var1]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception e)
                                {
                                    ld_cantdec = 0;
                                }
                                if (ld_cantdec <= 0) ld_cantdec = 1;
                                else ld_cantdec = ld_cantdec / ii_FDec;
                            }
                            // The scaled value is what is both listed and summed, so the detail
                            // entries add up to the returned total.
                            ld_valor = ld_valor / ld_cantdec;

                            if (ii_Tipo == "d")
                            {
                                le_det = new ty_ETicket_G();
                                le_det.sec_ticket = lr_dt.Rows[ll_var1]["sec_ticket_9018"].ToString().ToUpper().Trim();
                                le_det.doc_ticket = lr_dt.Rows[ll_var1]["doc_ticket_9018"].ToString().ToUpper().Trim();
                                le_det.valor = ld_valor;
                                rr_ETicket_GD[ll_var1] = le_det;
                            }

                            ld_total = ld_total + ld_valor;

                        }
                    }
                    catch (Exception e)
                    {
                        // On failure rr_Cantidad keeps the row count already set, and the detail
                        // array may be only partly filled.
                        ld_total = -1;
                    }
                }
            }
            catch (Exception e)
            {
                ld_total = -1;
            }

            return ld_total;
        }
        /// <summary>
        /// Sends the same LReg9018 call as lee_total_ticket_depositado, but passes ii_Tipo as
        /// given, with no upper-casing and no override. The result is whatever Ejecuta_CMD_SQL
        /// returns for that command.
        /// </summary>
        public decimal lee_total_ticket_depositado_Hoy(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Tipo)

        {
            string lv_sql = " LReg9018 '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Texto(ii_Tipo) + "'";

            decimal ld_total = Ejecuta_CMD_SQL(lv_sql);

            return ld_total;
        }
        /// <summary>
        /// Builds the same command text as lee_total_ticket_depositado_Hoy, differing only in the
        /// letter case of the procedure name, and returns Ejecuta_CMD_SQL's result.
        /// </summary>
        public decimal lee_total_ticket_Hoy(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Tipo)

        {
            string lv_sql = " Lreg9018 '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Texto(ii_Tipo) + "'";


            decimal ld_total = Ejecuta_CMD_SQL(lv_sql);

            return ld_total;
        }

        /// <summary>
        /// Sums valor_ticket_9011 over the void-ticket rows that LTicketNulo returns for the
        /// station and range. It uses the same divisor rule and lowercase "d" detail mode as
        /// lee_total_ticket_depositado. Unlike that method, failures are swallowed without setting
        /// -1: after an error the total summed so far is returned, and rr_Cantidad keeps the row
        /// count.
        /// </summary>
        public decimal lee_total_ticket_Nulos(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
            int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_TN,
            ref long rr_Cantidad)
        {
            decimal ld_cantdec;
            ld_cantdec = 0;
            decimal ld_valor;
            ld_valor = 0;
            decimal ld_total;
            ld_total = 0;

            rr_Cantidad = 0;
            ty_ETicket_G le_det;

            if (ii_Tipo == "d")
            {
                rr_ETicket_TN = new ty_ETicket_G[1];
                le_det = new ty_ETicket_G();
                rr_ETicket_TN[0] = le_det;
            }

            string lv_e = "E";
            if (ii_Work_Con_900)
                lv_e = "9";

            // Only the company, station and the two dates are passed; ii_Tipo affects only the
            // local detail handling.
            string lv_sql = "LTicketNulo '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";

            DataTable lr_dt = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();

                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt);

                        long ll_num = lr_dt.Rows.Count;

                        // Returns 0 with rr_Cantidad 0 and, in detail mode, the one-item
                        // placeholder array.
                        if (ll_num <= 0) return 0;

                        if (ii_Tipo == "d")
                        {
                            rr_ETicket_TN = new ty_ETicket_G[ll_num];
                        }

                        rr_Cantidad = ll_num;
                        ld_total = 0;

                        for (int ll_var1 = 0; ll_var1 < ll_num; ll_var1++)
                        {
                            try
                            {
                                // An unparsable ticket value counts as 0 while the row is still
                                // counted and listed.
                                ld_valor = decimal.Parse(lr_dt.Rows[ll_var1]["valor_ticket_9011"].ToString().Trim());
                            }
                            catch (Exception e)
                            {
                                ld_valor = 0;
                            }

                            ld_cantdec = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    ld_cantdec = decimal.Parse(lr_dt.Rows[ll_var1]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception e)
                                {
                                    ld_cantdec = 0;
                                }

                                // Same scaling as the deposited total. Example: a column of 300
                                // with ii_FDec of 100 divides the ticket value by 3; a column of 0
                                // leaves the value unchanged.
                                if (ld_cantdec <= 0) ld_cantdec = 1;
                                else ld_cantdec = ld_cantdec / ii_FDec;
                            }

                            ld_valor = ld_valor / ld_cantdec;


                            if (ii_Tipo == "d")
                            {
                                le_det = new ty_ETicket_G();
                                le_det.sec_ticket = lr_dt.Rows[ll_var1]["sec_ticket_9011"].ToString().ToUpper().Trim();
                                le_det.doc_ticket = lr_dt.Rows[ll_var1]["doc_ticket_9011"].ToString().ToUpper().Trim();
                                le_det.valor = ld_valor;
                                rr_ETicket_TN[ll_var1] = le_det;
                            }

                            ld_total = ld_total + ld_valor;

                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e)
            {

            }

            // Also reached after a swallowed failure, so the caller cannot tell a partial sum from
            // a complete one by the value alone.
            return ld_total;
        }

        /// <summary>
        /// Combines two void-ticket sources: LTicketNuloA over ii_Fecha_Ini to ii_Fecha_Fin, then
        /// LTicketNuloH from the same start to gg_Fecha_Fin. Both use the same divisor rule and are
        /// summed into one total. rr_Cantidad is the sum of both row counts. In detail mode, the
        /// rows of the first source fill the array first and those of the second follow. The result
        /// is 0 when both sources are empty and -1 on failure.
        /// </summary>
        public decimal lee_total_ticket_Nulos_EE(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, DateTime gg_Fecha_Fin,
            int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_TN,
            ref long rr_Cantidad)
        {
            decimal ld_cantdec;
            ld_cantdec = 0;
            decimal ld_valor;
            ld_valor = 0;
            decimal ld_total;
            ld_total = 0;


            // Declared out here so the second block can still loop over the first table after its
            // connection has been disposed.
            long ll_num = 0;
            // Shared write index for both loops. Starting at -1 and incrementing before each write
            // puts the first entry at slot 0.
            int ld_item = -1;
            rr_Cantidad = 0;

            ty_ETicket_G le_det;

            if (ii_Tipo == "d")
            {
                rr_ETicket_TN = new ty_ETicket_G[1];
                le_det = new ty_ETicket_G();
                rr_ETicket_TN[0] = le_det;
            }

            string lv_e = "E";
            if (ii_Work_Con_900)
                lv_e = "9";

            try
            {
                string lv_sql = "LTicketNuloA '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                    "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                DataTable lr_dt = new DataTable(Lee_DTName("DT01"));

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();
                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt);
                        // rr_Cantidad holds only the first source's count until the second query
                        // adds its own.
                        ll_num = lr_dt.Rows.Count;
                        rr_Cantidad = ll_num;

                    }
                    catch (Exception e)
                    {
                        // If the first query fails, the call ends here with -1 and the second
                        // source is not read.
                        ld_total = -1;
                        return ld_total;
                    }
                }

                // The second source uses its own end date, gg_Fecha_Fin, but the same start date
                // as the first.
                lv_sql = "LTicketNuloH '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                    "','" + gg_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                // A separate table keeps the first source's rows available for the loop below.
                DataTable lr_dt2 = new DataTable(Lee_DTName("DT02"));

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();
                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt2);
                        long ll_num2 = lr_dt2.Rows.Count;

                        // Example: 3 rows from the first source and 2 from the second give a count
                        // of 5. The detail array then has 5 slots, with the first source at
                        // indexes 0 to 2 and the second at 3 and 4.
                        rr_Cantidad = rr_Cantidad + ll_num2;
                        // Returns 0 only when both sources are empty. In that case the detail
                        // array stays as the one-item placeholder.
                        if (rr_Cantidad <= 0) return 0;

                        if (ii_Tipo == "d")
                        {
                            rr_ETicket_TN = new ty_ETicket_G[rr_Cantidad];
                        }

                        ld_total = 0;

                        // The first source is processed only here, after the second query has
                        // succeeded, so a failure in the second query leaves the total at -1 with
                        // nothing from the first source added.
                        for (int ll_var1 = 0; ll_var1 < ll_num; ll_var1++)
                        {
                            try
                            {
                                ld_valor = decimal.Parse(lr_dt.Rows[ll_var1]["valor_ticket_9011"].ToString().Trim());
                            }
                            catch (Exception e)
                            {
                                ld_valor = 0;
                            }

                            ld_cantdec = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    ld_cantdec = decimal.Parse(lr_dt.Rows[ll_var1]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception e)
                                {
                                    ld_cantdec = 0;
                                }

                                if (ld_cantdec <= 0) ld_cantdec = 1;
                                else ld_cantdec = ld_cantdec / ii_FDec;
                            }

                            ld_valor = ld_valor / ld_cantdec;


                            if (ii_Tipo == "d")
                            {
                                le_det = new ty_ETicket_G();
                                le_det.sec_ticket = lr_dt.Rows[ll_var1]["sec_ticket_9011"].ToString().ToUpper().Trim();
                                le_det.doc_ticket = lr_dt.Rows[ll_var1]["doc_ticket_9011"].ToString().ToUpper().Trim();
                                le_det.valor = ld_valor;
                                ld_item = ld_item + 1;
                                rr_ETicket_TN[ld_item] = le_det;
                            }

                            ld_total = ld_total + ld_valor;

                        }
                        // The second source reads the _9014 columns in place of the _9011 ones,
                        // but scales its values the same way.
                        for (int ll_var1 = 0; ll_var1 < ll_num2; ll_var1++)
                        {
                            try
                            {
                                ld_valor = decimal.Parse(lr_dt2.Rows[ll_var1]["valor_ticket_9014"].ToString().Trim());
                            }
                            catch (Exception e)
                            {
                                ld_valor = 0;
                            }

                            ld_cantdec = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    ld_cantdec = decimal.Parse(lr_dt2.Rows[ll_var1]["valor_L08_9014"].ToString().Trim());
                                }
                                catch (Exception e)
                                {
                                    ld_cantdec = 0;
                                }

                                if (ld_cantdec <= 0) ld_cantdec = 1;
                                else ld_cantdec = ld_cantdec / ii_FDec;
                            }

                            ld_valor = ld_valor / ld_cantdec;


                            if (ii_Tipo == "d")
                            {
                                le_det = new ty_ETicket_G();
                                le_det.sec_ticket = lr_dt2.Rows[ll_var1]["sec_ticket_9014"].ToString().ToUpper().Trim();
                                le_det.doc_ticket = lr_dt2.Rows[ll_var1]["doc_ticket_9014"].ToString().ToUpper().Trim();
                                le_det.valor = ld_valor;
                                ld_item = ld_item + 1;
                                rr_ETicket_TN[ld_item] = le_det;
                            }

                            ld_total = ld_total + ld_valor;

                        }


                    }
                    catch (Exception e)
                    {
                        // rr_Cantidad keeps the combined count even when the total is -1, and the
                        // detail array may be only partly filled.
                        ld_total = -1;
                    }
                }
            }
            catch (Exception e)
            {
                ld_total = -1;
            }

            return ld_total;
        }
        public string lee_Detalle_Recarga(DateTime ii_Fecha, ty_EEntrada ii_EEntrada)
        {
            string lr_Salida = "@01#LTR#No Pudo Leer Detalle de Recarga%";
            DateTime lr_Fecha_Ini = new DateTime(2014, 01, 01);

            Lib_BELRELOR lnc = new Lib_BELRELOR();

            string lv_Usuario = ii_EEntrada.Usuario;
            string lv_Estacion = ii_EEntrada.Estacion;

            string lv_trama = ii_EEntrada.Data.ToString().Trim();
            string[] lr_split = lv_trama.Split(new Char[] { '|' });
            int li_tot = lr_split.Length;

            // Example: "1|x|2|3" has four fields and goes on, while "1|2|3" gets the
            // incomplete-frame reply.
            if (li_tot != 4)
            {
                lr_Salida = "@01#LTR#La Trama No Esta Completa%";
                return lr_Salida;
            }
            // This parse is outside any try, so a non-numeric first field throws out of the method
            // to the caller.
            int li_sec = int.Parse(lr_split[0].ToString().Trim());
            bool lb_tipo = lnc.val_qui_B(lr_split[1]);
            decimal ld_val = lnc.val_qui_D(lr_split[2]);
            decimal ld_val1 = lnc.val_qui_D(lr_split[3]);

            string lv_sql;
            string lv_salida = "";
            string lv_sorteo = "", lv_telefono = "", lv_sec_rt = "";
            decimal ld_cantdec = 0, ld_limite = 0;


            ty_ERecarga le_recarga;
            ty_ERecarga[] la_recarga = new ty_ERecarga[1];

            le_recarga = new ty_ERecarga();

            lv_sql = "";
            lv_sql = " LTopDetRecarga '" + MyCompania + "','" + Sql_Texto(lv_Estacion) + "'";

            DataTable lr_dt = new DataTable(Lee_DTName("DT01"));

            string lv_Det;


            try
            {

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();

                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt);

                        long ll_num = lr_dt.Rows.Count;
                        // Replaces the one-slot starting array with exactly one slot per row. When
                        // the query fails before this line, the starting array keeps a null slot,
                        // and the encoder then returns an empty string.
                        la_recarga = new ty_ERecarga[ll_num];

                        decimal ll_val = 0, ld_rate = 0;
                        decimal ld_tot = 0, ld_comi = 0;

                        ld_tot = 0;
                        for (int ll_var1 = 0; ll_var1 < ll_num; ll_var1++)
                        {
                            try
                            {
                                // If any column of a row fails to read, the whole row falls back
                                // to empty text and a value of 0. The encoder later skips such an
                                // entry because its sec_rt is empty.
                                lv_sorteo = lr_dt.Rows[ll_var1]["descr_9221a"].ToString().Trim();
                                lv_telefono = lr_dt.Rows[ll_var1]["telefono_9223"].ToString().Trim();
                                ll_val = decimal.Parse(lr_dt.Rows[ll_var1]["valor_9223"].ToString().Trim());
                            }
                            catch (Exception e)
                            {
                                ll_val = 0; lv_sorteo = "";
                                lv_telefono = "";
                            }
                            le_recarga = new ty_ERecarga();
                            le_recarga.sec_rt = lv_sorteo;
                            le_recarga.telefono = lv_telefono;
                            le_recarga.valor = ll_val;
                            la_recarga[ll_var1] = le_recarga;
                            ld_tot = ld_tot + ll_val;
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            catch (Exception e)
            {

            }
            // An empty result, from no rows or from the encoder's catch, just leaves the reply
            // body empty.
            lv_Det = Codifica_ty_ERecarga(la_recarga);

            if (lv_Det != "")
            {
                lv_salida = lv_salida + lv_Det;
            }

            lr_Salida = "@00#LTR#" + lv_salida + "%";

            return lr_Salida;
        }
        /// <summary>
        /// Encodes each top-up whose sec_rt is not blank as sec_rt, telefono and valor joined by
        /// '|', and starts every record after the first with '$'. Example: entries (A, 555, 10) and
        /// (B, 777, 5) give "A|555|10$B|777|5". Any exception, such as a null element or field,
        /// discards the text built so far and returns an empty string. valor is written with the
        /// current culture's number format.
        /// </summary>
        public string Codifica_ty_ERecarga(ty_ERecarga[] ii_AERecarga)
        {
            string rv_Salida = "";
            string lv_mformat = "";

            try
            {
                const int ci_nK = 3;
                String[] lr_a = new String[ci_nK];
                string lv_Interno = "";
                bool lb_punto = false;
                // The flag suppresses only the very first separator of the whole output. Because
                // it flips only when a record is written, skipped blank entries never cause a
                // leading '$'.
                lb_punto = true;
                string lv_sec_rt = "";

                foreach (ty_ERecarga le in ii_AERecarga)
                {
                    lv_sec_rt = le.sec_rt.ToString().ToUpper().Trim();

                    if (lv_sec_rt != "")
                    {
                        lr_a = new String[ci_nK];
                        lr_a[0] = lv_sec_rt;
                        lr_a[1] = le.telefono.ToString().ToUpper().Trim();
                        lr_a[2] = le.valor.ToString().ToUpper().Trim();

                        lv_mformat = "";

                        for (int li_var = 0; li_var < ci_nK; li_var++)
                        {
                            lv_Interno = "|";
                            // Field 0 of each record is normally preceded by '$' to start a new
                            // record; the other fields are preceded by '|'.
                            if (li_var == 0)
                            {
                                lv_Interno = "$";
                            }
                            if (lb_punto)
                            {
                                lb_punto = false;
                                lv_Interno = "";
                            }
                            lv_mformat = lv_mformat + lv_Interno + lr_a[li_var];
                        }

                        rv_Salida = rv_Salida + lv_mformat;

                    }

                }
                return rv_Salida;
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Reads a count and a value summary for voided tickets in the range. For the group values
        /// 6, 11, 13 or 15 with ii_Work_Con_900 set, it calls LTicketNuloRes. For any other
        /// combination it calls LTicketNuloRes_W9, with ii_FDec appended unquoted; for example, 100
        /// makes the call end in ',100'. The result is true only when the first row's first cell is
        /// not DBNull and both cells cast to decimal.
        /// </summary>
        public bool lee_total_ticket_Nulos_Res(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
            int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, ref decimal rr_cant, ref decimal rr_valor)

        {
            rr_cant = 0;
            rr_valor = 0;

            string lv_sql = "";
            bool lb_grupo = false;
            switch (ii_GBanca)

            {
                case 6:
                case 11:
                case 13:
                case 15:
                    lb_grupo = true;
                    break;
            }

            if (lb_grupo && ii_Work_Con_900)
                lv_sql = "LTicketNuloRes '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            else
                lv_sql = "LTicketNuloRes_W9 '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "'," + ii_FDec.ToString();

            DataTable lr_dt = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();

                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt);

                        long ll_num = lr_dt.Rows.Count;
                        if (ll_num <= 0) return false;

                        try
                        {
                            if (lr_dt.Rows[0][0] != DBNull.Value)
                            {
                                // A direct unboxing cast requires the column to come back as
                                // decimal. Any other numeric type throws here, and the catch below
                                // resets both outputs to 0.
                                rr_cant = (decimal)lr_dt.Rows[0][0];
                                rr_valor = (decimal)lr_dt.Rows[0][1];
                                return true;
                            }
                        }
                        catch (Exception e)
                        {
                            rr_cant = 0;
                            // This also undoes rr_cant when the first cast succeeded and only the
                            // second failed.
                            rr_valor = 0;
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e)
            {

            }

            // Reached for no rows, a DBNull first cell, a failed cast or a failed query; both
            // outputs are then 0.
            return false;
        }

        /// <summary>
        /// Reads a count and a value summary from a single start date, using the same group and
        /// divisor choice as lee_total_ticket_Nulos_Res. With a listed group and ii_Work_Con_900
        /// set it calls LTVentaDAnte; otherwise it calls LTVentaDAnte_W9 with ii_FDec appended. It
        /// returns true only when the first row's first cell is not DBNull and both cells cast to
        /// decimal.
        /// </summary>
        public bool lee_total_Venta_Ante_Res(string ii_Estacion, DateTime ii_Fecha_Ini,
            int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, ref decimal rr_cant, ref decimal rr_valor)

        {
            rr_cant = 0;
            rr_valor = 0;

            string lv_sql = "";
            bool lb_grupo = false;
            switch (ii_GBanca)

            {
                case 6:
                case 11:
                case 13:
                case 15:
                    lb_grupo = true;
                    break;
            }

            if (lb_grupo && ii_Work_Con_900)
                lv_sql = "LTVentaDAnte '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "'";
            else
                lv_sql = "LTVentaDAnte_W9 '" + MyCompania + "','" + Sql_Texto(ii_Estacion) + "','" +
                    ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "'," + ii_FDec.ToString();

            DataTable lr_dt = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection lrr_Conn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        lrr_Conn.Open();

                        OleDbCommand lrr_ODB_Cmd = lrr_Conn.CreateCommand();
                        lrr_ODB_Cmd.CommandText = lv_sql;
                        OleDbDataAdapter lrr_ODB_DataAdapter = new OleDbDataAdapter();
                        lrr_ODB_DataAdapter.SelectCommand = lrr_ODB_Cmd;
                        lrr_ODB_DataAdapter.Fill(lr_dt);

                        long ll_num = lr_dt.Rows.Count;
                        if (ll_num <= 0) return false;

                        try
                        {
                            if (lr_dt.Rows[0][0] != DBNull.Value)
                            {
                                // As in the void summary, both cells must come back as decimal or
                                // the catch zeroes the outputs.
                                rr_cant = (decimal)lr_dt.Rows[0][0];
                                rr_valor = (decimal)lr_dt.Rows[0][1];
                                return true;
                            }
                        }
                        catch (Exception e)
                        {
                            rr_cant = 0;
                            rr_valor = 0;
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            catch (Exception e)
            {

            }

            // False for no rows, a DBNull first cell, a failed cast or a failed query, with both
            // outputs 0.
            return false;
        }

        /// <summary>
        /// Encodes each ticket whose sec_ticket is not blank as the given type, sec_ticket,
        /// doc_ticket and valor joined by '|', with '$' before every record after the first.
        /// Example: type "d" with (S1, D1, 10) and (S2, D2, 5) gives "d|S1|D1|10$d|S2|D2|5". Any
        /// exception returns an empty string for the whole array.
        /// </summary>
        public string Codifica_ty_ETicket_G(string ii_Tipo, ty_ETicket_G[] ii_AETicket_G)
        {
            string rv_Salida = "";
            string lv_mformat = "";

            try
            {
                const int ci_nK = 4;
                String[] lr_a = new String[ci_nK];
                string lv_Interno = "";
                bool lb_punto = false;
                lb_punto = true;
                string lv_sec_ticket = "";

                foreach (ty_ETicket_G le in ii_AETicket_G)
                {
                    lv_sec_ticket = le.sec_ticket.ToString().ToUpper().Trim();

                    if (lv_sec_ticket != "")
                    {
                        lr_a = new String[ci_nK];
                        // The same ii_Tipo is repeated as the first field of every record.
                        lr_a[0] = ii_Tipo;
                        lr_a[1] = lv_sec_ticket;
                        lr_a[2] = le.doc_ticket.ToString().ToUpper().Trim();
                        lr_a[3] = le.valor.ToString().ToUpper().Trim();

                        lv_mformat = "";

                        for (int li_var = 0; li_var < ci_nK; li_var++)
                        {
                            lv_Interno = "|";
                            if (li_var == 0)
                            {
                                lv_Interno = "$";
                            }
                            if (lb_punto)
                            {
                                lb_punto = false;
                                lv_Interno = "";
                            }
                            lv_mformat = lv_mformat + lv_Interno + lr_a[li_var];
                        }

                        rv_Salida = rv_Salida + lv_mformat;

                    }

                }
                return rv_Salida;
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Fills the totals, commissions and commission taxes of one ty_EVenta in place. Ventas and
        /// Comision_Ventas are the sums of the v_ and c_ fields. Each other commission is its base
        /// amount times its rate, and each tax is its commission times its rate, so the commissions
        /// have to be set before the tax lines read them. Example: Recarga 1000 with pre 0.05 gives
        /// Comision_Recarga 50, and icre 0.1 then gives a tax of 5.
        /// </summary>
        public void Calcula_Comisiones(ref ty_EVenta rr_EVenta)
        {
            rr_EVenta.Ventas = rr_EVenta.v_q + rr_EVenta.v_p + rr_EVenta.v_t + rr_EVenta.v_td +
            rr_EVenta.v_p3c + rr_EVenta.v_p3d + rr_EVenta.v_p4c + rr_EVenta.v_p4d +
            rr_EVenta.v_cd + rr_EVenta.v_pd + rr_EVenta.v_l4 + rr_EVenta.v_l5 + rr_EVenta.v_l6 +
            rr_EVenta.v_l7 + rr_EVenta.v_l8 + rr_EVenta.v_s6 + rr_EVenta.v_cc + rr_EVenta.v_jp + rr_EVenta.v_qe +
            rr_EVenta.v_pe + rr_EVenta.v_pde + rr_EVenta.v_te + rr_EVenta.v_tde + rr_EVenta.v_be + rr_EVenta.v_se +
            rr_EVenta.v_bm + rr_EVenta.v_bc + rr_EVenta.v_bi + rr_EVenta.v_qr + rr_EVenta.v_sp +
            rr_EVenta.v_p1 + rr_EVenta.v_p2 + rr_EVenta.v_p3 + rr_EVenta.v_dc;

            rr_EVenta.Comision_Ventas = rr_EVenta.c_q + rr_EVenta.c_p + rr_EVenta.c_t + rr_EVenta.c_td +
            rr_EVenta.c_p3c + rr_EVenta.c_p3d + rr_EVenta.c_p4c + rr_EVenta.c_p4d +
            rr_EVenta.c_cd + rr_EVenta.c_pd + rr_EVenta.c_l4 + rr_EVenta.c_l5 + rr_EVenta.c_l6 +
            rr_EVenta.c_l7 + rr_EVenta.c_l8 + rr_EVenta.c_s6 + rr_EVenta.c_cc + rr_EVenta.c_jp + rr_EVenta.c_qe +
            rr_EVenta.c_pe + rr_EVenta.c_pde + rr_EVenta.c_te + rr_EVenta.c_tde + rr_EVenta.c_be + rr_EVenta.c_se +
            rr_EVenta.c_bm + rr_EVenta.c_bc + rr_EVenta.c_bi + rr_EVenta.c_qr + rr_EVenta.c_sp +
            rr_EVenta.c_p1 + rr_EVenta.c_p2 + rr_EVenta.c_p3 + rr_EVenta.c_dc;

            // A payment commission already set to a non-zero value is kept; it is computed from
            // Pago and ppa only when it is still zero.
            if (rr_EVenta.Comision_Pago == 0)
                rr_EVenta.Comision_Pago = rr_EVenta.Pago * rr_EVenta.ppa;

            rr_EVenta.Comision_Recarga = rr_EVenta.Recarga * rr_EVenta.pre;

            rr_EVenta.Comision_Boleto = rr_EVenta.Boleto * rr_EVenta.pbo;

            rr_EVenta.Comision_tel_ps = rr_EVenta.Tel_ps * rr_EVenta.ptp;
            rr_EVenta.Comision_electricidad = rr_EVenta.Electricidad * rr_EVenta.pel;
            rr_EVenta.Comision_agua = rr_EVenta.Agua * rr_EVenta.pag;
            rr_EVenta.Comision_cable = rr_EVenta.Cable * rr_EVenta.pca;
            rr_EVenta.Comision_seguro = rr_EVenta.Seguro * rr_EVenta.psg;


            // The sales tax uses Comision_Ventas as summed above, not Ventas.
            rr_EVenta.ImpSobreComiVenta = rr_EVenta.Comision_Ventas * rr_EVenta.icve;
            // Like the payment commission, a non-zero preset tax is kept. When computed, the tax
            // uses the payment commission as it stands, which may be a value the caller supplied
            // rather than Pago times ppa.
            if (rr_EVenta.ImpSobreComiPago == 0)
                rr_EVenta.ImpSobreComiPago = rr_EVenta.Comision_Pago * rr_EVenta.icpa;
            rr_EVenta.ImpSobreComiRecarga = rr_EVenta.Comision_Recarga * rr_EVenta.icre;
            rr_EVenta.ImpSobreComiBoleto = rr_EVenta.Comision_Boleto * rr_EVenta.icbo;
            rr_EVenta.imp_sobre_comi_tel_ps = rr_EVenta.Comision_tel_ps * rr_EVenta.ictp;
            rr_EVenta.imp_sobre_comi_electricidad = rr_EVenta.Comision_electricidad * rr_EVenta.icel;
            rr_EVenta.imp_sobre_comi_agua = rr_EVenta.Comision_agua * rr_EVenta.icag;
            rr_EVenta.imp_sobre_comi_cable = rr_EVenta.Comision_cable * rr_EVenta.icca;
            rr_EVenta.imp_sobre_comi_seguro = rr_EVenta.Comision_seguro * rr_EVenta.icsg;
        }
    }

}
