/*
 * Records a station's period close in the database over OLE DB and reports failures without
 * throwing. Inseta_EVenta_9038a works out Valor_APagar from the sales, payout, adjustment,
 * online-service and commission fields of a ty_EVenta record, then inserts one row into reg9038a
 * with those fields written into the SQL text as literals. Inseta_EVenta_9038b adds SaldoAnte to
 * the Valor_APagar the record already holds and subtracts DepositoBanco, inserts into reg9038b
 * and, in the same transaction, may run I9005m with a balance message. Both append "estacion +
 * message" to the file named by ii_FNombre_Real and return false on failure, or return true after
 * a commit; Inserta_9013w instead returns an empty string on success or a cleaned error text.
 * Every method opens its own connection from MyConnectionString_01 and binds the static
 * CNL_DB.MyCompania as the first positional parameter.
 */
using System;
using System.Data.OleDb;
using System.Web.Services;



namespace TELVADEX
{
    public partial class CNL_DB
    {

        /// <summary>
        /// Bound as the first positional parameter of every statement below. Null is sent as an
        /// empty string.
        /// </summary>
        /// <summary>
        /// Text looked for inside an upper-cased database error message in Inserta_9013w. It must
        /// be non-null before that method runs into an error.
        /// </summary>
        //-----------------------------------------------------------------
        //-----------------------------------------------------------------
        public bool Inseta_EVenta_9038a(string ii_Estacion, string ii_Usuario, DateTime ii_FechaIni,
                                                        DateTime ii_FechaFin, DateTime ii_Now,
                                                        string ii_FNombre_Real, ty_EVenta ii_EVenta, int ii_GBanca)
        {
            // Each catch below fills ls_mensaje_validacion with the record's estacion, a space and
            // the trimmed, upper-cased exception text, then appends it to the file named by
            // ii_FNombre_Real; the caller only ever sees true or false.
            string ls_mensaje_validacion;
            bool lbo_GraboLog;
            // In this method the Lib_BELRELOR instance is used only for GrabaFile_Disco, the log
            // writer called from the three catch blocks.
            Lib_BELRELOR lib_belrelor = new Lib_BELRELOR();
            // ToUpper runs before any try block, so a null ii_Estacion or ii_Usuario throws a
            // NullReferenceException straight to the caller instead of being logged and turned
            // into false.
            ii_Estacion = ii_Estacion.ToUpper().Trim();
            // This upper-cased, trimmed user name is the value bound to the last ? placeholder,
            // the one just before the timestamp literal.
            ii_Usuario = ii_Usuario.ToUpper().Trim();
            string ls_sql;
            // Calcular el valor a pagar al banco
            if (ii_GBanca == 18)
            {
                // GBanca 18 subtracts Pago and Comision_Pago and adds ImpSobreComiPago. Example
                // with every other field zero: Ventas 1000, Pago 300, Comision_Pago 5,
                // Comision_Ventas 50, ImpSobreComiVenta 9, ImpSobreComiPago 1, Recarga 200,
                // Comision_Recarga 10, ImpSobreComiRecarga 2 gives 1000 − 300 − 5 − 50 + 9 + 1 +
                // 200 − 10 + 2 = 847.
                ii_EVenta.Valor_APagar = ii_EVenta.Ventas + ii_EVenta.Ajuste_Ingreso - ii_EVenta.Ajuste_Gasto -
                                         ii_EVenta.Retiro_Anticipado - ii_EVenta.Pago - ii_EVenta.Comision_Pago -
                                         ii_EVenta.Comision_Ventas + ii_EVenta.ImpSobreComiVenta +
                                         ii_EVenta.ImpSobreComiPago +
                                         // Recarga y Pagos en Linea
                                         ii_EVenta.Recarga + ii_EVenta.Boleto + ii_EVenta.Tel_ps + ii_EVenta.Electricidad + ii_EVenta.Agua +
                                         ii_EVenta.Cable + ii_EVenta.Seguro - (ii_EVenta.Comision_Recarga + ii_EVenta.Comision_Boleto + ii_EVenta.Comision_tel_ps +
                                         ii_EVenta.Comision_electricidad + ii_EVenta.Comision_agua + ii_EVenta.Comision_cable + ii_EVenta.Comision_seguro) +
                                         (ii_EVenta.ImpSobreComiRecarga + ii_EVenta.ImpSobreComiBoleto + ii_EVenta.imp_sobre_comi_tel_ps +
                                          ii_EVenta.imp_sobre_comi_electricidad + ii_EVenta.imp_sobre_comi_agua + ii_EVenta.imp_sobre_comi_cable + ii_EVenta.imp_sobre_comi_seguro);
            }
            else
            {
                // Any other GBanca subtracts Valor_Gano and PagoDeposi and adds DeposiTicket, with
                // no payout commission or its tax. Example: Ventas 1000, Valor_Gano 300,
                // DeposiTicket 40, PagoDeposi 20, Comision_Ventas 50, ImpSobreComiVenta 9, Recarga
                // 200, Comision_Recarga 10, ImpSobreComiRecarga 2 gives 1000 − 300 + 40 − 20 − 50
                // + 9 + 200 − 10 + 2 = 871.
                ii_EVenta.Valor_APagar = ii_EVenta.Ventas + ii_EVenta.Ajuste_Ingreso - ii_EVenta.Ajuste_Gasto -
                                         ii_EVenta.Retiro_Anticipado - ii_EVenta.Valor_Gano + ii_EVenta.DeposiTicket - ii_EVenta.PagoDeposi -
                                         ii_EVenta.Comision_Ventas + ii_EVenta.ImpSobreComiVenta +
                                         // Recarga y Pagos en Linea
                                         ii_EVenta.Recarga + ii_EVenta.Boleto + ii_EVenta.Tel_ps + ii_EVenta.Electricidad + ii_EVenta.Agua +
                                             ii_EVenta.Cable + ii_EVenta.Seguro - (ii_EVenta.Comision_Recarga + ii_EVenta.Comision_Boleto + ii_EVenta.Comision_tel_ps +
                                             ii_EVenta.Comision_electricidad + ii_EVenta.Comision_agua + ii_EVenta.Comision_cable + ii_EVenta.Comision_seguro) +
                                         (ii_EVenta.ImpSobreComiRecarga + ii_EVenta.ImpSobreComiBoleto + ii_EVenta.imp_sobre_comi_tel_ps +
                                             ii_EVenta.imp_sobre_comi_electricidad + ii_EVenta.imp_sobre_comi_agua + ii_EVenta.imp_sobre_comi_cable + ii_EVenta.imp_sobre_comi_seguro);
            }

            //------------------------------
            // Conexion
            //------------------------------
            try
            {
                // The using block disposes the connection on every exit, including the return
                // inside the inner try.
                using (OleDbConnection cn = new
                    OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Open and BeginTransaction sit inside this try so that a failure to
                        // connect is logged by the middle catch and ends in false.
                        cn.Open();
                        OleDbTransaction trans;
                        trans = cn.BeginTransaction();

                        // The command must carry the transaction: ADO.NET refuses to run a command
                        // on a connection with a pending local transaction unless the command's
                        // Transaction is set to it.
                        OleDbCommand cmd = cn.CreateCommand();
                        cmd.Transaction = trans;


                        // VALUES has no column list, so the order of values must match reg9038a's
                        // column order exactly. Four ? placeholders are bound by position: company
                        // and station first, Responsable near the end, user just before the
                        // timestamp. Amounts use "#############0.00", so 1234.5 becomes "1234.50",
                        // 0 becomes "0.00" and −3 becomes "−3.00"; fields formatted with
                        // "#############0" get no decimals, so 12.6 would be written as "13". The
                        // current culture must use a period as decimal separator, since a comma
                        // would split one value into two columns.
                        ls_sql =
                            " insert reg9038a values (?,?,'" + ii_FechaFin.ToString("yyyy/MM/dd") + "','" + ii_FechaIni.ToString("yyyy/MM/dd") + "'," +
                            ii_EVenta.v_q.ToString("#############0.00") + "," + ii_EVenta.v_p.ToString("#############0.00") + "," + ii_EVenta.v_t.ToString("#############0.00") + "," +
                            ii_EVenta.v_td.ToString("#############0.00") + "," + ii_EVenta.v_p3c.ToString("#############0.00") + "," + ii_EVenta.v_p3d.ToString("#############0.00") + "," +
                            ii_EVenta.v_p4c.ToString("#############0.00") + "," + ii_EVenta.v_p4d.ToString("#############0.00") + "," + ii_EVenta.v_cd.ToString("#############0.00") + "," +
                            ii_EVenta.v_pd.ToString("#############0.00") + "," + ii_EVenta.v_l4.ToString("#############0.00") + "," + ii_EVenta.v_l5.ToString("#############0.00") + "," +
                            ii_EVenta.v_l6.ToString("#############0.00") + "," + ii_EVenta.v_l7.ToString("#############0.00") + "," + ii_EVenta.v_l8.ToString("#############0.00") + "," +
                            ii_EVenta.v_s6.ToString("#############0.00") + "," + ii_EVenta.v_cc.ToString("#############0.00") + "," + ii_EVenta.v_jp.ToString("#############0.00") + "," +
                            ii_EVenta.v_qe.ToString("#############0.00") + "," + ii_EVenta.v_pe.ToString("#############0.00") + "," + ii_EVenta.v_pde.ToString("#############0.00") + "," +
                            ii_EVenta.v_te.ToString("#############0.00") + "," + ii_EVenta.v_tde.ToString("#############0.00") + "," + ii_EVenta.v_be.ToString("#############0.00") + "," +
                            ii_EVenta.v_se.ToString("#############0.00") + "," + ii_EVenta.v_bm.ToString("#############0.00") + "," + ii_EVenta.v_bc.ToString("#############0.00") + "," +
                            ii_EVenta.v_bi.ToString("#############0.00") + "," + ii_EVenta.v_qr.ToString("#############0.00") + "," + ii_EVenta.v_sp.ToString("#############0.00") + "," +
                            ii_EVenta.v_p1.ToString("#############0.00") + "," + ii_EVenta.v_p2.ToString("#############0.00") + "," + ii_EVenta.v_p3.ToString("#############0.00") + "," +
                            ii_EVenta.v_dc.ToString("#############0.00") + "," + ii_EVenta.c_q.ToString("#############0.00") + "," + ii_EVenta.c_p.ToString("#############0.00") + "," +
                            ii_EVenta.c_t.ToString("#############0.00") + "," + ii_EVenta.c_td.ToString("#############0.00") + "," + ii_EVenta.c_p3c.ToString("#############0.00") + "," +
                            ii_EVenta.c_p3d.ToString("#############0.00") + "," + ii_EVenta.c_p4c.ToString("#############0.00") + "," + ii_EVenta.c_p4d.ToString("#############0.00") + "," +
                            ii_EVenta.c_cd.ToString("#############0.00") + "," + ii_EVenta.c_pd.ToString("#############0.00") + "," + ii_EVenta.c_l4.ToString("#############0.00") + "," +
                            ii_EVenta.c_l5.ToString("#############0.00") + "," + ii_EVenta.c_l6.ToString("#############0.00") + "," + ii_EVenta.c_l7.ToString("#############0.00") + "," +
                            ii_EVenta.c_l8.ToString("#############0.00") + "," + ii_EVenta.c_s6.ToString("#############0.00") + "," + ii_EVenta.c_cc.ToString("#############0.00") + "," +
                            ii_EVenta.c_jp.ToString("#############0.00") + "," + ii_EVenta.c_qe.ToString("#############0.00") + "," + ii_EVenta.c_pe.ToString("#############0.00") + "," +
                            ii_EVenta.c_pde.ToString("#############0.00") + "," + ii_EVenta.c_te.ToString("#############0.00") + "," + ii_EVenta.c_tde.ToString("#############0.00") + "," +
                            ii_EVenta.c_be.ToString("#############0.00") + "," + ii_EVenta.c_se.ToString("#############0.00") + "," + ii_EVenta.c_bm.ToString("#############0.00") + "," +
                            ii_EVenta.c_bc.ToString("#############0.00") + "," + ii_EVenta.c_bi.ToString("#############0.00") + "," + ii_EVenta.c_qr.ToString("#############0.00") + "," +
                            ii_EVenta.c_sp.ToString("#############0.00") + "," + ii_EVenta.c_p1.ToString("#############0.00") + "," + ii_EVenta.c_p2.ToString("#############0.00") + "," +
                            ii_EVenta.c_p3.ToString("#############0.00") + "," + ii_EVenta.c_dc.ToString("#############0.00") + "," + ii_EVenta.pc_q.ToString("#############0.00") + "," +
                            ii_EVenta.pc_p.ToString("#############0.00") + "," + ii_EVenta.pc_t.ToString("#############0.00") + "," + ii_EVenta.pc_td.ToString("#############0.00") + "," +
                            ii_EVenta.pc_p3c.ToString("#############0.00") + "," + ii_EVenta.pc_p3d.ToString("#############0.00") + "," + ii_EVenta.pc_p4c.ToString("#############0.00") + "," +
                            ii_EVenta.pc_p4d.ToString("#############0.00") + "," + ii_EVenta.pc_cd.ToString("#############0.00") + "," + ii_EVenta.pc_pd.ToString("#############0.00") + "," +
                            ii_EVenta.pc_l4.ToString("#############0.00") + "," + ii_EVenta.pc_l5.ToString("#############0.00") + "," + ii_EVenta.pc_l6.ToString("#############0.00") + "," +
                            ii_EVenta.pc_l7.ToString("#############0.00") + "," + ii_EVenta.pc_l8.ToString("#############0.00") + "," + ii_EVenta.pc_s6.ToString("#############0.00") + "," +
                            ii_EVenta.pc_cc.ToString("#############0.00") + "," + ii_EVenta.pc_jp.ToString("#############0.00") + "," + ii_EVenta.pc_qe.ToString("#############0.00") + "," +
                            ii_EVenta.pc_pe.ToString("#############0.00") + "," + ii_EVenta.pc_pde.ToString("#############0.00") + "," + ii_EVenta.pc_te.ToString("#############0.00") + "," +
                            ii_EVenta.pc_tde.ToString("#############0.00") + "," + ii_EVenta.pc_be.ToString("#############0.00") + "," + ii_EVenta.pc_se.ToString("#############0.00") + "," +
                            ii_EVenta.pc_bm.ToString("#############0.00") + "," + ii_EVenta.pc_bc.ToString("#############0.00") + "," + ii_EVenta.pc_bi.ToString("#############0.00") + "," +
                            ii_EVenta.pc_qr.ToString("#############0.00") + "," + ii_EVenta.pc_sp.ToString("#############0.00") + "," + ii_EVenta.pc_p1.ToString("#############0.00") + "," +
                            ii_EVenta.pc_p2.ToString("#############0.00") + "," + ii_EVenta.pc_p3.ToString("#############0.00") + "," + ii_EVenta.pc_dc.ToString("#############0.00") + "," +
                            // Venta
                            ii_EVenta.Ventas.ToString("#############0.00") + "," +
                            ii_EVenta.Anulacion.ToString("#############0.00") + "," +
                            ii_EVenta.VentaPrevias.ToString("#############0.00") + "," +
                            ii_EVenta.VentaGratis.ToString("#############0.00") + "," +
                            //  Retiros
                            ii_EVenta.Pago.ToString("#############0.00") + "," +
                            ii_EVenta.PagoDeposi.ToString("#############0.00") + "," +
                            ii_EVenta.DeposiTicket.ToString("#############0.00") + "," +
                            // Recarga
                            ii_EVenta.Recarga.ToString("#############0.00") + "," +
                            // Boleto
                            ii_EVenta.Boleto.ToString("#############0.00") + "," +
                            // Tel_ps - Electricidad - Agua - Cable - Seguro
                            ii_EVenta.Tel_ps.ToString("#############0.00") + "," + ii_EVenta.Electricidad.ToString("#############0.00") + "," + ii_EVenta.Agua.ToString("#############0.00") + "," + 
                            ii_EVenta.Cable.ToString("#############0.00") + "," + ii_EVenta.Seguro.ToString("#############0.00") + "," +
                            // Ajustes
                            ii_EVenta.Ajuste_Ingreso.ToString("#############0.00") + "," +
                            ii_EVenta.Ajuste_Gasto.ToString("#############0.00") + "," +
                            // Cantidades
                            ii_EVenta.Cant_Ventas.ToString("#############0") + "," +
                            ii_EVenta.Cant_Anula.ToString("#############0") + "," +
                            ii_EVenta.Cant_VentaPrevias.ToString("#############0") + "," +
                            ii_EVenta.Cant_VentaGratis.ToString("#############0") + "," +
                            //Retiros
                            ii_EVenta.Cant_Pago.ToString("#############0") + "," +
                            ii_EVenta.Cant_PagoDeposi.ToString("#############0") + "," +
                            // Ticket Premiados
                            ii_EVenta.Cant_Deposi.ToString("#############0") + "," +
                            // Recarga
                            ii_EVenta.Cant_Recarga.ToString("#############0") + "," +
                            // Boleto
                            ii_EVenta.Cant_Boleto.ToString("#############0") + "," +
                            // tel_ps - electricidad - agua - cable - seguro
                            ii_EVenta.Cant_tel_ps.ToString("#############0.00") + "," + ii_EVenta.Cant_electricidad.ToString("#############0.00") + "," + 
                            ii_EVenta.Cant_agua.ToString("#############0.00") + "," + ii_EVenta.Cant_cable.ToString("#############0.00") + ","+ 
                            ii_EVenta.Cant_seguro.ToString("#############0.00") + "," +
                            // Comision
                            // Venta
                            ii_EVenta.Comision_Ventas.ToString("#############0.00") + "," +
                            // Retiros
                            ii_EVenta.Comision_Pago.ToString("#############0.00") + "," +
                            // Recarga
                            ii_EVenta.Comision_Recarga.ToString("#############0.00") + "," +
                            // Boleto
                            ii_EVenta.Comision_Boleto.ToString("#############0.00") + ","+
                            // tel_ps - electricidad - agua - cable - seguro
                            ii_EVenta.Comision_tel_ps.ToString("#############0.00") + "," + ii_EVenta.Comision_electricidad.ToString("#############0.00") + "," + 
                            ii_EVenta.Comision_agua.ToString("#############0.00") + "," + ii_EVenta.Comision_cable.ToString("#############0.00") + "," + 
                            ii_EVenta.Comision_seguro.ToString("#############0.00") + "," +
                            // ImpSobreComiVenta - ImpSobreComiPago -  ImpSobreComiRecarga - ImpSobreComiBoleto - imp_sobre_comi_tel_ps - imp_sobre_comi_electricidad - 
                            // imp_sobre_comi_agua - imp_sobre_comi_cable - imp_sobre_comi_seguro
                            ii_EVenta.ImpSobreComiVenta.ToString("#############0.00") + "," +
                            ii_EVenta.ImpSobreComiPago.ToString("#############0.00") + "," +
                            ii_EVenta.ImpSobreComiRecarga.ToString("#############0.00") + "," +
                            ii_EVenta.ImpSobreComiBoleto.ToString("#############0.00") + "," +
                            ii_EVenta.imp_sobre_comi_tel_ps.ToString("#############0.00") + "," +
                            ii_EVenta.imp_sobre_comi_electricidad.ToString("#############0.00") + "," +
                            ii_EVenta.imp_sobre_comi_agua.ToString("#############0.00") + "," +
                            ii_EVenta.imp_sobre_comi_cable.ToString("#############0.00") + "," +
                            ii_EVenta.imp_sobre_comi_seguro.ToString("#############0.00") + "," +
                            // Responsable
                            "?" + "," +
                            // DepositoBanco
                            ii_EVenta.DepositoBanco.ToString("#############0.00") + "," +
                            // Valor a Pagar  
                            ii_EVenta.Valor_APagar.ToString("#############0.00") + "," +
                            // Validar si Gana
                            ii_EVenta.Valor_Gano.ToString("#############0.00") + "," + ii_EVenta.Cant_Gano.ToString("#############0") + "," +
                            // Retiro_Anticipado
                            ii_EVenta.Retiro_Anticipado.ToString("#############0.00") + "," +
                            //
                            "?" + "," + "'" + ii_Now.ToString("yyyy/MM/dd HH:mm:ss") + "')";


                        //---------------------------
                        long nRowsAffec = 0;

                        bool lbo_Transutill = false;

                        nRowsAffec = 0;
                        lbo_Transutill = false;

                        cmd.CommandText = ls_sql;
                        // OleDb ignores parameter names and binds by the order they are added, so
                        // compania, estacion, responsable, usuario must stay in the order their ?
                        // marks appear in the text; a null estacion is sent as an empty string.
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_EVenta.estacion ?? "");
                        cmd.Parameters.AddWithValue("@responsable", ii_EVenta.Responsable.ToString());
                        cmd.Parameters.AddWithValue("@usuario", ii_Usuario);

                        try
                        {
                        
                            // Success means only that no exception was thrown: nRowsAffec is not
                            // checked, so an insert affecting zero rows still commits and returns
                            // true.
                            nRowsAffec = cmd.ExecuteNonQuery();
                            // Commit sits inside the same try as the insert, so a commit failure
                            // also goes to the rollback and log path below.
                            trans.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // A failing Rollback is swallowed so that the original insert or
                            // commit error is still the one written to the log.
                            try
                            {
                                trans.Rollback();
                            }
                            catch
                                (Exception e2)
                            {
                            }

                            // The log line is the record's estacion, a space and the upper-cased,
                            // trimmed exception message.
                            ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                            lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

                        }
                        //------------------------------------------------
                    }
                    catch (Exception ex)
                    {
                        // Reached for failures before the insert runs, such as Open,
                        // BeginTransaction, or ToString on a null Responsable.
                        ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                        lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures in creating or disposing the connection, such as a bad
                // connection string.
                ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

            }
            // Every failure path falls through to here, after having been logged.
            return false;
        }
        /// <summary>
        /// Writes the reg9038b row and the optional balance message in a single transaction;
        /// returns true only when the final Commit succeeds, and logs and returns false otherwise.
        /// </summary>
        public bool Inseta_EVenta_9038b(string ii_Estacion, string ii_Usuario, DateTime ii_FechaIni,
                                        DateTime ii_FechaFin, DateTime ii_Now,
                                        string ii_FNombre_Real, ty_EVenta ii_EVenta)
        {
            // As in Inseta_EVenta_9038a, failures are written to the file named by ii_FNombre_Real
            // and never thrown, except for the null checks just below.
            string ls_mensaje_validacion;
            bool lbo_GraboLog;
            Lib_BELRELOR lib_belrelor = new Lib_BELRELOR();
            // A null ii_Estacion or ii_Usuario throws here, before any try block, and reaches the
            // caller.
            ii_Estacion = ii_Estacion.ToUpper().Trim();
            ii_Usuario = ii_Usuario.ToUpper().Trim();
            // The next line adds to whatever Valor_APagar the record already holds, so that field
            // must be filled before the call. Example: 847 + SaldoAnte 100 − DepositoBanco 500 =
            // 447, and that result is written to the row and shown in the message.
            string ls_sql;
            // Calcular el valor a pagar al banco
            ii_EVenta.Valor_APagar = ii_EVenta.Valor_APagar + ii_EVenta.SaldoAnte - ii_EVenta.DepositoBanco;

            // Same value layout and formats as the reg9038a insert, with one extra SaldoAnte
            // column between DepositoBanco and Valor_APagar; the four ? placeholders keep the same
            // order.
            ls_sql =
                " insert reg9038b values (?,?,'" + ii_FechaFin.ToString("yyyy/MM/dd") + "','" + ii_FechaIni.ToString("yyyy/MM/dd") + "'," +
                ii_EVenta.v_q.ToString("#############0.00") + "," + ii_EVenta.v_p.ToString("#############0.00") + "," + ii_EVenta.v_t.ToString("#############0.00") + "," +
                ii_EVenta.v_td.ToString("#############0.00") + "," + ii_EVenta.v_p3c.ToString("#############0.00") + "," + ii_EVenta.v_p3d.ToString("#############0.00") + "," +
                ii_EVenta.v_p4c.ToString("#############0.00") + "," + ii_EVenta.v_p4d.ToString("#############0.00") + "," + ii_EVenta.v_cd.ToString("#############0.00") + "," +
                ii_EVenta.v_pd.ToString("#############0.00") + "," + ii_EVenta.v_l4.ToString("#############0.00") + "," + ii_EVenta.v_l5.ToString("#############0.00") + "," +
                ii_EVenta.v_l6.ToString("#############0.00") + "," + ii_EVenta.v_l7.ToString("#############0.00") + "," + ii_EVenta.v_l8.ToString("#############0.00") + "," +
                ii_EVenta.v_s6.ToString("#############0.00") + "," + ii_EVenta.v_cc.ToString("#############0.00") + "," + ii_EVenta.v_jp.ToString("#############0.00") + "," +
                ii_EVenta.v_qe.ToString("#############0.00") + "," + ii_EVenta.v_pe.ToString("#############0.00") + "," + ii_EVenta.v_pde.ToString("#############0.00") + "," +
                ii_EVenta.v_te.ToString("#############0.00") + "," + ii_EVenta.v_tde.ToString("#############0.00") + "," + ii_EVenta.v_be.ToString("#############0.00") + "," +
                ii_EVenta.v_se.ToString("#############0.00") + "," + ii_EVenta.v_bm.ToString("#############0.00") + "," + ii_EVenta.v_bc.ToString("#############0.00") + "," +
                ii_EVenta.v_bi.ToString("#############0.00") + "," + ii_EVenta.v_qr.ToString("#############0.00") + "," + ii_EVenta.v_sp.ToString("#############0.00") + "," +
                ii_EVenta.v_p1.ToString("#############0.00") + "," + ii_EVenta.v_p2.ToString("#############0.00") + "," + ii_EVenta.v_p3.ToString("#############0.00") + "," +
                ii_EVenta.v_dc.ToString("#############0.00") + "," + ii_EVenta.c_q.ToString("#############0.00") + "," + ii_EVenta.c_p.ToString("#############0.00") + "," +
                ii_EVenta.c_t.ToString("#############0.00") + "," + ii_EVenta.c_td.ToString("#############0.00") + "," + ii_EVenta.c_p3c.ToString("#############0.00") + "," +
                ii_EVenta.c_p3d.ToString("#############0.00") + "," + ii_EVenta.c_p4c.ToString("#############0.00") + "," + ii_EVenta.c_p4d.ToString("#############0.00") + "," +
                ii_EVenta.c_cd.ToString("#############0.00") + "," + ii_EVenta.c_pd.ToString("#############0.00") + "," + ii_EVenta.c_l4.ToString("#############0.00") + "," +
                ii_EVenta.c_l5.ToString("#############0.00") + "," + ii_EVenta.c_l6.ToString("#############0.00") + "," + ii_EVenta.c_l7.ToString("#############0.00") + "," +
                ii_EVenta.c_l8.ToString("#############0.00") + "," + ii_EVenta.c_s6.ToString("#############0.00") + "," + ii_EVenta.c_cc.ToString("#############0.00") + "," +
                ii_EVenta.c_jp.ToString("#############0.00") + "," + ii_EVenta.c_qe.ToString("#############0.00") + "," + ii_EVenta.c_pe.ToString("#############0.00") + "," +
                ii_EVenta.c_pde.ToString("#############0.00") + "," + ii_EVenta.c_te.ToString("#############0.00") + "," + ii_EVenta.c_tde.ToString("#############0.00") + "," +
                ii_EVenta.c_be.ToString("#############0.00") + "," + ii_EVenta.c_se.ToString("#############0.00") + "," + ii_EVenta.c_bm.ToString("#############0.00") + "," +
                ii_EVenta.c_bc.ToString("#############0.00") + "," + ii_EVenta.c_bi.ToString("#############0.00") + "," + ii_EVenta.c_qr.ToString("#############0.00") + "," +
                ii_EVenta.c_sp.ToString("#############0.00") + "," + ii_EVenta.c_p1.ToString("#############0.00") + "," + ii_EVenta.c_p2.ToString("#############0.00") + "," +
                ii_EVenta.c_p3.ToString("#############0.00") + "," + ii_EVenta.c_dc.ToString("#############0.00") + "," + ii_EVenta.pc_q.ToString("#############0.00") + "," +
                ii_EVenta.pc_p.ToString("#############0.00") + "," + ii_EVenta.pc_t.ToString("#############0.00") + "," + ii_EVenta.pc_td.ToString("#############0.00") + "," +
                ii_EVenta.pc_p3c.ToString("#############0.00") + "," + ii_EVenta.pc_p3d.ToString("#############0.00") + "," + ii_EVenta.pc_p4c.ToString("#############0.00") + "," +
                ii_EVenta.pc_p4d.ToString("#############0.00") + "," + ii_EVenta.pc_cd.ToString("#############0.00") + "," + ii_EVenta.pc_pd.ToString("#############0.00") + "," +
                ii_EVenta.pc_l4.ToString("#############0.00") + "," + ii_EVenta.pc_l5.ToString("#############0.00") + "," + ii_EVenta.pc_l6.ToString("#############0.00") + "," +
                ii_EVenta.pc_l7.ToString("#############0.00") + "," + ii_EVenta.pc_l8.ToString("#############0.00") + "," + ii_EVenta.pc_s6.ToString("#############0.00") + "," +
                ii_EVenta.pc_cc.ToString("#############0.00") + "," + ii_EVenta.pc_jp.ToString("#############0.00") + "," + ii_EVenta.pc_qe.ToString("#############0.00") + "," +
                ii_EVenta.pc_pe.ToString("#############0.00") + "," + ii_EVenta.pc_pde.ToString("#############0.00") + "," + ii_EVenta.pc_te.ToString("#############0.00") + "," +
                ii_EVenta.pc_tde.ToString("#############0.00") + "," + ii_EVenta.pc_be.ToString("#############0.00") + "," + ii_EVenta.pc_se.ToString("#############0.00") + "," +
                ii_EVenta.pc_bm.ToString("#############0.00") + "," + ii_EVenta.pc_bc.ToString("#############0.00") + "," + ii_EVenta.pc_bi.ToString("#############0.00") + "," +
                ii_EVenta.pc_qr.ToString("#############0.00") + "," + ii_EVenta.pc_sp.ToString("#############0.00") + "," + ii_EVenta.pc_p1.ToString("#############0.00") + "," +
                ii_EVenta.pc_p2.ToString("#############0.00") + "," + ii_EVenta.pc_p3.ToString("#############0.00") + "," + ii_EVenta.pc_dc.ToString("#############0.00") + "," +
                // Venta
                ii_EVenta.Ventas.ToString("#############0.00") + "," + ii_EVenta.Anulacion.ToString("#############0.00") + "," +
                ii_EVenta.VentaPrevias.ToString("#############0.00") + "," + ii_EVenta.VentaGratis.ToString("#############0.00") + "," +
                //  Retiros
                ii_EVenta.Pago.ToString("#############0.00") + "," + ii_EVenta.PagoDeposi.ToString("#############0.00") + "," +
                ii_EVenta.DeposiTicket.ToString("#############0.00") + "," +
                // Recarga
                ii_EVenta.Recarga.ToString("#############0.00") + "," +
                // Boleto
                ii_EVenta.Boleto.ToString("#############0.00") + "," +
                // tel_ps, Electricidad, Agua, Cable, Seguro    
                ii_EVenta.Tel_ps.ToString("#############0.00") + "," + ii_EVenta.Electricidad.ToString("#############0.00") + "," + ii_EVenta.Agua.ToString("#############0.00") + "," +
                ii_EVenta.Cable.ToString("#############0.00") + "," + ii_EVenta.Seguro.ToString("#############0.00") + "," +
                // Ajustes
                ii_EVenta.Ajuste_Ingreso.ToString("#############0.00") + "," + ii_EVenta.Ajuste_Gasto.ToString("#############0.00") + "," +
                // Cantidades
                ii_EVenta.Cant_Ventas.ToString("#############0") + "," + ii_EVenta.Cant_Anula.ToString("#############0") + "," +
                ii_EVenta.Cant_VentaPrevias.ToString("#############0") + "," + ii_EVenta.Cant_VentaGratis.ToString("#############0") + "," +
                //Retiros
                ii_EVenta.Cant_Pago.ToString("#############0") + "," + ii_EVenta.Cant_PagoDeposi.ToString("#############0") + "," +
                // Ticket Premiados
                ii_EVenta.Cant_Deposi.ToString("#############0") + "," +
                // Recarga
                ii_EVenta.Cant_Recarga.ToString("#############0") + "," +
                // Boleto
                ii_EVenta.Cant_Boleto.ToString("#############0") + "," +
                // Tel_ps, Electricidad, Agua, Cable, Seguro 
                ii_EVenta.Cant_tel_ps.ToString("#############0.00") + "," + ii_EVenta.Cant_electricidad.ToString("#############0.00") + "," + ii_EVenta.Cant_agua.ToString("#############0.00") + "," +
                ii_EVenta.Cant_cable.ToString("#############0.00") + "," + ii_EVenta.Cant_seguro.ToString("#############0.00") + "," +
                // Comision
                // Venta
                ii_EVenta.Comision_Ventas.ToString("#############0.00") + "," +
                // Retiros
                ii_EVenta.Comision_Pago.ToString("#############0.00") + "," +
                // Recarga
                ii_EVenta.Comision_Recarga.ToString("#############0.00") + "," +
                // Boleto
                ii_EVenta.Comision_Boleto.ToString("#############0.00") + "," +
                // Tel_ps, Electricidad, Agua, Cable, Seguro
                ii_EVenta.Comision_tel_ps.ToString("#############0.00") + "," + ii_EVenta.Comision_electricidad.ToString("#############0.00") + "," + ii_EVenta.Comision_agua.ToString("#############0.00") + "," +
                ii_EVenta.Comision_cable.ToString("#############0.00") + "," + ii_EVenta.Comision_seguro.ToString("#############0.00") + "," + 
                // ImpSobreComiVenta, ImpSobreComiPago, ImpSobreComiRecarga, ImpSobreComiBoleto, imp_sobre_comi_tel_ps - imp_sobre_comi_electricidad - 
                // imp_sobre_comi_agua - imp_sobre_comi_cable - imp_sobre_comi_seguro
                ii_EVenta.ImpSobreComiVenta.ToString("#############0.00") + "," +
                ii_EVenta.ImpSobreComiPago.ToString("#############0.00") + "," +
                ii_EVenta.ImpSobreComiRecarga.ToString("#############0.00") + "," +
                ii_EVenta.ImpSobreComiBoleto.ToString("#############0.00") + "," +
                ii_EVenta.imp_sobre_comi_tel_ps.ToString("#############0.00") + "," +
                ii_EVenta.imp_sobre_comi_electricidad.ToString("#############0.00") + "," +
                ii_EVenta.imp_sobre_comi_agua.ToString("#############0.00") + "," +
                ii_EVenta.imp_sobre_comi_cable.ToString("#############0.00") + "," +
                ii_EVenta.imp_sobre_comi_seguro.ToString("#############0.00") + "," +
                // Responsable
                "?" + "," +
                // DepositoBanco
                ii_EVenta.DepositoBanco.ToString("#############0.00") + "," +
                //---------------------------------------------------
                // SaldoAnte
                ii_EVenta.SaldoAnte.ToString("#############0.00") + "," +
                // Valor a Pagar
                ii_EVenta.Valor_APagar.ToString("#############0.00") + "," +
                // Validar si Gana
                ii_EVenta.Valor_Gano.ToString("#############0.00") + "," + ii_EVenta.Cant_Gano.ToString("#############0") + "," +
                // Retiro_Anticipado
                ii_EVenta.Retiro_Anticipado.ToString("#############0.00") + "," +
                //
                "?" + "," + "'" + ii_Now.ToString("yyyy/MM/dd HH:mm:ss") + "')";
            //---------------------------

            string ls_SMS;

            // ls_SMS stays empty unless the check below returns false.
            ls_SMS = "";
            // The message is built only when this Lib_BELRELOR check with fixed arguments returns
            // false.
            if (lib_belrelor.clave_ready_Esp("000", "A-NGMBP", "o") == false)
            {
                // Builds an I9005m call with two placeholders (company, station), FechaFin as
                // yyyy/MM/dd, the fixed code 'ZZA' and a quoted text whose amount uses group
                // separators, so 1234567.5 reads "1,234,567.50" under a culture with comma groups
                // and a period decimal.
                ls_SMS =
                    " I9005m ?,?,'" + ii_FechaFin.ToString("yyyy/MM/dd") + "','ZZA'," +
                    "'Su Balance A Depositar, Al Corte " + ii_FechaFin.ToString("dd/MM/yyyy") + " Es : " +
                    ii_EVenta.Valor_APagar.ToString("#####,###,###,##0.00") + "'";
            }
            //---------------------------
            try
            {
                // Same connection and transaction setup as in Inseta_EVenta_9038a; the insert and
                // the message share one transaction.
                using (OleDbConnection cn = new
                    OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans;
                        trans = cn.BeginTransaction();

                        OleDbCommand cmd = cn.CreateCommand();
                        cmd.Transaction = trans;

                        long nRowsAffec = 0;

                        bool lbo_Transutill = false;

                        try
                        {
                            // Parameter order compania, estacion, responsable, usuario matches the
                            // order of the ? marks in ls_sql.
                            cmd.CommandText = ls_sql;
                            cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                            cmd.Parameters.AddWithValue("@estacion", ii_EVenta.estacion ?? "");
                            cmd.Parameters.AddWithValue("@responsable", ii_EVenta.Responsable.ToString());
                            cmd.Parameters.AddWithValue("@usuario", ii_Usuario);
                            nRowsAffec = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // On an insert failure the transaction is rolled back and the error
                            // logged, but execution continues to the message step and the Commit
                            // below.
                            try
                            {
                                trans.Rollback();
                            }
                            catch
                                (Exception e2)
                            {
                            }

                            // Log line format is the same as in the other catch blocks: estacion,
                            // a space, then the upper-cased message.
                            ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                            lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

                        }

                        // Enviar el mensaje
                        try
                        {
                            // Reuses the same command and so the same transaction as the insert.
                            cmd.CommandText = ls_SMS;
                            // The insert's four parameters must be cleared, because I9005m has
                            // only two placeholders and leftover values would be bound by
                            // position.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                            cmd.Parameters.AddWithValue("@estacion", ii_EVenta.estacion ?? "");
                            // Executed whether or not ls_SMS was filled; any exception from this
                            // step is handled by the catch just below.
                            nRowsAffec = cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // A failed message is only logged: it neither rolls back nor stops the
                            // Commit, so the reg9038b row can be saved without its message.
                            ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                            lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

                        }

                        // If the insert was rolled back above, Commit on the finished transaction
                        // throws, the middle catch logs it and the method returns false.
                        trans.Commit();
                        return true;
                        //------------------------------------------------
                    }
                    catch (Exception ex)
                    {
                        // Catches Open, BeginTransaction and Commit failures, including a Commit
                        // after an earlier rollback.
                        ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                        lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures in creating or disposing the connection.
                ls_mensaje_validacion = ii_EVenta.estacion + " " + ex.Message.ToString().ToUpper().Trim();
                lbo_GraboLog = lib_belrelor.GrabaFile_Disco(ii_FNombre_Real, ls_mensaje_validacion);

            }
            // Reached only after a logged failure.
            return false;
        }

        /// <summary>
        /// Runs I9013w for a serial and a type. An empty string means success, and so does a
        /// database error whose text contains both CNL_DB.SInsert and CNL_DB.SDuplicate; any other
        /// error comes back upper-cased and passed through Borra_Char_Esp.
        /// </summary>
        public string Inserta_9013w(string ii_Serial, string ii_Tipo)
        {
            string ls_mensaje_validacion;
            bool lbo_GraboLog;
            string ls_sql;
            // Only created on failure paths, to clean the error text before it is returned.
            Lib_BELRELOR lib_belrelor;

            //------------------------------
            // Conexion
            //------------------------------
            try
            {
                using (OleDbConnection cn = new
                    OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cn.Open();
                        OleDbTransaction trans;
                        trans = cn.BeginTransaction();

                        OleDbCommand cmd = cn.CreateCommand();
                        cmd.Transaction = trans;


                        // Three positional placeholders bound in order: company, serial, type; a
                        // null serial or type is sent as an empty string.
                        ls_sql = " I9013w ?,?, ?";

                        long nRowsAffec = 0;

                        bool lbo_Transutill = false;
                        cmd.CommandText = ls_sql;
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@serial", ii_Serial ?? "");
                        cmd.Parameters.AddWithValue("@tipo", ii_Tipo ?? "");

                        try
                        {
                            // As in the other methods, nRowsAffec is not checked; a call that
                            // throws nothing counts as success.
                            nRowsAffec = cmd.ExecuteNonQuery();
                            trans.Commit();
                            lbo_Transutill = true;
                            return "";
                        }
                        catch (Exception ex)
                        {
                            // The message is upper-cased before the search, so SInsert and
                            // SDuplicate can only match if they are themselves upper-case, since
                            // IndexOf compares case-sensitively.
                            ls_mensaje_validacion = ex.Message.ToString().ToUpper().Trim();

                            int Q_SInsert;
                            int Q_SDuplicate;
                            try
                            {
                                // A rollback error is swallowed so the original message is still
                                // the one examined and returned.
                                trans.Rollback();

                            }
                            catch (Exception e3)
                            {
                            }

                            // IndexOf returns −1 when the text is absent and the position
                            // otherwise.
                            Q_SInsert = ls_mensaje_validacion.IndexOf(CNL_DB.SInsert);

                            Q_SDuplicate = ls_mensaje_validacion.IndexOf(CNL_DB.SDuplicate);

                                try
                                {
                                    // Errors from this second Rollback call are ignored in the
                                    // same way as the first.
                                    trans.Rollback();

                                }
                                catch (Exception e3)
                                {
                                }

                            // The message is returned if either text is missing; only when both
                            // appear is the error reported as success. Example: text containing
                            // SInsert but not SDuplicate gives Q_SDuplicate = −1, so the cleaned
                            // message is returned.
                            if (Q_SInsert < 0 ||
                                Q_SDuplicate < 0 )
                            {
                                // Quitar_Char_Esp
                                lib_belrelor                     = new Lib_BELRELOR();
                                // Borra_Char_Esp processes the upper-cased message before it goes
                                // back to the caller.
                                ls_mensaje_validacion       = lib_belrelor.Borra_Char_Esp(ls_mensaje_validacion);

                                return ls_mensaje_validacion;
                            }
                            else
                            {
                                // The caller cannot tell this case from a real success, since both
                                // return an empty string.
                                return "";
                            }
                        }
                        //------------------------------------------------
                    }
                    catch (Exception ex)
                    {
                        // Failures from Open, BeginTransaction or parameter setup are returned as
                        // cleaned text rather than logged.
                        ls_mensaje_validacion       = ex.Message.ToString().ToUpper().Trim();
                        // Quitar_Char_Esp
                        lib_belrelor                     = new Lib_BELRELOR();
                        ls_mensaje_validacion       = lib_belrelor.Borra_Char_Esp(ls_mensaje_validacion);

                        return ls_mensaje_validacion;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in creating or disposing the connection are returned the same way,
                // upper-cased and cleaned.
                ls_mensaje_validacion           = ex.Message.ToString().ToUpper().Trim();
                // Quitar_Char_Esp
                lib_belrelor                         = new Lib_BELRELOR();
                ls_mensaje_validacion           = lib_belrelor.Borra_Char_Esp(ls_mensaje_validacion);

                return ls_mensaje_validacion;

            }
        }
    }
}
