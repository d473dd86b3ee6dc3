/*
 * Reads and writes an OleDb database through MyConnectionString_01, mostly by running stored
 * procedures whose positional '?' parameters begin with the company code MyCompania. Each method
 * opens and disposes its own connection and fills a DataTable. It then maps the first row, or
 * every row, into ty_ objects, strings or numbers. Exceptions are swallowed, and the caller gets a
 * fallback instead: an empty string, an empty list, null, false, zero or the 1900-01-01 sentinel.
 * Pasa_TJ007 parses a delimited message into several ref outputs. ChequeaUser depends on
 * Busca_Password to turn a typed password into the derived string it sends, and
 * actualiza_lectura_general_Act_I calls actualiza_lectura_estacion_Act_I once per station row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
namespace TELVADEX
{
    public partial class CNL_DB
    {

        #region Metodos Datos Locales
        #region Procesos de Comunicación con Padre
  
        #region Pasa_TJ007
        /// <summary>
        /// Parses a message whose third '#' block holds '^'-separated fields and routes each field
        /// to a split helper by its prefix. Returns true when the block structure is accepted and
        /// false otherwise; a field that is missing or fails to parse only leaves its own output at
        /// its default.
        /// </summary>
        public  bool Pasa_TJ007(string ii_MyDB, string ii_Data, ref ty_NumCalFrio rr_ENumCalFrio, ref long rr_Proximo_Sorteo, ref List<ty_U06Sorteo> rr_LEU06Sorteo, ref decimal rr_AcumAct, ref ty_Pago rr_EPago, string ii_Tipo)
        {
            // The split helpers are called on a separate new CNL_DB instance, not on this one.
            CNL_DB MyCNL_DB = new CNL_DB();
            Lib_BELRELOR MyLib = new Lib_BELRELOR();
            // Every ref output is reset before any parsing. On a false return, or when a field is
            // skipped, the caller therefore sees fresh defaults (new objects, zero, an empty list)
            // and not values left over from an earlier call.
            rr_ENumCalFrio = new ty_NumCalFrio();
            rr_Proximo_Sorteo = 0;
            rr_LEU06Sorteo = new List<ty_U06Sorteo>();
            rr_AcumAct = 0;
            rr_EPago = new ty_Pago();

            // Drops the first and last characters of the message, for example "[A#B#C]" becomes
            // "A#B#C". This line is outside any try, so input shorter than two characters makes
            // Substring throw out of the method.
            string MyMensaje = ii_Data.Substring(1, (ii_Data.Length - 2));
            string[] MyArr_Bloque = MyMensaje.Split('#');

            // Only a split of exactly three or four blocks is accepted, and the third block must
            // be non-empty. "A#B#C" gives three blocks and is accepted; "A#B" gives two and
            // returns false.
            if (((MyArr_Bloque.Length == 3) || (MyArr_Bloque.Length == 4) ) && (MyArr_Bloque[2] != ""))
            {
                // Fields are positional: index 0 is checked for TJ3, 1 for TJ5, 2 for 9021, 3 for
                // 9008f and 4 for 9008c or msg. Reordering them on the sending side breaks the
                // matching.
                string[] MyArrTrama = MyArr_Bloque[2].Split('^');
                // Each field has its own try so that a missing index or a field shorter than its
                // prefix throws only inside that block and is skipped. A message with two fields
                // still fills the first two outputs.
                try
                {
                    if (MyArrTrama[0].Substring(0, 3) == "TJ3")
                    {
                        rr_ENumCalFrio = MyCNL_DB.CalFrio_Split(MyArrTrama[0]);
                    }
                }
                catch (Exception) { }
                try
                {
                    if (MyArrTrama[1].Substring(0, 3) == "TJ5")
                    {
                        rr_Proximo_Sorteo =  MyCNL_DB.FProximo_Split(MyArrTrama[1]);
                    }
                }
                catch (Exception) { }
                try
                {
                    // The prefix compare is case-sensitive here. The field is split again on '$'
                    // so that U06Sorteo_Split receives one entry per element.
                    if (MyArrTrama[2].Substring(0, 4) == "9021")
                    {
                        string[] MyArrUltSorteo = MyArrTrama[2].Split('$');
                        rr_LEU06Sorteo = MyCNL_DB.U06Sorteo_Split(MyArrUltSorteo);
                    }
                }
                catch (Exception) { }
                try
                {
                    // ToLower makes this prefix match case-insensitive, so both "9008F..." and
                    // "9008f..." are accepted.
                    if (MyArrTrama[3].Substring(0, 5).ToLower() == "9008f")
                    {
                        rr_AcumAct = MyCNL_DB.AcumJP_Split(MyArrTrama[3]);
                    }
                }
                catch (Exception) { }
                // ii_Tipo is trimmed and uppercased, so " lga" also matches. A null ii_Tipo throws
                // here, because this test is not inside a try.
                if (ii_Tipo.ToString().Trim().ToUpper() == "LGA" )//GOTA DE AGUA
                {
                     try
                     {
                         // With type LGA, field 4 is read as a payment record. With any other
                         // type, the same position is read as a message, and only in that case is
                         // ii_MyDB used.
                         if (MyArrTrama[4].Substring(0, 5).ToLower() == "9008c")
                         {
                             rr_EPago = MyCNL_DB.Pago_Split(MyArrTrama[4]);
                         }
                     }
                     catch (Exception) { }
 
                }
                else
                {
                    try
                    {
                        if (MyArrTrama[4].Substring(0, 3).ToLower() == "msg")
                        {
                            // The boolean returned by Msg_Split is not used by this method.
                            Boolean MybMSG = MyCNL_DB.Msg_Split(ii_MyDB,MyArrTrama[4]);
                        }
                    }
                    catch (Exception) { }
                }
    
                // True means only that the block count and the third block passed the check, not
                // that any field matched its prefix.
                return true;
            }
            else
                return false;

        }
        #endregion

        #region lee_loteria_ticket
        /// <summary>
        /// Returns the loteria_9011 value from the first row that LLoteriaDTicket returns for the
        /// company, station, sequence and document. Returns "" when there are no rows or anything
        /// throws.
        /// </summary>
        public string lee_loteria_ticket(string ii_Estacion, string ii_Secuencia, string ii_Documento)
        {
            string MyAToken = "";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            long MyReg = 0;

            string MySQL = "EXEC LLoteriaDTicket ?,?,?,?";

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();

                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.CommandText = MySQL;
                    // OleDb binds '?' markers by position and ignores parameter names, so the
                    // order of these AddWithValue calls must match the procedure's parameter
                    // order. A null argument is sent as "".
                    MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                    MycmdLeer.Parameters.AddWithValue("?", ii_Estacion ?? "");
                    MycmdLeer.Parameters.AddWithValue("?", ii_Secuencia ?? "");
                    MycmdLeer.Parameters.AddWithValue("?", ii_Documento ?? "");
                    OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                    MyadpSQL3.SelectCommand = MycmdLeer;
                    MyadpSQL3.Fill(MyDT);
                    MyReg = MyDT.Rows.Count;
                    if (MyReg <= 0)
                    {
                        return MyAToken;
                    }

                    // Only the first row is read; any further rows are ignored.
                    MyAToken = MyDT.Rows[0]["loteria_9011"].ToString();

                    return MyAToken;
                }
            }
            catch (Exception) { }

            return MyAToken;
        }
        #endregion

        #region Lee_Reg9224c
        /// <summary>
        /// Lists every row that Lreg9224c returns for the company, with its three provider fields
        /// uppercased and trimmed. Returns an empty list when there are no rows.
        /// </summary>
        public List<ty_EReg9224c> Lee_Reg9224c()
        {
            string MySQL = "";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            List<ty_EReg9224c> ALEReg9224c = new List<ty_EReg9224c>();
            ty_EReg9224c MyEReg9224c = new ty_EReg9224c();

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    MySQL = " exec Lreg9224c ?";
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.CommandText = MySQL;
                    MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                    OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                    MyadpSQL3.SelectCommand = MycmdLeer;
                    MyadpSQL3.Fill(MyDT);
                    long MyReg = MyDT.Rows.Count;
                    if (MyReg <= 0)
                    {
                        return ALEReg9224c;
                    }
                    // If a row throws partway through, the catch below still returns the list,
                    // which then holds only the rows mapped before the failure.
                    for (int i = 0; i < MyReg; i++)
                    {
                        // A new object is created on every pass. Reusing the instance from before
                        // the loop would make every list entry the same object, holding the last
                        // row's values.
                        MyEReg9224c = new ty_EReg9224c();
                        MyEReg9224c.prov_servicio_9224c = MyDT.Rows[i]["prov_servicio_9224c"].ToString().ToUpper().Trim();
                        MyEReg9224c.proveedor_o_9224c = MyDT.Rows[i]["proveedor_o_9224c"].ToString().ToUpper().Trim();
                        MyEReg9224c.proveedor_c_9224c = MyDT.Rows[i]["proveedor_c_9224c"].ToString().ToUpper().Trim();
                        ALEReg9224c.Add(MyEReg9224c);
                    }

                    return ALEReg9224c;
                }
            }
            catch (Exception) { }

            return ALEReg9224c;
        }
        #endregion

        #region Lee_Prov_Est
        /// <summary>
        /// Returns the uppercased, trimmed prov_servicio_9224b from the first row that LProv_Est
        /// returns for the company and station, or "" when there are no rows or an error occurs.
        /// </summary>
        public string Lee_Prov_Est(string ii_Estacion)
        {
            string MySQL = "";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            List<ty_EReg9224c> ALEReg9224c = new List<ty_EReg9224c>();
            ty_EReg9224c MyEReg9224c = new ty_EReg9224c();

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    MySQL = " exec LProv_Est ?,?";
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.CommandText = MySQL;
                    MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                    MycmdLeer.Parameters.AddWithValue("?", ii_Estacion ?? "");
                    OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                    MyadpSQL3.SelectCommand = MycmdLeer;
                    MyadpSQL3.Fill(MyDT);
                    long MyReg = MyDT.Rows.Count;
                    if (MyReg <= 0)
                    {
                        return "";
                    }

                    int i = 0;

                    // Only row 0 is read, whatever the row count.
                    string MyValor = MyDT.Rows[i]["prov_servicio_9224b"].ToString().ToUpper().Trim();

                    return MyValor;
                }
            }
            catch (Exception) { }

            return "";
        }
        #endregion

        #region Pasa_DeLELoteria
        /// <summary>
        /// Linear search for the first entry whose loteria_9007 equals ii_Loteria. The comparison
        /// is ordinal and case-sensitive, with no trimming.
        /// </summary>
        public ty_ELoteria Pasa_DeLELoteria(string ii_Loteria, List<ty_ELoteria> ii_LELoteria)
        {
            ty_ELoteria Result = new ty_ELoteria();
            try
            {

                // A null list makes foreach throw; the exception is caught, and a new default
                // ty_ELoteria is returned, the same as when nothing matches.
                foreach (ty_ELoteria loteria in ii_LELoteria)
                {
                    if (loteria.loteria_9007 == ii_Loteria)
                    {
                        // The match is passed through Pasa_ELoteria, and that result is returned,
                        // not the list entry itself.
                        Result = Pasa_ELoteria(loteria);
                        return Result;
                    }
                }

            }
            catch (Exception) { }
            return Result;
        }
        #endregion
  
        #endregion

        #region Ultima Fecha de Corte
        /// <summary>
        /// Returns the latest fecha_fin_ value from table reg plus the given suffix, or 1900-01-01
        /// when the suffix is rejected, the table is empty, the value is unreadable or the query
        /// fails.
        /// </summary>
        public DateTime Busca_Ult_Fecha_Corte(string ii_Tabla)
        {
            string MySQL = "";
            // 1900-01-01 is the sentinel that callers receive for every failure case.
            DateTime MyResult = new DateTime(1900, 1, 1);
            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            // The suffix is concatenated into both the table name and the column names, which
            // cannot be sent as parameters. Only letters, digits and underscores are accepted, so
            // text such as "x; drop" returns the sentinel without running a query.
            if (ii_Tabla == null || !System.Text.RegularExpressions.Regex.IsMatch(ii_Tabla, "^[A-Za-z0-9_]+$"))
                return MyResult;

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    // For suffix "0100" this produces: Select Top 1 fecha_fin_0100 From reg0100
                    // order by fecha_fin_0100 desc. The descending order makes the single row the
                    // most recent date.
                    MySQL = " Select Top 1 fecha_fin_" + ii_Tabla + " From reg" + ii_Tabla + " order by fecha_fin_" + ii_Tabla + " desc ";
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.CommandText = MySQL;
                    OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                    MyadpSQL3.SelectCommand = MycmdLeer;
                    MyadpSQL3.Fill(MyDT);
                    long MyReg = MyDT.Rows.Count;
                    if (MyReg <= 0)
                    {
                        return MyResult;
                    }
                    int i = 0;
                    // The value goes through a string and Convert.ToDateTime under the current
                    // culture. A DB null becomes "" and throws; MyResult is assigned only after a
                    // successful conversion, so the sentinel is returned.
                    MyResult =  Convert.ToDateTime(MyDT.Rows[i]["fecha_fin_" + ii_Tabla].ToString().ToUpper().Trim());

                    return MyResult;
                }
            }
            catch (Exception) { }

            return MyResult;
        }
        #endregion

        #region Chequea Numero GANADORES
        /// <summary>
        /// Fills rr_EPremio with the date, draw number and ten prize numbers that LNumGanadores
        /// returns for a lottery and a date. Returns true only when at least one row exists and all
        /// rows parse.
        /// </summary>
        public Boolean Lee_Ganadores_9021(string ii_Loteria, DateTime ii_Fecha, ref ty_EPremio rr_EPremio)
        {
            string MySQL = "";
            Boolean MyResult = false;

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    MySQL = "EXEC LNumGanadores ?,?,?";
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.CommandText = MySQL;
                    MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                    MycmdLeer.Parameters.AddWithValue("?", ii_Loteria ?? "");
                    // In a .NET custom format, '/' is the current culture's date separator, so a
                    // culture that uses '.' sends yyyy.MM.dd instead.
                    MycmdLeer.Parameters.AddWithValue("?", ii_Fecha.ToString("yyyy/MM/dd"));
                    OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                    MyadpSQL3.SelectCommand = MycmdLeer;
                    MyadpSQL3.Fill(MyDT);
                    long MyReg = MyDT.Rows.Count;
                    if (MyReg <= 0)
                    {
                        MyResult = false;
                    }
                    else
                    {
                        // Every row overwrites the same fields, so when several rows come back,
                        // rr_EPremio ends up holding the last one.
                        for (int i = 0; i < MyReg; i++)
                        {
                            rr_EPremio.fecha = Convert.ToDateTime(MyDT.Rows[i]["fecha_9021"].ToString().Trim());
                            // int.Parse throws on an empty or non-numeric value, for example a DB
                            // null that has become "". Fields assigned before the failure stay in
                            // rr_EPremio, and the method returns false.
                            rr_EPremio.sorteo = int.Parse(MyDT.Rows[i]["sorteo_9021"].ToString().Trim());
                            rr_EPremio.premio_01 = int.Parse(MyDT.Rows[i]["premio_01_9021"].ToString().Trim());
                            rr_EPremio.premio_02 = int.Parse(MyDT.Rows[i]["premio_02_9021"].ToString().Trim());
                            rr_EPremio.premio_03 = int.Parse(MyDT.Rows[i]["premio_03_9021"].ToString().Trim());
                            rr_EPremio.premio_04 = int.Parse(MyDT.Rows[i]["premio_04_9021"].ToString().Trim());
                            rr_EPremio.premio_05 = int.Parse(MyDT.Rows[i]["premio_05_9021"].ToString().Trim());
                            rr_EPremio.premio_06 = int.Parse(MyDT.Rows[i]["premio_06_9021"].ToString().Trim());
                            rr_EPremio.premio_07 = int.Parse(MyDT.Rows[i]["premio_07_9021"].ToString().Trim());
                            rr_EPremio.premio_08 = int.Parse(MyDT.Rows[i]["premio_08_9021"].ToString().Trim());
                            rr_EPremio.premio_09 = int.Parse(MyDT.Rows[i]["premio_09_9021"].ToString().Trim());
                            rr_EPremio.premio_10 = int.Parse(MyDT.Rows[i]["premio_10_9021"].ToString().Trim());
                        }
                        // MyResult becomes true only after the loop finishes, so any parse failure
                        // leaves it false.
                        MyResult = true;
                    }
                    return MyResult;
                }
            }
            catch (Exception) 
            { }

            return MyResult;
        }
        #endregion

        #region Clave_Ready
        /// <summary>
        /// Asks PClaveReady_NL whether the user, code and type combination exists for the company
        /// and system, and returns true when at least one row comes back.
        /// </summary>
        public bool clave_ready_nl(string ii_Usuario, string ii_CMSG, string ii_Tipo)
        {
            string MySQL = "";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));
            long MyReg = 0;

            // The user and code are compared in uppercase and the type in lowercase. Any null
            // argument throws here, outside every try, and the exception reaches the caller.
            ii_Usuario = ii_Usuario.ToString().ToUpper().Trim();
            ii_CMSG = ii_CMSG.ToString().ToUpper().Trim();
            ii_Usuario = ii_Usuario.ToString().ToUpper().Trim();

            ii_Tipo = ii_Tipo.ToString().ToLower().Trim();
            MySQL = "EXEC PClaveReady_NL ?,?,?,?,?,?";

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    // The inner try catches failures to open, bind or fill and falls through to
                    // return false. The outer try covers constructing and disposing the
                    // connection.
                    try
                    {
                       MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MySistema ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Usuario);
                        // The same normalized user is bound to both the third and the fourth '?',
                        // so the procedure receives six values for its six markers.
                        MycmdLeer.Parameters.AddWithValue("?", ii_Usuario);
                        MycmdLeer.Parameters.AddWithValue("?", ii_CMSG);
                        MycmdLeer.Parameters.AddWithValue("?", ii_Tipo);
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        MyReg = MyDT.Rows.Count;

                        // Any row at all counts as success; no column of the result is read.
                        if (MyReg > 0)
                            return true;

                    }
                    catch (Exception) { }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as clave_ready_nl, against PClaveReady_Esp with five parameters and the user
        /// bound once.
        /// </summary>
        public bool clave_ready_Esp(string ii_Usuario, string ii_CMSG, string ii_Tipo)
        {
            string MySQL = "";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));
            long MyReg = 0;

            ii_Usuario = ii_Usuario.ToString().ToUpper().Trim();
            ii_CMSG = ii_CMSG.ToString().ToUpper().Trim();

            ii_Tipo = ii_Tipo.ToString().ToLower().Trim();
            // The five markers take, in order: company, system, user, code, type.
            MySQL = "EXEC PClaveReady_Esp ?,?,?,?,?";

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MySistema ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Usuario);
                        MycmdLeer.Parameters.AddWithValue("?", ii_CMSG);
                        MycmdLeer.Parameters.AddWithValue("?", ii_Tipo);
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        MyReg = MyDT.Rows.Count;

                        if (MyReg > 0)
                            return true;

                    }
                    catch (Exception) { }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region ChequeaUser
        /// <summary>
        /// Verifies a login by deriving the comparison string from the typed password and asking
        /// LChequeaUser for a matching row for the company, system and user.
        /// </summary>
        public bool ChequeaUser(string ii_user, string ii_PassWord, int ii_MyGBanca)
        {
            string MyUser = "";
            string MyPassWord = "";
            string MySQL = "";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));
            long MyReg = 0;
            // A null user or password throws here, before any try.
            MyUser = ii_user.Trim();
            // The password is trimmed and uppercased before it is derived, so "abc" and " ABC "
            // give the same derived string.
            MyPassWord = ii_PassWord.Trim().ToUpper();
            // Busca_Password turns the password into a digit string using ii_MyGBanca as its
            // weight, capped at 12 characters. That derived string, not the typed text, is sent as
            // the fourth parameter.
            MyPassWord = Busca_Password(MyPassWord, ii_MyGBanca, 12).Trim();
            MySQL = "EXEC LChequeaUser ?,?,?,?";
            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MySistema ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MyUser);
                        MycmdLeer.Parameters.AddWithValue("?", MyPassWord);
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        MyReg = MyDT.Rows.Count;

                        // Success means the procedure returned at least one row.
                        if (MyReg > 0)
                        {
                            return true;
                        }
                    }
                    catch (Exception) { }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        #endregion

        #region Update_Passwd
        /// <summary>
        /// Runs a parameterized UPDATE that sets password_0100 for the user within the current
        /// company and system. The value is written exactly as received; this method does not call
        /// Busca_Password.
        /// </summary>
        public void Update_Passwd(string ii_usuario, string ii_password)
        {
            string MySQL = "";

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.CommandText = MySQL;

                    OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                    try
                    {
                        // The markers are bound by position, so the password value has to be the
                        // first parameter added, to match the SET clause.
                        MySQL = " update reg0100 set password_0100 = ? where compania_0100 = ? and " +
                        " sistema_0100 = ? and " +
                        " usuario_0100 = ?";

                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", ii_password ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MySistema ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_usuario ?? "");
                        // The affected-row count is not returned, and all errors are swallowed. A
                        // caller cannot tell whether any row changed.
                        long dbReg = MycmdLeer.ExecuteNonQuery();

                    }
                    catch { }
                }
            }
            catch { }
        }
        #endregion

        #region Busca_Password
        /// <summary>
        /// Turns a password into a digit string: a weighted sum of character codes, scaled by the
        /// cube of ii_Gbanca, then the two halves of the digits are swapped, and the result is
        /// truncated when it is longer than ii_Len.
        /// </summary>
        public string Busca_Password(string ii_SPassword, int ii_Gbanca, int ii_Len)
        {
            string MyPassWord = "";
            string s  = "";
            double MyPass = -1;
            int i = -1;
            int l = -1;
            int b = -1;
            MyPass = 0;
            ii_SPassword = ii_SPassword.Trim();
            // l is at most ii_Len, so characters past that position do not affect the result.
            l = ii_SPassword.Trim().Length;

            if (l > ii_Len)
                l = ii_Len;
            // l is computed before this substitution, so for an empty password l stays 0, the loop
            // never reads the ".", MyPass stays 0 and the result is "0".
            if (ii_SPassword == "")
                ii_SPassword = ".";
            b = ii_Gbanca;
            for (i = 1; i <= l; i++)
            {
                // Each character's ASCII code is weighted by (l - i + b), so earlier characters
                // weigh more. Characters outside ASCII are encoded as '?', code 63. For "AB" with
                // b 2: 65*3 + 66*2 = 327.
                MyPass += (System.Text.Encoding.ASCII.GetBytes(ii_SPassword.Substring(i - 1, 1))[0]) * (l - i + b);
            }
            // Multiplies by b and then by b squared, that is by b cubed: 327 * 8 = 2616. A zero b
            // always gives "0", and a negative b gives a negative number with a leading '-'.
            MyPass = MyPass * b * Math.Pow(b ,2);
            // The double is formatted with default ToString. Large values can come out in exponent
            // notation containing "E+", and those characters are then swapped like digits.
            MyPassWord = MyPass.ToString().Trim();

            //Cajeando....
            l = MyPassWord.Length / 2;
            // Swaps the first l characters with the next l characters, where l is half the length
            // rounded down. "2616" becomes "1626"; for odd lengths the last character stays in
            // place, so "12345" becomes "34125".
            s = MyPassWord;
            char[] caja = s.ToCharArray();
            for (i = 0; i < l; i++)
            {
                caja[i] = s[l + i];
                caja[l + i] = s[i];
            }
            MyPassWord = new string(caja);
            MyPassWord = MyPassWord.Trim();
            // When the result is longer than ii_Len, Substring(1, ii_Len) skips the first
            // character. A 14-character result with ii_Len 12 keeps characters 1 to 12 and drops
            // both the first and the last.
            if ((MyPassWord.Length) > ii_Len)
                return ((MyPassWord.Substring(1, ii_Len)).Trim());
            return MyPassWord.Trim();
        }
        #endregion

        #region lee_Cuadre_Resumido
        /// <summary>
        /// Returns the summary sales totals that LCResumido reports for a station and group over a
        /// date range, mapped from the first row into a ty_EVenta. Returns null when there are no
        /// rows or anything fails, so callers must check for null.
        /// </summary>
        public ty_EVenta lee_Cuadre_Resumido(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Grupo, string ii_Estacion, bool ii_AutoFecha)
        {

            string MySQL = "";
            string MyFecha_Ini = "";
            string MyFecha_Fin = "";

            ty_EVenta ERVenta = new ty_EVenta();

            // An empty group or station is replaced by "%" before it is sent. A null is not
            // replaced, and the ?? below sends it as "".
            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Estacion == "")
                ii_Estacion = "%";
            // With ii_AutoFecha, both times are sent as given. Otherwise only the start date is
            // sent, and the end becomes 23:59:59 of its day, so the whole final day is covered.
            if (ii_AutoFecha)
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd  HH:mm:ss");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd  HH:mm:ss");
            }
            else
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59";
            }
            MySQL = "EXEC LCResumido ?,?,?,?,?";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Grupo ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MyFecha_Ini);
                        MycmdLeer.Parameters.AddWithValue("?", MyFecha_Fin);
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        long MyReg = MyDT.Rows.Count;
                        if (MyReg <= 0)
                        {
                            return null;
                        }
                        try
                        {
                            // estacion receives the value after substitution, so "%" when an empty
                            // station was requested.
                            ERVenta.estacion = ii_Estacion;
                            // int.Parse and decimal.Parse use the current culture and throw on
                            // empty or malformed text. Any failure here makes the method return
                            // null, not a partly filled object.
                            ERVenta.Cant_Ventas = int.Parse(MyDT.Rows[0]["CVentas"].ToString().Trim());
                            ERVenta.Cant_Anula = int.Parse(MyDT.Rows[0]["CNulos"].ToString().Trim());
                            ERVenta.Cant_Futuristas = int.Parse(MyDT.Rows[0]["CFuturistas"].ToString().Trim());
                            ERVenta.Futuristas = decimal.Parse(MyDT.Rows[0]["Futuristas"].ToString().Trim());
                            ERVenta.Ventas = decimal.Parse(MyDT.Rows[0]["Ventas"].ToString().Trim());
                            ERVenta.Boleto = decimal.Parse(MyDT.Rows[0]["Boleto"].ToString().Trim());
                            ERVenta.Recarga = decimal.Parse(MyDT.Rows[0]["Recarga"].ToString().Trim());
                            ERVenta.Valor_Gano = decimal.Parse(MyDT.Rows[0]["Ganadores"].ToString().Trim());
                            ERVenta.Ingreso_M = decimal.Parse(MyDT.Rows[0]["Ingresos_M"].ToString().Trim());
                            ERVenta.Ingreso_T = decimal.Parse(MyDT.Rows[0]["Ingresos_T"].ToString().Trim());
                            // The income adjustment is the sum of the two income columns; for
                            // example 120.50 and 30.00 give 150.50.
                            ERVenta.Ajuste_Ingreso = ERVenta.Ingreso_M + ERVenta.Ingreso_T;
                            ERVenta.Ajuste_Gasto = decimal.Parse(MyDT.Rows[0]["Gastos"].ToString().Trim());
                            return ERVenta;
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            return null;
        }
        #endregion


        #region lee_Cuadre_Resumido_Esp
        /// <summary>
        /// Like lee_Cuadre_Resumido, but against LCResumido_Esp, always with a whole-day date
        /// range, and only Ventas, Anulacion (from Nulos) and Valor_Gano are filled.
        /// </summary>
        public ty_EVenta lee_Cuadre_Resumido_Esp(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Grupo, string ii_Estacion)
        {

            string MySQL = "";

            ty_EVenta ERVenta = new ty_EVenta();

            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Estacion == "")
                ii_Estacion = "%";

            MySQL = "EXEC LCResumido_Esp ?,?,?,?,?";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Grupo ?? "");
                        // The start is sent as a date only and the end as 23:59:59 of the end
                        // date. Unlike the other summary methods, this one has no option to send
                        // the times as given.
                        MycmdLeer.Parameters.AddWithValue("?", ii_Fecha_Ini.ToString("yyyy/MM/dd"));
                        MycmdLeer.Parameters.AddWithValue("?", ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59");
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        long MyReg = MyDT.Rows.Count;
                        if (MyReg <= 0)
                        {
                            return null;
                        }
                        try
                        {
                            // Fields not assigned here keep the defaults of a new ty_EVenta.
                            ERVenta.estacion = ii_Estacion;
                            ERVenta.Ventas = decimal.Parse(MyDT.Rows[0]["Ventas"].ToString().Trim());
                            ERVenta.Anulacion = decimal.Parse(MyDT.Rows[0]["Nulos"].ToString().Trim());
                            ERVenta.Valor_Gano = decimal.Parse(MyDT.Rows[0]["Ganadores"].ToString().Trim());
                            return ERVenta;
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            return null;
        }
        #endregion

        #region lee_Venta_9014
        /// <summary>
        /// Returns the Ventas amount from the first row of LVTA9014 for a station, group and range.
        /// The same "%" substitution and date rules apply as in lee_Cuadre_Resumido.
        /// </summary>
        public decimal lee_Venta_9014(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Grupo, string ii_Estacion, bool ii_AutoFecha)
        {

            string MySQL = "";
            string MyFecha_Ini = "";
            string MyFecha_Fin = "";
            decimal MyResult = 0;

            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Estacion == "")
                ii_Estacion = "%";
            if (ii_AutoFecha)
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59";
            }
            MySQL = "EXEC LVTA9014 ?,?,?,?,?";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Grupo ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MyFecha_Ini);
                        MycmdLeer.Parameters.AddWithValue("?", MyFecha_Fin);
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        long MyReg = MyDT.Rows.Count;
                        // Zero is returned both when there are no rows and on any failure, so a
                        // caller cannot tell a real zero total from an error.
                        if (MyReg <= 0)
                        {
                            return 0;
                        }
                        try
                        {
                            MyResult = decimal.Parse(MyDT.Rows[0]["Ventas"].ToString().Trim());

                            return MyResult;
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            return 0;
        }
        #endregion

        #region lee_Cant_Venta_9014
        /// <summary>
        /// Returns the CVentas count from LCVTA9014, parsed as a decimal, with the same parameters,
        /// substitutions and zero-on-failure behavior as lee_Venta_9014.
        /// </summary>
        public decimal lee_Cant_Venta_9014(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, string ii_Grupo, string ii_Estacion, bool ii_AutoFecha)
        {

            string MySQL = "";
            string MyFecha_Ini = "";
            string MyFecha_Fin = "";
            decimal MyResult = 0;

            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Estacion == "")
                ii_Estacion = "%";
            if (ii_AutoFecha)
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd HH:mm:ss");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                MyFecha_Ini = ii_Fecha_Ini.ToString("yyyy/MM/dd");
                MyFecha_Fin = ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59";
            }
            MySQL = "EXEC LCVTA9014 ?,?,?,?,?";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Estacion ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Grupo ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", MyFecha_Ini);
                        MycmdLeer.Parameters.AddWithValue("?", MyFecha_Fin);
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        long MyReg = MyDT.Rows.Count;
                        if (MyReg <= 0)
                        {
                            return 0;
                        }
                        try
                        {
                            MyResult = decimal.Parse(MyDT.Rows[0]["CVentas"].ToString().Trim());
                            return MyResult;
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            return 0;
        }
        #endregion

        #region actualiza_lectura
        #region actualiza_lectura_general_Act
        /// <summary>
        /// Reads the company's stations from L9005_SE and runs actualiza_lectura_estacion_Act_I for
        /// each one with ii_Fecha and flag "L". Returns true when the loop finishes, and false when
        /// there are no stations or an exception escapes.
        /// </summary>
        public Boolean actualiza_lectura_general_Act_I(string ii_Fecha)
        {

            Lib_BELRELOR MyLib = new Lib_BELRELOR();
            string MySQL = "";

            MySQL = "EXEC L9005_SE ?";

            DataTable MyDT = new DataTable(Lee_DTName("DT01"));

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        MyConn.Open();

                        OleDbCommand MycmdLeer = MyConn.CreateCommand();
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        OleDbDataAdapter MyadpSQL3 = new OleDbDataAdapter();
                        MyadpSQL3.SelectCommand = MycmdLeer;
                        MyadpSQL3.Fill(MyDT);
                        long MyReg = MyDT.Rows.Count;
                        if (MyReg <= 0)
                        {
                            return false;
                        }
                        try
                        {
                            int i = 0;
                            while (i < MyReg)
                            {
                                try
                                {
                                    // The string this call returns is not examined, so a station
                                    // that reports an error message does not stop the loop. Each
                                    // call uses its own connection and transaction, so updates
                                    // already committed for earlier stations remain.
                                    actualiza_lectura_estacion_Act_I(MyDT.Rows[i]["estacion_9005"].ToString().Trim(), ii_Fecha, "L");
                                }
                                catch (System.Exception) 
                                {
                                    // Only an exception thrown here ends the loop early, for
                                    // example when the estacion_9005 column is missing. Stations
                                    // after that row are not processed.
                                    return false;
                                }
                                i++;
                            }
                            return true;
                        }
                        catch (Exception) { }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            return false;
        }
        #endregion

        #region actualiza_lectura_estacion_Act
        /// <summary>
        /// Runs I9005e inside a transaction for one station. Returns "" on commit, the exception
        /// message passed through Borra_Char_Esp when execution or connection setup throws, and a
        /// fixed message when the commit fails.
        /// </summary>
        public string actualiza_lectura_estacion_Act_I(string ii_estacion, string ii_fecha, string ii_Actualiza)
        {
            Boolean IsInTrans = false;
            string MyResult = "";
            long TESTReg = 0;

            string MySQL = "";
            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    // The transaction is started before the command is created and assigned to it
                    // on the next line. OleDb refuses to run a command on a connection with a
                    // pending local transaction unless the command's Transaction is set.
                    OleDbTransaction MyTrans = MyConn.BeginTransaction();
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.Transaction = MyTrans;

                    try
                    {
                        MySQL = "EXEC I9005e ?,?,?,?";

                        TESTReg = 0;
                        IsInTrans = false;
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_estacion ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_fecha ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Actualiza ?? "");

                        try
                        {
                            // Only this call's failure rolls back and returns the exception text;
                            // the number of affected rows is not checked.
                            TESTReg = MycmdLeer.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // Rollback is wrapped in its own try so that a failing rollback does
                            // not hide the original error message.
                            try
                            {
                                MyTrans.Rollback();
                            }
                            catch (Exception) { }
                            MyResult = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            return MyResult;
                        }
                        // If Commit throws, the outer catch tries a rollback, and control leaves
                        // the using block and reaches the fixed message below.
                        MyTrans.Commit();
                        return "";
                    }
                    catch (Exception) 
                    {
                        try
                        {
                            MyTrans.Rollback();
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception e)
            {
                MyResult = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                return MyResult;
            }

           MyResult = "@01#MSG#No Actualizo Automaticamente Las Estaciones%";

            return MyResult;
        }
        #endregion
      
        #region actualiza_lectura_estacion_Pas
        /// <summary>
        /// Runs I0023a in a transaction for the company and date. Returns true only after a
        /// successful commit and false on every failure.
        /// </summary>
        public Boolean actualiza_lectura_estacion_Pas_I(string ii_Fecha)
        {
            Boolean IsInTrans = false;
            string MyResult = "";

            long TESTReg = 0;

            string MySQL = "";
            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();
                    OleDbTransaction MyTrans = MyConn.BeginTransaction();
                    OleDbCommand MycmdLeer = MyConn.CreateCommand();
                    MycmdLeer.Transaction = MyTrans;

                    try
                    {
                        // 'L' is written into the SQL text itself, so only two '?' markers exist,
                        // and exactly two parameters must be bound.
                        MySQL = "EXEC I0023a ?,?,'L'";

                        TESTReg = 0;
                        IsInTrans = false;
                        MycmdLeer.CommandText = MySQL;
                        MycmdLeer.Parameters.AddWithValue("?", MyCompania ?? "");
                        MycmdLeer.Parameters.AddWithValue("?", ii_Fecha ?? "");


                        try
                        {
                            TESTReg = MycmdLeer.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            try
                            {
                                MyTrans.Rollback();
                            }
                            catch (Exception) { }
                            MyResult = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                            // On failure only false reaches the caller; the error text is not
                            // passed out.
                            return false;
                        }
                        MyTrans.Commit();
                        return true;
                    }
                    catch (Exception) { try { MyTrans.Rollback(); } catch (Exception) { } }
                }
            }
            catch (Exception e)
            {
                MyResult = new Lib_BELRELOR().Borra_Char_Esp(e.Message);
                return false;
            }
            MyResult = "@01#MSG#No Actualizo Automaticamente Las Estaciones%";
            return false;
        }
        #endregion
        #endregion

        #region Lee_LEGrupoLot_Esp
        /// <summary>
        /// Lists the lottery groups that LGrupoLot_TA returns for the company, with code and
        /// description uppercased and trimmed. Returns null, not an empty list, when there are no
        /// rows or anything throws.
        /// </summary>
        public List<ty_EGrupoLot_Esp> Lee_LEGrupoLot_Esp_odb()
        {
            Lib_BELRELOR MyLib = new Lib_BELRELOR();

            string MySQL = "";
            string MyComp = Lee_DTName("");
            // The table name is built as "DT01" followed by Lee_DTName(""), unlike the other
            // methods, which pass "DT01" into Lee_DTName.
            DataTable MyDT01 = new DataTable("DT01" + MyComp);


            List<ty_EGrupoLot_Esp> ALEGrupoLot_Esp = new List<ty_EGrupoLot_Esp>();

            try
            {
                using (OleDbConnection MyConn = new OleDbConnection(MyConnectionString_01))
                {
                    MyConn.Open();

                    MySQL = "exec LGrupoLot_TA ?";
                    OleDbCommand MycmdLeer01 = MyConn.CreateCommand();
                    MycmdLeer01.CommandText = MySQL;
                    MycmdLeer01.Parameters.AddWithValue("?", MyCompania ?? "");
                    OleDbDataAdapter MyadpSQL01 = new OleDbDataAdapter();
                    MyadpSQL01.SelectCommand = MycmdLeer01;
                    MyadpSQL01.Fill(MyDT01);

                }
                // The rows are mapped after the using block has closed the connection. This works
                // because the filled DataTable holds its own copy of the rows.
                long MyReg = MyDT01.Rows.Count;
                if (MyReg <= 0)
                {
                    return null;
                }
                // An exception in this loop goes to the catch and returns null, discarding any
                // groups already mapped; Lee_Reg9224c instead returns its partial list.
                for (int j = 0; j < MyReg; j++)
                {
                    ty_EGrupoLot_Esp MyEGrupoLot_Esp = new ty_EGrupoLot_Esp();
                    MyEGrupoLot_Esp.grupo_9007b = MyDT01.Rows[j]["grupo_9007b"].ToString().ToUpper().Trim();
                    MyEGrupoLot_Esp.descr_9007b = MyDT01.Rows[j]["descr_9007b"].ToString().ToUpper().Trim();
                    ALEGrupoLot_Esp.Add(MyEGrupoLot_Esp);

                }

                return ALEGrupoLot_Esp;


            }
            catch (Exception)
            {
            }
            return null;
        }
        #endregion
     

       
        #endregion
    }
}
