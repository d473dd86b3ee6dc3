/*
 * Reads one station's closing figures from the stored procedure L9038bD (or its _W9 variant) into
 * a ty_EVenta, passes a date-range request on to lee_Cierre_Diario_Res, and runs procedure
 * U9011_TE for a user inside a transaction that retries on lock errors. Both database methods open
 * their own OleDbConnection on MyConnectionString_01 and send MyCompania as the first positional
 * parameter, with "" in place of null. Failures inside the methods are swallowed and become null
 * or false, so callers must check the return value rather than catch. The enum and the two small
 * classes at the end supply the bank-group numbers and the timeout index these methods read.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Picks the procedure by bank group, runs it for company, station and date, and copies the
        /// first returned row into a new ty_EVenta. It returns null when no row comes back or when
        /// anything fails: opening the connection, running the query, a missing column, or a value
        /// that does not parse. A half-filled ty_EVenta is never returned, because any parse error
        /// abandons it.
        /// </summary>
        public ty_EVenta lee_Cierre_9038bD(DateTime ii_Fecha_Fin, string ii_Estacion, int ii_GBanca, Boolean ii_Work_Con_900,
                               decimal ii_FDec, decimal ii_FDec_L)
        {
            string Pms01, Psql;
            ty_EVenta Datos = new ty_EVenta();
            Pms01 = " L9038bD";
            Psql = "";
            // The case labels cast ty_EBanca to int, so only ii_GBanca values 6, 11, 13, 15 and -1
            // can reach the _W9 procedure, and only when ii_Work_Con_900 is true. For example,
            // ii_GBanca 11 with the flag false gives " L9038bD ?,?,?", and with it true gives "
            // L9038bD_W9 ?,?,?,?". Every other group gets the three-placeholder text whatever the
            // flag.
            switch (ii_GBanca)
            {
                case (int)ty_EBanca.eLoterias:
                case (int)ty_EBanca.ePale:
                case (int)ty_EBanca.eTripleta:
                case (int)ty_EBanca.eParroquia:
                case (int)ty_EBanca.eCadenas:
                    if (!ii_Work_Con_900)
                        Psql = Pms01 + " " + "?,?,?";
                    else
                        Psql = Pms01 + "_W9" + " " + "?,?,?" + "," + "?";
                    break;
                default:
                    Psql = Pms01 + " " + "?,?,?";
                    break;
            }

            // The table name comes from Lee_DTName, and Fill adds the procedure's own columns to
            // this empty table.
            DataTable DTv = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn.Open();

                        OleDbCommand cmd = cnn.CreateCommand();
                        cmd.CommandText = Psql;
                        // OleDb binds parameters by position, not by the @ names, so the order of
                        // these AddWithValue calls must match the order of the ? placeholders in
                        // Psql.
                        cmd.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@Estacion", ii_Estacion ?? "");
                        // The date is sent as text with no time part, and the "/" in a custom
                        // format is replaced by the current culture's date separator, so the exact
                        // text depends on the culture the process runs under.
                        cmd.Parameters.AddWithValue("@Fecha", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        // Tests the text built in the switch instead of repeating the group and
                        // flag test, so the fourth parameter is added exactly when Psql carries a
                        // fourth placeholder; keep both in step if the switch changes.
                        if (Psql.StartsWith(Pms01 + "_W9"))
                            cmd.Parameters.AddWithValue("@FDec", ii_FDec);

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = cmd;
                        // The connection is already open, so Fill leaves it open and the using
                        // block closes it.
                        adapter.Fill(DTv);
                        // Only row 0 is read; any further rows the procedure returns are ignored.
                        long Rows = DTv.Rows.Count;
                        if (Rows > 0)
                        {
                            try
                            {
                                // The station stored is the argument as passed, not a value read
                                // from the row.
                                Datos.estacion = ii_Estacion;
                                Datos.Responsable = DTv.Rows[0]["responsable"].ToString().Trim();

                                // Each value is turned to text and parsed back with the current
                                // culture, so a decimal column holding 1234.50 comes back as
                                // 1234.50. A DBNull value becomes "", which makes Parse throw and
                                // sends the whole call to the null result.
                                Datos.v_q = decimal.Parse(DTv.Rows[0]["v_q"].ToString().Trim());
                                Datos.v_p = decimal.Parse(DTv.Rows[0]["v_p"].ToString().Trim());
                                Datos.v_t = decimal.Parse(DTv.Rows[0]["v_t"].ToString().Trim());
                                Datos.v_td = decimal.Parse(DTv.Rows[0]["v_td"].ToString().Trim());
                                Datos.v_p3c = decimal.Parse(DTv.Rows[0]["v_p3c"].ToString().Trim());
                                Datos.v_p3d = decimal.Parse(DTv.Rows[0]["v_p3d"].ToString().Trim());
                                Datos.v_p4c = decimal.Parse(DTv.Rows[0]["v_p4c"].ToString().Trim());
                                Datos.v_p4d = decimal.Parse(DTv.Rows[0]["v_p4d"].ToString().Trim());
                                Datos.v_cd = decimal.Parse(DTv.Rows[0]["v_cd"].ToString().Trim());
                                Datos.v_pd = decimal.Parse(DTv.Rows[0]["v_pd"].ToString().Trim());
                                Datos.v_l4 = decimal.Parse(DTv.Rows[0]["v_l4"].ToString().Trim());
                                Datos.v_l5 = decimal.Parse(DTv.Rows[0]["v_l5"].ToString().Trim());
                                Datos.v_l6 = decimal.Parse(DTv.Rows[0]["v_l6"].ToString().Trim());
                                Datos.v_l7 = decimal.Parse(DTv.Rows[0]["v_17"].ToString().Trim());
                                Datos.v_l8 = decimal.Parse(DTv.Rows[0]["v_18"].ToString().Trim());
                                Datos.v_s6 = decimal.Parse(DTv.Rows[0]["v_s6"].ToString().Trim());
                                Datos.v_cc = decimal.Parse(DTv.Rows[0]["v_cc"].ToString().Trim());
                                Datos.v_jp = decimal.Parse(DTv.Rows[0]["v_jp"].ToString().Trim());
                                Datos.v_qe = decimal.Parse(DTv.Rows[0]["v_qe"].ToString().Trim());
                                Datos.v_pe = decimal.Parse(DTv.Rows[0]["v_pe"].ToString().Trim());
                                Datos.v_pde = decimal.Parse(DTv.Rows[0]["v_pde"].ToString().Trim());
                                Datos.v_te = decimal.Parse(DTv.Rows[0]["v_te"].ToString().Trim());
                                Datos.v_tde = decimal.Parse(DTv.Rows[0]["v_tde"].ToString().Trim());
                                Datos.v_be = decimal.Parse(DTv.Rows[0]["v_be"].ToString().Trim());
                                Datos.v_se = decimal.Parse(DTv.Rows[0]["v_se"].ToString().Trim());
                                Datos.v_bm = decimal.Parse(DTv.Rows[0]["v_bm"].ToString().Trim());
                                Datos.v_bc = decimal.Parse(DTv.Rows[0]["v_bc"].ToString().Trim());
                                Datos.v_bi = decimal.Parse(DTv.Rows[0]["v_bi"].ToString().Trim());
                                Datos.v_qr = decimal.Parse(DTv.Rows[0]["v_qr"].ToString().Trim());
                                Datos.v_sp = decimal.Parse(DTv.Rows[0]["v_sp"].ToString().Trim());
                                Datos.v_p1 = decimal.Parse(DTv.Rows[0]["v_p1"].ToString().Trim());
                                Datos.v_p2 = decimal.Parse(DTv.Rows[0]["v_p2"].ToString().Trim());
                                Datos.v_p3 = decimal.Parse(DTv.Rows[0]["v_p3"].ToString().Trim());
                                Datos.v_dc = decimal.Parse(DTv.Rows[0]["v_dc"].ToString().Trim());


                                // Every column name here must exist in the result set, or the
                                // DataRow indexer throws ArgumentException and the call returns
                                // null.
                                Datos.c_q = decimal.Parse(DTv.Rows[0]["c_q"].ToString().Trim());
                                Datos.c_p = decimal.Parse(DTv.Rows[0]["c_p"].ToString().Trim());
                                Datos.c_t = decimal.Parse(DTv.Rows[0]["c_t"].ToString().Trim());
                                Datos.c_td = decimal.Parse(DTv.Rows[0]["c_td"].ToString().Trim());
                                Datos.c_p3c = decimal.Parse(DTv.Rows[0]["c_p3c"].ToString().Trim());
                                Datos.c_p3d = decimal.Parse(DTv.Rows[0]["c_p3d"].ToString().Trim());
                                Datos.c_p4c = decimal.Parse(DTv.Rows[0]["c_p4c"].ToString().Trim());
                                Datos.c_p4d = decimal.Parse(DTv.Rows[0]["c_p4d"].ToString().Trim());
                                Datos.c_cd = decimal.Parse(DTv.Rows[0]["c_cd"].ToString().Trim());
                                Datos.c_pd = decimal.Parse(DTv.Rows[0]["c_pd"].ToString().Trim());
                                Datos.c_l4 = decimal.Parse(DTv.Rows[0]["c_l4"].ToString().Trim());
                                Datos.c_l5 = decimal.Parse(DTv.Rows[0]["c_l5"].ToString().Trim());
                                Datos.c_l6 = decimal.Parse(DTv.Rows[0]["c_l6"].ToString().Trim());
                                Datos.c_l7 = decimal.Parse(DTv.Rows[0]["c_17"].ToString().Trim());
                                Datos.c_l8 = decimal.Parse(DTv.Rows[0]["c_18"].ToString().Trim());
                                Datos.c_s6 = decimal.Parse(DTv.Rows[0]["c_s6"].ToString().Trim());
                                Datos.c_cc = decimal.Parse(DTv.Rows[0]["c_cc"].ToString().Trim());
                                Datos.c_jp = decimal.Parse(DTv.Rows[0]["c_jp"].ToString().Trim());
                                Datos.c_qe = decimal.Parse(DTv.Rows[0]["c_qe"].ToString().Trim());
                                Datos.c_pe = decimal.Parse(DTv.Rows[0]["c_pe"].ToString().Trim());
                                Datos.c_pde = decimal.Parse(DTv.Rows[0]["c_pde"].ToString().Trim());
                                Datos.c_te = decimal.Parse(DTv.Rows[0]["c_te"].ToString().Trim());
                                Datos.c_tde = decimal.Parse(DTv.Rows[0]["c_tde"].ToString().Trim());
                                Datos.c_be = decimal.Parse(DTv.Rows[0]["c_be"].ToString().Trim());
                                Datos.c_se = decimal.Parse(DTv.Rows[0]["c_se"].ToString().Trim());
                                Datos.c_bm = decimal.Parse(DTv.Rows[0]["c_bm"].ToString().Trim());
                                Datos.c_bc = decimal.Parse(DTv.Rows[0]["c_bc"].ToString().Trim());
                                Datos.c_bi = decimal.Parse(DTv.Rows[0]["c_bi"].ToString().Trim());
                                Datos.c_qr = decimal.Parse(DTv.Rows[0]["c_qr"].ToString().Trim());
                                Datos.c_sp = decimal.Parse(DTv.Rows[0]["c_sp"].ToString().Trim());
                                Datos.c_p1 = decimal.Parse(DTv.Rows[0]["c_p1"].ToString().Trim());
                                Datos.c_p2 = decimal.Parse(DTv.Rows[0]["c_p2"].ToString().Trim());
                                Datos.c_p3 = decimal.Parse(DTv.Rows[0]["c_p3"].ToString().Trim());
                                Datos.c_dc = decimal.Parse(DTv.Rows[0]["c_dc"].ToString().Trim());

                                Datos.pc_q = decimal.Parse(DTv.Rows[0]["pc_q"].ToString().Trim());
                                Datos.pc_p = decimal.Parse(DTv.Rows[0]["pc_p"].ToString().Trim());
                                Datos.pc_t = decimal.Parse(DTv.Rows[0]["pc_t"].ToString().Trim());
                                Datos.pc_td = decimal.Parse(DTv.Rows[0]["pc_td"].ToString().Trim());
                                Datos.pc_p3c = decimal.Parse(DTv.Rows[0]["pc_p3c"].ToString().Trim());
                                Datos.pc_p3d = decimal.Parse(DTv.Rows[0]["pc_p3d"].ToString().Trim());
                                Datos.pc_p4c = decimal.Parse(DTv.Rows[0]["pc_p4c"].ToString().Trim());
                                Datos.pc_p4d = decimal.Parse(DTv.Rows[0]["pc_p4d"].ToString().Trim());
                                Datos.pc_cd = decimal.Parse(DTv.Rows[0]["pc_cd"].ToString().Trim());
                                Datos.pc_pd = decimal.Parse(DTv.Rows[0]["pc_pd"].ToString().Trim());
                                Datos.pc_l4 = decimal.Parse(DTv.Rows[0]["pc_l4"].ToString().Trim());
                                Datos.pc_l5 = decimal.Parse(DTv.Rows[0]["pc_l5"].ToString().Trim());
                                Datos.pc_l6 = decimal.Parse(DTv.Rows[0]["pc_l6"].ToString().Trim());
                                Datos.pc_l7 = decimal.Parse(DTv.Rows[0]["pc_17"].ToString().Trim());
                                Datos.pc_l8 = decimal.Parse(DTv.Rows[0]["pc_18"].ToString().Trim());
                                Datos.pc_s6 = decimal.Parse(DTv.Rows[0]["pc_s6"].ToString().Trim());
                                Datos.pc_cc = decimal.Parse(DTv.Rows[0]["pc_cc"].ToString().Trim());
                                Datos.pc_jp = decimal.Parse(DTv.Rows[0]["pc_jp"].ToString().Trim());
                                Datos.pc_qe = decimal.Parse(DTv.Rows[0]["pc_qe"].ToString().Trim());
                                Datos.pc_pe = decimal.Parse(DTv.Rows[0]["pc_pe"].ToString().Trim());
                                Datos.pc_pde = decimal.Parse(DTv.Rows[0]["pc_pde"].ToString().Trim());
                                Datos.pc_te = decimal.Parse(DTv.Rows[0]["pc_te"].ToString().Trim());
                                Datos.pc_tde = decimal.Parse(DTv.Rows[0]["pc_tde"].ToString().Trim());
                                Datos.pc_be = decimal.Parse(DTv.Rows[0]["pc_be"].ToString().Trim());
                                Datos.pc_se = decimal.Parse(DTv.Rows[0]["pc_se"].ToString().Trim());
                                Datos.pc_bm = decimal.Parse(DTv.Rows[0]["pc_bm"].ToString().Trim());
                                Datos.pc_bc = decimal.Parse(DTv.Rows[0]["pc_bc"].ToString().Trim());
                                Datos.pc_bi = decimal.Parse(DTv.Rows[0]["pc_bi"].ToString().Trim());
                                Datos.pc_qr = decimal.Parse(DTv.Rows[0]["pc_qr"].ToString().Trim());
                                Datos.pc_sp = decimal.Parse(DTv.Rows[0]["pc_sp"].ToString().Trim());
                                Datos.pc_p1 = decimal.Parse(DTv.Rows[0]["pc_p1"].ToString().Trim());
                                Datos.pc_p2 = decimal.Parse(DTv.Rows[0]["pc_p2"].ToString().Trim());
                                Datos.pc_p3 = decimal.Parse(DTv.Rows[0]["pc_p3"].ToString().Trim());
                                Datos.pc_dc = decimal.Parse(DTv.Rows[0]["pc_dc"].ToString().Trim());

                                // Field and column names differ in places (Comision_Ventas reads
                                // ComiVentas, Tel_ps reads Tel_Pos), so the quoted column string
                                // is what must match the procedure, whatever the field is called.
                                Datos.Ventas = decimal.Parse(DTv.Rows[0]["Ventas"].ToString().Trim());
                                Datos.Comision_Ventas = decimal.Parse(DTv.Rows[0]["ComiVentas"].ToString().Trim());

                                Datos.Recarga = decimal.Parse(DTv.Rows[0]["Recarga"].ToString().Trim());
                                Datos.Boleto = decimal.Parse(DTv.Rows[0]["Boleto"].ToString().Trim());
                                Datos.Tel_ps = decimal.Parse(DTv.Rows[0]["Tel_Pos"].ToString().Trim());
                                Datos.Electricidad = decimal.Parse(DTv.Rows[0]["Electricidad"].ToString().Trim());
                                Datos.Agua = decimal.Parse(DTv.Rows[0]["Agua"].ToString().Trim());
                                Datos.Cable = decimal.Parse(DTv.Rows[0]["Cable"].ToString().Trim());
                                Datos.Seguro = decimal.Parse(DTv.Rows[0]["Seguro"].ToString().Trim());

                                Datos.Pago = decimal.Parse(DTv.Rows[0]["Pago"].ToString().Trim());

                                // Counts use long.Parse with its default integer style, so "12"
                                // parses but "12.0" throws and the method returns null.
                                Datos.Cant_Recarga = long.Parse(DTv.Rows[0]["CRecarga"].ToString().Trim());
                                Datos.Cant_Boleto = long.Parse(DTv.Rows[0]["CBoleto"].ToString().Trim());
                                Datos.Cant_tel_ps = long.Parse(DTv.Rows[0]["CTel_Pos"].ToString().Trim());
                                Datos.Cant_electricidad = long.Parse(DTv.Rows[0]["CElectricidad"].ToString().Trim());
                                Datos.Cant_agua = long.Parse(DTv.Rows[0]["CAgua"].ToString().Trim());
                                Datos.Cant_cable = long.Parse(DTv.Rows[0]["CCable"].ToString().Trim());
                                Datos.Cant_seguro = long.Parse(DTv.Rows[0]["CSeguro"].ToString().Trim());

                                Datos.Cant_Pago = long.Parse(DTv.Rows[0]["CPago"].ToString().Trim());

                                Datos.Comision_Recarga = decimal.Parse(DTv.Rows[0]["ComiRecarga"].ToString().Trim());
                                Datos.Comision_Boleto = decimal.Parse(DTv.Rows[0]["ComiBoleto"].ToString().Trim());
                                Datos.Comision_tel_ps = decimal.Parse(DTv.Rows[0]["ComiTel_Pos"].ToString().Trim());
                                Datos.Comision_electricidad = decimal.Parse(DTv.Rows[0]["ComiElectricidad"].ToString().Trim());
                                Datos.Comision_agua = decimal.Parse(DTv.Rows[0]["ComiAgua"].ToString().Trim());
                                Datos.Comision_cable = decimal.Parse(DTv.Rows[0]["ComiCable"].ToString().Trim());
                                Datos.Comision_seguro = decimal.Parse(DTv.Rows[0]["ComiSeguro"].ToString().Trim());

                                Datos.Comision_Pago = decimal.Parse(DTv.Rows[0]["ComiPago"].ToString().Trim());


                                // As with the earlier fields, a null or non-numeric value here
                                // discards every figure already read.
                                Datos.ImpSobreComiRecarga = decimal.Parse(DTv.Rows[0]["IComiRecarga"].ToString().Trim());
                                Datos.ImpSobreComiBoleto = decimal.Parse(DTv.Rows[0]["IComiBoleto"].ToString().Trim());
                                Datos.imp_sobre_comi_tel_ps = decimal.Parse(DTv.Rows[0]["IComiTel_Pos"].ToString().Trim());
                                Datos.imp_sobre_comi_electricidad = decimal.Parse(DTv.Rows[0]["IComiElectricidad"].ToString().Trim());
                                Datos.imp_sobre_comi_agua = decimal.Parse(DTv.Rows[0]["IComiAgua"].ToString().Trim());
                                Datos.imp_sobre_comi_cable = decimal.Parse(DTv.Rows[0]["IComiCable"].ToString().Trim());
                                Datos.imp_sobre_comi_seguro = decimal.Parse(DTv.Rows[0]["IComiSeguro"].ToString().Trim());

                                Datos.ImpSobreComiPago = decimal.Parse(DTv.Rows[0]["IComiPago"].ToString().Trim());
                                // Returning from inside the nested try blocks still disposes the
                                // connection through the using block.
                                return Datos;
                            }
                            catch (Exception)
                            {
                            }

                        }

                    }
                    catch (Exception)
                    {
                    }

                }
            }
            catch (Exception)
            {
            }


            // Reached both on zero rows and on every swallowed exception, so callers cannot tell
            // missing data from a failure.
            return null;
        }

        /// <summary>
        /// Brings the station to upper case without surrounding spaces and passes everything to
        /// lee_Cierre_Diario_Res, returning its result unchanged.
        /// </summary>
        public ty_EVenta Genera_Cuadre_VentasXEstacion_Res(
            DateTime ii_FechaIni, DateTime ii_FechaFin,
            string ii_Estacion, int ii_GBanca,
            Boolean ii_Work_Con_900,
            decimal ii_FDec, decimal ii_FDec_L)
        {
            // This instance is replaced by the result of the called method and is never returned
            // on the failure path.
            ty_EVenta Datos = new ty_EVenta();

            try
            {
                // A null ii_Estacion throws here inside the try, so it ends as a null result
                // rather than an exception.
                ii_Estacion = ii_Estacion.ToUpper().Trim();
                Datos = this.lee_Cierre_Diario_Res(ii_FechaIni, ii_FechaFin, ii_Estacion, ii_GBanca, ii_Work_Con_900,
                                        ii_FDec, ii_FDec_L);
                return Datos;
            }
            catch (Exception)
            {
            }
            // Any exception from the upper-casing or from the called reader ends here.
            return null;
        }

        /// <summary>
        /// Runs U9011_TE for company, user and timestamp inside one transaction, retrying on errors
        /// matched as lock or deadlock. Returns true only after a successful Commit; every other
        /// path returns false.
        /// </summary>
        public Boolean Update_TicketExpirado(string ii_Usuario, DateTime ii_Now)
        {
            string Psql01;
            Boolean bRes;
            Lib_BELRELOR lib = new Lib_BELRELOR();

            // This runs before any try, so a null ii_Usuario throws NullReferenceException to the
            // caller instead of producing false.
            ii_Usuario = ii_Usuario.ToUpper().Trim();
            bRes = false;
            long Res;
            Psql01 = "exec U9011_TE ?,?,?";
            // ETO._Normal0300 is 0, and index 0 is the only entry __GLB.dTimeOut has; the value
            // looked up from it is used below only when it exceeds MyTimeOut_Defect.
            int n_MyTimeOut = Lee_conf_TimeOutXTipo(__GLB.dTimeOut[(int)GCD.ETO._Normal0300]);

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {
                        cnn.Open();
                        OleDbTransaction trans;
                        trans = cnn.BeginTransaction();
                        OleDbCommand cmd = cnn.CreateCommand();
                        // OleDb refuses to run a command on a connection with a pending local
                        // transaction unless the command is enlisted in it.
                        cmd.Transaction = trans;
                        // Lower or equal values leave the command's default timeout in place, so
                        // the configured value can only lengthen it.
                        if (n_MyTimeOut > MyTimeOut_Defect)
                        {
                            cmd.CommandTimeout = n_MyTimeOut;
                        }

                        Res = 0;
                        bRes = false;
                        cmd.CommandText = Psql01;
                        cmd.Parameters.AddWithValue("@Compania", MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@Usuario", ii_Usuario);
                        // The timestamp is sent as text on a 24-hour clock; the "/" and ":" in the
                        // format follow the current culture's date and time separators.
                        cmd.Parameters.AddWithValue("@Fecha", ii_Now.ToString("yyyy/MM/dd HH:mm:ss"));

                        // The loop header advances intento on each pass, so at most 50 attempts
                        // are made. An error matched as lock/deadlock re-runs the same
                        // command on the same transaction.
                        for (int intento = 0; intento < 50; intento++)
                        {
                            try
                            {
                                // Parameters are bound once before the loop, so each attempt sends
                                // identical values.
                                Res = cmd.ExecuteNonQuery();
                                // The commit follows the first successful execute directly, so no
                                // attempt ever runs after a commit.
                                trans.Commit();
                                return true;
                            }

                            catch (Exception exc)
                            {
                                string sError = exc.Message;
                                // The globals are fetched again on every failed attempt, and their
                                // SLock, SDeadLock, SInsert and SDuplicate texts decide which
                                // branch handles the message.
                                E_VGlobales GLV = this.LLena_EVGlobales();
                                // The empty branch adds no wait between attempts and keeps the
                                // transaction open for the next one.
                                if (lib.busca_combinacion_string_and(new string[] { sError, GLV.SLock, GLV.SDeadLock }))
                                {
                                }
                                else
                                    if (lib.busca_combinacion_string_and(new string[] { sError, GLV.SInsert, GLV.SDuplicate }))
                                    {
                                        // Setting intento to 50 lets the loop's own increment take
                                        // it to 51 and end the loop; control then falls through to
                                        // the final return false without calling Rollback or
                                        // Commit.
                                        intento = 50;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // A failing Rollback is ignored, because the result is
                                            // false either way.
                                            trans.Rollback();
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        return false;
                                    }
                            }
                        }
                    }

                    catch (Exception)
                    {
                    }
                }

            }
            catch (Exception)
            {
            }
            // Reached after 50 lock failures, after a duplicate-insert match, or when opening the
            // connection or starting the transaction fails.
            return false;
        }

           }

    /// <summary>
    /// Bank groups (GBanca) that read the "_W9" procedures when ii_Work_Con_900 is set. The first
    /// four are the groups 6, 11, 13 and 15 that the other readers test by number; no reader
    /// names a group of its own for eCadenas, so it is given one that no bank uses.
    /// </summary>
    public enum ty_EBanca
    {
        eLoterias = 6,
        ePale = 11,
        eTripleta = 13,
        eParroquia = 15,
        eCadenas = -1
    }

    /// <summary>
    /// Kinds of command timeout. Each kind is an index into __GLB.dTimeOut.
    /// </summary>
    public class GCD
    {
        public enum ETO
        {
            /// <summary>
            /// Zero is the only index __GLB.dTimeOut holds; a new member here needs a matching
            /// array entry, or indexing throws IndexOutOfRangeException.
            /// </summary>
            _Normal0300 = 0
        }
    }

    /// <summary>
    /// dTimeOut holds, for each GCD.ETO kind, the request type (tipo_peti_9401) whose timeout
    /// Lee_conf_TimeOutXTipo reads from L9401.
    /// </summary>
    public static class __GLB
    {
        /// <summary>
        /// Holds one entry per GCD.ETO member, in member order, because the enum value is used
        /// directly as the index.
        /// </summary>
        public static string[] dTimeOut = new string[] { "GCD" };
    }
}
