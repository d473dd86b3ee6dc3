/*
 * Reads and writes per-number sales limits for lottery play types, plus a few catalog lookups, as
 * members of the partial class CNL_DB. Each database method opens its own OleDb connection from
 * MyConnectionString_01, binds the static CNL_DB.MyCompania as the first positional parameter, and
 * closes the connection before returning. Readers fill a DataTable and then either copy values out
 * or just test for rows. They swallow every exception into null, false or untouched ref arguments.
 * Writers run one stored-procedure call inside a transaction and return "" on commit or an error
 * text otherwise.
 */
namespace TELVADEX {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    public partial class CNL_DB
    {
        /// <summary>
        /// Returns the uppercased, trimmed descr_9007 from reg9007 for the current company and the
        /// given lottery code. It returns null both when no row matches and when any step throws,
        /// so callers cannot tell a missing lottery from a database failure.
        /// </summary>
        public string Lee_Desc_Loteria(string ii_Loteria)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            // The value from Lee_DTName is used here only as part of the DataTable name; the
            // table's contents come solely from the query below.
            string DtName = Lee_DTName("");
            string ll_desc = "";
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // OleDb ignores parameter names and binds each "?" by the order of the
                    // AddWithValue calls: company first, then lottery. Reordering either the SQL
                    // or the calls swaps the values.
                    l_Sql = " Select descr_9007 from reg9007  where compania_9007 = ? and " + " loteria_9007 = ?";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    // A null company or lottery is sent as an empty string rather than as a
                    // database null.
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    // The using block closes the connection right after Fill, so the row handling
                    // below works on the in-memory table only.
                    l_Adap.Fill(dt01);
                }
                long ll_N01 = dt01.Rows.Count;
                // Zero rows yields null rather than an empty string.
                if (ll_N01 <= 0) return null;
                // When more than one row matches, each pass overwrites ll_desc, so the description
                // from the last row returned wins.
                for (int i = 0; i < ll_N01; i++)
                {
                    ll_desc = dt01.Rows[i]["descr_9007"].ToString().ToUpper().Trim();
                }
                return ll_desc;
            }
            catch (Exception)
            {
            }
            return null;
        }
        public string Limita_Venta_Quiniela(string ii_loteria, string ii_GControl, int ii_N01,
             DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, decimal ii_LimGlobal, decimal ii_LimLocal,
             string ii_Usuario)
        {
            string ErrorOut = "";
            long li_reg2;
            string ls_sql = "";
            // An empty control group is replaced by "%" before binding; a null group is not, and
            // reaches the procedure as "" through the ?? below.
            if (ii_GControl == "") ii_GControl = "%";
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    // The command must carry the transaction explicitly, because OleDb refuses to
                    // execute a command on a connection with a pending local transaction unless
                    // the command's Transaction property is set.
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // The text is the procedure name followed by its placeholders, with no
                        // EXEC keyword. The nine "?" must match the nine parameters added below in
                        // both number and order.
                        ls_sql = " I9000a ?,?,?,?,?,?,?,?,?";
                        li_reg2 = 0;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_loteria ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_N01);
                        // Only the date part is sent, and any time of day is dropped. The "/" in a
                        // custom format stands for the current culture's date separator, so the
                        // exact text depends on the thread culture.
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_LimGlobal);
                        l_Cmd.Parameters.AddWithValue("?", ii_LimLocal);
                        l_Cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");
                        try
                        {
                            // Any failure of the procedure call is rolled back and reported from
                            // the catch right below, so the outer catches only see failures from
                            // other steps.
                            li_reg2 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError2)
                        {
                            try
                            {
                                // A failing rollback is ignored so that the original procedure
                                // error is the one reported.
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans2)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError2.Message);
                            return ErrorOut;
                        }//  catch 
                        // Success depends only on the call not throwing; a call that affects zero
                        // rows still commits and returns "".
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            // After a failure here, control leaves the using block and falls
                            // through to the fixed message at the end instead of returning the
                            // exception text.
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using 
            }
            catch (Exception MyError)
            {
                // Reached for failures outside the transaction block, such as opening the
                // connection or beginning the transaction.
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Only reached when the general catch above ran, so a caller that tests for "" treats
            // this as a failure.
            ErrorOut = "@01#MSG#Pudo Grabar En El 9000a%";
            return ErrorOut;
        }
        /// <summary>
        /// Returns true when reg9000a has at least one row for the company, lottery and number N01
        /// whose fecha_ini_9000a is on or after ii_Fecha and whose gcant_max_quini_9000a is 0. No
        /// row and any exception both give false.
        /// </summary>
        public bool Lee_Limite_9000a(string ii_Loteria, DateTime ii_Fecha, int ii_N01)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // The start-date test is ">=", so records that began before ii_Fecha are not
                    // found by this check.
                    l_Sql = " select * from reg9000a where compania_9000a = ? and " + " loteria_9000a = ? and " + " num_01_9000a = ? and " + " fecha_ini_9000a >= ? and " + " gcant_max_quini_9000a = 0 ";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    // N01 is bound as text here, so 7 is sent as "7", whereas Lee_Conf_9000a binds
                    // the same column as an int.
                    l_Cmd.Parameters.AddWithValue("?", ii_N01.ToString());
                    // The date is sent as "yyyy/MM/dd" text and compared against fecha_ini_9000a
                    // in the query.
                    l_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }
                long ll_N01 = dt01.Rows.Count;
                // Only the row count matters; none of the selected columns is read.
                if (ll_N01 <= 0) return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }//  function 
        /// <summary>
        /// Same existence test as Lee_Limite_9000a, but against reg9000b and keyed by the two
        /// numbers N01 and N02. It filters on gvalor_max_9000b = 0 instead of a quantity column.
        /// </summary>
        public bool Lee_Limite_9000b(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // Each number is compared to its own column, so the pair 12, 34 does not find
                    // a row stored as 34, 12.
                    l_Sql = " select * from reg9000b where compania_9000b = ? and " + " loteria_9000b = ? and " + " num_01_9000b = ? and " + " num_02_9000b = ? and " + " fecha_ini_9000b >= ? and " + " gvalor_max_9000b = 0 ";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_N01.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_N02.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }
                long ll_N01 = dt01.Rows.Count;
                // No matching row and a swallowed exception both return false.
                if (ll_N01 <= 0) return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }//  function
        /// <summary>
        /// Existence test for a three-number key in reg9000c. It is true only if some row starting
        /// on or after ii_Fecha has gvalor_max_9000c equal to 0.
        /// </summary>
        public bool Lee_Limite_9000c(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02,
             int ii_N03)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    l_Sql = " select * from reg9000c where compania_9000c = ? and " + " loteria_9000c = ? and " + " num_01_9000c = ? and " + " num_02_9000c = ? and " + " num_03_9000c = ? and " + " fecha_ini_9000c >= ? and " + " gvalor_max_9000c = 0 ";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_N01.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_N02.ToString());
                    // N03 is the fifth placeholder; these calls must follow the column order of
                    // the WHERE clause above.
                    l_Cmd.Parameters.AddWithValue("?", ii_N03.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }
                long ll_N01 = dt01.Rows.Count;
                // As in the other Lee_Limite methods, false covers both "not found" and "query
                // failed".
                if (ll_N01 <= 0) return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }//  function
        /// <summary>
        /// Two-number existence test against reg9000zea, with the same parameter order and
        /// zero-limit filter as Lee_Limite_9000b.
        /// </summary>
        public bool Lee_Limite_9000zea(string ii_Loteria, DateTime ii_Fecha, int ii_N01, int ii_N02)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // Because of the ">=" on fecha_ini_9000zea, only records that begin on or
                    // after ii_Fecha are considered.
                    l_Sql = " select * from reg9000zea where compania_9000zea = ? and " + " loteria_9000zea = ? and " + " num_01_9000zea = ? and " + " num_02_9000zea = ? and " + " fecha_ini_9000zea >= ? and " + " gvalor_max_9000zea = 0 ";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_N01.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_N02.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }
                long ll_N01 = dt01.Rows.Count;
                if (ll_N01 <= 0) return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }//  function 
        /// <summary>
        /// Three-number existence test against reg9000zfa that mirrors Lee_Limite_9000c; a matching
        /// row must have gvalor_max_9000zfa equal to 0.
        /// </summary>
        public bool Lee_Limite_9000zfa(string ii_Loteria, DateTime ii_Fecha, int ii_N01,
             int ii_N02, int ii_N03)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    l_Sql = " select * from reg9000zfa where compania_9000zfa = ? and " + " loteria_9000zfa = ? and " + " num_01_9000zfa = ? and " + " num_02_9000zfa = ? and " + " num_03_9000zfa = ? and " + " fecha_ini_9000zfa >= ? and " + " gvalor_max_9000zfa = 0 ";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_N01.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_N02.ToString());
                    l_Cmd.Parameters.AddWithValue("?", ii_N03.ToString());
                    // The date is the sixth and last placeholder, after the three numbers.
                    l_Cmd.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }
                long ll_N01 = dt01.Rows.Count;
                // Exceptions from opening or filling are caught below and also end as false.
                if (ll_N01 <= 0) return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }//  function
        public string Limita_Venta_Pale(string ii_loteria, string ii_GControl, int ii_N01,
             int ii_N02, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, decimal ii_LimGlobal, decimal ii_LimLocal,
             string ii_Usuario)
        {
            string ErrorOut = "";
            long li_reg3;
            string ls_sql = "";
            // Only "" becomes the wildcard; null still reaches the procedure as "".
            if (ii_GControl == "") ii_GControl = "%";
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // There are ten placeholders for the ten AddWithValue calls below, so
                        // adding or removing a parameter means changing both.
                        ls_sql = " I9000b ?,?,?,?,?,?,?,?,?,?";
                        li_reg3 = 0;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_loteria ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                        // The numbers are bound as int here, unlike the string form used by
                        // Lee_Limite_9000b.
                        l_Cmd.Parameters.AddWithValue("?", ii_N01);
                        l_Cmd.Parameters.AddWithValue("?", ii_N02);
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_LimGlobal);
                        l_Cmd.Parameters.AddWithValue("?", ii_LimLocal);
                        l_Cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");
                        try
                        {
                            // A procedure error is rolled back and its cleaned text is returned
                            // immediately.
                            li_reg3 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError3)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans3)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError3.Message);
                            return ErrorOut;
                        }//  catch 
                        // Commit requires only that the call did not throw.
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using 
            }
            catch (Exception MyError)
            {
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Reached only after the general catch has rolled back, for example when Commit
            // throws.
            ErrorOut = "@01#MSG#Pudo Grabar En El 9000b%";
            return ErrorOut;
        }
        /// <summary>
        /// Three-number version of the limit writer, calling I9000c with eleven values: company,
        /// lottery, group, N01, N02, N03, start, end, global limit, local limit and user. It
        /// follows the same result contract as the other Limita_Venta methods.
        /// </summary>
        public string Limita_Venta_Tripleta(string ii_loteria, string ii_GControl, int ii_N01,
             int ii_N02, int ii_N03, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, decimal ii_LimGlobal, decimal ii_LimLocal,
             string ii_Usuario)
        {
            string ErrorOut = "";
            long li_reg4;
            string ls_sql = "";
            // An empty group text is sent as the "%" wildcard.
            if (ii_GControl == "") ii_GControl = "%";
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // The eleven placeholders must line up with the eleven parameters added
                        // below.
                        ls_sql = " I9000c ?,?,?,?,?,?,?,?,?,?,?";
                        li_reg4 = 0;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_loteria ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_N01);
                        l_Cmd.Parameters.AddWithValue("?", ii_N02);
                        l_Cmd.Parameters.AddWithValue("?", ii_N03);
                        // The time of day is dropped, and the "/" separator follows the current
                        // culture, as in the other writers.
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_LimGlobal);
                        l_Cmd.Parameters.AddWithValue("?", ii_LimLocal);
                        l_Cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");
                        try
                        {
                            // Any error from the procedure is caught here and returned after the
                            // rollback.
                            li_reg4 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError4)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans4)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError4.Message);
                            return ErrorOut;
                        }//  catch 
                        // Commit happens only when the call returned normally.
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using 
            }
            catch (Exception MyError)
            {
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Fixed failure text for the 9000c writer, used when a step other than the execute
            // failed inside the transaction.
            ErrorOut = "@01#MSG#Pudo Grabar En El 9000c%";
            return ErrorOut;
        }
        /// <summary>
        /// Two-number limit writer for procedure I9000zea. Its parameter list has the same shape as
        /// Limita_Venta_Pale's, so the two differ only in the procedure called and the fallback
        /// message.
        /// </summary>
        public string Limita_Venta_Quiniela_E(string ii_loteria, string ii_GControl, int ii_N01,
             int ii_N02, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, decimal ii_LimGlobal,
             decimal ii_LimLocal, string ii_Usuario)
        {
            string ErrorOut = "";
            long li_reg5;
            string ls_sql = "";
            // Same wildcard substitution for an empty group as in the other writers.
            if (ii_GControl == "") ii_GControl = "%";
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // No EXEC keyword, as in the other Limita_Venta writers; ten placeholders
                        // for ten values.
                        ls_sql = " I9000zea ?,?,?,?,?,?,?,?,?,?";
                        li_reg5 = 0;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_loteria ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_N01);
                        l_Cmd.Parameters.AddWithValue("?", ii_N02);
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_LimGlobal);
                        l_Cmd.Parameters.AddWithValue("?", ii_LimLocal);
                        l_Cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");
                        try
                        {
                            // Execution errors are rolled back and returned as cleaned text right
                            // away.
                            li_reg5 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError5)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans5)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError5.Message);
                            return ErrorOut;
                        }//  catch 
                        // Reached only if the procedure call did not throw.
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using 
            }
            catch (Exception MyError)
            {
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Fallback text for 9000zea, returned when the commit or another step inside the
            // transaction failed.
            ErrorOut = "@01#MSG#Pudo Grabar En El 9000zea%";
            return ErrorOut;
        }
        /// <summary>
        /// Three-number limit writer for procedure I9000zfa with eleven values, shaped like
        /// Limita_Venta_Tripleta; only the procedure name and the fallback text differ.
        /// </summary>
        public string Limita_Venta_Pale_E(string ii_loteria, string ii_GControl, int ii_N01,
             int ii_N02, int ii_N03, DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, decimal ii_LimGlobal,
             decimal ii_LimLocal, string ii_Usuario)
        {
            string ErrorOut = "";
            long li_reg6;
            string ls_sql = "";
            if (ii_GControl == "") ii_GControl = "%";
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // The placeholder count must stay equal to the eleven parameters below.
                        ls_sql = " I9000zfa ?,?,?,?,?,?,?,?,?,?,?";
                        li_reg6 = 0;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_loteria ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_N01);
                        l_Cmd.Parameters.AddWithValue("?", ii_N02);
                        l_Cmd.Parameters.AddWithValue("?", ii_N03);
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd"));
                        l_Cmd.Parameters.AddWithValue("?", ii_LimGlobal);
                        l_Cmd.Parameters.AddWithValue("?", ii_LimLocal);
                        l_Cmd.Parameters.AddWithValue("?", ii_Usuario ?? "");
                        try
                        {
                            // A failing call is rolled back and its cleaned message returned from
                            // the catch.
                            li_reg6 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError6)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans6)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError6.Message);
                            return ErrorOut;
                        }//  catch 
                        // Zero affected rows still counts as success here.
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using 
            }
            catch (Exception MyError)
            {
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Fallback text for 9000zfa after a failure past the execute step.
            ErrorOut = "@01#MSG#Pudo Grabar En El 9000zfa%";
            return ErrorOut;
        }
        /// <summary>
        /// Lists the control groups returned by procedure LGControlNum for the current company as
        /// E_Grupo_Control items, with Grupo trimmed and Descripcion uppercased and trimmed. An
        /// empty result and any exception both return null rather than an empty list, so callers
        /// must check for null before iterating.
        /// </summary>
        public List<E_Grupo_Control> Lee_Grupo_Control_Numero()
        {
            string l_sql = "";
            string DtName = Lee_DTName("");
            DataTable dtName = new DataTable("DT01" + DtName);
            List<E_Grupo_Control> ELGControl = new List<E_Grupo_Control>();
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // Unlike the Limita_Venta writers, this call puts "exec" before the procedure
                    // name; the single "?" receives the company.
                    l_sql = "exec LGControlNum ?";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dtName);
                    long ll_N1 = dtName.Rows.Count;
                    // This return sits inside the using block, so the connection is still closed
                    // on this path.
                    if (ll_N1 <= 0) return null;
                    for (int i = 0; i < ll_N1; i++)
                    {
                        E_Grupo_Control ll_Grupo = new E_Grupo_Control();
                        ll_Grupo.Grupo = dtName.Rows[i]["grupo_c_numero_9000"].ToString().Trim();
                        ll_Grupo.Descripcion = dtName.Rows[i]["descr_9000"].ToString().ToUpper().Trim();
                        ELGControl.Add(ll_Grupo);
                    }//  for
                    return ELGControl;
                }//  using 
            }
            catch (Exception)
            {
            }
            return null;
        }//  function 
        /// <summary>
        /// Returns a copy of the first entry whose Grupo equals ii_GControl exactly, with case and
        /// spaces significant. When nothing matches or the list is null, it returns a new empty
        /// E_Grupo_Control, so the result is never null.
        /// </summary>
        public E_Grupo_Control Pasa_DeLEGControl(string ii_GControl, List<E_Grupo_Control> ii_LEGControl)
        {
            E_Grupo_Control D_EGControl = new E_Grupo_Control();
            try
            {
                foreach (E_Grupo_Control ll_EGControl in ii_LEGControl)
                {
                    if (ll_EGControl.Grupo == ii_GControl)
                    {
                        // The copy means later edits to the returned object's properties do not
                        // change the list entry.
                        D_EGControl = Pasa_EGControl(ll_EGControl);
                        return D_EGControl;
                    }
                }
            }
            catch (Exception)
            {
            }
            return D_EGControl;
        }
        /// <summary>
        /// Builds a new E_Grupo_Control carrying the same Grupo and Descripcion. A null argument
        /// throws here, since this method has no catch.
        /// </summary>
        public E_Grupo_Control Pasa_EGControl(E_Grupo_Control ii_EGControl)
        {
            E_Grupo_Control ll_EGControl = new E_Grupo_Control();
            ll_EGControl.Grupo = ii_EGControl.Grupo;
            ll_EGControl.Descripcion = ii_EGControl.Descripcion;
            return ll_EGControl;
        }
        /// <summary>
        /// Finds the first E_reg9401 whose tipo_peti_9401 equals ii_Tipo after ii_Tipo is
        /// uppercased and trimmed. List values are not normalized, so an entry stored as " ab"
        /// never matches. It returns a new empty E_reg9401 on a miss, or when ii_Tipo or the list
        /// is null.
        /// </summary>
        public E_reg9401 Busca_E9401(string ii_Tipo, List<E_reg9401> ii_LReg9401)
        {
            try
            {
                // ToUpper uses the current culture's casing rules.
                ii_Tipo = ii_Tipo.ToString().ToUpper().Trim();
                foreach (E_reg9401 ll_Reg9401 in ii_LReg9401)
                {
                    if (ll_Reg9401.tipo_peti_9401 == ii_Tipo) return ll_Reg9401;
                }
            }
            catch (Exception)
            {
            }
            return new E_reg9401();
        }//  function 
        /// <summary>
        /// Same lookup as Busca_E9401, but over E_reg9403 by tipo_repu_9403; a miss or null input
        /// yields a new E_reg9403 instead of null.
        /// </summary>
        public E_reg9403 Busca_E9403(string ii_Tipo, List<E_reg9403> ii_LReg9403)
        {
            try
            {
                ii_Tipo = ii_Tipo.ToString().ToUpper().Trim();
                foreach (E_reg9403 ll_Reg9403 in ii_LReg9403)
                {
                    if (ll_Reg9403.tipo_repu_9403 == ii_Tipo) return ll_Reg9403;
                }
            }
            catch (Exception)
            {
            }
            return new E_reg9403();
        }
        /// <summary>
        /// Reads gcant_max_quini_9000a and lcant_max_quini_9000a for one number of a lottery into
        /// the two ref arguments. When no row matches or any exception occurs, the ref values keep
        /// whatever the caller passed in, so callers should preset them to their fallback.
        /// </summary>
        public void Lee_Conf_9000a(string ii_Loteria, string ii_GControl, int ii_N01,
             ref decimal rr_LGAnte, ref decimal rr_LLAnte)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            // With "%", the LIKE matches any control group, so rows from several groups can come
            // back for the same lottery and number.
            if (ii_GControl == "") ii_GControl = "%";
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    l_Sql = " select gcant_max_quini_9000a, lcant_max_quini_9000a " + " from reg9000a " + " where compania_9000a = ? and " + " grupo_c_numero_9000a like ? and " + " loteria_9000a = ? and " + " num_01_9000a = ?";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    // The group is the second placeholder, matching "grupo_c_numero_9000a like ?".
                    // Any "%" or "_" in it acts as a pattern character.
                    l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    // Here N01 is bound as an int, not as text as in Lee_Limite_9000a.
                    l_Cmd.Parameters.AddWithValue("?", ii_N01);
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }//  using 
                long ll_N01 = dt01.Rows.Count;
                if (ll_N01 <= 0) return;
                // Each row overwrites both outputs, so with several matches the last row wins. For
                // example, group limits of 100 and then 250 leave rr_LGAnte at 250.
                for (int i = 0; i < ll_N01; i++)
                {
                    // A null column becomes "" and makes decimal.Parse throw. If only the second
                    // value fails, rr_LGAnte has already been replaced.
                    rr_LGAnte = decimal.Parse("" + dt01.Rows[i]["gcant_max_quini_9000a"].ToString().ToUpper());
                    rr_LLAnte = decimal.Parse("" + dt01.Rows[i]["lcant_max_quini_9000a"].ToString().ToUpper());
                }//  for
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Two-number version that reads gvalor_max_9000b and lvalor_max_9000b from reg9000b into
        /// the ref arguments. Like Lee_Conf_9000a, it leaves them unchanged on a miss or an error.
        /// </summary>
        public void Lee_Conf_9000b(string ii_Loteria, string ii_GControl, int ii_N01, int ii_N02,
             ref decimal rr_LGAnte, ref decimal rr_LLAnte)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            if (ii_GControl == "") ii_GControl = "%";
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // The placeholder order is company, group pattern, lottery, N01, N02, matching
                    // the additions below.
                    l_Sql = " select gvalor_max_9000b, lvalor_max_9000b " + " from reg9000b " + " where compania_9000b = ? and " + " grupo_c_numero_9000b like ? and " + " loteria_9000b = ? and " + " num_01_9000b = ? and " + " num_02_9000b = ?";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_N01);
                    l_Cmd.Parameters.AddWithValue("?", ii_N02);
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }//  using 
                long ll_N01 = dt01.Rows.Count;
                if (ll_N01 <= 0) return;
                // The last matching row wins when the "%" pattern returns rows from several
                // groups.
                for (int i = 0; i < ll_N01; i++)
                {
                    rr_LGAnte = decimal.Parse("" + dt01.Rows[i]["gvalor_max_9000b"].ToString().ToUpper());
                    rr_LLAnte = decimal.Parse("" + dt01.Rows[i]["lvalor_max_9000b"].ToString().ToUpper());
                }//  for
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Three-number version over reg9000c that reads gvalor_max_9000c and lvalor_max_9000c. The
        /// outputs stay unchanged when nothing matches or when the first parse of the first row
        /// fails.
        /// </summary>
        public void Lee_Conf_9000c(string ii_Loteria, string ii_GControl, int ii_N01, int ii_N02,
             int ii_N03, ref decimal rr_LGAnte, ref decimal rr_LLAnte)
        {
            Lib_BELRELOR l_API = new Lib_BELRELOR();
            string l_Sql = "";
            string DtName = Lee_DTName("");
            if (ii_GControl == "") ii_GControl = "%";
            DataTable dt01 = new DataTable("DT01" + DtName);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    // Six placeholders: company, group pattern, lottery and the three numbers, in
                    // the order of the parameters below.
                    l_Sql = " select gvalor_max_9000c, lvalor_max_9000c " + " from reg9000c " + " where compania_9000c = ? and " + " grupo_c_numero_9000c like ? and " + " loteria_9000c = ? and " + " num_01_9000c = ? and " + " num_02_9000c = ? and " + " num_03_9000c = ?";
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.CommandText = l_Sql;
                    l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_GControl ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    l_Cmd.Parameters.AddWithValue("?", ii_N01);
                    l_Cmd.Parameters.AddWithValue("?", ii_N02);
                    l_Cmd.Parameters.AddWithValue("?", ii_N03);
                    OleDbDataAdapter l_Adap = new OleDbDataAdapter();
                    l_Adap.SelectCommand = l_Cmd;
                    l_Adap.Fill(dt01);
                }//  using 
                long ll_N01 = dt01.Rows.Count;
                if (ll_N01 <= 0) return;
                for (int i = 0; i < ll_N01; i++)
                {
                    // A non-numeric or null column value throws and ends the loop, leaving the
                    // outputs as set by earlier rows.
                    rr_LGAnte = decimal.Parse("" + dt01.Rows[i]["gvalor_max_9000c"].ToString().ToUpper());
                    rr_LLAnte = decimal.Parse("" + dt01.Rows[i]["lvalor_max_9000c"].ToString().ToUpper());
                }//  for
            }
            catch (Exception)
            {
            }
        }
        public string Inserta_GruPrecioPago(ty_Pago ii_EPago, string ii_usuario, string ii_mode)
        {
            bool ubic_error = false;
            string ErrorOut = "";
            long li_reg1;
            string ls_sql = "";
            string lii_mode = "I9008";
            // The comparison is exact and case-sensitive, so "A" selects U9008.
            if (ii_mode == "a")
            {
                lii_mode = "I9008";
            }
            else
            {
                lii_mode = "U9008";
            }//  if
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // The procedure name is concatenated into the SQL, but it is always one of
                        // the two literals chosen above, never caller text.
                        ls_sql = "EXEC " + lii_mode + " ?,?,?,?,?";
                        li_reg1 = 0;
                        ubic_error = false;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        // A null field is sent as an empty string, not as a database null.
                        l_Cmd.Parameters.AddWithValue("?", ii_EPago.grupo_pre_pago_9008c ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_EPago.descr_9008c ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_EPago.statu_9008c ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_usuario ?? "");
                        try
                        {
                            // Failures of the procedure itself are rolled back and reported from
                            // the catch below.
                            li_reg1 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError1)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans1)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError1.Message);
                            return ErrorOut;
                        }
                        // A call that affects zero rows still commits and returns "".
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using MyConnection 
            }
            catch (Exception MyError)
            {
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Only reached after the general catch has rolled back, such as when Commit throws.
            ErrorOut = "@01#MSG#No Actualizo El Grupo de Precio y Pago%";
            return ErrorOut;
        }//  function
        /// <summary>
        /// Same save pattern for a ty_E9227m record: mode "a" calls I9227m and any other mode calls
        /// U9227m. The five positional values are company, color_9227m, descr_9227m, statu_9227m
        /// and user.
        /// </summary>
        public string Inserta_ColorVehiculo(ty_E9227m ii_E9227m, string ii_usuario, string ii_mode)
        {
            bool ubic_error = false;
            string ErrorOut = "";
            long li_reg1;
            string ls_sql = "";
            string lii_mode = "I9227m";
            // Exact match on "a"; "A", "" and null all choose the update procedure.
            if (ii_mode == "a")
            {
                lii_mode = "I9227m";
            }
            else
            {
                lii_mode = "U9227m";
            }//  if
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(this.MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction myTrans = MyConnection.BeginTransaction();
                    OleDbCommand l_Cmd = MyConnection.CreateCommand();
                    l_Cmd.Transaction = myTrans;
                    try
                    {
                        // Five placeholders for the five values added below, in that order.
                        ls_sql = "EXEC " + lii_mode + " ?,?,?,?,?";
                        li_reg1 = 0;
                        ubic_error = false;
                        l_Cmd.CommandText = ls_sql;
                        l_Cmd.Parameters.AddWithValue("?", CNL_DB.MyCompania ?? "");
                        // Null fields are sent as "" rather than as a database null.
                        l_Cmd.Parameters.AddWithValue("?", ii_E9227m.color_9227m ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_E9227m.descr_9227m ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_E9227m.statu_9227m ?? "");
                        l_Cmd.Parameters.AddWithValue("?", ii_usuario ?? "");
                        try
                        {
                            // An error here is rolled back and returned as cleaned text by the
                            // catch below.
                            li_reg1 = l_Cmd.ExecuteNonQuery();
                        }
                        catch (Exception MyError1)
                        {
                            try
                            {
                                myTrans.Rollback();
                            }
                            catch (Exception MyErrorTrans1)
                            {
                            }
                            Lib_BELRELOR l_API = new Lib_BELRELOR();
                            ErrorOut = l_API.Borra_Char_Esp(MyError1.Message);
                            return ErrorOut;
                        }
                        // Commit is reached only when the procedure call returned normally.
                        myTrans.Commit();
                        return "";
                    }
                    catch (Exception MyErrorGral)
                    {
                        try
                        {
                            myTrans.Rollback();
                        }
                        catch (Exception MyErrorTrans)
                        {
                        }
                    } //  catch 
                }//  using MyConnection 
            }
            catch (Exception MyError)
            {
                Lib_BELRELOR l_API = new Lib_BELRELOR();
                ErrorOut = l_API.Borra_Char_Esp(MyError.Message);
                return ErrorOut;
            }//  catch
            // Fixed failure text returned after the general catch has rolled back.
            ErrorOut = "@01#MSG#No Actualizo El Color Del Vehiculo%";
            return ErrorOut;
        }//  function
    }//  Class CNL_DB
}//  namespace
