/*
 * Writes one row to either of two tables in the database reached through the class's
 * MyConnectionString_01. A mode of "a" inserts the row and any other mode updates it.
 * UpdateInsert_9003 takes a ty_EBanca_Esp and UpdateInsert_0201 takes a ty_EReg0201_Esp. Each
 * opens its own connection and transaction, builds one SQL statement, runs it and commits, and
 * rolls back if execution or commit throws. Text fields go through AgregaParametro_Oledb, which
 * appends a positional OLE DB parameter and returns its "?" placeholder; numbers and timestamps
 * are written straight into the SQL text. The shared company value MyCompania leads every insert
 * and scopes every update's WHERE clause.
 */
using System;
using System.Globalization;
using System.Data.OleDb;
using System.Web;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Adds the value as the command's next parameter and returns the placeholder to splice
        /// into the SQL. OLE DB binds "?" markers by position, not by name, so parameters must be
        /// added in exactly the order their placeholders appear in the text. Callers keep this rule
        /// by calling the helper inline while they concatenate from left to right. For example, in
        /// "a=" + P(x) + ",b=" + P(y), x is added first and fills the first "?", and y fills the
        /// second.
        /// </summary>
        private static string AgregaParametro_Oledb(OleDbCommand ii_comando, object ii_valor)
        {
            // Every value is converted to a string first, whatever its type, so the parameter
            // always carries text and the database converts it to the column's type. The "?" name
            // plays no part in binding.
            ii_comando.Parameters.AddWithValue("?", Convert.ToString(ii_valor));
            return "?";
        }

        /// <summary>
        /// Inserts or updates one reg9003 row for the company in MyCompania, inside a transaction
        /// of its own. Returns true once the statement has run and the transaction has committed.
        /// On any exception it returns false and puts the exception message in ii_Mensaje.
        /// ii_Mensaje is not written on success, so callers should not read a stale value from it.
        /// ii_usuario is recorded as the user who wrote the row.
        /// </summary>
        public bool UpdateInsert_9003(ty_EBanca_Esp ii_banca, string ii_usuario, string ii_modo, ref string ii_Mensaje)
        {
            String _mensaje = "";

            Boolean _si_entro_a_la_transaccion = false;
            Boolean _salida30 = false;
            Int64 _reg_numero_afectado = 0;
            string _SqlQuery = "";

            // The clock is read once, so every timestamp this call writes, in either branch,
            // carries the same instant.
            DateTime _fecha_sistema = System.DateTime.Now;
            string _fecha_sistema_txt = "";

            // The timestamp is formatted as text because it is quoted straight into the SQL later
            // rather than bound as a parameter. The database must accept this year, month, day and
            // 24-hour time layout as a date.
            _fecha_sistema_txt = _fecha_sistema.ToString("yyyy/MM/dd HH:mm:ss");

            try
            {
                // The connection lives only for this call. Leaving the using block on any return
                // path closes it, and by then the commit or rollback has already run.
                using (OleDbConnection _contabilidad_conection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        // Opening the connection, starting the transaction and building the
                        // statement all sit in this middle try. A failure in any of them returns
                        // false with its message before anything runs against the table.
                        _contabilidad_conection.Open();
                        // The transaction wraps a single statement. Its purpose is to let a failed
                        // execution or commit be undone with Rollback.
                        OleDbTransaction _contabilidad_transaccion = _contabilidad_conection.BeginTransaction();

                        OleDbCommand _comanda_oledd = _contabilidad_conection.CreateCommand();
                        // The command must be bound to the pending transaction before it runs,
                        // because OLE DB refuses to execute a command on a connection that has an
                        // open local transaction the command does not carry.
                        _comanda_oledd.Transaction = _contabilidad_transaccion;

                        // Only the exact lowercase "a" selects the insert. "A", an empty string
                        // and null all fall through to the update branch.
                        if (ii_modo == "a")
                        {
                            // The INSERT names no columns, so the values must follow the table's
                            // column order one for one. That is 113 values here, 32 of them
                            // parameters and the rest inline text. Adding, removing or moving a
                            // value means matching the table's layout. The company leads, passed
                            // as MyCompania.ToString().
                            _SqlQuery = " insert into reg9003 values ( " +
                                                                AgregaParametro_Oledb(_comanda_oledd, MyCompania.ToString()) + ",";

                            // banca_9003 together with the company is the pair that the update
                            // branch uses to find the row.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.banca_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.descr_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.sec_PUsoBanca_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.statu_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_banca_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_c_numero_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.sub_barrio_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_pre_pago_9003) + ",";

                            // Address and phone go in as parameters, so quotes or commas inside
                            // them need no escaping and cannot split the VALUES list.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.direccion_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.telefono_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.socio_banca_9003) + ",";



                            // From this value on, most fields are written straight into the SQL
                            // text instead of as parameters. This one uses the default ToString
                            // with no culture argument.
                            _SqlQuery = _SqlQuery + ii_banca.dia_vence_ticket_9003.ToString() + ",";

                            // The invariant culture always uses a dot as the decimal separator. So
                            // 12.5 becomes "12.5" whatever the server's regional settings. With a
                            // decimal comma it would become "12,5", which inside VALUES reads as
                            // two values and shifts every later column by one.
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_quiniela_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_pale_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_tripleta_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_td_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_p3c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_p3d_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_p4c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_p4d_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_combinado_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_pd_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_L04_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_L05_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_L06_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_L07_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_L08_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_s6_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_cc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_jp_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_q_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_p_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_pd_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_t_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_td_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_b_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_s_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_bm_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_bc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_ventas_bi_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            // The p_rifero_ block repeats the 28 suffixes of the p_ventas_ block
                            // above, in the same order and formatted the same way.
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_quiniela_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_pale_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_tripleta_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_td_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_p3c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_p3d_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_p4c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_p4d_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_combinado_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_pd_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_L04_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_L05_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_L06_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_L07_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_L08_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_s6_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_cc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_jp_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_q_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_p_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_pd_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_t_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_td_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_b_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_s_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_bm_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_bc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.p_rifero_bi_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            // porce_socio_9003 and porce_x_uso_9003 are inline numbers with the
                            // invariant culture, like the blocks before them.
                            _SqlQuery = _SqlQuery + ii_banca.porce_socio_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_x_uso_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            // Moving this line moves its placeholder and its parameter together,
                            // so binding stays aligned. Only the table's column order limits where
                            // this value can go.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.responsable_c_9003) + ",";

                            // Eight porce_ values follow, inline and formatted with the invariant
                            // culture.
                            _SqlQuery = _SqlQuery + ii_banca.porce_recarga_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_boleto_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_tel_ps_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_electricidad_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_agua_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_cable_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_seguro_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.porce_pago_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            // Nine imp_comi_ values follow, using the same inline invariant
                            // formatting as the porce_ values.
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_venta_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_pago_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_recarga_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_boleto_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_ps_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_electricidad_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_agua_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_cable_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.imp_comi_seguro_9003.ToString(CultureInfo.InvariantCulture) + ",";


                            // ruta_9003, zona_9003 and consorcio_9003 are parameters, while the
                            // coordinates right after them are inline numbers.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.ruta_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.zona_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.consorcio_9003) + ",";

                            // Coordinates also use the invariant culture, so a value such as -69.9
                            // keeps its sign and dot intact in the text.
                            _SqlQuery = _SqlQuery + ii_banca.longitud_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.latitud_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + ii_banca.altitud_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            // The free-text comments are parameters, so an apostrophe inside one
                            // cannot end a SQL string early and break the statement.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.comentario_1_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.comentario_2_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.comentario_3_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.direc_ref_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.periferico_9003) + ",";

                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.clasifica_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.tipo_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_9003) + ",";

                            // The four categoria_ values and the two orden_visita_ values are all
                            // parameters, taken in the order shown.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_n_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_r_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_g_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.orden_visita_9003) + ",";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_banca.orden_visita_esp_9003) + ",";

                            // The last four columns are filled in the order user, time, user,
                            // time. The two user entries are separate parameters carrying the same
                            // ii_usuario text. Both times are the single timestamp read at the
                            // start of the call.
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_usuario) + ",";
                            // The timestamp goes in as a quoted literal, not a parameter. It reads
                            // the same at both of its places in the statement.
                            _SqlQuery = _SqlQuery + "'" + _fecha_sistema_txt + "',";
                            _SqlQuery = _SqlQuery + AgregaParametro_Oledb(_comanda_oledd, ii_usuario) + ",";
                            // The closing parenthesis on this last piece ends the VALUES list. Any
                            // value appended after it would produce invalid SQL.
                            _SqlQuery = _SqlQuery + "'" + _fecha_sistema_txt + "')";
                        }
                        else {
                            // The UPDATE assigns every field of ii_banca, including banca_9003
                            // itself, but never compania_9003. banca_9003 is set to the same value
                            // the WHERE clause matches on, so this branch cannot change a row's
                            // banca_9003; it only rewrites the other columns. Each assignment
                            // names its column, so unlike the insert this statement does not
                            // depend on the table's column order.
                            _SqlQuery = " UPDATE REG9003 SET " +

                            "banca_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.banca_9003) + ",";
                            // The text assignments here are parameters, each added as its
                            // placeholder is concatenated, so their binding order follows the SET
                            // list.
                            _SqlQuery = _SqlQuery + "descr_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.descr_9003) + ",";
                            _SqlQuery = _SqlQuery + "sec_PUsoBanca_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.sec_PUsoBanca_9003) + ",";

                            _SqlQuery = _SqlQuery + "statu_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.statu_9003) + ",";

                            _SqlQuery = _SqlQuery + "grupo_banca_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_banca_9003) + ",";
                            _SqlQuery = _SqlQuery + "grupo_c_numero_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_c_numero_9003) + ",";
                            _SqlQuery = _SqlQuery + "sub_barrio_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.sub_barrio_9003) + ",";
                            _SqlQuery = _SqlQuery + "grupo_pre_pago_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_pre_pago_9003) + ",";
                            _SqlQuery = _SqlQuery + "direccion_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.direccion_9003) + ",";
                            _SqlQuery = _SqlQuery + "telefono_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.telefono_9003) + ",";
                            _SqlQuery = _SqlQuery + "socio_banca_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.socio_banca_9003) + ",";

                            // Each numeric assignment mirrors its insert counterpart and uses the
                            // same formatting. The space after "=" makes no difference to the SQL.
                            _SqlQuery = _SqlQuery + "dia_vence_ticket_9003= " + ii_banca.dia_vence_ticket_9003.ToString() + ",";

                            // As in the insert, the invariant culture keeps the dot as decimal
                            // separator. An assignment such as p_ventas_pale_9003= 2.5 therefore
                            // cannot be split at a comma into a malformed SET list.
                            _SqlQuery = _SqlQuery + "p_ventas_quiniela_9003= " + ii_banca.p_ventas_quiniela_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_pale_9003= " + ii_banca.p_ventas_pale_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_tripleta_9003= " + ii_banca.p_ventas_tripleta_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_td_9003= " + ii_banca.p_ventas_td_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_p3c_9003= " + ii_banca.p_ventas_p3c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_p3d_9003= " + ii_banca.p_ventas_p3d_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_p4c_9003= " + ii_banca.p_ventas_p4c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_p4d_9003= " + ii_banca.p_ventas_p4d_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_combinado_9003= " + ii_banca.p_ventas_combinado_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_pd_9003= " + ii_banca.p_ventas_pd_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_L04_9003= " + ii_banca.p_ventas_L04_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_L05_9003= " + ii_banca.p_ventas_L05_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_L06_9003= " + ii_banca.p_ventas_L06_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_L07_9003= " + ii_banca.p_ventas_L07_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_L08_9003= " + ii_banca.p_ventas_L08_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_s6_9003= " + ii_banca.p_ventas_s6_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_cc_9003= " + ii_banca.p_ventas_cc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_jp_9003= " + ii_banca.p_ventas_jp_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_q_e_9003= " + ii_banca.p_ventas_q_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_p_e_9003= " + ii_banca.p_ventas_p_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_pd_e_9003= " + ii_banca.p_ventas_pd_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_t_e_9003= " + ii_banca.p_ventas_t_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_td_e_9003= " + ii_banca.p_ventas_td_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_b_e_9003= " + ii_banca.p_ventas_b_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_s_e_9003= " + ii_banca.p_ventas_s_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_bm_9003= " + ii_banca.p_ventas_bm_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_bc_9003= " + ii_banca.p_ventas_bc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_ventas_bi_9003= " + ii_banca.p_ventas_bi_9003.ToString(CultureInfo.InvariantCulture) + ",";


                            // The p_rifero_ assignments follow the same suffix order as the
                            // p_ventas_ assignments above, one for one.
                            _SqlQuery = _SqlQuery + "p_rifero_quiniela_9003= " + ii_banca.p_rifero_quiniela_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_pale_9003= " + ii_banca.p_rifero_pale_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_tripleta_9003= " + ii_banca.p_rifero_tripleta_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_td_9003= " + ii_banca.p_rifero_td_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_p3c_9003= " + ii_banca.p_rifero_p3c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_p3d_9003= " + ii_banca.p_rifero_p3d_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_p4c_9003= " + ii_banca.p_rifero_p4c_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_p4d_9003= " + ii_banca.p_rifero_p4d_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_combinado_9003= " + ii_banca.p_rifero_combinado_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_pd_9003= " + ii_banca.p_rifero_pd_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_L04_9003= " + ii_banca.p_rifero_L04_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_L05_9003= " + ii_banca.p_rifero_L05_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_L06_9003= " + ii_banca.p_rifero_L06_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_L07_9003= " + ii_banca.p_rifero_L07_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_L08_9003= " + ii_banca.p_rifero_L08_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_s6_9003= " + ii_banca.p_rifero_s6_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_cc_9003= " + ii_banca.p_rifero_cc_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_jp_9003= " + ii_banca.p_rifero_jp_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_q_e_9003= " + ii_banca.p_rifero_q_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_p_e_9003= " + ii_banca.p_rifero_p_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_pd_e_9003= " + ii_banca.p_rifero_pd_e_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_t_e_9003= " + ii_banca.p_rifero_t_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_td_e_9003= " + ii_banca.p_rifero_td_e_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "p_rifero_b_e_9003= " + ii_banca.p_rifero_b_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_s_e_9003= " + ii_banca.p_rifero_s_e_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_bm_9003= " + ii_banca.p_rifero_bm_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_bc_9003= " + ii_banca.p_rifero_bc_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "p_rifero_bi_9003= " + ii_banca.p_rifero_bi_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "porce_socio_9003= " + ii_banca.porce_socio_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_x_uso_9003= " + ii_banca.porce_x_uso_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            // responsable_c_9003 is the only parameter among the porce_
                            // assignments. Its placeholder and its parameter are added together,
                            // so it binds at exactly this point in the text.
                            _SqlQuery = _SqlQuery + "responsable_c_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.responsable_c_9003) + ",";
                            _SqlQuery = _SqlQuery + "porce_recarga_9003= " + ii_banca.porce_recarga_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_boleto_9003= " + ii_banca.porce_boleto_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_tel_ps_9003= " + ii_banca.porce_tel_ps_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_electricidad_9003= " + ii_banca.porce_electricidad_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_agua_9003= " + ii_banca.porce_agua_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_cable_9003= " + ii_banca.porce_cable_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "porce_seguro_9003= " + ii_banca.porce_seguro_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            _SqlQuery = _SqlQuery + "porce_pago_9003= " + ii_banca.porce_pago_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_venta_9003= " + ii_banca.imp_comi_venta_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_pago_9003= " + ii_banca.imp_comi_pago_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_recarga_9003= " + ii_banca.imp_comi_recarga_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_boleto_9003= " + ii_banca.imp_comi_boleto_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_ps_9003= " + ii_banca.imp_comi_ps_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_electricidad_9003= " + ii_banca.imp_comi_electricidad_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_agua_9003= " + ii_banca.imp_comi_agua_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_cable_9003= " + ii_banca.imp_comi_cable_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "imp_comi_seguro_9003= " + ii_banca.imp_comi_seguro_9003.ToString(CultureInfo.InvariantCulture) + ",";


                            // These three are parameters; the coordinate assignments that follow
                            // are inline numbers with the invariant culture.
                            _SqlQuery = _SqlQuery + "ruta_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.ruta_9003) + ",";
                            _SqlQuery = _SqlQuery + "zona_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.zona_9003) + ",";
                            _SqlQuery = _SqlQuery + "consorcio_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.consorcio_9003) + ",";
                            _SqlQuery = _SqlQuery + "longitud_9003= " + ii_banca.longitud_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "latitud_9003= " + ii_banca.latitud_9003.ToString(CultureInfo.InvariantCulture) + ",";
                            _SqlQuery = _SqlQuery + "altitud_9003= " + ii_banca.altitud_9003.ToString(CultureInfo.InvariantCulture) + ",";

                            // The free-text comment columns are parameters, so an apostrophe in
                            // the text cannot end a string early in the SET list.
                            _SqlQuery = _SqlQuery + "comentario_1_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.comentario_1_9003) + ",";
                            _SqlQuery = _SqlQuery + "comentario_2_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.comentario_2_9003) + ",";
                            _SqlQuery = _SqlQuery + "comentario_3_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.comentario_3_9003) + ",";

                            _SqlQuery = _SqlQuery + "direc_ref_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.direc_ref_9003) + ",";
                            _SqlQuery = _SqlQuery + "periferico_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.periferico_9003) + ",";

                            _SqlQuery = _SqlQuery + "clasifica_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.clasifica_9003) + ",";
                            _SqlQuery = _SqlQuery + "tipo_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.tipo_9003) + ",";
                            _SqlQuery = _SqlQuery + "grupo_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.grupo_9003) + ",";

                            // The space before "=" in the first two category assignments has no
                            // effect on the SQL.
                            _SqlQuery = _SqlQuery + "categoria_9003 =" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_9003) + ",";
                            _SqlQuery = _SqlQuery + "categoria_n_9003 =" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_n_9003) + ",";
                            _SqlQuery = _SqlQuery + "categoria_r_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_r_9003) + ",";
                            _SqlQuery = _SqlQuery + "categoria_g_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.categoria_g_9003) + ",";
                            _SqlQuery = _SqlQuery + "orden_visita_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.orden_visita_9003) + ",";
                            _SqlQuery = _SqlQuery + "orden_visita_esp_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_banca.orden_visita_esp_9003) + ",";

                            // The update refreshes only modifi_por_9003 and fecha_mod_9003. Any
                            // other user or time columns filled by the insert keep their values.
                            _SqlQuery = _SqlQuery + "modifi_por_9003=" + AgregaParametro_Oledb(_comanda_oledd, ii_usuario) + ",";
                            // This is the final assignment, so it has no trailing comma before the
                            // WHERE clause is appended.
                            _SqlQuery = _SqlQuery + "fecha_mod_9003='" + _fecha_sistema_txt + "'";

                            // The WHERE parameters are added after every SET parameter, matching
                            // their place at the end of the text. That gives 32 placeholders in
                            // all, and the last two are the company followed by banca_9003.
                            // MyCompania is passed as it is here and with ToString in the insert;
                            // both go through Convert.ToString and are bound as text.
                            _SqlQuery = _SqlQuery + " Where " +
                                                    "compania_9003 = " + AgregaParametro_Oledb(_comanda_oledd, MyCompania) + " and " +
                                                    " banca_9003 = " + AgregaParametro_Oledb(_comanda_oledd, ii_banca.banca_9003);
                        }


                        _reg_numero_afectado = 0;
                        _si_entro_a_la_transaccion = false;

                        // The text is assigned only after every parameter has been added, so
                        // CommandText and the Parameters collection describe the same statement
                        // when it runs.
                        _comanda_oledd.CommandText = _SqlQuery;


                        try
                        {
                            // The affected-row count is stored but not examined. An UPDATE whose
                            // WHERE clause matches no row therefore still commits and returns
                            // true.
                            _reg_numero_afectado = _comanda_oledd.ExecuteNonQuery();
                            // Commit sits inside this try, so a failed commit is handled like a
                            // failed execution: a rollback is attempted and false is returned.
                            _contabilidad_transaccion.Commit();

                            _si_entro_a_la_transaccion = true;
                            // Returning here leaves the using block, which closes the connection
                            // after the commit has finished.
                            return true;
                        }
                        catch (System.Exception ex)
                        {
                            try
                            {
                                // Rollback can itself throw, for instance when the connection has
                                // already broken. That second exception is swallowed, so the
                                // caller receives the message of the original failure and not the
                                // rollback's.
                                _contabilidad_transaccion.Rollback();
                            }
                            catch (System.Exception ex2d)
                            {
                            }
                            // Only the exception's Message is passed back; its type, stack trace
                            // and inner exceptions are dropped.
                            ii_Mensaje = ex.Message;
                            return false;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Reached when opening the connection, starting the transaction, creating
                        // the command or building the SQL fails. For example, a null ii_banca
                        // fails here at its first field read. Nothing has been executed at that
                        // point, so no rollback is needed.
                        ii_Mensaje = ex.Message;
                        return false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The outermost catch covers constructing the OleDbConnection, which throws for a
                // malformed connection string, before the inner handlers are in place.
                ii_Mensaje = ex.Message;
                return false;
            }
        }






        /// <summary>
        /// Inserts or updates one REG0201 row, keyed on the company and usuario_0201, with the same
        /// connection, transaction and parameter pattern as UpdateInsert_9003. A mode of "a"
        /// selects the INSERT and any other mode the UPDATE. It has no message parameter: every
        /// failure, from building the connection to committing, ends as a plain false and the
        /// exception is discarded.
        /// </summary>
        public bool UpdateInsert_0201(ty_EReg0201_Esp ii_Acceso, string ii_usuario, string ii_modo)
        {
            String _mensaje = "";

            Boolean _si_entro_a_la_transaccion = false;
            Boolean _salida30 = false;
            Int64 _reg_numero_afectado = 0;
            string _SqlQuery = "";

            DateTime _fecha_sistema = System.DateTime.Now;
            string _fecha_sistema_txt = "";

            _fecha_sistema_txt = _fecha_sistema.ToString("yyyy/MM/dd HH:mm:ss");

            try
            {
                // A fresh connection is made for each call, and the using block closes it on every
                // return path.
                using (OleDbConnection _contabilidad_conection = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        _contabilidad_conection.Open();
                        // One transaction wraps the single statement, so a failed execution or
                        // commit can be rolled back.
                        OleDbTransaction _contabilidad_transaccion = _contabilidad_conection.BeginTransaction();

                        OleDbCommand _comanda_oledd = _contabilidad_conection.CreateCommand();
                        // The command must carry the pending transaction, or the OLE DB provider
                        // refuses to execute it.
                        _comanda_oledd.Transaction = _contabilidad_transaccion;

                        // As in UpdateInsert_9003, only the lowercase "a" inserts; every other
                        // mode value, null included, updates.
                        if (ii_modo == "a")
                        {
                            // The INSERT lists no columns, so its 39 values must follow REG0201's
                            // column order exactly; 28 of them are parameters. The fields from
                            // usuario_0201 through aboleto_0201 are parameters. ufecha_0201 is a
                            // quoted literal with dashes and milliseconds. Each of the five groups
                            // nl, rt, va, sg and bt adds ip, port, url and net_tipo in that order:
                            // ip and url are parameters, while port and net_tipo are inline text
                            // from ToString.
                            _SqlQuery = " INSERT INTO REG0201 VALUES(" +
                                        AgregaParametro_Oledb(_comanda_oledd, MyCompania.ToString()) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.usuario_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.password_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.estacion_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.mac_address_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.activa_auto_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vticket_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aticket_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vpago_servicio_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.apago_servicio_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vseguro_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aseguro_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.varticulo_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aarticulo_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.veefectivo_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aeefectivo_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vboleto_0201) + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aboleto_0201) + "," +
                                        "'" + ii_Acceso.ufecha_0201.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.nl_ip_0201) + "," +
                                        "" + ii_Acceso.nl_port_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.nl_url_0201) + "," +
                                        "" + ii_Acceso.nl_net_tipo_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.rt_ip_0201) + "," +
                                        "" + ii_Acceso.rt_port_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.rt_url_0201) + "," +
                                        "" + ii_Acceso.rt_net_tipo_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.va_ip_0201) + "," +
                                        "" + ii_Acceso.va_port_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.va_url_0201) + "," +
                                        "" + ii_Acceso.va_net_tipo_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.sg_ip_0201) + "," +
                                        "" + ii_Acceso.sg_port_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.sg_url_0201) + "," +
                                        "" + ii_Acceso.sg_net_tipo_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.bt_ip_0201) + "," +
                                        "" + ii_Acceso.bt_port_0201.ToString() + "," +
                                        AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.bt_url_0201) + "," +
                                        "" + ii_Acceso.bt_net_tipo_0201.ToString() + ")";
                        }
                        else
                        {
                            // The UPDATE writes every column except compania_0201, and
                            // password_0201 is always overwritten from ii_Acceso. usuario_0201 is
                            // assigned and also matched in the WHERE clause with the same value,
                            // so this branch cannot change a row's user. There are 27 SET
                            // parameters, followed by the two WHERE parameters.
                            _SqlQuery = " UPDATE REG0201 SET " +
                                "usuario_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.usuario_0201) + "," +
                                "password_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.password_0201) + "," +
                                "estacion_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.estacion_0201) + "," +
                                "mac_address_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.mac_address_0201) + "," +
                                "activa_auto_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.activa_auto_0201) + "," +
                                "vticket_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vticket_0201) + "," +
                                "aticket_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aticket_0201) + "," +
                                "vpago_servicio_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vpago_servicio_0201) + "," +
                                "apago_servicio_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.apago_servicio_0201) + "," +
                                "vseguro_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vseguro_0201) + "," +
                                "aseguro_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aseguro_0201) + "," +
                                "varticulo_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.varticulo_0201) + "," +
                                "aarticulo_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aarticulo_0201) + "," +
                                "veefectivo_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.veefectivo_0201) + "," +
                                "aeefectivo_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aeefectivo_0201) + "," +
                                "vboleto_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.vboleto_0201) + "," +
                                "aboleto_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.aboleto_0201) + "," +
                                "ufecha_0201='" + ii_Acceso.ufecha_0201.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'," +
                                "nl_ip_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.nl_ip_0201) + "," +
                                "nl_port_0201=" + ii_Acceso.nl_port_0201.ToString() + "," +
                                "nl_url_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.nl_url_0201) + "," +
                                "nl_net_tipo_0201=" + ii_Acceso.nl_net_tipo_0201.ToString() + "," +
                                "rt_ip_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.rt_ip_0201) + "," +
                                "rt_port_0201=" + ii_Acceso.rt_port_0201.ToString() + "," +
                                "rt_url_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.rt_url_0201) + "," +
                                "rt_net_tipo_0201=" + ii_Acceso.rt_net_tipo_0201.ToString() + "," +
                                "va_ip_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.va_ip_0201) + "," +
                                "va_port_0201=" + ii_Acceso.va_port_0201.ToString() + "," +
                                "va_url_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.va_url_0201) + "," +
                                "va_net_tipo_0201=" + ii_Acceso.va_net_tipo_0201.ToString() + "," +
                                "sg_ip_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.sg_ip_0201) + "," +
                                "sg_port_0201=" + ii_Acceso.sg_port_0201.ToString() + "," +
                                "sg_url_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.sg_url_0201) + "," +
                                "sg_net_tipo_0201=" + ii_Acceso.sg_net_tipo_0201.ToString() + "," +
                                "bt_ip_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.bt_ip_0201) + "," +
                                "bt_port_0201=" + ii_Acceso.bt_port_0201.ToString() + "," +
                                "bt_url_0201=" + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.bt_url_0201) + "," +
                                "bt_net_tipo_0201=" + ii_Acceso.bt_net_tipo_0201.ToString();

                            // The company and then the user are added last, matching the two final
                            // placeholders. The affected-row count is not checked, so an update
                            // for a user with no row still commits and returns true.
                            _SqlQuery = _SqlQuery + " Where " +
                                                    "compania_0201 = " + AgregaParametro_Oledb(_comanda_oledd, MyCompania) + " and " +
                                                    " usuario_0201 = " + AgregaParametro_Oledb(_comanda_oledd, ii_Acceso.usuario_0201);
                        }


                        _reg_numero_afectado = 0;
                        _si_entro_a_la_transaccion = false;

                        // The text is assigned only after all parameters are added, so the
                        // placeholders and the parameters agree when the command runs.
                        _comanda_oledd.CommandText = _SqlQuery;


                        try
                        {

                            // As in UpdateInsert_9003, execution and commit share one try, so
                            // either one failing leads to the rollback below.
                            _reg_numero_afectado = _comanda_oledd.ExecuteNonQuery();
                            _contabilidad_transaccion.Commit();
                            _si_entro_a_la_transaccion = true;
                            return true;
                        }
                        catch (System.Exception ex)
                        {
                            try
                            {
                                // A failure of the rollback itself is swallowed; the method
                                // returns false either way.
                                _contabilidad_transaccion.Rollback();
                            }
                            catch (System.Exception ex2d)
                            {
                            }
                            // The exception is not passed on, so callers learn only that the call
                            // failed, not why.
                            return false;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Covers failures to open the connection, start the transaction, create
                        // the command or build the SQL, for example a null ii_Acceso.
                        return false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Covers a failure while constructing the connection, such as a malformed
                // connection string.
                return false;
            }
        }




    }
}
