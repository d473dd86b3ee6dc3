/*
 * Database access over OleDb for several tables and stored procedures, plus two in-memory list
 * filters. Each database method opens its own connection from MyConnectionString_01. It binds
 * values to the positional ? markers through Carga_Parametros_OleDb, usually with MyCompania
 * first. It then either fills a DataTable or runs a write inside a transaction that it commits or
 * rolls back itself. Read methods report failure through 0, an empty string, null, false or a
 * message instead of throwing. Write methods return status text: an empty string or an "@00#...%"
 * reply on success, an error message otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TELVADEX
{
    public partial class CNL_DB
    {

        //*****************************************************************
        // Lee el Pago del Pale 12 del Grupo de Pago de la Estacion
        //*****************************************************************
        public decimal Lee_GPP_DC(string ii_estacion)
        {
      // Only the empty string short-circuits to 0 without opening a connection; a null station
      // goes on to the query and is bound as an empty string by Carga_Parametros_OleDb.
      if (ii_estacion == "")
        return 0;

      string l_MySQL = "";
      DataTable dt01 = new DataTable(Lee_DTName("DT01"));
      try
      {
        using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
        {
          connection.Open();

          // The subquery collects grupo_pre_pago_9003 from every reg9003 row that shares company
          // and banca with the reg9005 row for this station. The two ? markers take MyCompania and
          // then the station, in that order.
          l_MySQL = " select paga_pale_12_9008j from reg9008j  where  grupo_pre_pago_9008j in (select grupo_pre_pago_9003 from reg9005, reg9003  where compania_9005 = ? and        compania_9003 = compania_9005 and        banca_9003 = banca_9005 and        estacion_9005 = ?)";

          OleDbCommand command = connection.CreateCommand();
          command.CommandText = l_MySQL;
          Carga_Parametros_OleDb(command, MyCompania, ii_estacion);

          OleDbDataAdapter da = new OleDbDataAdapter();
          da.SelectCommand = command;

          da.Fill(dt01);

          // Only the first row is used when several groups match. A value that decimal.Parse
          // rejects, or any query failure, falls into the empty catch and yields 0, so a result of
          // 0 also means not found or failed.
          long ti_counter = dt01.Rows.Count;
          if (ti_counter > 0)
          {
            decimal tu_paga_pale_12_9008j = decimal.Parse(dt01.Rows[0]["paga_pale_12_9008j"].ToString());
            return tu_paga_pale_12_9008j; ;
          }
        }

      }
      catch (Exception)
      {
      }

      return 0;
    }


        //**********************************************************
        // Modifica a reg9227f
        //**********************************************************
        public string Inserta_9227f(ty_9227f ii_E9227f, string ii_usuario, string ii_mode)
        {
            bool li_return = false;


            string ls_msg = "";
            long li_counter = 0;
            string lMySQLInsert = "";

            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // The command is tied to the transaction because OleDb refuses to execute a
                    // command on a connection with a pending local transaction unless the command
                    // carries that transaction.
                    OleDbTransaction transaction = connection.BeginTransaction();

                    OleDbCommand command = connection.CreateCommand();

                    command.Transaction = transaction;

                    try
                    {
                        // Mode "a" inserts a new row, stamping GETDATE() into both date columns
                        // and the user twice. Mode "m" updates description and status by company
                        // and tipo. Any other mode leaves the SQL text empty.
                        if (ii_mode == "a")
                        {
                            lMySQLInsert = "insert into reg9227f values (?,?,?,?,?,GETDATE(),?,GETDATE())";
                            Carga_Parametros_OleDb(command, MyCompania, ii_E9227f.tipo_9227f, ii_E9227f.descr_9227f, ii_E9227f.statu_9227f, ii_usuario, ii_usuario);
                        }
                        else if (ii_mode == "m")
                        {
                            lMySQLInsert = "Update reg9227f  SET  descr_9227f = ?, statu_9227f = ?, modifi_por_9227f = ?, fecha_mod_9227f = GETDATE() WHERE compania_9227f = ? and  tipo_9227f = ?";
                            // The update binds its values in a different order from the insert:
                            // the SET values first, then the WHERE keys company and tipo. This
                            // matches the order of the ? markers, since binding is by position.
                            Carga_Parametros_OleDb(command, ii_E9227f.descr_9227f, ii_E9227f.statu_9227f, ii_usuario, MyCompania, ii_E9227f.tipo_9227f);

                        }

                        li_counter = 0;
                        li_return = false;


                        command.CommandText = lMySQLInsert;

                        try
                        {
                            // The affected-row count is stored but not tested, so an update that
                            // matches no row still commits and returns an empty string.
                            li_counter = command.ExecuteNonQuery();
                        }
                                catch (Exception ee)
                        {
                            try
                            {
                                // Rollback errors are swallowed so that the message of the
                                // original database error is the one that reaches the caller.
                                transaction.Rollback();
                            }
                                    catch (Exception) { }
                            ;

                            ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                            return ls_msg;
                        }

                        // Commit is reached only after a successful execute. An exception thrown
                        // by Commit itself goes to the catch below, which rolls back and falls
                        // through to the final message.
                        transaction.Commit();


                        return "";
                    }
                            catch (Exception)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                                catch (Exception) { }
                        ;
                    }
                }
            }
                    catch (Exception ee)
            {
                // Failures while opening the connection or starting the transaction land here. The
                // exception text, passed through Borra_Char_Esp, is returned without the @...%
                // wrapping.
                ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                return ls_msg;
            }

            // Reached only when the inner catch swallowed an exception after its rollback, for
            // example a failing Commit.
            ls_msg = "@01#MSG#No Actualizo la secuencia%";
            return ls_msg;

        }

        //*****************************************************************
        // Lee La descripcion del premio
        //*****************************************************************
        public string Lee_Descr_9007i(string ii_Campo)
        {

            // An empty key returns "" without a query. A null key is not caught here and is bound
            // as "" by Carga_Parametros_OleDb.
            if (ii_Campo == "") return "";

      string l_MySQL = "";
            DataTable dt01 = new DataTable("DT01" + Lee_DTName(""));


            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    l_MySQL = " Select descr_9007i from reg9007i  where compania_9007i = ? and  premio_9007i = ?";
                    
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = l_MySQL;
                    Carga_Parametros_OleDb(command, MyCompania, ii_Campo);

                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;

                    da.Fill(dt01);
                }
            }
            catch (Exception)
            {
                return "";
            }

            long ti_counter = dt01.Rows.Count;
            if (ti_counter <= 0) return "";

            // The loop returns on its first pass, so when several rows share the key the result is
            // the first row's description, uppercased and trimmed.
            for (int i = 0; i < ti_counter; i++)
            {
                string ls_descr = dt01.Rows[i]["descr_9007i"].ToString().ToUpper().Trim();
                return ls_descr;
            }
            return "";

        }

        //*****************************************************************
        // Ingresa la imagen del premio
        //*****************************************************************
        public string Inserta_Imagen_9007i(ty_EImagen9007i ii_EPremio, string ii_usuario, string ii_mode)
        {
            // The procedure takes three positional values: company, prize key and the image bytes.
            string lMySQL_SP = "U9007i_Img";


            string ls_msg = "";
            long li_counter = 0;


            string lMySQLInsert = "";

            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbTransaction transaction = connection.BeginTransaction();

                    OleDbCommand command = connection.CreateCommand();

                    command.Transaction = transaction;

                    try
                    {
                        lMySQLInsert = "EXEC " + lMySQL_SP + " ?,? ,?";
                      
                        li_counter = 0;

                        command.CommandText = lMySQLInsert;
                        // Carga_Parametros_OleDb clears the parameter list, so it must run before
                        // the image parameter is appended. The image has to be the third parameter
                        // because OleDb binds ? markers by position, not by name.
                        Carga_Parametros_OleDb(command, MyCompania, ii_EPremio.premio_9007i);

                        // A null photo is sent as DBNull.Value with a declared size of 1, so the
                        // procedure receives SQL NULL rather than an empty array. Otherwise the
                        // declared size is the array length.
                        if (ii_EPremio.foto_9007i != null)
                        {
                            OleDbParameter param = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, ii_EPremio.foto_9007i.Length);
                            param.Value = ii_EPremio.foto_9007i;
                            command.Parameters.Add(param);
                        }
                        else
                        {
                            OleDbParameter param = new OleDbParameter("@Imagen", OleDbType.LongVarBinary, 1);
                            param.Value = DBNull.Value;
                            command.Parameters.Add(param);
                        }

                        try
                        {
                            // As in the other writers, success is judged only by the absence of an
                            // exception; the returned row count is ignored.
                            li_counter = command.ExecuteNonQuery();
                        }
                        catch (Exception ee)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception) { }
                            ;

                            ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                            return ls_msg;
                        }

                        transaction.Commit();


                        return "";
                    }
                    catch (Exception)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception) { }
                        ;
                    }
                }
            }
            catch (Exception ee)
            {
                ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                return ls_msg;
            }

            ls_msg = "@01#MSG#No Actualizo la imagen del premio%";
            return ls_msg;

        }


        //*****************************************************************
        // Leer la imagen del premio
        //*****************************************************************
        public List<ty_EImagen9007i> Lee_Imagen_9007i(string ii_MySQL)
        {
      // A separate CNL_DB instance is created here only to produce the table name.
      DataTable dt01 = new DataTable((new CNL_DB().Lee_DTName("DT01")));


            List<ty_EImagen9007i> li_return = new List<ty_EImagen9007i>();

            try
            {
                ty_EImagen9007i li_reg;

                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {

                    connection.Open();

                    OleDbCommand command = connection.CreateCommand();
                    // The caller's SQL text runs exactly as given, with no parameters. It must
                    // return the columns premio_9007i and foto_9007i, or the row reads below throw
                    // and the method returns null.
                    command.CommandText = ii_MySQL;

                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;

                    da.Fill(dt01);

                    long ti_counter = dt01.Rows.Count;
                    if (ti_counter <= 0)
                    {
                        // An empty result returns null rather than an empty list, so callers see
                        // the same value for no rows and for a failure.
                        return null;
                    }

                    for (int i = 0; i < ti_counter; i++)
                    {

                        li_reg = new ty_EImagen9007i();

                        li_reg.premio_9007i = dt01.Rows[i]["premio_9007i"].ToString().Trim();
                        // A NULL photo column becomes a null array. Any other value is cast
                        // straight to byte[]; a value of another type throws into the catch, which
                        // discards the rows already read.
                        li_reg.foto_9007i = (dt01.Rows[i]["foto_9007i"] == DBNull.Value) ? null : (byte[])dt01.Rows[i]["foto_9007i"];

                        li_return.Add(li_reg);

                    }

                    return li_return;
                }

            }
            catch (Exception)
            {
                return null;
            }


        }

        //*****************************************************************
        // Lee Lista de los Premios
        //*****************************************************************
        public List<ty_9007i> Lee_premios_9007i()
        {
            string l_MySQL = "";
      DataTable dt01 = new DataTable("DT01" + Lee_DTName(""));
            
            List<ty_9007i> li_return = new List<ty_9007i>();

            try
            {
                ty_9007i li_reg;

                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();
                    // The listing procedure receives only MyCompania.
                    l_MySQL = "exec LPremios_9007i ?";

                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = l_MySQL;
                    Carga_Parametros_OleDb(command, MyCompania);

                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;

                    da.Fill(dt01);

                    long ti_counter = dt01.Rows.Count;
                    // Null is returned both for no rows and for any exception; a list is returned
                    // only when at least one row was read.
                    if (ti_counter <= 0)
                        return null;


                    for (int i = 0; i < ti_counter; i++)
                    {
                        li_reg = new ty_9007i();
                        // Key and description are both uppercased and trimmed, while the image
                        // reader only trims the key.
                        li_reg.premio_9007i = dt01.Rows[i]["premio_9007i"].ToString().ToUpper().Trim();
                        li_reg.descr_9007i = dt01.Rows[i]["descr_9007i"].ToString().ToUpper().Trim();
                        li_return.Add(li_reg);

                    }

                    return li_return; 
                }

            }
            catch (Exception)
            {
            }
            return null;
        }

        //**********************************************************
        // Modifica el grupo de Precio y Pago 9008k
        //**********************************************************
        public string Inserta_GruPrecioPago_9008k(ty_Ereg9008k ii_EPago, string ii_usuario, string ii_mode)
        {
            bool li_return = false;


            string ls_msg = "";
            long li_counter = 0;


            string lMySQLInsert = "";
            string lSP = "I9008k";
            // Mode "a" selects the insert procedure. Every other value, including null or an empty
            // string, selects the update procedure; the default assignment above is overwritten in
            // both branches.
            if (ii_mode == "a")
            {
                lSP = "I9008k";
            }
            else
            {
                lSP = "U9008k";
            }


            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbTransaction transaction = connection.BeginTransaction();

                    OleDbCommand command = connection.CreateCommand();

                    command.Transaction = transaction;

                    try
                    {
                        // Eight ? markers match the eight values bound below, in order: company,
                        // grupo_pre_pago, grupo, premio, statu, precio, paga and user.
                        lMySQLInsert = "EXEC " + lSP + " ?,? ,? ,? ,? ,? ,? ,?";
                          
                        li_counter = 0;
                        li_return = false;


                        command.CommandText = lMySQLInsert;
                        // precio and paga are sent as text produced by decimal.ToString(), which
                        // formats with the current thread culture. The decimal separator therefore
                        // follows the culture of the running process.
                        Carga_Parametros_OleDb(command, MyCompania, ii_EPago.grupo_pre_pago_9008K, ii_EPago.grupo_9008k, ii_EPago.premio_9008k, ii_EPago.statu_9008k, ii_EPago.precio_9008k.ToString(), ii_EPago.paga_9008k.ToString(), ii_usuario);

                        try
                        {
                            li_counter = command.ExecuteNonQuery();
                        }
                        catch (Exception ee)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception) { }
                            ;

                            ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                            return ls_msg;
                        }

                        transaction.Commit();


                        return "";
                    }
                    catch (Exception)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception) { }
                        ;
                    }
                }
            }
            catch (Exception ee)
            {
                ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                return ls_msg;
            }

            ls_msg = "@01#MSG#No Actualizo El Grupo de Precio y Pago%";
            return ls_msg;

        }

        //**********************************************************
        // Pasa la Lista del Grupo de Precio y Pago
        //**********************************************************
        public List<ty_EGrupo_Precio_Pago_RF> Pasa_L_Grupo_Precio_Pago_RF(List<ty_EGrupo_Precio_Pago_RF> ii_LGrupo_Precio_Pago_RF, string ii_grupo_pre_pago_9003)
        {
            // The group key is uppercased and trimmed, but each row's key is compared as stored,
            // so rows match only if they already hold the normalized form. A null key throws here,
            // before the try block, and reaches the caller.
            ii_grupo_pre_pago_9003 = ii_grupo_pre_pago_9003.ToString().ToUpper().Trim();
         

            List<ty_EGrupo_Precio_Pago_RF> lc_grupo_precio_pago = new List<ty_EGrupo_Precio_Pago_RF>();
            ty_EGrupo_Precio_Pago_RF lc_RgpPago = new ty_EGrupo_Precio_Pago_RF();

            try
            {
                // A null input list throws inside the try and is caught, returning the still-empty
                // result list.
                foreach (ty_EGrupo_Precio_Pago_RF row in ii_LGrupo_Precio_Pago_RF)
                {
                    // A new object is built for each row, so the returned list holds copies of the
                    // four fields rather than the caller's objects. The object is discarded when
                    // the row does not match.
                    lc_RgpPago = new ty_EGrupo_Precio_Pago_RF();

                    if (row.grupo_pre_pago_9003 == ii_grupo_pre_pago_9003)
                    {
                        lc_RgpPago.grupo_pre_pago_9003 = row.grupo_pre_pago_9003;
                        lc_RgpPago.premio_9003 = row.premio_9003;
                        lc_RgpPago.precio_9003 = row.precio_9003;
                        lc_RgpPago.paga_9003 = row.paga_9003;
                        lc_grupo_precio_pago.Add(lc_RgpPago);
                    }
                }

                return lc_grupo_precio_pago;
            }
            catch
            {
                return lc_grupo_precio_pago;
            }

        }

        //**********************************************************
        // Pasa el Grupo de Precio y Pago de un Premio
        //**********************************************************
        public ty_EGrupo_Precio_Pago_RF Pasa_Grupo_Precio_Pago_RF(List<ty_EGrupo_Precio_Pago_RF> ii_LGrupo_Precio_Pago_RF, string ii_grupo_pre_pago_9003, string ii_Premio)
        {
            // Only the group key is normalized; ii_Premio is compared exactly as passed.
            ii_grupo_pre_pago_9003 = ii_grupo_pre_pago_9003.ToString().ToUpper().Trim();


            ty_EGrupo_Precio_Pago_RF lc_grupo_precio_pago = new ty_EGrupo_Precio_Pago_RF();

            try
            {
                foreach (ty_EGrupo_Precio_Pago_RF row in ii_LGrupo_Precio_Pago_RF)
                {

                    // The first row matching both keys wins, and later duplicates are ignored.
                    if (row.grupo_pre_pago_9003 == ii_grupo_pre_pago_9003 && row.premio_9003 == ii_Premio)
                    {

                        lc_grupo_precio_pago.grupo_pre_pago_9003 = row.grupo_pre_pago_9003;
                        lc_grupo_precio_pago.premio_9003 = row.premio_9003;
                        lc_grupo_precio_pago.precio_9003 = row.precio_9003;
                        lc_grupo_precio_pago.paga_9003 = row.paga_9003;
                        return lc_grupo_precio_pago;
                    }
                }
            }
            catch
            {
            }

            // With no match, or after an exception such as a null list, the result is a new object
            // with default field values. It is never null, so a null check cannot detect a miss.
            return lc_grupo_precio_pago;

        }


        //*****************************************************************
        // Lee el Serial del Ticket
        //*****************************************************************
        public string Lee_Serial_Ticket_9011(string ii_Estacion, string ii_Secuencia, string int_Ticket)
        {
      string l_MySQL = "";
            string ls_serial = "";

            DataTable dt01 = new DataTable(Lee_DTName("DT01"));


            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();

                        // The procedure takes company, station, sequence and ticket, in that
                        // order.
                        l_MySQL = "exec LTicket_PA ?,?,?,?";

                        OleDbCommand command = connection.CreateCommand();
                        command.CommandText = l_MySQL;
                        Carga_Parametros_OleDb(command, MyCompania, ii_Estacion, ii_Secuencia, int_Ticket);

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = command;

                        da.Fill(dt01);
                    }
                    catch (Exception)
                    {
                        // Open or query failures are caught here and return an empty string, the
                        // same value as a ticket that was not found.
                        return "";
                    }

                    long ti_counter = dt01.Rows.Count;
                    if (ti_counter <= 0)
                    {
                        return "";
                    }

                    // Only the first row's serial is read, uppercased and trimmed.
                    ls_serial = dt01.Rows[0]["serial_9011"].ToString().ToUpper().Trim();
                    return ls_serial;
                }


            }
            catch (Exception)
            {
            }

            return "";

        }

        //**********************************************************
        // Modifica el grupo de Precio y Pago 9008l
        //**********************************************************
        public string Inserta_GruPrecioPago_9008l(ty_Ereg9008l ii_EPago, string ii_usuario, string ii_mode)
        {
            bool li_return = false;


            string ls_msg = "";
            long li_counter = 0;


            string lMySQLInsert = "";
            // Same mode rule as the 9008k writer: "a" inserts, and anything else updates.
            string lSP = "I9008l";
            if (ii_mode == "a")
            {
                lSP = "I9008l";
            }
            else
            {
                lSP = "U9008l";
            }

            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    OleDbTransaction transaction = connection.BeginTransaction();

                    OleDbCommand command = connection.CreateCommand();

                    command.Transaction = transaction;

                    try
                    {
                        // Seven ? markers for seven values. Unlike the 9008k procedures, there is
                        // no paga value.
                        lMySQLInsert = "EXEC " + lSP + " ?,? ,? ,? ,? ,? ,?";
                       
                        li_counter = 0;
                        li_return = false;


                        command.CommandText = lMySQLInsert;
                        // precio_9008l is sent as culture-formatted text, as in the 9008k writer.
                        Carga_Parametros_OleDb(command, MyCompania, ii_EPago.grupo_pre_pago_9008l, ii_EPago.grupo_9008l, ii_EPago.premio_9008l, ii_EPago.statu_9008l, ii_EPago.precio_9008l.ToString(), ii_usuario);

                        try
                        {
                            li_counter = command.ExecuteNonQuery();
                        }
                        catch (Exception ee)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch (Exception) { }
                            ;

                            ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                            return ls_msg;
                        }

                        transaction.Commit();


                        return "";
                    }
                    catch (Exception)
                    {
                        try
                        {
                            transaction.Rollback();
                        }
                        catch (Exception) { }
                        ;
                    }
                }
            }
            catch (Exception ee)
            {
                ls_msg = new Lib_BELRELOR().Borra_Char_Esp(ee.Message);
                return ls_msg;
            }

            ls_msg = "@01#MSG#No Actualizo El Grupo de Precio y Pago%";
            return ls_msg;

        }

        //*****************************************************************
        // Graba la Recarga de Balance por Cliente
        //*****************************************************************
        public string Inserta_Recarga_Balance_Cliente(ty_EGlobales_17GN ii_EGlobales_17GN, DateTime ii_Fecha, ty_EEntrada ii_EEntrada, string ii_Data)
        {
            Lib_BELRELOR lc_Lib = new Lib_BELRELOR();
            DateTime ldt_fecha_act = ii_Fecha;
            // LLena_EVGlobales supplies the company and the error-text markers used below by the
            // detail-line retry and the balance update.
            E_VGlobales lc_VGlobales = LLena_EVGlobales();
            bool lb_error = false;

            bool lb_return = false;

            string MyScr = ii_EEntrada.Usuario;
            string MyEstaGlobal = ii_EEntrada.Estacion;
            string MyRs = "";
            long li_counter = 0;
            // The request text comes from ii_EEntrada.Data; it is trimmed and split on '|'.
            string ls_data = ii_EEntrada.Data.ToString().Trim();
            string MySQL = "";
            string[] li_tramaArray = ls_data.Split('|');
            int li_arraylenght = li_tramaArray.Length;

            // Exactly four fields are required: tipper, tipo, ttarj and sfpos, each uppercased and
            // trimmed. For example "c1|x| d |150" gives tipper "C1", tipo "X", ttarj "D" and sfpos
            // "150".
            if (li_arraylenght != 4)
            {
                MyRs = "@01#RBC#La Trama No Esta Completa%";
                return MyRs;
            }

            string tipper = "";
            string tipo = "";
            string secu = "";
            DateTime fecreg;
            fecreg = default(DateTime);
            string NomClie = "";

            string ttarj = "";
            string sfpos = "";
            string ls_tmonto = "0";
            string ls_tefect = "0";


            // This is always true after the guard above. fecreg takes ii_Fecha, the same timestamp
            // the header uses.
            if (li_arraylenght == 4) // Esta completa la Trama
            {
                fecreg = ii_Fecha;

                tipper = li_tramaArray[0].ToString().ToUpper().Trim();
                tipo = li_tramaArray[1].ToString().ToUpper().Trim();
                ttarj = li_tramaArray[2].ToString().ToUpper().Trim();
                sfpos = li_tramaArray[3].ToString().ToUpper().Trim();
                

                // NomClie starts empty, so after these two steps it is "@", then tipo, then a
                // space. With tipo "X" it becomes "@X ".
                NomClie = NomClie.Replace('_', ' ');
                NomClie = "@" + tipo + " " + NomClie;
            }

            ls_tmonto = "0";
            ls_tefect = "0";

            // Card type "D" sends the amount as ls_tmonto and leaves ls_tefect at "0"; any other
            // card type does the reverse. With "D" and "150", tmonto is "150" and tefect is "0".
            // The amount is not checked to be numeric here.
            if (ttarj == "D")
                ls_tmonto = sfpos;
            else
                ls_tefect = sfpos;


            long li_codigo = 0;
            string lsSec_letra = "";

            long li_documento = 0;
            string lsSec_Documento = "";


            //********************************************************
            // Secuencia por tipo en Ediciones
            //********************************************************
            lb_error = Lee_Sec_Est_C(tipper, ii_EGlobales_17GN.sec_rec_bal_17GN, ref li_documento, ref lsSec_Documento);
            // Lee_Sec_Est_C fills li_documento and lsSec_Documento through ref. A value of -1 in
            // li_documento is treated as a read failure and is checked before the boolean result.
            // lb_error holds true on success, so false stops here.
            if (li_documento == -1)
                return "@28#RBC#No Pudo Leer Secuencia De Recargar Balance Para Este Cliente %";

            if (!lb_error)
            {
                MyRs = "@01#RBC#La Secuencia " + secu + " No Esta Definida En Este Cliente %";
                return MyRs;
            }

            //********************************************************
            // Secuencia por Estacion de Recargar Balance Por Cliente
            //********************************************************
            lb_error = Lee_Sec_Est_E(MyEstaGlobal, ii_EGlobales_17GN.sec_rec_bal_17GN, ref li_codigo, ref lsSec_letra);
            // Lee_Sec_Est_E fills li_codigo with the station's last used number and lsSec_letra
            // with a text value. Both are read before the transaction starts. If the next number
            // is already taken at insert time, the retry loop below moves on to the following one.
            if (!lb_error)
            {
                MyRs = "@01#RBC#La Secuencia " + secu + " No Esta Definida En Esta Estacion %";
                return MyRs;
            }

            // Grabar encabezado recarga
            lb_return = false;

            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // All writes below share this one transaction, so a failure at any step rolls
                    // back the header, sequence updates, detail line and balance together.
                    OleDbTransaction transaction = connection.BeginTransaction();

                    OleDbCommand command = connection.CreateCommand();

                    command.Transaction = transaction;


                    try
                    {
                        string ts_columns = "?,?,?";
                        string ts_arg = "?,?,?,'X',?,?,?,?,?";
                        // The station's text value is saved here because lsSec_letra is reused
                        // below to hold the padded header number.
                        string ls_sec_estacion = lsSec_letra;

                        // Graba Detalle Ticket

                        do
                        {
                            li_counter = 0;
                            lb_return = false;
                            // Each attempt takes the next station number and pads it to 12 digits:
                            // a last used value of 41 becomes 42 and "000000000042".
                            li_codigo = li_codigo + 1;

                            lsSec_letra = li_codigo.ToString("000000000000");

                            // The call has 12 ? markers, with a literal 'X' after the seventh. The
                            // twelve values below fill them in order: company, station, sequence,
                            // padded number, date, station text, NomClie, ttarj, tmonto, tefect,
                            // user and date.
                            MySQL = " IIngresoGasto " + ts_columns + ",?," + ts_arg;


                            command.CommandText = MySQL;
                            Carga_Parametros_OleDb(command, MyCompania, MyEstaGlobal, ii_EGlobales_17GN.sec_rec_bal_17GN, lsSec_letra, ldt_fecha_act.ToString("yyyy/MM/dd HH:mm:ss"), ls_sec_estacion, NomClie, ttarj, ls_tmonto, ls_tefect, ii_EEntrada.Usuario, ii_Fecha.ToString("yyyy/MM/dd HH:mm:ss"));

                            try
                            {
                                li_counter = command.ExecuteNonQuery();
                                lb_return = true;

                            }
                            catch (System.Exception ee)
                            {
                                // The message is uppercased before searching, and IndexOf is
                                // case-sensitive. SInsert and SDuplicate therefore match only if
                                // they are uppercase text.
                                string ls_str_sys = ee.Message.ToString().ToUpper().Trim();

                                int li_pos_sys_insert = ls_str_sys.IndexOf(SInsert);

                                int li_pos_sys_duplicate = ls_str_sys.IndexOf(SDuplicate);

                                // Only an error containing both markers counts as a taken number,
                                // and it lets the loop retry with the next number. Any other error
                                // rolls back and returns. There is no attempt limit, so retries go
                                // on while every failure matches both markers.
                                if (li_pos_sys_insert < 0 || li_pos_sys_duplicate < 0)
                                {
                                    try
                                    {
                                        transaction.Rollback();
                                    }
                                    catch { }
                                    MyRs = "@01#RBC#Tiene Problema Al Grabar El Encabezado del Ticket%";
                                    return MyRs;
                                }

                            }
                        } while (lb_return == false);

                        // Actualiza Numero de la Secuencia Ticket


                        MySQL = " exec ESec_Est " + ts_columns + ",?";

                        // ESec_Est stores the number the header was finally written with. Its four
                        // values are company, station, sequence and li_codigo.
                        command.CommandText = MySQL;
                        Carga_Parametros_OleDb(command, MyCompania, MyEstaGlobal, ii_EGlobales_17GN.sec_rec_bal_17GN, li_codigo.ToString());

                        try
                        {
                            li_counter = command.ExecuteNonQuery();
                            lb_return = true;

                        }
                        catch (System.Exception)
                        {
                            try
                            {
                                transaction.Rollback();
                            }
                            catch { }
                            MyRs = "@01#IG#Tiene Problema Al Grabar la secuencia Documento%";
                            return MyRs;
                        }



                        // Actualizar Balance del Cliente y Secuencia respectiva
                        if (tipper != "" && tipper != "CG")
                        {

                            // The detail line, balance update and client sequence run only when
                            // tipper is neither empty nor "CG". Otherwise the transaction commits
                            // with just the header and the station sequence.
                            string ts_columns_9202 = "?,?,?";
                            // The call has eleven ? markers, with the literal 'X' after the
                            // seventh and '' and 0 after the eighth. The values below fill them in
                            // order: company, tipper, sequence, padded document number, date,
                            // document text, tipo, ttarj, sfpos, user and date.
                            string ts_arg_9202 = "?,?,?,'X',?,'',0,?,?,?";

                            //Grabar Linea y Actualizar Secuencia
                            string lsCodGas = "";
                            int li_l = 0;
                            do
                            {
                                li_counter = 0;
                                lb_return = false;
                                // Numbering works as in the header loop, but starts from the
                                // number read by Lee_Sec_Est_C: 9 becomes 10 and "000000000010".
                                li_documento = li_documento + 1;

                                lsCodGas = li_documento.ToString("000000000000");

                                MySQL = " I9202 " + ts_columns_9202 + ",?," + ts_arg_9202;

                                command.CommandText = MySQL;
                                Carga_Parametros_OleDb(command, MyCompania, tipper, ii_EGlobales_17GN.sec_rec_bal_17GN, lsCodGas, fecreg.ToString("yyyy/MM/dd HH:mm:ss"), lsSec_Documento, tipo, ttarj, sfpos, ii_EEntrada.Usuario, fecreg.ToString("yyyy/MM/dd HH:mm:ss"));

                                try
                                {
                                    li_counter = command.ExecuteNonQuery();
                                    lb_return = true;

                                }
                                catch (System.Exception ee)
                                {
                                    string ls_str_sys = ee.Message.ToString().ToUpper().Trim();

                                    int li_pos_sys_insert = ls_str_sys.IndexOf(lc_VGlobales.SInsert);

                                    int li_pos_sys_duplicate = ls_str_sys.IndexOf(lc_VGlobales.SDuplicate);

                                    int li_pos_sys_dupkey = ls_str_sys.IndexOf("IS_REG9202");

                                    // Unlike the header loop, a retry needs both markers and also
                                    // the absence of "IS_REG9202" in the message. A message that
                                    // contains it, or lacks either marker, rolls back, closes the
                                    // connection and returns the @16 reply. Otherwise the loop
                                    // moves on to the next document number.
                                    if (!(li_pos_sys_insert >= 0 && li_pos_sys_duplicate >= 0) || li_pos_sys_dupkey >= 0)
                                    {
                                        try
                                        {
                                            transaction.Rollback();
                                        }
                                        catch { }
                                        try
                                        {
                                            connection.Close();
                                        }
                                        catch { }

                                        return "@16#RBC#Error Al Grabar 9202 , Trate De Nuevo%";
                                    }
                                    else
                                    {
                                        if (li_pos_sys_insert < 0 && li_pos_sys_duplicate < 0)
                                        {
                                            string lsMsg = (ee.Message);
                                            string[] lsMsg_error = { lsMsg, lc_VGlobales.SLock, lc_VGlobales.SDeadLock };

                                            if (li_l > 50 || (!(lc_Lib.busca_combinacion_string_and(lsMsg_error))))
                                            {

                                                return "@17#RBC#Error Al Grabar 9202 , Trate De Nuevo%";
                                            }
                                            else
                                            {
                                                li_l++;
                                            }
                                        }
                                    }
                                }
                            } while (lb_return == false);


                            //Actualizar Balance del Cliente

                            command.Parameters.Clear();

                            MySQL = " U9201_SB ?,?,?";

                            command.CommandText = MySQL;
                            // The balance procedure gets lc_VGlobales.Compania rather than
                            // MyCompania, followed by tipper and the raw amount text sfpos from
                            // the request.
                            Carga_Parametros_OleDb(command, lc_VGlobales.Compania, tipper, sfpos.ToString());

                            string lsError = "";
                            try
                            {
                                li_counter = command.ExecuteNonQuery();
                            }
                            catch (System.Exception ee)
                            {
                                lsError = ee.Message;
                            }
                            // Any captured error text rolls back every earlier write of this call,
                            // including the header and the detail line.
                            if (lsError != "")
                            {
                                try
                                {
                                    transaction.Rollback();
                                }
                                catch { }
                                return "@18#RBC#Tiene Problema Al Actualizar Balance Del Cliente %";
                            }

                            //Actualizar Secuencia Documentos
                            MySQL = " ESec_Cli ?,?,?,?";

                            command.CommandText = MySQL;
                            // ESec_Cli stores the last document number used by the detail loop as
                            // the client's new sequence value.
                            Carga_Parametros_OleDb(command, lc_VGlobales.Compania, tipper, ii_EGlobales_17GN.sec_rec_bal_17GN, li_documento.ToString());

                            lsError = "";
                            try
                            {
                                li_counter = command.ExecuteNonQuery();
                            }
                            catch (System.Exception ee)
                            {
                                lsError = ee.Message;
                            }
                            if (lsError != "")
                            {
                                try
                                {
                                    transaction.Rollback();
                                }
                                catch { }
                                return "@18#RCB#Tiene Problema Al Actualizar Balance Del Cliente %";
                            }
                        }




                        // Commit runs only after every step above succeeded. The reply carries the
                        // padded header number, for example "@00#RBC#000000000042%".
                        transaction.Commit();

                        MyRs = "@00#RBC#" + lsSec_letra + "%";
                        return MyRs;

                    }
                    catch (Exception)
                    {
                        // Any unexpected exception inside the transaction block, including a
                        // failing Commit, rolls back and returns a generic message.
                        try
                        {
                            transaction.Rollback();
                        }
                        catch { }

                        MyRs = "@01#RCB#Tiene Problema Al Grabar Detalle Linea, %";
                        return MyRs;
                    }
                }
            }
            catch (Exception ee)
            {
                // Failures while opening the connection or starting the transaction come here. The
                // exception text is trimmed and wrapped as "@01#RCB#...%".
                MyRs = ee.Message;
                lc_Lib.Borra_Char(MyRs, "#");
                lc_Lib.Borra_Char(MyRs, "%");

                MyRs = "@01#RCB#" + MyRs.Trim() + "%";
                return MyRs;
            }


        }


        //*****************************************************************
        // Chequea el Maximo de Recarga por Dia del Cliente
        //*****************************************************************
        public string Chequea_Recarga_Balance_Cliente(ty_EGlobales_00GN aa_EGlobales_00GN, ty_EGlobales_17GN ii_EGlobales_17GN, DateTime ii_Fecha, ty_EEntrada ii_EEntrada, string ii_Data)
        {
            Lib_BELRELOR lc_Lib = new Lib_BELRELOR();
            DateTime ldt_fecha_act = ii_Fecha;

            bool lb_return = false;

            string MyScr = ii_EEntrada.Usuario;
            string MyEstaGlobal = ii_EEntrada.Estacion;
            string MyRs = "";
            string ls_data = ii_EEntrada.Data.ToString().Trim();

            string[] li_tramaArray = ls_data.Split('|');
            int li_arraylenght = li_tramaArray.Length;

            // Exactly three fields are required: tipper, tipo and a date string.
            if (li_arraylenght != 3)
            {
                MyRs = "@01#RCB#La Trama No Esta Completa%";
                return MyRs;
            }

            string tipper = li_tramaArray[0].ToString().ToUpper().Trim();
            string tipo = li_tramaArray[1].ToString().ToUpper().Trim();
            string secu = ii_EGlobales_17GN.sec_rec_bal_17GN.ToString().ToUpper().Trim();


            DateTime fecreg;
            fecreg = default(DateTime);
            // The third field is parsed into fecreg by Busca_Fecha_DeString_Android. A false
            // result stops before any database read.
            if (!lc_Lib.Busca_Fecha_DeString_Android(li_tramaArray[2], ref fecreg))
            {
                MyRs = "@01#IG#Problema Al Traducir Fecha Act%";
                return MyRs;
            }

            string fecrec = fecreg.ToString("yyyy/MM/dd HH:mm:ss");

            decimal tRec;
            tRec = 0;

            // The total is looked up with tipo as the client argument, not tipper, together with
            // fecreg.
            if (!Lee_Total_RecargaBalanceCliente(tipo, fecreg, ref tRec))
            {
                MyRs = "@01#RCB#No Puedo Leer Maximo Permitido por Dia%";
                return MyRs;
            }

            // Only a total strictly above max_recarga_xdia_00GN fails. With a maximum of 500, a
            // total of 500 passes and 500.01 is rejected. The check uses the recorded total only;
            // no amount from this request is added to it.
            if (tRec > aa_EGlobales_00GN.max_recarga_xdia_00GN)
            {
                MyRs = "@01#RCB#Excede el Maximo Permitido por Dia%";
                return MyRs;
            }
            else
            {
                MyRs = "@00#RCB#OK%";
                return MyRs;
            }

        }


        //*****************************************************************
        // Consulta Total por Cliente
        //*****************************************************************
        public bool Lee_Total_RecargaBalanceCliente(string ii_Cliente, DateTime ii_Fecha_act, ref decimal rr_TotalRecargado)
        {
            string l_MySQL = "";

            // Four positional values are bound: company, client, and the same timestamp twice,
            // formatted yyyy/MM/dd HH:mm:ss.
            l_MySQL = " LTRecargaBalanceCliente ?,?,?,?";

            DataTable dt01 = new DataTable(Lee_DTName("DT01"));


            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();

                        OleDbCommand command = connection.CreateCommand();
                        command.CommandText = l_MySQL;
                        Carga_Parametros_OleDb(command, MyCompania, ii_Cliente, ii_Fecha_act.ToString("yyyy/MM/dd HH:mm:ss"), ii_Fecha_act.ToString("yyyy/MM/dd HH:mm:ss"));

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = command;

                        da.Fill(dt01);
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                    long ti_counter = dt01.Rows.Count;
                    if (ti_counter <= 0)
                        return false;

                    int i = 0;
                    // Only the first row's Total_Recargado is used. If it does not parse as a
                    // decimal, the outer catch returns false and rr_TotalRecargado keeps the
                    // caller's value, because the assignment never happens.
                    rr_TotalRecargado = decimal.Parse(dt01.Rows[i]["Total_Recargado"].ToString());
                    return true;
                }

            }
            catch (Exception)
            {

            }

            return false;
        }


        //*****************************************************************
        // Lee las Jugadas por cliente
        // O -> Historia de los ultimos 30 dias
        //*****************************************************************
        public DataTable Lee_JugadasxCliente(string ii_Cliente, DateTime ii_Fecha_act, string ii_tipo)
        {
            string l_MySQL = "";

            DateTime fecha_ini = ii_Fecha_act;
            DateTime fecha_fin = ii_Fecha_act;

            // Type "O" moves the start of the range 30 days before ii_Fecha_act; any other type
            // covers only that date. The start is sent as a date alone, and the end as the same
            // date with 23:59:59 appended. The type is also passed on to the procedure.
            if (ii_tipo == "O")
                fecha_ini = ii_Fecha_act.AddDays(-30);

            l_MySQL = " LTicket_XCliente ?,?,?, ?, ?";

            DataTable dt01 = new DataTable(Lee_DTName("DT01"));
            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    try
                    {
                        connection.Open();

                        OleDbCommand command = connection.CreateCommand();
                        command.CommandText = l_MySQL;
                        Carga_Parametros_OleDb(command, MyCompania, ii_Cliente, fecha_ini.ToString("yyyy/MM/dd"), fecha_fin.ToString("yyyy/MM/dd") + " 23:59:59", ii_tipo);

                        OleDbDataAdapter da = new OleDbDataAdapter();
                        da.SelectCommand = command;

                        da.Fill(dt01);
                    }
                    catch (Exception)
                    {
                        return null;
                    }

                    long ti_counter = dt01.Rows.Count;
                    // Null means either a failure or no rows, so callers cannot tell the two
                    // apart.
                    if (ti_counter <= 0)
                        return null;

                    return dt01;
                }

            }
            catch (Exception)
            {

            }

            return null;
        }


        // **************************************************
        // Lee Colores
        // **************************************************
        public string Lee_Color_Vehiculo(ty_EEntrada ii_EEntrada)
        {
            DataTable dt_total = new DataTable(Lee_DTName("DT01"));


            string lMySQL = "";
            string lResult = "";
            string lResult1 = "";



            try
            {
                using (var connection = new System.Data.OleDb.OleDbConnection(MyConnectionString_01))
                {
                    connection.Open();

                    // Only rows of MyCompania with status 'A' are read. The loop needs the columns
                    // color_9227m and descr_9227m; otherwise it throws into the generic failure
                    // reply at the end.
                    lMySQL = " select * from reg9227m where compania_9227m=? and statu_9227m='A'";
            
                    OleDbCommand command = connection.CreateCommand();
                    command.CommandText = lMySQL;
                    Carga_Parametros_OleDb(command, MyCompania);

                    OleDbDataAdapter da = new OleDbDataAdapter();
                    da.SelectCommand = command;

                    da.Fill(dt_total);
                    long ti_counter = dt_total.Rows.Count;

                    if (ti_counter <= 0)
                        return "@01#LAS11#No Existen Colores Activos%";

                    int tu_param = 2;
                    string[] lArglista = new string[tu_param];

                    string lsComa = "";
                    bool lbPrimero = false;
                    lbPrimero = true;

                    // Each row adds its code and description to lResult, joined by the separators
                    // chosen in the inner loop.
                    for (int i = 0; i < ti_counter; i++)
                    {
                        lArglista = new string[tu_param];
                        lArglista[0] = dt_total.Rows[i]["color_9227m"].ToString().ToUpper().Trim();
                        lArglista[1] = dt_total.Rows[i]["descr_9227m"].ToString().ToUpper().Trim();

                        lResult1 = "";

                        for (int j = 0; j < tu_param; j++)
                        {
                            lsComa = "|";

                            if (j == 0)
                            {
                                lsComa = "$";
                            }

                            // lbPrimero blanks the separator only once, for the first field of the
                            // first row. Later rows therefore start with "$", and the second field
                            // always gets "|". Rows (C1, NAME1) and (C2, NAME2) give
                            // "C1|NAME1$C2|NAME2".
                            if (lbPrimero == true)
                            {
                                lbPrimero = false;
                                lsComa = "";
                            }

                            lResult1 = lResult1 + lsComa + lArglista[j];
                        }
                        lResult = lResult + lResult1;
                    }

                    // The whole list is wrapped as "@00#LAS11#...%". No rows gives the @01 reply
                    // above, and any exception gives the one below.
                    lResult = "@00#LAS11#" + lResult + "%";

                    return lResult;

                }
            }
            catch (Exception)
            {
            }
            return "@01#LAS11#Tiene Problema Al Leer Colores Activos%";
        }

        //*****************************************************************
        // Carga los parametros posicionales (?) del comando
        //*****************************************************************
        private static void Carga_Parametros_OleDb(OleDbCommand ii_command, params object[] ii_valores)
        {
            // Clearing first lets one command object be reused for successive statements, as the
            // recharge method does, without values from an earlier call staying behind.
            ii_command.Parameters.Clear();
            for (int i = 0; i < ii_valores.Length; i++)
            {
                // OleDb binds ? markers by position, so the @p names are only labels and values
                // must be passed in marker order. A null value is sent as an empty string, never
                // as DBNull. AddWithValue infers each parameter's type from the runtime type of
                // its value.
                ii_command.Parameters.AddWithValue("@p" + i.ToString(), ii_valores[i] ?? "");
            }
        }

    }
}
