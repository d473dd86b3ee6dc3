///
/// CNL_DB : Libreria con acceso a tablas de SQL Server por Ado.Net
/// 

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Data.Common;
//-------------------------//
using Npgsql;
namespace TELVADEX
{
    public partial class CNL_DB
    {
        // agrega los parametros posicionales (?) al comando
        private void Agrega_Parametros(OleDbCommand ii_cmd, params object[] ii_Valores)
        {
            // Clearing first matters because the DuplicaUsuario methods reuse one command for two
            // statements. Without the clear, the EXEC that follows the DELETE would carry the
            // DELETE's two values plus its own four, six in all, and the positional markers would
            // bind the wrong ones.
            ii_cmd.Parameters.Clear();
            // Values are added in array order, and OLE DB matches them to the ? markers by
            // position. The caller's argument order must therefore follow the marker order in the
            // SQL text exactly.
            for (int i = 0; i < ii_Valores.Length; i++)
            {
                // The "@p0", "@p1"... names only keep the collection entries distinct, because
                // binding is positional. A null argument is sent as an empty string, so this
                // helper never binds a null value.
                ii_cmd.Parameters.AddWithValue("@p" + i.ToString(), ii_Valores[i] ?? "");
            }
        }

        //Lee la tabla 0119 ( Permisos de Usuario )
        public List<ty_E0119> Busca_0119(string ii_Usuario)
        {
            // The result is null both when the user has no rows and when any error occurs, so a
            // caller cannot tell an empty permission set from a failure. A non-null list always
            // holds at least one entry.
            List<ty_E0119> LE0119 = new List<ty_E0119>();
            string SSQL = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long jj = 0;

            // ii_Usuario is dereferenced before any try block, so a null user throws to the caller
            // instead of producing null.
            ii_Usuario = ii_Usuario.ToString().Trim();

            // The two markers take the current company and the trimmed user, in that order,
            // matching the values passed to Agrega_Parametros below.
            SSQL = "select * from reg0119 where compania_0119 = ? and usuario_0119 = ?";

            try
            {
                using (OleDbConnection cnn01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn01.Open();            // lee la tabla reg0119 para ver los permisos del usuario
                        OleDbCommand cmd01 = cnn01.CreateCommand();
                        cmd01.CommandText = SSQL;
                        Agrega_Parametros(cmd01, CNL_DB.MyCompania, ii_Usuario);
                        OleDbDataAdapter da0 = new OleDbDataAdapter();
                        da0.SelectCommand = cmd01;
                        // Fill loads every matching row into DT01 at once on the connection that
                        // is already open.
                        da0.Fill(DT01);
                        jj = DT01.Rows.Count;
                        if( jj > 0 )
                        {
                            for( int i = 0; i < jj; i++ )
                            {
                                ty_E0119 l_E0119 = new ty_E0119();
                                // Both fields are upper-cased and trimmed, so later comparisons
                                // against these values must use upper-case text without padding.
                                l_E0119.usuario_0119 = DT01.Rows[i]["usuario_0119"].ToString().ToUpper().Trim();
                                l_E0119.tipo_msg_0119 = DT01.Rows[i]["tipo_msg_0119"].ToString().ToUpper().Trim();
                                LE0119.Add(l_E0119);
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    catch (Exception ee)
                    {
                        // Any failure in opening, querying or reading a column ends here and
                        // becomes a null result.
                        String err01 = ee.ToString();
                        return null;
                    }
                }
            }
            catch (Exception ee)
            {
                // This outer handler covers failures outside the inner try, such as building the
                // connection from MyConnectionString_01.
                String err01 = ee.ToString();
                return null;
            }
            return LE0119;
        }

        /// <summary>
        /// Replaces the reg0115 rows of ii_Usuario in the current company. It deletes them and then
        /// runs I0115_Esp with the company, the target user, ii_Usuario_Actual and the modifying
        /// user, all in one transaction. It returns true only after Commit; a failed step rolls
        /// back and returns false, leaving the old rows in place.
        /// </summary>
        public bool Inserta_0115_DuplicaUsuario(string ii_Usuario, string ii_Usuario_Actual, string ii_Usu_Mod)
        {

            // Only ii_Usuario and ii_Usu_Mod are trimmed; ii_Usuario_Actual is passed on as
            // received. A null in either trimmed argument throws here, before the try, and reaches
            // the caller.
            ii_Usuario = ii_Usuario.Trim();
            ii_Usu_Mod = ii_Usu_Mod.Trim();

            try
            {
                long jj = 0;
                String SSQL = "";
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    // The command must carry the transaction: OleDb refuses to execute a command
                    // on a connection with a pending local transaction unless the command's
                    // Transaction property is set.
                    cmd.Transaction = odbT;

                    try
                    {
                        // The delete runs first so the procedure starts from no reg0115 rows for
                        // the target user. A delete that affects zero rows is not an error, and
                        // the copy still proceeds.
                        SSQL = " DELETE reg0115 " +
                             " WHERE compania_0115 = ?" +
                             " and  usuario_0115 = ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        Agrega_Parametros(cmd, CNL_DB.MyCompania, ii_Usuario);

                        try
                        {
                            // Success depends only on the absence of an exception; the
                            // affected-row count stored in jj does not decide the outcome.
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                // Rollback ends the transaction before false is returned; the
                                // using block then closes the connection.
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }


                        // EXEC with four markers. Agrega_Parametros below drops the DELETE's two
                        // values and binds the company, the target user, ii_Usuario_Actual and the
                        // modifying user, in that order.
                        SSQL = "EXEC " +
                           "I0115_Esp " +
                           "?, ?, ?, ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        Agrega_Parametros(cmd, CNL_DB.MyCompania, ii_Usuario, ii_Usuario_Actual, ii_Usu_Mod);

                        try
                        {
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                // Rolling back here also undoes the earlier DELETE, so a failed
                                // procedure call leaves the target user's previous reg0115 rows in
                                // place.
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }


                        // Commit makes the delete and the procedure's writes visible together, as
                        // one unit.
                        odbT.Commit();
                        return true;

                    }

                    catch (Exception ee)
                    {
                        try
                        {
                            // Reached when something outside the per-statement handlers throws,
                            // such as Commit. After this rollback, control falls through to the
                            // final return false.
                            odbT.Rollback();
                        }
                        catch (Exception e1)
                        {
                            // no hay que hacer nada
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                // Errors in constructing or opening the connection, or in beginning the
                // transaction, end here as false.
                return false;
            }

            return false;
        }

        /// <summary>
        /// Runs the same delete-then-EXEC sequence as Inserta_0115_DuplicaUsuario, on reg0119 with
        /// I0119_Esp. reg0119 is the table Busca_0119 reads, so this method rewrites the rows that
        /// Busca_0119 returns for ii_Usuario.
        /// </summary>
        public bool Inserta_0119_DuplicaUsuario(string ii_Usuario, string ii_Usuario_Actual, string ii_Usu_Mod)
        {

            ii_Usuario = ii_Usuario.Trim();
            ii_Usu_Mod = ii_Usu_Mod.Trim();

            try
            {
                long jj = 0;
                String SSQL = "";
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {
                        // The delete is keyed by compania_0119 and usuario_0119, the same pair
                        // Busca_0119 filters on. Every row Busca_0119 would return for ii_Usuario
                        // is removed before the procedure runs.
                        SSQL = " DELETE reg0119 " +
                             " WHERE compania_0119 = ?" +
                             " and  usuario_0119 = ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        // Two values bind to the two markers: the current company, then the
                        // trimmed target user.
                        Agrega_Parametros(cmd, CNL_DB.MyCompania, ii_Usuario);

                        try
                        {
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }


                        SSQL = "EXEC " +
                           "I0119_Esp " +
                           "?, ?, ?, ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        // The clear inside Agrega_Parametros matters here: the DELETE's two values
                        // are removed, and the four procedure values bind by position.
                        Agrega_Parametros(cmd, CNL_DB.MyCompania, ii_Usuario, ii_Usuario_Actual, ii_Usu_Mod);

                        try
                        {
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                // This rollback also restores the rows removed by the DELETE, so
                                // the target user keeps the previous permissions when the copy
                                // fails.
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }


                        // Both statements become visible only at this Commit, so Busca_0119 never
                        // sees the target user with the rows deleted but not yet rewritten, from
                        // another connection under default isolation.
                        odbT.Commit();
                        return true;

                    }

                    catch (Exception ee)
                    {
                        try
                        {
                            // Reached, for example, when Commit throws. After the rollback, the
                            // method returns false at the end.
                            odbT.Rollback();
                        }
                        catch (Exception e1)
                        {
                            // no hay que hacer nada
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                // Connection or transaction start failures return false here.
                return false;
            }

            return false;
        }

        /// <summary>
        /// Copies reg9027 rows from the station ii_Usuario_Actual to ii_Usuario with a single
        /// INSERT ... SELECT. Unlike the 0115 and 0119 methods, no delete runs first. Rows already
        /// held by ii_Usuario stay, and a repeated call inserts the copies again unless a table
        /// constraint rejects them; in that case the method rolls back and returns false.
        /// </summary>
        public bool Inserta_9027_DuplicaUsuario(string ii_Usuario, string ii_Usuario_Actual, string ii_Usu_Mod)
        {

            ii_Usuario = ii_Usuario.Trim();
            ii_Usu_Mod = ii_Usu_Mod.Trim();

            try
            {
                long jj = 0;
                String SSQL = "";
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {
                        // The INSERT has no column list, so this select list must match REG9027's
                        // column count and order. The first two markers are followed by the copied
                        // limit columns, then a marker, GETDATE(), another marker and GETDATE().
                        // Source rows are chosen by estacion_9027 alone, with no company
                        // condition, while every copy receives the current company.
                        SSQL =
                            "  INSERT INTO REG9027 " +
                            "  SELECT " +
                            "?" + "," +
                            "?" + "," +
                            "loteria_9027," +
                            "cant_max_quini_9027 ," +
                            "valor_max_pale_9027," +
                            "valor_max_tri_9027," +
                            "valor_max_td_9027," +
                            "valor_max_p3c_9027 ," +
                            "valor_max_p3d_9027," +
                            "valor_max_p4c_9027," +
                            "valor_max_p4d_9027," +
                            "valor_max_comb_9027 ," +
                            "valor_max_pd_9027," +
                            "valor_max_L04_9027," +
                            "valor_max_L05_9027," +
                            "valor_max_L06_9027 ," +
                            "valor_max_L07_9027," +
                            "valor_max_L08_9027," +
                            "valor_max_s6_9027," +
                            "valor_max_cc_9027 ," +
                            "valor_max_jp_9027," +
                            "valor_max_q_e_9027," +
                            "valor_max_p_e_9027," +
                            "valor_max_pd_e_9027 ," +
                            "valor_max_t_e_9027," +
                            "valor_max_td_e_9027," +
                            "valor_max_b_e_9027," +
                            "valor_max_s_e_9027 ," +
                            "valor_max_bm_9027," +
                            "valor_max_bc_9027," +
                            "valor_max_bi_9027," +
                            "valor_por_dia_9027 ," +
                            "?" + "," +
                            "GETDATE()" + "," +
                            "?" + "," +
                            "GETDATE() " +
                            "from reg9027 " +
                            " WHERE estacion_9027 = ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        // Five values fill five markers in text order. The company and ii_Usuario
                        // go into the first two columns, and ii_Usu_Mod fills both audit user
                        // columns. ii_Usuario_Actual is the estacion_9027 filter. Example: copying
                        // from "A" to "B" inserts one row for B for each reg9027 row whose
                        // estacion_9027 is "A".
                        Agrega_Parametros(cmd, CNL_DB.MyCompania, ii_Usuario, ii_Usu_Mod, ii_Usu_Mod, ii_Usuario_Actual);

                        try
                        {
                            // jj receives the number of copied rows. Zero source rows is not an
                            // error, so the method then commits and returns true having copied
                            // nothing.
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                // Nothing was written before this single statement, so the
                                // rollback only ends the transaction.
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }




                        // Commit publishes all copied rows together; none are visible before this
                        // point.
                        odbT.Commit();
                        return true;

                    }

                    catch (Exception ee)
                    {
                        try
                        {
                            // Reached if Commit or parameter binding throws; after rollback the
                            // method returns false.
                            odbT.Rollback();
                        }
                        catch (Exception e1)
                        {
                            // no hay que hacer nada
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Performs the same copy as Inserta_9027_DuplicaUsuario for reg9027a. Its select list
        /// carries only loteria_9027a and vmax_defecto_9027a between the two leading values and the
        /// four trailing audit values.
        /// </summary>
        public bool Inserta_9027a_DuplicaUsuario(string ii_Usuario, string ii_Usuario_Actual, string ii_Usu_Mod)
        {

            ii_Usuario = ii_Usuario.Trim();
            ii_Usu_Mod = ii_Usu_Mod.Trim();

            try
            {
                long jj = 0;
                String SSQL = "";
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {
                        // Eight columns in REG9027a's order, since no column list is given:
                        // company, target user, loteria, vmax_defecto, modifying user, GETDATE(),
                        // modifying user, GETDATE(). As in reg9027, source rows are filtered by
                        // station only.
                        SSQL =
                            "  INSERT INTO REG9027a " +
                            "  SELECT " +
                            "?" + "," +
                            "?" + "," +
                            "loteria_9027a," +
                            "vmax_defecto_9027a ," +
                            "?" + "," +
                            "GETDATE()" + "," +
                            "?" + "," +
                            "GETDATE() " +
                            "from reg9027a " +
                            " WHERE estacion_9027a = ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        // The order is the same as in Inserta_9027_DuplicaUsuario: company,
                        // ii_Usuario, ii_Usu_Mod twice, then ii_Usuario_Actual for the WHERE
                        // marker.
                        Agrega_Parametros(cmd, CNL_DB.MyCompania, ii_Usuario, ii_Usu_Mod, ii_Usu_Mod, ii_Usuario_Actual);

                        try
                        {
                            // A source station with no reg9027a rows copies nothing and still ends
                            // in Commit and true.
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }




                        odbT.Commit();
                        return true;

                    }

                    catch (Exception ee)
                    {
                        try
                        {
                            odbT.Rollback();
                        }
                        catch (Exception e1)
                        {
                            // no hay que hacer nada
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Copies reg9019 rows from station ii_Usuario_Actual to ii_Usuario. The company column is
        /// taken from each source row rather than from MyCompania, which is why only four values
        /// are bound here.
        /// </summary>
        public bool Inserta_9019_DuplicaUsuario(string ii_Usuario, string ii_Usuario_Actual, string ii_Usu_Mod)
        {

            ii_Usuario = ii_Usuario.Trim();
            ii_Usu_Mod = ii_Usu_Mod.Trim();

            try
            {
                long jj = 0;
                String SSQL = "";
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {
                        // Select list: source compania_9019, ii_Usuario, source secuencia_9019, a
                        // literal 0, ii_Usu_Mod, GETDATE(), ii_Usu_Mod, GETDATE(). These eight
                        // columns must follow REG9019's order. The fourth column of every copy is
                        // 0, whatever the source row held.
                        SSQL = " INSERT INTO REG9019 " +
                             " SELECT " +
                             "compania_9019" + "," +
                             "?" + "," +
                             "secuencia_9019" + "," +
                             "0" + "," +
                             "?" + "," +
                             "GETDATE()" + "," +
                             "?" + "," +
                             "GETDATE() " +
                             " FROM dbo.reg9019 " +
                             "  WHERE estacion_9019 = ?";

                        jj = 0;
                        cmd.CommandText = SSQL;
                        // Binding is positional and the text has four markers: target user,
                        // modifying user twice, then the station filter. The list must stay at
                        // exactly these four values in this order.
                        Agrega_Parametros(cmd, ii_Usuario, ii_Usu_Mod, ii_Usu_Mod, ii_Usuario_Actual);

                        try
                        {
                            // A failure here, for example a key clash with existing rows for the
                            // target user, rolls back and returns false.
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                                return false;
                            }
                            catch (Exception e1)
                            {
                                // no hay que hacer nada
                            }
                        }




                        // Commit makes all copied reg9019 rows visible at once.
                        odbT.Commit();
                        return true;

                    }

                    catch (Exception ee)
                    {
                        try
                        {
                            odbT.Rollback();
                        }
                        catch (Exception e1)
                        {
                            // no hay que hacer nada
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                return false;
            }

            return false;
        }

        // - metodo que graba el grupo de precio y pago Super 6 - //
        public string Inserta_GPrecioPago_S6(ty_E9008a ii_E9008a, string ii_usuario, string ii_mode)
        {

            // The four GPrecioPago methods share one result convention. An empty string means the
            // write was committed. Any other text is an error: either the driver's message passed
            // through Lib_BELRELOR.Borra_Char_Esp, or the fixed "@01#MSG#...%" text at the end.
            Boolean Actu = false;
            String w_Error = "";
            Int64 jj = 0;
            string SSQL = "";
            // ii_mode "a" selects the insert procedure I9008a. Any other value, including null,
            // "A" or an empty string, selects U9008a, because the comparison is ordinal and
            // case-sensitive.
            String Stored = "I9008a";

            if (ii_mode == "a")
            {
                Stored = "I9008a";
            }
            else
            {
                Stored = "U9008a";
            }

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {

                        // 22 markers in groups of 5 + 8 + 8 + 1, matching the 22 values below:
                        // company, grupo, statu, valor_jugada and apuestas; the eight paga_..n;
                        // the eight paga_..e; and ii_usuario. A new field in ty_E9008a needs both
                        // a marker and a value at the same position.
                        SSQL = "EXEC " + Stored + " " +
                            "?, ?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, ?, ?, ?, " +
                            "?";

                        jj = 0;
                        Actu = false;
                        cmd.CommandText = SSQL;
                        // Each field read dereferences ii_E9008a. A null argument throws here, and
                        // the outer catch of this try rolls back, so the caller receives the fixed
                        // message from the end of the method.
                        Agrega_Parametros(cmd,
                            CNL_DB.MyCompania,
                            ii_E9008a.grupo_9008a,
                            ii_E9008a.statu_9008a,
                            ii_E9008a.valor_jugada_9008a,
                            ii_E9008a.apuestas_9008a,
                            ii_E9008a.paga_01n_9008a,
                            ii_E9008a.paga_02n_9008a,
                            ii_E9008a.paga_03n_9008a,
                            ii_E9008a.paga_04n_9008a,
                            ii_E9008a.paga_05n_9008a,
                            ii_E9008a.paga_06n_9008a,
                            ii_E9008a.paga_07n_9008a,
                            ii_E9008a.paga_08n_9008a,
                            ii_E9008a.paga_01e_9008a,
                            ii_E9008a.paga_02e_9008a,
                            ii_E9008a.paga_03e_9008a,
                            ii_E9008a.paga_04e_9008a,
                            ii_E9008a.paga_05e_9008a,
                            ii_E9008a.paga_06e_9008a,
                            ii_E9008a.paga_07e_9008a,
                            ii_E9008a.paga_08e_9008a,
                            ii_usuario);

                        try
                        {
                            // The stored procedure's result count is not checked; only an
                            // exception marks failure.
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                            }
                            catch (Exception e1)
                            {
                                // No hay que hacer nada
                            }

                            // After a failed EXEC, the transaction is rolled back first, then the
                            // processed driver message is returned. Callers see this text instead
                            // of the fixed message.
                            w_Error = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            return w_Error;
                        }

                        // An empty string after Commit is the only success result.
                        odbT.Commit();
                        return "";

                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            // Reached when parameter building or Commit throws. After the
                            // rollback, execution leaves the using block and returns the fixed
                            // message.
                            odbT.Rollback();

                        }
                        catch (Exception e1)
                        {
                            // No hay que hacer nada
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Failures in opening the connection or starting the transaction return the
                // processed exception message instead of the fixed text.
                w_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return w_Error;
            }

            // The fixed message is framed with "@" before and "%" after, the same outer framing
            // that Reactiva_Lot_Servidores_WELRATEC puts around its command message.
            w_Error = "@01#MSG#No Actualizo El Grupo de Precio y Pago Super 6%";
            return w_Error;
        }

        // - metodo que graba el grupo de precio y pago Cash-Club - //
        public string Inserta_GPrecioPago_CC(ty_E9008d ii_E9008d, string ii_usuario, string ii_mode)
        {

            Boolean Actu = false;
            String w_Error = "";
            Int64 jj = 0;
            string SSQL = "";
            // The mode switch picks I9008d for "a" and U9008d for every other value, exactly as in
            // Inserta_GPrecioPago_S6.
            String Stored = "I9008d";

            if (ii_mode == "a")
            {
                Stored = "I9008d";
            }
            else
            {
                Stored = "U9008d";
            }

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {

                        // 17 markers in groups of 5 + 10 + 1 + 1: company, grupo, statu,
                        // valor_jugada, apuestas; paga_01n to paga_10n; cero_num_9008d;
                        // ii_usuario. The value list below has the same 17 entries in the same
                        // order.
                        SSQL = "EXEC " + Stored + " " +
                            "?, ?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
                            "?, " +
                            "?";

                        jj = 0;
                        Actu = false;
                        cmd.CommandText = SSQL;
                        Agrega_Parametros(cmd,
                            CNL_DB.MyCompania,
                            ii_E9008d.grupo_9008d,
                            ii_E9008d.statu_9008d,
                            ii_E9008d.valor_jugada_9008d,
                            ii_E9008d.apuestas_9008d,
                            ii_E9008d.paga_01n_9008d,
                            ii_E9008d.paga_02n_9008d,
                            ii_E9008d.paga_03n_9008d,
                            ii_E9008d.paga_04n_9008d,
                            ii_E9008d.paga_05n_9008d,
                            ii_E9008d.paga_06n_9008d,
                            ii_E9008d.paga_07n_9008d,
                            ii_E9008d.paga_08n_9008d,
                            ii_E9008d.paga_09n_9008d,
                            ii_E9008d.paga_10n_9008d,
                            ii_E9008d.cero_num_9008d,
                            ii_usuario);

                        try
                        {
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                            }
                            catch (Exception e1)
                            {
                                // No hay que hacer nada
                            }

                            // As in the S6 method, a failing procedure returns its processed
                            // message after rollback.
                            w_Error = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            return w_Error;
                        }

                        odbT.Commit();
                        return "";

                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            odbT.Rollback();

                        }
                        catch (Exception e1)
                        {
                            // No hay que hacer nada
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                w_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return w_Error;
            }

            // Only this fixed text, the procedure names and the record type differ from
            // Inserta_GPrecioPago_S6.
            w_Error = "@01#MSG#No Actualizo El Grupo de Precio y Pago Cash-Club%";
            return w_Error;
        }

        // - metodo que graba el grupo de precio y pago Mega Chance - //
        public string Inserta_GPrecioPago_MC(ty_E9008g ii_E9008g, string ii_usuario, string ii_mode)
        {

            Boolean Actu = false;
            String w_Error = "";
            Int64 jj = 0;
            string SSQL = "";
            // "a" selects I9008g; any other mode selects U9008g.
            String Stored = "I9008g";

            if (ii_mode == "a")
            {
                Stored = "I9008g";
            }
            else
            {
                Stored = "U9008g";
            }

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {

                        // 11 markers in groups of 5 + 5 + 1: company, grupo, statu, valor_jugada,
                        // apuestas; paga_01n to paga_05n; ii_usuario.
                        SSQL = "EXEC " + Stored + " " +
                            "?, ?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, " +
                            "?";

                        jj = 0;
                        Actu = false;
                        cmd.CommandText = SSQL;
                        Agrega_Parametros(cmd,
                            CNL_DB.MyCompania,
                            ii_E9008g.grupo_9008g,
                            ii_E9008g.statu_9008g,
                            ii_E9008g.valor_jugada_9008g,
                            ii_E9008g.apuestas_9008g,
                            ii_E9008g.paga_01n_9008g,
                            ii_E9008g.paga_02n_9008g,
                            ii_E9008g.paga_03n_9008g,
                            ii_E9008g.paga_04n_9008g,
                            ii_E9008g.paga_05n_9008g,
                            ii_usuario);

                        try
                        {
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                            }
                            catch (Exception e1)
                            {
                                // No hay que hacer nada
                            }

                            // The caller receives the processed driver message in place of an
                            // empty string.
                            w_Error = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            return w_Error;
                        }

                        odbT.Commit();
                        return "";

                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            odbT.Rollback();

                        }
                        catch (Exception e1)
                        {
                            // No hay que hacer nada
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                w_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return w_Error;
            }

            // Reached only when the inner handler rolled back without returning.
            w_Error = "@01#MSG#No Actualizo El Grupo de Precio y Pago Mega Chance%";
            return w_Error;
        }

        // - metodo que graba el grupo de precio y pago Chance - //
        public string Inserta_GruPrecioPago_Chance(ty_E9008h ii_E9008h, string ii_usuario, string ii_mode)
        {

            Boolean Actu = false;
            String w_Error = "";
            Int64 jj = 0;
            string SSQL = "";
            // "a" selects I9008h; any other mode selects U9008h.
            String Stored = "I9008h";

            if (ii_mode == "a")
            {
                Stored = "I9008h";
            }
            else
            {
                Stored = "U9008h";
            }

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    OleDbTransaction odbT = cnn.BeginTransaction();
                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.Transaction = odbT;

                    try
                    {

                        // 33 markers in groups of 4 + 6 + 11 + 11 + 1. The groups are: company,
                        // grupo_pre_pago, grupo and statu; precio_chance with five single-position
                        // payouts; precio_dchance with all ten pairs of positions 1–5 (12 to 45);
                        // precio_tchance with all ten triples (123 to 345); ii_usuario.
                        SSQL = "EXEC " + Stored + " " +
                            "?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
                            "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
                            "?";

                        jj = 0;
                        Actu = false;
                        cmd.CommandText = SSQL;
                        // grupo_pre_pago_9008h is bound second, before grupo_9008h. In the other
                        // three GPrecioPago methods, grupo comes directly after the company.
                        Agrega_Parametros(cmd,
                            CNL_DB.MyCompania,
                            ii_E9008h.grupo_pre_pago_9008h,
                            ii_E9008h.grupo_9008h,
                            ii_E9008h.statu_9008h,
                            ii_E9008h.precio_chance_9008h,
                            ii_E9008h.paga_chance_1p_9008h,
                            ii_E9008h.paga_chance_2p_9008h,
                            ii_E9008h.paga_chance_3p_9008h,
                            ii_E9008h.paga_chance_4p_9008h,
                            ii_E9008h.paga_chance_5p_9008h,
                            ii_E9008h.precio_dchance_9008h,
                            ii_E9008h.paga_dchance_12_9008h,
                            ii_E9008h.paga_dchance_13_9008h,
                            ii_E9008h.paga_dchance_14_9008h,
                            ii_E9008h.paga_dchance_15_9008h,
                            ii_E9008h.paga_dchance_23_9008h,
                            ii_E9008h.paga_dchance_24_9008h,
                            ii_E9008h.paga_dchance_25_9008h,
                            ii_E9008h.paga_dchance_34_9008h,
                            ii_E9008h.paga_dchance_35_9008h,
                            ii_E9008h.paga_dchance_45_9008h,
                            ii_E9008h.precio_tchance_9008h,
                            ii_E9008h.paga_tchance_123_9008h,
                            ii_E9008h.paga_tchance_124_9008h,
                            ii_E9008h.paga_tchance_125_9008h,
                            ii_E9008h.paga_tchance_134_9008h,
                            ii_E9008h.paga_tchance_135_9008h,
                            ii_E9008h.paga_tchance_145_9008h,
                            ii_E9008h.paga_tchance_234_9008h,
                            ii_E9008h.paga_tchance_235_9008h,
                            ii_E9008h.paga_tchance_245_9008h,
                            ii_E9008h.paga_tchance_345_9008h,
                            ii_usuario);

                        try
                        {
                            jj = cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                odbT.Rollback();
                            }
                            catch (Exception e1)
                            {
                                // No hay que hacer nada
                            }

                            w_Error = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            // On failure, the processed driver message is returned after rollback.
                            return w_Error;
                        }

                        odbT.Commit();
                        return "";

                    }

                    catch (Exception ex)
                    {
                        try
                        {
                            odbT.Rollback();

                        }
                        catch (Exception e1)
                        {
                            // No hay que hacer nada
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                w_Error = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return w_Error;
            }

            // This fixed message is returned when the catch around the EXEC block rolled back
            // without returning a message.
            w_Error = "@01#MSG#No Actualizo El Grupo de Precio y Pago Chance%";
            return w_Error;
        }

        /// <summary>
        /// Returns fecha_ult_0401 as text and sets rr_Cant_Dia from cant_dias_0401 for the current
        /// company. Because rr_Cant_Dia is passed by ref, the caller's value stays unchanged when
        /// there are no rows or the query fails before any row is read.
        /// </summary>
        public string Busca_Ult_Fecha_Corte( ref int rr_Cant_Dia)
        {
            List<ty_E0119> LE0119 = new List<ty_E0119>();
            string SSQL = "";
            string w_Fecha = "";
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long jj = 0;

            // Only the company is bound, so every reg0401 row of that company is read.
            SSQL = "select * from reg0401 where compania_0401 = ?";

            try
            {
                using (OleDbConnection cnn01 = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        cnn01.Open();
                        OleDbCommand cmd01 = cnn01.CreateCommand();
                        cmd01.CommandText = SSQL;
                        Agrega_Parametros(cmd01, CNL_DB.MyCompania);
                        OleDbDataAdapter da0 = new OleDbDataAdapter();
                        da0.SelectCommand = cmd01;
                        da0.Fill(DT01);
                        jj = DT01.Rows.Count;
                        if (jj > 0)
                        {
                            // Each row overwrites both outputs, so with several rows the last row
                            // the query returns wins. The loop does not look for the latest date.
                            for (int i = 0; i < jj; i++)
                            {
                                // The date text is the cell's ToString result, so its format
                                // follows the current culture when the column holds a date.
                                w_Fecha = DT01.Rows[i]["fecha_ult_0401"].ToString().ToUpper().Trim();
                                // int.Parse throws on an empty (DBNull) or non-integer cell. The
                                // catch then returns "", while rr_Cant_Dia may already hold a
                                // value from an earlier row.
                                rr_Cant_Dia = int.Parse(DT01.Rows[i]["cant_dias_0401"].ToString().ToUpper().Trim());
                                
                            }
                        }
                        else
                        {
                            // "" means "no row" here and also "error" below, so callers must treat
                            // an empty result as "no cut-off date available".
                            return "";
                        }
                    }
                    catch (Exception ee)
                    {
                        String err01 = ee.ToString();
                        return "";
                    }
                }
            }
            catch (Exception ee)
            {
                String err01 = ee.ToString();
                return "";
            }
            return w_Fecha;
        }


        /// <summary>
        /// Queries LLotDelDiaGru_OConsorcio for the company and weekday of ii_FechaServer. For each
        /// row naming another consortium that has an approval URL, it sends a command "11" message
        /// there through CNL_WS.Ejecuta_WS_CMD. It returns true whenever the query yields rows,
        /// whatever happens to the individual sends, and false when it yields none or fails.
        /// </summary>
        public Boolean Reactiva_Lot_Servidores_WELRATEC(List<ty_EGlobales_01GN> ii_LEGlobales_01GN, DateTime ii_FechaServer)
        {
            Lib_BELRELOR l_Lib_BELRELOR = new Lib_BELRELOR();
            string SSQL = "";
            string w_DTName = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + w_DTName);
            ty_ELoteria w_ELoteria;
            // indica dia de la semana
            string w_dia_sem = ((int)ii_FechaServer.DayOfWeek + 1).ToString();

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();

                    // The weekday number is concatenated into the text rather than bound. It is
                    // DayOfWeek + 1, so Sunday (0) gives "1" and Saturday (6) gives "7", always a
                    // single digit.
                    SSQL = "exec LLotDelDiaGru_OConsorcio " +
                            "?" + "," +
                            w_dia_sem;

                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.CommandText = SSQL;
                    // Only one marker exists, the procedure's first argument, so only the company
                    // is bound.
                    Agrega_Parametros(cmd, CNL_DB.MyCompania);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(DT01);

                    Int64 jj = DT01.Rows.Count;
                    if (jj > 0)
                    {
                        // One instance is created before the loop and then replaced by the lookup
                        // result on each qualifying row.
                        ty_EGlobales_01GN w_EGlobales_01GN = new ty_EGlobales_01GN();
                        for (int i = 0; i < jj; i++)
                        {
                            w_ELoteria = new ty_ELoteria();
                            w_ELoteria.grupo_9007 = DT01.Rows[i]["grupo_9007"].ToString().ToUpper().Trim();
                            w_ELoteria.consorcio_a_9007b = DT01.Rows[i]["consorcio_a_9007b"].ToString().ToUpper().Trim();
                            // Rows whose consorcio_a_9007b is empty or equals
                            // CNL_DB.aa_Consorcio_LN are skipped, and no message is sent for them.
                            if (w_ELoteria.consorcio_a_9007b != "")
                            {
                                if (w_ELoteria.consorcio_a_9007b != CNL_DB.aa_Consorcio_LN)
                                {
                                    // The lookup searches the list the caller passed in. If it
                                    // yields null, the property read on the next line throws
                                    // outside the per-row try, which ends the loop through the
                                    // outer catch with false.
                                    w_EGlobales_01GN = Busca_EGlobales_01GN(w_ELoteria.consorcio_a_9007b, ii_LEGlobales_01GN);
                                    // An empty aprobar_p_url_01GN leaves no address to call, so
                                    // the row is skipped.
                                    if (w_EGlobales_01GN.aprobar_p_url_01GN != "")
                                    {
                                        // Per-row try: any failure in encoding or in the web call
                                        // is swallowed, so the remaining rows are still processed.
                                        try
                                        {
                                            // Both strings come from the same ii_FechaServer, so
                                            // the time stamp in the message and the encoding key
                                            // agree. For a server time of 14:07:09, w_clave is
                                            // "140709" and w_p1 ends in ".140709".
                                            string w_p1 = ii_FechaServer.ToString("yyMMdd.HHmmss");
                                            string w_clave = ii_FechaServer.ToString("HHmmss");

                                            // The stored password first passes through
                                            // Decodifica_Esp_P with key_a_01GN and is then encoded
                                            // with Codifica_PWD_P under the time key. The user
                                            // name is encoded under the same time key.
                                            string w_p2 = l_Lib_BELRELOR.Decodifica_Esp_P(w_EGlobales_01GN.password_a_01GN, w_EGlobales_01GN.key_a_01GN);
                                            string w_p3 = l_Lib_BELRELOR.Codifica_PWD_P(w_EGlobales_01GN.usuario_a_01GN, w_clave);
                                            w_p2 = l_Lib_BELRELOR.Codifica_PWD_P(w_p2, w_clave);

                                            // The station id is "WELRATEC." followed by w_p1, so
                                            // it differs from one second to the next.
                                            string w_Esta1 = "WELRATEC." + w_p1;
                                            // Reactiva Loteria
                                            string w_tipo = "LNS";
                                            // Only the five listed groups map to "LNSJP". LLR and
                                            // any group not listed send "LNS", the starting value.
                                            switch (w_ELoteria.grupo_9007)
                                            {
                                                case "LLR":
                                                    w_tipo = "LNS";
                                                    break;
                                                case "NTP":
                                                case "NP3":
                                                case "NY5":
                                                case "NDC":
                                                case "NJR":
                                                    w_tipo = "LNSJP";
                                                    break;
                                            }
                                            // Fields separated by '#': command 11, type, station
                                            // id, encoded user, encoded password, time stamp,
                                            // "WELRATEC", partner station, lottery group. The
                                            // field order is what the receiver reads.
                                            String W_msg01 = "11#" + w_tipo + "#" + w_Esta1 + "#" + w_p3 + "#" + w_p2 + "#" + w_p1 + "#WELRATEC#" + w_EGlobales_01GN.estacion_a_01GN + "#" + w_ELoteria.grupo_9007 + "";


                                            // The completed field string is framed with "@" before
                                            // and "%" after before it is sent.
                                            W_msg01 = "@" + W_msg01 + "%";
                                            // The call receives the URL, message, station id and
                                            // type. The method's result does not depend on this
                                            // response.
                                            String aa_respuesta = new CNL_WS().Ejecuta_WS_CMD(w_EGlobales_01GN.aprobar_p_url_01GN, W_msg01, w_Esta1, w_tipo);
                                        }
                                        catch (Exception e3)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // False means the day query returned no rows. True after the loop means
                        // only that rows were processed, not that any send succeeded.
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ee)
            {
            }
            // Failures outside the per-row try, in opening the connection, filling the table or
            // looking up a consortium, end here as false.
            return false;
        }

        // - metodo que lee el grupo de loteria del dia - //
        public List<ty_ELoteria> Lee_Grupo_Loteria_DAct(DateTime ii_Fecha)
        {
            // Returns the lottery groups that LGLotXDSemana gives for the company and the weekday
            // of ii_Fecha. The result is null when there are no rows or on any error, and
            // otherwise a list with at least one entry.
            string SSQL = "";
            string w_DTName = Lee_DTName("");
            DataTable DT01 = new DataTable("DT01" + w_DTName);
            List<ty_ELoteria> LELoteria = new List<ty_ELoteria>();

            // - dia de la semana - //
            int w_dia_sem = (int)ii_Fecha.DayOfWeek + 1;

            try
            {
                using (OleDbConnection cnn = new OleDbConnection(MyConnectionString_01))
                {
                    cnn.Open();
                    // - variable sql - //
                    SSQL = " Exec LGLotXDSemana " +
                            "?" + ", " +
                            w_dia_sem;

                    OleDbCommand cmd = cnn.CreateCommand();
                    cmd.CommandText = SSQL;
                    Agrega_Parametros(cmd, CNL_DB.MyCompania);
                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(DT01);

                    Int64 jj = DT01.Rows.Count;
                    if (jj > 0)
                    {
                        for (int i = 0; i < jj; i++)
                        {
                            ty_ELoteria w_ELoteria = new ty_ELoteria();
                            // The group is stored in grupo_9007, the field that
                            // Reactiva_Lot_Servidores_WELRATEC fills from its own query, even
                            // though the column here is grupo_9007b.
                            w_ELoteria.grupo_9007 = DT01.Rows[i]["grupo_9007b"].ToString().ToUpper().Trim();
                            w_ELoteria.descr_9007b = DT01.Rows[i]["descr_9007b"].ToString().ToUpper().Trim();
                            w_ELoteria.repite_num_9007b = DT01.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim();
                            // These direct (int) casts unbox the cell and require a 32-bit integer
                            // column. DBNull or any other numeric type throws
                            // InvalidCastException, which turns the whole call into null.
                            w_ELoteria.intervalo_9007b = (int)DT01.Rows[i]["intervalo_9007b"];
                            w_ELoteria.seg_desp_premio_9007b = (int)DT01.Rows[i]["seg_desp_premio_9007b"];
                            w_ELoteria.orden_9007b = (int)DT01.Rows[i]["orden_9007b"];
                            w_ELoteria.statu_9007b = DT01.Rows[i]["statu_9007b"].ToString().ToUpper().Trim();
                            LELoteria.Add(w_ELoteria);
                        }
                    }
                    else
                    {
                        // An empty result gives null, not an empty list.
                        return null;
                    }
                    return LELoteria;
                }
            }
            catch (Exception ee)
            {
            }
            // Any failure, including a failed cast in a single row, discards the partial list and
            // returns null.
            return null;
        }

        // - metodo que lee el total ganaran XEst para consorcio externo - //
        public decimal lee_total_ganaron_consorcio_externo(string ii_Estacion, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string int_Loteria)
        {
            string cadsql = ""; 
            object[] w_Valores;
            // In .NET custom formats, "/" and ":" stand for the current culture's date and time
            // separators. The text is "yyyy/MM/dd" only under cultures that use "/". The procedure
            // receives these values as strings.
            string w_Fecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss");
            string w_Fecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss");
            
            // "%" selects the procedure without a lottery argument. Any other value is passed as
            // the lottery code to the per-lottery procedure.
            if (int_Loteria != "%")
            {
                cadsql = " EXEC LGanadores_C_externo_XEstLot " +
                            "?" + ", " +
                            "?" + ", " +
                            "?" + ", " +
                            "?" + ", " +
                            "?";
                // Five values with the lottery third, matching the five markers of
                // LGanadores_C_externo_XEstLot.
                w_Valores = new object[] { CNL_DB.MyCompania, ii_Estacion, int_Loteria, w_Fecha_Ini, w_Fecha_Fin };
            }
            else
            {
                cadsql = " EXEC LGanadores_C_externoXEst " +
                            "?" + ", " +
                            "?" + ", " +
                            "?" + ", " +
                            "?";
                // Four values with no lottery, matching LGanadores_C_externoXEst.
                w_Valores = new object[] { CNL_DB.MyCompania, ii_Estacion, w_Fecha_Ini, w_Fecha_Fin };
            }

            decimal val_ganador_01 = 0;
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection cnn01 = new OleDbConnection(MyConnectionString_01))
                {
                    cnn01.Open();
                    OleDbCommand cmd01 = cnn01.CreateCommand();
                    cmd01.CommandText = cadsql;
                    // Passing the array itself fills the params parameter directly, so each
                    // element binds to one marker in order.
                    Agrega_Parametros(cmd01, w_Valores);
                    OleDbDataAdapter da0 = new OleDbDataAdapter();
                    da0.SelectCommand = cmd01;
                    da0.Fill(DT01);
                    if (DT01.Rows.Count > 0)
                    {
                        // Only the first column of the first row is read. decimal.Parse uses the
                        // current culture, and a DBNull cell gives "", which throws and yields 0.
                        val_ganador_01 = decimal.Parse(DT01.Rows[0][0].ToString());
                    }
                }
            }
            catch (Exception ee)
            {
                // Errors yield 0, the same value as a real zero total.
                val_ganador_01 = 0;
            }

            return val_ganador_01;
        }

        // - metodo que lee el total ganaran XEst Hoy para consorcio externo - //
        public decimal lee_total_ticket_ganaXEst_consorcio_externo_hoy(string ii_estacion, string ii_fecha_ini, string ii_fecha_fin)
        {
            //variables
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            // Uses the same procedure as the "%" branch of lee_total_ganaron_consorcio_externo,
            // but the dates come in as strings and are passed unchanged, so their format is set by
            // the caller.
            long jj = 0;
            // - variable sql calculo ganancia - //
            string SSQL = " EXEC LGanadores_C_externoXEst " +
                            "?" + ", " +
                            "?" + ", " +
                            "?" + ", " +
                            "?";
            decimal total_ganado;
            total_ganado = 0;

            try
            {
                using (OleDbConnection cnn01 = new OleDbConnection(MyConnectionString_01))
                {
                    cnn01.Open();
                    OleDbCommand cmd01 = cnn01.CreateCommand();
                    cmd01.CommandText = SSQL;
                    // Four values for the four markers: company, station, start date text, end
                    // date text.
                    Agrega_Parametros(cmd01, CNL_DB.MyCompania, ii_estacion, ii_fecha_ini, ii_fecha_fin);
                    OleDbDataAdapter da0 = new OleDbDataAdapter();
                    da0.SelectCommand = cmd01;
                    da0.Fill(DT01);
                    jj = DT01.Rows.Count;
                    if (jj > 0)
                    {
                        // The same first-cell rule applies: a DBNull or non-numeric cell throws,
                        // and the catch yields 0.
                        total_ganado = decimal.Parse(DT01.Rows[0][0].ToString());
                        return total_ganado;
                    }
                    else
                    {
                        // No rows also gives 0, so callers cannot tell "no winners" from "no
                        // data".
                        return (0);
                    }
                }
            }
            catch (Exception ee)
            {
            }
            // Connection or query errors also give 0.
            return (0);
        }

        //-- Metodo generico que lee una tabla donde pasa una query por parametro retorna un dataTable-//
        public DataTable lee_DT_Para_ComboBox(string ii_query)
        {
            // Runs whatever SQL text the caller supplies and returns the resulting rows for
            // filling a combo box.
            DataTable DT01 = new DataTable(Lee_DTName("DT01"));
            long jj = 0;

            // -- query tomada por parametro -- //
            string cadsql = ii_query;

            try
            {
                // ------------ variable conn a la conexion string de MyConnectionString_01 ------------------//
                using (OleDbConnection cnn01 = new OleDbConnection(MyConnectionString_01))
                {
                    // -------- valida que haya datos en el query tomado por parametro -------//
                    cnn01.Open();
                    OleDbCommand cmd01 = cnn01.CreateCommand();
                    // The text runs exactly as given and no parameters are added. Any value must
                    // already be part of the text, and a text containing ? markers has nothing to
                    // bind to them.
                    cmd01.CommandText = cadsql;
                    OleDbDataAdapter da0 = new OleDbDataAdapter();
                    da0.SelectCommand = cmd01;
                    da0.Fill(DT01);
                    jj = DT01.Rows.Count;

                    // An empty result returns null rather than an empty table, so callers must
                    // check for null before binding the result.
                    if (jj > 0)
                    {
                        return DT01;
                    }
                    else
                    {
                        return null;
                    }
                }

            }
            catch (Exception ee)
            {
            }

            // Errors also return null, so null covers both "no rows" and "query failed".
            return null;
        }
    }
}
