/*
 * Queries and deletes station records through stored procedures over OLE DB, returning ticket,
 * date and amount data for a cash balance. Each public method opens its own connection from
 * MyConnectionString_01. It builds a procedure call whose first argument is MyCompania and whose
 * caller-supplied text passes through Sql_Literal, loads the result into a DataTable named by
 * Lee_DTName, and reads either the first row or every row. Errors raised inside the try blocks are
 * not passed on; they become return values such as false, a coded string, 0, -1, a fallback date
 * or a partly filled result. The paid-ticket readers convert each row's amount using
 * valor_L08_9011 and ii_FDec and, when ii_Tipo is "d", fill a ticket array through a ref
 * parameter, while lee_reg9037_Det combines two queries and four sales-total helpers into one
 * summary object.
 */
using System;
using System.Data;
using System.Data.OleDb;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        /* ************************************************************************* */
        /*                                                                           */
        /* Duplica las comillas simples de un valor para usarlo en un literal SQL    */
        /* ************************************************************************* */
        private static string Sql_Literal(string ii_Valor)
        {
            // A null value becomes an empty string, and each single quote is doubled so the text
            // stays inside its quoted argument; for example a'b becomes a''b. Each caller-supplied
            // text value spliced into the procedure calls below goes through here, while dates and
            // ii_FDec are formatted directly.
            return (ii_Valor ?? "").Replace("'", "''");
        }


        /* ************************************************************************* */
        /*                                                                           */
        /* Lee loteria y grupo loteria del recibo                                    */
        /* ************************************************************************* */
        public bool Lee_Lot_Grupo_ticket(string ii_Estacion, string ii_Secuencia, string ii_Documento, ref string rr_Loteria, ref string rr_Grupo_Lot)
        {
            // Both outputs are cleared first, so any path that returns false leaves them empty
            // rather than holding the caller's earlier values.
            rr_Loteria = "";
            rr_Grupo_Lot = "";

            string vvMySQL = "";
            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));
            // The document number is left-padded with zeros to 12 characters, so "345" becomes
            // "000000000345"; longer values pass unchanged. This runs before the try blocks, so a
            // null ii_Documento throws to the caller instead of returning false.
            string vvDocumento = ii_Documento.PadLeft(12, '0');

            try
            {

                // The connection is opened per call and disposed when the using block ends,
                // including on the return paths inside it.
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();

                        // Execute a table query.
                        vvMySQL = "LTicket_LG '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + Sql_Literal(ii_Secuencia) + "','" + Sql_Literal(vvDocumento) + "'";

                        // The command text is a procedure name followed by four quoted,
                        // comma-separated arguments: company, station, sequence and padded
                        // document.
                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        // Fill loads the procedure's result rows into vvResultado; a provider
                        // error here is caught below and turned into false.
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;

                        // No matching row means false with both outputs still empty.
                        if (vvFilas <= 0)
                            return false;

                        int xFila = 0;
                        // Only the first row is read, even if more come back, and both values are
                        // trimmed.
                        rr_Loteria = vvResultado.Rows[xFila]["loteria_9007"].ToString().Trim();
                        rr_Grupo_Lot = vvResultado.Rows[xFila]["grupo_9007"].ToString().Trim();
                        return true;
                    }
                    catch (Exception x)
                    {
                        // Open, command and read failures all end here without reporting the
                        // exception, so false covers both not-found and error.
                        return false;
                    }
                }
            }
            catch (Exception x)
            {
                // Catches failures outside the inner block, such as building the connection from
                // MyConnectionString_01.
                return false;
            }
        }


        /* ************************************************************************* */
        /*                                                                           */
        /* Eliminar todos los registros de la fecha pasada como argumento            */
        /* En la tabla 9014                                                          */
        /* ************************************************************************* */
        public string BorraTemporal_9014(string ii_estacion, DateTime ii_Fecha)
        {
            // Returns an empty string on success and a coded message starting with E01, E02 or E03
            // otherwise, so callers test the result for emptiness rather than a flag.
            bool vvErrorSql = false;
            string vvMySQL = "";
            long vvFilasAfectadas = 0;


            vvErrorSql = false;

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    Myconexion.Open();

                    OleDbTransaction Mytransactions;
                    // The delete runs inside a transaction so that a result judged as failure can
                    // be rolled back instead of left applied.
                    Mytransactions = Myconexion.BeginTransaction();

                    OleDbCommand MyComand = Myconexion.CreateCommand();

                    MyComand.Transaction = Mytransactions;

                    try
                    {
                        // Execute a non-returning type of query, myUpdateQuery
                        vvMySQL = " BReg_9014_Est '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_estacion) + "','" + ii_Fecha.ToString("yyyy/MM/dd") + "'";
                        // Only the date part of ii_Fecha is sent, as yyyy/MM/dd, so its time of
                        // day does not reach the procedure.
                        MyComand.CommandText = vvMySQL;

                        vvFilasAfectadas = MyComand.ExecuteNonQuery();

                        // Zero or fewer affected rows, including a day with nothing to delete or
                        // the -1 a provider reports when it returns no count, is treated as
                        // failure: the transaction is rolled back and E01 is returned.
                        if (vvFilasAfectadas <= 0)
                        {
                            try
                            {
                                // A rollback error is swallowed so the E01 message still reaches
                                // the caller.
                                Mytransactions.Rollback();
                            }
                            catch (Exception ex)
                            {
                            }

                            return "E01: No Pudo Borrar 9014 INI";
                        }

                        vvErrorSql = true;


                        // Commit happens only after a positive row count; if Commit itself throws,
                        // control goes to the catch below and E02 is returned.
                        Mytransactions.Commit();

                        return "";
                    }
                    catch (Exception x)
                    {

                        try
                        {
                            // Rollback is tried for any error during the command or commit; its
                            // own failure is ignored so E02 is still returned.
                            Mytransactions.Rollback();
                        }
                        catch (Exception ex)
                        {


                        }

                        return "E02: borra Temporal reg9014";
                    }
                }
            }
            catch (Exception z)
            {
                // Errors outside the transaction block, such as failing to open the connection or
                // begin the transaction, return E03 with the exception text.
                return "E03: " + z.Message.Trim();
            }
        }


        /* ************************************************************************* */
        /*                                                                           */
        /* Lee la Fecha de unHora de 9037 Para Estaciones en H CD XD                 */
        /*                                                                           */
        /* ************************************************************************* */
        public DateTime lee_fecha_9037_H(string int_Estacion, DateTime int_Fecha_I, DateTime int_Fecha_F)
        {
            // Returns fecha_9037 from the first row LReg9037_H finds for the station between
            // int_Fecha_I and int_Fecha_F; an empty result or any failure falls back to
            // int_Fecha_I.
            DateTime rr_Fecha_Gen;
            DateTime rr_fecha_ini_9037;
            string vvMySQL = "";
            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));
            long vvFilas = 0;
            // fecha_ini_9037
            vvMySQL = " LReg9037_H '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(int_Estacion) + "','" + int_Fecha_I.ToString("yyyy/MM/dd HH:mm:ss") + "','" + int_Fecha_F.ToString("yyyy/MM/dd HH:mm:ss") + "'";

            /* ************************************************* */
            /* Lee en la tabla 9037, la fecha de ultimo corte    */
            /* a hora, CD, o XD, con la estacion y fecha         */
            /*                                                   */
            /* Si no existe, entonces utilizar fecha no a hora   */
            /* ************************************************* */
            try
            {
                // The DataTable keeps its rows after this connection is disposed, which is why the
                // columns can be read after the using block.
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        vvFilas = vvResultado.Rows.Count;

                        // No row for the range returns the start of the range as the date.
                        if (vvFilas <= 0)
                            return int_Fecha_I;
                    }
                    catch (Exception x)
                    {
                        // Open or query errors also return int_Fecha_I, so the result looks the
                        // same as an empty one.
                        return int_Fecha_I;
                    }
                }

                try
                {
                    // Both columns must cast directly to DateTime for fecha_9037 to be returned; a
                    // DBNull in either raises InvalidCastException and the method returns
                    // int_Fecha_I.
                    rr_Fecha_Gen = (DateTime)vvResultado.Rows[0]["fecha_9037"];
                    rr_fecha_ini_9037 = (DateTime)vvResultado.Rows[0]["fecha_ini_9037"];
                }
                catch
                {
                    return int_Fecha_I;
                }

            }
            catch
            {
                return int_Fecha_I;
            }

            // Reached only when a row was found and both casts succeeded.
            return rr_Fecha_Gen;
        }

        /* ************************************************************************* */
        /*                                                                           */
        /* Lee la razón de retiro de efectivo y eventos especiales del día           */
        /*                                                                           */
        /* ************************************************************************* */
        public ty_ERetiroEfectivo lee_reg9037_Det(string int_Estacion, string int_Responsable, DateTime int_Fecha_I, DateTime int_Fecha_F)
        {
            // Builds the withdrawal summary from two queries on one connection: LReg9037_XCD
            // supplies amounts and the start of the period, and LEntregaEstXTipo supplies VDoc09
            // and VDoc28. Every exit returns r_eRetiroEfectivo, filled as far as the steps got
            // before an empty result or an error.
            decimal rr_venta_loto_hoy = 0;
            decimal rr_venta_loto_ante = 0;
            decimal rr_recarga_dia_ante = 0;
            decimal rr_boleto_dia_ante = 0;
            decimal rr_tel_ps_dia_ante = 0;
            decimal rr_electricidad_dia_ante = 0;
            decimal rr_agua_dia_ante = 0;
            decimal rr_cable_dia_ante = 0;
            decimal rr_seguro_dia_ante = 0;
            decimal rr_v_recibido = 0;
            decimal rr_VDoc09 = 0;
            decimal rr_VDoc28 = 0;
            DateTime rr_fecha_ini_9037;
            decimal rr_balance_efectivo_SA = 0;
            decimal vvPega3 = 0;
            decimal vvBingo = 0;
            decimal vvDOmiNo = 0;
            decimal vvLoto_Pool = 0;

            // The result object is created before any query, so even a failure returns a non-null
            // object holding whatever its constructor sets.
            ty_ERetiroEfectivo r_eRetiroEfectivo = new ty_ERetiroEfectivo();

            string vvMySQL = "";

            // fecha_9037 es la fecha de cierre
            vvMySQL = " LReg9037_XCD '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(int_Estacion) + "','" + Sql_Literal(int_Responsable) + "','" +
                int_Fecha_I.ToString("yyyy/MM/dd HH:mm:ss") + "','" + int_Fecha_F.ToString("yyyy/MM/dd HH:mm:ss") + "'";

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Both procedure calls below share this one open connection.
                        Myconexion.Open();
                        // Execute a table query.
                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        DataTable vvResultado = new DataTable(Lee_DTName("DT01"));
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;


                        // With no LReg9037_XCD row this block is skipped and the amount fields
                        // keep their initial values, but the delivery query below still runs.
                        if (vvFilas > 0)
                        {
                            // Each column is cast straight to decimal, so it must come back as a
                            // non-null decimal. A DBNull or other type throws, and because every
                            // cast and helper call comes before the assignments into
                            // r_eRetiroEfectivo, none of this row's values reach the result then.
                            rr_venta_loto_ante = (decimal)vvResultado.Rows[0]["venta_loto_ante_9037"];
                            rr_recarga_dia_ante = (decimal)vvResultado.Rows[0]["recarga_dia_ante_9037"];
                            rr_boleto_dia_ante = (decimal)vvResultado.Rows[0]["boleto_dia_ante_9037"];
                            rr_tel_ps_dia_ante = (decimal)vvResultado.Rows[0]["tel_ps_dia_ante_9037"];
                            rr_electricidad_dia_ante = (decimal)vvResultado.Rows[0]["electricidad_dia_ante_9037"];
                            rr_agua_dia_ante = (decimal)vvResultado.Rows[0]["agua_dia_ante_9037"];
                            rr_cable_dia_ante = (decimal)vvResultado.Rows[0]["cable_dia_ante_9037"];
                            rr_seguro_dia_ante = (decimal)vvResultado.Rows[0]["seguro_dia_ante_9037"];
                            rr_v_recibido = (decimal)vvResultado.Rows[0]["v_recibido_9037"];

                            // fecha_ini_9037 is the start of the range passed to the four
                            // sale-total helpers below, each covering fecha_ini_9037 up to
                            // int_Fecha_I while this connection stays open.
                            rr_fecha_ini_9037 = (DateTime)vvResultado.Rows[0]["fecha_ini_9037"];

                            vvPega3 = lee_total_venta_p3(int_Estacion, rr_fecha_ini_9037, int_Fecha_I);
                            vvBingo = lee_total_venta_bingo(int_Estacion, rr_fecha_ini_9037, int_Fecha_I);
                            vvDOmiNo = lee_total_venta_Domino(int_Estacion, rr_fecha_ini_9037, int_Fecha_I);
                            vvLoto_Pool = lee_total_venta_Loto_Pool(int_Estacion, rr_fecha_ini_9037, int_Fecha_I);

                            // Today's sale is the amount received minus the earlier-day lottery,
                            // top-up and ticket amounts and the four game totals; telephone,
                            // utility, cable and insurance amounts take no part in the
                            // subtraction. Example: received 1000, lottery 200, top-ups 100,
                            // tickets 50, Pega3 30, Bingo 20, Domino and Loto Pool 0 gives 1000 -
                            // 400 = 600.
                            rr_venta_loto_hoy = rr_v_recibido - (rr_venta_loto_ante + rr_recarga_dia_ante + rr_boleto_dia_ante + vvPega3 + vvBingo + vvDOmiNo + vvLoto_Pool);
                            // A negative remainder is clamped to zero: with 1000 received and 1200
                            // subtracted the sale is 0, not -200.
                            if (rr_venta_loto_hoy < 0)
                                rr_venta_loto_hoy = 0;

                            rr_balance_efectivo_SA = (decimal)vvResultado.Rows[0]["balance_efectivo_SA_9037"];

                            // The amounts in this group are added onto the object's existing field
                            // values, while the four game totals at the end are assigned outright.
                            r_eRetiroEfectivo.Ventas += rr_venta_loto_hoy;
                            r_eRetiroEfectivo.Loto += rr_venta_loto_ante;
                            r_eRetiroEfectivo.Recarga += rr_recarga_dia_ante;
                            r_eRetiroEfectivo.Boleto += rr_boleto_dia_ante;
                            r_eRetiroEfectivo.Tel_ps += rr_tel_ps_dia_ante;
                            r_eRetiroEfectivo.Electricidad += rr_electricidad_dia_ante;
                            r_eRetiroEfectivo.Agua += rr_agua_dia_ante;
                            r_eRetiroEfectivo.Cable += rr_cable_dia_ante;
                            r_eRetiroEfectivo.Seguro += rr_seguro_dia_ante;
                            r_eRetiroEfectivo.Recibido += rr_v_recibido;
                            r_eRetiroEfectivo.ParticipacionSA += rr_balance_efectivo_SA;
                            r_eRetiroEfectivo.Pega3 = vvPega3;
                            r_eRetiroEfectivo.Bingo = vvBingo;
                            r_eRetiroEfectivo.Domino = vvDOmiNo;
                            r_eRetiroEfectivo.Loto_Pool = vvLoto_Pool;
                        }

                        /* ********************************************************************* */
                        /* Entregas en productos sus Separacion por TEsp                         */
                        /*                                                                       */
                        /* ********************************************************************* */
                        vvMySQL = " LEntregaEstXTipo '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(int_Estacion) + "','" + Sql_Literal(int_Responsable) + "','" +
                            int_Fecha_F.ToString("yyyy/MM/dd") + "'";

                        // A new command on the same connection sends the responsible code and only
                        // the date part of int_Fecha_F to the delivery query.
                        Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter2 = new OleDbDataAdapter();
                        Mydataadapter2.SelectCommand = Mycommand;
                        DataTable vvResultado2 = new DataTable(Lee_DTName("DT01"));
                        Mydataadapter2.Fill(vvResultado2);

                        long vvFilas2 = vvResultado2.Rows.Count;

                        // VDoc09 and VDoc28 are set only when a delivery row exists; otherwise
                        // they keep the object's initial values.
                        if (vvFilas2 > 0)
                        {
                            rr_VDoc09 = (decimal)vvResultado2.Rows[0]["VDoc09"];
                            rr_VDoc28 = (decimal)vvResultado2.Rows[0]["VDoc28"];

                            r_eRetiroEfectivo.VDoc09 = rr_VDoc09;
                            r_eRetiroEfectivo.VDoc28 = rr_VDoc28;
                        }

                        // Normal return after both queries have run.
                        return r_eRetiroEfectivo;
                    }
                    catch (Exception x)
                    {
                        // Any open, query, cast or helper failure returns the object as filled so
                        // far; for example, a failure in the delivery query still leaves the
                        // LReg9037_XCD amounts in place.
                        return r_eRetiroEfectivo;
                    }
                    finally
                    {
                        // Releases the connection on both the normal and the error return.
                        if (Myconexion != null)
                            ((IDisposable)Myconexion).Dispose();
                    }
                }
            }
            catch
            {
                // Covers failures before the inner try, such as constructing the connection.
                return r_eRetiroEfectivo;
            }
        }


        /* ************************************************************************* */
        /*                                                                           */
        /* Lee la Fecha de ultimo cierre de la tabla 9037 de acuerdo a la            */
        /* estacion y Fecha y retorna la fecha en las variables                      */
        /* rr_fecha_9037, rr_fecha_ini_9037, y si se cerró el día o si               */
        /* quedó abierto                                                             */
        /* ************************************************************************* */

        public bool lee_fecha_9037_AP(string ii_AntePost, string ii_Estacion, DateTime ii_Fecha,
                                      ref DateTime rr_fecha_9037,
                                      ref DateTime rr_fecha_ini_9037,
                                      ref string rr_dia_a_p_9037,
                                      ref DateTime rr_Fecha_F,
                                      ref DateTime rr_Fecha_Gen)
        {
            // Outputs are first set to 1 January of ii_Fecha's year and the flag "A", so a false
            // return still leaves defined values in every ref parameter.
            rr_Fecha_Gen = new DateTime(ii_Fecha.Year, 1, 1);
            rr_fecha_9037 = new DateTime(ii_Fecha.Year, 1, 1);
            rr_fecha_ini_9037 = new DateTime(ii_Fecha.Year, 1, 1);
            rr_Fecha_F = new DateTime(ii_Fecha.Year, 1, 1);
            rr_dia_a_p_9037 = "A";

            string vvMySQL = "";
            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));
            long vvFilas = 0;

            // Both arguments are trimmed before use; ToString on a null argument throws here,
            // outside the try blocks, so both must be non-null.
            ii_AntePost = ii_AntePost.ToString().Trim();
            ii_Estacion = ii_Estacion.ToString().Trim();

            // fecha_9037 es la fecha de cierre
            vvMySQL = " LReg9037 '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + Sql_Literal(ii_AntePost) + "'";

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        vvFilas = vvResultado.Rows.Count;

                        // No closing row for this station, moment and ii_AntePost value returns
                        // false with the defaults in place.
                        if (vvFilas <= 0)
                            return false;
                    }
                    catch (Exception x)
                    {
                        // Query errors give the same false as an empty result.
                        return false;
                    }
                }

                try
                {
                    // The casts run in order, so if fecha_ini_9037 is DBNull, rr_fecha_9037 has
                    // already been replaced while the method returns false.
                    rr_fecha_9037 = (DateTime)vvResultado.Rows[0]["fecha_9037"];
                    rr_fecha_ini_9037 = (DateTime)vvResultado.Rows[0]["fecha_ini_9037"];
                    // The flag is upper-cased and trimmed, so a stored " a" compares equal to "A"
                    // below.
                    rr_dia_a_p_9037 = vvResultado.Rows[0]["dia_a_p_9037"].ToString().ToUpper().Trim();
                    // rr_Fecha_F is the calendar day of the close at midnight: a close at 18:45
                    // gives that day at 00:00.
                    rr_Fecha_F = new DateTime(rr_fecha_9037.Year, rr_fecha_9037.Month, rr_fecha_9037.Day);

                    rr_Fecha_Gen = rr_fecha_9037;

                    // With flag "A" the generation date also drops the time; with any other flag
                    // rr_Fecha_Gen keeps the exact closing moment, so 18:45 stays 18:45.
                    if (rr_dia_a_p_9037 == "A")
                        rr_Fecha_Gen = new DateTime(rr_fecha_9037.Year, rr_fecha_9037.Month, rr_fecha_9037.Day);
                }
                catch
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // True only when a row was found and all three columns were read.
            return true;
        }

        /* ************************************************************************* */
        /*                                                                           */
        /* Ejecutar codigo SQL                                                       */
        /*                                                                           */
        /* ************************************************************************* */
        public decimal Ejecuta_CMD_SQL(string ii_MySQL)
        {
            // Runs the given SQL text as is and returns the first column of the first row as a
            // decimal. Outcomes are folded into the return: 0 for no rows and -1 for an unparsable
            // value or any open or query error, so a stored 0 or -1 reads the same as those cases.
            decimal vvTotal = 0;

            string vvMySQL = ii_MySQL;

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;

                        // No rows returns 0 directly.
                        if (vvFilas <= 0)
                            return 0;

                        try
                        {
                            // The value goes through its string form and decimal.Parse with the
                            // current culture; DBNull becomes an empty string, which fails to
                            // parse and yields -1.
                            vvTotal = decimal.Parse(vvResultado.Rows[0][0].ToString().Trim());
                        }
                        catch (Exception x)
                        {
                            vvTotal = -1;
                        }
                    }
                    catch (Exception x)
                    {
                        // Open and query errors return -1 through the shared return at the end.
                        vvTotal = -1;
                    }
                }

            }
            catch (Exception x)
            {
                vvTotal = -1;
            }

            return vvTotal;

        }

        /* ************************************************************************* */
        /*                                                                           */
        /* Ejecutar codigo SQL, retorna cantidad y valor                             */
        /*                                                                           */
        /* ************************************************************************* */
        public decimal Ejecuta_CMD_SQL_CV(string ii_MySQL, int ii_PCant, int ii_PValor, ref long rr_Cantidad)
        {
            // Reads a count and an amount from the first row by column position, and a negative
            // position skips that output. Example: with ii_PCant 0, ii_PValor 1 and a row holding
            // 3 and 150.00, rr_Cantidad is 3 and 150.00 is returned; with ii_PCant -1 only the
            // amount is read.
            decimal vvTotal = 0;
            // The count is reset first, so each early return reports 0 unless a count was parsed.
            rr_Cantidad = 0;

            string vvMySQL = ii_MySQL;

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;

                        // No rows returns 0 with the count still 0.
                        if (vvFilas <= 0)
                            return 0;

                        try
                        {
                            // The count is parsed before the amount, so if the amount then fails
                            // to parse, rr_Cantidad keeps the parsed count while 0 is returned.
                            if (ii_PCant >= 0)
                                rr_Cantidad = long.Parse(vvResultado.Rows[0][ii_PCant].ToString().Trim());

                            if (ii_PValor >= 0)
                                vvTotal = decimal.Parse(vvResultado.Rows[0][ii_PValor].ToString().Trim());
                        }
                        catch (Exception x)
                        {
                            vvTotal = 0;
                        }
                    }
                    catch (Exception x)
                    {

                    }
                }

            }
            catch (Exception x)
            {

            }

            // Open and query errors are swallowed, so they return 0 with a count of 0, the same as
            // an empty result.
            return vvTotal;

        }

        /* ********************************************************************** */
        /*                                                                        */
        /* Ejecutar codigo SQL, retorna cantidad y valor                          */
        /*                                                                        */
        /* ********************************************************************** */

        public decimal Ejecuta_CMD_SQL_CV_eSP(string ii_MySQL, int ii_PCant, int ii_PValor, ref long rr_Cantidad)
        {
            // Follows the same steps as Ejecuta_CMD_SQL_CV: column positions, negative positions
            // skipped, count parsed before amount, and 0 returned for empty results, parse
            // failures and errors.
            decimal vvTotal = 0;
            rr_Cantidad = 0;

            string vvMySQL = ii_MySQL;

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;

                        if (vvFilas <= 0)
                            return 0;

                        try
                        {
                            if (ii_PCant >= 0)
                                rr_Cantidad = long.Parse(vvResultado.Rows[0][ii_PCant].ToString().Trim());

                            if (ii_PValor >= 0)
                                vvTotal = decimal.Parse(vvResultado.Rows[0][ii_PValor].ToString().Trim());
                        }
                        catch (Exception x)
                        {
                            vvTotal = 0;
                        }
                    }
                    catch (Exception x)
                    {

                    }
                }
            }
            catch (Exception x)
            {

            }

            return vvTotal;

        }


        /* ************************************************************************* */
        /*                                                                           */
        /* Retorna la suma del valor de los gastos                                   */
        /*                                                                           */
        /* ************************************************************************* */
        public decimal lee_total_gastos(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Tipo)
        {
            // Calls LIngresoGasto with company, station, the full date-time range and ii_Tipo, and
            // returns the first column of its first row through Ejecuta_CMD_SQL: 0 when nothing is
            // found, -1 on error.
            string xMySQL = " LIngresoGasto '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Literal(ii_Tipo) + "'";

            decimal xTotal = Ejecuta_CMD_SQL(xMySQL);
            return xTotal;
        }

        /* ************************************************************************** */
        /*                                                                           */
        /* Retorna los detalles de los Pagados por loto y su total                   */
        /* y puede retornar el vector de los tickets pagados por loto                */
        /* ************************************************************************* */
        public void lee_Detalle_Pago_Loto(string ii_TEsp, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_PTL, ref Int64 rr_Cantidad)
        {
            // Reads LIngresoGasto rows for type ii_TEsp and converts each credit amount; results
            // come back only through rr_Cantidad and, when ii_Tipo is exactly "d", rr_ETicket_PTL.
            // Other ii_Tipo values, including "D", leave the array as the caller passed it.
            decimal xPrecio = 0;
            decimal x001 = 0;
            decimal x002 = 0;
            rr_Cantidad = 0;

            ty_ETicket_G xETicket_G;
            if (ii_Tipo == "d")
            {
                // A one-element array with a blank entry is set up first, so with "d" the caller
                // holds a non-null array even if the query fails.
                rr_ETicket_PTL = new ty_ETicket_G[1];
                xETicket_G = new ty_ETicket_G();

                rr_ETicket_PTL[0] = xETicket_G;
            }

            string vvwi_Con_900 = "D";
            if (ii_Work_Con_900)
                vvwi_Con_900 = "E";

            string vvMySQL = "";

            vvMySQL = " LIngresoGasto '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Literal(ii_TEsp) + "'";

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;
                        if (ii_Tipo == "d")
                        {
                            // After the query the placeholder is replaced by an array sized to the
                            // row count, which is zero-length when no rows come back.
                            rr_ETicket_PTL = new ty_ETicket_G[vvFilas];
                        }
                        // The count is set to the full row count before the loop; if a row throws,
                        // the later slots stay null while the count still includes them.
                        rr_Cantidad = vvFilas;

                        x002 = 0;
                        string vvConcepto;

                        for (int xFila = 0; xFila < vvFilas; xFila++)
                        {
                            vvConcepto = vvResultado.Rows[xFila]["concepto_9015"].ToString().Trim();
                            // The concept text is split on '-' and parts 1 and 3 are used when
                            // details are built, so it needs at least four parts: "A-12-B-345"
                            // gives sequence "12-" and document "345". Fewer parts throw
                            // IndexOutOfRangeException, which ends the loop through the outer
                            // catch.
                            string[] vvVector_Concepto = vvConcepto.Split('-');
                            int vvVFilas = vvVector_Concepto.Length;
                                                        
                            try
                            {
                                // A credit amount that does not parse counts as 0.
                                x001 = decimal.Parse(vvResultado.Rows[xFila]["valor_cre_9015"].ToString().Trim());
                            }
                            catch (Exception x)
                            {
                                x001 = 0;
                            }

                            // The divisor starts at 1, so without ii_Work_Con_900 the amount
                            // passes through unchanged.
                            xPrecio = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    xPrecio = decimal.Parse(vvResultado.Rows[xFila]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception x)
                                {
                                    xPrecio = 0;
                                }

                                // A missing, unparsable or non-positive valor_L08_9011 leaves the
                                // divisor at 1; otherwise it is scaled by ii_FDec. Example: 1000
                                // with ii_FDec 100 gives 10, so an amount of 500 becomes 50. An
                                // ii_FDec of 0 throws DivideByZeroException and ends the loop.
                                if (xPrecio <= 0)   //para estaciones sin 900
                                    xPrecio = 1;
                                else
                                    xPrecio /= ii_FDec;
                            }

                            x001 /= xPrecio; //Cantidad de Fichas en Valor

                            if (ii_Tipo == "d")
                            {
                                xETicket_G = new ty_ETicket_G();

                                // The sequence keeps a trailing '-' after the trimmed part, and
                                // the document part is trimmed.
                                xETicket_G.sec_ticket = vvVector_Concepto[1].ToString().Trim() + "-";
                                xETicket_G.doc_ticket = vvVector_Concepto[3].ToString().Trim();
                                xETicket_G.valor = x001;
                                rr_ETicket_PTL[xFila] = xETicket_G;
                            }

                            x002 += x001;
                        }

                    }
                    catch (Exception x)
                    {
                    }
                }
            }
            catch (Exception x)
            {
            }

        }


        /* ************************************************************************** */
        /*                                                                           */
        /* Retorna los detalles de los Pagados por pega3 y su total                   */
        /* y puede retornar el vector de los tickets pagados por pega3                */
        /* ************************************************************************* */
        public void lee_Detalle_Pago_Pega3(string ii_TEsp, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_PTP, ref Int64 rr_Cantidad)
        {
            // Same steps as lee_Detalle_Pago_Loto, filling rr_ETicket_PTP: a placeholder array
            // first, then one entry per LIngresoGasto row when ii_Tipo is "d", with amounts
            // divided by the scaled valor_L08_9011 when ii_Work_Con_900 is set.
            decimal xPrecio = 0;
            decimal x001 = 0;
            decimal x002 = 0;
            rr_Cantidad = 0;

            ty_ETicket_G xETicket_G;
            if (ii_Tipo == "d")
            {
                rr_ETicket_PTP = new ty_ETicket_G[1];
                xETicket_G = new ty_ETicket_G();

                rr_ETicket_PTP[0] = xETicket_G;
            }

            string vvwi_Con_900 = "D";
            if (ii_Work_Con_900)
                vvwi_Con_900 = "E";

            string vvMySQL = "";

            vvMySQL = " LIngresoGasto '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Literal(ii_TEsp) + "'";

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;
                        if (ii_Tipo == "d")
                        {
                            // Sized to the row count after the query, replacing the one-element
                            // placeholder.
                            rr_ETicket_PTP = new ty_ETicket_G[vvFilas];
                        }
                        rr_Cantidad = vvFilas;

                        x002 = 0;
                        string vvConcepto;

                        for (int xFila = 0; xFila < vvFilas; xFila++)
                        {
                            // As in the Loto reader, a concept with fewer than four '-' parts
                            // throws while details are built and stops the loop with the remaining
                            // slots null.
                            vvConcepto = vvResultado.Rows[xFila]["concepto_9015"].ToString().Trim();
                            string[] vvVector_Concepto = vvConcepto.Split('-');
                            int vvVFilas = vvVector_Concepto.Length;

                            try
                            {
                                x001 = decimal.Parse(vvResultado.Rows[xFila]["valor_cre_9015"].ToString().Trim());
                            }
                            catch (Exception x)
                            {
                                x001 = 0;
                            }

                            xPrecio = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    xPrecio = decimal.Parse(vvResultado.Rows[xFila]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception x)
                                {
                                    xPrecio = 0;
                                }

                                // Non-positive or unparsable prices fall back to 1; positive ones
                                // are divided by ii_FDec before they divide the amount.
                                if (xPrecio <= 0)   //para estaciones sin 900
                                    xPrecio = 1;
                                else
                                    xPrecio /= ii_FDec;
                            }

                            x001 /= xPrecio; //Cantidad de Fichas en Valor

                            if (ii_Tipo == "d")
                            {
                                xETicket_G = new ty_ETicket_G();

                                xETicket_G.sec_ticket = vvVector_Concepto[1].ToString().Trim() + "-";
                                xETicket_G.doc_ticket = vvVector_Concepto[3].ToString().Trim();
                                xETicket_G.valor = x001;
                                rr_ETicket_PTP[xFila] = xETicket_G;
                            }

                            x002 += x001;
                        }

                    }
                    catch (Exception x)
                    {
                    }
                }
            }
            catch (Exception x)
            {
            }

        }



        /* ************************************************************************* */
        /*                                                                           */
        /* Retorna la suma del valor de los gastos por depositos en el              */
        /* banco de tipo Banco                                                       */
        /* ************************************************************************* */
        public decimal lee_total_DepositoBanco(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Tipo)
        {
            // Same procedure and argument order as lee_total_gastos, with ii_Tipo selecting the
            // entries; the result follows Ejecuta_CMD_SQL: 0 when empty, -1 on error.
            string xMySQL = " LIngresoGasto '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") +
                "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") + "','" + Sql_Literal(ii_Tipo) + "'";

            decimal xTotal = Ejecuta_CMD_SQL(xMySQL);
            return xTotal;
        }

        /* ************************************************************************* */
        /*                                                                           */
        /* Retorna el total de los tickets pagados por periodo, y su detalle         */
        /* de los mismos devuelve rr_ETicket_PN, y el contador en rr_Cantidad        */
        /* ************************************************************************* */

        public decimal lee_total_ticket_pagado_periodo(string ii_TEsp, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
            int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_PN, ref Int64 rr_Cantidad)
        {
            // Returns the total converted value of the LReg9017_Esp rows, with rr_Cantidad set to
            // the row count and, when ii_Tipo is "d", one detail entry per row in rr_ETicket_PN. 0
            // means no rows; -1 means an error, and then rr_Cantidad and the array may already
            // hold partial results.
            decimal xPrecio = 0;
            decimal x001 = 0;
            decimal x002 = 0;
            rr_Cantidad = 0;

            ty_ETicket_G xETicket_G;
            if (ii_Tipo == "d")
            {
                rr_ETicket_PN = new ty_ETicket_G[1];
                xETicket_G = new ty_ETicket_G();

                rr_ETicket_PN[0] = xETicket_G;
            }
            string vvwi_Con_900 = "D";
            if (ii_Work_Con_900)
                vvwi_Con_900 = "E";

            string vvMySQL = "";
            // When ii_GBanca is 18 or ii_TEsp is empty, "PS" maps to "PL" and anything else,
            // including an empty value, to "PO"; otherwise ii_TEsp is sent as given. Example:
            // ii_GBanca 18 with "PS" sends "PL", ii_GBanca 5 with "PS" sends "PS", and ii_GBanca 5
            // with "" sends "PO".
            if (ii_GBanca == 18 || (ii_TEsp == ""))
            {
                if (ii_TEsp == "PS")
                    vvMySQL = " LReg9017_Esp '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                     "','PL'," + ii_FDec.ToString();
                else
                    vvMySQL = " LReg9017_Esp '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                    "','PO'," + ii_FDec.ToString();
            }
            else
            {
                // ii_FDec is appended after the quoted arguments as an unquoted number.
                vvMySQL = " LReg9017_Esp '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                     "','" + Sql_Literal(ii_TEsp) + "'," + ii_FDec.ToString();
            }

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;

                        // An empty result returns 0, leaving rr_Cantidad at 0 and, for "d", the
                        // one-element placeholder array.
                        if (vvFilas <= 0)
                            return 0;

                        if (ii_Tipo == "d")
                        {
                            rr_ETicket_PN = new ty_ETicket_G[vvFilas];
                        }

                        rr_Cantidad = vvFilas;

                        x002 = 0;
                        for (int xFila = 0; xFila < vvFilas; xFila++)
                        {
                            try
                            {
                                // Each row's won amount is parsed; an unparsable value counts as 0
                                // in both the total and the detail.
                                x001 = decimal.Parse(vvResultado.Rows[xFila]["valor_ganado_9017"].ToString().Trim());
                            }
                            catch (Exception x)
                            {
                                x001 = 0;
                            }

                            xPrecio = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    xPrecio = decimal.Parse(vvResultado.Rows[xFila]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception x)
                                {
                                    xPrecio = 0;
                                }

                                // Example with ii_Work_Con_900 set: valor_ganado_9017 300,
                                // valor_L08_9011 50 and ii_FDec 10 give a divisor of 5, so 60 is
                                // added; a price of 0 keeps the divisor at 1 and adds 300.
                                if (xPrecio <= 0)   //para estaciones sin 900
                                    xPrecio = 1;
                                else
                                    xPrecio /= ii_FDec;
                            }

                            x001 /= xPrecio; //Cantidad de Fichas en Valor

                            if (ii_Tipo == "d")
                            {
                                xETicket_G = new ty_ETicket_G();

                                // Sequence and document come from their own columns here,
                                // upper-cased and trimmed, rather than from a split concept text.
                                xETicket_G.sec_ticket = vvResultado.Rows[xFila]["sec_ticket_r_9017"].ToString().ToUpper().Trim();
                                xETicket_G.doc_ticket = vvResultado.Rows[xFila]["doc_ticket_r_9017"].ToString().ToUpper().Trim();
                                xETicket_G.valor = x001;
                                rr_ETicket_PN[xFila] = xETicket_G;
                            }

                            // The total adds the converted values, so two rows of 300 and 200
                            // without ii_Work_Con_900 return 500.
                            x002 += x001;
                        }
                    }
                    catch (Exception x)
                    {
                        // Errors return -1, and rows already processed stay in the array.
                        return -1;
                    }
                }
            }
            catch (Exception x)
            {
                return -1;
            }

            return x002;

        }

        /* ************************************************************************* */
        /*                                                                           */
        /* Retorna el total de los tickets pagados por periodo, y su detalle         */
        /* de los mismos devuelve rr_ETicket_PN, y el contador en rr_Cantidad        */
        /* ************************************************************************* */

        public decimal lee_total_ticket_pagado_periodo_EF(string ii_TEsp, string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin,
            int ii_GBanca, bool ii_Work_Con_900, decimal ii_FDec, string ii_Tipo, ref ty_ETicket_G[] rr_ETicket_PN, ref Int64 rr_Cantidad)
        {
            // Same as lee_total_ticket_pagado_periodo except that ii_TEsp is sent as given, with
            // no mapping by ii_GBanca or for an empty value; the return is likewise the converted
            // total, 0 for no rows and -1 on error.
            decimal xPrecio = 0;
            decimal x001 = 0;
            decimal x002 = 0;
            rr_Cantidad = 0;

            ty_ETicket_G xETicket_G;
            if (ii_Tipo == "d")
            {
                rr_ETicket_PN = new ty_ETicket_G[1];
                xETicket_G = new ty_ETicket_G();

                rr_ETicket_PN[0] = xETicket_G;
            }

            string vvwi_Con_900 = "D";
            if (ii_Work_Con_900)
                vvwi_Con_900 = "E";

            string vvMySQL = "";
            // The type code is quoted and escaped, while ii_FDec follows as an unquoted number.
            vvMySQL = " LReg9017_Esp '" + Sql_Literal(MyCompania) + "','" + Sql_Literal(ii_Estacion) + "','" + ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss") + "','" + ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss") +
                     "','" + Sql_Literal(ii_TEsp) + "'," + ii_FDec.ToString();

            DataTable vvResultado = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection Myconexion = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        Myconexion.Open();
                        // Execute a table query.

                        OleDbCommand Mycommand = Myconexion.CreateCommand();
                        Mycommand.CommandText = vvMySQL;

                        OleDbDataAdapter Mydataadapter = new OleDbDataAdapter();
                        Mydataadapter.SelectCommand = Mycommand;
                        Mydataadapter.Fill(vvResultado);

                        long vvFilas = vvResultado.Rows.Count;

                        // No rows returns 0 with rr_Cantidad still 0.
                        if (vvFilas <= 0)
                            return 0;

                        if (ii_Tipo == "d")
                        {
                            rr_ETicket_PN = new ty_ETicket_G[vvFilas];
                        }

                        rr_Cantidad = vvFilas;

                        x002 = 0;
                        for (int xFila = 0; xFila < vvFilas; xFila++)
                        {
                            try
                            {
                                x001 = decimal.Parse(vvResultado.Rows[xFila]["valor_ganado_9017"].ToString().Trim());
                            }
                            catch (Exception x)
                            {
                                x001 = 0;
                            }

                            xPrecio = 1;
                            if (ii_Work_Con_900)
                            {
                                try
                                {
                                    xPrecio = decimal.Parse(vvResultado.Rows[xFila]["valor_L08_9011"].ToString().Trim());
                                }
                                catch (Exception x)
                                {
                                    xPrecio = 0;
                                }

                                if (xPrecio <= 0)   //para estaciones sin 900
                                    xPrecio = 1;
                                else
                                    xPrecio /= ii_FDec;
                            }

                            // The same price conversion as the other readers: without
                            // ii_Work_Con_900, or with a non-positive price, the amount is divided
                            // by 1.
                            x001 /= xPrecio; //Cantidad de Fichas en Valor

                            if (ii_Tipo == "d")
                            {
                                xETicket_G = new ty_ETicket_G();

                                xETicket_G.sec_ticket = vvResultado.Rows[xFila]["sec_ticket_r_9017"].ToString().ToUpper().Trim();
                                xETicket_G.doc_ticket = vvResultado.Rows[xFila]["doc_ticket_r_9017"].ToString().ToUpper().Trim();
                                xETicket_G.valor = x001;
                                rr_ETicket_PN[xFila] = xETicket_G;
                            }

                            x002 += x001;
                        }
                    }
                    catch (Exception x)
                    {
                        // Errors return -1, and the count and any filled detail entries are kept
                        // as they were when the error occurred.
                        return -1;
                    }
                }
            }
            catch (Exception x)
            {
                return -1;
            }

            return x002;

        }

    }
}
