/*
 * Saves and reads lottery-administration records through an OleDb connection built from
 * MyConnectionString_01, with every statement scoped to the company in MyCompania. Write methods
 * open a transaction and run one stored-procedure call. They return an empty string after a
 * commit, or an error text otherwise. Read methods fill a DataTable, copy rows into typed objects
 * or decimals, and return null, 0 or an "@01#…%" text when there are no rows or an error occurs.
 * Text values go into SQL literals only after Escapa_Comilla_Sql doubles their quotes. The image
 * save methods first call the matching image reader, and whether it returns null decides between
 * the insert and update procedures. GrabaFile also writes the request/response pair to disk after
 * its database step.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Data;

using Npgsql;
using System.Web.Services;
using System.Data.Common;
using static System.Net.Mime.MediaTypeNames;


namespace TELVADEX
{
    public partial class CNL_DB
    {
        //-------------------------------Config Nacional Loteria Menu 9----------

        private static string Escapa_Comilla_Sql(object ii_Valor)
        {
            // Convert.ToString turns any value, including numbers and null (which becomes an empty
            // string), into text. Each single quote is then doubled so the value can sit inside a
            // '...' SQL literal: D'Oro becomes D''Oro. Every method below wraps user or record
            // text with this before concatenating it into a statement.
            return Convert.ToString(ii_Valor).Replace("'", "''");
        }

        public string Inserta_Consorcio (ty_EConsorcio ii_EConsorcio,string ii_usuario,string ii_mode)
        {
            bool WTransactionStarted = false;
            string WMySQLnl = "";

            long NroRegistro = 0;

            string MySQL = "";
            string WModelo = "I9002";
            // Only the exact value "a" selects the insert procedure; any other value, including
            // null or "m", selects the update procedure.
            if (ii_mode == "a")
            {
                WModelo = "I9002"; //Insertar 
            }
            else
            {
                WModelo = "U9002"; //Actualizar 
            }
            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();
                    // The command must be given the transaction, because OleDb refuses to run a
                    // command on a connection that has a pending local transaction unless the
                    // command is enlisted in it.
                    OleDbTransaction WTransaction = MyConnection.BeginTransaction();
                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.Transaction = WTransaction;
                    try
                    {
                        // Arguments are positional, so their order must match the procedure's
                        // parameter list: company first, then the record fields, then the user
                        // last. Text fields are quoted and escaped. licencia_cant,
                        // max_venta_x_dia, latitud, longitud and altitud are appended unquoted
                        // through their ToString form.
                        MySQL = "EXEC " + WModelo +
                                "'" + Escapa_Comilla_Sql(MyCompania) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.consorcio_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.descr_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.direccion_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.telefono_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.sub_barrio_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.statu_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.tipo_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.propietario_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.cedula_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.pasaporte_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.rnc_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.pro_tel_reci_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.pro_tel_casa_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.pro_tel_celu_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.pro_tel_traba_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.responsable_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.res_tel_casa_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.res_tel_celu_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.res_tel_traba_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.email_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.facebook_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.twitter_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.t_whatsapp_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.licencia_num_9002) + "'," +
                                ii_EConsorcio.licencia_cant_9002.ToString() + ",'" +
                                Escapa_Comilla_Sql(ii_EConsorcio.lic_fecha_ini_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.lic_fecha_fin_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.ruta_9002) + "'" +
                                ",'" + Escapa_Comilla_Sql(ii_EConsorcio.zona_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.comentario_1_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.comentario_2_9002) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.comentario_3_9002) + "'," +
                                ii_EConsorcio.max_venta_x_dia_9002 + " ," +
                                ii_EConsorcio.latitud_9002.ToString() + " ," +
                                ii_EConsorcio.longitud_9002.ToString() + " ," +
                                ii_EConsorcio.altitud_9002.ToString() + " ," +
                                "'" + Escapa_Comilla_Sql(ii_usuario) +
                                "'";

                        NroRegistro = 0;
                        WTransactionStarted = false;
                        MyCommand.CommandText = MySQL;
                        try
                        {
                            // The affected-row count is stored, but success is decided only by
                            // whether the call throws. A call that affects zero rows still reaches
                            // the commit.
                            NroRegistro = MyCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)//Llego aqui si no Inserta
                        {
                            // The rollback has its own empty catch so that a failing rollback
                            // cannot replace the original database error, which is what the caller
                            // receives.
                            try { WTransaction.Rollback(); }
                            catch (Exception) { }
                            // The message is returned after Borra_Char_Esp but without the
                            // "@01#MSG#…%" wrapping that GrabaFile adds. Callers therefore see raw
                            // provider text here.
                            WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return (WMySQLnl);
                        }
                        WTransaction.Commit();//Si inserta
                        return ("");

                    }
                    catch (Exception)
                    {
                        // Reached when the statement cannot be built (for example a null
                        // ii_EConsorcio) or when Commit throws. After the rollback, control leaves
                        // the using block and returns the fixed message below.
                        try { WTransaction.Rollback(); }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures to open the connection or begin the transaction. No transaction
                // exists yet at that point.
                WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (WMySQLnl);
            }

            WMySQLnl = "@01#MSG#No Actualizo el consorcio%";
            return (WMySQLnl);
        }
        /// <summary>
        /// Runs the caller's SQL text exactly as given and maps columns consorcio_9002a and
        /// foto_9002a into image objects. It returns null both when no row matches and when
        /// anything throws, so a null result cannot tell "missing" apart from "failed".
        /// Inserta_ImagenConsorcio treats null as "missing".
        /// </summary>
        public List<ty_EConsorcioImagen> Lee_ImagenConsorcio( string ii_MySQL)
        {
            // The table name comes from Lee_DTName called on a new CNL_DB instance, not on this
            // one.
            DataTable Mydt = new DataTable(new CNL_DB().Lee_DTName("DT01"));
            List<ty_EConsorcioImagen> MyE9001L = new List<ty_EConsorcioImagen>();

            try
            {
                ty_EConsorcioImagen MyE9001;
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.CommandText = ii_MySQL;
                    OleDbDataAdapter MyData = new OleDbDataAdapter();
                    MyData.SelectCommand = MyCommand;
                    MyData.Fill(Mydt);

                    long NroRegistros = Mydt.Rows.Count;

                    if (NroRegistros > 0)
                    {
                        for (int i = 0; i < NroRegistros; i++)
                        {
                            MyE9001 = new ty_EConsorcioImagen();

                            // The result set must contain a column named consorcio_9002a. If it
                            // does not, the indexer throws and the whole call returns null.
                            MyE9001.consorcio_9002a = Mydt.Rows[i]["consorcio_9002a"].ToString().Trim();

                            // A database NULL photo becomes a null array. Any other value is cast
                            // straight to byte[], so the column must come back as binary data, or
                            // the cast throws and the method returns null.
                            MyE9001.foto_9002a = Mydt.Rows[i]["foto_9002a"] == DBNull.Value ? null : (byte[])Mydt.Rows[i]["foto_9002a"];
                            MyE9001L.Add(MyE9001);
                        }
                        return MyE9001L;
                    }
                    else
                    {
                        // An empty result gives null rather than an empty list, and the save path
                        // depends on that to choose insert.
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {

                return null;
            }


        }
        /// <summary>
        /// The incoming ii_mode is always overwritten. The mode is decided by looking up an
        /// existing row for this company and consorcio on a separate connection before the write
        /// transaction starts.
        /// </summary>
        public string Inserta_ImagenConsorcio(ty_EConsorcioImagen ii_EConsorcio, string ii_usuario, string ii_mode)
        {

            bool WTransactionStarted = false;

            string WMySQLnl = "";




            string WModelo = "I9002a";

            // The lookup uses the same company and consorcio values that the procedure call
            // receives, with quotes doubled.
            string ii_MySQL = "select * from reg9002a where compania_9002a = '" + Escapa_Comilla_Sql(MyCompania) + "' and consorcio_9002a = '" + Escapa_Comilla_Sql(ii_EConsorcio.consorcio_9002a) + "'";
            // Null means no row was found, but it also means the lookup threw. In both cases the
            // insert procedure I9002a is used; otherwise U9002a is used.
            if (Lee_ImagenConsorcio( ii_MySQL) == null)//NO EXISTE
            {
                ii_mode = "a";
            }
            else
                ii_mode = "m";


            long NroRegistro = 0;

            string MySQL = "";

            if (ii_mode == "a")
            {
                WModelo = "I9002a"; //Insertar 
            }
            else
            {
                WModelo = "U9002a"; //Actualizar 
            }
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction WTransaction = MyConnection.BeginTransaction();
                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.Transaction = WTransaction;

                    try
                    {

                        // The company and consorcio are inlined as literals, while the image goes
                        // through the single "?" placeholder. OleDb binds parameters by position,
                        // so the "@Imagen" name has no effect on binding.
                        MySQL = "EXEC " + WModelo +
                                "'" + Escapa_Comilla_Sql(MyCompania) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EConsorcio.consorcio_9002a) + "'" +
                                " ,?";
                        NroRegistro = 0;
                        WTransactionStarted = false;
                        MyCommand.CommandText = MySQL;
                        if (ii_EConsorcio.foto_9002a != null)
                        {
                            // The parameter size is the array length, so a 2048-byte photo is
                            // declared as LongVarBinary of size 2048.
                            OleDbParameter imgParam = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, ii_EConsorcio.foto_9002a.Length);

                            imgParam.Value = ii_EConsorcio.foto_9002a;
                            MyCommand.Parameters.Add(imgParam);
                        }
                        else
                        {
                            // A null photo still adds a parameter, holding DBNull with size 1, so
                            // the "?" placeholder always has a value bound to it.
                            OleDbParameter imgParam = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, 1);

                            imgParam.Value = DBNull.Value;
                            MyCommand.Parameters.Add(imgParam);
                        }

                        try
                        {
                            NroRegistro = MyCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)//Llego aqui si no Inserta
                        {
                            try { WTransaction.Rollback(); }
                            catch (Exception) { }
                            WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return (WMySQLnl);
                        }

                        // The commit is reached only if ExecuteNonQuery did not throw; the row
                        // count is not examined.
                        WTransaction.Commit();//Si inserta
                        return ("");
                    }
                    catch (Exception)
                    {
                        // Covers failures while building the parameter or committing. Execution
                        // then falls through to the fixed image message below.
                        try { WTransaction.Rollback(); }
                        catch (Exception) { }

                    }
                }
            }
            catch (Exception ex)
            {
                WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (WMySQLnl);
            }
           
            // Returned only after the inner catch has rolled back. Direct execution failures
            // return their own message earlier.
            WMySQLnl = "@01#MSG#No Actualizo la imagen de consorcio%";
            return (WMySQLnl);
        }

        /// <summary>
        /// Works the same way as Lee_ImagenConsorcio but for columns banca_9003a and foto_9003a. It
        /// returns null for an empty result and for any exception, and Inserta_ImagenBanca reads
        /// null as "no row yet".
        /// </summary>
        public List<ty_EBancaImagen> Lee_ImagenBanca(string ii_MySQL)
        {
            DataTable Mydt = new DataTable(new CNL_DB().Lee_DTName("DT01"));
            List<ty_EBancaImagen> MyE9001L = new List<ty_EBancaImagen>();

            try
            {
                ty_EBancaImagen MyE9001;
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.CommandText = ii_MySQL;
                    OleDbDataAdapter MyData = new OleDbDataAdapter();
                    MyData.SelectCommand = MyCommand;
                    MyData.Fill(Mydt);

                    long NroRegistros = Mydt.Rows.Count;

                    if (NroRegistros > 0)
                    {
                        for (int i = 0; i < NroRegistros; i++)
                        {
                            MyE9001 = new ty_EBancaImagen();

                            // A missing banca_9003a column throws, and the method then returns
                            // null.
                            MyE9001.banca_9003a = Mydt.Rows[i]["banca_9003a"].ToString().Trim();
                               
                            // DBNull becomes a null array. Otherwise the value must be a byte[] or
                            // the cast throws.
                            MyE9001.foto_9003a = Mydt.Rows[i]["foto_9003a"] == DBNull.Value ? null : (byte[])Mydt.Rows[i]["foto_9003a"];
                            MyE9001L.Add(MyE9001);
                        }
                        return MyE9001L;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {

                return null;
            }


        }
        /// <summary>
        /// Follows the same flow as Inserta_ImagenConsorcio, using table reg9003a and procedures
        /// I9003a/U9003a. The ii_mode argument is replaced by the result of the existence lookup.
        /// </summary>
        public string Inserta_ImagenBanca(ty_EBancaImagen ii_EBanca, string ii_usuario, string ii_mode)
        {

            string WModelo = "I9003a";

            string ii_MySQL = "select * from reg9003a where compania_9003a = '" + Escapa_Comilla_Sql(MyCompania) + "' and banca_9003a = '" + Escapa_Comilla_Sql(ii_EBanca.banca_9003a) + "'";
            // A lookup failure also returns null here, which routes the call to the insert
            // procedure.
            if (Lee_ImagenBanca( ii_MySQL) == null)//NO EXISTE
            {
                ii_mode = "a";
            }
            else
                ii_mode = "m";

            string WMySQLnl = "";
            long NroRegistro = 0;

            string MySQL = "";

            if (ii_mode == "a")
            {
                WModelo = "I9003a"; //Insertar 
            }
            else
            {
                WModelo = "U9003a"; //Actualizar 
            }
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction WTransaction = MyConnection.BeginTransaction();
                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.Transaction = WTransaction;

                    try
                    {

                        // Company and banca are inlined literals and the photo binds to the single
                        // positional "?" placeholder.
                        MySQL = "EXEC " + WModelo +
                                "'" + Escapa_Comilla_Sql(MyCompania) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_EBanca.banca_9003a) + "'" +
                                " ,?";
                        NroRegistro = 0;
                        MyCommand.CommandText = MySQL;
                        if (ii_EBanca.foto_9003a != null)
                        {
                            // The declared size equals the photo's byte count.
                            OleDbParameter imgParam = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, ii_EBanca.foto_9003a.Length);

                            imgParam.Value = ii_EBanca.foto_9003a;
                            MyCommand.Parameters.Add(imgParam);
                        }
                        else
                        {
                            // When there is no photo, DBNull is bound with size 1 so the
                            // placeholder is still filled.
                            OleDbParameter imgParam = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, 1);

                            imgParam.Value = DBNull.Value;
                            MyCommand.Parameters.Add(imgParam);
                        }

                        try
                        {
                            NroRegistro = MyCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)//Llego aqui si no Inserta
                        {
                            try { WTransaction.Rollback(); }
                            catch (Exception) { }
                            WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return (WMySQLnl);
                        }

                        WTransaction.Commit();//Si inserta
                        return ("");
                    }
                    catch (Exception)
                    {
                        // Reached when building the parameter or committing throws. The method
                        // then returns the fixed banca message.
                        try { WTransaction.Rollback(); }
                        catch (Exception) { }

                    }
                }
            }
            catch (Exception ex)
            {
                WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (WMySQLnl);
            }

            WMySQLnl = "@01#MSG#No Actualizo la imagen de banca%";
            return (WMySQLnl);
        }
       
        public string Pasa_Motivo_Anulacion(bool ii_Directo)
        {

            string MySQL = "";
            DataTable Mydt = new DataTable(Lee_DTName("DT01"));
            String _Xml = "";

            string WMySQLnl = "";
            string MyLinea = "";

            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();
                    MySQL = " exec LMotAnulaT " +
                            "'" + Escapa_Comilla_Sql(MyCompania) + "'";

                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.CommandText = MySQL;
                    OleDbDataAdapter MyData = new OleDbDataAdapter();
                    MyData.SelectCommand = MyCommand;
                    MyData.Fill(Mydt);

                    long NroRegistros = Mydt.Rows.Count;

                    // With no rows, the direct caller gets an explanatory "@01" text and the
                    // embedded caller gets an empty string.
                    if (NroRegistros <= 0)
                    {
                        if (ii_Directo)
                            return "@01#LMAT#No Existen Motivo De Anulacion Activa%";
                        else
                            return "";
                    }
                    // NroCampos must equal the number of WDataSplit entries filled below. Adding a
                    // field means raising it too, or the index assignment throws.
                    int NroCampos = 4;
                    string[] WDataSplit;
                    WDataSplit = new string[NroCampos];
                    string WSepara = "";
                    MyLinea = "";
                    // Primera is set once, outside the row loop, so only the very first field of
                    // the whole output has no separator.
                    bool Primera = false;
                    Primera = true;
                    for (int i = 0; i < NroRegistros; i++)

                    {
                        WDataSplit = new string[NroCampos];
                        WDataSplit[0] = "9206";

                        WDataSplit[1] = Mydt.Rows[i]["motivo_anula_9206"].ToString().ToUpper().Trim();
                        WDataSplit[2] = Mydt.Rows[i]["descr_9206"].ToString().ToUpper().Trim();
                        WDataSplit[3] = Mydt.Rows[i]["grupo_9206"].ToString().ToUpper().Trim();

                        MyLinea = "";
                        // Within a row, fields are joined with "|", and a "$" comes before the
                        // first field of every row after the first. Two rows (a, x, g) and (b, y,
                        // h) give "9206|A|X|G$9206|B|Y|H".
                        for (int j = 0; j < NroCampos; j++)
                        {
                            WSepara = "|";
                            if (j == 0)
                            {
                                WSepara = "$";
                            }
                            if (Primera)
                            {
                                Primera = false;
                                WSepara = "";
                            }
                            MyLinea = MyLinea + WSepara + WDataSplit[j];
                        }
                        _Xml = _Xml + MyLinea;

                    }
                    // The "@00#LMAT#" prefix and "%" suffix are added only for direct callers.
                    // Embedded callers get the bare delimited rows.
                    if (ii_Directo)
                        _Xml = "@00#LMAT#" + _Xml + "%";
                    return (_Xml);
                }

            }
            catch (Exception ex)
            {
                // Any read or mapping error is swallowed here, and the code below turns it into
                // the ii_Directo-dependent result.
                int Paso = 0;
            }

            if (ii_Directo)
                return "@01#LMAT#Tiene Problema Al Leer Motivo De Anulacion Activa%";
            else
                return "";
        }
        public String GrabaFile(String ii_Nombre,String ii_Entrada_Ori,String ii_Salida_Ori,E_Reg9411 ii_Reg9411)
        {
            // A null ii_Entrada_Ori or ii_Salida_Ori throws here, before any try block, so that
            // exception reaches the caller.
            ii_Entrada_Ori = ii_Entrada_Ori.Trim();
            ii_Salida_Ori = ii_Salida_Ori.Trim();
            Lib_BELRELOR Librolotera = new Lib_BELRELOR();

            String WMySQLnl = "";
            bool WTransactionStarted = false;


            try
            {
                DataTable WDt = new DataTable(Lee_DTName("DT01"));
                OleDbDataAdapter WData = new OleDbDataAdapter();

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    OleDbTransaction WTransaction = MyConnection.BeginTransaction();
                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.Transaction = WTransaction;

                    try
                    {
                        //Grabar Fecha
                        string MySQL = "exec LFecha_DB ";
                        // LFecha_DB runs inside the same transaction. Its first column of the
                        // first row is used as the response time.
                        MyCommand.CommandText = MySQL;
                        WDt = new DataTable(Lee_DTName("DT01"));
                        WData = new OleDbDataAdapter();
                        WData.SelectCommand = MyCommand;
                        WData.Fill(WDt);
                        long NroRegistros = WDt.Rows.Count;
                        // The local clock is kept if LFecha_DB returns no row or its value is not
                        // a DateTime, because the failed cast is swallowed.
                        DateTime WFecha = DateTime.Now;
                        if (NroRegistros > 0)
                        {
                            try
                            {
                                WFecha = (DateTime)WDt.Rows[0][0];
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // ii_Reg9411 is changed in place, so the caller sees the new
                        // repuesta_fecha_9411, tiempo_respuesta_9411 and serial_9411 after the
                        // call.
                        ii_Reg9411.repuesta_fecha_9411 = WFecha;
                        // The elapsed time is whatever Dif_En_Fecha returns for the response date
                        // against peti_fecha_9411 with the "S" option. This same value is later
                        // written to the table and embedded in the disk line.
                        ii_Reg9411.tiempo_respuesta_9411 =Librolotera.Dif_En_Fecha(ii_Reg9411.repuesta_fecha_9411,ii_Reg9411.peti_fecha_9411 ,"S");
                        
                        string WSerial = "";
                        // The default serial is the response timestamp as 17 digits: year, month,
                        // day, hour, minute, second and milliseconds. Two calls within the same
                        // millisecond therefore produce the same default.
                        WSerial = ii_Reg9411.repuesta_fecha_9411.ToString("yyyyMMddHHmmssfff");
                        ii_Reg9411.serial_9411 = WSerial;
                        // The text of GSQIT01 is run as the command. The returned Serial_G
                        // replaces the timestamp serial only when a row comes back with a
                        // non-empty value.
                        MyCommand.CommandText = "GSQIT01";
                        WDt = new DataTable(Lee_DTName("DT01"));
                        WData = new OleDbDataAdapter();
                        WData.SelectCommand = MyCommand;
                        WData.Fill(WDt);
                        NroRegistros = WDt.Rows.Count;
                        if (NroRegistros > 0)
                            WSerial = WDt.Rows[0]["Serial_G"].ToString().Trim();
                        if (WSerial != "")
                            ii_Reg9411.serial_9411 = WSerial;
                        // Arguments are positional: company, serial, request
                        // type/date/serial/content, response type/date/serial/content, and then
                        // elapsed time unquoted. Both dates are formatted down to seconds, so the
                        // milliseconds kept in the default serial are not part of these columns.
                        MySQL = " I9411 " +
                                        "'" + Escapa_Comilla_Sql(MyCompania) + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.serial_9411) + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.peti_tipo_9411)  + "'," +
                                        "'" + ii_Reg9411.peti_fecha_9411.ToString("yyyy-MM-dd HH:mm:ss")  + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.peti_serial_9411) + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.peti_contenido_9411)  + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.repuesta_tipo_9411)  + "'," +
                                        "'" + ii_Reg9411.repuesta_fecha_9411.ToString("yyyy-MM-dd HH:mm:ss") + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.repuesta_serial_9411)  + "'," +
                                        "'" + Escapa_Comilla_Sql(ii_Reg9411.repuesta_contenido_9411)  + "'," +
                                        ii_Reg9411.tiempo_respuesta_9411  + 
                                        "";

                        MyCommand.CommandText = MySQL;
                        WTransactionStarted = false;

                        try
                        {
                            // The commit follows the insert directly. If either one throws, the
                            // catch rolls back and reports a generic message instead of the
                            // provider's text.
                            NroRegistros = MyCommand.ExecuteNonQuery();
                            WTransactionStarted = true;
                            WTransaction.Commit();//Si inserta
                        }
                        catch (Exception)
                        {
                            WTransactionStarted = false;
                            try
                            {
                                WTransaction.Rollback();
                            }
                            catch (Exception)
                            {

                            }
                            WMySQLnl = "@01#MSG#Tiene Problema Al Grabar El Mensaje%";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures in the LFecha_DB or GSQIT01 reads or in building the
                        // statement. Unlike the Inserta_ methods, the text is wrapped as
                        // "@01#MSG#<message>%".
                        WMySQLnl = Librolotera.Borra_Char_Esp(ex.Message);
                        WMySQLnl = "@01#MSG#" + WMySQLnl.Trim() + "%";
                        try
                        {
                            WTransaction.Rollback();
                        }
                        catch (Exception)
                        {


                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures opening the connection or beginning the transaction, and uses
                // the same "@01#MSG#" wrapping.
                WMySQLnl = Librolotera.Borra_Char_Esp(ex.Message);
                WMySQLnl = "@01#MSG#" + WMySQLnl.Trim() + "%";

            }

            // The disk line is input, then "<T", the elapsed time, ">" and the output. With input
            // "ABC", elapsed 3 and output "XYZ" it is "ABC<T3>XYZ". If the database step failed
            // before the elapsed time was computed, the value already held in ii_Reg9411 is used.
            string MyLinea=ii_Entrada_Ori + "<T" + 
                             ii_Reg9411.tiempo_respuesta_9411.ToString() + ">" + ii_Salida_Ori.Trim();
  
            // This write is not inside any try block, so an exception from GrabaFile_Disco reaches
            // the caller instead of becoming a returned message.
            Librolotera.GrabaFile_Disco(ii_Nombre,MyLinea);
            return WMySQLnl;

        }

        /// <summary>
        /// Calls LANU9014 and returns its "Nulos" value for the company, station, group and date
        /// range. It returns 0 when there are no rows, when the value does not parse as a decimal,
        /// or when any database error occurs, so 0 does not by itself mean zero cancellations.
        /// </summary>
        public decimal lee_Anulaciones_9014(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Grupo, String ii_Estacion)
        {


            string MySQL = "";
            decimal WMyReturn = 0;

            // Only an empty string is swapped for "%". A null group or station reaches the call as
            // an empty literal, through Escapa_Comilla_Sql.
            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Estacion == "")
                ii_Estacion = "%";

            // The end date gets " 23:59:59" so the whole final day is included. For ini and fin on
            // the same day the range runs from that day's 00:00:00 to 23:59:59, and the time parts
            // of the DateTime arguments are ignored.
            MySQL = " LANU9014  "
                + "'" + Escapa_Comilla_Sql(MyCompania) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Estacion) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Grupo) + "'" +
                ",'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'"
                + ",'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59'";
            DataTable Mydt = new DataTable(Lee_DTName("DT01"));

            
            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {
                        MyConnection.Open();
                        OleDbCommand MyCommand = MyConnection.CreateCommand();
                        MyCommand.CommandText = MySQL;
                        OleDbDataAdapter MyData = new OleDbDataAdapter();
                        MyData.SelectCommand = MyCommand;
                        MyData.Fill(Mydt);

                        long NroRegistros = Mydt.Rows.Count;

                        if (NroRegistros <= 0)
                        {
                            return 0;
                        }
                        try
                        {
                            // Only the first row is read. Its Nulos value is converted to text and
                            // parsed, and a parse failure falls through to the final return 0.
                            WMyReturn = decimal.Parse(Mydt.Rows[0]["Nulos"].ToString().Trim());
                            return WMyReturn;

                        }
                        catch (Exception)
                        {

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


            return 0;
        }
        /// <summary>
        /// Calls LCResumido_Consorcio and copies Ventas, Recarga and Ganadores from the first row
        /// into one summary object. It returns null for no rows, for any failure to parse one of
        /// the three values, or for any database error.
        /// </summary>
        public ty_EVenta_XConsorcio lee_Cuadre_Resumido_XConsorcio(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Grupo, String ii_consorcio)
        {


            string MySQL = "";

            ty_EVenta_XConsorcio WMyReturn = new ty_EVenta_XConsorcio();
            if (ii_Grupo == "")
                ii_Grupo = "%";
            // An empty consorcio becomes "%", and that same "%" is what ends up in the returned
            // object's consorcio field.
            if (ii_consorcio == "")
                ii_consorcio = "%";

            // The argument order (company, consorcio, group, start, end) matches the other
            // per-consorcio readers below. The end date is extended to 23:59:59 of its day.
            MySQL = " LCResumido_Consorcio  "
                + "'" + Escapa_Comilla_Sql(MyCompania) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_consorcio) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Grupo) + "'" +
                ",'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'"
                + ",'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59'";
            DataTable Mydt = new DataTable(Lee_DTName("DT01"));

            
            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {
                        MyConnection.Open();
                        OleDbCommand MyCommand = MyConnection.CreateCommand();
                        MyCommand.CommandText = MySQL;
                        OleDbDataAdapter MyData = new OleDbDataAdapter();
                        MyData.SelectCommand = MyCommand;
                        MyData.Fill(Mydt);

                        long NroRegistros = Mydt.Rows.Count;

                        if (NroRegistros <= 0)
                        {
                            return null;
                        }
                        try
                        {
                                // All three values must parse before the object is returned. If
                                // any one fails, the partly filled object is discarded and null is
                                // returned.
                                WMyReturn.consorcio = ii_consorcio;
                                WMyReturn.Ventas = decimal.Parse(Mydt.Rows[0]["Ventas"].ToString().Trim());
                                WMyReturn.Recarga = decimal.Parse(Mydt.Rows[0]["Recarga"].ToString().Trim());
                                // The result column Ganadores is stored in the Valor_Gano field.
                                WMyReturn.Valor_Gano = decimal.Parse(Mydt.Rows[0]["Ganadores"].ToString().Trim());
                                return WMyReturn;

                        }
                        catch (Exception)
                        {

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


            return null;
        }
        /// <summary>
        /// Calls LVTA9014_Consorcio and returns the first row's Ventas value. The result is 0 for
        /// no rows, for an unparseable value or for any error.
        /// </summary>
        public decimal lee_Venta_9014_XConsorcio(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Grupo, String ii_Consorcio)
        {


            string MySQL = "";

            decimal WMyReturn = 0;
            // Empty group or consorcio values are sent as "%". The order of arguments is company,
            // consorcio, group, start, then end extended to 23:59:59.
            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Consorcio == "")
                ii_Consorcio = "%";

            MySQL = " LVTA9014_Consorcio  "
                + "'" + Escapa_Comilla_Sql(MyCompania) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Consorcio) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Grupo) + "'" +
                ",'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'"
                + ",'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59'";
            DataTable Mydt = new DataTable(Lee_DTName("DT01"));

            
            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {
                        MyConnection.Open();
                        OleDbCommand MyCommand = MyConnection.CreateCommand();
                        MyCommand.CommandText = MySQL;
                        OleDbDataAdapter MyData = new OleDbDataAdapter();
                        MyData.SelectCommand = MyCommand;
                        MyData.Fill(Mydt);

                        long NroRegistros = Mydt.Rows.Count;

                        if (NroRegistros <= 0)
                        {
                            return 0;
                        }
                        try
                        {
                            // Only row 0 is read; any extra rows are ignored.
                            WMyReturn = decimal.Parse(Mydt.Rows[0]["Ventas"].ToString().Trim());
                            return WMyReturn;

                        }
                        catch (Exception)
                        {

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


            return 0;
        }
        /// <summary>
        /// Calls LPAGOS_9015_Consorcio and returns the first row's PAGOS value, with 0 returned for
        /// no rows, parse failure or error in the same way as the sales reader.
        /// </summary>
        public decimal lee_Pagos_9015_XConsorcio(DateTime ii_Fecha_Ini, DateTime ii_Fecha_Fin, String ii_Grupo, String ii_Consorcio)
        {


            string MySQL = "";

            decimal WMyReturn = 0;
            if (ii_Grupo == "")
                ii_Grupo = "%";
            if (ii_Consorcio == "")
                ii_Consorcio = "%";

            // The argument layout is the same as in lee_Venta_9014_XConsorcio: company, consorcio,
            // group, start, and end with " 23:59:59".
            MySQL = " LPAGOS_9015_Consorcio  "
                + "'" + Escapa_Comilla_Sql(MyCompania) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Consorcio) + "'"
                + ",'" + Escapa_Comilla_Sql(ii_Grupo) + "'" +
                ",'" + ii_Fecha_Ini.ToString("yyyy/MM/dd") + "'"
                + ",'" + ii_Fecha_Fin.ToString("yyyy/MM/dd") + " 23:59:59'";
            DataTable Mydt = new DataTable(Lee_DTName("DT01"));

            
            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {

                    try
                    {
                        MyConnection.Open();
                        OleDbCommand MyCommand = MyConnection.CreateCommand();
                        MyCommand.CommandText = MySQL;
                        OleDbDataAdapter MyData = new OleDbDataAdapter();
                        MyData.SelectCommand = MyCommand;
                        MyData.Fill(Mydt);

                        long NroRegistros = Mydt.Rows.Count;

                        if (NroRegistros <= 0)
                        {
                            return 0;
                        }
                        try
                        {
                            // The column is read as PAGOS. DataRow column lookup by name ignores
                            // case when no exact match exists, so a procedure returning Pagos
                            // still resolves.
                            WMyReturn = decimal.Parse(Mydt.Rows[0]["PAGOS"].ToString().Trim());
                            return WMyReturn;

                        }
                        catch (Exception)
                        {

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


            return 0;
        }
        public string Inserta_9206(ty_E9206 ii_E9206, string ii_usuario, string ii_mode)
        {
            bool WTransactionStarted = false;
            string WMySQLnl = "";

            long NroRegistro = 0;

            string MySQL = "";
            string WModelo = "I9206";
            
            if (ii_mode == "a")
            {
                WModelo = "I9206"; //Insertar 
            }
            else
            {
                WModelo = "U9206"; //Actualizar 
            }
            try
            {

                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();
                    OleDbTransaction WTransaction = MyConnection.BeginTransaction();
                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.Transaction = WTransaction;
                    try
                    {
                        // The positional order is company, motivo, descr, grupo, statu, user.
                        // Every argument is a quoted, escaped literal.
                        MySQL = "EXEC " + WModelo +
                                " '" + Escapa_Comilla_Sql(MyCompania) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_E9206.motivo_anula_9206) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_E9206.descr_9206) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_E9206.grupo_9206) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_E9206.statu_9206) + "'," +
                                "'" + Escapa_Comilla_Sql(ii_usuario) +
                                "'";

                        NroRegistro = 0;
                        WTransactionStarted = false;
                        MyCommand.CommandText = MySQL;
                        try
                        {
                            // Success is decided only by whether the call throws. The affected-row
                            // count is not checked before the commit.
                            NroRegistro = MyCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex)//Llego aqui si no Inserta
                        {
                            try { WTransaction.Rollback(); }
                            catch (Exception) { }
                            WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                            return (WMySQLnl);
                        }
                        WTransaction.Commit();//Si inserta
                        return ("");

                    }
                    catch (Exception)
                    {
                        // After this rollback the method falls through to the fixed message below.
                        try { WTransaction.Rollback(); }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                WMySQLnl = new Lib_BELRELOR().Borra_Char_Esp(ex.Message);
                return (WMySQLnl);
            }

            WMySQLnl = "@01#MSG#No Actualizo Hora de Inicio/Cierre Estacion%";
            return (WMySQLnl);
        }
        /// <summary>
        /// Reads all reg9007b rows for the company into lottery objects. Text fields are
        /// upper-cased and trimmed, and the intervalo, seg_desp_premio and orden columns are cast
        /// directly to int. It returns null both for an empty table and for any error, including
        /// one bad row.
        /// </summary>
        public List<ty_ELoteria> Lee_Grupo_Loteria_Esp()
        {
            string WMySQL = "";
            string WFname = Lee_DTName("");

            // The table name here is "DT01" followed by Lee_DTName(""), while other readers pass
            // "DT01" into Lee_DTName.
            DataTable Mydt = new DataTable("DT01" + WFname);
            List<ty_ELoteria> MyE9007L = new List<ty_ELoteria>();

            try
            {
                ty_ELoteria MyE9007;
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    WMySQL = "select * from reg9007b where compania_9007b = '" + Escapa_Comilla_Sql(MyCompania) + "'";

                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.CommandText = WMySQL;
                    OleDbDataAdapter MyData = new OleDbDataAdapter();
                    MyData.SelectCommand = MyCommand;
                    MyData.Fill(Mydt);

                    long NroRegistros = Mydt.Rows.Count;
                    
                    if (NroRegistros > 0)
                    {
                        for (int i = 0; i < NroRegistros; i++)
                        {
                            MyE9007 = new ty_ELoteria();

                            // The reg9007b column grupo_9007b is stored in the object's grupo_9007
                            // field, not in a field with the b suffix.
                            MyE9007.grupo_9007 = Mydt.Rows[i]["grupo_9007b"].ToString().ToUpper().Trim();
                            MyE9007.descr_9007b = Mydt.Rows[i]["descr_9007b"].ToString().ToUpper().Trim();
                            MyE9007.repite_num_9007b = Mydt.Rows[i]["repite_num_9007b"].ToString().ToUpper().Trim();
                            // A direct int cast requires the column to come back as a 32-bit
                            // integer. A NULL or a differently typed value throws, and the catch
                            // turns the whole result into null.
                            MyE9007.intervalo_9007b = (int)Mydt.Rows[i]["intervalo_9007b"];
                            MyE9007.seg_desp_premio_9007b = (int)Mydt.Rows[i]["seg_desp_premio_9007b"];
                            MyE9007.orden_9007b = (int)Mydt.Rows[i]["orden_9007b"];
                            MyE9007.statu_9007b = Mydt.Rows[i]["statu_9007b"].ToString().ToUpper().Trim();
                            MyE9007.grupo_h_9007b = Mydt.Rows[i]["grupo_h_9007b"].ToString().ToUpper().Trim();
                            MyE9007L.Add(MyE9007);

                        }

                        return MyE9007L;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return null;

        }


        #region proceso Descarga Colectores
        //Funcion retorna lista de usuario colectores para la coleccion//////////////////////////
        public List<EUsuario> Lee_Usuario_Colector()
        {
            // Lists the distinct user/description pairs from reg0100 for the company and MySistema
            // that also have a matching row in reg0202. Names are upper-cased and trimmed, and the
            // result is null when there are no rows or on error.
            Lib_BELRELOR Librolotera=new Lib_BELRELOR();

            string WMySQL = "";
            string WFname = Lee_DTName("");
            DataTable Mydt = new DataTable("DT01" + WFname); 
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // The join on company and user keeps only reg0100 users that have at least one
                    // reg0202 row. DISTINCT removes repeats that come from users with several
                    // reg0202 rows.
                    WMySQL = "select distinct usuario_0100,descr_0100 " 
                             + " from reg0100, reg0202 "
                             + " where compania_0100 = '" + Escapa_Comilla_Sql(MyCompania) + "' and sistema_0100 = '" + Escapa_Comilla_Sql(MySistema) + "' "
                             + " and compania_0202 = compania_0100 and usuario_0202 = usuario_0100 ";

                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.CommandText = WMySQL;
                    OleDbDataAdapter MyData = new OleDbDataAdapter();
                    MyData.SelectCommand = MyCommand;
                    // The DataTable keeps its rows after the using block closes the connection, so
                    // the mapping below runs with the connection already closed.
                    MyData.Fill(Mydt);
                }

                long NroRegistros = Mydt.Rows.Count;
                if (NroRegistros > 0)
                {
                    List<EUsuario> MyListaDevolver = new List<EUsuario>();
                    EUsuario MyEUsaurio = null;

                    for (int i = 0; i < NroRegistros; i++)
                    {
                        MyEUsaurio = new EUsuario();
                        MyEUsaurio.usuario_0100 = Mydt.Rows[i]["usuario_0100"].ToString().ToUpper().Trim();
                        MyEUsaurio.descr_0100 = Mydt.Rows[i]["descr_0100"].ToString().ToUpper().Trim();
                        MyListaDevolver.Add(MyEUsaurio);
                    }

                    return MyListaDevolver;
                }
            }
            catch (Exception ex)
            {
            }

            // Reached both when the query returned no rows and after any swallowed exception.
            return null;
        }

        /// <summary>
        ///  Devuelve si existe el registro en la tabla estacion-usuario colector
        /// </summary>
        /// ii_responsable usuario colector
        /// ii_estacion estacion
        /// <returns>bool</returns>

        public bool Existe_Asignacion_Estacion_Colector(String ii_estacion, String ii_responsable)
        {

            // Answers whether any reg0121 row links the given user to the given station. It
            // returns true for one or more rows, and false for none or for any error.
            Lib_BELRELOR Librolotera = new Lib_BELRELOR();

            string WMySQL = "";
            string WFname = Lee_DTName("");
            DataTable Mydt = new DataTable("DT01" + WFname);
            try
            {
                using (OleDbConnection MyConnection = new OleDbConnection(MyConnectionString_01))
                {
                    MyConnection.Open();

                    // The match is on user and station alone; MyCompania is not part of this
                    // filter.
                    WMySQL = " select *  from reg0121 "
                             + " where   usuario_0121 = '" + Escapa_Comilla_Sql(ii_responsable) + "' and "
                             + " estacion_0121 = '" + Escapa_Comilla_Sql(ii_estacion) + "'";
   
                    OleDbCommand MyCommand = MyConnection.CreateCommand();
                    MyCommand.CommandText = WMySQL;
                    OleDbDataAdapter MyData = new OleDbDataAdapter();
                    MyData.SelectCommand = MyCommand;
                    MyData.Fill(Mydt);
                }

                long NroRegistros = Mydt.Rows.Count;
                if (NroRegistros <= 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A failed query gives the same false as a missing assignment, so callers cannot
                // tell the two apart.
                return false;
            }
            // True is returned only when the fill produced at least one row.
            return true;
        }

        #endregion descarga colectores
    }
}
