/*
 * Data-access methods of the partial CNL_DB class for insurance tariffs, insurer provider
 * settings, a local person registry, vehicle catalog tables and lottery draw lookups. Most methods
 * open their own OleDb connection, from MyConnectionString_01 or MyConnectionString_NL_SP, inside
 * a using block. They bind values by position through Param_Txt, and most of them filter by the
 * instance's MyCompania. Readers catch their errors and return 0, "", false or null instead of
 * throwing. Writers run one command inside a transaction and return "" on success, or an exception
 * message cleaned by Lib_BELRELOR.Borra_Char_Esp on failure.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

using System.Web.Configuration;
using System.Xml.XPath;
using System.Web.Services;

using System.Net.Mail;
using System.Net.Http;
using System.Net.Http.Headers;

using System.Data.OleDb;
using Npgsql;

namespace TELVADEX
{
    public partial class CNL_DB
    {
        /// <summary>
        /// Turns null into an empty string and anything else into its ToString text. Every
        /// positional OleDb parameter below is therefore bound as a string, and a null field is
        /// sent as "".
        /// </summary>
        private static object Param_Txt(object ii_Valor)
        {
            return ii_Valor == null ? "" : ii_Valor.ToString();
        }

        #region ASEGURO DB
        #region PRECIOS ASEGURO DB
        /// <summary>
        /// Looks up the tariff for a plan and product of the current company, among rows with
        /// status 'A'. When rows match, only the first is used: its code goes into rr_CodenAseg,
        /// trimmed, and its tariff is parsed as decimal and returned. With no match, or on any
        /// database or parse error, the method returns 0. A stored tariff of zero and a missing row
        /// therefore give the same result.
        /// </summary>
        public decimal Lee_Tarifa_Productos(string ii_Plan, string ii_producto, ref string rr_CodenAseg)
        {
            string sql1;
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));

            string Todos = "Todos";
            string CompaniaId = "";
            try
            {
                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_01))
                {
                    conexion.Open();

                    // OleDb binds ? markers by position, not by the "?" name, so the AddWithValue
                    // calls must stay in the order company, plan, product.
                    sql1 = " SELECT tarifa_9727k,cod_en_asg_9727k  FROM REG9227k  where compania_9727k = ? " +
                            "and  statu_9727k = 'A' " +
                            "and  plan_9727k=? " +
                            "and  producto_9727k=?";

                    OleDbCommand command1 = conexion.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_Plan));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_producto));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                      // The code is assigned before the tariff is parsed. If decimal.Parse throws,
                      // rr_CodenAseg has already changed even though the method returns 0.
                      rr_CodenAseg = dt1.Rows[0]["cod_en_asg_9727k"].ToString().Trim();

                      return decimal.Parse(dt1.Rows[0]["tarifa_9727k"].ToString());
                    }
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return 0;
        }

        #endregion PRECIOS ASEGURO DB


        #region ACTUALIZA CLIENTE PADRON CEDULA
        /// <summary>
        /// Writes one person record to the registry database through a stored procedure inside a
        /// transaction. An ii_Inserta of "x", ignoring case and surrounding spaces, runs I9701. Any
        /// other value, including the A/M/B/C codes named in the trailing comment, runs U9701.
        /// Returns "" after commit, or a cleaned exception message when opening or executing fails.
        /// </summary>
        public string Inserta_Cliente_Padron(string ii_Cedula,
                                       string ii_nombre,
                                       string ii_Apellido,
                                       string ii_telefono,
                                       string ii_email,
                                       string ii_Inserta)//A=agregar M=modificar B=borrar C=consultar
        {
            Boolean result1;
            string Msg1 = "";
            long k1;
            string sql1;


            string Procedimiento = "I970p";
            // A null ii_Inserta throws here, before any try block, so it reaches the caller as an
            // exception instead of as a returned message.
            if (ii_Inserta.ToLower().Trim() == "x")
            {
                Procedimiento = "I9701"; //LIBRERIA DB PARA INSERTAR
            }
            else//M
            {
                Procedimiento = "U9701"; //LIBRERIA DB PARA ACTUALIZAR
            }


            try
            {
                // Uses MyConnectionString_NL_SP, the same database that Lee_Datos_Cliente_Local
                // reads, not the MyConnectionString_01 store used by the other writers in this
                // file.
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_NL_SP))
                {
                    Con1.Open();

                    OleDbTransaction Tr1;
                    // The transaction wraps a single command, so commit and rollback only decide
                    // whether that one procedure call persists.
                    Tr1 = Con1.BeginTransaction();//INICIA TRANSACCION

                    OleDbCommand _Com = Con1.CreateCommand();
                    _Com.Transaction = Tr1;


                    try
                    {
                        // The procedure name comes from one of two fixed literals above. Only the
                        // five values travel as parameters, bound in the order cedula, name,
                        // surname, phone, email to match the five markers.
                        sql1 = "EXEC " + Procedimiento + " ?,? ,? ,? ,?";
                        _Com.Parameters.AddWithValue("?", Param_Txt(ii_Cedula));
                        _Com.Parameters.AddWithValue("?", Param_Txt(ii_nombre));
                        _Com.Parameters.AddWithValue("?", Param_Txt(ii_Apellido));
                        _Com.Parameters.AddWithValue("?", Param_Txt(ii_telefono));
                        _Com.Parameters.AddWithValue("?", Param_Txt(ii_email));

                        k1 = 0;
                        result1 = false;
                        _Com.CommandText = sql1;

                        #region INSERTA EN PADRON 
                        try
                        {
                            // The affected-row count lands in k1, but success is decided only by
                            // whether the call throws.
                            k1 = _Com.ExecuteNonQuery();
                        }
                        catch (Exception ex2)
                        {
                            try
                            {
                                // Rollback is wrapped because it can itself throw once the
                                // connection has failed. Its error is ignored so that the caller
                                // receives the original execution message.
                                Tr1.Rollback();
                            }
                            catch (Exception exr1) { }

                            Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex2.Message);

                            return Msg1;
                        }
                        #endregion INSERTA EN PADRON 

                        // Commit runs only after a successful execute. If Commit throws, the catch
                        // below rolls back and control falls through to the fixed message at the
                        // end, not to the exception text.
                        Tr1.Commit();

                        return "";
                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            Tr1.Rollback();
                        }
                        catch (Exception exr) { }
                    }
                }

            }
            catch (Exception ex)
            {
                // Reached when creating or opening the connection, beginning the transaction or
                // creating the command fails. No transaction exists yet at that point to roll
                // back.
                Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);

                return Msg1;
            }

            // Reached only after the inner catch swallowed an error that arose outside
            // ExecuteNonQuery, such as a failing Commit. The reply uses the same @...% framing as
            // the other status strings.
            Msg1 = "@01#MSG#No Actualizo Hora de Inicio/Cierre Estacion%";

            return Msg1;
        }
        #endregion ACTUALIZA CLIENTE PADRON CEDULA
        #endregion ASEGURO DB

        #region PAGO 9227
        /// <summary>
        /// Fills rr_ASeguro from reg9227 rows that match company, station, sequence and document,
        /// and returns true when at least one row matched. With several matches the loop writes
        /// each row in turn, so the last row's values are what remain. Any exception returns false.
        /// Fields assigned before the failing one stay changed, so a bad valor_9227 leaves the text
        /// fields above it filled.
        /// </summary>
        public Boolean lee_reg9227(string ii_Estacion, string ii_Sec_Ps, string ii_Doc_Ps, ref E_ASeguro rr_ASeguro)
        {
            Lib_BELRELOR l1 = new Lib_BELRELOR();
            string sql1 = "";

            string CompaniaId = Lee_DTName("");
            DataTable dt1 = new DataTable("DT01" + CompaniaId);

            try
            {
                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_01))
                {
                    conexion.Open();

                    // The four ? markers bind by position to company, station, sequence and
                    // document, the order of the AddWithValue calls below.
                    sql1 = " select estacion_9227, sec_pl_9227, doc_pl_9227, fecha_9227,  tipo_doc_9227, statu_9227, aseguradora_9227,plan_9227,cliente_9227,  valor_9227, poliza_9227, respuesta_9227, respu_por_9227,serial_9227,  afiliacion_9227,fecha_respu_9227,serial_9227  from reg9227" +
                           "  where reg9227.compania_9227 =  ?" +
                           "  and  reg9227.estacion_9227 =  ?" +
                           "  and  reg9227.sec_pl_9227 =  ?" +
                           "  and  reg9227.doc_pl_9227 =  ?";

                    OleDbCommand command = conexion.CreateCommand();
                    command.CommandText = sql1;
                    command.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command.Parameters.AddWithValue("?", Param_Txt(ii_Estacion));
                    command.Parameters.AddWithValue("?", Param_Txt(ii_Sec_Ps));
                    command.Parameters.AddWithValue("?", Param_Txt(ii_Doc_Ps));

                    OleDbDataAdapter data = new OleDbDataAdapter();
                    data.SelectCommand = command;
                    data.Fill(dt1);
                }

                // The connection is already closed here. The filled DataTable is disconnected and
                // stays readable.
                long k1 = dt1.Rows.Count;
                if (k1 > 0)
                {
                    for (int j = 0; j < k1; j++)
                    {
                        rr_ASeguro.Estacion = dt1.Rows[j]["estacion_9227"].ToString().ToUpper();
                        rr_ASeguro.Sec_ps = dt1.Rows[j]["sec_pl_9227"].ToString().ToUpper();
                        rr_ASeguro.Doc_ps = dt1.Rows[j]["doc_pl_9227"].ToString().ToUpper();
                        rr_ASeguro.SFecha = dt1.Rows[j]["fecha_9227"].ToString().ToUpper();
                        rr_ASeguro.Tipo_doc = dt1.Rows[j]["tipo_doc_9227"].ToString().ToUpper();
                        rr_ASeguro.statu = dt1.Rows[j]["statu_9227"].ToString().ToUpper();
                        rr_ASeguro.Proveedor = dt1.Rows[j]["aseguradora_9227"].ToString().ToUpper();
                        rr_ASeguro.Plan = dt1.Rows[j]["plan_9227"].ToString().ToUpper();
                        rr_ASeguro.Cliente = dt1.Rows[j]["cliente_9227"].ToString().ToUpper();
                        // Valor goes through double.Parse under the current culture. A NULL column
                        // turns into "" through ToString and throws, which makes the whole call
                        // return false.
                        rr_ASeguro.Valor = double.Parse(dt1.Rows[j]["valor_9227"].ToString().ToUpper());
                        rr_ASeguro.Poliza = dt1.Rows[j]["poliza_9227"].ToString().ToUpper();
                        rr_ASeguro.Respuesta = dt1.Rows[j]["respuesta_9227"].ToString().ToUpper();
                        rr_ASeguro.Afiliacion = dt1.Rows[j]["afiliacion_9227"].ToString().ToUpper();
                        rr_ASeguro.Serial = dt1.Rows[j]["serial_9227"].ToString().ToUpper();
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {

            }
            return false;
        }
        #endregion PAGO 9227

        #region PROVEEDOR ASEGURA SERVICIOS
        /// <summary>
        /// Loads the configuration record of the provider linked to an insurer, and returns the
        /// first row as a ty_EProveedor. Returns null when ii_Aseguradora is exactly "", when no
        /// row comes back, or when any read or conversion fails. Unlike the methods above, it
        /// builds SQL text instead of OleDb parameters and hands that text, together with ii_MyDB,
        /// to Traduce_Db_lee.
        /// </summary>
        public ty_EProveedor Lee_Proveedor_de_Aseguradora(string ii_MyDB, string ii_Aseguradora)
        {
            DataTable dt2 = new DataTable(Lee_DTName("DT01"));

            ty_EProveedor reg = new ty_EProveedor();
            // Only the exact empty string is rejected here. A null value passes this check and the
            // ?? below turns it into "", so the query still runs, with an empty insurer.
            if (ii_Aseguradora == "")
                return null;

            try
            {
                // Single quotes are doubled because both values are embedded inside quoted SQL
                // literals; a value like ab'c becomes ab''c.
                string Compania1 = (MyCompania ?? "").Replace("'", "''");
                string Aseguradora1 = (ii_Aseguradora ?? "").Replace("'", "''");
                string sql1 = " exec LProveedor_DeAseg '" + Compania1 + "','" + Aseguradora1 + "'";
                string sql3 = " select * from LProveedor_DeAseg('" + Compania1 + "')";
                // Both statement forms are passed with ii_MyDB to Traduce_Db_lee. Of the two, only
                // sql1 includes the insurer value.
                dt2 = Traduce_Db_lee(ii_MyDB, sql1, sql3);

                long k2 = dt2.Rows.Count;
                if (k2 <= 0)
                    return null;

                //DEVUELVO EL PRIMERO
                int i1 = 0;
                // Tx2 holds the raw password column so that its first and last characters can be
                // read after reg.passwd_9224a is overwritten.
                string Tx2 = "";
                {
                    reg = new ty_EProveedor();
                    reg.proveedor_9224a = dt2.Rows[i1]["proveedor_9224a"].ToString().ToUpper().Trim();
                    reg.descr_9224a = dt2.Rows[i1]["descr_9224a"].ToString().ToUpper().Trim();
                    reg.orden_9224a = int.Parse(dt2.Rows[i1]["orden_9224a"].ToString());
                    reg.secuencia_9224a = dt2.Rows[i1]["secuencia_9224a"].ToString().ToUpper().Trim();
                    reg.tipo_doc_9224a = dt2.Rows[i1]["tipo_doc_9224a"].ToString().ToUpper().Trim();

                    reg.usuario_9224a = dt2.Rows[i1]["usuario_9224a"].ToString().Trim();
                    Tx2 = dt2.Rows[i1]["passwd_9224a"].ToString().Trim();
                    reg.passwd_9224a = Tx2;
                    // For values longer than two characters, the first and last characters are
                    // exchanged. For "abcd", Substring(1, 2) gives "bc" and the result is 'd' +
                    // "bc" + 'a' = "dbca". Values of one or two characters are kept as read.
                    if (Tx2.Length > 2)
                    { //Le cambiamos el 1er char por el ult y viceversa
                        reg.passwd_9224a = Tx2.Substring(1, (Tx2.Length - 2));
                        // Adding a char to a string concatenates, so the two chars wrap the middle
                        // text instead of being summed as numbers.
                        reg.passwd_9224a = Tx2[Tx2.Length-1] + reg.passwd_9224a + Tx2[0];
                    }                    

                    reg.key_api_9224a = dt2.Rows[i1]["key_api_9224a"].ToString().Trim();
                    reg.api_account_9224a = dt2.Rows[i1]["api_account_9224a"].ToString().ToUpper().Trim();
                    // The (decimal) cast unboxes, so the column must arrive as a decimal value. A
                    // DBNull or another numeric type throws here, and the whole method returns
                    // null.
                    reg.valor_min_9224a = (decimal)dt2.Rows[i1]["valor_min_9224a"];
                    reg.valor_max_9224a = (decimal)dt2.Rows[i1]["valor_max_9224a"];
                    // Each int.Parse here sends the method to null on empty or non-numeric text,
                    // including a NULL column, which ToString renders as "".
                    reg.seg_x_intervalo_9224a = int.Parse(dt2.Rows[i1]["seg_x_intervalo_9224a"].ToString());
                    reg.cant_Intento_9224a = int.Parse(dt2.Rows[i1]["cant_Intento_9224a"].ToString());
                    reg.ip_9224a = dt2.Rows[i1]["ip_9224a"].ToString().ToUpper().Trim();
                    reg.port_9224a = int.Parse(dt2.Rows[i1]["port_9224a"].ToString());
                    reg.cmd_pedir_9224a = dt2.Rows[i1]["cmd_pedir_9224a"].ToString().ToUpper().Trim();
                    reg.cmd_confirmar_9224a = dt2.Rows[i1]["cmd_confirmar_9224a"].ToString().ToUpper().Trim();
                    reg.cmd_anular_9224a = dt2.Rows[i1]["cmd_anular_9224a"].ToString().ToUpper().Trim();
                    reg.cmd_balance_9224a = dt2.Rows[i1]["cmd_balance_9224a"].ToString().ToUpper().Trim();
                    reg.cmd_consultar_9224a = dt2.Rows[i1]["cmd_consultar_9224a"].ToString().ToUpper().Trim();

                    reg.cmd_bcontrato_9224a = dt2.Rows[i1]["cmd_bcontrato_9224a"].ToString().ToUpper().Trim();
                    reg.cmd_exitoso_9224a = dt2.Rows[i1]["cmd_exitoso_9224a"].ToString().ToUpper().Trim();
                    reg.cant_num_9224a = int.Parse(dt2.Rows[i1]["cant_num_9224a"].ToString());


                    reg.ip_2_9224a = dt2.Rows[i1]["ip_2_9224a"].ToString().ToUpper().Trim();
                    reg.port_2_9224a = int.Parse(dt2.Rows[i1]["port_2_9224a"].ToString());

                    reg.cargo_estacion_9224a = dt2.Rows[i1]["cargo_estacion_9224a"].ToString().ToUpper().Trim();
                    reg.cargo_tipo_doc_9224a = dt2.Rows[i1]["cargo_tipo_doc_9224a"].ToString().ToUpper().Trim();

                    // The servicio_9224a column is stored in the property named servicio_9224aP.
                    reg.servicio_9224aP = dt2.Rows[i1]["servicio_9224a"].ToString().ToUpper().Trim();
                    reg.tipo_comision_9224a = dt2.Rows[i1]["tipo_comision_9224a"].ToString().ToUpper().Trim();

                    reg.prov_servicio_9224a = dt2.Rows[i1]["prov_servicio_9224a"].ToString().ToUpper().Trim();

                    reg.cant_dig_serial_9224a = int.Parse(dt2.Rows[i1]["cant_dig_serial_9224a"].ToString());
                    reg.url_1_9224a = dt2.Rows[i1]["url_1_9224a"].ToString().ToLower().Trim();
                    reg.url_2_9224a = dt2.Rows[i1]["url_2_9224a"].ToString().ToLower().Trim();
                    reg.url_3_9224a = dt2.Rows[i1]["url_3_9224a"].ToString().ToLower().Trim();
                    reg.url_4_9224a = dt2.Rows[i1]["url_4_9224a"].ToString().ToLower().Trim();

                    // These two columns are read in their own try. A result set that lacks them,
                    // or holds bad values, still yields a record with their default values. If
                    // longitud parses but tipo is missing, longitud keeps its parsed value.
                    try
                    {
                        reg.longitud_9224p = int.Parse(dt2.Rows[i1]["longitud_9224p"].ToString());
                        reg.tipo_9224p = dt2.Rows[i1]["tipo_9224p"].ToString().ToUpper().Trim();
                    }
                    catch (Exception)
                    {
                    }

                    return reg;

                }

            }
            catch (Exception ex2)
            {
            }

            return null;
        }
        #endregion PROVEEDOR ASEGURA SERVICIOS

        #region PADRON
        /// <summary>
        /// Adds or changes one reg9227d row (brand code, description, status) for the current
        /// company inside a transaction. On insert, ii_usuario fills both the creator and modifier
        /// slots, and both dates come from GETDATE(). Returns "" when the command runs without
        /// error, or a cleaned exception message otherwise.
        /// </summary>
        public string Inserta_9227d(ty_9227d ii_E9227d,
                                string ii_usuario, string ii_mode)//A=agregar M=modificar B=borrar C=consultar
        {
            Boolean result1;
            string Msg1 = "";
            long k1;
            string sql1 = "";

            try
            {
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_01))
                {
                    Con1.Open();

                    OleDbTransaction Tr1;
                    Tr1 = Con1.BeginTransaction();//INICIA TRANSACCION

                    OleDbCommand _Com = Con1.CreateCommand();
                    _Com.Transaction = Tr1;


                    try
                    {
                        // The comparison is exact and case-sensitive. "A", "M" or any other mode
                        // builds no statement, so ExecuteNonQuery throws on the empty CommandText,
                        // the inner catch rolls back, and its message is returned.
                        if (ii_mode == "a")
                        {
                            // The insert lists no column names, so values map to reg9227d's
                            // columns purely by position. Adding or reordering table columns
                            // breaks this statement.
                            sql1 = "insert into reg9227d values (?," +
                              "?," +
                              "?," +
                              "?," +
                              "?,GETDATE()," +
                              "?,GETDATE())";
                            _Com.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227d.marca_9227d));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227d.descr_9227d));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227d.statu_9227d));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                        }
                        else if (ii_mode == "m")
                        {
                            // The update keys on company and brand code, so the brand itself can't
                            // be changed here. Parameters follow the SET list first and then the
                            // WHERE keys.
                            sql1 = "Update reg9227d " +
                                   " SET  descr_9227d = ?," +
                                   " statu_9227d = ?," +
                                   " modifi_por_9227d = ?," +
                                   " fecha_mod_9227d = GETDATE()" +

                                   " WHERE compania_9227d = ?" +
                                   " and  marca_9227d = ?";
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227d.descr_9227d));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227d.statu_9227d));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                            _Com.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227d.marca_9227d));
                        }

                        k1 = 0;
                        result1 = false;
                        _Com.CommandText = sql1;

                        #region INSERTA EN REG9227d 
                        try
                        {
                            k1 = _Com.ExecuteNonQuery();
                        }
                        catch (Exception ex2)
                        {
                            try
                            {
                                Tr1.Rollback();
                            }
                            catch (Exception exr1) { }

                            Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex2.Message);

                            return Msg1;
                        }
                        #endregion INSERTA EN REG9227d 

                        Tr1.Commit();

                        // An update that matches no row still returns "", because only an
                        // exception marks failure.
                        return "";
                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            Tr1.Rollback();
                        }
                        catch (Exception exr) { }
                    }
                }

            }
            catch (Exception ex)
            {
                Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);

                return Msg1;
            }

            // The same fallback as in the registry writer: reached when an error outside
            // ExecuteNonQuery, such as a failing Commit, was swallowed by the inner catch.
            Msg1 = "@01#MSG#No Actualizo la secuencia%";

            return Msg1;
        }

        #endregion PADRON

        #region TABLA VEICULOS
        /// <summary>
        /// Follows the same transactional pattern as Inserta_9227d, for reg9227e keyed by company
        /// and model code. Description, brand, status, type and category are the editable fields.
        /// Only the lowercase modes "a" and "m" build a statement; other modes fail through the
        /// empty-command path.
        /// </summary>
        public string Inserta_9227e(ty_9227e ii_E9227e,
                                string ii_usuario, string ii_mode)//A=agregar M=modificar B=borrar C=consultar
        {
            Boolean result1;
            string Msg1 = "";
            long k1;
            string sql1 = "";

            try
            {
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_01))
                {
                    Con1.Open();

                    OleDbTransaction Tr1;
                    Tr1 = Con1.BeginTransaction();//INICIA TRANSACCION

                    OleDbCommand _Com = Con1.CreateCommand();
                    _Com.Transaction = Tr1;


                    try
                    {
                        if (ii_mode == "a")
                        {
                            // Nine markers and two GETDATE() calls match reg9227e's columns by
                            // position. The user is bound twice, as creator and as modifier.
                            sql1 = "insert into reg9227e values (?," +
                              "?," +
                              "?," +
                              "?," +
                              "?," +
                              "?," +
                              "?," +
                              "?,GETDATE()," +
                              "?,GETDATE())";
                            _Com.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.modelo_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.descr_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.marca_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.statu_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.tipo_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.categoria_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                        }
                        else if (ii_mode == "m")
                        {
                            sql1 = "Update reg9227e " +
                                   " SET  descr_9227e = ?," +
                                   " marca_9227e = ?," +
                                   " statu_9227e = ?," +
                                   " tipo_9227e = ?," +
                                   " categoria_9227e = ?," +
                                   " modifi_por_9227e = ?," +
                                   " fecha_mod_9227e = GETDATE()" +

                                   " WHERE compania_9227e = ?" +
                                   " and  modelo_9227e = ?";
                            // Six SET values come first, then company and model for the WHERE
                            // clause, matching the eight markers from top to bottom.
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.descr_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.marca_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.statu_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.tipo_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.categoria_9227e));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                            _Com.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227e.modelo_9227e));
                        }

                        k1 = 0;
                        result1 = false;
                        _Com.CommandText = sql1;

                        #region INSERTA EN REG9227e 
                        try
                        {
                            k1 = _Com.ExecuteNonQuery();
                        }
                        catch (Exception ex2)
                        {
                            try
                            {
                                Tr1.Rollback();
                            }
                            catch (Exception exr1) { }

                            Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex2.Message);

                            return Msg1;
                        }
                        #endregion INSERTA EN REG9227e 

                        Tr1.Commit();

                        return "";
                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            Tr1.Rollback();
                        }
                        catch (Exception exr) { }
                    }
                }

            }
            catch (Exception ex)
            {
                Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);

                return Msg1;
            }

            Msg1 = "@01#MSG#No Actualizo la secuencia%";

            return Msg1;
        }

        #endregion TABLA VEICULOS

        #region TABLA CARGOS VEICULOS

        /// <summary>
        /// Follows the same add/modify pattern for reg9227i, keyed by company, category and plan,
        /// and holding a tariff, a status and the insurer's code. The tariff is bound through its
        /// own ToString rather than Param_Txt. The modify branch updates only tariff, status and
        /// code, and leaves the modifier columns as they were.
        /// </summary>
        public string Inserta_9227i(ty_9227i ii_E9227i,
                        string ii_usuario, string ii_mode)//A=agregar M=modificar B=borrar C=consultar
        {
            Boolean result1;
            string Msg1 = "";
            long k1;
            string sql1 = "";

            try
            {
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_01))
                {
                    Con1.Open();

                    OleDbTransaction Tr1;
                    Tr1 = Con1.BeginTransaction();//INICIA TRANSACCION

                    OleDbCommand _Com = Con1.CreateCommand();
                    _Com.Transaction = Tr1;


                    try
                    {
                        if (ii_mode == "a")
                        {
                            // Eight markers plus two GETDATE() calls map by position onto
                            // reg9227i's columns. The user is bound twice, as creator and as
                            // modifier.
                            sql1 = "insert into reg9227i values (?," +
                              "?," +
                              "?," +
                              "?," +
                              "?," +
                              "?," +
                              "?,GETDATE()," +
                              "?,GETDATE())";
                            _Com.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.categoria_9227i));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.plan_9227i));
                            _Com.Parameters.AddWithValue("?", ii_E9227i.tarifa_9227i.ToString());
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.statu_9227i));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.cod_en_asg_9227i));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_usuario));
                        }
                        else if (ii_mode == "m")
                        {
                            sql1 = "Update reg9227i " +
                                   " SET  tarifa_9227i = ?," +
                                   " statu_9227i = ?," +
                                   " cod_en_asg_9227i = ?" +

                                   " WHERE compania_9227i = ?" +
                                   " and  categoria_9227i = ?" +
                                   " and  plan_9227i = ?";
                            // Three SET values come first, then company, category and plan for the
                            // WHERE clause, in marker order.
                            _Com.Parameters.AddWithValue("?", ii_E9227i.tarifa_9227i.ToString());
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.statu_9227i));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.cod_en_asg_9227i));
                            _Com.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.categoria_9227i));
                            _Com.Parameters.AddWithValue("?", Param_Txt(ii_E9227i.plan_9227i));
                        }

                        k1 = 0;
                        result1 = false;
                        _Com.CommandText = sql1;

                        #region INSERTA EN REG9227i 
                        try
                        {
                            k1 = _Com.ExecuteNonQuery();
                        }
                        catch (Exception ex2)
                        {
                            try
                            {
                                Tr1.Rollback();
                            }
                            catch (Exception exr1) { }

                            Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex2.Message);

                            return Msg1;
                        }
                        #endregion INSERTA EN REG9227i 

                        Tr1.Commit();

                        return "";
                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            Tr1.Rollback();
                        }
                        catch (Exception exr) { }
                    }
                }

            }
            catch (Exception ex)
            {
                Msg1 = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);

                return Msg1;
            }

            Msg1 = "@01#MSG#No Actualizo la secuencia%";

            return Msg1;
        }

        #endregion TABLA CARGOS VEICULOS


        #region DESCRIPCIONES REG9227
        /// <summary>
        /// Returns the reg9227f description of a vehicle type for the current company, taken from
        /// the first matching row, trimmed and lowercased. Returns "" for an empty type, no match
        /// or any error. A null ii_tipo passes the guard and is bound as "" by Param_Txt.
        /// </summary>
        public string Lee_Descr_TipoVehiculo(string ii_tipo)
        {
            if (ii_tipo == "")
                return "";

            string sql1;
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));

            try
            {

                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_01))
                {
                    conexion.Open();

                    sql1 = " select descr_9227f from reg9227f " +
                           "where compania_9227f=? " +
                           "and tipo_9227f=?";

                    OleDbCommand command1 = conexion.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_tipo));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        return dt1.Rows[0]["descr_9227f"].ToString().Trim().ToLower();

                    }
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return "";
        }
        /// <summary>
        /// Does the same lookup against reg9227h by category code, with the same trimmed,
        /// lowercased result and "" fallback.
        /// </summary>
        public string Lee_Descr_CategoriaVehiculo(string ii_cat)
        {
            if (ii_cat == "")
                return "";

            string sql1;
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_01))
                {
                    conexion.Open();

                    sql1 = " select descr_9227h from reg9227h " +
                           "where compania_9227h=? " +
                           "and categoria_9227h=?";

                    OleDbCommand command1 = conexion.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_cat));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        return dt1.Rows[0]["descr_9227h"].ToString().Trim().ToLower();

                    }
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return "";
        }
        /// <summary>
        /// Reads a plan description from reg9227g by company and plan only. If several insurers
        /// share the plan code, the first row the database returns is used. The two-argument
        /// overload below also filters by insurer.
        /// </summary>
        public string Lee_Descr_Plan(string ii_cat)
        {
            if (ii_cat == "")
                return "";

            string sql1;
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_01))
                {
                    conexion.Open();

                    sql1 = " select descr_9227g from reg9227g " +
                           "where compania_9227g=? " +
                           "and plan_9227g=?";

                    OleDbCommand command1 = conexion.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_cat));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        return dt1.Rows[0]["descr_9227g"].ToString().Trim().ToLower();

                    }
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return "";
        }

        /// <summary>
        /// Asks procedure L9007g_NLG for the MaxLot value of a lottery group on the weekday of
        /// ii_Fecha_Act and returns it as an int. Returns 0 when no row comes back, when the value
        /// doesn't parse, or when the query fails.
        /// </summary>
        public int Lee_MaxLot(string ii_GrupoLot, DateTime ii_Fecha_Act)
        {
            string sql1 = "";
            int Result = 0;

            string CompaniaId = Lee_DTName("");
            DataTable dt1 = new DataTable("DT01" + CompaniaId);

            // DayOfWeek counts Sunday as 0, so adding 1 gives 1 for Sunday through 7 for Saturday;
            // a Wednesday date yields "4". The number is appended to the command text as a
            // literal, not bound, and always consists of a single digit.
            string numDay = ((int)ii_Fecha_Act.DayOfWeek + 1).ToString();
            try
            {
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_01))
                {
                    Con1.Open();

                    Result = 0;
                    // The table created above is replaced by a new one named "DT72" plus the same
                    // suffix before it is filled.
                    dt1 = new DataTable("DT72" + CompaniaId);
                    sql1 = "L9007g_NLG ?,?," + numDay;

                    OleDbCommand command1 = Con1.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_GrupoLot));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        //DEVUELVO EL PRIMERO
                        try
                        {
                            // Only the first row's MaxLot column is read. If it is missing or not
                            // an integer, the catch sets 0 and the return below hands that back.
                            Result = int.Parse(dt1.Rows[0]["MaxLot"].ToString());
                            return Result;
                        }
                        catch (Exception ex12)
                        {
                            Result = 0;
                        }
                    }
                    return Result;
                }
            }
            catch (Exception ex)
            {
            }
            return 0;
        }

        /// <summary>
        /// Mirrors Lee_MaxLot but calls L9007g_MDP and reads MinDespPremios. It uses the same
        /// weekday number, first-row rule and 0 fallback.
        /// </summary>
        public int Lee_MinDespPremiosLot(string ii_GrupoLot, DateTime ii_Fecha_Act)
        {
            string sql1 = "";
            int Result = 0;

            string CompaniaId = Lee_DTName("");
            DataTable dt1 = new DataTable("DT01" + CompaniaId);

            // Uses the same Sunday = 1 through Saturday = 7 mapping as Lee_MaxLot, appended to the
            // command text as a single digit.
            string numDay = ((int)ii_Fecha_Act.DayOfWeek + 1).ToString();
            try
            {
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_01))
                {
                    Con1.Open();

                    Result = 0;
                    dt1 = new DataTable("DT72" + CompaniaId);
                    sql1 = "L9007g_MDP ?,?," + numDay;

                    OleDbCommand command1 = Con1.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_GrupoLot));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        //DEVUELVO EL PRIMERO
                        try
                        {
                            Result = int.Parse(dt1.Rows[0]["MinDespPremios"].ToString());
                            return Result;
                        }
                        catch (Exception ex12)
                        {
                            Result = 0;
                        }
                    }
                    return Result;
                }
            }
            catch (Exception ex)
            {
            }
            return 0;
        }

        /// <summary>
        /// Narrows the plan lookup by insurer as well as company and plan. It returns "" if either
        /// key is empty, on no match, or on error.
        /// </summary>
        public string Lee_Descr_Plan(string ii_aseguradora, string ii_plan)
        {
            if (ii_aseguradora == "" || ii_plan == "" )
                return "";

            string sql1;
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));
            try
            {

                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_01))
                {
                    conexion.Open();

                    sql1 = " select descr_9227g " +
                           " from reg9227g " +
                           "where compania_9227g=? " +
                           "and aseguradora_9227g=? " +
                           "and plan_9227g=?";

                    OleDbCommand command1 = conexion.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_aseguradora));
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_plan));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        return dt1.Rows[0]["descr_9227g"].ToString().Trim().ToLower();

                    }
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return "";
        }

        #endregion DESCRIPCIONES REG9227

        #region LEE DATOS CLIENTE DE PADRON LOCAL
        /// <summary>
        /// Reads a person from the registry database, the one Inserta_Cliente_Padron writes to,
        /// through procedure LCedula. On a match, the first row fills the four ref outputs
        /// upper-cased and trimmed, and the method returns true. Otherwise the outputs keep their
        /// incoming values and it returns false.
        /// </summary>
        public Boolean Lee_Datos_Cliente_Local(string ii_Identificacion, 
                                               ref string rr_Nombre, 
                                               ref string rr_Apellido, 
                                               ref string rr_Telefono,
                                               ref string rr_email)
        {
            // Only "" is rejected. A null identification continues and is bound as "" by
            // Param_Txt.
            if (ii_Identificacion == "" )
                return false;

            string sql1;
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection conexion = new OleDbConnection(this.MyConnectionString_NL_SP))
                {
                    conexion.Open();

                    sql1 = " exec LCedula ?";

                    OleDbCommand command1 = conexion.CreateCommand();
                    command1.CommandText = sql1;
                    command1.Parameters.AddWithValue("?", Param_Txt(ii_Identificacion));
                    OleDbDataAdapter data1 = new OleDbDataAdapter();
                    data1.SelectCommand = command1;
                    data1.Fill(dt1);
                    long k1 = dt1.Rows.Count;
                    if (k1 > 0)
                    {
                        rr_Nombre = dt1.Rows[0]["nombres_9701"].ToString().ToUpper().Trim();
                        // The two surname columns are trimmed separately and joined with one
                        // space. An empty second surname therefore leaves a trailing space: "A"
                        // and "" give "A ".
                        rr_Apellido = dt1.Rows[0]["apellido1_9701"].ToString().ToUpper().Trim() + " " +
                                      dt1.Rows[0]["apellido2_9701"].ToString().ToUpper().Trim();
                        rr_Telefono = dt1.Rows[0]["telefono_9701"].ToString().ToUpper().Trim();
                        rr_email = dt1.Rows[0]["email_9701"].ToString().ToUpper().Trim();
                        return true;
                    }
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return false;
        }
        #endregion LEE DATOS CLIENTE DE PADRON LOCAL

        #region LEE RESULTADO DE SORTEO DE OTRO CONSORCIO (WEB PAGADA)
        /// <summary>
        /// Loads the group's global settings through Lee_01GN_XGrupoLot_odb_pg. When an approval
        /// URL is configured, it sends one framed command for the group to that URL through
        /// CNL_WS.Ejecuta_WS_CMD. The timestamp, credentials and reference in the message are all
        /// built from a single server time reading.
        /// </summary>
        public Boolean Lee_Sorteo_Loteria_DeOtroConsorcio_XGrupo(string ii_MyDB, string ii_GrupoLot)
        {
            int Existe = -1;
            int Cant = 0;
            Lib_BELRELOR oLib = new Lib_BELRELOR();



            ty_EGlobales_01GN o_01GN = Lee_01GN_XGrupoLot_odb_pg(ii_GrupoLot,ii_MyDB);
            // An empty aprobar_p_url_01GN skips the request entirely.
            if (o_01GN.aprobar_p_url_01GN != "")
            {
                //ENVIA
                DateTime dtNow = Lee_Fecha_Servidor();
                // FechaA (yyMMdd.HHmmss) is used twice: as the suffix of the reference
                // QJM.<FechaA> and as its own message field. HoraHHmmss is only the time part, and
                // it is the key for both Codifica_PWD_P calls.
                string FechaA = dtNow.ToString("yyMMdd.HHmmss");
                string HoraHHmmss = dtNow.ToString("HHmmss");

                // The stored password is first decoded with the group's key and then re-encoded
                // with the current time, as the user name is. Both encoded values therefore change
                // every second.
                string Token1 = oLib.Decodifica_Esp_P(o_01GN.password_a_01GN, o_01GN.key_a_01GN);
                string UsuDec = oLib.Codifica_PWD_P(o_01GN.usuario_a_01GN, HoraHHmmss);
                Token1 = oLib.Codifica_PWD_P(Token1, HoraHHmmss); //PwdDec

                string RefUnique = "QJM." + FechaA;
                string dato1 = "ALNS";

                // Fields are joined with # in this order: 11, ALNS, reference, encoded user,
                // encoded password, timestamp, QJM, station, group. The next line wraps the whole
                // text in @ and %, the same framing the fixed status messages use.
                string TxMsg1 = "11#" + dato1 + "#" + RefUnique + "#" + UsuDec + "#" + Token1 + "#" + FechaA +
                                "#QJM#" + o_01GN.estacion_a_01GN + "#" + ii_GrupoLot;
                TxMsg1 = "@" + TxMsg1 + "%";
                // The reference and the command code are passed separately, alongside the framed
                // text that already contains them.
                string Res2 = new CNL_WS().Ejecuta_WS_CMD(o_01GN.aprobar_p_url_01GN, TxMsg1, RefUnique, dato1);
            }

            if (Existe > 0)
            {
                return true;
            }

            return false;
        }
        #endregion LEE RESULTADO DE SORTEO DE OTRO CONSORCIO (WEB PAGADA)


        #region LEE RESULTADO DE SORTEO LOTERIA
        /// <summary>
        /// Finds the draw numbered ii_Sorteo for any active lottery (status 'A') of the group in
        /// the current company. The first matching row is returned as a ty_EPremio with its
        /// lottery, date, draw number and ten prize numbers. Returns null for an empty group, a
        /// draw number of zero or less, no match, or any database or conversion error.
        /// </summary>
        public ty_EPremio LeeExiste_Sorteo(string ii_Grupo, int ii_Sorteo)
        {
            ty_EPremio reg1 = new ty_EPremio();


            if (ii_Grupo == "" || ii_Sorteo <= 0)
                return null;

            string sql1 = "";
            DataTable dt1 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (OleDbConnection Con1 = new OleDbConnection(this.MyConnectionString_01))
                {
                    Con1.Open();

                    // The subquery expands the group into its active lottery codes. If several of
                    // them have a draw with this number, the database decides which row comes
                    // first. The draw number is appended as integer text, not bound, and the guard
                    // above keeps it positive.
                    sql1 = " select* from reg9021 where " +
                           " loteria_9021 in(select loteria_9007  " +
                           "               from reg9007 " +
                           "               where compania_9007 = ?" +
                           "               and grupo_9007 = ?" +
                           "               AND statu_9007 = 'A') " +
                           " AND sorteo_9021 = " + ii_Sorteo.ToString();

                    OleDbCommand command = Con1.CreateCommand();
                    command.CommandText = sql1;
                    command.Parameters.AddWithValue("?", Param_Txt(MyCompania));
                    command.Parameters.AddWithValue("?", Param_Txt(ii_Grupo));

                    OleDbDataAdapter data = new OleDbDataAdapter();
                    data.SelectCommand = command;
                    data.Fill(dt1);

                    long k1 = dt1.Rows.Count;
                    if (k1 <= 0)
                        return null;

                    //DEVUELVO EL PRIMERO
                    reg1.loteria = dt1.Rows[0]["loteria_9021"].ToString();
                    // DateTime.Parse and the int.Parse calls use the current culture. A NULL prize
                    // column becomes "" and throws, so the catch returns null and a partly filled
                    // reg1 is never handed back.
                    reg1.fecha = DateTime.Parse(dt1.Rows[0]["fecha_9021"].ToString());
                    reg1.sorteo = int.Parse(dt1.Rows[0]["sorteo_9021"].ToString());
                    reg1.premio_01 = int.Parse(dt1.Rows[0]["premio_01_9021"].ToString());
                    reg1.premio_02 = int.Parse(dt1.Rows[0]["premio_02_9021"].ToString());
                    reg1.premio_03 = int.Parse(dt1.Rows[0]["premio_03_9021"].ToString());
                    reg1.premio_04 = int.Parse(dt1.Rows[0]["premio_04_9021"].ToString());
                    reg1.premio_05 = int.Parse(dt1.Rows[0]["premio_05_9021"].ToString());
                    reg1.premio_06 = int.Parse(dt1.Rows[0]["premio_06_9021"].ToString());
                    reg1.premio_07 = int.Parse(dt1.Rows[0]["premio_07_9021"].ToString());
                    reg1.premio_08 = int.Parse(dt1.Rows[0]["premio_08_9021"].ToString());
                    reg1.premio_09 = int.Parse(dt1.Rows[0]["premio_09_9021"].ToString());
                    reg1.premio_10 = int.Parse(dt1.Rows[0]["premio_10_9021"].ToString());

                    return reg1;
                }
            }
            catch (Exception ex1)
            {
                int h1 = 0;
            }
            return null;
        }
        #endregion LEE RESULTADO DE SORTEO LOTERIA
    }
}
