/*
 * Reads and writes reg9038a rows, each holding a station, a start and end date, many decimal
 * amounts and integer counts, and checks users against reg0107 and reg0109, all over OLE DB
 * connections built from MyConnectionString_01. Inserta_9038a sends one ty_E9038 to stored
 * procedure I9038a or U9038a inside a transaction and reports the outcome as a string that is
 * empty on success. Busca_9038a maps matching reg9038a rows back into ty_E9038 objects with the
 * same fields Inserta_9038a writes. The two lee_usuario methods share one pattern: a parameterised
 * select filtered by the static MyCompania and MySistema values, true when any row matches. Each
 * method opens and disposes its own connection, so calls share no state beyond those static
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Web;





namespace TELVADEX {
    public partial class CNL_DB {

        public string Inserta_9038a(ty_E9038 ii_E9038, string ii_usuario, string ii_mode) {

            Boolean lb_Error;

            string lc_Error = "";

            Int64 li_regAffec = 0;

            string ls_insert = "";
            // This default is overwritten by the mode check below on every path.
            string ls_Pro_Insert = "I9038a";

            // The comparison is exact and case-sensitive, so "A" takes the update branch.
            if (ii_mode == "a") {
                ls_Pro_Insert = "I9038a";
            }
            else 
            {
                ls_Pro_Insert = "U9038a";
            }


            try {

                // The using block disposes the connection on every exit, including the early
                // returns inside it.
                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01)) {

                    conn.Open();

                    OleDbTransaction ld_Tran = conn.BeginTransaction();
                    OleDbCommand cmd = conn.CreateCommand();
                    // The command is enlisted in the transaction before it runs; OLE DB refuses to
                    // execute a command on a connection with a pending local transaction unless
                    // the command's Transaction is set.
                    cmd.Transaction = ld_Tran;

                    try {

                        // The text grows as one comma-separated argument list. OLE DB binds ?
                        // markers by position and ignores the names passed to AddWithValue, so the
                        // four parameters (company, station, responsable, user) must be added in
                        // the same order their markers appear in the string.
                        ls_insert = "EXEC " + ls_Pro_Insert + " ?";
                        // A null company is sent as an empty string rather than as a missing
                        // value.
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        ls_insert = ls_insert + ",? ";
                        cmd.Parameters.AddWithValue("@estacion", ii_E9038.estacion_9038a ?? "");
                        // Both dates are parsed with the caller's culture, because the switch to
                        // invariant culture comes after these two lines. Each is written back as a
                        // quoted literal in year-month-day hour:minute:second form. The end date
                        // comes before the start date in the argument order. A null or unparsable
                        // date throws here and ends in the catch that returns the fixed message.
                        ls_insert = ls_insert + ",'" + DateTime.Parse(ii_E9038.fecha_fin_9038a).ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                        ls_insert = ls_insert + ",'" + DateTime.Parse(ii_E9038.fecha_ini_9038a).ToString("yyyy-MM-dd HH:mm:ss") + "' ";
                        // The caller's culture is saved so it can be put back once the numeric
                        // values are appended.
                        CultureInfo lc_Cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
                        // The numbers below are turned into text with the current culture. Under
                        // invariant culture a decimal such as 1234.5 is written as 1234.5. Under a
                        // comma-decimal culture it would be written as 1234,5, and the EXEC list
                        // would read that comma as a separator between two arguments.
                        System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                        // From here each value is appended bare, without quotes. The fixed order
                        // must match the procedure's parameter list: the v_ group first, then c_,
                        // then pc_, each with the same suffix sequence q, p, t, td, p3c and so on
                        // through dc.
                        ls_insert = ls_insert + "," + ii_E9038.v_q_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_t_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_td_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p3c_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p3d_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p4c_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p4d_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_cd_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_pd_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_l4_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_l5_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_l6_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_l7_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_l8_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_s6_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_cc_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_jp_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_q_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_pd_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_t_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_td_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_b_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_s_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_bm_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_bc_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_bi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_qr_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_sp_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p1_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p2_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_p3_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.v_dc_9038a + " ";
                        // The c_ block repeats the v_ suffixes in the same order.
                        ls_insert = ls_insert + "," + ii_E9038.c_q_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_t_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_td_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p3c_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p3d_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p4c_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p4d_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_cd_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_pd_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_l4_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_l5_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_l6_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_l7_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_l8_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_s6_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_cc_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_jp_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_q_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_pd_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_t_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_td_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_b_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_s_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_bm_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_bc_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_bi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_qr_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_sp_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p1_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p2_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_p3_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.c_dc_9038a + " ";
                        // The pc_ block repeats the same suffix order a third time.
                        ls_insert = ls_insert + "," + ii_E9038.pc_q_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_t_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_td_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p3c_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p3d_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p4c_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p4d_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_cd_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_pd_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_l4_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_l5_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_l6_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_l7_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_l8_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_s6_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_cc_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_jp_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_q_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_pd_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_t_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_td_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_b_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_s_e_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_bm_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_bc_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_bi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_qr_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_sp_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p1_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p2_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_p3_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pc_dc_9038a + " ";
                        // Amounts per movement type follow, then the matching cant_ counts, then
                        // the comision_ amounts and the imp_sobre_comi_ amounts, each in the same
                        // movement order.
                        ls_insert = ls_insert + "," + ii_E9038.ventas_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.anulacion_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.venta_previas_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.venta_gratis_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pago_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.pago_deposi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.deposi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.recarga_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.boleto_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.tel_ps_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.electricidad_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.agua_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cable_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.seguro_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.ajuste_ingreso_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.ajuste_gasto_9038a + " ";
                        // Busca_9038a reads the cant_ values back as int, whereas the amounts
                        // above are read back as decimal.
                        ls_insert = ls_insert + "," + ii_E9038.cant_ventas_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_anula_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_venta_previas_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_venta_gratis_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_pago_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_pago_deposi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_deposi_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_recarga_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_boleto_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_tel_ps_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_electricidad_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_agua_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_cable_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_seguro_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_ventas_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_pago_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_recarga_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_boleto_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_tel_ps_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_electricidad_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_agua_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_cable_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.comision_seguro_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_venta_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_pago_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_recarga_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_boleto_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_tel_ps_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_electricidad_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_agua_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_cable_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.imp_sobre_comi_seguro_9038a + " ";
                        // responsable is the one text field in the middle of the numeric run. It
                        // goes in as the third positional parameter instead of being spliced into
                        // the string.
                        ls_insert = ls_insert + ",? ";
                        cmd.Parameters.AddWithValue("@responsable", ii_E9038.responsable_9038a ?? "");
                        // The numeric run resumes after the responsable marker, still under
                        // invariant culture.
                        ls_insert = ls_insert + "," + ii_E9038.deposi_banco_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.valor_a_pagar_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.valor_gano_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.cant_gano_9038a + " ";
                        ls_insert = ls_insert + "," + ii_E9038.retiro_ante_9038a + " ";
                        // The culture is restored before the user parameter, which does not depend
                        // on it.
                        System.Threading.Thread.CurrentThread.CurrentCulture = lc_Cultura;

                        // The final ? takes the user name, the fourth and last positional
                        // parameter.
                        ls_insert = ls_insert + ",?";
                        cmd.Parameters.AddWithValue("@usuario", ii_usuario ?? "");

                        lb_Error = false;
                        li_regAffec = 0;

                        // The finished text has the shape EXEC I9038a ?,? ,'end' ,'start' ,n ,n
                        // ... ,? ,n ... ,? with four markers for the four parameters.
                        cmd.CommandText = ls_insert;

                        // Execution errors are caught here, apart from the build errors, so the
                        // caller receives the database's own message.
                        try {

                            li_regAffec = cmd.ExecuteNonQuery();

                        }
                        catch (Exception ex) {

                            try {

                                // A failing rollback is ignored so that the execute error is the
                                // one reported.
                                ld_Tran.Rollback();

                            }
                            catch (Exception) {

                            }

                            // The message passes through Lib_BELRELOR.Borra_Char_Esp before it is
                            // returned. The early return still disposes the connection through the
                            // using block.
                            lc_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);

                            return lc_Error;

                        }

                        // Commit runs only after a successful execute. An exception from Commit
                        // itself lands in the catch below.
                        ld_Tran.Commit();

                        // An empty string tells the caller that the record was saved.
                        return "";

                    }
                    catch (Exception) {

                        // Reached when building the command text, adding parameters or committing
                        // throws. After the rollback attempt, control leaves the using block and
                        // falls through to the fixed message at the end.
                        try {

                            ld_Tran.Rollback();

                        }
                        catch (Exception) {

                        }

                    }



                }

            }
            catch (Exception ex) {

                // Covers exceptions outside the inner try, such as creating or opening the
                // connection or beginning the transaction.
                lc_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);

                return lc_Error;

            }

            // Reached only after the inner catch absorbed an exception, so this text carries no
            // detail from the database.
            lc_Error = "@01#MSG#No Actualizo el cuadre diario inicial reg9038 %";

            return lc_Error;
        }

        /// <summary>
        /// Returns the reg9038a rows for the current company and the given station whose
        /// fecha_fin_9038a is on or after fecha_fin, mapped into ty_E9038 objects. It returns null
        /// both when nothing matches and when anything fails, so a caller cannot tell an empty
        /// result from an error. A list is returned only when every row converts.
        /// </summary>
        public List<ty_E9038> Busca_9038a(string ii_Estacion, string fecha_fin) {
            List<ty_E9038> DReg9038aLoc = new List<ty_E9038>();
            string ls_sql = "";
            DataTable DT1 = new DataTable(Lee_DTName("DT01"));
            long li_row;
            // The trim happens before any try block, so a null station throws
            // NullReferenceException to the caller instead of producing a null result.
            ii_Estacion = ii_Estacion.ToString().Trim();

            // The three ? markers bind positionally to company, station and date, in the order the
            // parameters are added below.
            ls_sql = @"select * from reg9038a where compania_9038a = ? and estacion_9038a = ? and fecha_fin_9038a >= ?";

            try {

                using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01)) {

                    try {

                        conn.Open();

                        OleDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = ls_sql;
                        cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                        cmd.Parameters.AddWithValue("@estacion", ii_Estacion);
                        // fecha_fin is passed as text, so the comparison with the column depends
                        // on the database's conversion of that string. A null date is sent as an
                        // empty string.
                        cmd.Parameters.AddWithValue("@fecha_fin", fecha_fin ?? "");

                        OleDbDataAdapter adapter = new OleDbDataAdapter();
                        adapter.SelectCommand = cmd;
                        // Fill loads every matching row into DT1 in one step. Because the
                        // connection is already open, Fill leaves it open, and the using block
                        // closes it.
                        adapter.Fill(DT1);

                        li_row = DT1.Rows.Count;

                        // Zero rows returns null, not an empty list.
                        if (li_row > 0) {


                            for (int i = 0; i < li_row; i++) {

                                ty_E9038 ty_E9038Loc = new ty_E9038();

             // Text fields are upper-cased and trimmed, so a station or responsable read back may
             // differ in case and padding from what was stored.
             ty_E9038Loc.estacion_9038a = DT1.Rows[i]["estacion_9038a"].ToString().ToUpper().Trim();
             ty_E9038Loc.fecha_fin_9038a = DT1.Rows[i]["fecha_fin_9038a"].ToString().ToUpper().Trim();
             ty_E9038Loc.fecha_ini_9038a = DT1.Rows[i]["fecha_ini_9038a"].ToString().ToUpper().Trim();
             // Each cast unboxes the cell directly, so it succeeds only if the column arrives as
             // decimal. A DBNull cell throws InvalidCastException, and the catch below turns that
             // into a null result for the whole call.
             ty_E9038Loc.v_q_9038a = (decimal)DT1.Rows[i]["v_q_9038a"];
             ty_E9038Loc.v_p_9038a = (decimal)DT1.Rows[i]["v_p_9038a"];
             ty_E9038Loc.v_t_9038a = (decimal)DT1.Rows[i]["v_t_9038a"];
             ty_E9038Loc.v_td_9038a = (decimal)DT1.Rows[i]["v_td_9038a"];
             ty_E9038Loc.v_p3c_9038a = (decimal)DT1.Rows[i]["v_p3c_9038a"];
             ty_E9038Loc.v_p3d_9038a = (decimal)DT1.Rows[i]["v_p3d_9038a"];
             ty_E9038Loc.v_p4c_9038a = (decimal)DT1.Rows[i]["v_p4c_9038a"];
             ty_E9038Loc.v_p4d_9038a = (decimal)DT1.Rows[i]["v_p4d_9038a"];
             ty_E9038Loc.v_cd_9038a = (decimal)DT1.Rows[i]["v_cd_9038a"];
             ty_E9038Loc.v_pd_9038a = (decimal)DT1.Rows[i]["v_pd_9038a"];
             ty_E9038Loc.v_l4_9038a = (decimal)DT1.Rows[i]["v_l4_9038a"];
             ty_E9038Loc.v_l5_9038a = (decimal)DT1.Rows[i]["v_l5_9038a"];
             ty_E9038Loc.v_l6_9038a = (decimal)DT1.Rows[i]["v_l6_9038a"];
             ty_E9038Loc.v_l7_9038a = (decimal)DT1.Rows[i]["v_l7_9038a"];
             ty_E9038Loc.v_l8_9038a = (decimal)DT1.Rows[i]["v_l8_9038a"];
             ty_E9038Loc.v_s6_9038a = (decimal)DT1.Rows[i]["v_s6_9038a"];
             ty_E9038Loc.v_cc_9038a = (decimal)DT1.Rows[i]["v_cc_9038a"];
             ty_E9038Loc.v_jp_9038a = (decimal)DT1.Rows[i]["v_jp_9038a"];
             ty_E9038Loc.v_q_e_9038a = (decimal)DT1.Rows[i]["v_q_e_9038a"];
             ty_E9038Loc.v_p_e_9038a = (decimal)DT1.Rows[i]["v_p_e_9038a"];
             ty_E9038Loc.v_pd_e_9038a = (decimal)DT1.Rows[i]["v_pd_e_9038a"];
             ty_E9038Loc.v_t_e_9038a = (decimal)DT1.Rows[i]["v_t_e_9038a"];
             ty_E9038Loc.v_td_e_9038a = (decimal)DT1.Rows[i]["v_td_e_9038a"];
             ty_E9038Loc.v_b_e_9038a = (decimal)DT1.Rows[i]["v_b_e_9038a"];
             ty_E9038Loc.v_s_e_9038a = (decimal)DT1.Rows[i]["v_s_e_9038a"];
             ty_E9038Loc.v_bm_9038a = (decimal)DT1.Rows[i]["v_bm_9038a"];
             ty_E9038Loc.v_bc_9038a = (decimal)DT1.Rows[i]["v_bc_9038a"];
             ty_E9038Loc.v_bi_9038a = (decimal)DT1.Rows[i]["v_bi_9038a"];
             ty_E9038Loc.v_qr_9038a = (decimal)DT1.Rows[i]["v_qr_9038a"];
             ty_E9038Loc.v_sp_9038a = (decimal)DT1.Rows[i]["v_sp_9038a"];
             ty_E9038Loc.v_p1_9038a = (decimal)DT1.Rows[i]["v_p1_9038a"];
             ty_E9038Loc.v_p2_9038a = (decimal)DT1.Rows[i]["v_p2_9038a"];
             ty_E9038Loc.v_p3_9038a = (decimal)DT1.Rows[i]["v_p3_9038a"];
             ty_E9038Loc.v_dc_9038a = (decimal)DT1.Rows[i]["v_dc_9038a"];
             // The c_ columns follow the same suffix order as the v_ block above.
             ty_E9038Loc.c_q_9038a = (decimal)DT1.Rows[i]["c_q_9038a"];
             ty_E9038Loc.c_p_9038a = (decimal)DT1.Rows[i]["c_p_9038a"];
             ty_E9038Loc.c_t_9038a = (decimal)DT1.Rows[i]["c_t_9038a"];
             ty_E9038Loc.c_td_9038a = (decimal)DT1.Rows[i]["c_td_9038a"];
             ty_E9038Loc.c_p3c_9038a = (decimal)DT1.Rows[i]["c_p3c_9038a"];
             ty_E9038Loc.c_p3d_9038a = (decimal)DT1.Rows[i]["c_p3d_9038a"];
             ty_E9038Loc.c_p4c_9038a = (decimal)DT1.Rows[i]["c_p4c_9038a"];
             ty_E9038Loc.c_p4d_9038a = (decimal)DT1.Rows[i]["c_p4d_9038a"];
             ty_E9038Loc.c_cd_9038a = (decimal)DT1.Rows[i]["c_cd_9038a"];
             ty_E9038Loc.c_pd_9038a = (decimal)DT1.Rows[i]["c_pd_9038a"];
             ty_E9038Loc.c_l4_9038a = (decimal)DT1.Rows[i]["c_l4_9038a"];
             ty_E9038Loc.c_l5_9038a = (decimal)DT1.Rows[i]["c_l5_9038a"];
             ty_E9038Loc.c_l6_9038a = (decimal)DT1.Rows[i]["c_l6_9038a"];
             ty_E9038Loc.c_l7_9038a = (decimal)DT1.Rows[i]["c_l7_9038a"];
             ty_E9038Loc.c_l8_9038a = (decimal)DT1.Rows[i]["c_l8_9038a"];
             ty_E9038Loc.c_s6_9038a = (decimal)DT1.Rows[i]["c_s6_9038a"];
             ty_E9038Loc.c_cc_9038a = (decimal)DT1.Rows[i]["c_cc_9038a"];
             ty_E9038Loc.c_jp_9038a = (decimal)DT1.Rows[i]["c_jp_9038a"];
             ty_E9038Loc.c_q_e_9038a = (decimal)DT1.Rows[i]["c_q_e_9038a"];
             ty_E9038Loc.c_p_e_9038a = (decimal)DT1.Rows[i]["c_p_e_9038a"];
             ty_E9038Loc.c_pd_e_9038a = (decimal)DT1.Rows[i]["c_pd_e_9038a"];
             ty_E9038Loc.c_t_e_9038a = (decimal)DT1.Rows[i]["c_t_e_9038a"];
             ty_E9038Loc.c_td_e_9038a = (decimal)DT1.Rows[i]["c_td_e_9038a"];
             ty_E9038Loc.c_b_e_9038a = (decimal)DT1.Rows[i]["c_b_e_9038a"];
             ty_E9038Loc.c_s_e_9038a = (decimal)DT1.Rows[i]["c_s_e_9038a"];
             ty_E9038Loc.c_bm_9038a = (decimal)DT1.Rows[i]["c_bm_9038a"];
             ty_E9038Loc.c_bc_9038a = (decimal)DT1.Rows[i]["c_bc_9038a"];
             ty_E9038Loc.c_bi_9038a = (decimal)DT1.Rows[i]["c_bi_9038a"];
             ty_E9038Loc.c_qr_9038a = (decimal)DT1.Rows[i]["c_qr_9038a"];
             ty_E9038Loc.c_sp_9038a = (decimal)DT1.Rows[i]["c_sp_9038a"];
             ty_E9038Loc.c_p1_9038a = (decimal)DT1.Rows[i]["c_p1_9038a"];
             ty_E9038Loc.c_p2_9038a = (decimal)DT1.Rows[i]["c_p2_9038a"];
             ty_E9038Loc.c_p3_9038a = (decimal)DT1.Rows[i]["c_p3_9038a"];
             ty_E9038Loc.c_dc_9038a = (decimal)DT1.Rows[i]["c_dc_9038a"];
             // The pc_ columns repeat that suffix order once more.
             ty_E9038Loc.pc_q_9038a = (decimal)DT1.Rows[i]["pc_q_9038a"];
             ty_E9038Loc.pc_p_9038a = (decimal)DT1.Rows[i]["pc_p_9038a"];
             ty_E9038Loc.pc_t_9038a = (decimal)DT1.Rows[i]["pc_t_9038a"];
             ty_E9038Loc.pc_td_9038a = (decimal)DT1.Rows[i]["pc_td_9038a"];
             ty_E9038Loc.pc_p3c_9038a = (decimal)DT1.Rows[i]["pc_p3c_9038a"];
             ty_E9038Loc.pc_p3d_9038a = (decimal)DT1.Rows[i]["pc_p3d_9038a"];
             ty_E9038Loc.pc_p4c_9038a = (decimal)DT1.Rows[i]["pc_p4c_9038a"];
             ty_E9038Loc.pc_p4d_9038a = (decimal)DT1.Rows[i]["pc_p4d_9038a"];
             ty_E9038Loc.pc_cd_9038a = (decimal)DT1.Rows[i]["pc_cd_9038a"];
             ty_E9038Loc.pc_pd_9038a = (decimal)DT1.Rows[i]["pc_pd_9038a"];
             ty_E9038Loc.pc_l4_9038a = (decimal)DT1.Rows[i]["pc_l4_9038a"];
             ty_E9038Loc.pc_l5_9038a = (decimal)DT1.Rows[i]["pc_l5_9038a"];
             ty_E9038Loc.pc_l6_9038a = (decimal)DT1.Rows[i]["pc_l6_9038a"];
             ty_E9038Loc.pc_l7_9038a = (decimal)DT1.Rows[i]["pc_l7_9038a"];
             ty_E9038Loc.pc_l8_9038a = (decimal)DT1.Rows[i]["pc_l8_9038a"];
             ty_E9038Loc.pc_s6_9038a = (decimal)DT1.Rows[i]["pc_s6_9038a"];
             ty_E9038Loc.pc_cc_9038a = (decimal)DT1.Rows[i]["pc_cc_9038a"];
             ty_E9038Loc.pc_jp_9038a = (decimal)DT1.Rows[i]["pc_jp_9038a"];
             ty_E9038Loc.pc_q_e_9038a = (decimal)DT1.Rows[i]["pc_q_e_9038a"];
             ty_E9038Loc.pc_p_e_9038a = (decimal)DT1.Rows[i]["pc_p_e_9038a"];
             ty_E9038Loc.pc_pd_e_9038a = (decimal)DT1.Rows[i]["pc_pd_e_9038a"];
             ty_E9038Loc.pc_t_e_9038a = (decimal)DT1.Rows[i]["pc_t_e_9038a"];
             ty_E9038Loc.pc_td_e_9038a = (decimal)DT1.Rows[i]["pc_td_e_9038a"];
             ty_E9038Loc.pc_b_e_9038a = (decimal)DT1.Rows[i]["pc_b_e_9038a"];
             ty_E9038Loc.pc_s_e_9038a = (decimal)DT1.Rows[i]["pc_s_e_9038a"];
             ty_E9038Loc.pc_bm_9038a = (decimal)DT1.Rows[i]["pc_bm_9038a"];
             ty_E9038Loc.pc_bc_9038a = (decimal)DT1.Rows[i]["pc_bc_9038a"];
             ty_E9038Loc.pc_bi_9038a = (decimal)DT1.Rows[i]["pc_bi_9038a"];
             ty_E9038Loc.pc_qr_9038a = (decimal)DT1.Rows[i]["pc_qr_9038a"];
             ty_E9038Loc.pc_sp_9038a = (decimal)DT1.Rows[i]["pc_sp_9038a"];
             ty_E9038Loc.pc_p1_9038a = (decimal)DT1.Rows[i]["pc_p1_9038a"];
             ty_E9038Loc.pc_p2_9038a = (decimal)DT1.Rows[i]["pc_p2_9038a"];
             ty_E9038Loc.pc_p3_9038a = (decimal)DT1.Rows[i]["pc_p3_9038a"];
             ty_E9038Loc.pc_dc_9038a = (decimal)DT1.Rows[i]["pc_dc_9038a"];
             ty_E9038Loc.ventas_9038a = (decimal)DT1.Rows[i]["ventas_9038a"];
             ty_E9038Loc.anulacion_9038a = (decimal)DT1.Rows[i]["anulacion_9038a"];
             ty_E9038Loc.venta_previas_9038a = (decimal)DT1.Rows[i]["venta_previas_9038a"];
             ty_E9038Loc.venta_gratis_9038a = (decimal)DT1.Rows[i]["venta_gratis_9038a"];
             ty_E9038Loc.pago_9038a = (decimal)DT1.Rows[i]["pago_9038a"];
             ty_E9038Loc.pago_deposi_9038a = (decimal)DT1.Rows[i]["pago_deposi_9038a"];
             ty_E9038Loc.deposi_9038a = (decimal)DT1.Rows[i]["deposi_9038a"];
             ty_E9038Loc.recarga_9038a = (decimal)DT1.Rows[i]["recarga_9038a"];
             ty_E9038Loc.boleto_9038a = (decimal)DT1.Rows[i]["boleto_9038a"];
             ty_E9038Loc.tel_ps_9038a = (decimal)DT1.Rows[i]["tel_ps_9038a"];
             ty_E9038Loc.electricidad_9038a = (decimal)DT1.Rows[i]["electricidad_9038a"];
             ty_E9038Loc.agua_9038a = (decimal)DT1.Rows[i]["agua_9038a"];
             ty_E9038Loc.cable_9038a = (decimal)DT1.Rows[i]["cable_9038a"];
             ty_E9038Loc.seguro_9038a = (decimal)DT1.Rows[i]["seguro_9038a"];
             ty_E9038Loc.ajuste_ingreso_9038a = (decimal)DT1.Rows[i]["ajuste_ingreso_9038a"];
             ty_E9038Loc.ajuste_gasto_9038a = (decimal)DT1.Rows[i]["ajuste_gasto_9038a"];
             // Counts are unboxed as int, so these columns must arrive as 32-bit integers. A
             // column typed smallint or bigint would throw InvalidCastException here and end in a
             // null result.
             ty_E9038Loc.cant_ventas_9038a = (int)DT1.Rows[i]["cant_ventas_9038a"];
             ty_E9038Loc.cant_anula_9038a = (int)DT1.Rows[i]["cant_anula_9038a"];
             ty_E9038Loc.cant_venta_previas_9038a = (int)DT1.Rows[i]["cant_venta_previas_9038a"];
             ty_E9038Loc.cant_venta_gratis_9038a = (int)DT1.Rows[i]["cant_venta_gratis_9038a"];
             ty_E9038Loc.cant_pago_9038a = (int)DT1.Rows[i]["cant_pago_9038a"];
             ty_E9038Loc.cant_pago_deposi_9038a = (int)DT1.Rows[i]["cant_pago_deposi_9038a"];
             ty_E9038Loc.cant_deposi_9038a = (int)DT1.Rows[i]["cant_deposi_9038a"];
             ty_E9038Loc.cant_recarga_9038a = (int)DT1.Rows[i]["cant_recarga_9038a"];
             ty_E9038Loc.cant_boleto_9038a = (int)DT1.Rows[i]["cant_boleto_9038a"];
             ty_E9038Loc.cant_tel_ps_9038a = (int)DT1.Rows[i]["cant_tel_ps_9038a"];
             ty_E9038Loc.cant_electricidad_9038a = (int)DT1.Rows[i]["cant_electricidad_9038a"];
             ty_E9038Loc.cant_agua_9038a = (int)DT1.Rows[i]["cant_agua_9038a"];
             ty_E9038Loc.cant_cable_9038a = (int)DT1.Rows[i]["cant_cable_9038a"];
             ty_E9038Loc.cant_seguro_9038a = (int)DT1.Rows[i]["cant_seguro_9038a"];
             // Commission and tax-on-commission amounts are decimals again.
             ty_E9038Loc.comision_ventas_9038a = (decimal)DT1.Rows[i]["comision_ventas_9038a"];
             ty_E9038Loc.comision_pago_9038a = (decimal)DT1.Rows[i]["comision_pago_9038a"];
             ty_E9038Loc.comision_recarga_9038a = (decimal)DT1.Rows[i]["comision_recarga_9038a"];
             ty_E9038Loc.comision_boleto_9038a = (decimal)DT1.Rows[i]["comision_boleto_9038a"];
             ty_E9038Loc.comision_tel_ps_9038a = (decimal)DT1.Rows[i]["comision_tel_ps_9038a"];
             ty_E9038Loc.comision_electricidad_9038a = (decimal)DT1.Rows[i]["comision_electricidad_9038a"];
             ty_E9038Loc.comision_agua_9038a = (decimal)DT1.Rows[i]["comision_agua_9038a"];
             ty_E9038Loc.comision_cable_9038a = (decimal)DT1.Rows[i]["comision_cable_9038a"];
             ty_E9038Loc.comision_seguro_9038a = (decimal)DT1.Rows[i]["comision_seguro_9038a"];
             ty_E9038Loc.imp_sobre_comi_venta_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_venta_9038a"];
             ty_E9038Loc.imp_sobre_comi_pago_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_pago_9038a"];
             ty_E9038Loc.imp_sobre_comi_recarga_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_recarga_9038a"];
             ty_E9038Loc.imp_sobre_comi_boleto_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_boleto_9038a"];
             ty_E9038Loc.imp_sobre_comi_tel_ps_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_tel_ps_9038a"];
             ty_E9038Loc.imp_sobre_comi_electricidad_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_electricidad_9038a"];
             ty_E9038Loc.imp_sobre_comi_agua_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_agua_9038a"];
             ty_E9038Loc.imp_sobre_comi_cable_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_cable_9038a"];
             ty_E9038Loc.imp_sobre_comi_seguro_9038a = (decimal)DT1.Rows[i]["imp_sobre_comi_seguro_9038a"];
             // responsable_9038a is the one text column among the amounts, and it gets the same
             // upper-case and trim treatment.
             ty_E9038Loc.responsable_9038a = DT1.Rows[i]["responsable_9038a"].ToString().ToUpper().Trim();
             ty_E9038Loc.deposi_banco_9038a = (decimal)DT1.Rows[i]["deposi_banco_9038a"];
             ty_E9038Loc.valor_a_pagar_9038a = (decimal)DT1.Rows[i]["valor_a_pagar_9038a"];
             ty_E9038Loc.valor_gano_9038a = (decimal)DT1.Rows[i]["valor_gano_9038a"];
             ty_E9038Loc.cant_gano_9038a = (int)DT1.Rows[i]["cant_gano_9038a"];
             ty_E9038Loc.retiro_ante_9038a = (decimal)DT1.Rows[i]["retiro_ante_9038a"];

                                // Rows are appended in the order DT1 holds them. The select has no
                                // ORDER BY, so that order is whatever the database returns.
                                DReg9038aLoc.Add(ty_E9038Loc);

                            }


                        
                        }
                        else
                        {
                            return null;
                        }

                    }
                    catch (Exception) {

                        // Any error while opening, querying or converting discards the rows
                        // already mapped and returns null.
                        return null;
                    }

                }

            }
            catch (Exception) {

                // This outer catch handles exceptions raised outside the inner try, such as
                // creating the connection.
                return null;

            }

            // Reached only when at least one row was found and every row converted.
            return DReg9038aLoc;
        }

        /// <summary>
        /// Checks whether reg0107 holds a row for the current company, system and user. Unless
        /// ii_SoloUsuario is true, the row must also carry the given password. Returns true when at
        /// least one row matches. Returns false for an empty user name, for no match, and for an
        /// error raised inside the try.
        /// </summary>
        public bool lee_usuario_0107_New(string c_usuario, string c_password, bool ii_SoloUsuario) {
            Boolean RetVal = false;
            
            string ls_sql = "";
      
            DataTable DT1 = new DataTable(Lee_DTName("DT01"));


            Int64 li_row;

            string ls_valor = "";

            string ls_Usuario_0107 = "";
            string ls_Password_0107 = "";

            // Both inputs are trimmed, so surrounding spaces never affect the match. A null user
            // or password throws NullReferenceException here, outside any try, even when only the
            // user is checked.
            c_usuario = c_usuario.Trim();
            c_password = c_password.Trim();

            // Blank or whitespace-only user names are rejected without touching the database.
            if (c_usuario == "") {
                return false;
            }

            ls_valor = "";

            // With ii_SoloUsuario true, the password clause and its parameter are both left out,
            // so only the user's existence is checked. This clause and the matching AddWithValue
            // below must change together, or the number of markers will not match the number of
            // parameters.
            if (!ii_SoloUsuario) {

                ls_valor = " and password_0107 = ?";
            }

            // distinct collapses duplicate user and password pairs. The result depends only on
            // whether any row exists.
            ls_sql = @" select distinct usuario_0107, password_0107  " +
                      " from reg0107  " +
                      " where compania_0107 = ? and " +
                      "  sistema_0107 = ? and " +
                      "  usuario_0107 = ?" + ls_valor;

            // The connection is created outside the try, so an exception raised while constructing
            // it reaches the caller instead of becoming false.
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01)) {


                try {

                    conn.Open();

                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = ls_sql;
                    // Parameters are added in marker order: company, system, user, then the
                    // optional password.
                    cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@sistema", CNL_DB.MySistema ?? "");
                    cmd.Parameters.AddWithValue("@usuario", c_usuario);
                    if (!ii_SoloUsuario) {
                        cmd.Parameters.AddWithValue("@password", c_password);
                    }

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT1);

                    li_row = DT1.Rows.Count;

                    // No row means the user, or the user and password pair, was not found.
                    if (li_row <= 0) {

                        return false;

                    }


                    for (int i = 0; i < li_row; i++) {

                   
                        ls_Usuario_0107 = DT1.Rows[i]["usuario_0107"].ToString().Trim();
                        ls_Password_0107 = DT1.Rows[i]["usuario_0107"].ToString().Trim();

                    }


                }
                catch (Exception) {

                    // Errors return false, the same value as a failed match.
                    return false;

                }

            }

            // Reached only after at least one row matched.
            return true;
        }

        /// <summary>
        /// Performs the same check as lee_usuario_0107_New against reg0109 and its _0109 columns.
        /// It is filtered by MyCompania, MySistema and the trimmed user, with the password added
        /// unless ii_SoloUsuario is true. Returns true when any row matches. Returns false for a
        /// blank user, for no match, or for an error inside the try.
        /// </summary>
        public bool lee_usuario_0109_New(string c_usuario, string c_password, bool ii_SoloUsuario) {


            string ls_sql = "";
       
            DataTable DT1 = new DataTable(Lee_DTName("DT01"));


            Int64 li_row;

            string ls_valor = "";

            string ls_Usuario_0109 = "";
            string ls_Password_0109 = "";

            // Both inputs are trimmed, and a null value for either one throws here, before the
            // try.
            c_usuario = c_usuario.Trim();
            c_password = c_password.Trim();

            // An empty user name is refused before any query runs.
            if (c_usuario == "") {
                return false;
            }

            ls_valor = "";

            // The optional password clause and its parameter must stay in step so the ? count
            // matches.
            if (!ii_SoloUsuario) {

                ls_valor = " and password_0109 = ?";
            }

            // distinct removes repeated pairs, though only the presence of a row matters.
            ls_sql = @" select distinct usuario_0109, password_0109  " +
                      " from reg0109  " +
                      " where compania_0109 = ? and " +
                      "  sistema_0109 = ? and " +
                      "  usuario_0109 = ?" + ls_valor;

            // As above, only the work inside the try is turned into a false result.
            using (OleDbConnection conn = new OleDbConnection(MyConnectionString_01)) {


                try {

                    conn.Open();

                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = ls_sql;
                    // OLE DB binds positionally: company, system, user, then the password if
                    // included.
                    cmd.Parameters.AddWithValue("@compania", CNL_DB.MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@sistema", CNL_DB.MySistema ?? "");
                    cmd.Parameters.AddWithValue("@usuario", c_usuario);
                    if (!ii_SoloUsuario) {
                        cmd.Parameters.AddWithValue("@password", c_password);
                    }

                    OleDbDataAdapter adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(DT1);

                    li_row = DT1.Rows.Count;

                    // An empty result is a failed lookup.
                    if (li_row <= 0) {

                        return false;

                    }


                    for (int i = 0; i < li_row; i++) {


                        ls_Usuario_0109 = DT1.Rows[i]["usuario_0109"].ToString().Trim();
                        ls_Password_0109 = DT1.Rows[i]["usuario_0109"].ToString().Trim();

                    }


                }
                catch (Exception) {

                    // Any database error is reported as false, the same as no match.
                    return false;

                }

            }

            // True means at least one row matched the filters.
            return true;
        }
    }
}
