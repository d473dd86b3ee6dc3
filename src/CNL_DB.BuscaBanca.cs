/*
 * Looks up rows in several OleDb tables, each scoped by the class's company value plus one caller
 * key, and hands back either a populated ty_EBanca_Esp or a single description string. The two
 * Busca_Banca methods read the same reg9003 columns and differ only in the key column they filter
 * on; the four Lee_Descr methods each read one description column from a different table. Every
 * method opens and disposes its own connection from MyConnectionString_01, binds MyCompania as the
 * first positional parameter, and fills a disconnected DataTable named from Lee_DTName. No method
 * depends on another having run first, and failures are turned into null or an empty string rather
 * than thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.OleDb;

//.= lib....
using TELVADEX;
using System.Linq.Expressions;
using Microsoft.Win32;
using System.Runtime.Remoting.Contexts;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Every method opens its own connection from this string, so it must be set before any
        /// lookup is called.
        /// </summary>
        // variables para el acceso a las tablas...
        //
        public ty_EBanca_Esp Busca_Banca(string ii_Banca)
        {
            // A fresh result object is created on every call, so nothing leaks between lookups;
            // any member of ty_EBanca_Esp not assigned in the loop below keeps whatever its
            // constructor gives it.
            ty_EBanca_Esp arr = new ty_EBanca_Esp();

            //
            ii_Banca = ii_Banca.ToString().Trim();
            // Trimming happens before this test, so a key of only spaces such as "   " becomes ""
            // and returns null without touching the database. A null key throws on ToString above,
            // which sits outside the try, so that exception reaches the caller instead of becoming
            // null.
            if (ii_Banca == "")
            {
                return null;
            }
            //
            string MyConnectionString = "";
            string sql = "";
            // The table name is "DT01" followed by whatever Lee_DTName returns for an empty
            // argument; the name only labels the in-memory DataTable and plays no part in the
            // query.
            string DTName = Lee_DTName("");     // this method gives us a unique value for the datatable name
            DataTable dt01 = new DataTable("DT01" + DTName);

            // Everything from opening the connection to the last column read is inside this try,
            // so a connection failure, a query error, a missing column or a failed cast all end in
            // the same null return.
            try
            {
                // The using block disposes the connection on every exit path, including the early
                // null return for zero rows and any exception thrown inside.
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // OleDb binds "?" placeholders by position, not by name, so the first
                    // AddWithValue below fills compania_9003 and the second fills banca_9003;
                    // swapping the two Add calls would swap the filters.
                    sql = "Select * from reg9003 where compania_9003= " +
                        " ? and banca_9003=?";

                    OleDbCommand command = MyConnection.CreateCommand();
                    command.CommandText = sql;
                    // A null MyCompania is bound as an empty string, so the company comparison is
                    // made against empty text rather than a null parameter value.
                    command.Parameters.AddWithValue("?", MyCompania ?? "");
                    // The key is passed already trimmed, so " 0012 " is searched as "0012".
                    command.Parameters.AddWithValue("?", ii_Banca);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;
                    // Fill uses the connection that is already open and leaves it open; the using
                    // block above closes it.
                    da.Fill(dt01);

                    // The count is held as a long only to compare against zero and drive the loop;
                    // DataTable.Rows.Count itself is an int.
                    long num_row = dt01.Rows.Count;

                    // Zero matching rows is treated the same as an empty key and returns null, so
                    // callers see null for both "not found" and "bad input".
                    if (num_row > 0)
                    {
                        //
                        string MyWho = "";
                        string MyExe = "";
                        //
                        for (int i = 0; i <= (num_row - 1); i++)
                        {
                            // 				fields
                            arr.banca_9003 = dt01.Rows[i]["banca_9003"].ToString().Trim();
                            // The loop runs once per matching row and writes into the same object
                            // each time, so with three rows (i = 0, 1, 2) every field ends up
                            // holding row 2's values; with one row it is a direct copy.
                            arr.descr_9003 = dt01.Rows[i]["descr_9003"].ToString().Trim();
                            arr.sec_PUsoBanca_9003 = dt01.Rows[i]["sec_PUsoBanca_9003"].ToString().Trim();
                            arr.statu_9003 = dt01.Rows[i]["statu_9003"].ToString().Trim();
                            arr.grupo_banca_9003 = dt01.Rows[i]["grupo_banca_9003"].ToString().Trim();
                            arr.grupo_c_numero_9003 = dt01.Rows[i]["grupo_c_numero_9003"].ToString().Trim();
                            arr.sub_barrio_9003 = dt01.Rows[i]["sub_barrio_9003"].ToString().Trim();
                            arr.grupo_pre_pago_9003 = dt01.Rows[i]["grupo_pre_pago_9003"].ToString().Trim();
                            arr.direccion_9003 = dt01.Rows[i]["direccion_9003"].ToString().Trim();
                            arr.telefono_9003 = dt01.Rows[i]["telefono_9003"].ToString().Trim();
                            arr.socio_banca_9003 = dt01.Rows[i]["socio_banca_9003"].ToString().Trim();
                            // This is an unboxing cast, so the column must come back from the
                            // provider as exactly System.Int32; a DBNull or a value of another
                            // numeric type throws InvalidCastException, which the catch turns into
                            // a null result for the whole lookup.
                            arr.dia_vence_ticket_9003 = (int)dt01.Rows[i]["dia_vence_ticket_9003"]; // #.
                            // Every (decimal) cast from here on needs the provider to return
                            // System.Decimal; a double-typed or null column throws, and one bad
                            // column makes the method return null even though other fields were
                            // already filled.
                            arr.p_ventas_quiniela_9003 = (decimal)dt01.Rows[i]["p_ventas_quiniela_9003"]; // #.
                            arr.p_ventas_pale_9003 = (decimal)dt01.Rows[i]["p_ventas_pale_9003"]; // #.
                            arr.p_ventas_tripleta_9003 = (decimal)dt01.Rows[i]["p_ventas_tripleta_9003"]; // #.
                            arr.p_ventas_td_9003 = (decimal)dt01.Rows[i]["p_ventas_td_9003"]; // #.
                            arr.p_ventas_p3c_9003 = (decimal)dt01.Rows[i]["p_ventas_p3c_9003"]; // #.
                            arr.p_ventas_p3d_9003 = (decimal)dt01.Rows[i]["p_ventas_p3d_9003"]; // #.
                            arr.p_ventas_p4c_9003 = (decimal)dt01.Rows[i]["p_ventas_p4c_9003"]; // #.
                            arr.p_ventas_p4d_9003 = (decimal)dt01.Rows[i]["p_ventas_p4d_9003"]; // #.
                            arr.p_ventas_combinado_9003 = (decimal)dt01.Rows[i]["p_ventas_combinado_9003"]; // #.
                            arr.p_ventas_pd_9003 = (decimal)dt01.Rows[i]["p_ventas_pd_9003"]; // #.
                            arr.p_ventas_L04_9003 = (decimal)dt01.Rows[i]["p_ventas_L04_9003"]; // #.
                            arr.p_ventas_L05_9003 = (decimal)dt01.Rows[i]["p_ventas_L05_9003"]; // #.
                            arr.p_ventas_L06_9003 = (decimal)dt01.Rows[i]["p_ventas_L06_9003"]; // #.
                            arr.p_ventas_L07_9003 = (decimal)dt01.Rows[i]["p_ventas_L07_9003"]; // #.
                            arr.p_ventas_L08_9003 = (decimal)dt01.Rows[i]["p_ventas_L08_9003"]; // #.
                            arr.p_ventas_s6_9003 = (decimal)dt01.Rows[i]["p_ventas_s6_9003"]; // #.
                            arr.p_ventas_cc_9003 = (decimal)dt01.Rows[i]["p_ventas_cc_9003"]; // #.
                            arr.p_ventas_jp_9003 = (decimal)dt01.Rows[i]["p_ventas_jp_9003"]; // #.
                            arr.p_ventas_q_e_9003 = (decimal)dt01.Rows[i]["p_ventas_q_e_9003"]; // #.
                            arr.p_ventas_p_e_9003 = (decimal)dt01.Rows[i]["p_ventas_p_e_9003"]; // #.
                            arr.p_ventas_pd_e_9003 = (decimal)dt01.Rows[i]["p_ventas_pd_e_9003"]; // #.
                            arr.p_ventas_t_e_9003 = (decimal)dt01.Rows[i]["p_ventas_t_e_9003"]; // #.
                            arr.p_ventas_td_e_9003 = (decimal)dt01.Rows[i]["p_ventas_td_e_9003"]; // #.
                            arr.p_ventas_b_e_9003 = (decimal)dt01.Rows[i]["p_ventas_b_e_9003"]; // #.
                            arr.p_ventas_s_e_9003 = (decimal)dt01.Rows[i]["p_ventas_s_e_9003"]; // #.
                            arr.p_ventas_bm_9003 = (decimal)dt01.Rows[i]["p_ventas_bm_9003"]; // #.
                            arr.p_ventas_bc_9003 = (decimal)dt01.Rows[i]["p_ventas_bc_9003"]; // #.
                            arr.p_ventas_bi_9003 = (decimal)dt01.Rows[i]["p_ventas_bi_9003"]; // #.
                            arr.p_rifero_quiniela_9003 = (decimal)dt01.Rows[i]["p_rifero_quiniela_9003"]; // #.
                            arr.p_rifero_pale_9003 = (decimal)dt01.Rows[i]["p_rifero_pale_9003"]; // #.
                            arr.p_rifero_tripleta_9003 = (decimal)dt01.Rows[i]["p_rifero_tripleta_9003"]; // #.
                            arr.p_rifero_td_9003 = (decimal)dt01.Rows[i]["p_rifero_td_9003"]; // #.
                            arr.p_rifero_p3c_9003 = (decimal)dt01.Rows[i]["p_rifero_p3c_9003"]; // #.
                            arr.p_rifero_p3d_9003 = (decimal)dt01.Rows[i]["p_rifero_p3d_9003"]; // #.
                            arr.p_rifero_p4c_9003 = (decimal)dt01.Rows[i]["p_rifero_p4c_9003"]; // #.
                            arr.p_rifero_p4d_9003 = (decimal)dt01.Rows[i]["p_rifero_p4d_9003"]; // #.
                            arr.p_rifero_combinado_9003 = (decimal)dt01.Rows[i]["p_rifero_combinado_9003"]; // #.
                            arr.p_rifero_pd_9003 = (decimal)dt01.Rows[i]["p_rifero_pd_9003"]; // #.
                            arr.p_rifero_L04_9003 = (decimal)dt01.Rows[i]["p_rifero_L04_9003"]; // #.
                            arr.p_rifero_L05_9003 = (decimal)dt01.Rows[i]["p_rifero_L05_9003"]; // #.
                            arr.p_rifero_L06_9003 = (decimal)dt01.Rows[i]["p_rifero_L06_9003"]; // #.
                            arr.p_rifero_L07_9003 = (decimal)dt01.Rows[i]["p_rifero_L07_9003"]; // #.
                            arr.p_rifero_L08_9003 = (decimal)dt01.Rows[i]["p_rifero_L08_9003"]; // #.
                            arr.p_rifero_s6_9003 = (decimal)dt01.Rows[i]["p_rifero_s6_9003"]; // #.
                            arr.p_rifero_cc_9003 = (decimal)dt01.Rows[i]["p_rifero_cc_9003"]; // #.
                            arr.p_rifero_jp_9003 = (decimal)dt01.Rows[i]["p_rifero_jp_9003"]; // #.
                            arr.p_rifero_q_e_9003 = (decimal)dt01.Rows[i]["p_rifero_q_e_9003"]; // #.
                            arr.p_rifero_p_e_9003 = (decimal)dt01.Rows[i]["p_rifero_p_e_9003"]; // #.
                            arr.p_rifero_pd_e_9003 = (decimal)dt01.Rows[i]["p_rifero_pd_e_9003"]; // #.
                            arr.p_rifero_t_e_9003 = (decimal)dt01.Rows[i]["p_rifero_t_e_9003"]; // #.
                            arr.p_rifero_td_e_9003 = (decimal)dt01.Rows[i]["p_rifero_td_e_9003"]; // #.
                            arr.p_rifero_b_e_9003 = (decimal)dt01.Rows[i]["p_rifero_b_e_9003"]; // #.
                            arr.p_rifero_s_e_9003 = (decimal)dt01.Rows[i]["p_rifero_s_e_9003"]; // #.
                            arr.p_rifero_bm_9003 = (decimal)dt01.Rows[i]["p_rifero_bm_9003"]; // #.
                            arr.p_rifero_bc_9003 = (decimal)dt01.Rows[i]["p_rifero_bc_9003"]; // #.
                            arr.p_rifero_bi_9003 = (decimal)dt01.Rows[i]["p_rifero_bi_9003"]; // #.
                            // The porce_ and imp_comi_ columns follow the same decimal unboxing
                            // rule as the p_ventas_ and p_rifero_ columns above, so their database
                            // types must stay decimal for the lookup to succeed.
                            arr.porce_socio_9003 = (decimal)dt01.Rows[i]["porce_socio_9003"]; // #.
                            arr.porce_x_uso_9003 = (decimal)dt01.Rows[i]["porce_x_uso_9003"]; // #.
                            // Text columns go through ToString().Trim(), so a DBNull text value
                            // becomes "" instead of throwing, unlike the numeric casts around it.
                            arr.responsable_c_9003 = dt01.Rows[i]["responsable_c_9003"].ToString().Trim();
                            arr.porce_recarga_9003 = (decimal)dt01.Rows[i]["porce_recarga_9003"]; // #.
                            arr.porce_boleto_9003 = (decimal)dt01.Rows[i]["porce_boleto_9003"]; // #.
                            arr.porce_tel_ps_9003 = (decimal)dt01.Rows[i]["porce_tel_ps_9003"]; // #.
                            arr.porce_electricidad_9003 = (decimal)dt01.Rows[i]["porce_electricidad_9003"]; // #.
                            arr.porce_agua_9003 = (decimal)dt01.Rows[i]["porce_agua_9003"]; // #.
                            arr.porce_cable_9003 = (decimal)dt01.Rows[i]["porce_cable_9003"]; // #.
                            arr.porce_seguro_9003 = (decimal)dt01.Rows[i]["porce_seguro_9003"]; // #.
                            arr.porce_pago_9003 = (decimal)dt01.Rows[i]["porce_pago_9003"]; // #.
                            arr.imp_comi_venta_9003 = (decimal)dt01.Rows[i]["imp_comi_venta_9003"]; // #.
                            arr.imp_comi_pago_9003 = (decimal)dt01.Rows[i]["imp_comi_pago_9003"]; // #.
                            arr.imp_comi_recarga_9003 = (decimal)dt01.Rows[i]["imp_comi_recarga_9003"]; // #.
                            arr.imp_comi_boleto_9003 = (decimal)dt01.Rows[i]["imp_comi_boleto_9003"]; // #.
                            arr.imp_comi_ps_9003 = (decimal)dt01.Rows[i]["imp_comi_ps_9003"]; // #.
                            arr.imp_comi_electricidad_9003 = (decimal)dt01.Rows[i]["imp_comi_electricidad_9003"]; // #.
                            arr.imp_comi_agua_9003 = (decimal)dt01.Rows[i]["imp_comi_agua_9003"]; // #.
                            arr.imp_comi_cable_9003 = (decimal)dt01.Rows[i]["imp_comi_cable_9003"]; // #.
                            arr.imp_comi_seguro_9003 = (decimal)dt01.Rows[i]["imp_comi_seguro_9003"]; // #.
                            // The DataRow indexer looks columns up by name, so renaming or
                            // dropping any of these columns in reg9003 throws ArgumentException
                            // and the method returns null.
                            arr.ruta_9003 = dt01.Rows[i]["ruta_9003"].ToString().Trim();
                            arr.zona_9003 = dt01.Rows[i]["zona_9003"].ToString().Trim();
                            arr.consorcio_9003 = dt01.Rows[i]["consorcio_9003"].ToString().Trim();
                            // Coordinates are read as decimal too, so a null coordinate in the row
                            // is enough to make the whole lookup return null.
                            arr.longitud_9003 = (decimal)dt01.Rows[i]["longitud_9003"]; // #.
                            arr.latitud_9003 = (decimal)dt01.Rows[i]["latitud_9003"]; // #.
                            arr.altitud_9003 = (decimal)dt01.Rows[i]["altitud_9003"]; // #.
                            // The three comment columns are trimmed text; leading and trailing
                            // spaces stored in the database are not preserved.
                            arr.comentario_1_9003 = dt01.Rows[i]["comentario_1_9003"].ToString().Trim();
                            arr.comentario_2_9003 = dt01.Rows[i]["comentario_2_9003"].ToString().Trim();
                            arr.comentario_3_9003 = dt01.Rows[i]["comentario_3_9003"].ToString().Trim();
                            arr.direc_ref_9003 = dt01.Rows[i]["direc_ref_9003"].ToString().Trim();
                            arr.periferico_9003 = dt01.Rows[i]["periferico_9003"].ToString().Trim();
                            arr.clasifica_9003 = dt01.Rows[i]["clasifica_9003"].ToString().Trim();
                            arr.tipo_9003 = dt01.Rows[i]["tipo_9003"].ToString().Trim();
                            arr.grupo_9003 = dt01.Rows[i]["grupo_9003"].ToString().Trim();
                            arr.categoria_9003 = dt01.Rows[i]["categoria_9003"].ToString().Trim();
                            arr.categoria_n_9003 = dt01.Rows[i]["categoria_n_9003"].ToString().Trim();
                            arr.categoria_r_9003 = dt01.Rows[i]["categoria_r_9003"].ToString().Trim();
                            arr.categoria_g_9003 = dt01.Rows[i]["categoria_g_9003"].ToString().Trim();
                            // Both visit-order columns are read as trimmed strings, so any numeric
                            // ordering on them has to be done by the caller after converting.
                            arr.orden_visita_9003 = dt01.Rows[i]["orden_visita_9003"].ToString().Trim();
                            arr.orden_visita_esp_9003 = dt01.Rows[i]["orden_visita_esp_9003"].ToString().Trim();
                            //
                        }
                    }//num row if
                    else
                    {
                        // Returning here still leaves the using block, so the connection is closed
                        // before null reaches the caller.
                        return null;
                    }
                }//usging..
            }
            catch (Exception ERR)
            {
                //forced to do this...
                return null;
            }
            //
            return arr;
        }
        /// <summary>
        /// Performs the same reg9003 read and column copy as Busca_Banca but filters on
        /// estacion_9003 instead of banca_9003; the two column lists are identical, so a column
        /// added to or changed in one needs the same line in the other for both results to stay
        /// alike.
        /// </summary>
        public ty_EBanca_Esp Busca_Banca_DEst(string ii_Estacion)
        {
            // As in Busca_Banca, a new object per call means a failed or empty lookup never
            // returns a partly reused result.
            ty_EBanca_Esp arr = new ty_EBanca_Esp();

            //
            ii_Estacion = ii_Estacion.ToString().Trim();
            // The station key is trimmed first, so "  " returns null here; a null key throws on
            // ToString before the try and is not caught.
            if (ii_Estacion == "")
            {
                return null;
            }
            
            //
            string MyConnectionString = "";
            string sql = "";
            string DTName = Lee_DTName("");     // this method gives us a unique value for the datatable name
            DataTable dt01 = new DataTable("DT01" + DTName);

            // Any failure from this point, including a cast failure on a single column, is caught
            // below and yields null.
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // The positional order is company first, station second, matching the two
                    // AddWithValue calls that follow.
                    sql = "select *  from reg9003  where compania_9003 = ? and  estacion_9003 = ?";

                    OleDbCommand command = MyConnection.CreateCommand();
                    command.CommandText = sql;
                    // MyCompania falls back to an empty string when null, the same rule the other
                    // lookups use.
                    command.Parameters.AddWithValue("?", MyCompania ?? "");
                    // Only the trimmed station value is bound; no other normalisation such as case
                    // folding is applied before the comparison.
                    command.Parameters.AddWithValue("?", ii_Estacion);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;
                    da.Fill(dt01);

                    // Several rows can share one station; the row count here decides whether the
                    // loop runs at all.
                    long num_row = dt01.Rows.Count;

                    // With zero rows the else branch returns null; with more than one row the loop
                    // below keeps overwriting, so the last row returned by the query is the one
                    // the caller gets.
                    if (num_row > 0)
                    {
                        //
                        string MyWho = "";
                        string MyExe = "";
                        //
                        for (int i = 0; i <= (num_row - 1); i++)
                        {
                            // 				fields
                            arr.banca_9003 = dt01.Rows[i]["banca_9003"].ToString().Trim();
                            // Text columns become "" when null in the database, because
                            // DBNull.ToString() yields an empty string.
                            arr.descr_9003 = dt01.Rows[i]["descr_9003"].ToString().Trim();
                            arr.sec_PUsoBanca_9003 = dt01.Rows[i]["sec_PUsoBanca_9003"].ToString().Trim();
                            arr.statu_9003 = dt01.Rows[i]["statu_9003"].ToString().Trim();
                            arr.grupo_banca_9003 = dt01.Rows[i]["grupo_banca_9003"].ToString().Trim();
                            arr.grupo_c_numero_9003 = dt01.Rows[i]["grupo_c_numero_9003"].ToString().Trim();
                            arr.sub_barrio_9003 = dt01.Rows[i]["sub_barrio_9003"].ToString().Trim();
                            arr.grupo_pre_pago_9003 = dt01.Rows[i]["grupo_pre_pago_9003"].ToString().Trim();
                            arr.direccion_9003 = dt01.Rows[i]["direccion_9003"].ToString().Trim();
                            arr.telefono_9003 = dt01.Rows[i]["telefono_9003"].ToString().Trim();
                            arr.socio_banca_9003 = dt01.Rows[i]["socio_banca_9003"].ToString().Trim();
                            // The int unboxing requires an Int32 column value; anything else
                            // throws and the catch returns null.
                            arr.dia_vence_ticket_9003 = (int)dt01.Rows[i]["dia_vence_ticket_9003"]; // #.
                            // Each decimal cast below requires the provider to return
                            // System.Decimal for that column, exactly as in Busca_Banca.
                            arr.p_ventas_quiniela_9003 = (decimal)dt01.Rows[i]["p_ventas_quiniela_9003"]; // #.
                            arr.p_ventas_pale_9003 = (decimal)dt01.Rows[i]["p_ventas_pale_9003"]; // #.
                            arr.p_ventas_tripleta_9003 = (decimal)dt01.Rows[i]["p_ventas_tripleta_9003"]; // #.
                            arr.p_ventas_td_9003 = (decimal)dt01.Rows[i]["p_ventas_td_9003"]; // #.
                            arr.p_ventas_p3c_9003 = (decimal)dt01.Rows[i]["p_ventas_p3c_9003"]; // #.
                            arr.p_ventas_p3d_9003 = (decimal)dt01.Rows[i]["p_ventas_p3d_9003"]; // #.
                            arr.p_ventas_p4c_9003 = (decimal)dt01.Rows[i]["p_ventas_p4c_9003"]; // #.
                            arr.p_ventas_p4d_9003 = (decimal)dt01.Rows[i]["p_ventas_p4d_9003"]; // #.
                            arr.p_ventas_combinado_9003 = (decimal)dt01.Rows[i]["p_ventas_combinado_9003"]; // #.
                            arr.p_ventas_pd_9003 = (decimal)dt01.Rows[i]["p_ventas_pd_9003"]; // #.
                            arr.p_ventas_L04_9003 = (decimal)dt01.Rows[i]["p_ventas_L04_9003"]; // #.
                            arr.p_ventas_L05_9003 = (decimal)dt01.Rows[i]["p_ventas_L05_9003"]; // #.
                            arr.p_ventas_L06_9003 = (decimal)dt01.Rows[i]["p_ventas_L06_9003"]; // #.
                            arr.p_ventas_L07_9003 = (decimal)dt01.Rows[i]["p_ventas_L07_9003"]; // #.
                            arr.p_ventas_L08_9003 = (decimal)dt01.Rows[i]["p_ventas_L08_9003"]; // #.
                            arr.p_ventas_s6_9003 = (decimal)dt01.Rows[i]["p_ventas_s6_9003"]; // #.
                            arr.p_ventas_cc_9003 = (decimal)dt01.Rows[i]["p_ventas_cc_9003"]; // #.
                            arr.p_ventas_jp_9003 = (decimal)dt01.Rows[i]["p_ventas_jp_9003"]; // #.
                            arr.p_ventas_q_e_9003 = (decimal)dt01.Rows[i]["p_ventas_q_e_9003"]; // #.
                            arr.p_ventas_p_e_9003 = (decimal)dt01.Rows[i]["p_ventas_p_e_9003"]; // #.
                            arr.p_ventas_pd_e_9003 = (decimal)dt01.Rows[i]["p_ventas_pd_e_9003"]; // #.
                            arr.p_ventas_t_e_9003 = (decimal)dt01.Rows[i]["p_ventas_t_e_9003"]; // #.
                            arr.p_ventas_td_e_9003 = (decimal)dt01.Rows[i]["p_ventas_td_e_9003"]; // #.
                            arr.p_ventas_b_e_9003 = (decimal)dt01.Rows[i]["p_ventas_b_e_9003"]; // #.
                            arr.p_ventas_s_e_9003 = (decimal)dt01.Rows[i]["p_ventas_s_e_9003"]; // #.
                            arr.p_ventas_bm_9003 = (decimal)dt01.Rows[i]["p_ventas_bm_9003"]; // #.
                            arr.p_ventas_bc_9003 = (decimal)dt01.Rows[i]["p_ventas_bc_9003"]; // #.
                            arr.p_ventas_bi_9003 = (decimal)dt01.Rows[i]["p_ventas_bi_9003"]; // #.
                            arr.p_rifero_quiniela_9003 = (decimal)dt01.Rows[i]["p_rifero_quiniela_9003"]; // #.
                            arr.p_rifero_pale_9003 = (decimal)dt01.Rows[i]["p_rifero_pale_9003"]; // #.
                            arr.p_rifero_tripleta_9003 = (decimal)dt01.Rows[i]["p_rifero_tripleta_9003"]; // #.
                            arr.p_rifero_td_9003 = (decimal)dt01.Rows[i]["p_rifero_td_9003"]; // #.
                            arr.p_rifero_p3c_9003 = (decimal)dt01.Rows[i]["p_rifero_p3c_9003"]; // #.
                            arr.p_rifero_p3d_9003 = (decimal)dt01.Rows[i]["p_rifero_p3d_9003"]; // #.
                            arr.p_rifero_p4c_9003 = (decimal)dt01.Rows[i]["p_rifero_p4c_9003"]; // #.
                            arr.p_rifero_p4d_9003 = (decimal)dt01.Rows[i]["p_rifero_p4d_9003"]; // #.
                            arr.p_rifero_combinado_9003 = (decimal)dt01.Rows[i]["p_rifero_combinado_9003"]; // #.
                            arr.p_rifero_pd_9003 = (decimal)dt01.Rows[i]["p_rifero_pd_9003"]; // #.
                            arr.p_rifero_L04_9003 = (decimal)dt01.Rows[i]["p_rifero_L04_9003"]; // #.
                            arr.p_rifero_L05_9003 = (decimal)dt01.Rows[i]["p_rifero_L05_9003"]; // #.
                            arr.p_rifero_L06_9003 = (decimal)dt01.Rows[i]["p_rifero_L06_9003"]; // #.
                            arr.p_rifero_L07_9003 = (decimal)dt01.Rows[i]["p_rifero_L07_9003"]; // #.
                            arr.p_rifero_L08_9003 = (decimal)dt01.Rows[i]["p_rifero_L08_9003"]; // #.
                            arr.p_rifero_s6_9003 = (decimal)dt01.Rows[i]["p_rifero_s6_9003"]; // #.
                            arr.p_rifero_cc_9003 = (decimal)dt01.Rows[i]["p_rifero_cc_9003"]; // #.
                            arr.p_rifero_jp_9003 = (decimal)dt01.Rows[i]["p_rifero_jp_9003"]; // #.
                            arr.p_rifero_q_e_9003 = (decimal)dt01.Rows[i]["p_rifero_q_e_9003"]; // #.
                            arr.p_rifero_p_e_9003 = (decimal)dt01.Rows[i]["p_rifero_p_e_9003"]; // #.
                            arr.p_rifero_pd_e_9003 = (decimal)dt01.Rows[i]["p_rifero_pd_e_9003"]; // #.
                            arr.p_rifero_t_e_9003 = (decimal)dt01.Rows[i]["p_rifero_t_e_9003"]; // #.
                            arr.p_rifero_td_e_9003 = (decimal)dt01.Rows[i]["p_rifero_td_e_9003"]; // #.
                            arr.p_rifero_b_e_9003 = (decimal)dt01.Rows[i]["p_rifero_b_e_9003"]; // #.
                            arr.p_rifero_s_e_9003 = (decimal)dt01.Rows[i]["p_rifero_s_e_9003"]; // #.
                            arr.p_rifero_bm_9003 = (decimal)dt01.Rows[i]["p_rifero_bm_9003"]; // #.
                            arr.p_rifero_bc_9003 = (decimal)dt01.Rows[i]["p_rifero_bc_9003"]; // #.
                            arr.p_rifero_bi_9003 = (decimal)dt01.Rows[i]["p_rifero_bi_9003"]; // #.
                            arr.porce_socio_9003 = (decimal)dt01.Rows[i]["porce_socio_9003"]; // #.
                            arr.porce_x_uso_9003 = (decimal)dt01.Rows[i]["porce_x_uso_9003"]; // #.
                            arr.responsable_c_9003 = dt01.Rows[i]["responsable_c_9003"].ToString().Trim();
                            arr.porce_recarga_9003 = (decimal)dt01.Rows[i]["porce_recarga_9003"]; // #.
                            arr.porce_boleto_9003 = (decimal)dt01.Rows[i]["porce_boleto_9003"]; // #.
                            arr.porce_tel_ps_9003 = (decimal)dt01.Rows[i]["porce_tel_ps_9003"]; // #.
                            arr.porce_electricidad_9003 = (decimal)dt01.Rows[i]["porce_electricidad_9003"]; // #.
                            arr.porce_agua_9003 = (decimal)dt01.Rows[i]["porce_agua_9003"]; // #.
                            arr.porce_cable_9003 = (decimal)dt01.Rows[i]["porce_cable_9003"]; // #.
                            arr.porce_seguro_9003 = (decimal)dt01.Rows[i]["porce_seguro_9003"]; // #.
                            arr.porce_pago_9003 = (decimal)dt01.Rows[i]["porce_pago_9003"]; // #.
                            arr.imp_comi_venta_9003 = (decimal)dt01.Rows[i]["imp_comi_venta_9003"]; // #.
                            arr.imp_comi_pago_9003 = (decimal)dt01.Rows[i]["imp_comi_pago_9003"]; // #.
                            arr.imp_comi_recarga_9003 = (decimal)dt01.Rows[i]["imp_comi_recarga_9003"]; // #.
                            arr.imp_comi_boleto_9003 = (decimal)dt01.Rows[i]["imp_comi_boleto_9003"]; // #.
                            arr.imp_comi_ps_9003 = (decimal)dt01.Rows[i]["imp_comi_ps_9003"]; // #.
                            arr.imp_comi_electricidad_9003 = (decimal)dt01.Rows[i]["imp_comi_electricidad_9003"]; // #.
                            arr.imp_comi_agua_9003 = (decimal)dt01.Rows[i]["imp_comi_agua_9003"]; // #.
                            arr.imp_comi_cable_9003 = (decimal)dt01.Rows[i]["imp_comi_cable_9003"]; // #.
                            arr.imp_comi_seguro_9003 = (decimal)dt01.Rows[i]["imp_comi_seguro_9003"]; // #.
                            arr.ruta_9003 = dt01.Rows[i]["ruta_9003"].ToString().Trim();
                            arr.zona_9003 = dt01.Rows[i]["zona_9003"].ToString().Trim();
                            arr.consorcio_9003 = dt01.Rows[i]["consorcio_9003"].ToString().Trim();
                            arr.longitud_9003 = (decimal)dt01.Rows[i]["longitud_9003"]; // #.
                            arr.latitud_9003 = (decimal)dt01.Rows[i]["latitud_9003"]; // #.
                            arr.altitud_9003 = (decimal)dt01.Rows[i]["altitud_9003"]; // #.
                            arr.comentario_1_9003 = dt01.Rows[i]["comentario_1_9003"].ToString().Trim();
                            arr.comentario_2_9003 = dt01.Rows[i]["comentario_2_9003"].ToString().Trim();
                            arr.comentario_3_9003 = dt01.Rows[i]["comentario_3_9003"].ToString().Trim();
                            arr.direc_ref_9003 = dt01.Rows[i]["direc_ref_9003"].ToString().Trim();
                            arr.periferico_9003 = dt01.Rows[i]["periferico_9003"].ToString().Trim();
                            arr.clasifica_9003 = dt01.Rows[i]["clasifica_9003"].ToString().Trim();
                            arr.tipo_9003 = dt01.Rows[i]["tipo_9003"].ToString().Trim();
                            arr.grupo_9003 = dt01.Rows[i]["grupo_9003"].ToString().Trim();
                            arr.categoria_9003 = dt01.Rows[i]["categoria_9003"].ToString().Trim();
                            arr.categoria_n_9003 = dt01.Rows[i]["categoria_n_9003"].ToString().Trim();
                            arr.categoria_r_9003 = dt01.Rows[i]["categoria_r_9003"].ToString().Trim();
                            arr.categoria_g_9003 = dt01.Rows[i]["categoria_g_9003"].ToString().Trim();
                            arr.orden_visita_9003 = dt01.Rows[i]["orden_visita_9003"].ToString().Trim();
                            arr.orden_visita_esp_9003 = dt01.Rows[i]["orden_visita_esp_9003"].ToString().Trim();
                            //
                        }
                    }//num row if
                    else
                    {
                        // No matching station row gives null, the same signal as an empty key or a
                        // failed read.
                        return null;
                    }
                }//usging..
            }
            catch (Exception ERR)
            {
                //forced to do this...
                return null;
            }
            //
            return arr;
        }//........
        // Lee Descrp  0005
        public string Lee_Descr_0005(string ii_Campo)
        {
            // Returns the upper-cased, trimmed descr_0005 for the given secuencia_0005 within the
            // current company, or "" when there is no key, no match or any failure. Only an exact
            // "" short-circuits here: "  " is not trimmed and is sent to the query as is, and null
            // gets past this test and is bound as "" below.
            if (ii_Campo == "")
            {
                return "";
            }

            // The Lib_BELRELOR instance is created here and not referenced again in this method.
            Lib_BELRELOR oL19N = new Lib_BELRELOR();
            string MyConnectionString = "";
            string sql = "";
            // The DataTable name combines "DT01" with Lee_DTName's result and is used only as a
            // label on the in-memory table.
            string DTName = Lee_DTName("");     // this method gives us a unique value for the datatable name
            DataTable dt01 = new DataTable("DT01" + DTName);

            try
            {
                // The connection is scoped to the query alone; the DataTable keeps its rows after
                // the connection is disposed, which is why the row count and read below can sit
                // outside the using block.
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // Two positional placeholders: the first is bound to the company, the second
                    // to the caller's code, in the order of the AddWithValue calls.
                    sql = " Select descr_0005 from reg0005 " +
                          " where compania_0005 = ?" +
                          " and  secuencia_0005 = ?";

                    OleDbCommand command = MyConnection.CreateCommand();
                    command.CommandText = sql;
                    // A null MyCompania becomes "", matching the other lookups in this class.
                    command.Parameters.AddWithValue("?", MyCompania ?? "");
                    // The ?? "" here only matters for a null argument, since an empty string
                    // already returned above.
                    command.Parameters.AddWithValue("?", ii_Campo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;
                    // Fill reuses the open connection; closing happens when the using block ends
                    // just after.
                    da.Fill(dt01);
                }

                // Reading the count after the using block is valid because the DataTable holds a
                // disconnected copy of the result.
                long num_row = dt01.Rows.Count;

                // Zero rows returns "", the same value as an empty key and as a caught exception,
                // so callers cannot tell these cases apart from the result alone.
                if (num_row <= 0)
                {
                    return "";
                }
                else
                {
                    // The loop body returns on its first pass, so only row 0 is ever read; with
                    // two matching rows, the second is ignored.
                    for (int i = 0; i <= (num_row - 1); i++)
                    {
                        // ToUpper runs before Trim, so a stored " norte " comes back as "NORTE"; a
                        // DBNull description becomes "".
                        return dt01.Rows[i]["descr_0005"].ToString().ToUpper().Trim();
                    }//for
                }
            }
            catch (Exception ERR)
            {
            }

            // Reached only after an exception, since both branches of the if above return; any
            // error thus yields "".
            return "";
        }

        // Lee Descrp  0013
        public string Lee_Descr_0013(string ii_Campo)
        {
            // Returns the upper-cased, trimmed descr_0013 for tipo_doc_0013 within the current
            // company, following the same flow as Lee_Descr_0005: exact "" returns early, null is
            // bound as "", and failures or no match return "".
            if (ii_Campo == "")
            {
                return "";
            }

            // This Lib_BELRELOR instance is not used further in the method.
            Lib_BELRELOR oL19N = new Lib_BELRELOR();
            string MyConnectionString = "";
            string sql = "";
            // The table name is only a label; it does not affect which rows are read.
            string DTName = Lee_DTName("");     // this method gives us a unique value for the datatable name
            DataTable dt01 = new DataTable("DT01" + DTName);

            try
            {
                // The connection is disposed as soon as Fill completes, before any rows are
                // inspected.
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // Company binds to the first "?" and the caller's code to the second, by
                    // position.
                    sql = " Select descr_0013 from reg0013 " +
                          " where compania_0013 = ?" +
                          " and  tipo_doc_0013 = ?";

                    OleDbCommand command = MyConnection.CreateCommand();
                    command.CommandText = sql;
                    command.Parameters.AddWithValue("?", MyCompania ?? "");
                    // A whitespace-only code is sent untrimmed, so "  " only matches a stored
                    // value that compares equal to it.
                    command.Parameters.AddWithValue("?", ii_Campo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;
                    da.Fill(dt01);
                }

                // The DataTable stays readable after the using block because it is disconnected
                // from the connection.
                long num_row = dt01.Rows.Count;

                // No matching row returns "" immediately.
                if (num_row <= 0)
                {
                    return "";
                }
                else
                {
                    // The first iteration returns, so only the first matching row contributes.
                    for (int i = 0; i <= (num_row - 1); i++)
                    {
                        // The description is upper-cased then trimmed; a null column becomes "".
                        return dt01.Rows[i]["descr_0013"].ToString().ToUpper().Trim();
                    }//for
                }
            }
            catch (Exception ERR)
            {}
            //
            return "";
        }
        //.= Lee_Descr_9001c ( 1:26 p.m. 19/10/2021 )
        //.= Lee Descrp  9001c 
        public string Lee_Descr_9001c(string ii_Campo)
        {
            // Returns the upper-cased, trimmed descr_9001c for socio_9001c within the current
            // company; it mirrors the other Lee_Descr methods, so "" means empty key, no match or
            // a caught failure.
            if (ii_Campo == "")
            {
                return "";
            }

            // This Lib_BELRELOR instance has no later use in the method.
            Lib_BELRELOR oL19N = new Lib_BELRELOR();
            string MyConnectionString = "";
            string sql = "";
            // Only the DataTable's name depends on Lee_DTName; the query does not.
            string DTName = Lee_DTName("");     // this method gives us a unique value for the datatable name
            DataTable dt01 = new DataTable("DT01" + DTName);

            try
            {
                // The connection lives only for the Fill; reading happens on the disconnected
                // table afterwards.
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // Positional binding again: the company fills the first "?", the socio code
                    // the second.
                    sql = " Select descr_9001c from reg9001c " +
                          " where compania_9001c = ?" +
                          " and  socio_9001c = ?";

                    OleDbCommand command = MyConnection.CreateCommand();
                    command.CommandText = sql;
                    // Null company text is replaced with "" before binding.
                    command.Parameters.AddWithValue("?", MyCompania ?? "");
                    // A null code is bound as "", while an empty code never reaches this line.
                    command.Parameters.AddWithValue("?", ii_Campo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;
                    da.Fill(dt01);
                }

                // The row count comes from the in-memory table after the connection is closed.
                long num_row = dt01.Rows.Count;

                // Zero rows gives "".
                if (num_row <= 0)
                {
                    return "";
                }
                else
                {
                    // Returns inside the first pass, so extra matching rows are never looked at.
                    for (int i = 0; i <= (num_row - 1); i++)
                    {
                        // ToUpper then Trim; a DBNull value gives "".
                        return dt01.Rows[i]["descr_9001c"].ToString().ToUpper().Trim();
                    }//for
                }
            }
            catch (Exception ERR)
            {
            }

            // Only an exception reaches this line, and it becomes "".
            return "";
        }
        //
        // Lee Descrp  2004
        public string Lee_Descr_2004(string ii_Campo)
        {
            // Returns the upper-cased, trimmed descr_2004 for zona_2004 within the current
            // company, with the same early "" for an exact empty key, "" for no match and "" after
            // any exception.
            if (ii_Campo == "")
            {
                return "";
            }

            // The Lib_BELRELOR instance is created but not referenced afterwards.
            Lib_BELRELOR oL19N = new Lib_BELRELOR();
            string MyConnectionString = "";
            string sql = "";
            // The DataTable name is "DT01" plus Lee_DTName's result and only labels the table.
            string DTName = Lee_DTName("");     // this method gives us a unique value for the datatable name
            DataTable dt01 = new DataTable("DT01" + DTName);

            try
            {
                // The using block closes the connection right after Fill, on success or failure.
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // The company parameter is bound first and the zone code second, matching
                    // placeholder order.
                    sql = " Select descr_2004 from reg2004 " +
                          " where compania_2004 = ?" +
                          " and  zona_2004 = ?";

                    OleDbCommand command = MyConnection.CreateCommand();
                    command.CommandText = sql;
                    // MyCompania falls back to "" when null.
                    command.Parameters.AddWithValue("?", MyCompania ?? "");
                    // The zone code is bound untrimmed; only the exact "" case was rejected above.
                    command.Parameters.AddWithValue("?", ii_Campo ?? "");
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;
                    // Fill works on the already open connection.
                    da.Fill(dt01);
                }

                // The DataTable keeps the fetched rows after the connection is disposed, so this
                // count is valid here.
                long num_row = dt01.Rows.Count;

                // No match returns "", the same as an empty key.
                if (num_row <= 0)
                {
                    return "";
                }
                else
                {
                    // The loop exits through the return on its first iteration, so the first row's
                    // description is the result.
                    for (int i = 0; i <= (num_row - 1); i++)
                    {
                        // Upper-casing happens before trimming; a null description comes back as
                        // "".
                        return dt01.Rows[i]["descr_2004"].ToString().ToUpper().Trim();
                    }//for
                }
            }
            catch (Exception ERR)
            {
            }

            // Any exception caught above ends here with "".
            return "";
        }
        //.=
        //.= CNL_DB.cs ( 5:19 p.m. 16/06/2022 )
    }//end of mani public class CNL_DB

}
