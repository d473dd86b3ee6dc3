/*
 * Reads company-scoped limit, price and minimum settings from four tables over OleDb and copies
 * each matching row into a list of typed objects. Each of the four public methods follows the same
 * path: it trims the key, rejects a blank key, and opens a connection from MyConnectionString_01.
 * It then runs a two-parameter select filtered by MyCompania and the key, fills a DataTable, and
 * maps each row field by field. The methods share only the connection string, MyCompania and
 * Lee_DTName, and need no call order. Each returns null for a blank key, for zero rows and for any
 * exception inside its try block, so callers cannot tell these cases apart; a non-null result
 * always holds at least one mapped row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        //Codigo para consultar MaximaJugadaLoteria////////////////////////////////////////////////
        public System.Collections.Generic.List<ty_EEstLoteria> Busca_MaxJugada_Loteria(
            string ii_Loteria
            )
        {
            //----------------------------------------------------------------//
            System.Collections.Generic.List<ty_EEstLoteria> il_Lista =
                    new System.Collections.Generic.List<ty_EEstLoteria>();

            //chequeo inicial de campo permitido en BLANCO
            ii_Loteria = ii_Loteria.ToString().Trim();
            // Reads the reg9027 rows for one lottery code into ty_EEstLoteria objects. The key is
            // trimmed first, so "  A1 " is matched as "A1", and a blank or all-space key returns
            // null without touching the database. This check sits before the try block, so a null
            // argument throws from ToString here and reaches the caller instead of becoming a null
            // result.
            if ((ii_Loteria == "")) return null;

            string ls_query = "";
            string mi_fname = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + mi_fname);
            // The try block covers the connection, the query and the row mapping, but not the key
            // check above.
            try
            {
                // The using block disposes the connection on every exit, including the early
                // return null for zero rows and any exception caught below.
                using (OleDbConnection conexion =
                new OleDbConnection(MyConnectionString_01))
                {
                    // If the connection string or data source cannot be used, Open throws, and the
                    // catch below turns that into a null result.
                    conexion.Open();

                    //----------------------------------------------------------------//
                    ls_query =
                    " select reg9027.*  from reg9027 " +
                    " where compania_9027 = ?" +
                    " and  loteria_9027 = ?";

                    //----------------------------------------------------------------//
                    dt01 = new DataTable(Lee_DTName("DT01"));
                    // OleDb binds ? placeholders by position, not by the @names given here, so the
                    // parameters must be added in the same order as the placeholders: company
                    // first, then lottery. Swapping the two AddWithValue lines would compare each
                    // column with the other value and silently match nothing, or the wrong rows.
                    var cmd = conexion.CreateCommand();
                    cmd.CommandText = ls_query;
                    // A null MyCompania is sent as an empty string, so the filter then matches
                    // only rows whose company column holds an empty string.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@loteria", ii_Loteria);
                    var adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    // Fill runs the select on the already open connection and leaves it open for
                    // the using block to close. No ORDER BY is given, so the list order is
                    // whatever the database returns.
                    adapter.Fill(dt01);




                    //---------------------------------------------------------//
                    long nCnt = dt01.Rows.Count;
                    // No matching rows yields null rather than an empty list, so a caller must
                    // check for null before reading Count.
                    if (nCnt <= 0)
                    {
                        // Returning from inside the using still closes the connection.
                        return null;
                    }

                    // Each row becomes its own ty_EEstLoteria, so two rows for the same company
                    // and lottery give two list entries; no row is merged or skipped.
                    for (int r = 0; r < nCnt; r++)
                    {
                        //declaro estructura tipo "ty_EEstLoteria"
                        ty_EEstLoteria li_Datos = new ty_EEstLoteria();

                        // Text keys are upper-cased and trimmed, so " a1" and "A1" are stored the
                        // same way. The estacion_9007 column must be present in the reg9027 result
                        // set, or the indexer throws and the whole call returns null.
                        li_Datos.estacion_9007 = dt01.Rows[r]["estacion_9007"].ToString().ToUpper().Trim();
                        // The lottery code is taken from the row rather than from ii_Loteria, so
                        // it keeps the table's own spelling, upper-cased and trimmed.
                        li_Datos.loteria_9007 = dt01.Rows[r]["loteria_9027"].ToString().ToUpper().Trim();

                        // Each (decimal) cast unboxes the stored value, so it succeeds only when
                        // the column holds a decimal. A database NULL (DBNull), or a value of
                        // another type such as double or int, throws InvalidCastException. The
                        // outer catch turns that into a null result for the whole call, discarding
                        // rows already mapped.
                        li_Datos.cant_max_quini_9027 = (decimal)dt01.Rows[r]["cant_max_quini_9027"];
                        li_Datos.valor_max_pale_9027 = (decimal)dt01.Rows[r]["valor_max_pale_9027"];
                        li_Datos.valor_max_tri_9027 = (decimal)dt01.Rows[r]["valor_max_tri_9027"];
                        li_Datos.valor_max_td_9027 = (decimal)dt01.Rows[r]["valor_max_td_9027"];
                        li_Datos.valor_max_p3c_9027 = (decimal)dt01.Rows[r]["valor_max_p3c_9027"];
                        li_Datos.valor_max_p3d_9027 = (decimal)dt01.Rows[r]["valor_max_p3d_9027"];
                        li_Datos.valor_max_p4c_9027 = (decimal)dt01.Rows[r]["valor_max_p4c_9027"];
                        li_Datos.valor_max_p4d_9027 = (decimal)dt01.Rows[r]["valor_max_p4d_9027"];
                        li_Datos.valor_max_comb_9027 = (decimal)dt01.Rows[r]["valor_max_comb_9027"];
                        li_Datos.valor_max_pd_9027 = (decimal)dt01.Rows[r]["valor_max_pd_9027"];
                        li_Datos.valor_max_L04_9027 = (decimal)dt01.Rows[r]["valor_max_L04_9027"];
                        li_Datos.valor_max_L05_9027 = (decimal)dt01.Rows[r]["valor_max_L05_9027"];
                        li_Datos.valor_max_L06_9027 = (decimal)dt01.Rows[r]["valor_max_L06_9027"];
                        li_Datos.valor_max_L07_9027 = (decimal)dt01.Rows[r]["valor_max_L07_9027"];
                        li_Datos.valor_max_L08_9027 = (decimal)dt01.Rows[r]["valor_max_L08_9027"];
                        li_Datos.valor_max_s6_9027 = (decimal)dt01.Rows[r]["valor_max_s6_9027"];
                        li_Datos.valor_max_cc_9027 = (decimal)dt01.Rows[r]["valor_max_cc_9027"];
                        li_Datos.valor_max_jp_9027 = (decimal)dt01.Rows[r]["valor_max_jp_9027"];

                        li_Datos.valor_max_q_e_9027 = (decimal)dt01.Rows[r]["valor_max_q_e_9027"];
                        li_Datos.valor_max_p_e_9027 = (decimal)dt01.Rows[r]["valor_max_p_e_9027"];
                        li_Datos.valor_max_pd_e_9027 = (decimal)dt01.Rows[r]["valor_max_pd_e_9027"];
                        li_Datos.valor_max_t_e_9027 = (decimal)dt01.Rows[r]["valor_max_t_e_9027"];
                        li_Datos.valor_max_td_e_9027 = (decimal)dt01.Rows[r]["valor_max_td_e_9027"];
                        li_Datos.valor_max_b_e_9027 = (decimal)dt01.Rows[r]["valor_max_b_e_9027"];
                        // The field name carries a _P suffix that the column name lacks; the value
                        // is read from valor_max_s_e_9027.
                        li_Datos.valor_max_s_e_9027_P = (decimal)dt01.Rows[r]["valor_max_s_e_9027"];

                        li_Datos.valor_max_bm_9027 = (decimal)dt01.Rows[r]["valor_max_bm_9027"];
                        li_Datos.valor_max_bc_9027 = (decimal)dt01.Rows[r]["valor_max_bc_9027"];
                        li_Datos.valor_max_bi_9027 = (decimal)dt01.Rows[r]["valor_max_bi_9027"];

                        // Unlike the other limits, this one is read inside its own try. If the
                        // column is missing, NULL or not a decimal, the field is set to 0 and
                        // mapping continues instead of failing the whole call. Example: a row with
                        // NULL here is still added, with valor_por_dia_9027 = 0.
                        try { li_Datos.valor_por_dia_9027 = (decimal)dt01.Rows[r]["valor_por_dia_9027"]; }
                        catch (Exception ex) { li_Datos.valor_por_dia_9027 = 0; }



                        // An entry is added only after every field above has mapped, so a
                        // half-filled object never enters the list.
                        il_Lista.Add(li_Datos);
                    } //for de rango

                } //using de la conexion01
            }
            catch (Exception ex)
            {
                // Any failure from opening the connection through mapping the last row lands here
                // and returns null. The exception is neither logged nor rethrown, so its cause
                // does not reach the caller.
                return null;
            }





            // This is reached only when at least one row was read and mapped, so the list returned
            // here is never empty.
            return il_Lista;
        }

        //Codigo para consultar Maxima Jugada ticket////////////////////////////////////////////////
        public System.Collections.Generic.List<ty_E9000w> Busca_MaxJugada_Ticket(
            string ii_Loteria
            )
        {
            //----------------------------------------------------------------//
            System.Collections.Generic.List<ty_E9000w> il_Lista =
                    new System.Collections.Generic.List<ty_E9000w>();

            //chequeo inicial de campo permitido en BLANCO
            ii_Loteria = ii_Loteria.ToString().Trim();
            // Reads the reg9000w rows for one lottery code into ty_E9000w objects, with the same
            // blank-key, null-on-no-rows and null-on-error rules as Busca_MaxJugada_Loteria.
            if ((ii_Loteria == "")) return null;

            string ls_query = "";
            string mi_fname = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + mi_fname);
            try
            {
                // The connection is disposed on every exit from this block, early returns
                // included.
                using (OleDbConnection conexion =
                new OleDbConnection(MyConnectionString_01))
                {
                    conexion.Open();

                    //----------------------------------------------------------------//
                    ls_query =
                    " select reg9000w.*  from reg9000w " +
                    " where compania_9000w = ?" +
                    " and  loteria_9000w = ?";


                    //----------------------------------------------------------------//
                    dt01 = new DataTable(Lee_DTName("DT01"));
                    var cmd = conexion.CreateCommand();
                    cmd.CommandText = ls_query;
                    // Parameter order must again follow the placeholders: company first, then
                    // lottery.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@loteria", ii_Loteria);
                    var adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    // Rows come back in database order, as no ORDER BY is given.
                    adapter.Fill(dt01);




                    //---------------------------------------------------------//
                    long nCnt = dt01.Rows.Count;
                    // Zero rows gives null, not an empty list.
                    if (nCnt <= 0)
                    {
                        return null;
                    }

                    // There is one ty_E9000w per row, so several rows for the same company and
                    // lottery all appear in the list.
                    for (int r = 0; r < nCnt; r++)
                    {
                        //declaro estructura tipo "ty_E9000w"
                        ty_E9000w li_Datos = new ty_E9000w();

                        // Here the text keys are only trimmed, not upper-cased, so the case stored
                        // in the table is kept.
                        li_Datos.grupo_c_numero_9000w = dt01.Rows[r]["grupo_c_numero_9000w"].ToString().Trim();
                        li_Datos.loteria_9000w = dt01.Rows[r]["loteria_9000w"].ToString().Trim();
                        // Dates pass through ToString and then DateTime.Parse, both using the
                        // current culture, so a date column round-trips. A NULL becomes an empty
                        // string, which makes Parse throw FormatException, and the whole call
                        // returns null. Both dates are therefore required on every row.
                        li_Datos.fecha_ini_9000w = DateTime.Parse(dt01.Rows[r]["fecha_ini_9000w"].ToString());
                        li_Datos.fecha_fin_9000w = DateTime.Parse(dt01.Rows[r]["fecha_fin_9000w"].ToString());

                        // These limits are converted by formatting and then reparsing rather than
                        // by casting, so any column type whose text reads as a number is accepted.
                        // For example, an int 500 becomes "500" and then 500m, and a decimal 12.5
                        // comes back as 12.5m under the same culture. A NULL still fails, since
                        // its text is empty and decimal.Parse rejects it.
                        li_Datos.jugada_max_qui_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_qui_9000w"].ToString());
                        li_Datos.jugada_max_pal_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_pal_9000w"].ToString());
                        li_Datos.jugada_max_tri_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_tri_9000w"].ToString());
                        li_Datos.jugada_max_td_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_td_9000w"].ToString());
                        li_Datos.jugada_max_p3c_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_p3c_9000w"].ToString());
                        li_Datos.jugada_max_p3d_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_p3d_9000w"].ToString());
                        li_Datos.jugada_max_p4c_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_p4c_9000w"].ToString());
                        li_Datos.jugada_max_p4d_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_p4d_9000w"].ToString());
                        li_Datos.jugada_max_comb_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_comb_9000w"].ToString());
                        li_Datos.jugada_max_pd_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_pd_9000w"].ToString());
                        li_Datos.jugada_max_L04_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_L04_9000w"].ToString());
                        li_Datos.jugada_max_L05_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_L05_9000w"].ToString());
                        li_Datos.jugada_max_L06_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_L06_9000w"].ToString());
                        li_Datos.jugada_max_L07_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_L07_9000w"].ToString());
                        li_Datos.jugada_max_L08_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_L08_9000w"].ToString());
                        li_Datos.jugada_max_s6_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_s6_9000w"].ToString());
                        li_Datos.jugada_max_cc_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_cc_9000w"].ToString());
                        li_Datos.jugada_max_jp_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_jp_9000w"].ToString());

                        li_Datos.jugada_max_q_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_q_e_9000w"].ToString());
                        li_Datos.jugada_max_p_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_p_e_9000w"].ToString());
                        li_Datos.jugada_max_pd_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_pd_e_9000w"].ToString());
                        li_Datos.jugada_max_t_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_t_e_9000w"].ToString());
                        li_Datos.jugada_max_td_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_td_e_9000w"].ToString());
                        li_Datos.jugada_max_b_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_b_e_9000w"].ToString());
                        li_Datos.jugada_max_s_e_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_s_e_9000w"].ToString());
                        li_Datos.jugada_max_bm_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_bm_9000w"].ToString());
                        li_Datos.jugada_max_bc_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_bc_9000w"].ToString());
                        li_Datos.jugada_max_bi_9000w = decimal.Parse(dt01.Rows[r]["jugada_max_bi_9000w"].ToString());

                        // As in the first method, an entry is added only after all of its fields
                        // parsed.
                        il_Lista.Add(li_Datos);
                    } //for de rango

                } //using de la conexion01
            }
            catch (Exception ex)
            {
                // Any failure returns null and drops the rows already parsed.
                return null;
            }





            // This is returned only when at least one row was mapped.
            return il_Lista;
        }

        //Codigo para consultar Grupo-Precio-Pago////////////////////////////////////////////////
        public System.Collections.Generic.List<ty_Pago> Busca_GrupoPrecioPago(
            string ii_Grupo
            )
        {
            //----------------------------------------------------------------//
            System.Collections.Generic.List<ty_Pago> il_Lista =
                    new System.Collections.Generic.List<ty_Pago>();

            //chequeo inicial de campo permitido en BLANCO
            ii_Grupo = ii_Grupo.ToString().Trim();
            // Reads the reg9008c rows for one group code into ty_Pago objects. The key is a group
            // rather than a lottery, but blank-key, no-row and error handling match the other
            // methods.
            if ((ii_Grupo == "")) return null;

            string ls_query = "";
            string mi_fname = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + mi_fname);
            try
            {
                using (OleDbConnection conexion =
                new OleDbConnection(MyConnectionString_01))
                {
                    // A failed Open is caught below and returns null.
                    conexion.Open();

                    //----------------------------------------------------------------//
                    ls_query =
                    " select reg9008c.*  from reg9008c " +
                    " where compania_9008c = ?" +
                    " and  grupo_9008c = ?";

                    //----------------------------------------------------------------//
                    dt01 = new DataTable(Lee_DTName("DT01"));
                    var cmd = conexion.CreateCommand();
                    cmd.CommandText = ls_query;
                    // Placeholder order is company, then group; the @names play no part in
                    // binding.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@grupo", ii_Grupo);
                    var adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    // Every reg9008c column is loaded, and the mapping below reads them by name.
                    adapter.Fill(dt01);




                    //---------------------------------------------------------//
                    long nCnt = dt01.Rows.Count;
                    // No rows for the group returns null.
                    if (nCnt <= 0)
                    {
                        return null;
                    }

                    for (int r = 0; r < nCnt; r++)
                    {
                        //declaro estructura tipo "ty_Pago"
                        ty_Pago li_Datos = new ty_Pago();

                        // Two of these columns, grupo_pre_pago_9008 and descr_9008, are named
                        // without the c suffix of the table's other columns, and descr_9007b
                        // carries another suffix. All three must appear in the reg9008c result
                        // set, or the indexer throws ArgumentException and the call returns null.
                        li_Datos.grupo_pre_pago_9008c = dt01.Rows[r]["grupo_pre_pago_9008"].ToString().Trim();
                        li_Datos.descr_9008c = dt01.Rows[r]["descr_9008"].ToString().Trim();
                        li_Datos.grupo_9008c = dt01.Rows[r]["grupo_9008c"].ToString().Trim();
                        li_Datos.descr_9007b = dt01.Rows[r]["descr_9007b"].ToString().Trim();
                        li_Datos.statu_9008c = dt01.Rows[r]["statu_9008c"].ToString().Trim();

                        // From here each value is unboxed with a (decimal) cast, so every one of
                        // these columns must hold a non-NULL decimal; a single NULL in any row
                        // fails the whole call. Each play group is read as its precio_ column
                        // followed by its paga_ columns.
                        li_Datos.precio_quini_9008c = (decimal)dt01.Rows[r]["precio_quini_9008c"];
                        li_Datos.paga_quini_1p_9008c = (decimal)dt01.Rows[r]["paga_quini_1p_9008c"];
                        li_Datos.paga_quini_2p_9008c = (decimal)dt01.Rows[r]["paga_quini_2p_9008c"];
                        li_Datos.paga_quini_3p_9008c = (decimal)dt01.Rows[r]["paga_quini_3p_9008c"];

                        li_Datos.precio_pale_9008c = (decimal)dt01.Rows[r]["precio_pale_9008c"];
                        li_Datos.paga_pale_12_9008c = (decimal)dt01.Rows[r]["paga_pale_12_9008c"];
                        li_Datos.paga_pale_13_9008c = (decimal)dt01.Rows[r]["paga_pale_13_9008c"];
                        li_Datos.paga_pale_23_9008c = (decimal)dt01.Rows[r]["paga_pale_23_9008c"];
                        li_Datos.paga_pale_1N_9008c = (decimal)dt01.Rows[r]["paga_pale_1N_9008c"];

                        li_Datos.precio_pd_9008c = (decimal)dt01.Rows[r]["precio_pd_9008c"];
                        li_Datos.paga_pd_9008c = (decimal)dt01.Rows[r]["paga_pd_9008c"];
                        li_Datos.paga_pd_23_9008c = (decimal)dt01.Rows[r]["paga_pd_23_9008c"];
                        li_Datos.paga_pd_1N_9008c = (decimal)dt01.Rows[r]["paga_pd_1N_9008c"];

                        li_Datos.precio_tri_9008c = (decimal)dt01.Rows[r]["precio_tri_9008c"];
                        li_Datos.paga_tri_9008c = (decimal)dt01.Rows[r]["paga_tri_9008c"];
                        li_Datos.paga_tri_2do_12_9008c = (decimal)dt01.Rows[r]["paga_tri_2do_12_9008c"];
                        li_Datos.paga_tri_2do_13_9008c = (decimal)dt01.Rows[r]["paga_tri_2do_13_9008c"];
                        li_Datos.paga_tri_2do_23_9008c = (decimal)dt01.Rows[r]["paga_tri_2do_23_9008c"];
                        li_Datos.paga_tri_1N_9008c = (decimal)dt01.Rows[r]["paga_tri_1N_9008c"];


                        li_Datos.precio_td_9008c = (decimal)dt01.Rows[r]["precio_td_9008c"];
                        li_Datos.paga_td_9008c = (decimal)dt01.Rows[r]["paga_td_9008c"];
                        li_Datos.paga_td_2do_12_9008c = (decimal)dt01.Rows[r]["paga_td_2do_12_9008c"];
                        li_Datos.paga_td_2do_13_9008c = (decimal)dt01.Rows[r]["paga_td_2do_13_9008c"];
                        li_Datos.paga_td_2do_23_9008c = (decimal)dt01.Rows[r]["paga_td_2do_23_9008c"];
                        li_Datos.paga_td_1N_9008c = (decimal)dt01.Rows[r]["paga_td_1N_9008c"];

                        li_Datos.precio_p3c_9008c = (decimal)dt01.Rows[r]["precio_p3c_9008c"];
                        li_Datos.paga_p3c_9008c = (decimal)dt01.Rows[r]["paga_p3c_9008c"];
                        li_Datos.paga_p3c_2N_9008c = (decimal)dt01.Rows[r]["paga_p3c_2N_9008c"];
                        li_Datos.paga_p3c_1N_9008c = (decimal)dt01.Rows[r]["paga_p3c_1N_9008c"];

                        li_Datos.precio_p3d_9008c = (decimal)dt01.Rows[r]["precio_p3d_9008c"];
                        li_Datos.paga_p3d_9008c = (decimal)dt01.Rows[r]["paga_p3d_9008c"];
                        li_Datos.paga_p3d_2N_9008c = (decimal)dt01.Rows[r]["paga_p3d_2N_9008c"];
                        li_Datos.paga_p3d_1N_9008c = (decimal)dt01.Rows[r]["paga_p3d_1N_9008c"];

                        li_Datos.precio_p4c_9008c = (decimal)dt01.Rows[r]["precio_p4c_9008c"];
                        // The paga_p4c values are copied as stored; nothing here checks them
                        // against each other or against precio_p4c_9008c.
                        li_Datos.paga_p4c_1211_9008c = (decimal)dt01.Rows[r]["paga_p4c_1211_9008c"];
                        li_Datos.paga_p4c_1122_9008c = (decimal)dt01.Rows[r]["paga_p4c_1122_9008c"];
                        li_Datos.paga_p4c_1123_9008c = (decimal)dt01.Rows[r]["paga_p4c_1123_9008c"];
                        li_Datos.paga_p4c_1234_9008c = (decimal)dt01.Rows[r]["paga_p4c_1234_9008c"];
                        li_Datos.paga_p4c_1111_9008c = (decimal)dt01.Rows[r]["paga_p4c_1111_9008c"];
                        li_Datos.paga_p4c_3N_9008c = (decimal)dt01.Rows[r]["paga_p4c_3N_9008c"];
                        li_Datos.paga_p4c_2N_9008c = (decimal)dt01.Rows[r]["paga_p4c_2N_9008c"];
                        li_Datos.paga_p4c_1N_9008c = (decimal)dt01.Rows[r]["paga_p4c_1N_9008c"];

                        li_Datos.precio_p4d_9008c = (decimal)dt01.Rows[r]["precio_p4d_9008c"];
                        li_Datos.paga_p4d_9008c = (decimal)dt01.Rows[r]["paga_p4d_9008c"];
                        li_Datos.paga_p4d_3N_9008c = (decimal)dt01.Rows[r]["paga_p4d_3N_9008c"];
                        li_Datos.paga_p4d_2N_9008c = (decimal)dt01.Rows[r]["paga_p4d_2N_9008c"];
                        li_Datos.paga_p4d_1N_9008c = (decimal)dt01.Rows[r]["paga_p4d_1N_9008c"];

                        li_Datos.precio_q_e_9008c = (decimal)dt01.Rows[r]["precio_q_e_9008c"];
                        li_Datos.paga_q_e_1e_9008c = (decimal)dt01.Rows[r]["paga_q_e_1e_9008c"];
                        li_Datos.paga_q_e_2e_9008c = (decimal)dt01.Rows[r]["paga_q_e_2e_9008c"];
                        li_Datos.paga_q_e_3e_9008c = (decimal)dt01.Rows[r]["paga_q_e_3e_9008c"];
                        li_Datos.paga_q_e_1N_9008c = (decimal)dt01.Rows[r]["paga_q_e_1N_9008c"];

                        li_Datos.precio_p_e_9008c = (decimal)dt01.Rows[r]["precio_p_e_9008c"];
                        li_Datos.paga_p_e_12e_9008c = (decimal)dt01.Rows[r]["paga_p_e_12e_9008c"];
                        li_Datos.paga_p_e_13e_9008c = (decimal)dt01.Rows[r]["paga_p_e_13e_9008c"];
                        li_Datos.paga_p_e_23e_9008c = (decimal)dt01.Rows[r]["paga_p_e_23e_9008c"];
                        li_Datos.paga_p_e_2N_9008c = (decimal)dt01.Rows[r]["paga_p_e_2N_9008c"];
                        li_Datos.paga_p_e_1Ne_9008c = (decimal)dt01.Rows[r]["paga_p_e_1Ne_9008c"];
                        li_Datos.paga_p_e_e_9008c = (decimal)dt01.Rows[r]["paga_p_e_e_9008c"];

                        li_Datos.precio_pd_e_9008c = (decimal)dt01.Rows[r]["precio_pd_e_9008c"];
                        li_Datos.paga_pd_e_12e_9008c = (decimal)dt01.Rows[r]["paga_pd_e_12e_9008c"];
                        li_Datos.paga_pd_e_13e_9008c = (decimal)dt01.Rows[r]["paga_pd_e_13e_9008c"];
                        li_Datos.paga_pd_e_23e_9008c = (decimal)dt01.Rows[r]["paga_pd_e_23e_9008c"];
                        li_Datos.paga_pd_e_2N_9008c = (decimal)dt01.Rows[r]["paga_pd_e_2N_9008c"];
                        li_Datos.paga_pd_e_1Ne_9008c = (decimal)dt01.Rows[r]["paga_pd_e_1Ne_9008c"];
                        li_Datos.paga_pd_e_e_9008c = (decimal)dt01.Rows[r]["paga_pd_e_e_9008c"];

                        li_Datos.precio_t_e_9008c = (decimal)dt01.Rows[r]["precio_t_e_9008c"];
                        li_Datos.paga_t_e_9008c = (decimal)dt01.Rows[r]["paga_t_e_9008c"];
                        li_Datos.paga_t_e_3N_9008c = (decimal)dt01.Rows[r]["paga_t_e_3N_9008c"];
                        li_Datos.paga_t_e_2Ne_9008c = (decimal)dt01.Rows[r]["paga_t_e_2Ne_9008c"];
                        li_Datos.paga_t_e_2N_9008c = (decimal)dt01.Rows[r]["paga_t_e_2N_9008c"];
                        li_Datos.paga_t_e_1Ne_9008c = (decimal)dt01.Rows[r]["paga_t_e_1Ne_9008c"];

                        li_Datos.precio_td_e_9008c = (decimal)dt01.Rows[r]["precio_td_e_9008c"];
                        li_Datos.paga_td_e_9008c = (decimal)dt01.Rows[r]["paga_td_e_9008c"];
                        li_Datos.paga_td_e_3Ne_9008c = (decimal)dt01.Rows[r]["paga_td_e_3Ne_9008c"];
                        li_Datos.paga_td_e_3N_9008c = (decimal)dt01.Rows[r]["paga_td_e_3N_9008c"];
                        li_Datos.paga_td_e_2Ne_9008c = (decimal)dt01.Rows[r]["paga_td_e_2Ne_9008c"];
                        li_Datos.paga_td_e_2N_9008c = (decimal)dt01.Rows[r]["paga_td_e_2N_9008c"];
                        li_Datos.paga_td_e_1Ne_9008c = (decimal)dt01.Rows[r]["paga_td_e_1Ne_9008c"];

                        li_Datos.precio_dt_9008c = (decimal)dt01.Rows[r]["precio_dt_9008c"];
                        li_Datos.paga_dt_11_9008c = (decimal)dt01.Rows[r]["paga_dt_11_9008c"];
                        li_Datos.paga_dt_12_9008c = (decimal)dt01.Rows[r]["paga_dt_12_9008c"];
                        li_Datos.paga_dt_13_9008c = (decimal)dt01.Rows[r]["paga_dt_13_9008c"];
                        li_Datos.paga_dt_22_9008c = (decimal)dt01.Rows[r]["paga_dt_22_9008c"];
                        li_Datos.paga_dt_23_9008c = (decimal)dt01.Rows[r]["paga_dt_23_9008c"];
                        li_Datos.paga_dt_33_9008c = (decimal)dt01.Rows[r]["paga_dt_33_9008c"];

                        li_Datos.precio_b_e_9008c = (decimal)dt01.Rows[r]["precio_b_e_9008c"];
                        li_Datos.paga_b_e_9008c = (decimal)dt01.Rows[r]["paga_b_e_9008c"];
                        li_Datos.paga_b_e_5N_9008c = (decimal)dt01.Rows[r]["paga_b_e_5N_9008c"];
                        li_Datos.paga_b_e_e_9008c = (decimal)dt01.Rows[r]["paga_b_e_e_9008c"];

                        li_Datos.precio_bm_9008c = (decimal)dt01.Rows[r]["precio_bm_9008c"];
                        li_Datos.paga_bm_4e_9008c = (decimal)dt01.Rows[r]["paga_bm_4e_9008c"];
                        li_Datos.paga_bm_a40n_9008c = (decimal)dt01.Rows[r]["paga_bm_a40n_9008c"];
                        li_Datos.paga_bm_d40n_9008c = (decimal)dt01.Rows[r]["paga_bm_d40n_9008c"];

                        li_Datos.precio_bc_9008c = (decimal)dt01.Rows[r]["precio_bc_9008c"];
                        li_Datos.paga_bc_9008c = (decimal)dt01.Rows[r]["paga_bc_9008c"];

                        li_Datos.precio_bi_9008c = (decimal)dt01.Rows[r]["precio_bi_9008c"];
                        li_Datos.paga_bi_9008c = (decimal)dt01.Rows[r]["paga_bi_9008c"];

                        // The entry is added after all fields have mapped; as in the other
                        // methods, no row is skipped or merged.
                        il_Lista.Add(li_Datos);

                    } //for de rango

                } //using de la conexion01
            }
            catch (Exception ex)
            {
                // Any error, a missing or NULL column included, returns null instead of a partial
                // list.
                return null;
            }


            // This is reached only with at least one mapped row.
            return il_Lista;
        }

        //Codigo para consultar MinimoTicketLoteria////////////////////////////////////////////////
        public System.Collections.Generic.List<ty_9000x> Busca_MinTicket_Loteria(
            string ii_Loteria
            )
        {
            //----------------------------------------------------------------//
            System.Collections.Generic.List<ty_9000x> il_Lista =
                    new System.Collections.Generic.List<ty_9000x>();

            //chequeo inicial de campo permitido en BLANCO
            ii_Loteria = ii_Loteria.ToString().Trim();
            // Reads the reg9000x rows for one lottery code into ty_9000x objects, with the same
            // blank-key and null-return rules as the other methods.
            if ((ii_Loteria == "")) return null;

            string ls_query = "";
            string mi_fname = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + mi_fname);
            try
            {
                using (OleDbConnection conexion =
                new OleDbConnection(MyConnectionString_01))
                {
                    // Connection failures are caught below and return null.
                    conexion.Open();

                    //----------------------------------------------------------------//
                    ls_query =
                    " select reg9000x.*  from reg9000x " +
                    " where compania_9000x = ?" +
                    " and  loteria_9000x = ?";


                    //----------------------------------------------------------------//
                    dt01 = new DataTable(Lee_DTName("DT01"));
                    var cmd = conexion.CreateCommand();
                    cmd.CommandText = ls_query;
                    // Company goes first, then lottery, matching the two placeholders by position.
                    cmd.Parameters.AddWithValue("@compania", MyCompania ?? "");
                    cmd.Parameters.AddWithValue("@loteria", ii_Loteria);
                    var adapter = new OleDbDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(dt01);




                    //---------------------------------------------------------//
                    long nCnt = dt01.Rows.Count;
                    // Zero rows returns null.
                    if (nCnt <= 0)
                    {
                        return null;
                    }

                    // There is one ty_9000x per row, in database order.
                    for (int r = 0; r < nCnt; r++)
                    {
                        //declaro estructura tipo "ty_9000x"
                        ty_9000x li_Datos = new ty_9000x();

                        // Keys are upper-cased and trimmed here, as in Busca_MaxJugada_Loteria but
                        // not in Busca_MaxJugada_Ticket.
                        li_Datos.grupo_c_numero_9000x = dt01.Rows[r]["grupo_c_numero_9000x"].ToString().ToUpper().Trim();
                        li_Datos.loteria_9000x = dt01.Rows[r]["loteria_9000x"].ToString().ToUpper().Trim();


                        // Unlike the ticket method, these dates are unboxed directly, so the
                        // columns must hold date values. A NULL, or a date stored as text, throws
                        // InvalidCastException and the call returns null.
                        li_Datos.fecha_ini_9000x = (DateTime)dt01.Rows[r]["fecha_ini_9000x"];
                        li_Datos.fecha_fin_9000x = (DateTime)dt01.Rows[r]["fecha_fin_9000x"];
                        // The vm_ticket_9000x value must likewise be a non-NULL decimal.
                        li_Datos.vm_ticket_9000x = (decimal)dt01.Rows[r]["vm_ticket_9000x"];

                        // The entry is added only once all three values have mapped.
                        il_Lista.Add(li_Datos);
                    } //for de rango

                } //using de la conexion01
            }
            catch (Exception ex)
            {
                // All errors collapse to a null result.
                return null;
            }





            // This is returned only when at least one row was mapped.
            return il_Lista;
        }
    }
}
